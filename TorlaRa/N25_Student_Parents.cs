/*
 * Stores and reads guardian accounts in the N25_Student_Parents table; each row is tied to one
 * student through ParStuId, and ParItemNo with a password serves for login. The instance
 * properties carry data into and out of the static Insert, Update, GetN25_Student_Parents and
 * BindPageData methods, while the other static methods query the table directly through the shared
 * db handle. Writes are queued as NewTable entries and sent in one db.ExecuteSql call per method.
 * Every password is passed through Sharing.utils.MD_CHR before it is stored or compared, so
 * LoginCheck and ModifyPwd match the form that Insert and Update write.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Text;
using NewControl;
using Logic;

namespace TorlaRa
{
    /// <summary>
    /// 家长表
    /// </summary>
    public class N25_Student_Parents:Main
    {
        /// <summary>
        /// Shared by every static method; it is created once, when the class is first used.
        /// </summary>
        static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

    
        #region 定义属性集
        int _ParId;

/// <summary>
/// The row key that Update, Delete and GetN25_Student_Parents use in their where clauses.
/// </summary>
public int ParId
{
get{return _ParId;}
set{_ParId=value;}
}
int _ParStuId;
/// <summary>
///学生编号	
/// </summary>        

public int ParStuId
{
get{return _ParStuId;}
set{_ParStuId=value;}
}
string _ParPwd;
/// <summary>
///密码	
/// </summary>        

public string ParPwd
{
get{return _ParPwd;}
set{_ParPwd=value;}
}
string _ParName;
/// <summary>
///姓名	
/// </summary>        

public string ParName
{
get{return _ParName;}
set{_ParName=value;}
}
string _ParSex;
/// <summary>
///性别	
/// </summary>        

public string ParSex
{

    get { return _ParSex; }
    set { _ParSex = value; }
}
string _ParTel;
/// <summary>
///电话	
/// </summary>        

public string ParTel
{

    get { return _ParTel; }
    set { _ParTel = value; }
}
string _ParAddress;
/// <summary>
///家庭住址	
/// </summary>        

public string ParAddress
{
get{return _ParAddress;}
set{_ParAddress=value;}
}
string _ParRemark;
/// <summary>
///备注	
/// </summary>        

public string ParRemark
{
get{return _ParRemark;}
set{_ParRemark=value;}
}
/// <summary>
/// No write method here stores this value; StuName is a column of N25_Student_Basic in the queries,
/// and it feeds only the BindPageData name filter.
/// </summary>
string _StuName;
/// <summary>
///学生姓名	
/// </summary>        

public string StuName
{
get{return _StuName;}
set{_StuName=value;}
}
/// <summary>
/// The login name; LoginCheck matches it together with the transformed password.
/// </summary>
string _ParItemNo;
/// <summary>
///用户名	
/// </summary>        

public string ParItemNo
{
get{return _ParItemNo;}
set{_ParItemNo=value;}
}
#endregion 

        #region 定义插入方法 和 批量插入方法
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool Insert(N25_Student_Parents src)
        {
            // Every column except ParId is written; the ParId key is not supplied here.
            NewTable nt = new NewTable();
            SubFields sf = new SubFields();
            sf.Add("ParStuId", Convert.ToString(src.ParStuId),"int","0");
            sf.Add("ParItemNo", src.ParItemNo,"nvarchar","50");
            // The plain password is transformed by MD_CHR before storage, the same way LoginCheck
            // transforms what is typed.
            sf.Add("ParPwd", Sharing.utils.MD_CHR(src.ParPwd),"nvarchar","50");
            sf.Add("ParName", src.ParName,"nvarchar","50");
            sf.Add("ParSex", src.ParSex,"nvarchar","20");
            sf.Add("ParTel", src.ParTel,"nvarchar","50");
            sf.Add("ParAddress", src.ParAddress,"nvarchar","50");
            sf.Add("ParRemark", src.ParRemark,"ntext","0");
            // The empty last argument means an insert entry has no where clause.
            nt.Add(HandleType.INSERT, "N25_Student_Parents", sf, "");
            return db.ExecuteSql(nt);
        }

        /// <summary>
        /// 监护人批量插入
        /// </summary>
        /// <param name="dl"></param>
        /// <returns></returns>
        public static bool Insert(DataList dl)
        {
            // One queued command is built per DataList row that has both a name and an item
            // number, and all of them run together in a single call; rows missing either are
            // skipped.
            NewTable nt = new NewTable();
            for (int item = 0; item < dl.Items.Count; item++)
            {
                SubFields sf = new SubFields();
                HiddenField HideStuId = (HiddenField)dl.Items[item].FindControl("HideStuId");
                TextBox txtParItemNo = (TextBox)dl.Items[item].FindControl("txtParItemNo");
                // New guardians created here get a fixed default password, transformed by MD_CHR
                // like any other.
                string ParPwd = "111111";
                TextBox txtParName = (TextBox)dl.Items[item].FindControl("txtParName");
                if (txtParName.Text.Trim() != "" && txtParItemNo.Text.Trim() != "")
                {
                    // If this student already has a guardian with the same ParItemNo, the name is
                    // updated; otherwise a row is inserted. HideStuId must hold an integer, or
                    // int.Parse throws before ExecuteSql and nothing queued is written.
                    if (!Exist(int.Parse(HideStuId.Value), txtParItemNo.Text.Trim()))
                    {
                        sf.Add("ParStuId", Convert.ToString(HideStuId.Value), "int", "0");
                        sf.Add("ParItemNo", txtParItemNo.Text.Trim(), "nvarchar", "50");
                        sf.Add("ParPwd", Sharing.utils.MD_CHR(ParPwd), "nvarchar", "50");
                        sf.Add("ParName", txtParName.Text.Trim(), "nvarchar", "50");
                        nt.Add(HandleType.INSERT, "N25_Student_Parents", sf, "");
                    }
                    else
                    {
                        sf.Add("ParItemNo", txtParItemNo.Text.Trim(), "nvarchar", "50");
                        sf.Add("ParName", txtParName.Text.Trim(), "nvarchar", "50");
                        // The where clause matches the same student and ParItemNo that Exist
                        // found, with @ParItemNo bound from this SubFields, so in effect only
                        // ParName changes.
                        nt.Add(HandleType.UPDATE, "N25_Student_Parents", sf, String.Format(" ParStuId={0} And ParItemNo=@ParItemNo",HideStuId.Value));
                    }
                }
            }
            bool res = db.ExecuteSql(nt);
            return res;
        }
        #endregion

        #region 定义更新方法
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool Update(N25_Student_Parents src,int id)
        {
            // ParPwd is transformed again here, so the caller must pass the plain password, not
            // the stored value that GetN25_Student_Parents reads. ParStuId is not changed.
            NewTable nt = new NewTable();
            SubFields sf = new SubFields();
            sf.Add("ParItemNo", src.ParItemNo,"nvarchar","50");
            sf.Add("ParPwd", Sharing.utils.MD_CHR(src.ParPwd),"nvarchar","50");
            sf.Add("ParName", src.ParName,"nvarchar","50");
            sf.Add("ParSex", src.ParSex,"nvarchar","20");
            sf.Add("ParTel", src.ParTel,"nvarchar","50");
            sf.Add("ParAddress", src.ParAddress,"nvarchar","50");
            sf.Add("ParRemark", src.ParRemark,"ntext","0");
            // The row is chosen by the id argument, not by src.ParId.
            nt.Add(HandleType.UPDATE, "N25_Student_Parents", sf, String.Format("ParId={0}", id));
            return db.ExecuteSql(nt);
        }
        #endregion

        #region 定义删除方法
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Delete(int id)
        {
            NewTable nt = new NewTable();
            nt.Add(HandleType.DELETE, "N25_Student_Parents", "", String.Format("ParId={0}", id));
            return db.ExecuteSql(nt);
        }
        /// <summary>
        /// Entries that fail int.TryParse are skipped silently; {"3","x","7"} deletes ParId 3 and
        /// 7.
        /// </summary>
        public static bool Delete(string[] ids)
        {
            NewTable nt = new NewTable();
            for (int i = 0; i < ids.Length; i++)
            {
                int id;
                if (int.TryParse(ids[i], out id))
                {
                    nt.Add(HandleType.DELETE, "N25_Student_Parents", "", String.Format("ParId={0}", id));
                }
            }
            return db.ExecuteSql(nt);
        }
        #endregion

        #region 定义绑定方法
        /// <summary>
        /// 嵌套式绑定N25_Student_Parents
        /// </summary>
        /// <param name="src"></param>
        /// <param name="ngv"></param>
        /// <param name="nps"></param>
        public static void BindPageData(N25_Student_Parents src, NewGridView ngv, NewPagerSub nps, int TerId, int ClaId, string StuItemNo)
        {
            // Each non-empty filter adds an AND clause and its parameter. The LIKE with % on both
            // sides matches substrings, so StuItemNo "12" matches "2012". A TerId or ClaId of 0
            // applies no filter on that field.
            SubFields sf = new SubFields();
            StringBuilder sbMore = new StringBuilder();
            if (StuItemNo != "")
            {
                sbMore.Append(" And StuItemNo like '%'+@StuItemNo+'%'");
                sf.Add("StuItemNo", StuItemNo, "nvarchar", "50");
            }
            if (src.StuName != "")
            {
                sbMore.Append(" And StuName like '%'+@StuName+'%' ");
                sf.Add("StuName", src.StuName, "nvarchar", "50");
            }
            if (src.ParItemNo != "")
            {
                sf.Add("ParItemNo", src.ParItemNo, "nvarchar", "50");
                sbMore.Append(" And ParItemNo like '%'+@ParItemNo+'%' ");
            }
            if (src.ParName != "")
            {
                sf.Add("ParName", src.ParName, "nvarchar", "50");
                sbMore.Append(" And ParName like '%'+@ParName+'%' ");
            }
            if (TerId != 0)
            {
                sf.Add("ChaTerId", TerId.ToString(), "int", "0");
                sbMore.Append(" And ChaTerId=@ChaTerId ");
            }
            if (ClaId != 0)
            {
                sf.Add("ChaClaId", ClaId.ToString(), "int", "0");
                sbMore.Append(" And ChaClaId=@ChaClaId ");
            }
            // The fixed clause joins each parent to its student, placement, class and grade, so a
            // parent appears once per placement row; with no term filter, one ParId can fill
            // several rows. Main.BindPageData pages the result by ParId, highest first.
            Main.BindPageData(db, "", ngv, nps, "1=1 And N25_Student_Basic.StuId=N25_Student_Parents.ParStuId And N25_Student_Change.ChaStuId=ParStuId And  ChaClaId=ClaId And ClaGraId=GraId " + sbMore.ToString(), "order by ParId desc", "N25_Student_Parents,N25_Student_Basic,N25_Student_Change,N25_Basic_Class,N25_Basic_Grade", "ParId", sf);
        }
        #endregion

        #region 定义获得实体的方法
        /// <summary>
        /// 获得N25_Student_Parents实例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static N25_Student_Parents GetN25_Student_Parents(int id)
        {
            // When no row has this id, an instance with default values (ParId 0) is returned,
            // never null.
            N25_Student_Parents src = new N25_Student_Parents();
            string strsql = "select * from N25_Student_Parents where ParId={0}";
            strsql = string.Format(strsql, id);
            DataRow sr = db.DataRow(strsql.ToString());
            if (sr != null)
            {
                src.ParId = Convert.ToInt32(sr["ParId"].ToString());
                src.ParStuId = Convert.ToInt32(sr["ParStuId"].ToString());
                src.ParItemNo = (string)(sr["ParItemNo"].ToString());
                // This is the stored MD_CHR form, not the plain password.
                src.ParPwd = (string)(sr["ParPwd"].ToString());
                src.ParName = (string)(sr["ParName"].ToString());
                src.ParSex = (string)(sr["ParSex"].ToString());
                src.ParTel = (string)(sr["ParTel"].ToString());
                src.ParAddress = (string)(sr["ParAddress"].ToString());
                src.ParRemark = (string)(sr["ParRemark"].ToString());
            }
            return src;
        }
        #endregion

        #region 定义判断是否重复的方法
        /// <summary>
        /// 判断家长是否重复
        /// </summary>
        /// <param name="ParStuId">学生Id</param>
        /// <param name="ParItemNo">用户名</param>
        /// <returns></returns>
        public static bool Exist(int ParStuId, string ParItemNo)
        {
            // A duplicate means the same ParItemNo under the same student; the same ParItemNo
            // under another student is not counted.
            string sql = "select count(1) from N25_Student_Parents where ParItemNo=@ParItemNo And ParStuId=@ParStuId";
            SubFields sf=new SubFields();
            sf.Add("ParStuId", ParStuId.ToString(),"int","0");
            sf.Add("ParItemNo", ParItemNo,"nvarchar","50");
            return db.Scalar(sql,sf)>0;
        }

        /// <summary>
        /// 在修改的时候判断家长是否重复
        /// </summary>
        /// <param name="ParStuId"></param>
        /// <param name="ParItemNo"></param>
        /// <param name="ParId"></param>
        /// <returns></returns>
        public static bool Exist(int ParStuId, string ParItemNo,string ParId)
        {
            // The row being edited is left out by ParId, so saving a record unchanged is not
            // reported as its own duplicate; here ParStuId and ParId are bound as nvarchar.
            string sql = "select count(1) from N25_Student_Parents where ParItemNo=@ParItemNo And ParStuId=@ParStuId And ParId<>@ParId";
            SubFields sf=new SubFields();
            sf.Add("ParStuId", ParStuId.ToString(),"nvarchar","50");
            sf.Add("ParId", ParId, "nvarchar", "50");
            sf.Add("ParItemNo", ParItemNo, "nvarchar", "50");
            return db.Scalar(sql,sf)>0;
        }
        #endregion

        #region 登录检测
        /// <summary>
        /// 登录检测
        /// </summary>
        /// <param name="ParItemNo"></param>
        /// <param name="ParPwd"></param>
        /// <returns></returns>
        public static bool LoginCheck(string ParItemNo, string ParPwd)
        {
            // A match needs both ParItemNo and the transformed password; any count above zero
            // means true.
            string sql = "select count(1) from N25_Student_Parents where ParItemNo=@ParItemNo And ParPwd=@ParPwd";
            SubFields sf=new SubFields();
            sf.Add("ParItemNo", ParItemNo, "nvarchar", "50");
            sf.Add("ParPwd", Sharing.utils.MD_CHR(ParPwd), "nvarchar", "50");
            return db.Scalar(sql, sf) > 0;
        }

        /// <summary>
        /// 登录检测
        /// </summary>
        /// <param name="ParItemNo"></param>
        /// <param name="ParPwd"></param>
        /// <returns></returns>
        public static bool LoginCheck(string ParItemNo, string ParPwd, ref int id)
        {
            // The same check, but it also writes the first matching ParId into id; on failure id
            // keeps its incoming value.
            string sql = "select Top 1 ParId from N25_Student_Parents where ParItemNo=@ParItemNo And ParPwd=@ParPwd";
            SubFields sf = new SubFields();
            sf.Add("ParItemNo", ParItemNo, "nvarchar", "50");
            sf.Add("ParPwd", Sharing.utils.MD_CHR(ParPwd), "nvarchar", "50");
            DataTable dt = db.DataTable(sql, sf);
            if (dt.Rows.Count > 0)
            {
                id = int.Parse(dt.Rows[0][0].ToString());
                return true;
            }
            return false;
        } 
        #endregion

        #region 得到学生Id
        /// <summary>
        /// 根据家长号 得到学生Id
        /// </summary>
        /// <param name="ParId"></param>
        /// <returns></returns>
        public static int GetParentsStuId(int ParId)
        {
            // Returns 0 when no row has this ParId.
            string sql = "select Top 1 ParStuId from N25_Student_Parents where ParId=@ParId";
            SubFields sf = new SubFields();
            sf.Add("ParId", ParId.ToString(), "int", "0");
            DataTable dt = db.DataTable(sql, sf);
            if (dt.Rows.Count > 0)
            {
                return int.Parse(dt.Rows[0][0].ToString());
            }
            return 0;
        }

        /// <summary>
        /// 根据家长号 得到学号
        /// </summary>
        /// <param name="ParId"></param>
        /// <returns></returns>
        public static string GetParentsStuItemNo(int ParId)
        {
            // A correlated subquery reads the StuItemNo of the parent's student. The result is an
            // empty string when the ParId is missing, and also when the student row is missing,
            // because DBNull.ToString gives an empty string.
            string sql = "select Top 1 (Select Top 1 StuItemNo from N25_Student_Basic where StuId=ParStuId) from N25_Student_Parents where ParId=@ParId";
            SubFields sf = new SubFields();
            sf.Add("ParId", ParId.ToString(), "int", "0");
            DataTable dt = db.DataTable(sql, sf);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            return "";
        } 
        #endregion

        #region 得到监护人列表
        /// <summary>
        /// 绑定监护人列表
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="ClaId"></param>
        /// <param name="ddl"></param>
        public static void GetDropList(int TerId, int ClaId, DropDownList ddl)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select ParStuId,ParName,StuName,ParId from N25_Student_Parents,N25_Student_Change,N25_Student_Basic where N25_Student_Change.ChaStuId=N25_Student_Parents.ParStuId And N25_Student_Basic.StuId=N25_Student_Parents.ParStuId And ");
            // The term and class ids are formatted into the SQL text; the list holds guardians of
            // students placed in that class for the term.
            sb.AppendFormat("  ChaTerId={0} And ChaClaId={1}",TerId,ClaId);
            DataTable dt = db.DataTable(sb.ToString());
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("=家长=", " "));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The text is the parent name with the student's name in 【】 brackets, and the
                // value is ParId.
                ddl.Items.Add(new ListItem(dt.Rows[i]["ParName"].ToString() + "【" + dt.Rows[i]["StuName"].ToString() + "】", dt.Rows[i]["ParId"].ToString()));
            }
        }
        #endregion

        #region 修改密码
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="ParItemNo">家长用户名</param>
        /// <param name="ParPwd">旧密码</param>
        /// <param name="ParNewPwd">新密码</param>
        /// <returns></returns>
        public static bool ModifyPwd(string ParItemNo, string ParPwd, string ParNewPwd)
        {
            // The old password must pass LoginCheck first; on failure Sharing.utils.JsAlert raises
            // an alert and nothing is written.
            bool Flag = LoginCheck(ParItemNo, ParPwd);
            if (!Flag)
            {
                Sharing.utils.JsAlert("抱歉!旧密码错误!请重新输入!");
                return false;
            }
            // Every row with this ParItemNo is updated, so a guardian whose ParItemNo appears
            // under several students gets the new password on all of those rows.
            string sql = "update N25_Student_Parents set ParPwd=@ParPwd where ParItemNo=@ParItemNo";
            SubFields sf = new SubFields();
            sf.Add("ParPwd", Sharing.utils.MD_CHR(ParNewPwd),"nvarchar","50");
            sf.Add("ParItemNo", ParItemNo,"nvarchar","50");
            NewTable nt = new NewTable();
            // The OTHER entry carries the full SQL text where insert and update entries put a
            // table name.
            nt.Add(HandleType.OTHER, sql,"",sf);
            bool Result = db.ExecuteSql(nt);
            return Result; 
        } 
        #endregion

        /// <summary>
        /// 初始化监护人学生列表
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="ClaId"></param>
        /// <param name="dl"></param>
        public static void InitStudentList(int TerId, int ClaId, DataList dl)
        {
            // Each student in the class and term gets one row. ParItemNo and ParName come from top
            // 1 of that student's parent rows, so one guardian is shown per student, and both are
            // NULL when there is none. Insert(DataList) reads HideStuId, txtParItemNo and
            // txtParName back from the DataList bound here.
            string sql = "select ParItemNo=(select top 1 ParItemNo from N25_Student_Parents where ParStuId=StuId),ParName=(select top 1 ParName from N25_Student_Parents where ParStuId=StuId),StuItemNo,StuName,StuId from N25_Student_Basic where StuId in (select ChaStuId from N25_Student_Change where ChaTerId={0} And ChaClaId={1})";
            sql = string.Format(sql, TerId, ClaId);
            DataTable dt = db.DataTable(sql);
            dl.DataSource = dt;
            dl.DataBind();
        }

        /// <summary>
        /// 根据监护号得到监护人编号
        /// </summary>
        /// <param name="ParItemNo"></param>
        /// <returns></returns>
        public static string GetParId(string ParItemNo)
        {
            // ParItemNo is unique only per student, so several rows can match; only the first
            // ParId is returned.
            string sql = "select ParId from N25_Student_Parents where ParItemNo=@ParItemNo ";
            SubFields sf = new SubFields();
            sf.Add("ParItemNo", ParItemNo, "nvarchar", "50");
            DataTable dt = db.DataTable(sql,sf);
            if (dt.Rows.Count > 0)
                return dt.Rows[0]["ParId"].ToString();
            return "";
        }
    }
}
