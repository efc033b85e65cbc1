/*
 * Edits leave types in one list. Clicking a row loads its ATID and name into the edit fields.
 * Saving inserts when no row is loaded and updates otherwise, and deleting is refused while the
 * type is in use. _ATID is the shared state that tells a new entry from an edit; Bind and btnNew
 * reset it to 0. Each save or delete shows its outcome, writes a log entry and rebinds the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// Lists the leave (attendance) types and adds, renames and deletes them. A new type takes the
    /// next ATID after the highest one; a type that leave records still use is not deleted.
    /// </summary>
    public partial class AttendanceTypeForm : Form
    {
        /// <summary>
        /// ATID of the loaded row, or 0 for a new entry; a stored type with ATID 0 would be treated
        /// as new.
        /// </summary>
        private int _ATID;

        public AttendanceTypeForm()
        {
            InitializeComponent();
            LanguageSet.SetFormLan(this);
        }

        private void AttendanceTypeForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the name column is shown; ATID stays in the bound rows and is read from
                // DataBoundItem on click.
                dgvType.AutoGenerateColumns = false;
                DataGridViewTextBoxColumn atName = new DataGridViewTextBoxColumn();
                atName.DataPropertyName = "ATName";
                atName.Name = "ATName";
                atName.HeaderText = LanguageSet.GetLanName("Name");
                atName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvType.Columns.Add(atName);
                Bind();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttendanceTypeForm.AttendanceTypeForm_Load(object,EventArgs)", DateTime.Now, "请假类型窗体加载");
            }
        }

        private void Bind()
        {
            dgvType.DataSource = AttendanceTypeManager.GetAttendanceType(DataConnection.sqlConn, DataConnection.oledbConn);
            // Selection and edit fields are cleared after every reload, so the next save acts as a
            // new entry unless a row is clicked.
            dgvType.ClearSelection();
            _ATID = 0;
            txtATName.Text = string.Empty;
        }

        private void dgvType_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                DataRowView row = (DataRowView)dgvType.Rows[e.RowIndex].DataBoundItem;
                _ATID = Convert.ToInt32(row["ATID"]);
                txtATName.Text = row["ATName"].ToString();
                lblMessage.Text = string.Empty;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            dgvType.ClearSelection();
            _ATID = 0;
            txtATName.Text = string.Empty;
            lblMessage.Text = string.Empty;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string name = txtATName.Text.Trim();
                if (string.IsNullOrEmpty(name))
                {
                    lblMessage.Text = LanguageSet.GetLanName("NameNull");
                    return;
                }
                // A positive count for the name stops the save. The check does not look at _ATID,
                // so it runs the same way for an edit as for a new entry.
                if (AttendanceTypeManager.GetAttendanceCount(name, DataConnection.sqlConn, DataConnection.oledbConn) > 0)
                {
                    lblMessage.Text = LanguageSet.GetLanName("NameExists");
                    return;
                }
                bool isNew = _ATID == 0;
                AttendanceType info = new AttendanceType();
                // A new id is the value GetATID returns plus one; 7 gives 8.
                info.ATID = isNew ? AttendanceTypeManager.GetATID(DataConnection.sqlConn, DataConnection.oledbConn) + 1 : _ATID;
                info.ATName = name;
                int result = isNew ? AttendanceTypeManager.Insert(info, DataConnection.sqlConn, DataConnection.oledbConn)
                    : AttendanceTypeManager.Update(info, DataConnection.sqlConn, DataConnection.oledbConn);
                // One or more affected rows counts as success.
                ShowResult(result >= 1, isNew ? "Insert" : "Update", name);
                Bind();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttendanceTypeForm.btnSave_Click(object,EventArgs)", DateTime.Now, "保存请假类型");
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // No row is loaded, so there is nothing to delete.
                if (_ATID == 0)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (AttendanceTypeManager.GetAttendanceIFUse(_ATID, DataConnection.sqlConn, DataConnection.oledbConn) > 0)
                {
                    lblMessage.Text = LanguageSet.GetLanName("NotDel");
                    return;
                }
                int result = AttendanceTypeManager.Delete(_ATID, DataConnection.sqlConn, DataConnection.oledbConn);
                // The logged name is the current text box content, which may have been edited
                // since the row was loaded.
                ShowResult(result >= 1, "Delete", txtATName.Text);
                Bind();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttendanceTypeForm.btnDel_Click(object,EventArgs)", DateTime.Now, "删除请假类型");
            }
        }

        private void ShowResult(bool success, string operate, string detail)
        {
            // The same language key is shown in the message box and written to the log.
            string result = success ? "DataOperationSec" : "OperateFailure";
            lblMessage.Text = string.Empty;
            MessageBox.Show(LanguageSet.GetLanName(result), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // The log text joins the localised form, operation and result names with "|", and is
            // stamped with the current time in yyyy-MM-dd HH:mm:ss format.
            LogConfig.LogInfoSet(LanguageSet.GetLanName("AttendanceType") + "|" + LanguageSet.GetLanName(operate) + "|" + LanguageSet.GetLanName(result), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("AttendanceType"), detail);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
