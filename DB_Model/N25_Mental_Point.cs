using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Mental_Point:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Mental_Point
    {
        public N25_Mental_Point()
        { }
        #region Model
        private int _PoiId;
        private int _PoiTerId;
        private int _PoiStuId;
        private int _PoiTabId;
        private int _PoiTopId;
        private int _PoiChoId;
        private DateTime _PoiAddDate;
        private string _Poiusetime;
        /// <summary>
        /// PoiId
        /// </summary>
        public int PoiId
        {
            set { _PoiId = value; }
            get { return _PoiId; }
        }
        /// <summary>
        /// PoiTerId
        /// </summary>
        public int PoiTerId
        {
            set { _PoiTerId = value; }
            get { return _PoiTerId; }
        }
        /// <summary>
        /// PoiStuId
        /// </summary>
        public int PoiStuId
        {
            set { _PoiStuId = value; }
            get { return _PoiStuId; }
        }
        /// <summary>
        /// PoiTabId
        /// </summary>
        public int PoiTabId
        {
            set { _PoiTabId = value; }
            get { return _PoiTabId; }
        }
        /// <summary>
        /// PoiTopId
        /// </summary>
        public int PoiTopId
        {
            set { _PoiTopId = value; }
            get { return _PoiTopId; }
        }
        /// <summary>
        /// PoiChoId
        /// </summary>
        public int PoiChoId
        {
            set { _PoiChoId = value; }
            get { return _PoiChoId; }
        }
        /// <summary>
        /// PoiAddDate
        /// </summary>
        public DateTime PoiAddDate
        {
            set { _PoiAddDate = value; }
            get { return _PoiAddDate; }
        }
        /// <summary>
        /// Poiusetime
        /// </summary>
        public string Poiusetime
        {
            set { _Poiusetime = value; }
            get { return _Poiusetime; }
        }
        #endregion Model

    }
}
