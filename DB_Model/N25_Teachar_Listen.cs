using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Teachar_Listen:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Teachar_Listen
    {
        public N25_Teachar_Listen()
        { }
        #region Model
        private int _LisID;
        private string _LisTitle;
        private int _LisTerId;
        private int _LisClaId;
        private int _LisCouId;
        private int _LisTeaId;
        private string _ListActionType;
        private string _ListStyleBooks;
        private string _LisItemNo;
        private string _LisContent;
        private string _LisPurset;
        private string _LisAKey;
        private string _LisDifficulty;
        private string _LisDoubt;
        private string _LisRemark;
        private int _LisFromTeaId;
        private int _LisChkTeaId;
        private int _LisChkStutas;
        private DateTime _LisDate;
        private int _LisTeaIdDep;
        private int _LisFromTeaIdDep;
        private int _LisChkTeaIdDep;
        private string _LisFile;
        private string _LisTerId_name;
        private string _LisClaId_name;
        private string _LisCouId_name;
        private string _LisTeaId_name;
        private string _LisTeaIdDep_name;
        private string _LisFromTeaId_name;
        private string _LisFromTeaIdDep_name;
        private string _LisChkTeaId_name;
        private string _LisChkTeaIdDep_name;
        /// <summary>
        /// LisID
        /// </summary>
        public int LisID
        {
            set { _LisID = value; }
            get { return _LisID; }
        }
        /// <summary>
        /// LisTitle
        /// </summary>
        public string LisTitle
        {
            set { _LisTitle = value; }
            get { return _LisTitle; }
        }
        /// <summary>
        /// LisTerId
        /// </summary>
        public int LisTerId
        {
            set { _LisTerId = value; }
            get { return _LisTerId; }
        }
        /// <summary>
        /// LisClaId
        /// </summary>
        public int LisClaId
        {
            set { _LisClaId = value; }
            get { return _LisClaId; }
        }
        /// <summary>
        /// LisCouId
        /// </summary>
        public int LisCouId
        {
            set { _LisCouId = value; }
            get { return _LisCouId; }
        }
        /// <summary>
        /// LisTeaId
        /// </summary>
        public int LisTeaId
        {
            set { _LisTeaId = value; }
            get { return _LisTeaId; }
        }
        /// <summary>
        /// ListActionType
        /// </summary>
        public string ListActionType
        {
            set { _ListActionType = value; }
            get { return _ListActionType; }
        }
        /// <summary>
        /// ListStyleBooks
        /// </summary>
        public string ListStyleBooks
        {
            set { _ListStyleBooks = value; }
            get { return _ListStyleBooks; }
        }
        /// <summary>
        /// LisItemNo
        /// </summary>
        public string LisItemNo
        {
            set { _LisItemNo = value; }
            get { return _LisItemNo; }
        }
        /// <summary>
        /// LisContent
        /// </summary>
        public string LisContent
        {
            set { _LisContent = value; }
            get { return _LisContent; }
        }
        /// <summary>
        /// LisPurset
        /// </summary>
        public string LisPurset
        {
            set { _LisPurset = value; }
            get { return _LisPurset; }
        }
        /// <summary>
        /// LisAKey
        /// </summary>
        public string LisAKey
        {
            set { _LisAKey = value; }
            get { return _LisAKey; }
        }
        /// <summary>
        /// LisDifficulty
        /// </summary>
        public string LisDifficulty
        {
            set { _LisDifficulty = value; }
            get { return _LisDifficulty; }
        }
        /// <summary>
        /// LisDoubt
        /// </summary>
        public string LisDoubt
        {
            set { _LisDoubt = value; }
            get { return _LisDoubt; }
        }
        /// <summary>
        /// LisRemark
        /// </summary>
        public string LisRemark
        {
            set { _LisRemark = value; }
            get { return _LisRemark; }
        }
        /// <summary>
        /// LisFromTeaId
        /// </summary>
        public int LisFromTeaId
        {
            set { _LisFromTeaId = value; }
            get { return _LisFromTeaId; }
        }
        /// <summary>
        /// LisChkTeaId
        /// </summary>
        public int LisChkTeaId
        {
            set { _LisChkTeaId = value; }
            get { return _LisChkTeaId; }
        }
        /// <summary>
        /// LisChkStutas
        /// </summary>
        public int LisChkStutas
        {
            set { _LisChkStutas = value; }
            get { return _LisChkStutas; }
        }
        /// <summary>
        /// LisDate
        /// </summary>
        public DateTime LisDate
        {
            set { _LisDate = value; }
            get { return _LisDate; }
        }
        /// <summary>
        /// LisTeaIdDep
        /// </summary>
        public int LisTeaIdDep
        {
            set { _LisTeaIdDep = value; }
            get { return _LisTeaIdDep; }
        }
        /// <summary>
        /// LisFromTeaIdDep
        /// </summary>
        public int LisFromTeaIdDep
        {
            set { _LisFromTeaIdDep = value; }
            get { return _LisFromTeaIdDep; }
        }
        /// <summary>
        /// LisChkTeaIdDep
        /// </summary>
        public int LisChkTeaIdDep
        {
            set { _LisChkTeaIdDep = value; }
            get { return _LisChkTeaIdDep; }
        }
        /// <summary>
        /// LisFile
        /// </summary>
        public string LisFile
        {
            set { _LisFile = value; }
            get { return _LisFile; }
        }
        /// <summary>
        /// LisTerId_name
        /// </summary>
        public string LisTerId_name
        {
            set { _LisTerId_name = value; }
            get { return _LisTerId_name; }
        }
        /// <summary>
        /// LisClaId_name
        /// </summary>
        public string LisClaId_name
        {
            set { _LisClaId_name = value; }
            get { return _LisClaId_name; }
        }
        /// <summary>
        /// LisCouId_name
        /// </summary>
        public string LisCouId_name
        {
            set { _LisCouId_name = value; }
            get { return _LisCouId_name; }
        }
        /// <summary>
        /// LisTeaId_name
        /// </summary>
        public string LisTeaId_name
        {
            set { _LisTeaId_name = value; }
            get { return _LisTeaId_name; }
        }
        /// <summary>
        /// LisTeaIdDep_name
        /// </summary>
        public string LisTeaIdDep_name
        {
            set { _LisTeaIdDep_name = value; }
            get { return _LisTeaIdDep_name; }
        }
        /// <summary>
        /// LisFromTeaId_name
        /// </summary>
        public string LisFromTeaId_name
        {
            set { _LisFromTeaId_name = value; }
            get { return _LisFromTeaId_name; }
        }
        /// <summary>
        /// LisFromTeaIdDep_name
        /// </summary>
        public string LisFromTeaIdDep_name
        {
            set { _LisFromTeaIdDep_name = value; }
            get { return _LisFromTeaIdDep_name; }
        }
        /// <summary>
        /// LisChkTeaId_name
        /// </summary>
        public string LisChkTeaId_name
        {
            set { _LisChkTeaId_name = value; }
            get { return _LisChkTeaId_name; }
        }
        /// <summary>
        /// LisChkTeaIdDep_name
        /// </summary>
        public string LisChkTeaIdDep_name
        {
            set { _LisChkTeaIdDep_name = value; }
            get { return _LisChkTeaIdDep_name; }
        }
        #endregion Model

    }
}
