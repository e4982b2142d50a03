using System;
namespace OnLineTest_Model
{
    /// <summary>
    /// TORLETOR_Role:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class TORLETOR_Role
    {
        /// <summary>
        /// Same members as N25_Role, but a distinct type; no conversion between the two exists
        /// here.
        /// </summary>
        public TORLETOR_Role()
        { }
        #region Model
        private int _RoleId;
        private string _RoleName;
        private string _RoleDetail;
        /// <summary>
        /// Rol_sort is text, so ordering by it compares strings: "10" before "2".
        /// </summary>
        private string _Rol_sort;
        public int RoleId
        {
            set { _RoleId = value; }
            get { return _RoleId; }
        }
        public string RoleName
        {
            set { _RoleName = value; }
            get { return _RoleName; }
        }
        public string RoleDetail
        {
            set { _RoleDetail = value; }
            get { return _RoleDetail; }
        }
        public string Rol_sort
        {
            set { _Rol_sort = value; }
            get { return _Rol_sort; }
        }
        #endregion Model

    }
}
