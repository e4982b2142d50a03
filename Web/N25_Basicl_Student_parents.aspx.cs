/*
 * Lists parent records, joined to their students, class changes, classes and grades, in a paged
 * GridView filtered by a class drop-down, four text boxes and the current term. Page_Load fills
 * the class list and stores the current term once, then bind builds the filter, counts matching
 * rows, clamps the one-based page number kept in page_indexpage and fetches one 20-row page
 * through FastPaging. Each grid row carries a checkbox1 CheckBox and a ParId HiddenField. The
 * modify handler accepts exactly one checked row and keeps its id in modify.Value, the delete
 * handler removes every checked row, and the password handler updates the row whose id is in
 * modify.Value. Search and paging always rebind, while delete and password changes rebind only on
 * success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using SqlDBOperate;
using OnLineTest_quanxian;
using GetUser = OnLineTest_quanxian.GetUser;
using OnLineTest_BLL;
using OnLineTest_Model;
using System.Collections.Generic;
public partial class _N25_Basicl_Student_parents : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// These are static, so every request to this page in the application shares them; bind assigns
    /// both before reading them.
    /// </summary>
    static int pagesize;
    static int pagecount;
    int pageIndex;
    /// <summary>
    /// kk starts at 1 and is incremented before use, so the first data row passes 2 to the
    /// client-side l_in/l_out functions.
    /// </summary>
    int kk = 1;
    int k;
    int recordnum;    

    protected void Page_Load(object sender, EventArgs e)
    {
        SqlDBOperate.GridviewControl.ResetGridView(GridView1);
        // The handler is attached on every load, postbacks included, because event wiring done in
        // code is not kept between requests.
        this.GridView1.RowDataBound += new GridViewRowEventHandler(this.GridView1_RowDataBound);
        if (!IsPostBack)
        {
            quanxian.start_index1();
            GetUser gu = new GetUser();
            DataTable dt1 = db.DataTable(@"select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId ");
            if (dt1.Rows.Count > 0)
            {
                // The placeholder's value is a single space, and that value reaches the SQL filter
                // builder whenever no class is chosen.
                banji.Items.Add(new ListItem("请选择班级...", " "));
            }
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                // Column 1 is the grade-plus-class display name and column 0 is ClaId, which
                // becomes the item value.
                banji.Items.Add(new ListItem(dt1.Rows[i].ItemArray[1].ToString(), dt1.Rows[i].ItemArray[0].ToString()));
            }

            dt1 = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
            if (dt1.Rows.Count > 0)
            {
                // The current term id lives in ViewState so postbacks keep it; bind calls ToString
                // on it, so the else branch stores an empty string rather than leaving it null.
                ViewState["ter"] = dt1.Rows[0]["TerId"].ToString();             
            }
               else 
            {
                ViewState["ter"] = "";
            }
            bind();

        }  
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Rows are skipped when the record-count label reads 0, which is the case after bind takes
        // its empty-result path.
        if ((e.Row.RowType == DataControlRowType.DataRow) && (recordcount.Text != "0"))
        {
            DataRowView dr = (DataRowView)e.Row.DataItem;
            kk++;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ")");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ")");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ")");
        }
    }
   
    protected void bind()
    {
        pagesize = 20;
        FastPaging fp = new FastPaging();    
        string sqlstring = "";
        sqlstring = SqlDBOperate.N25_School.GetSqlString_N25_Basicl_Student_parents(banji.SelectedValue, TextBox1.Text, TextBox2.Text, TextBox3.Text, TextBox4.Text, ViewState["ter"].ToString());
        // The count query uses the same join chain as the paging query and appends the filter
        // string exactly as built.
        string adsql = "select count(ParId) as TopicID  from N25_Student_Parents left join  N25_Student_Basic on StuId=ParStuId  left join N25_Student_Change on ChaStuId=ParStuId left join N25_Basic_Class on ClaId=ChaClaId left join  N25_Basic_Grade on GraId=ClaGraId " + sqlstring;
        recordnum = int.Parse(fp.GetrecordCount(adsql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else { Panel1.Visible = true;}
        // This is a ceiling division; for example 45 rows give 45 % 20 = 5, so 2 + 1 = 3 pages,
        // while 40 rows give exactly 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;     
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        // With zero records pagecount is 0, so the "1" written above is replaced by "0" here.
        page_count.Text = Convert.ToString(pagecount);
        // The order of the two clamps matters: with 0 pages the upper clamp sets "0" and the lower
        // clamp then raises it to "1", so pageIndex ends up 0.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // page_indexpage is one-based, while pageIndex and lb_pageid are zero-based.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        if (sqlstring != "")
        {
            // The first six characters of the filter are dropped here, and Paging receives the
            // remainder as its condition.
            sqlstring = sqlstring.Substring(6);
        }
        // The select list adds GraName+ClaName as the kk column, and ParId is passed as the paging
        // key.
        string sql = FastPaging.Paging(pagesize, pageIndex, recordnum, "N25_Student_Parents left join  N25_Student_Basic on StuId=ParStuId  left join N25_Student_Change on ChaStuId=ParStuId left join N25_Basic_Class on ClaId=ChaClaId left join  N25_Basic_Grade on GraId=ClaGraId  ", "*,GraName+ClaName as kk", "ParId", true, sqlstring);
        DataSet dst = new DataSet();
        // This query runs on the connection from SqlHelper.Getconnstr(), not on the db instance
        // used for the count.
        dst = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql);
        if (recordnum == 0)
        {
            // Empty results go through the GridViewDataBind helper, and the pager is left
            // untouched.
            SqlDBOperate.GridviewControl.GridViewDataBind(GridView1, dst.Tables[0]);      
        }
        else
        {
            GridView1.DataSource = dst;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager takes the one-based page number, and Pager_PageChanged copies it back.
            PagerButtom.CurrentPageIndex = Int32.Parse(page_indexpage.Text);
        }
        
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Basicl_Student_parents_add.aspx");
    }

    protected void btnModify_Click(object sender, EventArgs e)
    {
        {
            int pd = 0;
            int ch = 0;
            // IsEdit is set before the selection is checked, and the password handler refuses to
            // run unless it reads "1".
            IsEdit.Value = "1";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                CheckBox cc = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
                HiddenField id = (HiddenField)GridView1.Rows[i].FindControl("ParId");
                if (cc != null && id != null)
                {
                    if (cc.Checked)
                    {
                        // modify.Value takes the id of each checked row in turn, so on the second
                        // checked row it already holds that later id when the multi-select alert
                        // fires.
                        modify.Value = id.Value;
                        pd = 1;
                        ch++;
                        // pd encodes the outcome: 0 means none checked, 1 means exactly one, and 2
                        // means more than one, in which case no redirect happens.
                        if (ch > 1)
                        {
                            pd = 2;
                            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                            bind();
                            break;
                        }
                    }
                }
            }
            if (pd == 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
                return;
            }
            if (pd == 1)
            {
                // The redirect runs as client script inside the UpdatePanel response, with the
                // chosen ParId in the query string.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "window.location.href='N25_Basicl_Student_parents_modify.aspx?id=" + modify.Value + "';");     
            }
        }
    }

    protected void LinkButton6_Click(object sender, EventArgs e)
    {
         string w_pet_id;
            int pd = 0;
            int ch = 0;
            List<SqlServerPara> list = new List<SqlServerPara>();
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                CheckBox cc = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
                HiddenField id = (HiddenField)GridView1.Rows[i].FindControl("ParId");               
                if (cc != null && id != null)
                {
                    if (cc.Checked)
                    {
                        w_pet_id = id.Value.ToString();
                        SqlServerPara dp = new SqlServerPara();
                        // Each checked row adds its own parameterized delete, and all of them are
                        // handed to ExecuteSql in a single list.
                        dp.sql = "delete from N25_Student_Parents where ParId=@ParId;";
                        dp.para = new SqlParameter[] { new SqlParameter("@ParId", w_pet_id) };
                        list.Add(dp);
                        pd = 1;
                        ch++;
                    }
                }
            }
            if (pd == 0)                       //没有选择项目
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号','提示')");
                return;
            }
            if (pd == 1)
            {
                bool fg = false;
                try
                {
                    // If ExecuteSql throws, fg stays false, so the system-error alert is followed
                    // by the delete-failed alert as well.
                    fg = db.ExecuteSql(list);
                }
                catch(Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }

                if (fg)
                {
                    // ch is the number of checked rows submitted, not a count returned by the
                    // database.
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "message('共有" + ch + "条记录被删除!',0)");
                    GridView1.EditIndex = -1;
                    bind();
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败','提示')");
                }
          
        }
    }

    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // The pager's one-based index is written back into the text box, and bind clamps it to the
        // valid range.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }


    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // This guard relies on btnModify_Click having set IsEdit, since that handler also supplies
        // the target id in modify.Value.
        if (IsEdit.Value != "1")
        {

            return;
        }
        string emptystr = "";
        if (newpwd.Text == "")
        {
            // Validation messages are joined with <br> so they display as a single alert.
            emptystr += "请输入新密码！！<br>";
        }
        else if (newpwd.Text != newpwd_enter.Text)
        {
            emptystr += "密码两次输入不相同！！<br>";
        }
        if (emptystr == "")
        {

            List<SqlServerPara> list = new List<SqlServerPara>();
            System.Text.StringBuilder upm = new System.Text.StringBuilder();
            // @StuPwd and @StuId fill ParPwd and ParId; the id comes from modify.Value.
            upm.Append("update  N25_Student_Parents set ParPwd=@StuPwd    where ParId=@StuId ");
            SqlServerPara sp = new SqlServerPara();
            SqlParameter[] para = {
new SqlParameter("@StuPwd",newpwd.Text),             
new SqlParameter("@StuId",modify.Value),
};
            sp.sql = upm.ToString();
            sp.para = para;
            list.Add(sp);
            bool fg = db.ExecuteSql(list);
            if (fg)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('修改成功!!','提示');$('#div_win').dialog('close');");

                bind();
            }
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + emptystr + "','提示')");
        }

    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        
        
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Basicl_Student_parents_moreadd.aspx");
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A new search starts on the first page, so stale paging from the previous filter does not
        // carry over; lb_pageid is zero-based and page_indexpage is one-based.
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
    }
}
