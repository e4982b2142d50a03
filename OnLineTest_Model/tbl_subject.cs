using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// tbl_subject:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class tbl_subject
    {
        /// <summary>
        /// The setters accept any value unchecked and keep no link between Sub_id and Subject_no.
        /// </summary>
        public tbl_subject()
        { }
        #region Model
        private int _Sub_id;
        private string _Subject_no;
        private string _Subject_name;
        /// <summary>
        /// DateTime is a value type, so if this is never set it holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _Sub_CreatTime;
        private string _Sub_State;
        public int Sub_id
        {
            set { _Sub_id = value; }
            get { return _Sub_id; }
        }
        public string Subject_no
        {
            set { _Subject_no = value; }
            get { return _Subject_no; }
        }
        public string Subject_name
        {
            set { _Subject_name = value; }
            get { return _Subject_name; }
        }
        public DateTime Sub_CreatTime
        {
            set { _Sub_CreatTime = value; }
            get { return _Sub_CreatTime; }
        }
        public string Sub_State
        {
            set { _Sub_State = value; }
            get { return _Sub_State; }
        }
        #endregion Model

    }
}
