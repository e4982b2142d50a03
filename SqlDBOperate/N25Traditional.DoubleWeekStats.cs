/*
 * Builds an HTML score table for one grade covering the current two-week window. It also counts
 * recorded weeks in a term, overall or per grade, and sends HTML markup to the browser as a
 * spreadsheet download. GetDoubleWeek_Scores_type3 finds the newest recorded date for the term and
 * grade. It asks N25_Traditional_Stats_weekcount_greid where that date falls in the term, and the
 * parity of that number decides whether the previous date joins the newest one. Each class's rows
 * on those dates are paired into last-week, this-week and two-week totals, laid out in blocks of
 * at most twelve classes in the given Literal's Text. ExportToExcel wraps such markup in a
 * worksheet header and ends the response with it as an attachment. Caller-supplied ids and dates
 * reach the SQL text only through EscapeSqlValue.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

namespace SqlDBOperate
{
    public partial class N25Traditional
    {

        /// <summary>
        /// 年级双周常规管理生成终止版的表
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="GreId"></param>
        /// <param name="Literal1"></param>
        public void GetDoubleWeek_Scores_type3(string TerId, string GreId, System.Web.UI.WebControls.Literal Literal1)
        {

            // The three grade ids are looked up by grade name so the GreId argument can be matched
            // against them; a GreId equal to none of the three leaves Literal1 empty, since no
            // branch below runs.
            string GreId1 = "";
            string GreId2 = "";
            string GreId3 = "";

            // Each lookup reads Rows[0] without a count check, so the method throws if any of the
            // three grade names has no row in N25_Basic_Grade.
            DataTable mydt = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初一' ");
            GreId1 = mydt.Rows[0][0].ToString();
            mydt = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初二'");
            GreId2 = mydt.Rows[0][0].ToString();
            mydt = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初三'");
            GreId3 = mydt.Rows[0][0].ToString();
            // Cleared before any work so that an unknown grade, a term with no records or a branch
            // with no class rows all end with an empty Literal rather than markup from an earlier
            // call.
            Literal1.Text = "";

            // Yields at most the two newest distinct StaDate values recorded for this term and
            // grade, newest first; they are the only candidates for the reporting window.
            mydt = db.DataTable("select top 2 StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId where StaTerId='" + EscapeSqlValue(TerId) + "' and GraId='" + EscapeSqlValue(GreId) + "'    group by StaDate  order by StaDate desc");
            string endDate = "";
            string endDate1 = "";
            // With no recorded dates for the term and grade nothing is built and Literal1 keeps
            // the empty text set above.
            if (mydt.Rows.Count > 0)
            {
                // weeks is the ordinal of the newest date among all distinct dates of this term
                // and grade, counting from one; with five dates recorded it is 5.
                int weeks = N25_Traditional_Stats_weekcount_greid(TerId, mydt.Rows[0][0].ToString(), GreId);
                // An even ordinal means the newest date closes a pair, so the window is the two
                // newest dates. An even ordinal is at least 2, which guarantees Rows[1] exists;
                // e.g. four dates give weeks 4 and a window of the third and fourth.
                if (weeks % 2 == 0)
                {
                    endDate = mydt.Rows[0][0].ToString();
                    endDate1 = mydt.Rows[1][0].ToString();

                }
                else
                {
                    // An odd ordinal means the newest date opens a new pair, so both bounds are
                    // the newest date and the IN list below matches that one date only; e.g. five
                    // dates give weeks 5 and only the fifth is reported.
                    endDate = mydt.Rows[0][0].ToString();
                    endDate1 = mydt.Rows[0][0].ToString();
                }



                // Branch for the first of the three grades; the other two branches repeat this
                // body with only cosmetic differences.
                if (GreId == GreId1)
                {
                    // Opening table tag; it is replaced by an empty string further down if the
                    // class query returns no rows.
                    Literal1.Text = "<table  border='1' bordercolor='#000000' cellpadding='0' cellspacing='0' style='border-collapse: collapse;word-break:break-all;word-break:break-word; ' width='100%'>";

                    // Ordering by ClaSort, then class id, then StaDate puts the one or two rows of
                    // each class next to each other with the earlier date first, which the pairing
                    // loop relies on. k is the grade name joined to the class name and identifies
                    // a class across both dates.
                    DataTable dt = db.DataTable("select *,GraName+ClaName as k from  N25_Traditional_Stats  left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + EscapeSqlValue(TerId) + "' and StaDate in('" + endDate + "','" + endDate1 + "') and GraId='" + EscapeSqlValue(GreId) + "' order by ClaSort,GraId,ClaId,StaDate");
                    // str2, str3, str6 and str7 collect the class-name, two-week, this-week and
                    // last-week cells of the first block; str4, str5, str9 and str10 collect the
                    // same rows for the second block.
                    string str2 = "";
                    string str3 = "";
                    string str4 = "";
                    string str5 = "";
                    string str6 = "";
                    string str7 = "";
                    string str9 = "";
                    string str10 = "";
                    string str_name = "";
                    // col_count counts classes emitted, not rows read; it picks the block each
                    // class goes into and later sets the colspan of the date row.
                    int col_count = 0;
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // The displayed label is k with its final character removed.
                            str_name = dt.Rows[i]["k"].ToString().Substring(0, dt.Rows[i]["k"].ToString().Length - 1);
                            // The first twelve classes (col_count 0 to 11) go into the first
                            // block; every later class goes into the second.
                            if (col_count < 12)
                            {
                                // The last row has no successor to compare with, so it is always
                                // handled as an unpaired class further down.
                                if (i != (dt.Rows.Count - 1))
                                {
                                    // Equal k on consecutive rows means the class has records on
                                    // both dates; thanks to the sort, row i holds the earlier date
                                    // and row i+1 the later one.
                                    if (dt.Rows[i]["k"].ToString() == dt.Rows[i + 1]["k"].ToString())
                                    {
                                        // Two-week total of both rows; e.g. 42.5 on the earlier
                                        // date and 40 on the later give 82.5, printed with one
                                        // decimal as "82.5".
                                        float number = float.Parse(dt.Rows[i]["StaTotal"].ToString()) + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString());

                                        str2 = str2 + "<td align='center' >" + str_name + "</td>";
                                        str3 = str3 + "<td align='center'>" + number.ToString("F1") + "</td>";
                                        // The later row fills the this-week cell and the earlier
                                        // row the last-week cell, so the columns stay in date
                                        // order.
                                        str6 = str6 + "<td align='center' >" + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString()).ToString() + "</td>";
                                        str7 = str7 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        // Skips the partner row; together with the loop's own
                                        // increment, one class consumes two rows in this case.
                                        i++;
                                        col_count++;
                                    }
                                    else
                                    {

                                        // A class with only one row in the window shows that total
                                        // as both its two-week and this-week value, with 0 for
                                        // last week. The value is printed with the default float
                                        // format, so 40 appears as "40", not "40.0". In an odd
                                        // week every class lands here, since the IN list holds one
                                        // date.
                                        str2 = str2 + "<td align='center' >" + str_name + "</td>";
                                        str3 = str3 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str6 = str6 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str7 = str7 + "<td align='center' >0</td>";
                                        col_count++;

                                    }
                                }
                                else
                                {
                                    // Reaching the final row means it had no partner; a partner
                                    // would have been consumed by the previous iteration's i++,
                                    // ending the loop.
                                    str2 = str2 + "<td align='center' >" + str_name + "</td>";
                                    str3 = str3 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str6 = str6 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str7 = str7 + "<td align='center' >0</td>";
                                    col_count++;
                                }
                            }
                            else
                            {

                                // From the thirteenth class on, the same pairing logic fills the
                                // second block's strings instead of the first block's.
                                if (i != (dt.Rows.Count - 1))
                                {
                                    if (dt.Rows[i]["k"].ToString() == dt.Rows[i + 1]["k"].ToString())
                                    {
                                        float number = float.Parse(dt.Rows[i]["StaTotal"].ToString()) + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString());

                                        str4 = str4 + "<td align='center' >" + str_name + "</td>";
                                        str5 = str5 + "<td align='center'>" + number.ToString("F1") + "</td>";
                                        // str9 takes the later date and str10 the earlier one,
                                        // mirroring str6 and str7 in the first block.
                                        str9 = str9 + "<td align='center' >" + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString()).ToString() + "</td>";
                                        str10 = str10 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        i++;
                                        col_count++;
                                    }
                                    else
                                    {

                                        str4 = str4 + "<td align='center' >" + str_name + "</td>";
                                        str5 = str5 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str9 = str9 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str10 = str10 + "<td align='center' >0</td>";
                                        col_count++;

                                    }
                                }
                                else
                                {
                                    // Unpaired last row of a second-block class, handled like the
                                    // first block's unpaired case with 0 for last week.
                                    str4 = str4 + "<td align='center' >" + str_name + "</td>";
                                    str5 = str5 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str9 = str9 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str10 = str10 + "<td align='center' >0</td>";
                                    col_count++;
                                }
                            }
                        }
                        // Twelve or fewer classes fit in one block of four rows; thirteen or more
                        // produce both blocks, each with its own class header row.
                        if (col_count < 13)
                        {
                            // Row order within a block is class names, last week, this week and
                            // two-week total, each led by a bold label cell.
                            Literal1.Text = Literal1.Text + "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" + str2 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>上周总分</td>" + str7 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>本周总分</td>" + str6 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" + str3 + "</tr>";
                            // colspan is the class count plus the label column, e.g. nine classes
                            // give 10. The range text takes the first ten characters of the
                            // earlier date value and the ten characters from index 11 of the later
                            // one, so Substring throws if a StaDate value is shorter than 21
                            // characters.
                            Literal1.Text = Literal1.Text + "<tr><td  height='1' align='center' colspan='" + (col_count + 1) + "'> 日期段 " + endDate1.Substring(0, 10) + "~" + endDate.Substring(11, 10) + "</td></tr>";
                        }
                        else
                        {
                            Literal1.Text = Literal1.Text + "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" + str2 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>上周总分</td>" + str7 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>本周总分</td>" + str6 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" + str3 + "</tr>";
                            // The second block repeats the four labelled rows using the thirteenth
                            // class onward.
                            Literal1.Text = Literal1.Text + "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" + str4 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>上周总分</td>" + str10 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>本周总分</td>" + str9 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" + str5 + "</tr>";
                            // colspan here still uses the total class count of both blocks, e.g.
                            // twenty classes give 21.
                            Literal1.Text = Literal1.Text + "<tr><td  height='1' align='center' colspan='" + (col_count + 1) + "'> 日期段 " + endDate1.Substring(0, 10) + "~" + endDate.Substring(11, 10) + "</td></tr>";
                        }
                        // The table is closed only on this path; the empty-result path below
                        // replaces everything instead.
                        Literal1.Text = Literal1.Text + "</table>";


                    }
                    else
                    {
                        // Drops the opening tag written above, so a window with no class rows
                        // leaves the Literal empty.
                        Literal1.Text = "";
                    }
                }
                else if (GreId == GreId2)
                {

                    // Second grade's branch: same window, table markup and two-block layout as the
                    // first grade's branch.
                    Literal1.Text = "<table  border='1' bordercolor='#000000' cellpadding='0' cellspacing='0' style='border-collapse: collapse;word-break:break-all;word-break:break-word; ' width='100%'>";

                    // Identical to the first branch's query; only the GreId passed in differs, and
                    // it equals the second grade's id here.
                    DataTable dt = db.DataTable("select *,GraName+ClaName as k from  N25_Traditional_Stats  left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + EscapeSqlValue(TerId) + "' and StaDate in('" + endDate + "','" + endDate1 + "') and GraId='" + EscapeSqlValue(GreId) + "' order by ClaSort,GraId,ClaId,StaDate");
                    string str2 = "";
                    string str3 = "";
                    string str4 = "";
                    string str5 = "";
                    string str6 = "";
                    string str7 = "";
                    string str9 = "";
                    string str10 = "";
                    string str_name = "";
                    // Starts at zero per call, so the twelve-class threshold applies to this
                    // grade's classes only.
                    int col_count = 0;
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // The label again drops the last character of the combined grade and
                            // class name.
                            str_name = dt.Rows[i]["k"].ToString().Substring(0, dt.Rows[i]["k"].ToString().Length - 1);
                            if (col_count < 12)
                            {
                                if (i != (dt.Rows.Count - 1))
                                {
                                    // Consecutive rows with the same k are the same class on the
                                    // earlier and the later date, in that order.
                                    if (dt.Rows[i]["k"].ToString() == dt.Rows[i + 1]["k"].ToString())
                                    {
                                        float number = float.Parse(dt.Rows[i]["StaTotal"].ToString()) + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString());

                                        str2 = str2 + "<td align='center' >" + str_name + "</td>";
                                        str3 = str3 + "<td align='center'>" + number.ToString("F1") + "</td>";
                                        str6 = str6 + "<td align='center' >" + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString()).ToString() + "</td>";
                                        str7 = str7 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        // Skipping the partner row keeps the next comparison on a
                                        // new class.
                                        i++;
                                        col_count++;
                                    }
                                    else
                                    {

                                        str2 = str2 + "<td align='center' >" + str_name + "</td>";
                                        str3 = str3 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str6 = str6 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str7 = str7 + "<td align='center' >0</td>";
                                        col_count++;

                                    }
                                }
                                else
                                {
                                    // col_count is incremented before the cells are appended here.
                                    // It is only read on the next iteration and after the loop, so
                                    // the output matches the other branches.
                                    col_count++;
                                    str2 = str2 + "<td align='center' >" + str_name + "</td>";
                                    str3 = str3 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str6 = str6 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str7 = str7 + "<td align='center' >0</td>";
                                }
                            }
                            else
                            {

                                // Classes from the thirteenth onward fill the second block exactly
                                // as in the first branch.
                                if (i != (dt.Rows.Count - 1))
                                {
                                    if (dt.Rows[i]["k"].ToString() == dt.Rows[i + 1]["k"].ToString())
                                    {
                                        float number = float.Parse(dt.Rows[i]["StaTotal"].ToString()) + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString());

                                        str4 = str4 + "<td align='center' >" + str_name + "</td>";
                                        str5 = str5 + "<td align='center'>" + number.ToString("F1") + "</td>";
                                        str9 = str9 + "<td align='center' >" + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString()).ToString() + "</td>";
                                        str10 = str10 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        i++;
                                        col_count++;
                                    }
                                    else
                                    {

                                        str4 = str4 + "<td align='center' >" + str_name + "</td>";
                                        str5 = str5 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str9 = str9 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str10 = str10 + "<td align='center' >0</td>";
                                        col_count++;

                                    }
                                }
                                else
                                {
                                    str4 = str4 + "<td align='center' >" + str_name + "</td>";
                                    str5 = str5 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str9 = str9 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str10 = str10 + "<td align='center' >0</td>";
                                    col_count++;
                                }
                            }
                        }
                        // At most twelve classes mean a single block; more produce two blocks
                        // sharing the date row.
                        if (col_count < 13)
                        {
                            Literal1.Text = Literal1.Text + "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" + str2 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>上周总分</td>" + str7 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>本周总分</td>" + str6 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" + str3 + "</tr>";
                            // The date row needs StaDate values of at least 21 characters, as in
                            // the first branch.
                            Literal1.Text = Literal1.Text + "<tr><td  height='1' align='center' colspan='" + (col_count + 1) + "'> 日期段 " + endDate1.Substring(0, 10) + "~" + endDate.Substring(11, 10) + "</td></tr>";
                        }
                        else
                        {
                            Literal1.Text = Literal1.Text + "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" + str2 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>上周总分</td>" + str7 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>本周总分</td>" + str6 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" + str3 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" + str4 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>上周总分</td>" + str10 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>本周总分</td>" + str9 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" + str5 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  height='1' align='center' colspan='" + (col_count + 1) + "'> 日期段 " + endDate1.Substring(0, 10) + "~" + endDate.Substring(11, 10) + "</td></tr>";
                        }
                        // Closes the table built in this branch.
                        Literal1.Text = Literal1.Text + "</table>";


                    }
                    else
                    {
                        // No class rows in the window: the opening tag is discarded and the
                        // Literal stays empty.
                        Literal1.Text = "";
                    }
                }

                else if (GreId == GreId3)
                {
                    // Third grade's branch, which repeats the same query, pairing and block layout
                    // again.
                    Literal1.Text = "<table  border='1' bordercolor='#000000' cellpadding='0' cellspacing='0' style='border-collapse: collapse;word-break:break-all;word-break:break-word; ' width='100%'>";

                    // Only the GreId value, here the third grade's id, differs from the other two
                    // branches' queries.
                    DataTable dt = db.DataTable("select *,GraName+ClaName as k from  N25_Traditional_Stats  left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + EscapeSqlValue(TerId) + "' and StaDate in('" + endDate + "','" + endDate1 + "') and GraId='" + EscapeSqlValue(GreId) + "' order by ClaSort,GraId,ClaId,StaDate");
                    string str2 = "";
                    string str3 = "";
                    string str4 = "";
                    string str5 = "";
                    string str6 = "";
                    string str7 = "";
                    string str9 = "";
                    string str10 = "";
                    string str_name = "";
                    int col_count = 0;
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // The displayed name omits the final character of k, as in the other
                            // branches.
                            str_name = dt.Rows[i]["k"].ToString().Substring(0, dt.Rows[i]["k"].ToString().Length - 1);
                            if (col_count < 12)
                            {
                                if (i != (dt.Rows.Count - 1))
                                {
                                    // The row pair for one class is earlier date then later date,
                                    // because of the StaDate sort key.
                                    if (dt.Rows[i]["k"].ToString() == dt.Rows[i + 1]["k"].ToString())
                                    {
                                        // Paired totals are summed and printed with one decimal;
                                        // unpaired totals keep the default float text.
                                        float number = float.Parse(dt.Rows[i]["StaTotal"].ToString()) + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString());

                                        str2 = str2 + "<td align='center' >" + str_name + "</td>";
                                        str3 = str3 + "<td align='center'>" + number.ToString("F1") + "</td>";
                                        str6 = str6 + "<td align='center' >" + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString()).ToString() + "</td>";
                                        str7 = str7 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        // Consumes the later-date row of the pair.
                                        i++;
                                        col_count++;
                                    }
                                    else
                                    {

                                        str2 = str2 + "<td align='center' >" + str_name + "</td>";
                                        str3 = str3 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str6 = str6 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str7 = str7 + "<td align='center' >0</td>";
                                        col_count++;

                                    }
                                }
                                else
                                {
                                    // The final row is unpaired by construction, so last week is
                                    // written as 0.
                                    str2 = str2 + "<td align='center' >" + str_name + "</td>";
                                    str3 = str3 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str6 = str6 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str7 = str7 + "<td align='center' >0</td>";
                                    col_count++;
                                }
                            }
                            else
                            {

                                // Second block for the thirteenth class onward.
                                if (i != (dt.Rows.Count - 1))
                                {
                                    if (dt.Rows[i]["k"].ToString() == dt.Rows[i + 1]["k"].ToString())
                                    {
                                        float number = float.Parse(dt.Rows[i]["StaTotal"].ToString()) + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString());

                                        str4 = str4 + "<td align='center' >" + str_name + "</td>";
                                        str5 = str5 + "<td align='center'>" + number.ToString("F1") + "</td>";
                                        str9 = str9 + "<td align='center' >" + float.Parse(dt.Rows[i + 1]["StaTotal"].ToString()).ToString() + "</td>";
                                        str10 = str10 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        i++;
                                        col_count++;
                                    }
                                    else
                                    {

                                        str4 = str4 + "<td align='center' >" + str_name + "</td>";
                                        str5 = str5 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str9 = str9 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                        str10 = str10 + "<td align='center' >0</td>";
                                        col_count++;

                                    }
                                }
                                else
                                {
                                    str4 = str4 + "<td align='center' >" + str_name + "</td>";
                                    str5 = str5 + "<td align='center'>" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str9 = str9 + "<td align='center' >" + float.Parse(dt.Rows[i]["StaTotal"].ToString()).ToString() + "</td>";
                                    str10 = str10 + "<td align='center' >0</td>";
                                    col_count++;
                                }
                            }
                        }
                        // A single block for up to twelve classes, two blocks otherwise.
                        if (col_count < 13)
                        {
                            Literal1.Text = Literal1.Text + "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" + str2 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>上周总分</td>" + str7 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>本周总分</td>" + str6 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" + str3 + "</tr>";
                            // The date row spans all emitted class columns plus the label column.
                            Literal1.Text = Literal1.Text + "<tr><td  height='1' align='center' colspan='" + (col_count + 1) + "'> 日期段 " + endDate1.Substring(0, 10) + "~" + endDate.Substring(11, 10) + "</td></tr>";
                        }
                        else
                        {
                            Literal1.Text = Literal1.Text + "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" + str2 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>上周总分</td>" + str7 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>本周总分</td>" + str6 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" + str3 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" + str4 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>上周总分</td>" + str10 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td align='center' style='font-weight:bold'>本周总分</td>" + str9 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" + str5 + "</tr>";
                            Literal1.Text = Literal1.Text + "<tr><td  height='1' align='center' colspan='" + (col_count + 1) + "'> 日期段 " + endDate1.Substring(0, 10) + "~" + endDate.Substring(11, 10) + "</td></tr>";
                        }
                        // Ends the table for the third grade.
                        Literal1.Text = Literal1.Text + "</table>";


                    }
                    else
                    {
                        // An empty class result clears the markup instead of closing the table.
                        Literal1.Text = "";
                    }
                }
            }
        }


        /// <summary>
        /// 学期总周数计算
        /// </summary>
        /// <param name="terid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public int N25_Traditional_Stats_weekcount(string terid, string date)
        {

            // Confirms the given date has at least one record in this term; if it has none the
            // method returns 0 without counting.
            DataTable mydt1 = db.DataTable("select StaDate from N25_Traditional_Stats where StaDate='" + EscapeSqlValue(date) + "' and StaTerId='" + EscapeSqlValue(terid) + "' ");
            int week = 0;
            if (mydt1.Rows.Count > 0)
            {
                // Counts the distinct dates up to and including the given date, giving that date's
                // ordinal in the term; e.g. records on three dates with the second one passed
                // return 2.
                DataTable mydt = db.DataTable("select distinct  StaDate from N25_Traditional_Stats   where StaDate<='" + EscapeSqlValue(date) + "' and StaTerId='" + EscapeSqlValue(terid) + "' order by  StaDate ");

                if (mydt.Rows.Count > 0)
                {
                    week = mydt.Rows.Count;
                }
                else
                {
                    week = 0;
                }
            }
            else
            {
                week = 0;

            }
            // 0 means the date has no record in the term; any recorded date yields at least 1.
            return week;
        }


        /// <summary>
        /// 学期总周数计算年级
        /// </summary>
        /// <param name="terid"></param>
        /// <param name="date"></param>
        /// <param name="GreId"></param>
        /// <returns></returns>
        public int N25_Traditional_Stats_weekcount_greid(string terid, string date, string GreId)
        {

            // Same as N25_Traditional_Stats_weekcount, but joined through class and grade so only
            // records of classes in GreId count; GetDoubleWeek_Scores_type3 uses the result's
            // parity to pick its window.
            DataTable mydt1 = db.DataTable("select StaDate from N25_Traditional_Stats  left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId  where StaDate='" + EscapeSqlValue(date) + "' and StaTerId='" + EscapeSqlValue(terid) + "' and GraId='" + EscapeSqlValue(GreId) + "'  ");
            int week = 0;
            if (mydt1.Rows.Count > 0)
            {
                // distinct collapses the many class rows sharing a date into one, so the result
                // counts dates, not records; e.g. ten classes recorded on four dates up to the
                // given one return 4.
                DataTable mydt = db.DataTable("select distinct  StaDate from N25_Traditional_Stats  left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId  where StaDate<='" + EscapeSqlValue(date) + "' and StaTerId='" + EscapeSqlValue(terid) + "' and GraId='" + EscapeSqlValue(GreId) + "' order by  StaDate ");

                if (mydt.Rows.Count > 0)
                {
                    week = mydt.Rows.Count;
                }
                else
                {
                    week = 0;
                }
            }
            else
            {
                week = 0;

            }
            return week;

        }



        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="htmlString"></param>
        /// <param name="date_str"></param>
        /// <param name="re"></param>

        public void ExportToExcel(string htmlString, string date_str, System.Web.HttpContext re,string greid)
        {
        // Clearing and buffering ensure that only the workbook markup is sent and that the headers
        // set below take effect.
        re.Response.Clear();
        re.Response.Buffer = true;
        // The title is date_str, then greid, then a fixed suffix; it becomes the download file
        // name.
        string title = date_str + greid+"常规管理周汇表";
        System.Text.StringBuilder strb = new System.Text.StringBuilder();
        strb.Append("<html xmlns='http://www.w3.org/1999/xhtml' xmlns:x='urn:schemas-microsoft-com:office:excel'>");
        strb.Append("<head>");
        // Office reads this conditional-comment block to name the single worksheet; browsers treat
        // it as a comment.
        strb.Append("<!--[if gte mso 9]><xml>");
        strb.Append("<x:ExcelWorkbook>");
        strb.Append("<x:ExcelWorksheets>");
        strb.Append("<x:ExcelWorksheet>");
        strb.Append("<x:Name>常规管理周汇表</x:Name>");
        strb.Append("<x:WorksheetOptions>");
        strb.Append("<x:Print>");
        strb.Append("<x:ValidPrinterInfo/>");
        strb.Append("</x:Print>");
        strb.Append("</x:WorksheetOptions>");
        strb.Append("</x:ExcelWorksheet>");
        strb.Append("</x:ExcelWorksheets>");
        strb.Append("</x:ExcelWorkbook>");
        strb.Append("</xml>");
        strb.Append("<![endif]--> ");
        strb.Append("</head>");
        strb.Append("<body>");
        // htmlString is inserted unchanged, e.g. the table markup GetDoubleWeek_Scores_type3
        // leaves in its Literal.
        strb.Append(htmlString);
        strb.Append("</body></html>");

        //office2007
        re.Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        // The title is URL-encoded as UTF-8 so its non-ASCII characters survive in the header;
        // ".xls" is appended after encoding.
        re.Response.AppendHeader("content-disposition", "attachment;filename=" + HttpUtility.UrlEncode(title + "", System.Text.Encoding.UTF8) + ".xls");
        re.Response.Charset = "GB2312";
        // The body is written in GB2312, so characters outside that character set may not be
        // represented.
        re.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
        re.Response.Write(strb);
        // Response.End stops page processing; in classic ASP.NET it raises ThreadAbortException,
        // so code after this call in the caller does not run.
        re.Response.End();
        }


        /// <summary>
        /// Doubles every single quote so the value stays inside the quoted SQL literal it is
        /// concatenated into; e.g. a'b becomes a''b.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // A null argument is returned as null instead of throwing on Replace.
            return value == null ? null : value.Replace("'", "''");
        }

    }


}
