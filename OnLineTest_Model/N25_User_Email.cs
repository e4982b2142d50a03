/*
 * Holds one mail record as a mutable data object. Each public property reads and writes its own
 * private backing field with no checks, conversion or shared state, so whatever a caller assigns
 * is returned unchanged. No rule ties the fields together; for example, the sender and receiver
 * ids are never compared.
 */
using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// N25_User_Email:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class N25_User_Email
    {
        /// <summary>
        /// The empty constructor leaves every field at its CLR default: the ints are 0, the strings
        /// are null and the date is DateTime.MinValue, so callers must assign each property they
        /// rely on.
        /// </summary>
        public N25_User_Email()
        { }
        #region Model
        private int _Eid;
        private int _E_ReceiveId;
        private string _E_Title;
        private string _E_Context;
        /// <summary>
        /// This field is not nullable, so a send time that was never set reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _E_DATE;
        private int _E_SenderId;
        private string _E_fujian;
        /// <summary>
        /// Stored as a plain int, so any value is accepted, and it reads as 0 when never assigned.
        /// </summary>
        private int _E_Statice;
        /// <summary>
        /// 邮件编号
        /// </summary>
        public int Eid
        {
            set { _Eid = value; }
            get { return _Eid; }
        }
        /// <summary>
        /// 邮件接收者
        /// </summary>
        public int E_ReceiveId
        {
            set { _E_ReceiveId = value; }
            get { return _E_ReceiveId; }
        }
        /// <summary>
        /// 邮件标题
        /// </summary>
        public string E_Title
        {
            set { _E_Title = value; }
            get { return _E_Title; }
        }
        /// <summary>
        /// 邮件内容
        /// </summary>
        public string E_Context
        {
            set { _E_Context = value; }
            get { return _E_Context; }
        }
        /// <summary>
        /// 邮件发送时间
        /// </summary>
        public DateTime E_DATE
        {
            set { _E_DATE = value; }
            get { return _E_DATE; }
        }
        /// <summary>
        /// 邮件发送者
        /// </summary>
        public int E_SenderId
        {
            set { _E_SenderId = value; }
            get { return _E_SenderId; }
        }
        /// <summary>
        /// 邮件附件
        /// </summary>
        public string E_fujian
        {
            set { _E_fujian = value; }
            get { return _E_fujian; }
        }
        /// <summary>
        /// 邮件状态
        /// </summary>
        public int E_Statice
        {
            set { _E_Statice = value; }
            get { return _E_Statice; }
        }
        #endregion Model

    }
}
