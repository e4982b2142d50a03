using System;
using System.Collections.Generic;
namespace OnLineTest_BLL
{
    /// <summary>
    /// TORLETOR_Role:业务逻辑类(角色存于N25_Role表,经N25_Role的数据访问类读写)
    /// </summary>
    public class TORLETOR_Role
    {
        /// <summary>
        /// Reads and writes through the N25_Role data-access class, copying RoleId, RoleName,
        /// RoleDetail and Rol_sort between the two models.
        /// </summary>
        private readonly OnLineTest_DAL.N25_Role dal = new OnLineTest_DAL.N25_Role();
        public TORLETOR_Role()
        { }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.TORLETOR_Role model)
        {
            // Only these four fields are copied. Any other N25_Role property keeps its default
            // value when passed to Update.
            OnLineTest_Model.N25_Role role = new OnLineTest_Model.N25_Role();
            role.RoleId = model.RoleId;
            role.RoleName = model.RoleName;
            role.RoleDetail = model.RoleDetail;
            role.Rol_sort = model.Rol_sort;
            return dal.Update(role);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OnLineTest_Model.TORLETOR_Role GetModel(int AgeId)
        {
            OnLineTest_Model.N25_Role role = dal.GetModel(AgeId);
            // An id with no record gives null rather than an empty model.
            if (role == null)
            {
                return null;
            }
            OnLineTest_Model.TORLETOR_Role model = new OnLineTest_Model.TORLETOR_Role();
            model.RoleId = role.RoleId;
            model.RoleName = role.RoleName;
            model.RoleDetail = role.RoleDetail;
            model.Rol_sort = role.Rol_sort;
            return model;
        }
    }
}
