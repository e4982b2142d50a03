using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// Sub_Paper_Choice:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Sub_Paper_Choice
    {
        /// <summary>
        /// Same shape as Sub_Choice under SpC_ names. It is a distinct type, so values must be
        /// copied member by member between the two.
        /// </summary>
        public Sub_Paper_Choice()
        { }
        #region Model
        private int _SpC_id;
        private string _SpC_spareAnswer_no;
        private string _SpC_Answer_Content;
        /// <summary>
        /// SpC_IsTrueAnswer is text rather than bool, so any string, including null, is accepted.
        /// </summary>
        private string _SpC_IsTrueAnswer;
        private int _SpC_topic_id;
        public int SpC_id
        {
            set { _SpC_id = value; }
            get { return _SpC_id; }
        }
        public string SpC_spareAnswer_no
        {
            set { _SpC_spareAnswer_no = value; }
            get { return _SpC_spareAnswer_no; }
        }
        public string SpC_Answer_Content
        {
            set { _SpC_Answer_Content = value; }
            get { return _SpC_Answer_Content; }
        }
        public string SpC_IsTrueAnswer
        {
            set { _SpC_IsTrueAnswer = value; }
            get { return _SpC_IsTrueAnswer; }
        }
        public int SpC_topic_id
        {
            set { _SpC_topic_id = value; }
            get { return _SpC_topic_id; }
        }
        #endregion Model

    }
}
