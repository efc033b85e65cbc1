/*
 * Manages a department list fetched through CardReaderManagerBLL.DeptInfoManager, showing the same
 * rows either as a grid with a tick column or as a parent–child tree built from DeptParent links.
 * The detpTable field is the shared state: load, add, edit and delete each refetch it and then
 * rebind the grid and rebuild the tree from it, while the search box filters it in memory without
 * returning to the data layer. Edit and delete act on the rows whose first-column checkbox is
 * ticked, set by cell clicks or the select-all box. Export writes the grid to an Excel file on a
 * BackgroundWorker while the modal loadSet window blocks the form, and print builds a separate
 * grid from a fresh fetch.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
namespace CardReaderManageForm
{
    public partial class DeptForm : Form
    {
        #region 初始化
        /// <summary>
        /// Progress window reused across exports; tsbtnExport_Click shows it modally and
        /// work_RunWorkerCompleted closes it, and because Close on a form shown with ShowDialog
        /// does not dispose it, the same instance can be shown again on the next export.
        /// </summary>
        LoadSetForm loadSet = new LoadSetForm();
        /// <summary>
        /// Full department table from the last fetch; TreeDept and the search filter both read it,
        /// so it has to be refetched before the tree is rebuilt after any change.
        /// </summary>
        DataTable detpTable = new DataTable();
        /// <summary>
        /// Held as a field rather than a local because work_DoWork reads its FileName and
        /// FilterIndex after the dialog has closed.
        /// </summary>
        private SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        public DeptForm()
        {
            // The controls only exist after this call, so the text box sizing on the next line
            // depends on it running first.
            InitializeComponent();
            // Gives the inner TextBox a floor of 250 pixels wide, matching its designer width; the
            // 0 sets no height floor.
            this.tstxtDept.TextBox.MinimumSize = new Size(250, 0);
            Tools.Permission(this);
            LanguageSet.SetFormLan(this);
            // Runs after SetFormLan, so the caption stays empty whatever that call assigns.
            this.Text = string.Empty;
        }

        private void DeptForm_Load(object sender, EventArgs e)
        {
            try
            {
              
                // The tree code below indexes DeptParent, DeptName and DeptID by name, so the
                // returned table needs those columns; the grid also binds ParentName and
                // DeptRemark.
                detpTable = CardReaderManagerBLL.DeptInfoManager.GetDeptInfoAll(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                CustomizeDgv(dgvDept, detpTable.AsDataView());
                tvDept.Nodes.Clear();
                // Top-level departments are the rows whose DeptParent, as text, equals the empty
                // Guid's string form; each becomes a root node, and TreeDept fills in its
                // descendants before the node is added.
                foreach (var item in detpTable.AsEnumerable().Where(dp => dp["DeptParent"].ToString().Equals(Guid.Empty.ToString())))
                {
                    TreeNode node = new TreeNode();
                    node.Text = item["DeptName"].ToString();
                    node.Tag = item["DeptID"].ToString();
                    // Images come from DeptImeList: index 2 is keyed group.png for an unselected
                    // node and index 0 checkmark.png for the selected one.
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 0;
                    TreeDept(node);
                    tvDept.Nodes.Add(node);
                }
                tvDept.ExpandAll();
            }
            catch (Exception ee)
            {
                // Any failure here, including a missing column, is only logged; the form stays
                // open with whatever the grid and tree held when it happened.
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.DeptForm_Load(object,EventArgs)", DateTime.Now, "部门管理窗体加载");
            }
        }

        /// <summary>
        /// 树形结构集合
        /// </summary>
        /// <param name="tn">节点</param>
        private void TreeDept(TreeNode tn)
        {
            // Recursive depth-first build: each call scans the whole table for rows whose
            // DeptParent equals this node's Tag, the parent's DeptID, so n departments cost about
            // n full scans of n rows. Parent links must not form a cycle or the recursion never
            // ends, and a row whose parent is never reached from a root never appears in the tree.
            foreach (var item in detpTable.AsEnumerable().Where(de => de["DeptParent"].ToString().Equals(tn.Tag.ToString())))
            {
                TreeNode node = new TreeNode();
                node.Text = item["DeptName"].ToString();
                node.Tag = item["DeptID"].ToString();
                node.SelectedImageIndex = 0;
                node.ImageIndex = 2;
                // Children are filled in before this node is attached, so its whole subtree is
                // complete when it joins tn.
                TreeDept(node);
                tn.Nodes.Add(node);
            }
        }

        /// <summary>
        /// 定制datagridview
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="das"></param>
        private void CustomizeDgv(DataGridView dgv, DataView das)
        {
            // Clearing first means calling this again after a rebind replaces the columns rather
            // than duplicating them; any ticks in the unbound checkbox column are lost with it.
            dgv.Columns.Clear();
            // With auto-generation off, only the columns added below appear, whatever else the
            // table holds.
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.EndEdit();
            dgv.DataSource = das;
            // Unbound column at index 0; edit, delete, the click handler and both select-all
            // handlers address it as Cells[0], so it must stay first. It is read-only so a click
            // does not enter edit mode, and dgvDept_CellClick flips the value in code instead.
            DataGridViewCheckBoxColumn ck = new DataGridViewCheckBoxColumn();
            ck.Name = "Change";
            ck.HeaderText = string.Empty;
            ck.ReadOnly = true;
            ck.Width = 20;
            dgv.Columns.Add(ck);

            // Holds the ID that edit, delete and double-click read by name through
            // Cells["DeptID"]; it stays bound but is hidden at the end of this method.
            DataGridViewTextBoxColumn txtDeptID = new DataGridViewTextBoxColumn();
            txtDeptID.DataPropertyName = "DeptID";
            txtDeptID.Name = "DeptID";
            dgv.Columns.Add(txtDeptID);

            DataGridViewTextBoxColumn DeptName = new DataGridViewTextBoxColumn();
            DeptName.DataPropertyName = "DeptName";
            DeptName.HeaderText = LanguageSet.GetLanName("DeptName");
            DeptName.Name = "DeptName";
            DeptName.ReadOnly = true;
            // Each of the three visible text columns takes 30% of the grid width at the time of
            // the call, rounded to the nearest integer; for the designer width of 664 that is
            // 199.2, giving 199 pixels each, 597 in all next to the 20-pixel checkbox column.
            DeptName.Width = Convert.ToInt32(((float)dgv.Width) * 0.3);
            dgv.Columns.Add(DeptName);

            DataGridViewTextBoxColumn DeptParent = new DataGridViewTextBoxColumn();
            // Displays the ParentName field from the table, not the DeptParent ID.
            DeptParent.DataPropertyName = "ParentName";
            DeptParent.HeaderText = LanguageSet.GetLanName("ParentDept");
            DeptParent.Name = "ParentName";
            DeptParent.ReadOnly = true;
            DeptParent.Width = Convert.ToInt32(((float)dgv.Width) * 0.3);
            dgv.Columns.Add(DeptParent);

            DataGridViewTextBoxColumn DeptRemark = new DataGridViewTextBoxColumn();
            DeptRemark.DataPropertyName = "DeptRemark";
            DeptRemark.HeaderText = LanguageSet.GetLanName("Remark");
            DeptRemark.Name = "DeptRemark";
            DeptRemark.ReadOnly = true;
            DeptRemark.Width = Convert.ToInt32(((float)dgv.Width) * 0.3);
            dgv.Columns.Add(DeptRemark);

            // Index 1 is the DeptID column added above; it is hidden only after being added so the
            // index exists.
            dgv.Columns[1].Visible = false;
        }

        /// <summary>
        /// 定制datagridview
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="das"></param>
        private void CustomizeDgv(DataGridView dgv, object das)
        {
            // Same layout as the DataView overload minus the checkbox and DeptID columns, so rows
            // bound here cannot be ticked or acted on by ID; tsbtnPrint_Click reaches this
            // overload because a DataTable is not a DataView.
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.EndEdit();
            dgv.DataSource = das;


            DataGridViewTextBoxColumn DeptName = new DataGridViewTextBoxColumn();
            DeptName.DataPropertyName = "DeptName";
            DeptName.HeaderText = LanguageSet.GetLanName("DeptName");
            DeptName.Name = "DeptName";
            DeptName.ReadOnly = true;
            DeptName.Width = Convert.ToInt32(((float)dgv.Width) * 0.3);
            dgv.Columns.Add(DeptName);

            DataGridViewTextBoxColumn DeptParent = new DataGridViewTextBoxColumn();
            DeptParent.DataPropertyName = "ParentName";
            DeptParent.HeaderText = LanguageSet.GetLanName("ParentDept");
            DeptParent.Name = "ParentName";
            DeptParent.ReadOnly = true;
            DeptParent.Width = Convert.ToInt32(((float)dgv.Width) * 0.3);
            dgv.Columns.Add(DeptParent);

            DataGridViewTextBoxColumn DeptRemark = new DataGridViewTextBoxColumn();
            DeptRemark.DataPropertyName = "DeptRemark";
            DeptRemark.HeaderText = LanguageSet.GetLanName("Remark");
            DeptRemark.Name = "DeptRemark";
            DeptRemark.ReadOnly = true;
            DeptRemark.Width = Convert.ToInt32(((float)dgv.Width) * 0.3);
            dgv.Columns.Add(DeptRemark);

        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ch_OnCheckBoxClicked(object sender, datagridviewCheckboxHeaderEventArgs e)
        {
            // Commits any pending cell edit before the values are overwritten.
            dgvDept.EndEdit();
            foreach (DataGridViewRow dr in dgvDept.Rows)
            {
                // Writes e.CheckedState into column 0 of every row currently in the grid, which
                // after a search means only the matching rows.
                dr.Cells[0].Value = e.CheckedState;
            }
        }
        #endregion


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            // Opened with an empty ID, whereas the edit paths pass a row's DeptID.
            DeptEditForm deptEdit = new DeptEditForm(string.Empty);
            deptEdit.ShowDialog();
            // The table is refetched and the grid and tree rebuilt whatever the dialog returned;
            // the search text is not reapplied, so the grid shows every row again.
            detpTable = CardReaderManagerBLL.DeptInfoManager.GetDeptInfoAll(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
            CustomizeDgv(dgvDept, detpTable.AsDataView());
            tvDept.Nodes.Clear();
            foreach (var item in detpTable.AsEnumerable().Where(dp => dp["DeptParent"].ToString().Equals(Guid.Empty.ToString())))
            {
                TreeNode node = new TreeNode();
                node.Text = item["DeptName"].ToString();
                node.Tag = item["DeptID"].ToString();
                node.ImageIndex = 2;
                node.SelectedImageIndex = 0;
                TreeDept(node);
                tvDept.Nodes.Add(node);
            }
            tvDept.ExpandAll();
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any pending edit so the checkbox values read below are current.
                dgvDept.EndEdit();
                string deptIDs = string.Empty;
                foreach (DataGridViewRow dr in dgvDept.Rows)
                {
                    // Convert.ToBoolean returns false for a null value, so rows never clicked
                    // count as unticked.
                    if (Convert.ToBoolean(dr.Cells[0].Value))
                    {
                        // IDs accumulate with a trailing comma, for example "A,B,"; the Substring
                        // below drops that last comma before splitting.
                        deptIDs += dr.Cells["DeptID"].Value.ToString() + ",";
                    }
                }
                // Nothing ticked: the user is prompted and no dialog opens.
                if (string.IsNullOrEmpty(deptIDs))
                {
                    MessageBox.Show(LanguageSet.GetLanName("PleaseChangeDept"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Question);
                    return;
                }
                // Worked example: one ticked row gives "A," then "A", a single element; two ticked
                // rows give "A,B," then ["A","B"], which the next check rejects.
                string[] deptID = deptIDs.Substring(0, deptIDs.Length - 1).Split(',');
                if (deptID.Count() > 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("OnlyOneChangeInfo"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Question);
                    return;
                }
                DeptEditForm deptEdit = new DeptEditForm(deptID[0]);
                deptEdit.ShowDialog();
                // Rebuilds grid and tree exactly as after adding, so both reflect the edit.
                detpTable = CardReaderManagerBLL.DeptInfoManager.GetDeptInfoAll(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                CustomizeDgv(dgvDept, detpTable.AsDataView());
                tvDept.Nodes.Clear();
                foreach (var item in detpTable.AsEnumerable().Where(dp => dp["DeptParent"].ToString().Equals(Guid.Empty.ToString())))
                {
                    TreeNode node = new TreeNode();
                    node.Text = item["DeptName"].ToString();
                    node.Tag = item["DeptID"].ToString();
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 0;
                    TreeDept(node);
                    tvDept.Nodes.Add(node);
                }
                tvDept.ExpandAll();
            }
            catch (Exception ee)
            {
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.tsbEdit_Click(object,EventArgs)", DateTime.Now, "修改部门信息");
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDel_Click(object sender, EventArgs e)
        {
            try
            {
                dgvDept.EndEdit();
                string deptIDs = string.Empty;
                string deptName = string.Empty;
                foreach (DataGridViewRow dr in dgvDept.Rows)
                {
                    if (Convert.ToBoolean(dr.Cells[0].Value))
                    {
                        deptIDs += dr.Cells["DeptID"].Value.ToString() + ",";
                        // Names are collected beside the IDs, one per line, and passed as the last
                        // argument of the log entry below whichever way the delete goes.
                        deptName += dr.Cells["DeptName"].Value.ToString() + "\r\n";
                    }
                }
                if (string.IsNullOrEmpty(deptIDs))
                {
                    MessageBox.Show(LanguageSet.GetLanName("PleaseChangeDept"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Question);
                    return;
                }

                // Every ticked ID goes to DeleteDept in one call, which returns a single true or
                // false for the whole batch.
                string[] deptID = deptIDs.Substring(0, deptIDs.Length - 1).Split(',');
                // Grid and tree are refreshed only on true; on false no rebind happens, so the
                // ticks stay as they were.
                if (CardReaderManagerBLL.DeptInfoManager.DeleteDept(deptID, CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn))
                {
                    MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(
                        LanguageSet.GetLanName("DeptManage") + "|" + LanguageSet.GetLanName("Delete") + LanguageSet.GetLanName("DataOperationSec"),
                       System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                           LanguageSet.GetLanName("DeptManage"), deptName
                        );
                    detpTable = CardReaderManagerBLL.DeptInfoManager.GetDeptInfoAll(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                    CustomizeDgv(dgvDept, detpTable.AsDataView());
                    tvDept.Nodes.Clear();
                    foreach (var item in detpTable.AsEnumerable().Where(dp => dp["DeptParent"].ToString().Equals(Guid.Empty.ToString())))
                    {
                        TreeNode node = new TreeNode();
                        node.Text = item["DeptName"].ToString();
                        node.Tag = item["DeptID"].ToString();
                        node.ImageIndex = 2;
                        node.SelectedImageIndex = 0;
                        TreeDept(node);
                        tvDept.Nodes.Add(node);
                    }
                    tvDept.ExpandAll();
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(
                        LanguageSet.GetLanName("DeptManage") + "|" + LanguageSet.GetLanName("Delete") + LanguageSet.GetLanName("OperateFailure"),
                       System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        LanguageSet.GetLanName("DeptManage"), deptName);
                }
            }
            catch (Exception ee)
            {
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.tsbDel_Click(object,EventArgs)", DateTime.Now, "删除部门信息");
            }

        }
        /// <summary>
        /// 选中一行 复选框打对勾
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDept_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A header click arrives with RowIndex -1 and is skipped; clicking any cell of a
                // row, not only the checkbox, flips that row's tick.
                if (dgvDept.Rows.Count >= 1&&e.RowIndex>=0)
                {
                    if (Convert.ToBoolean(dgvDept.Rows[e.RowIndex].Cells[0].Value))
                        dgvDept.Rows[e.RowIndex].Cells[0].Value = false;
                    else
                        dgvDept.Rows[e.RowIndex].Cells[0].Value = true;
                }
            }
            catch (Exception ee)
            {
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.dgvDept_CellClick(object,DataGridViewCellEventArgs)", DateTime.Now, "单击选中部门信息");
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDept_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Opens the editor for the double-clicked row's DeptID directly, whatever rows are
                // ticked.
                if (e.RowIndex >= 0&&dgvDept.Rows.Count>0)
                {
                    DeptEditForm deptEdit = new DeptEditForm(dgvDept.Rows[e.RowIndex].Cells["DeptID"].Value.ToString());
                    deptEdit.ShowDialog();
                    detpTable = CardReaderManagerBLL.DeptInfoManager.GetDeptInfoAll(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                    CustomizeDgv(dgvDept, detpTable.AsDataView());
                    tvDept.Nodes.Clear();
                    foreach (var item in detpTable.AsEnumerable().Where(dp => dp["DeptParent"].ToString().Equals(Guid.Empty.ToString())))
                    {
                        TreeNode node = new TreeNode();
                        node.Text = item["DeptName"].ToString();
                        node.Tag = item["DeptID"].ToString();
                        node.ImageIndex = 2;
                        node.SelectedImageIndex = 0;
                        TreeDept(node);
                        tvDept.Nodes.Add(node);
                    }
                    tvDept.ExpandAll();
                }

            }
            catch (Exception ee)
            {
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.dgvDept_CellMouseDoubleClick(object,DataGridViewCellMouseEventArgs)", DateTime.Now, "双击修改部门信息");
            }
        }



        /// <summary>
        /// 列表显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbList_Click(object sender, EventArgs e)
        {
            // Grid and tree occupy the same rectangle at (1,75), 664 by 298, so one of them is
            // shown at a time; the toolbar shows only the button that switches to the other view,
            // and the select-all box at the grid's top-left corner is shown only with the grid.
            this.tvDept.Visible = false;
            this.dgvDept.Visible = true;
            this.tsbList.Visible = false;
            this.tsbTree.Visible = true;
            this.ckbDgv.Visible=true;
        }
        /// <summary>
        /// 树形显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbTree_Click(object sender, EventArgs e)
        {
            this.tvDept.Visible = true;
            this.dgvDept.Visible = false;
            this.tsbList.Visible = true;
            this.tsbTree.Visible = false;
            this.ckbDgv.Visible=false;
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tstxtDept_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataView das;
                // Filters the cached table, not the database: a blank box keeps every row,
                // otherwise rows whose DeptName contains the trimmed text, compared
                // case-sensitively. CustomizeDgv rebuilds the columns on each change, so every
                // keystroke clears all ticks.
                das = detpTable.AsEnumerable().Where(de => string.IsNullOrEmpty(this.tstxtDept.Text.Trim()) || de["DeptName"].ToString().Contains(this.tstxtDept.Text.Trim())).AsDataView();
                CustomizeDgv(this.dgvDept, das);
                // The tree itself is never filtered; it only gets a selected node, and a blank box
                // leaves the previous selection in place.
                if (!string.IsNullOrEmpty(this.tstxtDept.Text.Trim()))
                {
                    SearchTreeView(this.tvDept.Nodes, this.tstxtDept.Text.Trim());
                }

            }
            catch (Exception ee)
            {
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.tstxtDept_TextChanged(object,EventArgs)", DateTime.Now, "查询部门信息");
            }
        }

        /// <summary>
        /// Walks every node depth-first; each match overwrites SelectedNode, so the last match in
        /// pre-order ends up selected. Example: if parent P1 and its child C1 both contain the
        /// text, C1 is visited later and stays selected.
        /// </summary>
        private void SearchTreeView(TreeNodeCollection tn, string deptName)
        {
            foreach (TreeNode item in tn)
            {
                if (item.Text.Contains(deptName))
                {
                    this.tvDept.SelectedNode = item;
                }
                SearchTreeView(item.Nodes, deptName);
            }
        }

        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, whose blank-text path restores every row in the
            // grid.
            this.tstxtDept.Text = string.Empty;
        }

        private void ckbDgv_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only rows currently in the grid are touched, so after a search the filtered-out
                // rows are not ticked; a later rebind drops all ticks while this box can still
                // show checked.
                foreach (DataGridViewRow dr in dgvDept.Rows)
                {
                    dr.Cells[0].Value = this.ckbDgv.Checked;
                }
            }
            catch (Exception ee)
            {
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.ckbDgv_CheckedChanged(object,EventArgs)", DateTime.Now, "列表全选");
            }
        }

        private void tsbtnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks the grid, which after a search holds only the matching rows.
                if (dgvDept.Rows.Count < 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                try
                {
                    saveFileDialog1.Title = LanguageSet.GetLanName("Export");
                    // FilterIndex is 1-based, 1 for the .xls entry and 2 for .xlsx; work_DoWork
                    // passes that index to NpoIHepler.Export.
                    saveFileDialog1.Filter = "Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
                    saveFileDialog1.ShowHelp = true;
                    saveFileDialog1.AddExtension = true;
                    saveFileDialog1.OverwritePrompt = true;
                    saveFileDialog1.FileName = LanguageSet.GetLanName("DeptList");
                    saveFileDialog1.AddExtension = true;
                    DialogResult dr = saveFileDialog1.ShowDialog();
                    if (dr == DialogResult.OK)
                    {

                        BackgroundWorker work = new BackgroundWorker();
                        work.WorkerReportsProgress = true;
                        work.WorkerSupportsCancellation = true;
                        work.DoWork += new DoWorkEventHandler(work_DoWork);
                        work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(work_RunWorkerCompleted);
                        // The worker starts before the modal window opens because ShowDialog
                        // blocks until the window closes. RunWorkerCompleted is posted back to
                        // this UI thread, so even a very fast export cannot close loadSet before
                        // ShowDialog has begun processing messages.
                        work.RunWorkerAsync();
                        loadSet.IFTime = true;
                        loadSet.Text = LanguageSet.GetLanName("DeptManage") + "|" + LanguageSet.GetLanName("Export");
                        loadSet.Opacity = 100;
                        loadSet.ShowDialog();
                    }
                }
                catch (Exception ee)
                {
                    // Reached only if configuring or showing the dialog or starting the worker
                    // throws; the progress window is reset and closed the same way
                    // work_RunWorkerCompleted does.
                    loadSet.Opacity = 0;
                    loadSet.IFTime = false;
                    loadSet.Close();
                    CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.tsbExport(object,EventArgs)", DateTime.Now, "导出部门信息");
                    MessageBox.Show(LanguageSet.GetLanName("ExportFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ee)
            {
                // The outer catch only logs; no message is shown.
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.tsbtnExport_Click(object,EventArgs)", DateTime.Now, "导出部门信息");
            }
        }

        /// <summary>
        /// Runs once the worker has finished and closes loadSet. It reports success and logs a
        /// success entry only when work_DoWork has not already reported and logged a failure.
        /// </summary>
        private void work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();
            // e.Error stays null here because work_DoWork catches its own exceptions, so the
            // failure signal travels through Result instead.
            if (e.Result is Exception)
                return;
            MessageBox.Show(LanguageSet.GetLanName("ExportSuccess"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            string strShow = LanguageSet.GetLanName("DeptManage") + "|" + LanguageSet.GetLanName("Export") + "|" + LanguageSet.GetLanName("DataOperationSec");
            LogConfig.LogInfoSet(
                strShow,
               System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    LanguageSet.GetLanName("DeptManage"), string.Empty);
        }

        private void work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread. The workbook is built whole in memory first and then
                // written out; FileMode.Create replaces an existing file, which the dialog's
                // overwrite prompt has already had the user confirm.
                System.IO.MemoryStream ms = NpoIHepler.Export(dgvDept, LanguageSet.GetLanName("DeptList"), saveFileDialog1.FilterIndex);
                //保存到磁盘
                using (FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] buffer = ms.ToArray();
                    fs.Write(buffer, 0, buffer.Length);
                    fs.Flush();
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.work_DoWork(object,EventArgs)", DateTime.Now, "部门信息导出");
                // Setting Result is what stops work_RunWorkerCompleted from also showing success
                // and logging a success entry.
                e.Result = ee;
                string strShow = LanguageSet.GetLanName("DeptManage") + "|" + LanguageSet.GetLanName("Export") + "|" + LanguageSet.GetLanName("OperateFailure");
                LogConfig.LogInfoSet(
                    strShow,
                   System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                       LanguageSet.GetLanName("DeptManage"), string.Empty);
            }
        }

        private void tsbtnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // A separate grid that is never displayed is built so printing leaves dgvDept
                // untouched; it copies dgvDept's size so the 30% column widths come out the same.
                DataGridView dgv = new DataGridView();
                dgv.Size = dgvDept.Size;
                dgv.AllowUserToResizeRows = false;
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                dgv.BackgroundColor = Color.White;
                dgv.RowHeadersVisible = false;
                dgv.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
                // The print data is fetched afresh, so it ignores any search filter and any ticks
                // in the visible grid.
                DataTable das = CardReaderManagerBLL.DeptInfoManager.GetDeptInfoAll(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                // A DataTable selects the object overload, so no checkbox or ID column appears in
                // the printout.
                CustomizeDgv(dgv, das);
                if (das.Rows.Count > 0)
                {
                    PrintForm frmTmp = new PrintForm(dgv, LanguageSet.GetLanName("DeptList"));
                    frmTmp.ShowDialog();
                }
                else
                    MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ee)
            {
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "DeptForm.tsbtnPrint_Click(object,EventArgs)", DateTime.Now, "打印部门信息");
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
               
                // The finally block runs on every path, so one log entry is written per click,
                // whether the print form was shown, the table was empty or an exception occurred.
                string strShow = LanguageSet.GetLanName("DeptManage") + "|" + LanguageSet.GetLanName("Print") + "|" + LanguageSet.GetLanName("OperateFailure");
                LogConfig.LogInfoSet(
                    strShow,
                   System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                       LanguageSet.GetLanName("DeptManage"), string.Empty);
            }

        }

    }
}
