/*
 * Shows one student record picked by the `id` query value. On first load it fills labels with the
 * term, class, student, title, type and dated weekday, renders the stored content, and lists
 * attachments found under ~/upload, sorting audio, video and image files into separate literals.
 * It then shows the count and average of the record's evaluation scores, and bind() pages the
 * evaluation rows from N25_Student_Pin into DataList1. The one-based page number is kept in the
 * page_indexpage label between postbacks, and both the pager and the drop-down call bind() again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SqlDBOperate;
using System.IO;

public partial class _admin_N25_Student_Rec_Detail : System.Web.UI.Page
{




    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    N25_School ffx = new N25_School();
    /// <summary>
    /// Static, so these two values are shared by every instance of this page in the application
    /// rather than kept per request.
    /// </summary>
    protected static int pagesize;
    protected static int pagecount;
    /// <summary>
    /// pageIndex is the zero-based page that bind() computes from the one-based label; the local
    /// string k in Page_Load hides this field.
    /// </summary>
    private int pageIndex,k;

    /// <summary>
    /// Total number of evaluation rows matching the current filter, set by bind() and used for the
    /// page count and the caption.
    /// </summary>
    int recordnum;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Record details and attachments are built only on the first request; on postbacks only
        // bind() runs, through the event handlers.
        if (!IsPostBack)
        {
            //更新当前学年
            N25_School.start("5");
            GetUser user = new GetUser();
            if (Request["id"] != null)
            {
                //显示当前记录信息
                System.Data.DataTable dt_recd = db.DataTable("select *,GraName+ClaName as kk,YeaName+TerName as ter from  N25_Student_Rec left join N25_Basic_ArcType on ArcTypId=Rectype left join N25_Student_Basic on StuId=RecStuId left join N25_Student_Change on ChaStuId=RecStuId left join N25_Basic_Class on  ClaId=ChaClaId left join N25_Basic_Grade on GraId=ClaGraId left join N25_Basic_Term on TerId=RecTerId left join N25_Basic_Year on YeaId=TerYeaId  where RecId='" + Request["id"].ToString().Replace("'", "''") + "'");
                // If no record matches the id, the detail labels stay empty, but the evaluation
                // summary and list are still loaded.
                if (dt_recd.Rows.Count > 0)
                {
                    xueqi.Text = dt_recd.Rows[0]["ter"].ToString();
                    banji.Text = dt_recd.Rows[0]["kk"].ToString();
                    stu.Text = dt_recd.Rows[0]["StuName"].ToString();
                    title.Text = dt_recd.Rows[0]["RecTitle"].ToString();
                    rec_type.Text = dt_recd.Rows[0]["ArcTypName"].ToString();
                    rec_date.Text = DateTime.Parse(dt_recd.Rows[0]["RecDate"].ToString()).ToShortDateString();
                    // DayOfWeek.ToString() yields the English day name, which the chain below maps
                    // to the Chinese label appended after the short date.
                    DateTime dt = DateTime.Parse(dt_recd.Rows[0]["RecDate"].ToString());
                    String week = "";
                    week = dt.DayOfWeek.ToString();
                    String weekday = "";
                    if (week == "Monday")
                        weekday = "星期一";
                    else if (week == "Tuesday")
                        weekday = "星期二";
                    else if (week == "Wednesday")
                        weekday = "星期三";
                    else if (week == "Thursday")
                        weekday = "星期四";
                    else if (week == "Friday")
                        weekday = "星期五";
                    else if (week == "Saturday")
                        weekday = "星期六";
                    else if (week == "Sunday") 
                        weekday = "星期日";
                    rec_date.Text += " " + weekday;
                    // The content is decoded before being placed in a Literal, so stored encoded
                    // markup renders as HTML.
                    Literal1.Text = Server.HtmlDecode(dt_recd.Rows[0]["RecContext"].ToString());
                    //显示附件
                    if (dt_recd.Rows[0]["Recfile"].ToString() != "")
                    {


                        // Counts separators rather than parts, so anything after the last ':' is
                        // ignored; for example "a.jpg:b.mp3:" splits into 3 parts and the loop
                        // visits only a.jpg and b.mp3.
                        int str_num = dt_recd.Rows[0]["Recfile"].ToString().Split(':').Length - 1;
                        string Str = string.Empty;
                        string k = string.Empty;
                        //附件数据源
                        DataTable dt_file = new DataTable("dt_dry");
                        //创建数据列
                        dt_file.Columns.Add(new DataColumn("id", typeof(int)));
                        dt_file.Columns.Add(new DataColumn("name", typeof(string)));
                        dt_file.Columns.Add(new DataColumn("fullname", typeof(string)));

                        for (int i = 0; i < str_num; i++)
                        {
                            //获取文件路径
                            string fp = Server.MapPath("~/upload/" + dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].ToString());
                            //判断文件是否存在
                            if (File.Exists(fp))
                            {
                                //判断文件大小


                                FileInfo file = new FileInfo(fp);
                                double m = double.Parse(file.Length.ToString());
                                // Converts bytes to KB rounded to two decimals; for example
                                // 2,560,000 bytes gives 2500 KB.
                                double size = Math.Round(m / 1024d * 100) * 0.01;
                                string dw = "KB";
                                // Above 1000 KB the value is scaled by 1000, not 1024, so 2500 KB
                                // becomes 2.5 MB.
                                if (size > 1000)
                                {
                                    size = Math.Round(size * 0.001 * 100) * 0.01;
                                    dw = "MB";
                                }
                                //填充数据源
                                DataRow dr = dt_file.NewRow();
                                // id keeps the position in the stored list, so a missing file
                                // leaves a gap in the ids.
                                dr["id"] = i;
                                dr["name"] = HttpUtility.UrlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].ToString());
                                // The display name drops the first 17 characters of the stored
                                // name, which assumes every stored name is at least that long; the
                                // size is appended in a green span.
                                dr["fullname"] = HttpUtility.HtmlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Substring(17, dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Length - 17)) + " <span style='color: Green; font-size: 11;'>" + size.ToString() + dw + "</span>";
                                dt_file.Rows.Add(dr);
                                //媒体附件解析方式

                                Str = HttpUtility.UrlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].ToString());
                                // The extension is taken from the URL-encoded name after its last
                                // dot and lowercased before the switch compares it.
                                if (Str != "")
                                    k = Str.Substring(Str.LastIndexOf('.') + 1).ToLower();
                                else
                                    k = "";
                                string a = "avi,mpg,mpeg,wmv,wma,asf,mid,mp3,rm,ram,rmvb,mov,amr,3gp,JPEG,TIFF,RAW,BMP,GIF,PNG,jpg,gif,bmp,jpeg,png";
                                if (a.IndexOf("isExt")>= -1)
                                {
                                    // Each media group appends a link whose onclick passes host,
                                    // application path and the encoded upload path to a
                                    // client-side player function; extensions outside these groups
                                    // only appear in DataList2.
                                    switch (k)
                                    {
                                        case "wma":
                                        case "asf":
                                        case "mid":
                                        case "mp3":
                                            music.Text = music.Text + "<a  href='#' onclick=show_music('" + Request.Url.Host + Request.ApplicationPath + "/upload/" + HttpUtility.UrlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].ToString()) + "')>" + HttpUtility.HtmlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Substring(17, dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Length - 17)) + "</a><br/>";
                                            break;
                                        case "avi":
                                        case "mpg":
                                        case "mpeg":
                                        case "wmv":
                                            video.Text = video.Text + "<a   href='#' onclick=show_video_1('" + Request.Url.Host + Request.ApplicationPath + "/upload/" + HttpUtility.UrlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].ToString()) + "')>" + HttpUtility.HtmlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Substring(17, dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Length - 17)) + "</a><br/>";
                                            break;
                                        case "rm":
                                        case "ram":
                                        case "rmvb":
                                            video.Text = video.Text + "<a  href='#' onclick=show_video_2('" + Request.Url.Host + Request.ApplicationPath + "/upload/" + HttpUtility.UrlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].ToString()) + "')>" + HttpUtility.HtmlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Substring(17, dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Length - 17)) + "</a><br/>";
                                            break;
                                        case "mov":
                                        case "amr":
                                        case "3gp":
                                            video.Text = video.Text + "<a  href='#' onclick=show_video_3('" + Request.Url.Host + Request.ApplicationPath + "/upload/" + HttpUtility.UrlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].ToString()) + "')>" + HttpUtility.HtmlEncode(dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Substring(17, dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].Length - 17)) + "</a><br/>";
                                            break;
                                        case "JPEG":
                                        case "TIFF":
                                        case "RAW":
                                        case "BMP":
                                        case "GIF":
                                        case "PNG":
                                        case "jpg":
                                        case "gif":
                                        case "bmp":
                                        case "jpeg":
                                        case "png":
                                            // Images are embedded directly with a relative path to
                                            // the upload folder, using the raw stored name.
                                            photo.Text = photo.Text + "<img src='../upload/" + dt_recd.Rows[0]["Recfile"].ToString().Split(':')[i].ToString() + "' />";
                                            break;
                                        default:
                                            break;
                                    }
                                }
                              
                              
                            }
                        }
                        // Only attachments whose file exists on disk reach this list.
                        DataList2.DataSource = dt_file;
                        DataList2.DataBind();
                    }
                  
                }

                //显示评价
                dt_recd = db.DataTable("select  cast( Round(avg(PinScore),3) as varchar(50) ) as k,count (PinScore) as count1  from N25_Student_Pin where PinRecId='" + Request["id"].ToString().Replace("'", "''") + "'");
                if (dt_recd.Rows.Count > 0)
                {
                    // The aggregate query returns one row even with no evaluations, giving a count
                    // of 0 and an empty average.
                    Label6.Text = "共有" + dt_recd.Rows[0]["count1"].ToString() + "人评价，平均分为：" + dt_recd.Rows[0]["k"].ToString() + "分";
                }
            }
            else
            {

                // Ends the response when no id is given, so the bind() call below is never reached
                // in that case.
                Response.End();
            }
         
             // Loads the first page of evaluations after the record details are filled.
             bind();
        }
    }
   


    protected void bind()
    {
        pagesize = 20;
        FastPaging fp = new FastPaging();
        string sqlstr = "";

       
       // The filter clause is built from the drop-down value and the record id; the count query
       // appends it unchanged after the table name.
       sqlstr = N25_School.GetSqlString_N25_Student_Pin(DropDownList1.SelectedValue, Request["id"].ToString());
       
       
        string count_sqlstr = "select count( *) as TopicID from N25_Student_Pin " + sqlstr;
        recordnum = Int32.Parse(fp.GetrecordCount(count_sqlstr));
        this.recordcount.Text = recordnum.ToString();
        // With no rows the list and the paging panel are hidden, and the method returns before
        // binding data.
        if (recordnum == 0)
        {
            this.page_count.Text = "1";
            Panel1.Visible = false;
            DataList1.Visible = false;
        }
        else
        {
            DataList1.Visible = true;
            Panel1.Visible = true;
        }
        // Rounds the page count up; for example 45 rows with 20 per page gives 2 full pages plus
        // 1, so 3.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;

        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        this.page_count.Text = System.Convert.ToString(pagecount);
        // Clamps the requested page to the valid range; with zero rows pagecount is 0, so the
        // label is set to 0 and then raised to 1.
        if (Int32.Parse(this.page_indexpage.Text) > pagecount)
        {
            this.page_indexpage.Text = pagecount.ToString();
        }
        if (Int32.Parse(this.page_indexpage.Text) < 1)
        { this.page_indexpage.Text = "1"; }
        // Converts the one-based label to the zero-based index that FastPaging.Paging expects.
        pageIndex = Int32.Parse(this.page_indexpage.Text) - 1;
        this.lb_pageid.Text = pageIndex.ToString();
        if (sqlstr != "")
        {
            // Drops the first six characters of the clause before passing it to FastPaging.Paging,
            // which gets the condition separately from the table name.
            sqlstr = sqlstr.Substring(6);
        }
        // Builds the query for one page of N25_Student_Pin rows ordered on PinId, using the record
        // count so the last page is sized correctly.
        string sqlnew = FastPaging.Paging(pagesize, pageIndex, recordnum, "N25_Student_Pin", "*", "PinId", true, sqlstr);
        DataSet adminlist = new DataSet();
        adminlist = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlnew);
        // The page query still runs with zero rows, but its result is not bound.
        if (recordnum == 0) { return; }

        DataList1.DataSource = adminlist;
        DataList1.DataBind();
        this.DataList1.Caption = "评价详情（" + recordnum + "条）";
        this.DataList1.CaptionAlign = TableCaptionAlign.Left;
        this.DataList1.CellPadding = 0;
        this.DataList1.CellSpacing = 0;
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        // The pager receives the one-based page number, matching what Pager_PageChanged later
        // copies back into the label.
        PagerButtom.CurrentPageIndex = Int32.Parse(this.page_indexpage.Text);

    }



    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // Stores the pager's chosen page in the label that bind() reads and clamps.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();

    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A new filter recomputes the record count; the stored page number is kept and clamped by
        // bind() if it now exceeds the page count.
        bind();
    }
}
