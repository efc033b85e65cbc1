/*
 * Fills a checked list with every access group, then either proposes a number for a new lock group
 * or loads an existing one and checks the groups already linked to it. On save it validates the
 * name and how many groups are checked, builds the 5-byte GateLG from the checked groups' AGNo
 * values, and writes the lock group row. It then replaces its link rows and tells the caller the
 * outcome through DialogResult. The list index is the only key between a checked item and its
 * agTable row, so Load must fill both in the same order before Save runs.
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
    /// Adds (empty ID) or edits one lock group (开锁组合). The controller keeps 5 lock groups,
    /// numbered 1 to 5, each a 5-byte GateLG that lists the numbers of the access groups whose
    /// members must verify together (0 = unused). The chosen groups are also kept as GateLG_AG rows.
    /// </summary>
    public partial class GateAgEditForm : Form
    {
        /// <summary>
        /// Null or empty means add mode; checked again in Load and Save.
        /// </summary>
        private string _LGID;
        /// <summary>
        /// Filled in Load and read by Save, which looks up each checked index in it.
        /// </summary>
        private DataTable agTable;

        public GateAgEditForm(string lgID)
        {
            InitializeComponent();
            _LGID = lgID;
            // Runs after InitializeComponent so that all the controls already exist.
            LanguageSet.SetFormLan(this);
        }

        private void GateAgEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The list rows follow agTable's rows, so an item's index is its row's index.
                agTable = GateInfoManager.GetGateAG(DataConnection.sqlConn, DataConnection.oledbConn);
                foreach (DataRow row in agTable.Rows)
                {
                    clbAG.Items.Add(row["AGNo"] + "  " + row["AGName"]);
                }
                if (string.IsNullOrEmpty(_LGID))
                {
                    // Proposes the number after the value GetGateLGNo returns, capped at 5: a
                    // returned 2 gives 3, a returned 5 gives 5 again.
                    nudLGNo.Value = Math.Min(GateInfoManager.GetGateLGNo(DataConnection.sqlConn, DataConnection.oledbConn) + 1, nudLGNo.Maximum);
                    return;
                }
                GateLGInfo info = GateInfoManager.GetGateLGByID(_LGID, DataConnection.sqlConn, DataConnection.oledbConn);
                // Clamps the stored number into 1..5, because setting Value outside
                // Minimum..Maximum throws: a stored 0 shows as 1 and a 7 as 5.
                nudLGNo.Value = Math.Max(nudLGNo.Minimum, Math.Min(info.LGNO, nudLGNo.Maximum));
                txtLGName.Text = info.LGName;
                txtRemark.Text = info.Remark;
                // A saved AGID with no matching row in agTable checks nothing.
                foreach (DataRow row in GateInfoManager.GetGateLGAGByLGID(_LGID, DataConnection.sqlConn, DataConnection.oledbConn).Rows)
                {
                    for (int i = 0; i < agTable.Rows.Count; i++)
                    {
                        if (agTable.Rows[i]["AGID"].ToString() == row["AGID"].ToString())
                        {
                            clbAG.SetItemChecked(i, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the error and leaves the form open with whatever had been filled so far.
                ToolsHelper.ErorrLogSet(ex, "GateAgEditForm.GateAgEditForm_Load(object,EventArgs)", DateTime.Now, "开锁组合编辑窗体加载");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A name of only spaces counts as empty; the message shows and the form stays
                // open.
                if (string.IsNullOrEmpty(txtLGName.Text.Trim()))
                {
                    lblMessage.Text = LanguageSet.GetLanName("NameNull");
                    return;
                }
                // GateLG has five slots, filled by position, so a sixth checked group would index
                // past the array.
                if (clbAG.CheckedIndices.Count > 5)
                {
                    lblMessage.Text = LanguageSet.GetLanName("LGAGMax");
                    return;
                }
                bool isNew = string.IsNullOrEmpty(_LGID);
                GateLGInfo info = new GateLGInfo();
                // Add mode makes a new GUID, which is also written into every link row below.
                info.LGID = isNew ? Guid.NewGuid().ToString() : _LGID;
                info.LGName = txtLGName.Text.Trim();
                info.LGNO = Convert.ToInt32(nudLGNo.Value);
                info.Remark = txtRemark.Text;
                // Starts all zero, so slots left unfilled stay 0; two groups with AGNo 3 and 7
                // give {3, 7, 0, 0, 0}.
                info.GateLG = new byte[5];
                IList<GateLG_AG> lgAG = new List<GateLG_AG>();
                foreach (int index in clbAG.CheckedIndices)
                {
                    DataRow row = agTable.Rows[index];
                    // lgAG.Count is the next free slot. An AGNo above 255 makes Convert.ToByte
                    // throw, which the catch logs before anything is saved.
                    info.GateLG[lgAG.Count] = Convert.ToByte(row["AGNo"]);
                    GateLG_AG item = new GateLG_AG();
                    item.LGAGID = Guid.NewGuid().ToString();
                    item.LGID = info.LGID;
                    item.AGID = row["AGID"].ToString();
                    lgAG.Add(item);
                }
                // Success means the call reported at least one affected row.
                bool saved = isNew ? GateInfoManager.InsertLG(info, DataConnection.sqlConn, DataConnection.oledbConn) >= 1
                    : GateInfoManager.UpdateLG(info, DataConnection.sqlConn, DataConnection.oledbConn) >= 1;
                if (saved)
                {
                    // The group list is rewritten as a whole; an empty list is not sent, since
                    // the insert builder needs at least one row.
                    GateInfoManager.DeleteLG_AG(info.LGID, DataConnection.sqlConn, DataConnection.oledbConn);
                    // With no groups checked, saved keeps the value from the lock group write.
                    if (lgAG.Count > 0)
                    {
                        // A failed link insert turns the result into failure even though the lock
                        // group row was already written.
                        saved = GateInfoManager.InsertLG_AG(lgAG, DataConnection.sqlConn, DataConnection.oledbConn) >= 1;
                    }
                }
                string operate = LanguageSet.GetLanName(isNew ? "Insert" : "Update");
                if (saved)
                {
                    MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("LockGroup") + "|" + operate + "|" + LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("LockGroup"), info.LGNO + " " + info.LGName);
                    // Tells whoever opened the dialog that data changed.
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("LockGroup") + "|" + operate + "|" + LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("LockGroup"), info.LGNO + " " + info.LGName);
                    DialogResult = DialogResult.No;
                }
                // Reached after either outcome; only the validation returns and the catch leave
                // the form open.
                Close();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateAgEditForm.btnSave_Click(object,EventArgs)", DateTime.Now, "保存开锁组合");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel reports No, the same result as a failed save.
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
