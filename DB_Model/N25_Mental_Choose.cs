using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Mental_Choose:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Mental_Choose
    {
        public N25_Mental_Choose()
        { }
        #region Model
        private int _ChoId;
        private string _ChoName;
        private int _ChoTopId;
        private int _ChoSort;
        private int _ChoScore;
        /// <summary>
        /// ChoId
        /// </summary>
        public int ChoId
        {
            set { _ChoId = value; }
            get { return _ChoId; }
        }
        /// <summary>
        /// ChoName
        /// </summary>
        public string ChoName
        {
            set { _ChoName = value; }
            get { return _ChoName; }
        }
        /// <summary>
        /// ChoTopId
        /// </summary>
        public int ChoTopId
        {
            set { _ChoTopId = value; }
            get { return _ChoTopId; }
        }
        /// <summary>
        /// ChoSort
        /// </summary>
        public int ChoSort
        {
            set { _ChoSort = value; }
            get { return _ChoSort; }
        }
        /// <summary>
        /// ChoScore
        /// </summary>
        public int ChoScore
        {
            set { _ChoScore = value; }
            get { return _ChoScore; }
        }
        #endregion Model

    }
}
