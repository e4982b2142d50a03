using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_MoBan:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_MoBan
    {
        /// <summary>
        /// Data holder. tbl_val is an int with no range check, and tbl_state is free text that is
        /// null when unset.
        /// </summary>
        public tbl_MoBan()
        { }
        #region Model
        private int _tbl_Mbid;
        private string _tbl_Mbname;
        private int _tbl_val;
        private string _tbl_state;
        public int tbl_Mbid
        {
            set { _tbl_Mbid = value; }
            get { return _tbl_Mbid; }
        }
        public string tbl_Mbname
        {
            set { _tbl_Mbname = value; }
            get { return _tbl_Mbname; }
        }
        public int tbl_val
        {
            set { _tbl_val = value; }
            get { return _tbl_val; }
        }
        public string tbl_state
        {
            set { _tbl_state = value; }
            get { return _tbl_state; }
        }
        #endregion Model

    }
}
