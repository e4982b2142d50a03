using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_paper:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_paper
    {
        /// <summary>
        /// Data holder for a paper; no member is checked on assignment.
        /// </summary>
        public tbl_paper()
        { }
        #region Model
        private int _Pap_id;
        private string _Paper_no;
        /// <summary>
        /// Pap_type is a string while Paper_leibie is an int; they are separate members and nothing
        /// here keeps them related.
        /// </summary>
        private string _Pap_type;
        private string _Paper_name;
        /// <summary>
        /// Nothing here keeps Paper_allscores in step with the easy, medium and difficult counts.
        /// Each is set independently and reads 0 when unset.
        /// </summary>
        private int _Paper_allscores;
        private int _Pap_Topic_easy;
        private int _Pap_Topic_medium;
        private int _Pap_Topic_difficult;
        private string _Pap_state;
        /// <summary>
        /// Pap_CreatTime is non-nullable and reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _Pap_CreatTime;
        private string _Pap_chuti;
        private string _Pap_Detail;
        private int _Paper_leibie;
        public int Pap_id
        {
            set { _Pap_id = value; }
            get { return _Pap_id; }
        }
        public string Paper_no
        {
            set { _Paper_no = value; }
            get { return _Paper_no; }
        }
        public string Pap_type
        {
            set { _Pap_type = value; }
            get { return _Pap_type; }
        }
        public string Paper_name
        {
            set { _Paper_name = value; }
            get { return _Paper_name; }
        }
        public int Paper_allscores
        {
            set { _Paper_allscores = value; }
            get { return _Paper_allscores; }
        }
        public int Pap_Topic_easy
        {
            set { _Pap_Topic_easy = value; }
            get { return _Pap_Topic_easy; }
        }
        public int Pap_Topic_medium
        {
            set { _Pap_Topic_medium = value; }
            get { return _Pap_Topic_medium; }
        }
        public int Pap_Topic_difficult
        {
            set { _Pap_Topic_difficult = value; }
            get { return _Pap_Topic_difficult; }
        }
        public string Pap_state
        {
            set { _Pap_state = value; }
            get { return _Pap_state; }
        }
        public DateTime Pap_CreatTime
        {
            set { _Pap_CreatTime = value; }
            get { return _Pap_CreatTime; }
        }
        public string Pap_chuti
        {
            set { _Pap_chuti = value; }
            get { return _Pap_chuti; }
        }
        public string Pap_Detail
        {
            set { _Pap_Detail = value; }
            get { return _Pap_Detail; }
        }
        public int Paper_leibie
        {
            set { _Paper_leibie = value; }
            get { return _Paper_leibie; }
        }
        #endregion Model

    }
}
