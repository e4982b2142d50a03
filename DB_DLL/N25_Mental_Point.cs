/*
 * Business-layer front for N25_Mental_Point records that sends every operation to one
 * DB_DAL.N25_Mental_Point object and returns its int or model result. GetModelByCache puts
 * LTP.Common.DataCache in front of GetModel, so repeated reads of one id within the configured
 * window skip the data layer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Mental_Point
    /// </summary>
    public class N25_Mental_Point
    {
        private readonly DB_DAL.N25_Mental_Point dal = new DB_DAL.N25_Mental_Point();
        public N25_Mental_Point()
        { }
        public int Add(DB_Model.N25_Mental_Point model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Mental_Point model)
        {
            return dal.Update(model);
        }
        public int Update_field_Agecheck(List<int> checklid, string ischeck)
        {
            return dal.Update_field_Agecheck(checklid, ischeck);
        }
        /// <summary>
        /// The id, named Product_ID here, goes to the data layer as is, and the returned int is
        /// whatever that layer reports.
        /// </summary>
        public int Delete(int Product_ID)
        {

            return dal.Delete(Product_ID);
        }

        public int Deletemore(List<int> dellid)
        {
            return dal.Deletemore(dellid);
        }

        public DB_Model.N25_Mental_Point GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Mental_Point GetModelByCache(int Product_ID)
        {

            // Id 12 gives the key "N25_Mental_Point-12".
            string CacheKey = "N25_Mental_Point-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    objModel = dal.GetModel(Product_ID);
                    // Only a non-null model is cached. An id with no record therefore triggers a
                    // database read every time.
                    if (objModel != null)
                    {
                        int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
                        LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (DB_Model.N25_Mental_Point)objModel;
        }



    }
}
