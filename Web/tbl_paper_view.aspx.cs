/*
 * Lists the topics linked to one paper, twenty per page, with their answers, and lets a link be
 * removed from the paper. The tid query value is required. bind gets its WHERE text from
 * GetSql_tbl_paper_view(tid) and appends it to both the count query and the page query; the page
 * query joins each topic with its type, its tb_Knowledge row and its paper link.
 * DataList1_ItemDataBound fills each item with the decoded theme and with either the stored answer
 * or the choice list and its correct options.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using DataBase;
using System.Security.Cryptography;

public partial class _tbl_paper_view : System.Web.UI.Page
{
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_Model.tbl_Topic model = new OnLineTest_Model.tbl_Topic();
    OnLineTest_BLL.tbl_Topic BLL = new OnLineTest_BLL.tbl_Topic();
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    private static int pagesize;
    private static int pagecount;
    private int pageIndex;
    int k;
    int recordnum;
    protected void Page_Load(object sender, EventArgs e)
    {
if (!IsPostBack)
{
    l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
        
       
  
   ViewState["sort"] = "";
        // Without tid the response ends here, so bind, which reads tid, never runs on a request
        // that lacks it.
        if (Request["tid"] == null)
        {
            Response.End();
        }
        
       
        bind();
      
    }
    }
    protected void bind()
    {        
        pagesize = 20;
        DataBase.FastPaging fastPage = new DataBase.FastPaging();
        string strWhere = "";
       
        strWhere = OnLineTest_quanxian.quanxian.GetSql_tbl_paper_view(Request["tid"].ToString());
     
        string sql = "select count(Top_id) as TopicID  from tbl_Topic inner join tbl_paper_ChooseTopic on Gtopid=Top_id " + strWhere;
        recordnum = int.Parse(fastPage.GetrecordCount(sql));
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
        // With 21 rows and pagesize 20, pagecount is 21 / 20 + 1 = 2; with exactly 20 rows it is
        // 1.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);
        ///---------------------分页代码-------------------->
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // pageIndex is zero-based; the text box and the page number passed to CreatePagingSql are
        // one-based.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        string sqlSql;
        if (ViewState["sort"].ToString() == "")
        {
            sqlSql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_Topic inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_paper_ChooseTopic on Gtopid=Top_id" + strWhere + "", "Top_id DESC");
        }
        else
        {
            sqlSql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_Topic inner join tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_paper_ChooseTopic on Gtopid=Top_id" + strWhere + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }
       
        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlSql);
        // With no rows the list is hidden and the method returns before the pager is touched.
        if (recordnum == 0)
        {
            DataList1.Visible = false;
            return;
        }
        else
        {
            DataList1.Visible = true;
        }
        DataList1.DataSource = ds;
        DataList1.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    /// <summary>
    /// Returns one letter for 1 through 18 (3 gives C) and an empty string for any other value.
    /// </summary>
    protected string ssto(int k)
    {
        string strValue = "";

        if (k == 1)
        {
            strValue = "A";
        }
        if (k == 2)
        {
            strValue = "B";
        }
        if (k == 3)
        {
            strValue = "C";
        }
        if (k == 4)
        {
            strValue = "D";
        }
        if (k == 5)
        {
            strValue = "E";
        }
        if (k == 6)
        {
            strValue = "F";
        }
        if (k == 7)
        {
            strValue = "G";
        }
        if (k == 8)
        {
            strValue = "H";
        }
        if (k == 9)
        {
            strValue = "I";
        }
        if (k == 10)
        {
            strValue = "J";
        }
        if (k == 11)
        {
            strValue = "K";
        }
        if (k == 12)
        {
            strValue = "L";
        }
        if (k == 13)
        {
            strValue = "N";
        }
        if (k == 14)
        {
            strValue = "M";
        }
        if (k == 15)
        {
            strValue = "O";
        }
        if (k == 16)
        {
            strValue = "P";
        }
        if (k == 17)
        {
            strValue = "Q";
        }
        if (k == 18)
        {
            strValue = "R";
        }
        return strValue;

    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            System.Data.DataRowView drv = (System.Data.DataRowView)e.Item.DataItem;
            Label Label1 = (Label)e.Item.FindControl("Label1");
            // The stored theme is HTML-decoded before ParseTags processes it.
            Label1.Text = OnLineTest_quanxian.quanxian.ParseTags(Server.HtmlDecode(drv["Top_Theme"].ToString()));
            // A non-empty Top_answer is shown as it is, and the choice literal is hidden;
            // otherwise the answer is built from the topic's choices.
            if (drv["Top_answer"].ToString() != "")
            {
                Literal Label2 = (Literal)e.Item.FindControl("Literal1");
                Label Label3 = (Label)e.Item.FindControl("Label3");
                Label2.Visible = false;
                Label3.Text = drv["Top_answer"].ToString();
            }
            else
            {
                // Loads this topic's choices from Sub_Choice. When it has none, both controls keep
                // what the markup gives them.
                DataTable dt = db.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + drv["Top_id"].ToString().Replace("'", "''") + "';");
                if (dt.Rows.Count > 0)
                {
                    Literal Label2 = (Literal)e.Item.FindControl("Literal1");
                    Label Label3 = (Label)e.Item.FindControl("Label3");
                    string str = "";
                    Label2.Text = " <hr  size=\"1\" style=\"border: darkgray 1px dotted; width: 98%\" /><table borde='0' cellpadding='2' cellspacing='0' >";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Label2.Text += "<tr><td>" + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + Server.HtmlDecode(dt.Rows[i]["SubCho_Answer_Content"].ToString()) + "</td></tr>";
                        // Options flagged 1 are collected with a trailing comma: options numbered
                        // 1 and 3 give "1,3,", which the Substring below trims to "1,3".
                        if (dt.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                        {
                            str = str + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                        }
                    }
                    Label3.Text = str.Length > 0 ? str.Substring(0, str.Length - 1) : "";
                    Label2.Text = Label2.Text + "</table>";
                }
            }
        }

    }
    protected void btn_serch_Click(object sender, EventArgs e)
    {
        // A new search always starts on the first page: the zero-based label, the text box and the
        // pager are reset before rebinding.
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Goes to tbl_paper_make.aspx for the pid query value and carries the list's page number
        // along.
        Response.Redirect("tbl_paper_make.aspx?id=" + Request["pid"].ToString() + "&page=" + Request["page"].ToString());
    }
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        string sql = "";
        if (e.CommandName == "delete")
        {
            // Only the link row in tbl_paper_ChooseTopic with this Gid is deleted, and the topic
            // in tbl_Topic remains. The list is rebound whether or not ExecuteSql reports success.
            sql = "delete from tbl_paper_ChooseTopic where Gid='" + e.CommandArgument.ToString().Replace("'", "''") + "';";
            if (db.ExecuteSql(sql))
            {
                bind();
            }
            else
            {
                bind();
            }
        }
    }
}
