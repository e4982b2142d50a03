/*
 * Wraps DB_DAL.N25_Teachar_Mentality so its add, update, flag, delete, lookup and count calls can
 * be made through one business object, and returns each result as given. The flag setter is
 * Update_field_Mencheck. GetModelByCache adds an id-keyed LTP.Common.DataCache layer in front of
 * GetModel.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Teachar_Mentality
    /// </summary>
    public class N25_Teachar_Mentality
    {
        private readonly DB_DAL.N25_Teachar_Mentality dal = new DB_DAL.N25_Teachar_Mentality();
        public N25_Teachar_Mentality()
        { }
        public int Add(DB_Model.N25_Teachar_Mentality model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Teachar_Mentality model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// Passes the id list and one ischeck string to the data layer's Update_field_Mencheck and
        /// returns its int.
        /// </summary>
        public int Update_field_Mencheck(List<int> checklid, string ischeck)
        {
            return dal.Update_field_Mencheck(checklid, ischeck);
        }
        public int Delete(int Product_ID)
        {

            return dal.Delete(Product_ID);
        }

        public int Deletemore(List<int> dellid)
        {
            return dal.Deletemore(dellid);
        }

        public DB_Model.N25_Teachar_Mentality GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Teachar_Mentality GetModelByCache(int Product_ID)
        {

            // Id 14 gives the key "N25_Teachar_Mentality-14". The entry expires after the
            // configured ModelCache minutes, and null models are never stored.
            string CacheKey = "N25_Teachar_Mentality-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    objModel = dal.GetModel(Product_ID);
                    if (objModel != null)
                    {
                        int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
                        LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (DB_Model.N25_Teachar_Mentality)objModel;
        }



    }
}
