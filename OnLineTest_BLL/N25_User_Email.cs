using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// N25_User_Email:业务逻辑类
    /// </summary>
    public class N25_User_Email
    {
        /// <summary>
        /// Holds only the data-access instance and exposes no operations.
        /// </summary>
        private readonly OnLineTest_DAL.N25_User_Email dal = new OnLineTest_DAL.N25_User_Email();
        public N25_User_Email()
        { }
    }
}
