/*
 * Shows holiday records in a grid and lets the user add, edit, delete, export to Excel and print
 * them. CustomizeDgv binds the table from HolidayInfoManager.GetHolidayInfo and puts an unbound
 * checkbox column at index 0 and a hidden "HDID" column at index 1. The edit, delete and
 * header-checkbox handlers depend on that layout. After any add, edit or delete, the grid is
 * rebuilt from a fresh query, which also clears every checkbox. Export runs the file write on a
 * BackgroundWorker while the shared loadSet dialog blocks the UI thread, and
 * work_RunWorkerCompleted closes that dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    public partial class HolidayInfoForm : Form
    {
        public HolidayInfoForm()
        {
            // The designer controls must exist before the permission and language calls below get
            // the form.
            InitializeComponent();
            Tools.Permission(this);
            LanguageSet.SetFormLan(this);
            // Runs last, so the title bar stays empty whatever the earlier calls set.
            this.Text = string.Empty;
        }

        /// <summary>
        /// Shared by tsbtnExport_Click, which shows it modally, and by work_RunWorkerCompleted and
        /// the export catch block, which hide and close it.
        /// </summary>
        LoadSetForm loadSet = new LoadSetForm();
        /// <summary>
        /// Kept as a field because work_DoWork reads FileName and FilterIndex from it on the worker
        /// thread after the click handler has returned control to the modal loop.
        /// </summary>
        SaveFileDialog saveFileDialog1 = new SaveFileDialog();

        private void HolidayInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // If the query throws, the error is only logged and the grid stays without columns
                // or rows.
                CustomizeDgv(dgvHolidy, HolidayInfoManager.GetHolidayInfo(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn));
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,
                    "HolidayInfoForm.HolidayInfoForm_Load(object,EventArgs)", DateTime.Now,
                    "节假日管理窗体加载");
            }
        }

        /// <summary>
        /// Raised by the checkbox in the column header that CustomizeDgv creates; it copies the
        /// header's checked state into the column-0 cell of every row.
        /// </summary>
        private void ch_OnCheckBoxClicked(object sender, datagridviewCheckboxHeaderEventArgs e)
        {
            // Commits any cell still being edited, so a pending edit cannot overwrite the values
            // the loop writes.
            dgvHolidy.EndEdit();
            foreach (DataGridViewRow row in dgvHolidy.Rows)
            {
                row.Cells[0].Value = e.CheckedState;
            }
        }

        /// <summary>
        /// 重新赋值datagridview
        /// </summary>
        /// <param name="dgv">数据控件</param>
        /// <param name="das">内容</param>
        private void CustomizeDgv(DataGridView dgv, DataTable das)
        {
            // Removing every column and turning off AutoGenerateColumns means only the columns
            // added below appear, whatever fields the table has.
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.EndEdit();
            // Binding happens before the columns are added; the columns then attach to the data by
            // DataPropertyName.
            dgv.DataSource = das;
            // This header cell carries a checkbox whose click raises ch_OnCheckBoxClicked.
            DataGridViewCheckboxHeaderCell dgvcbhc = new DataGridViewCheckboxHeaderCell();
            dgvcbhc.Value = string.Empty;
            dgvcbhc.OnCheckBoxClicked += new datagridviewcheckboxHeaderEventHander(ch_OnCheckBoxClicked);
            // Has no DataPropertyName, so its values live only in the grid and are lost when the
            // columns are cleared on the next refresh.
            DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
            chk.Name = "Change";
            chk.HeaderCell = dgvcbhc;
            chk.Width = 20;
            // Must stay the first column: other handlers read the check state through Cells[0].
            dgv.Columns.Add(chk);
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1.DataPropertyName = "HDID";
            dataGridViewTextBoxColumn1.Name = "HDID";
            // Looked up by name in the edit, delete and double-click handlers, so the name "HDID"
            // must not change.
            dgv.Columns.Add(dataGridViewTextBoxColumn1);
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();          
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn2.DataPropertyName = "HDName";
            dataGridViewTextBoxColumn2.HeaderText = LanguageSet.GetLanName("Name");
            dataGridViewTextBoxColumn2.Name = "HDName";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            // For a 687-pixel grid this is 687 * 0.2 = 137.4, rounded to 137; with Fill mode the
            // grid then shares the free width among the fill columns.
            dataGridViewTextBoxColumn2.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(dataGridViewTextBoxColumn2);
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();          
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn3.DataPropertyName = "StartDate";
            dataGridViewTextBoxColumn3.HeaderText = LanguageSet.GetLanName("StartDate");
            dataGridViewTextBoxColumn3.Name = "StartDate";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(dataGridViewTextBoxColumn3);
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();            
            dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn4.DataPropertyName = "EndDate";
            dataGridViewTextBoxColumn4.HeaderText = LanguageSet.GetLanName("EndDate");
            dataGridViewTextBoxColumn4.Name = "EndDate";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(dataGridViewTextBoxColumn4);
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();           
            dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn5.DataPropertyName = "Remark";
            dataGridViewTextBoxColumn5.HeaderText = LanguageSet.GetLanName("Remark");
            dataGridViewTextBoxColumn5.Name = "Remark";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(dataGridViewTextBoxColumn5);
            // Index 1 is the HDID column added above; it keeps its value for the handlers but is
            // not shown.
            dgv.Columns[1].Visible = false; //隐藏ID   
        }

        /// <summary>
        /// Builds the same visible columns as CustomizeDgv without the checkbox and ID columns, for
        /// the grid handed to PrintForm; das is typed object so the main grid's DataSource can be
        /// passed straight in.
        /// </summary>
        private void CustomizeDgvPrint(DataGridView dgv, object das)
        {
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.EndEdit();
            dgv.DataSource = das;
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn2.DataPropertyName = "HDName";
            dataGridViewTextBoxColumn2.HeaderText = LanguageSet.GetLanName("Name");
            dataGridViewTextBoxColumn2.Name = "HDName";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(dataGridViewTextBoxColumn2);
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn3.DataPropertyName = "StartDate";
            dataGridViewTextBoxColumn3.HeaderText = LanguageSet.GetLanName("StartDate");
            dataGridViewTextBoxColumn3.Name = "StartDate";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(dataGridViewTextBoxColumn3);
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn4.DataPropertyName = "EndDate";
            dataGridViewTextBoxColumn4.HeaderText = LanguageSet.GetLanName("EndDate");
            dataGridViewTextBoxColumn4.Name = "EndDate";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(dataGridViewTextBoxColumn4);
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn5.DataPropertyName = "Remark";
            dataGridViewTextBoxColumn5.HeaderText = LanguageSet.GetLanName("Remark");
            dataGridViewTextBoxColumn5.Name = "Remark";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(dataGridViewTextBoxColumn5);
        }

        /// <summary>
        /// 增加节假日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty id is passed for a new record, while the edit paths pass an HDID.
                HolidayEditForm hef = new HolidayEditForm(string.Empty);
                hef.ShowDialog();
                // Reloads whatever the dialog returns, unlike the edit paths, which reload only on
                // DialogResult.Yes.
                CustomizeDgv(dgvHolidy, HolidayInfoManager.GetHolidayInfo(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn));
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,
                    "HolidayInfoForm.tsbAdd_Click(object,EventArgs)", DateTime.Now,
                    "添加节假日");
            }
        }

        /// <summary>
        /// 修改节假日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a checkbox still in edit mode so the loop below sees its new value.
                dgvHolidy.EndEdit();
                int i = 0;
                string id = string.Empty;
                foreach (DataGridViewRow dgvr in dgvHolidy.Rows)
                {
                    // Convert.ToBoolean returns false for a null cell, so rows never ticked count
                    // as unchecked.
                    if (Convert.ToBoolean(dgvr.Cells[0].Value))
                    {
                        i++;
                        // Keeps the HDID of the last checked row; it is used only when exactly one
                        // row is checked.
                        id = dgvr.Cells["HDID"].Value.ToString();
                    }
                }
                // No checked row: the user is asked to select one.
                if (i == 0)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditDevice"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // For example, two checked rows give i = 2, and the user is asked to choose only
                // one.
                if (i > 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditOne"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                HolidayEditForm hef = new HolidayEditForm(id);
                // Only a Yes result triggers a reload, so cancelling the editor leaves the grid
                // and its checkmarks as they were.
                if (hef.ShowDialog() == DialogResult.Yes)
                {
                    CustomizeDgv(dgvHolidy, HolidayInfoManager.GetHolidayInfo(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn));
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,
                    "HolidayInfoForm.tsbEdit_Click(object,EventArgs)", DateTime.Now,
                    "修改节假日信息");
            }
        }

        /// <summary>
        /// 删除节假日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDel_Click(object sender, EventArgs e)
        {
            try
            {
                dgvHolidy.EndEdit();
                string id = string.Empty;
                string str = string.Empty;
                // Gathers every checked row: the IDs as a colon-ended list, and the names one per
                // line for the log entry.
                foreach (DataGridViewRow dgvr in dgvHolidy.Rows)
                {
                    if (Convert.ToBoolean(dgvr.Cells[0].Value))
                    {
                        id = id + dgvr.Cells["HDID"].Value.ToString() + ":";
                        str = str + dgvr.Cells["HDName"].Value.ToString() + Environment.NewLine;
                    }
                }
                // An empty id string means no row was checked.
                if (string.IsNullOrEmpty(id))
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeDelDevice"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Drops the trailing colon before splitting; for example "3:7:" becomes "3:7" and
                // then {"3", "7"}.
                string[] ids = id.Substring(0, id.Length - 1).Split(':');
                // All selected IDs go to HolidayInfoManager.Delete in one call, and its single
                // boolean decides which message and log entry follow.
                if (HolidayInfoManager.Delete(ids, CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn))
                {
                    MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The log records the names of the deleted holidays from str.
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Holiday") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Holiday"), str);
                    // The reload happens only after a successful delete; on failure the grid and
                    // its checkmarks remain.
                    CustomizeDgv(dgvHolidy, HolidayInfoManager.GetHolidayInfo(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn));
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The failure is logged with the same names, so a failed attempt can be traced
                    // to its rows.
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Holiday") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Holiday"), str);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,
                    "HolidayInfoForm.tsbDel_Click(object,EventArgs)", DateTime.Now,
                    "删除节假日信息");
            }
        }

        /// <summary>
        /// 单击选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvHolidy_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 for a header click, which this check ignores; any cell in a data
                // row flips that row's checkbox.
                if (dgvHolidy.Rows.Count >= 1 && e.RowIndex >= 0)
                    if (Convert.ToBoolean(dgvHolidy.Rows[e.RowIndex].Cells[0].Value))
                        dgvHolidy.Rows[e.RowIndex].Cells[0].Value = false;
                    else
                        dgvHolidy.Rows[e.RowIndex].Cells[0].Value = true;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,
                    "HolidayInfoForm.dgvHoliday_CellClick(object,DataGridViewCellEventArgs)", DateTime.Now,
                    "单击选中");
            }
        }

        /// <summary>
        /// 双击修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvHolidy_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Skips header double-clicks; the row's HDID goes straight to the editor,
                // bypassing the checkbox count used by tsbEdit_Click.
                if (e.RowIndex >= 0 && dgvHolidy.Rows.Count > 0)
                {
                    HolidayEditForm hef = new HolidayEditForm(dgvHolidy.Rows[e.RowIndex].Cells["HDID"].Value.ToString());
                    // As in tsbEdit_Click, only a Yes result reloads the grid.
                    if (hef.ShowDialog() == DialogResult.Yes)
                    {
                        CustomizeDgv(dgvHolidy,HolidayInfoManager.GetHolidayInfo(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn));
                    }
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,
                    "HolidayInfoForm.dgvHolidy_CellMouseDoubleClick(object,DataGridViewCellMouseEventArgs)", DateTime.Now,
                    "双击修改");
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Export needs at least one grid row; otherwise the user is told there is no data.
                if (dgvHolidy.Rows.Count < 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                saveFileDialog1.Title = LanguageSet.GetLanName("Export");
                // The order of these two entries matters: FilterIndex is 1-based, so 1 means the
                // .xls entry and 2 the .xlsx entry, and work_DoWork passes that index to the
                // exporter.
                saveFileDialog1.Filter = "Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
                saveFileDialog1.ShowHelp = true;
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.FileName = LanguageSet.GetLanName("Holidays");
                saveFileDialog1.AddExtension = true;
                // Only an OK result starts the export.
                DialogResult dr = saveFileDialog1.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    BackgroundWorker work = new BackgroundWorker();
                    work.WorkerReportsProgress = true;
                    work.WorkerSupportsCancellation = true;
                    work.DoWork += new DoWorkEventHandler(work_DoWork);
                    work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(work_RunWorkerCompleted);
                    // The worker starts before loadSet is shown. RunWorkerCompleted is raised
                    // through the UI thread's message loop, which here is the modal loop of
                    // loadSet, so the dialog is already open when the handler closes it.
                    work.RunWorkerAsync();
                    loadSet.IFTime = true;
                    loadSet.Text = LanguageSet.GetLanName("Holidays") + "|" + LanguageSet.GetLanName("Export");
                    loadSet.Opacity = 100;
                    // Blocks this handler until work_RunWorkerCompleted closes the dialog.
                    loadSet.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Hides and closes the progress dialog if setup or the dialog itself throws, then
                // logs the error and tells the user.
                loadSet.Opacity = 0;
                loadSet.IFTime = false;
                loadSet.Close();
                ToolsHelper.ErorrLogSet(ex,
                    "HolidayInfoForm.tsbtnExport_Click(object,EventArgs)", DateTime.Now,
                    "导出节假日信息");
                MessageBox.Show(LanguageSet.GetLanName("ExportFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Raised on the UI thread once work_DoWork returns, whether the export succeeded or
        /// failed. It reports and logs success only when work_DoWork did not take its failure path.
        /// </summary>
        private void work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing loadSet ends the modal ShowDialog call in tsbtnExport_Click, whether the
            // export failed or not.
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();
            // On success work_DoWork never sets e.Result, so it is null and false.Equals(null) is
            // false, and the success path runs. After a caught failure, Result is false and the
            // method returns. e.Error is set only if an exception escapes work_DoWork, for example
            // from its own catch block.
            if (e.Error != null || false.Equals(e.Result))
                return;
            MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            string loginfo = LanguageSet.GetLanName("Holiday") + "|" + LanguageSet.GetLanName("Export") + "|" + LanguageSet.GetLanName("DataOperationSec");
            // The success entry has no detail text, unlike the delete entries, which list names.
            LogConfig.LogInfoSet(loginfo, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Holiday"), string.Empty);
        }

        /// <summary>
        /// Runs on a worker thread. It reads dgvHolidy and saveFileDialog1 while the loading dialog
        /// blocks the UI thread, so the grid and the dialog's file name must not change until
        /// RunWorkerCompleted closes that dialog. Exceptions are caught here and the result is set
        /// to false, so RunWorkerCompleted does not report success after a failure.
        /// </summary>
        private void work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The exporter receives the visible grid, a localized label, and the filter index
                // that picks .xls or .xlsx.
                MemoryStream ms = NpoIHepler.Export(dgvHolidy, LanguageSet.GetLanName("GateDateTime"), saveFileDialog1.FilterIndex);
                //创建一个FileStream对象  
                using (FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write))
                {
                    //把一个MemoryStream转化为byte[]数组
                    byte[] bt = ms.ToArray();
                    // ToArray copies the stream's whole content whatever its current position, so
                    // the full export is written.
                    fs.Write(bt, 0, bt.Length);
                    fs.Flush();
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and shown to the user here, because
                // work_RunWorkerCompleted returns at once in this case.
                ToolsHelper.ErorrLogSet(ex,
                    "HolidayInfoForm.work_DoWork(object,EventArgs)", DateTime.Now,
                    "导出节假日信息");
                string loginfo = LanguageSet.GetLanName("Holiday") + "|" + LanguageSet.GetLanName("Export") + "|" + LanguageSet.GetLanName("OperateFailure");
                LogConfig.LogInfoSet(loginfo, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Holiday"), string.Empty);
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // This is the flag that work_RunWorkerCompleted checks to skip the success
                // message.
                e.Result = false;
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // A separate grid holds the print layout, so the main grid keeps its checkbox and
                // hidden ID columns.
                DataGridView dgv = new DataGridView();
                dgv.Size = dgvHolidy.Size;
                dgv.AllowUserToResizeRows = false;
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                dgv.BackgroundColor = Color.White;
                dgv.RowHeadersVisible = false;
                dgv.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)
                            | AnchorStyles.Right)); 
                // Binds to the same DataSource object as the main grid, so the printout shows the
                // rows as last loaded.
                CustomizeDgvPrint(dgv, dgvHolidy.DataSource);
                // The print grid is built first; the check on the main grid's row count then
                // decides between printing and the no-data message.
                if (dgvHolidy.Rows.Count > 0)
                {
                    PrintForm form = new PrintForm(dgv, LanguageSet.GetLanName("Holidays"));
                    form.ShowDialog();
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "HolidayInfoForm.tsbtnPrint_Click(object,EventArgs)", DateTime.Now,
                    "打印节假日信息");
            }
            finally
            {
                // Runs in finally, so a print entry is logged even when there was no data or an
                // exception was caught.
                LogConfig.LogInfoSet(LanguageSet.GetLanName("Holiday") + "|" + LanguageSet.GetLanName("Print"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Holiday"), string.Empty);
            }

        }

    }
}
