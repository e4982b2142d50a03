/*
 * Builds a batch of new class records. On first load it fills the grade dropdown from
 * N25_Basic_Grade and fills d1 with counts from 1 to 36. Button1 generates that many numbered
 * rows, keeps a DataView of them in session and binds them to DataList1, where each row gets its
 * own copy of the grade choices. Deleting a row edits the session table and rebinds. Button3
 * inserts all rows in one ExecuteSql call, but only if every row has a grade chosen and none
 * already exists with that grade and name.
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
using System.Text;
using SqlDBOperate;
using System.Data.SqlClient;

public partial class N25_Basicl_Class_Add : System.Web.UI.Page
{
    /// <summary>
    /// One connection wrapper per page instance, shared by the load, lookup and insert code.
    /// </summary>
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            OnLineTest_quanxian.GetUser GetUser_txt = new OnLineTest_quanxian.GetUser();

            DataTable dt_grade = db.DataTable("select GraId,GraName from N25_Basic_Grade");
            // The placeholder item with value "00" is added only when at least one grade exists,
            // so an empty grade table leaves the dropdown empty; Button3 matches this same text to
            // detect an unchosen grade.
            if (dt_grade.Rows.Count > 0)
            {
                Gread.Items.Add(new ListItem("请选择年级...", "00"));
            }
            for (int i = 0; i < dt_grade.Rows.Count; i++)
            {
                Gread.Items.Add(new ListItem(dt_grade.Rows[i].ItemArray[1].ToString(), dt_grade.Rows[i].ItemArray[0].ToString()));
            }

            // The list of possible class counts runs from 1 to 36.
            for (int i = 1; i <= 36; i++)
            {
                d1.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
        }
    }

    /// <summary>
    /// Kept in session under a page-specific key because dt is a new field on every request; the
    /// getter returns an empty DataView when nothing has been stored yet.
    /// </summary>
    public static DataView dv
    {
        get { return (HttpContext.Current.Session["N25_Basicl_Class_Add_dv"] as DataView) ?? new DataView(); }
        set { HttpContext.Current.Session["N25_Basicl_Class_Add_dv"] = value; }
    }
    private static DataView dvValue = new DataView();
    public DataTable dt = new DataTable("dt_dry");
    //生成 班级 数据表
    protected void Button1_Click(object sender, EventArgs e)
    {
        // dt is created fresh for each request, so its columns are added here on every click
        // without clashing with earlier ones.
        dt.Clear();
        dt.Columns.Add(new DataColumn("id", typeof(int)));
        dt.Columns.Add(new DataColumn("classname", typeof(string)));
        dt.Columns.Add(new DataColumn("classxuhao", typeof(string)));
        DataRow dr;
        // Example: choosing 12 gives ids 1 to 12, names "(1)班" to "(12)班", and serials "01" to
        // "09" followed by "10", "11" and "12".
        for (int i = 1; i <= int.Parse(d1.SelectedValue); i++)
        {
            dr = dt.NewRow();
            dr["id"] = i;
            dr["classname"] = "(" + i + ")班";
            if (i < 10)
            {
                dr["classxuhao"] = "0" + i.ToString();
            }
            else
            {
                dr["classxuhao"] = i.ToString();
            }
            dt.Rows.Add(dr);
        }
        // Storing the view in session lets a later delete postback find these rows.
        dv = new DataView(dt);
        DataList1.DataSource = dt;
        DataList1.DataBind();
    }

    //删除班级
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        // 按照 commandargument 确定要删除得 行
        String select_arg = e.CommandArgument.ToString();
        // Ids come from Button1 and are unique, so at most one row matches the command argument.
        // The removal changes the table the session view wraps, so later deletes see the shortened
        // list.
        if (e.CommandName == "delete")
        {
            DataTable dttemp = dv.Table;
            try
            {
                for (int i = 0; i < dttemp.Rows.Count; i++)
                {
                    if (dttemp.Rows[i]["id"].ToString() == select_arg)
                    {
                        dttemp.Rows.RemoveAt(i);
                    }
                }
            }
            catch (Exception)
            {


            }

            DataList1.DataSource = dttemp;
            DataList1.DataBind();
        }
    }

    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Header, footer and separator items carry no dropdown, so only data items are filled.
        if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
        {

            DataRowView drv = (DataRowView)e.Item.DataItem;

            DropDownList dp = (DropDownList)e.Item.FindControl("nianji");
            // Copies the grade list, placeholder included, into this row's "nianji" dropdown.
            foreach (ListItem item in Gread.Items)
            {
                dp.Items.Add(item);
            }
        }
    }
    //执行 班级信息
    protected void Button3_Click(object sender, EventArgs e)
    {
        // "0" lets the batch run; any row that sets "1" stops every insert.
        string err_msg = "0";

        List<SqlServerPara> more_sql = new List<SqlServerPara>();

        for (int i = 0; i < DataList1.Items.Count; i++)
        {
            DropDownList dp = (DropDownList)DataList1.Items[i].FindControl("nianji");
            TextBox banjimingcheng = (TextBox)DataList1.Items[i].FindControl("TextBox1");
            TextBox banjixuhao = (TextBox)DataList1.Items[i].FindControl("TextBox2");
            // A row left on the placeholder sets the flag without a message, so the whole batch is
            // held back.
            if (dp.SelectedItem.Text != "请选择年级...")
            {
                // Counts existing classes with the same grade id and name; single quotes are
                // doubled before they are placed in the query text.
                DataTable dt = db.DataTable("select count( *) from  N25_Basic_Class where ClaGraId='" + dp.SelectedValue.Replace("'", "''") + "' and ClaName='" + banjimingcheng.Text.Replace("'", "''") + "'");
                int i_cishu = int.Parse(dt.Rows[0][0].ToString());
                if (i_cishu == 0)
                {

                    StringBuilder strSql = new StringBuilder();

                    strSql.Append("insert into N25_Basic_Class (ClaGraId,ClaName,ClaDate,ClaCode) values( ");
                    // Suffixing each parameter with the row index keeps names distinct across the
                    // batch, for example @ClaGraId2 for the third row.
                    strSql.Append("@ClaGraId"+i + ",@ClaName" + i + ",@ClaDate" + i + ",@ClaCode" + i + " )");

                    SqlServerPara Son = new SqlServerPara();
                    //连接参数设为数组格式。
                    SqlParameter[] parameters = { 
                                                       new SqlParameter( "@ClaGraId" + i + "",dp.SelectedValue),
                                                       
                                                       new SqlParameter( "@ClaName" + i+ "",banjimingcheng.Text),
                                                       new SqlParameter( "@ClaDate" + i+ "",DateTime.Now.ToShortDateString()),
                                                       new SqlParameter( "@ClaCode" + i+ "",banjixuhao.Text)
										};
                    Son.sql = strSql.ToString();
                    Son.para = parameters;
                    more_sql.Add(Son);
                }
                else
                {

                    // The first duplicate stops the loop and shows its class name, encoded for a
                    // JavaScript string.
                    Page.ClientScript.RegisterStartupScript(typeof(string), "at", "<script>jAlert('抱歉您输入的班级:" + HttpUtility.JavaScriptStringEncode(banjimingcheng.Text) + "已存在!!!','提示');</script>");
                    err_msg = "1";
                    break;
                }
            }
            else
            {
                err_msg = "1";
            }

        }
        if (err_msg == "0")
        {
            // Only a true result shows the success message and moves to the class list.
            bool temp = db.ExecuteSql(more_sql);
            if (temp)
            {

                Page.ClientScript.RegisterStartupScript(typeof(string), "at", "<script>alert('添加成功!!','提示');window.location.replace(\"N25_Basicl_Class.aspx\");</script>");
            }

        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        // Returns to the class list without saving.
        Response.Redirect("N25_Basicl_Class.aspx");
    }
}
