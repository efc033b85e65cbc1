/*
 * Dialog that either creates RetroactiveInfo records for ticked people or updates one existing
 * record, each with a reason and a date joined to a time from the time picker or from shift time
 * labels. An empty ID passed to the constructor means insert mode. Otherwise Load fetches the
 * record, narrows the person grid to its person and locks search and shift mode. Grid ticks and
 * label clicks build comma-terminated strings in PerIDString, SelectDateString and LogDetail,
 * which saving later splits. Inserts run on a BackgroundWorker while the shared loadSet form is
 * shown modally; the worker reports through InsertResult, and the completion handler closes
 * loadSet and shows the outcome.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using CardReaderManagerBLL;
using CardReaderManageModel;
namespace CardReaderManageForm
{
    public partial class RetroactiveEditForm : Form
    {

        /// <summary>
        /// Record ID from the constructor. Null or empty means insert mode and anything else means
        /// edit mode; btnSave_Click, Load, dgvService_CellMouseClick and the time-label click
        /// handler all branch on it.
        /// </summary>
        private string _RTID;
        /// <summary>
        /// One loading dialog reused for every insert. InsertInfo shows it with ShowDialog and the
        /// completion handler closes it; a form closed after ShowDialog is hidden rather than
        /// disposed, so it can be shown again.
        /// </summary>
        private LoadSetForm loadSet = new LoadSetForm();
        /// <summary>
        /// Ticked people as "PerID:WUserID," entries, each ending in a comma, e.g.
        /// "12:1001,15:1002,". Only dgvPerson_CellValueChanged changes it, and the insert workers
        /// split it after dropping the last comma.
        /// </summary>
        private string PerIDString = string.Empty;
        /// <summary>
        /// Full person table loaded by Bind. Search and the edit-mode filter build views over it
        /// instead of reloading it.
        /// </summary>
        private DataTable PersonTab = new DataTable();
        /// <summary>
        /// In edit mode, the record loaded in Load and written back by EditInfo. In insert mode, a
        /// fresh object built by InsertInfo and set to null again when the worker completes.
        /// </summary>
        private CardReaderManageModel.RetroactiveInfo _RetroactiveInfo;
        /// <summary>
        /// Written on the worker thread by whichever DoWork handler ran, and read on the UI thread
        /// by SerInsertWork_RunWorkerCompleted.
        /// </summary>
        private bool InsertResult = false;
        /// <summary>
        /// Chosen times. In insert mode a comma-terminated list such as "08:00,12:00,"; in edit
        /// mode at most one time with no comma, such as "08:00". A change on either radio button
        /// clears it.
        /// </summary>
        private string SelectDateString = string.Empty;
        /// <summary>
        /// One "WUserID CName" line per ticked person, each ending in CRLF, appended to the insert
        /// log entry.
        /// </summary>
        private string LogDetail = string.Empty;
        public RetroactiveEditForm(string RTID)
        {
            InitializeComponent();
            _RTID = RTID;
            // Called after InitializeComponent, because the controls must already exist when the
            // language is applied to the form.
            LanguageSet.SetFormLan(this);
        }

        private void RetroactiveEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Bind has to come first so that PersonTab is filled before the edit branch
                // filters it.
                Bind();
                if (!string.IsNullOrEmpty(_RTID))
                {
                    _RetroactiveInfo = CardReaderManagerBLL.RetroactiveInfoManager.GetRetroactiveByID
                        (_RTID,DataConnection.sqlConn,DataConnection.oledbConn);
                    // Both pickers get the full RTDate. The date picker shows only its date part
                    // and the time picker only its HH:mm part.
                    dtpRTDate.Value = _RetroactiveInfo.RTDate;
                    dtpRTTime.Value = _RetroactiveInfo.RTDate;
                    rtxtReason.Text = _RetroactiveInfo.Reason;
                    // Keeps only the person whose PerID text equals the record's PerID. If nothing
                    // matches, Rows[0] below throws and the catch logs it.
                    var rows = from pe in PersonTab.AsEnumerable()
                               where pe["PerID"].ToString().Equals(_RetroactiveInfo.PerID)
                               select pe;
                    var dv = rows.Select(pe => pe).AsDataView();
                    // Rebinding and then ticking row 0 raises dgvPerson_CellValueChanged, which
                    // puts this person into PerIDString and LogDetail. EditInfo later reads CName
                    // from this same row.
                    CustomizeDgv(dgvPerson, dv);
                    (dgvPerson.Rows[0].Cells[0]).Value = true;
                    // Typing a search would rebuild the grid from all of PersonTab, so search is
                    // switched off while a single record is edited.
                    txtFind.Enabled = false;
                    // rbtnService is disabled and rbtnDate checked, so only single time labels can
                    // be picked. Checking rbtnDate also unchecks rbtnService in the same group, so
                    // both CheckedChanged handlers run and SelectDateString starts out empty.
                    rbtnService.Enabled = false;
                    rbtnDate.Checked = true;
                    


                }                            
            }
            catch (Exception ex)
            {
                // Any failure while loading is logged here, including a missing record or no
                // matching person row. The form then stays open with whatever was already bound.
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditForm.RetroactiveEditForm_Load(object,EventArgs)",
                    DateTime.Now,"编辑补签记录");
            }
        }

        /// <summary>
        /// Fills both grids. It is called once, from Load.
        /// </summary>
        private void Bind() 
        {
            PersonTab = PersonInfoManager.GetPersonInfoTable(DataConnection.sqlConn,DataConnection.oledbConn);
            CustomizeDgv(dgvPerson,PersonTab.AsDataView());
            DataTable serTab = ServiceInfoManager.GetServiceInfo(DataConnection.sqlConn,DataConnection.oledbConn);
            CustomizeDgvService(dgvService, serTab);
            // ToShortDateString followed by Convert.ToDateTime drops the time part, leaving today
            // at 00:00. In edit mode Load then replaces it with the record date.
            dtpRTDate.Value = Convert.ToDateTime(DateTime.Now.ToShortDateString());
        }

        /// <summary>
        /// Rebuilds the person grid from scratch on every call. Handlers elsewhere read the
        /// checkbox as Cells[0], so it must stay the first column added.
        /// </summary>
        private void CustomizeDgv(DataGridView dgv, DataView das)
        {
            dgv.Columns.Clear();
            // With AutoGenerateColumns off, only the columns added below appear, and each binds to
            // data through its DataPropertyName.
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Commits any pending cell edit before the data source and columns are replaced.
            dgv.EndEdit();
            dgv.DataSource = das;

            // Header checkbox whose click raises ch_OnCheckBoxClicked, giving select-all and
            // clear-all.
            DataGridViewCheckboxHeaderCell Hch = new DataGridViewCheckboxHeaderCell();
            Hch.Value = string.Empty;
            Hch.OnCheckBoxClicked += new datagridviewcheckboxHeaderEventHander(ch_OnCheckBoxClicked);
            // Unbound checkbox column. Its values live only in the grid and not in PersonTab, so
            // they are lost on every rebuild.
            DataGridViewCheckBoxColumn ckbColumn = new DataGridViewCheckBoxColumn();
            ckbColumn.Name = "Change";
            ckbColumn.HeaderCell = Hch;
            ckbColumn.Width = 20;
            dgv.Columns.Add(ckbColumn);

            DataGridViewTextBoxColumn perIDColumn = new DataGridViewTextBoxColumn();
            perIDColumn.DataPropertyName = "PerID";
            perIDColumn.Name = "PerID";
            dgv.Columns.Add(perIDColumn);

            DataGridViewTextBoxColumn deptIDColumn = new DataGridViewTextBoxColumn();
            deptIDColumn.DataPropertyName = "DeptID";
            deptIDColumn.Name = "DeptID";
            deptIDColumn.ReadOnly = true;
            dgv.Columns.Add(deptIDColumn);

            DataGridViewTextBoxColumn deptNameColumn = new DataGridViewTextBoxColumn();
            deptNameColumn.DataPropertyName = "DeptName";
            deptNameColumn.HeaderText = LanguageSet.GetLanName("Dept");
            deptNameColumn.Name = "DeptName";
            deptNameColumn.ReadOnly = true;
            // Widths are fractions of the grid width. For the 248-pixel dgvPerson, 0.3, 0.25 and
            // 0.34 round to 74, 62 and 84 pixels.
            deptNameColumn.Width = Convert.ToInt32(dgv.Width * 0.3);
            dgv.Columns.Add(deptNameColumn);

            DataGridViewTextBoxColumn wUserIDColumn = new DataGridViewTextBoxColumn();
            wUserIDColumn.DataPropertyName = "WUserID";
            wUserIDColumn.HeaderText = LanguageSet.GetLanName("Number");
            wUserIDColumn.Name = "WUserID";
            wUserIDColumn.ReadOnly = true;
            wUserIDColumn.Width = Convert.ToInt32(dgv.Width * 0.25);
            dgv.Columns.Add(wUserIDColumn);

            DataGridViewTextBoxColumn cNameColumn = new DataGridViewTextBoxColumn();
            cNameColumn.DataPropertyName = "CName";
            cNameColumn.HeaderText = LanguageSet.GetLanName("CName");
            cNameColumn.Name = "CName";
            cNameColumn.ReadOnly = true;
            cNameColumn.Width = Convert.ToInt32(dgv.Width * 0.34);
            cNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgv.Columns.Add(cNameColumn);

            // Hides PerID and DeptID at indexes 1 and 2. PerID can still be read through
            // Cells["PerID"].
            dgv.Columns[1].Visible = false;
            dgv.Columns[2].Visible = false;

            // Leaves no row selected after binding.
            dgv.ClearSelection();
        }

        /// <summary>
        /// Each assignment in the loop raises dgvPerson_CellValueChanged, so PerIDString and
        /// LogDetail follow the header state row by row. Rows that are already listed are not added
        /// twice.
        /// </summary>
        private void ch_OnCheckBoxClicked(object sender, datagridviewCheckboxHeaderEventArgs e)
        {
            // Commits any checkbox edit in progress before the loop writes every row.
            dgvPerson.EndEdit();
            foreach (DataGridViewRow row in dgvPerson.Rows)
            {
                row.Cells[0].Value = e.CheckedState;
            }
        }

        /// <summary>
        /// Binds the shift grid with single selection. SerID feeds dgvService_CellMouseClick and
        /// SerColor sets the row colour; both columns are hidden.
        /// </summary>
        private void CustomizeDgvService(DataGridView dgv, DataTable dt)
        {
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.EndEdit();
            dgv.DataSource = dt;

            DataGridViewTextBoxColumn serIDColumn = new DataGridViewTextBoxColumn();
            serIDColumn.DataPropertyName = "SerID";
            serIDColumn.Name = "SerID";
            dgv.Columns.Add(serIDColumn);

            DataGridViewTextBoxColumn serColor = new DataGridViewTextBoxColumn();
            serColor.DataPropertyName = "SerColor";
            serColor.Name = "SerColor";
            dgv.Columns.Add(serColor);

            DataGridViewTextBoxColumn serName = new DataGridViewTextBoxColumn();
            serName.DataPropertyName = "SerName";
            serName.HeaderText = LanguageSet.GetLanName("Name");
            serName.Name = "SerName";
            serName.ReadOnly = true;
            // 0.9 of the 182-pixel grid is 163.8, which Convert.ToInt32 rounds to 164.
            serName.Width = Convert.ToInt32(dgv.Width * 0.9);
            serName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgv.Columns.Add(serName);

            dgv.Columns[0].Visible = false;
            dgv.Columns[1].Visible = false;
            String[] colorStrArray;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // SerColor must hold four comma-separated integers, read as alpha, red, green and
                // blue. For example, "255,0,128,0" gives opaque green. Fewer parts, non-numbers or
                // values outside 0–255 throw, and the exception reaches Load's catch through Bind.
                colorStrArray = row.Cells["SerColor"].Value.ToString().Split(',');
                row.Cells["SerName"].Style.BackColor = Color.FromArgb(Convert.ToInt32(colorStrArray[0]),
                    Convert.ToInt32(colorStrArray[1]),Convert.ToInt32(colorStrArray[2]),Convert.ToInt32(colorStrArray[3]));
            }
            dgv.ClearSelection();

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty ID inserts new records for the ticked people; otherwise the loaded
                // record is updated.
                if (string.IsNullOrEmpty(_RTID))
                {
                    InsertInfo();
                }
                else
                {
                    EditInfo();
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditForm.btnSave_Click(object,EventArgs)",
                    DateTime.Now,"保存补签信息");
            }
        }

        /// <summary>
        /// Updates the loaded record from the reason box and the chosen time, then closes the form
        /// with a DialogResult telling the caller whether it worked.
        /// </summary>
        private void EditInfo()
        {
            try
            {
                _RetroactiveInfo.Reason = rtxtReason.Text;
                // With shift selection on, the single time picked from the labels replaces
                // dtpRTTime.
                if (ckbService.Checked)
                {
                    // If no time is picked, a message is shown and the method returns, leaving the
                    // form open.
                    if (string.IsNullOrEmpty(SelectDateString))
                    {
                        lblMessage.Text = LanguageSet.GetLanName("SelectRetroactiveDate");
                        return;
                    }
                    // Date text, a space and the time text are parsed back under the current
                    // culture. For example, the picked day with "08:00" gives that day at 08:00.
                    _RetroactiveInfo.RTDate = Convert.ToDateTime(dtpRTDate.Value.ToShortDateString() + " " + SelectDateString);
                }
                else
                {
                    _RetroactiveInfo.RTDate = Convert.ToDateTime(dtpRTDate.Value.ToShortDateString() + " " + dtpRTTime.Value.ToShortTimeString());
                }
                
                // The return value is treated as an affected-row count, and 1 or more counts as
                // success.
                if (CardReaderManagerBLL.RetroactiveInfoManager.Update(_RetroactiveInfo,DataConnection.sqlConn,DataConnection.oledbConn) >= 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"),LanguageSet.GetLanName("Mess"),MessageBoxButtons.OK,MessageBoxIcon.Information);
                    // The log detail is the record's PerNo followed by the CName from row 0, which
                    // is the only row Load leaves in the grid.
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Update") + "|" +
                        LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        LanguageSet.GetLanName("Retroactive"), _RetroactiveInfo.PerNo.ToString() + dgvPerson.Rows[0].Cells["CName"].Value.ToString());

                    // Yes or No is set before Close so that the caller can tell the outcome.
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Update") + "|" +
                       LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                       LanguageSet.GetLanName("Retroactive"), _RetroactiveInfo.PerNo.ToString() + dgvPerson.Rows[0].Cells["CName"].Value.ToString());
                    DialogResult = DialogResult.No;
                }
                Close();


            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditForm.EditInfo()",
                    DateTime.Now,"修改人员补签");
            }
        }

        /// <summary>
        /// Each validation failure shows a message and returns before anything starts. Otherwise a
        /// BackgroundWorker does the insert while loadSet blocks this form.
        /// </summary>
        private void InsertInfo()
        {
            try
            {
                // No person ticked.
                if (string.IsNullOrEmpty(PerIDString))
                {
                    lblMessage.Text = LanguageSet.GetLanName("PleasePerChange");
                    return;
                }
                
                // Shift path. The times go separately as serArray in SerInsertWork_DoWork, so
                // RTDate takes the date picker value as it is.
                if (ckbService.Checked)
                {
                    if (string.IsNullOrEmpty(SelectDateString))
                    {
                        lblMessage.Text = LanguageSet.GetLanName("SelectRetroactiveDate");
                        return;
                    }
                    _RetroactiveInfo = new RetroactiveInfo();
                    _RetroactiveInfo.Reason = rtxtReason.Text;
                    _RetroactiveInfo.RTDate = dtpRTDate.Value;
                    _RetroactiveInfo.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    // RunWorkerAsync starts the work before ShowDialog blocks. The completion
                    // event is raised on the UI thread while the modal loadSet runs its message
                    // loop, and closing loadSet there lets ShowDialog return.
                    BackgroundWorker serInsert = new BackgroundWorker();
                    serInsert.WorkerReportsProgress = true;
                    serInsert.WorkerSupportsCancellation = true;
                    serInsert.DoWork += new DoWorkEventHandler(SerInsertWork_DoWork);
                    serInsert.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SerInsertWork_RunWorkerCompleted);
                    serInsert.RunWorkerAsync();
                    loadSet.IFTime = true;
                    loadSet.Opacity = 100;
                    loadSet.Text = LanguageSet.GetLanName("RetroactiveRecord") + "|" + LanguageSet.GetLanName("Insert");
                    loadSet.ShowDialog();

                }
                else
                {
                    // Time path: one time from dtpRTTime, formatted "HH:mm" and joined to the date
                    // text.
                    _RetroactiveInfo = new RetroactiveInfo();
                    _RetroactiveInfo.Reason = rtxtReason.Text;
                    _RetroactiveInfo.RTDate = Convert.ToDateTime(dtpRTDate.Value.ToShortDateString() + " " + dtpRTTime.Value.ToString("HH:mm"));
                    _RetroactiveInfo.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    BackgroundWorker insert = new BackgroundWorker();
                    insert.WorkerSupportsCancellation = true;
                    insert.WorkerReportsProgress = true;
                    insert.DoWork += new DoWorkEventHandler(InsertWork_DoWork);
                    // Both paths share one completion handler, because each worker reports only
                    // through InsertResult.
                    insert.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SerInsertWork_RunWorkerCompleted);
                    insert.RunWorkerAsync();
                    loadSet.IFTime = true;
                    loadSet.Opacity = 100;
                    loadSet.Text = LanguageSet.GetLanName("RetroactiveRecord") + "|" + LanguageSet.GetLanName("Insert");
                    loadSet.ShowDialog();
                }


            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditForm.InsertInfo()",
                    DateTime.Now,"添加补签信息");
            }

        }

        /// <summary>
        /// Runs on the worker thread. Dropping the trailing comma and splitting turns
        /// "12:1001,15:1002," into "12:1001" and "15:1002". InsertInfo has already checked that
        /// PerIDString is not empty.
        /// </summary>
        private void InsertWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string[] perArray = PerIDString.Substring(0, PerIDString.Length - 1).Split(',');
                if (RetroactiveInfoManager.Insert(perArray, _RetroactiveInfo,DataConnection.sqlConn,DataConnection.oledbConn))
                {                    
                    // The log text is the picked date, the picked time and then the LogDetail
                    // lines of the people.
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Insert") + "|" +
                        LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        LanguageSet.GetLanName("Retroactive"), dtpRTDate.Value.ToShortDateString() + " - " + dtpRTTime.Value.ToString("HH:mm") + "\r\n" + LogDetail);
                    InsertResult = true;
                }
                else
                {
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Insert") + "|" +
                        LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        LanguageSet.GetLanName("Retroactive"), dtpRTDate.Value.ToShortDateString() + " - " + dtpRTTime.Value.ToString("HH:mm") + "\r\n" + LogDetail);
                    InsertResult = false;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into a false result, so the completion
                // handler still closes loadSet and reports failure.
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditForm.InsertWork_DoWork(object,DoWorkEventArgs)",
                    DateTime.Now,"添加补签信息");
                InsertResult = false;
            }
        }

        /// <summary>
        /// Closes loadSet first so that InsertInfo's ShowDialog returns, then shows the outcome.
        /// Only _RetroactiveInfo is reset; PerIDString, LogDetail and the ticks stay as they are,
        /// and the form remains open.
        /// </summary>
        private void SerInsertWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();
            if (InsertResult)
            {
                MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            _RetroactiveInfo = null;
        }

        private void SerInsertWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Same splitting as InsertWork_DoWork. SelectDateString "08:00,12:00," also
                // becomes "08:00" and "12:00", and both arrays go to Insert together.
                string[] perArray = PerIDString.Substring(0, PerIDString.Length - 1).Split(',');
                string[] serArray = SelectDateString.Substring(0, SelectDateString.Length - 1).Split(',');
                if (RetroactiveInfoManager.Insert(perArray, serArray, _RetroactiveInfo,DataConnection.sqlConn,DataConnection.oledbConn))
                {                    
                    // Logs the date and the chosen times, without the final comma, followed by the
                    // people.
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Insert") + "|" +
                        LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        LanguageSet.GetLanName("Retroactive"), dtpRTDate.Value.ToShortDateString() + "\r\n" + SelectDateString.Substring(0, SelectDateString.Length - 1) + "\r\n" + LogDetail);
                    InsertResult = true;
                }
                else
                {
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Insert") + "|" +
                        LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        LanguageSet.GetLanName("Retroactive"), dtpRTDate.Value.ToShortDateString() + "\r\n" + SelectDateString.Substring(0, SelectDateString.Length - 1) + "\r\n" + LogDetail);
                    InsertResult = false;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditForm.SerInsertWork_DoWork(object,DoWorkEventArgs)",
                    DateTime.Now,"添加补签信息");
                InsertResult = false;
            }
        }

        /// <summary>
        /// Shows the clicked shift's time ranges as labels in flpnlDetail. Header clicks have
        /// RowIndex -1 and are skipped.
        /// </summary>
        private void dgvService_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && dgvService.Rows.Count > 0)
                {
                    DataTable serDateTab = ServiceInfoManager.GetServiceDateInfo
                           (dgvService.Rows[e.RowIndex].Cells["SerID"].Value.ToString(),DataConnection.sqlConn,DataConnection.oledbConn);
                    // This clears the old labels. In new-record shift mode SelectDateString is
                    // reset as well, so only the clicked shift's times are kept.
                    flpnlDetail.Controls.Clear();
                    if (string.IsNullOrEmpty(_RTID) && rbtnService.Checked)
                        SelectDateString = string.Empty;
                    // Names the labels "1", "2" and so on, start before end, so the label click
                    // handler can find the clicked one by name.
                    int flag = 1;
                    foreach (DataRow dr in serDateTab.Rows)
                    {
                        MyLabel myLabelStart = new MyLabel();
                        myLabelStart.Name = flag.ToString();
                        myLabelStart.Text = Convert.ToDateTime(dr["StartDate"]).ToString("HH:mm");
                        myLabelStart.AutoSize = true;
                        myLabelStart.BorderStyle = BorderStyle.FixedSingle;
                        myLabelStart.Margin = new Padding(3, 3, 3, 3);
                        myLabelStart.Tag = "Date";
                        // SelectContent carries the "HH:mm" text that label clicks add to or
                        // remove from SelectDateString.
                        myLabelStart.SelectContent = Convert.ToDateTime(dr["StartDate"]).ToString("HH:mm");
                        myLabelStart.OnMyLabelClick += new MyPanelEventHander(lblStartDate_OnMyLabelClick);
                        flpnlDetail.Controls.Add(myLabelStart);
                        // For a new record in shift mode, every start and end time of the clicked
                        // shift is taken. For example, one range of 08:00–12:00 gives
                        // "08:00,12:00,".
                        if (string.IsNullOrEmpty(_RTID)&&rbtnService.Checked)
                            SelectDateString = SelectDateString + Convert.ToDateTime(dr["StartDate"]).ToString("HH:mm") + ",";
                        flag++;
                        // The "--" separator gets no Tag, so rbtnService_CheckedChanged, which
                        // casts only controls tagged "Date", skips it.
                        Label lblM = new Label();
                        lblM.Text = "--";
                        lblM.AutoSize = true;
                        lblM.Margin = new Padding(3, 3, 3, 3);
                        flpnlDetail.Controls.Add(lblM);
                        MyLabel myLabelEnd = new MyLabel();
                        myLabelEnd.Text = Convert.ToDateTime(dr["EndDate"]).ToString("HH:mm");
                        myLabelEnd.Name = flag.ToString();
                        myLabelEnd.AutoSize = true;
                        myLabelEnd.BorderStyle = BorderStyle.FixedSingle;
                        myLabelEnd.Margin = new Padding(3, 3, 3, 3);
                        myLabelEnd.Tag = "Date";
                        myLabelEnd.SelectContent = Convert.ToDateTime(dr["EndDate"]).ToString("HH:mm");
                        myLabelEnd.OnMyLabelClick += new MyPanelEventHander(lblStartDate_OnMyLabelClick);
                        flpnlDetail.Controls.Add(myLabelEnd);
                        if (string.IsNullOrEmpty(_RTID) && rbtnService.Checked) 
                            SelectDateString = SelectDateString + Convert.ToDateTime(dr["EndDate"]).ToString("HH:mm") + ",";
                        flag++;

                    }
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditForm.dgvService_CellMouseClick(object,DataGridViewCellMouseEventArgs)",
                    DateTime.Now,"单击班次查看班次时间");
            }
        }

        /// <summary>
        /// Toggles a time label. e.Name is the Name given in dgvService_CellMouseClick, and Find
        /// searches only the direct children of flpnlDetail.
        /// </summary>
        private void lblStartDate_OnMyLabelClick(object sender, MyPanelMouseEnter e)
        {
            try
            {
                if (string.IsNullOrEmpty(_RTID))
                {
                    // In insert mode labels are picked one by one only with rbtnDate on. In shift
                    // mode the grid click has already taken the whole shift.
                    if (rbtnDate.Checked)
                    {
                        MyLabel myLbl = (MyLabel)flpnlDetail.Controls.Find(e.Name, false)[0];
                        if (!myLbl.IfSelected)
                        {
                            myLbl.IfSelected = true;
                            myLbl.BackColor = System.Drawing.Color.DeepSkyBlue;
                            // Selecting adds "HH:mm," and highlights the label. Clicking again
                            // removes that text with Replace and clears the highlight.
                            SelectDateString = SelectDateString + myLbl.SelectContent + ",";
                        }
                        else
                        {
                            myLbl.IfSelected = false;
                            myLbl.BackColor = System.Drawing.Color.Transparent;
                            SelectDateString = SelectDateString.Replace(myLbl.SelectContent + ",", string.Empty);
                        }
                    }

                }
                else
                {
                    // Edit mode reacts only while shift selection is ticked. rbtnDate is the
                    // checked radio here, since Load checks it and disables rbtnService.
                    if (ckbService.Checked)
                    {
                        if (rbtnDate.Checked)
                        {
                            MyLabel myLbl = (MyLabel)flpnlDetail.Controls.Find(e.Name, false)[0];
                            if (!myLbl.IfSelected)
                            {
                                // Only one time can be held. A label is selected only while
                                // SelectDateString is empty, so clicks on other labels do nothing
                                // until the current one is cleared.
                                if (string.IsNullOrEmpty(SelectDateString))
                                {
                                    myLbl.IfSelected = true;
                                    myLbl.BackColor = System.Drawing.Color.DeepSkyBlue;
                                    SelectDateString = myLbl.SelectContent;
                                }
                            }
                            else
                            {
                                myLbl.IfSelected = false;
                                myLbl.BackColor = System.Drawing.Color.Transparent;
                                SelectDateString = SelectDateString.Replace(myLbl.SelectContent, string.Empty);
                            }
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditFrom.lblStartDate_OnMyLabelClick(object,MyPanelMouseEnter)",
                    DateTime.Now,"单击选中时间");
            }
        }

        private void ckbService_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts gbService disabled, so shift and time picking work only while
            // this box is ticked.
            gbService.Enabled = ckbService.Checked;
        }

        /// <summary>
        /// The radios in groupBox2 switch together, so this runs both when shift mode turns on and
        /// when it turns off. It clears the chosen times, the grid selection and every label
        /// highlight.
        /// </summary>
        private void rbtnService_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SelectDateString = string.Empty;
                dgvService.ClearSelection();
                foreach (Control ctr in flpnlDetail.Controls)
                {
                    // Only controls tagged "Date" are MyLabel; the "--" separators are plain
                    // Labels.
                    if (ctr.Tag != null && ctr.Tag.ToString() == "Date")
                    {
                        MyLabel myLbl = (MyLabel)ctr;
                        myLbl.IfSelected = false;
                        myLbl.BackColor = System.Drawing.Color.Transparent;
                    }
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditForm.rbtnService_CheckedChanged(object,EventArgs)",
                    DateTime.Now,"选择班次");
            }
        }

        private void rbtnDate_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between whole-shift and single-time picking starts the time list over.
            SelectDateString = string.Empty;
        }

        /// <summary>
        /// Rebuilds dgvPerson from PersonTab on every text change.
        /// </summary>
        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtFind.Text.Trim()))
                {
                    // lblSeek is a placeholder drawn over the box. It is shown only while the box
                    // is blank.
                    lblSeek.Visible = true;
                    CustomizeDgv(dgvPerson,PersonTab.AsDataView());

                }
                else
                {
                    lblSeek.Visible = false;
                    // Case-sensitive substring match on name, department or number, ordered
                    // numerically by WUserID. A WUserID that is not an integer makes
                    // Convert.ToInt32 throw, and the catch below logs it.
                    var rows = from pe in PersonTab.AsEnumerable()
                               where pe["CName"].ToString().Contains(txtFind.Text.Trim()) ||
                            pe["DeptName"].ToString().Contains(txtFind.Text.Trim()) ||
                            pe["WUserID"].ToString().Contains(txtFind.Text.Trim())
                               orderby Convert.ToInt32(pe["WUserID"])
                               select pe;
                    var dv = rows.AsDataView();
                    // Ticks shown before the search are not carried into the new checkbox column
                    // that CustomizeDgv adds.
                    CustomizeDgv(dgvPerson, dv);
                }

            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"RetroactiveEditForm.txtFind_TextChanged(object,EventArgs)",
                    DateTime.Now,"查询人员");
            }

        }

        private void dgvPerson_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // This fires for every change of the checkbox cell, including the header's
                // select-all and the grid being rebuilt by search. The IDs and log lines build up
                // as text; a row already in the text is not added again, and unticking removes
                // it.
                if (Convert.ToBoolean(dgvPerson.Rows[e.RowIndex].Cells[0].Value))
                {
                    // Prefixing a comma makes the check match whole entries. With "12:1001,"
                    // stored, ",12:1001," does not contain ",2:1001,", so person 2 is still added.
                    if (("," + PerIDString).Contains("," + dgvPerson.Rows[e.RowIndex].Cells["PerID"].Value.ToString() + ":" +
                            dgvPerson.Rows[e.RowIndex].Cells["WUserID"].Value.ToString() + ","))
                        return;
                    PerIDString = PerIDString + dgvPerson.Rows[e.RowIndex].Cells["PerID"].Value.ToString() + ":" +
                            dgvPerson.Rows[e.RowIndex].Cells["WUserID"].Value.ToString() + ",";
                    LogDetail = LogDetail + dgvPerson.Rows[e.RowIndex].Cells["WUserID"].Value.ToString() + " " +
                        dgvPerson.Rows[e.RowIndex].Cells["CName"].Value.ToString() + "\r\n";
                }
                else
                {
                    // Unticking removes the entry and its log line by text replacement.
                    PerIDString = PerIDString.Replace(dgvPerson.Rows[e.RowIndex].Cells["PerID"].Value.ToString() + ":" +
                            dgvPerson.Rows[e.RowIndex].Cells["WUserID"].Value.ToString() + ",", string.Empty);
                    LogDetail = LogDetail.Replace(dgvPerson.Rows[e.RowIndex].Cells["WUserID"].Value.ToString() + " " +
                        dgvPerson.Rows[e.RowIndex].Cells["CName"].Value.ToString() + "\r\n", string.Empty);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"PersonSchedEditForm.dgvPerson_CellValueChanged(object,DataGridViewCellEventArgs)",
                    DateTime.Now,"人员编号选中");
            }
        }

        /// <summary>
        /// Clicking any cell of a row flips that row's tick, which raises
        /// dgvPerson_CellValueChanged. Header clicks have RowIndex -1 and are skipped.
        /// </summary>
        private void dgvPerson_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.RowIndex < dgvPerson.Rows.Count)
                {
                    if (Convert.ToBoolean(dgvPerson.Rows[e.RowIndex].Cells[0].Value))
                    {
                        dgvPerson.Rows[e.RowIndex].Cells[0].Value = false;
                    }
                    else
                    {
                        dgvPerson.Rows[e.RowIndex].Cells[0].Value = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,"PersonSchedEditForm.dgvPerson_CellMouseClick(object,DataGridViewCellMouseEventArgs)",
                    DateTime.Now,"单击选中");
            }
        }

        private void picClear_Click(object sender, EventArgs e)
        {
            // Clearing the text raises txtFind_TextChanged, which brings back the full list and
            // the placeholder.
            txtFind.Text = string.Empty;
        }

        


    }
}
