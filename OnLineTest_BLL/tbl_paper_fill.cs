using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// tbl_paper_fill:业务逻辑类
    /// </summary>
    public class tbl_paper_fill
    {
        /// <summary>
        /// Direct pass-through to the data-access class with no checks. Removal is only available
        /// in bulk through Deletemore.
        /// </summary>
        private readonly OnLineTest_DAL.tbl_paper_fill dal = new OnLineTest_DAL.tbl_paper_fill();
        public tbl_paper_fill()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_paper_fill model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.tbl_paper_fill model)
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
        public OnLineTest_Model.tbl_paper_fill GetModel(int AgeId)
        {
            return dal.GetModel(AgeId);
        }
    }
}
