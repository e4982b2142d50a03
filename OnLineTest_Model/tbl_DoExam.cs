using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_DoExam:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_DoExam
    {
        /// <summary>
        /// Data holder. All id links are non-nullable ints that read 0 when unset.
        /// </summary>
        public tbl_DoExam()
        { }
        #region Model
        private int _DEx_id;
        private int _DEx_Sub_id;
        private string _DEx_Examiee_Answ;
        private int _DEx_Examiee_id;
        private int _DEx_ReadPep_id;
        /// <summary>
        /// DEx_Mark is an int, so fractional marks cannot be held, and no range is enforced.
        /// </summary>
        private int _DEx_Mark;
        /// <summary>
        /// DEx_SubSta and DEx_SubType are free text; nothing here restricts their values.
        /// </summary>
        private string _DEx_SubSta;
        private string _DEx_SubType;
        public int DEx_id
        {
            set { _DEx_id = value; }
            get { return _DEx_id; }
        }
        public int DEx_Sub_id
        {
            set { _DEx_Sub_id = value; }
            get { return _DEx_Sub_id; }
        }
        public string DEx_Examiee_Answ
        {
            set { _DEx_Examiee_Answ = value; }
            get { return _DEx_Examiee_Answ; }
        }
        public int DEx_Examiee_id
        {
            set { _DEx_Examiee_id = value; }
            get { return _DEx_Examiee_id; }
        }
        public int DEx_ReadPep_id
        {
            set { _DEx_ReadPep_id = value; }
            get { return _DEx_ReadPep_id; }
        }
        public int DEx_Mark
        {
            set { _DEx_Mark = value; }
            get { return _DEx_Mark; }
        }
        public string DEx_SubSta
        {
            set { _DEx_SubSta = value; }
            get { return _DEx_SubSta; }
        }
        public string DEx_SubType
        {
            set { _DEx_SubType = value; }
            get { return _DEx_SubType; }
        }
        #endregion Model

    }
}
