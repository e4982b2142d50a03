#pragma warning disable 1591

namespace ASP {
    #line 1 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    
    #line default
    #line hidden
    
    #line 3 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    
    #line default
    #line hidden
    
    #line 4 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    using System.Data;
    
    #line default
    #line hidden
    
    #line 5 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    
    #line default
    #line hidden
    
    #line 6 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    
    #line default
    #line hidden
    
    #line 7 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    
    #line default
    #line hidden
    
    #line 9 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 10 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 11 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 12 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 13 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 14 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    
    #line 1 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageParser", "9.0.0.0")]
    #line 26 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    
    #line default
    #line hidden
    public class _tb_Knowledge : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        #line default
        #line hidden
        
        #line 38 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx.cs"
        private static int pagesize;
        
        #line 39 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx.cs"
        private static int pagecount;
        
        #line 45 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx.cs"
        private int pageIndex;
        
        #line 52 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx.cs"
        private int k;
        
        #line 53 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx.cs"
        private int recordnum;
        
        #line 56 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx.cs"
        private DataView dv;
        
        #line default
        #line hidden
        
        private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        
        #line 22 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        #line default
        #line hidden
        
        #line 29 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
        protected global::System.Web.UI.WebControls.Label lblList;
        
        #line default
        #line hidden
        
        #line 34 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
        protected global::System.Web.UI.WebControls.Button btnAdd;
        
        #line default
        #line hidden
        
        #line 37 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        #line default
        #line hidden
        
        #line 55 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        #line default
        #line hidden
        
        #line 70 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx"
        protected global::System.Web.UI.WebControls.Label l2;
        
        #line default
        #line hidden
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line 61 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx.cs"
        protected void Page_Load(object sender, System.EventArgs e) {
            if (!IsPostBack) {
                l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
                OnLineTest_quanxian.quanxian.start_index1();
                
            }
        }
        
        #line 69 "E:\OBNOZO\N04250_OnLineTest_98_kecheng\课程管理\知识点管理（高职）\_tb_Knowledge.aspx.cs"
        protected void btnAdd_Click(object sender, System.EventArgs e) {
            
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "add_know();");
            
            #line default
            #line hidden
        }
    }
}

#pragma warning restore 1591
