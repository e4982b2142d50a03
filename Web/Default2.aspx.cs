/*
 * Exercises TreeView features and a few helper calls on one page. TreeView1 and TreeView2 get
 * client onclick handlers on every request, and on first load DropDownList1 is filled with image
 * set names that DropDownList1_SelectedIndexChanged maps back onto TreeView1.ImageSet. Checking a
 * node runs setSelect, which copies its check state down the subtree. Button1 builds a key string
 * and shows it in Label1 and its EncryptStrByHash form in Label2, and Button2 decrypts Label2 back
 * into Label3.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class _Default2 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // These two lines sit outside the IsPostBack test, so they run on postbacks as well as on
        // the first request.
        TreeView1.Attributes.Add("onclick", "OnTreeNodeChecked();");
        TreeView2.Attributes.Add("onclick", "OnTreeNodeChecked1();");

        //TreeView树样式选择
        if (!IsPostBack)
        {
        // The items are added only on the first request, because on postbacks the list comes back
        // from view state and adding again would duplicate every entry. Each text must match a
        // case label in DropDownList1_SelectedIndexChanged exactly.
        DropDownList1.Items.Add("Custom");
        DropDownList1.Items.Add("XPFileExplorer");
        DropDownList1.Items.Add("Msdn");
        DropDownList1.Items.Add("WindowsHelp");
        DropDownList1.Items.Add("Simple");
        DropDownList1.Items.Add("Simple2");
        DropDownList1.Items.Add("BulletedList");
        DropDownList1.Items.Add("BulletedList2");
        DropDownList1.Items.Add("BulletedList3");
        DropDownList1.Items.Add("BulletedList4");
        DropDownList1.Items.Add("Arrows");
        DropDownList1.Items.Add("News");
        DropDownList1.Items.Add("Contacts");
        DropDownList1.Items.Add("Inbox");
        DropDownList1.Items.Add("Events");
        DropDownList1.Items.Add("Faq");
        }

    }
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();

    protected void Tree_SelectedNodeChanged(object sender, EventArgs e)
    {
        // JavaScriptStringEncode escapes quotes and backslashes, so a node value such as O'Neil
        // cannot end the alert's string literal early.
        DataBase.FastPaging.ExeScript(this.Page, update1, "alert('" + HttpUtility.JavaScriptStringEncode(TreeView1.SelectedNode.Value) + "')");
    }
    protected void Tree_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
        // The event fires for a node whose checkbox changed, and setSelect pushes that node's new
        // state down to everything beneath it.
        setSelect(e.Node);
    }
    /// <summary>
    /// 级联全选子树节点
    /// </summary>
    /// <param name="node">树节点</param>
    private void setSelect(TreeNode node)
    {
        // The recursion is depth first. Unchecking a root whose child A has a grandchild A1
        // unchecks A and then A1. Parent nodes are never touched, and a leaf returns without any
        // change.
        if (node.ChildNodes.Count > 0)
        {
            foreach (TreeNode childNode in node.ChildNodes)
            {
                childNode.Checked = node.Checked;
                this.setSelect(childNode);
            }
        }
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The item text selects the enum member one to one. A text with no matching case leaves
        // ImageSet as it was.
        switch (DropDownList1.SelectedItem.ToString())
        {
            case "Custom":
                TreeView1.ImageSet = TreeViewImageSet.Custom;
                break;
            case "XPFileExplorer":
                TreeView1.ImageSet = TreeViewImageSet.XPFileExplorer;
                break;
            case "Msdn":
                TreeView1.ImageSet = TreeViewImageSet.Msdn;
                break;
            case "WindowsHelp":
                TreeView1.ImageSet = TreeViewImageSet.WindowsHelp;
                break;
            case "Simple":
                TreeView1.ImageSet = TreeViewImageSet.Simple;
                break;
            case "Simple2":
                TreeView1.ImageSet = TreeViewImageSet.Simple2;
                break;
            case "BulletedList":
                TreeView1.ImageSet = TreeViewImageSet.BulletedList;
                break;
            case "BulletedList2":
                TreeView1.ImageSet = TreeViewImageSet.BulletedList2;
                break;
            case "BulletedList3":
                TreeView1.ImageSet = TreeViewImageSet.BulletedList3;
                break;
            case "BulletedList4":
                TreeView1.ImageSet = TreeViewImageSet.BulletedList4;
                break;
            case "Arrows":
                TreeView1.ImageSet = TreeViewImageSet.Arrows;
                break;
            case "News":
                TreeView1.ImageSet = TreeViewImageSet.News;
                break;
            case "Contacts":
                TreeView1.ImageSet = TreeViewImageSet.Contacts;
                break;
            case "Inbox":
                TreeView1.ImageSet = TreeViewImageSet.Inbox;
                break;
            case "Events":
                TreeView1.ImageSet = TreeViewImageSet.Events;
                break;
            case "Faq":
                TreeView1.ImageSet = TreeViewImageSet.Faq;
                break;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        int tt = 1;
        // The key is "Exm_1_", then two digits of seconds and four fractional digits, then the
        // session id's hash code, which may be negative. At 12.3456 s with a hash of -123 the key
        // is "Exm_1_123456-123".
        string exam_guid = "Exm_" + tt + "_" + DateTime.Now.ToString("ssffff") + Session.SessionID.GetHashCode();
        Response.Buffer = true;
        // The past absolute expiry, the zero Expires and no-cache together ask the browser not to
        // reuse a cached copy of this response.
        Response.ExpiresAbsolute = System.DateTime.Now.AddDays(-1);
        Response.Expires = 0;
        Response.CacheControl = "no-cache";
        // The script is sent back through UpdatePanel1. It shows the success message and then
        // leaves for tbl_answer_result.aspx with fixed query values.
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!');location.replace(location.href='tbl_answer_result.aspx?time=100&point=100&passpoint=60&return=User_Exam_Query.aspx&planid=56&examkey=1');event.returnValue=false; ");
        SOLLAZO_unit.password pass = new SOLLAZO_unit.password();
        Label1.Text = exam_guid;
        // Label2 keeps this text across postbacks, and Button2_Click reads it from there.
        Label2.Text = SOLLAZO_unit.password.EncryptStrByHash(exam_guid);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // This decrypts whatever Label2 currently shows. It only round-trips to Label1's key after
        // Button1 has run.
        Label3.Text = SOLLAZO_unit.password.DecrypStrByHash(Label2.Text);
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        //生成历史试卷的点击记录！
        OnLineTest_quanxian.quanxian zz = new OnLineTest_quanxian.quanxian();
        // The three arguments are fixed literals, so every click passes the same values.
        zz.Practice_save("1", "5", "43");
    }
}
