/*
 * Forwards N25_Teachar_Copy operations to DB_DAL.N25_Teachar_Copy and adds two read variants
 * beside GetModel. GetModel_detail calls the data layer's detail read. GetModelByCache keeps plain
 * GetModel results in LTP.Common.DataCache for the configured minutes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Teachar_Copy
    /// </summary>
    public class N25_Teachar_Copy
    {
        private readonly DB_DAL.N25_Teachar_Copy dal = new DB_DAL.N25_Teachar_Copy();
        public N25_Teachar_Copy()
        { }
        public int Add(DB_Model.N25_Teachar_Copy model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Teachar_Copy model)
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

        public DB_Model.N25_Teachar_Copy GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        
        /// <summary> 详细查看
        /// </summary>
        public DB_Model.N25_Teachar_Copy GetModel_detail(int ageid)
        {
            // Always a direct data-layer call; no cache is read or written.
            return dal.GetModel_detail(ageid);
        }


        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }
        public DB_Model.N25_Teachar_Copy GetModelByCache(int Product_ID)
        {

            // Id 11 gives the key "N25_Teachar_Copy-11".
            string CacheKey = "N25_Teachar_Copy-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    // A miss, or an earlier null result, leads here. An exception in this try
                    // block is discarded and whatever objModel holds by then is returned.
                    objModel = dal.GetModel(Product_ID);
                    if (objModel != null)
                    {
                        int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
                        LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (DB_Model.N25_Teachar_Copy)objModel;
        }



    }
}
