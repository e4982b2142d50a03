using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// tbl_Topic:业务逻辑类
    /// </summary>
    public class tbl_Topic
    {
        /// <summary>
        /// Holds only the data-access instance and exposes no operations.
        /// </summary>
        private readonly OnLineTest_DAL.tbl_Topic dal = new OnLineTest_DAL.tbl_Topic();
        public tbl_Topic()
        { }
    }
}
