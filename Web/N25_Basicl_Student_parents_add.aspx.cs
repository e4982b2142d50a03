/*
 * Adds a parent account for one student. On the first request the page stores the id of the
 * current term (TerNow=1) in ViewState["ter"] and fills banji with every class, labelled with its
 * grade and class name. Choosing a class reloads stu with the students enrolled in that class for
 * the stored term. Button1 counts parent rows that already have the chosen student and account
 * number. Only when that count is zero does it insert the new parent row through a one-statement
 * parameterized batch; after a successful insert it shows an alert and returns to the list page.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SqlDBOperate;
using System.Collections.Generic;
using System.Data.SqlClient;
using OnLineTest_quanxian;
using GetUser = OnLineTest_quanxian.GetUser;

public partial class Student_parents_N25_Basicl_Student_parents_add : System.Web.UI.Page
{
    SqlDBOperate.SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        // The lists are filled only on the first request. Items.Add appends, so running this again
        // on a postback would duplicate every entry already restored from view state.
        if(!IsPostBack)
        {
            quanxian.start_index_subpage1();
            GetUser getuser = new GetUser();

            // If no term has TerNow=1, an empty string is stored, and the student lookup in
            // banji_SelectedIndexChanged then filters on ChaTerId=''.
            DataTable dt_term = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
            if (dt_term.Rows.Count > 0)
            {
                ViewState["ter"] = dt_term.Rows[0]["TerId"].ToString();
            }
            else
            {
                ViewState["ter"] = "";
            }

            DataTable dt_bj = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId ");
            // The prompt item is added only when at least one class exists. Its value is a single
            // space, so leaving the prompt selected posts " " rather than a class id.
            if (dt_bj.Rows.Count > 0)
            {
                banji.Items.Add(new System.Web.UI.WebControls.ListItem("请选择班级...", " "));
            }
            for (int i = 0; i < dt_bj.Rows.Count; i++)
            {
                // ItemArray[1] is the claname column (GraName+ClaName) and becomes the display
                // text; ItemArray[0] is ClaId and becomes the value.
                banji.Items.Add(new System.Web.UI.WebControls.ListItem(dt_bj.Rows[i].ItemArray[1].ToString(), dt_bj.Rows[i].ItemArray[0].ToString()));
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        // The duplicate check is scoped to the selected student, so the same account number under
        // a different student counts as zero. Single quotes are doubled before both values are
        // placed inside the quoted literals.
        DataTable dt_judge = db.DataTable("select count(*) from  N25_Student_Parents where ParStuId='"+stu.SelectedValue.Replace("'", "''")+"' and ParItemNo='"+par_acount.Text.Replace("'", "''")+"' ");
        // count(*) always returns exactly one row, so Rows[0][0] exists even when no parent
        // matches.
        int num = int.Parse(dt_judge.Rows[0][0].ToString());
        if (num == 0)
        {
            List<SqlServerPara> lsql = new List<SqlServerPara>();
       


        StringBuilder sb21 = new StringBuilder();
        sb21.Append("insert into  N25_Student_Parents (ParStuId,ParItemNo,ParPwd,ParName,ParSex,ParTel,ParAddress,ParRemark)");
        sb21.Append("values(@ParStuId,@ParItemNo,@ParPwd,@ParName,@ParSex,@ParTel,@ParAddress,@ParRemark)");
        SqlServerPara sqlArray21 = new SqlServerPara();
        SqlParameter[] para21 = new SqlParameter[]{
            
            new SqlParameter("@ParStuId",stu.SelectedValue),
            new SqlParameter("@ParItemNo",par_acount.Text),
            new SqlParameter("@ParPwd",par_password.Text),
            new SqlParameter("@ParName",par_name.Text),
            new SqlParameter("@ParSex",par_sex.SelectedValue),
            new SqlParameter("@ParTel",par_tel.Text),
            new SqlParameter("@ParAddress",par_address.Text),
            new SqlParameter("@ParRemark",Par_Remark.Text)
            
            
            
        };
        sqlArray21.sql =  sb21.ToString();
        sqlArray21.para = para21;
        lsql.Add(sqlArray21);


        // The list holds only the insert. When the call returns false, neither branch registers an
        // alert.
        bool flag = db.ExecuteSql(lsql);

        if (flag == true)
        {

            // window.location.replace puts the list page in place of this page in the browser
            // history.
            Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('添加成功!!');window.location.replace(\"N25_Basicl_Student_parents.aspx\");</script>");
        }
        }
        else
        {
            // The account text is escaped with JavaScriptStringEncode because it is placed inside
            // a quoted JavaScript string.
            Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('抱歉家长帐号"+HttpUtility.JavaScriptStringEncode(par_acount.Text)+"已存在!!')</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Basicl_Student_parents.aspx");
    }
    protected void banji_SelectedIndexChanged(object sender, EventArgs e)
    {
        
        // Clearing first keeps the students of a previously chosen class from remaining in the
        // list.
        this.stu.Items.Clear();
        // The label joins name and item number, for example StuName "A" and StuItemNo "001" give
        // "A-[001]". Only enrollment rows for the stored term and the selected class are returned,
        // and quotes in both values are doubled.
        DataTable dt_stu = db.DataTable("select StuId,StuName+'-['+StuItemNo+']' as kk  from N25_Student_Change left join N25_Student_Basic on StuId=ChaStuId where ChaTerId='" + ViewState["ter"].ToString().Replace("'", "''") + "' and ChaClaId='"+banji.SelectedValue.Replace("'", "''")+"'");
        if (dt_stu.Rows.Count > 0)
        {
            stu.Items.Add(new System.Web.UI.WebControls.ListItem("请选择学生...", " "));
        }
        for (int i = 0; i < dt_stu.Rows.Count; i++)
        {
            stu.Items.Add(new System.Web.UI.WebControls.ListItem(dt_stu.Rows[i].ItemArray[1].ToString(), dt_stu.Rows[i].ItemArray[0].ToString()));
        }
    }
    
}
