using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// N25_Role:业务逻辑类
    /// </summary>
    public class N25_Role
    {
        /// <summary>
        /// Thin wrapper: every call goes straight to the data-access class of the same name with no
        /// checks. Nulls, unknown ids and empty lists reach it unchanged, and its return value
        /// comes back as is.
        /// </summary>
        private readonly OnLineTest_DAL.N25_Role dal = new OnLineTest_DAL.N25_Role();
        public N25_Role()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.N25_Role model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.N25_Role model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int AgeId)
        {
            return dal.Delete(AgeId);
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
        public OnLineTest_Model.N25_Role GetModel(int AgeId)
        {
            return dal.GetModel(AgeId);
        }
    }
}
