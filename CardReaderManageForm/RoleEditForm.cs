/*
 * Edits one role through a load-then-save flow. On Load, the authority grid gets one row per
 * authority, with both boxes unticked. When editing, Load then fills in the stored name and remark
 * and ticks the boxes from the role's saved authority rows. Save checks that the name is present
 * and unique, then builds a RoleInfo and a list of RoleAutInfo from the ticked rows. It calls
 * Insert or Update depending on whether a role ID was given, reports and logs the outcome, and
 * closes with DialogResult Yes or No.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// Adds (empty ID) or edits one role: name, remark and, per Authority entry, whether the role
    /// may see it (SeeRes) and operate it (ControlRes). A ticked entry becomes a RoleAutInfo row;
    /// an unticked one has none, which hides its screen (Tools.TopPermission). Operating implies
    /// seeing.
    /// </summary>
    public partial class RoleEditForm : Form
    {
        /// <summary>
        /// Null or empty means add; it is set once in the constructor, and Save uses it to choose
        /// insert or update.
        /// </summary>
        private string _RoleID;
        /// <summary>
        /// Holds the loaded name and stays empty when adding, so the duplicate check at Save is
        /// skipped only when an edited role keeps its name.
        /// </summary>
        private string _RoleName = string.Empty;

        public RoleEditForm(string roleID)
        {
            InitializeComponent();
            _RoleID = roleID;
            LanguageSet.SetFormLan(this);
        }

        private void RoleEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The hidden AuID and AuTag columns carry each authority's keys, and Save reads
                // them back by column name.
                dgvAut.Columns.Add("AuID", "AuID");
                dgvAut.Columns.Add("AuTag", "AuTag");
                dgvAut.Columns.Add("AuName", LanguageSet.GetLanName("Name"));
                dgvAut.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "SeeRes", HeaderText = LanguageSet.GetLanName("SeeRes") });
                dgvAut.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "ControlRes", HeaderText = LanguageSet.GetLanName("ControlRes") });
                dgvAut.Columns["AuID"].Visible = false;
                dgvAut.Columns["AuTag"].Visible = false;
                dgvAut.Columns["AuName"].ReadOnly = true;
                dgvAut.Columns["AuName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                foreach (DataRow row in RoleInfoManager.GetAutInfo(DataConnection.sqlConn, DataConnection.oledbConn).Rows)
                {
                    dgvAut.Rows.Add(row["AuID"], row["AuTag"], row["AuName"], false, false);
                }
                // Adding stops here, leaving every authority unticked.
                if (string.IsNullOrEmpty(_RoleID))
                {
                    return;
                }
                DataTable role = RoleInfoManager.GetRoleByID(_RoleID, DataConnection.sqlConn, DataConnection.oledbConn);
                // If no role row is found, the text boxes stay blank but the stored ticks are
                // still applied.
                if (role.Rows.Count > 0)
                {
                    _RoleName = role.Rows[0]["RoleName"].ToString();
                    txtRoleName.Text = _RoleName;
                    txtRemark.Text = role.Rows[0]["Remark"].ToString();
                }
                // Stored rows are matched to grid rows by comparing AuID as strings; a stored row
                // whose AuID has no grid row is ignored, and any value other than 1 leaves the box
                // unticked.
                foreach (DataRow aut in RoleInfoManager.GetAutInfoByRoleID(_RoleID, DataConnection.sqlConn, DataConnection.oledbConn).Rows)
                {
                    foreach (DataGridViewRow row in dgvAut.Rows)
                    {
                        if (row.Cells["AuID"].Value.ToString() == aut["AuID"].ToString())
                        {
                            row.Cells["SeeRes"].Value = Convert.ToInt32(aut["SeeRes"]) == 1;
                            row.Cells["ControlRes"].Value = Convert.ToInt32(aut["ControlRes"]) == 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the form stays open with whatever was filled so
                // far.
                ToolsHelper.ErorrLogSet(ex, "RoleEditForm.RoleEditForm_Load(object,EventArgs)", DateTime.Now, "角色编辑窗体加载");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a checkbox still in edit, otherwise the last click would not be read
                // below.
                dgvAut.EndEdit();
                string name = txtRoleName.Text.Trim();
                if (string.IsNullOrEmpty(name))
                {
                    lblMessage.Text = LanguageSet.GetLanName("NameNull");
                    return;
                }
                // The name is compared after Trim, so "  Guard " is checked and saved as "Guard";
                // a count above zero from the lookup means the name is taken.
                if (name != _RoleName && RoleInfoManager.GetRoleNameByName(name, DataConnection.sqlConn, DataConnection.oledbConn) > 0)
                {
                    lblMessage.Text = LanguageSet.GetLanName("NameExists");
                    return;
                }
                bool isNew = string.IsNullOrEmpty(_RoleID);
                RoleInfo info = new RoleInfo();
                info.RoleID = isNew ? Guid.NewGuid().ToString() : _RoleID;
                info.RoleName = name;
                info.Remark = txtRemark.Text;
                // RoleLevel 1 marks the built-in administrator role, which cannot be edited; the
                // role list sorts by RoleLevel descending and takes its first row for that role, so
                // other roles stay below it.
                info.RoleLevel = 0;
                IList<RoleAutInfo> auts = new List<RoleAutInfo>();
                foreach (DataGridViewRow row in dgvAut.Rows)
                {
                    // Cells are never null here because Load adds every row with false in both
                    // boxes.
                    bool see = Convert.ToBoolean(row.Cells["SeeRes"].Value);
                    bool control = Convert.ToBoolean(row.Cells["ControlRes"].Value);
                    if (see || control)
                    {
                        RoleAutInfo aut = new RoleAutInfo();
                        // Each save creates new RoleAutID values for every ticked row.
                        aut.RoleAutID = Guid.NewGuid().ToString();
                        aut.RoleID = info.RoleID;
                        aut.AuID = row.Cells["AuID"].Value.ToString();
                        aut.AuTag = row.Cells["AuTag"].Value.ToString();
                        // SeeRes is 1 whenever either box is ticked: see false and control true is
                        // stored as SeeRes 1, ControlRes 1.
                        aut.SeeRes = 1;
                        aut.ControlRes = control ? 1 : 0;
                        auts.Add(aut);
                    }
                }
                // Both calls receive the full list of ticked entries.
                bool saved = isNew ? RoleInfoManager.InsertRoleInfo(info, auts, DataConnection.sqlConn, DataConnection.oledbConn)
                    : RoleInfoManager.UpdateRoleInfo(info, auts, DataConnection.sqlConn, DataConnection.oledbConn);
                string operate = LanguageSet.GetLanName(isNew ? "Insert" : "Update");
                if (saved)
                {
                    MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Manage") + "|" + operate + "|" + LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Manage"), info.RoleName);
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Manage") + "|" + operate + "|" + LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Manage"), info.RoleName);
                    DialogResult = DialogResult.No;
                }
                // The form closes after success or failure; validation messages return earlier and
                // keep it open.
                Close();
            }
            catch (Exception ex)
            {
                // Exceptions are logged without a message box, and the form stays open.
                ToolsHelper.ErorrLogSet(ex, "RoleEditForm.btnSave_Click(object,EventArgs)", DateTime.Now, "保存角色信息");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel saves nothing.
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
