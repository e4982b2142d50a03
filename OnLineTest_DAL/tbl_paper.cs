/*
 * Reads and writes rows of the tbl_paper table, keyed by Pap_id, which carry a paper's number,
 * type, name, easy, medium and difficult counts, state, creation time and further text and int
 * fields. Add and Update each send one parameterized statement through db.ExecuteSql and return 1
 * or 0. Delete sends four statements in one list, removing the tbl_paper row and rows in
 * tbl_paper_make, tbl_paper_ChooseTopic and tbl_paper_GSChooseTopic that point at the same id.
 * Deletemore does the same for many ids with one built SQL string. GetModel reads one row back
 * into an OnLineTest_Model.tbl_paper, or null.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using DataBase;
using OnLineTest_Model;

namespace OnLineTest_DAL
{

    /// <summary>
    /// 数据访问类:tbl_paper
    /// </summary>
    public class tbl_paper
    {
        /// <summary>
        /// This instance gets its own DataBase.SqlServer, built from the connection key.
        /// </summary>
        private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        public tbl_paper()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_paper model)
        {
            List<SqlServerPara2> MyList = new List<SqlServerPara2>();
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
            
            // Twelve columns are inserted and Pap_id is left out, so the key comes from the
            // database. The result is only 1 or 0.
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("insert into tbl_paper(");
            strSql.Append("Paper_no,Pap_type,Paper_name,Pap_Topic_easy,Pap_Topic_medium,Pap_Topic_difficult,Pap_state,Pap_CreatTime,Pap_chuti,Pap_Detail,Paper_allscores,Paper_leibie)");
            strSql.Append("values(");
            strSql.Append("@Paper_no,@Pap_type,@Paper_name,@Pap_Topic_easy,@Pap_Topic_medium,@Pap_Topic_difficult,@Pap_state,@Pap_CreatTime,@Pap_chuti,@Pap_Detail,@Paper_allscores,@Paper_leibie);");
           
                pars.Add(new DataBase.SqlParameter2("@Paper_no",model.Paper_no,SqlDbType.NVarChar,"0"));

                pars.Add(new DataBase.SqlParameter2("@Pap_type",model.Pap_type,SqlDbType.NVarChar,"0"));

                pars.Add(new DataBase.SqlParameter2("@Paper_name",model.Paper_name,SqlDbType.NVarChar,"0"));

                pars.Add(new DataBase.SqlParameter2("@Pap_Topic_easy",model.Pap_Topic_easy.ToString(),SqlDbType.Int,"0"));

                pars.Add(new DataBase.SqlParameter2("@Pap_Topic_medium",model.Pap_Topic_medium.ToString(),SqlDbType.Int,"0"));

                pars.Add(new DataBase.SqlParameter2("@Pap_Topic_difficult",model.Pap_Topic_difficult.ToString(),SqlDbType.Int,"0"));

                pars.Add(new DataBase.SqlParameter2("@Pap_state",model.Pap_state,SqlDbType.NVarChar,"0"));

                // The DateTime is passed as its ToString text, tagged SqlDbType.DateTime.
                pars.Add(new DataBase.SqlParameter2("@Pap_CreatTime",model.Pap_CreatTime.ToString(),SqlDbType.DateTime,"0"));

                pars.Add(new DataBase.SqlParameter2("@Pap_chuti",model.Pap_chuti,SqlDbType.NVarChar,"0"));

                pars.Add(new DataBase.SqlParameter2("@Pap_Detail",model.Pap_Detail,SqlDbType.NVarChar,"0"));

                // The two int columns Paper_allscores and Paper_leibie go through ToString like
                // the three topic counts.
                pars.Add(new DataBase.SqlParameter2("@Paper_allscores",model.Paper_allscores.ToString(),SqlDbType.Int,"0"));

                pars.Add(new DataBase.SqlParameter2("@Paper_leibie",model.Paper_leibie.ToString(),SqlDbType.Int,"0"));

            MyList.Add(new SqlServerPara2(strSql.ToString(),pars));
            bool rows = db.ExecuteSql(MyList);
            if (rows)
            {
                return 1;
            }
            else
            {
                return 0;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(OnLineTest_Model.tbl_paper model)
		{
            List<SqlServerPara2> MyList = new List<SqlServerPara2>();
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			// The SET list names eleven columns. Paper_allscores, which Add writes, is not among
			// them, so Update keeps the stored total score as it is.
			strSql.Append("update tbl_paper  set ");
			strSql.Append("Paper_no=@Paper_no,");
			strSql.Append("Pap_type=@Pap_type,");
			strSql.Append("Paper_name=@Paper_name,");
			strSql.Append("Pap_Topic_easy=@Pap_Topic_easy,");
			strSql.Append("Pap_Topic_medium=@Pap_Topic_medium,");
			strSql.Append("Pap_Topic_difficult=@Pap_Topic_difficult,");
			strSql.Append("Pap_state=@Pap_state,");
			strSql.Append("Pap_CreatTime=@Pap_CreatTime,");
			strSql.Append("Pap_chuti=@Pap_chuti,");
			strSql.Append("Pap_Detail=@Pap_Detail,");
			strSql.Append("Paper_leibie=@Paper_leibie");
			// Pap_id only selects the row. It is bound first but matched by name like every other
			// parameter.
			strSql.Append(" where Pap_id=@Pap_id");
                        pars.Add(new DataBase.SqlParameter2("@Pap_id",model.Pap_id.ToString(),SqlDbType.Int,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Paper_no",model.Paper_no,SqlDbType.NVarChar,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Pap_type",model.Pap_type,SqlDbType.NVarChar,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Paper_name",model.Paper_name,SqlDbType.NVarChar,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Pap_Topic_easy",model.Pap_Topic_easy.ToString(),SqlDbType.Int,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Pap_Topic_medium",model.Pap_Topic_medium.ToString(),SqlDbType.Int,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Pap_Topic_difficult",model.Pap_Topic_difficult.ToString(),SqlDbType.Int,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Pap_state",model.Pap_state,SqlDbType.NVarChar,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Pap_CreatTime",model.Pap_CreatTime.ToString(),SqlDbType.DateTime,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Pap_chuti",model.Pap_chuti,SqlDbType.NVarChar,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Pap_Detail",model.Pap_Detail,SqlDbType.NVarChar,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Paper_leibie",model.Paper_leibie.ToString(),SqlDbType.Int,"0"));

            		MyList.Add(new SqlServerPara2(strSql.ToString(),pars));
			bool rows = db.ExecuteSql(MyList);
			if (rows)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int  Delete(int AgeId)
		{
            StringBuilder strSql=new StringBuilder();
            strSql.Append(" delete from tbl_paper  ");
            strSql.Append("  where Pap_id=@Pap_id  ");
              List<SqlServerPara2> MyList = new List<SqlServerPara2>();
              List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
            		// This one parameter list serves all four statements below, so @Pap_id binds
            		// to AgeId in each.
            		pars.Add(new DataBase.SqlParameter2("@Pap_id",AgeId.ToString(),SqlDbType.Int,"0"));

            
            // The list holds the tbl_paper delete first, followed by deletes from tbl_paper_make
            // by TidPaperid, tbl_paper_ChooseTopic by Gpid and tbl_paper_GSChooseTopic by GSpid.
            // All four go to db.ExecuteSql in one call, which yields a single bool for the whole
            // list.
            MyList.Add(new SqlServerPara2(strSql.ToString(),pars));
            MyList.Add(new SqlServerPara2("delete from tbl_paper_make where  TidPaperid=@Pap_id ", pars));
            MyList.Add(new SqlServerPara2("delete from tbl_paper_ChooseTopic where Gpid=@Pap_id ", pars));
            MyList.Add(new SqlServerPara2("delete from tbl_paper_GSChooseTopic where GSpid=@Pap_id ", pars));

            bool rows = db.ExecuteSql(MyList);
            if (rows)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public int Deletemore(List<int> dellid)//根据条件动态删除多条信息
        {
            string pid = "";
            // strSql collects every child delete before the final tbl_paper delete, so in this
            // method the related rows come first in the text.
            StringBuilder strSql = new StringBuilder();
            for (int i = 0; i < dellid.Count; i++)
            {
                pid = pid + dellid[i].ToString() + ",";
                // The id is written into the text between single quotes. For dellid [5, 9], three
                // deletes are written for 5, then three for 9.
                strSql.Append("delete from tbl_paper_make where TidPaperid='" + dellid[i].ToString() + "'; ");
                strSql.Append("delete from  tbl_paper_ChooseTopic where Gpid='" + dellid[i].ToString() + "';");
                strSql.Append("delete from  tbl_paper_GSChooseTopic where GSpid='" + dellid[i].ToString() + "';");

            }
                  
                // After the loop, pid is "5,9," for that example, and the last statement becomes
                // "delete from tbl_paper where Pap_id in (5,9)".
                strSql.Append("delete from tbl_paper ");
                // An empty dellid leaves pid as "", and Substring(0, -1) throws
                // ArgumentOutOfRangeException before anything runs.
                strSql.Append(" where Pap_id in (" + pid.Substring(0, pid.Length - 1) + ")");//去掉最后一个符号“,”

                // All the statements go to db.ExecuteSql as one string, separated by semicolons.
                bool rows = db.ExecuteSql(strSql.ToString());
                if (!rows)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OnLineTest_Model.tbl_paper GetModel(int AgeId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_paper ");
			strSql.Append("  where Pap_id=@Pap_id ");
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
			pars.Add(new DataBase.SqlParameter2("@Pap_id",AgeId.ToString(),SqlDbType.Int,"0"));


			OnLineTest_Model.tbl_paper model = new OnLineTest_Model.tbl_paper();
            DataTable dt = db.DataTable(new DataBase.SqlServerPara2(strSql.ToString(), pars));
			// No row for AgeId gives an empty table and a null return.
			if (dt.Rows.Count > 0)
			{
				
                // Only Pap_id is checked for an empty value. The numeric columns and Pap_CreatTime
                // must not be NULL, since "" makes int.Parse or DateTime.Parse throw
                // FormatException.
                if (dt.Rows[0]["Pap_id"].ToString() != "")
				{
					model.Pap_id=int.Parse(dt.Rows[0]["Pap_id"].ToString());
				}
				model.Paper_no=dt.Rows[0]["Paper_no"].ToString();
				model.Pap_type=dt.Rows[0]["Pap_type"].ToString();
				model.Paper_name=dt.Rows[0]["Paper_name"].ToString();
                model.Paper_allscores = int.Parse(dt.Rows[0]["Paper_allscores"].ToString());
				model.Pap_Topic_easy=int.Parse(dt.Rows[0]["Pap_Topic_easy"].ToString());
				model.Pap_Topic_medium=int.Parse(dt.Rows[0]["Pap_Topic_medium"].ToString());
				model.Pap_Topic_difficult=int.Parse(dt.Rows[0]["Pap_Topic_difficult"].ToString());
				model.Pap_state=dt.Rows[0]["Pap_state"].ToString();
				// DateTime.Parse reads the text that the DataRow value gives through ToString,
				// using the current culture.
				model.Pap_CreatTime=DateTime.Parse(dt.Rows[0]["Pap_CreatTime"].ToString());
				model.Pap_chuti=dt.Rows[0]["Pap_chuti"].ToString();
				model.Pap_Detail=dt.Rows[0]["Pap_Detail"].ToString();
				model.Paper_leibie=int.Parse(dt.Rows[0]["Paper_leibie"].ToString());
				return model;
			}
			else
			{
				return null;
			}
		}

        #endregion  BasicMethod
    }
}
