/*
 * Lists teachers one page at a time, filtered by department and two text boxes, and lets the user
 * delete the checked teachers, open the edit page for one checked teacher, or reset one teacher's
 * password in a dialog. bind turns the filters into a condition through
 * GetSqlString_N25_Basicl_Teacher, counts matching rows, clamps the page number held in
 * page_indexpage, then binds GridView1 and PagerButtom. The search and pager handlers set
 * page_indexpage before calling bind, and the action handlers call bind again after a change.
 * Button3 and btnModify store the selected id in modify and set IsEdit, both of which LinkButton1
 * reads later.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;


public partial class _N25_Basicl_Teacher : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_quanxian.quanxian ffx = new OnLineTest_quanxian.quanxian();
    /// <summary>
    /// These two fields are static, so their values are shared by every request; bind sets both
    /// before it reads them.
    /// </summary>
    static int pagesize;
    static int pagecount;
    int pageIndex;
    int k;

    int recordnum;

    /// <summary>
    /// Starts at 1 on each request and is increased before use, so the first data row passes 2 to
    /// the row scripts.
    /// </summary>
    int kk = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        GridviewControl.ResetGridView(GridView1);
        // The handler is attached in code on every load, including postbacks.
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        if (!IsPostBack)
        { 
            OnLineTest_quanxian.quanxian.start_index1();
            OnLineTest_quanxian.GetUser GetUser_txt = new OnLineTest_quanxian.GetUser();
            // Fills the department list, then stores the current term id (TerNow=1) in ViewState,
            // or an empty string when no term is current.
            ffx.dlist_Depment(dep); DataTable dt=db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
            if (dt.Rows.Count > 0) { ViewState["terid"] = dt.Rows[0]["TerId"].ToString(); }
            else { ViewState["terid"] = ""; } 
            bind();
        }

    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // A count of "0" means the grid was bound to an empty table, so no row scripts are added.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            DataRowView drview = (DataRowView)e.Row.DataItem;
            kk = kk + 1;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ")");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ")");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ")");

            Image image = (Image)e.Row.FindControl("Image1");
            HiddenField TeaId = (HiddenField)e.Row.FindControl("TeaId");
            // Hovering the row image shows or hides an info layer keyed by that row's teacher id.
            image.Attributes.Add("onmouseout", "return showInfo.hideLayer(event,'" + TeaId.Value + "');");
            image.Attributes.Add("onmouseover", "return showInfo.showLayer(event,'" + TeaId.Value + "');");

        }
    }

    protected void bind()
    {
        pagesize = 20;
        DataBase.FastPaging addFast = new DataBase.FastPaging();
        string strsql = "";
        strsql = OnLineTest_quanxian.quanxian.GetSqlString_N25_Basicl_Teacher(dep.SelectedValue, TextBox1.Text, TextBox2.Text);

        // The count query appends the whole filter condition, while Paging below receives it with
        // its first six characters removed.
        string SqlCount = "select count(TeaId) as TopicID  from N25_Teachar_Basic left join N25_Basic_Department on DepId=TeaDepId   " + strsql;
        recordnum = int.Parse(addFast.GetrecordCount(SqlCount));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            // The page count set here is replaced below by pagecount, which is 0 when there are no
            // records.
            page_count.Text = "1";
            Panel1.Visible = false;

        }
        else
        { Panel1.Visible = true; }
        // Rounds up to whole pages: 45 records at 20 per page give 45/20+1 = 3 pages, while 40
        // records give exactly 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = Convert.ToString(pagecount);

        // Clamps the requested page to the last page. With no records this gives "0", and the next
        // check raises it to "1".
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }

        //防止为空时或为0时的出错
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // Paging takes a zero-based index, and lb_pageid shows that value.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        if (strsql != "")
        {
            strsql = strsql.Substring(6);
        }

        string sqlpage = DataBase.FastPaging.Paging(pagesize, pageIndex, recordnum, "N25_Teachar_Basic left join N25_Basic_Department on DepId=TeaDepId ", "*", "TeaId", true, strsql);

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlpage);

        if (recordnum == 0)
        {
            // With no records the grid goes through GridViewDataBind and the pager settings are
            // left unchanged.
            DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager is given the one-based page number.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Basicl_Teacher_Add.aspx");
    }

    protected void btnModify_Click(object sender, EventArgs e)
    {
        int flag1 = 0;
        int flag2 = 0;

        IsEdit.Value = "1";

        // The last checked row's id is left in modify. Example: with two rows checked, the second
        // one pushes flag2 to 2 and flag1 to 2, shows the "do not select more than one" alert,
        // rebinds and stops, so no navigation happens.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox son = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField TeaId = (HiddenField)GridView1.Rows[i].FindControl("TeaId");
            if (son != null && TeaId != null)
            {
                if (son.Checked)
                {
                    modify.Value = TeaId.Value;
                    flag1 = 1;
                    flag2++;
                    if (flag2 > 1)
                    {
                        flag1 = 2;
                        DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
        }
        if (flag1 == 0)
        {

            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (flag1 == 1)
        {

            // Navigation is sent as a script through the UpdatePanel instead of a server redirect.
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "window.location.href='N25_Basicl_Teacher_Modify.aspx?id=" + modify.Value + "';");
        }
    }

    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string temp;
        int flag1 = 0;


        int count = 0;

        List<SqlServerPara> more_sql = new List<SqlServerPara>();
        // Queues one parameterized delete per checked row, with the row index added to the
        // parameter name.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox son = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");

            HiddenField TeaId = (HiddenField)GridView1.Rows[i].FindControl("TeaId");
            if (son != null && TeaId != null)
            {
                if (son.Checked)
                {
                    temp = TeaId.Value.ToString();

                    SqlServerPara Son = new SqlServerPara();
                    Son.sql = "delete from N25_Teachar_Basic where TeaId=@TeaId" + i + ";";
                    Son.para = new SqlParameter[] { new SqlParameter("@TeaId" + i, temp) };
                    more_sql.Add(Son);
                    flag1 = 1;
                    count++;
                }
            }
        }

        if (flag1 == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请先选择要删除的序号','提示')");
        }
        else if (flag1 == 1)
        {
            bool ret = false;
            // If ExecuteSql throws, ret stays false, so both the system error alert and the delete
            // failure alert are registered.
            try
            {
                ret = db.ExecuteSql(more_sql);
            }
            catch (System.Exception)
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('系统错误','提示')");
            }
            if (ret)
            {
                // The message reports how many rows were queued for deletion.
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "message('共有" + count.ToString() + "条记录被删除!',0)");
                this.GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('记录删除失败','提示')");
            }
        }
    }
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }

    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // Runs only after Button3 or btnModify has set IsEdit to "1" and stored a teacher id in
        // modify.
        if (IsEdit.Value != "1")
            return;

        string err_msg = "";
        // An empty new password is reported first; the match check runs only when one was entered.
        if (newpwd.Text == "")
        {
            err_msg += "请输入新密码！！<br>";
        }
        else if (newpwd.Text != newpwd_enter.Text)
        {
            err_msg += "密码两次输入不相同！！<br>";
        }
        if (err_msg == "")
        {
            List<SqlServerPara> more_sql = new List<SqlServerPara>();
            //声明将要执行的SQL语句。
            StringBuilder strSql = new StringBuilder();

            // Writes the new password, as typed, to the teacher whose id is held in modify.
            strSql.Append("update  N25_Teachar_Basic set TeaPwd=@TeaPwd    where TeaId=@TeaId ");
            SqlServerPara Son = new SqlServerPara();
            //连接参数设为数组格式。
            SqlParameter[] parameters = {
										new SqlParameter("@TeaPwd",newpwd.Text),
                                       new SqlParameter("@TeaId",modify.Value)
										};
            Son.sql = strSql.ToString();
            Son.para = parameters;
            more_sql.Add(Son);
            //调用ExecuteSql方法修改表的数据，然后将方法的返回值赋给布尔型的ok.
            bool ok = db.ExecuteSql(more_sql);

            if (ok)
            {

                // Closes the dialog only on success; a false result shows nothing.
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('修改成功!!','提示');$('#div_win').dialog('close');");
                bind();

            }
        }
        else
        {
            // err_msg carries <br> tags, which are shown inside the alert.
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('" + err_msg + "','提示')");
        }
    }

    protected void LinkButton2_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Works like btnModify, but instead of navigating it fills the password dialog with the
    /// teacher's item number and name, clears both password boxes and opens the dialog only when
    /// exactly one row is checked.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        int flag1 = 0;
        int flag2 = 0;

        IsEdit.Value = "1";

        for (int i = 0; i < GridView1.Rows.Count; i++)
        {

            CheckBox son = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");

            HiddenField TeaId = (HiddenField)GridView1.Rows[i].FindControl("TeaId");
            if (son != null && TeaId != null)
            {
                if (son.Checked)
                {
                    modify.Value = TeaId.Value;

                    // Single quotes in the id are doubled before it goes into the query.
                    DataTable dt = db.DataTable("select * from N25_Teachar_Basic where TeaId='" + modify.Value.Replace("'", "''") + "'  ");
                    if (dt.Rows.Count > 0)
                    {
                        stuno.Text = dt.Rows[0]["TeaItemNo"].ToString();
                        name.Text = dt.Rows[0]["TeaName"].ToString();
                        newpwd.Text = ""; newpwd_enter.Text = "";
                    }
                    flag1 = 1;
                    flag2++;
                    if (flag2 > 1)
                    {
                        flag1 = 2;
                        DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
        }
        if (flag1 == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (flag1 == 1)
        {

            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "$('#div_win').dialog('open')");
        }
    }
    protected void btnSearch1_Click(object sender, EventArgs e)
    {
        // A new search always starts from the first page, so the pager and both page fields are
        // reset before bind.
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
    }
}
