using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_chapter:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_chapter
    {
        /// <summary>
        /// Data holder. Cha_Sub_id reads 0 when unset, and Chapter_no is text, so "10" sorts before
        /// "2".
        /// </summary>
        public tbl_chapter()
        { }
        #region Model
        private int _Cha_Id;
        private string _Chapter_no;
        private string _Chapter_name;
        private int _Cha_Sub_id;
        /// <summary>
        /// Cha_CreateTime is a non-nullable DateTime. Unset, it reads DateTime.MinValue with Kind
        /// Unspecified, never null.
        /// </summary>
        private DateTime _Cha_CreateTime;
        private string _Cha_State;
        public int Cha_Id
        {
            set { _Cha_Id = value; }
            get { return _Cha_Id; }
        }
        public string Chapter_no
        {
            set { _Chapter_no = value; }
            get { return _Chapter_no; }
        }
        public string Chapter_name
        {
            set { _Chapter_name = value; }
            get { return _Chapter_name; }
        }
        public int Cha_Sub_id
        {
            set { _Cha_Sub_id = value; }
            get { return _Cha_Sub_id; }
        }
        public DateTime Cha_CreateTime
        {
            set { _Cha_CreateTime = value; }
            get { return _Cha_CreateTime; }
        }
        public string Cha_State
        {
            set { _Cha_State = value; }
            get { return _Cha_State; }
        }
        #endregion Model

    }
}
