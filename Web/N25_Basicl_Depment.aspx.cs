/*
 * Lists department rows from N25_Basic_Department in a paged grid and lets the user add, rename or
 * delete them through a client-side dialog. Every path that changes the data or the page ends by
 * calling bind. bind recounts the rows, clamps the requested page number held in page_indexpage,
 * builds the paged query, and rebinds GridView1 and the pager. The add and modify buttons only
 * prepare the dialog and set the IsEdit and modify hidden fields. LinkButton1_Click later reads
 * those fields to choose between insert and update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Wuqi.Webdiyer;
using SqlDBOperate;
using System.Collections.Generic;


    public partial class _N25_Basicl_Depment : System.Web.UI.Page
    {
        /// <summary>
        /// Static, so one value is shared by every request to this page; bind assigns 20 before
        /// each use.
        /// </summary>
        private static int pagesize;
        /// <summary>
        /// Also static; recomputed by bind from recordnum on every call.
        /// </summary>
        private static int pagecount;
        /// <summary>
        /// Zero-based page index handed to the paging query; page_indexpage holds the one-based
        /// number.
        /// </summary>
        private int pageIndex;
        private int k;
        private int recordnum;
        SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, before the postback check.
            SqlDBOperate.GridviewControl.ResetGridView(GridView1);
            // Each request creates a new page instance, so this handler must be attached again on
            // every load for row scripts to be added.
            GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
            // Permission start-up and the first bind run only on the initial request; after that,
            // event handlers call bind themselves.
            if (!IsPostBack)
            {
                OnLineTest_quanxian.quanxian.start_index1();
                OnLineTest_quanxian.GetUser af = new OnLineTest_quanxian.GetUser();
                bind();
            }
        }

        /// <summary>
        /// Starts at 1 and is incremented before use, so the first data row passes 2 to the client
        /// functions l_in and l_out. It is reset on every request because it is an instance field.
        /// </summary>
        private int kk = 1;
        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are skipped. bind sets recordcount before binding, so
            // an empty table gets no row scripts.
            if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
            {
                kk++;
                e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ")");
                e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ")");
                e.Row.Attributes.Add("onclick", "l_in(this," + kk + ")");
            }
        }

        protected void bind()
        {
            pagesize = 20;
            SqlDBOperate.FastPaging fpag = new SqlDBOperate.FastPaging();
            string wheretj = "";
            // wheretj is used verbatim here, but it loses its first six characters before the
            // paging call. Any filter put into it must therefore begin with "where " for both
            // queries to match.
            string CountSql = "select count(DepId) as TopicID  from N25_Basic_Department " + wheretj;
            recordnum = Int32.Parse(fpag.GetrecordCount(CountSql));

            recordcount.Text = recordnum.ToString();
            // With no records, Panel1 is hidden. page_count is then overwritten below with 0,
            // because 0 / 20 leaves no remainder.
            if (recordnum == 0)
            {
                page_count.Text = "1";
                Panel1.Visible = false;
            }
            else
            {

                Panel1.Visible = true;
            }
            // Ceiling division: 45 records gives 45 / 20 = 2 with remainder 5, so 3 pages; 40
            // records gives exactly 2.
            if (recordnum % pagesize == 0)
            {
                pagecount = recordnum / pagesize;
            }
            else
            {
                pagecount = recordnum / pagesize + 1;
            }
            page_count.Text = Convert.ToString(pagecount);

            // Clamps the requested page into 1..pagecount, upper bound first. With zero records
            // both checks fire: the value drops to 0, then rises to 1.
            if (Int32.Parse(page_indexpage.Text) > pagecount)
            {
                page_indexpage.Text = pagecount.ToString();
            }
            if (Int32.Parse(page_indexpage.Text) < 1)
            {
                page_indexpage.Text = "1";
            }
            // One-based page 3 becomes index 2; the index is also shown in lb_pageid.
            pageIndex = Int32.Parse(page_indexpage.Text) - 1;
            lb_pageid.Text = pageIndex.ToString();

            if (wheretj != "")
            {
                wheretj = wheretj.Substring(6);
            }
            // Builds the query for one page from the size, the zero-based index, the total count,
            // the table, the column list "*", the key column DepId and the stripped filter.
            string sqlstr = SqlDBOperate.FastPaging.Paging(pagesize, pageIndex, recordnum, "N25_Basic_Department", "*", "DepId", true, wheretj);

            DataSet ds = new DataSet();
            ds = SqlDBOperate.SqlHelper.ExecuteDataset(SqlDBOperate.SqlHelper.Getconnstr(), CommandType.Text, sqlstr);
            // An empty table is bound through GridViewDataBind, and the method returns before the
            // pager is updated.
            if (recordnum == 0)
            {
                GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
                return;
            }
            // A GridView given a DataSet without a DataMember displays its first table.
            GridView1.DataSource = ds;
            GridView1.DataBind();

            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager receives the same one-based number that Pager_PageChanged later copies
            // back into page_indexpage.
            PagerButtom.CurrentPageIndex = Int32.Parse(page_indexpage.Text);
        }

        /// <summary>
        /// IsEdit "0" makes LinkButton1_Click insert. The cleared text box gives the dialog an
        /// empty name, and the script opens the dialog through UpdatePanel2.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            grade_text.Text = "";
            IsEdit.Value = "0";
            FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');");

        }

        /// <summary>
        /// Scans the rows of the current page only. flag stays 0 if nothing is checked, 1 for
        /// exactly one checked row, and 2 once a second checked row is found.
        /// </summary>
        protected void btnModify_Click(object sender, EventArgs e)
        {
            int flag = 0;
            int count = 0;

            IsEdit.Value = "1";

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                CheckBox ch = ((CheckBox)GridView1.Rows[i].FindControl("checkbox1"));
                HiddenField id = (HiddenField)GridView1.Rows[i].FindControl("DepId");

                if (ch != null && id != null && ch.Checked == true)
                {
                    modify.Value = id.Value;
                    // Cell 1 is copied as the department name shown in the dialog; changing the
                    // grid's column order changes what is copied.
                    grade_text.Text = GridView1.Rows[i].Cells[1].Text;
                    flag = 1;
                    count = count + 1;

                    // On the second checked row, modify already holds that row's id. The method
                    // alerts, rebinds and stops, and neither branch below runs because flag is 2.
                    if (count > 1)
                    {
                        flag = 2;
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }

            }
            if (flag == 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
            }
            if (flag == 1)
            {
                // Opens the dialog and unchecks every checkbox on the client.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');  $(':checkbox').attr('checked', '');");
            }


        }

        /// <summary>
        /// Builds one DELETE per checked row on the current page, doubling any single quote in the
        /// id. All statements go to ExecuteSql in a single call, and count is reported on success.
        /// </summary>
        protected void LinkButton6_Click(object sender, EventArgs e)
        {
            int flag = 0;
            int count = 0;
            String str;
            List<string> l = new List<string>();

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                CheckBox ch = ((CheckBox)GridView1.Rows[i].FindControl("checkbox1"));
                HiddenField id = (HiddenField)GridView1.Rows[i].FindControl("DepId");

                if (ch != null && id != null && ch.Checked == true)
                {
                    str = id.Value.ToString();
                    l.Add("delete from N25_Basic_Department where DepId='" + str.Replace("'", "''")  + "'");
                    flag = 1;
                    count = count + 1;
                }
            }
            if (flag == 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号','提示')");
            }
            if (flag == 1)
            {
                bool count1 = false;

                // If ExecuteSql throws, count1 stays false, so both the system-error alert and the
                // failure alert below are registered.
                try
                {
                    count1 = db.ExecuteSql(l);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }

                if (count1 == true)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "message('共有" + count + "条记录被删除!',0)");
                    // Leaves any row edit mode before the grid is rebound.
                    GridView1.EditIndex = -1;
                    bind();
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败','提示')");
                }
            }
        }

        /// <summary>
        /// bind reads and clamps the new page number, so an out-of-range value from the pager is
        /// corrected there.
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
            bind();
        }

        /// <summary>
        /// IsEdit "1" updates the row whose DepId is in modify; any other value inserts. Both
        /// branches reject an empty name, refuse a name another row already uses, and stamp DepDate
        /// with the server's short date string.
        /// </summary>
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            if (IsEdit.Value != "1")
            {
                //添加功能
                string info = "";
                if (grade_text.Text == "")
                {
                    info += "请输入部门信息！！<br>";
                }
                if (info == "")
                {
                    DataTable dt;
                    int count;
                    dt = db.DataTable("select count(*) from N25_Basic_Department  where DepName='" + utils.CheckStr(grade_text.Text) + "'");
                    // The count is read from the first column of the first row.
                    count = int.Parse(dt.Rows[0].ItemArray[0].ToString());
                    if (count != 0)
                    {
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('部门信息已存在，请不要重复添加!!!','提示')");
                        return;
                    }
                    List<SqlServerPara> lstSql1 = new List<SqlServerPara>();
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append("insert into N25_Basic_Department(DepName,DepDate) values(");
                    strSql1.Append("@DepName,@DepDate)");
                    SqlServerPara spa1 = new SqlServerPara();
                    SqlParameter[] parameters1 = {
                                                  new SqlParameter("@DepName", this.grade_text.Text),
                                                  new SqlParameter("@DepDate", DateTime.Now.ToShortDateString()),
                                             };
                    spa1.sql = strSql1.ToString();
                    spa1.para = parameters1;
                    lstSql1.Add(spa1);
                    // If ExecuteSql returns false, nothing is shown and the dialog stays open.
                    bool f1 = db.ExecuteSql(lstSql1);

                    if (f1 == true)
                    {
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                        bind();
                    }
                }
                else
                {
                    // info contains a <br> tag, so the message is split into lines in the alert.
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + info + "','提示')");
                }

            }
            else
            {
                string info = "";
                if (grade_text.Text == "")
                {
                    info += "请输入部门信息！！<br>";
                }
                if (info == "")
                {
                    DataTable dt;
                    int count;
                    // The DepId condition excludes the row being edited. Saving department 5 under
                    // its own current name therefore finds 0 matches and is allowed.
                    dt = db.DataTable("select count(*) from N25_Basic_Department  where DepName='" + utils.CheckStr(grade_text.Text) + "' and DepId!='" + this.modify.Value.Replace("'", "''") + "'");
                    count = int.Parse(dt.Rows[0].ItemArray[0].ToString());
                    if (count != 0)
                    {
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('部门信息已存在，请不要重复添加!!!','提示')");
                        return;
                    }
                    
                    List<SqlServerPara> lstSql2 = new List<SqlServerPara>();
                    StringBuilder strSql2 = new StringBuilder();
                    strSql2.Append("update  N25_Basic_Department set DepName=@DepName,DepDate=@DepDate   where DepId=@DepId ");
                    SqlServerPara spa2 = new SqlServerPara();
                    SqlParameter[] parameters2 = {
                                              new SqlParameter("@DepName", this.grade_text.Text),
                                              new SqlParameter("@DepDate", DateTime.Now.ToShortDateString()),
                                              new SqlParameter("@DepId", this.modify.Value)
                                          };
                    spa2.sql = strSql2.ToString();
                    spa2.para = parameters2;
                    lstSql2.Add(spa2);
                    bool f2 = db.ExecuteSql(lstSql2);
                    if (f2 == true)
                    {
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('修改成功!!','提示');$('#div_win').dialog('close');");
                        bind();
                    }
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + info + "','提示')");
                }

            }
        }


        protected void LinkButton2_Click(object sender, EventArgs e)
        {

        }

    }
