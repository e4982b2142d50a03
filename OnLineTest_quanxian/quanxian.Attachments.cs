/*
 * Builds the mail-related trees, the attachment upload, delete and download handlers, and the
 * random exam-paper topic tables for the partial class. Attachments live as files in the shared
 * upload folder, named with a 17-digit timestamp prefix. An email row lists its attachments in
 * E_fujian as names each followed by a colon. IsInsideFolder guards every delete and download
 * path, and ToSqlText and ToSqlNumber shape values spliced into SQL text. The two tree builders
 * recurse over a DataTable through the shared fields dv, level, temp and ajax_tree, so calls on
 * one instance affect each other's state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
using System.Collections.Generic;
using System.Text;
namespace OnLineTest_quanxian
{
    public partial class quanxian
    {

        #region 邮箱部分 

        /// <summary>
        /// Recursively adds one tree level for the rows whose EmaParentId equals parentID, then
        /// descends into each row's Ema_id. A null node means the top level, so the group node goes
        /// straight into treeView.Nodes; otherwise it is attached under node. Each group queries
        /// the contacts whose Txl_type equals its Ema_id and adds one leaf per contact. page is
        /// used only to resolve the images folder.
        /// </summary>
        public void CreateTree_N25_User_Ema_SQ(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page)
        {
            string fpath = page.Server.MapPath("~/images/");
            // The shared dv field is replaced on every recursive call, but the foreach below keeps
            // iterating the view object it started with, so deeper calls do not disturb this
            // level's loop.
            dv = new DataView(dt);//把数据添加Dataview  
            // A parentID of 0 selects the rows whose EmaParentId is 0, which are the top-level
            // groups.
            dv.RowFilter = "[EmaParentId]=" + parentID;//apply a filter如果该表没有父节点则查询条件顶级查询为0  
            TreeNode nowNode;
            foreach (DataRowView dr in dv)//遍历根节点  
            {

                if (node == null)//如果节点为空说明时当前表的顶级节点  
                {
                    //本质是一个类，用来创建treeview内的数据节点 
                    TreeNode root = new TreeNode();
                    root.Text = dr["Ema_Name"].ToString();
                    root.Value = dr["Ema_id"].ToString();
                    // Contacts are joined to their teacher, department and post rows; the left
                    // joins keep a contact even when those rows are missing, and the missing
                    // columns then render as empty text.
                    DataTable deps = database.DataTable(@"select * from N25_User_Txl  left join N25_Teachar_Basic on TeaId=Txl_userid left join N25_User_Dep on Dep_id=TeaDepId left join N25_User_GangWei on GwID=Tea_GangWeiid where Txl_type='"+ToSqlText(dr["Ema_id"].ToString())+"' ");
                    if (deps.Rows.Count > 0)
                    {
                        for (int j = 0; j < deps.Rows.Count; j++)
                        {
                            TreeNode n = new TreeNode();
                            // Each leaf reads as name【sex,department,post】, with the contact's
                            // user id as its Value.
                            n.Text = n.Text + deps.Rows[j]["TeaName"].ToString()+"【"+ deps.Rows[j]["TeaSex"].ToString()+","+ deps.Rows[j]["Dep_Name"].ToString()+","+ deps.Rows[j]["Gw_Name"].ToString() +"】";
                            n.Value = deps.Rows[j]["Txl_userid"].ToString();
                            root.ChildNodes.Add(n);
                        }
                        // A checkbox is shown only on a group that has at least one contact; empty
                        // groups get none.
                        root.ShowCheckBox =  true;                       
                    }
                    else {
                        root.ShowCheckBox = false;
                    }
                    //存储在treeview内  
                    treeView.Nodes.Add(root);
                    // int.Parse throws if an Ema_id is not an integer, and the recursion ends at
                    // rows that have no children in dt.
                    CreateTree_N25_User_Ema_SQ(int.Parse(dr["Ema_id"].ToString()), root, dt, treeView, page);
                }
                else
                {
                    // Same as the top-level branch, except that the new node is attached under the
                    // parent node passed in rather than to the TreeView.
                    nowNode = new TreeNode();
                    nowNode.Text = dr["Ema_Name"].ToString();
                    nowNode.Value = dr["Ema_id"].ToString();
                    DataTable deps = database.DataTable(@"select * from N25_User_Txl left join N25_Teachar_Basic on TeaId=Txl_userid left join N25_User_Dep on Dep_id=TeaDepId left join N25_User_GangWei on GwID=Tea_GangWeiid  where Txl_type='" + ToSqlText(dr["Ema_id"].ToString()) + "' ");
                    if (deps.Rows.Count > 0)
                    {
                        for (int j = 0; j < deps.Rows.Count; j++)
                        {
                            TreeNode n = new TreeNode();
                            n.Text = n.Text + deps.Rows[j]["TeaName"].ToString() + "【" + deps.Rows[j]["TeaSex"].ToString() + "," + deps.Rows[j]["Dep_Name"].ToString() + "," + deps.Rows[j]["Gw_Name"].ToString() + "】" ;
                            n.Value = deps.Rows[j]["Txl_userid"].ToString();
                            nowNode.ChildNodes.Add(n);
                        }
                        nowNode.ShowCheckBox = true;
                    }
                    else {
                        nowNode.ShowCheckBox = false;
                    }
                    node.ChildNodes.Add(nowNode);
                    //递归查找子节点直到不存在为止  
                    CreateTree_N25_User_Ema_SQ(int.Parse(dr["Ema_id"].ToString()), nowNode, dt, treeView, page);
                }
            }
        }
        #region 上传附件
        /// <summary>
        /// 上传附件
        /// </summary>
        /// <param name="context"></param>
        public void uload_fujian_email(HttpContext context)
        {
            // Reads the posted file from the form field named Filedata and answers with plain
            // text: the saved name on success, or "0" on any failure.
            HttpPostedFile file = context.Request.Files["Filedata"];
            // The 17-character timestamp becomes the stored name's prefix; download_email strips
            // exactly these 17 characters back off for the download name.
            string suiji = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string  path = "../upload";

            // Set the physical path to be used in saving the file
            string localPath = HttpContext.Current.Server.MapPath(path) + "\\";
            // Check if we have received a file
            if (file != null)
            {
                // Creates the upload folder on first use, so the SaveAs below does not fail on a
                // missing directory.
                if (!System.IO.Directory.Exists(localPath))
                { System.IO.Directory.CreateDirectory(localPath); }


                // Only the file-name part of the client's name is kept and its spaces become
                // underscores, so "a b.txt" is stored as the 17-digit stamp followed by "a_b.txt".
                string saveName = suiji + System.IO.Path.GetFileName(file.FileName).Replace(" ", "_");
                // Trailing dots and spaces are trimmed before taking the extension, so a name such
                // as "x.aspx." still yields ".aspx" and is matched by the blocked list.
                string ext = System.IO.Path.GetExtension(saveName.TrimEnd('.', ' ')).ToLower();
                string[] blocked = { ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".asax", ".axd", ".svc", ".config", ".cshtml", ".vbhtml", ".master", ".soap", ".rem", ".cer", ".asa", ".shtml", ".shtm", ".stm", ".php", ".jsp" };
                // The upload is refused when the extension is a server-side script or config type,
                // when the name holds a colon, or when the resolved path leaves the upload folder.
                if (Array.IndexOf(blocked, ext) >= 0 || saveName.Contains(":") || !IsInsideFolder(localPath, localPath + saveName))
                {
                    context.Response.Write("0"); // failure
                    return;
                }
                file.SaveAs(localPath + saveName);

                context.Response.Write(saveName);
            }
            else
            {
                // No file was received, send back an error code
                context.Response.Write("0"); // failure
            }
        }
        #endregion


        #region 删除附件
        /// <summary>
        /// 删除附件删除附件
        /// </summary>
        /// <param name="context"></param>
        public void dell_fujian_email(HttpContext context)
        {
            // Builds its own connection for the ownership query and the update, instead of using
            // the shared database field.
            SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
            // These headers stop browsers and proxies from caching the plain-text reply, so every
            // delete request reaches the server.
            context.Response.Buffer = true;
            context.Response.ExpiresAbsolute = System.DateTime.Now.AddDays(-1);
            context.Response.AddHeader("pragma", "no-cache");
            context.Response.AddHeader("cache-control", "");
            context.Response.CacheControl = "no-cache";
            context.Response.ContentType = "text/plain";
            context.Response.Charset = "utf-8";
            string path = "../upload";

            string localPath = HttpContext.Current.Server.MapPath(path) + "\\";
            string filename = "";
            // The filename parameter is URL-decoded and is then used both as a disk name and as an
            // entry in E_fujian.
            filename = HttpUtility.UrlDecode(context.Request["filename"].ToString());

            string id = context.Request["id"].ToString();
            string tbname = context.Request["tbname"].ToString();
            string type = context.Request["type"].ToString();
            string isSystem = "";
            // Type "0" removes a file that has only been uploaded and not saved into any email, so
            // only the disk copy is deleted. The name is echoed only when a file was actually
            // removed.
            if (type == "0")
            {
                // 先web服务器删除附件
                if (IsInsideFolder(localPath, localPath + filename) && System.IO.File.Exists(localPath + filename))
                {
                    System.IO.File.Delete(localPath + filename);
                    context.Response.Write(filename);
                }
            }
            else
            {
                // Type "1" removes an attachment from a saved email: first from its E_fujian list,
                // then from disk.
                if (type == "1")
                {

                    #region 数据库减法

                    // 只删除本人收发的邮件中列出的附件
                    isSystem = "select E_fujian from N25_User_Email where Eid=" + ToSqlNumber(id) + " and (E_SenderId=@uid or E_ReceiveId=@uid)";
                    DataTable qidtable = db.DataTable(new DataBase.SqlServerPara2(isSystem, new DataBase.SqlParameter2[] { new DataBase.SqlParameter2("@uid", context.Request.Cookies["UserId"] == null ? "" : context.Request.Cookies["UserId"].Value, SqlDbType.NVarChar) }));

                    List<DataBase.SqlServerPara2> listf = new List<DataBase.SqlServerPara2>();

                    List<DataBase.SqlParameter2> listfp = new List<DataBase.SqlParameter2>();


                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append("update N25_User_Email set ");
                    strSql1.Append("E_fujian=@E_fujian");
                    strSql1.Append(" where Eid=@Eid ");

                    // Removes "name:" from the list, so "A.doc:B.pdf:" with filename A.doc becomes
                    // "B.pdf:".
                    listfp.Add(new DataBase.SqlParameter2("@E_fujian", qidtable.Rows[0]["E_fujian"].ToString().Replace(filename + ":", ""), SqlDbType.NVarChar, "0"));
                    listfp.Add(new DataBase.SqlParameter2("@Eid", id, SqlDbType.Int, "0"));
                    listf.Add(new DataBase.SqlServerPara2(strSql1.ToString(), listfp));

                    // The && stops the update from running unless filename is a whole entry in the
                    // colon-split list. Splitting "A.doc:B.pdf:" gives A.doc, B.pdf and an empty
                    // string, so a partial name such as "A" does not match.
                    if (Array.IndexOf(qidtable.Rows[0]["E_fujian"].ToString().Split(':'), filename) >= 0 && db.ExecuteSql(listf))
                    {
                        // After a successful update the name is echoed whether or not the file was
                        // still on disk, so the caller sees the same reply once the database entry
                        // is gone.
                        if (IsInsideFolder(localPath, localPath + filename) && System.IO.File.Exists(localPath + filename))
                        {
                            System.IO.File.Delete(localPath + filename);
                            context.Response.Write(filename);
                        }
                        else
                        {
                            context.Response.Write(filename);
                        }
                    }
                    #endregion
                }
            }


            // Ends the response in every branch; callers whose condition failed receive an empty
            // body.
            context.Response.End();


        }
        #endregion


        #region 删除记录中的附件，删除未上传的附件
        /// <summary>
        /// 删除记录中的附件，删除未上传的附件
        /// </summary>
        /// <param name="Eid"></param>
        public void dell_email_file(string Eid)
        {
            // Deletes from disk every file listed in the E_fujian column of email Eid, and leaves
            // the database row as it is. It depends on the current handler being a Page, for
            // MapPath.
            Page page = HttpContext.Current.Handler as Page;
            string path = "../upload";

            string localPath = page.Server.MapPath(path) + "\\";
            string filename = "";
            string attName = "";
            // ToSqlNumber turns a non-numeric Eid into 0, so the query then matches the row with
            // Eid 0, if any.
            DataTable attTable = database.DataTable("select top 1 E_fujian from  N25_User_Email where Eid=" + ToSqlNumber(Eid) + "; ");
            if (attTable.Rows.Count > 0)
            {
                filename = attTable.Rows[0]["E_fujian"].ToString();
            }
            // The bound is Length - 1 because every entry ends in a colon, so the last split
            // element is empty. When no row is found, filename stays "" and splits into one
            // element, so the loop does not run.
            for (int j = 0; j < filename.Split(':').Length - 1; j++)
            {
                attName = filename.Split(':')[j].ToString();

                #region 删除web上的通知公告附件
                // 先web服务器删除附件
                if (IsInsideFolder(localPath, localPath + attName) && System.IO.File.Exists(localPath + attName))
                {
                    System.IO.File.Delete(localPath + attName);
                }
                #endregion
            }
        }
        #endregion


        /// <summary>
        /// 通知查看下载附件
        /// </summary>
        /// <param name="context"></param>
        public void download_email(HttpContext context)
        {

            // Streams one file from ~/upload as an attachment. When the name is empty, leaves the
            // folder or names no existing file, the method falls through to a plain-text "not
            // found" message instead.
            if (context != null)
            {
                HttpRequest request = context.Request;
                HttpResponse response = context.Response;

                if (!string.IsNullOrEmpty(context.Request["file"].ToString()) )
                {
                    // 文件名保持大小写(上传时原样保存; 大小写敏感的文件系统上小写就找不到)
                    string filePath = context.Server.MapPath("~/upload/") + HttpUtility.UrlDecode(context.Request["file"].ToString()).Replace("/", "\\");
                    if (IsInsideFolder(context.Server.MapPath("~/upload/"), filePath) && System.IO.File.Exists(filePath))
                    {
                        string fileEx = System.IO.Path.GetExtension(filePath);
                        response.ContentType = GetMimeType(fileEx);
                        string FileNames = System.IO.Path.GetFileName(filePath);
                        // For user agents containing "msie", the download name is percent-encoded
                        // through ToHexString so that non-ASCII names keep their characters.
                        if (request.UserAgent.ToLower().IndexOf("msie") > -1)
                        {
                            FileNames = ToHexString(FileNames);
                        }
                        if (request.UserAgent.ToLower().IndexOf("firefox") > -1)
                        {
                            // Substring(17) drops the timestamp prefix added on upload. Digits are
                            // never encoded, so the prefix is still 17 characters after
                            // ToHexString. For example, the stamp followed by "a_b.txt" is offered
                            // as "a_b.txt". Firefox receives the name in quotes.
                            response.AddHeader("Content-Disposition", "attachment;filename=\"" + FileNames.Substring(17, FileNames.Length - 17) + "\"");
                        }
                        else
                            response.AddHeader("Content-Disposition", "attachment;filename=" + FileNames.Substring(17, FileNames.Length - 17));
                        response.WriteFile(filePath);
                        // Response.End stops the request here, so the return only matters if End
                        // does not throw.
                        response.End();
                        return;
                    }
                }
            }
            context.Response.Clear();
            // The requested name is decoded again for the message, so the user sees the name as
            // they asked for it.
            context.Response.Write("抱歉，您下载的文件" + HttpUtility.UrlDecode(context.Request["file"].ToString()) + "不存在！！");
            context.Response.End();
        }

        #region 转换文件(中文)名称
        /// <summary>
        /// 转换文件(中文)名称
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ToHexString(string s)
        {
            // Percent-encodes a string character by character: characters that NeedToEncode
            // rejects become their UTF-8 bytes written as %xx, and all others are copied as they
            // are. For example, "a b" becomes "a%20b", and "中" becomes "%e4%b8%ad".
            char[] chars = s.ToCharArray();
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < chars.Length; i++)
            {
                bool needToEncode = NeedToEncode(chars[i]);
                if (needToEncode)
                {
                    string encodedString = ToHexString(chars[i]);
                    builder.Append(encodedString);
                }
                else
                {
                    builder.Append(chars[i]);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Any character above 127 is encoded, ASCII letters and digits and the characters in
        /// reservedChars pass through, and every other ASCII character, such as a space or '/', is
        /// encoded.
        /// </summary>
        private static bool NeedToEncode(char chr)
        {
            string reservedChars = "$-_.+!*'(),@=&";
            if (chr > 127) return true;
            if (char.IsLetterOrDigit(chr) || reservedChars.IndexOf(chr) >= 0) return false;
            return true;
        }

        /// <summary>
        /// Writes each UTF-8 byte of one character as '%' plus Convert.ToString(byte, 16). That
        /// gives lowercase hex with no zero padding, so a byte below 16 yields a single digit after
        /// the '%'.
        /// </summary>
        private static string ToHexString(char chr)
        {
            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
            byte[] encodedBytes = utf8.GetBytes(chr.ToString());
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < encodedBytes.Length; i++)
            {
                builder.AppendFormat("%{0}", Convert.ToString(encodedBytes[i], 16));
            }
            return builder.ToString();
        }
        #endregion

        /// <summary>
        /// Maps a file extension, with its dot and in any case, to the Content-Type sent on
        /// download. Unknown or empty extensions fall back to application/octet-stream, so the
        /// browser downloads the file rather than showing it.
        /// </summary>
        private static string GetMimeType(string extension)
        {
            string mimeType = string.Empty;
            extension = extension.ToLower();
            switch (extension)
            {
                case ".avi": mimeType = "video/x-msvideo"; break;
                case ".bin":
                case ".exe":
                case ".msi":
                case ".dll":
                case ".class": mimeType = "application/octet-stream"; break;
                case ".csv": mimeType = "text/comma-separated-values"; break;
                case ".html":
                case ".htm":
                case ".shtml": mimeType = "text/html"; break;
                case ".css": mimeType = "text/css"; break;
                case ".js": mimeType = "text/javascript"; break; //或 application/x-javascript
                case ".doc":
                case ".dot":
                case ".docx":
                    mimeType = "application/msword"; break;
                case ".xla":
                case ".xls":
                case ".xlsx":
                    mimeType = "application/msexcel"; break;
                case ".ppt":
                case ".pptx":
                    mimeType = "application/mspowerpoint"; break;
                case ".gz": mimeType = "application/gzip"; break;
                case ".gif": mimeType = "image/gif"; break;
                case ".bmp": mimeType = "image/bmp"; break;
                case ".jpeg":
                case ".jpg":
                case ".jpe":
                case ".png":
                    mimeType = "image/jpeg"; break;
                case ".mpeg":
                case ".mpg":
                case ".mpe":
                case ".wmv":
                    mimeType = "video/mpeg"; break; //或 video/mpeg4
                case ".mp3":
                case ".wma":
                    mimeType = "audio/mpeg"; break; //或 audio/mpeg3或audio/mpeg4
                case ".pdf": mimeType = "application/pdf"; break;
                case ".rar": mimeType = "application/octet-stream"; break;
                case ".txt": mimeType = "text/plain"; break;
                case ".7z":
                case ".z": mimeType = "application/x-compress"; break;
                case ".zip": mimeType = "application/x-zip-compressed"; break;
                default: mimeType = "application/octet-stream"; break; //未知文件类型
            }
            return mimeType;
        }

        #endregion

        private static bool IsInsideFolder(string baseFolder, string filePath)
        {
            try
            {
                // '\\' 与 '/' 同作分隔符比较(Mono 下 MapPath 以 '/' 分隔, 调用处又接 "\\")
                string basePath = System.IO.Path.GetFullPath(baseFolder).Replace('\\', '/');
                // The trailing separator makes the prefix test end at a folder boundary, so a base
                // of ".../upload" does not accept ".../upload2/x".
                if (!basePath.EndsWith("/")) basePath += "/";
                // The comparison ignores case, and any exception from GetFullPath, such as one
                // caused by illegal path characters, makes the method return false rather than
                // propagate.
                return System.IO.Path.GetFullPath(filePath).Replace('\\', '/').StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string ToSqlText(string value)
        {
            // Doubles single quotes so a value can sit inside a '...' SQL literal, for example
            // O'Neil becomes O''Neil. A null value becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        private static string ToSqlNumber(string value)
        {
            int number;
            // TryParse leaves number at 0 on failure, so "42" gives "42" while "12abc", "" or null
            // all give "0"; only an integer string ever reaches the SQL text.
            int.TryParse(value, out number);
            return number.ToString();
        }

        /// <summary>
        /// Recursively builds TreeNodes for the rows whose KidParentID equals parentID, and appends
        /// a div line for each row to the shared ajax_tree builder. It returns the builder's whole
        /// text, which still holds anything appended by earlier calls on this instance. Root nodes
        /// are created here but are not attached to any TreeView.
        /// </summary>
        public string Creat_AjaxTree(int parentID, TreeNode node, DataTable dt)
        {
            //*********将datatable数据装载到dataview，作为treeview选用数据隶属判断**********// 
            dv = new DataView(dt);
            // The shared dv field is reassigned on each recursion, while the foreach keeps
            // enumerating the view it began with.
            dv.RowFilter = "[KidParentID]=" + parentID;
            if (dv.Count > 0)
            {
                // The shared level counter rises once per call that finds children, and is then
                // overwritten: it is reset to 1 at each root and set to 2 after each child
                // subtree, so it does not always equal the real depth.
                level = level + 1;
            }
            TreeNode nowNode;
            //*******数据库查询根节点*********//
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode root = new TreeNode();
                    // The node text is HTML: the name plus a red link that calls the page's
                    // client-side choose function with the name and KId. A quote in K_Name is
                    // inserted as it is into that onclick text.
                    root.Text = "<table><tr><td>" + dr["K_Name"].ToString() + "</td><td><a  onclick=choose('" + dr["K_Name"].ToString() + @"','" + dr["KId"].ToString() + "')  style='cursor: pointer;color:Red;' >选择</a></td></tr></table>";

                    root.Value = dr["KId"].ToString();
                    level = 1;
                    ajax_tree.Append("<div>" + level.ToString() + dr["K_Name"].ToString() + "</div>");
                    //递归查找子节点直到不存在为止 
                    Creat_AjaxTree(int.Parse(dr["KId"].ToString()), root, dt);
                }
                else
                {

                    nowNode = new TreeNode();
                    nowNode.Text = "<table><tr><td>" + dr["K_Name"].ToString() + "</td><td><a  onclick=choose('" + dr["K_Name"].ToString() + @"','" + dr["KId"].ToString() + "') class='a10' style='cursor: pointer;color:Red;'>选择</a></td></tr></table>";

                    ajax_tree.Append("<div>" + level.ToString() + dr["K_Name"].ToString() + "</div>");
                    nowNode.Value = dr["KId"].ToString();
                    node.ChildNodes.Add(nowNode);
                    // temp ends up holding the KId of the last non-root node visited.
                    temp = int.Parse(dr["KId"].ToString());
                    //递归查找子节点直到不存在为止 
                    Creat_AjaxTree(int.Parse(dr["KId"].ToString()), nowNode, dt);

                    level = 2;
                }
            }
            return ajax_tree.ToString();
        }

        /// <summary>
        /// Builds one table of randomly picked available topics of type TidType in chapter
        /// zhangjie_id: up to tid_easy easy ones, then up to Tid_middle medium ones, then up to
        /// Tid_high hard ones, in that row order. Each count goes through ToSqlNumber, so a
        /// non-numeric count becomes TOP 0 and adds no rows. ORDER BY NEWID() makes SQL Server
        /// return a different random set on each call.
        /// </summary>
        public DataTable Get_paper_suijitable(string tid_easy, string Tid_middle, string Tid_high, string TidType, string zhangjie_id, Page page)
        {
            SqlServer db = this.database;
            DataTable Topic = db.DataTable("select top " + ToSqlNumber(tid_easy) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + ToSqlText(TidType) + "' and Top_Cha_id='" + ToSqlText(zhangjie_id) + "'  and top_diffculty='容易' and Top_state='可用'  order by newid()");
            DataTable Topicmiddle = db.DataTable("select top " + ToSqlNumber(Tid_middle) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + ToSqlText(TidType) + "' and Top_Cha_id='" + ToSqlText(zhangjie_id) + "'  and top_diffculty='中等' and Top_state='可用'  order by newid()");
            DataTable Topichigh = db.DataTable("select top " + ToSqlNumber(Tid_high) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + ToSqlText(TidType) + "' and Top_Cha_id='" + ToSqlText(zhangjie_id) + "'  and top_diffculty='困难'  and Top_state='可用' order by newid()");
            // The result keeps six string columns only. Top_Theme is HTML-decoded and passed
            // through ParseTags, while the other five columns are copied from the query rows as
            // they are.
            DataTable pgsjsqj = new DataTable();
            pgsjsqj.Columns.Add(new DataColumn("Top_Theme", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("K_Name", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("Typ_name", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("Top_answer", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("Top_KeyWord", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("Top_id", typeof(string)));

            for (int i = 0; i < Topic.Rows.Count; i++)
            {
                DataRow newrow = pgsjsqj.NewRow();
                newrow["Top_Theme"] = ParseTags(page.Server.HtmlDecode(Topic.Rows[i]["Top_Theme"].ToString()));
                newrow["K_Name"] = Topic.Rows[i]["K_Name"];
                newrow["Typ_name"] = Topic.Rows[i]["Typ_name"];
                newrow["Top_answer"] = Topic.Rows[i]["Top_answer"];
                newrow["Top_KeyWord"] = Topic.Rows[i]["Top_KeyWord"];
                newrow["Top_id"] = Topic.Rows[i]["Top_id"];
                pgsjsqj.Rows.Add(newrow);
            }
            for (int i = 0; i < Topicmiddle.Rows.Count; i++)
            {
                DataRow newrow = pgsjsqj.NewRow();
                newrow["Top_Theme"] = ParseTags(page.Server.HtmlDecode(Topicmiddle.Rows[i]["Top_Theme"].ToString()));
                newrow["K_Name"] = Topicmiddle.Rows[i]["K_Name"];
                newrow["Typ_name"] = Topicmiddle.Rows[i]["Typ_name"];
                newrow["Top_answer"] = Topicmiddle.Rows[i]["Top_answer"];
                newrow["Top_KeyWord"] = Topicmiddle.Rows[i]["Top_KeyWord"];
                newrow["Top_id"] = Topicmiddle.Rows[i]["Top_id"];
                pgsjsqj.Rows.Add(newrow);
            }
            for (int i = 0; i < Topichigh.Rows.Count; i++)
            {
                DataRow newrow = pgsjsqj.NewRow();
                newrow["Top_Theme"] = ParseTags(page.Server.HtmlDecode(Topichigh.Rows[i]["Top_Theme"].ToString()));
                newrow["K_Name"] = Topichigh.Rows[i]["K_Name"];
                newrow["Typ_name"] = Topichigh.Rows[i]["Typ_name"];
                newrow["Top_answer"] = Topichigh.Rows[i]["Top_answer"];
                newrow["Top_KeyWord"] = Topichigh.Rows[i]["Top_KeyWord"];
                newrow["Top_id"] = Topichigh.Rows[i]["Top_id"];
                pgsjsqj.Rows.Add(newrow);
            }
            return pgsjsqj;
        }
        /// <summary>
        /// Same as Get_paper_suijitable, but it first adds every available topic already chosen for
        /// paper tid in tbl_paper_GSChooseTopic, and then appends the random easy, medium and hard
        /// picks. A non-numeric tid becomes 0 through ToSqlNumber.
        /// </summary>
        public DataTable Get_paper_Gsuijitable(string tid_easy, string Tid_middle, string Tid_high, string TidType, string zhangjie_id, Page page, string tid)
        {
            DataTable topiclistG = database.DataTable("select * from tbl_paper_GSChooseTopic inner join tbl_Topic on Top_id=GStopid inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id     where GStid=" + ToSqlNumber(tid) + " and Top_state='可用' ");
            SqlServer db = this.database;
            DataTable Topic = db.DataTable("select top " + ToSqlNumber(tid_easy) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + ToSqlText(TidType) + "' and Top_Cha_id='" + ToSqlText(zhangjie_id) + "'  and top_diffculty='容易' and Top_state='可用'  order by newid()");
            DataTable Topicmiddle = db.DataTable("select top " + ToSqlNumber(Tid_middle) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + ToSqlText(TidType) + "' and Top_Cha_id='" + ToSqlText(zhangjie_id) + "'  and top_diffculty='中等' and Top_state='可用'  order by newid()");
            DataTable Topichigh = db.DataTable("select top " + ToSqlNumber(Tid_high) + " * from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id  where Topic_type='" + ToSqlText(TidType) + "' and Top_Cha_id='" + ToSqlText(zhangjie_id) + "'  and top_diffculty='困难'  and Top_state='可用' order by newid()");
            DataTable pgsjsqj = new DataTable();
            pgsjsqj.Columns.Add(new DataColumn("Top_Theme", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("K_Name", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("Typ_name", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("Top_answer", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("Top_KeyWord", typeof(string)));
            pgsjsqj.Columns.Add(new DataColumn("Top_id", typeof(string)));
            // The fixed topics come first, so they keep the leading rows of the returned table
            // ahead of the random ones.
            for (int i = 0; i < topiclistG.Rows.Count; i++)
            {
                DataRow newrow = pgsjsqj.NewRow();
                newrow["Top_Theme"] = ParseTags(page.Server.HtmlDecode(topiclistG.Rows[i]["Top_Theme"].ToString()));
                newrow["K_Name"] = topiclistG.Rows[i]["K_Name"];
                newrow["Typ_name"] = topiclistG.Rows[i]["Typ_name"];
                newrow["Top_answer"] = topiclistG.Rows[i]["Top_answer"];
                newrow["Top_KeyWord"] = topiclistG.Rows[i]["Top_KeyWord"];
                newrow["Top_id"] = topiclistG.Rows[i]["Top_id"];
                pgsjsqj.Rows.Add(newrow);
            }
            for (int i = 0; i < Topic.Rows.Count; i++)
            {
                DataRow newrow = pgsjsqj.NewRow();
                newrow["Top_Theme"] = ParseTags(page.Server.HtmlDecode(Topic.Rows[i]["Top_Theme"].ToString()));
                newrow["K_Name"] = Topic.Rows[i]["K_Name"];
                newrow["Typ_name"] = Topic.Rows[i]["Typ_name"];
                newrow["Top_answer"] = Topic.Rows[i]["Top_answer"];
                newrow["Top_KeyWord"] = Topic.Rows[i]["Top_KeyWord"];
                newrow["Top_id"] = Topic.Rows[i]["Top_id"];
                pgsjsqj.Rows.Add(newrow);
            }
            for (int i = 0; i < Topicmiddle.Rows.Count; i++)
            {
                DataRow newrow = pgsjsqj.NewRow();
                newrow["Top_Theme"] = ParseTags(page.Server.HtmlDecode(Topicmiddle.Rows[i]["Top_Theme"].ToString()));
                newrow["K_Name"] = Topicmiddle.Rows[i]["K_Name"];
                newrow["Typ_name"] = Topicmiddle.Rows[i]["Typ_name"];
                newrow["Top_answer"] = Topicmiddle.Rows[i]["Top_answer"];
                newrow["Top_KeyWord"] = Topicmiddle.Rows[i]["Top_KeyWord"];
                newrow["Top_id"] = Topicmiddle.Rows[i]["Top_id"];
                pgsjsqj.Rows.Add(newrow);
            }
            for (int i = 0; i < Topichigh.Rows.Count; i++)
            {
                DataRow newrow = pgsjsqj.NewRow();
                newrow["Top_Theme"] = ParseTags(page.Server.HtmlDecode(Topichigh.Rows[i]["Top_Theme"].ToString()));
                newrow["K_Name"] = Topichigh.Rows[i]["K_Name"];
                newrow["Typ_name"] = Topichigh.Rows[i]["Typ_name"];
                newrow["Top_answer"] = Topichigh.Rows[i]["Top_answer"];
                newrow["Top_KeyWord"] = Topichigh.Rows[i]["Top_KeyWord"];
                newrow["Top_id"] = Topichigh.Rows[i]["Top_id"];
                pgsjsqj.Rows.Add(newrow);
            }
            return pgsjsqj;
        }
    }
}
