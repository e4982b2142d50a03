using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Mental_Topic:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Mental_Topic
    {
        public N25_Mental_Topic()
        { }
        #region Model
        private int _TopId;
        private int _TopTabId;
        private string _TopName;
        private int _TopSort;
        /// <summary>
        /// TopId
        /// </summary>
        public int TopId
        {
            set { _TopId = value; }
            get { return _TopId; }
        }
        /// <summary>
        /// TopTabId
        /// </summary>
        public int TopTabId
        {
            set { _TopTabId = value; }
            get { return _TopTabId; }
        }
        /// <summary>
        /// TopName
        /// </summary>
        public string TopName
        {
            set { _TopName = value; }
            get { return _TopName; }
        }
        /// <summary>
        /// TopSort
        /// </summary>
        public int TopSort
        {
            set { _TopSort = value; }
            get { return _TopSort; }
        }
        #endregion Model

    }
}
