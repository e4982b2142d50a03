/*
 * Business-layer class for N25_Traditional_Config records that forwards every operation to one
 * DB_DAL.N25_Traditional_Config object and returns its result. GetModelByCache checks
 * LTP.Common.DataCache first, loads through GetModel on a miss, and caches any non-null model for
 * the configured ModelCache minutes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Traditional_Config
    /// </summary>
    public class N25_Traditional_Config
    {
        /// <summary>
        /// Created once per instance and used by every method, including the cache-miss path in
        /// GetModelByCache.
        /// </summary>
        private readonly DB_DAL.N25_Traditional_Config dal = new DB_DAL.N25_Traditional_Config();
        public N25_Traditional_Config()
        { }
        public int Add(DB_Model.N25_Traditional_Config model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Traditional_Config model)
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

        public DB_Model.N25_Traditional_Config GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Traditional_Config GetModelByCache(int Product_ID)
        {

            // Id 30 gives the key "N25_Traditional_Config-30".
            string CacheKey = "N25_Traditional_Config-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                // Any exception inside is discarded. A failed database read returns null, while a
                // failure after the read still returns the loaded model, uncached.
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
            return (DB_Model.N25_Traditional_Config)objModel;
        }



    }
}
