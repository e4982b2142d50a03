/*
 * Lists image files from the user upload folder as a paged DataList and lets the user pick one to
 * hand back to the window that opened it. The first request either deletes a file named in the
 * query string, limited to paths inside that folder, or binds the list. Later paging postbacks
 * move a zero-based page number kept in ViewState and rebind. Selection writes a script that
 * copies the chosen file value into a field on the opener's form and closes the window.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using NewControl;

namespace Manage
{
    public class fileManage : FileWorkerBase
    {
        protected DataList DataList1;
        protected LinkButton lkPre;
        protected LinkButton lkNext;
        protected Button btnAddNew;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The page number is zero-based, stored as a string and parsed on each bind.
                ViewState["pageindex"] = "0";
                action();
            }
        }

        //处理点击事件
        private void action()
        {
            // Only the query string action dele deletes; any other value, or none, shows the list.
            switch (Request.QueryString["action"])
            {
                case "dele":
                    if (Request.QueryString["path"] != null)
                    {
                        //删除文件
                        try
                        {
                            string filePath = Server.MapPath(Request.QueryString["path"].ToString());
                            FileInfo fi = new FileInfo(filePath);
                            // A file is removed only if it exists and resolves inside the upload
                            // folder; either way the browser is sent back to the plain page.
                            if (fi.Exists && IsInUserFilesPath(fi.FullName))
                            { fi.Delete(); }

                            Response.Write("<script>window.location.href='fileManage.aspx';</script>");
                            Response.End();
                        }
                        catch
                        { }
                    }
                    break;
                default:
                    {
                        BindData();
                    }
                    break;
            }
         
        }

        //判断文件是否位于用户文件上传目录下
        private bool IsInUserFilesPath(string filePath)
        {
            // The base gets a trailing separator so a sibling folder sharing its prefix, such as
            // files2 beside files, does not count as inside; the comparison ignores case.
            string baseDir = Path.GetFullPath(Server.MapPath(UserFilesPath));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            { baseDir += Path.DirectorySeparatorChar; }
            return Path.GetFullPath(filePath).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        #region "数据绑定，数据操作函数"

        private void BindData()
        {
            try
            {
                string realUserFilesPath = UserFilesPath;//设置用户文件上传路径
                DirectoryInfo dir = new DirectoryInfo(Server.MapPath(realUserFilesPath));
                FileInfo[] files = dir.GetFiles("*.*");//获取目录下文件
               

                // MyDateSorter orders newest first, so page 0 holds the most recently changed
                // images.
                Array.Sort(files, new MyDateSorter());//按修改时间倒序

                DataTable dt = new DataTable();
                dt.Columns.Add(new DataColumn("Name", typeof(string)));
                dt.Columns.Add(new DataColumn("FullName", typeof(string)));
                dt.Columns.Add(new DataColumn("LastTime", typeof(string)));

                //Exist, CreationTime, CreationTimeUtc, Directory, DirectoryName, Extension, FullName, IsReadOnly, LastAccessTime, LastAccessTimeUtc, LastWriteTime, LastWriteTimeUtc, Length, Name, Attributes, Item
                foreach (FileInfo fileInfo in files)
                {
                    string extension = fileInfo.Extension.ToLowerInvariant();
                    // Only jpg, png, gif and bmp files are listed, matched case-insensitively
                    // through the lowered extension.
                    if (extension == ".jpg" || extension == ".png" || extension == ".gif" || extension == ".bmp")
                    {
                        DataRow dr = dt.NewRow();
                        // Name holds the web path built from UserFilesPath plus the file name,
                        // while FullName keeps the path on the server disk.
                        dr[0] = realUserFilesPath + fileInfo.Name.ToString();
                        dr[1] = fileInfo.FullName.ToString();
                        dr[2] = fileInfo.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
                        dt.Rows.Add(dr);
                    }
                }

                DataTable dtl = dt;

                if (dtl != null && dtl.Rows.Count > 0)
                {
                    DataView dv = dtl.DefaultView;
                    PagedDataSource sorce = new PagedDataSource();
                    sorce.DataSource = dv;
                    sorce.AllowPaging = true;
                    // Twelve items per page; for 30 images pages 0, 1 and 2 exist, and on page 2
                    // IsLastPage hides lkNext.
                    sorce.PageSize = 12;
                    sorce.CurrentPageIndex = int.Parse(this.ViewState["pageindex"].ToString());
                    if (!sorce.IsFirstPage)
                    {
                        lkPre.Visible = true;
                    }
                    else
                    {
                        lkPre.Visible = false;
                    }
                    if (!sorce.IsLastPage)
                    {
                        lkNext.Visible = true;
                    }
                    else
                    {
                        lkNext.Visible = false;
                    }
                    DataList1.DataSource = sorce;
                    DataList1.DataBind();
                    btnAddNew.Visible = true;
                }
                else
                {
                    // With no images nothing is bound, and the navigation and select buttons are
                    // hidden.
                    lkPre.Visible = false;
                    lkNext.Visible = false;
                    btnAddNew.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            
        }

        
        #endregion

        #region"公用事件函数处理"
        //重写gridview分页事件            
        protected void IndexChanging(object sender, System.EventArgs e)
        {
            // A CommandArgument of pre moves back one page; any other value moves forward one,
            // after which the list is rebound at the new index.
            string e_value = ((LinkButton)sender).CommandArgument.ToString();
            int index = int.Parse(this.ViewState["pageindex"].ToString());

            if (e_value == "pre")
            {
                index--;
            }
            else
            {
                index++;
            }
            this.ViewState["pageindex"] = index;
            BindData();
        }

    
        //重写onclick事件
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            int i = 0;
            string iid = string.Empty; ;
            // Counts checked rows and keeps the hidden value of the last checked one; exactly one
            // must be checked to continue.
            for (int k = 0; k < DataList1.Items.Count; k++)
            {
                CheckBox chk = (CheckBox)DataList1.Items[k].FindControl("chkSelect");
                HiddenField hf = (HiddenField)DataList1.Items[k].FindControl("UpLoadFile");
                if (chk.Checked)
                {
                    i = i + 1;
                    iid = hf.Value;
                }
            }

            if (i == 0)
            {
                Response.Write("<script>window.alert('抱歉！您没有选择图片!');window.history.back();</script>");
                Response.End();
            }
            else if (i > 1)
            {
                Response.Write("<script>window.alert('抱歉！您只能选择一张图片!');window.history.back();</script>");
                Response.End();
            }
            else
            {
                //赋值到父类窗体控件
                string strJS = string.Empty;
                // Form name, field name and chosen value are escaped as JavaScript string content
                // before being placed inside the quoted script.
                string callBackJS = strJS + "window.parent.opener.document['" + HttpUtility.JavaScriptStringEncode(Request["formname"]) + "']['" + HttpUtility.JavaScriptStringEncode(Request["fieldname"]) + "'].value='" + HttpUtility.JavaScriptStringEncode(iid) + "';";
                callBackJS += " window.parent.close(); ";
                Response.Write("<script>" + callBackJS + "</script>");
                Response.End();
            }
        }
        #endregion
        /// <summary>
        /// 排序处理类
        /// </summary>
        public class MyDateSorter : IComparer
        {
            //按修改时间倒序排序
            public int Compare(Object x, Object y)
            {
                if ((x == null) && (y == null)) return 0;
                // Null sorts before any file; otherwise the arguments are swapped in the
                // comparison so the later LastWriteTime comes first, putting a file changed today
                // ahead of one changed yesterday.
                if (x == null) return -1;
                if (y == null) return 1;

                FileInfo xInfo = (FileInfo)x;
                FileInfo yInfo = (FileInfo)y;
                return yInfo.LastWriteTime.CompareTo(xInfo.LastWriteTime);
            }
        }

    }
}
