using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_doExam_RcheckP:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_doExam_RcheckP
    {
        /// <summary>
        /// Same id-plus-mark shape as tbl_doExamR_StuMark. Rec_Mark is an int, so fractional marks
        /// cannot be held and 0 may mean unset.
        /// </summary>
        public tbl_doExam_RcheckP()
        { }
        #region Model
        private int _Rec_id;
        private int _Rec_DoExam_id;
        private int _Rec_rCheckPep_id;
        private int _Rec_Mark;
        public int Rec_id
        {
            set { _Rec_id = value; }
            get { return _Rec_id; }
        }
        public int Rec_DoExam_id
        {
            set { _Rec_DoExam_id = value; }
            get { return _Rec_DoExam_id; }
        }
        public int Rec_rCheckPep_id
        {
            set { _Rec_rCheckPep_id = value; }
            get { return _Rec_rCheckPep_id; }
        }
        public int Rec_Mark
        {
            set { _Rec_Mark = value; }
            get { return _Rec_Mark; }
        }
        #endregion Model

    }
}
