/*
 * Pass-through business class for N25_Teachar_Listen: each method hands its arguments to
 * DB_DAL.N25_Teachar_Listen and returns the result. GetModel_detail is a second, uncached read
 * path. GetModelByCache serves GetModel results from LTP.Common.DataCache until the configured
 * expiry.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Teachar_Listen
    /// </summary>
    public class N25_Teachar_Listen
    {
        private readonly DB_DAL.N25_Teachar_Listen dal = new DB_DAL.N25_Teachar_Listen();
        public N25_Teachar_Listen()
        { }
        public int Add(DB_Model.N25_Teachar_Listen model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Teachar_Listen model)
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

        public DB_Model.N25_Teachar_Listen GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        /// <summary>
        /// Forwards to the data layer's GetModel_detail and never consults the cache, so each call
        /// reads the database.
        /// </summary>
        public DB_Model.N25_Teachar_Listen GetModel_detail(int ageid)
        {
            return dal.GetModel_detail(ageid);
        }
        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Teachar_Listen GetModelByCache(int Product_ID)
        {

            // Id 8 gives the key "N25_Teachar_Listen-8".
            string CacheKey = "N25_Teachar_Listen-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    // Only this plain GetModel read feeds the cache; a model from GetModel_detail
                    // is never stored under this key.
                    objModel = dal.GetModel(Product_ID);
                    if (objModel != null)
                    {
                        int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
                        LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (DB_Model.N25_Teachar_Listen)objModel;
        }



    }
}
