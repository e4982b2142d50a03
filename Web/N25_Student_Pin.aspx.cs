/*
 * Lists records from N25_Student_Pin, joined to student records, terms and years. The list is
 * filtered by the selected term and the search boxes and paged at twenty rows. Users can delete
 * selected rows, set them shown or hidden, or open one for editing. bind() recounts and rebinds
 * the list; Page_Load calls it on the first request, and every handler that changes filters, page
 * position or data calls it again. Selection comes from each row's checkbox1 and PinId controls,
 * so handlers only see rows on the current page. The current page is kept 1-based in
 * page_indexpage's text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using SqlDBOperate;

public partial class _N25_Student_Pin : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    N25_School ffx = new N25_School();
    /// <summary>
    /// Static fields are shared by every request in the application domain; bind assigns both
    /// before reading them.
    /// </summary>
    private static int pagesize;
    private static int pagecount;
    /// <summary>
    /// Zero-based page number derived from page_indexpage in bind.
    /// </summary>
    private int pageIndex;
    private int recordnum;
    protected void Page_Load(object sender, EventArgs e)
    {
        GridviewControl.ResetGridView(GridView1);
        // Page objects are rebuilt per request, so the handler is attached on every load,
        // postbacks included, before any handler calls bind.
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        if (!IsPostBack)
        {
            //学年学期显示
            N25_School.start("5");
            GetUser gu = new GetUser();
            ffx.dlist_xueqi(xueqi);
            // Pre-selects the term returned by GetTerId so the first listing is filtered to it.
            xueqi.SelectedValue = ffx.GetTerId();
            ViewState["StuId"] = gu.UserId;
            bind();
        }
    }

    /// <summary>
    /// Row counter passed to the client hover scripts: it starts at 1 and is incremented before
    /// use, so the first data row gets 2, the second 3. Being an instance field, it restarts each
    /// request.
    /// </summary>
    private int kk = 1;
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // recordcount is set by bind before binding, so when the query found nothing no row
        // receives hover or click scripts.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            //在鼠标经过时，显示不同的背景色
            kk++;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ")");
            //在鼠标离开时，恢复原背景色
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ")");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ")");
        }


    }

    #region 分页算法

    protected void bind()
    {
        // Page size used for both the page-count arithmetic and the Paging query.
        pagesize = 20;
        FastPaging fp = new FastPaging();
        string sqlPaging = "";
        // The same filter clause feeds both the count query and the page query.
        sqlPaging = N25_School.GetSqlString_N25_Student_Pinjia(xueqi.SelectedValue, TextBox1.Text, title.Text, time1.Text, time2.Text);
        //取得记录总数
        string sql = "select count(PinId) as TopicID  from N25_Student_Pin left join N25_Student_Rec on RecId=PinRecId left join N25_Basic_Term on TerId=RecTerId left join N25_Basic_Year on YeaId=TerYeaId " + sqlPaging;
        // int.Parse throws if the count comes back as a non-numeric string.
        recordnum = int.Parse(fp.GetrecordCount(sql));

        recordcount.Text = recordnum.ToString();

        if (recordnum == 0)
        {
            page_count.Text = "1";
            // The paging panel is hidden when there is nothing to page through.
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }
        // Ceiling division: 45 records give 45 % 20 = 5, so 2 + 1 = 3 pages; 40 records give
        // exactly 2; 0 records give 0.
        if ((recordnum % pagesize) == 0)
            pagecount = (recordnum / pagesize);
        else
            pagecount = (recordnum / pagesize) + 1;

        page_count.Text = Convert.ToString(pagecount);
        // Clamping order matters. With 0 records pagecount is 0, so the text first drops to "0"
        // and the next check lifts it back to "1". That gives pageIndex 0 rather than -1.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;

        lb_pageid.Text = pageIndex.ToString();
        // The count query appends the clause unchanged, while Paging receives it without its first
        // six characters. An empty clause is skipped because Substring(6) would throw on a string
        // shorter than six.
        if (sqlPaging != "")
        {
            sqlPaging = sqlPaging.Substring(6);
        }
        // Passes page size, zero-based index, total count, the same join as the count query, a
        // select list adding column ter (YeaName + TerName), and PinId as the key.
        string sql1 = FastPaging.Paging(pagesize, pageIndex, recordnum, "N25_Student_Pin left join N25_Student_Rec on RecId=PinRecId left join N25_Basic_Term on TerId=RecTerId left join N25_Basic_Year on YeaId=TerYeaId", "*,YeaName+TerName as ter", "PinId", true, sqlPaging);

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql1);

        // An empty result goes through GridviewControl instead of the pager path, so PagerButtom
        // keeps its previous settings.
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager is given the 1-based page number, unlike pageIndex.
            PagerButtom.CurrentPageIndex = int.Parse(this.page_indexpage.Text);
        }
    }

    #endregion

    //新增
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Student_Rec_Add.aspx");
    }

    //修改
    protected void btnModify_Click(object sender, EventArgs e)
    {

        // count22 records the outcome: 0 means nothing checked, 1 means exactly one, 2 means
        // several. count1 counts checked rows seen so far.
        int count22 = 0;
        int count1 = 0;
        // Marks edit mode for LinkButton1_Click before the rows are inspected.
        IsEdit.Value = "1";
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox myCheckBox = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");            
            HiddenField myHiddenField = (HiddenField)GridView1.Rows[i].FindControl("PinId");
            if (myCheckBox != null && myHiddenField != null && myCheckBox.Checked)
            {

                modify.Value = myHiddenField.Value;
                // Copies the second cell's text of the checked row into the edit box.
                Year_text.Text = GridView1.Rows[i].Cells[1].Text;   
             
                count22 = 1;
                count1++;

                // On the second checked row the scan stops with count22 = 2, so neither the
                // "nothing selected" alert nor the redirect below runs.
                if (count1 > 1)
                {
                    count22 = 2;
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                    bind();
                    break;
                }

            }
        }
        if (count22 == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
           
        }
        else
            if (count22 == 1)
            {
                // Opens the modify page with the PinId of the single checked row.
                Response.Redirect("N25_Student_Pin_Modify.aspx?id="+modify.Value);
            }
    }

    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string tmpstr;
        int idx = 0;
        int count = 0;
        List<SqlServerPara> sqlRun = new List<SqlServerPara>();

        // Builds one parameterized delete per checked row. idx becomes 1 once any row is checked,
        // and count feeds the success message.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox myCheckBox = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField myHiddenField = (HiddenField)GridView1.Rows[i].FindControl("PinId");
            if (myCheckBox != null && myHiddenField != null && myCheckBox.Checked)
            {
                tmpstr = myHiddenField.Value.ToString();
                SqlServerPara sqlPara = new SqlServerPara();
                sqlPara.sql = "delete from N25_Student_Pin where PinId=@PinId";
                sqlPara.para = new SqlParameter[] { new SqlParameter("@PinId", tmpstr) };
                sqlRun.Add(sqlPara);
                idx = 1;
                count++;
            }
        }

        if (idx == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号','提示')");
        }
        else if (idx == 1)
        {
            bool t = false;
            try
            {
                // All deletes are sent together in one ExecuteSql call.
                t = db.ExecuteSql(sqlRun);
            }
            catch (Exception)
            {
                // After an exception t stays false, so the failure alert below is queued as well.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");

            }
            if (t)
            {
                 FastPaging.ExeScript(this.Page, UpdatePanel1, "message('共有" + count.ToString() + "条记录被删除!',0)");
                GridView1.EditIndex = -1;
                // Rebinding lets bind clamp the page. For example, deleting the only row on page 2
                // of 21 records leaves 20 records and one page, so page_indexpage drops to 1.
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败','提示')");
            }
        }
    }
    #region 分页

    /// <summary>
    /// 分页事件响应
    /// </summary>
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // Copies the pager's 1-based index into the text box that bind reads.
        this.page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    #endregion 分页
    #region 保存修改信息
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // IsEdit is "1" only after btnModify_Click. Otherwise this inserts a new N25_Basic_Year
        // row; in edit mode it updates the row whose YeaId is modify.Value.
        if (IsEdit.Value != "1")
        {
            string str = "";
            if ( Year_text.Text == "")
            {
                
                str += "请输入学年信息！！<br>";
            }
            if (str == "")
            {
                #region 学年信息是否重复

                // Rejects the insert when any year already has this YeaName.
                DataTable dt3 = db.DataTable("select count(*) from N25_Basic_Year  where YeaName='" + SqlDBOperate.utils.CheckStr(Year_text.Text) + "'");
                int xuenum = int.Parse(dt3.Rows[0].ItemArray[0].ToString());
                if (xuenum != 0)
                {

                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('学年信息已存在，请不要重复添加!!!','提示')");

                    return;

                }


                #endregion
                List<SqlServerPara> sqlList = new List<SqlServerPara>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into N25_Basic_Year(YeaName,YeaDate) values(");

                strSql.Append("@YeaName,@YeaDate)");

                SqlServerPara sqlPara = new SqlServerPara();
                SqlParameter[] parameters = {
					        new SqlParameter("@YeaName", Year_text.Text.ToString()),
					        new SqlParameter("@YeaDate", DateTime.Now.ToShortDateString())
					                        };
                sqlPara.sql = strSql.ToString();
                sqlPara.para = parameters;
                sqlList.Add(sqlPara);
                bool t = db.ExecuteSql(sqlList);
                // When ExecuteSql returns false, no message is queued and the dialog stays open.
                if (t)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();

                }
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + str + "','提示')");
            }
        }
        else
        {

            string str = "";
            if (Year_text.Text == "")
            {

                str += "请输入学年信息！！<br>";
            }
            if (str == "")
            {
                #region 学年信息是否重复

                // The duplicate check excludes the row being edited, so saving an unchanged name
                // is allowed.
                DataTable dt3 = db.DataTable("select count(*) from N25_Basic_Year  where YeaName='" + SqlDBOperate.utils.CheckStr(Year_text.Text) + "' and YeaId!='" + SqlDBOperate.utils.CheckStr(modify.Value) + "'");
                int xuenum = int.Parse(dt3.Rows[0].ItemArray[0].ToString());
                if (xuenum != 0)
                {

                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('学年信息已存在，请不要重复添加!!!','提示')");

                    return;

                }


                #endregion
                List<SqlServerPara> sqlList = new List<SqlServerPara>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update  N25_Basic_Year set YeaName=@YeaName,YeaDate=@YeaDate   where YeaId=@YeaId ");

                SqlServerPara sqlPara = new SqlServerPara();
                SqlParameter[] parameters = {
					        new SqlParameter("@YeaName", Year_text.Text.ToString()),
					        new SqlParameter("@YeaDate", DateTime.Now.ToShortDateString()),
                             new SqlParameter("@YeaId", modify.Value.ToString())
                            
					                        };
                sqlPara.sql = strSql.ToString();
                sqlPara.para = parameters;
                sqlList.Add(sqlPara);
                bool t = db.ExecuteSql(sqlList);
                if (t)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('修改成功!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
            }
            else
            {

                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + str + "','提示')");
            }
        }
    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {

    }
    #endregion

    //显示
    protected void Button3_Click(object sender, EventArgs e)
    {
        SetPinShow("1");
    }

    //隐藏
    protected void Button4_Click(object sender, EventArgs e)
    {
        SetPinShow("0");
    }

    /// <summary>
    /// show is "1" or "0" from the two callers and is written into the SQL text. The PinId goes in
    /// as a parameter.
    /// </summary>
    private void SetPinShow(string show)
    {
        List<SqlServerPara> sqlRun = new List<SqlServerPara>();
        foreach (GridViewRow row in GridView1.Rows)
        {
            CheckBox myCheckBox = (CheckBox)row.FindControl("checkbox1");
            HiddenField myHiddenField = (HiddenField)row.FindControl("PinId");
            if (myCheckBox == null || myHiddenField == null || !myCheckBox.Checked)
            {
                continue;
            }
            SqlServerPara sqlPara = new SqlServerPara();
            sqlPara.sql = "update N25_Student_Pin set PinShow=" + show + " where PinId=@PinId";
            sqlPara.para = new SqlParameter[] { new SqlParameter("@PinId", myHiddenField.Value) };
            sqlRun.Add(sqlPara);
        }

        // With no rows checked, the user gets an alert and nothing is executed.
        if (sqlRun.Count == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要显示的序号','提示');");
            return;
        }

        bool ok = true;
        try
        {
            ok = db.ExecuteSql(sqlRun);
        }
        catch (Exception)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示');");
        }
        if (!ok)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('设置失败!!','提示');");
            return;
        }
        FastPaging.ExeScript(this.Page, UpdatePanel1, "message('设置成功!!',0);");
        // Clears any edit row and rebinds so the new PinShow values appear.
        GridView1.EditIndex = -1;
        bind();
    }

    //查询
    protected void btnsearch_Click(object sender, EventArgs e)
    {
        // A new search restarts at the first page: lb_pageid is zero-based and the other two are
        // 1-based.
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
    }
}
