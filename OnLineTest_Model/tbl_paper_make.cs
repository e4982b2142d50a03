using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_paper_make:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_paper_make
    {
        /// <summary>
        /// Data holder; no member is checked on assignment.
        /// </summary>
        public tbl_paper_make()
        { }
        #region Model
        private int _Tid;
        private int _TidType;
        private string _TidTitle;
        private string _Tid_sTitle;
        /// <summary>
        /// Tid_xuhao is text, so sorting by it compares strings: "10" sorts before "2".
        /// </summary>
        private string _Tid_xuhao;
        /// <summary>
        /// Tid_Score and Tid_Count are whole numbers with no range check; both read 0 when unset.
        /// </summary>
        private int _Tid_Score;
        private int _Tid_Count;
        private string _Tid_Detail;
        /// <summary>
        /// TidPaperid is an int id that reads 0 when unset.
        /// </summary>
        private int _TidPaperid;
        private string _Tid_chouti;
        /// <summary>
        /// Nothing here ties Tid_easy, Tid_middle and Tid_high to Tid_Count; each is set on its
        /// own.
        /// </summary>
        private int _Tid_easy;
        private int _Tid_middle;
        private int _Tid_high;
        public int Tid
        {
            set { _Tid = value; }
            get { return _Tid; }
        }
        public int TidType
        {
            set { _TidType = value; }
            get { return _TidType; }
        }
        public string TidTitle
        {
            set { _TidTitle = value; }
            get { return _TidTitle; }
        }
        public string Tid_sTitle
        {
            set { _Tid_sTitle = value; }
            get { return _Tid_sTitle; }
        }
        public string Tid_xuhao
        {
            set { _Tid_xuhao = value; }
            get { return _Tid_xuhao; }
        }
        public int Tid_Score
        {
            set { _Tid_Score = value; }
            get { return _Tid_Score; }
        }
        public int Tid_Count
        {
            set { _Tid_Count = value; }
            get { return _Tid_Count; }
        }
        public string Tid_Detail
        {
            set { _Tid_Detail = value; }
            get { return _Tid_Detail; }
        }
        public int TidPaperid
        {
            set { _TidPaperid = value; }
            get { return _TidPaperid; }
        }
        public string Tid_chouti
        {
            set { _Tid_chouti = value; }
            get { return _Tid_chouti; }
        }
        public int Tid_easy
        {
            set { _Tid_easy = value; }
            get { return _Tid_easy; }
        }
        public int Tid_middle
        {
            set { _Tid_middle = value; }
            get { return _Tid_middle; }
        }
        public int Tid_high
        {
            set { _Tid_high = value; }
            get { return _Tid_high; }
        }
        #endregion Model

    }
}
