using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_paper_fill:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_paper_fill
    {
        public tbl_paper_fill()
        { }
        #region Model
        private int _Tpf_id;
        /// <summary>
        /// Tpf_Blank_order is an int here, unlike the string TbFil_Blank_order in tbl_fill. Copying
        /// between them needs a parse that can fail on non-numeric text.
        /// </summary>
        private int _Tpf_Blank_order;
        private string _Tpf_TrueAnswer;
        private int _Tpf_topic_id;
        public int Tpf_id
        {
            set { _Tpf_id = value; }
            get { return _Tpf_id; }
        }
        public int Tpf_Blank_order
        {
            set { _Tpf_Blank_order = value; }
            get { return _Tpf_Blank_order; }
        }
        public string Tpf_TrueAnswer
        {
            set { _Tpf_TrueAnswer = value; }
            get { return _Tpf_TrueAnswer; }
        }
        public int Tpf_topic_id
        {
            set { _Tpf_topic_id = value; }
            get { return _Tpf_topic_id; }
        }
        #endregion Model

    }
}
