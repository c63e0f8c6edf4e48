// Stand-in for DevExpress.XtraGrid: the grid and its columns as a plain DataGridView.
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : DataGridViewTextBoxColumn
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view of a grid's rows; the plain grid is its own view.
    /// </summary>
    public class ColumnView
    {
        public ColumnView(GridControl grid)
        {
            Grid = grid;
        }

        public GridControl Grid { get; }
    }
}
