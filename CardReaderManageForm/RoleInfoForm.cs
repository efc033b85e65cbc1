/*
 * Lists roles in a grid with a selection checkbox on each row, and lets the user add, edit or
 * delete them through toolbar buttons or a double-click. Bind rebuilds the grid's columns and data
 * source from RoleInfoManager, and handlers call it again after a successful change so the grid
 * shows the current data. Selection lives only in the unbound checkbox column at index 0, which
 * the header checkbox, single clicks and the edit and delete handlers all read or write. Roles
 * whose RoleLevel is 1 are refused for edit and delete, and delete also skips roles that still
 * have users. The load, toolbar and grid handlers catch their exceptions and pass them to
 * ToolsHelper.ErorrLogSet instead of letting them escape.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    public partial class RoleInfoForm : Form
    {
        public RoleInfoForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the toolbar buttons and their Tag values from the
            // designer already exist when it is called.
            Tools.Permission(this);

            LanguageSet.SetFormLan(this);

            // Runs after the language step, so the form caption ends up empty whatever earlier
            // steps assigned to it.
            this.Text = string.Empty;
        }

        private void RoleInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // An exception here is logged and not rethrown, so the form still opens, possibly
                // with an empty grid.
                Bind();   

            }
            catch (Exception er)
            {
                ToolsHelper.ErorrLogSet(er, "RoleInfoForm.RoleInfoForm_Load(object,EventArgs)", DateTime.Now, "角色管理窗体加载");
            }
        }

        private void Bind()
        {
            CustomizeDgv(this.dgvRole);

            // Needs at least one row, because Rows[0] throws when the source returns none and the
            // caller then only logs it. The first row's name and remark are replaced with
            // localized text. That row is whichever role the data source lists first.
            this.dgvRole.Rows[0].Cells["RoleName"].Value = LanguageSet.GetLanName("Manager");
            this.dgvRole.Rows[0].Cells["Remark"].Value = LanguageSet.GetLanName("Manager");
        }

        /// <summary>
        ///  根据配置添加
        /// </summary>
        /// <param name="dgv"></param>
        private void CustomizeDgv(DataGridView dgv)
        {
            // Clearing the columns and turning off auto-generation leaves exactly the five columns
            // added below, so each rebind starts from the same layout.
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Commits any pending cell edit before the data source is replaced.
            dgv.EndEdit();

            //数据源绑定
            dgv.DataSource = RoleInfoManager.GetRole(DataConnection.sqlConn,
                DataConnection.oledbConn);

            // Unbound column at index 0; every other method reads the selection from Cells[0], so
            // it must stay first.
            DataGridViewCheckBoxColumn dgvClickCB = new DataGridViewCheckBoxColumn();
            dgvClickCB.Name = "Change";
            dgvClickCB.Width = 20;
            dgv.Columns.Add(dgvClickCB);

            DataGridViewTextBoxColumn RoleID = new DataGridViewTextBoxColumn();
            RoleID.DataPropertyName = "RoleID";
            RoleID.Name = "RoleID";
            dgv.Columns.Add(RoleID);

            DataGridViewTextBoxColumn RoleLevel = new DataGridViewTextBoxColumn();
            RoleLevel.DataPropertyName = "RoleLevel";
            RoleLevel.Name = "RoleLevel";
            dgv.Columns.Add(RoleLevel);

            DataGridViewTextBoxColumn RoleName = new DataGridViewTextBoxColumn();
            RoleName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            RoleName.DataPropertyName = "RoleName";
            RoleName.HeaderText = LanguageSet.GetLanName("RoleName");
            RoleName.Name = "RoleName";
            RoleName.ReadOnly = true;
            // With the designer width of 612 this gives 245 (244.8 rounded), and the Remark column
            // below gets 367 (367.2). Both columns also use Fill mode, which shares the remaining
            // width between them.
            RoleName.Width = Convert.ToInt32(dgv.Width * 0.4);
            dgv.Columns.Add(RoleName);

            DataGridViewTextBoxColumn Remark = new DataGridViewTextBoxColumn();
            Remark.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Remark.DataPropertyName = "Remark";
            Remark.HeaderText = LanguageSet.GetLanName("Remark");
            Remark.Name = "Remark";
            Remark.ReadOnly = true;
            Remark.Width = Convert.ToInt32(dgv.Width * 0.6);
            dgv.Columns.Add(Remark);

            // Hides RoleID and RoleLevel by position, which depends on the order the columns were
            // added. The handlers still read their values by name.
            dgv.Columns[1].Visible = false;
            dgv.Columns[2].Visible = false;

            DataGridViewCheckboxHeaderCell ch = new DataGridViewCheckboxHeaderCell();
            // An empty value keeps the header of the checkbox column free of text.
            ch.Value = string.Empty;
            ch.OnCheckBoxClicked += new datagridviewcheckboxHeaderEventHander(ch_OnCheckBoxClicked);
            dgv.Columns[0].HeaderCell = ch;

        }

        /// <summary>
        /// 表头全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ch_OnCheckBoxClicked(object sender, datagridviewCheckboxHeaderEventArgs e)
        {
            // Commits an edit in progress first, so that edit cannot later overwrite the value
            // written by the loop.
            dgvRole.EndEdit();
            foreach (DataGridViewRow row in dgvRole.Rows)
            {
                // Every row gets the header's state, so the header checks or clears all rows at
                // once.
                row.Cells[0].Value = e.CheckedState;
            }
        }

        private void tsbAddRole_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty ID is passed for the add case, while the edit paths pass a role ID to
                // the same form.
                RoleEditForm roleEditForm = new RoleEditForm(string.Empty);
                roleEditForm.ShowDialog();

                // The grid is rebuilt only when the dialog returns Yes; any other result leaves it
                // and its checkboxes unchanged.
                if (roleEditForm.DialogResult == DialogResult.Yes)
                {
                    Bind();
                }
            }
            catch (Exception er)
            {
                ToolsHelper.ErorrLogSet(er, "RoleInfoForm.tsbAddRole_Click(object,EventArgs)", DateTime.Now, "添加角色信息");
            }
        }

        private void tsbEditRole_Click(object sender, EventArgs e)
        {
            try
            {
                dgvRole.EndEdit();

                int i = 0;

                foreach (DataGridViewRow row in dgvRole.Rows)
                {
                    // Convert.ToBoolean gives false for a null cell, so a row whose checkbox was
                    // never touched counts as unchecked.
                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        // Any checked row with level 1 stops the whole edit before the count is
                        // checked, even if other rows are also checked.
                        if (Convert.ToInt32(row.Cells["RoleLevel"].Value) == 1)//管理员角色不能修改
                        {
                            MessageBox.Show(LanguageSet.GetLanName("NotEdit"), LanguageSet.GetLanName("Mess"),
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        i++;
                    }
                }
                // Exactly one checked row is required: none shows one message, and two or more
                // (for example rows with levels 2 and 3) shows another.
                if (i == 0)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditDevice"), LanguageSet.GetLanName("Mess"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (i > 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditOne"), LanguageSet.GetLanName("Mess"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                string DeviceID = string.Empty;
                // Only one row is checked at this point, so the loop leaves DeviceID holding that
                // row's role ID.
                foreach (DataGridViewRow row in dgvRole.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        DeviceID = row.Cells["RoleID"].Value.ToString();
                    }
                }
                RoleEditForm roleEditForm = new RoleEditForm(DeviceID);
                roleEditForm.ShowDialog();

                if (roleEditForm.DialogResult == DialogResult.Yes)
                {
                    Bind();
                }
            }
            catch (Exception er)
            {
                ToolsHelper.ErorrLogSet(er, "RoleInfoForm.tsbEditRole_Click(object,EventArgs)", DateTime.Now, "修改角色信息");
            }
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            try
            {
                dgvRole.EndEdit();

                string RoleID = string.Empty;//选中的角色编号
                string Names = string.Empty; //选中的角色名称：存储除正在使用的角色名称

                string Str = string.Empty;

                foreach (DataGridViewRow row in dgvRole.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        // A single checked level-1 row cancels the whole delete, so nothing is
                        // removed, not even the other checked roles.
                        if (Convert.ToInt32(row.Cells["RoleLevel"].Value) == 1)//管理员角色不能删除
                        {
                            MessageBox.Show(LanguageSet.GetLanName("NotDel"), LanguageSet.GetLanName("Mess"),
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        // A role is deletable only when this lookup returns less than 1. A role
                        // with users is listed in Str with a '|' separator and is not deleted.
                        if (UserInfoManager.GetUserInfoByRoleID(row.Cells["RoleID"].Value.ToString(),
                            DataConnection.sqlConn,
                            DataConnection.oledbConn) < 1)
                        {
                            Names = Names + row.Cells["RoleName"].Value.ToString() + "\r\n";
                            RoleID = RoleID + row.Cells["RoleID"].Value.ToString() + ",";//选择的角色编号
                        }
                        else//正在使用的角色不能删除
                        {
                            Str = Str + row.Cells["RoleName"].Value.ToString() + "|";
                        }
                    }
                }


                // Example: checked roles 5 and 7 have no users and "Guest" does; Str is "Guest|",
                // shown as "Guest", and deletion still continues for 5 and 7.
                if (!string.IsNullOrEmpty(Str))
                {
                    MessageBox.Show(Str.Substring(0, Str.Length - 1) + " " + LanguageSet.GetLanName("NowUseLanNotOperate"),
                        LanguageSet.GetLanName("Mess"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // Also reached when every checked role was in use, since RoleID then stays empty
                // after the in-use message.
                if (string.IsNullOrEmpty(RoleID))
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeDelDevice"), LanguageSet.GetLanName("Mess"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    // Drops the trailing comma before splitting, so "5,7," becomes ["5", "7"] with
                    // no empty entry.
                    string[] RoleIDs = RoleID.Substring(0, RoleID.Length - 1).Split(new char[] { ',' });

                    if (RoleInfoManager.DeleteRoleInfo(RoleIDs,
                        DataConnection.sqlConn, DataConnection.oledbConn))
                    {
                        MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // The log entry records the action and outcome, a timestamp and the names
                        // of the roles sent for deletion.
                        LogConfig.LogInfoSet(LanguageSet.GetLanName("RoleID") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("DataOperationSec"),
                           DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                           LanguageSet.GetLanName("RoleID"),
                           Names);

                        Bind();
                    }
                    else
                    {
                        // On failure the grid is not rebuilt, so the checked rows stay checked for
                        // another try.
                        MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        LogConfig.LogInfoSet(LanguageSet.GetLanName("RoleID") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("OperateFailure"),
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            LanguageSet.GetLanName("RoleID"),
                            Names);
                    }
                }
            }
            catch (Exception er)
            {
                ToolsHelper.ErorrLogSet(er, "RoleInfoForm.tsbDelete_Click(object,EventArgs)", DateTime.Now, "删除角色");
            }
        }

        private void dgvRole_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 for the header row, so header clicks do not toggle anything here.
                if (dgvRole.Rows.Count > 0 && e.RowIndex >= 0)
                {
                    // A click on any cell of a data row flips that row's checkbox.
                    if (Convert.ToBoolean(dgvRole.Rows[e.RowIndex].Cells[0].Value))
                        dgvRole.Rows[e.RowIndex].Cells[0].Value = false;
                    else
                        dgvRole.Rows[e.RowIndex].Cells[0].Value = true;
                }
            }
            catch (Exception er)
            {
                ToolsHelper.ErorrLogSet(er, "RoleInfoForm.dgvRole_CellClick(object,DataGridViewEventArgs)", DateTime.Now, "单击选中");
            }
        }

        private void dgvRole_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && dgvRole.Rows.Count > 0)
                {
                    // Uses the same level-1 rule as the edit button, but edits the double-clicked
                    // row whatever the checkboxes say.
                    if (Convert.ToInt32(dgvRole.Rows[e.RowIndex].Cells["RoleLevel"].Value) == 1)
                    {
                        MessageBox.Show(LanguageSet.GetLanName("NotEdit"), LanguageSet.GetLanName("Mess"),
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    RoleEditForm roleEditForm = new RoleEditForm(dgvRole.Rows[e.RowIndex].Cells["RoleID"].Value.ToString());
                    roleEditForm.ShowDialog();

                    if (roleEditForm.DialogResult == DialogResult.Yes)
                    {
                        Bind();
                    }
                }
            }
            catch (Exception er)
            {
                ToolsHelper.ErorrLogSet(er, "RoleInfoForm.dgvRole_CellMouseDoubleClick(object,DataGridViewCellMouseEventArgs)", DateTime.Now, "双击修改角色信息");
            }
        }
    }
}
