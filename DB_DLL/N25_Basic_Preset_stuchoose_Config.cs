/*
 * Forwards N25_Basic_Preset_stuchoose_Config operations to a matching DB_DAL object and returns
 * that object's results as they are. GetModelByCache first looks in LTP.Common.DataCache under a
 * per-id key and only falls back to dal.GetModel on a miss.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LTP.Common;

namespace DB_DLL
{
	/// <summary>
	/// N25_Basic_Preset_stuchoose_Config
	/// </summary>
	public class N25_Basic_Preset_stuchoose_Config
	{
		private readonly DB_DAL.N25_Basic_Preset_stuchoose_Config dal=new DB_DAL.N25_Basic_Preset_stuchoose_Config();
		public N25_Basic_Preset_stuchoose_Config()
		{}
		public int Add(DB_Model.N25_Basic_Preset_stuchoose_Config model)
		{
			return dal.Add(model);
		}
		public int Update(DB_Model.N25_Basic_Preset_stuchoose_Config model)
		{
			return dal.Update(model);
		}
        public int Update_field_Agecheck(List<int> checklid, string ischeck)
        {
            return dal.Update_field_Agecheck(checklid, ischeck);
        }
		public int  Delete(int Product_ID)
		{
			
			return dal.Delete(Product_ID);
		}

        public int Deletemore(List<int> dellid)
        {
            return dal.Deletemore(dellid);
        }

		public DB_Model.N25_Basic_Preset_stuchoose_Config GetModel(int ageid)
		{
			return dal.GetModel(ageid);
		}

        public int GetCount(string sql)
        {
            return dal.GetCount(sql);
        }

		public DB_Model.N25_Basic_Preset_stuchoose_Config GetModelByCache(int Product_ID)
		{
			
			// Id 7 gives the key "N25_Basic_Preset_stuchoose_Config-7". A model found under this
			// key is returned without touching the database.
			string CacheKey = "N25_Basic_Preset_stuchoose_Config-" + Product_ID;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				// If dal.GetModel throws, objModel stays null and the method returns null. If
				// reading ModelCache or calling SetCache throws, the model already loaded is still
				// returned but is not cached.
				try
				{
                    objModel = dal.GetModel(Product_ID);
					if (objModel != null)
					{
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (DB_Model.N25_Basic_Preset_stuchoose_Config)objModel;
		}

		
		
	}
}
