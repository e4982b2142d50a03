using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// Sub_Choice:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Sub_Choice
    {
        /// <summary>
        /// Data holder for one answer option. SubCho_Topic_id links it to a topic id and reads 0
        /// when unset.
        /// </summary>
        public Sub_Choice()
        { }
        #region Model
        private int _SubCho_id;
        /// <summary>
        /// SubCho_spareAnswers_no is text, so ordering by it compares strings.
        /// </summary>
        private string _SubCho_spareAnswers_no;
        private string _SubCho_Answer_Content;
        /// <summary>
        /// SubCho_IsTrueAnswer is text rather than bool, so any string, including null, is
        /// accepted.
        /// </summary>
        private string _SubCho_IsTrueAnswer;
        private int _SubCho_Topic_id;
        public int SubCho_id
        {
            set { _SubCho_id = value; }
            get { return _SubCho_id; }
        }
        public string SubCho_spareAnswers_no
        {
            set { _SubCho_spareAnswers_no = value; }
            get { return _SubCho_spareAnswers_no; }
        }
        public string SubCho_Answer_Content
        {
            set { _SubCho_Answer_Content = value; }
            get { return _SubCho_Answer_Content; }
        }
        public string SubCho_IsTrueAnswer
        {
            set { _SubCho_IsTrueAnswer = value; }
            get { return _SubCho_IsTrueAnswer; }
        }
        public int SubCho_Topic_id
        {
            set { _SubCho_Topic_id = value; }
            get { return _SubCho_Topic_id; }
        }
        #endregion Model

    }
}
