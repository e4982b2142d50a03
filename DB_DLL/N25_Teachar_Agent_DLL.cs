/*
 * Business-layer class for N25_Teachar_Agent records that passes CRUD, flag, count and lookup
 * calls to DB_DAL.N25_Teachar_Agent. GetModelByCache stores found models in LTP.Common.DataCache.
 * DataTableToList also turns rows of a DataTable, read by fixed column names, into model objects.
 * It needs every named column present and, apart from AgeId, filled with text that parses as an
 * int or a date.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using LTP.Common;

namespace DB_DLL
{
    /// <summary>
    /// N25_Teachar_Agent_DLL
    /// </summary>
    public class N25_Teachar_Agent_DLL
    {
        private readonly DB_DAL.N25_Teachar_Agent dal = new DB_DAL.N25_Teachar_Agent();
        public N25_Teachar_Agent_DLL()
        { }
        public int Add(DB_Model.N25_Teachar_Agent model)
        {
            return dal.Add(model);
        }
        public int Update(DB_Model.N25_Teachar_Agent model)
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

        public DB_Model.N25_Teachar_Agent GetModel(int ageid)
        {
            return dal.GetModel(ageid);
        }

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

        public DB_Model.N25_Teachar_Agent GetModelByCache(int Product_ID)
        {

            // The prefix is the class name "N25_Teachar_Agent_DLL", not the model name, so id 6
            // gives "N25_Teachar_Agent_DLL-6".
            string CacheKey = "N25_Teachar_Agent_DLL-" + Product_ID;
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
            return (DB_Model.N25_Teachar_Agent)objModel;
        }



        /// <summary>
        /// 将DataTable转换为实体对象
        /// </summary>
        /// <param name="dt"></param>
        public List<DB_Model.N25_Teachar_Agent> DataTableToList(DataTable dt)
        {
            // A table with no rows skips the loop and returns an empty list. A null dt throws when
            // Rows is read.
            List<DB_Model.N25_Teachar_Agent> modelList = new List<DB_Model.N25_Teachar_Agent>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                DB_Model.N25_Teachar_Agent model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new DB_Model.N25_Teachar_Agent();
                    // AgeId alone is guarded: an empty cell, which is what DBNull converts to,
                    // leaves the model's default value.
                    if (dt.Rows[n]["AgeId"].ToString() != "")
                    {
                        model.AgeId = int.Parse(dt.Rows[n]["AgeId"].ToString());
                    }
                    // These columns are parsed without a guard, so an empty or non-numeric cell
                    // makes int.Parse throw a FormatException and stops the whole conversion.
                    model.AgeTerId = int.Parse(dt.Rows[n]["AgeTerId"].ToString());
                    model.AgeMonth = int.Parse(dt.Rows[n]["AgeMonth"].ToString());
                    model.AgeTeaId = int.Parse(dt.Rows[n]["AgeTeaId"].ToString());
                    model.AgeDay = int.Parse(dt.Rows[n]["AgeDay"].ToString());
                    model.AgeWorkDetails = dt.Rows[n]["AgeWorkDetails"].ToString();
                    // DateTime.Parse reads the cell's text with the current culture, so a value
                    // that is not a valid date for that culture throws.
                    model.AgeDate = DateTime.Parse(dt.Rows[n]["AgeDate"].ToString());
                    model.AgeDepartment = int.Parse(dt.Rows[n]["AgeDepartment"].ToString());
                    model.AgeDepartmentmanager = int.Parse(dt.Rows[n]["AgeDepartmentmanager"].ToString());
                    model.AgeheadDepartment = int.Parse(dt.Rows[n]["AgeheadDepartment"].ToString());
                    model.Ageheadmaster = int.Parse(dt.Rows[n]["Ageheadmaster"].ToString());
                    model.Agecheck = int.Parse(dt.Rows[n]["Agecheck"].ToString());
                   

                    // Each row becomes a new model, so the list keeps the table's row order and
                    // has one entry per row.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

    }
}
