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
        Rectangle checkBoxArea;

        public event datagridviewcheckboxHeaderEventHander OnCheckBoxClicked;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            checkBoxArea = new Rectangle(cellBounds.X + (cellBounds.Width - 13) / 2, cellBounds.Y + (cellBounds.Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(graphics, checkBoxArea, _checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            Rectangle cell = DataGridView.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            if (checkBoxArea.Contains(cell.X + e.X, cell.Y + e.Y))
            {
                _checked = !_checked;
                if (OnCheckBoxClicked != null)
                {
                    OnCheckBoxClicked(this, new datagridviewCheckboxHeaderEventArgs { CheckedState = _checked });
                }
                DataGridView.InvalidateCell(this);
            }
            base.OnMouseClick(e);
        }
    }
}
