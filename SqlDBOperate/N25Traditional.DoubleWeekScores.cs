/*
 * Renders two-week class score totals for one grade of a term as HTML into an ASP.NET Literal,
 * reading N25_Traditional_Stats through the partial class's shared db helper. Both methods first
 * look up the grade ids named '初一', '初二' and '初三', then choose which stat dates to cover. They
 * query every stat row of the requested grade for those dates, ordered by ClaSort, and walk the
 * rows: two adjacent rows with the same grade-plus-class name are summed into one total, and a
 * lone row is shown as stored. GetDoubleWeek_Scores_type1 uses the term's two latest dates and
 * lists classes vertically, while GetDoubleWeek_Scores_type2 picks one or two dates from a week
 * count and lays classes out horizontally, wrapping after twelve. Neither returns a value;
 * Literal1.Text is the only output.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace SqlDBOperate
{
	public partial class N25Traditional
	{
        /// <summary>
        /// Writes a vertical table to Literal1.Text for grade GreId of term TerId, with one row per
        /// class under the headers 班级 and 两周总分. Literal1 is assigned only when the term has at
        /// least two distinct stat dates and GreId equals one of the three grade ids looked up
        /// below. Otherwise its existing Text is left untouched.
        /// </summary>
        public void GetDoubleWeek_Scores_type1(string TerId, string GreId, Literal Literal1)
        {
            // These hold the GraId values of the grades named '初一', '初二' and '初三'. GreId is
            // compared with them as strings to decide whether any table is built.
            string HighGrade = "";
            string HighGrade2 = "";
            string HighGrade3 = "";
            // Each lookup reads Rows[0] directly, so all three grade names must exist in
            // N25_Basic_Grade, or an IndexOutOfRangeException is thrown before anything is
            // rendered. If a name occurs more than once, the first returned row is used.
            System.Data.DataTable dt = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初一' ");
            HighGrade = dt.Rows[0]["GraId"].ToString();
            dt = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初二'");
            HighGrade2 = dt.Rows[0]["GraId"].ToString();
            dt = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初三'");
            HighGrade3 = dt.Rows[0]["GraId"].ToString();

            // Grouping by StaDate yields distinct dates across the whole term, not filtered by
            // grade. Descending order puts the newest first, and top 2 keeps the latest pair.
            dt = db.DataTable("select top 2 StaDate from N25_Traditional_Stats where StaTerId='" + SqlText(TerId) + "'  group by StaDate  order by StaDate desc");
            // With fewer than two distinct dates nothing is rendered, and Literal1 keeps whatever
            // Text it already had.
            if (dt.Rows.Count > 1)
            {
                // Row 0 is the newest date and row 1 the one before. Both are spliced into the IN
                // list of the row query and also used for the date-range caption.
                string StaDateMax = dt.Rows[0][0].ToString();
                string StaDateMin = dt.Rows[1][0].ToString();

                System.Data.DataTable dt1;
                // The three branches below build the same markup with the same query. The
                // comparison only limits output to the three looked-up grade ids.
                if (GreId == HighGrade)
                {
                    // Assigning rather than appending discards any earlier Text and starts the
                    // table with its header row.
                    Literal1.Text = "<table align='center' border='1' bordercolor='#000000' " +
                                    "cellpadding='0' cellspacing='0' style='border-collapse: " +
                                    "collapse' width='100%'><tr style='height:50px'><td  align=" +
                                    "'center' style='font-weight:bold'> 班级</td><td  align=" +
                                    "'center' style='font-weight:bold'>两周总分</td></tr>";

                    // k is grade name plus class name and serves as the pairing key. Ordering by
                    // ClaSort puts the rows of one class next to each other, which the pairing
                    // loop depends on. StaDate is not part of the ordering, so within a class the
                    // two dates may come in either order; they are summed, so this does not change
                    // the result.
                    dt1 = db.DataTable("select *,GraName+ClaName as k from  "
                                       + "N25_Traditional_Stats  left join N25_Basic_Class on "
                                       + "N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade"
                                       + " on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    "
                                       + "where StaTerId='" + SqlText(TerId) + "' and StaDate in('" + StaDateMax + "','" + StaDateMin + "') and GraId='" + SqlText(GreId) +
                                       "' order by ClaSort,GraId");
                    // The loop advances by one row, or by two when a pair is consumed through the
                    // extra i++ in the body.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {

                        // The last row has no successor to compare with, so it is printed alone.
                        // This guard also keeps Rows[i + 1] in range.
                        if (i != dt1.Rows.Count - 1)
                        {
                            // Equal keys mean the same class appears for both dates. Example: rows
                            // (k=A, StaTotal=85) and (k=A, StaTotal=90.5) become one row showing
                            // 175.5. float.Parse uses the current culture and throws on an empty
                            // or non-numeric StaTotal.
                            if (dt1.Rows[i]["k"].ToString() == dt1.Rows[i + 1]["k"].ToString())
                            {
                                Literal1.Text += "<tr><td align='center'>" + HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString()) +
                                                 "</td><td align='center'>" + Convert.ToString(float.Parse(dt1.Rows[i]["StaTotal"].ToString()) + float.Parse(dt1.Rows[i + 1]["StaTotal"].ToString()))
                                                 + "</td></tr>";
                                // Skips the partner row already included in the sum, so each class
                                // appears once.
                                i++;
                            }
                            else
                            {
                                // A class with only one row for the two dates shows its stored
                                // StaTotal text unchanged, without parsing or reformatting.
                                Literal1.Text += "<tr><td align='center'>" + HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString()) +
                                                 "</td><td align='center'>" + dt1.Rows[i]["StaTotal"].ToString() + "</td></tr>";
                            }
                        }
                        else
                        {
                            // Reached only when the final row was not consumed by a pair; it is
                            // printed on its own with the raw stored total.
                            Literal1.Text += "<tr><td align='center'>" + HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString()) +
                                             "</td><td align='center'>" + dt1.Rows[i]["StaTotal"].ToString() + "</td></tr>";
                        }

                    }
                    // The caption shows the first ten characters of the older date and the ten
                    // characters starting at index 11 of the newer date. StaDateMax must be at
                    // least 21 characters long, or Substring throws.
                    Literal1.Text += "<tr><td colspan='2' height='50' align='center'> " +
                                    "日期段<br> " + StaDateMin.Substring(0, 10) + "<br>" +
                                    StaDateMax.Substring(11, 10) + "</td></tr>";
                    // The table is closed only after the caption row has been added.
                    Literal1.Text += "</table>";
                }
                else if (GreId == HighGrade2)
                {
                    // Same header as the first branch; only the grade id that leads here differs.
                    Literal1.Text = "<table align='center' border='1' bordercolor='#000000' " +
                                    "cellpadding='0' cellspacing='0' style='border-collapse: " +
                                    "collapse' width='100%'><tr style='height:50px'><td " +
                                    " align='center' style='font-weight:bold'> 班级</td><td  " +
                                    "align='center' style='font-weight:bold'>两周总分</td></tr>";

                    // Same query as above. The k key and ClaSort ordering keep both rows of a
                    // class adjacent for pairing.
                    dt1 = db.DataTable("select *,GraName+ClaName as k from  " +
                                       "N25_Traditional_Stats  left join N25_Basic_Class on " +
                                       "N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade" +
                                       " on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    " +
                                       "where StaTerId='" + SqlText(TerId) + "' and StaDate in('" + StaDateMax + "','" + StaDateMin + "') and GraId='" + SqlText(GreId) +
                                       "' order by ClaSort,GraId");
                    // Same walk as the first branch: a consumed pair moves the index by two.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {

                        if (i != dt1.Rows.Count - 1)
                        {
                            // Equal k on consecutive rows are added as floats, and the partner row
                            // is skipped below.
                            if (dt1.Rows[i]["k"].ToString() == dt1.Rows[i + 1]["k"].ToString())
                            {
                                Literal1.Text += "<tr><td align='center'>" + HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString()) +
                                                 "</td><td align='center'>" + Convert.ToString(float.Parse(dt1.Rows[i]["StaTotal"].ToString()) +
                                                                                               float.Parse(dt1.Rows[i + 1]["StaTotal"].ToString()))
                                                 + "</td></tr>";
                                // Skips the partner row so the class is listed once.
                                i++;
                            }
                            else
                            {
                                // A single row keeps its raw StaTotal text.
                                Literal1.Text += "<tr><td align='center'>" + HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString()) +
                                                 "</td><td align='center'>" + dt1.Rows[i]["StaTotal"].ToString() + "</td></tr>";
                            }
                        }
                        else
                        {
                            // The last unpaired row is printed alone because there is no next row
                            // to compare.
                            Literal1.Text += "<tr><td align='center'>" + HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString()) +
                                             "</td><td align='center'>" + dt1.Rows[i]["StaTotal"].ToString() + "</td></tr>";
                        }

                    }
                    // Same caption rule: StaDateMax needs at least 21 characters for Substring(11,
                    // 10).
                    Literal1.Text += "<tr><td colspan='2' height='50' align='center'> " +
                                    "日期段<br> " + StaDateMin.Substring(0, 10) + "<br>" +
                                    StaDateMax.Substring(11, 10) + "</td></tr>";
                    Literal1.Text += "</table>";
                }
                else if (GreId == HighGrade3)
                {
                    // Header for the third grade id, identical to the other two branches.
                    Literal1.Text = "<table align='center' border='1' bordercolor='#000000' " +
                                    "cellpadding='0' cellspacing='0' style='border-collapse: " +
                                    "collapse' width='100%'><tr style='height:50px'><td " +
                                    " align='center' style='font-weight:bold'> 班级</td><td  " +
                                    "align='center' style='font-weight:bold'>两周总分</td></tr>";

                    // Same query; only rows of this grade for the two chosen dates are returned.
                    dt1 = db.DataTable("select *,GraName+ClaName as k from  " +
                                       "N25_Traditional_Stats  left join N25_Basic_Class on " +
                                       "N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade" +
                                       " on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    " +
                                       "where StaTerId='" + SqlText(TerId) + "' and StaDate in('" + StaDateMax + "','" + StaDateMin + "') and GraId='" + SqlText(GreId) +
                                       "' order by ClaSort,GraId");
                    // Pairing loop, identical in behaviour to the other branches.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {

                        if (i != dt1.Rows.Count - 1)
                        {
                            // Adjacent rows with the same grade-plus-class key are summed into one
                            // table row.
                            if (dt1.Rows[i]["k"].ToString() == dt1.Rows[i + 1]["k"].ToString())
                            {
                                Literal1.Text += "<tr><td align='center'>" + HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString()) +
                                                 "</td><td align='center'>" + Convert.ToString(float.Parse(dt1.Rows[i]["StaTotal"].ToString())
                                                                                               + float.Parse(dt1.Rows[i + 1]["StaTotal"].ToString()))
                                                 + "</td></tr>";
                                // Consumes the partner row.
                                i++;
                            }
                            else
                            {
                                // Single row: raw stored total.
                                Literal1.Text += "<tr><td align='center'>" + HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString()) +
                                                 "</td><td align='center'>" + dt1.Rows[i]["StaTotal"].ToString() + "</td></tr>";
                            }
                        }
                        else
                        {
                            // The final row, if not already paired, is printed alone.
                            Literal1.Text += "<tr><td align='center'>" + HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString()) +
                                             "</td><td align='center'>" + dt1.Rows[i]["StaTotal"].ToString() + "</td></tr>";
                        }

                    }
                    // Date caption built from the same substrings of the two dates.
                    Literal1.Text += "<tr><td colspan='2' height='50' align='center'> " +
                                    "日期段<br> " + StaDateMin.Substring(0, 10) + "<br>" +
                                    StaDateMax.Substring(11, 10) + "</td></tr>";
                    // Closes the table after the caption.
                    Literal1.Text += "</table>";
                }

            }


        }
        /// <summary>
        /// 两周总分（改）8.23
        /// </summary>
        public void GetDoubleWeek_Scores_type2(string TerId, string GreId, Literal Literal1)
        {
            // GetDoubleWeek_Scores_type2 writes a horizontal table in which each class is a
            // column: a 班级 row of class names above a 两周总分 row of totals, with a second pair of
            // such rows once more than twelve classes are placed. The grade-id lookup matches
            // type1, and all three names must likewise exist.
            string HighGrade = "";
            string HighGrade2 = "";
            string HighGrade3 = "";
            System.Data.DataTable dt = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初一' ");
            HighGrade = dt.Rows[0][0].ToString();
            dt = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初二'");
            HighGrade2 = dt.Rows[0][0].ToString();
            dt = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初三'");
            HighGrade3 = dt.Rows[0][0].ToString();

            // Text is cleared first. So when the grade has no stat date, when GreId matches none
            // of the three grades, or when the row query is empty, the control ends up empty
            // instead of showing earlier content.
            Literal1.Text = "";
            // menu is a second reference to the same db object, so queries through either name
            // reach the same helper.
            SqlServer menu = db;

            string StaDateMax;
            string StaDateMin;
            int weekcount;

            // Unlike type1, dates are restricted to the requested grade by joining stats to class
            // and class to grade. The latest dates are therefore those of this grade only.
            dt = menu.DataTable("select top 2 StaDate from N25_Traditional_Stats left join N25_Basic_Class on ClaId=StaClaId left join N25_Basic_Grade on GraId=ClaGraId where StaTerId='" +
                                SqlText(TerId) + "' and GraId='" + SqlText(GreId) + "'    group by StaDate  order by StaDate desc");
            // A single date is enough to proceed here, whereas type1 needs two.
            if (dt.Rows.Count > 0)
            {
                // The week count comes from N25_Traditional_Stats_weekcount_greid for this term,
                // grade and newest date. Its parity decides whether one or two dates are combined.
                weekcount = N25_Traditional_Stats_weekcount_greid(TerId, dt.Rows[0][0].ToString(), GreId);
                // Even count: the two newest dates are combined; for example, a count of 4 covers
                // the dates in rows 0 and 1. This reads dt.Rows[1], so at least two dates must
                // exist for the grade in this case.
                if (weekcount % 2 == 0)
                {
                    StaDateMax = dt.Rows[0][0].ToString();
                    StaDateMin = dt.Rows[1][0].ToString();
                }
                else
                {
                    // Odd count: both bounds are the newest date, so the IN list matches a single
                    // date. For example, a count of 3 shows only the latest date's totals,
                    // typically one row per class.
                    StaDateMax = dt.Rows[0][0].ToString();
                    StaDateMin = dt.Rows[0][0].ToString();
                }

                // class11UP and class12UP collect name and total cells for the first twelve
                // classes; class11Down and class12Down collect the rest. colspan counts classes
                // placed so far, with a summed pair counting once. total holds a pair's sum.
                System.Data.DataTable dt1;
                string class11UP;
                string class11Down;
                string class12UP;
                string class12Down;
                string classno;
                int colspan;
                float total;
                // As in type1, the three branches are the same apart from the grade id they
                // accept.
                if (GreId == HighGrade)
                {
                    // The word-break styles let long class names wrap inside the narrow per-class
                    // columns.
                    Literal1.Text = "<table  border='1' bordercolor='#000000' "+
                                    "cellpadding='0' cellspacing='0' style='border-collapse: "+
                                    "collapse;word-break:break-all;word-break:break-word; ' width='100%'>";

                    // Same query as type1. Ordering by ClaSort keeps each class's rows adjacent
                    // for pairing.
                    dt1 = menu.DataTable("select *,GraName+ClaName as k from  "
                                         + "N25_Traditional_Stats  left join N25_Basic_Class on "
                                         + "N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade"
                                         + " on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    "
                                         + "where StaTerId='" + SqlText(TerId) + "' and StaDate in('" + StaDateMax + "','" + StaDateMin + "') and GraId='" + SqlText(GreId) +
                                         "' order by ClaSort,GraId");
                    // The accumulators start empty in each branch, and only one branch runs per
                    // call.
                    class11UP = "";
                    class12UP = "";
                    class11Down = "";
                    class12Down = "";
                    classno = "";
                    colspan = 0;
                    // With no rows for the chosen dates, the table opening is thrown away and Text
                    // becomes empty in the else branch.
                    if (dt1.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            // classno is k with its last character removed, then HTML-encoded. The
                            // shortened name is what is displayed, while the full k is still used
                            // for pairing. An empty k makes Substring throw because Length - 1 is
                            // -1.
                            classno = HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString().Substring(0, dt1.Rows[i]["k"].ToString().Length - 1));
                            // colspan is checked before the class is added, so classes 1 to 12 go
                            // to the upper rows and class 13 onward to the lower rows. Example:
                            // with 15 classes, the upper rows get 12 cells and the lower rows get
                            // 3.
                            if (colspan < 12)
                            {
                                if (i != dt1.Rows.Count - 1)
                                {
                                    if (dt1.Rows[i]["k"].ToString() == dt1.Rows[i + 1]["k"].ToString()) //如果"一班理科二"等于"一班理科二"
                                    {
                                        // Summed totals are formatted with one decimal: 85 + 90.5
                                        // gives "175.5" and 80 + 90 gives "170.0". Single rows
                                        // keep their stored text instead.
                                        total = float.Parse(dt1.Rows[i]["StaTotal"].ToString()) + float.Parse(dt1.Rows[i + 1]["StaTotal"].ToString());
                                        class11UP = class11UP + "<td align='center' >" + classno + "</td>";
                                        class12UP = class12UP + "<td align='center'>"
                                                    + total.ToString("F1") + "</td>";
                                        // Consumes the partner row. colspan rises once for the
                                        // pair, so it equals the number of classes.
                                        i++;
                                        colspan++;
                                    }
                                    else
                                    {
                                        class11UP = class11UP + "<td align='center' >" + classno + "</td>";
                                        // A class with no matching neighbour shows its raw
                                        // StaTotal.
                                        class12UP = class12UP + "<td align='center'>" + dt1.Rows[i]["StaTotal"].ToString()
                                                     + "</td>";
                                        colspan++;
                                    }
                                }
                                else
                                {
                                    // The last row can only be a single, since no following row
                                    // exists to pair with.
                                    class11UP = class11UP + "<td align='center' >" + classno + "</td>";
                                    class12UP = class12UP + "<td align='center'>" + dt1.Rows[i]["StaTotal"].ToString()
                                                 + "</td>";
                                    colspan++;
                                }
                            }
                            else
                            {
                                // Classes beyond the twelfth follow the same pairing rules but
                                // append to the lower-row accumulators.
                                if (i != dt1.Rows.Count - 1)
                                {
                                    if (dt1.Rows[i]["k"].ToString() == dt1.Rows[i + 1]["k"].ToString()) //如果"一班理科二"等于"一班理科二"
                                    {
                                        // Same one-decimal sum as in the upper rows.
                                        total = float.Parse(dt1.Rows[i]["StaTotal"].ToString()) + float.Parse(dt1.Rows[i + 1]["StaTotal"].ToString());
                                        class11Down = class11Down + "<td align='center' >" + classno + "</td>";
                                        class12Down = class12Down + "<td align='center'>"
                                                      + total.ToString("F1") + "</td>";
                                        // Skips the partner row of this lower-row class.
                                        i++;
                                        colspan++;
                                    }
                                    else
                                    {
                                        class11Down = class11Down + "<td align='center' >" + classno +
                                                      "</td>";
                                        class12Down = class12Down + "<td align='center'>" +
                                                      dt1.Rows[i]["StaTotal"].ToString() + "</td>";
                                        colspan++;
                                    }
                                }
                                else
                                {
                                    // The final unpaired row goes to the lower rows with its raw
                                    // total.
                                    class11Down = class11Down + "<td align='center' >" + classno + "</td>";
                                    class12Down = class12Down + "<td align='center'>" +
                                                  dt1.Rows[i]["StaTotal"].ToString() + "</td>";
                                    colspan++;
                                }

                            }
                        }
                        // colspan below 13 means at most twelve classes, so the lower accumulators
                        // are empty and only the upper two rows are emitted.
                        if (colspan < 13)
                        {
                            // Each row begins with a bold label cell, which is why the caption
                            // below spans colspan + 1 columns.
                            Literal1.Text = Literal1.Text +"<tr style='height:1px'><td "+
                                            " align='center' style='font-weight:bold'>班级</td>" + class11UP +
                                            "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" +
                                            class12UP + "</tr>";

                            // Caption: the first ten characters of StaDateMin, a tilde, then ten
                            // characters from index 11 of StaDateMax, which must be at least 21
                            // characters long. In the odd-count case both come from the same date.
                            Literal1.Text += "<tr><td  height='1' align='center' colspan='" + (colspan + 1) +
                                             "'> 日期段 " +
                                             StaDateMin.Substring(0, 10) + "~" + StaDateMax.Substring(11, 10) +
                                             "</td></tr>";
                        }
                        else
                        {
                            // More than twelve classes: an upper pair of rows with twelve columns,
                            // followed by a lower pair with the remainder.
                            Literal1.Text = Literal1.Text +
                                            "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" +
                                            class11UP + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" +
                                            class12UP + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" +
                                            class11Down + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" +
                                            class12Down + "</tr>";

                            // The caption spans the total class count plus the label column.
                            Literal1.Text += "<tr><td  height='1' align='center' colspan='" + (colspan + 1) +
                                             "'> 日期段 " +
                                             StaDateMin.Substring(0, 10) + "~" + StaDateMax.Substring(11, 10) +
                                             "</td></tr>";
                        }

                        // The table is closed only when at least one stat row was rendered.
                        Literal1.Text += "</table>";
                    }
                    else
                    {
                        // No data for this grade and these dates, so the partly built table
                        // opening is replaced with an empty string.
                        Literal1.Text = "";
                    }

                }
                else if (GreId == HighGrade2)
                {

                    // Second grade id: the same table opening as the first branch.
                    Literal1.Text = "<table  border='1' bordercolor='#000000' "+
                                    "cellpadding='0' cellspacing='0' style='border-collapse: "+
                                    "collapse;word-break:break-all;word-break:break-word; ' width='100%'>";
                    // Same query, returning this grade's rows for the chosen date or dates.
                    dt1 = menu.DataTable("select *,GraName+ClaName as k from  "
                                         + "N25_Traditional_Stats  left join N25_Basic_Class on "
                                         + "N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade"
                                         + " on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    "
                                         + "where StaTerId='" + SqlText(TerId) + "' and StaDate in('" + StaDateMax + "','" + StaDateMin + "') and GraId='" + SqlText(GreId) +
                                         "' order by ClaSort,GraId");
                    class11UP = "";
                    class12UP = "";
                    class11Down = "";
                    class12Down = "";
                    classno = "";
                    colspan = 0;
                    // As before, an empty result leaves Text empty.
                    if (dt1.Rows.Count > 0)
                    {

                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            // Displayed name drops the last character of k; pairing still compares
                            // the full k.
                            classno = HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString().Substring(0, dt1.Rows[i]["k"].ToString().Length - 1));
                            // First twelve classes go to the upper rows, the rest to the lower
                            // rows.
                            if (colspan < 12)
                            {
                                if (i != dt1.Rows.Count - 1)
                                {
                                    if (dt1.Rows[i]["k"].ToString() == dt1.Rows[i + 1]["k"].ToString()) //如果"一班理科二"等于"一班理科二"
                                    {
                                        // Sum of the two rows of one class, shown with one
                                        // decimal.
                                        total = float.Parse(dt1.Rows[i]["StaTotal"].ToString()) + float.Parse(dt1.Rows[i + 1]["StaTotal"].ToString());
                                        class11UP = class11UP + "<td align='center' >" + classno + "</td>";
                                        class12UP = class12UP + "<td align='center'>"
                                                    + total.ToString("F1") + "</td>";
                                        // Skips the partner row; the pair counts as one column.
                                        i++;
                                        colspan++;
                                    }
                                    else
                                    {
                                        class11UP = class11UP + "<td align='center' >" + classno + "</td>";
                                        class12UP = class12UP + "<td align='center'>" + dt1.Rows[i]["StaTotal"].ToString()
                                                     + "</td>";
                                        colspan++;
                                    }
                                }
                                else
                                {
                                    // Here colspan is incremented before the cells are appended.
                                    // The order does not change the output, because colspan is
                                    // read only at the next check and after the loop.
                                    colspan++;
                                    class11UP = class11UP + "<td align='center' >" + classno + "</td>";
                                    class12UP = class12UP + "<td align='center'>" + dt1.Rows[i]["StaTotal"].ToString()
                                                 + "</td>";
                                }
                            }
                            else
                            {
                                // Lower-row placement for classes past the twelfth, with the same
                                // pairing rules.
                                if (i != dt1.Rows.Count - 1)
                                {
                                    if (dt1.Rows[i]["k"].ToString() == dt1.Rows[i + 1]["k"].ToString()) //如果"一班理科二"等于"一班理科二"
                                    {
                                        // Same pair sum for a lower-row class.
                                        total = float.Parse(dt1.Rows[i]["StaTotal"].ToString()) + float.Parse(dt1.Rows[i + 1]["StaTotal"].ToString());
                                        class11Down = class11Down + "<td align='center' >" + classno + "</td>";
                                        class12Down = class12Down + "<td align='center'>"
                                                      + total.ToString("F1") + "</td>";
                                        i++;
                                        colspan++;
                                    }
                                    else
                                    {
                                        class11Down = class11Down + "<td align='center' >" + classno +
                                                      "</td>";
                                        class12Down = class12Down + "<td align='center'>" +
                                                      dt1.Rows[i]["StaTotal"].ToString() + "</td>";
                                        colspan++;
                                    }
                                }
                                else
                                {
                                    class11Down = class11Down + "<td align='center' >" + classno + "</td>";
                                    class12Down = class12Down + "<td align='center'>" +
                                                  dt1.Rows[i]["StaTotal"].ToString() + "</td>";
                                    colspan++;
                                }

                            }

                        }
                        // At most twelve classes: only the upper name and total rows are emitted.
                        if (colspan < 13)
                        {
                            Literal1.Text = Literal1.Text +
                                            "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" +
                                            class11UP + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" +
                                            class12UP + "</tr>";

                            // Caption spanning every class column plus the label column.
                            Literal1.Text += "<tr><td  height='1' align='center' colspan='" + (colspan + 1) +
                                             "'> 日期段 " +
                                             StaDateMin.Substring(0, 10) + "~" + StaDateMax.Substring(11, 10) +
                                             "</td></tr>";
                        }
                        else
                        {
                            // Two-tier layout once more than twelve classes were placed.
                            Literal1.Text = Literal1.Text +
                                            "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" +
                                            class11UP + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" +
                                            class12UP + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" +
                                            class11Down + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" +
                                            class12Down + "</tr>";

                            Literal1.Text += "<tr><td  height='1' align='center' colspan='" + (colspan + 1) +
                                             "'> 日期段 " +
                                             StaDateMin.Substring(0, 10) + "~" + StaDateMax.Substring(11, 10) +
                                             "</td></tr>";
                        }

                        // Closes the table for this grade.
                        Literal1.Text += "</table>";
                    }
                    else
                    {
                        // Empty result: Text is cleared.
                        Literal1.Text = "";
                    }
                }
                else if (GreId == HighGrade3)
                {

                    // Third grade id: same table opening.
                    Literal1.Text = "<table  border='1' bordercolor='#000000' " +
                                    "cellpadding='0' cellspacing='0' style='border-collapse: "+
                                    "collapse;word-break:break-all;word-break:break-word; ' width='100%'>";

                    // Same query filtered to this grade and the chosen dates.
                    dt1 = menu.DataTable("select *,GraName+ClaName as k from  "
                                         + "N25_Traditional_Stats  left join N25_Basic_Class on "
                                         + "N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade"
                                         + " on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    "
                                         + "where StaTerId='" + SqlText(TerId) + "' and StaDate in('" + StaDateMax + "','" + StaDateMin + "') and GraId='" + SqlText(GreId) +
                                         "' order by ClaSort,GraId");
                    class11UP = "";
                    class12UP = "";
                    class11Down = "";
                    class12Down = "";
                    classno = "";
                    colspan = 0;
                    // An empty result falls through to clearing Text.
                    if (dt1.Rows.Count > 0)
                    {

                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            // Shortened, HTML-encoded class name for display.
                            classno = HttpUtility.HtmlEncode(dt1.Rows[i]["k"].ToString().Substring(0, dt1.Rows[i]["k"].ToString().Length - 1));
                            // The colspan check routes the first twelve classes to the upper rows.
                            if (colspan < 12)
                            {
                                if (i != dt1.Rows.Count - 1)
                                {
                                    if (dt1.Rows[i]["k"].ToString() == dt1.Rows[i + 1]["k"].ToString()) //如果"一班理科二"等于"一班理科二"
                                    {
                                        // Pair sum formatted with one decimal.
                                        total = float.Parse(dt1.Rows[i]["StaTotal"].ToString()) + float.Parse(dt1.Rows[i + 1]["StaTotal"].ToString());
                                        class11UP = class11UP + "<td align='center' >" + classno + "</td>";
                                        class12UP = class12UP + "<td align='center'>"
                                                    + total.ToString("F1") + "</td>";
                                        // Consumes the partner row.
                                        i++;
                                        colspan++;
                                    }
                                    else
                                    {
                                        class11UP = class11UP + "<td align='center' >" + classno + "</td>";
                                        class12UP = class12UP + "<td align='center'>" + dt1.Rows[i]["StaTotal"].ToString()
                                                     + "</td>";
                                        colspan++;
                                    }
                                }
                                else
                                {
                                    class11UP = class11UP + "<td align='center' >" + classno + "</td>";
                                    class12UP = class12UP + "<td align='center'>" + dt1.Rows[i]["StaTotal"].ToString()
                                                 + "</td>";
                                    colspan++;
                                }
                            }
                            else
                            {
                                // Classes after the twelfth go to the lower rows.
                                if (i != dt1.Rows.Count - 1)
                                {
                                    if (dt1.Rows[i]["k"].ToString() == dt1.Rows[i + 1]["k"].ToString()) //如果"一班理科二"等于"一班理科二"
                                    {
                                        // Same sum for a lower-row pair.
                                        total = float.Parse(dt1.Rows[i]["StaTotal"].ToString()) + float.Parse(dt1.Rows[i + 1]["StaTotal"].ToString());
                                        class11Down = class11Down + "<td align='center' >" + classno + "</td>";
                                        class12Down = class12Down + "<td align='center'>"
                                                      + total.ToString("F1") + "</td>";
                                        i++;
                                        colspan++;
                                    }
                                    else
                                    {
                                        class11Down = class11Down + "<td align='center' >" + classno +
                                                      "</td>";
                                        class12Down = class12Down + "<td align='center'>" +
                                                      dt1.Rows[i]["StaTotal"].ToString() + "</td>";
                                        colspan++;
                                    }
                                }
                                else
                                {
                                    class11Down = class11Down + "<td align='center' >" + classno + "</td>";
                                    class12Down = class12Down + "<td align='center'>" +
                                                  dt1.Rows[i]["StaTotal"].ToString() + "</td>";
                                    colspan++;
                                }

                            }
                        }
                        // Single-tier output when no more than twelve classes exist.
                        if (colspan < 13)
                        {
                            Literal1.Text = Literal1.Text +
                                            "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" +
                                            class11UP + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" +
                                            class12UP + "</tr>";

                            Literal1.Text += "<tr><td  height='1' align='center' colspan='" + (colspan + 1) +
                                             "'> 日期段 " +
                                             StaDateMin.Substring(0, 10) + "~" + StaDateMax.Substring(11, 10) +
                                             "</td></tr>";
                        }
                        else
                        {
                            // Two-tier output for more than twelve classes.
                            Literal1.Text = Literal1.Text +
                                            "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" +
                                            class11UP + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" +
                                            class12UP + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr style='height:1px'><td  align='center' style='font-weight:bold'>班级</td>" +
                                            class11Down + "</tr>";
                            Literal1.Text = Literal1.Text +
                                            "<tr><td  align='center' style='font-weight:bold'>两周总分</td>" +
                                            class12Down + "</tr>";

                            // Caption with the same substring requirements on both dates.
                            Literal1.Text += "<tr><td  height='1' align='center' colspan='" + (colspan + 1) +
                                             "'> 日期段 " +
                                             StaDateMin.Substring(0, 10) + "~" + StaDateMax.Substring(11, 10) +
                                             "</td></tr>";
                        }

                        // Closes the table after the caption.
                        Literal1.Text += "</table>";
                    }
                    else
                    {
                        // No rows: Text ends up empty.
                        Literal1.Text = "";
                    }
                }

            }

        }
    }
}
