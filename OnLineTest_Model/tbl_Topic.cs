using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_Topic:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_Topic
    {
        /// <summary>
        /// Data holder for a topic. Only Top_id and Top_score are ints, and they read 0 when unset.
        /// </summary>
        public tbl_Topic()
        { }
        #region Model
        private int _Top_id;
        private string _Topic_no;
        private string _Topic_type;
        /// <summary>
        /// Top_Cha_id is a string while tbl_chapter.Cha_Id is an int, so matching them needs a
        /// conversion that can fail on non-numeric text.
        /// </summary>
        private string _Top_Cha_id;
        private string _Top_Theme;
        /// <summary>
        /// Top_Diffculty, Top_state and Topic_type are free text; no value set is enforced here.
        /// </summary>
        private string _Top_Diffculty;
        private int _Top_score;
        private string _Top_state;
        private string _Top_answer;
        /// <summary>
        /// Top_tbl_name is a plain string; nothing here checks it against a real table.
        /// </summary>
        private string _Top_tbl_name;
        private string _Top_KeyWord;
        public int Top_id
        {
            set { _Top_id = value; }
            get { return _Top_id; }
        }
        public string Topic_no
        {
            set { _Topic_no = value; }
            get { return _Topic_no; }
        }
        public string Topic_type
        {
            set { _Topic_type = value; }
            get { return _Topic_type; }
        }
        public string Top_Cha_id
        {
            set { _Top_Cha_id = value; }
            get { return _Top_Cha_id; }
        }
        public string Top_Theme
        {
            set { _Top_Theme = value; }
            get { return _Top_Theme; }
        }
        public string Top_Diffculty
        {
            set { _Top_Diffculty = value; }
            get { return _Top_Diffculty; }
        }
        public int Top_score
        {
            set { _Top_score = value; }
            get { return _Top_score; }
        }
        public string Top_state
        {
            set { _Top_state = value; }
            get { return _Top_state; }
        }
        public string Top_answer
        {
            set { _Top_answer = value; }
            get { return _Top_answer; }
        }
        public string Top_tbl_name
        {
            set { _Top_tbl_name = value; }
            get { return _Top_tbl_name; }
        }
        public string Top_KeyWord
        {
            set { _Top_KeyWord = value; }
            get { return _Top_KeyWord; }
        }
        #endregion Model

    }
}
