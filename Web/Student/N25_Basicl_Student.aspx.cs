/*
 * Shows a paged, filterable list of students with their class and grade for one term, and acts on
 * the rows the user checks: edit, password reset, bulk delete, Excel import and Excel export.
 * Page_Load fills the grade, class and term lists on the first request, stores the current term id
 * in ViewState and calls bind. Every later action calls bind again to redraw the grid. The page
 * number travels between postbacks in the page_indexpage text box and the PagerButtom control.
 * Checked rows are read back from each row's checkbox1 and StuId hidden field, and the chosen id
 * is kept in the modify hidden field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Text;
using System.Collections.Generic;
using SqlDBOperate;
using Excel_Helper;
public partial class _N25_Basicl_Student : System.Web.UI.Page
{
    /// <summary>
    /// Static, so one value is shared by every instance of this page in the process. bind sets it
    /// to 20 before each use.
    /// </summary>
    static int pagesize;
    /// <summary>
    /// Also static and shared across requests. bind recomputes it from the record count before it
    /// is read.
    /// </summary>
    static int pagecount;
    int pageIndex;
    int k;
    /// <summary>
    /// Total matching rows from the count query in bind. It is used both for the page count and for
    /// the empty-list branch.
    /// </summary>
    int recordnum;
    /// <summary>
    /// Runs every query on this page except the paging query, which goes through SqlHelper with its
    /// own connection string.
    /// </summary>
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
     N25_School ff = new N25_School();
    /// <summary>
    /// Row counter used by GridView1_RowDataBound. It starts at 1 and is not reset between binds
    /// within one request, so the first data row bound gets 2.
    /// </summary>
    int kk = 1;
    protected void Page_Load(object sender, EventArgs e)
    { 
        // The RowDataBound handler is attached on every request, postbacks included, because
        // handlers added in code are not kept between requests.
        GridviewControl.ResetGridView(GridView1);
        this.GridView1.RowDataBound +=new GridViewRowEventHandler(GridView1_RowDataBound);
        if (!IsPostBack)
        {
            // The list setup below runs only on the first request. On postbacks, the selections
            // and items come back from view state.
            ff.dlist_xueqi(xueqi);
            OnLineTest_quanxian.quanxian.start_index1();
            OnLineTest_quanxian.GetUser user = new OnLineTest_quanxian.GetUser();
            // Grade rows fill two lists: nianji filters the grid and gread selects the grade for
            // import and export. Each item shows GraName and carries GraId.
            DataTable dt1 = db.DataTable("select GraId,GraName   from N25_Basic_Grade");
            if (dt1.Rows.Count > 0)
            {
                // The placeholder's value is a single space. Button4 and Button5 compare gread
                // against that value to detect "no grade chosen". nianji only gets the placeholder
                // when grades exist, while gread always gets it.
                nianji.Items.Add(new ListItem("请选择年级...", " "));
            }
            gread.Items.Add(new ListItem("请选择年级...", " "));
            for (int i = 0; i <dt1.Rows.Count; i++)
            {
                nianji.Items.Add(new ListItem(dt1.Rows[i].ItemArray[1].ToString(), dt1.Rows[i].ItemArray[0].ToString()));
                gread.Items.Add(new ListItem(dt1.Rows[i].ItemArray[1].ToString(), dt1.Rows[i].ItemArray[0].ToString()));
            }
            // Class names are shown as grade name plus class name. The left join keeps a class
            // even if its grade row is missing.
            dt1 = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId ");
            if (dt1.Rows.Count > 0)
            {
                banji.Items.Add(new ListItem("请选择班级...", " "));
            }
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                banji.Items.Add(new ListItem(dt1.Rows[i].ItemArray[1].ToString(), dt1.Rows[i].ItemArray[0].ToString()));
            }
            // The current term is the one flagged TerNow=1. If several rows match, the first one
            // returned wins. With none, an empty id is stored.
            dt1 = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
            if (dt1.Rows.Count > 0)
            {
                // Kept in ViewState because only this first request sets it. bind filters by this
                // id on every later postback, not by the live xueqi selection.
                ViewState["terid"] = dt1.Rows[0]["TerId"].ToString();
            }
            else
            {
                ViewState["terid"] = "";
            }
            xueqi.SelectedValue = ViewState["terid"].ToString();
            bind();

        }
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. it's becomes
    /// it''s. A null value becomes an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Skipped when the count is zero, so an empty grid gets no row scripts.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            DataRowView rdv = (DataRowView)e.Row.DataItem;

            kk++;

            // kk gives each row a distinct number that is passed to the client-side l_in and l_out
            // functions for hover and click highlighting.
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ")");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ")");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ")");

            Image Img = (Image)e.Row.FindControl("Image1");
            HiddenField StuId = (HiddenField)e.Row.FindControl("StuId");
            // The image shows or hides a layer for the student whose id is in the row's StuId
            // hidden field.
            Img.Attributes.Add("onmouseout", "return showInfo.hideLayer(event,'" + StuId.Value + "');");
            Img.Attributes.Add("onmouseover", "return showInfo.showLayer(event,'" + StuId.Value + "');");

        }
    }
    protected void bind()
    {

        pagesize = 20;
        FastPaging fg = new FastPaging();
        string sqlwhere = "";
        // The WHERE text is built from the grade and class lists, the three text boxes, the
        // tim1–tim2 range and the stored term id. An empty string means no filter.
        sqlwhere = N25_School.GetSqlString_N25_Basicl_Student(nianji.SelectedValue, banji.SelectedValue, TextBox1.Text, TextBox2.Text, TextBox3.Text, tim1.Text, tim2.Text, ViewState["terid"].ToString());

        // Uses the same joins as the paging query below, so the count and the rows returned
        // describe the same set.
        string strSql = "select count(StuId) as TopicID  from N25_Student_Basic left join N25_Student_Change on ChaStuId=StuId left join N25_Basic_Class on ClaId=ChaClaId left join  N25_Basic_Grade on GraId=ClaGraId  " + sqlwhere;

        recordnum = int.Parse(fg.GetrecordCount(strSql));


        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;





        }
        else
        {
            Panel1.Visible = true;
        }
        // Page count rounds up. For example, 45 rows give 45 % 20 = 5, so 45 / 20 + 1 = 3 pages,
        // while 40 rows give exactly 2. With 0 rows it is 0.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = Convert.ToString(pagecount);
        // Clamps the requested page into 1..pagecount. With 0 rows the text first becomes "0" and
        // then "1", so pageIndex is 0.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";

        }
        // page_indexpage is 1-based for the user, while pageIndex and lb_pageid are 0-based for
        // the paging query.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        if (sqlwhere != "")
        {
            // The count query appends the whole filter string, but the paging call gets it without
            // its first six characters.
            sqlwhere = sqlwhere.Substring(6);
        }

        string strSql1;
        // Asks FastPaging for the SQL of one page of pagesize rows. Rows are keyed by StuId, and
        // the extra column kk combines grade and class names.
        strSql1 = FastPaging.Paging(pagesize, pageIndex, recordnum, "N25_Student_Basic left join N25_Student_Change on ChaStuId=StuId left join N25_Basic_Class on ClaId=ChaClaId left join  N25_Basic_Grade on GraId=ClaGraId  ", "*,GraName+ClaName as kk", "StuId", false, sqlwhere);

        DataSet ds = new DataSet();

        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, strSql1);
        // With no rows, the empty result goes through GridviewControl and the method returns
        // before the pager is updated.
        if (recordnum == 0)
        {

            GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
            return;
        }

      
        GridView1.DataSource = ds;
        GridView1.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;//单页的记录数 
        // The pager keeps the 1-based page number, matching page_indexpage.
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        

    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Basicl_Student_Add.aspx");
    }

    protected void btnModify_Click(object sender, EventArgs e)
    {
        #region 修改记录

        int c = 0;
        int nums = 0;

        // Marks that a row was picked for editing. LinkButton1 only saves a password when this is
        // "1".
        IsEdit.Value = "1";
        // c records the outcome: 0 means nothing checked, 1 means exactly one, 2 means more than
        // one. For 2, the loop stops at the second checked row, alerts and rebinds.
        for (int j = 0; j < GridView1.Rows.Count; j++)
        {
            CheckBox check = (CheckBox)GridView1.Rows[j].FindControl("checkbox1");
            HiddenField HidIDs = (HiddenField)GridView1.Rows[j].FindControl("StuId");

            if (check != null && HidIDs != null)
            {
                if (check.Checked == true)
                {
                    modify.Value = HidIDs.Value;
                    c = 1;
                    nums ++;
                    if (nums >1)
                    {
                        c = 2;
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
        }
        if (c == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else
        {
            if (c == 1)
            {
                // Navigates on the client through a script rather than Response.Redirect. This
                // page can be inside UpdatePanel1, so the script is emitted through
                // FastPaging.ExeScript.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "window.location.href='N25_Basicl_Student_Modify.aspx?id="+modify.Value+"';");
            }

        }
        #endregion
    }
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        #region 批量删除
        string code;
        int c = 0;
        int v = 0;
        List<string> list = new List<string>();
        // For each checked row, four deletes are queued: the student record and its term-class
        // links, family rows and resume rows. v counts the students, not the statements.
        for (int j = 0; j < GridView1.Rows.Count; j++)
        {
            CheckBox check = (CheckBox)GridView1.Rows[j].FindControl("checkbox1");
            HiddenField HidIDs = (HiddenField)GridView1.Rows[j].FindControl("StuId");


            if (check != null && HidIDs != null)
            {
                if (check.Checked == true)
                {
                    code = SqlText(HidIDs.Value.ToString());
                    list.Add("delete from N25_Student_Basic where StuId='" + code + "';");
                    list.Add("delete from N25_Student_Change where   ChaStuId='" + code + "' ;");
                    list.Add("delete from N25_Student_Family where FamStuId='" + code + "' ");
                    list.Add("delete from N25_Student_Resume where ResStuId='" + code + "' ");


                    c = 1;
                    v++;
                }
            }
        }
        if (c == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号','提示')");
        }
        else
        {
            if (c == 1)
            {
                Boolean BBB =true;
                try
                {
                    // All queued statements go to ExecuteSql in one call. Its boolean result picks
                    // the success or failure message below.
                    BBB = db.ExecuteSql(list);
                }
                catch (Exception ex)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')"); 
                }
               
                if (BBB)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "message('共有" + v.ToString() + "条记录被删除!',0)");
                    // Leaves any row edit mode before the grid is rebuilt with the remaining
                    // students.
                    GridView1.EditIndex = -1;
                    
                    bind();
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败','提示')"); 

                }
            }

        }
        #endregion
    }

    protected void Pager_PageChanged(object sender, EventArgs e)
    {

        // Copies the pager's new 1-based page into page_indexpage, which bind reads and clamps.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
   
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // Only acts after Button3 or btnModify has set IsEdit and stored a student id in modify.
        if (IsEdit.Value == "1")
        {
            string strr = "";
            // Messages are collected in strr and joined with <br> so they can show together in one
            // alert. The confirmation is only compared when a new password is given.
            if (newpwd.Text=="")
            {
                strr += "请输入新密码！！<br>";
            }
            else
            {
                if (newpwd.Text != newpwd_enter.Text)
                {
                    strr += "密码两次输入不相同！！<br>";
                }
            }
           
            if (strr == "")
            {
                List<SqlServerPara> list = new List<SqlServerPara>();
                StringBuilder strCmdText = new StringBuilder();

                // Unlike most statements on this page, this update passes the password and id as
                // SqlParameters instead of building them into the text.
                strCmdText.Append("update  N25_Student_Basic set StuPwd=@StuPwd    where StuId=@StuId ");
                SqlServerPara sqlsum = new SqlServerPara();
                SqlParameter[] para ={
                                  new SqlParameter("@StuPwd",newpwd.Text),
                                      new SqlParameter("@StuId",modify.Value)
                                  };
                sqlsum.sql = strCmdText.ToString();
                sqlsum.para = para;
                list.Add(sqlsum);
                Boolean bb = db.ExecuteSql(list);
                if (bb)
                {
                    // On success, the alert is shown, the password dialog div_win is closed and
                    // the grid is redrawn.
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('修改成功!!','提示');$('#div_win').dialog('close');");
                    this.bind();
                }
            
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + strr + "','提示')");
            }
        }
    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {


    }
    /// <summary>
    /// Same selection rules as btnModify, but instead of navigating it prepares and opens the
    /// password dialog on this page.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        #region 修改记录

        int c = 0;
        int nums = 0;

        IsEdit.Value = "1";
        for (int j = 0; j < GridView1.Rows.Count; j++)
        {
            CheckBox check = (CheckBox)GridView1.Rows[j].FindControl("checkbox1");
            HiddenField HidIDs = (HiddenField)GridView1.Rows[j].FindControl("StuId");

            if (check != null && HidIDs != null)
            {
                if (check.Checked == true)
                {
                    modify.Value = HidIDs.Value;
                    // Loads the checked student's number and name into the dialog and clears both
                    // password boxes, so an earlier entry does not carry over.
                    DataTable dt2 = db.DataTable("select * from N25_Student_Basic where StuId='" + SqlText(modify.Value) + "'  ");
                    if (dt2.Rows.Count != 0)
                    {
                        stuno.Text = dt2.Rows[0]["StuNo"].ToString();
                        name.Text = dt2.Rows[0]["StuName"].ToString();
                        newpwd.Text = "";
                        newpwd_enter.Text = "";

                    }


                    c = 1;
                    nums++;
                    if (nums > 1)
                    {
                        c = 2;
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
        }
        if (c == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else
        {
            if (c == 1)
            {
                // Opens the dialog only when exactly one row was checked. For 0 or more than one,
                // an alert has already been queued.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open')");

            }

        }
        #endregion
    }
    protected void btnSearch1_Click(object sender, EventArgs e)
    {
        // A new search always starts on page 1, in all three places that hold the page number.
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
    }
    protected void nianji_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebuilds the class list to match the grade. The placeholder is detected by its text, and
        // choosing it lists classes of all grades again.
        banji.Items.Clear();
        if (nianji.SelectedItem.Text != "请选择年级...")
        {
            System.Data.DataTable dt1 = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId  where GraId='" + SqlText(nianji.SelectedValue) + "'");
            if (dt1.Rows.Count > 0)
            {
                banji.Items.Add(new ListItem("请选择班级...", " "));
            }
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                banji.Items.Add(new ListItem(dt1.Rows[i].ItemArray[1].ToString(), dt1.Rows[i].ItemArray[0].ToString()));
            }
               
        }
        else
        {
            
            System.Data.DataTable dt1 = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId  ");

            if (dt1.Rows.Count > 0)
            {
                banji.Items.Add(new ListItem("请选择班级...", " "));
            }
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                banji.Items.Add(new ListItem(dt1.Rows[i].ItemArray[1].ToString(), dt1.Rows[i].ItemArray[0].ToString()));
            }
        
        }
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        // Import needs a chosen term and a chosen grade. The grade placeholder's value is a single
        // space.
        if (xueqi.SelectedValue != "00"&&gread.SelectedValue!=" ")
        {
            StringBuilder stb = new StringBuilder();
            string termid=SqlText(xueqi.SelectedValue);
            try
            {
                if (FileUpload1.HasFile)
                {

                    // Reads the uploaded workbook into a DataTable. The loop starts at row index
                    // 1, so the table's first row is not imported.
                    System.Data.DataTable dt = Nopi_Excel.RenderDataTableFromExcel(FileUpload1.FileContent, 0, 0);

                    // Cell positions follow the column order of the Button4 export: 0 name, 5
                    // class code, 7 item number, and so on up to 19 status. An exported sheet can
                    // therefore be imported back.
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                         // StuItemNo from column 7 decides whether the row is a new student or one
                         // already stored.
                         System.Data.DataTable dt2 = db.DataTable("select StuId from N25_Student_Basic   where StuItemNo='" + SqlText(dt.Rows[i][7].ToString()) + "';");
                         // stb is reused for every row, so it is emptied before each row's
                         // statements are built.
                         stb.Remove(0, stb.Length);

                        if (dt2.Rows.Count<=0)
                        {
                            // The new id is the current maximum plus one, e.g. 57 gives 58. On an
                            // empty table, isnull turns the null maximum into 0, giving 1.
                            System.Data.DataTable dt1 = db.DataTable("select isnull(max(StuId),0)+1 from N25_Student_Basic");
                            int stuid = int.Parse(dt1.Rows[0].ItemArray[0].ToString()); 
                            // New students get the fixed initial password written at the end of
                            // this insert. It can be changed later through the password dialog.
                            stb.Append("insert into N25_Student_Basic (StuId,StuItemNo,StuName,StuFirstName,StuSex,StuNative,StuRegion,StuFamilyAddress,StuIdentity,StuSchool,StuInSchoolYear,StuCountry,Stu_QiaoBao,Stu_Edu_dep,Stu_JianLi,Stu_IsGuer,Stu_IsCanJi,Stu_InSchool,Stu_LiuShou,StuStatus,StuPwd)values(" + stuid + ",'" + SqlText(dt.Rows[i][7].ToString()) + "','" + SqlText(dt.Rows[i][0].ToString()) + "','" + SqlText(dt.Rows[i][1].ToString()) + "','" + SqlText(dt.Rows[i][2].ToString()) + "','" + SqlText(dt.Rows[i][3].ToString()) + "','" + SqlText(dt.Rows[i][11].ToString()) + "','" + SqlText(dt.Rows[i][12].ToString()) + "','" + SqlText(dt.Rows[i][8].ToString()) + "','" + SqlText(dt.Rows[i][6].ToString()) + "','" + SqlText(dt.Rows[i][4].ToString()) + "','" + SqlText(dt.Rows[i][9].ToString()) + "','" + SqlText(dt.Rows[i][10].ToString()) + "','" + SqlText(dt.Rows[i][13].ToString()) + "','" + SqlText(dt.Rows[i][14].ToString()) + "','" + SqlText(dt.Rows[i][15].ToString()) + "','" + SqlText(dt.Rows[i][16].ToString()) + "','" + SqlText(dt.Rows[i][17].ToString()) + "','" + SqlText(dt.Rows[i][18].ToString()) + "','" + SqlText(dt.Rows[i][19].ToString()) + "','123456')");
                             // The class is found within the chosen grade by characters 2–3 of
                             // column 5. An exported value built as RIGHT(2021,2)+'03' = "2103"
                             // gives back "03". A cell shorter than four characters makes
                             // Substring throw, and the catch below ends the import at that row.
                             System.Data.DataTable dt4 = db.DataTable("select * from N25_Basic_Class where  ClaGraId='" + SqlText(gread.SelectedValue) + "'  and ClaCode='" + SqlText(dt.Rows[i][5].ToString().Substring(2,2))+"'");
                             if (dt4.Rows.Count>0)
                             {
                                 stb.Append("insert into N25_Student_Change(ChaTerId,ChaClaId,ChaStuId) values('" + termid + "','" + dt4.Rows[0]["ClaId"].ToString() + "','" + stuid.ToString() + "')");
                             }
                             // Each sheet row is written by its own ExecuteSql call, so rows
                             // before a failing one stay stored.
                             db.ExecuteSql(stb.ToString());
                       
                        }
                        else
                        {
                            // An existing student only gets a link for this term if none exists
                            // yet, so re-importing the same sheet adds no duplicate term links.
                            System.Data.DataTable dt3 = db.DataTable("select count(*) from N25_Student_Change where ChaTerId='" + termid + "' and ChaStuId='" + dt2.Rows[0]["StuId"].ToString() + "' ");
                            int cc = int.Parse(dt3.Rows[0][0].ToString());
                            if (cc ==0)
                            {
                             System.Data.DataTable dt4 = db.DataTable("select * from N25_Basic_Class where  ClaGraId='" + SqlText(gread.SelectedValue) + "'  and ClaCode='" +  SqlText(dt.Rows[i][5].ToString().Substring(2,2))+"'");
                             if (dt4.Rows.Count>0)
                             {
                                 stb.Append("insert into N25_Student_Change(ChaTerId,ChaClaId,ChaStuId) values('" + termid + "','" + dt4.Rows[0]["ClaId"].ToString() + "','" + dt2.Rows[0]["StuId"].ToString() + "')");
                             }
                             db.ExecuteSql(stb.ToString());
                            }

                        }
                    }
                    // Every message on this method uses the same type and key, so at most one of
                    // these scripts is registered per request.
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "fggg", "<script>jAlert('数据导入成功!!','提示')</script>");
                  
                }
                else
                {
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "fggg", "<script>jAlert('请选择导入文件!!','提示')</script>");
                }
            }
            catch (Exception quanxian)
            {
                // The exception text is placed into the alert script as it is.
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "fggg", "<script>jAlert('" + quanxian.Message + "','提示')</script>");
            }
        }
        else
        {
            this.Page.ClientScript.RegisterStartupScript(typeof(string), "fggg", "<script>jAlert('请选择学期!!','提示')</script>");
        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        StringBuilder stb = new StringBuilder();
        string terid=ff.GetTerId();
        System.Data.DataTable dt = new System.Data.DataTable();
        if (gread.SelectedValue != " ")
        {
             // The inner joins keep only students linked to a class in term terid and the chosen
             // grade. The column aliases become the sheet headers.
             dt = db.DataTable("select StuName as 姓名,StuFirstName as 曾用名,StuSex as 性别,StuNative as 名族,StuInSchoolYear as 入学年份,RIGHT(StuInSchoolYear,2)+ClaCode as 班级,StuSchool as 学校,StuItemNo as 学籍号, StuIdentity as 身份证号,StuCountry as 国籍,Stu_QiaoBao as 港澳台侨胞,StuRegion as 户籍所在地址,StuFamilyAddress as 家庭常住地区,Stu_Edu_dep as 户籍地教育主管部门,Stu_JianLi as 学习简历,Stu_IsGuer as 是否孤儿,Stu_IsCanJi as 是否残疾,Stu_InSchool as 是否寄宿,Stu_LiuShou as 是否留守儿童,StuStatus as 学籍状态 from N25_Student_Basic inner join N25_Student_Change on ChaStuId=StuId inner join  N25_Basic_Class on ClaId=ChaClaId inner join N25_Basic_Grade on GraId=ClaGraId  where ChaTerId='" + terid + "' and GraId='" + SqlText(gread.SelectedValue) + "'  order by GraId,ClaCode desc");
           
         
           
            if (dt.Rows.Count > 0)
            {
            try
            {
                System.IO.MemoryStream ms;
                ms = Nopi_Excel.RenderDataTableToExcel_1(dt,"示范学校下属学校机构学籍库学生信息列表") as System.IO.MemoryStream;

                // The file name starts with the year and term names. If the term is not found, the
                // current year is used instead.
                System.Data.DataTable dtt = db.DataTable("select YeaName+TerName as kk from N25_Basic_Term inner join N25_Basic_Year on YeaId=TerYeaId where TerId='"+terid +"' ");
                string TermYear = "";
                if (dtt.Rows.Count>0)
                {
                    TermYear = dtt.Rows[0]["kk"].ToString();
                   
                }
                else
                {
                    TermYear = System.DateTime.Now.Year.ToString();
                }
                // The timestamp parts are concatenated without separators or zero padding, so the
                // length of that suffix varies.
                string name = TermYear + "-" + gread.SelectedItem.Text + "" + "示范学校(" + System.DateTime.Now.Year + System.DateTime.Now.Month + System.DateTime.Now.Day + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + System.DateTime.Now.Millisecond + ")";

                Response.Clear();
                // The name is URL-encoded as UTF-8 so non-ASCII characters survive in the header,
                // and .xls is appended.
                Response.AppendHeader("content-disposition", "attachment;filename=" + HttpUtility.UrlEncode(name + "", System.Text.Encoding.UTF8) + ".xls");

                Response.Charset = "GB2312";
                Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");

                Response.BinaryWrite(ms.ToArray());
                ms.Close();
                ms.Dispose();
                // Ends the response after the workbook bytes, so no page markup follows the file.
                Response.End();
            }
            catch (Exception ex)
            {
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "fggg", "<script>jAlert('" + ex.Message + "','提示')</script>");
            }
            }
            else
            {
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "fggg", "<script>jAlert('无数据!!','提示')</script>");
                return;
            }
        }
        else
        {
            this.Page.ClientScript.RegisterStartupScript(typeof(string), "fggg", "<script>jAlert('" + "请选择要导出年级!!" + "','提示')</script>");
        }
 
    }
}
