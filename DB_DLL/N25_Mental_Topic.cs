/*
 * Hands each N25_Mental_Topic operation to one DB_DAL.N25_Mental_Topic instance and returns its
 * result without change. GetModelByCache is the one method that adds behaviour: it caches models
 * found by id in LTP.Common.DataCache with an expiry read from the ModelCache setting.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Mental_Topic
    /// </summary>
    public class N25_Mental_Topic
    {
        private readonly DB_DAL.N25_Mental_Topic dal = new DB_DAL.N25_Mental_Topic();
        public N25_Mental_Topic()
        { }
        public int Add(DB_Model.N25_Mental_Topic model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Mental_Topic model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// One ischeck string goes along with the whole id list; both are passed to the data layer
        /// as received.
        /// </summary>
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

        public DB_Model.N25_Mental_Topic GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Mental_Topic GetModelByCache(int Product_ID)
        {

            // Id 15 gives the key "N25_Mental_Topic-15".
            string CacheKey = "N25_Mental_Topic-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    // When the cache misses, this is the single database read. Its result is
                    // cached only when non-null.
                    objModel = dal.GetModel(Product_ID);
                    if (objModel != null)
                    {
                        int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
                        LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (DB_Model.N25_Mental_Topic)objModel;
        }



    }
}
