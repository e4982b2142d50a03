/*
 * Holds one N25_User_Txl record as a mutable data object. Its five properties pass values straight
 * to and from private fields, with no validation and no links between them.
 */
using System;

namespace OnLineTest_Model
{
    ///<summary>
    ///实体类N25_User_Txl。(属性说明自动提取数据库字段的描述信息)
    ///</summary>
    public class N25_User_Txl
    {
        /// <summary>
        /// Fields start at CLR defaults: the ids are 0, Txl_detail is null and Txl_date is
        /// DateTime.MinValue.
        /// </summary>
        public N25_User_Txl()
        {}
        #region Model
        private int _Txl_Id;
        /// <summary>
        /// Txl_type is a raw int, and no range is enforced on it.
        /// </summary>
        private int _Txl_type;
        private int _Txl_userid;
        private DateTime _Txl_date;
        private string _Txl_detail;
        public int Txl_Id
        {
            set{ _Txl_Id=value;}
            get{return _Txl_Id;}
        }
        public int Txl_type
        {
            set{ _Txl_type=value;}
            get{return _Txl_type;}
        }
        public int Txl_userid
        {
            set{ _Txl_userid=value;}
            get{return _Txl_userid;}
        }
        public DateTime Txl_date
        {
            set{ _Txl_date=value;}
            get{return _Txl_date;}
        }
        public string Txl_detail
        {
            set{ _Txl_detail=value;}
            get{return _Txl_detail;}
        }
        #endregion Model

    }
}
