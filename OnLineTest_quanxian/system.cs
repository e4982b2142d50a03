/*
 * Generates a small C# class at run time and compiles it with the CodeDom C# provider. creta
 * writes source to a fixed .cs file, and creat_SysTem compiles that same file to a DLL, so creta
 * must run first. NewAssembly builds the same source in memory, compiles it straight to a DLL, and
 * returns the resulting assembly. The generated namespace is the argument plus "_Model". The
 * generated class holds two static string fields.
 */
using System;
using System.Text;
using System.Reflection;
using System.IO;

using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.Diagnostics;






namespace OnLineTest_quanxian
{
    public class system
    {
        public  static DateTime time_begin;
        public static DateTime time_end;
        public void zhuce()
        {
            // Sets only time_begin; time_end keeps whatever value it already had.
            time_begin = DateTime.Parse("1994-01-01");
        }
        public void creat_SysTem(string xm_name)
        {
            string model = xm_name + "_Model";
            string filepath = "F:/" + model + "/";
            string FilePath = @"F:\111.cs";
            // Swaps the extension after the last dot, e.g. "F:\111.cs" becomes "F:\111" + ".dll" =
            // "F:\111.dll".
            string DllPath = FilePath.Substring(0, FilePath.LastIndexOf(".")) + ".dll";

            CodeDomProvider objCSharpCodePrivoder = new CSharpCodeProvider();
            CompilerResults cr = default(CompilerResults);

            objCSharpCodePrivoder = new CSharpCodeProvider();
            CompilerParameters cp = new CompilerParameters();
            cp.GenerateExecutable = false; //设置为dll   
            // A relative name, so the DLL is written to the process's current directory.
            cp.OutputAssembly = "111.dll";
            // Compile errors are reported in cr.Errors rather than thrown.
            cr = objCSharpCodePrivoder.CompileAssemblyFromFile(cp, FilePath); //以文件方式编译    
        }
        //动态方式生成DLL
        public static Assembly NewAssembly(string xm)
        {
            Microsoft.CSharp.CSharpCodeProvider objCSharpCodePrivoder = new CSharpCodeProvider();

            CompilerParameters cp = new CompilerParameters();
            cp.GenerateExecutable = false; //设置为dll  
            // For xm "Exam" the output is "F:/Exam_Model.dll".
            cp.OutputAssembly = "F:/" + xm + "_Model.dll";

            //定义要生成的程序集源   
            StringBuilder classStr = new StringBuilder();
            string model = xm + "_Model";
            classStr.Append("using System;\r\n");
            classStr.Append("using System.Collections.Generic;\r\n");
            classStr.Append("using System.Text;\r\n");
            // xm goes into the namespace verbatim, so it must form a valid C# identifier or
            // compilation fails.
            classStr.Append("namespace " + model + "\r\n");
            classStr.Append("{\r\n");
            classStr.Append("public class time \r\n");
            classStr.Append("{\r\n");
            classStr.Append("public static string time_begin=\"1999-01-05\";\r\n");
            classStr.Append("public static string time_end;\r\n");
            classStr.Append("}\r\n");
            classStr.Append("}\r\n");

            Debug.WriteLine(classStr.ToString());
            CompilerResults cr = objCSharpCodePrivoder.CompileAssemblyFromSource(cp, new string[] { classStr.ToString() });
            // Loads the assembly that was written to cp.OutputAssembly.
            Assembly assembly = cr.CompiledAssembly;

            return assembly;
        }



        //生成dll源码
        public static void creta(string xm)
        {
            StringBuilder classStr = new StringBuilder();
            string model = xm + "_Model";
            classStr.Append("using System;\r\n");
            classStr.Append("using System.Collections.Generic;\r\n");
            classStr.Append("using System.Text;\r\n");
            classStr.Append("namespace " + model + "\r\n");
            classStr.Append("{\r\n");
            classStr.Append("public class time \r\n");
            classStr.Append("{\r\n");
            classStr.Append("public static string time_begin=\"1999-01-05\";\r\n");
            classStr.Append("public static string time_end;\r\n");
            classStr.Append("}\r\n");
            classStr.Append("}\r\n");
            // FileMode.Create truncates any existing file, so each call replaces the previous
            // source.
            using (FileStream aFile = new FileStream(@"F:\111.cs", FileMode.Create, FileAccess.Write))
            {
                StreamWriter sw = new StreamWriter(aFile, System.Text.Encoding.UTF8);
                sw.Write(classStr.ToString());
                // Closing the writer flushes its buffered text before the using block disposes the
                // stream.
                sw.Close();
            }
        }
    }

}
