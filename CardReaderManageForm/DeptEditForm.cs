/*
 * Edits or adds one department in a dialog. Load fills the parent list from all departments except
 * the edited one and its descendants, puts a top-level entry keyed by the empty Guid first, and
 * for an edit loads the record into the fields. Save requires a trimmed name and gives a new
 * department a fresh Guid. It then inserts or updates, reports and logs the outcome, and closes
 * with Yes when the returned count is at least 1, otherwise No.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// Adds (empty ID) or edits one department: name, parent department and remark. A root
    /// department has the empty Guid as its parent, which is how DeptForm finds the tree's roots.
    /// </summary>
    public partial class DeptEditForm : Form
    {
        /// <summary>
        /// Empty or null means a new department; otherwise this is the ID of the department being
        /// edited.
        /// </summary>
        private string _DeptID;
        private DeptInfo deptInfo;

        public DeptEditForm(string deptID)
        {
            InitializeComponent();
            _DeptID = deptID;
            LanguageSet.SetFormLan(this);
        }

        private void DeptEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = DeptInfoManager.GetDeptInfo(DataConnection.sqlConn, DataConnection.oledbConn);
                // A department cannot hang under itself or under one of its own children, so
                // those rows are left out of the parent list.
                if (!string.IsNullOrEmpty(_DeptID))
                {
                    // All matches are collected before any row is removed, so each ancestor walk
                    // sees the full table; removing the edited row first would break the chain for
                    // its children.
                    foreach (DataRow row in dt.Select().Where(r => IsSelfOrChild(dt, r["DeptID"].ToString())).ToList())
                    {
                        dt.Rows.Remove(row);
                    }
                }
                // The top entry is inserted at index 0 after filtering, so it is listed first and
                // is never filtered out; its empty-Guid ID is the value saved for a root
                // department.
                DataRow dr = dt.NewRow();
                dr["DeptID"] = Guid.Empty.ToString();
                dr["DeptName"] = LanguageSet.GetLanName("TopDept");
                dt.Rows.InsertAt(dr, 0);
                cobParent.DataSource = dt;
                cobParent.ValueMember = "DeptID";
                cobParent.DisplayMember = "DeptName";
                if (!string.IsNullOrEmpty(_DeptID))
                {
                    deptInfo = DeptInfoManager.GetDetpInfoByID(_DeptID, DataConnection.sqlConn, DataConnection.oledbConn);
                    txtDeptName.Text = deptInfo.DeptName;
                    txtRemark.Text = deptInfo.DeptRemark;
                    cobParent.SelectedValue = deptInfo.DeptParent;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeptEditForm.DeptEditForm_Load(object,EventArgs)", DateTime.Now, "部门编辑窗体加载");
            }
        }

        /// <summary>
        /// True when deptID is the edited department or lies below it.
        /// </summary>
        private bool IsSelfOrChild(DataTable dt, string deptID)
        {
            // Walks up the parent chain from deptID, and the row-count cap stops a cyclic chain
            // from looping forever. Example: when editing B with rows C→B→A, starting at C goes to
            // B, which matches. Starting at A moves to its parent, the empty Guid, which has no
            // row yet, so the walk ends false.
            for (int depth = 0; depth < dt.Rows.Count && !string.IsNullOrEmpty(deptID); depth++)
            {
                if (deptID == _DeptID)
                {
                    return true;
                }
                DataRow parent = dt.Select().FirstOrDefault(r => r["DeptID"].ToString() == deptID);
                deptID = parent == null ? null : parent["DeptParent"].ToString();
            }
            return false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank or whitespace-only name stops the save with a message and leaves the
                // dialog open.
                if (string.IsNullOrEmpty(txtDeptName.Text.Trim()))
                {
                    lblMessage.Text = LanguageSet.GetLanName("NameNull");
                    return;
                }
                bool isNew = string.IsNullOrEmpty(_DeptID);
                if (isNew)
                {
                    deptInfo = new DeptInfo();
                    deptInfo.DeptID = Guid.NewGuid().ToString();
                }
                deptInfo.DeptName = txtDeptName.Text.Trim();
                // A null selection falls back to the empty Guid, which saves the department as a
                // root.
                deptInfo.DeptParent = cobParent.SelectedValue == null ? Guid.Empty.ToString() : cobParent.SelectedValue.ToString();
                deptInfo.DeptRemark = txtRemark.Text;
                int result = isNew ? DeptInfoManager.InsertDept(deptInfo, DataConnection.sqlConn, DataConnection.oledbConn)
                    : DeptInfoManager.UpdateDept(deptInfo, DataConnection.sqlConn, DataConnection.oledbConn);
                string operate = LanguageSet.GetLanName(isNew ? "Insert" : "Update");
                if (result >= 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("DeptManage") + "|" + operate + "|" + LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("DeptManage"), deptInfo.DeptName);
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("DeptManage") + "|" + operate + "|" + LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("DeptManage"), deptInfo.DeptName);
                    DialogResult = DialogResult.No;
                }
                Close();
            }
            catch (Exception ex)
            {
                // An exception is only logged; if it comes before DialogResult is set, the dialog
                // stays open.
                ToolsHelper.ErorrLogSet(ex, "DeptEditForm.btnSave_Click(object,EventArgs)", DateTime.Now, "保存部门信息");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
