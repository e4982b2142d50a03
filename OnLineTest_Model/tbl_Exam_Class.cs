using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_Exam_Class:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_Exam_Class
    {
        /// <summary>
        /// Pairs Exc_claid with Exc_Examid. Nothing here stops the same pair being held twice or
        /// either id being 0.
        /// </summary>
        public tbl_Exam_Class()
        { }
        #region Model
        private int _Exc_id;
        private int _Exc_claid;
        private int _Exc_Examid;
        public int Exc_id
        {
            set { _Exc_id = value; }
            get { return _Exc_id; }
        }
        public int Exc_claid
        {
            set { _Exc_claid = value; }
            get { return _Exc_claid; }
        }
        public int Exc_Examid
        {
            set { _Exc_Examid = value; }
            get { return _Exc_Examid; }
        }
        #endregion Model

    }
}
