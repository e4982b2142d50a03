/*
 * Manages the question sections (tbl_paper_make rows) of one exam paper, whose id arrives in the
 * query string, and the topics linked to each section. Page_Load reads the paper's Pap_chuti mode
 * into ViewState once, and most handlers branch on it: "固定试卷" sections link hand-picked topics
 * through tbl_paper_ChooseTopic, "随机试卷" sections store per-difficulty draw counts, and "固定随机"
 * sections have both, with tbl_paper_GSChooseTopic holding the picked part. bind pages the section
 * list into GridView1, and bind1 pages a candidate-topic search into GridView2. The two share the
 * page_indexpage, lb_pageid, recordcount and page_count controls, so whichever ran last owns them.
 * Adding and editing share one dialog, and the hidden IsEdit and modify fields carry the mode and
 * section id from the button that opened it to LinkButton1_Click, which validates and saves.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Data.SqlClient;
using DataBase;

public partial class _tbl_paper_make : System.Web.UI.Page
{
    /// <summary>
    /// db runs the ad hoc queries built in this class: the tree data, name lookups, duplicate
    /// checks and the batched topic inserts. The paged list queries in bind and bind1 go through
    /// SqlHelper with its own connection string instead.
    /// </summary>
    DataBase.SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// model is filled by GetModel when a section is loaded for editing, and by LinkButton1_Click
    /// before Add or Update. As an instance field it is created anew on each request, so values
    /// loaded in one postback are not in it on the next.
    /// </summary>
    OnLineTest_Model.tbl_paper_make model = new OnLineTest_Model.tbl_paper_make();
    /// <summary>
    /// BLL provides GetModel, Add, Update and the per-mode Delete and Deletemore routines; their
    /// integer results are treated as success only when nonzero.
    /// </summary>
    OnLineTest_BLL.tbl_paper_make BLL = new OnLineTest_BLL.tbl_paper_make();
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    /// <summary>
    /// pagesize and pagecount are static, so one value belongs to the page class rather than to a
    /// request. bind sets pagesize to 20 and bind1 sets it to 10 just before each one uses it.
    /// </summary>
    private static int pagesize;//单页记录
    private static int pagecount;//总页数 
    /// <summary>
    /// pageIndex is the zero-based page that bind or bind1 derives from the one-based text in
    /// page_indexpage.
    /// </summary>
    private int pageIndex;
    /// <summary>
    /// kk numbers the GridView1 data rows during one binding. It is incremented before use, so the
    /// first row gets 2 and therefore the AlterColor stripe.
    /// </summary>
    int kk = 1;
    /// <summary>
    /// The four colours go into each row's inline style and into the arguments of the client-side
    /// l_in/l_out and l_in2/l_out2 calls. NormalColor and AlterColor alternate with the row
    /// counter.
    /// </summary>
    private string NormalColor = "#fff";
    private string AlterColor = "#eee";
    private string HoverColor = "#bce774";
    private string SelectColor = "#ffff99";

    /// <summary>
    /// dv holds the current GridView1 page as a DataView. bind replaces it after each query, and
    /// bindData sets its Sort.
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

    /// <summary>
    /// k receives the int.TryParse results during validation; each value is read only right after
    /// its own parse.
    /// </summary>
    private int k;
    /// <summary>
    /// jj is the GridView2 row counter and works like kk.
    /// </summary>
    int jj = 1;
    /// <summary>
    /// recordnum is the total from the last count query run by bind or bind1. It is also copied
    /// into recordcount, which the RowDataBound handlers and the sorting handler check.
    /// </summary>
    private int recordnum;

    //转义SQL字符串中的单引号
    private static string SqlText(string value)
    {
        // Doubles every single quote so the value can be placed inside a quoted SQL literal; for
        // example ab'c becomes ab''c. A null value is returned as null.
        return value == null ? null : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, before the IsPostBack check, so GridView1 also gets its reset
        // styling on postbacks.
        DataBase.GridviewControl.ResetGridView(GridView1);//重置GridView控件样式
        // Handlers attached in code are not kept between requests, so they are added again here
        // before any DataBind later in this request relies on them.
        GridView1.RowDataBound += new GridViewRowEventHandler(this.GridView1_RowDataBound);
        GridView2.RowDataBound += new GridViewRowEventHandler(this.GridView2_RowDataBound);
        if (!IsPostBack)
        {
            this.l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            ViewState["sort"] = "";
            // Without an id there is no paper to work on, so the response ends and nothing is
            // bound.
            if (Request["id"] == null)
            {
                Response.End();
                return;
            }

            // tb_Knowledge is read once, and the same table is passed to both tree builders, which
            // fill TreeView1 and TreeView2 from it starting at parent 0.
            DataTable word = db.DataTable("select * from tb_Knowledge");
            ff.CreateTree_Knowledge(0, null, word, TreeView1, this.Page);
            ff.CreateTree_Knowledge_1(0, null, word, TreeView2, this.Page);
          int  page_i = 0;
            // The page parameter is zero-based, matching what GridView1_RowCommand sends from
            // lb_pageid. It is shown one-based, so page=2 displays page 3. A non-numeric value
            // resets both controls to the first page.
            if (Request["page"] != null)
            {
                if (int.TryParse(Request["page"].ToString(), out page_i))
                {
                    page_indexpage.Text = Convert.ToString(int.Parse(Request["page"].ToString()) + 1);
                }
                else
                {
                    lb_pageid.Text = "0";
                    page_indexpage.Text = "1";
                }
            }
            // Pap_chuti is the paper's mode string. It is stored in ViewState so later postbacks
            // can branch on it without reading tbl_paper again.
            DataTable dn = db.DataTable("select Pap_chuti from tbl_paper where Pap_id='" + SqlText(Request["id"].ToString()) + "'");
            if (dn.Rows.Count > 0)
            {
                ViewState["Pap_chuti"] = dn.Rows[0]["Pap_chuti"].ToString();
            }


            // The id is kept in ViewState for model.TidPaperid on save. Queries elsewhere still
            // read Request["id"], so they depend on the query string staying on the form's
            // postback URL.
            ViewState["id"] = Request["id"].ToString();
            // Copies the mode into the hidden field h_chuti so it is rendered into the page and
            // posted back with the form.
            h_chuti.Value = ViewState["Pap_chuti"].ToString();
            // Fills the section-type list and the kemu list before the first bind; TidType's
            // selected value later becomes model.TidType.
            ff.dlist_timuType(TidType);
            ff.dlist_kemu_chaid(kemu);
            // bind has to come after ViewState["sort"] is cleared and Pap_chuti is stored, because
            // it reads both.
            bind();
        }

    }

    /// <summary>
    /// 数据绑定
    /// </summary>
    protected void bind()
    {
        // GridView1 is paged at 20 rows. bind1 repeats the same paging steps with 10.
        pagesize = 20;
        DataBase.FastPaging FP = new DataBase.FastPaging();
        String strWhere = "";
        // Only sections of the current paper are counted and listed.
        strWhere = " where  TidPaperid='" + SqlText(Request["id"].ToString()) + "'";
        //取总记录数(必须有)
        String recordCountSql = "select count(Tid) as TopicID  from tbl_paper_make " + strWhere;
        // GetrecordCount returns the count as text, which is parsed here and mirrored in the
        // recordcount label.
        this.recordnum = int.Parse(FP.GetrecordCount(recordCountSql));
        this.recordcount.Text = this.recordnum.ToString();
        // With no sections the panel holding the grid is hidden. page_count is set to "1" here,
        // but the assignment after the page-count calculation overwrites it.
        if (this.recordnum == 0)
        {
            page_count.Text = "1";
            this.Panel1.Visible = false;
        }
        else
        {
            this.Panel1.Visible = true;
        }
        // The page count is the ceiling of recordnum / pagesize. For 45 rows, 45 % 20 = 5, so 45 /
        // 20 + 1 = 3 pages; 40 rows give exactly 2; 0 rows give 0.
        if (this.recordnum % pagesize == 0)
        {
            pagecount = this.recordnum / pagesize;
        }
        else
        {
            pagecount = this.recordnum / pagesize + 1;
        }
        page_count.Text = Convert.ToString(pagecount);
        // Clamps the requested page into range: asking for page 5 of 3 gives 3. With 0 rows the
        // first clamp yields "0" and the second lifts it back to "1".
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // lb_pageid keeps the zero-based index so it can be sent as the page parameter to the view
        // pages and back to this page.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        String strSql;
        // No column sort has been chosen, so the newest sections come first by Tid DESC. The ct
        // and ct1 subqueries count each section's linked topics in tbl_paper_ChooseTopic and
        // tbl_paper_GSChooseTopic, and GridView1_RowDataBound uses them for the topic count
        // column.
        if (ViewState["sort"].ToString() == "")
        {
            //调用分页函数
            strSql = DataBase.PagingHelper.CreatePagingSql(this.recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.Tid )  as ct,(select count(*) from tbl_paper_GSChooseTopic where GStid=a.Tid )  as ct1 from  tbl_paper_make a inner  join tbl_Topic_type on TypId=TidType inner join tbl_paper on Pap_id=TidPaperid " + strWhere + "", "Tid DESC");
        }
        else
        {
            // After GridView1_Sorting, the ORDER BY is the stored column name followed by the
            // stored ASC or DESC.
            strSql = DataBase.PagingHelper.CreatePagingSql(this.recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.Tid )  as ct,(select count(*) from tbl_paper_GSChooseTopic where GStid=a.Tid )  as ct1 from  tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_paper on Pap_id=TidPaperid" + strWhere + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }

        // The paging SQL from CreatePagingSql receives the one-based page, so pageIndex + 1 is
        // passed; page 3 of 45 rows at 20 per page covers rows 41 to 45.
        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, strSql);

        // dv is rebuilt from this page's rows on every call to bind.
        dv = new DataView(ds.Tables[0]);

        // An empty result goes through GridViewDataBind instead of a plain DataBind, and the
        // bottom pager keeps its previous settings.
        if (this.recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            PagerButtom.RecordCount = this.recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager gets the clamped one-based page, which matches what Pager_PageChanged
            // copies back into page_indexpage.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
        OnLineTest_quanxian.quanxian.start_index_subpage1();
        //获取权限
        if (ViewState["Pap_chuti"].ToString() == "随机试卷")
        {
            OnLineTest_quanxian.quanxian.SetControlsVisible( this.Page, OnLineTest_quanxian.quanxian.ControlNameEnum.固定试题, false, "btn_look_shiti"); 
            OnLineTest_quanxian.quanxian.SetControlsVisible( this.Page, OnLineTest_quanxian.quanxian.ControlNameEnum.固定试题, false, "btn_add_shiti"); 
        }
    }
    /// <summary>
    /// 数据绑定1
    /// </summary>
    protected void bind1()
    {
        // Lists candidate topics for the section chosen by the add_shiti command, so
        // ViewState["tid"] must already be set.
        pagesize = 10;
        DataBase.FastPaging FP = new DataBase.FastPaging();
        String strWhere = "";

        // The WHERE clause is built from the knowledge area id in h_2, the search text in d_timu,
        // the difficulty in d_nandu, the section id and the paper mode.
        strWhere = OnLineTest_quanxian.quanxian.GetSql_tbl_paper_make(h_2.Value,d_timu.Text,d_nandu.SelectedValue,ViewState["tid"].ToString(),ViewState["Pap_chuti"].ToString());

        //取总记录数(必须有)
        String recordCountSql = "select count(Top_id) as TopicID  from  tbl_Topic inner join tb_Knowledge on KId=Top_Cha_id " + strWhere;
        this.recordnum = int.Parse(FP.GetrecordCount(recordCountSql));
        this.recordcount.Text = this.recordnum.ToString();
        // This writes the same recordcount, page_count and page_indexpage controls that bind uses,
        // so until bind runs again they describe GridView2.
        if (this.recordnum == 0)
        {
            page_count.Text = "1";
            this.Panel2.Visible = false;
        }
        else
        {
            this.Panel2.Visible = true;
        }
        // Same ceiling division as in bind, but with 10 rows per page: 25 topics give 25 / 10 + 1
        // = 3 pages.
        if (this.recordnum % pagesize == 0)
        {
            pagecount = this.recordnum / pagesize;
        }
        else
        {
            pagecount = this.recordnum / pagesize + 1;
        }
        page_count.Text = Convert.ToString(pagecount);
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

        String strSql;
   
            //调用分页函数
            strSql = DataBase.PagingHelper.CreatePagingSql(this.recordnum, pagesize, pageIndex + 1, "select *  from  tbl_Topic inner join tb_Knowledge on KId=Top_Cha_id " + strWhere + "", "Top_id DESC");
     
   

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, strSql);

        // An empty result is bound through GridViewDataBind, and Aspnetpager1 keeps its previous
        // settings.
        if (this.recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView2, ds.Tables[0]);
        }
        else
        {
            GridView2.DataSource = ds;
            GridView2.DataBind();
            Aspnetpager1.RecordCount = this.recordnum;
            Aspnetpager1.PageSize = pagesize;
            Aspnetpager1.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }
    /// <summary>
    /// Prepares the shared dialog for a new section; IsEdit "0" tells LinkButton1_Click to insert.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // suiji1 and suiji2 hold the draw settings, so they stay hidden for "固定试卷". For "固定随机"
        // they are shown but the per-difficulty count inputs are disabled when adding.
        if (ViewState["Pap_chuti"].ToString() == "固定试卷")
        {
            this.suiji1.Visible = false;
            this.suiji2.Visible = false;
        }
        else if (ViewState["Pap_chuti"].ToString() == "随机试卷")
        {
            this.suiji1.Visible = true;
            this.suiji2.Visible = true;
            this.easy.Enabled = true;
            this.middle.Enabled = true;
            this.high.Enabled = true;
        }
        else if (ViewState["Pap_chuti"].ToString() == "固定随机")
        {
            this.suiji1.Visible = true;
            this.suiji2.Visible = true;
            this.easy.Enabled = false;
            this.middle.Enabled = false;
            this.high.Enabled = false;
        }
        IsEdit.Value = "0";
        this.TidType.Text = "";
        this.TidTitle.Text = "";
        this.Tid_sTitle.Value = "";
        this.Tid_xuhao.Text = "";
        this.Tid_Score.Text = "";
        this.Tid_Detail.Text = "";
        this.easy.Text = "0";
        this.middle.Text = "0";
        this.high.Text = "0";
        // SelectedIndex -1 clears any selection left in the kemu list from an earlier edit.
        this.kemu.SelectedIndex = -1;
        this.easy_num.Text = "0";
        this.middle_num.Text = "0";
        this.high_num.Text = "0";

        this.t_value.Text = "";
        this.t_value_bk.Value = "";
        // h_value "0" is the value LinkButton1_Click treats as no knowledge area chosen for the
        // two draw modes.
        this.h_value.Value = "0";

        // Opens the dialog through client script and clears every checkbox on the page, so grid
        // selections do not carry over.
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");

    }
    /// <summary>
    /// Loads the section checked in GridView1 into the shared dialog for editing; IsEdit "1" makes
    /// LinkButton1_Click update instead of insert.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int count1 = 0;
        int count = 0;
        IsEdit.Value = "1";
        // Walks every row. With two rows checked, the first loads its data and sets count 1 and
        // count1 1. The second also loads its data, raises count to 2, sets count1 to 2, shows the
        // alert, rebinds and breaks. count1 2 then matches neither check below, so the dialog
        // stays closed.
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox checkbox1 = ((CheckBox)GridView1.Rows[i].FindControl("checkbox1"));
            HiddenField Tid = (HiddenField)GridView1.Rows[i].FindControl("Tid");


            if (checkbox1 != null && Tid != null)
            {
                if (checkbox1.Checked == true)
                {

                    // modify carries the section id to LinkButton1_Click, which uses it as
                    // model.Tid on update.
                    modify.Value = Tid.Value;
                    model = BLL.GetModel(int.Parse(modify.Value));


                    if (ViewState["Pap_chuti"].ToString() == "固定试卷")
                    {
                        this.suiji1.Visible = false;
                        this.suiji2.Visible = false;
                    }
                    else if (ViewState["Pap_chuti"].ToString() == "随机试卷")
                    {
                        this.suiji1.Visible = true;
                        this.suiji2.Visible = true;
                    }
                    else if (ViewState["Pap_chuti"].ToString() == "固定随机")
                    {
                        this.suiji1.Visible = true;
                        this.suiji2.Visible = true;
                        this.easy.Enabled = true;
                        this.middle.Enabled = true;
                        this.high.Enabled = true;
                    }

                    this.TidType.SelectedValue = model.TidType.ToString();
                    this.TidTitle.Text = model.TidTitle;
                    // Tid_sTitle is saved HTML-encoded and is decoded back here for editing.
                    this.Tid_sTitle.Value = Server.HtmlDecode(model.Tid_sTitle);
                    this.Tid_xuhao.Text = model.Tid_xuhao;
                    this.Tid_Score.Text = model.Tid_Score.ToString();
                    this.Tid_Detail.Text = model.Tid_Detail;
                    // Tid_chouti holds the KId chosen as draw area, and its K_Name is looked up
                    // for display. Fixed sections are saved with "", so no row is found and
                    // t_value keeps whatever text it already had.
                    h_value.Value = model.Tid_chouti;


                    DataTable word = db.DataTable("select top 1 K_Name from tb_Knowledge where KId='" + SqlText(h_value.Value) + "';");


                    if (word.Rows.Count > 0)
                    {
                        t_value.Text = word.Rows[0]["K_Name"].ToString();
                    }
                    this.easy.Text = model.Tid_easy.ToString();
                    this.middle.Text = model.Tid_middle.ToString();
                    this.high.Text = model.Tid_high.ToString();

            
                    string number_easy = "";
                    string number_middle = "";
                    string number_high = "";
                    {
                        // Gets the available topic counts for each difficulty ("容易", "中等", "困难")
                        // in the chosen area, type and mode, also passing the section id. They are
                        // shown in the *_num labels and copied into h_easy, h_middle and h_high,
                        // against which LinkButton1_Click checks the requested draw counts.
                        int easy_num12 = ff.Get_TiMu_number("容易", h_value.Value, TidType.SelectedValue, ViewState["Pap_chuti"].ToString(), modify.Value);
                        number_easy = easy_num12.ToString();
                        {
                            int middle_num12 = ff.Get_TiMu_number("中等", h_value.Value, TidType.SelectedValue, ViewState["Pap_chuti"].ToString(), modify.Value);
                            number_middle = middle_num12.ToString();
                            number_high = ff.Get_TiMu_number("困难", h_value.Value, TidType.SelectedValue, ViewState["Pap_chuti"].ToString(), modify.Value).ToString();

                            this.easy_num.Text = number_easy;
                            this.middle_num.Text = number_middle;
                            this.high_num.Text = number_high;

                            h_easy.Value = number_easy;
                            h_middle.Value = number_middle;
                            h_high.Value = number_high;

                            count1 = 1;
                            count += 1;
                            if (count > 1)
                            { count1 = 2; DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                            this.bind();
                                break; 
                            }

                        }
                        
                    }
                 
                   

                    
                   
                }
            }
        }

        // count1 0 means no row was checked.
        if (count1 == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请选择修改项目','提示')");
            return;
        }
        // Exactly one row was checked and loaded, so the edit dialog is opened.
        if (count1 == 1)
        {
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "$('#div_win').dialog('open');");
            return;
        }
    }
    /// <summary>
    /// Deletes every checked GridView1 section in one call, choosing the BLL routine by paper mode.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        String text;
        int count1 = 0;
        int count = 0;
        List<int> ids = new List<int>();
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox checkbox1 = ((CheckBox)GridView1.Rows[i].FindControl("checkbox1"));
            HiddenField Tid = (HiddenField)GridView1.Rows[i].FindControl("Tid");


            if (checkbox1 != null && Tid != null)
            {
                if (checkbox1.Checked == true)
                {
                    text = Tid.Value.ToString();
                    // The hidden Tid field must hold an integer, or int.Parse throws before
                    // anything is deleted.
                    ids.Add(int.Parse(text));
                    count1 = 1;
                    count += 1;
                }
            }
        }
        if (count1 == 0)
        {
            DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        // count1 is 1 whenever any row was checked. If the mode matches none of the three strings,
        // count2 stays 0 and the failure alert is shown.
        if (count1 == 1)
        {
            int count2 = 0;
            try
            {
                if (ViewState["Pap_chuti"].ToString() == "固定试卷")
                {count2 = BLL.Deletemore(ids);}
                else if (ViewState["Pap_chuti"].ToString() == "固定随机")
                { count2 = BLL.Deletemore1(ids); }
                else if (ViewState["Pap_chuti"].ToString() == "随机试卷")
                { count2 = BLL.Deletemore_suiji(ids); }
            }
            catch (Exception)
            {
                // If the delete throws, count2 stays 0, so the failure alert below is queued after
                // this one.
                DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (count2 != 0)
            {
                // The reported number is count, the number of checked rows, not count2: three
                // checked rows give "共有3条记录被删除".
                DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('共有" + count.ToString() + "条记录被删除!','提示')");
                // EditIndex -1 leaves any row edit mode before the grid is rebound.
                this.GridView1.EditIndex = -1;
                bind();
                return;
            }
            else
            {
                DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                return;
            }
        }
    }

    //给GridView添加鼠标事件
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows get controls and events; header, footer and pager rows are skipped.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Skipped when the last count was 0, which is the case in which bind uses
            // GridViewDataBind instead of binding the query rows.
            if (this.recordcount.Text != "0")
            {
                // 得到当前行 row 筛选出Button
               
                Button btnDel = ((Button)e.Row.FindControl("btn_dell"));
                Button btn_eidt = ((Button)e.Row.FindControl("btn_look_shiti"));
                Button btn_eidt1 = ((Button)e.Row.FindControl("btn_add_shiti"));

                Label tishu = ((Label)e.Row.FindControl("Label2"));
                //添加提示
                //修改时为Attributes属性添加javascript函数
                btnDel.Attributes.Add("onclick", "return confirm('你确定要删除所选择的数据项吗？');");
                // The topic count column depends on the mode. "固定试卷" shows ct, the linked
                // ChooseTopic rows. "随机试卷" shows Tid_Count, the saved number of draws. "固定随机"
                // shows their sum with ct1, so Tid_Count 5 and ct1 3 show 8.
                DataRowView rowView = (DataRowView)e.Row.DataItem;
                if (rowView["Pap_chuti"].ToString() == "固定试卷")
                {
                    btn_eidt.Visible = true;
                    btn_eidt1.Visible = true;
                    tishu.Text = rowView["ct"].ToString();
                }
                else if (rowView["Pap_chuti"].ToString() == "随机试卷")
                {
                    tishu.Text = rowView["Tid_Count"].ToString();
                    btn_eidt.Visible = false;
                    btn_eidt1.Visible = false;
                }
                else if (rowView["Pap_chuti"].ToString() == "固定随机")
                {
                    int ata = 0;
                    // Both columns must parse as integers; Tid_Count comes from the section row
                    // and ct1 from the count subquery in bind.
                    ata = int.Parse(rowView["Tid_Count"].ToString()) + int.Parse(rowView["ct1"].ToString());

                    btn_eidt.Visible = true;
                    btn_eidt1.Visible = true;
                    tishu.Text = ata.ToString();
                }


                // The counter is raised first and then passed to the client handlers. Odd values
                // take NormalColor and even values AlterColor, so with kk starting at 1 the rows
                // read 2, 3, 4 as grey, white, grey.
                kk += 1;
                e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + this.NormalColor + "','" + this.AlterColor + "','" + this.HoverColor + "','" + this.SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + this.NormalColor + "','" + this.AlterColor + "','" + this.HoverColor + "','" + this.SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + this.NormalColor + "','" + this.AlterColor + "','" + this.HoverColor + "','" + this.SelectColor + "')");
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
    //给GridView添加鼠标事件2
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows are decorated, and only when the last count was nonzero.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (this.recordcount.Text != "0")
            {
                DataRowView rowView = (DataRowView)e.Row.DataItem;
                Label lsp_Ishots = ((Label)e.Row.FindControl("Label1"));
                // Top_Theme is stored HTML-encoded. It is decoded and passed through ParseTags,
                // then cut to 50 characters for the label, while the tooltip keeps the full text.
                lsp_Ishots.Text = ff.CutString1(OnLineTest_quanxian.quanxian.ParseTags(HttpUtility.HtmlDecode(rowView["Top_Theme"].ToString())), 50);
                lsp_Ishots.ToolTip = OnLineTest_quanxian.quanxian.ParseTags(HttpUtility.HtmlDecode(rowView["Top_Theme"].ToString()));

                // jj runs independently of kk, so the GridView2 stripes start from 2 in the same
                // way.
                jj += 1;
                e.Row.Attributes.Add("onmouseover", "l_in2(this," + jj + ",'" + this.NormalColor + "','" + this.AlterColor + "','" + this.HoverColor + "','" + this.SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out2(this," + jj + ",'" + this.NormalColor + "','" + this.AlterColor + "','" + this.HoverColor + "','" + this.SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in2(this," + jj + ",'" + this.NormalColor + "','" + this.AlterColor + "','" + this.HoverColor + "','" + this.SelectColor + "')");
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

    /// <summary>
    /// Copies the pager's one-based page into page_indexpage; bind then clamps it and runs the
    /// query for that page.
    /// </summary>
    protected void Pager_PageChanged(Object sender, EventArgs e)
    {
        page_indexpage.Text = this.PagerButtom.CurrentPageIndex.ToString();
        bind();
    }

    /// <summary>
    /// Same as Pager_PageChanged, but for the candidate-topic pager and bind1.
    /// </summary>
    protected void Pager_PageChanged1(Object sender, EventArgs e)
    {
        page_indexpage.Text = this.Aspnetpager1.CurrentPageIndex.ToString();
        bind1();
    }



    /// <summary>
    /// Saves the dialog. IsEdit "1" updates the section whose id is in modify; any other value
    /// inserts a new section for this paper. Inside each, the paper mode selects the validation and
    /// fields, and a mode matching none of the three strings does nothing.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        if (IsEdit.Value != "1")
        {
            // errorInfo collects every failed rule, each ending in <br>, so all problems appear in
            // one alert.
            string errorInfo = "";
            if (ViewState["Pap_chuti"].ToString() == "固定试卷")
            {

                if (this.TidType.SelectedValue == "")
                {
                    errorInfo += "请选择试题类型!<br>";
                }

                if (this.TidTitle.Text == "")
                {
                    errorInfo += "请输入标题!<br>";
                }

                if (this.Tid_xuhao.Text == "")
                {
                    errorInfo += "请输入题目排序序号!<br>";
                }

            
                if (this.Tid_Score.Text == "")
                {
                    errorInfo += "请输入每题分数!<br>";
                }
                else
                {
                    // The score must parse as an integer; int.Parse reads it again when the model
                    // is filled.
                    if (!int.TryParse(this.Tid_Score.Text.Trim(), out k))
                    {
                        errorInfo += "请正确输入每题分数!<br />";
                    }
                }
                if (errorInfo == "")
                {
                    // For a list control, Text returns the selected value, which was checked to be
                    // non-empty above.
                    model.TidType = int.Parse(this.TidType.Text);
                    model.TidTitle = this.TidTitle.Text;
                    model.Tid_sTitle = HttpUtility.HtmlEncode(this.Tid_sTitle.Value);
                    model.Tid_xuhao = this.Tid_xuhao.Text;
                    model.Tid_Score = int.Parse(this.Tid_Score.Text);
                    // Fixed sections have no draw settings: Tid_Count 0, Tid_chouti "" and zero
                    // per-difficulty counts. Their topic count comes from the linked rows that
                    // bind counts as ct.
                    model.Tid_Count = 0;
                    model.Tid_Detail = this.Tid_Detail.Text;
                    model.TidPaperid = int.Parse(ViewState["id"].ToString());
                    model.Tid_chouti = "";
                    model.Tid_easy = 0;
                    model.Tid_middle = 0;
                    model.Tid_high = 0;
                    int count = 0;
                    try
                    {
                        // Only a nonzero result counts as success. If Add throws, count stays 0,
                        // so the failure alert follows the error alert.
                        count = BLL.Add(model);
                    }
                    catch (Exception)
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('系统错误!!','提示')");
    
                    }
                    if (count != 0)
                    {
                        // On success the dialog is closed and GridView1 is rebound so the new
                        // section appears.
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                        bind();
                        return;
                    }
                    else
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                        return;
                    }

                }
                else
                {
                    DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('" + errorInfo + "','提示')");
                    return;
                }
            }
            else if (ViewState["Pap_chuti"].ToString() == "随机试卷")
            {
                // Copies the area name back from the hidden t_value_bk into t_value before the
                // checks, so the name shown is the one posted with the form.
                t_value.Text = t_value_bk.Value;
                if (this.TidType.SelectedValue == "")
                {
                    errorInfo += "请选择试题类型!<br>";
                }

                if (this.TidTitle.Text == "")
                {
                    errorInfo += "请输入标题!<br>";
                }

                if (this.Tid_xuhao.Text == "")
                {
                    errorInfo += "请输入题目排序序号!<br>";
                }


                if (this.Tid_Score.Text == "")
                {
                    errorInfo += "请输入每题分数!<br>";
                }
                else
                {
                    if (!int.TryParse(this.Tid_Score.Text.Trim(), out k))
                    {
                        errorInfo += "请正确输入每题分数!<br />";
                    }
                }

                // A draw section needs a knowledge area; "0" is the value btnAdd puts in h_value.
                if (h_value.Value == "0")
                {
                    errorInfo += "请选择抽题领域!<br>";
                }

                // At least one count must be filled. Each filled count must parse and must not
                // exceed the available number. For example, easy "3" with h_easy "2" adds the
                // shortage message. Easy "x" fails TryParse, leaving k at 0, so only the format
                // message is added.
                if (this.easy.Text == "" && this.middle.Text == "" && this.high.Text == "")
                {
                    errorInfo += "请输入抽题数量!<br>";
                }
                else
                {
                    if (this.easy.Text != "")
                    {
                        if (!int.TryParse(this.easy.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        // h_easy must hold an integer, or int.Parse throws; it is filled by the
                        // edit paths from Get_TiMu_number.
                        if (k > int.Parse(h_easy.Value))
                        {
                            errorInfo += "抱歉，容易题目数量不够!<br />";
                        }
                    }
                    if (this.middle.Text != "")
                    {
                        if (!int.TryParse(this.middle.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_middle.Value))
                        {
                            errorInfo += "抱歉，中等题目数量不够!<br />";
                        }
                    }

                    if (this.high.Text != "")
                    {
                        if (!int.TryParse(this.high.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_high.Value))
                        {
                            errorInfo += "抱歉，困难题目数量不够!<br />";
                        }
                    }

                }


                if (errorInfo == "")
                {
                    model.TidType = int.Parse(this.TidType.Text);
                    model.TidTitle = this.TidTitle.Text;
                    model.Tid_sTitle = HttpUtility.HtmlEncode(this.Tid_sTitle.Value);
                    model.Tid_xuhao = this.Tid_xuhao.Text;
                    model.Tid_Score = int.Parse(this.Tid_Score.Text);
                    model.Tid_Detail = this.Tid_Detail.Text;
                    model.TidPaperid = int.Parse(ViewState["id"].ToString());
                    model.Tid_chouti = h_value.Value;  
                    // Empty counts become "0" before parsing, so only the filled difficulties
                    // contribute.
                    if (this.easy.Text == "")
                    {
                        this.easy.Text = "0";
                    }
                    if (this.middle.Text == "")
                    {
                        this.middle.Text = "0";
                    }
                    if (this.high.Text == "")
                    {
                        this.high.Text = "0";
                    }


                    model.Tid_easy = int.Parse(this.easy.Text);
                    model.Tid_middle = int.Parse(this.middle.Text);
                    model.Tid_high = int.Parse(this.high.Text);


                    // Tid_Count is the total drawn per paper: easy 2, middle 3 and high 0 give 5.
                    model.Tid_Count = model.Tid_easy + model.Tid_middle + model.Tid_high;

                    int count = 0;
                    try
                    {
                        count = BLL.Add(model);
                    }
                    catch (Exception)
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('系统错误!!','提示')");
                  
                    }
                    if (count != 0)
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                        bind();
                        return;
                    }
                    else
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                        return;
                    }

                }
                else
                {
                    // On validation failure the client function Get_date() is run after the alert,
                    // which the fixed branch does not do.
                    DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('" + errorInfo + "','提示');Get_date();");
                    return;
                }
            }
            else if (ViewState["Pap_chuti"].ToString() == "固定随机")
            {
                // "固定随机" uses the same rules and fields as "随机试卷"; its picked topics are counted
                // separately as ct1.
                t_value.Text = t_value_bk.Value;
                if (this.TidType.SelectedValue == "")
                {
                    errorInfo += "请选择试题类型!<br>";
                }

                if (this.TidTitle.Text == "")
                {
                    errorInfo += "请输入标题!<br>";
                }

                if (this.Tid_xuhao.Text == "")
                {
                    errorInfo += "请输入题目排序序号!<br>";
                }


                if (this.Tid_Score.Text == "")
                {
                    errorInfo += "请输入每题分数!<br>";
                }
                else
                {
                    if (!int.TryParse(this.Tid_Score.Text.Trim(), out k))
                    {
                        errorInfo += "请正确输入每题分数!<br />";
                    }
                }

                if (h_value.Value == "0")
                {
                    errorInfo += "请选择抽题领域!<br>";
                }

                if (this.easy.Text == "" && this.middle.Text == "" && this.high.Text == "")
                {
                    errorInfo += "请输入抽题数量!<br>";
                }
                else
                {
                    if (this.easy.Text != "")
                    {
                        if (!int.TryParse(this.easy.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_easy.Value))
                        {
                            errorInfo += "抱歉，容易题目数量不够!<br />";
                        }
                    }
                    if (this.middle.Text != "")
                    {
                        if (!int.TryParse(this.middle.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_middle.Value))
                        {
                            errorInfo += "抱歉，中等题目数量不够!<br />";
                        }
                    }

                    if (this.high.Text != "")
                    {
                        if (!int.TryParse(this.high.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_high.Value))
                        {
                            errorInfo += "抱歉，困难题目数量不够!<br />";
                        }
                    }

                }


                if (errorInfo == "")
                {
                    model.TidType = int.Parse(this.TidType.Text);
                    model.TidTitle = this.TidTitle.Text;
                    model.Tid_sTitle = HttpUtility.HtmlEncode(this.Tid_sTitle.Value);
                    model.Tid_xuhao = this.Tid_xuhao.Text;
                    model.Tid_Score = int.Parse(this.Tid_Score.Text);
                    model.Tid_Detail = this.Tid_Detail.Text;
                    model.TidPaperid = int.Parse(ViewState["id"].ToString());
                    model.Tid_chouti = h_value.Value;
                    if (this.easy.Text == "")
                    {
                        this.easy.Text = "0";
                    }
                    if (this.middle.Text == "")
                    {
                        this.middle.Text = "0";
                    }
                    if (this.high.Text == "")
                    {
                        this.high.Text = "0";
                    }


                    model.Tid_easy = int.Parse(this.easy.Text);
                    model.Tid_middle = int.Parse(this.middle.Text);
                    model.Tid_high = int.Parse(this.high.Text);


                    // The saved total counts only drawn topics; the picked ones are added to it
                    // when displayed.
                    model.Tid_Count = model.Tid_easy+model.Tid_middle+model.Tid_high;

                    int count = 0;
                    try
                    {
                        count = BLL.Add(model);
                    }
                    catch (Exception)
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('系统错误!!','提示')");

                    }
                    if (count != 0)
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                        bind();
                        return;
                    }
                    else
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                        return;
                    }

                }
                else
                {
                    DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('" + errorInfo + "','提示');Get_date();");
                    return;
                }
            }

        }
        else
        {
            // Edit path: the same checks per mode as the insert path, but the model gets Tid from
            // modify and is saved with Update.
            string errorInfo = "";
            if (ViewState["Pap_chuti"].ToString() == "固定试卷")
            {
                if (this.TidType.SelectedValue == "")
                {
                    errorInfo += "请选择试题类型!<br>";
                }

                if (this.TidTitle.Text == "")
                {
                    errorInfo += "请输入标题!<br>";
                }

                if (this.Tid_xuhao.Text == "")
                {
                    errorInfo += "请输入题目排序序号!<br>";
                }

             
                if (this.Tid_Score.Text == "")
                {
                    errorInfo += "请输入每题分数!<br>";
                }
                else
                {
                    if (!int.TryParse(this.Tid_Score.Text.Trim(), out k))
                    {
                        errorInfo += "请正确输入每题分数!<br />";
                    }
                }

                if (errorInfo == "")
                {
                    // modify was set by btnModify_Click or by the modify_shiti command when the
                    // dialog was opened.
                    model.Tid = int.Parse(modify.Value);
                    model.TidType = int.Parse(this.TidType.Text);
                    model.TidTitle = this.TidTitle.Text;
                    model.Tid_sTitle = HttpUtility.HtmlEncode(this.Tid_sTitle.Value);
                    model.Tid_xuhao = this.Tid_xuhao.Text;
                    model.Tid_Score = int.Parse(this.Tid_Score.Text);
                    model.Tid_Detail = this.Tid_Detail.Text;
                    model.Tid_Count = model.Tid_Count;
                    // Updating a fixed section clears any draw settings it held.
                    model.Tid_chouti = "";
                    model.Tid_easy = 0;
                    model.Tid_middle = 0;
                    model.Tid_high = 0;
                    int count = 0;
                    // Only a nonzero Update result counts as success; an exception leaves count at
                    // 0 and the failure alert follows.
                    try { count = BLL.Update(model); }
                    catch (Exception) { DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('系统错误','提示')"); }

                    if (count != 0)
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                        bind();
                        return;
                    }
                    else
                    {
                        // On failure the dialog is not closed, so the entered values stay in place
                        // for another attempt.
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('记录修改失败','提示')");
                        return;
                    }

                }
                else
                {
                    DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('" + errorInfo + "','提示')");
                    return;

                }

            }
            else if (ViewState["Pap_chuti"].ToString() == "随机试卷")
            {
                if (this.TidType.SelectedValue == "")
                {
                    errorInfo += "请选择试题类型!<br>";
                }

                if (this.TidTitle.Text == "")
                {
                    errorInfo += "请输入标题!<br>";
                }

                if (this.Tid_xuhao.Text == "")
                {
                    errorInfo += "请输入题目排序序号!<br>";
                }


                if (this.Tid_Score.Text == "")
                {
                    errorInfo += "请输入每题分数!<br>";
                }
                else
                {
                    if (!int.TryParse(this.Tid_Score.Text.Trim(), out k))
                    {
                        errorInfo += "请正确输入每题分数!<br />";
                    }
                }

                // Same area and count checks as in the insert path, against the h_easy, h_middle
                // and h_high values loaded when the dialog was opened.
                if (h_value.Value == "0")
                {
                    errorInfo += "请选择抽题领域!<br>";
                }

                if (this.easy.Text == "" && this.middle.Text == "" && this.high.Text == "")
                {
                    errorInfo += "请输入抽题数量!<br>";
                }
                else
                {
                    if (this.easy.Text != "")
                    {
                        if (!int.TryParse(this.easy.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_easy.Value))
                        {
                            errorInfo += "抱歉，容易题目数量不够!<br />";
                        }
                    }
                    if (this.middle.Text != "")
                    {
                        if (!int.TryParse(this.middle.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_middle.Value))
                        {
                            errorInfo += "抱歉，中等题目数量不够!<br />";
                        }
                    }

                    if (this.high.Text != "")
                    {
                        if (!int.TryParse(this.high.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_high.Value))
                        {
                            errorInfo += "抱歉，困难题目数量不够!<br />";
                        }
                    }

                }

                if (errorInfo == "")
                {
                    // The section id again comes from the modify hidden field.
                    model.Tid = int.Parse(modify.Value);
                    model.TidType = int.Parse(this.TidType.Text);
                    model.TidTitle = this.TidTitle.Text;
                    model.Tid_sTitle = HttpUtility.HtmlEncode(this.Tid_sTitle.Value);
                    model.Tid_xuhao = this.Tid_xuhao.Text;
                    model.Tid_Score = int.Parse(this.Tid_Score.Text);
                    model.Tid_Detail = this.Tid_Detail.Text;

                    model.Tid_chouti = h_value.Value;
                    if (this.easy.Text == "")
                    {
                        this.easy.Text = "0";
                    }
                    if (this.middle.Text == "")
                    {
                        this.middle.Text = "0";
                    }
                    if (this.high.Text == "")
                    {
                        this.high.Text = "0";
                    }


                    model.Tid_easy = int.Parse(this.easy.Text);
                    model.Tid_middle = int.Parse(this.middle.Text);
                    model.Tid_high = int.Parse(this.high.Text);
                    // The total is recomputed from the three counts, for example 1 + 1 + 2 = 4.
                    model.Tid_Count = model.Tid_easy + model.Tid_middle + model.Tid_high;

                    int count = 0;
                    try { count = BLL.Update(model); }
                    catch (Exception) { DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('系统错误','提示')"); }

                    if (count != 0)
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                        bind();
                        return;
                    }
                    else
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('记录修改失败','提示')");
                        return;
                    }

                }
                else
                {
                    // Get_date() runs after the error alert, as in the insert path.
                    DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('" + errorInfo + "','提示');Get_date();");
                    return;

                }

            }
            else if (ViewState["Pap_chuti"].ToString() == "固定随机")
            {
                if (this.TidType.SelectedValue == "")
                {
                    errorInfo += "请选择试题类型!<br>";
                }

                if (this.TidTitle.Text == "")
                {
                    errorInfo += "请输入标题!<br>";
                }

                if (this.Tid_xuhao.Text == "")
                {
                    errorInfo += "请输入题目排序序号!<br>";
                }


                if (this.Tid_Score.Text == "")
                {
                    errorInfo += "请输入每题分数!<br>";
                }
                else
                {
                    if (!int.TryParse(this.Tid_Score.Text.Trim(), out k))
                    {
                        errorInfo += "请正确输入每题分数!<br />";
                    }
                }

                // "固定随机" edits require a draw area just like "随机试卷" ones.
                if (h_value.Value == "0")
                {
                    errorInfo += "请选择抽题领域!<br>";
                }

                if (this.easy.Text == "" && this.middle.Text == "" && this.high.Text == "")
                {
                    errorInfo += "请输入抽题数量!<br>";
                }
                else
                {
                    if (this.easy.Text != "")
                    {
                        if (!int.TryParse(this.easy.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_easy.Value))
                        {
                            errorInfo += "抱歉，容易题目数量不够!<br />";
                        }
                    }
                    if (this.middle.Text != "")
                    {
                        if (!int.TryParse(this.middle.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_middle.Value))
                        {
                            errorInfo += "抱歉，中等题目数量不够!<br />";
                        }
                    }

                    if (this.high.Text != "")
                    {
                        if (!int.TryParse(this.high.Text.Trim(), out k))
                        {
                            errorInfo += "请正确输入抽题数量!<br />";
                        }
                        if (k > int.Parse(h_high.Value))
                        {
                            errorInfo += "抱歉，困难题目数量不够!<br />";
                        }
                    }

                }

                if (errorInfo == "")
                {
                    model.Tid = int.Parse(modify.Value);
                    model.TidType = int.Parse(this.TidType.Text);
                    model.TidTitle = this.TidTitle.Text;
                    model.Tid_sTitle = HttpUtility.HtmlEncode(this.Tid_sTitle.Value);
                    model.Tid_xuhao = this.Tid_xuhao.Text;
                    model.Tid_Score = int.Parse(this.Tid_Score.Text);
                    model.Tid_Detail = this.Tid_Detail.Text;

                    model.Tid_chouti = h_value.Value;
                    if (this.easy.Text == "")
                    {
                        this.easy.Text = "0";
                    }
                    if (this.middle.Text == "")
                    {
                        this.middle.Text = "0";
                    }
                    if (this.high.Text == "")
                    {
                        this.high.Text = "0";
                    }


                    model.Tid_easy = int.Parse(this.easy.Text);
                    model.Tid_middle = int.Parse(this.middle.Text);
                    model.Tid_high = int.Parse(this.high.Text);
                    // Only the drawn part is stored in Tid_Count; the picked topics stay in
                    // tbl_paper_GSChooseTopic.
                    model.Tid_Count = model.Tid_easy + model.Tid_middle + model.Tid_high;

                    int count = 0;
                    try { count = BLL.Update(model); }
                    catch (Exception) { DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('系统错误','提示')"); }

                    if (count != 0)
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                        bind();
                        return;
                    }
                    else
                    {
                        DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('记录修改失败','提示')");
                        return;
                    }

                }
                else
                {
                    DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('" + errorInfo + "','提示');Get_date();");
                    return;

                }

            }

        }
    }
    /// <summary>
    /// Closes the dialog without saving and clears every checkbox.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");

    }
    /// <summary>
    /// Handles the per-row buttons of GridView1; CommandArgument holds the section's Tid.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Opens the topic list of the section. "固定试卷" and "固定随机" go to different view pages, and
        // "随机试卷" does nothing here.
        if (e.CommandName == "look_shiti")
        {
            if (ViewState["Pap_chuti"].ToString() == "固定试卷")
            {
                // pid and the zero-based page from lb_pageid are passed along so the view page can
                // return to the same list position.
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "window.location.href='tbl_paper_view.aspx?tid=" + e.CommandArgument.ToString() + "&pid=" + Request["id"].ToString() + "&page=" + lb_pageid.Text + "'");
            }
            else if (ViewState["Pap_chuti"].ToString() == "固定随机")
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "window.location.href='tbl_paper_view1.aspx?tid=" + e.CommandArgument.ToString() + "&pid=" + Request["id"].ToString() + "&page=" + lb_pageid.Text + "'");
            }
        }
        else if (e.CommandName == "add_shiti") //添加试题
        {
            // Remembers the section that bind1 filters for and that Button5_Click inserts into,
            // then resets the search to page 1 and clears its filters.
            ViewState["tid"] = e.CommandArgument.ToString();
            lb_pageid.Text = "0";
            page_indexpage.Text = "1";
            Aspnetpager1.CurrentPageIndex = 1;

            d_nandu.SelectedIndex = -1;
            d_timu.Text = "";
            t_2.Text = "";
            // h_2 "0" clears the knowledge area filter used by bind1.
            h_2.Value = "0";

            // GridView2 is emptied and its panel hidden until Button4_Click runs a search.
            Panel2.Visible = false;
            GridView2.DataSource = null;
            GridView2.DataBind();


            // Opens the topic picker dialog and clears every checkbox.
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div2').dialog('open');$('#div2').dialog({ title: '试题-添加' });$('#div2').dialog({ draggable: true,resizable:true });$(':checkbox').attr('checked', '');");
        }
        else if (e.CommandName == "look_set")
        {
            // Reads one section with both link counts. tbl_subject is left-joined on Tid_chouti,
            // so a section without a draw area still returns a row, with an empty Subject_name.
            DataTable diao = db.DataTable("select top 1 *,(select count(*) from  tbl_paper_ChooseTopic where Gtid=a.Tid) as count,(select count(*) from  tbl_paper_GSChooseTopic where GStid=a.Tid) as count1 from tbl_paper_make  a  inner join tbl_Topic_type on TypId=TidType left join tbl_subject on Sub_id=Tid_chouti inner join tbl_paper on Pap_id=TidPaperid    where Tid='" + SqlText(e.CommandArgument.ToString()) + "'");
            if (diao.Rows.Count > 0)
            {
                // Detail_1 and Detail_2 hold the draw details, so they are hidden for fixed
                // sections, whose total is the count of linked topics.
                if (diao.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                {
                    Detail_1.Visible = false;
                    Detail_2.Visible = false;
                    l_tishu.Text = diao.Rows[0]["count"].ToString();
                }
                else if (diao.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                {
                    l_tishu.Text = diao.Rows[0]["Tid_Count"].ToString();
                    Detail_1.Visible = true;
                    Detail_2.Visible = true;
                }
                else if (diao.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                {
                    int ata = 0;
                    // The total is draws plus picked topics: Tid_Count 4 and count1 6 display
                    // "总共(10) 固定试题(6) 随机试题(4)".
                    ata = int.Parse(diao.Rows[0]["Tid_Count"].ToString()) + int.Parse(diao.Rows[0]["count1"].ToString());


                    l_tishu.Text = "总共("+ata.ToString()+")      固定试题("+ diao.Rows[0]["count1"].ToString()+")        随机试题("+diao.Rows[0]["Tid_Count"].ToString()+")";
                    Detail_1.Visible = true;
                    Detail_2.Visible = true;
                }
                l_type.Text = diao.Rows[0]["Typ_name"].ToString();
                l_title.Text = diao.Rows[0]["TidTitle"].ToString();
                // Tid_sTitle is stored encoded and is encoded once more for this label.
                l_stitle.Text = HttpUtility.HtmlEncode(diao.Rows[0]["Tid_sTitle"].ToString());
                l_xuhao.Text = diao.Rows[0]["Tid_xuhao"].ToString();
                l_score.Text = diao.Rows[0]["Tid_Score"].ToString();

                l_detail.Text = diao.Rows[0]["Tid_Detail"].ToString();
                l_chouti.Text = diao.Rows[0]["Subject_name"].ToString();
                l_easy.Text = diao.Rows[0]["Tid_easy"].ToString();
                l_middle.Text = diao.Rows[0]["Tid_middle"].ToString();
                l_high.Text = diao.Rows[0]["Tid_high"].ToString();
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div1').dialog('open');$('#div1').dialog({ title: '题型管理-详细设置' });$('#div1').dialog({ draggable: true,resizable:true });");
            }
        }
        else if (e.CommandName == "modify_shiti")
        {
            // Loads one section into the edit dialog directly from its row button, doing the same
            // as btnModify_Click without the checkbox scan.
            if (ViewState["Pap_chuti"].ToString() == "固定试卷")
            {
                this.suiji1.Visible = false;
                this.suiji2.Visible = false;
            }
            else if (ViewState["Pap_chuti"].ToString() == "随机试卷")
            {
                this.suiji1.Visible = true;
                this.suiji2.Visible = true;
            }
      
            else if (ViewState["Pap_chuti"].ToString() == "固定随机")
            {
                this.suiji1.Visible = true;
                this.suiji2.Visible = true;
                this.easy.Enabled = true;
                this.middle.Enabled = true;
                this.high.Enabled = true;
            }
            IsEdit.Value = "1";
            modify.Value = e.CommandArgument.ToString();
            // GetModel gets the Tid parsed from CommandArgument, which is also kept in modify for
            // the update.
            model = BLL.GetModel(int.Parse(modify.Value));
            this.TidType.SelectedValue = model.TidType.ToString();
            this.TidTitle.Text = model.TidTitle;
            this.Tid_sTitle.Value =Server.HtmlDecode( model.Tid_sTitle);
            this.Tid_xuhao.Text = model.Tid_xuhao;
            this.Tid_Score.Text = model.Tid_Score.ToString();
            
            this.Tid_Detail.Text = model.Tid_Detail;
            h_value.Value = model.Tid_chouti;
            // Looks up the name of the draw area for display; fixed sections store "" and find no
            // row.
            DataTable word = db.DataTable("select top 1 K_Name from tb_Knowledge where KId='" + SqlText(h_value.Value) + "';");


            if (word.Rows.Count > 0)
            {
                t_value.Text = word.Rows[0]["K_Name"].ToString();
            }
            this.easy.Text = model.Tid_easy.ToString();
            this.middle.Text = model.Tid_middle.ToString();
            this.high.Text = model.Tid_high.ToString();


            string number_easy= "";
            string number_middle = "";
            string number_high = "";
            {
                // Available counts per difficulty for this section; they become both the shown
                // limits and the hidden values that LinkButton1_Click validates against.
                int easy_num12 = ff.Get_TiMu_number("容易", h_value.Value, TidType.SelectedValue, ViewState["Pap_chuti"].ToString(), e.CommandArgument.ToString());
                number_easy = easy_num12.ToString();
                {
                    int middle_num12 = ff.Get_TiMu_number("中等", h_value.Value, TidType.SelectedValue, ViewState["Pap_chuti"].ToString(), e.CommandArgument.ToString());
                    number_middle = middle_num12.ToString();
                    number_high = ff.Get_TiMu_number("困难", h_value.Value, TidType.SelectedValue, ViewState["Pap_chuti"].ToString(), e.CommandArgument.ToString()).ToString();

                    this.easy_num.Text =number_easy;
                    this.middle_num.Text =number_middle;
                    this.high_num.Text =number_high;

                    h_easy.Value = number_easy;
                    h_middle.Value = number_middle;
                    h_high.Value =number_high;

                    // Opens the dialog titled for editing, with drag and resize enabled.
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');$('#div_win').dialog({ title: '题型管理-修改' });$('#div_win').dialog({ draggable: true,resizable:true });");
                }
            }
        }
        else if (e.CommandName == "dell_shiti")
        {
            // Deletes one section with the routine for the paper mode; a mode matching none of
            // them leaves count 0 and gives the failure alert.
            int count = 0;
            try
            {
                if (ViewState["Pap_chuti"].ToString() == "固定试卷")
                {
                    count = BLL.Delete(int.Parse(e.CommandArgument.ToString()));
                }
                else if (ViewState["Pap_chuti"].ToString() == "随机试卷")
                {
                    count = BLL.Delete_suiji(int.Parse(e.CommandArgument.ToString()));
                }
                else if (ViewState["Pap_chuti"].ToString() == "固定随机")
                {
                    count = BLL.Delete1(int.Parse(e.CommandArgument.ToString()));
                }
            }
            catch (Exception)
            {
                DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('系统错误!!','提示')");
    
            }
            if (count != 0)
            {
                DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('记录删除成功!','提示')");
                this.GridView1.EditIndex = -1;
                bind();
                return;
            }
            else
            {
                DataBase.FastPaging.ExeScript(this, this.UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                return;
            }
        }
    }
    //GridView1列排序
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Sorting only applies to GridView1 and only when the last count was nonzero.
        string SortUp_Img = DataBase.FastPaging.ImgUp;
        string SortDown_Img = DataBase.FastPaging.ImgDown;
        if (int.Parse(recordcount.Text) > 0)
        {
            // First removes the arrow images from every header and sets HtmlEncode on bound
            // fields, so only the sorted column will show an arrow.
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(SortUp_Img, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(SortDown_Img, "");
            }
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                // Toggles the direction stored in ViewState. The default is Descending, so the
                // first click on a column sorts ASC with the up arrow, and the next click sorts
                // DESC.
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    string temp = e.SortExpression.ToUpper();
                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + SortDown_Img;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "DESC";
                        // The column and direction are also stored in ViewState, where bind reads
                        // them to build its ORDER BY.
                        bindData(temp, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + SortUp_Img;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "ASC";
                        bindData(temp, "ASC");
                    }
                }
            }
        }
    }
    //GridView1列排序
    public SortDirection GridViewSortDirection
    {
        // The first read stores Descending in ViewState, so the toggle in GridView1_Sorting has a
        // defined starting state.
        get
        {
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }
    //GridView1列排序
    protected void bindData(string sortExpression, string sortDirection)
    {

        // Sorts dv by the expression, adding the direction when one is given, and then rebinds
        // through bind.
        dv.Sort = sortExpression;
        if (sortDirection != string.Empty)
        {
            dv.Sort = sortExpression + " " + sortDirection;
        }
        bind();
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        // Returns to the paper list with the original page parameter; Convert.ToString gives ""
        // when it is missing.
        Response.Redirect("tbl_paper.aspx?page=" + Convert.ToString(Request["page"]));
    }
    protected void kemu_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Search button for the topic picker: starts from page 1 and binds GridView2 with the current
    /// filters.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        Aspnetpager1.CurrentPageIndex = 1;

        bind1();

    }
    /// <summary>
    /// Links the topics checked in GridView2 to the section stored in ViewState["tid"]. "固定试卷"
    /// writes tbl_paper_ChooseTopic and "固定随机" writes tbl_paper_GSChooseTopic; other modes do
    /// nothing.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {

        if (ViewState["Pap_chuti"].ToString() == "固定试卷")
        {
            
            String text;
            int count1 = 0;
            int count = 0;
            List<String> Commands = new List<string>();
            // The next order number is the section's highest Gorder plus 1, and isnull makes it 1
            // for a section without topics.
            DataTable dt_3 = db.DataTable("select isnull(max(Gorder),0)+1 from tbl_paper_ChooseTopic where Gtid='" + SqlText(ViewState["tid"].ToString()) + "' and Gpid='" + SqlText(Request["id"].ToString()) + "' ");
            int iorder = int.Parse(dt_3.Rows[0].ItemArray[0].ToString());
            for (int i = 0; i < this.GridView2.Rows.Count; i++)
            {
                CheckBox checkbox1 = ((CheckBox)GridView2.Rows[i].FindControl("checkbox1"));
                HiddenField Top_id = (HiddenField)GridView2.Rows[i].FindControl("Top_id");

           

                if (checkbox1 != null && Top_id != null)
                {
                    if (checkbox1.Checked == true)
                    {
                        text = SqlText(Top_id.Value.ToString());
                        count1 = 1;

                        // A topic already linked to this section and paper is skipped and not
                        // counted.
                        DataTable dt_2 = db.DataTable("select count(*) from tbl_paper_ChooseTopic where Gtopid='" + text + "' and Gtid='" + SqlText(ViewState["tid"].ToString()) + "' and  Gpid='" + SqlText(Request["id"].ToString()) + "' ;");
                        int numCount = int.Parse(dt_2.Rows[0][0].ToString());
                        if (numCount == 0)
                        {                                    
                        count += 1;
                        // Order numbers continue from the starting value: with a previous maximum
                        // of 4, two new topics get 5 and 6.
                        Commands.Add("insert into tbl_paper_ChooseTopic(Gtid,Gtopid,Gorder,Gstate,Gpid)values('" + SqlText(ViewState["tid"].ToString()) + "','" + text + "','" + iorder.ToString() + "','可用','" + SqlText(Request["id"].ToString()) + "');");
                        iorder++;
                     }
                    }
          
                }
            }
            // count1 only records that something was checked, so a selection made up only of
            // already linked topics still reaches ExecuteSql with an empty command list.
            if (count1 == 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel4, "jAlert('请先选择添加题目的序号!!','提示')");
                return;
            }
            if (count1 == 1)
            {
                bool count2 = false;
                try
                {
                    // The collected inserts are run in one ExecuteSql call, and only a true result
                    // is treated as success.
                    count2 = db.ExecuteSql(Commands);
                }
                catch (Exception)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel4, "jAlert('系统错误!!','提示')");
                }

                if (count2==true)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel4, "jAlert('共有" + count.ToString() + "道试题添加成功!','提示');$(':checkbox').attr('checked', '');");
                    GridView2.EditIndex = -1;
                    // bind refreshes GridView1 so the ct counts show the new links. GridView2 is
                    // not rebound, and its checkboxes are cleared by the script.
                    bind();
                    return;
                }
                else
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel4, "jAlert('试题添加失败!','提示');$(':checkbox').attr('checked', '');");
                    return;
                }
            }

        }
        else if (ViewState["Pap_chuti"].ToString() == "固定随机")
        {


            String text;
            int count1 = 0;
            int count = 0;
            List<String> Commands = new List<string>();
            // Same numbering as the fixed branch, but on the GSorder column of
            // tbl_paper_GSChooseTopic.
            DataTable dt_3 = db.DataTable("select isnull(max(GSorder),0)+1 from tbl_paper_GSChooseTopic where GStid='" + SqlText(ViewState["tid"].ToString()) + "' and GSpid='" + SqlText(Request["id"].ToString()) + "' ");
            int iorder = int.Parse(dt_3.Rows[0].ItemArray[0].ToString());
            for (int i = 0; i < this.GridView2.Rows.Count; i++)
            {
                CheckBox checkbox1 = ((CheckBox)GridView2.Rows[i].FindControl("checkbox1"));
                HiddenField Top_id = (HiddenField)GridView2.Rows[i].FindControl("Top_id");

                if (checkbox1 != null && Top_id != null)
                {
                    if (checkbox1.Checked == true)
                    {
                        text = SqlText(Top_id.Value.ToString());
                        count1 = 1;
                        // Duplicate check on the GS table, keyed by topic, section and paper.
                        DataTable dt_2 = db.DataTable("select count(*) from tbl_paper_GSChooseTopic where GStopid='" + text + "' and GStid='" + SqlText(ViewState["tid"].ToString()) + "' and  GSpid='" + SqlText(Request["id"].ToString()) + "' ;");
                        int numCount = int.Parse(dt_2.Rows[0][0].ToString());
                        if (numCount == 0)
                        {
                            count += 1;
                            // Each new link gets the next order number and the "可用" state, like
                            // the fixed branch.
                            Commands.Add("insert into tbl_paper_GSChooseTopic(GStid,GStopid,GSorder,GState,GSpid)values('" + SqlText(ViewState["tid"].ToString()) + "','" + text + "','" + iorder.ToString() + "','可用','" + SqlText(Request["id"].ToString()) + "');");
                            iorder++;
                        }
                    }

                }
            }
            if (count1 == 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel4, "jAlert('请先选择添加题目的序号!!','提示')");
                return;
            }
            if (count1 == 1)
            {
                bool count2 = false;
                try
                {
                    count2 = db.ExecuteSql(Commands);
                }
                catch (Exception)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel4, "jAlert('系统错误!!','提示')");
                }

                if (count2 == true)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel4, "jAlert('共有" + count.ToString() + "道试题添加成功!','提示');$(':checkbox').attr('checked', '');");
                    GridView2.EditIndex = -1;
                    // Rebinding GridView1 refreshes ct1, which feeds the combined total shown for
                    // "固定随机" sections.
                    bind();
                    return;
                }
                else
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel4, "jAlert('试题添加失败!','提示');$(':checkbox').attr('checked', '');");
                    return;
                }
            }

        }



    }
}
