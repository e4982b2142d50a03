using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Teachar_Copy:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Teachar_Copy
    {
        public N25_Teachar_Copy()
        { }
        #region Model
        private int _CopId;
        private int _CopTerId;
        private int _CopClaId;
        private int _CopCouId;
        private string _CopItemNo;
        private string _CopContent;
        private DateTime _CopTime;
        private int _CopFromTeaId;
        private int _CopChkTeaId;
        private int _CopFromTeaIdDep;
        private int _CopChkTeaIdDep;
        private int _CopChkStutas;
        private string _CopFile;
        private string _CopTerId_name;
        private string _CopClaId_name;
        private string _CopCouId_name;
        private string _CopFromTeaIdDep_name;
        private string _CopChkTeaId_name;
        private string _CopFromTeaId_name;
        private string _CopChkTeaIdDep_name;
        /// <summary>
        /// CopId
        /// </summary>
        public int CopId
        {
            set { _CopId = value; }
            get { return _CopId; }
        }
        /// <summary>
        /// CopTerId
        /// </summary>
        public int CopTerId
        {
            set { _CopTerId = value; }
            get { return _CopTerId; }
        }
        /// <summary>
        /// CopClaId
        /// </summary>
        public int CopClaId
        {
            set { _CopClaId = value; }
            get { return _CopClaId; }
        }
        /// <summary>
        /// CopCouId
        /// </summary>
        public int CopCouId
        {
            set { _CopCouId = value; }
            get { return _CopCouId; }
        }
        /// <summary>
        /// CopItemNo
        /// </summary>
        public string CopItemNo
        {
            set { _CopItemNo = value; }
            get { return _CopItemNo; }
        }
        /// <summary>
        /// CopContent
        /// </summary>
        public string CopContent
        {
            set { _CopContent = value; }
            get { return _CopContent; }
        }
        /// <summary>
        /// CopTime
        /// </summary>
        public DateTime CopTime
        {
            set { _CopTime = value; }
            get { return _CopTime; }
        }
        /// <summary>
        /// CopFromTeaId
        /// </summary>
        public int CopFromTeaId
        {
            set { _CopFromTeaId = value; }
            get { return _CopFromTeaId; }
        }
        /// <summary>
        /// CopChkTeaId
        /// </summary>
        public int CopChkTeaId
        {
            set { _CopChkTeaId = value; }
            get { return _CopChkTeaId; }
        }
        /// <summary>
        /// CopFromTeaIdDep
        /// </summary>
        public int CopFromTeaIdDep
        {
            set { _CopFromTeaIdDep = value; }
            get { return _CopFromTeaIdDep; }
        }
        /// <summary>
        /// CopChkTeaIdDep
        /// </summary>
        public int CopChkTeaIdDep
        {
            set { _CopChkTeaIdDep = value; }
            get { return _CopChkTeaIdDep; }
        }
        /// <summary>
        /// CopChkStutas
        /// </summary>
        public int CopChkStutas
        {
            set { _CopChkStutas = value; }
            get { return _CopChkStutas; }
        }
        /// <summary>
        /// CopFile
        /// </summary>
        public string CopFile
        {
            set { _CopFile = value; }
            get { return _CopFile; }
        }
        /// <summary>
        /// CopTerId_name
        /// </summary>
        public string CopTerId_name
        {
            set { _CopTerId_name = value; }
            get { return _CopTerId_name; }
        }
        /// <summary>
        /// CopClaId_name
        /// </summary>
        public string CopClaId_name
        {
            set { _CopClaId_name = value; }
            get { return _CopClaId_name; }
        }
        /// <summary>
        /// CopCouId_name
        /// </summary>
        public string CopCouId_name
        {
            set { _CopCouId_name = value; }
            get { return _CopCouId_name; }
        }
        /// <summary>
        /// CopFromTeaIdDep_name
        /// </summary>
        public string CopFromTeaIdDep_name
        {
            set { _CopFromTeaIdDep_name = value; }
            get { return _CopFromTeaIdDep_name; }
        }
        /// <summary>
        /// CopChkTeaId_name
        /// </summary>
        public string CopChkTeaId_name
        {
            set { _CopChkTeaId_name = value; }
            get { return _CopChkTeaId_name; }
        }
        /// <summary>
        /// CopFromTeaId_name
        /// </summary>
        public string CopFromTeaId_name
        {
            set { _CopFromTeaId_name = value; }
            get { return _CopFromTeaId_name; }
        }
        /// <summary>
        /// CopChkTeaIdDep_name
        /// </summary>
        public string CopChkTeaIdDep_name
        {
            set { _CopChkTeaIdDep_name = value; }
            get { return _CopChkTeaIdDep_name; }
        }
        #endregion Model

    }
}
