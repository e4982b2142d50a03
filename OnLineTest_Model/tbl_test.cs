using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_test:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_test
    {
        /// <summary>
        /// Holds one row with no validation. The setters never compare Tst_timebegin with
        /// Tst_timeend, or Tst_pass with Tst_score, so callers must keep any such ordering
        /// themselves.
        /// </summary>
        public tbl_test()
        { }
        #region Model
        /// <summary>
        /// All int fields are 0 when not assigned.
        /// </summary>
        private int _Tst_Id;
        private int _Tst_type;
        private string _Tst_name;
        private int _Tst_time;
        private int _Tst_cishu;
        private int _Tst_score;
        private int _Tst_pass;
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue, not null. The SQL Server datetime type
        /// starts at 1753, so these need real values before being written to such a column.
        /// </summary>
        private DateTime _Tst_timebegin;
        private DateTime _Tst_timeend;
        private string _Tst_look;
        private string _Tst_papermoder;
        private int _Tst_papid;
        private string _Tst_bk;
        private int _Tst_usercishu;
        public int Tst_Id
        {
            set { _Tst_Id = value; }
            get { return _Tst_Id; }
        }
        public int Tst_type
        {
            set { _Tst_type = value; }
            get { return _Tst_type; }
        }
        public string Tst_name
        {
            set { _Tst_name = value; }
            get { return _Tst_name; }
        }
        public int Tst_time
        {
            set { _Tst_time = value; }
            get { return _Tst_time; }
        }
        public int Tst_cishu
        {
            set { _Tst_cishu = value; }
            get { return _Tst_cishu; }
        }
        public int Tst_score
        {
            set { _Tst_score = value; }
            get { return _Tst_score; }
        }
        public int Tst_pass
        {
            set { _Tst_pass = value; }
            get { return _Tst_pass; }
        }
        public DateTime Tst_timebegin
        {
            set { _Tst_timebegin = value; }
            get { return _Tst_timebegin; }
        }
        public DateTime Tst_timeend
        {
            set { _Tst_timeend = value; }
            get { return _Tst_timeend; }
        }
        public string Tst_look
        {
            set { _Tst_look = value; }
            get { return _Tst_look; }
        }
        public string Tst_papermoder
        {
            set { _Tst_papermoder = value; }
            get { return _Tst_papermoder; }
        }
        public int Tst_papid
        {
            set { _Tst_papid = value; }
            get { return _Tst_papid; }
        }
        public string Tst_bk
        {
            set { _Tst_bk = value; }
            get { return _Tst_bk; }
        }
        public int Tst_usercishu
        {
            set { _Tst_usercishu = value; }
            get { return _Tst_usercishu; }
        }
        #endregion Model

    }
}
