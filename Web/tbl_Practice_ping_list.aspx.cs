/*
 * Lists the practice attempts of the plan named by the planid query value in GridView1, counted by
 * distinct Pra_cishu and paged 20 rows at a time, and lists papers in GridView2, 10 per page, for
 * a picker inside a dialog. bind and bind1 each count the matching rows, turn that count into a
 * page count, clamp the page number held in page_indexpage and then fetch one page through
 * PagingHelper, so they share that text box, the recordcount label and the static pagesize and
 * pagecount fields. Sorting, pager and search handlers only update ViewState or the page text box
 * and call bind or bind1 again. Row commands act on one attempt, and the dialog buttons load,
 * validate and save a tbl_test record through BLL, with IsEdit choosing insert or update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Wuqi.Webdiyer;
using System.Data;
using System.Web.UI.HtmlControls;

public partial class _tbl_Practice_ping_list : System.Web.UI.Page
{
    /// <summary>
    /// Used for the inline queries in this class; bind and bind1 instead run their paged query
    /// through SqlHelper with the connection string from Getconnstr.
    /// </summary>
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// One instance per request, filled by BLL.GetModel in btnModify_Click or field by field in
    /// LinkButton1_Click before Add or Update.
    /// </summary>
    OnLineTest_Model.tbl_test model = new OnLineTest_Model.tbl_test();
    OnLineTest_BLL.tbl_test BLL = new OnLineTest_BLL.tbl_test();
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();

    /// <summary>
    /// Static, so both values are shared by every instance of this page class; bind sets pagesize
    /// to 20 and bind1 sets it to 10 before either is read.
    /// </summary>
    private static int pagesize;
    private static int pagecount;
    /// <summary>
    /// Zero-based page index derived in bind and bind1 from the one-based number in page_indexpage.
    /// </summary>
    private int pageIndex;
    private int recordnum;


    /// <summary>
    /// The grid reset and the RowDataBound subscriptions run on every request, postbacks included,
    /// because event handlers attached in code are not kept between requests.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        DataBase.GridviewControl.ResetGridView(GridView1);

        DataBase.GridviewControl.ResetGridView(GridView2);

        GridView1.RowDataBound += GridView1_RowDataBound;

        GridView2.RowDataBound += GridView2_RowDataBound;

        // Everything below runs once on the first GET; later requests rely on ViewState for
        // userid, sort and the control contents.
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();

            // Without a planid the response stops here, before any ViewState is set or any grid is
            // bound; bind also reads Request["planid"] directly on every call.
            if (Request["planid"] == null)
            {
                Response.End();
            }

            OnLineTest_quanxian.GetUser qq = new OnLineTest_quanxian.GetUser();
            // The current user's id is kept in ViewState because the jointest row command reads it
            // on later postbacks.
            ViewState["userid"] = qq._UserId;

            // An incoming page value seeds the page text box, so a page opened with a page number
            // lands on that page; bind clamps it into range.
            if (Request["page"] != null)
            {
                page_indexpage.Text = Request["page"].ToString();

            }
            // An empty sort key makes bind use its default order of Pra_cishu descending.
            ViewState["sort"] = "";


            ff.dlist_PaperType(DropDownList1);

            // The department and position tables are read in full and handed, with TreeView1 and
            // TreeView2 and a root value of 0, to the tree-building calls.
            DataTable dtree_dep = db.DataTable("select * from N25_User_Dep");
            ff.CreateTree_N25_User_Dep(0, null, dtree_dep, TreeView1, Page);

            DataTable dtree_dep1 = db.DataTable("select * from N25_User_GangWei");
            ff.CreateTree_N25_User_GangWei1(0, null, dtree_dep1, TreeView2, Page);


            bind();
        }


    }

    /// <summary>
    /// Binds the attempt list: counts distinct Pra_cishu under the current filters, derives the
    /// page count, clamps the page number, then fetches one page with either the default order or
    /// the column chosen in GridView1_Sorting.
    /// </summary>
    protected void bind()
    {
        pagesize = 20;

        DataBase.FastPaging fpage = new DataBase.FastPaging();

        string sqlstr = "";

        // The same filter clause, built from the hidden filter values, the sex list, the name box
        // and the plan id, is appended after the joins of both the count query and the list query
        // so that the count and the rows agree.
        sqlstr = OnLineTest_quanxian.quanxian.GetSql_tbl_Practice_Result(h_2.Value, G_value_2.Value, sex.SelectedValue, name.Text, Request["planid"].ToString());

        string sqlrow = "select count(distinct Pra_cishu ) as TopicID from  N25_user_Practice inner join tbl_Practice_order on Pra_Id=Pra_PlanId  inner join tbl_paper_leibei on Lid=Pra_type inner join N25_Teachar_Basic on TeaId=Pra_User_id  " + sqlstr + "";

        // GetrecordCount returns a string, which is parsed here; the total is shown in
        // recordcount, which the RowDataBound handlers later test against "0".
        recordnum = int.Parse(fpage.GetrecordCount(sqlrow));
        recordcount.Text = recordnum.ToString();

        // With no rows Panel1 is hidden; the "1" written here is overwritten just below, where the
        // page count comes out as 0.
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }

        // Ceiling division: for example 45 rows at 20 per page gives 45 % 20 = 5, so 45 / 20 + 1 =
        // 3 pages, while 40 rows give exactly 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }

        page_count.Text = System.Convert.ToString(pagecount);
        // Clamping runs high side first: with 0 rows the page count is 0, so a page of 3 becomes
        // "0" and the next check raises it to "1", giving pageIndex 0.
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

        string sql;

        // An empty ViewState sort key means no header has been clicked; otherwise the stored
        // column and the stored ASC or DESC direction become the order clause.
        if (ViewState["sort"].ToString() == "")
        {
            // Each correlated subquery looks at every N25_user_Practice row with the same user,
            // plan and attempt number as the outer row, giving counts of rows with Pra_static
            // above zero, equal to zero, with a non-empty answer, with an empty answer, all rows,
            // and the sum of Pra_static used as the score.
            sql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1,
                "select  distinct  Pra_cishu,Pra_PlanId,Pra_User_id,Pra_name, Lid_name,Pra_score,Pra_time,Pra_papermoder,Pra_Id,Pra_pass,TeaItemNo,TeaName,Tea_Englishname,TeaSex,TeaDepId,Tea_GangWeiid,Dep_Name,Gw_Name,Pra_begintime,Pra_endtime,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_static>0) as Q_ANSWER_CORRECT,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_static=0) as Q_ANSWER_ERROR,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_answer!='') as Q_ANSWER_NUM, (select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_answer='') as Q_ANSWER_NULL,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu ) as Q_ANSWER_number,(select sum(Pra_static) from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu   ) as Q_ANSWER_Score from N25_user_Practice a inner join tbl_Practice_order on Pra_Id=Pra_PlanId  inner join tbl_paper_leibei on Lid=Pra_type inner join N25_Teachar_Basic on TeaId=Pra_User_id  inner join N25_User_Dep on Dep_id=TeaDepId inner join N25_User_GangWei on GwID=Tea_GangWeiid     " + sqlstr + "",
                "Pra_cishu DESC");
        }
        else
        {
            sql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1,
                "select  distinct  Pra_cishu,Pra_PlanId,Pra_User_id,Pra_name, Lid_name,Pra_score,Pra_time,Pra_papermoder,Pra_Id,Pra_pass,TeaItemNo,TeaName,Tea_Englishname,TeaSex,TeaDepId,Tea_GangWeiid,Dep_Name,Gw_Name,Pra_begintime,Pra_endtime,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_static>0) as Q_ANSWER_CORRECT,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_static=0) as Q_ANSWER_ERROR,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_answer!='') as Q_ANSWER_NUM, (select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu and Pra_answer='') as Q_ANSWER_NULL,(select count(pp_id)   from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu ) as Q_ANSWER_number,(select sum(Pra_static) from N25_user_Practice where Pra_User_id=a.Pra_User_id and Pra_PlanId=a.Pra_PlanId and Pra_cishu=a.Pra_cishu   ) as Q_ANSWER_Score from N25_user_Practice a inner join tbl_Practice_order on Pra_Id=Pra_PlanId  inner join tbl_paper_leibei on Lid=Pra_type inner join N25_Teachar_Basic on TeaId=Pra_User_id  inner join N25_User_Dep on Dep_id=TeaDepId inner join N25_User_GangWei on GwID=Tea_GangWeiid       " + sqlstr + "",
                ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }

        DataSet ds = new DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sql);

        // The fetched table also replaces the static dv, which bindData sorts.
        dv = new DataView(ds.Tables[0]);

        // With no rows the table goes to GridViewDataBind and the pager is left untouched;
        // otherwise the grid binds normally and the pager receives the total, size and one-based
        // current page.
        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);

        }
        else
        {

            GridView1.DataSource = ds;
            GridView1.DataBind();


            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);


        }
        // Called after every bind, whether or not any rows were found.
        OnLineTest_quanxian.quanxian.start_index_subpage1();
    }

    /// <summary>
    /// Binds the paper picker in the same way as bind, with 10 rows per page, filters from
    /// DropDownList1, DropDownList2 and paper_name, and a fixed order of Pap_id descending.
    /// </summary>
    protected void bind1()
    {
        pagesize = 10;

        DataBase.FastPaging fpage = new DataBase.FastPaging();

        string sqlstr = "";

        sqlstr = OnLineTest_quanxian.quanxian.GetSql_test_tbl_paper(DropDownList1.SelectedValue, DropDownList2.SelectedValue, paper_name.Text);

        string sqlrow = "select count(Pap_id) as TopicID  from  tbl_paper inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + sqlstr + "";

        // Writes the same recordcount label and page text box as bind, so these reflect whichever
        // grid was bound last.
        recordnum = int.Parse(fpage.GetrecordCount(sqlrow));
        recordcount.Text = recordnum.ToString();

        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel2.Visible = false;
        }
        else
        {
            Panel2.Visible = true;
        }


        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }

        page_count.Text = System.Convert.ToString(pagecount);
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

        string sql;
        sql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1,
            "select *  from   tbl_paper  inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + sqlstr + "",
            "Pap_id DESC");

        DataSet ds = new DataSet();

        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sql);

        // With no rows the method returns after GridViewDataBind, leaving Aspnetpager1 at its
        // previous settings.
        if (recordnum == 0)
        {

            DataBase.GridviewControl.GridViewDataBind(GridView2, ds.Tables[0]);
            return;
        }

        GridView2.DataSource = ds;
        GridView2.DataBind();

        Aspnetpager1.RecordCount = recordnum;
        Aspnetpager1.PageSize = pagesize;
        Aspnetpager1.CurrentPageIndex = int.Parse(page_indexpage.Text);

    }


    /// <summary>
    /// Prepares the dialog for a new record: IsEdit "0" makes LinkButton1_Click insert, h_value "0"
    /// and an empty h_papid count as nothing chosen during validation, and the script opens the
    /// dialog and clears the checkboxes.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        IsEdit.Value = "0";

        Tst_name.Text = "";
        Tst_time.Text = "";
        Tst_cishu.Text = "";

        Tst_score.Text = "";
        Tst_pass.Text = "";
        Tst_timebegin.Text = "";
        Tst_timeend.Text = "";

        Tst_look.Text = "";
        Tst_papermoder.Text = "";
        Tst_papid.Text = "";
        Tst_bk.Text = "";

        IsShow.Value = "1";
        h_value.Value = "0";
        t_value.Text = "";
        t_value_bk.Value = "";


        look1.Checked = false;
        look2.Checked = false;
        papermoder1.Checked = false;
        papermoder2.Checked = false;

        h_papid.Value = "";
        Tst_papid.Text = "";
        Tst_papid_bk.Value = "";


        //添加时要清空原来已经选中的
        DataBase.FastPaging.ExeScript(Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");


    }


    /// <summary>
    /// Fills the dialog from the one checked GridView1 row; ii ends as 0 when nothing is checked, 1
    /// when exactly one row is checked, and 2 once a second checked row is met.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int ii = 0;
        int ij = 0;

        IsEdit.Value = "1";
        IsShow.Value = "1";
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {


            CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");

            HiddenField h_siteid = (HiddenField)GridView1.Rows[i].FindControl("Tst_Id");

            if (cb != null && h_siteid != null && cb.Checked)
            {
                // The chosen id goes into the modify hidden field, which LinkButton1_Click reads
                // as Tst_Id when it updates.
                modify.Value = h_siteid.Value;

                model = BLL.GetModel(int.Parse(modify.Value));

                // The category and paper names are looked up so that the visible boxes and their
                // hidden backups show names while h_value and h_papid hold the ids; if a lookup
                // finds no row, those fields keep their earlier values.
                DataTable dv_6 = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Tst_type.ToString() + "'");

                if (dv_6.Rows.Count > 0)
                {
                    t_value.Text = dv_6.Rows[0]["Lid_name"].ToString();
                    t_value_bk.Value = dv_6.Rows[0]["Lid_name"].ToString();
                    h_value.Value = model.Tst_type.ToString();
                }

                Tst_name.Text = model.Tst_name;
                Tst_time.Text = model.Tst_time.ToString();
                Tst_cishu.Text = model.Tst_cishu.ToString();

                Tst_score.Text = model.Tst_score.ToString();
                Tst_pass.Text = model.Tst_pass.ToString();
                Tst_timebegin.Text = model.Tst_timebegin.ToString("yyyy-MM-dd");
                Tst_timeend.Text = model.Tst_timeend.ToString("yyyy-MM-dd");

                // An empty Tst_look selects look1; any other value selects look2 and is shown in
                // Tst_look for editing.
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

                // Only these two literal modes set a radio button; any other stored value leaves
                // both as they were.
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

                dv_6 = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Tst_papid.ToString() + "'");

                if (dv_6.Rows.Count > 0)
                {
                    Tst_papid.Text = dv_6.Rows[0]["Paper_name"].ToString();
                    Tst_papid_bk.Value = dv_6.Rows[0]["Paper_name"].ToString();
                    h_papid.Value = model.Tst_papid.ToString();
                }

                Tst_bk.Text = model.Tst_bk;

                ii = 1;
                ij++;
                // On the second checked row the form already holds the second row's values; the
                // alert is sent, the grid rebound and the loop left with ii = 2, so no dialog
                // opens.
                if (ij > 1)
                {

                    ii = 2;
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('请不要多选','提示')");

                    bind();
                    break;
                }

            }

        }
        if (ii == 0)
        {

            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (ii == 1)
        {
            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }

    }

    /// <summary>
    /// Deletes every checked GridView1 row in one Deletemore call; ij counts the checked rows and
    /// is the number reported in the success message.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {

        string idd;
        int ii = 0;
        int ij = 0;

        List<int> list = new List<int>();

        //遍历所有行，判断用户是否有选择
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {


            CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");

            HiddenField h_siteid = (HiddenField)GridView1.Rows[i].FindControl("Tst_Id");

            if (cb != null && h_siteid != null && cb.Checked)
            {
                idd = h_siteid.Value.ToString();

                list.Add(int.Parse(idd));

                ii = 1;
                ij++;

            }
        }
        if (ii == 0)
        {

            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");

        }
        else if (ii == 1)
        {


            int row = 0;

            // If Deletemore throws, row stays 0, so after the system error alert the failure
            // branch below runs as well.
            try
            {
                row = BLL.Deletemore(list);
            }
            catch (Exception)
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (row != 0)
            {

                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('共有" + ij.ToString() + "条记录被删除!','提示')");

                // Leaving edit mode before rebinding keeps the refreshed page in display mode.
                GridView1.EditIndex = -1;

                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }

        }


    }



    /// <summary>
    /// For each data row, sets the pass label by comparing the summed score Q_ANSWER_Score with
    /// Pra_pass, and adds mouse and click handlers plus an alternating background color.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Skipped when the count label reads "0", the case in which bind gives the empty table
            // to GridViewDataBind instead of binding the DataSet.
            if (recordcount.Text != "0")
            {
                DataRowView drv = (DataRowView)e.Row.DataItem;

                Label Restpaper = (Label)e.Row.FindControl("Label2");

                // Both values are parsed as float, so a score equal to the pass mark counts as
                // passed, for example 60 against 60.
                if (float.Parse(drv["Q_ANSWER_Score"].ToString()) >= float.Parse(drv["Pra_pass"].ToString()))
                {
                    Restpaper.Text = "通过";
                }
                else
                {
                    Restpaper.Text = "未通过";
                }

                // kk starts at 1 and is incremented before use, so the first data row gets 2 and
                // an AlterColor background, the second gets 3 and NormalColor; the same number is
                // passed to the client functions l_in and l_out.
                kk++;


                e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");


                if (kk % 2 == 1)
                {
                    e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
                }
                else
                {
                    e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
                }

            }
        }
    }
    /// <summary>
    /// Colors passed as strings to the client row functions and used for the inline background
    /// style.
    /// </summary>
    private string NormalColor = "#fff";
    private string AlterColor = "#eee";
    private string HoverColor = "#bce774";
    private string SelectColor = "#ffff99";
    int kk = 1;

    /// <summary>
    /// Same row styling as GridView1_RowDataBound for the paper grid, with its own counter jj and
    /// the client functions l_in2 and l_out2.
    /// </summary>
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (recordcount.Text != "0")
            {
                DataRowView drv = (DataRowView)e.Row.DataItem;


                jj++;


                e.Row.Attributes.Add("onmouseover", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");


                if (jj % 2 == 1)
                {
                    e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
                }
                else
                {
                    e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
                }

            }
        }
    }
    int jj = 1;
    /// <summary>
    /// Copies the pager's new one-based index into the page text box, from which bind derives the
    /// zero-based pageIndex.
    /// </summary>
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();

    }



    protected void Pager_PageChanged1(object sender, EventArgs e)
    {
        page_indexpage.Text = Aspnetpager1.CurrentPageIndex.ToString();
        bind1();
    }

    /// <summary>
    /// Saves the dialog: copies the hidden backups back into the category and paper boxes, builds
    /// one message of every failed check joined by &lt;br&gt;, and on an empty message inserts when
    /// IsEdit is not "1" or updates otherwise.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        t_value.Text = t_value_bk.Value;
        Tst_papid.Text = Tst_papid_bk.Value;

        if (IsEdit.Value != "1")
        {

            string sqlpd;
            sqlpd = "";

            if (h_value.Value == "0")
            {
                sqlpd += "请选安排分类!<br>";

            }

            if (Tst_name.Text == "")
            {
                sqlpd += "请输入安排名称!<br>";

            }
            // TryParse is used only to test the number fields; the values are parsed again with
            // int.Parse once every check has passed.
            if (!int.TryParse(Tst_time.Text, out _))
            {
                sqlpd += "请输入考试时间!<br>";

            }

            if (!int.TryParse(Tst_cishu.Text, out _))
            {
                sqlpd += "请输入参加次数!<br>";

            }

            if (!int.TryParse(Tst_score.Text, out _))
            {
                sqlpd += "请输入试卷分数!<br>";

            }

            if (!int.TryParse(Tst_pass.Text, out _))
            {
                sqlpd += "请输入通过分数!<br>";

            }

            if (Tst_timebegin.Text == "")
            {
                sqlpd += "请输入考试有效时间起!<br>";

            }
            if (Tst_timeend.Text == "")
            {
                sqlpd += "请输入考试有效时间至!<br>";

            }

            // Exactly one look option must be set, and look2 also needs a release time in
            // Tst_look; look1 stores an empty Tst_look, which btnModify_Click reads back as look1.
            if (!(look1.Checked || look2.Checked))
            {
                sqlpd += "请选择安排选项!<br>";

            }
            else if (look2.Checked && Tst_look.Text == "")
            {
                sqlpd += "请输入成绩发布时间!<br>";
            }

            if (!(papermoder1.Checked || papermoder2.Checked))
            {
                sqlpd += "请选择试卷模式!<br>";

            }

            if (h_papid.Value == "")
            {
                sqlpd += "请选择试卷!<br>";
            }


            if (sqlpd == "")
            {
                model.Tst_type = int.Parse(h_value.Value);
                model.Tst_name = Tst_name.Text;
                model.Tst_time = int.Parse(Tst_time.Text);

                model.Tst_cishu = int.Parse(Tst_cishu.Text);
                model.Tst_score = int.Parse(Tst_score.Text);
                model.Tst_pass = int.Parse(Tst_pass.Text);
                model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
                model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);


                string look = "";
                if (look1.Checked)
                {
                    look = "";
                }
                else if (look2.Checked)
                {
                    look = Tst_look.Text;
                }
                model.Tst_look = look;

                string papermoder = "";
                // Both radio checks run in order, so if both were set the second literal would be
                // the one stored.
                if (papermoder1.Checked)
                {
                    papermoder = "单卷";
                }
                if (papermoder2.Checked)
                {
                    papermoder = "整卷";
                }
                model.Tst_papermoder = papermoder;

                model.Tst_papid = int.Parse(h_papid.Value);
                model.Tst_bk = Tst_bk.Text;


                int row = 0;
                // A thrown exception leaves row at 0, so the failure message follows the system
                // error message.
                try
                {
                    row = BLL.Add(model);
                }
                catch (Exception)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (row != 0)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");

                    bind();
                }
                else
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                }
            }
            else
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('" + sqlpd.ToString() + "','提示')");
            }
        }
        else
        {
            string sqlpd;
            sqlpd = "";

            if (h_value.Value == "0")
            {
                sqlpd += "请选安排分类!<br>";

            }

            if (Tst_name.Text == "")
            {
                sqlpd += "请输入安排名称!<br>";

            }
            if (!int.TryParse(Tst_time.Text, out _))
            {
                sqlpd += "请输入考试时间!<br>";

            }

            if (!int.TryParse(Tst_cishu.Text, out _))
            {
                sqlpd += "请输入参加次数!<br>";

            }

            if (!int.TryParse(Tst_score.Text, out _))
            {
                sqlpd += "请输入试卷分数!<br>";

            }

            if (!int.TryParse(Tst_pass.Text, out _))
            {
                sqlpd += "请输入通过分数!<br>";

            }

            if (Tst_timebegin.Text == "")
            {
                sqlpd += "请输入考试有效时间起!<br>";

            }
            if (Tst_timeend.Text == "")
            {
                sqlpd += "请输入考试有效时间至!<br>";

            }


            if (!(look1.Checked || look2.Checked))
            {
                sqlpd += "请选择安排选项!<br>";

            }
            else if (look2.Checked && Tst_look.Text == "")
            {
                sqlpd += "请输入成绩发布时间!<br>";
            }

            if (!(papermoder1.Checked || papermoder2.Checked))
            {
                sqlpd += "请选择试卷模式!<br>";

            }

            if (h_papid.Value == "")
            {
                sqlpd += "请选择试卷!<br>";
            }

            if (sqlpd == "")
            {
                model.Tst_Id = int.Parse(modify.Value);
                model.Tst_type = int.Parse(h_value.Value);
                model.Tst_name = Tst_name.Text;

                model.Tst_time = int.Parse(Tst_time.Text);

                model.Tst_cishu = int.Parse(Tst_cishu.Text);
                model.Tst_score = int.Parse(Tst_score.Text);
                model.Tst_pass = int.Parse(Tst_pass.Text);
                model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
                model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);

                string look = "";
                if (look1.Checked)
                {
                    look = "";
                }
                else if (look2.Checked)
                {
                    look = Tst_look.Text;
                }
                model.Tst_look = look;

                string papermoder = "";
                if (papermoder1.Checked)
                {
                    papermoder = "单卷";
                }
                if (papermoder2.Checked)
                {
                    papermoder = "整卷";
                }
                model.Tst_papermoder = papermoder;

                model.Tst_papid = int.Parse(h_papid.Value);
                model.Tst_bk = Tst_bk.Text;




                int row = 0;
                try
                {
                    row = BLL.Update(model);
                }
                catch (Exception)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }
                if (row != 0)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
                }
            }
            else
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('" + sqlpd.ToString() + "','提示')");
            }
        }
    }



    /// <summary>
    /// Cancels the dialog: IsShow goes to "0", the hidden name backups are cleared so the next save
    /// cannot restore stale names, and the script closes the dialog and unchecks all checkboxes.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        IsShow.Value = "0";
        t_value_bk.Value = "";
        Tst_papid_bk.Value = "";
        DataBase.FastPaging.ExeScript(Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }

    /// <summary>
    /// Dispatches GridView1 row commands by name; the command argument is used as the plan id for
    /// jointest and as the attempt number Pra_cishu for the other commands.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {


        if (e.CommandName == "jointest")
        {

            DataTable dbb = db.DataTable("select top 1 * from  tbl_test inner join tbl_paper on Pap_id=Tst_papid where Tst_Id='" + e.CommandArgument.ToString().Replace("'", "''") + "'");

            if (dbb.Rows.Count > 0)
            {

                DataTable dt1;

                // Counts the user's earlier attempts at this plan and paper by distinct Ans_cishu
                // and adds one, so with 2 earlier attempts the new attempt is number 3.
                dt1 = db.DataTable("select count(distinct Ans_cishu) from N25_user_Answer where Ans_User_id='" + ViewState["userid"].ToString().Replace("'", "''") + "' and Ans_PlanId='" + e.CommandArgument.ToString().Replace("'", "''") + "' and Ans_PaperId='" + dbb.Rows[0]["Tst_papid"].ToString().Replace("'", "''") + "';");

                int tt = int.Parse(dt1.Rows[0][0].ToString());
                tt++;

                string examkey;
                // The key joins "Exm_", the attempt number, an underscore, the seconds and
                // fractional ticks of the current time and the hash of the session id, for example
                // Exm_3_ followed by those digits.
                examkey = "Exm_" + tt.ToString() + "_" + DateTime.Now.ToString("ssffff") + "" + HttpContext.Current.Session.SessionID.GetHashCode().ToString() + "";

                uplanname.Text = dbb.Rows[0]["Tst_name"].ToString();
                upoint.Text = dbb.Rows[0]["Tst_score"].ToString();
                upasspoint.Text = dbb.Rows[0]["Tst_pass"].ToString();
                utime.Text = dbb.Rows[0]["Tst_time"].ToString();
                umodule.Text = dbb.Rows[0]["Tst_papermoder"].ToString();



                Literal myft = (Literal)Page.FindControl("Literal1");

                // The paper mode selects the target page, User_Exam_bk.aspx for one literal and
                // User_Exam_sing.aspx for the other; text fields in the link are URL encoded and
                // then attribute encoded because they sit inside an onclick attribute.
                if (dbb.Rows[0]["Tst_papermoder"].ToString() == "整卷")
                {
                    myft.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_bk.aspx?user=" + ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.HtmlAttributeEncode(Server.UrlEncode(dbb.Rows[0]["Tst_name"].ToString())) + "&time=" + dbb.Rows[0]["Tst_time"].ToString() + "&point=" + dbb.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dbb.Rows[0]["Tst_pass"].ToString() + "&module=" + dbb.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dbb.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.HtmlAttributeEncode(Server.UrlEncode(dbb.Rows[0]["Tst_look"].ToString())) + "&examkey=" + examkey + "   \")' />";
                }
                else if (dbb.Rows[0]["Tst_papermoder"].ToString() == "单卷")
                {
                    myft.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_sing.aspx?user=" + ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.HtmlAttributeEncode(Server.UrlEncode(dbb.Rows[0]["Tst_name"].ToString())) + "&time=" + dbb.Rows[0]["Tst_time"].ToString() + "&point=" + dbb.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dbb.Rows[0]["Tst_pass"].ToString() + "&module=" + dbb.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dbb.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.HtmlAttributeEncode(Server.UrlEncode(dbb.Rows[0]["Tst_look"].ToString())) + "&examkey=" + examkey + "   \")' />";


                }

                // Receives the same examkey that is written into the start link.
                ff.Get_Exam_paper(ViewState["userid"].ToString(), e.CommandArgument.ToString(), dbb.Rows[0]["Tst_papid"].ToString(), dbb.Rows[0]["Pap_chuti"].ToString(), examkey, this.Page, UpdatePanel5);

            }

        }
        else if (e.CommandName == "dell")
        {


            string userid = "";
            // Finds the owner of the attempt from the first row with this Pra_cishu, then deletes
            // all rows of that user and attempt; with no row found, userid stays empty in the
            // delete condition.
            DataTable dt = db.DataTable("select * from N25_user_Practice where Pra_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "'");
            if (dt.Rows.Count > 0)
            {
                userid = dt.Rows[0]["Pra_User_id"].ToString();
            }

            string sqlrow;
            sqlrow = "delete from N25_user_Practice where Pra_User_id='" + userid.Replace("'", "''") + "' and Pra_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "' ";

            if (!db.ExecuteSql(sqlrow))
            {
                bind();
            }
        }
        else if (e.CommandName == "look")
        {
            // Loads the attempt with its plan, paper and user, fills the summary labels and builds
            // the history link with the attempt number as examkey, then runs the client opendiv
            // function.
            DataTable dt = db.DataTable("select * from N25_user_Practice inner join tbl_Practice_order on Pra_Id=Pra_PlanId  inner join tbl_paper on Pap_id=Pra_papid inner join N25_Teachar_Basic on  TeaId=Pra_User_id  where Pra_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "'");

            if (dt.Rows.Count > 0)
            {
                up_user.Text = dt.Rows[0]["TeaName"].ToString();
                uplanname.Text = dt.Rows[0]["Pra_name"].ToString();
                upoint.Text = dt.Rows[0]["Pra_score"].ToString();
                upasspoint.Text = dt.Rows[0]["Pra_pass"].ToString();
                utime.Text = dt.Rows[0]["Pra_time"].ToString();
                umodule.Text = dt.Rows[0]["Pra_papermoder"].ToString();

                openExam.ImageUrl = "~/images/btn.gif";
                openExam.NavigateUrl = "User_Practice_histry.aspx?user=" + dt.Rows[0]["Pra_User_id"].ToString() + "&planid=" + dt.Rows[0]["Pra_PlanId"].ToString() + "&planname=" + dt.Rows[0]["Pra_name"].ToString() + "&time=" + dt.Rows[0]["Pra_time"].ToString() + "&point=" + dt.Rows[0]["Pra_score"].ToString() + "&passpoint=" + dt.Rows[0]["Pra_pass"].ToString() + "&module=" + dt.Rows[0]["Pra_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Pra_papid"].ToString() + "&isanswer=" + Server.UrlEncode(dt.Rows[0]["Pra_showanswer"].ToString()) + "&return=tbl_Practice_ping_list.aspx&page=" + page_indexpage.Text + "&examkey=" + e.CommandArgument.ToString() + "";


                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "opendiv();");
            }
        }

        else if (e.CommandName == "ping")
        {
            // Sends the browser to the grading page for this attempt; the plan name is URL encoded
            // and then escaped for a JavaScript string because the address sits inside a script
            // literal.
            DataTable dt = db.DataTable("select * from N25_user_Practice inner join tbl_Practice_order on Pra_Id=Pra_PlanId  inner join tbl_paper on Pap_id=Pra_PaperId inner join N25_Teachar_Basic on  TeaId=Pra_User_id  where Pra_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "'");

            if (dt.Rows.Count > 0)
            {

                DataBase.FastPaging.ExeScript(Page, UpdatePanel2, "window.location.href='User_Practice_Ping.aspx?user=" + dt.Rows[0]["Pra_User_id"].ToString() + "&planid=" + dt.Rows[0]["Pra_PlanId"].ToString() + "&planname=" + HttpUtility.JavaScriptStringEncode(Server.UrlEncode(dt.Rows[0]["Pra_name"].ToString())) + "&time=" + dt.Rows[0]["Pra_time"].ToString() + "&point=" + dt.Rows[0]["Pra_score"].ToString() + "&passpoint=" + dt.Rows[0]["Pra_pass"].ToString() + "&module=" + dt.Rows[0]["Pra_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Pra_papid"].ToString() + "&isanswer=" + Server.UrlEncode(dt.Rows[0]["Pra_showanswer"].ToString()) + "&return=tbl_Practice_ping.aspx&page=" + page_indexpage.Text + "&examkey=" + e.CommandArgument.ToString() + "'");
            }
        }

    }




    #region 实现gridview列名的排序


    /// <summary>
    /// Toggles the sort of the clicked column; any arrow image is first removed from every header,
    /// so only the clicked column shows one afterwards, and nothing happens while the count label
    /// reads 0.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {

        string upImg = DataBase.FastPaging.ImgUp;
        string downImg = DataBase.FastPaging.ImgDown;
        if (int.Parse(recordcount.Text) > 0)
        {
            for (int cidx = 0; cidx <= ((GridView)sender).Columns.Count - 1; cidx++)
            {
                // Only BoundField columns have HtmlEncode, so other column types are left as they
                // are.
                if (((GridView)sender).Columns[cidx].GetType() == typeof(BoundField))
                    ((BoundField)((GridView)sender).Columns[cidx]).HtmlEncode = true;

                //把标题栏的Html全部还原成初始状态。
                ((GridView)sender).Columns[cidx].HeaderText = ((GridView)sender).Columns[cidx].HeaderText.Replace(upImg, "");
                ((GridView)sender).Columns[cidx].HeaderText = ((GridView)sender).Columns[cidx].HeaderText.Replace(downImg, "");
            }

            string sortexp;

            for (int cidx = 0; cidx <= ((GridView)sender).Columns.Count - 1; cidx++)
            {
                if (e.SortExpression == ((GridView)sender).Columns[cidx].SortExpression)
                {


                    sortexp = e.SortExpression.ToUpper();

                    // define column sorting direction

                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[cidx].HeaderText = ((GridView)sender).Columns[cidx].HeaderText + downImg;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "DESC";
                        bindData(sortexp, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[cidx].HeaderText = ((GridView)sender).Columns[cidx].HeaderText + upImg;
                        ViewState["sort"] = e.SortExpression.ToString();

                        ViewState["sort_type"] = "ASC";
                        bindData(sortexp, "ASC");
                    }

                }
            }
        }
    }

    /// <summary>
    /// Kept in ViewState so the last direction survives postbacks; reading it when unset stores and
    /// returns Descending.
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }

    /// <summary>
    /// Applies the column and direction to the static dv, then rebinds; bind takes its order clause
    /// from ViewState["sort"] and ViewState["sort_type"], which GridView1_Sorting sets first.
    /// </summary>
    protected void bindData(string sortExpression, string sortDirection)
    {
        dv.Sort = sortExpression;
        if (sortDirection != String.Empty)
            dv.Sort = sortExpression + " " + sortDirection;
        bind();
    }
    /// <summary>
    /// Static, so this view is shared by every instance of the page class and is replaced on each
    /// call to bind.
    /// </summary>
    private static DataView dvValue = new DataView();

    public static DataView dv
    {
        get
        {
            return dvValue;
        }
        set
        {
            dvValue = value;
        }
    }
    #endregion




    /// <summary>
    /// Searches the paper picker from page 1; the backups are copied back into the visible name
    /// boxes before rebinding, as LinkButton1_Click also does.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        t_value.Text = t_value_bk.Value;
        Tst_papid.Text = Tst_papid_bk.Value;
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        Aspnetpager1.CurrentPageIndex = 1;
        bind1();

    }
    /// <summary>
    /// Applies the attempt filters from page 1: the text box and the pager are reset before bind
    /// reads them.
    /// </summary>
    protected void Serch_Click(object sender, EventArgs e)
    {
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
    }
}
