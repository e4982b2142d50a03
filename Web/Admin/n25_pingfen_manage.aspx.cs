using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SqlDBOperate;
public partial class Admin_n25_pingfen_manage : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    N25_School ffx = new N25_School();
    /// <summary>
    /// Row counter for the inner DataList2. A new page instance starts it at 0, and each outer row
    /// resets it after its inner bind.
    /// </summary>
    int k ;
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!IsPostBack)
        {
            N25_School.start("5");
            ffx.dlist_xueqi(xueqi);
            ffx.dlist_gread(nianji);
            ffx.dlist_class(banji); 
            // Set after dlist_xueqi has filled the list, so the current term's value is among its
            // items.
            xueqi.SelectedValue = ffx.GetTerId();
            ffx.dlist_title(title);
            tim1.Text = DateTime.Now.ToString("yyyy-MM-dd");
            tim2.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // Runs last because bind reads the term, grade, class, title and both date boxes.
            bind();
        }
    }

    public void bind()
    {
        string sel = "";

        sel = N25_School.GetSqlString_n25_pingfen_managg(xueqi.SelectedValue, nianji.SelectedValue, banji.SelectedValue, tim1.Text, tim2.Text,title.SelectedValue);

        // One row per student, term and class with the total, count and average of PinScore; sel
        // supplies the filter placed before the group by.
        string bind = "select  sum(PinScore) as kk,count(*) as ct,cast( Round(avg(PinScore),3) as varchar(50) ) as  Stu_avg,(select StuName from  N25_Student_Basic where StuId=RecStuId)as stuname,YeaName+TerName as xueqi,GraName+ClaName as kkk,RecStuId from N25_Student_Pin a left join N25_Student_Rec on RecId=PinRecId left join N25_Student_Change on ChaStuId=RecStuId left join N25_Basic_Term on TerId=RecTerId left join N25_Basic_Year on YeaId=TerYeaId left join N25_Basic_Class on ClaId=ChaClaId left join N25_Basic_Grade on  GraId=ClaGraId "+sel+"   group by RecStuId,TerName,YeaName,ClaName,GraName   order by Stu_avg desc";



        DataTable zhida = db.DataTable(bind);
        if (zhida.Rows.Count > 0)
        {
            DataList1.DataSource = zhida;
            DataList1.DataBind();
           
        }
        else
        {
            // An empty table is bound too, so rows from an earlier search are cleared.
            DataList1.DataSource = zhida;
            DataList1.DataBind();
        }
    
    }



    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search starts from the first page.
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        bind();
    }
    protected void nianji_SelectedIndexChanged(object sender, EventArgs e)
    {
        ffx.dlist_class_(banji, nianji.SelectedValue);
    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Header, footer and separator items carry no DataItem.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)

        {
            DataRowView drv = (DataRowView)e.Item.DataItem;
            DataList DataList2 = (DataList)e.Item.FindControl("DataList2");


            string sel = "";

            // No title chosen means every record of the student; otherwise only the chosen RecId
            // is listed.
            if(title.SelectedValue=="")
            {
                sel = "select    RecId,sum(PinScore) as kk,count(PinScore) as ct ,cast( Round(avg(PinScore),3) as varchar(50) ) as  Stu_avg,RecTitle from N25_Student_Rec left join N25_Student_Pin on PinRecId=RecId where  RecStuId='" + drv["RecStuId"].ToString().Replace("'", "''") + "' and PinDate>='" + tim1.Text.Replace("'", "''") + "' and PinDate<='" + tim2.Text.Replace("'", "''") + "'  group by RecId,RecTitle order by kk ";
            }
            else
            {
                sel = "select   RecId, sum(PinScore) as kk,count(PinScore) as ct ,cast( Round(avg(PinScore),3) as varchar(50) ) as  Stu_avg,RecTitle from N25_Student_Rec left join N25_Student_Pin on PinRecId=RecId where  RecStuId='" + drv["RecStuId"].ToString().Replace("'", "''") + "' and PinDate>='" + tim1.Text.Replace("'", "''") + "' and PinDate<='" + tim2.Text.Replace("'", "''") + "' and RecId='"+title.SelectedValue.Replace("'", "''")+"'  group by RecId,RecTitle order by kk ";
            }
          


            DataTable dt = db.DataTable(sel);
            DataList2.DataSource = dt;
            DataList2.DataBind();
            k = 0;

        }
    }
    protected void DataList2_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)

        {
            System.Web.UI.WebControls.Label cc1 = (System.Web.UI.WebControls.Label)e.Item.FindControl("Label1");
            k++;
            // Numbers inner rows from 1, so the third record of a student shows 3.
            cc1.Text = k.ToString();
        }


    }
}
