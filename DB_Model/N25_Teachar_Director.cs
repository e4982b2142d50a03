using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Teachar_Director:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Teachar_Director
    {
        public N25_Teachar_Director()
        { }
        #region Model
        private int _DirId;
        private int _DirTerId;
        private int _DirMonth;
        private int _DirTeaId;
        private string _DirChageDetails;
        private int _DirChageClass;
        private DateTime _DirChageDate;
        private int _DirDepartment;
        private int _DirDepartmentmanager;
        private int _DirheadDepartment;
        private int _Dirheadmaster;
        private int _Dircheck;
        /// <summary>
        /// DirId
        /// </summary>
        public int DirId
        {
            set { _DirId = value; }
            get { return _DirId; }
        }
        /// <summary>
        /// DirTerId
        /// </summary>
        public int DirTerId
        {
            set { _DirTerId = value; }
            get { return _DirTerId; }
        }
        /// <summary>
        /// DirMonth
        /// </summary>
        public int DirMonth
        {
            set { _DirMonth = value; }
            get { return _DirMonth; }
        }
        /// <summary>
        /// DirTeaId
        /// </summary>
        public int DirTeaId
        {
            set { _DirTeaId = value; }
            get { return _DirTeaId; }
        }
        /// <summary>
        /// DirChageDetails
        /// </summary>
        public string DirChageDetails
        {
            set { _DirChageDetails = value; }
            get { return _DirChageDetails; }
        }
        /// <summary>
        /// DirChageClass
        /// </summary>
        public int DirChageClass
        {
            set { _DirChageClass = value; }
            get { return _DirChageClass; }
        }
        /// <summary>
        /// DirChageDate
        /// </summary>
        public DateTime DirChageDate
        {
            set { _DirChageDate = value; }
            get { return _DirChageDate; }
        }
        /// <summary>
        /// DirDepartment
        /// </summary>
        public int DirDepartment
        {
            set { _DirDepartment = value; }
            get { return _DirDepartment; }
        }
        /// <summary>
        /// DirDepartmentmanager
        /// </summary>
        public int DirDepartmentmanager
        {
            set { _DirDepartmentmanager = value; }
            get { return _DirDepartmentmanager; }
        }
        /// <summary>
        /// DirheadDepartment
        /// </summary>
        public int DirheadDepartment
        {
            set { _DirheadDepartment = value; }
            get { return _DirheadDepartment; }
        }
        /// <summary>
        /// Dirheadmaster
        /// </summary>
        public int Dirheadmaster
        {
            set { _Dirheadmaster = value; }
            get { return _Dirheadmaster; }
        }
        /// <summary>
        /// Dircheck
        /// </summary>
        public int Dircheck
        {
            set { _Dircheck = value; }
            get { return _Dircheck; }
        }
        #endregion Model

    }
}
