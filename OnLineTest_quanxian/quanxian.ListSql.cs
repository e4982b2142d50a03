/*
 * Builds the WHERE fragments used by the exam, practice, question-bank, student/parent, teacher
 * and contact list pages. It also counts how many questions can be drawn at each difficulty and
 * fills the menu accordion. Each static GetSql method passes every filter argument through
 * FastPaging.CleanSQL and adds an " And column ..." clause for each value that isn't the skip
 * marker (empty string, or "00" for some arguments). It then cuts the first " And", prefixes "
 * Where" and, in most methods, appends a required condition on a user, plan or owner id that goes
 * through EscapeSqlLiteral instead. The instance methods rely on the partial class's database
 * member: Get_timu_nunber calls Get_TiMu_number once per difficulty, and Display_all reads
 * top-level menu rows, then each row's children.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using DataBase;
using AjaxControlToolkit;
using NetServ.Net.Json;
using SOLLAZO_unit;

//每个页面的权限

namespace OnLineTest_quanxian
{
    public partial class quanxian
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling every single quote keeps the whole value inside a T-SQL '...' literal, e.g.
            // O'Neil becomes O''Neil. Null becomes "", so a missing id still produces a
            // comparison, against '' rather than a NULL test.
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 在线测试   课堂测试的处理方案SQL
        /// <summary>
        /// 在线测试  
        /// </summary>
        public static String GetSql_tbl_mytest(string t2, string t3, string userid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // userid goes into four places in the condition built below, so it is escaped once
            // here. The two filter arguments instead go through CleanSQL, whose result is inserted
            // as returned.
            userid = EscapeSqlLiteral(userid);

            //科目
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                // Every optional clause starts with the same four characters " And", so the join
                // step can remove the first one with Substring(4) whatever filter happens to come
                // first.
                StrWhere = StrWhere + " And Tst_type= '" + s.ToString() + "' ";
            }
            //试卷名称
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                // The like pattern has % on both sides, so the name text may match anywhere in
                // Tst_name, not only at the start.
                StrWhere = StrWhere + " And Tst_name like'%" + s.ToString() + "%'";
            }
            //2016年加上已经考 的次数的判断
            if (StrWhere != "")
            {

                // Substring(4) drops the leading " And", e.g. t2 = "Math" gives " And Tst_type=
                // 'Math' " and then " Where Tst_type= 'Math' ". The IN list unions test ids
                // granted to the user's department, post or to the user personally, each with flag
                // 1. Then the current server time must lie between tst_timebegin and tst_timeend,
                // and Tst_cishu must exceed the distinct attempt numbers already stored. For
                // example, Tst_cishu 2 with attempts 1 and 2 recorded hides the test.
                StrWhere = " Where" + StrWhere.Substring(4) + "and Tst_Id in (select distinct D_TstId  from  N25_Teachar_Basic inner join  N25_Test_Dep_SQ on D_DepId=TeaDepId where  TeaId='" + userid + "' and D_type=1 UNION select distinct G_TstId  from  N25_Teachar_Basic inner join N25_Test_Gw_SQ on G_GwId=Tea_GangWeiid where  TeaId='" + userid + "' and G_type=1 UNION  select distinct P_TstId  from  N25_Teachar_Basic inner join N25_Test_Person_SQ on P_TeaId=TeaId  where  TeaId='" + userid + "' and P_type=1) and getdate() BETWEEN  tst_timebegin and  tst_timeend and Tst_cishu>( select count(distinct Ans_cishu) from N25_user_Answer where Ans_User_id='" + userid + "' and Ans_PlanId=Tst_Id and Ans_PaperId=Tst_papid) ";

            }
            else
                StrWhere = " Where Tst_Id in (select distinct D_TstId  from  N25_Teachar_Basic inner join  N25_Test_Dep_SQ on D_DepId=TeaDepId where  TeaId='" + userid + "' and D_type=1 UNION select distinct G_TstId  from  N25_Teachar_Basic inner join N25_Test_Gw_SQ on G_GwId=Tea_GangWeiid where  TeaId='" + userid + "' and G_type=1 UNION  select distinct P_TstId  from  N25_Teachar_Basic inner join N25_Test_Person_SQ on P_TeaId=TeaId  where  TeaId='" + userid + "' and P_type=1) and getdate() BETWEEN  tst_timebegin and  tst_timeend  and Tst_cishu>( select count(distinct Ans_cishu) from N25_user_Answer where Ans_User_id='" + userid + "' and Ans_PlanId=Tst_Id and Ans_PaperId=Tst_papid) ";
            return StrWhere.ToString();
        }
        #endregion

        #region 在线测试   课堂测试的成绩
        /// <summary>
        /// 得到sql 条件
        /// </summary>
        public static string GetSql_tbl_Result(string bumen, string gangwei, string sex, string name, string planid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // planid is required and always ends up in the clause, with or without the staff
            // filters below.
            planid = EscapeSqlLiteral(planid);

            //部门
            s = getWhere.CleanSQL(bumen);
            if (s != "")
            {
                // Department, post and sex are exact matches against the staff columns that the
                // caller's query must expose alongside Ans_PlanId.
                StrWhere = StrWhere + " And TeaDepId= '" + s.ToString() + "' ";
            }
            //岗位
            s = getWhere.CleanSQL(gangwei);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tea_GangWeiid ='" + s.ToString() + "'";
            }
            //性别
            s = getWhere.CleanSQL(sex);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaSex ='" + s.ToString() + "'";
            }
            //模糊
            s = getWhere.CleanSQL(name);
            if (s != "")
            {
                // One keyword is tried against four columns. The OR group is wrapped in
                // parentheses so it binds as a single term inside the surrounding And chain.
                StrWhere = StrWhere + " And ( TeaItemNo like'%" + s.ToString() + "%'" + " or TeaName like'%" + s.ToString() + "%'" + "  or Tea_nicheng like'%" + s.ToString() + "%'" + " or Tea_Englishname like'%" + s.ToString() + "%'" + "   ) ";
            }
            if (StrWhere != "")
            {
                // The plan condition is appended after the filters. If no filter was given, the
                // else branch makes it the only condition.
                StrWhere = " Where" + StrWhere.Substring(4) + " and  Ans_PlanId='" + planid + "' ";
            }
            else
                StrWhere = " Where Ans_PlanId='" + planid + "'";

            return StrWhere.ToString();
        }


        /// <summary>
        /// 我的考试查询
        /// </summary>
        public static string GetSql_Exam_user_Info_list(string plan_type, string plan_name, string teaid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // teaid limits the answer rows to one user. Type and name filters are optional and
            // narrow them further.
            teaid = EscapeSqlLiteral(teaid);


            //计划类型
            s = getWhere.CleanSQL(plan_type);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tst_type= '" + s.ToString() + "' ";
            }
            //计划名称
            s = getWhere.CleanSQL(plan_name);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tst_name like'%" + s.ToString() + "%'";
            }
            if (StrWhere != "")
            {
                // The user condition is always present, so an empty teaid still filters, on
                // Ans_User_id = ''.
                StrWhere = " Where" + StrWhere.Substring(4) + " and  Ans_User_id='" + teaid + "' ";
            }
            else
                StrWhere = " Where Ans_User_id='" + teaid + "'";

            return StrWhere.ToString();
        }
        #endregion
        #region 在线练习   课堂练习的处理方案SQL
        /// <summary>
        /// 在线练习
        /// </summary>
        public static String GetSql_tbl_Practice_ping(string t2, string t3, string userid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            // userid takes no part in this clause. Only type and name can filter, and with neither
            // given the method returns an empty string, so the caller's query has no WHERE.
            DataBase.FastPaging getWhere = new DataBase.FastPaging();

            //科目
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                // Same Pra_ columns as the other practice methods, so callers must query a source
                // exposing Pra_type and Pra_name.
                StrWhere = StrWhere + " And Pra_type= '" + s.ToString() + "' ";
            }
            //试卷名称
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pra_name like'%" + s.ToString() + "%'";
            }

            if (StrWhere != "")
            {

                // Only the optional filters are joined here. No mandatory condition follows.
                StrWhere = " Where" + StrWhere.Substring(4);

            }
            return StrWhere.ToString();
        }
        #endregion
        #region 在线练习   课堂练习的成绩
        /// <summary>
        /// 得到sql 条件
        /// </summary>
        public static string GetSql_tbl_Practice_Result(string bumen, string gangwei, string sex, string name, string planid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // Practice counterpart of GetSql_tbl_Result: the same staff filters, but the required
            // plan condition uses Pra_PlanId instead of Ans_PlanId.
            planid = EscapeSqlLiteral(planid);

            //部门
            s = getWhere.CleanSQL(bumen);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaDepId= '" + s.ToString() + "' ";
            }
            //岗位
            s = getWhere.CleanSQL(gangwei);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tea_GangWeiid ='" + s.ToString() + "'";
            }
            //性别
            s = getWhere.CleanSQL(sex);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaSex ='" + s.ToString() + "'";
            }
            //模糊
            s = getWhere.CleanSQL(name);
            if (s != "")
            {
                // Same four-column keyword group as the exam result filter, kept in parentheses
                // for the same And/OR precedence reason.
                StrWhere = StrWhere + " And ( TeaItemNo like'%" + s.ToString() + "%'" + " or TeaName like'%" + s.ToString() + "%'" + "  or Tea_nicheng like'%" + s.ToString() + "%'" + " or Tea_Englishname like'%" + s.ToString() + "%'" + "   ) ";
            }
            if (StrWhere != "")
            {
                // The plan id condition closes the clause in both branches, so the result is never
                // unrestricted by plan.
                StrWhere = " Where" + StrWhere.Substring(4) + " and  Pra_PlanId='" + planid + "' ";
            }
            else
                StrWhere = " Where Pra_PlanId='" + planid + "'";

            return StrWhere.ToString();
        }
        #endregion
        #region 在线练习   我的练习记录
        /// <summary>
        /// 在线练习
        /// </summary>
        public static String GetSql_tbl_Practice_histry(string t2, string t3, string userid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // The practice history is restricted to the escaped userid. Type and name can narrow
            // it.
            userid = EscapeSqlLiteral(userid);

            //科目
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pra_type= '" + s.ToString() + "' ";
            }
            //试卷名称
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pra_name like'%" + s.ToString() + "%'";
            }

            if (StrWhere != "")
            {

                // Pra_User_id is appended in both branches, so every row returned belongs to the
                // given user.
                StrWhere = " Where" + StrWhere.Substring(4) + " and Pra_User_id='" + userid + "'  ";

            }
            else
                StrWhere = " Where  Pra_User_id='" + userid + "'  ";
            return StrWhere.ToString();
        }
        #endregion
        #region 在线练习   课堂练习错误记录
        /// <summary>
        /// 在线练习
        /// </summary>
        public static String GetSql_tbl_Practice_histry_errors(string t2, string t3, string userid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // Same as the practice history, plus a fixed Pra_static=0 condition, which keeps only
            // rows carrying status 0.
            userid = EscapeSqlLiteral(userid);

            //科目
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pra_type= '" + s.ToString() + "' ";
            }
            //试卷名称
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pra_name like'%" + s.ToString() + "%'";
            }

            if (StrWhere != "")
            {

                // Both branches add the user id and Pra_static=0 together, so the status
                // restriction applies even without filters.
                StrWhere = " Where" + StrWhere.Substring(4) + " and Pra_User_id='" + userid + "' and Pra_static=0 ";

            }
            else
                StrWhere = " Where  Pra_User_id='" + userid + "'  and Pra_static=0 ";
            return StrWhere.ToString();
        }
        #endregion
        #region 在线测试   我的测试记录
        /// <summary>
        /// 在线测试
        /// </summary>
        public static String GetSql_tbl_mytest_histry(string t2, string t3, string userid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // Test history for one user. Filters on test type and name are optional.
            userid = EscapeSqlLiteral(userid);

            //科目
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tst_type= '" + s.ToString() + "' ";
            }
            //试卷名称
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tst_name like'%" + s.ToString() + "%'";
            }

            if (StrWhere != "")
            {
                // Tst_look<=getdate() keeps only tests whose Tst_look time has passed on the
                // database server's clock, not the web server's.
                StrWhere = " Where" + StrWhere.Substring(4) + " and Ans_User_id='" + userid + "' And Tst_look<=getdate() ";
            }
            else
                StrWhere = " Where  Ans_User_id='" + userid + "' And Tst_look<=getdate() ";

            return StrWhere.ToString();
        }
        #endregion
        #region 在线测试   考试错误记录
        /// <summary>
        /// 在线测试
        /// </summary>
        public static String GetSql_tbl_mytest_errors(string t2, string t3, string userid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // Builds the same conditions as the test history, plus Ans_static=0 on the answer
            // rows.
            userid = EscapeSqlLiteral(userid);

            //科目
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tst_type= '" + s.ToString() + "' ";
            }
            //试卷名称
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tst_name like'%" + s.ToString() + "%'";
            }
            //试卷名称
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tst_name like'%" + s.ToString() + "%'";
            }

            if (StrWhere != "")
            {
                // The user, Tst_look and Ans_static conditions are appended in both branches, so
                // they hold whatever filters were supplied.
                StrWhere = " Where" + StrWhere.Substring(4) + " and Ans_User_id='" + userid + "' And Tst_look<=getdate() and Ans_static=0 ";
            }
            else
                StrWhere = " Where  Ans_User_id='" + userid + "' And Tst_look<=getdate() and Ans_static=0 ";

            return StrWhere.ToString();
        }
        #endregion

        #region 在线练习   课堂练习的处理方案SQL
        /// <summary>
        /// 在线练习  
        /// </summary>
        public static String GetSql_tbl_Practice_order(string t1, string t2, string t3)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            // Practice list filtered by question-drawing mode (Pap_chuti), type and name. No user
            // restriction is added.
            DataBase.FastPaging getWhere = new DataBase.FastPaging();

            //出题类别
            s = getWhere.CleanSQL(t1);
            if (s != "")
            {
                // t1 is compared exactly with Pap_chuti, so the caller must pass the stored value,
                // e.g. "固定随机", as is.
                StrWhere = StrWhere + " And  Pap_chuti='" + s.ToString() + "'";
            }
            //科目
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pra_type= '" + s.ToString() + "' ";
            }
            //试卷名称
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pra_name like'%" + s.ToString() + "%'";
            }

            if (StrWhere != "")
            {

                // When none of the three filters is set, the empty string is returned and the
                // caller's list is unfiltered.
                StrWhere = " Where" + StrWhere.Substring(4);

            }
            return StrWhere.ToString();
        }
        #endregion
        #region 在线练习   我的练习
        /// <summary>
        /// 在线练习
        /// </summary>
        public static String GetSql_tbl_myPractice(string t2, string t3, string userid)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // Same grant lookup as GetSql_tbl_mytest, through department, post or person, but with
            // flag 0 and matched against Pra_Id.
            userid = EscapeSqlLiteral(userid);

            //科目
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pra_type= '" + s.ToString() + "' ";
            }
            //试卷名称
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pra_name like'%" + s.ToString() + "%'";
            }

            if (StrWhere != "")
            {
                // Unlike the test list, no time-window or attempt-count check follows the IN list,
                // so a granted practice stays visible indefinitely.
                StrWhere = " Where" + StrWhere.Substring(4) + "and Pra_Id in (select distinct D_TstId  from  N25_Teachar_Basic inner join  N25_Test_Dep_SQ on D_DepId=TeaDepId where  TeaId='" + userid + "' and D_type=0 UNION  select distinct G_TstId  from  N25_Teachar_Basic inner join N25_Test_Gw_SQ on G_GwId=Tea_GangWeiid where  TeaId='" + userid + "' and G_type=0 UNION  select distinct P_TstId  from  N25_Teachar_Basic inner join N25_Test_Person_SQ on P_TeaId=TeaId  where  TeaId='" + userid + "' and P_type=0)";
            }
            else
                StrWhere = " Where Pra_Id in (select distinct D_TstId  from  N25_Teachar_Basic inner join  N25_Test_Dep_SQ on D_DepId=TeaDepId where  TeaId='" + userid + "' and D_type=0 UNION  select distinct G_TstId  from  N25_Teachar_Basic inner join N25_Test_Gw_SQ on G_GwId=Tea_GangWeiid where  TeaId='" + userid + "' and G_type=0 UNION  select distinct P_TstId  from  N25_Teachar_Basic inner join N25_Test_Person_SQ on P_TeaId=TeaId  where  TeaId='" + userid + "' and P_type=0) ";
            return StrWhere.ToString();
        }
        #endregion

        #region 试卷详情页面
        /// <summary>
        /// 试卷详情
        /// </summary>
        public static String GetSql_tbl_paper(string t1, string t2, string t4, string t5, string Paper_leibie)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            // Paper detail filter over five optional fields. Only the paper name is a substring
            // match; the others are exact.
            DataBase.FastPaging getWhere = new DataBase.FastPaging();

            //科目
            s = getWhere.CleanSQL(t1);
            if (s != "")
            {
                StrWhere = StrWhere + " And  Pap_type='" + s.ToString() + "'";
            }
            //出题方式
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pap_chuti= '" + s.ToString() + "' ";
            }
            //试卷名称
            s = getWhere.CleanSQL(t4);
            if (s != "")
            {
                StrWhere = StrWhere + " And Paper_name like '%" + s.ToString() + "%' ";
            }
            //难易程度
            s = getWhere.CleanSQL(t5);
            if (s != "")
            {
                StrWhere = StrWhere + " And Pap_state = '" + s.ToString() + "'";
            }
            //试卷类型
            s = getWhere.CleanSQL(Paper_leibie);
            if (s != "")
            {
                // Paper_leibie is compared as passed. An empty value adds no clause, so all paper
                // categories are listed.
                StrWhere = StrWhere + " And Paper_leibie = '" + s.ToString() + "'";
            }
            if (StrWhere != "")
            {

                // Filters only. With all five arguments empty the result is "" and no WHERE is
                // produced.
                StrWhere = " Where" + StrWhere.Substring(4);


            }
            return StrWhere.ToString();
        }
        #endregion
        #region 题目的预览
        /// <summary>
        /// 题目的预览
        /// </summary>
        public static String GetSql_tbl_Topic_view(string t1, string t2, string t3, string t4, string t5)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            // Question preview filter on chapter id, question type, difficulty, stem text and
            // review state, all optional.
            DataBase.FastPaging getWhere = new DataBase.FastPaging();

            //二级章节 id
            s = getWhere.CleanSQL(t1);
            if (s != "")
            {
                StrWhere = StrWhere + " And  Top_Cha_id='" + s.ToString() + "'";
            }
            //试题类型
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And Topic_type= '" + s.ToString() + "' ";
            }
            //试题难度
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Top_Diffculty= '" + s.ToString() + "' ";
            }
            //题干
            s = getWhere.CleanSQL(t4);
            if (s != "")
            {
                // The stem text is matched anywhere in Top_Theme through %...%. The other four are
                // exact comparisons.
                StrWhere = StrWhere + " And Top_Theme like '%" + s.ToString() + "%' ";
            }
            //审核状态
            s = getWhere.CleanSQL(t5);
            if (s != "")
            {
                StrWhere = StrWhere + " And Top_state = '" + s.ToString() + "'";

            }
            if (StrWhere != "")
            {

                // Joined without any mandatory condition, so an empty result lists every question.
                StrWhere = " Where" + StrWhere.Substring(4);


            }
            return StrWhere.ToString();
        }
        #endregion
        #region 题目的详细页面
        /// <summary>
        /// 题目的详细页面
        /// </summary>
        public static String GetSql_tbl_Topic(string t1, string t2, string t3, string t4, string t5)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            // Builds exactly the same clause as GetSql_tbl_Topic_view for the same five arguments.
            DataBase.FastPaging getWhere = new DataBase.FastPaging();

            //二级章节 id
            s = getWhere.CleanSQL(t1);
            if (s != "")
            {
                StrWhere = StrWhere + " And  Top_Cha_id='" + s.ToString() + "'";
            }
            //试题类型
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And Topic_type= '" + s.ToString() + "' ";
            }
            //试题难度
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And Top_Diffculty= '" + s.ToString() + "' ";
            }
            //题干
            s = getWhere.CleanSQL(t4);
            if (s != "")
            {
                // As in the preview, only the stem filter is a like match.
                StrWhere = StrWhere + " And Top_Theme like '%" + s.ToString() + "%' ";
            }
            //审核状态
            s = getWhere.CleanSQL(t5);
            if (s != "")
            {
                StrWhere = StrWhere + " And Top_state = '" + s.ToString() + "'";

            }
            if (StrWhere != "")
            {

                // The same join step as elsewhere: the first " And" is cut and " Where" prefixed.
                StrWhere = " Where" + StrWhere.Substring(4);


            }
            return StrWhere.ToString();
        }
        #endregion

        #region  学生家长的管理
        #region 班级或自编班
        /// <summary>
        /// 网上家长信息学生
        /// </summary>
        public static String GetSqlString_N25_Basicl_Student_parents(string t1, string t2, string t3, string t4, string t5, string t6)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // t6 is the owner id compared with ChaTerId and is always applied. t1 to t5 are
            // optional exact matches on class, student number, student name, guardian number and
            // guardian name.
            t6 = EscapeSqlLiteral(t6);

            //班级
            s = getWhere.CleanSQL(t1);
            if (s != "")
            {
                StrWhere = StrWhere + " And  ChaClaId='" + s.ToString() + "'";
            }
            //学号
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And StuItemNo= '" + s.ToString() + "' ";
            }
            //学生姓名
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                // Student and guardian names are compared with =, not like, so partial names find
                // nothing.
                StrWhere = StrWhere + " And StuName= '" + s.ToString() + "' ";
            }
            //监护人编号
            s = getWhere.CleanSQL(t4);
            if (s != "")
            {
                StrWhere = StrWhere + " And ParItemNo= '" + s.ToString() + "' ";
            }
            //监护人姓名
            s = getWhere.CleanSQL(t5);
            if (s != "")
            {
                StrWhere = StrWhere + " And ParName= '" + s.ToString() + "' ";
            }
            if (StrWhere != "")
            {
                // The ChaTerId condition is added after the filters, so results stay limited to
                // t6's records.
                StrWhere = " Where" + StrWhere.Substring(4) + " and  ChaTerId='" + t6 + "'";
            }
            else
            {
                StrWhere = " Where  ChaTerId ='" + t6 + "'";
            }

            return StrWhere;
        }

        /// <summary>
        /// 网上家长信息学生
        /// </summary>
        public static String GetSqlString_N25_Basicl_Student(string t1, string t2, string t3, string t4, string t5, string t6, string t7, string t8)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string s1;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // t8 is the always-applied ChaTerId value. t1 to t7 filter grade, class, student
            // number, student id, name and an enrolment date range.
            t8 = EscapeSqlLiteral(t8);

            //年级
            s = getWhere.CleanSQL(t1);
            if (s != "")
            {
                StrWhere = StrWhere + " And  GraId='" + s.ToString() + "'";
            }
            //班级
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And ClaId= '" + s.ToString() + "' ";
            }
            //学号
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                StrWhere = StrWhere + " And StuItemNo= '" + s.ToString() + "' ";
            }
            //学生编号
            s = getWhere.CleanSQL(t4);
            if (s != "")
            {
                StrWhere = StrWhere + " And StuNo= '" + s.ToString() + "' ";
            }
            //学生姓名
            s = getWhere.CleanSQL(t5);
            if (s != "")
            {
                StrWhere = StrWhere + " And StuName= '" + s.ToString() + "' ";
            }

            //入学时间
            s = getWhere.CleanSQL(t6);
            // t6 and t7 are the lower and upper enrolment dates. Each one is optional, and the
            // three branches below choose the condition from which of them are set.
            s1 = getWhere.CleanSQL(t7);
            if (s != "" && s1 == "")
            {
                // With only the start date given, StuDate must equal it exactly rather than be on
                // or after it. A value that doesn't parse as a date adds no date condition at all.
                if (DateTime.TryParse(s, out Dt2))
                {
                    StrWhere = StrWhere + " And StuDate= '" + s.ToString() + "' ";
                }
            }
            else if (s == "" && s1 != "")
            {
                // With only the end date given, the same exact-equality rule applies to that date.
                if (DateTime.TryParse(s1, out Dt2))
                {
                    StrWhere = StrWhere + " And StuDate= '" + s1.ToString() + "' ";
                }
            }
            else if (s != "" && s1 != "")
            {
                // Both dates must parse, otherwise no date condition is added. Dt2 only receives
                // the parse result and is not used afterwards.
                if (DateTime.TryParse(s, out Dt2) && DateTime.TryParse(s1, out Dt2))
                {
                    // The range is inclusive at both ends, e.g. 2015-09-01 and 2015-09-30 give
                    // StuDate>= '2015-09-01' and StuDate<='2015-09-30'.
                    StrWhere = StrWhere + " And StuDate>= '" + s.ToString() + "' and StuDate<='" + s1.ToString() + "'";
                }
            }

            if (StrWhere != "")
            {
                // The ChaTerId condition is appended in both branches, so it applies even when no
                // other filter was given.
                StrWhere = " Where" + StrWhere.Substring(4) + " and  ChaTerId='" + t8 + "'";
            }
            else
            {
                StrWhere = " Where  ChaTerId='" + t8 + "'";
            }

            return StrWhere;
        }
        #endregion
        #region  教学班
        /// <summary>
        /// sql 片段
        /// </summary>
        public static String GetSqlString_N25_Basicl_CourseChi(string t1, string t2)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            // Here "00" means no filter, not the empty string.
            DataBase.FastPaging getWhere = new DataBase.FastPaging();

            //年级
            s = getWhere.CleanSQL(t1);
            // An empty t1 is not skipped: it adds ChiTerId='' to the clause.
            if (s != "00")
            {
                StrWhere = StrWhere + " And  ChiTerId='" + s.ToString() + "'";
            }
            //班级
            s = getWhere.CleanSQL(t2);
            if (s != "00")
            {
                // The comment above says class, but the value is compared with ChiGraId. Like t1,
                // only "00" leaves it out.
                StrWhere = StrWhere + " And ChiGraId= '" + s.ToString() + "' ";
            }
            if (StrWhere != "")
            {

                StrWhere = " Where" + StrWhere.Substring(4);


            }
            return StrWhere.ToString();
        }
        #endregion
        #region  教师
        /// <summary>
        /// sql 片段
        /// </summary>
        public static String GetSqlString_N25_Basicl_Teacher(string t1, string t2, string t3)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();

            //部门
            s = getWhere.CleanSQL(t1);
            // Department uses the "00" skip marker, while item number and name use the empty
            // string. So an empty department still adds TeaDepId=''.
            if (s != "00")
            {
                StrWhere = StrWhere + " And  TeaDepId='" + s.ToString() + "'";
            }
            //学工号
            s = getWhere.CleanSQL(t2);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaItemNo= '" + s.ToString() + "' ";
            }
            //姓名
            s = getWhere.CleanSQL(t3);
            if (s != "")
            {
                // Item number and name are exact matches here, unlike the four-column keyword
                // search in the other staff filters.
                StrWhere = StrWhere + " And TeaName= '" + s.ToString() + "' ";
            }
            if (StrWhere != "")
            {

                StrWhere = " Where" + StrWhere.Substring(4);


            }
            return StrWhere.ToString();
        }
        #endregion


        #endregion

        #region 教师姓名    对话
        /// <summary>
        /// sql 片段
        /// </summary>
        public static String GetSqlString_N25_Teachar_Basic(string juese, string dep, string Gw, string sex, string name)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            // Staff picker filter on role, department, post, sex and a keyword. All are optional,
            // and with none given the method returns "".
            DataBase.FastPaging getWhere = new DataBase.FastPaging();

            //角色ID
            s = getWhere.CleanSQL(juese);
            if (s != "")
            {
                StrWhere = StrWhere + " And  Tea_JueSeId='" + s.ToString() + "'";
            }
            //部门
            s = getWhere.CleanSQL(dep);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaDepId= '" + s.ToString() + "' ";
            }
            //岗位
            s = getWhere.CleanSQL(Gw);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tea_GangWeiid= '" + s.ToString() + "' ";
            }
            //性别
            s = getWhere.CleanSQL(sex);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaSex= '" + s.ToString() + "' ";
            }
            //模糊
            s = getWhere.CleanSQL(name);
            if (s != "")
            {
                // The keyword is tried against item number, name, nickname and English name in one
                // parenthesised OR group.
                StrWhere = StrWhere + " And ( TeaItemNo like'%" + s.ToString() + "%'" + " or TeaName like'%" + s.ToString() + "%'" + "  or Tea_nicheng like'%" + s.ToString() + "%'" + " or Tea_Englishname like'%" + s.ToString() + "%'" + "   ) ";
            }
            if (StrWhere != "")
            {

                StrWhere = " Where" + StrWhere.Substring(4);


            }
            return StrWhere.ToString();
        }
        #endregion
        #region 教师姓名
        /// <summary>
        /// sql 片段
        /// </summary>
        public static String GetSqlString_N25_User_Txl(string dep, string Gw, string sex, string name, string ematype)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            DataBase.FastPaging getWhere = new DataBase.FastPaging();
            // ematype is required and escaped. It selects the Txl_type rows and is always part of
            // the clause.
            ematype = EscapeSqlLiteral(ematype);

            //部门
            s = getWhere.CleanSQL(dep);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaDepId= '" + s.ToString() + "' ";
            }
            //岗位
            s = getWhere.CleanSQL(Gw);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tea_GangWeiid= '" + s.ToString() + "' ";
            }
            //性别
            s = getWhere.CleanSQL(sex);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaSex= '" + s.ToString() + "' ";
            }
            //模糊
            s = getWhere.CleanSQL(name);
            if (s != "")
            {
                // Same four-column keyword group as in the staff picker.
                StrWhere = StrWhere + " And ( TeaItemNo like'%" + s.ToString() + "%'" + " or TeaName like'%" + s.ToString() + "%'" + "  or Tea_nicheng like'%" + s.ToString() + "%'" + " or Tea_Englishname like'%" + s.ToString() + "%'" + "   ) ";
            }
            if (StrWhere != "")
            {

                // Txl_type is appended after the filters here; the else branch uses lowercase
                // "where", which SQL keywords accept as well.
                StrWhere = " Where" + StrWhere.Substring(4) + " and Txl_type='" + ematype + "'";


            }
            else
                StrWhere = " where Txl_type='" + ematype + "'";
            return StrWhere.ToString();
        }
        #endregion

        #region 我的考试  查看考试时的sql
        /// <summary>
        /// sql 片段
        /// </summary>
        public static String GetSqlString_Exam_user_Info(string dep, string Gw, string sex, string name)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            DateTime Dt1;
            string StrWhere = "";
            string s;
            string id = "";
            string SName = "";
            int pageIndex = 0;
            DateTime Dt2;
            // The same four staff filters as the contact list, with no mandatory condition, so
            // empty arguments give "".
            DataBase.FastPaging getWhere = new DataBase.FastPaging();


            //部门
            s = getWhere.CleanSQL(dep);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaDepId= '" + s.ToString() + "' ";
            }
            //岗位
            s = getWhere.CleanSQL(Gw);
            if (s != "")
            {
                StrWhere = StrWhere + " And Tea_GangWeiid= '" + s.ToString() + "' ";
            }
            //性别
            s = getWhere.CleanSQL(sex);
            if (s != "")
            {
                StrWhere = StrWhere + " And TeaSex= '" + s.ToString() + "' ";
            }
            //模糊
            s = getWhere.CleanSQL(name);
            if (s != "")
            {
                // The keyword OR group is parenthesised so it combines with the department, post
                // and sex filters through And.
                StrWhere = StrWhere + " And ( TeaItemNo like'%" + s.ToString() + "%'" + " or TeaName like'%" + s.ToString() + "%'" + "  or Tea_nicheng like'%" + s.ToString() + "%'" + " or Tea_Englishname like'%" + s.ToString() + "%'" + "   ) ";
            }
            if (StrWhere != "")
            {

                StrWhere = " Where" + StrWhere.Substring(4);


            }
            return StrWhere.ToString();
        }
        #endregion

        #region 添加考试里的 抽题方式
        /// <summary>
        /// 容易、中等、困难试题的数量
        /// </summary>
        /// <param name="kemu_chaid">科目章节Id</param>
        /// <param name="type">讲的三个属性1.题库类型，2是否综合习题卷里面的题，0否</param>
        /// <param name="tid">题目ID</param>
        public string Get_timu_nunber(string kemu_chaid, string type, string chuti, string tid)
        {
            string key_Value = "";
            // Makes three separate count queries and joins them in easy, medium, hard order with a
            // trailing bar, e.g. counts 5, 3 and 0 give "5|3|0|". A caller splitting on "|" gets
            // an empty fourth element.
            key_Value += Get_TiMu_number("容易", kemu_chaid, type, chuti, tid) + "|" + Get_TiMu_number("中等", kemu_chaid, type, chuti, tid) + "|" + Get_TiMu_number("困难", kemu_chaid, type, chuti, tid) + "|";

            return key_Value;
        }

        /// <summary>
        /// 某难度、章节、题型下可抽的试题数量；固定随机试卷不计本部分已选为固定的试题
        /// </summary>
        /// <param name="diffculty">容易、中等、困难</param>
        public int Get_TiMu_number(string diffculty, string kemu_chaid, string type, string chuti, string tid)
        {
            // Counts only questions in the state '可用' that match the exact type, chapter and
            // difficulty. The inner joins also drop any question whose type or chapter row is
            // missing from tbl_Topic_type or tb_Knowledge.
            string sql = "select count(*) from tbl_Topic inner join tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id "
                + " where Topic_type=@type and Top_Cha_id=@chaid and top_diffculty=@diffculty and Top_state='可用'";
            // In fixed-random mode, questions already chosen as fixed for paper tid are not
            // counted as drawable. For example, 10 matches with 4 fixed leaves 8 only if those 4
            // match the same filters; any fixed ones outside the filters do not reduce the count.
            if (chuti == "固定随机")
                sql += " and Top_id not in (select GStopid from tbl_paper_GSChooseTopic where GStid=@tid)";
            // @tid is supplied on every call but only referenced when the fixed-random subquery
            // was appended.
            DataTable dt = database.DataTable(new SqlServerPara2(sql, Para("@type", type, "@chaid", kemu_chaid, "@diffculty", diffculty, "@tid", tid)));
            // count(*) with no GROUP BY always returns exactly one row, so Rows[0][0] exists even
            // when the count is 0.
            return int.Parse(dt.Rows[0][0].ToString());
        }
        #endregion
        #region 加载菜单
        /// <summary>
        /// 加载菜单
        /// </summary>
        public void Display_all(int index)
        {
            //Accordion
            Page p = HttpContext.Current.Handler as Page;
            // The page handling the current request must be a Page containing a control with id
            // MyAccordion, because both values are used later without checks.
            AjaxControlToolkit.Accordion Accordion = (AjaxControlToolkit.Accordion)p.FindControl("MyAccordion");
            string terid = ""; terid = GetTerId();
            // Rows with menuParentID 0 are the top-level entries. Each one becomes at most one
            // accordion pane.
            string str = "select * from quanxian  where menuParentID=0";
            DataTable dt = database.DataTable(str);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //绑定标题名称
                    AccordionPane pane = new AccordionPane();

                    Label lblTitle = new Label();
                    // The stored menu name is HTML-decoded before it is shown, so entities saved
                    // in the table appear as their characters in the header.
                    string strName = p.Server.HtmlDecode(dt.Rows[i]["menuName"].ToString());
                    lblTitle.Text = strName;
                    pane.HeaderContainer.Controls.Add(lblTitle);
                    //绑定内容
                    int sysid = int.Parse(dt.Rows[i]["menuID"].ToString());//记录ID

                    System.Text.StringBuilder SB = new System.Text.StringBuilder();
                    Literal liContent = new Literal();

                    SB.Append("<span>");


                    // sysid was parsed as an int, so the format inserts a plain number into the
                    // child query.
                    string strstr = string.Format("select * from quanxian where menuParentID={0}", sysid);
                    DataTable dts = database.DataTable(strstr);

                    // A top-level entry with no child rows gets no pane. Pane positions therefore
                    // count only parents that have children.
                    if (dts.Rows.Count > 0)
                    {
                        for (int j = 0; j < dts.Rows.Count; j++)
                        {
                            SB.Append("<ul><li><span class='ui-icon signal-diag'></span></li>");
                            // Each child becomes a link that opens in the frame named main, using
                            // its stored URL and name.
                            SB.Append("<li><a href='" + dts.Rows[j]["menuUrl"].ToString() + "' target='main'>" + dts.Rows[j]["menuName"].ToString() + "</a></li></ul>");

                        }
                        SB.Append("</span>");

                        // Decoding the whole markup also turns any encoded tags stored in child
                        // names or URLs into live markup inside the Literal.
                        string strIx = p.Server.HtmlDecode(SB.ToString());
                        liContent.Text = strIx;
                        pane.ContentContainer.Controls.Add(liContent);
                        pane.HeaderCssClass = "accordionHeader";
                        pane.ContentCssClass = "accordionContent";
                        Accordion.Panes.Add(pane);
                        // index is one-based. It is set again each time a pane is added and ends
                        // as index - 1, e.g. index 2 opens the second pane that was actually
                        // added.
                        Accordion.SelectedIndex = index - 1;
                    }
                }
            }


        }
        #endregion
    }
}
