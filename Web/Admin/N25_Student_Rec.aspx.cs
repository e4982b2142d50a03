using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using SqlDBOperate;

public partial class _admin_N25_Student_Rec : System.Web.UI.Page
{
    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");//连接数据库
    SqlDBOperate.N25_School ddl = new SqlDBOperate.N25_School();

    /// <summary>
    /// These are static, so every instance of the page shares them. bind() reassigns both before
    /// reading them.
    /// </summary>
    private static int pagesize;//定义属性(页面大小)
    private static int pagecount;//定义属性(分页数)
    private int pageIndex;//定义属性(页面索引)
    /// <summary>
    /// kk restarts at 1 per request, so the first data row passes 2 to l_in/l_out.
    /// </summary>
    private int k, recordnum, kk = 1;//定义变量

    protected void Page_Load(object sender, EventArgs e)
    {
        // Event wiring does not survive postbacks, so the handler is attached on every load.
        GridviewControl.ResetGridView(GridView1);
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        if (!IsPostBack)
        {
            SqlDBOperate.N25_School.start("5");//启用教育资源管理
            SqlDBOperate.GetUser aa = new SqlDBOperate.GetUser();//读取个人信息
            ddl.dlist_xueqi(xueqi);
            xueqi.SelectedValue = ddl.GetTerId();
            ddl.dlist_gread(nianji);
            ddl.dlist_class(banji);
            ddl.dlist_type(ddl_type);
            bind();
        }

    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Rows bound while recordcount shows "0" are not records, so no RecDate is read from them.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text!="0")
        { 
            kk++;
            //鼠标经过时，行背景色变 
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ")");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ")");

            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ")");

            DataRowView dv = (DataRowView)e.Row.DataItem;

            Label stu1 = (Label)e.Row.FindControl("Label2");
            // DateTime.Parse uses the current culture, and an empty RecDate throws here.
            DateTime newtime = DateTime.Parse(dv["RecDate"].ToString());
            string date = "";
            // DayOfWeek.ToString returns the English enum names whatever the culture, so the
            // comparisons below are stable.
            date = newtime.DayOfWeek.ToString();
            string str1 = "";
            if (date == "Monday")
            {
                str1 = "星期一";
            }
            else if (date == "Tuesday")
            {
                str1 = "星期二";
            }
            else if (date == "Wednesday")
            {
                str1 = "星期三";
            }
            else if (date == "Thursday")
            {
                str1 = "星期四";
            }
            else if (date == "Friday")
            {
                str1 = "星期五";
            }
            else if (date == "Saturday")
            {
                str1 = "星期六";
            }
            else if (date == "Sunday")
            {
                str1 = "星期日";
            }

            stu1.Text = str1;

        }
    }
    protected void bind()//绑定
    {
        pagesize = 20;//每页显示20项
        SqlDBOperate.FastPaging pp = new SqlDBOperate.FastPaging();
        string strWhere = "";
        strWhere = SqlDBOperate.N25_School.GetSqlString_N25_Student_Rec_Admin(xueqi.SelectedValue, nianji.SelectedValue, banji.SelectedValue, stu.SelectedValue, ddl_type.SelectedValue,check.SelectedValue, title.Text, time1.Text, time2.Text);
        // The count uses the same joins and filter as the page query, so the page count matches
        // the rows the grid can show.
        String strsql1 = "select count(RecId) as TopicID  from N25_Student_Rec left join N25_Basic_ArcType on ArcTypId=Rectype left join N25_Student_Basic on StuId=RecStuId left join N25_Student_Change on ChaStuId=RecStuId left join N25_Basic_Class on  ClaId=ChaClaId left join N25_Basic_Grade on GraId=ClaGraId left join N25_Basic_Term on TerId=RecTerId left join N25_Basic_Year on YeaId=TerYeaId " + strWhere;
        recordnum = int.Parse(pp.GetrecordCount(strsql1));
        recordcount.Text = recordnum.ToString();

        if (recordnum == 0)//记录数为零
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }
        // This is a ceiling division: 45 records at 20 per page give 3 pages, 40 give 2, and 0
        // give 0.
        if (recordnum % pagesize == 0)//计算总页数
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);

        // Clamp order matters: with no records pagecount is 0, the first check sets "0", and the
        // second raises it to "1", so pageIndex never goes below 0.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";

        }

        // page_indexpage is one-based and pageIndex is zero-based.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();



        //获取主页面中datalist的绑定数据

        if (strWhere != "")
        {
            // This drops the first six characters of the filter, the leading keyword the count
            // query needs, because Paging takes only the condition. It relies on the helper always
            // starting its string with that fixed prefix.
            strWhere = strWhere.Substring(6);
        }
        String strsql = SqlDBOperate.FastPaging.Paging(pagesize, pageIndex, recordnum, "N25_Student_Rec left join N25_Basic_ArcType on ArcTypId=Rectype left join N25_Student_Basic on StuId=RecStuId left join N25_Student_Change on ChaStuId=RecStuId left join N25_Basic_Class on  ClaId=ChaClaId left join N25_Basic_Grade on GraId=ClaGraId left join N25_Basic_Term on TerId=RecTerId left join N25_Basic_Year on YeaId=TerYeaId ", "*,GraName+ClaName as kk,YeaName+TerName as ter", "RecId", false, strWhere);

        DataSet ds = new DataSet();

        ds = SqlDBOperate.SqlHelper.ExecuteDataset(SqlDBOperate.SqlHelper.Getconnstr(), CommandType.Text, strsql);

        if (recordnum == 0)//记录数为零
        {
            GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }//记录数为零
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();

            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager gets the one-based page number, after the clamping above.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }

    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {

        Response.Redirect("Tea_N25_Student_Rec_Add.aspx");
    }
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int flag = 0;
        int num = 0;
        // IsEdit is set even when nothing is selected. LinkButton1_Click reads it to choose update
        // over insert.
        IsEdit.Value = "1";
        //行循环
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox cbk = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField RecId = (HiddenField)this.GridView1.Rows[i].FindControl("RecId");
            if ((cbk != null) && (RecId != null) && (cbk.Checked))
            {
                modify.Value = RecId.Value;
                flag = 1;
                num++;
                // At the second checked row flag becomes 2 and the loop stops. modify then holds
                // the second id, but no redirect follows.
                if (num > 1)
                {
                    flag = 2;
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                    bind();
                    break;
                }
            }
        }
        if (flag == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (flag == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "window.location.href='Tea_N25_Student_Rec_Modify.aspx?id="+modify.Value+"';");
        }
    }
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        
        string id = "";//定义变量
        int flag = 0;
        int num = 0;
        List<string> al = new List<string>();//定义集合
        //行循环
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox cbk = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField RecId = (HiddenField)this.GridView1.Rows[i].FindControl("RecId");
            if ((cbk != null) && (RecId != null) && (cbk.Checked))
            {
                int recId;
                // TryParse leaves 0 for a non-numeric value, so the id put into the SQL text is
                // always digits, and a bad hidden value targets RecId 0.
                int.TryParse(RecId.Value, out recId);
                id = recId.ToString();
                string strs = "select Recfile from N25_Student_Rec where RecId=" + id + "";
                DataTable dt = db.DataTable(strs);
                if (dt.Rows.Count > 0)
                {
                    string dir_local = "../upload";
                    string path_local = Server.MapPath(dir_local) + "\\";
                    if (dt.Rows[0]["Recfile"].ToString() != "")
                    {
                        // Recfile is a colon-terminated list: "a.jpg:b.png:" splits into 3 parts
                        // with an empty last one, so n1 = 2 files are deleted.
                        int n1 = dt.Rows[0]["Recfile"].ToString().Split(':').Length - 1;
                        for (int i1 = 0; i1 < n1; i1++)
                        {
                            string targetFile = Server.MapPath("~/upload/" + dt.Rows[0]["Recfile"].ToString().Split(':')[i1].ToString());
                            if (File.Exists(targetFile))
                                File.Delete(targetFile);
                        }
                    }
                }
                // Pin rows are deleted before their parent record, in the same ExecuteSql batch.
                // The files are removed before the batch runs, so a failed batch still leaves them
                // deleted.
                al.Add("delete from N25_Student_Pin where PinRecId='" + id + "';");
                al.Add("delete from N25_Student_Rec where RecId='" + id + "';");
                flag = 1;
                num = num + 1;
            }
        }
        if (flag == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号','提示')");
        }
        else if (flag == 1)
        {
            bool isok = false;
            try
            {
                isok = db.ExecuteSql(al);
            }
            catch (Exception ex)
            {
                // After an exception isok stays false, so the failure alert below is also sent.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
            }
            if (isok)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "message('共有" + num.ToString() + "条记录被删除!',0)");
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败','提示')");
            }
        }

    }
    /// <summary>
    /// 翻页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();

    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        if (IsEdit.Value != "1")
        {
            string sj = "";
            if (sj == "")
            {
                DataTable dt = db.DataTable("select count(*) from N25_Basic_Year  where YeaName=''");
                int num = int.Parse(dt.Rows[0].ItemArray[0].ToString());
                if (num != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('学年信息已存在，请不要重复添加!!!','提示')");
                }
                else
                {
                    List<SqlServerPara> list = new List<SqlServerPara>();
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("insert into N25_Basic_Year(YeaName,YeaDate) values(");
                    strSql.Append("@YeaName,@YeaDate)");
                    SqlServerPara sp = new SqlServerPara();
                    SqlParameter[] parameters = new SqlParameter[] {
						    new SqlParameter("@YeaName", ""),
						    new SqlParameter("@YeaDate",  DateTime.Now.ToShortDateString())
						    };
                    sp.sql = strSql.ToString();
                    sp.para = parameters;
                    list.Add(sp);
                    bool ADD = db.ExecuteSql(list);
                    if (ADD)
                    {
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                        bind();
                    }
                }
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + sj + "','提示')");
            }
        }

        else
        {
            string sj222 = "";
            if (sj222 == "")
            {
                int yeaId;
                int.TryParse(modify.Value, out yeaId);
                // The row being edited is excluded, so saving it unchanged is not counted as a
                // duplicate.
                DataTable dt222 = db.DataTable("select count(*) from N25_Basic_Year  where YeaName='' and YeaId!='" + yeaId + "'");
                int num222 = int.Parse(dt222.Rows[0].ItemArray[0].ToString());
                if (num222 != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('学年信息已存在，请不要重复添加!!!','提示')");
                }
                else
                {

                    List<SqlServerPara> list222 = new List<SqlServerPara>();
                    StringBuilder strSql222 = new StringBuilder();
                    strSql222.Append("update  N25_Basic_Year set YeaName=@YeaName,YeaDate=@YeaDate   where YeaId=@YeaId ");
                    SqlServerPara sp222 = new SqlServerPara();
                    SqlParameter[] parameters222 = new SqlParameter[] {
						    new SqlParameter("@YeaName", ""),
						    new SqlParameter("@YeaDate",  DateTime.Now.ToShortDateString()),
						    new SqlParameter("@YeaId",  modify.Value)
						    };
                    sp222.sql = strSql222.ToString();
                    sp222.para = parameters222;
                    list222.Add(sp222);
                    bool ADD222 = db.ExecuteSql(list222);
                    if (ADD222)
                    {
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('修改成功!!','提示');$('#div_win').dialog('close');");
                        bind();
                    }
                }
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + sj222 + "','提示')");
            }
        }
    }

    protected void LinkButton2_Click(object sender, EventArgs e)
    {

    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        
        int flag = 0;
        int num = 0;
        IsEdit.Value = "1";
        //行循环
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox cbk = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField RecId = (HiddenField)this.GridView1.Rows[i].FindControl("RecId");
            if ((cbk != null) && (RecId != null) && (cbk.Checked))
            {
                modify.Value = RecId.Value;
                flag = 1;
                num++;
                if (num > 1)
                {
                    flag = 2;
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                    bind();
                    break;
                }
            }
        }
        if (flag == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择要评分的项目','提示')");
        }
        else if (flag == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "window.location.href='N25_Student_Pin_add.aspx?id=" + modify.Value + "';");
        }

    }
    protected void btnsearch_Click(object sender, EventArgs e)
    {

        // The search resets to page 1 so an old page number is not carried into the new result
        // set.
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();


    }
    protected void nianji_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Cascade: the grade choice limits the class list.
        ddl.dlist_class_(banji, nianji.SelectedValue);
    }
    protected void xueqi_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddl.dlist_type(ddl_type, xueqi.SelectedValue);
    }
    protected void banji_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Cascade: the class choice limits the student list.
        ddl.dlist_stu(stu, banji.SelectedValue);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        
        string id = "";//定义变量
        int flag = 0;
        int num = 0;
        List<string> al = new List<string>();//定义集合
        //行循环
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox cbk = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField RecId = (HiddenField)this.GridView1.Rows[i].FindControl("RecId");
            if ((cbk != null) && (RecId != null) && (cbk.Checked))
            {
                int recId;
                int.TryParse(RecId.Value, out recId);
                id = recId.ToString();
                
                // One statement per checked row, all run together by ExecuteSql. Button4 reverses
                // it with RecCheck=0.
                al.Add("update N25_Student_Rec set RecCheck=1 where RecId='" + id + "'");
                flag = 1;
                num = num + 1;
            }
        }
        if (flag == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要审核的序号','提示');");
        }
        else if (flag == 1)
        {
            bool isok = false;
            try
            {
                isok = db.ExecuteSql(al);
            }
            catch (Exception ex)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示');");
            }
            if (isok)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "message('审核成功!!!',0);");
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('审核失败!!','提示');");
            }
        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        
        string id = "";//定义变量
        int flag = 0;
        int num = 0;
        List<string> al = new List<string>();//定义集合
        //行循环
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox cbk = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField RecId = (HiddenField)this.GridView1.Rows[i].FindControl("RecId");
            if ((cbk != null) && (RecId != null) && (cbk.Checked))
            {
                int recId;
                int.TryParse(RecId.Value, out recId);
                id = recId.ToString();
                al.Add("update N25_Student_Rec set RecCheck=0 where RecId='" + id + "'");
                flag = 1;
                num = num + 1;
            }
        }
        if (flag == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要取消审核的序号','提示');");
        }
        else if (flag == 1)
        {
            bool isok = false;
            try
            {
                isok = db.ExecuteSql(al);
            }
            catch (Exception ex)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示');");
            }
            if (isok)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "message('取消审核成功!!!',0);");
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('取消审核失败!!','提示');");
            }
        }




    }
}
