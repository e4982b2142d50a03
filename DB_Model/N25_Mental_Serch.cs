using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Mental_Serch:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Mental_Serch
    {
        public N25_Mental_Serch()
        { }
        #region Model
        private int _SerId;
        private int _SerTerId;
        private int _SerStuId;
        private int _SerTabId;
        private DateTime _SerAddDate;
        private string _Serusetime;
        /// <summary>
        /// SerId
        /// </summary>
        public int SerId
        {
            set { _SerId = value; }
            get { return _SerId; }
        }
        /// <summary>
        /// SerTerId
        /// </summary>
        public int SerTerId
        {
            set { _SerTerId = value; }
            get { return _SerTerId; }
        }
        /// <summary>
        /// SerStuId
        /// </summary>
        public int SerStuId
        {
            set { _SerStuId = value; }
            get { return _SerStuId; }
        }
        /// <summary>
        /// SerTabId
        /// </summary>
        public int SerTabId
        {
            set { _SerTabId = value; }
            get { return _SerTabId; }
        }
        /// <summary>
        /// SerAddDate
        /// </summary>
        public DateTime SerAddDate
        {
            set { _SerAddDate = value; }
            get { return _SerAddDate; }
        }
        /// <summary>
        /// Serusetime
        /// </summary>
        public string Serusetime
        {
            set { _Serusetime = value; }
            get { return _Serusetime; }
        }
        #endregion Model

    }
}
