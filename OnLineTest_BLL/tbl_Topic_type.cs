using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// tbl_Topic_type:业务逻辑类
    /// </summary>
    public class tbl_Topic_type
    {
        /// <summary>
        /// Every method forwards to the same-named data-access method without checks. Deletion is
        /// only available in bulk through Deletemore.
        /// </summary>
        private readonly OnLineTest_DAL.tbl_Topic_type dal = new OnLineTest_DAL.tbl_Topic_type();
        public tbl_Topic_type()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_Topic_type model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.tbl_Topic_type model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            return dal.Deletemore(dellid);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OnLineTest_Model.tbl_Topic_type GetModel(int AgeId)
        {
            return dal.GetModel(AgeId);
        }
    }
}
