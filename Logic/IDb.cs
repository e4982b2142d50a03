using System;
using System.Collections.Generic;
using System.Data;

namespace Logic
{
    /// <summary>
    /// Database-neutral contract. Execute methods report failure as false, and reads return null or
    /// 0 when there is nothing to read.
    /// </summary>
    public interface IDb
    {
        #region 变量 属性
        /// <summary>
        /// Must be set before the first call. The Access implementation reads it only when it
        /// creates its connection.
        /// </summary>
        string ConnStr { get; set; }
        #endregion

        #region 增、删、改SQL语句
        /// <summary>
        /// 增、删、改SQL语句(返回布尔型)
        /// </summary>
        /// <param name="strSQL">增、删、改SQL语句</param>
        Boolean ExecuteSql(string strSQL);
        /// <summary>
        /// 增、删、改SQL语句(返回布尔型)
        /// 使用事务
        /// </summary>
        /// <param name="strSQL">增、删、改SQL语句</param>
        Boolean ExecuteSql(List<string> strSQL);
        /// <summary>
        /// 增、删、改SQL语句(返回布尔型)
        /// 使用参数
        /// </summary>
        /// <param name="Table">增、删、改SQL语句</param>
        Boolean ExecuteSql(NewTable Table);

        #endregion

        #region 执行查询语句，返回DataTable

        /// <summary>
        /// 执行查询语句，返回DataTable
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataTable</returns>
        DataTable DataTable(string strSQL);

        /// <summary>
        /// 执行查询语句，将查询到的第Int32个表返回DataTable
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <param name="index">表下标</param>
        /// <returns>DataTable</returns>
        DataTable DataTable(string strSQL, Int32 index);

        #region 二段数组
        /// <summary>
        /// Each array row holds name, value, type name and size, bound in row order. A null array
        /// runs the query unparameterised.
        /// </summary>
        DataTable DataTable(string strSQL, string[,] includeColumns);
        #endregion
        #region 子段
        /// <summary>
        /// Fields are bound in their order in the SubFields. A null collection runs the query
        /// unparameterised.
        /// </summary>
        DataTable DataTable(string strSQL, SubFields includeColumns);
        #endregion
        #endregion

        #region 执行简单的SQL语句 返回第一行第一列数据
        /// <summary>
        /// 执行简单的SQL语句
        /// </summary>
        /// <param name="strSQL">SQL</param>
        /// <returns></returns>
        int Scalar(string strSQL);
        /// <summary>
        /// 执行简单的SQL语句
        /// </summary>
        /// <param name="strSQL">SQL</param>
        /// <returns></returns>
        int Scalar(string strSQL, string[,] includeColumns);
        /// <summary>
        /// 执行简单的SQL语句
        /// </summary>
        /// <param name="strSQL">SQL</param>
        /// <returns></returns>
        int Scalar(string strSQL, SubFields includeColumns);
        #endregion


        #region 返回第一行 DataRow
        /// <summary>
        /// 执行SQL语句，返回DataRow
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataRow</returns>
        DataRow DataRow(string strSQL);

        #region 二段数组
        /// <summary>
        /// 执行SQL语句，返回DataRow
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataRow</returns>
        DataRow DataRow(string strSQL, string[,] includeColumns);
        #endregion
        #region 子段
        /// <summary>
        /// 执行SQL语句，返回DataRow
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataRow</returns>
        DataRow DataRow(string strSQL, SubFields includeColumns);
        #endregion
        #endregion
    }
}
