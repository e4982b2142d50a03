/*
 * Holds the page addresses that the basic-data screens use to move between the list, add and edit
 * pages for years, terms, grades, classes, departments, courses, CourseChi, types, admins, lv and
 * lvChi. Every address is a public static string, so code reads them without creating a PageFlow.
 * The edit addresses end in id={0}, which string.Format replaces with the record id. For example,
 * Url_N25_Basic_Class_Update formatted with 12 gives N25_Basic_Class_Handle.aspx?id=12.
 */
using Logic;

namespace N25Basic_Class
{
    public class PageFlow
    {

        #region PublicConstant//------------对象页面------------
        /// <summary>
        /// Url_N25_Basic_Year_Update
        /// </summary>
        public static string Url_N25_Basic_Year_Update = "N25_Basic_Year_Handle.aspx?id={0}";
        public static string Url_N25_Basic_Year_Insert = "N25_Basic_Year_Handle.aspx";
        public static string Url_N25_Basic_Year_List = "N25_Basic_Year.aspx";
        public static string Url_N25_Basic_Term_Update = "N25_Basic_Term_Handle.aspx?id={0}";
        public static string Url_N25_Basic_Term_Insert = "N25_Basic_Term_Handle.aspx";
        public static string Url_N25_Basic_Term_List = "N25_Basic_Term.aspx";
        public static string Url_N25_Basic_Grade_Update = "N25_Basic_Grade_Handle.aspx?id={0}";
        public static string Url_N25_Basic_Grade_Insert = "N25_Basic_Grade_Handle.aspx";
        public static string Url_N25_Basic_Grade_List = "N25_Basic_Grade.aspx";
        public static string Url_N25_Basic_Class_Update = "N25_Basic_Class_Handle.aspx?id={0}";
        /// <summary>
        /// Adding classes goes to a separate page, while every other entity here uses the same
        /// Handle page for both adding and editing.
        /// </summary>
        public static string Url_N25_Basic_Class_Insert = "N25_Basic_Class_Adds.aspx";
        public static string Url_N25_Basic_Class_List = "N25_Basic_Class.aspx";
        public static string Url_N25_Basic_Department_Update = "N25_Basic_Department_Handle.aspx?id={0}";
        public static string Url_N25_Basic_Department_Insert = "N25_Basic_Department_Handle.aspx";
        public static string Url_N25_Basic_Department_List = "N25_Basic_Department.aspx";
        public static string Url_N25_Basic_Course_Update = "N25_Basic_Course_Handle.aspx?id={0}";
        public static string Url_N25_Basic_Course_Insert = "N25_Basic_Course_Handle.aspx";
        public static string Url_N25_Basic_Course_List = "N25_Basic_Course.aspx";
        public static string Url_N25_Basic_CourseChi_Update = "N25_Basic_CourseChi_Handle.aspx?id={0}";
        public static string Url_N25_Basic_CourseChi_Insert = "N25_Basic_CourseChi_Handle.aspx";
        public static string Url_N25_Basic_CourseChi_List = "N25_Basic_CourseChi.aspx";
        public static string Url_N25_Basic_Type_Update = "N25_Basic_Type_Handle.aspx?id={0}";
        public static string Url_N25_Basic_Type_Insert = "N25_Basic_Type_Handle.aspx";
        public static string Url_N25_Basic_Type_List = "N25_Basic_Type.aspx";
        public static string Url_N25_Basic_Admin_Update = "N25_Basic_Admin_Handle.aspx?id={0}";
        public static string Url_N25_Basic_Admin_Insert = "N25_Basic_Admin_Handle.aspx";
        public static string Url_N25_Basic_Admin_List = "N25_Basic_Admin.aspx";
        public static string Url_N25_Basic_lv_Update = "N25_Basic_lv_Handle.aspx?id={0}";
        public static string Url_N25_Basic_lv_Insert = "N25_Basic_lv_Handle.aspx";
        public static string Url_N25_Basic_lv_List = "N25_Basic_lv.aspx";
        public static string Url_N25_Basic_lvChi_Update = "N25_Basic_lvChi_Handle.aspx?id={0}";
        public static string Url_N25_Basic_lvChi_Insert = "N25_Basic_lvChi_Handle.aspx";
        public static string Url_N25_Basic_lvChi_List = "N25_Basic_lvChi.aspx";
        #endregion
        /// <summary>
        /// The constructor does nothing, because all members are static.
        /// </summary>
        public PageFlow()
        {
           
        }
    }
}
