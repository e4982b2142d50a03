/*
 * Pass-through business class for N25_Mental_Serch records whose bulk delete takes four parallel
 * id lists instead of one. Every other method forwards a single argument set to
 * DB_DAL.N25_Mental_Serch, and GetModelByCache adds a per-id LTP.Common.DataCache lookup before
 * the database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Mental_Serch
    /// </summary>
    public class N25_Mental_Serch
    {
        private readonly DB_DAL.N25_Mental_Serch dal = new DB_DAL.N25_Mental_Serch();
        public N25_Mental_Serch()
        { }
        public int Add(DB_Model.N25_Mental_Serch model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Mental_Serch model)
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

        /// <summary>
        /// All four lists go to the data layer in this order, dellid, ter, stuid, tabid. Nothing
        /// here checks that they are non-null or of equal length.
        /// </summary>
        public int Deletemore(List<int> dellid,List<int> ter,List<int> stuid,List<int> tabid)
        {
            return dal.Deletemore(dellid,ter,stuid,tabid);
        }

        public DB_Model.N25_Mental_Serch GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Mental_Serch GetModelByCache(int Product_ID)
        {

            // Id 20 gives the key "N25_Mental_Serch-20".
            string CacheKey = "N25_Mental_Serch-" + Product_ID;
            object objModel = LTP.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    // If this read throws, the empty catch below returns null rather than the
                    // error.
                    objModel = dal.GetModel(Product_ID);
                    if (objModel != null)
                    {
                        int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
                        LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (DB_Model.N25_Mental_Serch)objModel;
        }



    }
}
