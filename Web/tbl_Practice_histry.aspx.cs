/*
 * Runs a page with two paged grids: GridView1 lists the current user's practice attempts with
 * per-attempt answer statistics, and GridView2 lists papers filtered by two drop-downs and a name
 * box. The first request stores the user id in ViewState, fills the filter controls and calls
 * bind; after that, pager, search and sort events write a 1-based page number into page_indexpage
 * and call bind or bind1 again. Each bind builds a WHERE clause, counts rows, clamps the page
 * number, builds paging SQL and binds the grid. Both binds write to the same recordcount,
 * page_count and page_indexpage controls, so those show whichever grid was bound last. A dialog
 * form loads a tbl_test record for add or edit, and row commands start an exam, delete an attempt
 * or open an attempt review.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;


public partial class _tbl_Practice_histry : System.Web.UI.Page
{
    /// <summary>
    /// Database helper built from the connection string key; used for the ad hoc queries in
    /// RowCommand, btnModify_Click and Page_Load.
    /// </summary>
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// One model instance per request, filled by btnModify_Click from BLL.GetModel or by
    /// LinkButton1_Click from the form before Add or Update.
    /// </summary>
    OnLineTest_Model.tbl_test model = new OnLineTest_Model.tbl_test();
    OnLineTest_BLL.tbl_test BLL = new OnLineTest_BLL.tbl_test();
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    /// <summary>
    /// kk counts GridView1 data rows during binding and picks the row colour; the four colours are
    /// passed to the client l_in/l_out handlers.
    /// </summary>
    int kk = 1; string NormalColor = "#fff", AlterColor = "#eee", HoverColor = "#bce774", SelectColor = "#ffff99";
    /// <summary>
    /// Row counter for GridView2, used the same way as kk with the l_in2/l_out2 handlers.
    /// </summary>
    int jj = 1;

    /// <summary>
    /// Static, so one value is shared by every request in the process; bind sets it to 20 and bind1
    /// to 10 just before it is used.
    /// </summary>
    static int pagesize;//每页大小
    /// <summary>
    /// Static as well, and recomputed by each bind or bind1 call from recordnum and pagesize.
    /// </summary>
    static int pagecount;//页数
    int pageIndex;//当前页码
    int k;//每页条目记数
    int recordnum;//用户总记录数

    /// <summary>
    /// RowDataBound handlers are attached on every request because a new page object is created for
    /// each one; the rest runs only on the first GET.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both grids are reset on every request before any event handler rebinds them.
        DataBase.GridviewControl.ResetGridView(this.GridView1);
        DataBase.GridviewControl.ResetGridView(this.GridView2);
        this.GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        this.GridView2.RowDataBound += new GridViewRowEventHandler(GridView2_RowDataBound);
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString(); OnLineTest_quanxian.GetUser check_Login = new OnLineTest_quanxian.GetUser();
            // The user id is kept in ViewState, and every query that filters by user reads it from
            // there.
            ViewState["userid"] = check_Login._UserId;
            // A page number in the query string (for example from a return link) becomes the
            // starting page; bind clamps it to the valid range later.
            if (Request["page"] != null)
            {
                page_indexpage.Text = Request["page"].ToString();
            }

            // An empty sort value makes bind use the default order Pra_cishu DESC.
            ViewState["sort"] = "";
            ff.dlist_PaperType(DropDownList1);
            System.Data.DataTable dtSource2 = db.DataTable("select * from tbl_paper_leibei");
            // Builds the category tree from every tbl_paper_leibei row, starting at parent 0.
            ff.CreateTree_paperleibie(0, null, dtSource2, this.TreeView1, this.Page);
            // Only the attempt grid is bound on first load; the paper grid waits for
            // Button4_Click.
            bind();
        }
    }

    //数据绑定
    protected void bind()
    {
        // Sets the shared static page size that the pager and paging SQL below both rely on.
        pagesize = 20;
        DataBase.FastPaging dp = new DataBase.FastPaging();
        string sqlwhere = "";


       

        // The filter is built from the hidden h_2 value, the test_name text and the user id, and
        // the same string is appended to both queries below.
        sqlwhere = OnLineTest_quanxian.quanxian.GetSql_tbl_Practice_histry(h_2.Value, test_name.Text, ViewState["userid"].ToString());


        // Counts distinct Pra_cishu values, and that count is then used as the total row count for
        // paging the answers query.
        string sqlcount = "select count(distinct Pra_cishu ) as TopicID from  N25_user_Practice inner join tbl_Practice_order on Pra_Id=Pra_PlanId  inner join tbl_paper_leibei on Lid=Pra_type  " + sqlwhere;
        // GetrecordCount returns a string; int.Parse throws if it is not numeric.
        recordnum = int.Parse(dp.GetrecordCount(sqlcount));
        this.recordcount.Text = recordnum.ToString();

        // An empty result hides Panel1 and sets the page count label to 1, although the lines
        // below replace that label with the computed value.
        if (recordnum == 0)
        {
            this.page_count.Text = "1";
            Panel1.Visible = false;
        }
        else
        { Panel1.Visible = true; }
        // Rounds up: 45 records at 20 per page gives 45 % 20 = 5, so pagecount = 2 + 1 = 3; 40
        // records gives exactly 2; 0 records gives 0.
        if (recordnum % pagesize == 0)
            pagecount = recordnum / pagesize;
        else
            pagecount = recordnum / pagesize + 1;
        this.page_count.Text = Convert.ToString(pagecount);

        // Clamps the requested page to the last page; with 0 records it first becomes "0", and the
        // next check raises it to "1".
        if (int.Parse(this.page_indexpage.Text) > pagecount)
        {
            this.page_indexpage.Text = pagecount.ToString();
        }
        // Values below 1 become 1, so the page text is always at least 1 after these two checks;
        // non-numeric text makes int.Parse throw.
        if (int.Parse(this.page_indexpage.Text) < 1)
        {
            this.page_indexpage.Text = "1";
        }

        // pageIndex is 0-based, while page_indexpage and the pager hold 1-based numbers;
        // CreatePagingSql receives pageIndex + 1.
        pageIndex = int.Parse(this.page_indexpage.Text) - 1;//当前页码

        lb_pageid.Text = pageIndex.ToString();

        string sSQL;
        // Returns one row per distinct attempt combination. Each correlated subquery counts that
        // user's N25_user_Practice rows with the same plan and Pra_cishu: Pra_static > 0,
        // Pra_static = 0, non-empty answer, empty answer, all rows, and the sum of Pra_static (0
        // when there are no rows). The sum is the score that RowDataBound compares with Pra_pass.
        string answers = "select  distinct  Pra_cishu,Pra_PlanId,Pra_User_id,Pra_name, Lid_name,Pra_score,Pra_time,Pra_papermoder,Pra_Id,Pra_pass,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_static>0) as Q_ANSWER_CORRECT,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_static=0) as Q_ANSWER_ERROR,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_answer!='') as Q_ANSWER_NUM, (select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_answer='') as Q_ANSWER_NULL,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu ) as Q_ANSWER_number,(select isnull(sum(Pra_static),0)  from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu   ) as Q_ANSWER_Score from N25_user_Practice a inner join tbl_Practice_order on Pra_Id=Pra_PlanId  inner join tbl_paper_leibei on Lid=Pra_type   " + sqlwhere + "";


        // When no column has been sorted, attempts are listed newest first by Pra_cishu; otherwise
        // the column and direction stored by GridView1_Sorting are used.
        if (this.ViewState["sort"].ToString() == "")
        {
    sSQL = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, answers, "Pra_cishu DESC");

        }
        else {
    sSQL = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, answers, this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
    }

        DataSet set = new DataSet();
        set = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sSQL); 

         // Replaces the static dv with a view over this page's rows, so any Sort set on the
         // previous view is dropped.
         dv = new DataView(set.Tables[0]);

        // An empty result is bound through GridviewControl and the pager is left unchanged;
        // otherwise the grid gets the DataSet and the pager gets the total, page size and 1-based
        // current page.
        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(this.GridView1, set.Tables[0]);
        }
        else
        {
            this.GridView1.DataSource = set;
            this.GridView1.DataBind();

            //分页
            this.PagerButtom.RecordCount = recordnum;
            this.PagerButtom.PageSize = pagesize;
            this.PagerButtom.CurrentPageIndex = int.Parse(this.page_indexpage.Text);
        }
        OnLineTest_quanxian.quanxian.start_index1();

    }

    protected void bind1()
    {
        // Same paging steps as bind, but for the paper list at 10 rows per page, with GridView2,
        // Panel2 and Aspnetpager1.
        pagesize = 10;
        DataBase.FastPaging dp = new DataBase.FastPaging();
        string sqlwhere = "";

        // The filter comes from the two drop-down selections and the paper name text.
        sqlwhere = OnLineTest_quanxian.quanxian.GetSql_test_tbl_paper(this.DropDownList1.SelectedValue, this.DropDownList2.SelectedValue, this.paper_name.Text);


        // Counts papers across the same three-table join the page query uses, so the count and the
        // paged rows match.
        string sqlcount = "select count(Pap_id) as TopicID  from  tbl_paper inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + sqlwhere;
        recordnum = int.Parse(dp.GetrecordCount(sqlcount));
        this.recordcount.Text = recordnum.ToString();

        if (recordnum == 0)
        {
            this.page_count.Text = "1";
            Panel2.Visible = false;
        }
        else
        { Panel2.Visible = true; }
        if (recordnum % pagesize == 0)
            pagecount = recordnum / pagesize;
        else
            pagecount = recordnum / pagesize + 1;
        this.page_count.Text = Convert.ToString(pagecount);

        if (int.Parse(this.page_indexpage.Text) > pagecount)
        {
            this.page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(this.page_indexpage.Text) < 1)
        {
            this.page_indexpage.Text = "1";
        }

        pageIndex = int.Parse(this.page_indexpage.Text) - 1;//当前页码

        lb_pageid.Text = pageIndex.ToString();

        string sSQL;

        // Papers are always ordered newest id first; GridView1_Sorting has no effect on this grid.
        sSQL = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *  from   tbl_paper  inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + sqlwhere + "", "Pap_id DESC");

        DataSet set = new DataSet();
        set = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sSQL);

        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(this.GridView2, set.Tables[0]);
        }
        else
        {
            this.GridView2.DataSource = set;
            this.GridView2.DataBind();

            //分页
            this.Aspnetpager1.RecordCount = recordnum;
            this.Aspnetpager1.PageSize = pagesize;
            this.Aspnetpager1.CurrentPageIndex = int.Parse(this.page_indexpage.Text);
        }
    }

    #region 添加，修改，删除
    //添加
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // IsEdit "0" makes LinkButton1_Click take the add branch.
        IsEdit.Value = "0";
        this.Tst_name.Text = "";
        this.Tst_time.Text = "";
        this.Tst_cishu.Text = "";
        this.Tst_score.Text = "";
        this.Tst_pass.Text = "";
        this.Tst_timebegin.Text = "";
        this.Tst_timeend.Text = "";
        this.Tst_look.Text = "";
        this.Tst_papermoder.Text = "";
        this.Tst_papid.Text = "";
        this.Tst_bk.Text = "";
        IsShow.Value = "1";
        // "0" means no category has been chosen, and the submit validation reports that case.
        h_value.Value = "0";//类别代码
        // Clears the category display text, its hidden backup and both pairs of option boxes, so
        // the submit check asks for a choice again.
        this.t_value.Text = ""; t_value_bk.Value = ""; look1.Checked = false; look2.Checked = false; papermoder1.Checked = false; papermoder2.Checked = false;
        h_papid.Value = "";//关键代码
        Tst_papid.Text = "";
        Tst_papid_bk.Value = "";
        // Opens the client dialog and clears every checkbox on the page, including grid row
        // selections.
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }

    //修改
    protected void btnModify_Click(object sender, EventArgs e)
    {
        // Local kk shadows the row counter field: 0 means nothing selected, 1 means exactly one
        // row loaded into the form, 2 means more than one row was checked.
        int kk = 0;
        int no = 0;
        IsEdit.Value = "1";
        IsShow.Value = "1";
        //取得选中记录的编号
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox ch = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField lb = (HiddenField)this.GridView1.Rows[i].FindControl("Tst_Id");

            if (ch != null && lb != null && ch.Checked == true)
            {
                modify.Value = lb.Value;

                //获取该记录的值，并添加到修改表单的各个控件中
                model = BLL.GetModel(int.Parse(modify.Value));
                // Looks up the category name for the record's type; if no row matches, the
                // category fields keep their previous values.
                System.Data.DataTable dtTest = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Tst_type.ToString() + "'");
                if (dtTest.Rows.Count > 0)
                { t_value.Text = (dtTest.Rows[0]["Lid_name"].ToString()); t_value_bk.Value = (dtTest.Rows[0]["Lid_name"].ToString()); h_value.Value = (model.Tst_type.ToString()); }
                this.Tst_name.Text = model.Tst_name;
                this.Tst_time.Text = model.Tst_time.ToString();
                this.Tst_cishu.Text = model.Tst_cishu.ToString();
                this.Tst_score.Text = model.Tst_score.ToString();
                this.Tst_pass.Text = model.Tst_pass.ToString();
                this.Tst_timebegin.Text = model.Tst_timebegin.ToString("yyyy-MM-dd");
                this.Tst_timeend.Text = model.Tst_timeend.ToString("yyyy-MM-dd");
            // An empty Tst_look selects look1, and any other value selects look2 and shows the
            // text; LinkButton1_Click writes the value back the same way, so the pair round-trips.
            if (model.Tst_look == "")
            {
                look1.Checked = true;
                look2.Checked = false;
                Tst_look.Text = "";
            }
            else
            {
                look2.Checked = true;
                look1.Checked = false;
                Tst_look.Text = model.Tst_look;
            }

            // Only the two known mode strings set the radio pair; any other value leaves both as
            // they were.
            if (model.Tst_papermoder == "单卷")
            {
                papermoder1.Checked = true;
                papermoder2.Checked = false;
            }
            else if (model.Tst_papermoder == "整卷")
            {
                papermoder2.Checked = true;
                papermoder1.Checked = false;
            }
            // Resolves the paper id to its name for display, keeping the id in h_papid, which the
            // submit reads.
            dtTest = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Tst_papid.ToString() + "'");
            if (dtTest.Rows.Count > 0)
            { Tst_papid.Text = (dtTest.Rows[0]["Paper_name"].ToString()); Tst_papid_bk.Value = (dtTest.Rows[0]["Paper_name"].ToString()); h_papid.Value = (model.Tst_papid.ToString()); }
            this.Tst_bk.Text = model.Tst_bk;
                kk = 1;
                no++;
                if (no > 1)
                {
                    kk = 2;
                   DataBase.FastPaging.ExeScript(this.Page,UpdatePanel1,"jAlert('请不要多选','提示')");
                    bind();
                    break;
                }
            }
        }
        if (kk == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (kk == 1)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }
    }

    //删除
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string vals;
        int cjc = 0, cjc1 = 0;
        // Ids of the checked rows, read from each row's Tst_Id hidden field and deleted together
        // in one Deletemore call.
        List<int> ww = new List<int>();
        //取得选中记录的编号
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox ch = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField lb = (HiddenField)this.GridView1.Rows[i].FindControl("Tst_Id");
            if (ch != null && lb != null && ch.Checked == true)
            {
                vals = lb.Value.ToString();
                ww.Add(int.Parse(vals));
                cjc = 1;
                cjc1++;
            }
        }
        // cjc only marks that at least one row was checked, while cjc1 counts them for the success
        // message.
        if (cjc == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (cjc == 1)
        {
            int sss = 0;
            // If Deletemore throws, sss stays 0, so the system error alert is followed by the
            // failure alert.
            try { sss = BLL.Deletemore(ww); }
            catch (Exception)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (sss != 0)
            {
                // Reports how many rows were checked, not the value Deletemore returned.
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + cjc1.ToString() + "条记录被删除!','提示')");
                this.GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }
        }
    }
    #endregion


    //控制每行的显示
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Skips header and footer rows. The check against recordcount also skips the placeholder
        // row that is bound for an empty result, because recordcount is "0" then.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            DataRowView rowView = (DataRowView)e.Row.DataItem;

            Label pass = (Label)e.Row.FindControl("Label2");
            // Pass or fail compares the summed Pra_static score with the attempt's pass mark: a
            // score of 60 with a pass mark of 60 gives the first label, 59 gives the second. Both
            // values go through float.Parse.
            if (float.Parse(rowView["Q_ANSWER_Score"].ToString()) >= float.Parse(rowView["Pra_pass"].ToString()))
            {
                pass.Text = "通过";
            }
            else
            {
                pass.Text = "未通过";
            }
            Button btnDelete = (Button)e.Row.FindControl("btn_dell");
          
            // Asks for a client-side confirmation before the row's delete button posts back.
            btnDelete.Attributes.Add("onclick", "return confirm('你确定要删除所选择的数据项吗？');");

            // kk starts at 1 and is incremented before use, so the first data row gets 2 and the
            // AlterColor background, the second gets 3 and NormalColor, and so on.
            kk++;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");

            if (kk % 2 == 1)
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            else
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
        }
    }

    //控制每行的显示
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            DataRowView rowView = (DataRowView)e.Row.DataItem;
            // jj starts at 1, so the first paper row gets 2 and therefore AlterColor.
            jj++;
            e.Row.Attributes.Add("onmouseover", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            if (jj % 2 == 1)
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            else
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
        }
    }

    //当点击分页控件上的数字时发生
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // The pager's CurrentPageIndex is 1-based, the same as page_indexpage, so it is copied as
        // is before rebinding.
        this.page_indexpage.Text = this.PagerButtom.CurrentPageIndex.ToString();
        this.bind();
    }
    //当点击分页控件上的数字时发生
    protected void Pager_PageChanged1(object sender, EventArgs e)
    {
        this.page_indexpage.Text = this.Aspnetpager1.CurrentPageIndex.ToString();
        this.bind1();
    }

    #region 添加和修改记录提交
    //添加和修改记录提交
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // Restores the category and paper display texts from their hidden backups before
        // validating.
        t_value.Text = t_value_bk.Value; Tst_papid.Text = Tst_papid_bk.Value;
        //添加时
        if (IsEdit.Value != "1")
        {
            string msg = "";
            // All problems are gathered into one message, each followed by <br>, so the user sees
            // every missing field in a single alert.
            if (this.h_value.Value == "0")
            {
                msg += "请选安排分类!<br>";
            }
            if (this.Tst_name.Text == "")
            {
                msg += "请输入安排名称!<br>";
            }
            // Time, attempts, score and pass mark must parse as int; the int.Parse calls below
            // rely on this check.
            if (!int.TryParse(this.Tst_time.Text, out _))
            {
                msg += "请输入考试时间!<br>";
            }
            if (!int.TryParse(this.Tst_cishu.Text, out _))
            {
                msg += "请输入参加次数!<br>";
            }
            if (!int.TryParse(this.Tst_score.Text, out _))
            {
                msg += "请输入试卷分数!<br>";
            }
            if (!int.TryParse(this.Tst_pass.Text, out _))
            {
                msg += "请输入通过分数!<br>";
            }
            if (this.Tst_timebegin.Text == "")
            {
                msg += "请输入考试有效时间起!<br>";
            }
            if (this.Tst_timeend.Text == "")
            {
                msg += "请输入考试有效时间至!<br>";
            }
            // One of the look options must be chosen, and the second one also needs the text box
            // filled.
            if ((!look1.Checked) && (!look2.Checked))
            {
                msg += "请选择安排选项!<br>";
            }
            else
            {
                if ((look2.Checked) && (this.Tst_look.Text == ""))
                {
                    msg += "请输入成绩发布时间!<br>";
                }
            }
            if ((!papermoder1.Checked) && (!papermoder2.Checked))
            {
                msg += "请选择试卷模式!<br>";
            }
            if (this.h_papid.Value == "")
            {
                msg += "请选择试卷!<br>";
            }

            // The model is filled only when no message was collected.
            if (msg == "")
            {
                model.Tst_type = int.Parse(this.h_value.Value);
                model.Tst_name = this.Tst_name.Text;
                model.Tst_time = int.Parse(this.Tst_time.Text);
                model.Tst_cishu = int.Parse(this.Tst_cishu.Text);
                model.Tst_score = int.Parse(this.Tst_score.Text);
                model.Tst_pass = int.Parse(this.Tst_pass.Text);
                model.Tst_timebegin = DateTime.Parse(this.Tst_timebegin.Text);
                model.Tst_timeend = DateTime.Parse(this.Tst_timeend.Text);
                // look1 stores an empty string and look2 stores the entered text; btnModify_Click
                // reads an empty value back as look1.
                string Tst_look = "";
                if (look1.Checked)
                { Tst_look = ""; }
                else if (look2.Checked)
                {
                    Tst_look = this.Tst_look.Text;
                }
                model.Tst_look = Tst_look;
                string Tst_papermoder = "";
                if (papermoder1.Checked)
                { Tst_papermoder = "单卷"; }
                // If both mode boxes were checked, this second test wins.
                if (papermoder2.Checked)
                {
                    Tst_papermoder = "整卷";
                }
                model.Tst_papermoder = Tst_papermoder;
                model.Tst_papid = int.Parse(this.h_papid.Value);
                model.Tst_bk = this.Tst_bk.Text;
                int Result = 0;
                // Add returning 0 or throwing both count as failure; after an exception Result
                // stays 0, so the failure alert follows the error alert.
                try { Result = BLL.Add(model); }
                catch (Exception) { DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')"); }
                if (Result != 0)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                }
            }
            else
            {
                // Shows the collected messages and leaves the dialog open for correction.
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + msg + "','提示')");
            }
        }
        else
        {
            // Edit branch: the same checks as the add branch, then Update on the record whose id
            // btnModify_Click put in modify.
            string msg = "";
            if (this.h_value.Value == "0")
            {
                msg += "请选安排分类!<br>";
            }
            if (this.Tst_name.Text == "")
            {
                msg += "请输入安排名称!<br>";
            }
            if (!int.TryParse(this.Tst_time.Text, out _))
            {
                msg += "请输入考试时间!<br>";
            }
            if (!int.TryParse(this.Tst_cishu.Text, out _))
            {
                msg += "请输入参加次数!<br>";
            }
            if (!int.TryParse(this.Tst_score.Text, out _))
            {
                msg += "请输入试卷分数!<br>";
            }
            if (!int.TryParse(this.Tst_pass.Text, out _))
            {
                msg += "请输入通过分数!<br>";
            }
            if (this.Tst_timebegin.Text == "")
            {
                msg += "请输入考试有效时间起!<br>";
            }
            if (this.Tst_timeend.Text == "")
            {
                msg += "请输入考试有效时间至!<br>";
            }
            if ((!look1.Checked) && (!look2.Checked))
            {
                msg += "请选择安排选项!<br>";
            }
            else
            {
                if ((look2.Checked) && (this.Tst_look.Text == ""))
                {
                    msg += "请输入成绩发布时间!<br>";
                }
            }
            if ((!papermoder1.Checked) && (!papermoder2.Checked))
            {
                msg += "请选择试卷模式!<br>";
            }
            if (this.h_papid.Value == "")
            {
                msg += "请选择试卷!<br>";
            }

            if (msg == "")
            {
                // The id comes from the modify hidden field, so a submit without a previous
                // btnModify_Click would parse whatever that field holds.
                model.Tst_Id = int.Parse(modify.Value);
                model.Tst_type = int.Parse(this.h_value.Value);
                model.Tst_name = this.Tst_name.Text;
                model.Tst_time = int.Parse(this.Tst_time.Text);
                model.Tst_cishu = int.Parse(this.Tst_cishu.Text);
                model.Tst_score = int.Parse(this.Tst_score.Text);
                model.Tst_pass = int.Parse(this.Tst_pass.Text);
                model.Tst_timebegin = DateTime.Parse(this.Tst_timebegin.Text);
                model.Tst_timeend = DateTime.Parse(this.Tst_timeend.Text);
                string Tst_look = "";
                if (look1.Checked)
                { Tst_look = ""; }
                else if (look2.Checked)
                {
                    Tst_look = this.Tst_look.Text;
                }
                model.Tst_look = Tst_look;
                string Tst_papermoder = "";
                if (papermoder1.Checked)
                { Tst_papermoder = "单卷"; }
                if (papermoder2.Checked)
                {
                    Tst_papermoder = "整卷";
                }
                model.Tst_papermoder = Tst_papermoder;
                model.Tst_papid = int.Parse(this.h_papid.Value);
                model.Tst_bk = this.Tst_bk.Text;
                int Result = 0;
                // As in the add branch, an exception leaves Result at 0, so the failure alert
                // follows.
                try { Result = BLL.Update(model); }
                catch (Exception) { DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')"); }
                if (Result != 0)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
                }
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + msg + "','提示')");
            }
        }
    }
    #endregion

    //当点击弹出窗口上的关闭按钮时发生
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        // Marks the dialog closed and clears the name backups, so the next submit does not restore
        // old names.
        IsShow.Value = "0";
        t_value_bk.Value = ""; Tst_papid_bk.Value = "";
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }

    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument is a Tst_Id here, and quotes in it are doubled before it goes into
        // the SQL text.
        if (e.CommandName == "jointest")
        {
            DataTable dtPaper = db.DataTable("select top 1 * from  tbl_test inner join tbl_paper on Pap_id=Tst_papid where Tst_Id='" + e.CommandArgument.ToString().Replace("'", "''") + "'");
            if (dtPaper.Rows.Count > 0)
            {
                // Counts this user's distinct attempts for the plan and its paper. The next
                // attempt number is that count plus one: 2 earlier attempts give 3.
                DataTable ffd = db.DataTable("select count(distinct Pra_cishu) from N25_user_Practice where Pra_User_id='" + ViewState["userid"].ToString() + "' and Pra_PlanId='" + e.CommandArgument.ToString().Replace("'", "''") + "' and Pra_PaperId='" + dtPaper.Rows[0]["Tst_papid"].ToString() + "';");
                int cishu = int.Parse(ffd.Rows[0][0].ToString());
                cishu++;
                // The exam key is "Exm_", the attempt number, "_", the current seconds and
                // ten-thousandths of a second, and the hash of the session id, for example Exm_3_
                // followed by those digits. It is put in the start link and passed to
                // Get_Exam_paper.
                string specialKey = "Exm_" + cishu.ToString() + "_" + DateTime.Now.ToString("ssffff") + HttpContext.Current.Session.SessionID.GetHashCode();

                this.uplanname.Text = dtPaper.Rows[0]["Tst_name"].ToString();
                this.upoint.Text = dtPaper.Rows[0]["Tst_score"].ToString();
                this.upasspoint.Text = dtPaper.Rows[0]["Tst_pass"].ToString();
                this.utime.Text = dtPaper.Rows[0]["Tst_time"].ToString();
                this.umodule.Text = dtPaper.Rows[0]["Tst_papermoder"].ToString();
                // The start button is rendered into Literal1 as an image whose onclick replaces
                // the location. The mode picks User_Exam_bk.aspx for one mode string and
                // User_Exam_sing.aspx for the other, and every dynamic value is encoded by
                // QueryValue.
                Literal litExam = (Literal)this.Page.FindControl("Literal1");
                if (dtPaper.Rows[0]["Tst_papermoder"].ToString() == "整卷")
                {
                    litExam.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_bk.aspx?user=" + QueryValue(this.ViewState["userid"].ToString()) +
                        "&planid=" + QueryValue(e.CommandArgument.ToString()) + "&planname=" + QueryValue(dtPaper.Rows[0]["Tst_name"].ToString()) + "&time=" + QueryValue(dtPaper.Rows[0]["Tst_time"].ToString()) +
                        "&point=" + QueryValue(dtPaper.Rows[0]["Tst_score"].ToString()) + "&passpoint=" + QueryValue(dtPaper.Rows[0]["Tst_pass"].ToString()) + "&module=" + QueryValue(dtPaper.Rows[0]["Tst_papermoder"].ToString()) + "&pid="
                        + QueryValue(dtPaper.Rows[0]["Tst_papid"].ToString()) + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + QueryValue(this.page_indexpage.Text) + "&look=" + QueryValue(dtPaper.Rows[0]["Tst_look"].ToString()) + "&examkey=" + QueryValue(specialKey) + "   \")' />";
                }
                else if (dtPaper.Rows[0]["Tst_papermoder"].ToString() == "单卷")
                {
                    litExam.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_sing.aspx?user=" + QueryValue(this.ViewState["userid"].ToString()) +
                        "&planid=" + QueryValue(e.CommandArgument.ToString()) + "&planname=" + QueryValue(dtPaper.Rows[0]["Tst_name"].ToString()) + "&time=" + QueryValue(dtPaper.Rows[0]["Tst_time"].ToString()) +
                        "&point=" + QueryValue(dtPaper.Rows[0]["Tst_score"].ToString()) + "&passpoint=" + QueryValue(dtPaper.Rows[0]["Tst_pass"].ToString()) + "&module=" + QueryValue(dtPaper.Rows[0]["Tst_papermoder"].ToString()) + "&pid="
                        + QueryValue(dtPaper.Rows[0]["Tst_papid"].ToString()) + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + QueryValue(this.page_indexpage.Text) + "&look=" + QueryValue(dtPaper.Rows[0]["Tst_look"].ToString()) + "&examkey=" + QueryValue(specialKey) + "   \")' />";
                }

                // Passes the same user, plan, paper id, Pap_chuti value and exam key that the link
                // carries.
                ff.Get_Exam_paper(ViewState["userid"].ToString(), e.CommandArgument.ToString(), dtPaper.Rows[0]["Tst_papid"].ToString(), dtPaper.Rows[0]["Pap_chuti"].ToString(), specialKey, this.Page, UpdatePanel5);

            }
        }
        else if (e.CommandName == "dell")
        {
            // The argument here is an attempt number; all of this user's practice rows with that
            // Pra_cishu are deleted together.
            string sql2 = "delete from N25_user_Practice where Pra_User_id='" + ViewState["userid"].ToString() + "' and Pra_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "' ";
            if (!db.ExecuteSql(sql2))
            {
                
                bind();
            }

        }
        else if (e.CommandName == "look")
        {
            // Loads every practice row of this user's attempt, joined to its plan and paper; the
            // labels and link use only the first row.
            DataTable dtPaper = db.DataTable("select * from N25_user_Practice inner join tbl_Practice_order on Pra_Id=Pra_PlanId  inner join tbl_paper on Pap_id=Pra_papid where Pra_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "' and Pra_User_id='" + ViewState["userid"].ToString() + "'");
            if (dtPaper.Rows.Count > 0)
            {
                this.uplanname.Text = dtPaper.Rows[0]["Pra_name"].ToString();
                this.upoint.Text = dtPaper.Rows[0]["Pra_score"].ToString();
                this.upasspoint.Text = dtPaper.Rows[0]["Pra_pass"].ToString();
                this.utime.Text = dtPaper.Rows[0]["Pra_time"].ToString();
                this.umodule.Text = dtPaper.Rows[0]["Pra_papermoder"].ToString();

                openExam.ImageUrl = "~/images/btn.gif";

                // The review link carries the attempt's plan, name, time, scores, mode, paper,
                // answer-display flag and the return page, with the attempt number as examkey.
                openExam.NavigateUrl = "User_Practice_histry.aspx?user=" + ViewState["userid"].ToString() +
                        "&planid=" + dtPaper.Rows[0]["Pra_PlanId"].ToString() + "&planname=" + dtPaper.Rows[0]["Pra_name"].ToString() + "&time=" + dtPaper.Rows[0]["Pra_time"].ToString() +
                        "&point=" + dtPaper.Rows[0]["Pra_score"].ToString() + "&passpoint=" + dtPaper.Rows[0]["Pra_pass"].ToString() + "&module=" + dtPaper.Rows[0]["Pra_papermoder"].ToString() + "&pid="
                        + dtPaper.Rows[0]["Pra_papid"].ToString() + "&isanswer=" + dtPaper.Rows[0]["Pra_showanswer"].ToString() + "&return=tbl_myPractice.aspx&page=" + this.page_indexpage.Text + "&examkey=" + e.CommandArgument.ToString();
                // Runs the client function that shows the details panel containing the labels and
                // link filled above.
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "opendiv();");

            }
        }
       
    }


    //查询字符串参数值编码后放入HTML属性
    private static string QueryValue(string value)
    {
        // UrlEncode runs first so the value can sit in a query string; HtmlAttributeEncode then
        // makes the result fit inside a quoted HTML attribute. For example "a&b" becomes "a%26b",
        // which needs no further change.
        return HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(value));
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string uparrow = DataBase.FastPaging.ImgUp;
        string downarrow = DataBase.FastPaging.ImgDown;
        // Sorting runs only when the last bind found rows.
        if (int.Parse(this.recordcount.Text) > 0)
        {
            //清除全部小箭头
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                //把执行需要排序的列是否以href模式显示数据设为否,不能标记为模式
                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }
               
                //清除全部小箭头
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(uparrow, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(downarrow, "");
            }

            //执行排序
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                // Only the column whose SortExpression matches the clicked one gets a new arrow
                // and triggers a rebind.
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    string orderField = e.SortExpression.ToUpper();
                    //按点击的列名进行排序
                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + downarrow;
                        // These ViewState values are what bind puts into the paging SQL order
                        // clause.
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "DESC";
                        bindData(orderField, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + uparrow;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "ASC";
                        bindData(orderField, "ASC");
                    }

                }
            }
        }
    }
    //设置
    public SortDirection GridViewSortDirection
    {
        get
        {
            // When nothing is stored yet, reading the property writes Descending into ViewState
            // and returns it.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }

    //绑定
    protected void bindData(string sortExpression, string sortDirection)
    {
        // Sets the sort on the static view; bind then replaces dv with a new view, so the rows
        // appear in the order given by the ViewState sort in the SQL.
        dv.Sort = sortExpression;
        if (sortDirection != String.Empty)
        {
            dv.Sort = sortExpression + " " + sortDirection;
        }
        bind();
    }

    //全局dataview实体
    //储存Dataview
    private static DataView dvValue = new DataView();

    //公共属性
    public static DataView dv
    {
        get { return dvValue; }
        set { dvValue = value; }
    } //storedview 公共属性
    protected void Button4_Click(object sender, EventArgs e)
    {
        // Restores the display names from their backups, then searches papers from page 1.
        t_value.Text = t_value_bk.Value; Tst_papid.Text = Tst_papid_bk.Value;
        lb_pageid.Text = "0";
        this.page_indexpage.Text = "1";
        // The pager is reset to page 1 along with the text, so bind1 and the pager agree.
        this.Aspnetpager1.CurrentPageIndex = 1;
        bind1();
    }

    protected void Serch_Click(object sender, EventArgs e)
    {
        // A new search always starts at page 1 of the attempt grid.
        lb_pageid.Text = "0";
        this.page_indexpage.Text = "1";
        this.PagerButtom.CurrentPageIndex = 1;
        bind();
    }
}
