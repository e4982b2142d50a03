using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// tbl_Practice_order:业务逻辑类
    /// </summary>
    public class tbl_Practice_order
    {
        /// <summary>
        /// Pass-through to the data-access class. Add, Update, Delete, Deletemore and GetModel
        /// forward their arguments untouched, and the int results come straight from the data
        /// layer.
        /// </summary>
        private readonly OnLineTest_DAL.tbl_Practice_order dal = new OnLineTest_DAL.tbl_Practice_order();
        public tbl_Practice_order()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_Practice_order model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.tbl_Practice_order model)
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
        public OnLineTest_Model.tbl_Practice_order GetModel(int AgeId)
        {
            return dal.GetModel(AgeId);
        }
    }
}
