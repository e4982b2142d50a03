using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SqlDBOperate
{
    /// <summary>
    /// 学籍、成长记录模块：下拉框、GetTerId 和学生查询片段沿用 quanxian 的同名方法
    /// </summary>
    public class N25_School : OnLineTest_quanxian.quanxian
    {
        /// <summary>
        /// 模块页面检查（登录、授权、页面权限），即 quanxian.start_index1
        /// </summary>
        public static void start(string model)
        {
            // Every module page goes through the same login, authorisation and page-permission
            // check.
            start_index1();
        }

        /// <summary>
        /// 清理查询条件；下拉框的“请选择...”（"" 或 "00"）表示不限
        /// </summary>
        private static string Val(string t)
        {
            string s = new DataBase.FastPaging().CleanSQL(t);
            // All filters pass through here, so a single Val(x) != "" test covers both dropdown
            // placeholders, "" and "00".
            return s == "00" ? "" : s;
        }

        /// <summary>
        /// A date bound is added only when the cleaned text parses as a date. Empty or unparsable
        /// input adds no condition instead of failing. The cleaned text goes into the SQL as typed,
        /// not the parsed value.
        /// </summary>
        private static string Date(string t, string field, string op)
        {
            DateTime d;
            string s = Val(t);
            return s != "" && DateTime.TryParse(s, out d) ? " And " + field + op + "'" + s + "'" : "";
        }

        /// <summary>
        /// Every fragment must start with exactly " And ". Substring(4) drops " And", so " And
        /// X='1' And Y='2'" becomes " Where X='1' And Y='2'". No fragments gives no Where clause at
        /// all.
        /// </summary>
        private static string Where(string StrWhere)
        {
            return StrWhere != "" ? " Where" + StrWhere.Substring(4) : "";
        }

        #region 成长记录 评分统计
        /// <summary>
        /// 学期、年级、班级的条件（成长记录与学生所在班级同一学期）
        /// </summary>
        private static string TermClass(string t1, string t2, string t3)
        {
            string StrWhere = "";
            // The term is applied both to the record and to the student's class assignment. A
            // record is therefore counted under the class the student was in during that same
            // term.
            if (Val(t1) != "") StrWhere += " And RecTerId='" + Val(t1) + "' And ChaTerId='" + Val(t1) + "'";
            if (Val(t2) != "") StrWhere += " And GraId='" + Val(t2) + "'";
            if (Val(t3) != "") StrWhere += " And ClaId='" + Val(t3) + "'";
            return StrWhere;
        }

        /// <summary>
        /// 学期、年级、班级、日期范围（dateField）和记录的条件
        /// </summary>
        private static String PerStudent(string t1, string t2, string t3, string t4, string t5, string t6, string dateField)
        {
            // Both date bounds are inclusive.
            string StrWhere = TermClass(t1, t2, t3) + Date(t4, dateField, ">=") + Date(t5, dateField, "<=");
            if (Val(t6) != "") StrWhere += " And RecId='" + Val(t6) + "'";
            return Where(StrWhere);
        }

        /// <summary>
        /// 每个学生的成长记录数（学期、年级、班级、记录日期、标题）
        /// </summary>
        public static String GetSqlString_N25_PinFen_2(string t1, string t2, string t3, string t4, string t5, string t6)
        {
            return PerStudent(t1, t2, t3, t4, t5, t6, "RecDate");
        }

        /// <summary>
        /// 每个学生的评分合计（学期、年级、班级、评分日期、标题）
        /// </summary>
        public static String GetSqlString_n25_pingfen_managg(string t1, string t2, string t3, string t4, string t5, string t6)
        {
            return PerStudent(t1, t2, t3, t4, t5, t6, "PinDate");
        }
        #endregion

        #region 评价
        /// <summary>
        /// 一条成长记录的评价（评价人类型、记录）
        /// </summary>
        public static String GetSqlString_N25_Student_Pin(string t1, string t2)
        {
            // The record condition is always added, even when t2 is empty, so this clause never
            // returns evaluations for all records.
            string StrWhere = " And PinRecId='" + Val(t2) + "'";
            if (Val(t1) != "") StrWhere += " And PinManType='" + Val(t1) + "'";
            return Where(StrWhere);
        }

        /// <summary>
        /// 评价列表（学期、记录标题、评价标题、评价日期）
        /// </summary>
        public static String GetSqlString_N25_Student_Pinjia(string t1, string t2, string t3, string t4, string t5)
        {
            string StrWhere = "";
            if (Val(t1) != "") StrWhere += " And RecTerId='" + Val(t1) + "'";
            if (Val(t2) != "") StrWhere += " And RecTitle like '%" + Val(t2) + "%'";
            if (Val(t3) != "") StrWhere += " And PinTitle like '%" + Val(t3) + "%'";
            StrWhere += Date(t4, "PinDate", ">=") + Date(t5, "PinDate", "<=");
            return Where(StrWhere);
        }
        #endregion

        #region 成长记录
        /// <summary>
        /// 成长记录列表（学期、年级、班级、学生、类型、审核、标题、记录日期）
        /// </summary>
        public static String GetSqlString_N25_Student_Rec_Admin(string t1, string t2, string t3, string t4, string t5, string t6, string t7, string t8, string t9)
        {
            string StrWhere = TermClass(t1, t2, t3);
            if (Val(t4) != "") StrWhere += " And RecStuId='" + Val(t4) + "'";
            if (Val(t5) != "") StrWhere += " And Rectype='" + Val(t5) + "'";
            if (Val(t6) != "") StrWhere += " And RecCheck='" + Val(t6) + "'";
            if (Val(t7) != "") StrWhere += " And RecTitle like '%" + Val(t7) + "%'";
            StrWhere += Date(t8, "RecDate", ">=") + Date(t9, "RecDate", "<=");
            return Where(StrWhere);
        }

        /// <summary>
        /// 编辑器内容中全部图片的地址
        /// </summary>
        public static string[] GetHtmlImageUrlList(string html)
        {
            List<string> list = new List<string>();
            // Takes the src value, quoted or not, up to the first quote, whitespace or '>'.
            // Matching ignores case, so <IMG SRC='a.png' alt=x> yields "a.png". Null html gives an
            // empty array.
            foreach (Match m in Regex.Matches(html ?? "", "<img\\b[^>]*?\\bsrc\\s*=\\s*[\"']?\\s*([^\"'\\s>]+)", RegexOptions.IgnoreCase))
            {
                list.Add(m.Groups[1].Value);
            }
            return list.ToArray();
        }
        #endregion

        #region 任课
        /// <summary>
        /// 所选年级各班的任课教师：把当前学期的任课安排保存到所选学期
        /// </summary>
        public void Get_N25_Teacher_renke_Save(DropDownList xueqi, ListControl gread, Page page)
        {
            // The current term is the source the assignments are copied from.
            string terid = GetTerId();
            List<DataBase.SqlServerPara2> list = new List<DataBase.SqlServerPara2>();
            foreach (ListItem li in gread.Items)
            {
                if (li.Selected && Val(li.Value) != "")
                {
                    List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
                    // The delete and the insert for one grade share this parameter list.
                    pars.Add(new DataBase.SqlParameter2("@TerId", xueqi.SelectedValue, SqlDbType.Int, "0"));
                    pars.Add(new DataBase.SqlParameter2("@OldTerId", terid, SqlDbType.Int, "0"));
                    pars.Add(new DataBase.SqlParameter2("@GraId", li.Value, SqlDbType.Int, "0"));
                    // Deleting the target term's rows first lets the same grade be saved again
                    // without duplicate assignments.
                    list.Add(new DataBase.SqlServerPara2("delete from N25_Teachar_Renke where RenKeTerId=@TerId and RenKeClaId in (select ClaId from N25_Basic_Class where ClaGraId=@GraId)", pars));
                    list.Add(new DataBase.SqlServerPara2("insert into N25_Teachar_Renke(RenKeClaId,RenKeMainTeaId,RenKeTeaId,RenKeTerId) select RenKeClaId,RenKeMainTeaId,RenKeTeaId,@TerId from N25_Teachar_Renke where RenKeTerId=@OldTerId and RenKeClaId in (select ClaId from N25_Basic_Class where ClaGraId=@GraId)", pars));
                }
            }
            string msg;
            // Nothing runs when no grade is selected or no term is chosen. It also stops when the
            // target is the current term, because the delete would remove the source rows before
            // they are copied.
            if (list.Count == 0 || Val(xueqi.SelectedValue) == "" || xueqi.SelectedValue == terid)
            {
                msg = "请选择其他学期和年级！";
            }
            else
            {
                msg = new DataBase.SqlServer("connStr[SOLLAZO_School]").ExecuteSql(list) ? "保存成功！" : "保存失败！";
            }
            // The message is placed inside a JavaScript string, so it must not contain a single
            // quote.
            ScriptManager.RegisterStartupScript(page, typeof(Page), "renke", "alert('" + msg + "');", true);
        }
        #endregion
    }

    /// <summary>
    /// TORLETOR_* 表的查询片段
    /// </summary>
    public class TORLETOR_School
    {
        /// <summary>
        /// 一条成长记录在日期范围内的评价（评价人类型、记录、起止日期；调用处已转义后三项）
        /// </summary>
        public static String GetSqln_25_pingfen_manage_Detail(string t1, string t2, string t3, string t4)
        {
            string StrWhere = " Where PinRecId='" + t2 + "' and PinDate>='" + t3 + "' and PinDate<='" + t4 + "'";
            // Only the evaluator type is cleaned here, and an empty value means any type.
            string s = new DataBase.FastPaging().CleanSQL(t1);
            if (s != "")
            {
                StrWhere += " and PinManType='" + s + "'";
            }
            return StrWhere;
        }
    }
}
