using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// tbl_doExam_RcheckP:业务逻辑类
    /// </summary>
    public class tbl_doExam_RcheckP
    {
        /// <summary>
        /// Each call forwards its argument untouched to the matching data-access method. This class
        /// offers no single-record Delete, only the bulk Deletemore.
        /// </summary>
        private readonly OnLineTest_DAL.tbl_doExam_RcheckP dal = new OnLineTest_DAL.tbl_doExam_RcheckP();
        public tbl_doExam_RcheckP()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_doExam_RcheckP model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.tbl_doExam_RcheckP model)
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
        public OnLineTest_Model.tbl_doExam_RcheckP GetModel(int AgeId)
        {
            return dal.GetModel(AgeId);
        }
    }
}
