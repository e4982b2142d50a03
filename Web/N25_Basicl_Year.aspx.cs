using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using SqlDBOperate;
using OnLineTest_quanxian;
using GetUser = OnLineTest_quanxian.GetUser;
public partial class _N25_Basicl_Year : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
     
    /// <summary>
    /// kk is increased before use, so the first data row of a binding gets 2.
    /// </summary>
    int kk = 1;
    /// <summary>
    /// Static fields are shared by every request to this page. bind assigns pagesize and pagecount
    /// before reading them.
    /// </summary>
    private static int pagesize;
    private static int pagecount;
    private int pageIndex;
    private int k;
    private int recordnum;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Event handlers are not kept across postbacks, so RowDataBound is attached on every
        // request. This must happen before any bind call.
        GridviewControl.ResetGridView(GridView1);
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        if (!IsPostBack)
        {
            quanxian.start_index1();
             GetUser dd = new GetUser();
            bind();
        }
    }




    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Rows get no hover or click script while the total count label reads "0".
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            kk++;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ")");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ")");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ")");
        }
    }


    //查询出纪录
    protected void bind()
    {
        pagesize = 20;


        FastPaging fp = new FastPaging();

        string sel = "";


        string bing = "select count(YeaId) as TopicID  from N25_Basic_Year " + sel;
        recordnum = int.Parse(fp.GetrecordCount(bing));

        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }



        // Page count is the ceiling of records over page size. 45 records give 45/20 = 2, plus 1 =
        // 3 pages; 40 records give exactly 2; 0 records give 0.
        if (recordnum % pagesize == 0)
        {
            pagecount = (recordnum / pagesize);
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }

        page_count.Text = Convert.ToString(pagecount);
        // The two clamps run in this order. With 0 records pagecount is 0, so the first sets the
        // index to "0" and the second raises it to "1".
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // pageIndex is zero-based for the paging SQL, while page_indexpage holds the one-based
        // page shown to the user.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        // Paging takes the condition without its first six characters, the length of a leading "
        // where". sel is empty here, so this does not run.
        if (sel != "")
        {
            sel = sel.Substring(6);
        }

        string search_sql = FastPaging.Paging(pagesize, pageIndex, recordnum, "N25_Basic_Year",
            "*", "YeaId", true, sel);



        DataSet ddd = new DataSet();
        ddd = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, search_sql);


        //------------------记录总数为0的处理-----------------
        if (recordnum == 0)
        {

            GridviewControl.GridViewDataBind(GridView1, ddd.Tables[0]);
        }
        else
        {
            //------------------------------------------记录总数大于0的处理 开始------------------

            GridView1.DataSource = ddd;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager takes the one-based page number from page_indexpage.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }

    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Year_text.Text = "";
        IsEdit.Value = "0";
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');");
    }
    protected void btnModify_Click(object sender, EventArgs e)
    {
        // k is 0 when no row is checked, 1 for exactly one row and 2 for more than one; k1 counts
        // the checked rows.
        int k = 0;
        int k1 = 0;
        IsEdit.Value = "1";
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cbSelect = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");

            HiddenField hf1 = (HiddenField)GridView1.Rows[i].FindControl("YeaId");



            if (cbSelect != null && hf1 != null && cbSelect.Checked)
            {
                this.modify.Value = hf1.Value;
                // The year name is taken from the second column's rendered text.
                Year_text.Text = GridView1.Rows[i].Cells[1].Text;
                k = 1;
                k1++;
                // The loop stops at the second checked row, and neither the dialog nor the "none
                // selected" message is shown.
                if (k1 > 1)
                {
                    k = 2; FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                    bind();
                    break;
                }

            }

        }
        if (k == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }

        if (k == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');  $(':checkbox').attr('checked', '');");
        }

    }
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string aa;
        int k = 0;
        int renshu = 0;
        List<string> list = new List<string>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cbSelect = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");

            HiddenField hf1 = (HiddenField)GridView1.Rows[i].FindControl("YeaId");

            if (cbSelect != null && hf1 != null && cbSelect.Checked)
            {
                aa = hf1.Value.ToString();
                // One delete statement is built per checked row, and all of them go to ExecuteSql
                // together.
                list.Add("delete from N25_Basic_Year where YeaId='" + aa.Replace("'", "''") + "'");
                k = 1;
                renshu++;
            }

        }

        if (k == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号','提示')");
        }

        if (k == 1)
        {
            // i is replaced only by ExecuteSql's result. An exception shows a generic message and
            // returns before the grid is rebound.
            bool i = true;
            try
            {
                i = db.ExecuteSql(list);

            }
            catch (Exception ff)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                return;
            }

            if ((i == true))
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "message('共有" + renshu.ToString() + "条记录被删除!',0)");
                // The grid leaves edit mode before rebinding, so no row stays in edit state after
                // the delete.
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败','提示')");
            }
        }

    }

    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // bind reads the page from page_indexpage, so the pager's new index has to be copied there
        // first.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();

    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {

        // btnModify sets IsEdit to "1" and btnAdd sets it to "0". Any value other than "1" takes
        // the insert path.
        if (IsEdit.Value != "1")
        {
            string aa1 = "";

            if (Year_text.Text == "")
            {
                aa1 += "请输入学年信息！！<br>";
            }

            if (aa1 == "")
            {
                DataTable dt = db.DataTable("select count(*) from N25_Basic_Year  where YeaName='" + utils.CheckStr(Year_text.Text) + "'");

                int n1 = int.Parse(dt.Rows[0].ItemArray[0].ToString());

                if (n1 != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('学年信息已存在，请不要重复添加!!!','提示')");
                    return;
                }

                List<SqlServerPara> spList = new List<SqlServerPara>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into N25_Basic_Year(YeaName,YeaDate) values(");
                strSql.Append("@YeaName,@YeaDate)");

                SqlServerPara sp = new SqlServerPara();
                SqlParameter[] para = new SqlParameter[2];
                para[0] = new SqlParameter("@YeaName", Year_text.Text);
                // YeaDate is stored as a short-date string in the server's current culture.
                para[1] = new SqlParameter("@YeaDate", DateTime.Now.ToShortDateString());
                sp.sql = strSql.ToString();
                sp.para = para;
                spList.Add(sp);

                bool ss = db.ExecuteSql(spList);

                if (ss == true)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
            }
            else
            {
                // aa1 may contain <br> tags, which end up inside the alert text.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + aa1 + "','提示')");
            }
        }

        else
        {

            string aa2 = "";
            if (Year_text.Text == "")
            {
                aa2 += "请输入学年信息！！<br>";
            }
            if (aa2 == "")
            {
                // The year being edited is excluded, so keeping its own name does not count as a
                // duplicate.
                DataTable dt = db.DataTable("select count(*) from N25_Basic_Year  where YeaName='" + utils.CheckStr(Year_text.Text) + "' and YeaId!='" + modify.Value.Replace("'", "''") + "'");

                int n1 = int.Parse(dt.Rows[0].ItemArray[0].ToString());

                if (n1 != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('学年信息已存在，请不要重复添加!!!','提示')");
                    return;
                }

                List<SqlServerPara> spList = new List<SqlServerPara>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update  N25_Basic_Year set YeaName=@YeaName,YeaDate=@YeaDate   where YeaId=@YeaId ");

                SqlServerPara sp = new SqlServerPara();
                SqlParameter[] para = new SqlParameter[3];
                para[0] = new SqlParameter("@YeaName", Year_text.Text);
                // Saving an edit also overwrites YeaDate with today's date.
                para[1] = new SqlParameter("@YeaDate", DateTime.Now.ToShortDateString());

                para[2] = new SqlParameter("@YeaId", modify.Value);
                sp.sql = strSql.ToString();
                sp.para = para;
                spList.Add(sp);

                bool ss = db.ExecuteSql(spList);

                if (ss == true)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('修改成功!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + aa2 + "','提示')");

            }

        }
    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {

    }
}
