/*
 * On first load, the current user's id is taken from GetUser and kept in view state. If the
 * request carries pid, that id and the request values are handed to Practice_Exam_pager_sing, and
 * its returned text is placed in Label1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;


    public partial class _User_Exam_Practice_ajax : System.Web.UI.Page
    {
        DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
        #region 试卷分页
        //每页显示的记录数
        public static int pagesize = 0;
        //记录总页数
        public static int pagecount = 0;
        //当前页数
        private int pageIndex = 0;
        int k = 0;
        int recordnum = 0;
        #endregion
        /// <summary>
        /// Because minute is static, a value set by one request stays visible to later requests
        /// until another request that carries time replaces it.
        /// </summary>
        public static string minute = "0";
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
                OnLineTest_quanxian.GetUser use = new OnLineTest_quanxian.GetUser();
                this.ViewState["userid"] = use._UserId;

                // Request[...] looks in the query string, form, cookies and server variables.
                // Without pid, Label1 keeps its markup text.
                if (Request["pid"] != null)
                {
                    if (Request["time"] != null)
                    {
                        minute = Request["time"].ToString();
                    }

                    // Any request value that is absent is passed as null. Only pid and the user id
                    // are converted with ToString first.
                    Label1.Text =ff.Practice_Exam_pager_sing(Request["pid"].ToString(),this.ViewState["userid"].ToString(),Request["examkey"],Request["planid"],Request["time"],Request["point"],Request["passpoint"],Request["planname"],Request["isanswer"]);

                }
            }
        }
    }
