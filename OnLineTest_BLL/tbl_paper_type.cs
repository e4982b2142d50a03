using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// tbl_paper_type:业务逻辑类
    /// </summary>
    public class tbl_paper_type
    {
        /// <summary>
        /// Each instance builds its own data-access object, so no state is shared between instances
        /// of this class.
        /// </summary>
        private readonly OnLineTest_DAL.tbl_paper_type dal = new OnLineTest_DAL.tbl_paper_type();
        public tbl_paper_type()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_paper_type model)
        {
            // The model is passed on unchecked. A null model and the returned int are both left to
            // the data layer.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.tbl_paper_type model)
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
        public OnLineTest_Model.tbl_paper_type GetModel(int AgeId)
        {
            // AgeId is forwarded as given, with no check for zero or negative values.
            return dal.GetModel(AgeId);
        }
    }
}
