using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Mental_Config:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Mental_Config
    {
        public N25_Mental_Config()
        { }
        #region Model
        private int _ConId;
        private int _ConTerId;
        private int _ConTeaDep;
        private int _ConTeaId;
        private DateTime _ConDate;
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
        /// ConTeaDep
        /// </summary>
        public int ConTeaDep
        {
            set { _ConTeaDep = value; }
            get { return _ConTeaDep; }
        }
        /// <summary>
        /// ConTeaId
        /// </summary>
        public int ConTeaId
        {
            set { _ConTeaId = value; }
            get { return _ConTeaId; }
        }
        /// <summary>
        /// ConDate
        /// </summary>
        public DateTime ConDate
        {
            set { _ConDate = value; }
            get { return _ConDate; }
        }
        #endregion Model

    }
}
