using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_exam:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_exam
    {
        /// <summary>
        /// Data holder for an exam; setters store values without checks.
        /// </summary>
        public tbl_exam()
        { }
        #region Model
        private int _Exam_id;
        private string _Exam_no;
        private string _Exam_name;
        /// <summary>
        /// Exam_start is a non-nullable DateTime that reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _Exam_start;
        /// <summary>
        /// Exam_time is an int with no unit stated here and no range check.
        /// </summary>
        private int _Exam_time;
        private string _Exam_place;
        /// <summary>
        /// Exam_paper_id is an int id that reads 0 when unset.
        /// </summary>
        private int _Exam_paper_id;
        /// <summary>
        /// Exam_Manager is text, not an id.
        /// </summary>
        private string _Exam_Manager;
        private string _Exam_State;
        private string _Exam_Other;
        public int Exam_id
        {
            set { _Exam_id = value; }
            get { return _Exam_id; }
        }
        public string Exam_no
        {
            set { _Exam_no = value; }
            get { return _Exam_no; }
        }
        public string Exam_name
        {
            set { _Exam_name = value; }
            get { return _Exam_name; }
        }
        public DateTime Exam_start
        {
            set { _Exam_start = value; }
            get { return _Exam_start; }
        }
        public int Exam_time
        {
            set { _Exam_time = value; }
            get { return _Exam_time; }
        }
        public string Exam_place
        {
            set { _Exam_place = value; }
            get { return _Exam_place; }
        }
        public int Exam_paper_id
        {
            set { _Exam_paper_id = value; }
            get { return _Exam_paper_id; }
        }
        public string Exam_Manager
        {
            set { _Exam_Manager = value; }
            get { return _Exam_Manager; }
        }
        public string Exam_State
        {
            set { _Exam_State = value; }
            get { return _Exam_State; }
        }
        public string Exam_Other
        {
            set { _Exam_Other = value; }
            get { return _Exam_Other; }
        }
        #endregion Model

    }
}
