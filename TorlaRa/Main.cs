/*
 * Fills a data-bound web control with one page of query results and keeps a pager control in step
 * with it. Each overload builds a Logic.NewPager from the caller's table, key, field list, filter,
 * sort and parameters, takes the page number from the pager control and runs the query against db.
 * It then binds the page's rows to the grid or list. Finally it copies the page count, record
 * count, start, end and page size back to the pager control.
 */
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;






namespace TorlaRa
{
/// <summary>
///Main 的摘要说明
/// </summary>
public class Main{

    /// <summary>
    /// 加载数据
    /// </summary>
    public static void BindPageData(Logic.IDb db, string fieldList, NewControl.NewGridView GridViewShow, NewControl.NewPagerSub PagerSubShow, string where, string setSort, string tableName, string fieldkey, object Para) {
        Logic.NewPager pagerhelper = new Logic.NewPager();
        pagerhelper.setFields = fieldList;

        pagerhelper.setPageSize = GridViewShow.PageSize;
        pagerhelper.setPara = Para;
        pagerhelper.setTabeName = tableName;
        pagerhelper.setTableKey = fieldkey;
        pagerhelper.setTableWhere = where;
        pagerhelper.setSort = setSort;
        // A non-empty grid sort replaces the caller's setSort and gets " order by " put in front,
        // so a grid sort of "Name desc" becomes " order by Name desc".
        if (GridViewShow.GetSort != "") pagerhelper.setSort = " order by " + GridViewShow.GetSort;
        pagerhelper.setCurrPage = PagerSubShow.PageIndex;
        // Every setting, including the current page, is assigned before RunPage, because the Get
        // properties read below are only used after it has run.
        pagerhelper.RunPage(db);

        GridViewShow.DataSource = pagerhelper.GetPagerData;
        GridViewShow.EmptyDataText = "抱歉！暂时没有记录!";
        GridViewShow.DataKeyNames = new string[] { fieldkey };
        GridViewShow.DataBind();

        // The pager's totals are cast to int before they are copied to the pager control.
        PagerSubShow.PageCount = (int)pagerhelper.GetTotalPage;
        PagerSubShow.TotalCount = (int)pagerhelper.GetTotalRecord;
        PagerSubShow.Start = (int)pagerhelper.GetStart;
        PagerSubShow.End = (int)pagerhelper.GetEnd;
        PagerSubShow.PageSize = GridViewShow.PageSize;
    }
    public static void BindPageData(Logic.IDb db, string fieldList, DataList DataListShow, NewControl.NewPagerSub PagerSubShow, string where, string setSort, string tableName, string fieldkey, object Para,int PageSize)
    {
        Logic.NewPager pagerhelper = new Logic.NewPager();
        pagerhelper.setFields = fieldList;

        // The page size comes from the parameter rather than a grid, and the same value is later
        // written back to the pager control.
        pagerhelper.setPageSize = PageSize;
        pagerhelper.setPara = Para;
        pagerhelper.setTabeName = tableName;
        pagerhelper.setTableKey = fieldkey;
        pagerhelper.setTableWhere = where;
        pagerhelper.setSort = setSort;
        pagerhelper.setCurrPage = PagerSubShow.PageIndex;
        pagerhelper.RunPage(db);

        DataListShow.DataSource = pagerhelper.GetPagerData;
        DataListShow.DataKeyField = fieldkey;
        DataListShow.DataBind();

        PagerSubShow.PageCount = (int)pagerhelper.GetTotalPage;
        PagerSubShow.TotalCount = (int)pagerhelper.GetTotalRecord;
        PagerSubShow.Start = (int)pagerhelper.GetStart;
        PagerSubShow.End = (int)pagerhelper.GetEnd;
        PagerSubShow.PageSize = PageSize;
    }

}
}
