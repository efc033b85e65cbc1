/*
 * Deletes schedules, filtered by a date range, a set of checked people, or both. On load the
 * pickers default to the current month and the person table is bound to a grid with a check
 * column. Each change to a check cell adds or removes that person in PerIDString and LogDetail;
 * every rebuild of the grid, on load or on a search, empties both. Determine validates the
 * filters, starts a BackgroundWorker that calls PersonSchedInfoManager.Delete, and shows a modal
 * loading form until the worker's completion handler closes it. The completion handler then either
 * closes this form with DialogResult.Yes or makes it visible again.
 */
using System;
using CardReaderManageModel;
using CardReaderManagerBLL;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace CardReaderManageForm
{
    /// <summary>
    /// 排班删除窗体
    /// </summary>
    public partial class SchedDeleteForm : Form
    {
        //人员表
        DataTable personTab = new DataTable();
        /// <summary>
        /// Replaced with a new instance on each Determine click; the completion handler closes
        /// whichever instance is current.
        /// </summary>
        LoadSetForm loadSet = new LoadSetForm();                      //加载窗体
        /// <summary>
        /// Set on the worker thread in deleteWork_DoWork and read in deleteWork_RunWorkerCompleted,
        /// which runs after DoWork has finished.
        /// </summary>
        bool DeleteResult = false;                                    //删除结果
        /// <summary>
        /// Comma-terminated list of checked PerID values, e.g. "3,7,"; deleteWork_DoWork drops the
        /// trailing comma before splitting.
        /// </summary>
        string PerIDString = string.Empty;                            //人员编号字符串
        /// <summary>
        /// One "WUserID CName" line, ending in CRLF, per checked person; it is passed to the system
        /// log after a delete.
        /// </summary>
        String LogDetail = String.Empty;                              //日志详细
        public SchedDeleteForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every control it may touch already exists.
            LanguageSet.SetFormLan(this);
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void SchedDeleteForm_Load(object sender, EventArgs e)
        {
            try
            {
                //默认日期栏
                dtpEndDate.Value = DateTime.Now.AddDays(1 - DateTime.Now.Day).AddMonths(1).AddDays(-1);
                // The end date set just above is the last day of the current month: on the 15th of
                // a 30-day month, AddDays(-14) gives the 1st, AddMonths(1) the 1st of next month,
                // and AddDays(-1) the 30th. The start is the 1st. Both still carry the time of day
                // until their ValueChanged handlers cut it.
                dtpStartDate.Value = DateTime.Now.AddDays(1 - DateTime.Now.Day);
                //获取人员基本信息
                personTab = PersonInfoManager.GetPersonInfoTable(DataConnection.sqlConn,DataConnection.oledbConn);
                // The grid is bound to the full person table here; search results are later bound
                // as separate views of the same table.
                CustomizeDgv(dgvPerson, personTab.AsDataView());
                // Leaves no row highlighted, because full-row selection would otherwise mark the
                // first row.
                dgvPerson.ClearSelection();
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the form stays open with whatever had loaded.
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteFrom.SchedDeleteFrom_Load(object,EventArgs)", DateTime.Now, "排班删除窗体加载");
            }
        }

        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void CustomizeDgv(DataGridView dgv, DataView das)
        {
            // Columns are added by hand on each call, so the old ones must go first or every
            // search would add a second set.
            dgv.Columns.Clear();
            // A rebuilt grid starts with nothing checked, so the picked IDs and log detail
            // start empty too.
            PerIDString = string.Empty;
            LogDetail = string.Empty;
            // Must be false before DataSource is set, so only the columns defined below appear.
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Commits any pending check-cell edit before the grid is rebound.
            dgv.EndEdit();
            dgv.DataSource = das;
            //全选框
            DataGridViewCheckboxHeaderCell ch = new DataGridViewCheckboxHeaderCell();
            // An empty value keeps the header check cell free of text.
            ch.Value = string.Empty;
            ch.OnCheckBoxClicked += new datagridviewcheckboxHeaderEventHander(ch_OnCheckBoxClicked);
            DataGridViewCheckBoxColumn dckPerson = new DataGridViewCheckBoxColumn();
            // This check column is always added first, at index 0, which other handlers address as
            // Cells[0].
            dckPerson.Name = "Change";
            dckPerson.HeaderCell = ch;
            dckPerson.Width = 20;
            dgv.Columns.Add(dckPerson);
            //人员编号
            DataGridViewTextBoxColumn dtxtPerID = new DataGridViewTextBoxColumn();
            dtxtPerID.DataPropertyName = "PerID";
            dtxtPerID.Name = "PerID";
            dgv.Columns.Add(dtxtPerID);
            //部门编号
            DataGridViewTextBoxColumn dtxtDeptID = new DataGridViewTextBoxColumn();
            dtxtDeptID.DataPropertyName = "DeptID";
            dtxtDeptID.Name = "DeptID";
            dtxtDeptID.ReadOnly = true;
            dgv.Columns.Add(dtxtDeptID);
            //部门名称
            DataGridViewTextBoxColumn dtxtDeptName = new DataGridViewTextBoxColumn();
            dtxtDeptName.DataPropertyName = "DeptName";
            dtxtDeptName.HeaderText = LanguageSet.GetLanName("Dept");
            dtxtDeptName.Name = "DeptName";
            dtxtDeptName.ReadOnly = true;
            // Widths are fractions of the grid width; at 274 px this gives 82 (0.3 × 274 = 82.2),
            // 55 (54.8) and 93 (93.16) for department, number and name.
            dtxtDeptName.Width = Convert.ToInt32(dgv.Width * 0.3);
            dgv.Columns.Add(dtxtDeptName);
            //人员编号
            DataGridViewTextBoxColumn dtxtWUserID = new DataGridViewTextBoxColumn();
            dtxtWUserID.DataPropertyName = "WUserID";
            dtxtWUserID.HeaderText = LanguageSet.GetLanName("Number");
            dtxtWUserID.Name = "WUserID";
            dtxtWUserID.ReadOnly = true;
            dtxtWUserID.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(dtxtWUserID);
            //人员姓名
            DataGridViewTextBoxColumn dtxtPerName = new DataGridViewTextBoxColumn();
            dtxtPerName.DataPropertyName = "CName";
            dtxtPerName.HeaderText = LanguageSet.GetLanName("CName");
            dtxtPerName.Name = "CName";
            dtxtPerName.ReadOnly = true;
            dtxtPerName.Width = Convert.ToInt32(dgv.Width * 0.34);
            dtxtPerName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgv.Columns.Add(dtxtPerName);
            //隐藏列
            dgv.Columns[1].Visible = false;
            // PerID (index 1) and DeptID (index 2) are hidden but stay in the grid, so
            // dgvPerson_CellValueChanged can still read PerID by name.
            dgv.Columns[2].Visible = false;
        }

        /// <summary>
        /// 全选框全申选事件
        /// </summary>
        private void ch_OnCheckBoxClicked(object sender, datagridviewCheckboxHeaderEventArgs e)
        {
            // Commits an open cell edit first so it does not overwrite the values set below.
            dgvPerson.EndEdit();
            foreach (DataGridViewRow dr in dgvPerson.Rows)
            {
                // Each assignment raises CellValueChanged, which adds or removes that row's PerID
                // and log line.
                dr.Cells[0].Value = e.CheckedState;
            }
        }

        /// <summary>
        /// 隐藏日期选择
        /// </summary>
        private void ckbDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // When a group is disabled, its filter is skipped in btnDetermine_Click and its
                // flag is passed as false to Delete.
                gbDate.Enabled = ckbDate.Checked;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteFrom.ckbDate_CheckedChanged(object,EventArgs)", DateTime.Now, "隐藏日期选择");
            }
        }

        /// <summary>
        /// 隐藏显示人员
        /// </summary>
        private void ckbPerson_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                gbPerson.Enabled = ckbPerson.Checked;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteForm.ckbPerson_CheckedChanged(object,EventArgs)", DateTime.Now, "隐藏显示人员");
            }
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 确定方法
        /// </summary>
        private void btnDetermine_Click(object sender, EventArgs e)
        {
            try
            {
                // With neither box checked, no check below runs and Delete is called with both
                // flags false.
                lblMessage.Text = string.Empty;
                if (ckbDate.Checked)
                {
                    if (dtpStartDate.Value > dtpEndDate.Value) 
                    {
                        lblMessage.Text = LanguageSet.GetLanName("StartDateBigEndDate");
                        return;
                    }
                }
                if (ckbPerson.Checked)
                {
                    // An empty PerIDString means no person is checked in the current grid.
                    if (string.IsNullOrEmpty(PerIDString))
                    {
                        lblMessage.Text = LanguageSet.GetLanName("PlaseDeletePerson");
                        return;
                    }
                }
                BackgroundWorker deleteWork = new BackgroundWorker();
                deleteWork.WorkerReportsProgress = true;
                deleteWork.WorkerSupportsCancellation = true;
                deleteWork.DoWork += new DoWorkEventHandler(deleteWork_DoWork);
                deleteWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(deleteWork_RunWorkerCompleted);
                // The worker must start before ShowDialog, which blocks here until
                // deleteWork_RunWorkerCompleted closes the loader.
                deleteWork.RunWorkerAsync();
                //加载框
                this.Opacity = 0;
                // This form was just made invisible with Opacity 0; it stays that way until the
                // completion handler either closes it or restores it.
                loadSet = new LoadSetForm();
                loadSet.IFTime = true;
                loadSet.Opacity = 100;
                loadSet.Text = LanguageSet.GetLanName("PersonSched") + "|" + LanguageSet.GetLanName("Delete"); 
                loadSet.ShowDialog();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteFrom.btnDetermine_Click(object,EventArgs)", DateTime.Now, "确定删除排班");
            }
        }

        /// <summary>
        /// 维护完成事件
        /// </summary>
        private void deleteWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork; closing the loader lets ShowDialog in
            // btnDetermine_Click return.
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();
            if (DeleteResult)
            {
                MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Setting DialogResult hands Yes to the code that opened this form with
                // ShowDialog.
                this.DialogResult = DialogResult.Yes;
                this.Close();
            }
            else 
            {
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Form.Opacity is limited to 1.0, so 100 shows the form fully opaque again and the
                // user can retry.
                this.Opacity = 100;
            }
        }

        /// <summary>
        /// 删除排班
        /// </summary>
        private void deleteWork_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and reads the check boxes and pickers directly.
            try
            {
                //人员编号
                String[] PerIDs;
                // PerIDString is not empty here because btnDetermine_Click returns when it is;
                // "3,7," becomes "3,7" and then {"3","7"}.
                if (ckbPerson.Checked)
                    PerIDs = PerIDString.Substring(0, PerIDString.Length - 1).Split(',');
                else
                    PerIDs = new String[0];
                //调用删除方法
                if (PersonSchedInfoManager.Delete(ckbPerson.Checked, ckbDate.Checked, PerIDs, dtpStartDate.Value, dtpEndDate.Value, DataConnection.sqlConn,DataConnection.oledbConn))
                {
                    //系统日志
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Sched") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("PersonSched"), LogDetail);

                    // The success and failure log entries both carry LogDetail, the list of
                    // checked people.
                    DeleteResult = true;
                }
                else
                {
                    DeleteResult = false;
                    //系统日志
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Sched") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("PersonSched"), LogDetail);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so DeleteResult keeps its previous value
                // and the completion handler reports from that.
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteFrom.deleteWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "删除排班");
            }
        }

        /// <summary>
        /// 开始时间只取天
        /// </summary>
        private void dtpStartDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Printing and parsing the short date drops the time. Setting Value raises this
                // event once more, with the same value, so it stops there.
                dtpStartDate.Value = Convert.ToDateTime(dtpStartDate.Value.ToShortDateString());
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteFrom.dtpStartDate_ValueChanged(object,EventArgs)", DateTime.Now, "开始日期选择");
            }
        }

        /// <summary>
        /// 截止日期只取天
        /// </summary>
        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Same truncation as the start date, so the end date also lands at midnight of the
                // chosen day.
                dtpEndDate.Value = Convert.ToDateTime(dtpEndDate.Value.ToShortDateString());
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteFrom.dtpEndDate_ValueChanged(object,EventArgs)", DateTime.Now, "截止日期选择");
            }
        }

        /// <summary>
        /// 人员查询
        /// </summary>
        private void txtPersonSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtPersonSearch.Text.Trim()))//如果为空，加载所有
                {
                    // The placeholder label returns, and the grid is rebuilt with an empty check
                    // column, so earlier picks are lost.
                    this.lblSearch.Visible = true;
                    // Rebuilding the grid adds a fresh, unchecked check column and clears
                    // PerIDString and LogDetail.
                    CustomizeDgv(dgvPerson, personTab.AsDataView());
                }
                else//查询
                {
                    this.lblSearch.Visible = false;
                    // Substring match on name, department or number, e.g. "12" matches numbers 12
                    // and 112, sorted by WUserID as an integer. A non-numeric WUserID makes
                    // Convert.ToInt32 throw; the catch logs it and the grid stays as it was.
                    DataView dvPerson = personTab.AsEnumerable().Where(pe => pe["CName"].ToString().Contains(txtPersonSearch.Text.Trim()) || pe["DeptName"].ToString().Contains(txtPersonSearch.Text.Trim()) || pe["WUserID"].ToString().Contains(txtPersonSearch.Text.Trim())).OrderBy(pe => Convert.ToInt32(pe["WUserID"])).AsDataView();
                    CustomizeDgv(dgvPerson, dvPerson);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteForm.txtPersonSearch_TextChanged(object,EventArgs)", DateTime.Now, "查询人员信息");
            }
        }

        /// <summary>
        /// 清空文本框
        /// </summary>
        private void picClear_Click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, which reloads the full list and empties the picks.
            txtPersonSearch.Text = string.Empty;
        }

        /// <summary>
        /// 单击选中
        /// </summary>
        private void dgvPerson_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Header clicks have RowIndex -1 and are skipped; a click on any cell of a row
                // toggles that row's check cell.
                if (e.RowIndex >= 0 && e.RowIndex < dgvPerson.Rows.Count) 
                {
                    if (Convert.ToBoolean(dgvPerson.Rows[e.RowIndex].Cells[0].Value))
                        dgvPerson.Rows[e.RowIndex].Cells[0].Value = false;
                    else
                        dgvPerson.Rows[e.RowIndex].Cells[0].Value = true;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteForm.dgvPerson_CellMouseClick(object,DataGridViewCellMouseEventArgs)", DateTime.Now, "单击选中");
            }
        }

        /// <summary>
        /// 人员编号选中
        /// </summary>
        private void dgvPerson_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Checked: the ID and log line are appended. Otherwise the branch below removes
                // them.
                if (Convert.ToBoolean(dgvPerson.Rows[e.RowIndex].Cells[0].Value))//选中
                {
                    PerIDString += dgvPerson.Rows[e.RowIndex].Cells["PerID"].Value.ToString() + ",";
                    LogDetail += dgvPerson.Rows[e.RowIndex].Cells["WUserID"].Value.ToString() + " " + dgvPerson.Rows[e.RowIndex].Cells["CName"].Value.ToString() + "\r\n";
                }
                else//去除
                {
                    // Wrapping with a leading comma makes every ID sit between commas, so "1"
                    // cannot match inside "11": ",3,7,12," with 7 removed becomes ",3,12," and
                    // then "3,12,".
                    PerIDString = ("," + PerIDString).Replace("," + dgvPerson.Rows[e.RowIndex].Cells["PerID"].Value.ToString() + ",", ",").Substring(1);
                    // Removes the same "WUserID CName" line that was appended when the row was
                    // checked.
                    LogDetail = LogDetail.Replace(dgvPerson.Rows[e.RowIndex].Cells["WUserID"].Value.ToString() + " " + dgvPerson.Rows[e.RowIndex].Cells["CName"].Value.ToString() + "\r\n", string.Empty);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "SchedDeleteForm.dgvPerson_CellValueChanged(object,DataGridViewCellEventArgs)", DateTime.Now, "人员编号选中");
            }
        }
    }
}
