using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
using OnLineTest_quanxian;
using OnLineTest_BLL;
using OnLineTest_Model;

public partial class N25_PinFen_2 : System.Web.UI.Page
{

    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
    SqlDBOperate.N25_School ffx = new SqlDBOperate.N25_School();
    int k;
    /// <summary>
    /// pagesize and pagecount are static, so every request to this page shares them.
    /// </summary>
    static int pagesize;
    static int pagecount;
    int pageIndex;
    int recordnum;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SqlDBOperate.N25_School.start("5");
            ffx.dlist_xueqi(xueqi);
            ffx.dlist_gread(nianji);
            ffx.dlist_class(banji);
            // The term list starts at the current term.
            xueqi.SelectedValue = ffx.GetTerId();
            ffx.dlist_title(title);


            // Both range bounds default to today, so the first listing shows only today's records.
            tim1.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            tim2.Text = System.DateTime.Now.ToString("yyyy-MM-dd");

            bind();
        }
    }

   
    // 绑定数据
    //   
    public void bind()
    {
        pagesize = 20;
        SqlDBOperate.FastPaging fp = new SqlDBOperate.FastPaging();

        string where = "";
        where = SqlDBOperate.N25_School.GetSqlString_N25_PinFen_2(xueqi.SelectedValue, nianji.SelectedValue, banji.SelectedValue, tim1.Text, tim2.Text, title.SelectedValue);

        // group by RecStuId yields one row per student. recordnum is therefore the number of rows,
        // not the count value. For example, 3 students with 10 records each give 3 rows and
        // recordnum 3.
        string SQLsca = "select   count( *) as TopicID  from N25_Student_Rec left join N25_Student_Change on ChaStuId=RecStuId left join N25_Basic_Term on TerId=RecTerId left join N25_Basic_Year on YeaId=TerYeaId left join N25_Basic_Class on ClaId=ChaClaId left join N25_Basic_Grade on  GraId=ClaGraId   " + where + " group by RecStuId ";
        DataTable dt2 = db.DataTable(SQLsca);
        if (dt2.Rows.Count == 0)
        {
            recordnum = 0;
        }
        else
        {
            recordnum = dt2.Rows.Count;

        }

        if (recordnum == 0)
        {
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }

       
        string SQLStr = "";
        // Rows are ordered by ct DESC, so students with the most records come first. The page is
        // taken from the pager's current index.
        SQLStr =SqlDBOperate.PagingHelper.CreatePagingSql(recordnum, pagesize, PagerButtom.CurrentPageIndex, "select count(*) as ct,RecStuId,(select StuName from  N25_Student_Basic where StuId=RecStuId)as stuname,YeaName+TerName as xueqi,GraName+ClaName as kk from N25_Student_Rec left join N25_Student_Change on ChaStuId=RecStuId left join N25_Basic_Term on TerId=RecTerId left join N25_Basic_Year on YeaId=TerYeaId left join N25_Basic_Class on ClaId=ChaClaId left join N25_Basic_Grade on  GraId=ClaGraId " + where + "  group by RecStuId,TerName,YeaName,ClaName,GraName ", "ct DESC");
        DataTable dt = db.DataTable(SQLStr);
        if (dt.Rows.Count > 0)
        {
            DataList1.DataSource = dt;
            DataList1.DataBind();

            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);


        }
        else
        {

            DataList1.DataSource = dt;
            DataList1.DataBind();
        }
    }

  

    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
   /// <summary>
   /// 查询
   /// </summary>
   /// <param name="sender"></param>
   /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search always starts on page 1, so a narrower filter is not shown at an old page
        // past its end.
        lb_pageid.Text = "0";
        page_indexpage.Text="1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
    }

    protected void nianji_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The class list is refilled for the chosen grade only.
        ffx.dlist_class_(banji, nianji.SelectedValue);
    }


    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {


            DataRowView tmp = (DataRowView)e.Item.DataItem;
            DataList DataList2 = (DataList)e.Item.FindControl("DataList2");
            String sql = "";
            // The dates are pasted in as quoted strings. Both bounds are inclusive, with RecDate
            // >= from and RecDate <= to.
            string from = tim1.Text.Replace("'", "''");
            string to = tim2.Text.Replace("'", "''");
            if (title.SelectedValue == "")
            {
                sql = "select    RecId, RecTitle,RecDate,ArcTypName from N25_Student_Rec left join N25_Basic_ArcType on ArcTypId=Rectype  where  RecStuId='" + tmp["RecStuId"].ToString().Replace("'", "''") + "' and RecDate>='" + from + "' and RecDate<='" + to + "'order by RecDate ";
            }
            else
            {
                // With a title chosen, only the record whose RecId equals that value is listed.
                sql = "select   RecId,RecTitle,RecDate,ArcTypName from N25_Student_Rec  left join N25_Basic_ArcType on ArcTypId=Rectype  where  RecStuId='" + tmp["RecStuId"].ToString().Replace("'", "''") + "' and RecDate>='" + from + "' and RecDate<='" + to + "' and RecId='" + title.SelectedValue.Replace("'", "''") + "'   order by RecDate ";
            }
            DataTable dt = db.DataTable(sql);
           

            DataList2.DataSource = dt;
            DataList2.DataBind();
         

            // Reset after the inner list is bound, so the next student's inner rows are numbered
            // from 1 again. DataList2's ItemDataBound increments k during the DataBind just above.
            k = 0;
        }
    }
    protected void DataList2_ItemCreated(object sender, DataListItemEventArgs e)
    {
    }
   
    protected void DataList2_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {

            Label lbl = (Label)e.Item.FindControl("Label1");
            // Numbers a student's records 1..n. This relies on k being 0 before each inner bind.
            k = k + 1;
            lbl.Text = k.ToString();
        }
    }
}
