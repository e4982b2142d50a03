/*
 * Builds parameterised INSERT and UPDATE text, plus DELETE text, for
 * SqlServerProvider.ExecuteSql(NewTable), which binds the matching parameters separately. Each
 * column name is bracketed in the column list and prefixed with @ as its parameter, so the value
 * for column a must be bound under the name a. Table names and WHERE text are inserted verbatim.
 */
using System;
using System.Text;

namespace Logic
{
    public class CreateSql
    {
        public string Insert(string tableName, string[,] includeColumns)
        {
            StringBuilder sb1 = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();

            // Only column 0 of each row (the name) is read here; value, type and size are used
            // when parameters are built. Example: rows a and b on table T give INSERT INTO
            // T([a],[b]) VALUES(@a,@b).
            for (int i = 0; i < includeColumns.GetLength(0); i++)
            {
                sb1.Append(string.Format("[{0}],", includeColumns[i, 0]));
                sb2.Append("@" + string.Format("{0},", includeColumns[i, 0]));
            }

            // TrimEnd drops the trailing comma left by the loop; with no rows both lists come out
            // empty.
            return string.Format("INSERT INTO {0}({1}) VALUES({2})", tableName,
                                 sb1.ToString().TrimEnd(' ', ','), sb2.ToString().TrimEnd(' ', ','));
        } 
        public string Insert(string tableName, SubFields includeColumns)
        {
            StringBuilder sb1 = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();

            for (int i = 0; i < includeColumns.Count; i++)
            {
                sb1.Append(string.Format("[{0}],", includeColumns.FieldName(i)));
                sb2.Append("@" + string.Format("{0},", includeColumns.FieldName(i)));
            }

            return string.Format("INSERT INTO {0}({1}) VALUES({2})", tableName,
                                 sb1.ToString().TrimEnd(' ', ','), sb2.ToString().TrimEnd(' ', ','));
        }

        public string Update(string tableName, string[,] includeColumns, string whereStr)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < includeColumns.GetLength(0); i++)
            {
                // The '@' argument fills {1}, so row a yields [a]=@a; two rows a and b give SET
                // [a]=@a,[b]=@b.
                sb.Append(string.Format("[{0}]={1}{0},", includeColumns[i, 0], '@'));
            }
            return string.Format("UPDATE {0} SET {1} WHERE {2}", tableName, sb.ToString().TrimEnd(' ', ','), whereStr);
        }
        public string Update(string tableName, SubFields includeColumns, string whereStr)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < includeColumns.Count; i++)
            {
                sb.Append(string.Format("[{0}]={1}{0},", includeColumns.FieldName(i), '@'));
            }
            return string.Format("UPDATE {0} SET {1} WHERE {2}", tableName, sb.ToString().TrimEnd(' ', ','), whereStr);
        }

        public string Delete(string tableName,string whereStr)
        {
            // whereStr is inserted as is, so the caller supplies the whole condition, including
            // any parameter names it uses.
            return string.Format("DELETE FROM {0} WHERE {1}", tableName, whereStr);
        }
    }
}
