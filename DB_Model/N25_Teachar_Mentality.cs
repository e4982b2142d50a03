using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Teachar_Mentality:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Teachar_Mentality
    {
        public N25_Teachar_Mentality()
        { }
        #region Model
        private int _MenId;
        private int _MenTerId;
        private int _MenMonth;
        private int _MenTeaId;
        private int _MenNumber;
        private string _MenRemark;
        private DateTime _MenDate;
        private int _MenDepartment;
        private int _MenDepartmentmanager;
        private int _MenheadDepartment;
        private int _Menheadmaster;
        private int _Mencheck;
        /// <summary>
        /// MenId
        /// </summary>
        public int MenId
        {
            set { _MenId = value; }
            get { return _MenId; }
        }
        /// <summary>
        /// MenTerId
        /// </summary>
        public int MenTerId
        {
            set { _MenTerId = value; }
            get { return _MenTerId; }
        }
        /// <summary>
        /// MenMonth
        /// </summary>
        public int MenMonth
        {
            set { _MenMonth = value; }
            get { return _MenMonth; }
        }
        /// <summary>
        /// MenTeaId
        /// </summary>
        public int MenTeaId
        {
            set { _MenTeaId = value; }
            get { return _MenTeaId; }
        }
        /// <summary>
        /// MenNumber
        /// </summary>
        public int MenNumber
        {
            set { _MenNumber = value; }
            get { return _MenNumber; }
        }
        /// <summary>
        /// MenRemark
        /// </summary>
        public string MenRemark
        {
            set { _MenRemark = value; }
            get { return _MenRemark; }
        }
        /// <summary>
        /// MenDate
        /// </summary>
        public DateTime MenDate
        {
            set { _MenDate = value; }
            get { return _MenDate; }
        }
        /// <summary>
        /// MenDepartment
        /// </summary>
        public int MenDepartment
        {
            set { _MenDepartment = value; }
            get { return _MenDepartment; }
        }
        /// <summary>
        /// MenDepartmentmanager
        /// </summary>
        public int MenDepartmentmanager
        {
            set { _MenDepartmentmanager = value; }
            get { return _MenDepartmentmanager; }
        }
        /// <summary>
        /// MenheadDepartment
        /// </summary>
        public int MenheadDepartment
        {
            set { _MenheadDepartment = value; }
            get { return _MenheadDepartment; }
        }
        /// <summary>
        /// Menheadmaster
        /// </summary>
        public int Menheadmaster
        {
            set { _Menheadmaster = value; }
            get { return _Menheadmaster; }
        }
        /// <summary>
        /// Mencheck
        /// </summary>
        public int Mencheck
        {
            set { _Mencheck = value; }
            get { return _Mencheck; }
        }
        #endregion Model

    }
}
