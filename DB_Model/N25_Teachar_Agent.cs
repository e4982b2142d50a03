using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Teachar_Agent:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Teachar_Agent
    {
        public N25_Teachar_Agent()
        { }
        #region Model
        private int _AgeId;
        private int _AgeTerId;
        private int _AgeMonth;
        private int _AgeTeaId;
        private int _AgeDay;
        private string _AgeWorkDetails;
        private DateTime _AgeDate;
        private int _AgeDepartment;
        private int _AgeDepartmentmanager;
        private int _AgeheadDepartment;
        private int _Ageheadmaster;
        private int _Agecheck;
        /// <summary>
        /// AgeId
        /// </summary>
        public int AgeId
        {
            set { _AgeId = value; }
            get { return _AgeId; }
        }
        /// <summary>
        /// AgeTerId
        /// </summary>
        public int AgeTerId
        {
            set { _AgeTerId = value; }
            get { return _AgeTerId; }
        }
        /// <summary>
        /// AgeMonth
        /// </summary>
        public int AgeMonth
        {
            set { _AgeMonth = value; }
            get { return _AgeMonth; }
        }
        /// <summary>
        /// AgeTeaId
        /// </summary>
        public int AgeTeaId
        {
            set { _AgeTeaId = value; }
            get { return _AgeTeaId; }
        }
        /// <summary>
        /// AgeDay
        /// </summary>
        public int AgeDay
        {
            set { _AgeDay = value; }
            get { return _AgeDay; }
        }
        /// <summary>
        /// AgeWorkDetails
        /// </summary>
        public string AgeWorkDetails
        {
            set { _AgeWorkDetails = value; }
            get { return _AgeWorkDetails; }
        }
        /// <summary>
        /// AgeDate
        /// </summary>
        public DateTime AgeDate
        {
            set { _AgeDate = value; }
            get { return _AgeDate; }
        }
        /// <summary>
        /// AgeDepartment
        /// </summary>
        public int AgeDepartment
        {
            set { _AgeDepartment = value; }
            get { return _AgeDepartment; }
        }
        /// <summary>
        /// AgeDepartmentmanager
        /// </summary>
        public int AgeDepartmentmanager
        {
            set { _AgeDepartmentmanager = value; }
            get { return _AgeDepartmentmanager; }
        }
        /// <summary>
        /// AgeheadDepartment
        /// </summary>
        public int AgeheadDepartment
        {
            set { _AgeheadDepartment = value; }
            get { return _AgeheadDepartment; }
        }
        /// <summary>
        /// Ageheadmaster
        /// </summary>
        public int Ageheadmaster
        {
            set { _Ageheadmaster = value; }
            get { return _Ageheadmaster; }
        }
        /// <summary>
        /// Agecheck
        /// </summary>
        public int Agecheck
        {
            set { _Agecheck = value; }
            get { return _Agecheck; }
        }
        #endregion Model

    }
}
