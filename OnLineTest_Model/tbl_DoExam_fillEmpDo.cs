using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_DoExam_fillEmpDo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_DoExam_fillEmpDo
    {
        /// <summary>
        /// Holds one answer text. DEF_doExam_id is a non-nullable int that reads 0 when not set.
        /// </summary>
        public tbl_DoExam_fillEmpDo()
        { }
        #region Model
        private int _DEF_id;
        private int _DEF_doExam_id;
        private string _DEF_FillEmp_Answ;
        public int DEF_id
        {
            set { _DEF_id = value; }
            get { return _DEF_id; }
        }
        public int DEF_doExam_id
        {
            set { _DEF_doExam_id = value; }
            get { return _DEF_doExam_id; }
        }
        public string DEF_FillEmp_Answ
        {
            set { _DEF_FillEmp_Answ = value; }
            get { return _DEF_FillEmp_Answ; }
        }
        #endregion Model

    }
}
