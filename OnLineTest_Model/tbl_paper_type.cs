using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_paper_type:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_paper_type
    {
        /// <summary>
        /// Holds one row with no checks. Paptypeid stays 0 and both strings stay null until
        /// assigned.
        /// </summary>
        public tbl_paper_type()
        { }
        #region Model
        private int _Paptypeid;
        private string _Paptypename;
        private string _Papstate;
        public int Paptypeid
        {
            set { _Paptypeid = value; }
            get { return _Paptypeid; }
        }
        public string Paptypename
        {
            set { _Paptypename = value; }
            get { return _Paptypename; }
        }
        public string Papstate
        {
            set { _Papstate = value; }
            get { return _Papstate; }
        }
        #endregion Model

    }
}
