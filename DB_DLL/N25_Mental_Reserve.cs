/*
 * Forwards N25_Mental_Reserve operations to DB_DAL.N25_Mental_Reserve and offers two read paths:
 * GetModel for the plain record and GetModel_detail for the data layer's detail read.
 * GetModelByCache wraps only the plain GetModel in LTP.Common.DataCache, so detail reads are never
 * cached.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Mental_Reserve
    /// </summary>
    public class N25_Mental_Reserve
    {
        private readonly DB_DAL.N25_Mental_Reserve dal = new DB_DAL.N25_Mental_Reserve();
        public N25_Mental_Reserve()
        { }
        public int Add(DB_Model.N25_Mental_Reserve model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Mental_Reserve model)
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

        public DB_Model.N25_Mental_Reserve GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        /// <summary>
        /// Calls the data layer's GetModel_deatil, a separate method from GetModel. Its result is
        /// neither cached nor shared with GetModelByCache.
        /// </summary>
        public DB_Model.N25_Mental_Reserve GetModel_detail(int ageid)
        {
            return dal.GetModel_deatil(ageid);
        }
        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Mental_Reserve GetModelByCache(int Product_ID)
        {

            // Id 9 gives the key "N25_Mental_Reserve-9".
            string CacheKey = "N25_Mental_Reserve-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    // The cache is filled from dal.GetModel, not the detail read, so a cached
                    // entry holds the same shape of model that GetModel returns.
                    objModel = dal.GetModel(Product_ID);
                    if (objModel != null)
                    {
                        int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
                        LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (DB_Model.N25_Mental_Reserve)objModel;
        }



    }
}
