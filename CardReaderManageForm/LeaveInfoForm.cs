/*
 * Shows leave records in a grid, filters them by date range, department, person and attendance
 * type, and starts the add, edit, delete, export and print actions. Loading, select-all, delete
 * and export each run on a BackgroundWorker while the shared loadSet dialog is shown modally. Each
 * worker's completion handler closes that dialog, so the ShowDialog call that started it returns
 * only after the work ends. Every reload or filter rebuilds the grid through CustomizeDgv, which
 * also empties LEIDString and LogDetail, the comma-joined ids and log lines of checked rows that
 * delete uses. IFLoad stops Search from running while the pickers and filter combos are still
 * being set and bound.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;
using System.Data;

namespace CardReaderManageForm
{
    public partial class LeaveInfoForm : Form
    {
        /// <summary>
        /// Creates the designer controls first, because the permission and language helpers below
        /// work on those controls. The caption is cleared afterwards so any title text the language
        /// helper set is not shown.
        /// </summary>
        public LeaveInfoForm()
        {
            // Must run before Tools.Permission and LanguageSet.SetFormLan, which act on the
            // controls this call creates.
            InitializeComponent();
            //按钮权限
            Tools.Permission(this);
            //界面文本加载语言格式
            LanguageSet.SetFormLan(this);
            this.Text = string.Empty;
        }
       
        //加载设置窗体
        LoadSetForm loadSet = new LoadSetForm();
        //保存文件窗体
        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        //请假信息
        DataTable LeaveTab = new DataTable();
        //是否加载
        bool IFLoad = false;
        //开始时间
        DateTime StartDate;
        //结束时间
        DateTime EndDate;
        //考勤类型表
        DataTable AttendanceTab = new DataTable();
        //考勤人员表
        DataTable PersonTab = new DataTable();
        //考勤员工所属的部门
        DataTable DeptTab = new DataTable();
        //选中的记录ID
        string LEIDString = string.Empty;
        //记录日志信息
        string LogDetail = string.Empty;
        //全选标志
        bool IFSelectAll = false;
        //删除标志
        bool DelResult = false;
        //搜索类型标志
        bool SearchType = false;

        /// <summary>
        /// Opens the attendance type maintenance form modally. The grid and the type combo are not
        /// reloaded when it closes.
        /// </summary>
        private void tsbAT_Click(object sender, EventArgs e)
        {
            AttendanceTypeForm fm = new AttendanceTypeForm();
            fm.ShowDialog();
        }

        /// <summary>
        /// Opens the leave editor with two empty strings, so no record or person is preselected.
        /// The grid is reloaded whatever the editor returns, unlike edit, which reloads only on
        /// DialogResult.Yes.
        /// </summary>
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            try
            {
                LeaveEditForm fm = new LeaveEditForm(string.Empty, string.Empty);
                fm.ShowDialog();

                // Reloads the StartDate..EndDate window fixed at form load, not the picker values.
                // The filter combos are not reapplied here, so the grid shows the whole window
                // again.
                LeaveTab = LeaveInfoManager.GetLeaveInfo(StartDate, EndDate, DataConnection.sqlConn, DataConnection.oledbConn);
                // Rows are ordered numerically by PerNo. Convert.ToInt32 throws if a PerNo is not
                // numeric text, and that exception lands in the catch below.
                CustomizeDgv(dgvLeave, LeaveTab.AsEnumerable().OrderBy(le => Convert.ToInt32(le["PerNo"])).AsDataView());
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.tsbAdd_Click(object,EventArgs)", DateTime.Now, "添加请假信息");
            }
        }

        /// <summary>
        /// Runs once when the form first loads. It sets the default month window, fetches data on a
        /// worker thread and blocks on the loading dialog until binding is done.
        /// </summary>
        private void LeaveInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Set before the picker values change, because their ValueChanged handlers call
                // Search, and Search must not run before the combos are bound.
                IFLoad = true;

                // This is the first day of the current month at midnight. On day 15 of a month,
                // AddDays(1 - 15) goes back to day 1, and the ToShortDateString round trip drops
                // the time of day.
                StartDate = Convert.ToDateTime(DateTime.Now.AddDays(1 - DateTime.Now.Day).ToShortDateString());
                // Goes from the first day of the month forward one month and back one day, giving
                // the last day of the current month, then sets the time to 23:59:59. In February
                // of a leap year the result is the 29th.
                EndDate = Convert.ToDateTime(DateTime.Now.AddDays(1 - DateTime.Now.Day).AddMonths(1).AddDays(-1).ToShortDateString() + " 23:59:59");
                dtpStartDate.Value = StartDate;
                dtpEndDate.Value = EndDate;

                // The four database queries run on a worker thread, and their results are bound on
                // the UI thread in the completion handler.
                BackgroundWorker work = new BackgroundWorker();
                work.WorkerSupportsCancellation = true;
                work.WorkerReportsProgress = true;
                work.DoWork += new DoWorkEventHandler(LoadWork_DoWork);
                work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LoadWork_RunWorkerCompleted);

                // Started before ShowDialog so the queries run while the modal dialog blocks this
                // method. LoadWork_RunWorkerCompleted closes the dialog when the queries finish.
                work.RunWorkerAsync();

                loadSet.IFTime = true;
                loadSet.Text = LanguageSet.GetLanName("LeaveManager") + "|" + LanguageSet.GetLanName("LoadIng");
                loadSet.Opacity = 100;
                // Returns only after LoadWork_RunWorkerCompleted closes loadSet. By then the
                // combos and grid are bound, and the finally block clears IFLoad again.
                loadSet.ShowDialog();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.LeaveInfoForm_Load(object,EventArgs)", DateTime.Now, "请假管理窗体加载");
            }
            finally
            {
                // Clears IFLoad even if an exception skipped the dialog, so the filter handlers
                // can call Search afterwards.
                IFLoad = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread after LoadWork_DoWork finishes. It binds the three filter combos
        /// and the grid from the tables that handler assigned.
        /// </summary>
        private void LoadWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                // A blank row is inserted at index 0 with Guid.Empty as its id. Search and
                // tscobDept_SelectedIndexChanged treat SelectedIndex 0 as "no department filter".
                DataRow DRNull = DeptTab.NewRow();
                DRNull["DeptID"] = Guid.Empty.ToString();
                DRNull["DeptName"] = string.Empty;
                DeptTab.Rows.InsertAt(DRNull, 0);
                tscobDept.ComboBox.DataSource = DeptTab;
                tscobDept.ComboBox.ValueMember = "DeptID";
                tscobDept.ComboBox.DisplayMember = "DeptName";

                // The blank person row gets a new random Guid, so it matches no real PerID. Index
                // 0 means "no person filter" in Search.
                DataRow DROne = PersonTab.NewRow();
                DROne["PerID"] = Guid.NewGuid().ToString();
                DROne["CName"] = string.Empty;
                PersonTab.Rows.InsertAt(DROne, 0);
                tscobPerson.ComboBox.DataSource = PersonTab;
                tscobPerson.ComboBox.ValueMember = "PerID";
                tscobPerson.ComboBox.DisplayMember = "CName";

                // The blank type row has ATID 0. Search skips the type condition when this row, at
                // index 0, is selected.
                DataRow DRType = AttendanceTab.NewRow();
                DRType["ATID"] = 0;
                DRType["ATName"] = string.Empty;
                AttendanceTab.Rows.InsertAt(DRType, 0);
                tscobATType.ComboBox.DataSource = AttendanceTab;
                tscobATType.ComboBox.ValueMember = "ATID";
                tscobATType.ComboBox.DisplayMember = "ATName";

                // Shows the records fetched for the default month window, ordered by PerNo.
                CustomizeDgv(dgvLeave, LeaveTab.AsEnumerable().OrderBy(le => Convert.ToInt32(le["PerNo"])).AsDataView());
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.LoadWork_RunWorkerCompleted(object,RunWorkerCompletedEventArgs)", DateTime.Now, "绑定信息");
            }
            finally
            {
                // Runs even when binding throws, so the loading dialog always closes and the Load
                // handler's ShowDialog returns.
                IFLoad = false;
                loadSet.Opacity = 0;
                loadSet.IFTime = false;
                loadSet.Close();
            }
        }

        /// <summary>
        /// Runs on the worker thread and only assigns the four table fields. If a query throws, it
        /// is logged and the later queries are skipped, so those fields keep their earlier values.
        /// </summary>
        private void LoadWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Uses the StartDate and EndDate that the Load handler set before it started the
                // worker.
                LeaveTab = LeaveInfoManager.GetLeaveInfo(StartDate, EndDate, DataConnection.sqlConn, DataConnection.oledbConn);

                AttendanceTab = AttendanceTypeManager.GetAttendanceType(DataConnection.sqlConn, DataConnection.oledbConn);
                PersonTab = PersonInfoManager.GetPersonInfoSearch(DataConnection.sqlConn, DataConnection.oledbConn);
                DeptTab = DeptInfoManager.GetDeptInfo(DataConnection.sqlConn, DataConnection.oledbConn);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.LoadWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "绑定信息");
            }
        }

        //点击全选
        private void ch_OnCheckBoxClicked(object sender, datagridviewCheckboxHeaderEventArgs e)
        {
            // Handles the checkbox in the grid's column header. It sets every row's check cell,
            // and when checking, rebuilds the id and log lists in one pass on a worker thread.
            try
            {
                // While this flag is true, dgvLeave_CellValueChanged ignores the per-row changes
                // that the loop below makes, so rows are not added one by one as well as by
                // SelectWork_DoWork.
                IFSelectAll = true;
                // Both lists start empty whether checking or unchecking. After unchecking all
                // rows, nothing is left selected for delete.
                LEIDString = string.Empty;
                LogDetail = string.Empty;

                // Commits any pending cell edit before the loop overwrites the check cells.
                dgvLeave.EndEdit();
                foreach (DataGridViewRow dgr in dgvLeave.Rows)
                {
                    dgr.Cells[0].Value = e.CheckedState;
                }

                // Ids are collected only when the header box is checked. Unchecking leaves the
                // lists empty, which was done above.
                if (e.CheckedState)
                {
                    BackgroundWorker work = new BackgroundWorker();
                    work.WorkerReportsProgress = true;
                    work.WorkerSupportsCancellation = true;
                    work.DoWork += new DoWorkEventHandler(SelectWork_DoWork);
                    work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SelectWork_RunWorkerCompleted);
                    work.RunWorkerAsync();

                    loadSet.IFTime = true;
                    loadSet.Text = LanguageSet.GetLanName("LeaveManager") + "|" + LanguageSet.GetLanName("Select");
                    loadSet.Opacity = 100;
                    loadSet.ShowDialog();
                }
                else
                {
                    // No worker runs in this branch, so the flag is cleared right away so that
                    // later single-row checks update the lists again.
                    IFSelectAll = false;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.ch_OnCheckBoxClicked(object,datagridviewCheckboxHeaderEventArgs)", DateTime.Now, "全选");
            }
        }

        /// <summary>
        /// Closes the loading dialog that ch_OnCheckBoxClicked is blocked on. The select-all flag
        /// is reset only now, after the lists are complete.
        /// </summary>
        private void SelectWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();

            IFSelectAll = false;
        }

        /// <summary>
        /// Appends every grid row to both lists. Each id is followed by a comma, so rows with LEID
        /// 5 and 9 give "5,9,". Each log line reads name, type, start " - " end, followed by CRLF.
        /// </summary>
        private void SelectWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                foreach (DataGridViewRow dr in dgvLeave.Rows)
                {
                    LEIDString = LEIDString + dr.Cells["LEID"].Value.ToString() + ",";
                    LogDetail = LogDetail + dr.Cells["CName"].Value.ToString() + " " + dr.Cells["ATName"].Value.ToString() + " " + dr.Cells["StartDate"].Value.ToString() + " - " + dr.Cells["EndDate"].Value.ToString() + "\r\n";
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.SelectWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "选择信息");
            }
        }

        //绑定Datagird
        void CustomizeDgv(DataGridView dgv, DataView das)
        {
            // Rebuilds all columns from scratch on every call and binds the given view. Because
            // the check column is new and every row starts unchecked, the selection lists are
            // emptied at the end.
            dgv.Columns.Clear();
            // With AutoGenerateColumns off, only the columns added below appear. Other view
            // columns such as DeptID and ATID stay in the data for Search to use, but are not
            // shown.
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.EndEdit();
            // The DataSource is set before the columns are added. Each column added afterwards
            // binds to the view by its DataPropertyName.
            dgv.DataSource = das;

            // Custom header cell whose OnCheckBoxClicked event drives ch_OnCheckBoxClicked, the
            // select-all path.
            DataGridViewCheckboxHeaderCell ch = new DataGridViewCheckboxHeaderCell();
            ch.Value = string.Empty;
            ch.OnCheckBoxClicked += new datagridviewcheckboxHeaderEventHander(ch_OnCheckBoxClicked);

            // This check column is index 0. tsbEdit_Click, dgvLeave_CellClick,
            // dgvLeave_CellValueChanged and the select-all loop all read or write Cells[0], so it
            // must stay first.
            DataGridViewCheckBoxColumn cbclm = new DataGridViewCheckBoxColumn();
            cbclm.Name = "Change";
            cbclm.HeaderCell = ch;
            cbclm.Width = 20;
            dgv.Columns.Add(cbclm);

            //请假记录编号
            DataGridViewTextBoxColumn leidclm = new DataGridViewTextBoxColumn();
            // Column index 1. It is hidden at the end of this method but still read by name for
            // edit, delete and the log text.
            leidclm.DataPropertyName = "LEID";
            leidclm.Name = "LEID";
            dgv.Columns.Add(leidclm);

            //人员编号
            DataGridViewTextBoxColumn perIDclm = new DataGridViewTextBoxColumn();
            // Hidden column that holds the person id passed to LeaveEditForm along with LEID.
            perIDclm.DataPropertyName = "PerID";
            perIDclm.Name = "PerID";
            perIDclm.Visible = false;
            dgv.Columns.Add(perIDclm);

            //部门名称
            DataGridViewTextBoxColumn deptNameclm = new DataGridViewTextBoxColumn();
            deptNameclm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            deptNameclm.DataPropertyName = "DeptName";
            deptNameclm.HeaderText = LanguageSet.GetLanName("Dept");
            deptNameclm.Name = "DeptName";
            deptNameclm.ReadOnly = true;
            dgv.Columns.Add(deptNameclm);

            //人员编号
            DataGridViewTextBoxColumn perNoclm = new DataGridViewTextBoxColumn();
            perNoclm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            perNoclm.DataPropertyName = "PerNo";
            perNoclm.HeaderText = LanguageSet.GetLanName("PerNo");
            perNoclm.Name = "PerNo";
            perNoclm.ReadOnly = true;
            dgv.Columns.Add(perNoclm);

            //人员姓名
            DataGridViewTextBoxColumn cnameclm = new DataGridViewTextBoxColumn();
            cnameclm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cnameclm.DataPropertyName = "CName";
            cnameclm.HeaderText = LanguageSet.GetLanName("CName");
            cnameclm.Name = "CName";
            cnameclm.ReadOnly = true;
            cnameclm.Width = Convert.ToInt32(dgv.Width * 0.20);
            dgv.Columns.Add(cnameclm);

            //考勤类型名称
            DataGridViewTextBoxColumn corretClm = new DataGridViewTextBoxColumn();
            corretClm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            corretClm.DataPropertyName = "ATName";
            corretClm.HeaderText = LanguageSet.GetLanName("Category");
            corretClm.Name = "ATName";
            corretClm.ReadOnly = true;
            corretClm.Width = Convert.ToInt32(dgv.Width * 0.20);
            dgv.Columns.Add(corretClm);

            //请假开始时间
            DataGridViewTextBoxColumn cardClm = new DataGridViewTextBoxColumn();
            cardClm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cardClm.DataPropertyName = "StartDate";
            cardClm.HeaderText = LanguageSet.GetLanName("StartDate");
            cardClm.Name = "StartDate";
            cardClm.ReadOnly = true;
            cardClm.Width = Convert.ToInt32(dgv.Width * 0.20);
            dgv.Columns.Add(cardClm);

            //请假结束时间
            DataGridViewTextBoxColumn destClm = new DataGridViewTextBoxColumn();
            destClm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            destClm.DataPropertyName = "EndDate";
            destClm.HeaderText = LanguageSet.GetLanName("EndDate");
            destClm.Name = "EndDate";
            destClm.ReadOnly = true;
            destClm.Width = Convert.ToInt32(dgv.Width * 0.20);
            dgv.Columns.Add(destClm); ;

            // Index 1 is the LEID column, the second one added after the check column.
            dgv.Columns[1].Visible = false;

            // The rebuilt rows are all unchecked, so stale ids from the previous binding must not
            // stay queued for delete.
            LEIDString = string.Empty;
            LogDetail = string.Empty;
        }

        /// <summary>
        /// Builds the same visible columns as CustomizeDgv, without the check, LEID and PerID
        /// columns. It is used for the grid handed to PrintForm and leaves the selection lists
        /// alone.
        /// </summary>
        void CustomizeDgvPrint(DataGridView dgv, object das)
        {
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.EndEdit();
            // Receives dgvLeave's current DataSource, so the printed rows are the currently
            // filtered view.
            dgv.DataSource = das;

            //部门名称
            DataGridViewTextBoxColumn deptNameclm = new DataGridViewTextBoxColumn();
            deptNameclm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            deptNameclm.DataPropertyName = "DeptName";
            deptNameclm.HeaderText = LanguageSet.GetLanName("Dept");
            deptNameclm.Name = "DeptName";
            deptNameclm.ReadOnly = true;
            dgv.Columns.Add(deptNameclm);

            //人员编号
            DataGridViewTextBoxColumn perNoclm = new DataGridViewTextBoxColumn();
            perNoclm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            perNoclm.DataPropertyName = "PerNo";
            perNoclm.HeaderText = LanguageSet.GetLanName("PerNo");
            perNoclm.Name = "PerNo";
            perNoclm.ReadOnly = true;
            dgv.Columns.Add(perNoclm);

            //人员姓名
            DataGridViewTextBoxColumn cnameclm = new DataGridViewTextBoxColumn();
            cnameclm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cnameclm.DataPropertyName = "CName";
            cnameclm.HeaderText = LanguageSet.GetLanName("CName");
            cnameclm.Name = "CName";
            cnameclm.ReadOnly = true;
            cnameclm.Width = Convert.ToInt32(dgv.Width * 0.20);
            dgv.Columns.Add(cnameclm);

            //考勤类型名称
            DataGridViewTextBoxColumn corretClm = new DataGridViewTextBoxColumn();
            corretClm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            corretClm.DataPropertyName = "ATName";
            corretClm.HeaderText = LanguageSet.GetLanName("Category");
            corretClm.Name = "ATName";
            corretClm.ReadOnly = true;
            corretClm.Width = Convert.ToInt32(dgv.Width * 0.20);
            dgv.Columns.Add(corretClm);

            //请假开始时间
            DataGridViewTextBoxColumn cardClm = new DataGridViewTextBoxColumn();
            cardClm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cardClm.DataPropertyName = "StartDate";
            cardClm.HeaderText = LanguageSet.GetLanName("StartDate");
            cardClm.Name = "StartDate";
            cardClm.ReadOnly = true;
            cardClm.Width = Convert.ToInt32(dgv.Width * 0.20);
            dgv.Columns.Add(cardClm);

            //请假结束时间
            DataGridViewTextBoxColumn destClm = new DataGridViewTextBoxColumn();
            destClm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            destClm.DataPropertyName = "EndDate";
            destClm.HeaderText = LanguageSet.GetLanName("EndDate");
            destClm.Name = "EndDate";
            destClm.ReadOnly = true;
            destClm.Width = Convert.ToInt32(dgv.Width * 0.20);
            dgv.Columns.Add(destClm); ;
        }

        /// <summary>
        /// Edits exactly one checked record. It counts checked rows directly instead of using
        /// LEIDString.
        /// </summary>
        private void tsbEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a checkbox that is still being edited, so its value counts in the loop
                // below.
                dgvLeave.EndEdit();
                int SelectCount = 0;
                string LEIDStr = string.Empty;
                string PerIDStr = string.Empty;

                // Keeps the ids of the last checked row found. They are only used when exactly one
                // row is checked.
                foreach (DataGridViewRow dr in dgvLeave.Rows)
                {
                    if (Convert.ToBoolean(dr.Cells[0].Value))
                    {
                        SelectCount++;
                        LEIDStr = dr.Cells["LEID"].Value.ToString();
                        PerIDStr = dr.Cells["PerID"].Value.ToString();
                    }
                }

                // With zero checked rows the user is prompted and nothing opens. With more than
                // one, a different prompt is shown. Only a count of one reaches the editor.
                if (SelectCount == 0)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditDevice"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (SelectCount > 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditOne"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                LeaveEditForm fm = new LeaveEditForm(LEIDStr, PerIDStr);
                // Reloads only when the editor returns Yes. It uses the load-time window and PerNo
                // ordering and drops the active filters, whereas the double-click path calls
                // Search.
                if (fm.ShowDialog() == DialogResult.Yes)
                {
                    LeaveTab = LeaveInfoManager.GetLeaveInfo(StartDate, EndDate, DataConnection.sqlConn, DataConnection.oledbConn);
                    CustomizeDgv(dgvLeave, LeaveTab.AsEnumerable().OrderBy(le => Convert.ToInt32(le["PerNo"])).AsDataView());
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.tsbEdit_Click(object,EventArgs)", DateTime.Now, "修改请假信息");
            }
        }

        /// <summary>
        /// Deletes the records listed in LEIDString, which was collected from row checks or
        /// select-all since the last grid rebuild.
        /// </summary>
        private void tsbDel_Click(object sender, EventArgs e)
        {
            try
            {
                dgvLeave.EndEdit();
                // An empty list means no row has been checked since CustomizeDgv last cleared it.
                if (string.IsNullOrEmpty(LEIDString))
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeDelDevice"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                BackgroundWorker work = new BackgroundWorker();
                work.WorkerReportsProgress = true;
                work.WorkerSupportsCancellation = true;
                work.DoWork += new DoWorkEventHandler(DelWork_DoWork);
                work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DelWork_RunWorkerCompleted);
                // The delete runs on a worker thread while the loading dialog below blocks.
                // DelWork_RunWorkerCompleted closes the dialog.
                work.RunWorkerAsync();

                loadSet.IFTime = true;
                loadSet.Text = LanguageSet.GetLanName("LeaveManager") + "|" + LanguageSet.GetLanName("Delete");
                loadSet.Opacity = 100;
                loadSet.ShowDialog();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.tsbDel_Click(object,EventArgs)", DateTime.Now, "删除请假信息");
            }
        }

        /// <summary>
        /// Runs on the UI thread after DelWork_DoWork. On success it rebinds the LeaveTab that the
        /// worker reloaded, and CustomizeDgv empties the selection lists. On failure the grid and
        /// the lists stay as they were.
        /// </summary>
        private void DelWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();

            // DelResult is written by the worker before this completion handler runs.
            if (DelResult == true)
            {
                MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                CustomizeDgv(dgvLeave, LeaveTab.AsEnumerable().OrderBy(le => Convert.ToInt32(le["PerNo"])).AsDataView());
            }
            else
            {
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It splits the id list, deletes those records, writes a
        /// success or failure log entry with LogDetail, and sets DelResult.
        /// </summary>
        private void DelWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Drops the trailing comma before splitting. "5,9," becomes "5,9" and then
                // {"5","9"}. Without this step the array would end with an empty id.
                string[] LID = LEIDString.Substring(0, LEIDString.Length - 1).Split(',');

                // The log detail is the collected text lines of the checked rows, so the entry
                // names each deleted leave.
                if (LeaveInfoManager.Delete(LID,DataConnection.sqlConn, DataConnection.oledbConn))
                {
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Leave") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("DataOperationSec"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Leave"), LogDetail);

                    // Reloads the load-time window, not the current filters, for the completion
                    // handler to bind.
                    LeaveTab = LeaveInfoManager.GetLeaveInfo(StartDate, EndDate, DataConnection.sqlConn, DataConnection.oledbConn);
                    DelResult = true;
                }
                else
                {
                    DelResult = false;

                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Leave") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("OperateFailure"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Leave"), LogDetail);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.DelWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "删除请假信息");
                // Any exception counts as a failure, so the completion handler shows the failure
                // message.
                DelResult = false;
            }
        }

        /// <summary>
        /// A click on any cell of a data row toggles that row's check cell. The change raises
        /// dgvLeave_CellValueChanged, which updates the selection lists. Header clicks give a
        /// negative RowIndex and are ignored.
        /// </summary>
        private void dgvLeave_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvLeave.Rows.Count >= 1 && e.RowIndex >= 0)
                    if (Convert.ToBoolean(dgvLeave.Rows[e.RowIndex].Cells[0].Value))
                        dgvLeave.Rows[e.RowIndex].Cells[0].Value = false;
                    else
                        dgvLeave.Rows[e.RowIndex].Cells[0].Value = true;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.dgvLeave_CellClick(object,DataGridViewCellEventArgs)", DateTime.Now, "单击选中");
            }
        }

        /// <summary>
        /// Double-clicking a data row opens the editor for that row. When the editor returns Yes,
        /// the grid is reloaded with the current filters applied.
        /// </summary>
        private void dgvLeave_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && dgvLeave.Rows.Count > 0)
                {
                    // Takes LEID and PerID by column name from the double-clicked row, whether or
                    // not it is checked.
                    LeaveEditForm fm = new LeaveEditForm(dgvLeave.Rows[e.RowIndex].Cells["LEID"].Value.ToString(), dgvLeave.Rows[e.RowIndex].Cells["PerID"].Value.ToString());
                    if (fm.ShowDialog() == DialogResult.Yes)
                    {
                        // Reloads the records and reapplies the active filters.
                        Search();
                    }
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.dgvLeave_CellMouseDoubleClick(object,DataGridViewCellMouseEventArgs)", DateTime.Now, "双击修改");
            }
        }

        /// <summary>
        /// Opens the attendance type maintenance form modally. The type combo and grid are not
        /// refreshed afterwards.
        /// </summary>
        private void tsbtnTypeUpdate_Click(object sender, EventArgs e)
        {
            AttendanceTypeForm fm = new AttendanceTypeForm();
            fm.ShowDialog();
        }

        /// <summary>
        /// Sets the start picker to midnight of the chosen day and refreshes the grid.
        /// </summary>
        private void dtpStartDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Assigning Value raises ValueChanged again, re-entering this handler, so one user
                // change can run Search more than once.
                dtpStartDate.Value = Convert.ToDateTime(dtpStartDate.Value.ToShortDateString());
                Search();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.dtpStartDate_ValueChanged(object,EventArgs)", DateTime.Now, "开始日期改变");
            }
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The end of the range becomes 23:59:59 of the chosen day, so leave ending on that
                // day still passes Search's <= check.
                dtpEndDate.Value = Convert.ToDateTime(dtpEndDate.Value.ToShortDateString() + " 23:59:59");
                Search();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.dtpEndDate_ValueChanged(object,EventArgs)", DateTime.Now, "结束日期改变");
            }
        }

        /// <summary>
        /// The designer also wires the type combo's SelectedIndexChanged to this handler. A change
        /// to either combo reloads the person list for the selected department and then runs
        /// Search.
        /// </summary>
        private void tscobDept_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Skipped while the form is still loading, because the combos raise this event as
                // they are bound.
                if (!IFLoad)
                {
                    // Index 0 is the blank department row, which loads every person. Any other
                    // index loads only the people of the selected DeptID.
                    if (tscobDept.SelectedIndex == 0)
                    {
                        DataTable tempTab = PersonInfoManager.GetPersonInfoTable(DataConnection.sqlConn, DataConnection.oledbConn);

                        // The fresh person table also gets a blank row at index 0, so "no person
                        // filter" still sits at index 0.
                        DataRow DROne = tempTab.NewRow();
                        DROne["PerID"] = Guid.NewGuid().ToString();
                        DROne["CName"] = string.Empty;
                        tempTab.Rows.InsertAt(DROne, 0);
                        tscobPerson.ComboBox.DataSource = tempTab;
                        tscobPerson.ComboBox.ValueMember = "PerID";
                        tscobPerson.ComboBox.DisplayMember = "CName";
                    }
                    else
                    {
                        DataTable tempTab = PersonInfoManager.GetPersonInfoTableByDept(tscobDept.ComboBox.SelectedValue.ToString(), DataConnection.sqlConn, DataConnection.oledbConn);
                        DataRow DROne = tempTab.NewRow();
                        DROne["PerID"] = Guid.NewGuid().ToString();
                        DROne["CName"] = string.Empty;
                        tempTab.Rows.InsertAt(DROne, 0);
                        tscobPerson.ComboBox.DataSource = tempTab;
                        tscobPerson.ComboBox.ValueMember = "PerID";
                        tscobPerson.ComboBox.DisplayMember = "CName";
                    }

                    Search();
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.tscobDept_SelectedIndexChanged(object,EventArgs)", DateTime.Now, "查询请假信息");
            }
        }

        /// <summary>
        /// Reloads every leave record, using the overload without dates, and filters the rows in
        /// memory by each active control. The result goes to CustomizeDgv, which also clears the
        /// checked rows.
        /// </summary>
        void Search()
        {
            // Prevents querying and rebinding while the Load handler is still binding controls.
            if (!IFLoad)
            {
                LeaveTab = LeaveInfoManager.GetLeaveInfo(DataConnection.sqlConn, DataConnection.oledbConn);

                DataView das = new DataView();
                // After typing in the person box, SearchType is true and names containing the
                // trimmed text match. After picking from the list, the PerID must match exactly.
                if (SearchType)
                {
                    // The date condition applies only when ckbDate is checked, and a record must
                    // lie wholly inside the range. With a range of the 1st to the 31st, leave that
                    // starts on the 28th and ends on the 2nd of the next month is left out.
                    das = LeaveTab.AsEnumerable().Where(le => (ckbDate.Checked ? (Convert.ToDateTime(le["StartDate"]) >= dtpStartDate.Value && Convert.ToDateTime(le["EndDate"]) <= dtpEndDate.Value) : true)
                    && (tscobDept.SelectedIndex == 0 ? true : le["DeptID"].ToString().Equals(tscobDept.ComboBox.SelectedValue.ToString()))
                    && (string.IsNullOrEmpty(tscobPerson.Text.Trim()) ? true : le["CName"].ToString().Contains(tscobPerson.Text.Trim()))
                    && (tscobATType.SelectedIndex == 0 || le["ATID"].ToString().Equals(tscobATType.ComboBox.SelectedValue.ToString()))).AsDataView();
                }
                else
                {
                    // Index 0 of each combo is the blank row, and selecting it turns that
                    // condition off. The person condition compares PerID with the selected value.
                    das = LeaveTab.AsEnumerable().Where(le => (ckbDate.Checked ? (Convert.ToDateTime(le["StartDate"]) >= dtpStartDate.Value && Convert.ToDateTime(le["EndDate"]) <= dtpEndDate.Value) : true)
                    && (tscobDept.SelectedIndex == 0 ? true : le["DeptID"].ToString().Equals(tscobDept.ComboBox.SelectedValue.ToString()))
                    && (tscobPerson.SelectedIndex == 0 ? true : le["PerID"].ToString().Equals(tscobPerson.ComboBox.SelectedValue.ToString()))
                    && (tscobATType.SelectedIndex == 0 || le["ATID"].ToString().Equals(tscobATType.ComboBox.SelectedValue.ToString()))).AsDataView();
                }
                
                CustomizeDgv(dgvLeave, das);
            }
        }

        /// <summary>
        /// A person chosen from the list switches Search back to exact PerID matching.
        /// </summary>
        private void tscobPerson_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SearchType = false;
                Search();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.tscobPerson_SelectedIndexChanged(object,EventArgs)", DateTime.Now, "人员选择");
            }
        }

        /// <summary>
        /// Fires while the user types in the person box. It switches Search to match names
        /// containing the typed text.
        /// </summary>
        private void tscobPerson_TextUpdate(object sender, EventArgs e)
        {
            try
            {
                SearchType = true;
                Search();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.tscobPerson_TextUpdate(object,EventArgs)", DateTime.Now, "输入人员名称");
            }
        }

        /// <summary>
        /// Enables the pickers only while the box is checked, because Search applies the date range
        /// only in that state. It then refreshes the grid.
        /// </summary>
        private void ckbDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                dtpStartDate.Enabled = ckbDate.Checked;
                dtpEndDate.Enabled = ckbDate.Checked;
                Search();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.ckbDate_Click(object,EventArgs)", DateTime.Now, "选择时间查询");
            }
        }

        /// <summary>
        /// Exports the grid rows to an Excel file chosen by the user. The file is written on a
        /// worker thread while the loading dialog blocks.
        /// </summary>
        private void tsbtnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is exported when the grid has no rows.
                if (dgvLeave.Rows.Count < 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                saveFileDialog1.Title = LanguageSet.GetLanName("Export");
                // FilterIndex 1 selects .xls and 2 selects .xlsx. The chosen index is passed to
                // the exporter in work_DoWork.
                saveFileDialog1.Filter = "Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
                saveFileDialog1.ShowHelp = true;
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.OverwritePrompt = true;

                // The suggested file name holds the picker range when date filtering is on.
                // Otherwise it holds the load-time month window, each date formatted yyyy-MM-dd.
                if(ckbDate.Checked)
                    saveFileDialog1.FileName = LanguageSet.GetLanName("LeaveManager") + "(" + dtpStartDate.Value.ToString("yyyy-MM-dd") + "-" + dtpEndDate.Value.ToString("yyyy-MM-dd") + ")";                                  
                else                
                    saveFileDialog1.FileName = LanguageSet.GetLanName("LeaveManager") + "(" + StartDate.ToString("yyyy-MM-dd") + "-" + EndDate.ToString("yyyy-MM-dd")+ ")";
                

                saveFileDialog1.AddExtension = true;
                // The worker is started only when the user confirms a file name.
                DialogResult result = saveFileDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    BackgroundWorker work = new BackgroundWorker();
                    work.WorkerReportsProgress = true;
                    work.WorkerSupportsCancellation = true;
                    work.DoWork += new DoWorkEventHandler(work_DoWork);
                    work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(work_RunWorkerCompleted);
                    work.RunWorkerAsync();

                    loadSet.IFTime = true;
                    loadSet.Text = LanguageSet.GetLanName("LeaveManager") + "|" + LanguageSet.GetLanName("Export");
                    loadSet.Opacity = 100;
                    loadSet.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.tsbtnExport_Click(object,EventArgs)", DateTime.Now, "导出请假信息");
            }
        }

        /// <summary>
        /// Closes the loading dialog that tsbtnExport_Click is blocked on.
        /// </summary>
        private void work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();

            // Success is shown and logged only when work_DoWork completed the write. work_DoWork
            // handles its own failures inside its catch.
            if (e.Error != null || !Equals(e.Result, true))
                return;
            MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            LogConfig.LogInfoSet(LanguageSet.GetLanName("Leave") + "|" + LanguageSet.GetLanName("Export") + "|" + LanguageSet.GetLanName("DataOperationSec"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Leave"), string.Empty);
        }

        /// <summary>
        /// Runs on the worker thread. The exporter reads dgvLeave and the dialog's filter index,
        /// and the bytes are written to the chosen path. FileMode.Create replaces any existing file
        /// there.
        /// </summary>
        private void work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                MemoryStream ms = NpoIHepler.Export(dgvLeave, LanguageSet.GetLanName("LeaveManager"), saveFileDialog1.FilterIndex);
                using (FileStream fs = new FileStream(saveFileDialog1.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
                // Set only after the file has been written. work_RunWorkerCompleted checks for
                // exactly true.
                e.Result = true;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.work_DoWork(object,EventArgs)", DateTime.Now, "导出请假信息");
                LogConfig.LogInfoSet(LanguageSet.GetLanName("Leave") + "|" + LanguageSet.GetLanName("Export") + "|" + LanguageSet.GetLanName("OperateFailure"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Leave"), string.Empty);
                // The failure message is shown from inside the worker. The completion handler then
                // returns quietly because Result was never set to true.
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Prints the rows currently shown. An off-screen grid with the print columns is bound to
        /// dgvLeave's DataSource and handed to PrintForm.
        /// </summary>
        private void tsbtnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = new DataGridView();
                dgv.Size = dgvLeave.Size;
                dgv.AllowUserToResizeRows = false;
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                dgv.BackgroundColor = Color.White;
                dgv.RowHeadersVisible = false;
                dgv.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));

                // Binds the print grid to the same filtered view that dgvLeave shows.
                CustomizeDgvPrint(dgv, dgvLeave.DataSource);

                // The print form opens only when the on-screen grid has rows.
                if (dgvLeave.Rows.Count > 0)
                {
                    PrintForm fm = new PrintForm(dgv, LanguageSet.GetLanName("LeaveManager"));
                    fm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.tsbtnPrint_Click(object,EventArgs)", DateTime.Now, "打印请假信息");
            }
            finally
            {
                // The print log entry is written in every case: after printing, on an empty grid,
                // and after an exception.
                LogConfig.LogInfoSet(LanguageSet.GetLanName("Leave") + "|" + LanguageSet.GetLanName("Print"),
                       DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Leave"), string.Empty); 
            }
        }

        /// <summary>
        /// Resets the three filter combos to their blank rows. Each combo whose index actually
        /// changes raises its SelectedIndexChanged handler, which runs Search. The date checkbox is
        /// left as it is.
        /// </summary>
        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            tscobDept.SelectedIndex = 0;
            tscobPerson.SelectedIndex = 0;
            tscobATType.SelectedIndex = 0;
            // Set after those handlers have run. The person handler has already cleared it, but
            // typed text could still have been matched by an earlier Search.
            SearchType = false;
        }

        /// <summary>
        /// Keeps LEIDString and LogDetail in step with single-row checks. It reads Cells[0] of the
        /// changed row whichever column changed, and does nothing while select-all is running.
        /// </summary>
        private void dgvLeave_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!IFSelectAll)
                {
                    // A checked row appends "id,". Unchecking id 9 from "5,9,12," gives
                    // ",5,9,12,", then ",5,12," after the replace, then "5,12,".
                    if (Convert.ToBoolean(dgvLeave.Rows[e.RowIndex].Cells[0].Value))
                    {
                        LEIDString = LEIDString + dgvLeave.Rows[e.RowIndex].Cells["LEID"].Value.ToString() + ",";
                        LogDetail = LogDetail + dgvLeave.Rows[e.RowIndex].Cells["CName"].Value.ToString() + " " + dgvLeave.Rows[e.RowIndex].Cells["ATName"].Value.ToString()
                        + " " + dgvLeave.Rows[e.RowIndex].Cells["StartDate"].Value.ToString() + " - " + dgvLeave.Rows[e.RowIndex].Cells["EndDate"].Value.ToString() + "\r\n";
                    }
                    else
                    {
                        // Deselecting removes the matching "id," entry. A leading comma is added
                        // for the match so only whole ids are removed, then dropped again.
                        LEIDString = ("," + LEIDString).Replace("," + dgvLeave.Rows[e.RowIndex].Cells["LEID"].Value.ToString() + ",", ",").Substring(1);

                        // Removes this row's log line text from LogDetail by exact match.
                        LogDetail = LogDetail.Replace(dgvLeave.Rows[e.RowIndex].Cells["CName"].Value.ToString() + " " + dgvLeave.Rows[e.RowIndex].Cells["ATName"].Value.ToString() + " "
                         + dgvLeave.Rows[e.RowIndex].Cells["StartDate"].Value.ToString() + " - " + dgvLeave.Rows[e.RowIndex].Cells["EndDate"].Value.ToString() + "\r\n", string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LeaveInfoForm.dgvLeave_CellValueChanged(object,DataGridViewCellEventArgs)", DateTime.Now, "选择内容");
            }
        }

    }
}
