/*
 * Loading fills the person list and the attendance-type list through the BLL managers, sets
 * default times of 09:00 and 18:00 today, and, when a record ID was passed, reads that record into
 * the controls and disables the person box. Saving checks the selections and the time order,
 * builds a LeaveInfo, inserts or updates it depending on whether the ID was empty, shows the
 * outcome, writes an operation log through LogConfig and closes with Yes or No. _CreateDate
 * carries the stored creation time from load to save so an update writes it back unchanged.
 * Exceptions in either handler go to ToolsHelper.ErorrLogSet and leave the form open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// Adds (empty IDs) or edits one leave record: person, leave type, start and end, reviewer
    /// and reason. When editing, the person stays fixed, as in RetroactiveEditForm.
    /// </summary>
    public partial class LeaveEditForm : Form
    {
        /// <summary>
        /// Empty or null means a new record; btnSave_Click uses this to choose Insert or Update and
        /// whether to create a new GUID.
        /// </summary>
        private string _LEID;
        /// <summary>
        /// When not empty, this takes priority over the PerID stored in the loaded record when
        /// selecting the person.
        /// </summary>
        private string _PerID;
        /// <summary>
        /// Stays null for a new record; on edit it holds the loaded CreateDate text so the update
        /// keeps it.
        /// </summary>
        private string _CreateDate;

        public LeaveEditForm(string leID, string perID)
        {
            InitializeComponent();
            _LEID = leID;
            _PerID = perID;
            // Runs after InitializeComponent, so the controls it localizes already exist.
            LanguageSet.SetFormLan(this);
        }

        private void LeaveEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable person = PersonInfoManager.GetPersonInfoTable(DataConnection.sqlConn, DataConnection.oledbConn);
                // Expression column joining the user number and name with two spaces, e.g. WUserID
                // 12 and CName "Li" give "12  Li"; save also reuses it in the log detail.
                person.Columns.Add("PerShow", typeof(string), "Convert(WUserID, 'System.String') + '  ' + CName");
                cobPerson.DataSource = person;
                cobPerson.ValueMember = "PerID";
                cobPerson.DisplayMember = "PerShow";
                // Binding selects the first row by default; clearing it means a new record starts
                // with no person, and save refuses until one is picked.
                cobPerson.SelectedIndex = -1;
                // The type list is not cleared, so its first entry stays selected by default.
                cobATType.DataSource = AttendanceTypeManager.GetAttendanceType(DataConnection.sqlConn, DataConnection.oledbConn);
                cobATType.ValueMember = "ATID";
                cobATType.DisplayMember = "ATName";
                // These defaults remain for a new record and are overwritten below when an
                // existing record loads.
                dtpStartDate.Value = DateTime.Today.AddHours(9);
                dtpEndDate.Value = DateTime.Today.AddHours(18);
                if (string.IsNullOrEmpty(_LEID))
                {
                    return;
                }
                DataTable leave = LeaveInfoManager.GetLeaveInfoByID(_LEID, DataConnection.sqlConn, DataConnection.oledbConn);
                if (leave.Rows.Count > 0)
                {
                    DataRow dr = leave.Rows[0];
                    cobPerson.SelectedValue = string.IsNullOrEmpty(_PerID) ? dr["PerID"].ToString() : _PerID;
                    // Converted to Int32, the same type save reads back from SelectedValue with
                    // Convert.ToInt32.
                    cobATType.SelectedValue = Convert.ToInt32(dr["ATID"]);
                    dtpStartDate.Value = Convert.ToDateTime(dr["StartDate"]);
                    dtpEndDate.Value = Convert.ToDateTime(dr["EndDate"]);
                    txtReviewPerson.Text = dr["ReviewPerson"].ToString();
                    txtReason.Text = dr["Reason"].ToString();
                    _CreateDate = dr["CreateDate"].ToString();
                }
                cobPerson.Enabled = false;
            }
            catch (Exception ex)
            {
                // Only logged; no message is shown, and the controls keep whatever was set before
                // the failure.
                ToolsHelper.ErorrLogSet(ex, "LeaveEditForm.LeaveEditForm_Load(object,EventArgs)", DateTime.Now, "请假编辑窗体加载");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is a row view of the person table, and is null while the index is
                // -1.
                DataRowView person = cobPerson.SelectedItem as DataRowView;
                if (person == null)
                {
                    lblMessage.Text = LanguageSet.GetLanName("PleasePerChange");
                    return;
                }
                if (cobATType.SelectedValue == null)
                {
                    lblMessage.Text = LanguageSet.GetLanName("PleaseSelect") + LanguageSet.GetLanName("Category");
                    return;
                }
                // Equal times are rejected too, e.g. 09:00 to 09:00 fails.
                if (dtpStartDate.Value >= dtpEndDate.Value)
                {
                    lblMessage.Text = LanguageSet.GetLanName("StartDateBigEndDate");
                    return;
                }
                bool isNew = string.IsNullOrEmpty(_LEID);
                LeaveInfo info = new LeaveInfo();
                info.LEID = isNew ? Guid.NewGuid().ToString() : _LEID;
                info.PerID = person["PerID"].ToString();
                // Throws if WUserID is not numeric; the catch below logs it and the form stays
                // open.
                info.PerNo = Convert.ToInt32(person["WUserID"]);
                info.DeptName = person["DeptName"].ToString();
                info.ATID = Convert.ToInt32(cobATType.SelectedValue);
                info.StartDate = dtpStartDate.Value;
                info.EndDate = dtpEndDate.Value;
                info.ReviewPerson = txtReviewPerson.Text;
                info.Reason = txtReason.Text;
                // New records stamp the current time as "yyyy-MM-dd HH:mm" text.
                info.CreateDate = isNew ? DateTime.Now.ToString("yyyy-MM-dd HH:mm") : _CreateDate;
                // Any result of 1 or more counts as success below.
                int result = isNew ? LeaveInfoManager.Insert(info, DataConnection.sqlConn, DataConnection.oledbConn)
                    : LeaveInfoManager.Update(info, DataConnection.sqlConn, DataConnection.oledbConn);
                string operate = LanguageSet.GetLanName(isNew ? "Insert" : "Update");
                // Built before checking the result so both the success and failure logs carry the
                // same detail.
                string detail = person["PerShow"] + " " + cobATType.Text + " " + info.StartDate.ToString("yyyy-MM-dd HH:mm") + " - " + info.EndDate.ToString("yyyy-MM-dd HH:mm");
                if (result >= 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The log content joins the localized "Leave", operation and outcome texts
                    // with "|".
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Leave") + "|" + operate + "|" + LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Leave"), detail);
                    // The caller sees Yes only after a successful save; a failure and Cancel both
                    // give No.
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Leave") + "|" + operate + "|" + LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Leave"), detail);
                    DialogResult = DialogResult.No;
                }
                Close();
            }
            catch (Exception ex)
            {
                // No DialogResult is set here, so the form stays open after the error is logged.
                ToolsHelper.ErorrLogSet(ex, "LeaveEditForm.btnSave_Click(object,EventArgs)", DateTime.Now, "保存请假信息");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
