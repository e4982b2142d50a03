/*
 * Lists, adds, edits, views, sorts and deletes exam arrangement rows (tbl_test joined with their
 * paper and category), and lets a user start an exam from a row. bind fills GridView1 one page at
 * a time, using a WHERE clause built from the search boxes and the user id. bind1 fills the paper
 * picker GridView2 in the same way. The add/edit dialog keeps its state across postbacks in hidden
 * fields: IsEdit picks Add or Update, modify holds the Tst_Id being edited, and h_value and
 * h_papid hold the chosen category and paper ids. Both grids share page_indexpage (the 1-based
 * current page), lb_pageid, recordcount and pagecount, so whichever grid was bound last owns those
 * values.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Data.SqlClient;

public class _tbl_mytest : System.Web.UI.Page
{
	/// <summary>
	/// Query helper for the direct lookups on this page: the category table for the tree, single
	/// category and paper names, and the attempt count in jointest. The paged lists use SqlHelper
	/// instead.
	/// </summary>
	DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Receives GetModel results and is filled as the record passed to Add and Update. Every
    /// handler overwrites the fields it uses, and a new page object, with a new model, is built for
    /// each request.
    /// </summary>
    OnLineTest_Model.tbl_test model = new OnLineTest_Model.tbl_test();
    /// <summary>
    /// Business layer behind GetModel, Add, Update, Delete and Deletemore. Each handler treats a
    /// nonzero int result as success and 0 as failure.
    /// </summary>
    OnLineTest_BLL.tbl_test BLL = new OnLineTest_BLL.tbl_test();
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();

    #region 控件
    protected ScriptManager ScriptManager1;
    protected TextBox t_2;
    protected HiddenField h_2;
    protected TextBox test_name;
    protected Button Serch;
    protected Panel btnSerch;
    protected Button btnAdd;
    protected Button btnModify;
    protected Button btnDelete;
    protected Panel chkpanel;
    protected HtmlGenericControl ctl_panel;
    protected GridView GridView1;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected Panel Panel1;
    protected HiddenField IsEdit;
    protected HiddenField modify;
    protected UpdatePanel UpdatePanel1;
    protected HiddenField IsShow;
    protected TextBox t_value;
    protected HiddenField t_value_bk;
    protected HiddenField h_value;
    protected TextBox Tst_name;
    protected TextBox Tst_time;
    protected TextBox Tst_cishu;
    protected TextBox Tst_score;
    protected TextBox Tst_pass;
    protected TextBox Tst_timebegin;
    protected TextBox Tst_timeend;
    protected RadioButton look1;
    protected RadioButton look2;
    protected TextBox Tst_look;
    protected RadioButton papermoder1;
    protected RadioButton papermoder2;
    protected TextBox Tst_papermoder;
    protected TextBox Tst_papid;
    protected HiddenField h_papid;
    protected HiddenField Tst_papid_bk;
    protected TextBox Tst_bk;
    protected UpdatePanel UpdatePanel2;
    protected Button Button1;
    protected Button Button2;
    protected TreeView TreeView1;
    protected DropDownList DropDownList1;
    protected DropDownList DropDownList2;
    protected TextBox paper_name;
    protected Button Button4;
    protected GridView GridView2;
    protected Wuqi.Webdiyer.AspNetPager Aspnetpager1;
    protected Panel Panel2;
    protected UpdatePanel UpdatePanel4;
    protected Label anpai_type;
    protected Label anpai_name;
    protected Label anpai_time;
    protected Label anpai_cishu;
    protected Label anpai_score;
    protected Label anpai_pass;
    protected Label anpai_begin;
    protected Label anpai_end;
    protected Label anpai_xuanxiang;
    protected Label anpai_morder;
    protected Label anpai_paper;
    protected Label anpai_bk;
    protected UpdatePanel UpdatePanel3;
    protected Label uplanname;
    protected Label upoint;
    protected Label upasspoint;
    protected Literal Literal1;
    protected Label utime;
    protected Label umodule;
    protected UpdatePanel UpdatePanel5;
    protected HtmlForm form1;
    protected Label lb_pageid;
    protected Label recordcount;
    protected Label page_indexpage;
    protected Label page_count;
    protected Label l2;
    #endregion

    #region 变量
    /// <summary>
    /// Rows per page. bind sets it to 20 and bind1 sets it to 10 right before use. Because it is
    /// static, the value lives on the type rather than on the page instance.
    /// </summary>
    static int pagesize = 0;
    /// <summary>
    /// Total pages, computed by the most recent bind or bind1 from recordnum and pagesize.
    /// </summary>
    static int pagecount = 0;
    /// <summary>
    /// Zero-based page index. page_indexpage holds the same page as a 1-based number.
    /// </summary>
    int pageIndex = 0;

    /// <summary>
    /// Running row counter for GridView1 striping. It starts at 1 and is incremented before each
    /// data row is styled, so the first data row sees 2.
    /// </summary>
    int k = 1;
    /// <summary>
    /// These four colors are passed to the client-side l_in/l_out handlers and used for the inline
    /// stripe background.
    /// </summary>
    private string NormalColor = "#fff";
    private string AlterColor = "#eee";
    private string HoverColor = "#bce774";
    private string SelectColor = "#ffff99";
    /// <summary>
    /// Total matching rows returned by the count query of the most recent bind or bind1.
    /// </summary>
    int recordnum;
    #endregion

    /// <summary>
    /// The grid resets and the RowDataBound wiring run on every request, because handlers attached
    /// in code are not kept between postbacks. Only the first load stores the user id, takes the
    /// starting page, clears the sort, fills the type dropdown and category tree, and binds the
    /// list.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        DataBase.GridviewControl.ResetGridView(GridView1);
        DataBase.GridviewControl.ResetGridView(GridView2);

        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        GridView2.RowDataBound += new GridViewRowEventHandler(GridView2_RowDataBound);
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            OnLineTest_quanxian.GetUser aa = new OnLineTest_quanxian.GetUser();
            // The user id is captured once here. Every later postback reads it from ViewState: the
            // bind filter, the jointest attempt query and the exam link all use it.
            ViewState["userid"] = aa._UserId;
            // A page query value reopens the list at a given page. jointest builds its exam links
            // with return=tbl_mytest.aspx and the current page, so coming back lands on the same
            // page.
            if (Request["page"] != null)
            {
                page_indexpage.Text = Request["page"].ToString();
            }
            // An empty sort makes bind use the default Tst_Id DESC order. It must be set before
            // bind calls ToString on it.
            ViewState["sort"] = "";
            ff.dlist_PaperType(DropDownList1);
            DataTable dtform = db.DataTable("select * from tbl_paper_leibei");
            ff.CreateTree_paperleibie(0, null, dtform, TreeView1, this.Page);
            bind();
        }
    } 
    #region 数据绑定(临时表分页显示数据)
 
    /// <summary>
    /// Counts the matching arrangements, works out the page count, clamps the requested page, gets
    /// the paging SQL for that page, then binds GridView1 and the bottom pager. The filter string
    /// is appended straight after the joins, so it has to be either empty or a complete WHERE
    /// clause.
    /// </summary>
    protected void bind()
    {
        pagesize = 20;

        DataBase.FastPaging paging = new DataBase.FastPaging();
        string str_where = "";

        //鉴别权限
        str_where = OnLineTest_quanxian.quanxian.GetSql_tbl_mytest(h_2.Value, test_name.Text, ViewState["userid"].ToString());

        // The count uses the same joins and filter as the data query. Only arrangements whose
        // paper and category rows exist are counted, so the total matches what the pages can show.
        string strSqlCount = "select count("+"Tst_Id"+") as TopicID  from tbl_test inner join tbl_paper on Pap_id=Tst_papid inner join tbl_paper_leibei on Lid=Tst_type " + str_where;

        recordnum = Int32.Parse(paging.GetrecordCount(strSqlCount));
        recordcount.Text = recordnum.ToString();

        // With no rows Panel1 is hidden. Otherwise it is shown again, since a previous bind may
        // have hidden it.
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }

        // Ceiling division. Example: 45 rows at 20 per page gives 45 % 20 = 5, so 45 / 20 + 1 = 3
        // pages; 40 rows gives exactly 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = Convert.ToString(pagecount);

        //页数变更
        if (Int32.Parse(page_indexpage.Text) > pagecount)
        {
            // Keeps the page within 1..pagecount. With zero rows pagecount is 0, so this sets the
            // page to 0 and the next check raises it to 1.
            page_indexpage.Text = pagecount.ToString();
        }
        if (Int32.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // Example: page text "3" gives pageIndex 2, which is stored in lb_pageid. CreatePagingSql
        // is called with pageIndex + 1, so it receives the 1-based 3.
        pageIndex = Int32.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        //生成查询语句
        string strSql;
        // With no stored sort, the order is Tst_Id DESC. Otherwise the column and direction come
        // from ViewState sort and sort_type, which GridView1_Sorting always sets together.
        if (ViewState["sort"].ToString() == "")
        {
            strSql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_test inner join tbl_paper on Pap_id=Tst_papid inner join tbl_paper_leibei on Lid=Tst_type  " + str_where + "", "Tst_Id DESC");
        }
        else
        {
            strSql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_test inner join tbl_paper on Pap_id=Tst_papid inner join tbl_paper_leibei on Lid=Tst_type  " + str_where + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, strSql);

        // dv is replaced with a fresh view over the fetched page table on every bind.
        dv = new DataView(ds.Tables[0]);
        // The zero-row case goes through the GridViewDataBind helper. The normal case binds
        // directly and gives the pager the total, the page size and the 1-based current page.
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
            PagerButtom.CurrentPageIndex = Int32.Parse(page_indexpage.Text);
        }
        OnLineTest_quanxian.quanxian.start_index1();
    }

    /// <summary>
    /// Same paging scheme as bind, for the paper picker GridView2: 10 per page, fixed Pap_id DESC
    /// order, and a filter built from DropDownList1, DropDownList2 and paper_name. It writes the
    /// same shared labels and pagecount that bind uses.
    /// </summary>
    protected void bind1()
    {
        pagesize = 10;

        DataBase.FastPaging paging = new DataBase.FastPaging();
        string str_where = "";

        //鉴别权限
        str_where = OnLineTest_quanxian.quanxian.GetSql_test_tbl_paper(DropDownList1.SelectedValue, DropDownList2.SelectedValue, paper_name.Text);

        string strSqlCount = "select count(" + "Pap_id" + ") as TopicID  from  tbl_paper inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + str_where;

        // recordcount is overwritten here. GridView2_RowDataBound checks it to skip striping when
        // there are no rows.
        recordnum = Int32.Parse(paging.GetrecordCount(strSqlCount));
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

        // Example: 25 papers at 10 per page gives 25 % 10 = 5, so 3 pages.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = Convert.ToString(pagecount);

        //页数变更
        if (Int32.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (Int32.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // Same conversion as in bind: page text "2" gives pageIndex 1, and CreatePagingSql
        // receives 2.
        pageIndex = Int32.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        //生成查询语句
        string strSql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *  from   tbl_paper  inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + str_where + "", "Pap_id DESC");
        DataSet ds = new DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, strSql);

        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(GridView2, ds.Tables[0]);
        }
        else
        {
            GridView2.DataSource = ds;
            GridView2.DataBind();

            Aspnetpager1.RecordCount = recordnum;
            Aspnetpager1.PageSize = pagesize;
            Aspnetpager1.CurrentPageIndex = Int32.Parse(page_indexpage.Text);
        }
    }
    #endregion

    /// <summary>
    /// Puts the dialog into add mode. IsEdit "0" sends the save to BLL.Add. h_value "0" and an
    /// empty h_papid are exactly the "nothing chosen" values the save check rejects, so a category
    /// and a paper must be picked again.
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
        // Clearing the hidden backups matters because the save handler copies them back into
        // t_value and Tst_papid before validating.
        t_value_bk.Value = "";

        look1.Checked = false;
        look2.Checked = false;
        papermoder1.Checked = false;
        papermoder2.Checked = false;

        h_papid.Value = "";
        Tst_papid.Text = "";
        Tst_papid_bk.Value = "";

        // Opens the edit dialog and unchecks every checkbox on the page, so no grid selection
        // carries over.
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }

    /// <summary>
    /// Loads the single checked GridView1 row into the dialog. tt records the outcome: 0 means none
    /// checked, 1 means exactly one, 2 means more than one. The dialog opens only when tt is 1.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int tt = 0;
        int xn = 0;
        IsEdit.Value = "1";
        IsShow.Value = "1";
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            System.Web.UI.WebControls.CheckBox cb = (System.Web.UI.WebControls.CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            System.Web.UI.WebControls.HiddenField xh = (System.Web.UI.WebControls.HiddenField)GridView1.Rows[i].FindControl("Tst_Id");
            if (cb != null && xh != null)
            {
                if (cb.Checked == true)
                {
                    // modify holds the selected Tst_Id across postbacks. The edit branch of the
                    // save handler parses it into model.Tst_Id.
                    modify.Value = xh.Value;
                    model = BLL.GetModel(Int32.Parse(modify.Value));
                    

                    // The category name goes into t_value and into its hidden backup, and h_value
                    // gets the category id. If no category row is found, h_value keeps whatever it
                    // held before.
                    DataTable dt_jz = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Tst_type.ToString() + "'");
                    if (dt_jz.Rows.Count > 0)
                    {
                        t_value.Text = dt_jz.Rows[0]["Lid_name"].ToString();
                        t_value_bk.Value = dt_jz.Rows[0]["Lid_name"].ToString();
                        h_value.Value = model.Tst_type.ToString();
                    }

                    Tst_name.Text = model.Tst_name;
                    Tst_time.Text = model.Tst_time.ToString();
                    Tst_cishu.Text = model.Tst_cishu.ToString();
                    Tst_score.Text = model.Tst_score.ToString();
                    Tst_pass.Text = model.Tst_pass.ToString();
                    // Dates are written as yyyy-MM-dd, which the save handler reads back with
                    // DateTime.Parse.
                    Tst_timebegin.Text = model.Tst_timebegin.ToString("yyyy-MM-dd");
                    Tst_timeend.Text = model.Tst_timeend.ToString("yyyy-MM-dd");
                    // An empty Tst_look maps to look1; any other value maps to look2 with the text
                    // shown. The save handler applies the same rule in reverse.
                    if (model.Tst_look == "")
                    {
                        look1.Checked = true;
                        look2.Checked = false;
                        Tst_look.Text="";
                    }
                    else
                    {
                        look2.Checked = true;
                        look1.Checked = false;
                        Tst_look.Text = model.Tst_look;
                    }
                    // A mode value other than these two literals leaves both mode radio buttons as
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

                    // Same pattern for the paper: its name goes into Tst_papid and Tst_papid_bk,
                    // and its id into h_papid.
                    dt_jz = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Tst_papid.ToString() + "'");
                    if (dt_jz.Rows.Count > 0)
                    {
                        Tst_papid.Text = dt_jz.Rows[0]["Paper_name"].ToString();
                        Tst_papid_bk.Value = dt_jz.Rows[0]["Paper_name"].ToString();
                        h_papid.Value = model.Tst_papid.ToString();
                    }
                    Tst_bk.Text = model.Tst_bk;
                    tt = 1;

                    // Example with two checked rows: the first pass sets xn = 1 and tt = 1. The
                    // second pass fills the form, sets xn = 2 and tt = 2, shows the warning,
                    // rebinds and stops, so no dialog opens.
                    xn = xn + 1;
                    if (xn > 1)
                    {
                        tt = 2;
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        this.bind();
                        break;
                    }
                }
            }
        }

        if (tt == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
            return;
        }
        else if (tt == 1)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }
    }
    #region 多记录删除
    /// <summary>
    /// Gathers the Tst_Id of every checked GridView1 row and deletes them all in a single
    /// Deletemore call. The success message reports xn, the number of rows checked, not the value
    /// Deletemore returned. Here tt is only ever 0 or 1.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string jj = "";
        int tt = 0;
        int xn = 0;
        System.Collections.Generic.List<int> lstr = new System.Collections.Generic.List<int>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            System.Web.UI.WebControls.CheckBox cb = (System.Web.UI.WebControls.CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            System.Web.UI.WebControls.HiddenField xh = (System.Web.UI.WebControls.HiddenField)GridView1.Rows[i].FindControl("Tst_Id");
            if (cb != null && xh != null)
            {
                if (cb.Checked == true)
                {
                    jj = xh.Value.ToString();
                    // The hidden field in each row holds that row's Tst_Id, which is parsed as an
                    // int.
                    lstr.Add(Int32.Parse(jj));
                    tt = 1;
                    xn++;
                }
            }
        }
        if (tt == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (tt == 1)
        {
            int p1 = 0;
            try
            {
                // Only a nonzero result counts as success and triggers the rebind.
                p1 = BLL.Deletemore(lstr);
            }
            catch (Exception)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (p1 != 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + xn.ToString() + "条记录被删除!','提示')");
                // Resetting EditIndex before the rebind takes any row out of edit mode.
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }
        }
    }
    #endregion
    #region GridView表格数据行鼠标动态上色和数据行超链接
    // 执行数据行绑定事件-------------------------------------------
    protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows, and any row bound when recordcount is "0", get no scripts. k
        // gives each data row its position: the first row sees k = 2 and gets AlterColor, the
        // second sees 3 and gets NormalColor, and so on.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            k++;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + k + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + k + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + k + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            // The same k goes to l_in/l_out, so the client handler can restore the row's stripe
            // color after a hover.
            if (k % 2 == 1)
            {
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            }
            else
            {
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
            }
        }
    }

    /// <summary>
    /// Stripe counter for GridView2, used like k. It starts at 1 on each request, so the first data
    /// row sees 2.
    /// </summary>
    int jj = 1;
    protected void GridView2_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        // Same guard and striping as GridView1, but this grid uses the l_in2/l_out2 client
        // handlers.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            DataRowView rowv = (DataRowView)e.Row.DataItem;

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
    #endregion

    #region 页面改变
    /// <summary>
    /// The pager's CurrentPageIndex is a 1-based page number. It is copied into page_indexpage,
    /// which bind clamps and turns into pageIndex.
    /// </summary>
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }

    /// <summary>
    /// Same for the paper picker pager, which rebinds GridView2 through bind1.
    /// </summary>
    protected void Pager_PageChanged1(object sender, EventArgs e)
    {
        page_indexpage.Text = Aspnetpager1.CurrentPageIndex.ToString();
        bind1();
    }
    #endregion

    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
       // Copies the hidden backups into the visible boxes, so the category and paper names shown
       // after this postback are the ones kept in the hidden fields.
       t_value.Text = t_value_bk.Value;
        Tst_papid.Text = Tst_papid_bk.Value;

        // IsEdit decides the branch: anything other than "1" adds a new row, and "1" updates the
        // row whose id is in modify. Both branches run the same checks, gather every failure into
        // one message string separated by <br>, and save only when that string is still empty.
        if (IsEdit.Value != "1")//新增      

        {
            string jj = "";

            // h_value "0" is the reset value btnAdd sets, so it means no category has been chosen.
            if (h_value.Value == "0")
            {
                jj = jj + "请选安排分类!<br>";
            }
            if (Tst_name.Text == "")
            {
                jj = jj + "请输入安排名称!<br>";
            }
            // These TryParse checks guarantee that the int.Parse calls below cannot throw for the
            // four numeric fields.
            if (!int.TryParse(Tst_time.Text, out _))
            {
                jj = jj + "请输入考试时间!<br>";
            }
            if (!int.TryParse(Tst_cishu.Text, out _))
            {
                jj = jj + "请输入参加次数!<br>";
            }
            if (!int.TryParse(Tst_score.Text, out _))
            {
                jj = jj + "请输入试卷分数!<br>";
            }
            if (!int.TryParse(Tst_pass.Text, out _))
            {
                jj = jj + "请输入通过分数!<br>";
            }
            // The dates are only checked for being non-empty. The later DateTime.Parse needs text
            // it can read, such as the yyyy-MM-dd the modify handlers write.
            if (Tst_timebegin.Text == "")
            {
                jj = jj + "请输入考试有效时间起!<br>";
            }
            if (Tst_timeend.Text == "")
            {
                jj = jj + "请输入考试有效时间至!<br>";
            }
            // One of look1 or look2 must be selected. look2 also needs a release-time text in
            // Tst_look.
            if (look1.Checked == false && look2.Checked == false)
            {
                jj = jj + "请选择安排选项!<br>";
            }
            else if (look2.Checked == true)
            {
                if (Tst_look.Text == "")
                {
                    jj = jj + "请输入成绩发布时间!<br>";
                }
            }
            if (papermoder1.Checked == false && papermoder2.Checked == false)
            {
                jj = jj + "请选择试卷模式!<br>";
            }
            // An empty h_papid means no paper has been picked, because btnAdd clears it.
            if (h_papid.Value == "")
            {
                jj = jj + "请选择试卷!<br>";
            }

            if (jj == "")
            {
                model.Tst_type = int.Parse(h_value.Value);
                model.Tst_name = Tst_name.Text;
                model.Tst_time = int.Parse(Tst_time.Text);
                model.Tst_cishu = int.Parse(Tst_cishu.Text);
                model.Tst_score = int.Parse(Tst_score.Text);
                model.Tst_pass = int.Parse(Tst_pass.Text);
                model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
                model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);
                string str_look = "";
                // look1 stores an empty Tst_look, which the modify handlers and the view handler
                // read as the look1 case.
                if (look1.Checked == true)
                {
                    str_look = "";
                }
                else if (look2.Checked == true)
                {
                    str_look = Tst_look.Text;
                }
                model.Tst_look = str_look;

                string Tst_papermoder = "";
                // The stored mode is the literal the modify handlers match on to restore
                // papermoder1 or papermoder2.
                if (papermoder1.Checked == true)
                {
                    Tst_papermoder = "单卷";
                }
                if (papermoder2.Checked == true)
                {
                    Tst_papermoder = "整卷";
                }
                model.Tst_papermoder = Tst_papermoder;

                model.Tst_papid = int.Parse(h_papid.Value);
                model.Tst_bk = Tst_bk.Text;

                int p1 = 0;
                try
                {
                    // Success shows a message, closes the dialog and rebinds. Failure also closes
                    // the dialog.
                    p1 = BLL.Add(model);
                }
                catch (Exception)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (p1 != 0)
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
                // The collected messages go into a single-quoted script string and are shown in
                // one alert.
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + jj + "','提示')");
            }
        }
        else if (IsEdit.Value == "1")//编辑     

        {
            // Edit branch. The checks and field mapping are the same as for adding; the
            // differences are the Tst_Id from modify and the Update call.
            string jj = "";
            if (h_value.Value == "0")
            {
                jj = jj + "请选安排分类!<br>";
            }
            if (Tst_name.Text == "")
            {
                jj = jj + "请输入安排名称!<br>";
            }
            if (!int.TryParse(Tst_time.Text, out _))
            {
                jj = jj + "请输入考试时间!<br>";
            }
            if (!int.TryParse(Tst_cishu.Text, out _))
            {
                jj = jj + "请输入参加次数!<br>";
            }
            if (!int.TryParse(Tst_score.Text, out _))
            {
                jj = jj + "请输入试卷分数!<br>";
            }
            if (!int.TryParse(Tst_pass.Text, out _))
            {
                jj = jj + "请输入通过分数!<br>";
            }
            if (Tst_timebegin.Text == "")
            {
                jj = jj + "请输入考试有效时间起!<br>";
            }
            if (Tst_timeend.Text == "")
            {
                jj = jj + "请输入考试有效时间至!<br>";
            }
            if (look1.Checked == false && look2.Checked == false)
            {
                jj = jj + "请选择安排选项!<br>";
            }
            else if (look2.Checked == true)
            {
                if (Tst_look.Text == "")
                {
                    jj = jj + "请输入成绩发布时间!<br>";
                }
            }
            if (papermoder1.Checked == false && papermoder2.Checked == false)
            {
                jj = jj + "请选择试卷模式!<br>";
            }
            if (h_papid.Value == "")
            {
                jj = jj + "请选择试卷!<br>";
            }

            if (jj == "")
            {
                // modify was set by btnModify_Click or by the test_modf row command.
                model.Tst_Id = int.Parse(modify.Value);
                model.Tst_type = int.Parse(h_value.Value);
                model.Tst_name = Tst_name.Text;
                model.Tst_time = int.Parse(Tst_time.Text);
                model.Tst_cishu = int.Parse(Tst_cishu.Text);
                model.Tst_score = int.Parse(Tst_score.Text);
                model.Tst_pass = int.Parse(Tst_pass.Text);
                model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
                model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);
                string str_look = "";
                if (look1.Checked == true)
                {
                    str_look = "";
                }
                else if (look2.Checked == true)
                {
                    str_look = Tst_look.Text;
                }
                model.Tst_look = str_look;

                string Tst_papermoder = "";
                if (papermoder1.Checked == true)
                {
                    Tst_papermoder = "单卷";
                }
                if (papermoder2.Checked == true)
                {
                    Tst_papermoder = "整卷";
                }
                model.Tst_papermoder = Tst_papermoder;

                model.Tst_papid = int.Parse(h_papid.Value);
                model.Tst_bk = Tst_bk.Text;

                int p1 = 0;
                try
                {
                    // On failure this branch leaves the dialog open, unlike the add branch.
                    p1 = BLL.Update(model);
                }
                catch (Exception)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }
                if (p1 != 0)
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
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + jj + "','提示')");
            }
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        // Clears IsShow and both hidden backups, so the next save or paper search has no old names
        // to copy back. Then it closes the dialog and unchecks all checkboxes.
        IsShow.Value = "0";
        t_value_bk.Value = "";
        Tst_papid_bk.Value = "";
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }

    /// <summary>
    /// 修改/删除
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Every command reads CommandArgument as the row's Tst_Id. jointest prepares an exam
        // start, test_look shows a read-only view, test_modf opens the editor, and test_dell
        // deletes the row.
        if (e.CommandName == "jointest"){
            // Doubling single quotes keeps the argument inside the quoted SQL literal.
            DataTable dt = db.DataTable("select top 1 * from  tbl_test inner join tbl_paper on Pap_id=Tst_papid where Tst_Id='" + e.CommandArgument.ToString().Replace("'", "''") + "'");
            if (dt.Rows.Count > 0)
            {
                // Counts the distinct attempt numbers this user already has for this arrangement
                // and paper.
                DataTable dtcishu = db.DataTable("select count(distinct Ans_cishu) from N25_user_Answer where Ans_User_id='" + ViewState["userid"].ToString().Replace("'", "''") + "' and Ans_PlanId='" + e.CommandArgument.ToString().Replace("'", "''") + "' and Ans_PaperId='" + dt.Rows[0]["Tst_papid"].ToString() + "';");

                // Adding one gives the number of the new attempt. Example: two earlier attempts
                // give cishu 3.
                int cishu = int.Parse(dtcishu.Rows[0][0].ToString());
                cishu++;
                // Example: a third attempt at second 07.1234 gives "Exm_3_071234", followed by the
                // session id's hash code, which may carry a minus sign.
                string examkey = "Exm_" + cishu.ToString() + "_" + DateTime.Now.ToString("ssffff") + System.Web.HttpContext.Current.Session.SessionID.GetHashCode().ToString() ;

                uplanname.Text = dt.Rows[0]["Tst_name"].ToString();
                upoint.Text = dt.Rows[0]["Tst_score"].ToString();
                upasspoint.Text = dt.Rows[0]["Tst_pass"].ToString();
                utime.Text = dt.Rows[0]["Tst_time"].ToString();
                umodule.Text = dt.Rows[0]["Tst_papermoder"].ToString();
                Literal l11 = (Literal)(Page.FindControl("Literal1"));
                // The paper mode picks the exam page: 整卷 goes to User_Exam_ajax.aspx and 单卷 to
                // User_Exam_sing_ajax.aspx. Any other value leaves Literal1 unchanged.
                if (dt.Rows[0]["Tst_papermoder"].ToString()=="整卷")
                {                
                // The plan name and the look value are URL-encoded and then have ' replaced by
                // %27, so they cannot close the single-quoted onclick attribute. The return and
                // page values let the exam page send the user back to this list page.
                l11.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_ajax.aspx?user=" + ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_name"].ToString()).Replace("'", "%27") + "&time=" + dt.Rows[0]["Tst_time"].ToString() + "&point=" + dt.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dt.Rows[0]["Tst_pass"].ToString() + "&module=" + dt.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_look"].ToString()).Replace("'", "%27") + "&examkey=" + examkey + "   \")' />";
                }
                else if (dt.Rows[0]["Tst_papermoder"].ToString() == "单卷")
                {
                    l11.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_sing_ajax.aspx?user=" + ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_name"].ToString()).Replace("'", "%27") + "&time=" + dt.Rows[0]["Tst_time"].ToString() + "&point=" + dt.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dt.Rows[0]["Tst_pass"].ToString() + "&module=" + dt.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_look"].ToString()).Replace("'", "%27") + "&examkey=" + examkey + "   \")' />";
                }

                //获取试卷	
                ff.Get_Exam_paper(ViewState["userid"].ToString(), e.CommandArgument.ToString(), dt.Rows[0]["Tst_papid"].ToString(), dt.Rows[0]["Pap_chuti"].ToString(), examkey, this.Page, UpdatePanel5);
            }
        }
        else if (e.CommandName == "test_look")
        {
            // Fills the read-only labels from the record and opens the div1 dialog. The category
            // and paper names are looked up separately by id and stay unchanged if no row matches.
            model = BLL.GetModel(Int32.Parse(e.CommandArgument.ToString()));
            DataTable dt_jz = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Tst_type.ToString() + "'");
            if (dt_jz.Rows.Count > 0)
            {
                anpai_type.Text = dt_jz.Rows[0]["Lid_name"].ToString();
            }
            anpai_name.Text = model.Tst_name;
            anpai_time.Text = model.Tst_time.ToString();
            anpai_cishu.Text = model.Tst_cishu.ToString();
            anpai_score.Text = model.Tst_score.ToString();
            anpai_pass.Text = model.Tst_pass.ToString();
            anpai_begin.Text = model.Tst_timebegin.ToString("yyyy-MM-dd");
            anpai_end.Text = model.Tst_timeend.ToString("yyyy-MM-dd");
            // Same empty/non-empty Tst_look rule as the editor: empty gets the fixed text,
            // otherwise the stored release time is appended after the prefix.
            if (model.Tst_look == "")
            {
                anpai_xuanxiang.Text = "即时显示分数";
            }
            else
            {
                anpai_xuanxiang.Text = "指定成绩发布时间：" + model.Tst_look;               
            }
            if (model.Tst_papermoder == "单卷")
            {
                anpai_morder.Text = "单题模式";
            }
            else if (model.Tst_papermoder == "整卷")
            {
                anpai_morder.Text = "整卷模式";
            }

            dt_jz = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Tst_papid.ToString() + "'");
            if (dt_jz.Rows.Count > 0)
            {
                anpai_paper.Text = dt_jz.Rows[0]["Paper_name"].ToString();
            }
            anpai_bk.Text = model.Tst_bk;

            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel3, "$('#div1').dialog('open');" +
                "$('#div1').dialog({ title: '安排管理-查看设置' });$('#div1').dialog({ draggable: true,resizable:true });");
        }
        else if (e.CommandName == "test_modf")
        {
            // Does what btnModify_Click does, but for the clicked row without checkboxes. IsEdit
            // "1" and modify make the next save an Update of this row.
            IsEdit.Value = "1";
            IsShow.Value = "1";
            modify.Value = e.CommandArgument.ToString();

            model = BLL.GetModel(Int32.Parse(e.CommandArgument.ToString()));
            DataTable dt_jz = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Tst_type.ToString() + "'");
            if (dt_jz.Rows.Count > 0)
            {
                t_value.Text = dt_jz.Rows[0]["Lid_name"].ToString();
                t_value_bk.Value = dt_jz.Rows[0]["Lid_name"].ToString();
                h_value.Value = model.Tst_type.ToString();
            }

            Tst_name.Text = model.Tst_name;
            Tst_time.Text = model.Tst_time.ToString();
            Tst_cishu.Text = model.Tst_cishu.ToString();
            Tst_score.Text = model.Tst_score.ToString();
            Tst_pass.Text = model.Tst_pass.ToString();
            Tst_timebegin.Text = model.Tst_timebegin.ToString("yyyy-MM-dd");
            Tst_timeend.Text = model.Tst_timeend.ToString("yyyy-MM-dd");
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

            dt_jz = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Tst_papid.ToString() + "'");
            if (dt_jz.Rows.Count > 0)
            {
                Tst_papid.Text = dt_jz.Rows[0]["Paper_name"].ToString();
                Tst_papid_bk.Value = dt_jz.Rows[0]["Paper_name"].ToString();
                h_papid.Value = model.Tst_papid.ToString();
            }
            Tst_bk.Text = model.Tst_bk;

            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel3, "$('#div_win').dialog('open');" +
                "$('#div_win').dialog({ title: '安排管理-修改' });$('#div_win').dialog({ draggable: true,resizable:true });");
        }
        else if (e.CommandName == "test_dell")
        {
            // Deletes one row by id. A nonzero result counts as success, which rebinds the list.
            int p1 = 0;
            try
            {
                p1 = BLL.Delete(Int32.Parse(e.CommandArgument.ToString()));
            }
            catch (Exception)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (p1 != 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除成功!','提示')");
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }
        }
    }
    #region Gridview de Header 点击排序

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Runs only when the list has rows. The first loop strips the arrow images from every
        // header. The second loop finds the column whose SortExpression matches, flips the
        // direction, appends the new arrow, stores sort and sort_type, and rebinds.
        string imgup = DataBase.FastPaging.ImgUp;
        string imgdown = DataBase.FastPaging.ImgDown;
        //判断是否有数据
        if (int.Parse(recordcount.Text) > 0)
        {
            //令所有BoundField模板中列的HtmlEncode属性都为false,禁止编码(HtmlEncode)
            //并去除标题中自带的图片
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                // The typeof comparison matches only columns whose exact type is BoundField, not
                // types derived from it.
                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(imgup, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(imgdown, "");
            }
            //一个循环列
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                //判断是否和单击的列匹配
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    // The upper-cased copy is passed only to bindData. ViewState keeps the
                    // expression as it was given.
                    string rowHead = e.SortExpression.ToUpper();
                    //设置首次排序规则
                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        //降序排序
                        GridViewSortDirection = SortDirection.Descending;
                        //添加排序标识
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + imgdown;
                        // These ViewState values are what bind uses for ORDER BY, including on
                        // later paging postbacks.
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "DESC";
                        bindData(rowHead, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        //升序排序
                        GridViewSortDirection = SortDirection.Ascending;
                        //添加排序标识
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + imgup;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "ASC";
                        bindData(rowHead, "ASC");
                    }
                }
            }
        }
    }

    /// <summary>
    /// 排序规则
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        // The first read stores Descending. Because the sort handler flips the direction, the
        // first header click therefore sorts ascending and shows the up arrow.
        get
        {
            if (ViewState["sortDirection"] == null)
            {
                ViewState["sortDirection"] = SortDirection.Descending;
            }
            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }
    /// <summary>
    /// 参数：sortExpression[绑定字段],sortDirection[排序类型："DESC OR ASC"]
    /// 绑定重排后的数据源
    /// </summary>
    /// <param name="sortExpression"></param>
    protected void bindData(string sortExpression, string sortDirection)
    {
        // Sets dv.Sort and then calls bind. bind assigns a new DataView to dv, and the rows bound
        // to GridView1 are ordered by the SQL built from ViewState sort and sort_type.
        dv.Sort = sortExpression;
        if (sortDirection != string.Empty)
        {
            dv.Sort = sortExpression + " " + sortDirection;
        }
        this.bind();
    }
    /// <summary>
    /// Static wrapper over dvValue, so the view is held on the type rather than on the page. bind
    /// replaces it on every call.
    /// </summary>
    public static DataView dv
    {
        get { return dvValue; }
        set { dvValue = value; }
    }
    static DataView dvValue = new DataView();
    #endregion

    /// <summary>
    /// Paper search. It restores the names from the hidden backups as the save handler does, resets
    /// the shared page state to page 1, and rebinds GridView2.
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
    /// Restarts the list at page 1 and rebinds GridView1 with the current h_2 and test_name filter
    /// values.
    /// </summary>
    protected void Serch_Click(object sender, EventArgs e)
    {
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
   }
}
