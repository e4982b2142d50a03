using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Security.Cryptography;

    public partial class _Default : System.Web.UI.Page
    {
        DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        DataView dv;
        System.Text.StringBuilder substr = new StringBuilder();

        OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Builds the tree recursively from KidParentID links. Pass node null for the top level,
        /// whose nodes go to TreeView1. A cycle in the parent links recurses without end.
        /// </summary>
        public void CreateTree(int parentID, TreeNode node, DataTable dt, TreeView treeView)
        {
            string serverPath = Server.MapPath("~/images/");

            // dv is a field that each recursive call replaces. The foreach below keeps enumerating
            // the view it started with, so the inner calls do not disturb it.
            dv = new DataView(dt);             //生成视图dv

            // parentID is an int, so the filter is a plain numeric comparison.
            dv.RowFilter = "[KidParentID]=" + parentID + "";     //筛选记录

            foreach (DataRowView row in dv)
            {
                string nameHtml = HttpUtility.HtmlEncode(row["K_Name"].ToString());
                // Values placed in choose('...') are JS-string-encoded and then attribute-encoded;
                // the visible name needs only HTML encoding.
                string nameArg = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(row["K_Name"].ToString()));
                string kidArg = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(row["KId"].ToString()));
                if (node == null)                                //判断是否为顶层目录
                {
                    TreeNode tnode = new TreeNode();             //换新TreeNode

                    tnode.Text = "<table><tr><td>" + nameHtml + "</td><td><a  onclick=\"choose('" + nameArg + "','" + kidArg + "')\" class='a10' style='cursor: pointer' >选择</a></td></tr></table>";

                    tnode.Value = row["KId"].ToString();

                    TreeView1.Nodes.Add(tnode);                  //添加tnode节点

                    // KId must be an integer string; Convert.ToInt32 throws otherwise.
                    CreateTree(Convert.ToInt32(row["KId"].ToString()), tnode, dt, treeView);//当前节点为父节点
                }
                else                                             //非顶层目录
                {
                    TreeNode tnode = new TreeNode();             //创建TreeNode

                    tnode.Text = "<table><tr><td>" + nameHtml + "</td><td><a  onclick=\"choose('" + nameArg + "','" + kidArg + "')\" class='a10' style='cursor: pointer'>选择</a></td></tr></table>";

                    tnode.Value = row["KId"].ToString();

                    node.ChildNodes.Add(tnode);                  //添加tnode节点

                    CreateTree(Convert.ToInt32(row["KId"].ToString()), tnode, dt, treeView);//当前节点为父节点
                }
            }
        }

        /// <summary>
        /// 客户端控件设置启用和无效
        /// </summary>
        /// <param name="control">父级控件</param>
        /// <param name="controlName">控件类型</param>
        /// <param name="control_name">控件名称或ID</param>
        /// <param name="isEnabled">true or false</param>
        public static void SetControlsEnabled(Control control, ControlNameEnum controlName, string control_name, bool isEnabled)
        {
            // Panels are matched by ID. Every other control of the chosen kind is changed whatever
            // control_name is.
            foreach (Control c in control.Controls)
            {
                if (c is Panel)
                {
                    if (controlName == ControlNameEnum.Panel || controlName == ControlNameEnum.All)
                    {
                        if (((Panel)c).ID == control_name)
                        {
                            ((Panel)c).Enabled = isEnabled;
                        }
                    }
                }
                if (controlName == ControlNameEnum.TextBox || controlName == ControlNameEnum.All)
                {
                    if (c is TextBox)
                    {
                        ((TextBox)c).Enabled = isEnabled;
                    }
                    else if (c is HtmlInputText)
                    {
                        ((HtmlInputText)c).Disabled = !isEnabled;
                    }
                    else if (c is HtmlTextArea)//客户端控件
                    {
                        ((HtmlTextArea)c).Disabled = !isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.Button || controlName == ControlNameEnum.All)
                {
                    if (c is Button)
                    {
                        //主要用于判断能修改的按钮就是属于两个以上form中的，用于调试程序！
                        Label l = (Label)control.FindControl("Label2");
                        l.Text = l.Text + control.GetType().FullName + "| " + typeof(System.Web.UI.WebControls.Button).FullName + "{}";
                        if (control.GetType().FullName == typeof(System.Web.UI.WebControls.Panel).FullName)
                        {
                            ((Button)c).Enabled = isEnabled;
                        }
                        else
                        {
                            ((Button)c).Enabled = isEnabled;
                        }
                    }
                    else if (c is HtmlInputButton)
                    {
                        ((HtmlInputButton)c).Disabled = !isEnabled;
                    }
                    else if (c is ImageButton)
                    {
                        ((ImageButton)c).Enabled = isEnabled;
                    }
                    else if (c is LinkButton)
                    {
                        ((LinkButton)c).Enabled = isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.CheckBox || controlName == ControlNameEnum.All)
                {
                    if (c is CheckBox)
                    {
                        ((CheckBox)c).Enabled = isEnabled;
                    }
                    else if (c is HtmlInputCheckBox)
                    {
                        ((HtmlInputCheckBox)c).Disabled = !isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.ListControl || controlName == ControlNameEnum.All)
                {
                    if (c is DropDownList)
                    {
                        ((DropDownList)c).Enabled = isEnabled;
                    }
                    else if (c is RadioButtonList)
                    {
                        ((RadioButtonList)c).Enabled = isEnabled;
                    }
                    else if (c is CheckBoxList)
                    {
                        ((CheckBoxList)c).Enabled = isEnabled;
                    }
                    else if (c is ListBox)
                    {
                        ((ListBox)c).Enabled = isEnabled;
                    }
                    else if (c is HtmlSelect)
                    {
                        ((HtmlSelect)c).Disabled = !isEnabled;
                    }
                }
                // The walk recurses into every child that has controls, including panels whose ID
                // did not match.
                if (c.Controls.Count > 0)
                {
                    SetControlsEnabled(c, controlName, control_name, isEnabled);
                }
            }
        }
        /// <summary>
        /// 客户端控件显示或隐藏
        /// </summary>
        /// <param name="control">父级控件</param>
        /// <param name="controlName">控件类型</param>
        /// <param name="control_name">控件名称或ID</param>
        /// <param name="isEnabled">true or false</param>
        public static void SetControlsVisible(Control control, ControlNameEnum controlName, string control_name, bool isEnabled)
        {
            // HTML input, textarea and select controls are disabled rather than hidden here.
            foreach (Control c in control.Controls)
            {
                if (c is Panel)
                {
                    if (controlName == ControlNameEnum.Panel || controlName == ControlNameEnum.All)
                    {
                        if (((Panel)c).ID == control_name)
                        {
                            ((Panel)c).Visible = isEnabled;
                        }
                    }
                }
                if (controlName == ControlNameEnum.TextBox || controlName == ControlNameEnum.All)
                {
                    if (c is TextBox)
                    {
                        ((TextBox)c).Visible = isEnabled;
                    }
                    else if (c is HtmlInputText)
                    {
                        ((HtmlInputText)c).Disabled = !isEnabled;
                    }
                    else if (c is HtmlTextArea)//客户端控件
                    {
                        ((HtmlTextArea)c).Disabled = !isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.Button || controlName == ControlNameEnum.All)
                {
                    if (c is Button)
                    {
                        //主要用于判断能修改的按钮就是属于两个以上form中的，用于调试程序！
                        Label l = (Label)control.FindControl("Label2");
                        l.Text = l.Text + control.Controls.GetType().FullName + "| " + typeof(System.Web.UI.HtmlControls.HtmlForm).FullName + "{}";
                        // A Button is hidden only when its direct parent is a Panel or an
                        // HtmlForm.
                        if (control.GetType().FullName == typeof(System.Web.UI.WebControls.Panel).FullName)
                        {
                            ((Button)c).Visible = isEnabled;
                        }
                        else if (control.GetType().FullName == typeof(System.Web.UI.HtmlControls.HtmlForm).FullName)
                        {
                            ((Button)c).Visible = isEnabled;
                        }
                    }
                    else if (c is HtmlInputButton)
                    {
                        ((HtmlInputButton)c).Disabled = !isEnabled;
                    }
                    else if (c is ImageButton)
                    {
                        ((ImageButton)c).Visible = isEnabled;
                    }
                    else if (c is LinkButton)
                    {
                        ((LinkButton)c).Visible = isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.CheckBox || controlName == ControlNameEnum.All)
                {
                    if (c is CheckBox)
                    {
                        ((CheckBox)c).Visible = isEnabled;
                    }
                    else if (c is HtmlInputCheckBox)
                    {
                        ((HtmlInputCheckBox)c).Disabled = !isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.ListControl || controlName == ControlNameEnum.All)
                {
                    if (c is DropDownList)
                    {
                        ((DropDownList)c).Visible = isEnabled;
                    }
                    else if (c is RadioButtonList)
                    {
                        ((RadioButtonList)c).Visible = isEnabled;
                    }
                    else if (c is CheckBoxList)
                    {
                        ((CheckBoxList)c).Visible = isEnabled;
                    }
                    else if (c is ListBox)
                    {
                        ((ListBox)c).Visible = isEnabled;
                    }
                    else if (c is HtmlSelect)
                    {
                        ((HtmlSelect)c).Disabled = !isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.GridView || controlName == ControlNameEnum.All)
                {
                    if (c is GridView)
                    {
                        ((GridView)c).Visible = isEnabled;
                    }
                }
                if (c.Controls.Count > 0)
                {
                    SetControlsVisible(c, controlName, control_name, isEnabled);
                }
            }
        }
        public enum ControlNameEnum
        {
            /// <summary>
            /// All is 100 so it never equals one of the sequential values 0 to 5.
            /// </summary>
            Panel, TextBox, Button, CheckBox, ListControl, GridView, All = 100
        }

        protected void Button5_Click(object sender, EventArgs e)
        {
            // Hides matching controls across the whole page; of the panels, only Panel1 is
            // affected.
            SetControlsVisible(this.Page, ControlNameEnum.All, "Panel1", false);
        }
        /// <summary>
        /// The page instance is new for each request, so the count starts at 0 per request but adds
        /// up if FindCount runs twice in one.
        /// </summary>
        int count = 0;

        protected void FindCount(ControlCollection cc)
        {
            for (int i = 0; i < cc.Count; i++)
            {
                // Exact type-name comparison, so subclasses such as CheckBox-derived or custom
                // controls are not counted.
                if (cc[i].GetType().FullName == typeof(TextBox).FullName)
                {
                    count++;
                }
                if (cc[i].GetType().FullName == typeof(Label).FullName)
                {
                    count++;
                }
                if (cc[i].GetType().FullName == typeof(LinkButton).FullName)
                {
                    count++;
                }
                if (cc[i].GetType().FullName == typeof(Button).FullName)
                {
                    count++;
                }
                // The walk recurses into every control with children.
                if (cc[i].HasControls())
                {
                    FindCount(cc[i].Controls);
                }
            }
        }
        protected void LinkButton1_Click1(object sender, EventArgs e)
        {
            FindCount(this.Page.Controls);
            Label1.Text = count.ToString();
        }
        protected void Button9_Click(object sender, EventArgs e)
        {
            ff.Practice_check_answer("44", "1", "Exm_1_0739061637599651", "58");
        }
    }
