using Telerik.WinControls.UI;

namespace emoToolKit.ExtensionMethods
{
    /// <summary>Metody rozszerzające siatek formatek.</summary>
    public static class GridExtensions
    {
        /// <summary>
        /// Fits each visible column of the grid to its contents, no narrower than minWidth; with fill the columns
        /// then share the grid's width, without it they keep the fitted widths.
        /// </summary>
        public static void AutoSizeGridColumns(this RadGridView grid, int minWidth, bool fill = true)
        {
            grid.BestFitColumns();
            foreach (GridViewColumn column in grid.Columns)
            {
                if (column.IsVisible && column.Width < minWidth)
                    column.Width = minWidth;
            }
            grid.MasterTemplate.AutoSizeColumnsMode = fill ? GridViewAutoSizeColumnsMode.Fill : GridViewAutoSizeColumnsMode.None;
        }
    }
}
