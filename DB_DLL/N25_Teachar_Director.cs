/*
 * Business-layer front for N25_Teachar_Director records that hands each call to
 * DB_DAL.N25_Teachar_Director and returns its result. Its flag setter is named
 * Update_field_dircheck. GetModelByCache looks in LTP.Common.DataCache first and stores non-null
 * models it loads.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Teachar_Director
    /// </summary>
    public class N25_Teachar_Director
    {
        private readonly DB_DAL.N25_Teachar_Director dal = new DB_DAL.N25_Teachar_Director();
        public N25_Teachar_Director()
        { }
        public int Add(DB_Model.N25_Teachar_Director model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Teachar_Director model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// The lower-case dircheck here maps to the data layer's Update_field_Dircheck. The id list
        /// and single flag string are passed on as given.
        /// </summary>
        public int Update_field_dircheck(List<int> checklid, string ischeck)
        {
            return dal.Update_field_Dircheck(checklid, ischeck);
        }
        public int Delete(int Product_ID)
        {

            return dal.Delete(Product_ID);
        }

        public int Deletemore(List<int> dellid)
        {
            return dal.Deletemore(dellid);
        }

        public DB_Model.N25_Teachar_Director GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Teachar_Director GetModelByCache(int Product_ID)
        {

            // Id 2 gives the key "N25_Teachar_Director-2".
            string CacheKey = "N25_Teachar_Director-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    objModel = dal.GetModel(Product_ID);
                    if (objModel != null)
                    {
                        // The cache lifetime in minutes is read from configuration on every miss,
                        // so a changed ModelCache setting applies to the next entry stored.
                        int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
                        LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (DB_Model.N25_Teachar_Director)objModel;
        }



    }
}
