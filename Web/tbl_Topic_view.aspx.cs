/*
 * Shows topics from tbl_Topic, joined with their type and knowledge rows, as a paged DataList
 * filtered by the search controls. On first load it passes the dropdowns and TreeView1 to quanxian
 * methods and then calls bind. bind builds a WHERE clause with quanxian.GetSql_tbl_Topic_view,
 * counts the matches, clamps the page and binds one page of results. As each item binds,
 * DataList1_ItemDataBound shows either the topic's stored answer or its options from Sub_Choice
 * along with the ones flagged correct. The search button resets paging to page 1 before rebinding.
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
using DataBase;
using Wuqi.Webdiyer;
using System.Web.SessionState;

using OnLineTest_Model;
using OnLineTest_BLL;
using OnLineTest_quanxian;

public partial class _tbl_Topic_view : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

    //定义分页时的显示条数
    private static int pagesize;

    //定义分页的页数
    private static int pagecount;

    //设定分页会用到的查询起始数
    private int pageIndex;

    private OnLineTest_Model.tbl_Topic model = new OnLineTest_Model.tbl_Topic();
    private OnLineTest_BLL.tbl_Topic BLL = new OnLineTest_BLL.tbl_Topic();
    quanxian ff = new quanxian();
    //序号初值
    int k;
    int recordnum;

    //行处理
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            l2.Text = outstr.tt.ToString();
            this.ViewState["sort"] = ""; 
            ff.dlist_timuType(Topic_type);
            ff.dlist_zhangjie(Top_Cha_id);
            // All tb_Knowledge rows are read and handed, together with TreeView1, to
            // CreateTree_Knowledge.
            DataTable dt = db.DataTable("select * from tb_Knowledge");
            ff.CreateTree_Knowledge(0, null, dt, TreeView1, this.Page);
            bind();
        }
    }

    //绑定列表函数
    protected void bind()
    {
        pagesize = 20;//分页大小

        //获取记录总数
        FastPaging helper = new FastPaging();
        //定义sql的查询赋值start
        string searchstr = "";
        // The filter comes from h_value, the type, difficulty and state dropdowns, and TextBox2.
        // The same string is appended to both the count query and the list query.
        searchstr = quanxian.GetSql_tbl_Topic_view(h_value.Value, Topic_type.SelectedValue, Top_Diffculty.SelectedValue, TextBox2.Text, timu_state.SelectedValue);
        string countsql = "select count(Top_id) as TopicID  from tbl_Topic " + searchstr;
        //定义sql的查询赋值after
        recordnum = int.Parse(helper.GetrecordCount(countsql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;//隐藏datalist
        }
        else
        {
            Panel1.Visible = true;
        }

        //重新计算pagecount
        if (recordnum % pagesize == 0) pagecount = recordnum / pagesize;
        else pagecount = recordnum / pagesize + 1;

        //页码变化
        page_count.Text = Convert.ToString(pagecount);
        // Clamp the stored page into 1..pagecount. Example: 41 rows give pagecount 41 / 20 + 1 =
        // 3, so a stored page 7 becomes 3 with pageIndex 2; 0 rows give pagecount 0 and page 1.
        if (int.Parse(page_indexpage.Text) > pagecount)
            page_indexpage.Text = pagecount.ToString();
        if (int.Parse(page_indexpage.Text) < 1)
            page_indexpage.Text = "1";
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        this.lb_pageid.Text = pageIndex.ToString();

        //显示的列表
        string sql = "";
        // Within this class sort is only ever set to the empty string, so the list is ordered by
        // Top_id DESC.
        if (this.ViewState["sort"].ToString() == "")
        {
            // The list joins tbl_Topic_type on TypId = Topic_type and tb_Knowledge on KId =
            // Top_Cha_id, so a topic with no matching row in either table is not listed.
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_Topic inner join tbl_Topic_type on TypId=Topic_type "
               + " inner join tb_Knowledge on KId=Top_Cha_id" + searchstr + "", "Top_id DESC");
        }
        else
        {
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_Topic inner join tbl_Topic_type on TypId=Topic_type"
                + " inner join tb_Knowledge on KId=Top_Cha_id" + searchstr + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql);
        // With no matches the list is hidden and the pager is left as it was.
        if(recordnum==0){DataList1.Visible=false;return;}
        DataList1.Visible = true;
        DataList1.DataSource = ds;
        DataList1.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }

    //分页函数
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // The pager's one-based page goes into page_indexpage, where bind reads it and clamps it.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    /// <summary>
    /// 数字转字母
    /// </summary>
    /// <param name="k"></param>
    /// <returns></returns>
    protected string ssto(int k)
    {
        // Maps 1 to 18 onto the letters A to R, so 3 gives C; any other value gives an empty
        // string.
        string kk = "";
        switch (k)
        {
            case 1:
                kk = "A";
                break;
            case 2:
                kk = "B";
                break;
            case 3:
                kk = "C";
                break;
            case 4:
                kk = "D";
                break;
            case 5:
                kk = "E";
                break;
            case 6:
                kk = "F";
                break;
            case 7:
                kk = "G";
                break;
            case 8:
                kk = "H";
                break;
            case 9:
                kk = "I";
                break;
            case 10:
                kk = "J";
                break;
            case 11:
                kk = "K";
                break;
            case 12:
                kk = "L";
                break;
            case 13:
                kk = "M";
                break;
            case 14:
                kk = "N";
                break;
            case 15:
                kk = "O";
                break;
            case 16:
                kk = "P";
                break;
            case 17:
                kk = "Q";
                break;
            case 18:
                kk = "R";
                break;
        }
        return kk;
    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Header, footer and separator items are skipped; only items and alternating items carry a
        // DataRowView.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView rowv = (DataRowView)e.Item.DataItem;

            Label Label1 = (Label)e.Item.FindControl("Label1");//名称控件

             // Top_Theme is HTML-decoded, passed through ParseTags and set as the label text.
             Label1.Text =quanxian.ParseTags(Server.HtmlDecode(rowv["Top_Theme"].ToString()));

            // A non-empty Top_answer is shown as it is and the options literal is hidden;
            // otherwise the options are read from Sub_Choice.
            if (rowv["Top_answer"].ToString() != "")
            {
                Literal Literal1 = (Literal)e.Item.FindControl("Literal1");//内容控件 
                Label Label3 = (Label)e.Item.FindControl("Label3");
                Literal1.Visible = false;
                Label3.Text = rowv["Top_answer"].ToString();
            }
            else
            {
                //显示选项                
                DataTable dt = db.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + Convert.ToInt32(rowv["Top_id"]).ToString() + "';");
                // One query runs per listed topic, keyed by Top_id. When there are no option rows,
                // Literal1 and Label3 keep their markup values.
                if (dt.Rows.Count > 0)
                {
                    Literal Literal1 = (Literal)e.Item.FindControl("Literal1");
                    Label Label3 = (Label)e.Item.FindControl("Label3");
                    string zt = "";
                    Literal1.Text = " <hr  size=\"1\" style=\"border: darkgray 1px dotted; width: 98%\" /><table borde='0' cellpadding='2' cellspacing='0' >";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each option becomes a table row holding its number followed by its
                        // HTML-decoded content.
                        Literal1.Text += "<tr><td>" + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + Server.HtmlDecode(dt.Rows[i]["SubCho_Answer_Content"].ToString()) + "</td></tr>";

                        // Options flagged "1" are collected with a trailing comma, so options
                        // numbered A and C give "A,C," and the cut below turns that into "A,C".
                        // When no option is flagged, Label3 is left unchanged.
                        if (dt.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                        { zt+=dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + ","; }
                    }
                    if (zt.Length > 0)
                        Label3.Text = zt.Substring(0, zt.Length - 1);
                    Literal1.Text += "</table>";
                }
            }
        }
    }

    //重绑按钮
    protected void btn_serch_Click(object sender, EventArgs e)
    {
        // A new search always starts at page 1, so lb_pageid, page_indexpage and the pager are all
        // reset together before rebinding.
        lb_pageid.Text = "0";//
        page_indexpage.Text = "1";//将当前页码设置为1，
        PagerButtom.CurrentPageIndex = 1;//同上
        bind();
    }

}
