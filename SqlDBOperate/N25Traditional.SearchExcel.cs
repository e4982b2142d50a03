/*
 * Builds the weekly routine-management summary for one grade as an HTML table, written into a
 * Literal, with scores read from N25_Traditional_Stats and item definitions from
 * N25_Traditional_Table. A week is identified by the string start date + "~" + end date, which
 * every query matches against StaDate. The flow runs in fixed order: the week number comes first,
 * then the two header rows, one row per class, and a footer naming the best classes through
 * GetSingleWeek and Get_DoubleWeek_winner. Even-numbered weeks also pull the previous week's
 * stored key so that last-week and two-week totals can be shown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data;

namespace SqlDBOperate
{
    public partial class N25Traditional
    {
        public void serch_Excel(string TerId, string data1, string data2, System.Web.UI.WebControls.Literal Literal1, System.Web.UI.WebControls.DropDownList banji, System.Web.UI.Page Page)
        {
          // cf ends up as the table's total column count and is halved to size the two footer
          // cells.
          int cf = 0;
         
         // The week number within the term decides everything below: zero means no data, and its
         // parity picks the single-week or two-week layout.
         int weekcount = N25_Traditional_Stats_weekcount_greid(TerId, data1 + "~" + data2,banji.SelectedValue);
            if (weekcount != 0)
            {
                System.Data.DataTable dt_upweek;
                string upweek = "";
                // Only even weeks close a two-week period, so only they need the previous week's
                // key.
                if (weekcount % 2 == 0)
                {
                    // 2周以总
                    upweek = "";
                    // The keys are compared as strings, so "earlier than the current key" depends
                    // on both dates sharing one fixed-width format. Rows are grouped and sorted
                    // descending, so row 0 is the most recent earlier week stored for this grade
                    // and term.
                    dt_upweek = db.DataTable("select top 2 StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId " +
                                             "  where StaTerId='" + SqlText(TerId) + "' and StaDate<'" + SqlText(data1) + "~" + SqlText(data2) + "' and GraId='" + SqlText(banji.SelectedValue) + "'  group by StaDate " +
                                             " order by StaDate desc");
                    if (dt_upweek.Rows.Count > 0)
                    {
                        upweek = dt_upweek.Rows[0][0].ToString();
                    }
                }
                // The item list's row order sets the column order, both in the headers and in
                // every class row, so all three loops below must walk it the same way.
                System.Data.DataTable dt_quest = db.DataTable("select * from N25_Traditional_Table  ");
                int quest_count = dt_quest.Rows.Count;
                // 年级部检查个数
                System.Data.DataTable dt_TabCheck_2 = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=2");
                // These counts tell the header and row loops when the last item of each checking
                // group has been written, so that the group's subtotal column goes right after it.
                int TabCheck_2_count = int.Parse(dt_TabCheck_2.Rows[0][0].ToString());
                // 学生会检查个数
                System.Data.DataTable dt_TabCheck_3 = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=3");
                int TabCheck_3_count = int.Parse(dt_TabCheck_3.Rows[0][0].ToString()); ;
                // 记录年级部检查记录
                int i = 0;
                int j = 0;
                // 记录学生会检查记录
                int k = 0;
                // 年级部显示多少项生理
                int fl = 0;
                int el = 0;
                // 学生会显示多少项生理
                int ee = 0;
                #region
                string sss = "";
                // The dates are assumed to be yyyy-MM-dd, and positions 5–6 hold the month. For
                // example, 2019-03-04 to 2019-03-08 gives 2019年03月04日至08日, while 2019-03-29 to
                // 2019-04-02 repeats the month: 2019年03月29日至04月02日. Shorter strings make Substring
                // throw.
                if (data1.Substring(5, 2) == data2.Substring(5, 2))
                {
                    sss = data1.Substring(0, 4) + "年" + data1.Substring(5, 2) + "月" + data1.Substring(8, 2) + "日至" + data2.Substring(8, 2) + "日";
                }
                else
                {
                    sss = data1.Substring(0, 4) + "年" + data1.Substring(5, 2) + "月" + data1.Substring(8, 2) + "日至" + data2.Substring(5, 2) + "月" + data2.Substring(8, 2) + "日";
                }

                // An outer one-column table wraps the title, the date line and the data table. The
                // closing tags at the end must match this nesting.
                Literal1.Text = "<table border='0'    cellpadding='0'  cellspacing='0'>" +
                                "<tr><td valign='middle' align='center'><b>立达中学班级常规管理周汇表</b></td></tr>" +
                                 "<tr><td valign='middle' align='right'>" + sss + " 第" + weekcount.ToString() + "周&nbsp; &nbsp;</td></tr>" +
                                 "<tr><td>";
                Literal1.Text += "<table border='1' width='100%'   cellpadding='0'  cellspacing='0'  >";
                // 比如初一年级，初二年级，初三年级
                Literal1.Text += "<tr><td valign='middle' align='center' rowspan='2' >" + HttpUtility.HtmlEncode(banji.SelectedItem.Text) + "</td>";
                //首先显示检查内容
                for (i = 0; i < quest_count; i++)
                {
                    // TabCheck 1 items get their own header spanning both rows. Items with 2 or 3
                    // are only counted here, and they are labelled in the second header row under
                    // their group heading.
                    if (dt_quest.Rows[i]["TabCheck"].ToString() == "1")
                    {
                        el = el + 1;
                        Literal1.Text += "<td valign='middle' align='center' rowspan='2'   >" + HttpUtility.HtmlEncode(dt_quest.Rows[i][1].ToString()) + "</td>";
                    }
                    else if (dt_quest.Rows[i]["TabCheck"].ToString() == "2")
                    {
                        fl = fl + 1;
                    }
                    else if (dt_quest.Rows[i]["TabCheck"].ToString() == "3")
                    {
                        ee = ee + 1;
                    }
                }
                // 公共项目一项
                fl = fl + 1;
                ee = ee + 1;
                // For example, with 2 standalone items, 5 grade items and 3 student items, fl
                // becomes 6 and ee becomes 4, both counting their subtotal. That gives cf = 2 + 6
                // + 4 + 4 = 16, which covers the class-name column, all item columns and the three
                // total columns.
                cf = el + fl + ee + 4;
                // The group headings span fl and ee columns, so each covers its items plus its
                // subtotal.
                Literal1.Text += "<td colspan='" + fl + "'valign='middle' align='center' >年级组常规检查60%</td><td colspan='" + ee + "' valign='middle' align='center'>学生处抽查40%</td>" +
                                 "<td valign='middle' align='center' rowspan='2'>本周总分</td><td valign='middle' align='center' rowspan='2'>上周总分</td><td valign='middle' align='center' rowspan='2'>两周总分</td></tr>";
                Literal1.Text += "<tr>";
                //首先显示检查内容
                for (i = 0; i < quest_count; i++)
                {
                    if (dt_quest.Rows[i]["TabCheck"].ToString() == "2")
                    {
                        Literal1.Text += "<td valign='middle' align='center'>" + HttpUtility.HtmlEncode(dt_quest.Rows[i][1].ToString()) + "</td>";
                        j = j + 1;
                        // The subtotal header goes after the j-th group item in table order, where
                        // j equals the count queried earlier. If the count and the rows disagree,
                        // the header is left out or misplaced.
                        if (TabCheck_2_count == j)
                        {
                            Literal1.Text += "<td valign='middle' align='center'>总分1</td>";
                        }
                    }
                    else if (dt_quest.Rows[i]["TabCheck"].ToString() == "3")
                    {
                        Literal1.Text += "<td valign='middle' align='center'>" + HttpUtility.HtmlEncode(dt_quest.Rows[i][1].ToString()) + "</td>";
                        k = k + 1;
                        if (TabCheck_3_count == k)
                        {
                            Literal1.Text += "<td valign='middle' align='center'>总分2</td>";
                        }
                    }
                }
                Literal1.Text += "</tr>";
                #endregion
                System.Data.DataTable dt;
                // Even weeks add kkk, the previous week's StaTotal for the same class, and
                // doubweekscore, the sum over both week keys. If no earlier week was found, upweek
                // is empty and kkk comes back null, which prints as blank. Odd weeks use the else
                // branch, which fixes kkk at 0 and sets doubweekscore to the current StaTotal.
                if (weekcount % 2 == 0)
                {
                    dt = db.DataTable("select *,(select StaTotal from N25_Traditional_Stats where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(upweek) + "'" +
                                                         "and StaClaId=a.StaClaId) as kkk, (select sum(StaTotal) from N25_Traditional_Stats where StaTerId=a.StaTerId" +
                                                       "  and StaClaId=a.StaClaId and StaDate in ('" + SqlText(data1) + "~" + SqlText(data2) + "','" + SqlText(upweek) + "')) as doubweekscore  " +
                                                       " from N25_Traditional_Stats a  left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade  " +
                                                       " on GraId=ClaGraId  where  GraId='" + SqlText(banji.SelectedValue) + "' and StaTerId='" + SqlText(TerId) + "' and " +
                                                       "StaDate='" + SqlText(data1) + "~" + SqlText(data2) + "'  order by GraSort,ClaSort     ");
                }
                else
                {
                    // 单周没有上周总分
                    dt = db.DataTable("select *,0 as kkk,StaTotal as doubweekscore from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId  where  GraId='" +
                                                       SqlText(banji.SelectedValue) + "' and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(data1) + "~" + SqlText(data2) + "'  order by GraSort,ClaSort    ");
                }
                // One table row per class, ordered by grade then class sort order.
                if (dt.Rows.Count > 0)
                {
                    for (int tj = 0; tj < dt.Rows.Count; tj++)
                    {
                        int ww = 0;
                        int ss = 0;
                        Literal1.Text += "<tr><td valign='middle' align='center'>" + HttpUtility.HtmlEncode(dt.Rows[tj]["ClaName"].ToString()) + "</td>";
                        //首先显示检查内容
                        for (i = 0; i < quest_count; i++)
                        {
                            if (dt_quest.Rows[i]["TabCheck"].ToString() == "1")
                            {
                                // Each item's score column is named "Pro" followed by the item's
                                // first column value, so the stats table needs a matching column
                                // for every item row.
                                Literal1.Text += "<td valign='middle' align='center'>" + dt.Rows[tj]["Pro" + dt_quest.Rows[i][0].ToString()].ToString() + "</td>";
                            }
                            else if (dt_quest.Rows[i]["TabCheck"].ToString() == "2")
                            {
                                Literal1.Text += "<td valign='middle' align='center'>" + dt.Rows[tj]["Pro" + dt_quest.Rows[i][0].ToString()].ToString() + "</td>";
                                ww = ww + 1;
                                // This mirrors the header logic: StaTotal_1 follows the last grade
                                // item, and StaTotal_2 follows the last student item. The class
                                // columns therefore line up under the headers.
                                if (TabCheck_2_count == ww)
                                {
                                    Literal1.Text += "<td valign='middle' align='center'>" + dt.Rows[tj]["StaTotal_1"].ToString() + "</td>";
                                }
                            }
                            else if (dt_quest.Rows[i]["TabCheck"].ToString() == "3")
                            {
                                Literal1.Text += "<td valign='middle' align='center'>" + dt.Rows[tj]["Pro" + dt_quest.Rows[i][0].ToString()].ToString() + "</td>";
                                ss = ss + 1;
                                if (TabCheck_3_count == ss)
                                {
                                    Literal1.Text += "<td valign='middle' align='center'>" + dt.Rows[tj]["StaTotal_2"].ToString() + "</td>";
                                }
                            }
                        }
                        // The last three cells fill the 本周总分, 上周总分 and 两周总分 columns, in that
                        // order.
                        Literal1.Text += "<td valign='middle' align='center'>" + dt.Rows[tj]["StaTotal"].ToString() + "</td><td valign='middle' align='center'>"
                                    + dt.Rows[tj]["kkk"].ToString() + "</td><td valign='middle' align='center'>" + dt.Rows[tj]["doubweekscore"].ToString() + "</td></tr>";
                    }
                }
                else
                {
                    // The partial table is discarded and a client-side alert reports the missing
                    // data. Execution then continues into the footer section.
                    Literal1.Text = "";
                    Page.ClientScript.RegisterStartupScript(typeof(string), "alert", "<script language='javascript' type='text/javascript'>alert('当前日期下没有可用的数据!!!')</script>");

                }
                #region
                //年级优胜班级
                string data_week = data1 + "~" + data2;

                // Each footer cell spans cf / 2 columns by integer division, so a cf of 15 gives
                // two cells of 7.
                Literal1.Text += "<tr><td colspan='" + cf / 2 + "'>" + HttpUtility.HtmlEncode(banji.SelectedItem.Text) + "年级获得本周较好班级的是:" +
                                       GetSingleWeek(banji.SelectedValue, TerId, data_week) + "</td>";
                // 双周优胜
                // 当前周和下一周
                string data_next_week = "";
                string data_up_week = "";
                if (weekcount % 2 == 0)
                {
                    data_next_week = data1 + "~" + data2;
                    // This query uses <= on the current key, so it includes the current week. Row
                    // 0 is the current week and row 1 is the one before it.
                    System.Data.DataTable dt_dates = db.DataTable("select DISTINCT top 2   StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId where StaDate<='" + SqlText(data_next_week) + "' and StaTerId='" + SqlText(TerId) + "' and  GraId='" + SqlText(banji.SelectedValue) + "'  order by StaDate desc ");
                    if (dt_dates.Rows.Count > 0)
                    {
                        // Row 1 is read as the previous week of the pair passed to
                        // Get_DoubleWeek_winner.
                        data_up_week = dt_dates.Rows[1]["StaDate"].ToString();
                    }
                    Literal1.Text += "<td  colspan='" + cf / 2 + "'>获得两周优胜班级的是:" +
                                           Get_DoubleWeek_winner(banji.SelectedValue, TerId, data_next_week, data_up_week) + "</td>";
                }
                else
                {
                    // In odd weeks no two-week period is complete, so the label is written without
                    // any class names.
                    Literal1.Text += "<td colspan='" + cf / 2 + "'>获两周优胜班级的是：</td>";
                }
                // This closes the data table first, then the outer wrapper's cell, row and table.
                Literal1.Text += "</tr></table>";
                Literal1.Text += "</td></tr></table>";
                #endregion
            }

            else
            {
                Literal1.Text = "";
                Page.ClientScript.RegisterStartupScript(typeof(string), "alert", "<script language='javascript' type='text/javascript'>alert('当前日期下没有可用的数据!!!')</script>");

            }
        }
    }
} 
