using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Mental_Reserve:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Mental_Reserve
    {
        public N25_Mental_Reserve()
        { }
        #region Model
        private int _ResId;
        private int _ResTerId;
        private int _ResStuId;
        private int _ResTeaId;
        private DateTime _ResDate;
        private string _ResContent;
        private int _Rescheck;
        private string _ResStuId_name;
        private string _ResTeaId_name;
        /// <summary>
        /// ResId
        /// </summary>
        public int ResId
        {
            set { _ResId = value; }
            get { return _ResId; }
        }
        /// <summary>
        /// ResTerId
        /// </summary>
        public int ResTerId
        {
            set { _ResTerId = value; }
            get { return _ResTerId; }
        }
        /// <summary>
        /// ResStuId
        /// </summary>
        public int ResStuId
        {
            set { _ResStuId = value; }
            get { return _ResStuId; }
        }
        /// <summary>
        /// ResTeaId
        /// </summary>
        public int ResTeaId
        {
            set { _ResTeaId = value; }
            get { return _ResTeaId; }
        }
        /// <summary>
        /// ResDate
        /// </summary>
        public DateTime ResDate
        {
            set { _ResDate = value; }
            get { return _ResDate; }
        }
        /// <summary>
        /// ResContent
        /// </summary>
        public string ResContent
        {
            set { _ResContent = value; }
            get { return _ResContent; }
        }
        /// <summary>
        /// Rescheck
        /// </summary>
        public int Rescheck
        {
            set { _Rescheck = value; }
            get { return _Rescheck; }
        }
        /// <summary>
        /// ResStuId_name
        /// </summary>
        public string ResStuId_name
        {
            set { _ResStuId_name = value; }
            get { return _ResStuId_name; }
        }
        /// <summary>
        /// ResTeaId_name
        /// </summary>
        public string ResTeaId_name
        {
            set { _ResTeaId_name = value; }
            get { return _ResTeaId_name; }
        }
        #endregion Model

    }
}
