using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_paper_ChooseTopic:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_paper_ChooseTopic
    {
        /// <summary>
        /// Data holder. Gno and Gtopid are ints that read 0 when unset.
        /// </summary>
        public tbl_paper_ChooseTopic()
        { }
        #region Model
        private int _Gid;
        private int _Gno;
        private int _Gtopid;
        /// <summary>
        /// Gorder is text, so ordering by it compares strings: "10" before "2".
        /// </summary>
        private string _Gorder;
        private string _Gstate;
        public int Gid
        {
            set { _Gid = value; }
            get { return _Gid; }
        }
        public int Gno
        {
            set { _Gno = value; }
            get { return _Gno; }
        }
        public int Gtopid
        {
            set { _Gtopid = value; }
            get { return _Gtopid; }
        }
        public string Gorder
        {
            set { _Gorder = value; }
            get { return _Gorder; }
        }
        public string Gstate
        {
            set { _Gstate = value; }
            get { return _Gstate; }
        }
        #endregion Model

    }
}
