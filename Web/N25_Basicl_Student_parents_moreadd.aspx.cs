/*
 * Creates or renames parent accounts for the students of a chosen class. The first load runs
 * quanxian.start_index_subpage1, stores the current term id in ViewState and fills the class list.
 * Choosing a class binds that term's student change records, joined with student and parent data,
 * to DataList1, and each row is numbered. Saving checks each row against the parents table, queues
 * an insert with a fixed default password or an update of the name, and runs the batch before
 * moving to the parents list page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using SqlDBOperate;
using OnLineTest_quanxian;
using GetUser = OnLineTest_quanxian.GetUser;

public partial class _N25_Basicl_Student_parents_moreadd : System.Web.UI.Page
{
    #region DAL数据层实例化
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

    /// <summary>
    /// The row counter is a field reset on each request, so numbering starts at 1 on every bind.
    /// </summary>
    int recordcount;
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {

            quanxian.start_index_subpage1();

           GetUser use = new GetUser();
            #region 当前学期
            // The current term is the one with TerNow=1; only the first match is used.
            DataTable ter = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
            //条件
            if (ter.Rows.Count > 0)
            {
                // Kept in ViewState so banji_SelectedIndexChanged can filter by term on later
                // postbacks.
                this.ViewState["ter"] = ter.Rows[0]["TerId"].ToString();

            }
            else
            {
                this.ViewState["ter"] = "";
            }
            #endregion

            #region 绑定班级信息
            DataTable table = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId ");
            if (table.Rows.Count > 0)//不是空
            {
                // The placeholder is added only when classes exist; its value is a single space.
                banji.Items.Add(new ListItem("请选择班级...", " "));//添加默认项
            }

            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Column 1, grade name plus class name, is the text, and column 0, ClaId, is the
                // value.
                banji.Items.Add(new ListItem(table.Rows[i].ItemArray[1].ToString(), table.Rows[i].ItemArray[0].ToString()));
            }


            #endregion
        }


    }
    protected void Button1_Click(object sender, EventArgs e)
    {

    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Basicl_Student_parents.aspx");
    }


    //班级选择改变事件
    protected void banji_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Values are embedded with single quotes doubled; the left joins keep students who have no
        // parent record yet.
        DataTable dt = db.DataTable("select  * from N25_Student_Change left join N25_Student_Basic on StuId=ChaStuId left join N25_Student_Parents on ParItemNo=StuItemNo where ChaTerId='" + this.ViewState["ter"].ToString().Replace("'", "''") + "' and ChaClaId='" + banji.SelectedValue.Replace("'", "''") + "'");
        DataList1.DataSource = dt;
        DataList1.DataBind();

    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {

        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            // Only data rows are counted, so header and footer items do not shift the numbering.
            recordcount += 1;
            Label label1 = (Label)e.Item.FindControl("Label1");
            label1.Text = recordcount.ToString() + ".";
        }

    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        List<SqlServerPara> sqllist = new List<SqlServerPara>();
        for (int i = 0; i < DataList1.Items.Count; i++)
        {
            TextBox zhanghu = (TextBox)DataList1.Items[i].FindControl("TextBox1");
            TextBox xingming = (TextBox)DataList1.Items[i].FindControl("TextBox2");
            HiddenField hid = (HiddenField)DataList1.Items[i].FindControl("stuid");
          //判断数据表中是否已存在
          DataTable dt = db.DataTable("select count(*) from N25_Student_Parents where ParStuId='" + hid.Value.Replace("'", "''") + "' and ParItemNo='" + zhanghu.Text.Replace("'", "''") + "'   ");
          //判断该条件记录数
          int cou = int.Parse(dt.Rows[0][0].ToString());
            // The account is matched on student id plus account number, so changing the account
            // text for a student leads to an insert, not an update.
            if (cou == 0)//数据表中没有相同的  执行添加操作
            {
                #region SQL语句
                StringBuilder sqlstr = new StringBuilder();
                sqlstr.Append("insert into  N25_Student_Parents (ParStuId,ParItemNo,ParPwd,ParName)");
                sqlstr.Append("values(@ParStuId,@ParItemNo,@ParPwd,@ParName)");
                SqlServerPara sqlp = new SqlServerPara();
                SqlParameter[] spr = { 
                                    new SqlParameter("@ParStuId",hid.Value),
                                     new SqlParameter("@ParItemNo",zhanghu.Text),
                     new SqlParameter("@ParPwd","123456"),
                    new SqlParameter("@ParName",xingming.Text),
                  
                     };
                sqlp.sql = sqlstr.ToString();
                sqlp.para = spr;
                sqllist.Add(sqlp);
                #endregion

            }
            else//执行更新
            {

                #region SQL语句
                StringBuilder sqlstr = new StringBuilder();
                // An existing account only has its name updated; its password is left unchanged.
                sqlstr.Append("update N25_Student_Parents set ParName=@ParName where ParStuId=@ParStuId and ParItemNo=@ParItemNo ");
                SqlServerPara sqlp = new SqlServerPara();
                SqlParameter[] spr = { 
                                   
                                     new SqlParameter("@ParStuId",hid.Value),
                                     new SqlParameter("@ParItemNo",zhanghu.Text),
                     new SqlParameter("@ParPwd","123456"),
                    new SqlParameter("@ParName",xingming.Text),
                   
                     };
                sqlp.sql = sqlstr.ToString();
                sqlp.para = spr;
                sqllist.Add(sqlp);
                #endregion
                    
            
            
            
            }



        }
        //进行添加操作
        if (db.ExecuteSql(sqllist))//添加成功
        {
            this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>window.location.replace(\"N25_Basicl_Student_parents.aspx\");</script>");
        }

    }
    protected void Button2_Click1(object sender, EventArgs e)
    {
        //返回上一层
         Response.Redirect("N25_Basicl_Student_parents.aspx");
    }
}
