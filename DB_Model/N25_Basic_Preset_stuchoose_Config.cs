using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Basic_Preset_stuchoose_Config:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Basic_Preset_stuchoose_Config
    {
        public N25_Basic_Preset_stuchoose_Config()
        { }
        #region Model
        private int _Con_Id;
        private int _Con_TerID;
        private int _Con_Grade;
        private DateTime _Con_BeginTime;
        private DateTime _Con_EndTime;
        private DateTime _Con_AddDate;
        /// <summary>
        /// Con_Id
        /// </summary>
        public int Con_Id
        {
            set { _Con_Id = value; }
            get { return _Con_Id; }
        }
        /// <summary>
        /// Con_TerID
        /// </summary>
        public int Con_TerID
        {
            set { _Con_TerID = value; }
            get { return _Con_TerID; }
        }
        /// <summary>
        /// Con_Grade
        /// </summary>
        public int Con_Grade
        {
            set { _Con_Grade = value; }
            get { return _Con_Grade; }
        }
        /// <summary>
        /// Con_BeginTime
        /// </summary>
        public DateTime Con_BeginTime
        {
            set { _Con_BeginTime = value; }
            get { return _Con_BeginTime; }
        }
        /// <summary>
        /// Con_EndTime
        /// </summary>
        public DateTime Con_EndTime
        {
            set { _Con_EndTime = value; }
            get { return _Con_EndTime; }
        }
        /// <summary>
        /// Con_AddDate
        /// </summary>
        public DateTime Con_AddDate
        {
            set { _Con_AddDate = value; }
            get { return _Con_AddDate; }
        }
        #endregion Model

    }
}
