using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SqlDBOperate;
using System.Data.SqlClient;
using System.IO;

public partial class _torletor_pingfen_manage_Detail : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    TORLETOR_School ffx = new TORLETOR_School();
    static int pagesize;
    static int pagecount;
    int pageIndex;
    int k;
    int recordnum;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request["id"] != null && Request["d1"] != null && Request["d2"] != null)
            {
                // Single quotes are doubled because these values are placed inside quoted SQL
                // literals here and again in bind().
                string recId = Request["id"].ToString().Replace("'", "''");
                string dateFrom = Request["d1"].ToString().Replace("'", "''");
                string dateTo = Request["d2"].ToString().Replace("'", "''");
                // The PinDate filter means a record with no ratings between d1 and d2 returns no
                // row, and the header fields stay empty. With several matching ratings only the
                // first row is used.
                DataTable dt = db.DataTable("select *,GraName+ClaName as kk,YeaName+TerName as ter from  TORLETOR_Student_Rec left join TORLETOR_Student_Pin on PinRecId=RecId left join TORLETOR_Basic_ArcType on ArcTypId=Rectype left join TORLETOR_Student_Basic on StuId=RecStuId left join TORLETOR_Student_Change on ChaStuId=RecStuId left join TORLETOR_Basic_Class on  ClaId=ChaClaId left join TORLETOR_Basic_Grade on GraId=ClaGraId left join TORLETOR_Basic_Term on TerId=RecTerId left join TORLETOR_Basic_Year on YeaId=TerYeaId  where RecId='" + recId + "'   and PinDate>='" + dateFrom + "' and PinDate<='" + dateTo + "' ");
                if (dt.Rows.Count > 0)
                {
                    xueqi.Text = dt.Rows[0]["ter"].ToString();
                    banji.Text = dt.Rows[0]["kk"].ToString();
                    stu.Text = dt.Rows[0]["StuName"].ToString(); title.Text = dt.Rows[0]["RecTitle"].ToString();
                    rec_type.Text = dt.Rows[0]["ArcTypName"].ToString();
                    rec_date.Text = DateTime.Parse(dt.Rows[0]["RecDate"].ToString()).ToShortDateString();
                    DateTime d1 = DateTime.Parse(dt.Rows[0]["RecDate"].ToString());
                    string week = "";
                    // DayOfWeek.ToString() returns the English enum name regardless of culture,
                    // which is why the comparisons below use English names.
                    week = d1.DayOfWeek.ToString();
                    string xingqi = "";
                    if (week == "Monday")
                    {
                        xingqi = "星期一";
                    }
                    else if (week == "Tuesday")
                    {
                        xingqi = "星期二";
                    }
                    else if (week == "Wednesday")
                    {
                        xingqi = "星期三";
                    }
                    else if (week == "Thursday")
                    {
                        xingqi = "星期四";
                    }
                    else if (week == "Friday")
                    {
                        xingqi = "星期五";
                    }
                    else if (week == "Saturday")
                    {
                        xingqi = "星期六";
                    }
                    else if (week == "Sunday")
                    {
                        xingqi = "星期日";
                    }
                    rec_date.Text += " " + xingqi;
                    // RecContext is stored HTML-encoded. Decoding it lets the Literal render it as
                    // markup.
                    Literal1.Text = Server.HtmlDecode(dt.Rows[0]["RecContext"].ToString());
                    if (dt.Rows[0]["Recfile"].ToString() != "")
                    {
                        // Each stored name is followed by ':', so the last split element is the
                        // empty tail and is skipped. For example, "a.mp3:b.doc:" splits into three
                        // parts, so x = 2.
                        int x = dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":")).Length - 1;
                        string isPictures = "";
                        string isExt = String.Empty;
                        string strExt = String.Empty;;
                        DataTable dtsf = new DataTable("dt_dry");
                        dtsf.Columns.Add(new DataColumn("id", Type.GetType("System.Int32")));
                        dtsf.Columns.Add(new DataColumn("name", Type.GetType("System.String")));
                        dtsf.Columns.Add(new DataColumn("fullname", Type.GetType("System.String")));
                        for (int i = 0; i < x; i++)
                        {
                            // Names whose file is missing from ~/upload are skipped, but i still
                            // advances, so the id column can have gaps.
                            string filename = Server.MapPath("~/upload/" + dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].ToString());
                            if (File.Exists(filename))
                            {
                                FileInfo f1 = new FileInfo(filename);
                                long s = f1.Length;
                                double ds = double.Parse(s.ToString());
                                // Size in KB, rounded to two decimals. Above 1000 KB it becomes MB
                                // by dividing by 1000. Example: 1536 bytes gives 1.5 KB, and
                                // 2,048,000 bytes gives 2000 KB, then 2 MB.
                                double d = (Math.Round(ds / 1024 * 100) * 0.01);

                                string u = "KB";
                                if (d > 1000)
                                {
                                    d = (Math.Round(d * 0.001 * 100) * 0.01);
                                    u = "MB";
                                }
                                DataRow dr = dtsf.NewRow();
                                dr["id"] = i;
                                dr["name"] = HttpUtility.UrlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].ToString());
                                // The display name drops the first 17 characters of the stored
                                // name, so every stored name must be at least 17 characters long
                                // or Substring throws.
                                dr["fullname"] = HttpUtility.HtmlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Substring(17, dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Length - 17)) + " <span style='color: Green; font-size: 11;'>" + d + u + "</span>";
                                dtsf.Rows.Add(dr);
                                //                取得附件文件名
                                string s0 = HttpUtility.UrlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].ToString());
                                //判断是不是文件
                                //如果不是文件附件的ext=""
                                if (s0 != "")
                                {
                                    //截取文件的ext(后缀名)
                                    strExt = s0.Substring(s0.LastIndexOf('.') + 1).ToLower();
                                }
                                else
                                {
                                    strExt = "";
                                }

                                //媒体类型，方便显示
                                isPictures = "avi,mpg,mpeg,wmv,wma,asf,mid,mp3,rm,ram,rmvb,mov,amr,3gp";
                                if (isPictures.IndexOf("isExt") >= -1) //判断
                                    switch (strExt)
                                    {
                                        // strExt is the text after the last dot of the URL-encoded
                                        // name. A name with no dot yields the whole name and
                                        // matches no case.
                                        case "wma":
                                        case "asf":
                                        case "mid":
                                        case "mp3":
                                            music.Text += "<a  href='#' onclick=show_music('" + Request.Url.Host + Request.ApplicationPath + "/upload/" + HttpUtility.UrlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].ToString()) + "')>" + HttpUtility.HtmlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Substring(17, dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Length - 17)) + "</a><br/>";
                                            break;
                                        case "mpg":
                                        case "mpeg":
                                        case "wmv":
                                        case "avi":
                                            video.Text += "<a   href='#' onclick=show_video_1('" + Request.Url.Host + Request.ApplicationPath + "/upload/" + HttpUtility.UrlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].ToString()) + "')>" + HttpUtility.HtmlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Substring(17, dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Length - 17)) + "</a><br/>";
                                            break;
                                        case "rm":
                                        case "ram":
                                        case "rmvb":
                                            video.Text += "<a  href='#' onclick=show_video_2('" + Request.Url.Host + Request.ApplicationPath + "/upload/" + HttpUtility.UrlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].ToString()) + "')>" + HttpUtility.HtmlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Substring(17, dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Length - 17)) + "</a><br/>";
                                           break;
                                        case "mov":
                                        case "amr":
                                        case "3gp":
                                            video.Text += "<a  href='#' onclick=show_video_3('" + Request.Url.Host + Request.ApplicationPath + "/upload/" + HttpUtility.UrlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].ToString()) + "')>" + HttpUtility.HtmlEncode(dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Substring(17, dt.Rows[0]["Recfile"].ToString().Split(Convert.ToChar(":"))[i].Length - 17)) + "</a><br/>";
                                           break;
                                    }
                            }
                        }
                        DataList2.DataSource = dtsf; DataList2.DataBind();
                    }
                }
                // An aggregate without GROUP BY always returns one row. With no ratings the count
                // is 0 and the average is NULL, which ToString turns into an empty string.
                dt = db.DataTable("select  cast( Round(avg(PinScore),3) as varchar(50) ) as k,count (PinScore) as count1  from TORLETOR_Student_Pin where PinRecId='" + recId + "' and PinDate>='" + dateFrom + "' and PinDate<='" + dateTo + "' ");
                if (dt.Rows.Count > 0)
                {
                    Label6.Text = "共有" + dt.Rows[0]["count1"].ToString() + "人评价，平均分为：" + dt.Rows[0]["k"].ToString() + "分";
                }
            }
            else
            {
                // Ending the response keeps bind() from running, since it reads the same three
                // parameters without null checks.
                Response.End();
            }
            bind();
        }
    }
    protected void bind()
    {
        pagesize = 20; //每页显示记录数
        FastPaging fp = new FastPaging();
        string sqlstr = "";
        {
            string recId = Request["id"].ToString().Replace("'", "''");
            string dateFrom = Request["d1"].ToString().Replace("'", "''");
            string dateTo = Request["d2"].ToString().Replace("'", "''");
            sqlstr = SqlDBOperate.TORLETOR_School.GetSqln_25_pingfen_manage_Detail(DropDownList1.SelectedValue, recId, dateFrom, dateTo);
            string str_calc = "select count( *) as TopicID from TORLETOR_Student_Pin " + sqlstr;
            recordnum = int.Parse(fp.GetrecordCount(str_calc));
            recordcount.Text = recordnum.ToString();
            if (recordnum == 0)
            {
                page_count.Text = "1";
                Panel1.Visible = false;
                DataList1.Visible = false;
            }
            else
            {
                DataList1.Visible = true; Panel1.Visible = true;
            }
        }
        {
            // The page count rounds up: 45 records at 20 per page give 3 pages, 40 give 2, and 0
            // give 0.
            if (recordnum % pagesize == 0)
            {
                pagecount = recordnum / pagesize;
            }
            else
            {
                pagecount = recordnum / pagesize + 1;
            }
            page_count.Text = Convert.ToString(pagecount);
        }
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        // This check runs after the upper clamp, so with 0 pages the label is first set to "0" and
        // then ends up at "1".
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // pageIndex is zero-based for the paging query, while the label holds the one-based page.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        if (sqlstr != "")
        {
            // The count query uses sqlstr as the text right after the table name. Paging receives
            // it with its first six characters cut off.
            sqlstr = sqlstr.Substring(6);
        }
        string str1query = FastPaging.Paging(pagesize, pageIndex, recordnum, "TORLETOR_Student_Pin",
         "*", "PinId", true, sqlstr);
        DataSet ds = new DataSet();
        ds = SqlDBOperate.SqlHelper.ExecuteDataset(SqlDBOperate.SqlHelper.Getconnstr() ,CommandType.Text, str1query);
        // The page query still runs when there are no records, but nothing is bound, and DataList1
        // was already hidden above.
        if (recordnum == 0)
        {
            return;
        }

        DataList1.DataSource = ds;
        DataList1.DataBind();
        DataList1.Caption = "评价详情（" + recordnum + "条）";
        DataList1.CaptionAlign = System.Web.UI.WebControls.TableCaptionAlign.Left;
        DataList1.CellPadding = 0;
        DataList1.CellSpacing = 0;
        {
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager gets the one-based page number from the label, not pageIndex.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }

    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // bind() reads the page from the label, so the new page must be written there first.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The page label is not reset here, but bind() clamps it to the new page count.
        bind();
    }
}
