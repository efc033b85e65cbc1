/*
 * Draws a 13-pixel check box centred in a grid column header and toggles it when a header click
 * lands on it, raising OnCheckBoxClicked with the new state. Paint stores the box's offset within
 * the cell. The click handler tests that offset against the click position, which the grid reports
 * relative to the cell. OnDataGridViewChanged moves the click subscription to whichever grid
 * currently holds the cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CardReaderManageForm
{
    /// <summary>
    /// 全选事件参数
    /// </summary>
    public class datagridviewCheckboxHeaderEventArgs : EventArgs
    {
        public bool CheckedState { get; set; }
    }

    /// <summary>
    /// 列头中带复选框的单元格，点击复选框时触发OnCheckBoxClicked（全选/全不选）
    /// </summary>
    public class DataGridViewCheckboxHeaderCell : DataGridViewColumnHeaderCell
    {
        bool _checked = false;
        Point checkBoxLocation;
        DataGridView grid;

        public event datagridviewcheckboxHeaderEventHander OnCheckBoxClicked;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            // For a 100×24 cell the offset is ((100-13)/2, (24-13)/2) = (43, 5), so the box covers
            // x 43–55 and y 5–17 inside the cell.
            checkBoxLocation = new Point((cellBounds.Width - 13) / 2, (cellBounds.Height - 13) / 2);
            Rectangle box = new Rectangle(cellBounds.X + checkBoxLocation.X, cellBounds.Y + checkBoxLocation.Y, 13, 13);
            ControlPaint.DrawCheckBox(graphics, box, _checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
        }

        /// <summary>
        /// 列头的点击由表格的ColumnHeaderMouseClick送来（坐标相对于单元格）
        /// </summary>
        protected override void OnDataGridViewChanged()
        {
            // The old grid is unsubscribed first, so a cell moved to another grid does not also
            // toggle on clicks in its former grid.
            if (grid != null) grid.ColumnHeaderMouseClick -= grid_ColumnHeaderMouseClick;
            grid = DataGridView;
            if (grid != null) grid.ColumnHeaderMouseClick += grid_ColumnHeaderMouseClick;
            base.OnDataGridViewChanged();
        }

        void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The column check keeps clicks on other headers, at the same cell-relative spot, from
            // toggling this box.
            if (e.ColumnIndex == ColumnIndex && new Rectangle(checkBoxLocation, new Size(13, 13)).Contains(e.Location))
            {
                _checked = !_checked;
                if (OnCheckBoxClicked != null)
                {
                    OnCheckBoxClicked(this, new datagridviewCheckboxHeaderEventArgs { CheckedState = _checked });
                }
                // Repaints the header so the drawn box follows the new state.
                grid.InvalidateCell(this);
            }
        }
    }
}
