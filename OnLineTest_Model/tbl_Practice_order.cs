/*
 * Holds one practice record's values as a plain data object. Each public property reads and writes
 * its own private field with no checks or conversion. Integer fields start at 0 and string fields
 * start at null until they are set. Nothing here calls other code or shares state between
 * instances.
 */
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_Practice_order:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_Practice_order
    {
        /// <summary>
        /// The empty constructor leaves every field at its default, and callers fill the object
        /// through the setters in any order.
        /// </summary>
        public tbl_Practice_order()
        { }
        #region Model
        /// <summary>
        /// These backing fields are reached only through the matching properties below.
        /// </summary>
        private int _Pra_Id;
        private int _Pra_type;
        private string _Pra_name;
        private int _Pra_time;
        private int _Pra_score;
        private int _Pra_pass;
        private string _Pra_papermoder;
        private int _Pra_papid;
        private string _Pra_bk;
        private string _Pra_showanswer;
        public int Pra_Id
        {
            set { _Pra_Id = value; }
            get { return _Pra_Id; }
        }
        public int Pra_type
        {
            set { _Pra_type = value; }
            get { return _Pra_type; }
        }
        public string Pra_name
        {
            set { _Pra_name = value; }
            get { return _Pra_name; }
        }
        public int Pra_time
        {
            set { _Pra_time = value; }
            get { return _Pra_time; }
        }
        public int Pra_score
        {
            set { _Pra_score = value; }
            get { return _Pra_score; }
        }
        public int Pra_pass
        {
            set { _Pra_pass = value; }
            get { return _Pra_pass; }
        }
        public string Pra_papermoder
        {
            set { _Pra_papermoder = value; }
            get { return _Pra_papermoder; }
        }
        public int Pra_papid
        {
            set { _Pra_papid = value; }
            get { return _Pra_papid; }
        }
        public string Pra_bk
        {
            set { _Pra_bk = value; }
            get { return _Pra_bk; }
        }
         /// <summary>
        /// 是否显示答案(0:不显示，1：显示)
        /// </summary>
        public string Pra_showanswer
        {
            // The setter accepts any string, including null or text other than the documented
            // flags, because nothing checks the value.
            set { _Pra_showanswer= value; }
            get { return _Pra_showanswer; }
        }
        #endregion Model

    }
}
