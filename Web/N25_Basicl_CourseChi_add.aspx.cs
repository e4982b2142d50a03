/*
 * Lets a user assign courses to grades for a term, several rows at a time. On first load the
 * grade, term and course lists are filled, and a count list offers 1 to 20. btn_set_Click builds
 * that many rows, keeps them in session through dv and binds them to DataList1. Each row's term,
 * grade and course controls are filled from the page-level lists as the row is bound. A delete
 * command removes a row from the session table, and Button3_Click checks the rows, queues
 * parameterized inserts for term, grade and course combinations not yet stored, and runs them in
 * one ExecuteSql call.
 */
using System;
using System.Data;
using System.Collections;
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

public partial class _N25_Basicl_CourseChi_add : System.Web.UI.Page
{   SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    N25_School getlist = new N25_School();
   /// <summary>
   /// Created fresh on each request, so btn_set_Click can add its columns without clashing with
   /// earlier ones.
   /// </summary>
   public DataTable dt = new DataTable("dt_dry");
    private static DataView dvValue = new DataView();
    /// <summary>
    /// Kept in session under a fixed key so the generated rows survive postbacks for the delete
    /// command; when the session holds nothing, the getter returns a new empty DataView.
    /// </summary>
    public static DataView dv
    {
        get { return (HttpContext.Current.Session["_N25_Basicl_CourseChi_add.dv"] as DataView) ?? new DataView(); }
        set { HttpContext.Current.Session["_N25_Basicl_CourseChi_add.dv"] = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The lists are filled only on the first request; on postbacks their items are restored
        // from view state.
        if (!IsPostBack)
        {
            getlist.dlist_gread(CheckBoxList1);//年级信息
            getlist.dlist_xueqi(xueqi);//学期
            xueqi.SelectedValue = getlist.GetTerId();//当前学期
            getlist.dlist_course(course);//主模块

            // btn_set_Click reads the selected value of this list as the number of rows to build.
            for (int i = 1; i <= 20; i++)
            {
                list.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
        
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

    }


    //删除数据项事件
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {

        // The command argument carries the row's id, which is compared with the id column of the
        // session table.
        string uid = e.CommandArgument.ToString();//记录当前id

        if (e.CommandName == "delete")
        {

            DataTable newdt = dv.Table;

            ////删除数据信息
            try
            {

                // btn_set_Click numbers ids 1 to N, so at most one row matches; any exception is
                // swallowed and the list is still rebound.
                for (int i = 0; i < newdt.Rows.Count; i++)
                {

                    if (newdt.Rows[i]["id"].ToString() == uid)
                    {
                        newdt.Rows.RemoveAt(i);
                    }

                }

            }
            catch (Exception ex)
            {

            }
            // The list is rebound from the session table so the removed row disappears; the
            // remaining rows keep their original ids.
            DataList1.DataSource = newdt;
            DataList1.DataBind();

        }


    }

    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {

        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            DataRowView dr = (DataRowView)e.Item.DataItem;

            DropDownList list1 = (DropDownList)e.Item.FindControl("ter");

            ////数据源进行绑定
            foreach (ListItem li2 in xueqi.Items)
            {
                // The ListItem objects themselves are added, not copies, so the current term
                // selected in xueqi also comes up selected in each row's term list.
                list1.Items.Add(li2);
            }

            CheckBoxList cheaxh = (CheckBoxList)e.Item.FindControl("CheckBoxList2");
            foreach (ListItem li2 in CheckBoxList1.Items)
            {
                cheaxh.Items.Add(li2);
            }
            DropDownList list3 = (DropDownList)e.Item.FindControl("kemu");
            //绑定数据
            foreach (ListItem li2 in course.Items)
            {
                list3.Items.Add(li2);
            }
        }

    }


    protected void Button3_Click(object sender, EventArgs e)
    {
        // "0" lets the queued batch run at the end, and "1" is set by a row whose term or course
        // is still the placeholder. A later row that finds an existing record sets it back to "0".
        string res = "0";//控制不能添加的情况
        string message = "";
        List<SqlServerPara> sqllist = new List<SqlServerPara>();
        string str="";
        int h=0;
        // Counts only queued inserts; the number is shown in the final alert.
        int realcount = 0;//控制添加成功数量
        ArrayList arr = new ArrayList();
        // Counts rows that matched another row on term and course. It accumulates across all rows
        // and is never reset.
        int flag = 0;
        for (int i = 0; i <DataList1.Items.Count ; i++)
        {
            bool ischeck = true;
            //取出下拉列表和checkbox
            DropDownList ter = (DropDownList)DataList1.Items[i].FindControl("ter");
            DropDownList kemu = (DropDownList)DataList1.Items[i].FindControl("kemu");
            CheckBoxList chebox = (CheckBoxList)DataList1.Items[i].FindControl("CheckBoxList2");
            // h is the 1-based row number used in the messages.
            h++;

            // The placeholder texts mark rows where no term or course has been chosen.
            if (ter.SelectedItem.Text != "请选择学期..." && kemu.SelectedItem.Text != "请选择课程...")//判断不等于初始项
            {
                //判断单项中是否有相同项
                for (int j = 0; j < DataList1.Items.Count; j++)
                {
                    if (j != i)//不等于自身
                    {
                        DropDownList ter2 = (DropDownList)DataList1.Items[j].FindControl("ter");
                        DropDownList kemu2 = (DropDownList)DataList1.Items[j].FindControl("kemu");

                        //判断学期和课程不能相同
                        if (ter.SelectedValue == ter2.SelectedValue && kemu.SelectedValue == kemu2.SelectedValue)
                        {
                            ischeck = false;
                            flag++;
                            message = message + "第" + h + "条记录已存在!<br/>";
                            break;
                        }
                    }
                }
                //判断如果大家都相同就执行操作
                  
                    if (flag == DataList1.Items.Count)
                    {
                        message = "";
                        for (int j = 0; j < chebox.Items.Count; j++)
                        {
                            if (chebox.Items[j].Selected)
                            {
                                str = str + chebox.Items[j].Text;

                                // The term, course and grade values are embedded with single
                                // quotes doubled; a count of 0 means the combination is not stored
                                // yet.
                                DataTable dt = db.DataTable("select count(*) from  N25_Basic_CourseChi where ChiTerId='"+ter.SelectedValue.Replace("'", "''")+"' and ChiCouId='"+kemu.SelectedValue.Replace("'", "''")+"' and ChiGraId='"+chebox.Items[j].Value.Replace("'", "''")+"'");
                                int cou = int.Parse(dt.Rows[0][0].ToString());
                                if (cou == 0)
                                {
                                    StringBuilder sqlstr = new StringBuilder();
                                    sqlstr.Append("insert into N25_Basic_CourseChi (ChiTerId,ChiGraId,ChiCouId) values( ");
                                    sqlstr.Append("@ChiTerId,@ChiGraId,@ChiCouId )");
                                    SqlServerPara sqlp = new SqlServerPara();
                                    SqlParameter[] spr = { new SqlParameter("@ChiTerId", ter.SelectedValue),
                                                     new SqlParameter("@ChiGraId", chebox.Items[j].Value),
                                    new SqlParameter("@ChiCouId", kemu.SelectedValue),

                                     };
                                    sqlp.sql = sqlstr.ToString();
                                    sqlp.para = spr;
                                    // The insert is only queued here; nothing is written until
                                    // ExecuteSql runs after the loop.
                                    sqllist.Add(sqlp);
                                    realcount++;
                            }
                            else
                            {
                                message = "";
                               
                                    // The message is rebuilt to list every row as existing.
                                    for (int j1 = 1; j1 <= DataList1.Items.Count; j1++)
                                    {
                                        message += "第" + j1 + "条记录已存在!<br/>";
                                    }
                                
                                res = "0";
                            }
                                
                        }
                    }
                    
                    }

                    // Reached only when no other row shares this row's term and course; each
                    // checked grade not already stored is queued.
                    if (ischeck == true)
                    {
                        for (int j = 0; j < chebox.Items.Count; j++)
                        {
                            if (chebox.Items[j].Selected)
                            {
                                str = str + chebox.Items[j].Text;

                                DataTable dt = db.DataTable("select count(*) from  N25_Basic_CourseChi where ChiTerId='" + ter.SelectedValue.Replace("'", "''") + "' and ChiCouId='" + kemu.SelectedValue.Replace("'", "''") + "' and ChiGraId='" + chebox.Items[j].Value.Replace("'", "''") + "'");
                                int cou = int.Parse(dt.Rows[0][0].ToString());
                                if (cou == 0)
                                {
                                    StringBuilder sqlstr = new StringBuilder();
                                    sqlstr.Append("insert into N25_Basic_CourseChi (ChiTerId,ChiGraId,ChiCouId) values( ");
                                    sqlstr.Append("@ChiTerId,@ChiGraId,@ChiCouId )");
                                    SqlServerPara sqlp = new SqlServerPara();
                                    SqlParameter[] spr = { new SqlParameter("@ChiTerId", ter.SelectedValue),
                                                     new SqlParameter("@ChiGraId", chebox.Items[j].Value),
                                    new SqlParameter("@ChiCouId", kemu.SelectedValue),

                                     };
                                    sqlp.sql = sqlstr.ToString();
                                    sqlp.para = spr;
                                    sqllist.Add(sqlp);
                                    realcount++;
                                }
                                else
                                {
                                    // With a single row the message is replaced; with several rows
                                    // each existing combination is appended.
                                    if (DataList1.Items.Count == 1)
                                    {
                                        message ="第"+h+ "条记录已存在!<br/>";
                                    }
                                    else
                                    {
                                        message += "第"+ h + "条记录已存在!<br/>";
                                    }
                                    
                                    res = "0";
                                }

                            }
                        }
                    }



            }
            else
            {
                res = "1";
            }

        }


        // All queued statements go to ExecuteSql together; if res is "1" nothing runs and no alert
        // is shown.
        if (res == "0")
        {
            //添加进行
            Boolean b = db.ExecuteSql(sqllist);
          
           if (b == true)
            {

                // The alert shows the number of queued inserts followed by any existing-record
                // messages.
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "at","<script>jAlert('共计"+realcount+"条记录添加成功!!<br/>"+message+"','提示');</script>");
            }

        }
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Basicl_CourseChi.aspx");
    }
    protected void btn_set_Click(object sender, EventArgs e)
    {
        dt.Clear();
        dt.Columns.Add(new DataColumn("id", typeof(int)));
        dt.Columns.Add(new DataColumn("classname", typeof(string)));
        dt.Columns.Add(new DataColumn("classxuhao", typeof(string)));

        // Builds as many rows as the count list's selected value, with ids starting at 1.
        for (int i = 1; i <= int.Parse(list.SelectedValue); i++)
        {
            DataRow dr = dt.NewRow();
            dr["id"] = i;

            dr["classname"] ="("+i+")班";
            if (i < 10)
            {
                // Adding the int 0 to a string concatenates, so 7 gives "07"; 12 takes the else
                // branch and stays "12".
                dr["classxuhao"] = 0 + i.ToString();
            }
           else
            {
                dr["classxuhao"] = i.ToString();
            
            }

            dt.Rows.Add(dr);
        }

        // Stored in session so later delete commands can find and remove rows.
        dv = new DataView(dt);
        //数据绑定
        DataList1.DataSource = dt;
        DataList1.DataBind();


    }
    
   
}
