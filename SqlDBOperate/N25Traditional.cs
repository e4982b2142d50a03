/*
 * Reads class scores for a term from N25_Traditional_Stats, ranks the classes within each of three
 * grades, and reports the top-ranked classes as slash-terminated lists of class codes.
 * GetSingleWeek ranks a single StaDate, and Get_DoubleWeek_winner ranks two StaDates and keeps
 * only the classes that top both. GetSingleWeek_time and the Get_DoubleWeek_time methods supply
 * StaDate values as pipe-terminated strings. The three *_All methods walk the term's dates newest
 * first, call a winner method once per grade for each row, and write the rows into a Literal as an
 * HTML table. All queries go through the shared db field, with term ids and dates passed through
 * SqlText before being spliced into the SQL text.
 */
using System;
using System.Linq;
using System.Data;
using PridaBex;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI.HtmlControls;

namespace SqlDBOperate
{
    /// <summary>
    /// 传统赛
    /// </summary>
    public partial class N25Traditional
    {
        /// <summary>
        /// Shared by every method in this class; each query is sent through its DataTable(sql)
        /// call, and the returned rows are read by index or by column name.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        /// <summary>
        /// 获取单一周赢家
        /// </summary>
        /// <param name="greid"></param>
        /// <param name="TerId"></param>
        /// <param name="weektime"></param>
        /// <returns></returns>
        public string GetSingleWeek(string greid, string TerId, string weektime)
        {
            // Looks up the GraId for each grade name, '初一', '初二' and '初三'. Each name must have a
            // row in N25_Basic_Grade, or Rows[0] throws. The ids only decide which of three
            // identical branches runs, so a greid that matches none of them skips every query and
            // the method returns "".
            string grade1 = "";
            string grade2 = "";
            string grade3 = "";
            DataTable dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初一' ");
            grade1 = dtGraId.Rows[0]["GraId"].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初二'");
            grade2 = dtGraId.Rows[0]["GraId"].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初三'");
            grade3 = dtGraId.Rows[0]["GraId"].ToString();
            // Classlist is the return value. Classlist1 to Classlist3 each collect the winners for
            // one branch.
            string Classlist = "";
          

            string Classlist1 = "";
            string Classlist2 = "";
            string Classlist3 = "";

            if (greid == grade1)
            {
                // The correlated subquery counts the distinct StaTotal values in the same term,
                // date and grade that are greater than or equal to the row's own total. This gives
                // a dense rank where 1 is the highest score and tied totals share a rank. Example:
                // totals 95, 95 and 90 rank 1, 1 and 2, so both classes with 95 are winners. Rows
                // come back ordered by ClaSort, which sets the order of codes in the list.
                DataTable dt1 = db.DataTable("select *,(select count(DISTINCT StaTotal  ) from N25_Traditional_Stats left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId  where    StaTotal >= a.StaTotal and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(weektime) + "' and GraId='" + greid + "'   ) as rank from    N25_Traditional_Stats a left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(weektime) + "' and GraId='" + greid + "' order by ClaSort,GraId");

                foreach (DataRow dr in dt1.Rows)
                {
                    // The rank is compared as text, so only rows whose count is exactly 1 are
                    // kept.
                    if (dr["rank"].ToString() == "1")
                    {
                        // ClaCode must parse as an integer, or int.Parse throws. For a code below
                        // 10, the first character is dropped, so a stored "05" is listed as "5";
                        // codes of 10 and above, such as "12", are kept whole. Each code is
                        // followed by "/", which gives lists like "5/12/".
                        if (int.Parse(dr["ClaCode"].ToString()) < 10)
                        {
                            Classlist1 += dr["ClaCode"].ToString().Substring(1) + "/";
                        }
                        else
                        {
                            Classlist1 += dr["ClaCode"].ToString() + "/";
                        }
                    }
                }

                Classlist = Classlist1;
            }
            else if (greid == grade2)
            {
                // Same query and loop as the first branch, for the second grade id.
                DataTable dt1 = db.DataTable("select *,(select count(DISTINCT StaTotal  ) from N25_Traditional_Stats left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId  where    StaTotal >= a.StaTotal and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(weektime) + "' and GraId='" + greid + "'   ) as rank from    N25_Traditional_Stats a left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(weektime) + "' and GraId='" + greid + "' order by ClaSort,GraId");
                foreach (DataRow dr in dt1.Rows)
                {
                    if (dr["rank"].ToString() == "1")
                    {
                        if (int.Parse(dr["ClaCode"].ToString()) < 10)
                        {
                            Classlist2 += dr["ClaCode"].ToString().Substring(1) + "/";
                        }
                        else
                        {
                            Classlist2 += dr["ClaCode"].ToString() + "/";
                        }
                    }
                }
                Classlist = Classlist2;
            }
            else if (greid == grade3)
            {
                // Same query and loop as the first branch, for the third grade id.
                DataTable dt1 = db.DataTable("select *,(select count(DISTINCT StaTotal  ) from N25_Traditional_Stats left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId  where    StaTotal >= a.StaTotal and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(weektime) + "' and GraId='" + greid + "'   ) as rank from    N25_Traditional_Stats a left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(weektime) + "' and GraId='" + greid + "' order by ClaSort,GraId");
                foreach (DataRow dr in dt1.Rows)
                {
                    if (dr["rank"].ToString() == "1")
                    {
                        if (int.Parse(dr["ClaCode"].ToString()) < 10)
                        {
                            Classlist3 += dr["ClaCode"].ToString().Substring(1) + "/";
                        }
                        else
                        {
                            Classlist3 += dr["ClaCode"].ToString() + "/";
                        }
                    }
                }



                Classlist = Classlist3;
            }
            // Returns "" when no row ranked first or when greid matched no grade.
            return Classlist;
        }

        public string Get_DoubleWeek_time(string TerId)
        {
            string time = "";
            // Before taking the term's two newest distinct dates, this excludes the single largest
            // StaDate. The max subquery has no StaTerId filter, so it is taken over the whole
            // table and not only this term.
            DataTable dt2 = db.DataTable(" select top 2  StaDate from N25_Traditional_Stats where StaTerId='" + SqlText(TerId) + "' and StaDate!=(select max(StaDate) from N25_Traditional_Stats  ) group by StaDate  order by StaDate desc");
            // With fewer than two remaining dates the result is "||", so a caller that splits on
            // '|' still gets two empty fields. Otherwise the result is "newest|second|".
            if (dt2.Rows.Count > 1)
            {
                time = dt2.Rows[0]["StaDate"].ToString() + "|" + dt2.Rows[1]["StaDate"].ToString() + "|";
            }
            else
            {
                time = "|" + "|";
            }
            return time;
        }

        public string Get_DoubleWeek_time_1(string TerId)
        {
            string time = "";
            // Unlike Get_DoubleWeek_time, no date is excluded; these are simply the term's two
            // newest distinct dates.
            DataTable dt2 = db.DataTable("select top 2 StaDate from N25_Traditional_Stats where StaTerId='" + SqlText(TerId) + "'  group by StaDate  order by StaDate desc");
            if (dt2.Rows.Count > 1)
            {
                string f;
                string l;
                // N25_Traditional_Stats_weekcount is given the newest date. The pair is returned
                // only when its result is even; for example, 4 gives "newest|second|" while 3
                // gives "||".
                int weekcount = N25_Traditional_Stats_weekcount(TerId, dt2.Rows[0][0].ToString());
                if (weekcount % 2 == 0)
                {
                    f = dt2.Rows[0][0].ToString();
                    l = dt2.Rows[1][0].ToString();
                    time = f + "|" + l + "|";
                }
                else
                {
                    time = "|" + "|";
                }
            }
            else
            {
                time = "|" + "|";
            }
            return time;
        }

        /// <summary>
        ///  多周优胜班级
        /// </summary>
        /// <param name="Greid"></param>
        /// <param name="TerId"></param>
        /// <param name="week1"></param>
        /// <param name="week2"></param>
        /// <returns></returns>
        public string Get_DoubleWeek_winner(string Greid, string TerId, string week1, string week2)
        {
            // Same grade lookup as GetSingleWeek: every name must exist, and a Greid matching none
            // of the ids leaves Classlist as "".
            string grade1 = "";
            string grade2 = "";
            string grade3 = "";
            DataTable dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初一' ");
            grade1 = dtGraId.Rows[0]["GraId"].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初二'");
            grade2 = dtGraId.Rows[0]["GraId"].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初三'");
            grade3 = dtGraId.Rows[0]["GraId"].ToString();
            string Classlist = "";
            // dt1 is reused, first for the week1 ranking and then for the week2 ranking.
            DataTable dt1 = null;
            string str1Class = null;
            string str2Class = null;


            //第一周
            if (Greid == grade1)
            {
                // Same dense-rank query as in GetSingleWeek, limited to week1; str1Class collects
                // its rank-1 codes, with the same ClaCode trimming.
                dt1 = db.DataTable("select *,(select count(DISTINCT StaTotal  ) from N25_Traditional_Stats left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId  where    StaTotal >= a.StaTotal and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week1) + "' and GraId='" + Greid + "'   ) as rank from    N25_Traditional_Stats a left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week1) + "' and GraId='" + Greid + "' order by ClaSort,GraId");

                str1Class = "";
                foreach (DataRow dr1 in dt1.Rows)
                {
                    if (dr1["rank"].ToString() == "1")
                    {
                        if (int.Parse(dr1["ClaCode"].ToString()) < 10)
                        {
                            str1Class += dr1["ClaCode"].ToString().Substring(1) + "/";
                        }
                        else
                        {
                            str1Class += dr1["ClaCode"].ToString() + "/";
                        }
                    }
                }

                //第二周
                dt1 = db.DataTable("select *,(select count(DISTINCT StaTotal  ) from N25_Traditional_Stats left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId  where    StaTotal >= a.StaTotal and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week2) + "' and GraId='" + Greid + "'   ) as rank from    N25_Traditional_Stats a left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week2) + "' and GraId='" + Greid + "' order by ClaSort,GraId");
                // At this point dt1 holds the week2 ranking, and its winners go into str2Class in
                // the same slash-terminated form.
                str2Class = "";
                foreach (DataRow dr1 in dt1.Rows)
                {
                    if (dr1["rank"].ToString() == "1")
                    {
                        if (int.Parse(dr1["ClaCode"].ToString()) < 10)
                        {
                            str2Class += dr1["ClaCode"].ToString().Substring(1) + "/";
                        }
                        else
                        {
                            str2Class += dr1["ClaCode"].ToString() + "/";
                        }
                    }
                }
                int str1len = 0;     //记录前一周优胜班数
                int str2len = 0;     //记录后一周优胜班数
                string classnum = "";//记录两周连续在优胜班中的班级
                // Each list ends with "/", so Split gives one empty trailing element and one is
                // subtracted. For example, "5/12/" splits into "5", "12" and "", which counts as 2
                // codes. An empty list splits into a single empty element, which counts as 0.
                str1len = str1Class.Split('/').Length - 1;
                str2len = str2Class.Split('/').Length - 1;

                // Keeps each week1 code that also appears in the week2 list, in week1 order.
                // Example: week1 "3/5/" and week2 "5/7/" give "5/". The result is empty when
                // either week has no winners.
                for (int i = 0; i < str1len; i++)
                {
                    for (int j = 0; j < str2len; j++)
                    {
                        if (str1Class.Split('/')[i].ToString() == str2Class.Split('/')[j].ToString())
                        {
                            classnum = classnum + str1Class.Split('/')[i].ToString() + "/";
                        }
                    }
                }
                Classlist = classnum;
            }
            else if (Greid == grade2)
            {
                //第一周
                dt1 = db.DataTable("select *,(select count(DISTINCT StaTotal  ) from N25_Traditional_Stats left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId  where    StaTotal >= a.StaTotal and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week1) + "' and GraId='" + Greid + "'   ) as rank from    N25_Traditional_Stats a left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week1) + "' and GraId='" + Greid + "' order by ClaSort,GraId");
                // Second grade: the same two-week ranking and intersection as the first branch.
                str1Class = "";
                foreach (DataRow dr1 in dt1.Rows)
                {
                    if (dr1["rank"].ToString() == "1")
                    {
                        if (int.Parse(dr1["ClaCode"].ToString()) < 10)
                        {
                            str1Class += dr1["ClaCode"].ToString().Substring(1) + "/";
                        }
                        else
                        {
                            str1Class += dr1["ClaCode"].ToString() + "/";
                        }
                    }
                }

                //第二周
                dt1 = db.DataTable("select *,(select count(DISTINCT StaTotal  ) from N25_Traditional_Stats left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId  where    StaTotal >= a.StaTotal and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week2) + "' and GraId='" + Greid + "'   ) as rank from    N25_Traditional_Stats a left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week2) + "' and GraId='" + Greid + "' order by ClaSort,GraId");
                str2Class = "";
                foreach (DataRow dr1 in dt1.Rows)
                {
                    if (dr1["rank"].ToString() == "1")
                    {
                        if (int.Parse(dr1["ClaCode"].ToString()) < 10)
                        {
                            str2Class += dr1["ClaCode"].ToString().Substring(1) + "/";
                        }
                        else
                        {
                            str2Class += dr1["ClaCode"].ToString() + "/";
                        }
                    }
                }
                int str1len = 0;     //记录前一周优胜班数
                int str2len = 0;     //记录后一周优胜班数
                string classnum = "";//记录两周连续在优胜班中的班级
                str1len = str1Class.Split('/').Length - 1;
                str2len = str2Class.Split('/').Length - 1;

                for (int i = 0; i < str1len; i++)
                {
                    for (int j = 0; j < str2len; j++)
                    {
                        if (str1Class.Split('/')[i].ToString() == str2Class.Split('/')[j].ToString())
                        {
                            classnum = classnum + str1Class.Split('/')[i].ToString() + "/";
                        }
                    }
                }
                Classlist = classnum;
            }
            else if (Greid == grade3)
            {
                //第一周
                dt1 = db.DataTable("select *,(select count(DISTINCT StaTotal  ) from N25_Traditional_Stats left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId  where    StaTotal >= a.StaTotal and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week1) + "' and GraId='" + Greid + "'   ) as rank from    N25_Traditional_Stats a left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week1) + "' and GraId='" + Greid + "' order by ClaSort,GraId");
                // Third grade: the same two-week ranking and intersection as the first branch.
                str1Class = "";
                foreach (DataRow dr1 in dt1.Rows)
                {
                    if (dr1["rank"].ToString() == "1")
                    {
                        if (int.Parse(dr1["ClaCode"].ToString()) < 10)
                        {
                            str1Class += dr1["ClaCode"].ToString().Substring(1) + "/";
                        }
                        else
                        {
                            str1Class += dr1["ClaCode"].ToString() + "/";
                        }
                    }
                }

                //第二周
                dt1 = db.DataTable("select *,(select count(DISTINCT StaTotal  ) from N25_Traditional_Stats left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId  where    StaTotal >= a.StaTotal and StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week2) + "' and GraId='" + Greid + "'   ) as rank from    N25_Traditional_Stats a left join N25_Basic_Class on N25_Basic_Class.ClaId=StaClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId    where StaTerId='" + SqlText(TerId) + "' and StaDate='" + SqlText(week2) + "' and GraId='" + Greid + "' order by ClaSort,GraId");
                str2Class = "";
                foreach (DataRow dr1 in dt1.Rows)
                {
                    if (dr1["rank"].ToString() == "1")
                    {
                        if (int.Parse(dr1["ClaCode"].ToString()) < 10)
                        {
                            str2Class += dr1["ClaCode"].ToString().Substring(1) + "/";
                        }
                        else
                        {
                            str2Class += dr1["ClaCode"].ToString() + "/";
                        }
                    }
                }
                int str1len = 0;     //记录前一周优胜班数
                int str2len = 0;     //记录后一周优胜班数
                string classnum = "";//记录两周连续在优胜班中的班级
                str1len = str1Class.Split('/').Length - 1;
                str2len = str2Class.Split('/').Length - 1;

                for (int i = 0; i < str1len; i++)
                {
                    for (int j = 0; j < str2len; j++)
                    {
                        if (str1Class.Split('/')[i].ToString() == str2Class.Split('/')[j].ToString())
                        {
                            classnum = classnum + str1Class.Split('/')[i].ToString() + "/";
                        }
                    }
                }
                Classlist = classnum;
            }
            // Returns the intersection for the matched grade, or "" when Greid matched none.
            return Classlist;
        }

        /// <summary>
        /// 获取单周连续优胜日期
        /// </summary>
        /// <param name="TerId"></param>
        /// <returns></returns>
        public string GetSingleWeek_time(string TerId)
        {
            string time = "";
            // Distinct dates for the term, newest first. Their order is what the *_All methods
            // rely on to pair each date with the next older one.
            DataTable dt2 = db.DataTable("select DISTINCT (StaDate) from N25_Traditional_Stats where StaTerId='" + SqlText(TerId) + "'  order by StaDate desc");
            if (dt2.Rows.Count > 0)
            {
                foreach (DataRow dr in dt2.Rows)
                {
                    // Each date is followed by "|", so three dates give "a|b|c|". When there are
                    // no rows the result is "".
                    time += dr["StaDate"].ToString() + "|";//记录当前学期的所有日期
                }
            }
            else
            {
                time = "";
            }

            return time;

        }


        /// <summary>
        /// 获取双周连续优胜班
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="Literal1"></param>
        public void GetDoubleWeek_All(string TerId, Literal Literal1)
        {
            // Same grade lookup as GetSingleWeek; each of the three names must exist in
            // N25_Basic_Grade.
            string grade1 = "";
            string grade2 = "";
            string grade3 = "";
            DataTable dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初一' ");
            grade1 = dtGraId.Rows[0]["GraId"].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初二'");
            grade2 = dtGraId.Rows[0]["GraId"].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初三'");
            grade3 = dtGraId.Rows[0]["GraId"].ToString();
            string time = "";
            DataTable dt12 = db.DataTable("select DISTINCT (StaDate) from N25_Traditional_Stats where StaTerId='" + SqlText(TerId) + "'  order by StaDate desc");
            // Replaces any existing Literal text with the table header, whatever happens after it.
            Literal1.Text = "<table border='1' style='border-collapse: collapse' cellpadding='0'  cellspacing='0' width='690px' >" +
            "<tr  style='height:25px'><td width='16%' align='center'> 日期</td><td width='28%' align='center'>初一</td><td width='28%' align='center'>初二</td><td width='28%' align='center'> 初三</td></tr>";
            if (dt12.Rows.Count > 0)
            {
                foreach (DataRow dr in dt12.Rows)
                {
                    time += dr["StaDate"].ToString() + "|";//记录当前学期的所有日期
                }
                // With n dates this writes n-1 rows from overlapping neighbouring pairs. For
                // example, 4 dates give the pairs at indexes (0,1), (1,2) and (2,3).
                int timelen = dt12.Rows.Count;
                for (int i = 0; i < timelen; i++)
                {
                    // The last index is skipped because it has no older date to pair with.
                    if (i != timelen - 1)
                    {
                        string week1;
                        string week2;
                        string grade1Class;
                        string grade2Class;
                        string grade3Class;
                        // Because the dates are in descending order, week1 is the newer date of
                        // the pair and week2 the older.
                        week1 = time.Split('|')[i].ToString();
                        week2 = time.Split('|')[i + 1].ToString();
                        // Each call repeats the three grade lookups and two ranking queries, so
                        // every row costs three such calls.
                        grade1Class = Get_DoubleWeek_winner(grade1, TerId, week1, week2);
                        grade2Class = Get_DoubleWeek_winner(grade2, TerId, week1, week2);
                        grade3Class = Get_DoubleWeek_winner(grade3, TerId, week1, week2);
                        
                        // The date cell joins the first ten characters of the older StaDate with
                        // characters 11 to 20 of the newer one. Each StaDate text must therefore
                        // be at least 21 characters long, or Substring throws
                        // ArgumentOutOfRangeException. The class lists are inserted as returned,
                        // with their trailing slash.
                        Literal1.Text = Literal1.Text + "<tr><td align='center'>" +
                    week2.Substring(0, 10) + "~" + week1.Substring(11, 10) +
                    "</td><td align='left'>&nbsp;&nbsp;" + grade1Class + "</td><td align='left'>&nbsp;&nbsp;" + grade2Class + "</td><td align='left'>&nbsp;&nbsp;" + grade3Class + "</td></tr>";
                    }
                }
                // The closing tag is added only when at least one date exists.
                Literal1.Text = Literal1.Text + "</table>";
            }
        }


        /// <summary>
        /// 获取双周连续优胜班（仅周数为偶数）
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="Literal1"></param>
        public void GetDoubleWeek_All_1(string TerId, Literal Literal1)
        {
            // Same grade lookup as the other methods, with the same requirement that each name
            // exists.
            string grade1 = "";
            string grade2 = "";
            string grade3 = "";
            DataTable dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初一' ");
            grade1 = dtGraId.Rows[0]["GraId"].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初二'");
            grade2 = dtGraId.Rows[0]["GraId"].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初三'");
            grade3 = dtGraId.Rows[0]["GraId"].ToString();
            string time = "";

            // The same descending date list and pairing as GetDoubleWeek_All. The difference is
            // that each pair is filtered before a row is written.
            DataTable dt12 = db.DataTable("select DISTINCT (StaDate) from N25_Traditional_Stats where StaTerId='" + SqlText(TerId) + "'  order by StaDate desc");
            Literal1.Text = "<table border='1' style='border-collapse: collapse' cellpadding='0'  cellspacing='0' width='690px' >" +
            "<tr  style='height:25px'><td width='16%' align='center'> 日期</td><td width='28%' align='center'>初一</td><td width='28%' align='center'>初二</td><td width='28%' align='center'> 初三</td></tr>";
            if (dt12.Rows.Count > 0)
            {
                foreach (DataRow dr in dt12.Rows)
                {
                    time += dr["StaDate"].ToString() + "|";//记录当前学期的所有日期
                }
                int timelen = dt12.Rows.Count;
                for (int i = 0; i < timelen; i++)
                {
                    if (i != timelen - 1)
                    {
                        string week1;
                        string week2;
                        string grade1Class;
                        string grade2Class;
                        string grade3Class;
                        week1 = time.Split('|')[i].ToString();
                        week2 = time.Split('|')[i + 1].ToString();
                        // N25_Traditional_Stats_weekcount is called with the newer date of the
                        // pair, and only an even result produces a row. For example, if the first
                        // pair's count is 4 and the second's is 3, only the first pair appears.
                        int weekcount = N25_Traditional_Stats_weekcount(TerId, week1);
                        if (weekcount % 2 == 0)
                        {
                            grade1Class = Get_DoubleWeek_winner(grade1, TerId, week1, week2);
                            grade2Class = Get_DoubleWeek_winner(grade2, TerId, week1, week2);
                            grade3Class = Get_DoubleWeek_winner(grade3, TerId, week1, week2);
                            // Uses the same date label as GetDoubleWeek_All, so the same
                            // 21-character minimum applies to StaDate text.
                            Literal1.Text = Literal1.Text + "<tr><td align='center'>" +
                       week2.Substring(0, 10) + "~" + week1.Substring(11, 10) +
                       "</td><td align='left'>&nbsp;&nbsp;" + grade1Class + "</td><td align='left'>&nbsp;&nbsp;" + grade2Class + "</td><td align='left'>&nbsp;&nbsp;" + grade3Class + "</td></tr>";
                        }
                    }
                }
                // The closing tag is appended only when the term has at least one date.
                Literal1.Text = Literal1.Text + "</table>";
            }
        }


        /// <summary>
        /// 获取单周连续优胜班
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="Literal1"></param>
        public void GetSingleWeek_All(string TerId, Literal Literal1)
        {
            // Rows[0][0] reads the first column, which is GraId because it is the only column
            // selected. As elsewhere, a missing grade name makes Rows[0] throw.
            string grade1 = "";
            string grade2 = "";
            string grade3 = "";
            DataTable dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初一' ");
            grade1 = dtGraId.Rows[0][0].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初二'");
            grade2 = dtGraId.Rows[0][0].ToString();
            dtGraId = db.DataTable("select GraId from N25_Basic_Grade  where GraName='初三'");
            grade3 = dtGraId.Rows[0][0].ToString();

            // Same header as the two-week tables, with word-break styles added so long winner
            // lists wrap inside the fixed width.
            Literal1.Text = "<table border='1' style='border-collapse: collapse;word-break:break-all;word-break:break-word;' cellpadding='0'  cellspacing='0' width='690px' >" +
            "<tr style='height:25px'><td width='16%' align='center'> 日期</td><td width='28%' align='center'>初一</td><td width='28%' align='center'>初二</td><td width='28%' align='center'> 初三</td></tr>";

            // The dates come back newest first and pipe-terminated. Subtracting one for the
            // trailing empty element gives the date count, and an empty string gives 0, so only
            // the header and closing tag are written.
            string time1 = GetSingleWeek_time(TerId);
            int timelen = time1.Split('|').Length - 1;
            for (int j = 0; j < timelen; j++)
            {

                string grade1Class;
                string grade2Class;
                string grade3Class;

                // Each date makes three GetSingleWeek calls. Each of those repeats the grade
                // lookups and runs one ranking query.
                grade1Class = GetSingleWeek(grade1, TerId, time1.Split('|')[j].ToString());
                grade2Class = GetSingleWeek(grade2, TerId, time1.Split('|')[j].ToString());
                grade3Class = GetSingleWeek(grade3, TerId, time1.Split('|')[j].ToString());
                // Unlike the two-week tables, the full StaDate text is shown as the label. Only
                // the second-grade cell also carries the word-break style.
                Literal1.Text = Literal1.Text + "<tr><td align='center'>" +
                    time1.Split('|')[j].ToString() +
                    "</td><td align='left'>&nbsp;&nbsp;" + grade1Class + "</td><td align='left' style='word-break:break-all;word-break:break-word;'> &nbsp;&nbsp;" + grade2Class + "</td><td align='left'>&nbsp;&nbsp;" + grade3Class + "</td></tr>";


            }
            // Always closes the table, even when no date rows were written.
            Literal1.Text = Literal1.Text + "</table>";
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // A null value becomes "", and each single quote is doubled so it stays inside the SQL
            // string literal; for example, "a'b" becomes "a''b". It is applied to term ids and
            // dates, but the grade ids are concatenated as they are.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
