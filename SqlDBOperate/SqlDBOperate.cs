using System;
using System.Data;

// SqlDBOperate 的数据访问类与 DataBase 是同一套（见 ../../DataBase/）
namespace SqlDBOperate
{
    /// <summary>
    /// These subclasses add nothing. Code in this namespace can use the DataBase types under local
    /// names.
    /// </summary>
    public class SqlServer : DataBase.SqlServer
    {
        public SqlServer(string key) : base(key) { }
    }

    public class SqlParameter2 : DataBase.SqlParameter2
    {
        public SqlParameter2(string name, string value, SqlDbType type, string size) : base(name, value, type, size) { }
    }

    public class SqlServerPara2 : DataBase.SqlServerPara2
    {
        public SqlServerPara2(string sql, System.Collections.Generic.List<SqlParameter2> pars) : base(sql, pars) { }
    }

    public class SqlServerPara : DataBase.SqlServerPara { }

    public class FastPaging : DataBase.FastPaging { }

    public class GridviewControl : DataBase.GridviewControl { }

    public class PagingHelper : DataBase.PagingHelper { }

    public class SqlHelper : DataBase.SqlHelper { }

    public class utils : DataBase.utils { }
}
