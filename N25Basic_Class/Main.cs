/*
 * Fills a paged grid and its pager from one table. BindPageData copies the query settings into a
 * NewPager and runs it against the given database. It then binds the returned page to the grid and
 * copies the page counts back into the pager control.
 */
using System;
using System.Web.UI.WebControls;

using NewControl;
using Logic;

namespace N25Basic_Class
{
    public class Main
    {

        #region"分页"
        public static void BindPageData(IDb db, string fieldList, NewGridView GridViewShow, NewPagerSub PagerSubShow, string where, string setSort, string tableName, string fieldkey, Object Para)
        {
            NewPager np = new NewPager();
            np.setFields = fieldList;
            np.setPageSize = GridViewShow.PageSize;
            np.setPara = Para;
            np.setTabeName = tableName;
            np.setTableKey = fieldkey;
            np.setTableWhere = where;
            np.setSort = setSort;
            // A sort chosen on the grid replaces the caller's default order clause.
            if (GridViewShow.GetSort != "") np.setSort = " order by " + GridViewShow.GetSort;
            np.setCurrPage = PagerSubShow.PageIndex;
            np.RunPage(db);
            GridViewShow.DataSource = np.GetPagerData;
            GridViewShow.EmptyDataText = "抱歉！暂时没有记录!";
            // Keys each row by the table key, which MoveUp and MoveDown read by row index.
            GridViewShow.DataKeyNames = new string[] { fieldkey };
            GridViewShow.DataBind();
            PagerSubShow.PageCount = (int)np.GetTotalPage;
            PagerSubShow.TotalCount = (int)np.GetTotalRecord;
            PagerSubShow.Start = (int)np.GetStart;
            PagerSubShow.End = (int)np.GetEnd;
            PagerSubShow.PageSize = GridViewShow.PageSize;

        }
        #endregion

    }
}
