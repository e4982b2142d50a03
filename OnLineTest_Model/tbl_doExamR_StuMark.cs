using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_doExamR_StuMark:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_doExamR_StuMark
    {
        /// <summary>
        /// Links DEM_doExam_id and DEM_Examiee_id to a whole-number DEM_Mark. Every member reads 0
        /// until set.
        /// </summary>
        public tbl_doExamR_StuMark()
        { }
        #region Model
        private int _DEM_id;
        private int _DEM_doExam_id;
        private int _DEM_Examiee_id;
        private int _DEM_Mark;
        public int DEM_id
        {
            set { _DEM_id = value; }
            get { return _DEM_id; }
        }
        public int DEM_doExam_id
        {
            set { _DEM_doExam_id = value; }
            get { return _DEM_doExam_id; }
        }
        public int DEM_Examiee_id
        {
            set { _DEM_Examiee_id = value; }
            get { return _DEM_Examiee_id; }
        }
        public int DEM_Mark
        {
            set { _DEM_Mark = value; }
            get { return _DEM_Mark; }
        }
        #endregion Model

    }
}
