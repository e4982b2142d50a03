/*
 * Shows one test's details and a paged list of teacher records for the test given by the "id"
 * query value. On first load, Page_Load reads that test's name, category name and begin/end times
 * into ViewState, then calls bind. bind counts the matching rows, works out the page count, clamps
 * the page number held in page_indexpage, and binds one page to DataList1 and the pager. A pager
 * change writes the new page into that label and calls bind again. Button1 hands a myPreview1
 * script call to ExeScript together with UpdatePanel1.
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

public class Exam_tbl_test_Card_list : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Used only in Page_Load; bind queries through SqlHelper with its own connection string.
    /// </summary>
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");//连接数据库

    protected ScriptManager ScriptManager1;
    protected UpdatePanel UpdatePanel1;
    protected Button Button1;
    protected DataList DataList1;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected Panel Panel1;
    protected HtmlForm form1;
    protected Label lb_pageid;
    protected Label recordcount;
    protected Label page_indexpage;
    protected Label page_count;
    protected Label l2;

    /// <summary>
    /// Static, so one value is shared by every instance of this page; bind sets it to 20 on each
    /// call.
    /// </summary>
    static int pagesize;//每页显示条数
    static int pagecount;//总页数
    int pageIndex;//当前页码
    int k = 0;
    int recordnum = 0;
    int kk = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            this.l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            if (Request["id"] != null)
            {
                // Only the first matching row is read; if there is none, the ViewState keys stay
                // unset.
                DataTable dt = db.DataTable("select top 1 * from  tbl_test left join tbl_paper_leibei on Lid=Tst_type  where Tst_Id='" + Request["id"].ToString().Replace("'", "''") + "'");
                if (dt.Rows.Count > 0)
                {
                    this.ViewState["Tst_name"] = dt.Rows[0]["Tst_name"].ToString();
                    this.ViewState["kemu"] = dt.Rows[0]["Lid_name"].ToString();
                    // DateTime.Parse throws if the stored time text is empty or not a date.
                    this.ViewState["Tst_timebegin"] = DateTime.Parse(dt.Rows[0]["Tst_timebegin"].ToString()).ToString("yyyy-MM-dd HH:mm");
                    this.ViewState["Tst_timeend"] = DateTime.Parse(dt.Rows[0]["Tst_timeend"].ToString()).ToString("yyyy-MM-dd HH:mm");
                }
            }
            else
            {
                // Ending here keeps bind from running, since bind reads Request["id"] without a
                // null check.
                Response.End();
            }
            //筛选和筛序
            this.ViewState["sort"] = "";
            // bind reads ViewState["sort"], so it must be set first; empty means ordering by TeaId
            // DESC.
            bind();
        }

    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void bind()
    {

        pagesize = 20;
        DataBase.FastPaging p = new DataBase.FastPaging();
        string sql = "";
        sql =OnLineTest_quanxian.quanxian.GetSql_tbl_test_Card_list(Request["id"].ToString());
        string count_sql = "select count(TeaId) as TopicID from  N25_Teachar_Basic  " + sql;
        // The count query uses the same SQL fragment as the page query, so the total matches the
        // listed rows.
        recordnum = int.Parse(p.GetrecordCount(count_sql));//获得总记录数
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }
        //页数
        if (recordnum % pagesize == 0)
        {
            // Rounds up: 45 records at 20 per page gives 45/20+1 = 3 pages, while 40 gives exactly
            // 2.
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = Convert.ToString(pagecount);
        // Clamping runs high then low; with zero records the page becomes 0, then 1.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }

        // Kept zero-based here and in lb_pageid; the paging helper receives the one-based value
        // pageIndex+1.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        //生成记录集，动态创建SQL语句
        string _Sql="";
        if (ViewState["sort"].ToString() == "")
        {
            _Sql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex+1, "select * from  N25_Teachar_Basic left join N25_User_Dep on Dep_id=TeaDepId left join N25_User_GangWei on GwID=Tea_GangWeiid  "+sql+"", "TeaId DESC");
        }
        else
        {
            // When sort is non-empty, ViewState["sort_type"] must also hold a value, or ToString
            // throws.
            _Sql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex+1, "select * from  N25_Teachar_Basic left join N25_User_Dep on Dep_id=TeaDepId left join N25_User_GangWei on GwID=Tea_GangWeiid  "+sql+"", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, _Sql);
        if (recordnum == 0)
        {
            // With no records the list is not rebound and the pager settings are left as they
            // were.
            return;
        }
        

        DataList1.DataSource = ds;
        DataList1.DataBind();
        //把数据赋值给分页控件
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }


   

    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // The label takes the pager's page, and bind then clamps it to the valid range.
        this.page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }

    
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Seeding from a new Guid's hash gives each call its own seed, even for calls in the same
        // clock tick.
        Random random = new Random(Guid.NewGuid().GetHashCode());
        Label lb;
        if (e.Item.ItemType == ListItemType.Item
             || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            kk++;
            lb = (Label)e.Item.FindControl("Label1");
            // Next(0, 9999) yields 0 to 9998; the item template must contain a Label1 control.
            lb.Text = DateTime.Now.ToString("yyyyMMddHHmm:") + random.Next(0, 9999);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "myPreview1();");
    }
}
