/*
 * Loads the records returned by GateInfoManager.GetGateLGInfo into a grid and lets the user add,
 * edit, delete and upload them, plus open a separate group window. Which rows are selected lives
 * only in the unbound checkbox cell in column 0. Every action handler first calls EndEdit, then
 * reads that column to find the chosen rows and pulls LGID, LGNo and LGName from them by column
 * name. CustomizeDgv builds the grid on load and rebuilds it after each successful add, edit or
 * delete, which clears all ticks. Handlers catch exceptions and pass them to
 * ToolsHelper.ErorrLogSet instead of rethrowing.
 */
using System;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using CardReaderManagerBLL;
using CardReaderManageModel;
using Microsoft.VisualBasic;

namespace CardReaderManageForm
{
    public partial class GateLgInfoForm : Form
    {
        /// <summary>
        /// Permission and language setup run after InitializeComponent, so the form's controls
        /// already exist when the form is passed to them. Text is cleared last, which overrides any
        /// caption set before it.
        /// </summary>
        public GateLgInfoForm()
        {
            InitializeComponent();
            Tools.Permission(this);
            LanguageSet.SetFormLan(this);
            this.Text = string.Empty;
        }

        private void GateLgInfoForm_Load(object sender, EventArgs e)
        {
            // A failure here is only logged. The form still opens, just with an empty or partly
            // built grid.
            try
            {
                CustomizeDgv(dgvGateLg);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateLgInfoForm.GateLgInfoForm_Load(object,EventArgs)", System.DateTime.Now, "开锁组合管理窗体加载");
            }
        }

        /// <summary>
        /// Safe to call again and again: it clears the columns and rebinds the data each time. The
        /// resulting order is 0 checkbox "Change", 1 LGID, 2 DevID, 3 LGNo, 4 LGName, 5 Remark. The
        /// handlers reach the checkbox by index 0, so it must stay the first column added.
        /// </summary>
        private void CustomizeDgv(DataGridView dgv)
        {
            dgv.Columns.Clear();
            // With auto-generation off, only the columns added below appear, each bound to the
            // data source through its DataPropertyName.
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Commits any cell still being edited before the DataSource is replaced.
            dgv.EndEdit();
            dgv.DataSource = GateInfoManager.GetGateLGInfo(DataConnection.sqlConn, DataConnection.oledbConn);
            // The checkbox column has no DataPropertyName, so its values exist only in the grid.
            // They start as null, and Convert.ToBoolean(null) reads as false, so untouched rows
            // count as unchecked.
            DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
            chk.Name = "Change";
            chk.Width = 20;
            dgv.Columns.Add(chk);
            DataGridViewTextBoxColumn dgvtbc = new DataGridViewTextBoxColumn();
            dgvtbc.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvtbc.DataPropertyName = "LGID";
            dgvtbc.Name = "LGID";
            dgv.Columns.Add(dgvtbc);
            DataGridViewTextBoxColumn dgvtbc1 = new DataGridViewTextBoxColumn();
            dgvtbc1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvtbc1.DataPropertyName = "DevID";
            dgvtbc1.Name = "DevID";
            dgv.Columns.Add(dgvtbc1);
            DataGridViewTextBoxColumn dgvtbc2 = new DataGridViewTextBoxColumn();
            dgvtbc2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvtbc2.DataPropertyName = "LGNo";
            dgvtbc2.Name = "LGNo";
            dgvtbc2.HeaderText = LanguageSet.GetLanName("Number");
            dgvtbc2.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgvtbc2.ReadOnly = true;
            dgv.Columns.Add(dgvtbc2);
            DataGridViewTextBoxColumn dgvtbc3 = new DataGridViewTextBoxColumn();
            // Fill columns split the width left after the other columns by FillWeight. Both LGName
            // and Remark keep the default weight, so they get equal shares.
            dgvtbc3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvtbc3.DataPropertyName = "LGName";
            dgvtbc3.HeaderText = LanguageSet.GetLanName("LGName");
            dgvtbc3.Name = "LGName";
            dgvtbc3.ReadOnly = true;
            dgvtbc3.Width = Convert.ToInt32(dgv.Width * 0.4);
            dgv.Columns.Add(dgvtbc3);
            DataGridViewTextBoxColumn dgvtbc4 = new DataGridViewTextBoxColumn();
            dgvtbc4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvtbc4.DataPropertyName = "Remark";
            dgvtbc4.HeaderText = LanguageSet.GetLanName("Remark");
            dgvtbc4.Name = "Remark";
            dgvtbc4.ReadOnly = true;
            dgvtbc4.Width = Convert.ToInt32(dgv.Width * 0.6);
            dgv.Columns.Add(dgvtbc4);

            // LGID and DevID are hidden but stay in the grid, because the handlers read LGID by
            // name.
            dgv.Columns[1].Visible = false;
            dgv.Columns[2].Visible = false;
            // Swaps the plain header of column 0 for a checkbox header. Clicking it raises
            // OnCheckBoxClicked, which ch_OnCheckBoxClicked handles. The empty Value keeps the
            // header free of text.
            DataGridViewCheckboxHeaderCell ch = new DataGridViewCheckboxHeaderCell();
            ch.Value = string.Empty;
            ch.OnCheckBoxClicked += new datagridviewcheckboxHeaderEventHander(ch_OnCheckBoxClicked);
            dgv.Columns[0].HeaderCell = ch;
        }

        /// <summary>
        /// Copies the header's checked state into column 0 of every row, so one click ticks or
        /// clears all rows. EndEdit runs first so a pending edit in a cell does not overwrite the
        /// new value.
        /// </summary>
        void ch_OnCheckBoxClicked(object sender, datagridviewCheckboxHeaderEventArgs e)
        {

            dgvGateLg.EndEdit();
            foreach (DataGridViewRow dgvr in dgvGateLg.Rows)
            {
                dgvr.Cells[0].Value = e.CheckedState;
            }
        }


        private void tsbInsert_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty id opens the editor for a new record. The grid reloads only when the
                // dialog returns Yes.
                GateAgEditForm dt = new GateAgEditForm(string.Empty);
                dt.ShowDialog();
                if (dt.DialogResult == DialogResult.Yes)
                {
                    CustomizeDgv(dgvGateLg);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateLgInfoForm.tsbInsert_Click(object,EventArgs)", System.DateTime.Now, "添加开锁组合");
            }
        }

        /// <summary>
        /// Collects the LGID of each ticked row into a comma list and its "LGNo LGName" into
        /// newline-separated text used for the log.
        /// </summary>
        private void tsbDel_Click(object sender, EventArgs e)
        {
            try
            {
                dgvGateLg.EndEdit();
                string ids = string.Empty;
                string names = string.Empty;
                foreach (DataGridViewRow dgvr in dgvGateLg.Rows)
                {
                    // Rows whose checkbox is null or false are skipped.
                    if (Convert.ToBoolean(dgvr.Cells[0].Value))
                    {
                        ids += dgvr.Cells["LGID"].Value.ToString() + ",";
                        names = names + dgvr.Cells["LGNo"].Value.ToString() + " " + dgvr.Cells["LGName"].Value.ToString() + "\r\n";
                    }
                }
                // An empty id list means no row is ticked. The user is told so and nothing is
                // deleted.
                if (string.IsNullOrEmpty(ids))
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Drops the trailing comma before splitting, so the last element is not empty:
                // "5,9," becomes "5,9", then ["5","9"].
                string[] ss = ids.Substring(0, ids.Length - 1).Split(',');
                // Both the success and failure branches write a log entry with the same names
                // text. Only success reloads the grid.
                if (GateInfoManager.DeleteLG(ss, DataConnection.sqlConn, DataConnection.oledbConn))
                {
                    MessageBox.Show(LanguageSet.GetLanName("DeleteSuccess"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    CustomizeDgv(dgvGateLg);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("LockGroup") + "|" + LanguageSet.GetLanName("Update") + "|" + LanguageSet.GetLanName("DataOperationSec"), System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("LockGroup"), names);
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("DeleteFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("LockGroup") + "|" + LanguageSet.GetLanName("Update") + "|" + LanguageSet.GetLanName("OperateFailure"), System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("LockGroup"), names);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateLgInfoForm.tsbDel_Click(object,EventArgs)", System.DateTime.Now, "删除开锁组合");
            }
        }

        /// <summary>
        /// Needs exactly one ticked row. The loop counts ticked rows and keeps the LGID of the last
        /// one, and zero or more than one shows a message and stops.
        /// </summary>
        private void tsbUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                dgvGateLg.EndEdit();
                int count = 0;
                string id = string.Empty;
                foreach (DataGridViewRow dgvr in dgvGateLg.Rows)
                {
                    if (Convert.ToBoolean(dgvr.Cells[0].Value))
                    {
                        count++;
                        id = dgvr.Cells["LGID"].Value.ToString();
                    }
                }
                if (count == 0)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditDevice"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (count > 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditOne"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                GateAgEditForm dt = new GateAgEditForm(id);
                // The editor opens with the chosen LGID, and the grid reloads only when it returns
                // Yes.
                if (dt.ShowDialog() == DialogResult.Yes)
                {
                    CustomizeDgv(dgvGateLg);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateLgInfoForm.tsbUpdate_Click(object,EventArgs)", System.DateTime.Now, "修改开锁组合");
            }
        }

        /// <summary>
        /// Reloads the grid through CustomizeDgv, which also clears every tick.
        /// </summary>
        private void tcobDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomizeDgv(dgvGateLg);
        }

        /// <summary>
        /// Builds an "LGID:LGName," list of the ticked rows for the upload dialog, for example
        /// "3:Front,7:Back,". Unlike delete, the trailing comma is left in place here.
        /// </summary>
        private void tsbUp_Click(object sender, EventArgs e)
        {
            try
            {
                dgvGateLg.EndEdit();
                string timeid = string.Empty;
                string names = string.Empty;
                foreach (DataGridViewRow dgvr in dgvGateLg.Rows)
                {
                    if (Convert.ToBoolean(dgvr.Cells[0].Value))
                    {
                        timeid += dgvr.Cells["LGID"].Value.ToString() + ":" + dgvr.Cells["LGName"].Value.ToString() + ",";
                        names = names + dgvr.Cells["LGNo"].Value.ToString() + " " + dgvr.Cells["LGName"].Value.ToString() + "\r\n";
                    }
                }
                if (string.IsNullOrEmpty(timeid))
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeUpData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                //上传门禁组数据到控制器
                DeviceChangeForm dIDForm = new DeviceChangeForm();
                // The device picker must return Yes before anything uploads. The device ids it
                // gives and the name list are passed on to GateUploadForm.
                if (dIDForm.ShowDialog() == DialogResult.Yes)
                {
                    GateUploadForm guForm = new GateUploadForm(dIDForm._DevIDString, timeid, 3);
                    guForm.ShowDialog();
                    //添加日志
                    DateTime dttime = DateTime.Now;
                    // The log entry is written once the upload dialog closes, whatever that
                    // dialog's result, and lists both the records and the chosen device names.
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("LockGroup") + "|" + LanguageSet.GetLanName("Upload"), dttime.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("LockGroup"), names + "\r\n" + LanguageSet.GetLanName("OperDevName") + "\r\n" + dIDForm._DevNameString);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateLgInfoForm.tsbUp_Click(object,EventArgs)", System.DateTime.Now, "上传开锁组合");
            }
        }

        /// <summary>
        /// A click on any cell of a data row flips that row's tick, so users can select without
        /// aiming at the checkbox. RowIndex is -1 for header clicks, and those are ignored.
        /// </summary>
        private void dgvGateLg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvGateLg.Rows.Count >= 1 && e.RowIndex >= 0)
                {
                    if (Convert.ToBoolean(dgvGateLg.Rows[e.RowIndex].Cells[0].Value))
                        dgvGateLg.Rows[e.RowIndex].Cells[0].Value = false;
                    else
                        dgvGateLg.Rows[e.RowIndex].Cells[0].Value = true;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateLgInfoForm.dgvGateLg_CellClick(object,DataGridViewCellEventArgs)", System.DateTime.Now, "单击选中");
            }
        }

        private void tsbtnGateTimeGroup_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the group window modally. This grid is not reloaded when it closes.
                GateAGInfoForm gAGForm = new GateAGInfoForm();
                gAGForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateLgInfoForm.tsbtnGateTimeGroup_Click(object,EventArgs)", System.DateTime.Now, "门禁组设置");
            }
        }

        /// <summary>
        /// Double-clicking a data row opens the editor for that row's LGID, whatever its tick
        /// state. Header double-clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void dgvGateLg_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && dgvGateLg.Rows.Count > 0)
                {
                    GateAgEditForm dt = new GateAgEditForm(dgvGateLg.Rows[e.RowIndex].Cells["LGID"].Value.ToString());
                    if (dt.ShowDialog() == DialogResult.Yes)
                    {
                        CustomizeDgv(dgvGateLg);
                    }
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateLgInfoForm.dgvGateLg_CellMouseDoubleClick(object,DataGridViewCellMouseEventArgs)", System.DateTime.Now, "双击修改");
            }
        }
    }
}
