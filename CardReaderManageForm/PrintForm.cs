using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageModel;

namespace CardReaderManageForm
{
    /// <summary>
    /// Shows a list screen's print grid (built off screen by the caller, so this form hosts it)
    /// and prints it, after the standard print dialog or as a preview: the title on the first
    /// page, then the header and the rows of the visible columns, widths in the grid's proportions,
    /// on as many pages as they take.
    /// </summary>
    public partial class PrintForm : Form
    {
        private DataGridView _Dgv;
        private string _Title;
        private int rowIndex;
        private bool previewing;

        public PrintForm(DataGridView dgv, string title)
        {
            InitializeComponent();
            LanguageSet.SetFormLan(this);
            _Dgv = dgv;
            _Title = title;
            Text = title;
            printDocument1.DocumentName = title;
            _Dgv.Dock = DockStyle.Fill;
            _Dgv.ReadOnly = true;
            Controls.Add(_Dgv);
            _Dgv.BringToFront();
        }

        private void tsbtnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = printDocument1;
                printDialog.UseEXDialog = true;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    printDocument1.Print();
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "PrintForm.tsbtnPrint_Click(object,EventArgs)", DateTime.Now, "打印");
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void tsbtnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                PrintPreviewDialog preview = new PrintPreviewDialog();
                preview.Document = printDocument1;
                preview.Text = _Title;
                preview.Width = Width;
                preview.Height = Height;
                // The preview swaps in its own print controller; Mono leaves it there, which
                // would send a later Print to the preview instead of the printer.
                PrintController controller = printDocument1.PrintController;
                previewing = true;
                preview.ShowDialog();
                previewing = false;
                printDocument1.PrintController = controller;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "PrintForm.tsbtnPreview_Click(object,EventArgs)", DateTime.Now, "打印预览");
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            rowIndex = 0;
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            List<DataGridViewColumn> columns = _Dgv.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible && !(c is DataGridViewCheckBoxColumn))
                .OrderBy(c => c.DisplayIndex).ToList();
            // A printer page is drawn in points (margins come in hundredths of an inch): Mono's
            // printer output places text in points whatever the page unit, so lines and text only
            // meet in this unit. The preview draws on a bitmap and keeps the default unit.
            float unit = 1f;
            if (!previewing)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                unit = 0.72f;
            }
            RectangleF bounds = new RectangleF(e.MarginBounds.X * unit, e.MarginBounds.Y * unit, e.MarginBounds.Width * unit, e.MarginBounds.Height * unit);
            float scale = bounds.Width / Math.Max(1, columns.Sum(c => c.Width));
            float y = bounds.Top;
            using (Font titleFont = new Font(_Dgv.Font.FontFamily, 14, FontStyle.Bold))
            using (Font headerFont = new Font(_Dgv.Font, FontStyle.Bold))
            {
                if (rowIndex == 0)
                {
                    SizeF titleSize = e.Graphics.MeasureString(_Title, titleFont);
                    e.Graphics.DrawString(_Title, titleFont, Brushes.Black, bounds.Left + (bounds.Width - titleSize.Width) / 2, y);
                    y += titleSize.Height + 8;
                }
                float lineHeight = headerFont.GetHeight(e.Graphics) + 5;
                y = DrawLine(e.Graphics, columns, columns.Select(c => c.HeaderText).ToList(), headerFont, bounds.Left, y, scale, lineHeight);
                while (rowIndex < _Dgv.Rows.Count)
                {
                    if (y + lineHeight > bounds.Bottom)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    DataGridViewRow row = _Dgv.Rows[rowIndex++];
                    if (row.Visible)
                    {
                        y = DrawLine(e.Graphics, columns, columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)).ToList(), _Dgv.Font, bounds.Left, y, scale, lineHeight);
                    }
                }
            }
            e.HasMorePages = false;
            rowIndex = 0;
        }

        private static float DrawLine(Graphics g, List<DataGridViewColumn> columns, List<string> texts, Font font, float x, float y, float scale, float height)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                RectangleF cell = new RectangleF(x, y, columns[i].Width * scale, height);
                g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                g.DrawString(texts[i], font, Brushes.Black, new RectangleF(cell.X + 2, cell.Y + 3, cell.Width - 4, cell.Height - 3));
                x += cell.Width;
            }
            return y + height;
        }
    }
}
