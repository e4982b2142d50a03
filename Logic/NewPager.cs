/*
 * Pages a table or view for display. Callers set the table, fields, key, filter, sort, optional
 * parameters, page size and page number through write-only properties, then call RunPage or
 * RunPageSqlProcedure. Afterwards they read the rows, counts, HTML notice and page-number window
 * from the Get properties. Both runs first count matching rows and work out the page count, which
 * can move the current page back to the last page. RunPage builds a TOP / NOT IN query and sends
 * it through IDb, while RunPageSqlProcedure calls a NewPager stored procedure on SQL Server,
 * creating it when absent.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace Logic
{
    public class NewPager
    {
        private string _fields = "*";

        public string setTabeName
        {
            set { _TableName = value; }
        }
        private string _TableName;

        public string setFields
        {
            set { _fields = value; }
        }

        public string setTableKey
        {
            set { _TableKey = value; }
        }
        private string _TableKey;

        public string setTableWhere
        {
            set { _TableWhere = value; }
        }
        private string _TableWhere = "";

        public string setSort
        {
            set { _Sort = value; }
        }
        /// <summary>
        /// _Sort is appended raw, so it must carry its own ORDER BY keyword or be empty.
        /// </summary>
        private string _Sort = "";
      
        /// <summary>
        /// Set by RunTotalRecord from the runtime type of _Para; RunPage's data query reads it, so
        /// the count must run first.
        /// </summary>
        private string _ParaType=string.Empty;
        private object _Para=null;
        /// <summary>
        /// Accepts a string[,] or a SubFields; a value of any other type falls through to the
        /// unparameterised queries.
        /// </summary>
        public object setPara
        {
            set { _Para = value; }
        }

        public long setPageSize
        {
            set { _PageSize = value; }
        }
        /// <summary>
        /// Must be nonzero: RunTotalPage divides by it once there are any records.
        /// </summary>
        private long _PageSize = 10;

        public long setCurrPage
        {
            set { _CurrPage = value; }
            get { return _CurrPage; }
        }
        private long _CurrPage = 1;

        private DataTable _GetPagerData = null;
        public DataTable GetPagerData
        {
            get { return _GetPagerData; }
        }

        public long GetCurrPage
        {
            get { return _CurrPage; }
        }


        private long _GetStart;
        public long GetStart
        {
            get { return _GetStart; }
        }
        private long _GetEnd;
        public long GetEnd
        {
            get { return _GetEnd; }
        }

        private string _notice = "";
        public string GetNotie
        {
            get { return _notice; }
        }

        private long _TotalRecord = 0;
        public long GetTotalRecord
        {
            get { return _TotalRecord; }
        }
        /// <summary>
        /// Counts matching rows with the same WHERE text and parameters as the data query, so the
        /// totals and the pages agree.
        /// </summary>
        private void RunTotalRecord(IDb db)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("select count(1) from {0} ", _TableName);
            if (_TableWhere != "")
            {
                sb.AppendFormat(" where {0}", _TableWhere);
            }
            if (_Para != null)
            {
                if (_Para.GetType() == typeof(string[,]))
                {
                    _ParaType = "String[,]";
                } if (_Para.GetType() == typeof(SubFields))
                {
                    _ParaType = "SubFields";
                }
            }
            int recrdcount = 0;
            switch (_ParaType)
            {
                case "String[,]":
                    recrdcount = db.Scalar(sb.ToString(),(string[,])_Para);
                    break;
                case "SubFields":
                    recrdcount = db.Scalar(sb.ToString(), (SubFields)_Para);
                    break;
                default:
                    recrdcount = db.Scalar(sb.ToString());
                    break;
            } 
            _TotalRecord = recrdcount;
        }

        private long _TotalPage = 0;
        public long GetTotalPage
        {
            get { return _TotalPage; }
        }
        private void RunTotalPage()
        {
            // Ceiling division: 25 records at 10 per page give 25 % 10 = 5, so 25 / 10 + 1 = 3
            // pages, while 20 records give exactly 2. A current page past the last is clamped to
            // it; with no records the page count is 0 and the current page is left alone.
            if (_TotalRecord == 0)
            { _TotalPage = 0; }
            else
            {
                if ((_TotalRecord) % _PageSize == 0)
                {
                    _TotalPage = (_TotalRecord) / _PageSize;
                }
                else
                {
                    _TotalPage = (_TotalRecord) / _PageSize + 1;
                }

                if (_CurrPage > _TotalPage)
                {
                    _CurrPage = _TotalPage;
                }
            }
        }

        public void RunPage(IDb db)
        {   
            RunTotalRecord(db);
            RunTotalPage();
            
            string TableWhere = "";
            if (_TableWhere != "")
            {
                TableWhere = " where " + _TableWhere;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("select top {0} {1} from {2} {3}"
               , _PageSize, (_fields == "" ? "*" : _fields), _TableName, TableWhere);

            // Page 1 needs no skipping, so TOP alone takes the first page in _Sort order.
            if (_CurrPage == 1)
            {
                sb.Append(_Sort);
            }
            else
            {
                // Later pages skip earlier rows by key: page 3 at 10 per page excludes the first
                // 20 _TableKey values under the same filter and sort, then takes the next TOP 10.
                // joinWord attaches the NOT IN test with WHERE or AND, depending on whether a
                // filter exists. _TableKey must be unique, or rows sharing a key are skipped
                // together.
                string joinWord = (TableWhere == "" ? " where" : " and");
                // {7} is joinWord and is placed first; {5} and {6} both take _Sort, for the inner
                // and outer queries.
                sb.AppendFormat("{7} {0} not in (select top {1} {2} from {3} {4} {5}) {6}"
                , _TableKey, (_PageSize * (_CurrPage - 1)), _TableKey, _TableName, TableWhere, _Sort, _Sort, joinWord);
            }

            DataTable dt = new DataTable();
            switch (_ParaType)
            {
                case "String[,]":
                    dt = db.DataTable(sb.ToString(), (string[,])_Para);
                    break;
                case "SubFields":
                    dt = db.DataTable(sb.ToString(), (SubFields)_Para);
                    break;
                default:
                    dt = db.DataTable(sb.ToString());
                        break;
            }             
            _GetPagerData = dt;         
            // The notice is HTML showing the total records, the current page over the total pages,
            // and the page size.
            _notice = "共有<font color=red><b>" + _TotalRecord.ToString() + "</b></font>记录,"
                    + "页次:<font color=red><b>" + _CurrPage.ToString() + "</b></font>/"
                    + "<font color=red><b>" + _TotalPage.ToString() + "</b></font>页 "
                    + "每页<font color=red><b>" + _PageSize.ToString() + "</b></font>条 ";
            showNumBtn(_CurrPage, _TotalPage);
        }

        /// <summary>
        /// Computes a window of up to 10 page numbers for page links. Start is the current page
        /// rounded down to a multiple of 10, with 0 raised to 1, and end is that multiple plus 9,
        /// capped at the total. Examples: page 3 of 50 gives 1 to 9, page 10 gives 10 to 19, and
        /// page 12 of 12 gives 10 to 12.
        /// </summary>
        private void showNumBtn(long Int_curpage, long int_totalPage)
        {
            long _numend;
            int _numpagesize = 10;
            long _numstart;
            _numstart = Int_curpage / _numpagesize * _numpagesize;

            if (_numstart == 0)
            {
                _numstart = 1;
            }
            _numend = Int_curpage / _numpagesize * _numpagesize + _numpagesize - 1;

            if (_numend >= int_totalPage)
            {
                _numend = int_totalPage;
            }

            _GetStart = _numstart;
            _GetEnd = _numend;
         
        }
        public string Procedure
        {
            get
            {
                return _Procedure;
            }
            set
            {
                _Procedure=value;
            }
        }
        private string _Procedure;
        /// <summary>
        /// Needs a SQL Server connection string in db.ConnStr, because it opens its own
        /// SqlConnection; _Para is not bound here, so the filter must be plain text.
        /// </summary>
        public void RunPageSqlProcedure(IDb db)
        {
            RunTotalRecord(db);
            RunTotalPage();

            // Creates the stored procedure on first use so that the call below can find it.
            is_exist_Procedure_NewPager(db);

            using (SqlConnection conn = new SqlConnection(db.ConnStr))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;//调用存储过程
                cmd.CommandText = "NewPager";//Sql存储过程名
                // The return value and the two output parameters are registered before the inputs;
                // after the call, results are read from the returned tables rather than from these
                // parameters.
                SqlParameter param2 = cmd.Parameters.AddWithValue("@RETURN_VALUE", "");
                param2.Direction = ParameterDirection.ReturnValue;
                SqlParameter param3 = cmd.Parameters.Add("@pagecount", SqlDbType.BigInt);
                param3.Direction = ParameterDirection.Output;

                SqlParameter param4 = cmd.Parameters.Add("@recordCount", SqlDbType.BigInt);
                param4.Direction = ParameterDirection.Output;
                //绑定参数值,注意参数名切不可写错 
                cmd.Parameters.AddWithValue("sql", "Select " + (_fields == "" ? "*" : _fields) + " from " + _TableName + (_TableWhere != "" ? " where " + _TableWhere : "") + "  " + _Sort);
                cmd.Parameters.AddWithValue("currentpage", _CurrPage);
                cmd.Parameters.AddWithValue("pagesize", _PageSize);
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                sda.Fill(ds);
                conn.Close();

                //得到值
                _GetPagerData = ds.Tables[2];//最终填充的表
                string  takeMilliseconds = Convert.ToString(ds.Tables[3].Rows[0][0]);//耗时
                _notice = "共有<font color=red><b>" + _TotalRecord.ToString() + "</b></font>记录,"
                     + "页次:<font color=red><b>" + _CurrPage.ToString() + "</b></font>/"
                     + "<font color=red><b>" + _TotalPage.ToString() + "</b></font>页 "
                     + "每页<font color=red><b>" + _PageSize.ToString() + "</b></font>条 "
                     + "消耗时间：" + takeMilliseconds + " s";
                showNumBtn(_CurrPage, _TotalPage);
            }
        }
        private void is_exist_Procedure_NewPager(IDb db)
        {
            // Looks the procedure up in sysobjects by type P and name, so an existing NewPager is
            // never replaced.
            int testInt = db.Scalar("SELECT Count(1) FROM sysobjects where xtype= 'P' ANd name='NewPager'");
            if (testInt <= 0)
            {
                StringBuilder sbSql = new StringBuilder();
                string r = System.Environment.NewLine;
                sbSql.AppendFormat("CREATE procedure {0} " + r, "NewPager");
                sbSql.Append(" @sql nvarchar(4000), " + r);//查询的SQL
                sbSql.Append(" @currentpage int=1," + r);//当前页
                sbSql.Append(" @pagesize int=10," + r);//每页的记录数
                sbSql.Append(" @pagecount int=0 out," + r);//总页面数
                sbSql.Append(" @recordCount int=0 out" + r);//总记录数
                sbSql.Append(" as " + r);
                sbSql.Append(" set nocount on " + r);
                sbSql.Append(" declare @cursor int " + r);
                sbSql.Append("" + r);
                sbSql.Append(" declare @timediff datetime " + r);
                sbSql.Append(" select @timediff=getdate() " + r);
                sbSql.Append(" " + r);
                //多少条
                sbSql.Append(" exec sp_cursoropen @cursor output,@sql,@scrollopt=1,@ccopt=1,@rowcount=@pagecount output " + r);
                //记录数
                sbSql.Append(" select @recordCount=@pagecount " + r);
                // Turns the page number into the first row to fetch: page 3 at 10 per page gives
                // row 21. The page count is the record count divided by the page size, rounded up.
                sbSql.Append(" select @pagecount=ceiling(1.0*@pagecount/@pagesize) ,@currentpage=(@currentpage-1)*@pagesize+1 " + r);
                sbSql.Append(" select @pagecount,@currentpage " + r);
                sbSql.Append(" exec sp_cursorfetch @cursor ,16,@currentpage,@pagesize " + r);
                sbSql.Append(" exec sp_cursorclose @cursor " + r);

                sbSql.Append(" select datediff(ms,@timediff,getdate()) as 耗时" + r);
                // The CREATE PROCEDURE text runs as a single batch through the provider.
                db.ExecuteSql(sbSql.ToString());

            }
        }
    }
}
