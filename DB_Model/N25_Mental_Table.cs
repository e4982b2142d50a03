using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Mental_Table:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Mental_Table
    {
        public N25_Mental_Table()
        { }
        #region Model
        private int _TabId;
        private string _TabName;
        private DateTime _TabTime;
        private int _TabSort;
        private string _TabIntroduction;
        private string _Tabstatic;
        private int _Tabcktime;
        private string _Tabzhidaoyu;
        /// <summary>
        /// TabId
        /// </summary>
        public int TabId
        {
            set { _TabId = value; }
            get { return _TabId; }
        }
        /// <summary>
        /// TabName
        /// </summary>
        public string TabName
        {
            set { _TabName = value; }
            get { return _TabName; }
        }
        /// <summary>
        /// TabTime
        /// </summary>
        public DateTime TabTime
        {
            set { _TabTime = value; }
            get { return _TabTime; }
        }
        /// <summary>
        /// TabSort
        /// </summary>
        public int TabSort
        {
            set { _TabSort = value; }
            get { return _TabSort; }
        }
        /// <summary>
        /// TabIntroduction
        /// </summary>
        public string TabIntroduction
        {
            set { _TabIntroduction = value; }
            get { return _TabIntroduction; }
        }
        /// <summary>
        /// Tabstatic
        /// </summary>
        public string Tabstatic
        {
            set { _Tabstatic = value; }
            get { return _Tabstatic; }
        }
        /// <summary>
        /// Tabcktime
        /// </summary>
        public int Tabcktime
        {
            set { _Tabcktime = value; }
            get { return _Tabcktime; }
        }
        /// <summary>
        /// Tabzhidaoyu
        /// </summary>
        public string Tabzhidaoyu
        {
            set { _Tabzhidaoyu = value; }
            get { return _Tabzhidaoyu; }
        }
        #endregion Model

    }
}
