/*
 * Pass-through business class for N25_Mental_Config: each public method calls the method of the
 * same name on its DB_DAL instance with the same arguments. The exception is GetModelByCache,
 * which serves models from LTP.Common.DataCache when it can and fills that cache after a database
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Mental_Config
    /// </summary>
    public class N25_Mental_Config
    {
        /// <summary>
        /// Each instance creates and keeps its own data-access object when it is built, and every
        /// method below goes through it.
        /// </summary>
        private readonly DB_DAL.N25_Mental_Config dal = new DB_DAL.N25_Mental_Config();
        public N25_Mental_Config()
        { }
        public int Add(DB_Model.N25_Mental_Config model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Mental_Config model)
        {
            return dal.Update(model);
        }
        public int Update_field_Agecheck(List<int> checklid, string ischeck)
        {
            return dal.Update_field_Agecheck(checklid, ischeck);
        }
        public int Delete(int Product_ID)
        {

            return dal.Delete(Product_ID);
        }

        public int Deletemore(List<int> dellid)
        {
            return dal.Deletemore(dellid);
        }

        public DB_Model.N25_Mental_Config GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Mental_Config GetModelByCache(int Product_ID)
        {

            // Id 3 gives the key "N25_Mental_Config-3". A null model is never written under this
            // key.
            string CacheKey = "N25_Mental_Config-" + Product_ID;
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
            // A null objModel casts to null without an exception, so callers must check for null
            // when the id is missing or the load failed.
            return (DB_Model.N25_Mental_Config)objModel;
        }



    }
}
