/*
 * Wraps DB_DAL.N25_Mental_Choose so callers use one object for adding, updating, flag-setting,
 * single and bulk deletes, lookups and counts, with every call passed straight through.
 * GetModelByCache adds a time-limited copy of each found model in LTP.Common.DataCache, keyed by
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Mental_Choose
    /// </summary>
    public class N25_Mental_Choose
    {
        private readonly DB_DAL.N25_Mental_Choose dal = new DB_DAL.N25_Mental_Choose();
        public N25_Mental_Choose()
        { }
        public int Add(DB_Model.N25_Mental_Choose model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Mental_Choose model)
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

        public DB_Model.N25_Mental_Choose GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        /// <summary>
        /// The caller supplies the complete sql text, and this method passes it to the data layer
        /// unaltered.
        /// </summary>
        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Mental_Choose GetModelByCache(int Product_ID)
        {

            // Id 5 gives the key "N25_Mental_Choose-5". The key is shared by every instance of
            // this class, because DataCache is reached through static calls.
            string CacheKey = "N25_Mental_Choose-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    objModel = dal.GetModel(Product_ID);
                    if (objModel != null)
                    {
                        // The entry's expiry is the current time plus the configured ModelCache
                        // minutes, so a setting of 10 keeps it for ten minutes. TimeSpan.Zero is
                        // passed as the last argument.
                        int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
                        LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (DB_Model.N25_Mental_Choose)objModel;
        }

    }
}
