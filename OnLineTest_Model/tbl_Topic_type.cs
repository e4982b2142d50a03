using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_Topic_type:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_Topic_type
    {
        /// <summary>
        /// Data holder. Typ_val is an int with no range check, and Typ_state is text that is null
        /// when unset.
        /// </summary>
        public tbl_Topic_type()
        { }
        #region Model
        private int _TypId;
        private string _Typ_name;
        private string _Typ_state;
        private int _Typ_val;
        public int TypId
        {
            set { _TypId = value; }
            get { return _TypId; }
        }
        public string Typ_name
        {
            set { _Typ_name = value; }
            get { return _Typ_name; }
        }
        public string Typ_state
        {
            set { _Typ_state = value; }
            get { return _Typ_state; }
        }
        public int Typ_val
        {
            set { _Typ_val = value; }
            get { return _Typ_val; }
        }
        #endregion Model

    }
}
