/*
 * Builds one HTML report of weekly class scores for three grades, which are found by the grade
 * names 初一, 初二 and 初三, for a term and for a week given as two date strings. For each grade it gets
 * a week number from N25_Traditional_Stats_weekcount_greid. It then reads the scoring items from
 * N25_Traditional_Table to lay out a two-row header, writes one row per class from
 * N25_Traditional_Stats, and adds a summary built from GetSingleWeek and, in even weeks only, from
 * Get_DoubleWeek_winner. Even weeks also fetch the previous stored week, so each row shows last
 * week's total and a two-week sum; odd weeks show 0 and this week's total. All output goes into
 * one shared StringBuilder, and three flags record which grades produced rows; when none did, the
 * text is emptied and the page gets an alert.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using NetServ.Net.Json;
using System.Collections.Generic;
using System.Web.UI;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;


using AjaxControlToolkit;
using PridaBex;

namespace SqlDBOperate
{
    /*
      * 通传统查评分相关操作表等相关表
      */
    public partial class N25Traditional
    {
        //查询指定日期的表格 
        public string serch_Excel_all(string TerId, string data1, string data2, System.Web.UI.Page Page)
        {
            // The three grade ids stay empty strings when no grade row carries the matching name.
            // They are still used in the GraId filters further down, so that grade's queries then
            // compare GraId with an empty string.
            string gr1 = "";
            string gr2 = "";
            string gr3 = "";
            // Only row 0 of the result is read. If two grade rows share a name, the row the
            // database happens to return first decides the id.
            string str = "select    GraId from N25_Basic_Grade where GraName='初一'";
            System.Data.DataTable dt = db.DataTable(str);
            if (dt.Rows.Count > 0)
            {
                // The id is kept as text because it is only ever pasted back into SQL strings and
                // never used as a number.
                gr1 = dt.Rows[0]["GraId"].ToString();
            }

            str = "select GraId from N25_Basic_Grade where GraName='初二'";
            dt = db.DataTable(str);
            if (dt.Rows.Count > 0)
            {
                gr2 = dt.Rows[0]["GraId"].ToString();
            }

            str = "select GraId from N25_Basic_Grade where GraName='初三'";
            dt = db.DataTable(str);
            if (dt.Rows.Count > 0)
            {
                gr3 = dt.Rows[0]["GraId"].ToString();
            }

            // Doubling every single quote lets the term id and both dates sit inside the quoted
            // SQL literals built below. A null argument stays null here, and C# concatenation
            // turns a null into empty text.
            string sqlTerId = TerId == null ? null : TerId.Replace("'", "''");
            string sqlData1 = data1 == null ? null : data1.Replace("'", "''");
            string sqlData2 = data2 == null ? null : data2.Replace("'", "''");

            // Each flag starts at 1. It drops to 0 when its grade has no week number or no class
            // rows for the week. The finished report is thrown away at the end only when all three
            // flags are 0.
            int oneGra_rowCount = 1;
            int twoGra_rowCount = 1;
            int ThreeGra_rowCount = 1;
            StringBuilder tableHTML = new StringBuilder();
            string header_date = "";
            // The dates are read by fixed position, as in a yyyy-MM-dd string: characters 0 to 3
            // give the year, 5 and 6 the month, 8 and 9 the day. When both months match, the end
            // date drops its month and the result reads YYYY年MM月DD日至DD日; otherwise the end keeps
            // its month as MM月DD日. Only the months are compared, and only the start year is
            // printed. A string shorter than ten characters makes Substring throw
            // ArgumentOutOfRangeException.
            if (data1.Substring(5, 2) == data2.Substring(5, 2))
            {
                header_date = data1.Substring(0, 4) + "年" + data1.Substring(5, 2) + "月" + data1.Substring(8, 2) + "日至" + data2.Substring(8, 2) + "日";
            }
            else
            {
                header_date = data1.Substring(0, 4) + "年" + data1.Substring(5, 2) + "月" + data1.Substring(8, 2) + "日至" + data2.Substring(5, 2) + "月" + data2.Substring(8, 2) + "日";
            }
            // This outer borderless table holds the title row. Each grade later adds a row with
            // the date and its own week number, then opens a cell that wraps that grade's bordered
            // score table and its summary line.
            tableHTML.Append("<table border='0'    cellpadding='0'  cellspacing='0'><tr><td valign='middle' align='center'><b>立达中学班级常规管理周汇表</b></td></tr>");
            //初一教学开始

            //本周第几周
            int alinecount = 0;
            // A week is stored under the key made by joining the two dates with "~". The same key
            // is used for every StaDate match below. The grade id limits the week count to classes
            // of the first grade.
            int thisWeek = N25_Traditional_Stats_weekcount_greid(TerId, data1 + "~" + data2, gr1);
            if (thisWeek != 0)//0表示未找到数据
            {
                // The week number shown here also decides, just below, whether last week's scores
                // are joined into the rows.
                tableHTML.Append(" <tr><td valign='middle' align='right'>" + header_date + " 第" + thisWeek.ToString() + "周&nbsp; &nbsp;</td></tr>" + "<tr><td>");

                //如果是2的倍数，则计算上周的数据。否则不计算。
                if (thisWeek % 2 == 0)
                {
                    string lastDate = "";
                    // Grouping by StaDate leaves one row per stored week key of this term and
                    // grade. The strict less-than keeps only keys that compare lower than the
                    // current "start~end" key, and the descending sort puts the nearest of them in
                    // row 0. If there is none, lastDate stays empty, and the score subqueries
                    // below then look for rows whose StaDate is an empty string.
                    System.Data.DataTable lastweek_date_dt = db.DataTable("select top 2 StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId   where StaTerId='" + sqlTerId + "' and StaDate<'" + sqlData1 + "~" + sqlData2 + "' and GraId='" + gr1 + "'  group by StaDate  order by StaDate desc");
                    if (lastweek_date_dt.Rows.Count > 0)
                    {
                        // Only the first of the two rows fetched by top 2 is used; that is the
                        // week just before the current one.
                        lastDate = lastweek_date_dt.Rows[0][0].ToString();
                    }
                    // 初始化工作

                    System.Data.DataTable proTableName = db.DataTable("select * from N25_Traditional_Table  ");//考察表头信息
                    // Each item row gives three things. Column 0 holds its id, which names the
                    // stats column "Pro" + id. Column 1 holds its display name. TabCheck holds its
                    // group: 1 for single items that span both header rows, 2 for the first scored
                    // group, 3 for the second.
                    int proCount = proTableName.Rows.Count;//取得表头数量

                    /* *******************
                     * 计算跨列列数
                       **********************************/
                    System.Data.DataTable dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=2");//部分总分的列数
                    // These counts fix where the thick group borders fall. pro2Count and pro3Count
                    // mark the last item of groups 2 and 3; the 总分1 and 总分2 cells are written
                    // after those items. proEndCount marks the last group-1 item, which gets a
                    // thick right border. A count query always returns exactly one row, so Rows[0]
                    // exists, and int.Parse reads its text.
                    int pro2Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=3");//全部总分的列数
                    int pro3Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=1");//用于标记最后一列
                    int proEndCount = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    // These counters are shared by the header loops and the body loops below. The
                    // body resets some of them before every class row, because the same variables
                    // track a different position in each loop.
                    int otherColumnNumber = 0;//年级组常规检查的列数

                    int orderColumn = 0;
                    int otherOrderColumn = 0;
                    int withendColumn = 0;
                    int spotCheckColumn = 0;

                    /* *******************
                    * 计算跨列列数完成
                       **********************************/
                    //table表头内容
                    tableHTML.Append("<table border='1' width='100%'   cellpadding='0'  cellspacing='0'  style='border-right: black 1.5px solid; border-top: black 1.5px solid; border-left: black 1.5px solid; border-bottom: black 1.5px solid' >");
                    tableHTML.Append("<tr><td valign='middle' align='center' rowspan='2' > <b>初一</b></td>");
                    // In the first header row, every group-1 item becomes a cell two rows tall.
                    // Items of groups 2 and 3 are only counted here, so that the two group titles
                    // can span them.
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "1")
                        {
                            withendColumn = withendColumn + 1;
                            // withendColumn counts group-1 items in the order the table returns
                            // them. When it reaches proEndCount, the cell closes the block with a
                            // thick border; with three group-1 items, only the third cell gets it.
                            if (withendColumn == proEndCount)
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2' style='border-right:black 1.5px solid '><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                            else
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'   ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            otherColumnNumber = otherColumnNumber + 1;
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            otherOrderColumn = otherOrderColumn + 1;
                        }

                    }
                    // Each group also gets one total column, so its span is one more than its item
                    // count. For example, four group-2 items give colspan 5, and two group-3 items
                    // give colspan 3.
                    otherColumnNumber = otherColumnNumber + 1;//列数加上总分，因为在后续中放置进在表头里去了
                    otherOrderColumn = otherOrderColumn + 1;//列数加上总分

                    alinecount = withendColumn + otherColumnNumber + otherOrderColumn + 4;//班级+本周总分+上周总分+两周总分，计算下行总数
                    // Both group titles sit in the first header row with the spans worked out
                    // above. The three week-total cells follow, each two rows tall, and they end
                    // that row.
                    tableHTML.Append("<td colspan='" + otherColumnNumber.ToString() + "'valign='middle' align='center' style='border-right:black 1.5px solid ' >年级组常规检查60%</td><td colspan='" + otherOrderColumn.ToString() + "' valign='middle' align='center' style='border-right:black 1.5px solid '>学生处抽查40%</td>");
                    tableHTML.Append("<td valign='middle' align='center' rowspan='2'><b>本周总分</b></td><td valign='middle' align='center' rowspan='2'><b>上周总分</b></td><td valign='middle' align='center' rowspan='2'><b>两周总分</b></td></tr>");

                    tableHTML.Append("<tr>");
                    // The second header row holds only group-2 and group-3 names. The group-1
                    // cells and the three totals already fill this row through rowspan.
                    for (int i = 0; i < proCount; i++)
                    {

                        if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            orderColumn = orderColumn + 1;
                            // The 总分1 cell follows the group-2 item whose running count equals
                            // pro2Count, which is the last one. With four group-2 items, it comes
                            // right after the fourth name.
                            if (pro2Count == orderColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '><b>总分1</b></td>");
                            }

                        }
                    }
                    // A separate pass for group 3 keeps all group-3 names after the whole group-2
                    // block, whatever order the items have in the table.
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            tableHTML.Append("<td valign='middle' align='center' ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            spotCheckColumn = spotCheckColumn + 1;
                            if (pro3Count == spotCheckColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid ' ><b>总分2</b></td>");
                            }
                        }
                    }
                    tableHTML.Append("</tr>");
                    //表头内容结束

                    //表格内数据
                    string sqlLastDate = lastDate.Replace("'", "''");
                    // Each stats row for this grade, term and week is joined to its class and
                    // grade. The kkk subquery fetches the same class's StaTotal stored under
                    // lastDate, and doubweekscore sums StaTotal over this week and lastDate. A
                    // class with 85 this week and 80 last week gets kkk 80 and doubweekscore 165.
                    // A class with no earlier row gets a null kkk, which prints as empty text, and
                    // doubweekscore 85. The kkk subquery must find at most one row per class, or
                    // SQL Server raises an error.
                    System.Data.DataTable all = db.DataTable("select *,(select StaTotal from N25_Traditional_Stats where StaTerId='" + sqlTerId + "' and StaDate='" + sqlLastDate + "'and StaClaId=a.StaClaId) as kkk, (select sum(StaTotal) from N25_Traditional_Stats where StaTerId=a.StaTerId and  StaClaId=a.StaClaId and StaDate in ('" + sqlData1 + "~" + sqlData2 + "','" + sqlLastDate + "')) as doubweekscore  from N25_Traditional_Stats a  left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId  where  GraId='" + gr1.Replace("'", "''") + "' and StaTerId='" + sqlTerId + "' and StaDate='" + sqlData1 + "~" + sqlData2 + "'  order by GraSort,ClaSort     ");
                    // The result is sorted by GraSort and then ClaSort, so classes appear in the
                    // school's configured order rather than in the order they were stored.
                    if (all.Rows.Count > 0)
                    {
                        // For each class, the counters restart at 0 so that the last-item checks
                        // match the header. Cells are written in the same group order as the
                        // header, so every value lands under its own title.
                        for (int i = 0; i < all.Rows.Count; i++)
                        {
                            otherColumnNumber = 0;
                            otherOrderColumn = 0;
                            orderColumn = 0;
                            tableHTML.Append("<tr><td valign='middle' align='center'>" + all.Rows[i]["ClaName"].ToString() + "</td>");
                            //纪律
                            for (int j = 0; j < proCount; j++)
                            {
                                // An item's value is read from the stats column "Pro" + its id,
                                // for example "Pro7" for id 7. The DataRow indexer throws
                                // ArgumentException when the query result has no column by that
                                // name.
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "1")
                                {

                                    otherColumnNumber = otherColumnNumber + 1;
                                    if (proEndCount == otherColumnNumber)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                    else
                                    {
                                        tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                }

                            }
                            //内务
                            for (int j = 0; j < proCount; j++)
                            {
                                // Group-2 values follow the group-1 block in table order, the same
                                // order the second header row used for their names.
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "2")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    orderColumn = orderColumn + 1;
                                    if (pro2Count == orderColumn)
                                    {
                                        // StaTotal_1 and StaTotal_2 are shown exactly as stored in
                                        // the stats row. This method only places them under 总分1
                                        // and 总分2; it does not calculate them.
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_1"].ToString() + "</td>");
                                    }
                                }
                            }
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "3")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    otherOrderColumn = otherOrderColumn + 1;
                                    if (pro3Count == otherOrderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_2"].ToString() + "</td>");
                                    }
                                }
                            }
                            // The row ends with this week's StaTotal, last week's total from kkk
                            // and the two-week sum. These match the three two-row total headers in
                            // order.
                            tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["StaTotal"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["kkk"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["doubweekscore"].ToString() + "</td></tr>");
                        }
                    }
                    else
                    {//防止出现空白表格,下同
                        // When this grade has no class rows for the week, its header table is
                        // still written. The cleared flag only matters in the final check, which
                        // drops the whole report if the other grades are empty too.
                        oneGra_rowCount = 0;
                    }

                }
                else
                {
                    /* -----------------------------上周无数据的情况
                    */
                    // 初始化工作

                    System.Data.DataTable proTableName = db.DataTable("select * from N25_Traditional_Table  ");//考察表头信息
                    // This odd-week branch repeats the item lookup and the header layout of the
                    // even branch; only the row query and some border styles differ. A column
                    // change has to be made in both branches and in all three grades to keep the
                    // tables aligned.
                    int proCount = proTableName.Rows.Count;//取得表头数量

                    /* *******************
                     * 计算跨列列数
                    **********************************/

                    System.Data.DataTable dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=2");//部分总分的列数
                    // As in the even branch, these counts must agree with the rows in
                    // proTableName; the trailing total cells appear only when a running count
                    // reaches them exactly.
                    int pro2Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=3");//全部总分的列数
                    int pro3Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=1");//用于标记最后一列
                    int proEndCount = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    int otherColumnNumber = 0;//年级组常规检查的列数

                    int orderColumn = 0;
                    int otherOrderColumn = 0;
                    int withendColumn = 0;
                    int spotCheckColumn = 0;

                    /* *******************
                    * 计算跨列列数完成
                    **********************************/


                    //table表头内容
                    tableHTML.Append("<table border='1' width='100%'   cellpadding='0'  cellspacing='0'  style='border-right: black 1.5px solid; border-top: black 1.5px solid; border-left: black 1.5px solid; border-bottom: black 1.5px solid' >");
                    tableHTML.Append("<tr><td valign='middle' align='center' rowspan='2' ><b>初一</b></td>");
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "1")
                        {
                            withendColumn = withendColumn + 1;
                            // The check is written in the other order here but has the same
                            // effect: the last group-1 cell gets the thick right border.
                            if (proEndCount == withendColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'  style='border-right:black 1.5px solid '  ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                            else
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'   ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            otherColumnNumber = otherColumnNumber + 1;
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            otherOrderColumn = otherOrderColumn + 1;
                        }

                    }
                    otherColumnNumber = otherColumnNumber + 1;//列数加上总分，因为在后续中放置进在表头里去了
                    otherOrderColumn = otherOrderColumn + 1;//列数加上总分

                    alinecount = withendColumn + otherColumnNumber + otherOrderColumn + 4;//班级+本周总分+上周总分+两周总分
                    // Unlike the even branch of this grade, the two group titles here have no
                    // thick right border.
                    tableHTML.Append("<td colspan='" + otherColumnNumber.ToString() + "'valign='middle' align='center' >年级组常规检查60%</td><td colspan='" + otherOrderColumn.ToString() + "' valign='middle' align='center'>学生处抽查40%</td>");
                    tableHTML.Append("<td valign='middle' align='center' rowspan='2'><b>本周总分</b></td><td valign='middle' align='center' rowspan='2'><b>上周总分</b></td><td valign='middle' align='center' rowspan='2'><b>两周总分</b></td></tr>");

                    tableHTML.Append("<tr>");
                    for (int i = 0; i < proCount; i++)
                    {

                        if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            orderColumn = orderColumn + 1;
                            if (pro2Count == orderColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center'  style='border-right:black 1.5px solid '><b>总分1</b></td>");
                            }

                        }
                    }
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            spotCheckColumn = spotCheckColumn + 1;
                            if (pro3Count == spotCheckColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center'  style='border-right:black 1.5px solid '><b>总分2</b></td>");
                            }
                        }
                    }
                    tableHTML.Append("</tr>");
                    //表头内容结束

                    //表格内数据
                    System.Data.DataTable all = db.DataTable("select *,0 as kkk,StaTotal as doubweekscore from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId  where  GraId='" + gr1 + "' and StaTerId='" + sqlTerId + "' and StaDate='" + sqlData1 + "~" + sqlData2 + "'  order by GraSort,ClaSort    ");
                    if (all.Rows.Count > 0)
                    {
                        for (int i = 0; i < all.Rows.Count; i++)
                        {
                            otherColumnNumber = 0;
                            otherOrderColumn = 0;
                            orderColumn = 0;
                            // The class name comes from the joined class table. A stats row whose
                            // class id has no match still produces a row, with an empty name cell.
                            tableHTML.Append("<tr><td valign='middle' align='center'>" + all.Rows[i]["ClaName"].ToString() + "</td>");
                            //纪律
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "1")
                                {

                                    otherColumnNumber = otherColumnNumber + 1;
                                    if (proEndCount == otherColumnNumber)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                    else
                                    {
                                        tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                }

                            }
                            //内务
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "2")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    orderColumn = orderColumn + 1;
                                    if (pro2Count == orderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_1"].ToString() + "</td>");
                                    }
                                }
                            }
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "3")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    otherOrderColumn = otherOrderColumn + 1;
                                    if (pro3Count == otherOrderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid ' >" + all.Rows[i]["StaTotal_2"].ToString() + "</td>");
                                    }
                                }
                            }
                            tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["StaTotal"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["kkk"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["doubweekscore"].ToString() + "</td></tr>");
                        }
                    }
                    else
                    {//防止出现空白表格,下同
                        // The odd-week branch clears the same flag as the even branch, because
                        // either branch can find no class rows for the week.
                        oneGra_rowCount = 0;
                    }
                    /*
                     * ------------------------------------------完成
                     */

                }

                /* 初一得分计算及相关综合处理
                 * 计算过程为：
                 * 按条取出，分班计算
                */
                string summarize = "";
                // The summary uses the same "start~end" key as the tables. Whatever GetSingleWeek
                // returns for this grade is written in as this week's better classes.
                string thisWeeks = data1 + "~" + data2;
                summarize = "初一年级获得本周较好班级的是:" + GetSingleWeek(gr1, TerId, thisWeeks) + "，";
                string thisWks_1 = "";//第一周
                string thisWks_2 = "";//第二周
                // The two-week winner is only asked for in even weeks, matching the week pairing
                // above. Odd weeks end the sentence with no winner text.
                if (thisWeek % 2 == 0)
                {

                    thisWks_2 = data1 + "~" + data2;//第二周是本周
                    // Here the current key itself is allowed (<=). When it is stored, row 0 is the
                    // current week and row 1 the week before it. The lastDate query above instead
                    // leaves out the current key and takes row 0. DISTINCT with top 2 returns two
                    // different week keys rather than two rows of the same week.
                    System.Data.DataTable weeks_dt = db.DataTable("select DISTINCT top 2   StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId where StaDate<='" + sqlData1 + "~" + sqlData2 + "' and StaTerId='" + sqlTerId + "' and  GraId='" + gr1 + "'  order by StaDate desc ");
                    if (weeks_dt.Rows.Count > 0)
                    {
                        thisWks_1 = weeks_dt.Rows[1]["StaDate"].ToString();//第一周
                    }
                    // Get_DoubleWeek_winner receives the current week key first and the earlier
                    // key second.
                    summarize = summarize + "&nbsp;&nbsp;获得两周优胜班级的是:" + Get_DoubleWeek_winner(gr1, TerId, thisWks_2, thisWks_1) + "。";
                }
                else
                {
                    summarize += "&nbsp;&nbsp;获得两周优胜班级的是:。";
                }

                // Closing the grade table here and then writing the summary div keeps each grade's
                // summary directly under its own table, inside the cell opened with the date row.
                tableHTML.Append("</table><div>" + summarize + "</div><br>");



            }
            else
            {//没有产生班级内容结果。
                // When there is no week number for this grade, nothing at all is written for it,
                // neither a date row nor a table.
                oneGra_rowCount = 0;
            }

            //初一教学结束

            //初二教学开始
            alinecount = 0;
            // The same steps run for the second grade with gr2. thisWeek and alinecount are
            // reused, so the even or odd choice here depends only on this grade's own week number,
            // which can differ from the first grade's.
            thisWeek = N25_Traditional_Stats_weekcount_greid(TerId, data1 + "~" + data2, gr2);
            if (thisWeek != 0)//0表示未找到数据
            {
                // Each grade writes its own date row, so the report repeats the shared date with a
                // week number for each grade.
                tableHTML.Append(" <tr><td valign='middle' align='right'>" + header_date + " 第" + thisWeek.ToString() + "周&nbsp; &nbsp;</td></tr>" + "<tr><td>");
                //如果是2的倍数，则计算上周的数据。否则不计算。
                if (thisWeek % 2 == 0)
                {
                    string lastDate = "";
                    // This lookup works as in the first grade but is filtered by gr2. The previous
                    // week is therefore the nearest earlier key stored for classes of this grade,
                    // which may not be the key the first grade found.
                    System.Data.DataTable lastweek_date_dt = db.DataTable("select top 2 StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId   where StaTerId='" + sqlTerId + "' and StaDate<'" + sqlData1 + "~" + sqlData2 + "' and GraId='" + gr2 + "'  group by StaDate  order by StaDate desc");
                    if (lastweek_date_dt.Rows.Count > 0)
                    {
                        lastDate = lastweek_date_dt.Rows[0][0].ToString();
                    }
                    // 初始化工作

                    System.Data.DataTable proTableName = db.DataTable("select * from N25_Traditional_Table  ");//考察表头信息
                    int proCount = proTableName.Rows.Count;//取得表头数量

                    /* *******************
                     * 计算跨列列数
                       **********************************/
                    System.Data.DataTable dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=2");//部分总分的列数
                    // The counts are read from the same item table for every grade. All three
                    // grade tables therefore share one column layout while that table is
                    // unchanged.
                    int pro2Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=3");//全部总分的列数
                    int pro3Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=1");//用于标记最后一列
                    int proEndCount = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    int otherColumnNumber = 0;//年级组常规检查的列数

                    int orderColumn = 0;
                    int otherOrderColumn = 0;
                    int withendColumn = 0;
                    int spotCheckColumn = 0;

                    /* *******************
                    * 计算跨列列数完成
                       **********************************/
                    //table表头内容
                    tableHTML.Append("<table border='1' width='100%'   cellpadding='0'  cellspacing='0'  style='border-right: black 1.5px solid; border-top: black 1.5px solid; border-left: black 1.5px solid; border-bottom: black 1.5px solid'  >");
                    // The grade label cell spans both header rows, so the class names in the body
                    // sit in the same first column below it.
                    tableHTML.Append("<tr><td valign='middle' align='center' rowspan='2' > <b>初二</b></td>");
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "1")
                        {
                            withendColumn = withendColumn + 1;
                            if (withendColumn == proEndCount)
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2' style='border-right:black 1.5px solid '   ><b/>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                            else
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'   ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            otherColumnNumber = otherColumnNumber + 1;
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            otherOrderColumn = otherOrderColumn + 1;
                        }

                    }
                    otherColumnNumber = otherColumnNumber + 1;//列数加上总分，因为在后续中放置进在表头里去了
                    otherOrderColumn = otherOrderColumn + 1;//列数加上总分

                    alinecount = withendColumn + otherColumnNumber + otherOrderColumn + 4;//班级+本周总分+上周总分+两周总分，计算下行总数
                    // In this grade, both group titles carry the thick right border in both
                    // branches, as they do in the third grade. Only the first grade's odd branch
                    // leaves them plain.
                    tableHTML.Append("<td colspan='" + otherColumnNumber.ToString() + "'valign='middle' align='center' style='border-right:black 1.5px solid '>年级组常规检查60%</td><td colspan='" + otherOrderColumn.ToString() + "' valign='middle' align='center' style='border-right:black 1.5px solid '>学生处抽查40%</td>");
                    tableHTML.Append("<td valign='middle' align='center' rowspan='2'><b>本周总分</b></td><td valign='middle' align='center' rowspan='2'><b>上周总分</b></td><td valign='middle' align='center' rowspan='2'><b>两周总分</b></td></tr>");

                    tableHTML.Append("<tr>");
                    for (int i = 0; i < proCount; i++)
                    {

                        if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            orderColumn = orderColumn + 1;
                            if (pro2Count == orderColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '><b>总分1</b></td>");
                            }

                        }
                    }
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            spotCheckColumn = spotCheckColumn + 1;
                            if (pro3Count == spotCheckColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '><b>总分2</b></td>");
                            }
                        }
                    }
                    // Closing the second header row here means each class row that follows starts
                    // with its class name in the first column.
                    tableHTML.Append("</tr>");
                    //表头内容结束

                    //表格内数据
                    string sqlLastDate = lastDate.Replace("'", "''");
                    // This is the even-week row query for gr2. If lastDate stayed empty because no
                    // earlier week was found, kkk is null. doubweekscore then adds only this
                    // week's StaTotal plus any rows stored under an empty key.
                    System.Data.DataTable all = db.DataTable("select *,(select StaTotal from N25_Traditional_Stats where StaTerId='" + sqlTerId + "' and StaDate='" + sqlLastDate + "'and StaClaId=a.StaClaId) as kkk, (select sum(StaTotal) from N25_Traditional_Stats where StaTerId=a.StaTerId and  StaClaId=a.StaClaId and StaDate in ('" + sqlData1 + "~" + sqlData2 + "','" + sqlLastDate + "')) as doubweekscore  from N25_Traditional_Stats a  left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId  where  GraId='" + gr2.Replace("'", "''") + "' and StaTerId='" + sqlTerId + "' and StaDate='" + sqlData1 + "~" + sqlData2 + "'  order by GraSort,ClaSort     ");
                    if (all.Rows.Count > 0)
                    {
                        for (int i = 0; i < all.Rows.Count; i++)
                        {
                            // The counters are cleared per class. Without this, the border and
                            // total checks would compare against counts carried over from the
                            // previous class row.
                            otherColumnNumber = 0;
                            otherOrderColumn = 0;
                            orderColumn = 0;
                            tableHTML.Append("<tr><td valign='middle' align='center'>" + all.Rows[i]["ClaName"].ToString() + "</td>");
                            //纪律
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "1")
                                {

                                    otherColumnNumber = otherColumnNumber + 1;
                                    if (proEndCount == otherColumnNumber)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid ' >" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                    else
                                    {
                                        tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                }

                            }
                            //内务
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "2")
                                {
                                    // With pro2Count 3, the StaTotal_1 cell is appended right
                                    // after the third group-2 value. That gives four cells for the
                                    // group, as the header's colspan 4 expects.
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    orderColumn = orderColumn + 1;
                                    if (pro2Count == orderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid ' >" + all.Rows[i]["StaTotal_1"].ToString() + "</td>");
                                    }
                                }
                            }
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "3")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    otherOrderColumn = otherOrderColumn + 1;
                                    if (pro3Count == otherOrderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_2"].ToString() + "</td>");
                                    }
                                }
                            }
                            // The closing cells read kkk and doubweekscore by alias. Both branches
                            // of the query define these aliases, so the same row code works in
                            // either branch.
                            tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["StaTotal"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["kkk"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["doubweekscore"].ToString() + "</td></tr>");
                        }
                    }
                    else
                    {//防止出现空白表格,下同
                        // This flag belongs to the second grade and is checked alongside the other
                        // two at the end.
                        twoGra_rowCount = 0;
                    }

                }
                else
                {
                    /* -----------------------------上周无数据的情况
                    */
                    // 初始化工作

                    System.Data.DataTable proTableName = db.DataTable("select * from N25_Traditional_Table  ");//考察表头信息
                    // The odd-week branch for the second grade rebuilds the same header from the
                    // item table, using counters local to this branch.
                    int proCount = proTableName.Rows.Count;//取得表头数量

                    /* *******************
                     * 计算跨列列数
                    **********************************/

                    System.Data.DataTable dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=2");//部分总分的列数
                    int pro2Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=3");//全部总分的列数
                    int pro3Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=1");//用于标记最后一列
                    int proEndCount = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    int otherColumnNumber = 0;//年级组常规检查的列数

                    int orderColumn = 0;
                    int otherOrderColumn = 0;
                    int withendColumn = 0;
                    int spotCheckColumn = 0;

                    /* *******************
                    * 计算跨列列数完成
                    **********************************/


                    //table表头内容
                    tableHTML.Append("<table border='1' width='100%'   cellpadding='0'  cellspacing='0'    style='border-right: black 1.5px solid; border-top: black 1.5px solid; border-left: black 1.5px solid; border-bottom: black 1.5px solid' >");
                    tableHTML.Append("<tr><td valign='middle' align='center' rowspan='2' ><b>初二</b></td>");
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "1")
                        {
                            withendColumn = withendColumn + 1;
                            if (withendColumn == proEndCount)
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'  style='border-right:black 1.5px solid '  ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                            else
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'   ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            otherColumnNumber = otherColumnNumber + 1;
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            otherOrderColumn = otherOrderColumn + 1;
                        }

                    }
                    otherColumnNumber = otherColumnNumber + 1;//列数加上总分，因为在后续中放置进在表头里去了
                    otherOrderColumn = otherOrderColumn + 1;//列数加上总分

                    alinecount = withendColumn + otherColumnNumber + otherOrderColumn + 4;//班级+本周总分+上周总分+两周总分
                    tableHTML.Append("<td colspan='" + otherColumnNumber.ToString() + "'valign='middle' align='center' style='border-right:black 1.5px solid ' >年级组常规检查60%</td><td colspan='" + otherOrderColumn.ToString() + "' valign='middle' align='center' style='border-right:black 1.5px solid '>学生处抽查40%</td>");
                    tableHTML.Append("<td valign='middle' align='center' rowspan='2'><b>本周总分</b></td><td valign='middle' align='center' rowspan='2'><b>上周总分</b></td><td valign='middle' align='center' rowspan='2'><b>两周总分</b></td></tr>");

                    tableHTML.Append("<tr>");
                    for (int i = 0; i < proCount; i++)
                    {

                        if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            orderColumn = orderColumn + 1;
                            if (pro2Count == orderColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '><b>总分1</b></td>");
                            }

                        }
                    }
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            spotCheckColumn = spotCheckColumn + 1;
                            if (pro3Count == spotCheckColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '><b>总分2</b></td>");
                            }
                        }
                    }
                    tableHTML.Append("</tr>");
                    //表头内容结束

                    //表格内数据
                    System.Data.DataTable all = db.DataTable("select *,0 as kkk,StaTotal as doubweekscore from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId  where  GraId='" + gr2 + "' and StaTerId='" + sqlTerId + "' and StaDate='" + sqlData1 + "~" + sqlData2 + "'  order by GraSort,ClaSort    ");
                    if (all.Rows.Count > 0)
                    {
                        for (int i = 0; i < all.Rows.Count; i++)
                        {
                            otherColumnNumber = 0;
                            otherOrderColumn = 0;
                            orderColumn = 0;
                            tableHTML.Append("<tr><td valign='middle' align='center'>" + all.Rows[i]["ClaName"].ToString() + "</td>");
                            //纪律
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "1")
                                {

                                    otherColumnNumber = otherColumnNumber + 1;
                                    if (proEndCount == otherColumnNumber)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center'  style='border-right:black 1.5px solid '>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                    else
                                    {
                                        tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                }

                            }
                            //内务
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "2")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    orderColumn = orderColumn + 1;
                                    if (pro2Count == orderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_1"].ToString() + "</td>");
                                    }
                                }
                            }
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "3")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    otherOrderColumn = otherOrderColumn + 1;
                                    if (pro3Count == otherOrderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_2"].ToString() + "</td>");
                                    }
                                }
                            }
                            tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["StaTotal"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["kkk"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["doubweekscore"].ToString() + "</td></tr>");
                        }
                    }
                    else
                    {//防止出现空白表格,下同
                        twoGra_rowCount = 0;
                    }
                    /*
                     * ------------------------------------------完成
                     */

                }

                /* 初二得分计算及相关综合处理
                 * 计算过程为：
                 * 按条取出，分班计算
                */
                string summarize = "";
                string thisWeeks = data1 + "~" + data2;
                // The second grade's summary sentence starts with its own label. GetSingleWeek is
                // called with gr2 and the current week key.
                summarize = "初二年级获得本周较好班级的是:" + GetSingleWeek(gr2, TerId, thisWeeks) + "，";
                string thisWks_1 = "";//第一周
                string thisWks_2 = "";//第二周
                if (thisWeek % 2 == 0)
                {

                    thisWks_2 = data1 + "~" + data2;//第二周是本周
                    System.Data.DataTable weeks_dt = db.DataTable("select DISTINCT top 2   StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId where StaDate<='" + sqlData1 + "~" + sqlData2 + "' and StaTerId='" + sqlTerId + "' and  GraId='" + gr2 + "'  order by StaDate desc ");
                    if (weeks_dt.Rows.Count > 0)
                    {
                        // Row 1 is read as the first week of the pair, and the current key is the
                        // second. The Rows.Count test only rules out an empty result.
                        thisWks_1 = weeks_dt.Rows[1]["StaDate"].ToString();//第一周
                    }
                    // The winner text is wrapped into the same sentence, ending with the Chinese
                    // full stop, so each grade's summary reads as one line.
                    summarize = summarize + "&nbsp;&nbsp;获得两周优胜班级的是:" + Get_DoubleWeek_winner(gr2, TerId, thisWks_2, thisWks_1) + "。";
                }
                else
                {
                    summarize += "&nbsp;&nbsp;获得两周优胜班级的是:。";
                }

                // The second grade's table is closed before its summary, mirroring the first
                // grade.
                tableHTML.Append("</table><div>" + summarize + "</div><br>");

            }
            else
            {//没有产生班级内容结果。
                // When no week number is found for the second grade, no row or table is emitted
                // for it, and only its flag records the gap.
                twoGra_rowCount = 0;
            }
            //初二教学结束

            //初三教学开始
            alinecount = 0;
            // The third grade repeats the pattern with gr3. The header_date computed once at the
            // top is shared by all three grades.
            thisWeek = N25_Traditional_Stats_weekcount_greid(TerId, data1 + "~" + data2, gr3);
            if (thisWeek != 0)//0表示未找到数据
            {
                // The week number printed here is the third grade's own, from the count call just
                // above.
                tableHTML.Append(" <tr><td valign='middle' align='right'>" + header_date + " 第" + thisWeek.ToString() + "周&nbsp; &nbsp;</td></tr>" + "<tr><td>");

                //如果是2的倍数，则计算上周的数据。否则不计算。
                if (thisWeek % 2 == 0)
                {
                    string lastDate = "";
                    // This query works as in the other grades but uses gr3, so the paired week is
                    // found among keys stored for classes of this grade.
                    System.Data.DataTable lastweek_date_dt = db.DataTable("select top 2 StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId   where StaTerId='" + sqlTerId + "' and StaDate<'" + sqlData1 + "~" + sqlData2 + "' and GraId='" + gr3 + "'  group by StaDate  order by StaDate desc");
                    if (lastweek_date_dt.Rows.Count > 0)
                    {
                        lastDate = lastweek_date_dt.Rows[0][0].ToString();
                    }
                    // 初始化工作

                    System.Data.DataTable proTableName = db.DataTable("select * from N25_Traditional_Table  ");//考察表头信息
                    int proCount = proTableName.Rows.Count;//取得表头数量

                    /* *******************
                     * 计算跨列列数
                       **********************************/
                    System.Data.DataTable dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=2");//部分总分的列数
                    // Again, each count query returns one row even when no item has that TabCheck.
                    // In that case the count is 0 and the matching total cell is never written.
                    int pro2Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=3");//全部总分的列数
                    int pro3Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=1");//用于标记最后一列
                    int proEndCount = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    int otherColumnNumber = 0;//年级组常规检查的列数

                    int orderColumn = 0;
                    int otherOrderColumn = 0;
                    int withendColumn = 0;
                    int spotCheckColumn = 0;

                    /* *******************
                    * 计算跨列列数完成
                       **********************************/
                    //table表头内容
                    tableHTML.Append("<table border='1' width='100%'   cellpadding='0'  cellspacing='0'  style='border-right: black 1.5px solid; border-top: black 1.5px solid; border-left: black 1.5px solid; border-bottom: black 1.5px solid' >");
                    // The label text here has a leading space inside the bold tag. The odd-week
                    // branch writes the same label without it.
                    tableHTML.Append("<tr><td valign='middle' align='center' rowspan='2' ><b> 初三</b></td>");
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "1")
                        {
                            withendColumn = withendColumn + 1;
                            if (withendColumn == proEndCount)
                            {
                                // As in the other grades, only the group-1 item whose running
                                // count equals proEndCount gets the thick right border.
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'  style='border-right:black 1.5px solid '  ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                            else
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'   ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            otherColumnNumber = otherColumnNumber + 1;
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            otherOrderColumn = otherOrderColumn + 1;
                        }

                    }
                    otherColumnNumber = otherColumnNumber + 1;//列数加上总分，因为在后续中放置进在表头里去了
                    otherOrderColumn = otherOrderColumn + 1;//列数加上总分

                    alinecount = withendColumn + otherColumnNumber + otherOrderColumn + 4;//班级+本周总分+上周总分+两周总分，计算下行总数
                    // The group spans are the item counts plus one. With five group-1, three
                    // group-2 and two group-3 items, the titles get colspan 4 and 3, and a row has
                    // 1 + 5 + 4 + 3 + 3 = 16 cells.
                    tableHTML.Append("<td colspan='" + otherColumnNumber.ToString() + "'valign='middle' align='center' style='border-right:black 1.5px solid ' >年级组常规检查60%</td><td colspan='" + otherOrderColumn.ToString() + "' valign='middle' align='center' style='border-right:black 1.5px solid '>学生处抽查40%</td>");
                    tableHTML.Append("<td valign='middle' align='center' rowspan='2'><b>本周总分</b></td><td valign='middle' align='center' rowspan='2'><b>上周总分</b></td><td valign='middle' align='center' rowspan='2'><b>两周总分</b></td></tr>");

                    tableHTML.Append("<tr>");
                    for (int i = 0; i < proCount; i++)
                    {

                        if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            orderColumn = orderColumn + 1;
                            if (pro2Count == orderColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '><b>总分1</b></td>");
                            }

                        }
                    }
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            spotCheckColumn = spotCheckColumn + 1;
                            if (pro3Count == spotCheckColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '><b>总分2</b></td>");
                            }
                        }
                    }
                    tableHTML.Append("</tr>");
                    //表头内容结束

                    //表格内数据
                    string sqlLastDate = lastDate.Replace("'", "''");
                    // This even-week row query for gr3 works as for the other grades. A class with
                    // 70 this week and 90 last week shows 70, 90 and 160 in its three total
                    // columns.
                    System.Data.DataTable all = db.DataTable("select *,(select StaTotal from N25_Traditional_Stats where StaTerId='" + sqlTerId + "' and StaDate='" + sqlLastDate + "'and StaClaId=a.StaClaId) as kkk, (select sum(StaTotal) from N25_Traditional_Stats where StaTerId=a.StaTerId and  StaClaId=a.StaClaId and StaDate in ('" + sqlData1 + "~" + sqlData2 + "','" + sqlLastDate + "')) as doubweekscore  from N25_Traditional_Stats a  left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId  where  GraId='" + gr3.Replace("'", "''") + "' and StaTerId='" + sqlTerId + "' and StaDate='" + sqlData1 + "~" + sqlData2 + "'  order by GraSort,ClaSort     ");
                    if (all.Rows.Count > 0)
                    {
                        for (int i = 0; i < all.Rows.Count; i++)
                        {
                            otherColumnNumber = 0;
                            otherOrderColumn = 0;
                            orderColumn = 0;
                            // Each class row opens with the class name, matching the grade label
                            // column of the header.
                            tableHTML.Append("<tr><td valign='middle' align='center'>" + all.Rows[i]["ClaName"].ToString() + "</td>");
                            //纪律
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "1")
                                {

                                    otherColumnNumber = otherColumnNumber + 1;
                                    if (proEndCount == otherColumnNumber)
                                    {
                                        // The thick border on the last group-1 value lines up with
                                        // the bordered last group-1 header cell above it.
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                    else
                                    {
                                        tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                }

                            }
                            //内务
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "2")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    orderColumn = orderColumn + 1;
                                    if (pro2Count == orderColumn)
                                    {
                                        // StaTotal_1 is placed right after the last group-2 value,
                                        // under the 总分1 header.
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_1"].ToString() + "</td>");
                                    }
                                }
                            }
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "3")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    otherOrderColumn = otherOrderColumn + 1;
                                    if (pro3Count == otherOrderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_2"].ToString() + "</td>");
                                    }
                                }
                            }
                            // The three closing values follow the header order of 本周总分, 上周总分 and
                            // 两周总分.
                            tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["StaTotal"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["kkk"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["doubweekscore"].ToString() + "</td></tr>");
                        }
                    }
                    else
                    {//防止出现空白表格,下同
                        // The third grade's flag is cleared when its even-week query finds no
                        // class rows.
                        ThreeGra_rowCount = 0;
                    }

                }
                else
                {
                    /* -----------------------------上周无数据的情况
                    */
                    // 初始化工作

                    System.Data.DataTable proTableName = db.DataTable("select * from N25_Traditional_Table  ");//考察表头信息
                    // The third grade's odd branch starts its own layout with fresh local
                    // counters, just as the even branch does.
                    int proCount = proTableName.Rows.Count;//取得表头数量

                    /* *******************
                     * 计算跨列列数
                    **********************************/

                    System.Data.DataTable dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=2");//部分总分的列数
                    int pro2Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=3");//全部总分的列数
                    int pro3Count = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    dt_getColumnnumber = db.DataTable("select count(TabId) from N25_Traditional_Table where  TabCheck=1");//用于标记最后一列
                    int proEndCount = int.Parse(dt_getColumnnumber.Rows[0][0].ToString());

                    int otherColumnNumber = 0;//年级组常规检查的列数

                    int orderColumn = 0;
                    int otherOrderColumn = 0;
                    int withendColumn = 0;
                    int spotCheckColumn = 0;

                    /* *******************
                    * 计算跨列列数完成
                    **********************************/


                    //table表头内容
                    tableHTML.Append("<table border='1' width='100%'   cellpadding='0'  cellspacing='0' style='border-right: black 1.5px solid; border-top: black 1.5px solid; border-left: black 1.5px solid; border-bottom: black 1.5px solid'   >");
                    // In this branch the label has no extra space, unlike the even branch of the
                    // same grade.
                    tableHTML.Append("<tr><td valign='middle' align='center' rowspan='2' ><b>初三</b></td>");
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "1")
                        {
                            withendColumn = withendColumn + 1;
                            if (withendColumn == proEndCount)
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'  style='border-right:black 1.5px solid '  ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                            else
                            {
                                tableHTML.Append("<td valign='middle' align='center' rowspan='2'   ><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            }
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            otherColumnNumber = otherColumnNumber + 1;
                        }
                        else if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            otherOrderColumn = otherOrderColumn + 1;
                        }

                    }
                    otherColumnNumber = otherColumnNumber + 1;//列数加上总分，因为在后续中放置进在表头里去了
                    otherOrderColumn = otherOrderColumn + 1;//列数加上总分

                    alinecount = withendColumn + otherColumnNumber + otherOrderColumn + 4;//班级+本周总分+上周总分+两周总分
                    // Both group titles carry the thick right border here, matching the cell
                    // borders written under them in the body.
                    tableHTML.Append("<td colspan='" + otherColumnNumber.ToString() + "'valign='middle' align='center' style='border-right:black 1.5px solid ' >年级组常规检查60%</td><td colspan='" + otherOrderColumn.ToString() + "' valign='middle' align='center' style='border-right:black 1.5px solid '>学生处抽查40%</td>");
                    tableHTML.Append("<td valign='middle' align='center' rowspan='2'><b>本周总分</b></td><td valign='middle' align='center' rowspan='2'><b>上周总分</b></td><td valign='middle' align='center' rowspan='2'><b>两周总分</b></td></tr>");

                    tableHTML.Append("<tr>");
                    for (int i = 0; i < proCount; i++)
                    {

                        if (proTableName.Rows[i]["TabCheck"].ToString() == "2")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            orderColumn = orderColumn + 1;
                            if (pro2Count == orderColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '><b>总分1</b></td>");
                            }

                        }
                    }
                    for (int i = 0; i < proCount; i++)
                    {
                        if (proTableName.Rows[i]["TabCheck"].ToString() == "3")
                        {
                            tableHTML.Append("<td valign='middle' align='center'><b>" + proTableName.Rows[i][1].ToString() + "</b></td>");
                            spotCheckColumn = spotCheckColumn + 1;
                            if (pro3Count == spotCheckColumn)
                            {
                                tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '><b>总分2</b></td>");
                            }
                        }
                    }
                    tableHTML.Append("</tr>");
                    //表头内容结束

                    //表格内数据
                    System.Data.DataTable all = db.DataTable("select *,0 as kkk,StaTotal as doubweekscore from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId  where  GraId='" + gr3 + "' and StaTerId='" + sqlTerId + "' and StaDate='" + sqlData1 + "~" + sqlData2 + "'  order by GraSort,ClaSort    ");
                    if (all.Rows.Count > 0)
                    {
                        for (int i = 0; i < all.Rows.Count; i++)
                        {
                            otherColumnNumber = 0;
                            otherOrderColumn = 0;
                            orderColumn = 0;
                            // Each class row starts with its name; the counters reset just above
                            // keep the border checks in step with the header.
                            tableHTML.Append("<tr><td valign='middle' align='center'>" + all.Rows[i]["ClaName"].ToString() + "</td>");
                            //纪律
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "1")
                                {

                                    otherColumnNumber = otherColumnNumber + 1;
                                    if (proEndCount == otherColumnNumber)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                    else
                                    {
                                        tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    }
                                }

                            }
                            //内务
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "2")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    orderColumn = orderColumn + 1;
                                    if (pro2Count == orderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_1"].ToString() + "</td>");
                                    }
                                }
                            }
                            for (int j = 0; j < proCount; j++)
                            {
                                if (proTableName.Rows[j]["TabCheck"].ToString() == "3")
                                {
                                    tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["Pro" + proTableName.Rows[j][0].ToString() + ""].ToString() + "</td>");
                                    otherOrderColumn = otherOrderColumn + 1;
                                    if (pro3Count == otherOrderColumn)
                                    {
                                        tableHTML.Append("<td valign='middle' align='center' style='border-right:black 1.5px solid '>" + all.Rows[i]["StaTotal_2"].ToString() + "</td>");
                                    }
                                }
                            }
                            // With kkk fixed at 0, the last-week column shows 0 rather than empty
                            // text, which tells odd weeks apart from even weeks that have no
                            // earlier row.
                            tableHTML.Append("<td valign='middle' align='center'>" + all.Rows[i]["StaTotal"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["kkk"].ToString() + "</td><td valign='middle' align='center'>" + all.Rows[i]["doubweekscore"].ToString() + "</td></tr>");
                        }
                    }
                    else
                    {//防止出现空白表格,下同
                        // The third grade's odd-week branch clears its flag on an empty result,
                        // just as the even branch does.
                        ThreeGra_rowCount = 0;
                    }
                    /*
                     * ------------------------------------------完成
                     */

                }

                /* 初三得分计算及相关综合处理
                 * 计算过程为：
                 * 按条取出，分班计算
                */
                string summarize = "";
                string thisWeeks = data1 + "~" + data2;
                // The third grade's summary works the same way as the others, with gr3 passed to
                // GetSingleWeek.
                summarize = "初三年级获得本周较好班级的是:" + GetSingleWeek(gr3, TerId, thisWeeks) + "，";
                string thisWks_1 = "";//第一周
                string thisWks_2 = "";//第二周
                if (thisWeek % 2 == 0)
                {

                    thisWks_2 = data1 + "~" + data2;//第二周是本周
                    // The two most recent distinct keys up to the current one are read for gr3.
                    // Row 1 becomes the first week of the pair passed on below.
                    System.Data.DataTable weeks_dt = db.DataTable("select DISTINCT top 2   StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId where StaDate<='" + sqlData1 + "~" + sqlData2 + "' and StaTerId='" + sqlTerId + "' and  GraId='" + gr3 + "'  order by StaDate desc ");
                    if (weeks_dt.Rows.Count > 0)
                    {
                        thisWks_1 = weeks_dt.Rows[1]["StaDate"].ToString();//第一周
                    }
                    // The pair is passed with the current week first and the earlier week second,
                    // the same argument order used for the other grades.
                    summarize = summarize + "&nbsp;&nbsp;获得两周优胜班级的是:" + Get_DoubleWeek_winner(gr3, TerId, thisWks_2, thisWks_1) + "。";
                }
                else
                {
                    summarize += "&nbsp;&nbsp;获得两周优胜班级的是:。";
                }

                // The third grade's table and summary close its section, which is the last grade
                // section before the outer table ends.
                tableHTML.Append("</table><div>" + summarize + "</div><br>");

            }
            else
            {//没有产生班级内容结果。
                // When no week number is found for the third grade, no section is written for it,
                // and its flag is cleared.
                ThreeGra_rowCount = 0;
            }

            //初三教学结束
            tableHTML.Append("</td></tr></table>");


            // The report is thrown away only when all three flags are 0. If even one grade had
            // class rows, the tables of empty grades stay in the output with their headers and
            // summaries.
            if (oneGra_rowCount == 0 && twoGra_rowCount == 0 && ThreeGra_rowCount == 0)
            {
                // Removing from index 0 for the whole length empties the builder, so the method
                // returns an empty string in this case.
                tableHTML.Remove(0, tableHTML.Length);
                // The alert is registered as a startup script with the type string and the key
                // "alert", so it runs once when the page loads. ASP.NET ignores a second
                // registration with the same type and key during the same request.
                Page.ClientScript.RegisterStartupScript(typeof(string), "alert", "<script language='javascript' type='text/javascript'>alert('当前日期下没有可用的数据!!!')</script>");
            }
            // The caller receives the whole report as one HTML string, or an empty string when no
            // grade had data.
            return tableHTML.ToString();
        }        

    }
}
