using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_StuMark:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_StuMark
    {
        public tbl_StuMark()
        { }
        #region Model
        private int _Stm_id;
        /// <summary>
        /// Stm_examiee_no is an int despite the "_no" suffix, so leading zeros cannot be kept.
        /// </summary>
        private int _Stm_examiee_no;
        private int _Stm_Mark;
        public int Stm_id
        {
            set { _Stm_id = value; }
            get { return _Stm_id; }
        }
        public int Stm_examiee_no
        {
            set { _Stm_examiee_no = value; }
            get { return _Stm_examiee_no; }
        }
        public int Stm_Mark
        {
            set { _Stm_Mark = value; }
            get { return _Stm_Mark; }
        }
        #endregion Model

    }
}
