/*
 * Lists rows of tbl_fill in a paged, sortable GridView and edits them through a popup dialog. bind
 * is the one loading path: it counts the rows, clamps the page number held in page_indexpage,
 * builds a page query with PagingHelper using the sort column kept in view state, and rebinds the
 * grid and pager. Every add, update, delete, page change and sort ends by calling it. btnAdd_Click
 * and btnModify_Click fill the dialog and set IsEdit to "0" or "1", and LinkButton1_Click reads
 * IsEdit to choose between BLL.Add and BLL.Update, using the id btnModify_Click left in modify.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    /// 页面 _tbl_fill
    /// </summary>
    public class _tbl_fill : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        private static int pagesize;
        private static int pagecount;
        private int pageIndex;
        private int k;
        private int recordnum;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label lblList;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnModify;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected System.Web.UI.HtmlControls.HtmlGenericControl chkpanel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ctl_panel;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected Wuqi.Webdiyer.AspNetPager PagerButtom;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.HiddenField IsEdit;
        protected System.Web.UI.WebControls.HiddenField modify;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.TextBox TbFil_Blank_order;
        protected System.Web.UI.WebControls.TextBox TbFil_TrueAnswer;
        protected System.Web.UI.WebControls.TextBox TbFil_topic_id;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lb_pageid;
        protected System.Web.UI.WebControls.Label recordcount;
        protected System.Web.UI.WebControls.Label page_indexpage;
        protected System.Web.UI.WebControls.Label page_count;

        private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        private OnLineTest_Model.tbl_fill model = new OnLineTest_Model.tbl_fill();
        private OnLineTest_BLL.tbl_fill BLL = new OnLineTest_BLL.tbl_fill();
        /// <summary>
        /// kk numbers the data rows for striping and for the client handlers; a new page object is
        /// created per request, so it starts at 1 each time.
        /// </summary>
        private int kk = 1;
        /// <summary>
        /// These colors go into the l_in and l_out calls on each row and into its initial
        /// background.
        /// </summary>
        private string NormalColor = "#fff";
        private string AlterColor = "#eee";
        private string HoverColor = "#bce774";
        private string SelectColor = "#ffff99";
        /// <summary>
        /// Backing store for the static dv property, which bind replaces with a view of each page
        /// it loads.
        /// </summary>
        private static System.Data.DataView dvValue = new System.Data.DataView();

        public _tbl_fill() {
        }
        
        protected void Page_Load(object sender, global::System.EventArgs e) {
            // The reset and the RowDataBound handler run on every request, postbacks included,
            // because handlers attached in code are not kept between requests; without them, rows
            // bound after a postback would get no colors or handlers.
            DataBase.GridviewControl.ResetGridView(GridView1);
            GridView1.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(GridView1_RowDataBound);
            if (!this.IsPostBack)
            {
                // An empty sort makes bind order by TbFil_id DESC; GridView1_Sorting later stores
                // a column here, together with sort_type.
                ViewState["sort"] = "";
                bind();
            }
        }
        
        protected void bind() {
            pagesize = 20;
            DataBase.FastPaging bll = new DataBase.FastPaging();
            // strWhere is empty, so the count and the page query both cover the whole table.
            string strWhere = "";
            string sqlstr = " select count(TbFil_id) as TopicID "
                         + " from tbl_fill " + strWhere;
            recordnum = System.Int32.Parse(bll.GetrecordCount(sqlstr));
            recordcount.Text = recordnum.ToString();
            // With no rows the grid panel is hidden; pagecount then comes out 0, and the page
            // number clamps first to 0 and then to 1.
            if (recordnum == 0)
            {
                page_count.Text = "1";
                Panel1.Visible = false;
            }
            else
            {
                Panel1.Visible = true;
            }
            // Rounds up, e.g. 45 rows: 45 % 20 is 5, so pagecount is 2 + 1 = 3; with 40 rows it is
            // exactly 2.
            if ((recordnum % pagesize) == 0)
            {
                pagecount = (recordnum / pagesize);
            }
            else
            {
                pagecount = (recordnum / pagesize) + 1;
            }
            page_count.Text = System.Convert.ToString(pagecount);
            // page_indexpage holds the 1-based page number and must parse as an integer; it is
            // clamped to 1..pagecount, e.g. 5 becomes 3 when a delete leaves three pages.
            if (System.Int32.Parse(page_indexpage.Text) > pagecount)
            {
                page_indexpage.Text = pagecount.ToString();
            }
            if (System.Int32.Parse(page_indexpage.Text) < 1)
            {
                page_indexpage.Text = "1";
            }
            // pageIndex and lb_pageid are zero-based, while CreatePagingSql and the pager receive
            // the 1-based number.
            pageIndex = System.Int32.Parse(page_indexpage.Text) - 1;
            lb_pageid.Text = pageIndex.ToString();
            string pageSql;
            // sort_type is read only when sort is non-empty, and GridView1_Sorting always sets the
            // two together.
            if (ViewState["sort"].ToString() == "")
            {
                pageSql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_fill" + strWhere + "", "TbFil_id DESC");
            }
            else
            {
                pageSql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_fill" + strWhere + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
            }
            System.Data.DataSet ds = new System.Data.DataSet();
            ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), System.Data.CommandType.Text, pageSql);
            dv = new System.Data.DataView(ds.Tables[0]);
            // An empty table goes through GridViewDataBind; otherwise the rows are bound directly,
            // and the pager gets the count, size and current page.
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
                PagerButtom.CurrentPageIndex = System.Int32.Parse(page_indexpage.Text);
            }
            return;
        }
        
        protected void btnAdd_Click(object sender, global::System.EventArgs e) {
            // IsEdit "0" makes LinkButton1_Click insert; the fields are cleared so nothing from an
            // earlier edit is saved again.
            IsEdit.Value = "0";
            TbFil_Blank_order.Text = "";
            TbFil_TrueAnswer.Text = "";
            TbFil_topic_id.Text = "";
            //添加弹出层
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
        }
        
        protected void btnModify_Click(object sender, global::System.EventArgs e) {
            int flagselect = 0;
            int checkedrow = 0;
            IsEdit.Value = "1";
            // Looks in every grid row for a ticked checkbox1 together with its TbFil_id hidden
            // field; the first ticked row loads its record into the dialog fields.
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                System.Web.UI.WebControls.CheckBox cbk = (System.Web.UI.WebControls.CheckBox)GridView1.Rows[i].FindControl("checkbox1");
                System.Web.UI.WebControls.HiddenField hdn = (System.Web.UI.WebControls.HiddenField)GridView1.Rows[i].FindControl("TbFil_id");
                if (cbk != null && hdn != null && cbk.Checked)
                {
                    // modify keeps this id so the later save updates the same row.
                    modify.Value = hdn.Value;
                    model = BLL.GetModel(System.Int32.Parse(modify.Value));
                    TbFil_Blank_order.Text = model.TbFil_Blank_order;
                    TbFil_TrueAnswer.Text = model.TbFil_TrueAnswer;
                    TbFil_topic_id.Text = model.TbFil_topic_id.ToString();
                    flagselect = 1;
                    checkedrow++;
                    // A second ticked row stops the scan: flagselect becomes 2, the grid is
                    // rebound and no dialog opens, though the fields already hold the first row's
                    // values.
                    if (checkedrow > 1)
                    {
                        flagselect = 2;
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
            // flagselect 0 means nothing was ticked; only 1 opens the dialog.
            if (flagselect == 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
                return;
            }
            else
                if (flagselect == 1)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
                }
        }
        
        /// <summary>
        /// Collects the ids of all ticked rows and deletes them in one Deletemore call.
        /// </summary>
        protected void LinkButton6_Click(object sender, global::System.EventArgs e) {
            string tmp;
            int ok = 0;
            int k = 0;
            System.Collections.Generic.List<int> rowlist = new System.Collections.Generic.List<int>();
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                System.Web.UI.WebControls.CheckBox cbk = (System.Web.UI.WebControls.CheckBox)GridView1.Rows[i].FindControl("checkbox1");
                System.Web.UI.WebControls.HiddenField hdn = (System.Web.UI.WebControls.HiddenField)GridView1.Rows[i].FindControl("TbFil_id");
                if (cbk != null && hdn != null && cbk.Checked)
                {
                    tmp = hdn.Value.ToString();
                    rowlist.Add(System.Int32.Parse(tmp));
                    ok = 1;
                    // This counter of ticked rows is the number shown in the success message, not
                    // the value Deletemore returns.
                    k++;
                }
            }
            if (ok == 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
                return;
            }
            else
                if (ok == 1)
                {
                    int ret = 0;
                    try
                    {
                        // If Deletemore throws, ret stays 0, so the failure message is queued
                        // after the system-error message.
                        ret = BLL.Deletemore(rowlist);
                    }
                    catch (System.Exception)
                    {
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                    }
                    if (ret != 0)
                    {
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + k.ToString() + "条记录被删除!','提示')");
                        GridView1.EditIndex = -1;
                        bind();
                    }
                    else
                    {
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                    }
                }
        }
        
        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
            // Only data rows get handlers and colors, and none at all while the count label reads
            // 0.
            if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow) && (this.recordcount.Text != "0"))
            {
                // kk grows before use, so the first data row gets 2 and AlterColor, the second
                // gets 3 and NormalColor, and so on; each row passes its own number to l_in and
                // l_out.
                kk++;
                e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                if ((kk % 2) == 1)
                {
                    e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
                }
                else
                {
                    e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
                }
            }
        }
        
        protected void Pager_PageChanged(object sender, global::System.EventArgs e) {
            // The pager's 1-based page becomes the number that bind clamps and loads.
            page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
            bind();
        }
        
        protected void LinkButton1_Click(object sender, global::System.EventArgs e) {
            string err;
            int state;
            // Any IsEdit value other than "1" inserts; "1", set by btnModify_Click, updates the
            // row whose id is in modify.
            if (IsEdit.Value != "1")
            {
                err = "";
                int topicId;
                // The topic id must parse as a 32-bit integer; the other two fields are saved as
                // typed.
                if (!System.Int32.TryParse(TbFil_topic_id.Text, out topicId))
                    err = "题目编号必须为数字";
                if (err == "")
                {
                    model.TbFil_Blank_order = TbFil_Blank_order.Text;
                    model.TbFil_TrueAnswer = TbFil_TrueAnswer.Text;
                    model.TbFil_topic_id = topicId;
                    state = 0;
                    try
                    {
                        // If Add throws, state stays 0, so the failure message follows the
                        // system-error message.
                        state = BLL.Add(model);
                    }
                    catch (System.Exception)
                    {
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                    }
                    if (state != 0)
                    {
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                        bind();
                    }
                    else
                    {
                        // A failed insert still closes the dialog, while a failed update below
                        // leaves it open.
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                    }
                }
                else
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + err + "','提示')");
                }
            }
            else
            {
                string err1 = "";
                int topicId;
                if (!System.Int32.TryParse(TbFil_topic_id.Text, out topicId))
                    err1 = "题目编号必须为数字";
                if (err1 == "")
                    {
                        // modify must hold the id btnModify_Click stored; int.Parse throws if it
                        // is empty.
                        model.TbFil_id = System.Int32.Parse(this.modify.Value);
                        model.TbFil_Blank_order = TbFil_Blank_order.Text;
                        model.TbFil_TrueAnswer = TbFil_TrueAnswer.Text;
                        model.TbFil_topic_id = topicId;
                        int state1 = 0;
                        try
                        {
                            state1 = BLL.Update(model);
                        }
                        catch (System.Exception)
                        {
                            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                        }
                        if (state1 != 0)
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
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + err1 + "','提示')");
                    }
                }
            }
        
        protected void LinkButton2_Click(object sender, global::System.EventArgs e) {
            // Cancel closes the dialog and unticks every checkbox on the page.
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
        }
        
        protected void GridView1_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e) {
        }

        protected void GridView1_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            string sortimgUp = DataBase.FastPaging.ImgUp;
            string sortimgDown = DataBase.FastPaging.ImgDown;
            // Sorting happens only while the count label shows at least one row.
            if (int.Parse(recordcount.Text) > 0)
            {
                // First strips both arrow markers from every header, so at most one column shows
                // one afterwards, and turns on HTML encoding for BoundField columns.
                for (int i = 0; i <= ((System.Web.UI.WebControls.GridView)sender).Columns.Count - 1; i++)
                {
                    if (((System.Web.UI.WebControls.GridView)sender).Columns[i].GetType() == typeof(System.Web.UI.WebControls.BoundField))
                    {
                        ((System.Web.UI.WebControls.BoundField)((System.Web.UI.WebControls.GridView)sender).Columns[i]).HtmlEncode = true;
                    }
                    ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText = ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText.Replace(sortimgUp, "");
                    ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText = ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText.Replace(sortimgDown, "");
                }
                for (int i = 0; i <= ((System.Web.UI.WebControls.GridView)sender).Columns.Count - 1; i++)
                {
                    // Only the column whose SortExpression equals the clicked one changes.
                    if (e.SortExpression == ((System.Web.UI.WebControls.GridView)sender).Columns[i].SortExpression)
                    {
                        string sortfield = e.SortExpression.ToUpper();
                        // The stored direction flips on every click, and because it starts as
                        // Descending, the first click sorts ASC, the next DESC, and so on. The
                        // column and the new direction go into view state, where bind reads them.
                        if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
                        {
                            GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                            ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText = ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText + sortimgDown;

                            this.ViewState["sort"] = e.SortExpression.ToString();
                            this.ViewState["sort_type"] = "DESC";
                            bindData(sortfield, "DESC");

                        }
                        else
                            if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Descending)
                            {
                                GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                                ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText = ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText + sortimgUp;
                                this.ViewState["sort"] = e.SortExpression.ToString();
                                this.ViewState["sort_type"] = "ASC";
                                bindData(sortfield, "ASC");
                            }
                    }
                }
            }
        }


        /// <summary>
        /// Kept in view state so the direction survives postbacks; a missing value is stored as
        /// Descending on first read.
        /// </summary>
        public System.Web.UI.WebControls.SortDirection GridViewSortDirection {
            get {
                if (ViewState["sortDirection"] == null)
                {
                    ViewState["sortDirection"] = System.Web.UI.WebControls.SortDirection.Descending;
                }
                return (System.Web.UI.WebControls.SortDirection)ViewState["sortDirection"];
            }
            set {
                ViewState["sortDirection"] = value;
            }
        }
        
        /// <summary>
        /// Sets the sort string on the current view, e.g. "TBFIL_ID ASC", then reloads through
        /// bind, which assigns dv a view of the newly queried page.
        /// </summary>
        protected void bindData(string sortExpression, string sortDirection) {
            dv.Sort = sortExpression;
            if (sortDirection != string.Empty)
            {
                dv.Sort = sortExpression + " " + sortDirection;
            }
            bind();
        }
        
        /// <summary>
        /// Static property over dvValue; bind assigns it, and bindData sets its Sort.
        /// </summary>
        public static System.Data.DataView dv {
            get {
                return _tbl_fill.dvValue;
            }
            set {
                _tbl_fill.dvValue = value;
            }
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}

#pragma warning restore 1591
