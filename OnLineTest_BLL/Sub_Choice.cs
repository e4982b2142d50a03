using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// Sub_Choice:业务逻辑类
    /// </summary>
    public class Sub_Choice
    {
        /// <summary>
        /// Each method forwards to the matching data-access method without validation. There is no
        /// single-record Delete here; removal goes through Deletemore.
        /// </summary>
        private readonly OnLineTest_DAL.Sub_Choice dal = new OnLineTest_DAL.Sub_Choice();
        public Sub_Choice()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.Sub_Choice model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.Sub_Choice model)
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
        public OnLineTest_Model.Sub_Choice GetModel(int AgeId)
        {
            return dal.GetModel(AgeId);
        }
    }
}
