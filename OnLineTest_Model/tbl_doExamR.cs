using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_doExamR:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_doExamR
    {
        public tbl_doExamR()
        { }
        #region Model
        private int _DER_id;
        private int _DER_Exam_id;
        /// <summary>
        /// DER_Sub_Num is an int with no range enforced, and zero cannot be told apart from unset.
        /// </summary>
        private int _DER_Sub_Num;
        public int DER_id
        {
            set { _DER_id = value; }
            get { return _DER_id; }
        }
        public int DER_Exam_id
        {
            set { _DER_Exam_id = value; }
            get { return _DER_Exam_id; }
        }
        public int DER_Sub_Num
        {
            set { _DER_Sub_Num = value; }
            get { return _DER_Sub_Num; }
        }
        #endregion Model

    }
}
