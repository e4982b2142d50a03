/*
 * Business-layer class for N25_Mental_Table with two update paths, Update and Update_1, and two
 * list-based flag setters that take one string per id. All of these forward to
 * DB_DAL.N25_Mental_Table. GetModelByCache keeps found models in LTP.Common.DataCache for the
 * configured number of minutes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Mental_Table
    /// </summary>
    public class N25_Mental_Table
    {
        private readonly DB_DAL.N25_Mental_Table dal = new DB_DAL.N25_Mental_Table();
        public N25_Mental_Table()
        { }
        public int Add(DB_Model.N25_Mental_Table model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Mental_Table model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// A second, separate update entry that calls the data layer's Update_1 with the same
        /// model, independent of Update above.
        /// </summary>
        public int Update_1(DB_Model.N25_Mental_Table model)
        {
            return dal.Update_1(model);
        }
        /// <summary>
        /// Unlike the other classes here, ischeck is a list of strings. Both lists are passed on
        /// together, and no length match is checked here.
        /// </summary>
        public int Update_field_Agecheck(List<int> checklid, List<string> ischeck)
        {
            return dal.Update_field_Agecheck(checklid, ischeck);
        }

        /// <summary>
        /// Takes the same id list and string list shape as Update_field_Agecheck but calls the data
        /// layer's Update_field_Tabstatic.
        /// </summary>
        public int Update_field_Tabstatic(List<int> checklid, List<string> ischeck)
        {
            return dal.Update_field_Tabstatic(checklid, ischeck);
        }
        public int Delete(int Product_ID)
        {

            return dal.Delete(Product_ID);
        }

        public int Deletemore(List<int> dellid)
        {
            return dal.Deletemore(dellid);
        }

        public DB_Model.N25_Mental_Table GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Mental_Table GetModelByCache(int Product_ID)
        {

            // Id 4 gives the key "N25_Mental_Table-4".
            string CacheKey = "N25_Mental_Table-" + Product_ID;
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
            return (DB_Model.N25_Mental_Table)objModel;
        }



    }
}
