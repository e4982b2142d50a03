/*
 * Reads and writes rows of tbl_MoBan, keyed by the int tbl_Mbid and holding tbl_Mbname, an int
 * tbl_val and tbl_state. Every method builds its SQL in a StringBuilder. Add, Update, Delete and
 * GetModel bind values through named SqlParameter2 entries wrapped with the text in a
 * SqlServerPara2, while Deletemore splices ids into the text. Writes go through db.ExecuteSql and
 * turn its bool into 1 or 0, and GetModel reads one row through db.DataTable into a model. The db
 * field is the only state, so the methods can be called in any order.
 */
using System.Data;
using DataBase;
using System.Collections.Generic;
using System.Text;
using OnLineTest_Model;

namespace OnLineTest_DAL
{
	//数据访问类:tbl_MoBan
	public class tbl_MoBan{
        /// <summary>
        /// Each instance builds its own SqlServer from this connection name, and every method below
        /// runs through it.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

	    #region  BasicMethod

    /// <summary>
    /// 增加一条数据
    /// </summary>
    public int Add(OnLineTest_Model.tbl_MoBan model)
    {

        List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
        List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();

        StringBuilder strSql=new StringBuilder();
        strSql.Append("insert into tbl_MoBan(");
        strSql.Append("tbl_Mbname,tbl_val,tbl_state");
        strSql.Append(")");
        strSql.Append(" values (");
        strSql.Append("@tbl_Mbname,@tbl_val,@tbl_state");
        strSql.Append(") ");
        strSql.Append(";");

        // Ints are sent as ToString text tagged SqlDbType.Int. tbl_Mbid is not in the column list,
        // so Add never sets the key.
        SqlServerPara.Add(new SqlParameter2("@tbl_Mbname", model.tbl_Mbname, SqlDbType.NVarChar, "0"));
        SqlServerPara.Add(new SqlParameter2("@tbl_val", model.tbl_val.ToString(), SqlDbType.Int, "0"));
        SqlServerPara.Add(new SqlParameter2("@tbl_state", model.tbl_state, SqlDbType.NVarChar, "0"));

        Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));
        // Only this bool comes back, mapped to 1 or 0, so the new row's key is not returned.
        bool aaa1 = db.ExecuteSql(Strsql);

        if (aaa1)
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
    public int Update(OnLineTest_Model.tbl_MoBan model)
    {

        List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
        List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();


        StringBuilder strSql=new StringBuilder();
        strSql.Append("update tbl_MoBan  set ");
        strSql.Append("tbl_Mbname=@tbl_Mbname,tbl_val=@tbl_val,tbl_state=@tbl_state");
        // The model must carry the tbl_Mbid of an existing row, since that alone picks the row to
        // overwrite.
        strSql.Append(" where tbl_Mbid=@tbl_Mbid");
        

        SqlServerPara.Add(new SqlParameter2("@tbl_Mbid", model.tbl_Mbid.ToString(), SqlDbType.Int, "0"));
        SqlServerPara.Add(new SqlParameter2("@tbl_Mbname", model.tbl_Mbname, SqlDbType.NVarChar, "0"));
        SqlServerPara.Add(new SqlParameter2("@tbl_val", model.tbl_val.ToString(), SqlDbType.Int, "0"));
        SqlServerPara.Add(new SqlParameter2("@tbl_state", model.tbl_state, SqlDbType.NVarChar, "0"));

        Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));
        bool aaa1 = db.ExecuteSql(Strsql);

        if (aaa1)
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
    public int Delete(int AgeId)
    {

        StringBuilder strSql=new StringBuilder();
        strSql.Append(" delete from tbl_MoBan  ");
        strSql.Append("  where tbl_Mbid=@tbl_Mbid  ");
        List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
        List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
        // AgeId is the tbl_Mbid of the row to remove.
        SqlServerPara.Add(new SqlParameter2("@tbl_Mbid", AgeId.ToString(), SqlDbType.Int, "0"));

        Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));

        bool aaa1 = db.ExecuteSql(Strsql);

        if (aaa1)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    public int Deletemore(List<int> dellid)
    {
        string dellidStr = "";
        for (int i = 0; i < dellid.Count; i++)
        {
            // Each id gets a trailing comma, so [3, 7, 12] gives 3,7,12, and the last comma is cut
            // below.
            dellidStr = dellidStr + dellid[i].ToString() + ",";

        }


        StringBuilder strSql = new StringBuilder();
        strSql.Append("delete from tbl_MoBan ");
        // With an empty list dellidStr has length 0, so Substring(0, -1) throws
        // ArgumentOutOfRangeException and nothing is deleted; at least one id is required.
        strSql.Append(" where tbl_Mbid in (" + dellidStr.Substring(0, dellidStr.Length - 1) + ")");

        // This ExecuteSql overload takes the finished SQL text with no parameter list.
        bool c = db.ExecuteSql(strSql.ToString());
        if (!c)
        {
            return 1;
        }

        else
        {
            return 0;
        }
    }


    /// <summary>
    /// 得到一个对象
    /// </summary>
    public OnLineTest_Model.tbl_MoBan GetModel(int AgeId)
    {

        StringBuilder strSql = new StringBuilder();
        strSql.Append("select  top 1 * from tbl_MoBan ");
        strSql.Append("  where tbl_Mbid=@tbl_Mbid ");
        List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
        SqlServerPara.Add(new SqlParameter2("@tbl_Mbid", AgeId.ToString(), SqlDbType.Int, "0"));

        OnLineTest_Model.tbl_MoBan Knowledge_Model = new OnLineTest_Model.tbl_MoBan();
        DataTable KnowledgeTable = db.DataTable(new SqlServerPara2(strSql.ToString(), SqlServerPara));
        // When no row matches, the method returns null rather than an empty model.
        if (KnowledgeTable.Rows.Count > 0)
        {
            // DBNull.ToString gives an empty string, so the key is parsed only when present and
            // otherwise stays at its default.
            if (KnowledgeTable.Rows[0]["tbl_Mbid"].ToString() != "")
            {
                Knowledge_Model.tbl_Mbid = int.Parse(KnowledgeTable.Rows[0]["tbl_Mbid"].ToString());
            }
            Knowledge_Model.tbl_Mbname= KnowledgeTable.Rows[0]["tbl_Mbname"].ToString();
            // tbl_val has no such check, so a NULL here makes int.Parse throw FormatException.
            Knowledge_Model.tbl_val= int.Parse(KnowledgeTable.Rows[0]["tbl_val"].ToString());
            Knowledge_Model.tbl_state= KnowledgeTable.Rows[0]["tbl_state"].ToString();


            return Knowledge_Model;
        }
        else
        {

            return null;
        }
    }

	#endregion  BasicMethod
	}
}
