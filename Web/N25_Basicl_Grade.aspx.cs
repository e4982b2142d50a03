/*
 * Lists N25_Basic_Grade rows in a paged GridView and adds, renames or deletes grades through a
 * dialog and row checkboxes. bind counts the rows, derives the page count and clamps the page
 * number held in page_indexpage. It then binds the page returned by the Paging SQL, and the
 * delete, save and pager handlers call it again to refresh. btnAdd_Click sets IsEdit to "0", and
 * btnModify_Click sets it to "1" and puts the chosen GraId in modify. LinkButton1_Click reads both
 * on a later postback to decide between insert and update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;


public partial class _N25_Basicl_Grade : System.Web.UI.Page
{
    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");

    /// <summary>
    /// Static, so the value is shared by every request in the application domain; bind sets it to
    /// 20 before each use.
    /// </summary>
    private static int pagesize = 0;    //每页数据多少  

    /// <summary>
    /// Also static and shared; bind rewrites it from the current count on every call.
    /// </summary>
    private static int pagecount = 0; //总共分页数

    int pageIndex = 0;//当前页码
    /// <summary>
    /// Starts at 1 on each new page instance, so the first data row bound gets 2.
    /// </summary>
    int k = 1;
    int recordnum = 0;//总的数据
    protected void Page_Load(object sender, EventArgs e)
    {
        SqlDBOperate.GridviewControl.ResetGridView(GridView1);
        // The row handler is attached in code on every request, before any bind, so rows bound on
        // first load and on postbacks both get their mouse handlers.
        this.GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        if (!IsPostBack)
        {
            OnLineTest_quanxian.quanxian.start_index1();
            OnLineTest_quanxian.GetUser com = new OnLineTest_quanxian.GetUser();

            bind();
        }
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows get handlers, and none while recordcount reads "0", when the empty-table
        // binding in bind is used.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {

            k++;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + k + ")");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + k + ")");
            e.Row.Attributes.Add("onclick", "l_in(this," + k + ")");
        }
    }
    protected void bind()
    {
        string term;
       
            pagesize = 20;
        SqlDBOperate.FastPaging ftpage = new SqlDBOperate.FastPaging();

        term = "";
        string strsql_count = "select count(GraId) as TopicID  from N25_Basic_Grade " + term;

        recordnum = int.Parse(ftpage.GetrecordCount(strsql_count));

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



        // Ceiling division: 45 rows at 20 per page give 45 / 20 + 1 = 3 pages, and 40 rows give 2.
        // 0 rows give 0, which overwrites the "1" set above.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);
        // The requested page number is clamped to 1..pagecount; with 0 pages it is first set to 0
        // and then raised to 1. int.Parse throws if the text is not a number.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // The page text is one-based while Paging takes a zero-based index, so page 3 becomes 2.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        // A non-empty filter loses its first six characters before being passed to Paging; term is
        // always empty here, so this step is skipped.
        if (term != "")
        {

            term = term.Substring(6);

        }
        string strsql = SqlDBOperate.FastPaging.Paging(pagesize, pageIndex, recordnum, "N25_Basic_Grade", "*", "GraId", true, term);
        DataSet ft = new DataSet();
        ft = SqlDBOperate.SqlHelper.ExecuteDataset(SqlDBOperate.SqlHelper.Getconnstr(), CommandType.Text, strsql);


        // With no rows, the table goes through GridViewDataBind and the pager is left unchanged.
        // Otherwise the grid binds the DataSet and the pager gets the count, the size and the
        // one-based page.
        if (recordnum == 0)
        {
            SqlDBOperate.GridviewControl.GridViewDataBind(GridView1, ft.Tables[0]);
        }
        else

        {
            GridView1.DataSource = ft;
            GridView1.DataBind();

            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        grade_text.Text = "";
        // IsEdit "0" makes the next LinkButton1_Click insert rather than update.
        IsEdit.Value = "0";
        SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');");
    }



    protected void btnModify_Click(object sender, EventArgs e)
    {
        int isUse = 0;
        int isUse2 = 0;
        IsEdit.Value = "1";
        // isUse ends at 0 with no checked row and at 1 with exactly one. A second checked row sets
        // it to 2, alerts, rebinds and stops the loop, leaving modify and grade_text holding that
        // second row.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox em = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField pr_id = (HiddenField)GridView1.Rows[i].FindControl("GraId");

            if (em != null && pr_id != null)
            {
                if (em.Checked)
                {
                    modify.Value = pr_id.Value;
                    grade_text.Text = GridView1.Rows[i].Cells[1].Text;
                    isUse = 1;
                    isUse2++;
                    if (isUse2 > 1)
                    {
                        isUse = 2;
                        SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }



                }

            }
        }

        if (isUse == 0)
        {
            SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (isUse == 1)
        {
            // Opens the dialog and unchecks every checkbox on the client.
            SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');  $(':checkbox').attr('checked', '');");

        }



    }

    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string id = "";
        int isUse = 0;
        int isUse2 = 0;
        List<string> sqllist = new List<string>();
        // Builds one delete statement per checked row, with quotes in the id doubled; isUse2
        // counts them for the success message.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox em = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField pr_id = (HiddenField)GridView1.Rows[i].FindControl("GraId");

            if (em != null && pr_id != null)
            {
                if (em.Checked)
                {
                    id = pr_id.Value.ToString();
                    sqllist.Add("delete from N25_Basic_Grade where GraId='" + id.Replace("'", "''") + "'");
                    isUse = 1;
                    isUse2++;

                }

            }
        }
        if (isUse == 0)
        {
            SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号','提示')");
        }
        else if (isUse == 1)
        {
            Boolean bll = true;
            try
            {

                // The statements go to ExecuteSql together as one list; an exception shows a
                // generic error and returns without rebinding.
                bll = db.ExecuteSql(sqllist);

            }
            catch (Exception)
            {
                SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                return;
            }
            if (bll)
            {
                SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "message('共有" + isUse2.ToString() + "条记录被删除!',0)");
                // Rebinding after success removes the deleted rows, and bind clamps the page
                // number if the last page became empty.
                GridView1.EditIndex = -1;
                bind();

            }
            else
            {
                SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败','提示')");
            }
        }
    }



    protected void Pager_PageChanged(object sender, System.EventArgs e)
    {
       


        // Copies the pager's page into page_indexpage, the page number bind reads.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();

        bind();
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {

        // IsEdit was set by btnAdd_Click or btnModify_Click on an earlier postback; any value
        // other than "1" takes the insert path.
        if (IsEdit.Value != "1")
        {
            string show_err = "";
            if (grade_text.Text == "")
            {
                show_err += "请输入年级信息！！<br>";
            }
            if (show_err == "")
            {
                // The insert path refuses a GraName that already exists in any row.
                DataTable table = db.DataTable(
                    "select count(*) from N25_Basic_Grade  where GraName='"
                    + SqlDBOperate.utils.CheckStr(grade_text.Text) + "'");
                int count = int.Parse(table.Rows[0].ItemArray[0].ToString());
                if (count != 0)
                {
                    SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('学年信息已存在，请不要重复添加!!!','提示')");
                    return;
                }
                
                List<SqlDBOperate.SqlServerPara> sqllist = new List<SqlDBOperate.SqlServerPara>();
                StringBuilder strSql = new StringBuilder();
                // GraDate is set to today's short date text on insert and again on every rename.
                strSql.Append("insert into N25_Basic_Grade(GraName,GraDate) values(");
                strSql.Append("@GraName,@GraDate)");
                SqlDBOperate.SqlServerPara sp = new SqlDBOperate.SqlServerPara();

                SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@GraName", grade_text.Text), 
                    new SqlParameter("@GraDate",System.DateTime.Now.ToShortDateString())
                    };

                sp.sql = strSql.ToString();
                sp.para = parameters;
                sqllist.Add(sp);
                Boolean bll = db.ExecuteSql(sqllist);

                if (bll)
                {


                    SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                }

            }
            else
            {
                SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + show_err + "','提示')");
            }
        }
        else
        {
            string show_err = "";
            if (grade_text.Text == "")
            {
                show_err += "请输入年级信息！！<br>";
            }
            if (show_err == "")
            {
                // The update path's duplicate check excludes the edited GraId, so saving an
                // unchanged name passes.
                DataTable table = db.DataTable(
                    "select count(*) from N25_Basic_Grade  where GraName='"
                    + SqlDBOperate.utils.CheckStr(grade_text.Text) + "' and GraId!='" + modify.Value.Replace("'", "''") + "'");
                int count = int.Parse(table.Rows[0].ItemArray[0].ToString());
                if (count != 0)
                {
                    SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('学年信息已存在，请不要重复添加!!!','提示')");
                    return;
                }


                List<SqlDBOperate.SqlServerPara> sqllist = new List<SqlDBOperate.SqlServerPara>();
                StringBuilder strSql = new StringBuilder();
                // Renames the row whose GraId is in modify, which btnModify_Click set when the row
                // was chosen.
                strSql.Append("update  N25_Basic_Grade set GraName=@GraName,GraDate=@GraDate   where GraId=@GraId ");
                SqlDBOperate.SqlServerPara sp = new SqlDBOperate.SqlServerPara();

                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@GraName", grade_text.Text),
                    new SqlParameter("@GraDate",System.DateTime.Now.ToShortDateString()),
					new SqlParameter("@GraId", modify.Value)
                    };

                sp.sql = strSql.ToString();
                sp.para = parameters;

                sqllist.Add(sp);

                Boolean bll = db.ExecuteSql(sqllist);


                if (bll)
                {
                    SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('修改成功!!','提示');$('#div_win').dialog('close');");
                    bind();
                }

            }
            else
            {
                SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + show_err + "','提示')");
            }



        }



    }
      

    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        
    }
}
