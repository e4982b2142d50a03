using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_fill:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_fill
    {
        public tbl_fill()
        { }
        #region Model
        private int _TbFil_id;
        /// <summary>
        /// TbFil_Blank_order is a string here but an int in tbl_paper_fill. Sorting it as text puts
        /// "10" before "2".
        /// </summary>
        private string _TbFil_Blank_order;
        private string _TbFil_TrueAnswer;
        private int _TbFil_topic_id;
        public int TbFil_id
        {
            set { _TbFil_id = value; }
            get { return _TbFil_id; }
        }
        public string TbFil_Blank_order
        {
            set { _TbFil_Blank_order = value; }
            get { return _TbFil_Blank_order; }
        }
        public string TbFil_TrueAnswer
        {
            set { _TbFil_TrueAnswer = value; }
            get { return _TbFil_TrueAnswer; }
        }
        public int TbFil_topic_id
        {
            set { _TbFil_topic_id = value; }
            get { return _TbFil_topic_id; }
        }
        #endregion Model

    }
}
