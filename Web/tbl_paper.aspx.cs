/*
 * Lists tbl_paper rows in a paged, sortable GridView and lets the user add, edit, view and delete
 * them, or pass one of them to Create_WordFile, through client-side dialogs. Page_Load fills the
 * drop-downs and TreeView1 on the first request and calls bind, which counts the matching rows,
 * clamps the page number held in page_indexpage and runs a paged query with computed score columns
 * that GridView1_RowDataBound reads for each row. Every handler that changes data calls BLL and
 * then bind again. Client script sent through FastPaging.ExeScript opens and closes dialogs and
 * shows alerts. Hidden fields IsEdit and modify carry the add/edit mode and the edited id between
 * postbacks, and ViewState keeps the sort column and direction.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;

public partial class _tbl_paper : System.Web.UI.Page
{
    /// <summary>
    /// Used for direct queries: the full tbl_paper_leibei table for the tree, Lid_name lookups and
    /// the single-row query of the view dialog.
    /// </summary>
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// A new instance per request; the edit paths replace it with BLL.GetModel, and
    /// LinkButton1_Click fills it from the form before Add or Update.
    /// </summary>
    OnLineTest_Model.tbl_paper model = new OnLineTest_Model.tbl_paper();
    OnLineTest_BLL.tbl_paper BLL = new OnLineTest_BLL.tbl_paper();
    /// <summary>
    /// Its dlist_* and CreateTree_paperleibie methods fill the drop-downs and TreeView1 in
    /// Page_Load.
    /// </summary>
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
  
    protected void Page_Load(object sender, EventArgs e)
    {
        DataBase.GridviewControl.ResetGridView(GridView1);
        // Attached on every request, not only the first, because event subscriptions made in code
        // are not kept across postbacks; without it, rows rebound during a postback would get no
        // score label or colours.
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        if (!this.IsPostBack)
        {
           
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            // Must be set before bind runs, because bind calls ViewState["sort"].ToString() and an
            // empty value selects the default Pap_id DESC order.
            ViewState["sort"] = "";
            ff.dlist_PaperType(Pap_type);
            ff.dlist_kemu(Pap_Sub_id);
            ff.dlist_PaperType(p_type);
            int kk;
            // The page parameter is zero-based, as lb_pageid is when this page builds the link to
            // tbl_paper_make.aspx, so it is shifted by one: page=2 shows page 3. A non-numeric
            // value falls back to the first page.
            if (Request["page"] != null)
            {
                if (int.TryParse(Request["page"].ToString(),out kk))
                {
                    page_indexpage.Text = System.Convert.ToString(int.Parse(Request["page"].ToString()) + 1);
                }
                else
                {
                    lb_pageid.Text = "0";
                    page_indexpage.Text =  "1";
                }
            }
            DataTable dt_jsfb = db.DataTable("select * from tbl_paper_leibei");
            // Builds the category tree from every tbl_paper_leibei row, starting from parent value
            // 0.
            ff.CreateTree_paperleibie(0, null, dt_jsfb, TreeView1, this.Page);
            bind();
        }
    }
    /// <summary>
    /// Rebuilds the grid for the current filter, page and sort. Every handler that changes data or
    /// paging ends by calling it.
    /// </summary>
    protected void bind()
    {
        
        pagesize = 20;
        DataBase.FastPaging bf = new DataBase.FastPaging();
        string strsql = "";
        
        // The returned filter text goes right after the table clause in both the count query and
        // the page query. Both queries use the same filter.
        strsql = OnLineTest_quanxian.quanxian.GetSql_tbl_paper(p_type.SelectedValue,p_chuti.SelectedValue,p_name.Text,p_state.SelectedValue,h_2.Value);
       
        string sql_rowscount = "select count(Pap_id) as TopicID  from tbl_paper " + strsql;
        // GetrecordCount returns the count as text, so it is parsed here. recordcount must be set
        // before the grid binds, because GridView1_RowDataBound checks it.
        recordnum = int.Parse(bf.GetrecordCount(sql_rowscount));
        recordcount.Text = recordnum.ToString();

        // With no matches, Panel1 is hidden. Otherwise it is shown again.
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }

        // Ceiling division: 45 rows at 20 per page gives 2 remainder 5, so 3 pages; 40 rows gives
        // exactly 2; 0 rows gives 0.
        if (recordnum % pagesize == 0) pagecount = (int)(recordnum / pagesize);
        else pagecount = (int)(recordnum / pagesize) + 1;
        page_count.Text = System.Convert.ToString(pagecount);

        // The upper clamp runs before the lower one. With 0 pages, the page first becomes 0 and is
        // then raised to 1, so pageIndex is never negative. A request for page 5 of 3 shows page
        // 3.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // Zero-based index kept in lb_pageid, which the paper_type row command sends on as the
        // page parameter.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string sortSql = "";

       // With no sort chosen, rows come newest Pap_id first. Otherwise they are ordered by the
       // column and direction GridView1_Sorting stored in ViewState.
       if (ViewState["sort"].ToString() == "")
        {
            // guding_sc sums Tid_Score over tbl_paper_make rows joined to tbl_paper_ChooseTopic.
            // suiji_sc sums Tid_Count*Tid_Score over all tbl_paper_make rows of the paper; rows of
            // (5,2) and (3,4) give 10+12=22. DS_score adds that sum to the Tid_Score sum over rows
            // joined to tbl_paper_GSChooseTopic. In SQL a SUM over no rows is NULL, and NULL plus
            // a number is NULL. CreatePagingSql takes a one-based page number, so it gets
            // pageIndex + 1.
            sortSql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id ) as guding_sc,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score   from  tbl_paper a " + " inner join tbl_paper_type on Paptypeid=Pap_type " + "inner join tbl_paper_leibei on Lid=Paper_leibie " + strsql + "", "Pap_id DESC");        
        }
       else
        {
            // sort_type is always written together with sort in GridView1_Sorting, so it is
            // present whenever sort is not empty.
            sortSql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id ) as guding_sc,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score   from  tbl_paper a " + " inner join tbl_paper_type on Paptypeid=Pap_type " + "inner join tbl_paper_leibei on Lid=Paper_leibie" + strsql + "", ViewState["sort"].ToString() + ' ' + ViewState["sort_type"].ToString());
        }

        DataSet dt = new DataSet();
        // Runs through SqlHelper with its own connection string, not through db.
        dt = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sortSql);
        dv = new DataView(dt.Tables[0]);
        // An empty result binds through GridviewControl.GridViewDataBind and leaves the pager
        // untouched.
        if (recordnum == 0)
            DataBase.GridviewControl.GridViewDataBind(GridView1, dt.Tables[0]);
        else
        {
            GridView1.DataSource = dt;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager is one-based, like page_indexpage.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
        OnLineTest_quanxian.quanxian.start_index1();
    }
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // Copies the pager's one-based index back into page_indexpage; bind then clamps it to the
        // page range.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();

    }

    /// <summary>
    /// Clears the form for a new record. IsEdit "0" sends the save to the add branch of
    /// LinkButton1_Click. h_value "0" means no category, which validation rejects. Pap_chuti is
    /// enabled again because the edit paths disable it.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        IsEdit.Value = "0";
        Paper_no.Text = "";
        Pap_type.Text = "";
        Paper_name.Text = "";
        Paper_allscores.Text = "0";
        Pap_Sub_id.Text = "";
        Pap_Topic_easy.Text = "";
        Pap_Topic_medium.Text = "";
        Pap_Topic_difficult.Text = "";
        Pap_state.SelectedIndex = -1;
        Pap_chuti.SelectedIndex = -1;
        Pap_Detail.Text = "";
        Pap_CreatTime.Text = "";
        Pap_chuti.Enabled = true;
        t_value.Text = "";
        t_value_bk.Value = "";
        h_value.Value = "0";
        IsShow.Value = "1";
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }
    /// <summary>
    /// Loads the single checked row into the edit dialog. A second checked row sets hasChecked to
    /// 2, shows an alert, rebinds and stops the loop, so the dialog does not open. With rows 1 and
    /// 3 checked, row 3 is already loaded into the form before the alert.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int hasChecked = 0;
        int hasChecked1 = 0;
        IsEdit.Value = "1";
        IsShow.Value = "1";
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cb1 = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField id = (HiddenField)GridView1.Rows[i].FindControl("Pap_id");
            if (cb1 != null && id != null)
            {
                if (cb1.Checked == true)
                {
                    modify.Value = id.Value;
                    // Reads the stored record by the id from the row's hidden field and copies its
                    // fields into the form controls.
                    model = BLL.GetModel(int.Parse(modify.Value));
                    Paper_no.Text = model.Paper_no;
                    Pap_type.Text = model.Pap_type;
                    Paper_name.Text = model.Paper_name;
                    Pap_Topic_easy.Text = model.Pap_Topic_easy.ToString();
                    Pap_Topic_medium.Text = model.Pap_Topic_medium.ToString();
                    Pap_Topic_difficult.Text = model.Pap_Topic_difficult.ToString();
                    Pap_state.SelectedValue = model.Pap_state;
                    Pap_CreatTime.Text = model.Pap_CreatTime.ToString("yyyy-MM-dd HH:mm:ss");
                    Pap_chuti.SelectedValue = model.Pap_chuti;
                    // The Pap_chuti choice is fixed while editing. It is still read from the
                    // control on save.
                    Pap_chuti.Enabled = false;
                    Pap_Detail.Text = model.Pap_Detail;

                    // Puts the category name into the visible box and into t_value_bk, which
                    // LinkButton1_Click restores into t_value on save. If no row matches, t_value,
                    // t_value_bk and h_value keep their previous values.
                    DataTable dtpap = db.DataTable("select Lid_name from tbl_paper_leibei where Lid='" + model.Paper_leibie.ToString() + "'");
                    if (dtpap.Rows.Count > 0)
                    { 
                     t_value.Text = dtpap.Rows[0]["Lid_name"].ToString();
                     t_value_bk.Value = dtpap.Rows[0]["Lid_name"].ToString();
                     h_value.Value = model.Paper_leibie.ToString();
                    }
                    hasChecked = 1;
                    hasChecked1++;
                    if (hasChecked1 > 1)
                    {
                        hasChecked = 2;
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
        }
        if (hasChecked == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
            return;
        }
        if (hasChecked == 1)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }
    }
    /// <summary>
    /// Deletes every checked row with one Deletemore call. p counts the selected rows, and the
    /// success message reports p rather than the value Deletemore returns.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string checkBoxId;
        int isChecked = 0;
        int p = 0;
        List<int> ListID = new List<int>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField id = (HiddenField)GridView1.Rows[i].FindControl("Pap_id");
            if (cb != null && id != null)
            {
                if (cb.Checked == true)
                {
                    checkBoxId = id.Value.ToString();
                    ListID.Add(int.Parse(checkBoxId));
                    isChecked = 1;
                    p++;
                }
            }
        }

        // isChecked is only ever 0 or 1, so the else-if branch handles any non-empty selection.
        if (isChecked == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (isChecked == 1)
        {
            int k = 0;
            try
            {
                // If Deletemore throws, k stays 0, so the error alert is followed by the failure
                // alert from the else branch.
                k = BLL.Deletemore(ListID);
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (k != 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + p.ToString() + "条记录被删除!','提示')");
                GridView1.EditIndex = -1;
                bind();
                return;
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                return;
            }
        }
    }
    #region 绑定记录加颜色
    /// <summary>
    /// Row counter for striping. It is raised before use, so the first data row gets 2 and takes
    /// AlterColor.
    /// </summary>
    int kk = 1;
    string NormalColor = "#fff";
    string AlterColor = "#eee";
    string HoverColor = "#bce774";
    string SelectColor = "#ffff99";
    /// <summary>
    /// Puts each row's score into Label1, adds a delete confirmation to the row's button, and sets
    /// the hover, click and stripe colours.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        // Data rows are decorated only when bind found matches. With a zero count, the grid was
        // bound through GridViewDataBind and these columns are not read.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            DataRowView row = (DataRowView)e.Row.DataItem;
            Label lb = (Label)e.Row.FindControl("Label1");
            Button btndel = (Button)e.Row.FindControl("btn_dell");
            // If the confirm returns false, the button's postback is cancelled.
            btndel.Attributes.Add("onclick", "return confirm('你确定要删除所选择的数据项吗？');");

            // The three Pap_chuti values select guding_sc, suiji_sc or DS_score from the bind
            // query. Any other value leaves Label1 unchanged.
            if (row["Pap_chuti"].ToString() == "固定试卷")
            { lb.Text = row["guding_sc"].ToString(); }
            else if (row["Pap_chuti"].ToString() == "随机试卷")
            { lb.Text = row["suiji_sc"].ToString(); }
            else if (row["Pap_chuti"].ToString() == "固定随机")
            { lb.Text = row["DS_score"].ToString(); }
            //  加颜色
            kk++;
            //为行绑定一个事件，同时把行号传过去

            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            // The colours and the row number are passed as text to the client functions l_in and
            // l_out.
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            // A click uses the same l_in call as mouseover.
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");

            // kk 2 is even and gets AlterColor; kk 3 is odd and gets NormalColor, so stripes
            // alternate from the first row.
            if (kk % 2 == 1)
            {//设置为奇数行的颜色
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            }
            else
            {//设置为偶数行的颜色
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
            }
        }
    }
    #endregion 绑定记录加颜色
    #region 增加
    /// <summary>
    /// Saves the dialog. IsEdit "1" updates the record whose id is in modify; any other value adds
    /// a new one. Both branches collect every validation message, joined by &lt;br&gt;, into one
    /// alert, and the data layer is only called when none were found.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // Restores the category name that was put into t_value_bk when the dialog was filled.
        t_value.Text = t_value_bk.Value;
        string text1;
        if (IsEdit.Value != "1")
        {
            text1 = "";
            if (h_value.Value == "0")
            {
                text1 += "请选择试卷领域!<br>";
            }
            if (Paper_no.Text == "")
            {
                text1 += "请输入试卷编号!<br>";
            }
            if (Pap_type.SelectedValue == "")
            {
                text1 += "请选择试卷类型!<br>";
            }
            if (Pap_chuti.SelectedValue == "")
            {
                text1 += "请选择出题方式!<br>";
            }
            if (Paper_name.Text == "")
            {
                text1 += "请输入试卷名称!<br>";
            }
            if (Pap_CreatTime.Text == "")
            {
                text1 += "请输入试卷创建日期!<br>";
            }
            else
            {
                DateTime taskdate6;
                // A successful TryParse here lets the later DateTime.Parse of the same text run
                // without an exception.
                if (!DateTime.TryParse(Pap_CreatTime.Text, out taskdate6))
                {
                    text1 += "输入的日期格式不正确!<br>";
                }
            }


            if (text1 == "")
            {
                model.Paper_no = Paper_no.Text;
                model.Pap_type = Pap_type.Text;
                model.Paper_name = Paper_name.Text;
                // The three topic counts are always saved as 0 from this form.
                model.Pap_Topic_easy = 0;
                model.Pap_Topic_medium = 0;
                model.Pap_Topic_difficult = 0;
                model.Pap_state = Pap_state.SelectedValue;
                model.Pap_CreatTime = DateTime.Parse(Pap_CreatTime.Text);
                model.Pap_chuti = Pap_chuti.SelectedValue;
                model.Pap_Detail = Pap_Detail.Text;
                // h_value holds the id of the chosen category; "0" was rejected above.
                model.Paper_leibie = int.Parse(h_value.Value);
                int k = 0;
                try
                {
                    // A non-zero return counts as success. On an exception k stays 0, so the
                    // failure alert follows the error alert.
                    k = BLL.Add(model);
                }
                catch (Exception ex)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (k != 0)
                {
                    // On success the dialog closes and the grid is rebound. The failure path below
                    // also closes the dialog but does not rebind.
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                    return;
                }
                else
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                    return;
                }
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + text1 + "','提示')");
                return;
            }
        }

        // Edit branch, reached only when IsEdit is "1". Its checks are the same as in the add
        // branch.
        string text;
        text = "";
        if (h_value.Value == "0")
        {
            text += "请选择试卷领域!<br>";
        }
        if (Paper_no.Text == "")
        {
            text += "请输入试卷编号!<br>";
        }
        if (Pap_type.SelectedValue == "")
        {
            text += "请选择试卷类型!<br>";
        }
        if (Pap_chuti.SelectedValue == "")
        {
            text += "请选择出题方式!<br>";
        }
        if (Paper_name.Text == "")
        {
            text += "请输入试卷名称!<br>";
        }
        if (Pap_CreatTime.Text == "")
        {
            text += "请输入试卷创建日期!<br>";
        }
        else
        {
            DateTime taskdate7;
            if (!DateTime.TryParse(Pap_CreatTime.Text, out taskdate7))
            {
                text += "输入的日期格式不正确!<br>";
            }
        }

        if (text == "")
        {
            // modify was set from the row id by btnModify_Click or the paper_modf row command.
            model.Pap_id = int.Parse(modify.Value);
            model.Paper_no = Paper_no.Text;
            model.Pap_type = Pap_type.Text;
            model.Paper_name = Paper_name.Text;
            model.Pap_Topic_easy = 0;
            model.Pap_Topic_medium = 0;
            model.Pap_Topic_difficult = 0;
            model.Pap_state = Pap_state.SelectedValue;
            model.Pap_CreatTime = DateTime.Parse(Pap_CreatTime.Text);
            model.Pap_chuti = Pap_chuti.SelectedValue;
            model.Pap_Detail = Pap_Detail.Text;
            model.Paper_leibie = int.Parse(h_value.Value);
            int k = 0;
            try
            {
                k = BLL.Update(model);
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
            }
            if (k != 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                bind();
                return;
            }
            else
            {
                // Unlike the add branch, a failed update leaves the dialog open.
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
                return;
            }
        }
        else
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + text + "','提示')");
            return;
        }


    }
    #endregion 增加
    #region 按钮取消
    /// <summary>
    /// Clearing t_value_bk stops a cancelled dialog's category name from reappearing on the next
    /// save.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        IsShow.Value = "0";
        t_value_bk.Value = "";
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }
    #endregion 按钮取消
    #region 操作事件
    /// <summary>
    /// CommandArgument carries the row's paper id for every command handled here.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "paper_type")
        {
            // Passes lb_pageid, the zero-based page index; when it comes back as the page
            // parameter, Page_Load shows the same page.
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "window.location.href='tbl_paper_make.aspx?id=" + e.CommandArgument.ToString() + "&page=" + lb_pageid.Text + "'");
        }
        else if (e.CommandName == "paper_look")
        {
            int lookId;
            // A non-numeric argument becomes 0.
            int.TryParse(e.CommandArgument.ToString(), out lookId);
            // Uses the same score subqueries as bind, limited to one paper. This query joins only
            // tbl_paper_type.
            DataTable dt = db.DataTable("select top 1 *,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id ) as guding_sc,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score   from  tbl_paper a inner join tbl_paper_type on Paptypeid=Pap_type  and Pap_id='" + lookId.ToString() + "'");
            if (dt.Rows.Count > 0)
            {
                l_bh.Text = dt.Rows[0]["Paper_no"].ToString();
                l_type.Text = dt.Rows[0]["Paptypename"].ToString();
                l_chuti.Text = dt.Rows[0]["Pap_chuti"].ToString();
                l_name.Text = dt.Rows[0]["Paper_name"].ToString();

                // Uses the same Pap_chuti-to-score mapping as GridView1_RowDataBound.
                if (dt.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                { l_score.Text = dt.Rows[0]["guding_sc"].ToString(); }
                else if (dt.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                { l_score.Text = dt.Rows[0]["suiji_sc"].ToString(); }
                else if (dt.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                { l_score.Text = dt.Rows[0]["DS_score"].ToString(); }


                l_state.Text = dt.Rows[0]["Pap_state"].ToString();
                l_time.Text = dt.Rows[0]["Pap_CreatTime"].ToString();
                l_detail.Text = dt.Rows[0]["Pap_Detail"].ToString();
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel3, "$('#div1').dialog('open');$('#div1').dialog({ title: '试卷管理-查看设置' });$('#div1').dialog({ draggable: true,resizable:true });");
            }
        }
        else if (e.CommandName == "paper_modf")
        {
            // Fills the edit dialog the way btnModify_Click does, but for the single id in the
            // command argument, with no checkbox scan.
            IsEdit.Value = "1";
            IsShow.Value = "1";
            modify.Value = e.CommandArgument.ToString();
            model = BLL.GetModel(int.Parse(e.CommandArgument.ToString()));
            Paper_no.Text = model.Paper_no;
            Pap_type.Text = model.Pap_type;
            Paper_name.Text = model.Paper_name;
            Pap_Topic_easy.Text = model.Pap_Topic_easy.ToString();
            Pap_Topic_medium.Text = model.Pap_Topic_medium.ToString();
            Pap_Topic_difficult.Text = model.Pap_Topic_difficult.ToString();
            Pap_state.SelectedValue = model.Pap_state;
            Pap_CreatTime.Text = model.Pap_CreatTime.ToString("yyyy-MM-dd HH:mm:ss");
            Pap_chuti.SelectedValue = model.Pap_chuti;
            Pap_chuti.Enabled = false;
            Pap_Detail.Text = model.Pap_Detail;
            DataTable dtpap = db.DataTable("select Lid_name from tbl_paper_leibei where Lid='" + model.Paper_leibie.ToString() + "'");
            if (dtpap.Rows.Count > 0)
            {
                t_value.Text = dtpap.Rows[0]["Lid_name"].ToString();
                t_value_bk.Value = dtpap.Rows[0]["Lid_name"].ToString();
                h_value.Value = model.Paper_leibie.ToString();
            }
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');$('#div_win').dialog({ title: '试卷管理-修改' });$('#div_win').dialog({ draggable: true,resizable:true });");
        }
        else if (e.CommandName == "paper_dell")
        {
            int k = 0;
            try
            {
                // Reached after the client confirm on btn_dell. A non-zero result counts as
                // success.
                k = BLL.Delete(int.Parse(e.CommandArgument.ToString()));
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (k != 0)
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
    #endregion 操作事件
    #region 试卷信息排序

    /// <summary>
    /// Runs only when there are records. It first strips the arrow images from all headers, then
    /// adds one to the clicked column and flips the direction. The direction starts as Descending,
    /// so the first click sorts ASC and the next one DESC.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        //设置图片路径
        string strDown = DataBase.FastPaging.ImgDown;
        string strUp = DataBase.FastPaging.ImgUp;

        if (int.Parse(recordcount.Text) > 0)
        {
            //循环去掉表头上面的图片 
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                {
                    //设置表头为HTML格式返回
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(strUp, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(strDown, "");
            }

            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {

                // Only the column whose SortExpression matches the clicked one is changed.
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {

                    // The upper-cased name goes to bindData; ViewState keeps the original case for
                    // bind's ORDER BY.
                    string col = e.SortExpression.ToUpper();

                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        //当前表头排序方向为升序
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + strDown;

                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "DESC";
                        //绑定GRIDVIEW
                        bindData(col, "DESC");

                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        //当前表头排序方向为降序         
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + strUp;

                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "ASC";
                        //绑定GRIDVIEW 
                        bindData(col, "ASC");

                    }

                }
            }
        }
    }
    /// <summary>
    /// Stores Descending on first read, so the first sort click switches to Ascending.
    /// </summary>
    public SortDirection GridViewSortDirection
    {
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
    /// Sets dv.Sort to the column, plus the direction when one is given ("COL DESC"), and then
    /// rebinds through bind.
    /// </summary>
    protected void bindData(string sortExpression, string sortDirection)
    {
        dv.Sort = sortExpression;

        if (sortDirection != string.Empty)
        {
            dv.Sort = sortExpression + " " + sortDirection;
        }

        bind();


    }
    /// <summary>
    /// Static, so one DataView is held per application domain rather than per page instance. bind
    /// replaces it on every call.
    /// </summary>
    public static DataView dv
    {
        get { return dvValue; }
        set { dvValue = value; }
    }
    private static DataView dvValue = new DataView();
    #endregion 试卷信息排序
    #region 查询按钮
    protected void btnSerch1_Click(object sender, EventArgs e)
    {
        // A new search always starts from the first page, in both the labels and the pager.
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
    }
    #endregion 查询按钮   
    #region 显示记录数
    /// <summary>
    /// pagesize and pagecount are static and are set on every bind. pageIndex and recordnum are
    /// instance fields filled by bind.
    /// </summary>
    private static int pagesize;
    private static int pagecount;
    private int pageIndex;
    private int k;
    private int recordnum;
    #endregion 显示记录数
    /// <summary>
    /// Needs exactly one checked row. It passes that row's id to CreateWordFile and shows the
    /// returned text in an alert. Messages here go through RegisterClientScriptBlock with the key
    /// "kk", not through ExeScript.
    /// </summary>
    protected void btnOut_Click(object sender, EventArgs e)
    {
        string checkBoxId = "";
        OnLineTest_quanxian.Create_WordFile cc = new OnLineTest_quanxian.Create_WordFile();
        int isChecked = 0;
        int p = 0;
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField id = (HiddenField)GridView1.Rows[i].FindControl("Pap_id");
            if (cb != null && id != null)
            {
                if (cb.Checked == true)
                {
                    checkBoxId = id.Value;
                    isChecked = 1;
                    p++;
                    // A second checked row stops the loop with an alert and a rebind, and nothing
                    // is created.
                    if (p > 1)
                    {
                        isChecked = 2;
                        this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "kk", "<script>jAlert('请不要多选','提示');</script>");
                        bind();
                        break;
                    }
                }
            }
        }

        if (isChecked == 0)
        {
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "kk", "<script>jAlert('请选择要导出的试卷编号','提示');</script>");
            return;
        }
        else if (isChecked == 1)
        {
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "kk", "<script>alert('" + cc.CreateWordFile(checkBoxId, this.Page) + "')</script>");
        }
    }
}
