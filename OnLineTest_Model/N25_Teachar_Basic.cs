using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// N25_Teachar_Basic:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class N25_Teachar_Basic
    {
        /// <summary>
        /// Plain data holder with no validation. Unset ints read 0 and unset strings read null, so
        /// 0 cannot be told apart from "not set".
        /// </summary>
        public N25_Teachar_Basic()
        { }
        #region Model
        private int _TeaId;
        private string _TeaItemNo;
        /// <summary>
        /// TeaDepId, Tea_GangWeiid and Tea_JueSeId are non-nullable ints, so a missing link shows
        /// as 0, not null.
        /// </summary>
        private int _TeaDepId;
        /// <summary>
        /// TeaPwd is stored exactly as assigned; this class applies no transformation to it.
        /// </summary>
        private string _TeaPwd;
        private string _TeaName;
        private string _Tea_nicheng;
        private string _Tea_Englishname;
        private int _Tea_GangWeiid;
        private int _Tea_JueSeId;
        private string _TeaSex;
        /// <summary>
        /// TeaTel and Tea_YouBian are strings, so leading zeros survive, as in "0123".
        /// </summary>
        private string _TeaTel;
        private string _Tea_photo;
        private string _Tea_Other;
        private string _Tea_XueLi;
        private string _Tea_Address;
        private string _Tea_YouBian;
        /// <summary>
        /// Tea_type is an int with no range enforced here.
        /// </summary>
        private int _Tea_type;
        public int TeaId
        {
            set { _TeaId = value; }
            get { return _TeaId; }
        }
        public string TeaItemNo
        {
            set { _TeaItemNo = value; }
            get { return _TeaItemNo; }
        }
        public int TeaDepId
        {
            set { _TeaDepId = value; }
            get { return _TeaDepId; }
        }
        public string TeaPwd
        {
            set { _TeaPwd = value; }
            get { return _TeaPwd; }
        }
        public string TeaName
        {
            set { _TeaName = value; }
            get { return _TeaName; }
        }
        public string Tea_nicheng
        {
            set { _Tea_nicheng = value; }
            get { return _Tea_nicheng; }
        }
        public string Tea_Englishname
        {
            set { _Tea_Englishname = value; }
            get { return _Tea_Englishname; }
        }
        public int Tea_GangWeiid
        {
            set { _Tea_GangWeiid = value; }
            get { return _Tea_GangWeiid; }
        }
        public int Tea_JueSeId
        {
            set { _Tea_JueSeId = value; }
            get { return _Tea_JueSeId; }
        }
        public string TeaSex
        {
            set { _TeaSex = value; }
            get { return _TeaSex; }
        }
        public string TeaTel
        {
            set { _TeaTel = value; }
            get { return _TeaTel; }
        }
        public string Tea_photo
        {
            set { _Tea_photo = value; }
            get { return _Tea_photo; }
        }
        public string Tea_Other
        {
            set { _Tea_Other = value; }
            get { return _Tea_Other; }
        }
        public string Tea_XueLi
        {
            set { _Tea_XueLi = value; }
            get { return _Tea_XueLi; }
        }
        public string Tea_Address
        {
            set { _Tea_Address = value; }
            get { return _Tea_Address; }
        }
        public string Tea_YouBian
        {
            set { _Tea_YouBian = value; }
            get { return _Tea_YouBian; }
        }
        public int Tea_type
        {
            set { _Tea_type = value; }
            get { return _Tea_type; }
        }
        #endregion Model

    }
}
