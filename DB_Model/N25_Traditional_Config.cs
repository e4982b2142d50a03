using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Traditional_Config:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Traditional_Config
    {
        public N25_Traditional_Config()
        { }
        #region Model
        private int _ConId;
        private int _ConTerId;
        private DateTime _ConBeginTime;
        private DateTime _ConEndTime;
        /// <summary>
        /// ConId
        /// </summary>
        public int ConId
        {
            set { _ConId = value; }
            get { return _ConId; }
        }
        /// <summary>
        /// ConTerId
        /// </summary>
        public int ConTerId
        {
            set { _ConTerId = value; }
            get { return _ConTerId; }
        }
        /// <summary>
        /// ConBeginTime
        /// </summary>
        public DateTime ConBeginTime
        {
            set { _ConBeginTime = value; }
            get { return _ConBeginTime; }
        }
        /// <summary>
        /// ConEndTime
        /// </summary>
        public DateTime ConEndTime
        {
            set { _ConEndTime = value; }
            get { return _ConEndTime; }
        }
        #endregion Model

    }
}
