/*
 * Loads one parent record, picked by the id in the query string, into an edit form and writes the
 * edited values back. On first load the page stores the current term in view state and fills the
 * class list. It then reads the parent joined to the student's class for that term, so the student
 * list can be filled for that class and both lists preselected. Changing the class refills the
 * student list using the stored term. Saving first counts other parent records with the same
 * student, name and account, and runs the parameterised update only when that count is zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
/// <summary>
/// 学生家长修改界面
/// </summary>
public partial class _N25_Basicl_Student_parents_modify : System.Web.UI.Page
{
    //引用数据层
    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
    //转义SQL字符串中的单引号
    private static string SqlText(string value)
    {
        // For example a'b becomes a''b, and a null input comes back as null.
        return value == null ? null : value.Replace("'", "''");
    }
    //页面加载
    protected void Page_Load(object sender, EventArgs e)
    {

        // The controls are filled only on the first request, so a postback neither replaces what
        // the user typed with stored values nor adds the list items a second time.
        if (!IsPostBack)  //如果是第一次加载
        {
            // A request without an id never gets the form filled, because the else branch ends the
            // response instead.
            if (Request["id"] != null)
            {

                OnLineTest_quanxian.quanxian.start_index_subpage1();

                new OnLineTest_quanxian.GetUser();
                DataTable dt2 = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
                if (dt2.Rows.Count > 0)   //如果有数据
                {
                    // Only the first current-term row is used. The empty-string fallback keeps
                    // later ViewState["ter"].ToString() calls from hitting null.
                    ViewState["ter"] = dt2.Rows[0]["TerId"].ToString();
                }
                else
                {
                    ViewState["ter"] = "";
                }
                // Each option's text is the grade name followed by the class name, and its value
                // is ClaId. The placeholder below has a single space as its value.
                DataTable dt1 = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId ");
                if (dt1.Rows.Count > 0)
                {
                    banji.Items.Add(new ListItem("请选择班级...", " "));
                }
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    banji.Items.Add(new ListItem(dt1.Rows[i].ItemArray[1].ToString(), dt1.Rows[i].ItemArray[0].ToString()));
                }
                // The left joins keep the parent row even when the student, the current-term
                // change row, the class or the grade is missing. Missing columns then read as
                // empty strings through ToString.
                dt1 = db.DataTable("select * from N25_Student_Parents left join  N25_Student_Basic on StuId=ParStuId  left join N25_Student_Change on ChaStuId=ParStuId and ChaTerId=(select top 1 TerId from N25_Basic_Term where TerNow=1) left join N25_Basic_Class on ClaId=ChaClaId left join  N25_Basic_Grade on GraId=ClaGraId   where  ParId='" + SqlText(Request["id"].ToString()) + "' ");
                if (dt1.Rows.Count > 0)   //如果有数据
                {
                    stu.Items.Clear();
                    // The student list is built for the class the student is in this term, so the
                    // stored student can be found and selected below. Each item's text is the name
                    // plus the item number in brackets, e.g. Name-[007].
                    DataTable datatable = db.DataTable("select StuId,StuName+'-['+StuItemNo+']' as kk  from N25_Student_Change left join N25_Student_Basic on StuId=ChaStuId where ChaTerId='" + SqlText(ViewState["ter"].ToString()) + "' and ChaClaId='" + SqlText(dt1.Rows[0]["ChaClaId"].ToString()) + "'");
                    if (datatable.Rows.Count > 0)
                    {
                        stu.Items.Add(new ListItem("请选择学生...", " "));
                    }
                    for (int i = 0; i < datatable.Rows.Count; i++)
                    {
                        stu.Items.Add(new ListItem(datatable.Rows[i].ItemArray[1].ToString(), datatable.Rows[i].ItemArray[0].ToString()));
                    }
                    // Setting SelectedValue to a value that is not among the items throws, so the
                    // class and the student are preselected only when they are found.
                    if (banji.Items.FindByValue(dt1.Rows[0]["ChaClaId"].ToString()) != null)
                        banji.SelectedValue = dt1.Rows[0]["ChaClaId"].ToString();
                    if (stu.Items.FindByValue(dt1.Rows[0]["StuId"].ToString()) != null)
                        stu.SelectedValue = dt1.Rows[0]["StuId"].ToString();
                    par_acount.Text = dt1.Rows[0]["ParItemNo"].ToString();
                    par_password.Text = dt1.Rows[0]["ParPwd"].ToString();
                    par_name.Text = dt1.Rows[0]["ParName"].ToString();
                    par_sex.SelectedValue = dt1.Rows[0]["ParSex"].ToString();
                    par_tel.Text = dt1.Rows[0]["ParTel"].ToString();
                    par_address.Text = dt1.Rows[0]["ParAddress"].ToString();
                    Par_Remark.Text = dt1.Rows[0]["ParRemark"].ToString();
                }
            }
            else
            {
                Response.End();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)  //按钮按下的时候
    {
        // The record being edited is excluded (ParId != id), so saving unchanged values gives a
        // count of 0. Another record with the same student, name and account gives 1 and shows the
        // already-exists alert.
        DataTable dt = db.DataTable("select count(*) from  N25_Student_Parents where ParStuId='" + SqlText(stu.SelectedValue) + "' and ParName='" + SqlText(par_name.Text) + "' and ParItemNo='" + SqlText(par_acount.Text) + "' and ParId!='" + SqlText(Request["id"].ToString()) + "' ");
        int num = int.Parse(dt.Rows[0][0].ToString());
        if (num == 0)
        {
            List<SqlDBOperate.SqlServerPara> sqlpara = new List<SqlDBOperate.SqlServerPara>();
            StringBuilder sqlstr1 = new StringBuilder();
            sqlstr1.Append("update N25_Student_Parents set ParStuId=@ParStuId,ParItemNo=@ParItemNo,ParPwd=@ParPwd,ParName=@ParName,ParSex=@ParSex,ParTel=@ParTel,ParAddress=@ParAddress,ParRemark=@ParRemark  where ParId=@ParId");
            SqlDBOperate.SqlServerPara generall = new SqlDBOperate.SqlServerPara();
            SqlParameter[] para = new SqlParameter[9];
            para[0] = new SqlParameter("@ParStuId", stu.SelectedValue);
            para[1] = new SqlParameter("@ParItemNo", par_acount.Text);
            para[2] = new SqlParameter("@ParPwd", par_password.Text);
            para[3] = new SqlParameter("@ParName", par_name.Text);
            para[4] = new SqlParameter("@ParSex", par_sex.SelectedValue);
            para[5] = new SqlParameter("@ParTel", par_tel.Text);
            para[6] = new SqlParameter("@ParAddress", par_address.Text);
            para[7] = new SqlParameter("@ParRemark", Par_Remark.Text);
            para[8] = new SqlParameter("@ParId", Request["id"].ToString());
            generall.sql = sqlstr1.ToString();
            generall.para = para;
            sqlpara.Add(generall);

            // The success alert and the redirect to the list page are registered only when
            // ExecuteSql returns true. Otherwise the page re-renders with no message.
            if (db.ExecuteSql(sqlpara) == true)
            {
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('修改成功!!');window.location.replace(\"N25_Basicl_Student_parents.aspx\");</script>");
            }
        }
        else
        {
            // The name is JavaScript-encoded so that quotes or backslashes in it stay inside the
            // alert string.
            this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('抱歉学生家长" + HttpUtility.JavaScriptStringEncode(par_name.Text) + "已存在!!')</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)//按钮按下的时候
    {
        Response.Redirect("N25_Basicl_Student_parents.aspx");
    }
    protected void banji_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Clearing first stops the students of the previously chosen class from staying in the
        // list. The refill uses the term stored on first load together with the newly selected
        // class.
        stu.Items.Clear();
        DataTable datatable = db.DataTable("select StuId,StuName+'-['+StuItemNo+']' as kk  from N25_Student_Change left join N25_Student_Basic on StuId=ChaStuId where ChaTerId='" + SqlText(ViewState["ter"].ToString()) + "' and ChaClaId='" + SqlText(banji.SelectedValue) + "'");
        if (datatable.Rows.Count > 0)
        {
            stu.Items.Add(new ListItem("请选择学生...", " "));
        }
        for (int i = 0; i < datatable.Rows.Count; i++)
        {
            stu.Items.Add(new ListItem(datatable.Rows[i].ItemArray[1].ToString(), datatable.Rows[i].ItemArray[0].ToString()));
        }
    }
}
