using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// tbl_exam:业务逻辑类
    /// </summary>
    public class tbl_exam
    {
        /// <summary>
        /// Direct pass-through to the data-access class. Deletion exists only in bulk, and every
        /// result comes from the data layer unchanged.
        /// </summary>
        private readonly OnLineTest_DAL.tbl_exam dal = new OnLineTest_DAL.tbl_exam();
        public tbl_exam()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_exam model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.tbl_exam model)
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
        public OnLineTest_Model.tbl_exam GetModel(int AgeId)
        {
            return dal.GetModel(AgeId);
        }
    }
}
