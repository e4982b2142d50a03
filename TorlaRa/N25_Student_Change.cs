/*
 * Looks up and lists students' class placements per term by querying N25_Student_Change, joined
 * with N25_Student_Basic, N25_Basic_Class and N25_Basic_Grade, through the shared db handle.
 * GetClaIdNow and GetddlStuItemNo find the current term themselves through
 * N25Basic_Class.N25_Basic_Term.GetN25_Basic_TermNow, while the other methods take the term id
 * from the caller. Single-value lookups return the first row's value, or an empty string when
 * nothing matches. Counts come straight from db.Scalar, and the list methods clear and refill a
 * DropDownList or rebind a DataList.
 */
using System.Linq;
using System.Web;
using Logic;
using System.Data;
using System.Web.UI.WebControls;

namespace TorlaRa
{
    public class N25_Student_Change
    {
        /// <summary>
        /// Shared by every static method here; it is created once, on first use of the class, from
        /// the connection name passed to DbFactory.DriverDb.
        /// </summary>
        static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

        /// <summary>
        ///获得现行班级编号 
        /// </summary>
        /// <param name="StuId">学生Id</param>
        /// <returns></returns>
        public static string GetClaIdNow(int StuId)
        {
            // Only the current term is searched, so a student whose only placement is in an
            // earlier term gets an empty string.
            int TerId = N25Basic_Class.N25_Basic_Term.GetN25_Basic_TermNow().TerId;
            string sql = "select * from N25_Student_Change,N25_Student_Basic where StuId=ChaStuId And StuId=@StuId And ChaTerId=@ChaTerId";
            SubFields sf = new SubFields();
            sf.Add("StuId", StuId.ToString(), "int","0");
            sf.Add("ChaTerId", TerId.ToString(), "int","0");
            DataTable dt = db.DataTable(sql, sf);
            if (dt.Rows.Count > 0)
            {
                // Only the first row is read, and the query has no ORDER BY, so with several
                // placement rows in one term the row returned follows the database's order.
                return dt.Rows[0]["ChaClaId"].ToString(); ;
            }
            else return "";
        }

        /// <summary>
        /// 绑定班级里面的学生
        /// </summary>
        /// <param name="ClaId"></param>
        /// <param name="ddl"></param>
        public static void GetddlStuItemNo(string ClaId, DropDownList ddl)
        {
            // There is no placeholder item here, unlike the other list builders, so a class with
            // no students leaves the list empty.
            ddl.Items.Clear();
            int TerId = N25Basic_Class.N25_Basic_Term.GetN25_Basic_TermNow().TerId;
            string sql = "select StuName,StuItemNo,StuId from N25_Student_Basic where StuId in (select ChaStuId from N25_Student_Change where ChaTerId=@ChaTerId And ChaClaId=@ChaClaId)";
            SubFields sf = new SubFields();
            sf.Add("ChaTerId", TerId.ToString(), "int", "0");
            // ClaId arrives as a string but is bound as an int parameter, so it must hold digits
            // for the query to run.
            sf.Add("ChaClaId", ClaId, "int", "0");
            DataTable dt = db.DataTable(sql, sf);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ListItem li = new ListItem();
                // Each entry shows the name followed by the item number in brackets, e.g. "Name
                // -[1001]", and its value is StuId.
                li.Text = dt.Rows[i]["StuName"].ToString() + " -[" + dt.Rows[i]["StuItemNo"].ToString() + "]";
                li.Value = dt.Rows[i]["StuId"].ToString();
                ddl.Items.Add(li);
            }
        }

        /// <summary>
        /// 得到某个学生所在班级
        /// </summary>
        /// <param name="StuItemNo"></param>
        /// <param name="ChaTerId"></param>
        /// <returns></returns>
        public static string GetStuClaId(string StuItemNo,string ChaTerId)
        {
            // Unlike GetClaIdNow, the term comes from the caller as a string and the student is
            // matched by StuItemNo rather than StuId.
            string sql = "select ChaClaId from N25_Student_Change,N25_Student_Basic where  StuId=ChaStuId  And StuItemNo=@StuItemNo And ChaTerId=@ChaTerId";
            SubFields sf = new SubFields();
            sf.Add("StuItemNo",StuItemNo,"nvarchar","50");
            sf.Add("ChaTerId",ChaTerId,"int","50");
            DataTable dt = db.DataTable(sql,sf);
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            return "";
        }

        /// <summary>
        /// 得到某个家长的学生所在班级
        /// </summary>
        /// <param name="ProItemNo"></param>
        /// <param name="ChaTerId"></param>
        /// <returns></returns>
        public static string GetPraClaId(string ProItemNo, string ChaTerId)
        {
            // The subquery maps a parent's ParItemNo to that parent's ParStuId, then finds that
            // student's class in the term; the = comparison needs the subquery to return at most
            // one row.
            string sql = "select ChaClaId from N25_Student_Change,N25_Student_Basic where  StuId=ChaStuId  And StuId=(select ParStuId from N25_Student_Parents where ParItemNo=@ParItemNo) And ChaTerId=@ChaTerId";
            SubFields sf = new SubFields();
            sf.Add("ParItemNo", ProItemNo, "nvarchar", "50");
            sf.Add("ChaTerId", ChaTerId, "int", "50");
            DataTable dt = db.DataTable(sql, sf);
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            return "";
        }

        /// <summary>
        /// 初始化学生列表
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="ClaId"></param>
        /// <param name="dl"></param>
        public static void InitStudentList(int TerId, int ClaId, DataList dl)
        {
            // The term and class ids are formatted into the SQL text as integers, and the bound
            // rows carry the StuItemNo, StuName and StuId columns.
            string sql = "select StuItemNo,StuName,StuId from N25_Student_Basic where StuId in (select ChaStuId from N25_Student_Change where ChaTerId={0} And ChaClaId={1})";
            sql = string.Format(sql, TerId, ClaId);
            DataTable dt = db.DataTable(sql);
            dl.DataSource = dt;
            dl.DataBind();
        }


        /// <summary>
        /// 班级学生列表
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="ClaId"></param>
        /// <param name="ddl"></param>
        public static void InitStudentList(int TerId, int ClaId, DropDownList ddl)
        {
            string sql = "select StuItemNo,StuName,StuId from N25_Student_Basic where StuId in (select ChaStuId from N25_Student_Change where ChaTerId={0} And ChaClaId={1})";
            sql = string.Format(sql, TerId, ClaId);
            DataTable dt = db.DataTable(sql);
            ddl.Items.Clear();
            // The placeholder's value is a single space, so real students start at index 1.
            ddl.Items.Add(new ListItem("=学生=", " "));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(dt.Rows[i]["StuName"].ToString(), dt.Rows[i]["StuId"].ToString()));
            }
        }

        /// <summary>
        /// 得到班级名称
        /// </summary>
        /// <param name="StuItemNo">学号</param>
        /// <returns></returns>
        public static string GetClaName(int TerId, string StuItemNo)
        {
            // GraName and ClaName are joined in SQL into one unnamed column, read by index 0;
            // grade "G1" and class "C2" give "G1C2", with no separator.
            string sql = "select GraName+ClaName from N25_Student_Change,N25_Basic_Class,N25_Basic_Grade,N25_Student_Basic where StuId=ChaStuId And GraId=ClaGraId And ChaClaId=ClaId And ChaTerId=@ChaTerId And StuItemNo=@StuItemNo";
            SubFields sf=new SubFields();
            sf.Add("ChaTerId", TerId.ToString(), "int","0");
            sf.Add("StuItemNo", StuItemNo, "nvarchar", "50");
            DataTable dt = db.DataTable(sql, sf);
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            return "";
        }

        /// <summary>
        /// 得到某个班级的学生数
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="ClaId"></param>
        /// <returns></returns>
        public static int GetClassNumber(int TerId, int ClaId)
        {
            // Placement rows are counted rather than distinct students, so a student with two rows
            // for the same class and term counts twice.
            string sql = "select count(1) from N25_Student_Change where ChaTerId=@ChaTerId And ChaClaId=@ChaClaId";
            SubFields sf=new SubFields();
            sf.Add("ChaTerId", TerId.ToString(), "int", "0");
            sf.Add("ChaClaId", ClaId.ToString(), "int", "0");
            return db.Scalar(sql, sf);
        }

        /// <summary>
        /// 得到某个年级总人数
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="GraId"></param>
        /// <returns></returns>
        public static int GetGradeNumber(int TerId, int GraId)
        {
            // The grade total counts every placement row in the term whose class has ClaGraId
            // equal to the grade.
            string sql = "select count(1) from N25_Student_Change where ChaTerId=@ChaTerId And ChaClaId in (select ClaId from N25_Basic_Class where ClaGraId=@ClaGraId)";
            SubFields sf = new SubFields();
            sf.Add("ChaTerId", TerId.ToString(), "int","0");
            sf.Add("ClaGraId", GraId.ToString(),"int","0");
            return db.Scalar(sql, sf);
        }

        /// <summary>
        /// 得到某个学生所有的班级，绑定到DropDownList上
        /// </summary>
        /// <param name="TerId"></param>
        /// <param name="StuItemNo"></param>
        /// <param name="ddl"></param>
        public static void GetStuClaList(int TerId, string StuItemNo, DropDownList ddl)
        {
            // Unlike GetClaName, this returns every class the student is placed in for the term,
            // so two placements give two entries after the placeholder.
            string sql = "select GraName,ClaName,ClaId from N25_Basic_Class,N25_Basic_Grade where GraId=ClaGraId And ClaId in (select ChaClaId from N25_Student_Change,N25_Student_Basic where StuId=ChaStuId  And ChaTerId=@ChaTerId And StuItemNo=@StuItemNo)";
            SubFields sf=new SubFields();
            sf.Add("ChaTerId", TerId.ToString(), "int", "0");
            sf.Add("StuItemNo", StuItemNo, "nvarchar", "50");
            DataTable dt = db.DataTable(sql, sf);
            ddl.Items.Clear(); ;
            ddl.Items.Add(new ListItem("=班级=", " "));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The text joins the grade and class names in C#, and the value is ClaId.
                ddl.Items.Add(new ListItem(dt.Rows[i]["GraName"].ToString() + dt.Rows[i]["ClaName"].ToString(), dt.Rows[i]["ClaId"].ToString()));
            }
        }
    }
}
