/*
 * Builds SQL WHERE clauses for listing one user's mail rows, filtering on an optional title
 * fragment, the user's id and a fixed E_Statice code. The returned text starts with " Where" and
 * is meant to be appended to a query. The three builders share the same steps and differ only in
 * id column and code: E_ReceiveId with "0", E_SenderId with "1", E_SenderId with "2".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Text;

namespace OnLineTest_quanxian
{
    public partial class quanxian
    {
        DataBase.SqlServer database = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        private StringBuilder substr = new StringBuilder();
        private StringBuilder ajax_tree = new StringBuilder();
        private int level = 0;
        private int temp = 0;

        public enum ControlNameEnum
        {
            Panel = 0,
            TextBox = 1,
            Button = 2,
            /// <summary>
            /// 固定试题 shares Button's value 2, so both names map to the same number.
            /// </summary>
            固定试题 = Button,
            CheckBox = 3,
            ListControl = 4,
            GridView = 5,
            All = 100
        }

        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null yields an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        public static string GetSql_N25_User_Email(string userid, string title)
        {
            string statice = "0";
            string strsql = "";
            string cpic = "";
            DataBase.FastPaging fast = new DataBase.FastPaging();
            cpic = fast.CleanSQL(title);
            // The cleaned title only decides whether the title filter is added; the LIKE pattern
            // itself uses the escaped original title.
            if (cpic != "")
            {
                strsql += " And E_Title like'%" + SqlEscape(title) + "%'";
            }

            if (strsql != "")
            {
                // Substring(4) drops the leading " And" but keeps the space before E_Title; for
                // title "exam" and user "7" this gives " Where E_Title like'%exam%' and
                // E_ReceiveId='7' and E_Statice='0'".
                strsql = " Where" + strsql.Substring(4) + " and E_ReceiveId='" + SqlEscape(userid) + "' and E_Statice='" + statice + "'";
            }
            else
            {
                strsql = " Where  E_ReceiveId='" + SqlEscape(userid) + "' and E_Statice='" + statice + "'";
            }

            return strsql.ToString();
        }

        public static string GetSql_N25_User_Email_send(string userid,string title)
        {
            string statice = "1";
            string strsql = "";
            string cpic = "";
            DataBase.FastPaging fast = new DataBase.FastPaging();
            cpic = fast.CleanSQL(title);
            if (cpic != "")
            {
                strsql += " And E_Title like'%" + SqlEscape(title) + "%'";
            }

            if (strsql != "")
            {
                // Same trimming as the received variant, but matches E_SenderId with code "1".
                strsql = " Where" + strsql.Substring(4) + " and E_SenderId='" + SqlEscape(userid) + "' and E_Statice='" + statice + "'";
            }
            else
            {
                strsql = " Where  E_SenderId='" + SqlEscape(userid) + "' and E_Statice='" + statice + "'";
            }

            return strsql.ToString();
        }
        public static string GetSql_N25_User_Email_caogao(string userid, string title)
        {
            string statice = "2";
            string strsql = "";
            string cpic = "";
            DataBase.FastPaging fast = new DataBase.FastPaging();
            cpic = fast.CleanSQL(title);
            if (cpic != "")
            {
                strsql += " And E_Title like'%" + SqlEscape(title) + "%'";
            }

            if (strsql != "")
            {
                // Same as the sent variant, with code "2".
                strsql = " Where" + strsql.Substring(4) + " and E_SenderId='" + SqlEscape(userid) + "' and E_Statice='" + statice + "'";
            }
            else
            {
                strsql = " Where  E_SenderId='" + SqlEscape(userid) + "' and E_Statice='" + statice + "'";
            }

            return strsql.ToString();
        }
    }
}
