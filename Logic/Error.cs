/*
 * Appends one line to a per-day text file named by the date plus Log.txt under the site's ~/ErrLog
 * folder, creating the folder on first use. It needs HttpContext.Current, so it works only during
 * a web request.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
namespace Logic
{
    public class Error
    {
        public static void Log(string str)
        {
            if (!Directory.Exists(HttpContext.Current.Server.MapPath("~/ErrLog")) == true)
            {
                Directory.CreateDirectory(HttpContext.Current.Server.MapPath("~/ErrLog"));
            }
            string dateStr = DateTime.Now.ToString("yyyy-MM-dd");
            string path = HttpContext.Current.Server.MapPath("~/ErrLog/" + dateStr + "Log.txt");
            StreamWriter otReader = new StreamWriter(path, true, Encoding.Default);
            // Newlines become spaces so each logged message stays on one line of the file.
            otReader.WriteLine(str.Replace(Environment.NewLine, " "));
            otReader.Dispose();
            otReader.Close();
        }
    }
}
