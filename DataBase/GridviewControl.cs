using System;
using System.Data;
using System.Web.UI.WebControls;

namespace DataBase
{
    /// <summary>
    /// 无记录时 GridView 仍显示表头和一行“没有记录”
    /// </summary>
    public class GridviewControl
    {
        private const string EmptyText = "没有记录";

        public static void GridViewDataBind(GridView gridView, DataTable table)
        {
            if (table.Rows.Count == 0)
            {
                // Clone copies only the schema, so the caller's table is not touched. AllowDBNull
                // is opened so an all-null placeholder row can be added even to non-nullable
                // columns.
                table = table.Clone();
                foreach (DataColumn c in table.Columns)
                {
                    c.AllowDBNull = true;
                }
                // One blank row makes the GridView render its header and a data row, which
                // MergeRow then turns into the message row.
                table.Rows.Add(table.NewRow());
                gridView.DataSource = table;
                gridView.DataBind();
                MergeRow(gridView);
            }
            else
            {
                gridView.DataSource = table;
                gridView.DataBind();
            }
        }

        /// <summary>
        /// 回发后重建“没有记录”一行
        /// </summary>
        public static void ResetGridView(GridView gridView)
        {
            // Matches only a single row whose first cell text equals EmptyText.
            if (gridView.Rows.Count == 1 && gridView.Rows[0].Cells.Count > 0 && gridView.Rows[0].Cells[0].Text == EmptyText)
            {
                MergeRow(gridView);
            }
        }

        private static void MergeRow(GridView gridView)
        {
            // The column count is read before Clear so the single remaining cell can span every
            // original column.
            int columnCount = gridView.Rows[0].Cells.Count;
            gridView.Rows[0].Cells.Clear();
            gridView.Rows[0].Cells.Add(new TableCell());
            gridView.Rows[0].Cells[0].ColumnSpan = columnCount;
            gridView.Rows[0].Cells[0].Text = EmptyText;
            gridView.Rows[0].Cells[0].HorizontalAlign = HorizontalAlign.Center;
        }
    }
}
