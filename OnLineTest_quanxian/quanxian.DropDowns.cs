/*
 * Fills ASP.NET list controls from database lookup tables and builds WHERE clauses for paged
 * queries. Each dlist_ method clears the control it receives and may add a prompt item. It then
 * runs one SELECT through database.DataTable and adds one ListItem per row, using column 1 as the
 * visible text and column 0 as the value. Some lists are narrowed by ids from the caller, while
 * dlist_type(DropDownList) and dlist_title are narrowed by the current term that GetTerId looks
 * up. Most static GetSql_ methods pass each filter through FastPaging.CleanSQL and join the
 * non-empty ones after " Where"; the others build a fixed clause around an id passed through
 * EscapeSql.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace OnLineTest_quanxian
{
    public partial class quanxian
    {
        /// <summary>
        /// Every call starts with Clear, so filling the same control again on postback rebuilds the
        /// list instead of appending duplicates. The prompt item carries an empty value, which lets
        /// a caller tell that no paper type was chosen. Only rows whose Papstate equals the literal
        /// '可用' are listed.
        /// </summary>
        public void dlist_PaperType(DropDownList d1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择试卷类型...", ""));

            DataTable dt = database.DataTable("select  distinct Paptypeid,Paptypename  from tbl_paper_type where Papstate='可用'");
            // With zero rows the list keeps only the prompt item added above.
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The column order in the SELECT drives the mapping: index 1 (Paptypename)
                    // becomes the shown text and index 0 (Paptypeid) the posted value. Swapping
                    // the columns in the query would swap text and value in every item.
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// Same pattern as the paper-type list, over tbl_MoBan filtered on tbl_state; with no
        /// usable rows the list holds only the empty-valued prompt.
        /// </summary>
        public void dlist_shitiMoBan(DropDownList d1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择试题模版...", ""));

            DataTable dt = database.DataTable("select  distinct tbl_Mbid,tbl_Mbname  from tbl_MoBan where tbl_state='可用'");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }

        /// <summary>
        /// Lists every usable chapter regardless of subject; dlist_zhangjie_sub is the variant
        /// narrowed to one subject.
        /// </summary>
        public void dlist_zhangjie(DropDownList d1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择章节...", ""));

            DataTable dt = database.DataTable("select  distinct Cha_Id,Chapter_name  from tbl_chapter where Cha_State='可用'");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// dlist_kemu puts Sub_id values into its items, and this query compares kemuid with
        /// Cha_Sub_id, so a subject list's SelectedValue can drive it. kemuid goes through
        /// EscapeSql before it is quoted. If the empty prompt value is passed, only chapters whose
        /// Cha_Sub_id equals '' match.
        /// </summary>
        public void dlist_zhangjie_sub(DropDownList d1, string kemuid)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择章节...", ""));

            DataTable dt = database.DataTable("select  distinct Cha_Id,Chapter_name  from tbl_chapter   where Cha_State='可用' and Cha_Sub_id='" + EscapeSql(kemuid) + "' ");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }

        /// <summary>
        /// Topic types with Typ_state '可用', behind an empty-valued prompt.
        /// </summary>
        public void dlist_timuType(DropDownList d1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择题目类型...", ""));

            DataTable dt = database.DataTable("select  distinct TypId,Typ_name  from tbl_Topic_type where Typ_state='可用'");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }

        /// <summary>
        /// Item values are Sub_id, the same ids dlist_zhangjie_sub matches against Cha_Sub_id.
        /// </summary>
        public void dlist_kemu(DropDownList d1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择科目...", ""));

            DataTable dt = database.DataTable("select  distinct Sub_id,Subject_name  from tbl_subject where Sub_State='可用'");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// Each item's value identifies one chapter (Cha_Id), but its text joins the subject and
        /// chapter names with '----'; subject 'Math' with chapter 'Ch1' shows 'Math----Ch1'. The
        /// inner join drops chapters that have no matching subject. Only Sub_State is tested, so a
        /// chapter's own Cha_State does not affect the list.
        /// </summary>
        public void dlist_kemu_chaid(DropDownList d1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择...", ""));

            DataTable dt = database.DataTable("select  distinct Cha_Id, (Subject_name+'----'+Chapter_name) as kk  from tbl_subject inner join tbl_chapter on  Cha_Sub_id=Sub_id  where Sub_State='可用'");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }

        /// <summary>
        /// Here the prompt's value is "00" rather than the empty string used by the exam lists
        /// above, so code reading SelectedValue from this list must test for "00" to detect that no
        /// choice was made. Only teachers with Tea_type 0 are listed.
        /// </summary>
        public void dlist_teacher(DropDownList d1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择教师...", "00"));

            DataTable dt = database.DataTable("select  distinct TeaId,TeaName  from N25_Teachar_Basic where Tea_type=0");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }

        /// <summary>
        /// The prompt is added only when at least one term exists, so with an empty term table the
        /// list ends up with no items at all. The shown text is YeaName concatenated directly with
        /// TerName, so 'YearA' and 'T1' display as 'YearAT1'.
        /// </summary>
        public void dlist_xueqi(DropDownList d1)
        {
            d1.Items.Clear();

            // Because of the left join, a term with no matching year row gets a null YeaName;
            // under SQL Server's default handling of '+' the whole name becomes null, and
            // DBNull.ToString() renders the item text as an empty string.
            DataTable dt = database.DataTable("select TerId,YeaName+TerName as kk from N25_Basic_Term  left join N25_Basic_Year on YeaId=TerYeaId  ");
            if (dt.Rows.Count > 0)
            {

                d1.Items.Add(new ListItem("请选择学期...", "00"));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }

        /// <summary>
        /// Same shape as the term list: prompt value "00", added only when courses exist, and no
        /// state filter on N25_Basic_Course.
        /// </summary>
        public void dlist_course(DropDownList d1)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select CouId,CouName  from N25_Basic_Course  ");
            if (dt.Rows.Count > 0)
            {

                d1.Items.Add(new ListItem("请选择课程...", "00"));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }

        /// <summary>
        /// Grades behind a "00" prompt that appears only when grade rows exist.
        /// </summary>
        public void dlist_gread(DropDownList d1)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select GraId,GraName from N25_Basic_Grade ");
            if (dt.Rows.Count > 0)
            {

                d1.Items.Add(new ListItem("请选择年级...", "00"));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// CheckBoxList overload: no prompt item is added, so every checkbox is a real grade; with
        /// an empty grade table the control is simply left empty.
        /// </summary>
        public void dlist_gread(CheckBoxList d1)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select GraId,GraName from N25_Basic_Grade ");
            if (dt.Rows.Count > 0)
            {



                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }
            }
        }
        /// <summary>
        /// Roles as checkboxes, without a prompt, so each item maps to one RoleId.
        /// </summary>
        public void dlist_role(CheckBoxList d1)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select RoleId,RoleName from N25_Role ");
            if (dt.Rows.Count > 0)
            {



                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }
            }
        }
        /// <summary>
        /// Radio-button variant of the role list; with no prompt, nothing is selected until the
        /// user picks a role.
        /// </summary>
        public void dlist_role(RadioButtonList d1)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select RoleId,RoleName from N25_Role ");
            if (dt.Rows.Count > 0)
            {



                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }
            }
        }
        /// <summary>
        /// The drop-down variant adds an empty-valued prompt, but only when at least one role
        /// exists.
        /// </summary>
        public void dlist_role(DropDownList d1)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select RoleId,RoleName from N25_Role ");
            if (dt.Rows.Count > 0)
            {
                d1.Items.Add(new ListItem("请选择角色...", ""));


                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }
            }
        }
        /// <summary>
        /// Radio-button variant of the grade list, built from the same query as the other two grade
        /// overloads.
        /// </summary>
        public void dlist_gread(RadioButtonList d1)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select GraId,GraName from N25_Basic_Grade ");
            if (dt.Rows.Count > 0)
            {


                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// Lists the distinct Tb_TabId/TabName pairs assigned to teacher teaid in term terid; both
        /// ids are escaped before quoting. No prompt is added, so when rows exist the browser shows
        /// the first table as selected, and with no rows the list is empty.
        /// </summary>
        public void dlist_xm(DropDownList d1, string terid, string teaid)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select distinct Tb_TabId,TabName from N25_Traditional_TeaManage " +
                "left join N25_Traditional_Table on TabId=Tb_TabId where TbTerId='" + EscapeSql(terid) + "' and TbTeaId='" + EscapeSql(teaid) + "'   ");
            if (dt.Rows.Count > 0)
            {


                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// The prompt is added before the row count is checked, so unlike the term and course lists
        /// it is present even when no departments exist.
        /// </summary>
        public void dlist_Depment(DropDownList d1)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select DepId,DepName from N25_Basic_Department ");
            d1.Items.Add(new ListItem("请选择部门...", "00"));
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// Lists N25_Basic_ArcType rows whose ArcTerId equals the given terid, behind an
        /// empty-valued prompt.
        /// </summary>
        public void dlist_type(DropDownList d1, string terid)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择类型...", ""));

            DataTable dt = database.DataTable("select ArcTypId,ArcTypName from N25_Basic_ArcType where ArcTerId='" + EscapeSql(terid) + "' ");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// This parameterless overload looks up the current term through GetTerId, then runs the
        /// same query as dlist_type(d1, terid). When no term has TerNow=1, terid is empty and only
        /// rows with ArcTerId='' can match.
        /// </summary>
        public void dlist_type(DropDownList d1)
        {
            d1.Items.Clear();
            string terid = GetTerId();
            d1.Items.Add(new ListItem("请选择类型...", ""));

            DataTable dt = database.DataTable("select ArcTypId,ArcTypName from N25_Basic_ArcType where ArcTerId='" + terid + "' ");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// Item text is the grade name followed directly by the class name; the left join keeps
        /// classes that have no grade row.
        /// </summary>
        public void dlist_class(DropDownList d1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择班级...", ""));

            DataTable dt = database.DataTable("select ClaId,GraName+ClaName as kk from N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId  ");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// ListBox variant: the '&lt;-班级-&gt;' prompt is an ordinary row in the box with an empty
        /// value, so selecting it yields "" as the value.
        /// </summary>
        public void dlist_class(ListBox d1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("<-班级->", ""));

            DataTable dt = database.DataTable("select ClaId,GraName+ClaName as kk from N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId  ");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// t1 is a GraId, so a grade list's SelectedValue narrows the classes to one grade. The
        /// filter is on the left-joined grade table, so classes without a matching grade never
        /// match.
        /// </summary>
        public void dlist_class_(DropDownList d1, string t1)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择班级...", ""));

            DataTable dt = database.DataTable("select ClaId,GraName+ClaName as kk from N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId where GraId='" + EscapeSql(t1) + "'   ");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// Classes in which teaid is recorded as RenKeMainTeaId for term terid. distinct collapses
        /// several N25_Teachar_Renke rows for the same class into one item.
        /// </summary>
        public void dlist_mainteaclass_(DropDownList d1, string teaid, string terid)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择班级...", ""));

            DataTable dt = database.DataTable("select  distinct RenKeClaId,GraName+ClaName as kk  from N25_Teachar_Renke left join  N25_Basic_Class on ClaId=RenKeClaId left join N25_Basic_Grade on GraId=ClaGraId  where RenKeMainTeaId='" + EscapeSql(teaid) + "' and RenKeTerId='" + EscapeSql(terid) + "'   ");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }
        /// <summary>
        /// Same query as dlist_mainteaclass_, but matched on RenKeTeaId instead of RenKeMainTeaId.
        /// </summary>
        public void dlist_renketeaclass_(DropDownList d1, string teaid, string terid)
        {
            d1.Items.Clear();
            d1.Items.Add(new ListItem("请选择班级...", ""));

            DataTable dt = database.DataTable("select  distinct RenKeClaId,GraName+ClaName as kk  from N25_Teachar_Renke left join  N25_Basic_Class on ClaId=RenKeClaId left join N25_Basic_Grade on GraId=ClaGraId  where RenKeTeaId='" + EscapeSql(teaid) + "' and RenKeTerId='" + EscapeSql(terid) + "'  ");
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
        }

        /// <summary>
        /// Lists students whose N25_Student_Change rows point at class claid. The prompt is added
        /// only when students exist; otherwise the list is left empty, so Items.Count is 0 when the
        /// class has none.
        /// </summary>
        public void dlist_stu(DropDownList d1, string claid)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select StuId,StuName from N25_Student_Change left join N25_Student_Basic on StuId=ChaStuId where ChaClaId='" + EscapeSql(claid) + "'   ");
            if (dt.Rows.Count > 0)
            {
                d1.Items.Add(new ListItem("请选择学生...", ""));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
            else
            {
                d1.Items.Clear();
            }
        }
        /// <summary>
        /// Students linked to parent parid through N25_Student_Parents, limited to change records
        /// for term terid. The term test sits in the WHERE clause on a left-joined table, so a
        /// student with no change row for that term is excluded.
        /// </summary>
        public void dlist_stu_part(DropDownList d1, string parid, string terid)
        {
            d1.Items.Clear();

            DataTable dt = database.DataTable("select StuId,StuName from N25_Student_Parents  left join N25_Student_Basic on StuId=ParStuId left join N25_Student_Change on ChaStuId=ParStuId   where ParId='" + EscapeSql(parid) + "' and ChaTerId='" + EscapeSql(terid) + "'");
            if (dt.Rows.Count > 0)
            {
                d1.Items.Add(new ListItem("请选择学生...", ""));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
            else
            {
                d1.Items.Clear();
            }
        }
        /// <summary>
        /// Titles of N25_Student_Rec records in the current term as found by GetTerId; the prompt
        /// appears only when at least one title exists.
        /// </summary>
        public void dlist_title(DropDownList d1)
        {
            d1.Items.Clear();
            string terid = GetTerId();
            DataTable dt = database.DataTable("select distinct RecId,RecTitle from N25_Student_Rec where RecTerId='" + terid + "'");
            if (dt.Rows.Count > 0)
            {
                d1.Items.Add(new ListItem("请选择标题...", ""));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    d1.Items.Add(new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString()));

                }


            }
            else
            {
                d1.Items.Clear();
            }
        }



        /// <summary>
        /// Returns the TerId of the first row flagged TerNow=1, or an empty string when no term is
        /// current. Each call costs one query, and dlist_type(DropDownList) and dlist_title make
        /// one call per fill.
        /// </summary>
        public string GetTerId()
        {
            string strT = "";
            DataTable dt = database.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
            if (dt.Rows.Count > 0)
            {
                // If more than one term carries TerNow=1, the row the database returns first is
                // used; the query has no ORDER BY.
                strT = dt.Rows[0]["TerId"].ToString();
            }
            else
            {
                strT = "";
            }
            return strT;

        }

        /// <summary>
        /// tbl_paper_view
        /// </summary>        
        public static string GetSql_tbl_paper_view(string tid)
        {
            // Filters by Gtid when tid is non-empty after CleanSQL; otherwise it returns an empty
            // string, and a query using the result runs without a WHERE clause.
            string strWhere = "";
            string aa = "";
            DataBase.FastPaging fp = new DataBase.FastPaging();

            aa = fp.CleanSQL(tid);
            if (aa != "")
            {
                strWhere += " And  Gtid='" + aa.ToString() + "'";
            }
           

            if (strWhere != "")
            {
                // Each clause is appended with a leading " And" (four characters), so Substring(4)
                // drops exactly that prefix. For tid "5" the text is " And  Gtid='5'",
                // Substring(4) leaves "  Gtid='5'", and the result is " Where  Gtid='5'".
                strWhere = " Where" + strWhere.Substring(4);
            }

            return strWhere.ToString();
        }
        /// <summary>
        /// tbl_paper_view
        /// </summary>        
        public static string GetSql_tbl_paper_view1(string tid)
        {
            // Same as GetSql_tbl_paper_view but matches GStid, the key that the
            // tbl_paper_GSChooseTopic branch of GetSql_tbl_paper_make also uses.
            string strWhere = "";
            string aa = "";
            DataBase.FastPaging fp = new DataBase.FastPaging();

            aa = fp.CleanSQL(tid);
            if (aa != "")
            {
                strWhere += " And  GStid='" + aa.ToString() + "'";
            }


            if (strWhere != "")
            {
                strWhere = " Where" + strWhere.Substring(4);
            }

            return strWhere.ToString();
        }
        /// <summary>
        /// tbl_paper_view
        /// </summary>        
        public static string GetSql_tbl_paperview(string pid)
        {
            // Single optional filter on TidPaperid, built the same way as the other one-parameter
            // builders.
            string strWhere = "";
            string aa = "";
            DataBase.FastPaging fp = new DataBase.FastPaging();

            aa = fp.CleanSQL(pid);
            if (aa != "")
            {
                strWhere += " And  TidPaperid='" + aa.ToString() + "'";
            }


            if (strWhere != "")
            {
                strWhere = " Where" + strWhere.Substring(4);
            }

            return strWhere.ToString();
        }
        /// <summary>
        /// tbl_paper_view
        /// </summary>        
        public static string GetSql_tbl_paperview1(string pid,string uid,string planid)
        {
            // Builds up to three conditions joined by And, skipping each empty input on its own.
            // For pid "3", uid "" and planid "7" the text is " And  TidPaperid='3' And
            // Exa_PlanId='7'", which becomes " Where  TidPaperid='3' And  Exa_PlanId='7'".
            string strWhere = "";
            string aa = "";
            DataBase.FastPaging fp = new DataBase.FastPaging();

            aa = fp.CleanSQL(pid);
            if (aa != "")
            {
                strWhere += " And  TidPaperid='" + aa.ToString() + "'";
            }
            // aa is reused for each input, so each test must come right after its own CleanSQL
            // call.
            aa = fp.CleanSQL(uid);
            if (aa != "")
            {
                strWhere += " And  Exa_User_id='" + aa.ToString() + "'";
            }
            aa = fp.CleanSQL(planid);
            if (aa != "")
            {
                strWhere += " And  Exa_PlanId='" + aa.ToString() + "'";
            }
            if (strWhere != "")
            {
                strWhere = " Where" + strWhere.Substring(4);
            }

            return strWhere.ToString();
        }
        /// <summary>
        /// tbl_paper_make
        /// </summary>
        public static string GetSql_tbl_paper_make(string t1,string t2,string t3,string tid,string chuti_type)
        {
            // chuti_type picks the table of already chosen topics: '固定试卷' excludes topics in
            // tbl_paper_ChooseTopic and '固定随机' excludes those in tbl_paper_GSChooseTopic. Any
            // other value returns an empty string. Both branches always produce a Where clause
            // that limits topics to the TidType of paper tid.
            string strWhere = "";
            string aa = "";
            DataBase.FastPaging fp = new DataBase.FastPaging();
            if(chuti_type == "固定试卷")
            {
              
                        aa = fp.CleanSQL(t1);
                        // In this method the chapter filter is skipped only when the cleaned t1
                        // equals "0", while t2 and t3 are skipped when empty.
                        if (aa != "0")
                        {
                            strWhere += " And  Top_Cha_id='" + aa.ToString() + "'";
                        }
                        aa = fp.CleanSQL(t2);
                        if (aa != "")
                        {
                            // t2 is matched as a substring of Top_Theme through LIKE '%...%'.
                            strWhere += " And Top_Theme like '%" + aa.ToString() + "%' ";
                        }
                        aa = fp.CleanSQL(t3);
                        if (aa != "")
                        {
                            strWhere += " And  Top_Diffculty='" + aa.ToString() + "'";
                        }
                        if (strWhere != "")
                        {
                            // With optional filters present, the And prefix is stripped and the
                            // fixed conditions follow. For t1 "0", t2 "" and t3 "2" the result is
                            // " Where  Top_Diffculty='2'  and Topic_type=(...) and Top_id not
                            // in(...)". top 1 keeps the scalar subquery to at most one value even
                            // if several tbl_paper_make rows share Tid.
                            strWhere = " Where" + strWhere.Substring(4) + "  and Topic_type=(select top 1 TidType from tbl_paper_make where Tid='" + EscapeSql(tid) + "') and Top_id not in(select Gtopid from tbl_paper_ChooseTopic where Gtid='" + EscapeSql(tid) + "')  ";
                        }
                        else
                        {
                            // With no optional filters the fixed type and exclusion conditions
                            // stand alone after Where.
                            strWhere = " Where   Topic_type=(select top 1 TidType from tbl_paper_make where Tid='" + EscapeSql(tid) + "') and Top_id not in(select Gtopid from tbl_paper_ChooseTopic where Gtid='" + EscapeSql(tid) + "')  ";
                        }
            }
            else if (chuti_type == "固定随机")
            {
               
                        aa = fp.CleanSQL(t1);
                        if (aa != "0")
                        {
                            strWhere += " And  Top_Cha_id='" + aa.ToString() + "'";
                        }
                        aa = fp.CleanSQL(t2);
                        if (aa != "")
                        {
                            strWhere += " And Top_Theme like '%" + aa.ToString() + "%' ";
                        }
                        aa = fp.CleanSQL(t3);
                        if (aa != "")
                        {
                            strWhere += " And  Top_Diffculty='" + aa.ToString() + "'";
                        }
                        if (strWhere != "")
                        {
                            // Same as the fixed-paper branch, except the exclusion reads GStopid
                            // from tbl_paper_GSChooseTopic keyed by GStid.
                            strWhere = " Where" + strWhere.Substring(4) + "  and Topic_type=(select top 1 TidType from tbl_paper_make where Tid='" + EscapeSql(tid) + "')  and Top_id not in(select GStopid from tbl_paper_GSChooseTopic where GStid='" + EscapeSql(tid) + "')  ";
                        }
                        else
                        {
                            strWhere = " Where   Topic_type=(select top 1 TidType from tbl_paper_make where Tid='" + EscapeSql(tid) + "') and Top_id not in(select GStopid from tbl_paper_GSChooseTopic where GStid='" + EscapeSql(tid) + "')  ";
                        }
            }
           

            return strWhere.ToString();
        }
        /// <summary>
        /// test_tbl_paper
        /// </summary>
        public static string GetSql_test_tbl_paper(string paper_type,string chuti,string paper_name)
        {
            // Up to three filters: exact Pap_type, exact Pap_chuti, and Paper_name containing
            // paper_name. Empty inputs are skipped, and when all three are empty the result is "".
            string strWhere = "";
            string aa = "";
            DataBase.FastPaging fp = new DataBase.FastPaging();
            aa = fp.CleanSQL(paper_type);
            if (aa != "")
            {
                strWhere += " And  Pap_type='" + aa.ToString() + "'";
            }
            aa = fp.CleanSQL(chuti);
            if (aa != "")
            {
                strWhere += " And Pap_chuti= '" + aa.ToString() + "' ";
            }
            aa = fp.CleanSQL(paper_name);
            if (aa != "")
            {
                strWhere += " And Paper_name like '%" + aa.ToString() + "%' ";
            }
            if (strWhere != "")
            {
                strWhere = " Where" + strWhere.Substring(4);
            }

          
            return strWhere.ToString();
        }
        /// <summary>
        /// test_tbl_test
        /// </summary>
        public static string GetSql_tbl_test(string t1, string t2, string t3)
        {
            // Exact matches on Pap_chuti and Tst_type plus a substring match on Tst_name; when
            // every input is empty the result is "".
            string strWhere = "";
            string aa = "";
            DataBase.FastPaging fp = new DataBase.FastPaging();
            aa = fp.CleanSQL(t1);
            if (aa != "")
            {
                strWhere += " And  Pap_chuti='" + aa.ToString() + "'";
            }
            aa = fp.CleanSQL(t2);
            if (aa != "")
            {
                strWhere += " And Tst_type= '" + aa.ToString() + "' ";
            }
            aa = fp.CleanSQL(t3);
            if (aa != "")
            {
                strWhere += " And Tst_name like'%" + aa.ToString() + "%'";
            }
            if (strWhere != "")
            {
                strWhere = " Where" + strWhere.Substring(4);
            }


            return strWhere.ToString();
        }

        /// <summary>
        /// test_tbl_test
        /// </summary>
        public static string GetSql_tbl_test_ping(string t2, string t3,string userid)
        {
            // Unlike the other test filters, the result is never empty: even with t2 and t3 blank,
            // it limits Tst_Id to tests listed for teacher userid in N25_Test_PJ_SQ.
            string strWhere = "";
            string aa = "";
            DataBase.FastPaging fp = new DataBase.FastPaging();
 
            aa = fp.CleanSQL(t2);
            if (aa != "")
            {
                strWhere += " And Tst_type= '" + aa.ToString() + "' ";
            }
            aa = fp.CleanSQL(t3);
            if (aa != "")
            {
                strWhere += " And Tst_name like'%" + aa.ToString() + "%'";
            }
            if (strWhere != "")
            {
                // When filters exist they are combined with the assignment test by and, so a test
                // must match the filters and also be assigned to userid.
                strWhere = " Where" + strWhere.Substring(4)+" and Tst_Id in( select distinct Pj_TstId from    N25_Test_PJ_SQ  where  Pj_TeaId='" + EscapeSql(userid) + "' )";
            }
          else{
              strWhere = " Where  Tst_Id in( select distinct Pj_TstId from N25_Test_PJ_SQ  where  Pj_TeaId='" + EscapeSql(userid) + "' )";
          }

            return strWhere.ToString();
        }
        /// <summary>
        /// test_tbl_test_result
        /// </summary>
        public static string GetSql_tbl_test_result(string t2, string t3)
        {
            // Same type and name filters as GetSql_tbl_test_ping without the teacher restriction,
            // so empty inputs give "".
            string strWhere = "";
            string aa = "";
            DataBase.FastPaging fp = new DataBase.FastPaging();

            aa = fp.CleanSQL(t2);
            if (aa != "")
            {
                strWhere += " And Tst_type= '" + aa.ToString() + "' ";
            }
            aa = fp.CleanSQL(t3);
            if (aa != "")
            {
                strWhere += " And Tst_name like'%" + aa.ToString() + "%'";
            }
            if (strWhere != "")
            {
                strWhere = " Where" + strWhere.Substring(4);
            }


            return strWhere.ToString();
        }
        /// <summary>
        /// tbl_test_Card_list
        /// </summary>
        public static string GetSql_tbl_test_Card_list(string testid)
        {
            // Builds a fixed clause with no optional parts. A teacher row matches when its
            // TeaDepId, its Tea_GangWeiid or its own TeaId is listed for test testid with type 1
            // in the matching grant table. The three subqueries are joined by or, so any one grant
            // is enough.
            string strWhere = "";
            strWhere = " Where TeaDepId in(select distinct d_depid from N25_Test_Dep_SQ  where D_TstId='" + EscapeSql(testid) + "' and d_type=1 ) or Tea_GangWeiid in(select distinct G_GwId from N25_Test_Gw_SQ  where G_TstId='" + EscapeSql(testid) + "' and G_type=1) or TeaId in(select distinct P_TeaId from N25_Test_Person_SQ  where P_TstId='" + EscapeSql(testid) + "' and P_type=1  )";

            return strWhere.ToString();
        }
          /// <summary>
        /// tbl_test_resetcard_list
        /// </summary>
        public static string GetSql_tbl_test_resetcard_list(string userid)
        {
            // Limits rows to one teacher; an empty userid yields TeaId='' rather than an empty
            // clause.
            string strWhere = "";
            strWhere = " Where   TeaId='" + EscapeSql(userid) + "' ";

            return strWhere.ToString();
        }
    }
}
