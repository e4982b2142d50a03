using System;
namespace DB_Model
{
    /// <summary>
    /// N25_Basic_Preset_Config:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class N25_Basic_Preset_Config
    {
        public N25_Basic_Preset_Config()
        { }
        #region Model
        private int _Con_Id;
        private int _Con_TerId;
        private int _Con_Grade;
        private DateTime _Con_BeginTime;
        private DateTime _Con_EndTime;
        private int _Con_chk_days;
        private DateTime _Con_Score_Day;
        /// <summary>
        /// Con_Id
        /// </summary>
        public int Con_Id
        {
            set { _Con_Id = value; }
            get { return _Con_Id; }
        }
        /// <summary>
        /// Con_TerId
        /// </summary>
        public int Con_TerId
        {
            set { _Con_TerId = value; }
            get { return _Con_TerId; }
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
        /// Con_chk_days
        /// </summary>
        public int Con_chk_days
        {
            set { _Con_chk_days = value; }
            get { return _Con_chk_days; }
        }
        /// <summary>
        /// Con_Score_Day
        /// </summary>
        public DateTime Con_Score_Day
        {
            set { _Con_Score_Day = value; }
            get { return _Con_Score_Day; }
        }
        #endregion Model

    }
}
