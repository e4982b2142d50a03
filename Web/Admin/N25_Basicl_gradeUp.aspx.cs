using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;

public partial class Admin_N25_Basicl_gradeUp : System.Web.UI.Page
{
    /// <summary>
    /// Both term lists and both class lists are filled from this helper, so the source and target
    /// choices come from the same set of values.
    /// </summary>
    SqlDBOperate.N25_School ff = new SqlDBOperate.N25_School();
    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ff.dlist_xueqi(ter);
            ff.dlist_xueqi(ter1);
            // Source and target start on the same current term, so a promotion is refused until
            // one of them is changed.
            ter.SelectedValue = ff.GetTerId();
            ter1.SelectedValue = ff.GetTerId();
            ff.dlist_class(ListBox1);
            ff.dlist_class(ListBox2);
            
           
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string message = "0";
        if (ListBox1.Items.Count != 0 && ListBox2.Items.Count != 0 && ListBox1.SelectedValue != "" && ListBox2.SelectedValue != "")
        {
            // A source class may appear only once in the pending list; the part of the text before
            // the first '-' is compared with the selected source class.
            foreach (ListItem li in ListBox3.Items)
            {
                if (ListBox1.SelectedItem.Text == li.Text.Split('-')[0])
                {
                    message = "1";
                }
            }
            if (message == "0")
            {
                // The value is stored as "old|new|", so splitting on '|' gives the old class id at
                // [0] and the new class id at [1].
                ListBox3.Items.Add(new ListItem(ListBox1.SelectedItem.Text + "-->" + ListBox2.SelectedItem.Text, ListBox1.SelectedValue + "|" + ListBox2.SelectedValue + "|"));
            }

        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (ListBox3.Items.Count != 0 && ListBox3.SelectedIndex >= 0)
        {
            int it = ListBox3.Items.Count;
            // This walks backwards so that removing an item does not shift the indexes of items
            // not yet visited.
            for (int i = it - 1; i >= 0; i--)
            {
                if (ListBox3.Items[i].Selected)
                {
                    ListBox3.Items.Remove(ListBox3.Items[i]);
                }
            }
        }

    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (ListBox3.Items.Count != 0)
        {
            // The terms must differ because every update moves rows into the target term. With
            // A-->B and B-->C, rows moved to (B, target term) no longer match the later (B, source
            // term) condition, so they are not moved twice.
            if (ter.SelectedValue != ter1.SelectedValue)
            {
                List<SqlDBOperate.SqlServerPara> list = new List<SqlDBOperate.SqlServerPara>();
                foreach (ListItem li in ListBox3.Items)
                {
                    SqlDBOperate.SqlServerPara sp = new SqlDBOperate.SqlServerPara();
                    sp.sql = "update N25_Student_Change set ChaClaId=@NewClaId,ChaTerId=@NewTerId where  ChaClaId=@OldClaId and ChaTerId=@OldTerId;";
                    sp.para = new SqlParameter[] {
                        new SqlParameter("@NewClaId", li.Value.Split('|')[1]),
                        new SqlParameter("@NewTerId", ter1.SelectedValue),
                        new SqlParameter("@OldClaId", li.Value.Split('|')[0]),
                        new SqlParameter("@OldTerId", ter.SelectedValue)
                    };
                    list.Add(sp);
                }
                // All pair updates go to ExecuteSql as one list, and a single alert reports the
                // result.
                if (db.ExecuteSql(list))
                {
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "dd", "<script>alert('班级升迁成功!!')</script>");
                }
                else
                {
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "dd", "<script>alert('班级升迁失败!!')</script>");
                }
            }
            else
            {
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "dd", "<script>alert('班级升迁时源学期和目标学期不能相同!!')</script>");
            }

        }
    }
}
