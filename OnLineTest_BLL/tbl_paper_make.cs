using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// tbl_paper_make:业务逻辑类
    /// </summary>
    public class tbl_paper_make
    {
        /// <summary>
        /// Pass-through to the data-access class with no checks. The three delete variants each map
        /// to the data-access method of the same name, so the chosen variant alone decides which
        /// data-layer operation runs.
        /// </summary>
        private readonly OnLineTest_DAL.tbl_paper_make dal = new OnLineTest_DAL.tbl_paper_make();
        public tbl_paper_make()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_paper_make model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.tbl_paper_make model)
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
        /// 删除一条数据
        /// </summary>
        public int Delete1(int AgeId)
        {
            // Separate from Delete, with the same signature. Calling the wrong one runs a
            // different data-layer method.
            return dal.Delete1(AgeId);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete_suiji(int AgeId)
        {
            return dal.Delete_suiji(AgeId);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            return dal.Deletemore(dellid);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public int Deletemore1(List<int> dellid)
        {
            // Like Delete1, this list form maps only to its same-named data-access method, not to
            // Deletemore.
            return dal.Deletemore1(dellid);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public int Deletemore_suiji(List<int> dellid)
        {
            return dal.Deletemore_suiji(dellid);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OnLineTest_Model.tbl_paper_make GetModel(int AgeId)
        {
            return dal.GetModel(AgeId);
        }
    }
}
