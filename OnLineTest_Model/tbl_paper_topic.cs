using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_paper_topic:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_paper_topic
    {
        /// <summary>
        /// Plain data holder for one row. The setters store whatever they are given, with no checks
        /// on range, null or length.
        /// </summary>
        public tbl_paper_topic()
        { }
        #region Model
        /// <summary>
        /// The int fields start at 0 and the string fields at null until assigned. A freshly built
        /// object therefore looks the same as a row holding 0 and NULL.
        /// </summary>
        private int _Tpa_id;
        private string _Tpa_Pap_id;
        private int _Tpa_scores;
        private int _Tpa_Cha_id;
        private string _Tpa_context;
        private string _Tpa_Ask_Answer;
        private string _Tpa_tbl_name;
        private string _Tpa_State;
        private int _Tpa_Num;
        private string _Tpa_Type;
        public int Tpa_id
        {
            set { _Tpa_id = value; }
            get { return _Tpa_id; }
        }
        public string Tpa_Pap_id
        {
            set { _Tpa_Pap_id = value; }
            get { return _Tpa_Pap_id; }
        }
        public int Tpa_scores
        {
            set { _Tpa_scores = value; }
            get { return _Tpa_scores; }
        }
        public int Tpa_Cha_id
        {
            set { _Tpa_Cha_id = value; }
            get { return _Tpa_Cha_id; }
        }
        public string Tpa_context
        {
            set { _Tpa_context = value; }
            get { return _Tpa_context; }
        }
        public string Tpa_Ask_Answer
        {
            set { _Tpa_Ask_Answer = value; }
            get { return _Tpa_Ask_Answer; }
        }
        public string Tpa_tbl_name
        {
            set { _Tpa_tbl_name = value; }
            get { return _Tpa_tbl_name; }
        }
        public string Tpa_State
        {
            set { _Tpa_State = value; }
            get { return _Tpa_State; }
        }
        public int Tpa_Num
        {
            set { _Tpa_Num = value; }
            get { return _Tpa_Num; }
        }
        public string Tpa_Type
        {
            set { _Tpa_Type = value; }
            get { return _Tpa_Type; }
        }
        #endregion Model

    }
}
