using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace CardReaderManageForm
{
    /// <summary>
    /// Excel export of a list screen's grid. It only reads the grid, since the screens call it
    /// from a BackgroundWorker.
    /// </summary>
    public class NpoIHepler
    {
        /// <summary>
        /// Writes the grid's visible columns (in display order, without the tick column) and
        /// visible rows to one sheet named after the title: the header texts in row 0, then one
        /// row per grid row. filterIndex is the save dialog's filter: 1 gives .xls, 2 gives .xlsx.
        /// The stream may come back closed (XSSF closes it); ToArray still returns the workbook.
        /// </summary>
        public static MemoryStream Export(DataGridView dgv, string sheetTitle, int filterIndex)
        {
            IWorkbook book = filterIndex == 2 ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(WorkbookUtil.CreateSafeSheetName(string.IsNullOrEmpty(sheetTitle) ? "Sheet1" : sheetTitle));
            List<DataGridViewColumn> columns = dgv.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible && !(c is DataGridViewCheckBoxColumn))
                .OrderBy(c => c.DisplayIndex).ToList();
            IRow header = sheet.CreateRow(0);
            for (int i = 0; i < columns.Count; i++)
            {
                header.CreateCell(i).SetCellValue(columns[i].HeaderText);
            }
            int rowIndex = 1;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (!row.Visible || row.IsNewRow)
                {
                    continue;
                }
                IRow excelRow = sheet.CreateRow(rowIndex++);
                for (int i = 0; i < columns.Count; i++)
                {
                    object value = row.Cells[columns[i].Index].Value;
                    ICell cell = excelRow.CreateCell(i);
                    if (value == null || value == DBNull.Value)
                    {
                        continue;
                    }
                    if (value is DateTime)
                    {
                        cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    else if (value is int || value is long || value is short || value is decimal || value is double || value is float)
                    {
                        cell.SetCellValue(Convert.ToDouble(value));
                    }
                    else
                    {
                        cell.SetCellValue(value.ToString());
                    }
                }
            }
            for (int i = 0; i < columns.Count; i++)
            {
                sheet.SetColumnWidth(i, 20 * 256);
            }
            MemoryStream ms = new MemoryStream();
            book.Write(ms);
            return ms;
        }
    }
}
