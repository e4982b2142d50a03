/*
 * Builds a Word .doc of an exam paper by driving Word through COM interop, and returns a message
 * string that reports the outcome. CreateWordFile reads the paper's kind from the database and
 * takes one of three branches: a paper of hand-picked questions, a paper whose questions are drawn
 * at random by difficulty, or a mix of the two. Each branch queries the sections and writes a page
 * header, a title with the total score, a numbered heading per section and one line per question.
 * It then saves the file to the upload folder, quits Word and passes the path to
 * quanxian.delwenjian. SqlText and SqlNumber format row values for the concatenated SQL, MathtoStr
 * numbers the sections, and QuitWord shuts Word down after a failure.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Office.Interop.Word;


namespace OnLineTest_quanxian
{
    /// <summary>
    /// Holds one database helper per instance, and every query in a CreateWordFile call goes
    /// through it. Each branch starts and quits its own Word instance, so no Word state is kept
    /// between calls.
    /// </summary>
    public class Create_WordFile
    {
        /// <summary>
        /// Created with the instance from a configuration key string. Every query below is sent
        /// through it as concatenated SQL text and comes back as a DataTable.
        /// </summary>
        private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");

        /// <summary>
        /// 将试卷创建成Word文件
        /// </summary>
        /// <param name="pid">要创建的试卷id</param>
        public string CreateWordFile(string pid, System.Web.UI.Page page)
        {
            // If the paper kind matches none of the three branch labels, this stays empty and the
            // caller gets an empty string.
            string result = "";
            // A null id becomes empty, and each apostrophe is doubled so the id can sit inside the
            // quoted literals of the queries; for example a'b becomes a''b.
            pid = (pid ?? "").Replace("'", "''");
            // The paper id must match a row. Rows[0] is read here and in the else-if tests with no
            // count check and outside any try block, so an unknown id throws out of this method.
            DataTable dt_C = db.DataTable("select Pap_chuti from tbl_paper where Pap_id='" + pid + "';");
            // The labels are compared exactly. This branch handles papers whose questions were
            // picked one by one into tbl_paper_ChooseTopic.
            if (dt_C.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
            {
                // Returns the sections in Tid_xuhao order, each joined to its question-type row.
                // tishu counts the picked questions whose Gtid equals the section's Tid, and the
                // section heading prints that count.
                DataTable dt_fix = db.DataTable("select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType where TidPaperid='" + pid + "' order by Tid_xuhao asc  ");
                // Declared outside the try so the catch can reach the instance. It stays null
                // until Word is started, and QuitWord checks for that.
                Microsoft.Office.Interop.Word.Application winWord = null;
                try
                {
                    // Missing.Value fills every optional COM parameter, so Word applies its own
                    // default for each one.
                    object nothing = System.Reflection.Missing.Value;
                    string docname = "";
                    string docpath = "";
                    // Typed as object because SaveAs takes the file name by ref object. It stays
                    // null when the header query returns no row.
                    object doc = null;
                    // With no sections, Word is never started and the failure message is returned.
                    if (dt_fix.Rows.Count > 0)
                    {
                        // Total score for the title: each picked question adds its section's
                        // Tid_Score, so a section of 4-point questions with 3 picks adds 12.
                        DataTable dt_header = db.DataTable("select top 1 Paper_name,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc from tbl_paper a where Pap_id='" + pid + "' ");
                        if (dt_header.Rows.Count > 0)
                        {
                            // The file name is the paper name plus .doc, so two papers with the
                            // same name write to the same file.
                            docname = dt_header.Rows[0]["Paper_name"].ToString() + ".doc";
                            // MapPath resolves the app-relative upload folder to a physical
                            // directory. SaveAs writes there, and delwenjian later gets the path
                            // from it.
                            docpath = page.Server.MapPath("~/upload/");
                            doc = docpath + docname;
                        }

                        // Starts a new Word process through COM. From here on, any failure has to
                        // quit it, which the catch does through QuitWord.
                        winWord = new Microsoft.Office.Interop.Word.ApplicationClass();   //打开Word

                        Document document = winWord.Documents.Add(ref nothing, ref nothing,
                                                                    ref nothing, ref nothing);  //新建文件

                        // Switches to outline view and then to the primary header, so the next
                        // insert goes into the page header rather than the body.
                        winWord.ActiveWindow.View.Type = WdViewType.wdOutlineView;
                        // SeekView chooses which story the selection edits; here it is the primary
                        // header story.
                        winWord.ActiveWindow.View.SeekView = WdSeekView.wdSeekPrimaryHeader;
                        if (dt_header.Rows.Count > 0)
                        {
                            // The header shows the paper name in square brackets.
                            winWord.ActiveWindow.ActivePane.Selection.InsertAfter("[" + dt_header.Rows[0]["Paper_name"].ToString() + "]");
                        }
                        else
                        {
                            // A fixed placeholder is used when the header query found no row.
                            winWord.ActiveWindow.ActivePane.Selection.InsertAfter("[页眉]");
                        }
                        // Right-aligns the header paragraph that holds the inserted text, before
                        // the view returns to the body.
                        winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
                        // Returns to the main document. The body typing below must come after
                        // this, or it would land in the header.
                        winWord.ActiveWindow.View.SeekView = WdSeekView.wdSeekMainDocument;//返回正标

                        // Applies to the current body paragraph, and paragraphs typed later
                        // inherit this formatting from it.
                        winWord.Selection.ParagraphFormat.LineSpacing = 15f;//设置文档的行间距为 15 磅

                        // Boxed as object because MoveDown takes its arguments by ref object; 10
                        // is the number of lines to move.
                        object count = 10;

                        object WdLine = WdUnits.wdLine;//换一行;

                        // Moves the insertion point down by up to 10 lines. Word stops at the last
                        // line when fewer lines exist, which puts the next typing at the end of
                        // what is already written. Extend is left at its default.
                        winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;

                        // Font settings on the selection apply to text typed after them, so the
                        // title, headings and questions all use this face at 10.5 pt.
                        winWord.Selection.Font.Name = "楷体_GB2312";
                        winWord.Selection.Font.Size = 10.5f;
                        if (dt_header.Rows.Count > 0)
                        {
                            // The title joins the paper name with the total from the header query.
                            // For example, a name with a total of 100 prints as the name followed
                            // by (共100 分).
                            winWord.Selection.TypeText(dt_header.Rows[0]["Paper_name"].ToString() + "(共" + dt_header.Rows[0]["guding_sc"].ToString() + " 分)");
                            // Centres the paragraph just typed. The section headings below set
                            // their own paragraphs back to left.
                            winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                        }

                        // Counts sections from 1. It always equals i + 1 and is the number passed
                        // to MathtoStr.
                        int bigindex = 0;
                        for (int i = 0; i < dt_fix.Rows.Count; i++)
                        {
                            bigindex++;
                            // Each section starts by moving to the end and opening a new
                            // paragraph, so a heading never overwrites earlier text.
                            winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                            winWord.Selection.TypeParagraph();
                            // For the second section with 5 questions at 2 points each, MathtoStr
                            // supplies 二、, tishu supplies the 5 and Tid_Score the 2.
                            winWord.Selection.TypeText("第" + MathtoStr(bigindex) + "部分 " + dt_fix.Rows[i]["Typ_name"].ToString() + " (" + dt_fix.Rows[i]["TidTitle"].ToString() + ")  共" + dt_fix.Rows[i]["tishu"].ToString() + "小题，每题" + dt_fix.Rows[i]["Tid_Score"].ToString() + "分");
                            winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                            

                            //-------------拿到固定题库的小题目--------------
                            DataTable dt_fixitem = db.DataTable("select * from tbl_paper_ChooseTopic inner join tbl_Topic on Top_id=Gtopid inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id     where Gtid=" + SqlNumber(dt_fix.Rows[i]["Tid"]) + " and Top_state='可用' ");
                            // The query above lists the section's picked questions whose state is
                            // 可用, joined to their type and chapter. It has no ORDER BY, so the
                            // questions appear in whatever order the database returns them.
                            if (dt_fixitem.Rows.Count > 0)
                            {
                                string daan_img = "";
                                // Question numbers restart at 1 in every section.
                                int orderno = 0;
                                for (int ii = 0; ii < dt_fixitem.Rows.Count; ii++)
                                {
                                    orderno++;
                                    winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                                    winWord.Selection.TypeParagraph();
                                    // Each line is 第n题, then the theme HTML-decoded and passed
                                    // through quanxian.ParseTags, then the chapter and type in
                                    // brackets.
                                    daan_img = "第" + orderno.ToString() + "题" + quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem.Rows[ii]["Top_Theme"].ToString())) + "【章节：" + dt_fixitem.Rows[ii]["K_Name"].ToString() + " 题型：" + dt_fixitem.Rows[ii]["Typ_name"].ToString() + "】";
                                    winWord.Selection.TypeText(daan_img);
                                    winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                                    // Two empty paragraphs follow each question, which leaves
                                    // blank lines under it in the document.
                                    winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                                    winWord.Selection.TypeParagraph();
                                    winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                                    winWord.Selection.TypeParagraph();
                                    // Typing an empty string adds nothing, so the cursor stays in
                                    // the second empty paragraph.
                                    winWord.Selection.TypeText("");// 写内容
                                }
                            }
                        }
                        // Ends the body with one more paragraph before the save.
                        winWord.Selection.TypeParagraph();

                        // 保存文档
                        document.SaveAs(ref doc, ref nothing, ref nothing, ref nothing,
                                        ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing);

                        // 关闭文档
                        document.Close(ref nothing, ref nothing, ref nothing);
                        //关闭Word
                        winWord.Quit(ref nothing, ref nothing, ref nothing);
                        // The message is set before delwenjian runs. If that call throws, the
                        // catch replaces it with the exception's message.
                        result = docname + "文档生成成功";
                        //删除文档
                        quanxian _bll = new quanxian();
                        // Receives the full saved path and the current HttpContext, only after the
                        // document is closed and Word has quit.
                        _bll.delwenjian(docpath + docname, HttpContext.Current);
                    }
                    else
                    {
                        // docname is still empty here because it is set only after sections are
                        // found, so the message is the failure text alone.
                        result = docname + "抱歉,试卷内容为空,生成试卷失败!!!";
                    }
                }
                catch (Exception nos)
                {
                    // Only this branch returns the exception's own message; the other two return a
                    // fixed text.
                    result = nos.Message.ToString();
                    // Quits the Word instance started above, if there is one, without saving, so
                    // no Word process is left running after a failure.
                    QuitWord(winWord);
                }
            }
            else if (dt_C.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
            {
                // Each section row carries Tid_Count, used directly as tishu, plus the
                // per-difficulty counts and the type and chapter to draw from.
                DataTable dt_fix = db.DataTable("select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType where TidPaperid='" + pid + "' order by Tid_xuhao asc ");
                Microsoft.Office.Interop.Word.Application winWord = null;
                try
                {
                    object nothing = System.Reflection.Missing.Value;
                    string docname = "";
                    string docpath = "";
                    object doc = null;
                    if (dt_fix.Rows.Count > 0)
                    {
                        // The total is the sum of Tid_Count × Tid_Score over all sections; for
                        // example, 10 questions at 2 points plus 5 at 4 points gives 40.
                        DataTable dt_header = db.DataTable("select top 1 Paper_name,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc from tbl_paper a where Pap_id='" + pid + "' ");
                        if (dt_header.Rows.Count > 0)
                        {
                            docname = dt_header.Rows[0]["Paper_name"].ToString() + ".doc";
                            docpath = page.Server.MapPath("~/upload/");
                            doc = docpath + docname;
                        }
                        winWord = new Microsoft.Office.Interop.Word.ApplicationClass();   //打开Word

                        Document document = winWord.Documents.Add(ref nothing, ref nothing,
                                                                    ref nothing, ref nothing);  //新建文件

                        winWord.ActiveWindow.View.Type = WdViewType.wdOutlineView;
                        winWord.ActiveWindow.View.SeekView = WdSeekView.wdSeekPrimaryHeader;
                        if (dt_header.Rows.Count > 0)
                        {
                            winWord.ActiveWindow.ActivePane.Selection.InsertAfter("[" + dt_header.Rows[0]["Paper_name"].ToString() + "]");
                        }
                        else
                        {
                            winWord.ActiveWindow.ActivePane.Selection.InsertAfter("[页眉]");
                        }
                        winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
                        winWord.ActiveWindow.View.SeekView = WdSeekView.wdSeekMainDocument;//返回正标

                        winWord.Selection.ParagraphFormat.LineSpacing = 15f;//设置文档的行间距为 15 磅

                        object count = 10;

                        object WdLine = WdUnits.wdLine;//换一行;

                        winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;

                        winWord.Selection.Font.Name = "楷体_GB2312";
                        winWord.Selection.Font.Size = 10.5f;
                        if (dt_header.Rows.Count > 0)
                        {
                            // Prints the total from suiji_sc in the same way the fixed branch
                            // prints guding_sc.
                            winWord.Selection.TypeText(dt_header.Rows[0]["Paper_name"].ToString() + "(共" + dt_header.Rows[0]["suiji_sc"].ToString() + " 分)");
                            winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                        }

                        int bigindex = 0;
                        for (int i = 0; i < dt_fix.Rows.Count; i++)
                        {
                            bigindex++;
                            winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                            winWord.Selection.TypeParagraph();
                            winWord.Selection.TypeText("第" + MathtoStr(bigindex) + "部分 " + dt_fix.Rows[i]["Typ_name"].ToString() + " (" + dt_fix.Rows[i]["TidTitle"].ToString() + ")  共" + dt_fix.Rows[i]["tishu"].ToString() + "小题，每题" + dt_fix.Rows[i]["Tid_Score"].ToString() + "分");
                            winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                            //-------------拿到随机题库的小题目--------------
                            DataTable dt_fixitem_easy = db.DataTable("select top " + SqlNumber(dt_fix.Rows[i]["Tid_easy"]) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + SqlText(dt_fix.Rows[i]["TidType"]) + "' and Top_Cha_id='" + SqlText(dt_fix.Rows[i]["Tid_chouti"]) + "'  and top_diffculty='容易' and Top_state='可用'  order by newid()");
                            // The medium and hard draws differ from the easy one only in the count
                            // column and the difficulty label.
                            DataTable dt_fixitem_middle = db.DataTable("select top " + SqlNumber(dt_fix.Rows[i]["Tid_middle"]) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + SqlText(dt_fix.Rows[i]["TidType"]) + "' and Top_Cha_id='" + SqlText(dt_fix.Rows[i]["Tid_chouti"]) + "'  and top_diffculty='中等'  and Top_state='可用' order by newid()");
                            DataTable dt_fixitem_high = db.DataTable("select top " + SqlNumber(dt_fix.Rows[i]["Tid_high"]) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + SqlText(dt_fix.Rows[i]["TidType"]) + "' and Top_Cha_id='" + SqlText(dt_fix.Rows[i]["Tid_chouti"]) + "'  and top_diffculty='困难'  and Top_state='可用' order by newid()");

                            // Merges the three draws into one table holding only the three columns
                            // the writing loop reads: easy first, then medium, then hard. Question
                            // numbers therefore run through the difficulties in that order.
                            DataTable dt_fixitem = new DataTable();
                            dt_fixitem.Columns.Add(new DataColumn("Top_Theme", typeof(string)));
                            dt_fixitem.Columns.Add(new DataColumn("K_Name", typeof(string)));
                            dt_fixitem.Columns.Add(new DataColumn("Typ_name", typeof(string)));


                            // Themes are already decoded and passed through ParseTags when they
                            // are copied in here.
                            for (int ii = 0; ii < dt_fixitem_easy.Rows.Count; ii++)
                            {
                                DataRow dr = dt_fixitem.NewRow();
                                dr["Top_Theme"] = quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem_easy.Rows[ii]["Top_Theme"].ToString()));//题目
                                dr["K_Name"] = dt_fixitem_easy.Rows[ii]["K_Name"];//章节
                                dr["Typ_name"] = dt_fixitem_easy.Rows[ii]["Typ_name"];//题型
                                dt_fixitem.Rows.Add(dr);
                            }
                            for (int ii = 0; ii < dt_fixitem_middle.Rows.Count; ii++)
                            {
                                DataRow dr = dt_fixitem.NewRow();
                                dr["Top_Theme"] = quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem_middle.Rows[ii]["Top_Theme"].ToString()));//题目
                                dr["K_Name"] = dt_fixitem_middle.Rows[ii]["K_Name"];//章节
                                dr["Typ_name"] = dt_fixitem_middle.Rows[ii]["Typ_name"];//题型
                                dt_fixitem.Rows.Add(dr);
                            }
                            for (int ii = 0; ii < dt_fixitem_high.Rows.Count; ii++)
                            {
                                DataRow dr = dt_fixitem.NewRow();
                                dr["Top_Theme"] = quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem_high.Rows[ii]["Top_Theme"].ToString()));//题目
                                dr["K_Name"] = dt_fixitem_high.Rows[ii]["K_Name"];//章节
                                dr["Typ_name"] = dt_fixitem_high.Rows[ii]["Typ_name"];//题型
                                dt_fixitem.Rows.Add(dr);
                            }

                            // A section whose three draws all came back empty gets its heading but
                            // no question lines.
                            if (dt_fixitem.Rows.Count > 0)
                            {
                                string daan_img = "";
                                int orderno = 0;
                                for (int ii = 0; ii < dt_fixitem.Rows.Count; ii++)
                                {
                                    orderno++;
                                    winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                                    winWord.Selection.TypeParagraph();
                                    // The stored theme is decoded and parsed again here, on text
                                    // that was already decoded and parsed when the row was built.
                                    // Text that still holds entities after the first pass is
                                    // decoded a second time, so a change to either step affects
                                    // both.
                                    daan_img = "第" + orderno.ToString() + "题 " + quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem.Rows[ii]["Top_Theme"].ToString())) + "【章节：" + dt_fixitem.Rows[ii]["K_Name"].ToString() + " 题型：" + dt_fixitem.Rows[ii]["Typ_name"].ToString() + "】";
                                    winWord.Selection.TypeText(daan_img);
                                    winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                                    winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                                    winWord.Selection.TypeParagraph();
                                    winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                                    winWord.Selection.TypeParagraph();
                                    winWord.Selection.TypeText("");// 写内容
                                }
                            }
                        }
                        winWord.Selection.TypeParagraph();

                        // 保存文档
                        document.SaveAs(ref doc, ref nothing, ref nothing, ref nothing,
                                        ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing);

                        // 关闭文档
                        document.Close(ref nothing, ref nothing, ref nothing);
                        //关闭Word
                        winWord.Quit(ref nothing, ref nothing, ref nothing);
                        result = docname + "文档生成成功";
                        //删除文档
                        quanxian _bll = new quanxian();
                        _bll.delwenjian(docpath + docname, HttpContext.Current);
                    }
                    else
                    {
                        result = docname + "抱歉,试卷内容为空,生成试卷失败!!!";
                    }


                }
                catch
                {
                    // Any failure in this branch, including SqlNumber throwing on a non-numeric
                    // count, reports this fixed text.
                    result = "文件导出异常！";
                    QuitWord(winWord);
                }
            }
            else if (dt_C.Rows[0]["Pap_chuti"].ToString() == "固定随机")
            {
                //把固定试卷和随机试卷拿到手
                DataTable dt_fix = db.DataTable("select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu  from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType where TidPaperid='" + pid + "' order by Tid_xuhao asc ");
                // The query above counts, per section, Tid_Count random questions plus the picked
                // rows in tbl_paper_GSChooseTopic for that section. With 3 random and 2 picked
                // questions, tishu is 5.
                Microsoft.Office.Interop.Word.Application winWord = null;
                try
                {
                    object nothing = System.Reflection.Missing.Value;
                    string docname = "";
                    string docpath = "";
                    object doc = null;
                    if (dt_fix.Rows.Count > 0)
                    {
                        // The total is the random part (the sum of Tid_Count × Tid_Score) plus one
                        // Tid_Score for each picked question. With 3 random and 2 picked questions
                        // at 5 points, that is 15 + 10 = 25.
                        DataTable dt_header = db.DataTable("select top 1 Paper_name,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score  from tbl_paper a where Pap_id='" + pid + "' ");
                        if (dt_header.Rows.Count > 0)
                        {
                            docname = dt_header.Rows[0]["Paper_name"].ToString() + ".doc";
                            docpath = page.Server.MapPath("~/upload/");
                            doc = docpath + docname;
                        }
                        winWord = new Microsoft.Office.Interop.Word.ApplicationClass();   //打开Word

                        Document document = winWord.Documents.Add(ref nothing, ref nothing,
                                                                    ref nothing, ref nothing);  //新建文件

                        winWord.ActiveWindow.View.Type = WdViewType.wdOutlineView;
                        winWord.ActiveWindow.View.SeekView = WdSeekView.wdSeekPrimaryHeader;
                        if (dt_header.Rows.Count > 0)
                        {
                            winWord.ActiveWindow.ActivePane.Selection.InsertAfter("[" + dt_header.Rows[0]["Paper_name"].ToString() + "]");
                        }
                        else
                        {
                            winWord.ActiveWindow.ActivePane.Selection.InsertAfter("[页眉]");
                        }
                        winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
                        winWord.ActiveWindow.View.SeekView = WdSeekView.wdSeekMainDocument;//返回正标

                        winWord.Selection.ParagraphFormat.LineSpacing = 15f;//设置文档的行间距为 15 磅

                        object count = 10;

                        object WdLine = WdUnits.wdLine;//换一行;

                        winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;

                        winWord.Selection.Font.Name = "楷体_GB2312";
                        winWord.Selection.Font.Size = 10.5f;
                        if (dt_header.Rows.Count > 0)
                        {
                            winWord.Selection.TypeText(dt_header.Rows[0]["Paper_name"].ToString() + "(共" + dt_header.Rows[0]["DS_score"].ToString() + " 分)");
                            winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                        }

                        int bigindex = 0;
                        for (int i = 0; i < dt_fix.Rows.Count; i++)
                        {
                            bigindex++;
                            winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                            winWord.Selection.TypeParagraph();
                            winWord.Selection.TypeText("第" + MathtoStr(bigindex) + "部分 " + dt_fix.Rows[i]["Typ_name"].ToString() + " (" + dt_fix.Rows[i]["TidTitle"].ToString() + ")  共" + dt_fix.Rows[i]["tishu"].ToString() + "小题，每题" + dt_fix.Rows[i]["Tid_Score"].ToString() + "分");
                            winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;

                            //-------------拿到固定题库的小题目--------------
                            DataTable dt_fixitem1 = db.DataTable("select * from tbl_paper_GSChooseTopic inner join tbl_Topic on Top_id=GStopid inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id     where GStid=" + SqlNumber(dt_fix.Rows[i]["Tid"]) + " and Top_state='可用' ");
                            //-------------拿到随机题库的小题目--------------
                            DataTable dt_fixitem_easy = db.DataTable("select top " + SqlNumber(dt_fix.Rows[i]["Tid_easy"]) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + SqlText(dt_fix.Rows[i]["TidType"]) + "' and Top_Cha_id='" + SqlText(dt_fix.Rows[i]["Tid_chouti"]) + "'  and top_diffculty='容易' and Top_state='可用'  order by newid()");
                            DataTable dt_fixitem_middle = db.DataTable("select top " + SqlNumber(dt_fix.Rows[i]["Tid_middle"]) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + SqlText(dt_fix.Rows[i]["TidType"]) + "' and Top_Cha_id='" + SqlText(dt_fix.Rows[i]["Tid_chouti"]) + "'  and top_diffculty='中等'  and Top_state='可用' order by newid()");
                            DataTable dt_fixitem_high = db.DataTable("select top " + SqlNumber(dt_fix.Rows[i]["Tid_high"]) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + SqlText(dt_fix.Rows[i]["TidType"]) + "' and Top_Cha_id='" + SqlText(dt_fix.Rows[i]["Tid_chouti"]) + "'  and top_diffculty='困难'  and Top_state='可用' order by newid()");

                            // Builds the merged list in this order: picked questions first, then
                            // the easy, medium and hard draws. The questions are numbered in that
                            // order.
                            DataTable dt_fixitem = new DataTable();
                            dt_fixitem.Columns.Add(new DataColumn("Top_Theme", typeof(string)));
                            dt_fixitem.Columns.Add(new DataColumn("K_Name", typeof(string)));
                            dt_fixitem.Columns.Add(new DataColumn("Typ_name", typeof(string)));

                            // Picked questions come in first, so they are numbered before any
                            // random draw in the section.
                            for (int ii = 0; ii < dt_fixitem1.Rows.Count; ii++)
                            {
                                DataRow dr = dt_fixitem.NewRow();
                                dr["Top_Theme"] = quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem1.Rows[ii]["Top_Theme"].ToString()));//题目
                                dr["K_Name"] = dt_fixitem1.Rows[ii]["K_Name"];//章节
                                dr["Typ_name"] = dt_fixitem1.Rows[ii]["Typ_name"];//题型
                                dt_fixitem.Rows.Add(dr);
                            }

                            for (int ii = 0; ii < dt_fixitem_easy.Rows.Count; ii++)
                            {
                                DataRow dr = dt_fixitem.NewRow();
                                dr["Top_Theme"] = quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem_easy.Rows[ii]["Top_Theme"].ToString()));//题目
                                dr["K_Name"] = dt_fixitem_easy.Rows[ii]["K_Name"];//章节
                                dr["Typ_name"] = dt_fixitem_easy.Rows[ii]["Typ_name"];//题型
                                dt_fixitem.Rows.Add(dr);
                            }
                            for (int ii = 0; ii < dt_fixitem_middle.Rows.Count; ii++)
                            {
                                DataRow dr = dt_fixitem.NewRow();
                                dr["Top_Theme"] = quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem_middle.Rows[ii]["Top_Theme"].ToString()));//题目
                                dr["K_Name"] = dt_fixitem_middle.Rows[ii]["K_Name"];//章节
                                dr["Typ_name"] = dt_fixitem_middle.Rows[ii]["Typ_name"];//题型
                                dt_fixitem.Rows.Add(dr);
                            }
                            for (int ii = 0; ii < dt_fixitem_high.Rows.Count; ii++)
                            {
                                DataRow dr = dt_fixitem.NewRow();
                                dr["Top_Theme"] = quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem_high.Rows[ii]["Top_Theme"].ToString()));//题目
                                dr["K_Name"] = dt_fixitem_high.Rows[ii]["K_Name"];//章节
                                dr["Typ_name"] = dt_fixitem_high.Rows[ii]["Typ_name"];//题型
                                dt_fixitem.Rows.Add(dr);
                            }
                            if (dt_fixitem.Rows.Count > 0)
                            {
                                string daan_img = "";
                                int orderno = 0;
                                for (int ii = 0; ii < dt_fixitem.Rows.Count; ii++)
                                {
                                    orderno++;
                                    winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                                    winWord.Selection.TypeParagraph();
                                    // As in the random branch, the theme goes through HtmlDecode
                                    // and ParseTags a second time here.
                                    daan_img = "第" + orderno.ToString() + "题 " + quanxian.ParseTags(page.Server.HtmlDecode(dt_fixitem.Rows[ii]["Top_Theme"].ToString())) + "【章节：" + dt_fixitem.Rows[ii]["K_Name"].ToString() + " 题型：" + dt_fixitem.Rows[ii]["Typ_name"].ToString() + "】";
                                    winWord.Selection.TypeText(daan_img);
                                    winWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                                    winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                                    winWord.Selection.TypeParagraph();
                                    winWord.Selection.MoveDown(ref WdLine, ref count, ref nothing);//移动焦点并选择文本;
                                    winWord.Selection.TypeParagraph();
                                    winWord.Selection.TypeText("");// 写内容
                                }
                            }
                        }
                        winWord.Selection.TypeParagraph();
                        // 保存文档
                        document.SaveAs(ref doc, ref nothing, ref nothing, ref nothing,
                                        ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing);

                        // 关闭文档
                        document.Close(ref nothing, ref nothing, ref nothing);
                        //关闭Word
                        winWord.Quit(ref nothing, ref nothing, ref nothing);
                        result = docname + "文档生成成功";
                        //删除文档
                        quanxian _bll = new quanxian();
                        _bll.delwenjian(docpath + docname, HttpContext.Current);
                    }
                    else
                    {
                        result = docname + "抱歉,试卷内容为空,生成试卷失败!!!";
                    }


                }
                catch
                {
                    // Same fixed failure text as the random branch.
                    result = "文件导出异常！";
                    QuitWord(winWord);
                }
            }
            // Holds the success message, a failure message, or an empty string when the paper kind
            // matched no branch.
            return result;
        }

        /// <summary>
        /// Converts a cell to text and doubles each apostrophe so the text can be placed inside a
        /// quoted SQL literal. DBNull and null give an empty string; for example O'Neil becomes
        /// O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Converts a cell to a 64-bit integer and prints it with invariant culture, so no group
        /// separators appear; for example 12 gives "12". Null gives 0, while DBNull or text such as
        /// "3.5" throws, which sends the calling branch into its catch.
        /// </summary>
        private static string SqlNumber(object value)
        {
            return Convert.ToInt64(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Quits a started Word instance without saving, which also closes its open documents.
        /// </summary>
        private static void QuitWord(Microsoft.Office.Interop.Word.Application winWord)
        {
            // Null means the failure happened before the Word application object was created, so
            // there is nothing to quit.
            if (winWord == null)
            {
                return;
            }
            // Tells Word to discard unsaved changes, so quitting never waits on a save prompt.
            object save = WdSaveOptions.wdDoNotSaveChanges;
            object missing = System.Reflection.Missing.Value;
            try
            {
                // The empty catch swallows any error from Quit, for example when the instance had
                // already quit and a later step failed. The result then keeps the message set in
                // the caller's catch.
                winWord.Quit(ref save, ref missing, ref missing);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns a 1-based section number into its Chinese numeral followed by 、, for example 3
        /// gives 三、 and 12 gives 十二、. Named numerals cover 1 to 20 only.
        /// </summary>
        public string MathtoStr(int no)
        {
            string kesu = "";
            if (no == 1)
            {
                kesu = "一、";
            }
            else if (no == 2)
            {
                kesu = "二、";
            }
            else if (no == 3)
            {
                kesu = "三、";
            }
            else if (no == 4)
            {
                kesu = "四、";
            }
            else if (no == 5)
            {
                kesu = "五、";
            }
            else if (no == 6)
            {
                kesu = "六、";
            }
            else if (no == 7)
            {
                kesu = "七、";
            }
            else if (no == 8)
            {
                kesu = "八、";
            }
            else if (no == 9)
            {
                kesu = "九、";
            }
            else if (no == 10)
            {
                kesu = "十、";
            }
            else if (no == 11)
            {
                kesu = "十一、";
            }
            else if (no == 12)
            {
                kesu = "十二、";
            }
            else if (no == 13)
            {
                kesu = "十三、";
            }
            else if (no == 14)
            {
                kesu = "十四、";
            }
            else if (no == 15)
            {
                kesu = "十五、";
            }
            else if (no == 16)
            {
                kesu = "十六、";
            }
            else if (no == 17)
            {
                kesu = "十七、";
            }
            else if (no == 18)
            {
                kesu = "十八、";
            }
            else if (no == 19)
            {
                kesu = "十九、";
            }
            else if (no == 20)
            {
                kesu = "二十、";
            }
            else
            {
                // Outside 1 to 20, including zero and negative numbers, the plain digits come back
                // with no 、, so 21 gives "21".
                kesu = no.ToString();
            }
            return kesu;
        }
    }
}
