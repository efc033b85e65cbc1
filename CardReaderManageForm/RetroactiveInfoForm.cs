/*
 * Shows records in a grid filtered by date range, department and person, and lets the user add,
 * edit, delete, export to Excel and print them. Loading, select-all, delete and export each run on
 * a BackgroundWorker while the shared loadSet dialog is shown modally; every RunWorkerCompleted
 * handler closes that dialog, and that close is what returns control from ShowDialog. Row
 * selection is kept in two accumulated strings, RTIDString (comma-terminated record IDs) and
 * LogDetail (one "name date" line per row); edit and delete read them, and every rebind clears
 * them. Bind reloads the whole table and applies the filters, and the filter controls call it on
 * change unless IFLoad is set during the initial load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;
using Microsoft.VisualBasic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.ComponentModel;
using System.IO;
namespace CardReaderManageForm
{
    public partial class RetroactiveInfoForm : Form
    {
        /// <summary>
        /// Builds the designer controls first, so the controls exist when the permission and
        /// language calls below receive the form.
        /// </summary>
        public RetroactiveInfoForm()
        {
            InitializeComponent();
            //载入语言
            Tools.Permission(this);
            LanguageSet.SetFormLan(this);
            // Runs after the language setup, so any caption that setup wrote is replaced by an
            // empty title.
            this.Text = string.Empty;
        }
        //加载设置窗体
        LoadSetForm loadSet = new LoadSetForm();
        //补签数据
        DataTable RetroactiveTab = new DataTable();
        //是否加载标志
        bool IFLoad = false;
        //部门数据
        DataTable DeptTab = new DataTable();
        //人员数据
        DataTable PersonTab = new DataTable();
        //查询类型默认false从组合目录查询,true为文本框输入的人员姓名查询
        bool SearchType = false;
        //是否全选
        bool IFSelectAll = false;
        //选定补签标识
        string RTIDString = string.Empty;
        //删除操作结果
        bool DeleteResult = false;
        //日志详细操作对象
        string LogDetail = string.Empty;
        //保存文件对话框
        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        //窗体加载
        private void RetroactiveInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // IFLoad is raised before the pickers are set so their ValueChanged handlers skip
                // normalizing and rebinding. Example: on the 17th, AddDays(1 - 17) gives the 1st
                // of the month; adding one month and then subtracting one day gives the month's
                // last day. The end is pushed to 23:59:59 so records at any time on that last day
                // pass the inclusive upper bound.
                IFLoad = true;
                //开始日期(当前月一号)
                dtpStartDate.Value = Convert.ToDateTime(DateTime.Now.AddDays(1 - DateTime.Now.Day).ToShortDateString());
                //结束日期(当前月最后一天)
                dtpEndDate.Value = Convert.ToDateTime(DateTime.Now.AddDays(1 - DateTime.Now.Day).AddMonths(1).AddDays(-1).ToShortDateString() + " 23:59:59");
                //启动线程
                BackgroundWorker work = new BackgroundWorker();
                work.WorkerReportsProgress = true;
                work.WorkerSupportsCancellation = true;
                work.DoWork += new DoWorkEventHandler(LoadWork_DoWork);
                work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LoadWork_RunWorkerCompleted);
                // LoadWork_DoWork fills DeptTab, PersonTab and RetroactiveTab off the UI thread;
                // LoadWork_RunWorkerCompleted then binds the combos and the grid from those
                // fields.
                work.RunWorkerAsync();
                loadSet.IFTime = true;
                loadSet.Opacity = 100;
                loadSet.Text = LanguageSet.GetLanName("RetroactiveRecord") + "|" + LanguageSet.GetLanName("LoadIng");
                // The completion handler is posted to this UI thread, so it runs inside this
                // dialog's message loop, and its Close ends this ShowDialog call; the code after
                // it therefore sees the data already bound.
                loadSet.ShowDialog();
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.RetroactiveInfoForm_Load(object,EventArgs)", DateTime.Now, "补签记录窗体加载");
            }
            finally
            {
                // Also cleared in the completion handler, which runs while the dialog is still
                // open; this line covers the case where an exception skipped the worker.
                IFLoad = false;
            }

        }
        #region 加载

        //加载后操作
        private void LoadWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                //部门
                DataRow dept = DeptTab.NewRow();
                // The blank first row with an empty GUID stands for "any department"; the filters
                // test SelectedIndex == 0 rather than the ID, so this row must stay at index 0.
                dept["DeptID"] = Guid.Empty.ToString();
                dept["DeptName"] = string.Empty;
                DeptTab.Rows.InsertAt(dept, 0);
                // IFLoad is still true here, so any SelectedIndexChanged raised by assigning
                // DataSource returns without calling Bind.
                tscobDept.ComboBox.DataSource = DeptTab;
                tscobDept.ComboBox.ValueMember = "DeptID";
                tscobDept.ComboBox.DisplayMember = "DeptName";
                //人员
                DataRow per = PersonTab.NewRow();
                // The first person row gets a new random ID; because the combo-based filter tests
                // SelectedIndex == 0 before comparing IDs, this value is never matched against
                // records.
                per["PerID"] = Guid.NewGuid().ToString();
                per["CName"] = string.Empty;
                PersonTab.Rows.InsertAt(per, 0);
                tscobPerson.ComboBox.DataSource = PersonTab;
                tscobPerson.ComboBox.ValueMember = "PerID";
                tscobPerson.ComboBox.DisplayMember = "CName";
                //数据源
                DataView dv = new DataView();
                //根据输入的人员姓名查询
                if (SearchType)
                {
                    // Name-search mode, used after the user types in the person box: the typed
                    // text is matched as a substring of CName, so "Li" matches both "Li Ming" and
                    // "Xiao Li", and empty text drops the person filter. Both date bounds are
                    // inclusive, and with ckbDate unchecked the range is ignored.
                    dv = (from le in RetroactiveTab.AsEnumerable()
                          where (this.ckbDate.Checked ? Convert.ToDateTime(le["RTDate"]) >= this.dtpStartDate.Value && Convert.ToDateTime(le["RTDate"]) <= this.dtpEndDate.Value : true)
                          && (tscobDept.SelectedIndex == 0 ? true : le["DeptID"].ToString().Equals(tscobDept.ComboBox.SelectedValue.ToString()))
                          && (string.IsNullOrEmpty(tscobPerson.Text.Trim()) ? true : le["CName"].ToString().Contains(tscobPerson.Text.Trim()))
                          select le).AsDataView();
                }
                else//根据选择的部门人员查询
                {
                    // Selection mode: a person chosen from the list is matched by PerID, and index
                    // 0 means any person. This query and the one in Bind must be changed together
                    // to keep the same filtering.
                    dv = (from le in RetroactiveTab.AsEnumerable()
                          where (this.ckbDate.Checked ? Convert.ToDateTime(le["RTDate"]) >= this.dtpStartDate.Value && Convert.ToDateTime(le["RTDate"]) <= this.dtpEndDate.Value : true)
                          && (tscobDept.SelectedIndex == 0 ? true : le["DeptID"].ToString().Equals(tscobDept.ComboBox.SelectedValue.ToString()))
                          && (tscobPerson.SelectedIndex == 0 ? true : le["PerID"].ToString().Equals(tscobPerson.ComboBox.SelectedValue.ToString()))
                          select le).AsDataView();
                }
                // CustomizeDgv rebuilds the columns, and the new checkbox cells start unchecked,
                // so both selection strings are emptied to match.
                CustomizeDgv(dgvRetroactive, dv);
                RTIDString = string.Empty;
                LogDetail = string.Empty;
            }
            catch (Exception es)
            {
                ToolsHelper.ErorrLogSet(es, "RetroactiveInfoForm.LoadWork_RunWorkerCompleted(object,RunWorkerCompletedEventArgs)", DateTime.Now, "绑定信息");
            }
            finally
            {
                // Runs even if binding failed, so the modal dialog in RetroactiveInfoForm_Load
                // always closes and that handler can return.
                IFLoad = false;
                loadSet.Opacity = 0;
                loadSet.IFTime = false;
                loadSet.Close();
            }
        }
        //扫描、查询操作
        private void LoadWork_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only assigns the three table fields; exceptions are logged here so the worker still
            // completes normally and its completion handler still closes loadSet.
            try
            {
                //部门
                DeptTab = DeptInfoManager.GetDeptInfo(DataConnection.sqlConn, DataConnection.oledbConn);
                //人员
                PersonTab = PersonInfoManager.GetPersonInfoTable(DataConnection.sqlConn, DataConnection.oledbConn);
                //补签记录
                RetroactiveTab = RetroactiveInfoManager.GetRetroactiveTable(DataConnection.sqlConn, DataConnection.oledbConn);
            }
            catch (Exception er)
            {
                ToolsHelper.ErorrLogSet(er, "RetroactiveInfoForm.LoadWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "窗体加载绑定");
            }
        }
        //绑定操作
        private void Bind()
        {
            // Queries the whole table again, synchronously on the UI thread, on every call; each
            // filter change therefore costs one round trip to the database.
            RetroactiveTab = RetroactiveInfoManager.GetRetroactiveTable(DataConnection.sqlConn, DataConnection.oledbConn);
            DataView dv = new DataView();
            //根据输入的人员姓名查询
            if (SearchType)
            {
                // Same filter as the name-search branch in LoadWork_RunWorkerCompleted, applied to
                // the freshly loaded table.
                dv = (from le in RetroactiveTab.AsEnumerable()
                      where (this.ckbDate.Checked ? Convert.ToDateTime(le["RTDate"]) >= this.dtpStartDate.Value && Convert.ToDateTime(le["RTDate"]) <= this.dtpEndDate.Value : true)
                      && (tscobDept.SelectedIndex == 0 ? true : le["DeptID"].ToString().Equals(tscobDept.ComboBox.SelectedValue.ToString()))
                      && (string.IsNullOrEmpty(tscobPerson.Text.Trim()) ? true : le["CName"].ToString().Contains(tscobPerson.Text.Trim()))
                      select le).AsDataView();
            }
            else//根据选择的部门人员查询
            {
                dv = (from le in RetroactiveTab.AsEnumerable()
                      where (this.ckbDate.Checked ? Convert.ToDateTime(le["RTDate"]) >= this.dtpStartDate.Value && Convert.ToDateTime(le["RTDate"]) <= this.dtpEndDate.Value : true)
                      && (tscobDept.SelectedIndex == 0 ? true : le["DeptID"].ToString().Equals(tscobDept.ComboBox.SelectedValue.ToString()))
                      && (tscobPerson.SelectedIndex == 0 ? true : le["PerID"].ToString().Equals(tscobPerson.ComboBox.SelectedValue.ToString()))
                      select le).AsDataView();
            }
            // Rebinding discards all checkbox state, so the selection strings are reset to stay in
            // step with the grid.
            CustomizeDgv(dgvRetroactive, dv);
            RTIDString = string.Empty;
            LogDetail = string.Empty;
        }

        #endregion

        //全选操作
        private void ch_OnCheckBoxClicked(object sender, datagridviewCheckboxHeaderEventArgs e)
        {
            try
            {
                // While IFSelectAll is true, CellValueChanged ignores the per-row assignments
                // below; the strings are rebuilt in one pass by SelectWork_DoWork instead.
                IFSelectAll = true;
                RTIDString = string.Empty;
                LogDetail = string.Empty;
                // Commits any pending checkbox edit before every row's value is overwritten.
                dgvRetroactive.EndEdit();//结束编辑
                foreach (DataGridViewRow row in dgvRetroactive.Rows)
                {
                    // Cells[0] is the "Change" checkbox column; CustomizeDgv adds it first.
                    row.Cells[0].Value = e.CheckedState;
                }
                // Checking runs the worker that collects every row's ID and log line; unchecking
                // leaves the strings empty as cleared above and only lowers the flag.
                if (e.CheckedState)
                {
                    //启动线程
                    BackgroundWorker work = new BackgroundWorker();
                    work.WorkerReportsProgress = true;
                    work.WorkerSupportsCancellation = true;
                    work.DoWork += new DoWorkEventHandler(SelectWork_DoWork);
                    work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SelectWork_RunWorkerCompleted);
                    work.RunWorkerAsync();
                    loadSet.IFTime = true;
                    loadSet.Text = LanguageSet.GetLanName("RetroactiveRecord") + "|" + LanguageSet.GetLanName("Select");
                    loadSet.Opacity = 100;
                    loadSet.ShowDialog();
                }
                else
                {
                    IFSelectAll = false;
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.ch_OnCheckBoxClicked(object,datagridviewCheckboxHeaderEventArgs)", DateTime.Now, "全选");
            }
        }

        /// <summary>
        /// Lowering IFSelectAll only after the strings are built lets later single-row clicks
        /// append to or remove from the full list again.
        /// </summary>
        private void SelectWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();
            IFSelectAll = false;
        }

        private void SelectWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Builds the same format that CellValueChanged produces; for example, rows with
                // RTID 7 and 9 give "7,9,".
                foreach (DataGridViewRow row in dgvRetroactive.Rows)
                {
                    RTIDString += row.Cells["RTID"].Value.ToString() + ",";
                    LogDetail += row.Cells["CName"].Value.ToString() + " " + row.Cells["RTDate"].Value.ToString() + "\r\n";
                }
            }
            catch (Exception es)
            {
                ToolsHelper.ErorrLogSet(es, "RetroactiveInfoForm.SelectWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "选择信息");
            }
        }
        //补签记录列表
        private void CustomizeDgv(DataGridView dgv, DataView das)
        {
            // With AutoGenerateColumns off, only the columns added here appear. Their order
            // matters, because other code reads Cells[0] as the checkbox and hides Columns[1] as
            // the ID.
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.EndEdit();
            // The DataSource is set before the columns exist; the columns added afterwards pick up
            // their values through DataPropertyName.
            dgv.DataSource = das;

            //自定义头
            DataGridViewCheckboxHeaderCell chk = new DataGridViewCheckboxHeaderCell();
            chk.Value = string.Empty;
            // A new header cell is made on every rebuild, so the select-all check starts cleared
            // after each Bind.
            chk.OnCheckBoxClicked += new datagridviewcheckboxHeaderEventHander(ch_OnCheckBoxClicked);

            //复选框 0
            DataGridViewCheckBoxColumn colcb = new DataGridViewCheckBoxColumn();
            colcb.Name = "Change";
            colcb.HeaderCell = chk;
            // A narrow, fixed-width column that holds only the checkbox.
            colcb.Width = 20;
            dgv.Columns.Add(colcb);
            //补签ID 1
            DataGridViewTextBoxColumn colRTID = new DataGridViewTextBoxColumn();
            // No header text is set; the column is hidden below but still read by name for
            // selection, editing and deletion.
            colRTID.DataPropertyName = "RTID";
            colRTID.Name = "RTID";
            dgv.Columns.Add(colRTID);
            //部门  2
            DataGridViewTextBoxColumn colDeptName = new DataGridViewTextBoxColumn();
            colDeptName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colDeptName.DataPropertyName = "DeptName";
            colDeptName.HeaderText = LanguageSet.GetLanName("Dept");
            colDeptName.Name = "DeptName";
            colDeptName.ReadOnly = true;
            // A starting width of one fifth of the grid; for the 741-pixel designer width this is
            // Convert.ToInt32(148.2) = 148.
            colDeptName.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(colDeptName);
            //人员工号  3
            DataGridViewTextBoxColumn colCard = new DataGridViewTextBoxColumn();
            colCard.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colCard.DataPropertyName = "PerNo";
            colCard.HeaderText = LanguageSet.GetLanName("PerNo");
            colCard.Name = "PerNo";
            colCard.ReadOnly = true;
            dgv.Columns.Add(colCard);
            //人员 4
            DataGridViewTextBoxColumn colPer = new DataGridViewTextBoxColumn();
            colPer.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colPer.DataPropertyName = "CName";
            colPer.HeaderText = LanguageSet.GetLanName("CName");
            colPer.Name = "CName";
            colPer.ReadOnly = true;
            colPer.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(colPer);
            //补签日期 5
            DataGridViewTextBoxColumn colRTDate = new DataGridViewTextBoxColumn();
            colRTDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colRTDate.DataPropertyName = "RTDate";
            colRTDate.HeaderText = LanguageSet.GetLanName("RetroactiveDate");
            colRTDate.Name = "RTDate";
            colRTDate.ReadOnly = true;
            colRTDate.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(colRTDate);
            // Hides the RTID column by position, so it relies on RTID being the second column
            // added above.
            dgv.Columns[1].Visible = false;
        }
        //补签记录列表打印
        private void CustomizeDgvPrint(DataGridView dgv, object das)
        {
            // Builds the same data columns as CustomizeDgv but without the checkbox and ID
            // columns, so the printed grid shows only department, number, name and date. It takes
            // an object so that it can accept another grid's DataSource directly.
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.MultiSelect = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.EndEdit();
            dgv.DataSource = das;

            //部门  0
            DataGridViewTextBoxColumn colDeptName = new DataGridViewTextBoxColumn();
            colDeptName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colDeptName.DataPropertyName = "DeptName";
            colDeptName.HeaderText = LanguageSet.GetLanName("Dept");
            colDeptName.Name = "DeptName";
            colDeptName.ReadOnly = true;
            colDeptName.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(colDeptName);
            //人员工号  1
            DataGridViewTextBoxColumn colCard = new DataGridViewTextBoxColumn();
            colCard.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colCard.DataPropertyName = "PerNo";
            colCard.HeaderText = LanguageSet.GetLanName("PerNo");
            colCard.Name = "PerNo";
            colCard.ReadOnly = true;
            dgv.Columns.Add(colCard);
            //人员 2
            DataGridViewTextBoxColumn colPer = new DataGridViewTextBoxColumn();
            colPer.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colPer.DataPropertyName = "CName";
            colPer.HeaderText = LanguageSet.GetLanName("CName");
            colPer.Name = "CName";
            colPer.ReadOnly = true;
            colPer.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(colPer);
            //补签日期 3
            DataGridViewTextBoxColumn colRTDate = new DataGridViewTextBoxColumn();
            colRTDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colRTDate.DataPropertyName = "RTDate";
            colRTDate.HeaderText = LanguageSet.GetLanName("RetroactiveDate");
            colRTDate.Name = "RTDate";
            colRTDate.ReadOnly = true;
            colRTDate.Width = Convert.ToInt32(dgv.Width * 0.2);
            dgv.Columns.Add(colRTDate);
        }
        #region 操作

        //添加补签记录
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes an empty string where editing passes a record ID.
                RetroactiveEditForm UserEdit_form = new RetroactiveEditForm(string.Empty);
                UserEdit_form.ShowDialog();
                // Rebinds whatever result the dialog returned, whereas editing rebinds only on
                // DialogResult.Yes.
                Bind();
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.tsbAdd_Click(object,EventArgs)", DateTime.Now, "添加补签记录");
            }
        }
        //修改补签记录
        private void tsbEdit_Click(object sender, EventArgs e)
        {
            try
            {
                //判断是否选中记录
                if (string.IsNullOrEmpty(RTIDString))
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditDevice"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Drops the trailing comma before splitting, so "7," gives one ID and "7,9," gives
                // two, which triggers the single-record message.
                string[] es = RTIDString.Substring(0, RTIDString.Length - 1).Split(new char[] { ',' });
                //选中多个数据处理
                if (es.Count() > 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditOne"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                RetroactiveEditForm UserEdit_form = new RetroactiveEditForm(es[0]);
                if (UserEdit_form.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    this.Bind();
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.tsbEdit_Click(object,EventArgs)", DateTime.Now, "修改补签记录");
            }
        }
        //删除补签记录
        private void tsbDel_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation is asked first; the empty-selection message comes only after
                // the user answers Yes.
                if (MessageBox.Show(LanguageSet.GetLanName("IFDeleteChangeRetroactiveData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //判断是否选中记录
                    if (string.IsNullOrEmpty(RTIDString))
                    {
                        MessageBox.Show(LanguageSet.GetLanName("ChangeDelDevice"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    //启动线程
                    BackgroundWorker work = new BackgroundWorker();
                    work.WorkerReportsProgress = true;
                    work.WorkerSupportsCancellation = true;
                    work.DoWork += new DoWorkEventHandler(DeleteWork_DoWork);
                    work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DeleteWork_RunWorkerCompleted);
                    // DeleteWork_DoWork deletes the selected IDs and sets DeleteResult, which
                    // DeleteWork_RunWorkerCompleted reads once the worker finishes.
                    work.RunWorkerAsync();
                    loadSet.IFTime = true;
                    loadSet.Opacity = 100;
                    loadSet.Text = LanguageSet.GetLanName("RetroactiveRecord") + "|" + LanguageSet.GetLanName("Delete");
                    // Blocks in the dialog's message loop until DeleteWork_RunWorkerCompleted
                    // closes it.
                    loadSet.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.tsbDel_Click(object,EventArgs)", DateTime.Now, "删除补签记录");
            }
        }

        private void DeleteWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //关闭加载窗口
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();
            // DeleteResult was set by the worker before this handler runs. On success, Bind
            // reloads the grid and clears the now-stale selection strings.
            if (DeleteResult)
            {
                MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                //重新绑定补签记录
                Bind();
            }
            else
            {
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void DeleteWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Same parsing as in editing; the selection is known to be non-empty because
                // tsbDel_Click returns before starting the worker when RTIDString is empty.
                string[] RTIDArr = RTIDString.Substring(0, RTIDString.Length - 1).Split(new char[] { ',' });
                // All selected IDs are passed in one call. The log entry carries LogDetail, so it
                // lists each deleted row's name and date.
                if (RetroactiveInfoManager.Delete(RTIDArr, DataConnection.sqlConn, DataConnection.oledbConn))
                {
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Retroactive"), LogDetail);
                    DeleteResult = true;
                }
                else
                {
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Delete") + "|" + LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Retroactive"), LogDetail);
                    DeleteResult = false;
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.DeleteWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "删除补签记录");
                // An exception counts as a failed delete, so the completion handler shows the
                // failure message.
                DeleteResult = false;
            }
        }
        //单击选择
        private void dgvRetroactive_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // A click on any cell toggles that row's checkbox; header clicks have RowIndex -1
                // and are skipped.
                if (dgvRetroactive.Rows.Count >= 1 && e.RowIndex >= 0)
                {
                    // A cell that was never set holds null, which Convert.ToBoolean reads as
                    // false, so the first click checks the row.
                    if (Convert.ToBoolean(dgvRetroactive.Rows[e.RowIndex].Cells[0].Value))
                        dgvRetroactive.Rows[e.RowIndex].Cells[0].Value = false;
                    else
                        dgvRetroactive.Rows[e.RowIndex].Cells[0].Value = true;
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.dgvRetroactive_CellClick(object,DataGridViewCellEventArgs)", DateTime.Now, "单击选中");
            }
        }
        //选中待操作数据
        private void dgvRetroactive_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Runs for every change to any cell, including the assignments made by CellClick.
                // Select-all is skipped here because SelectWork_DoWork builds the strings itself.
                if (!this.IFSelectAll)
                {
                    // A newly checked row is appended; for example, RTIDString "7," becomes "7,9,"
                    // after checking row 9.
                    if (Convert.ToBoolean(dgvRetroactive.Rows[e.RowIndex].Cells[0].Value))
                    {
                        RTIDString += dgvRetroactive.Rows[e.RowIndex].Cells["RTID"].Value.ToString() + ",";
                        LogDetail += dgvRetroactive.Rows[e.RowIndex].Cells["CName"].Value.ToString() + " " + dgvRetroactive.Rows[e.RowIndex].Cells["RTDate"].Value.ToString() + "\r\n";
                    }
                    else
                    {
                        // Removing ",id," by text takes out that row's whole entry only (a leading
                        // comma is added for the match and dropped again) and leaves the others
                        // comma-terminated.
                        RTIDString = ("," + RTIDString).Replace("," + dgvRetroactive.Rows[e.RowIndex].Cells["RTID"].Value.ToString() + ",", ",").Substring(1);
                        // Removes that row's "name date" line from the log detail by matching its
                        // text.
                        LogDetail = LogDetail.Replace(dgvRetroactive.Rows[e.RowIndex].Cells["CName"].Value.ToString() + " " + dgvRetroactive.Rows[e.RowIndex].Cells["RTDate"].Value.ToString() + "\r\n", string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.dgvRetroactive_CellValueChanged(object,DataGridViewCellEventArgs)", DateTime.Now, "记录选中");
            }
        }
        //双击修改补签记录
        private void dgvRetroactive_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Opens the editor for the clicked row's ID directly, without regard to which rows
                // are checked.
                if (e.RowIndex >= 0 && dgvRetroactive.Rows.Count > 0)
                {
                    RetroactiveEditForm UserEdit_form = new RetroactiveEditForm(dgvRetroactive.Rows[e.RowIndex].Cells["RTID"].Value.ToString());
                    if (UserEdit_form.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.Bind();
                    }
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.dgvRetroactive_CellMouseDoubleClick(object,DataGridViewCellMouseEventArgs)", DateTime.Now, "双击修改");
            }
        }
        //查询操作

        //是否选择日期
        private void ckbDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The pickers are greyed out when date filtering is off, and Bind then ignores the
                // range.
                dtpStartDate.Enabled = ckbDate.Checked;
                dtpEndDate.Enabled = ckbDate.Checked;
                this.Bind();
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.ckbDate_CheckedChanged(object,EventArgs)", DateTime.Now, "选择日期查询");
            }
        }
        //开始日期
        private void dtpStartDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!IFLoad)
                {
                    // Moves the start to midnight so the whole first day is inside the range. If
                    // this changes the value, the handler is entered once more with a value that
                    // is already midnight.
                    this.dtpStartDate.Value = Convert.ToDateTime(this.dtpStartDate.Value.ToShortDateString());
                    this.Bind();
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.dtpStartDate_ValueChanged(object,EventArgs)", DateTime.Now, "开始日期确定");
            }
        }
        //结束日期
        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!IFLoad)
                {
                    // Moves the end to 23:59:59 of the chosen day, so the 15th at 10:30 becomes
                    // the 15th at 23:59:59, and every record on that day passes the <= test.
                    this.dtpEndDate.Value = Convert.ToDateTime(this.dtpEndDate.Value.ToShortDateString()+" 23:59:59");
                    this.Bind();
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.dtpEndDate_ValueChanged(object,EventArgs)", DateTime.Now, "结束日期确定");
            }
        }
        //根据部门查询人员
        private void tscobDept_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!IFLoad)
                {
                    DataTable DataTableTemp;
                    // The blank department entry loads all persons; any other department loads
                    // only that department's persons.
                    if (tscobDept.SelectedIndex == 0)
                    {
                        //人员
                        DataTableTemp = PersonInfoManager.GetPersonInfoTable(DataConnection.sqlConn, DataConnection.oledbConn);
                        DataRow per = DataTableTemp.NewRow();
                        // Each reload of the person list gets the same blank first row as on
                        // initial load, so index 0 keeps meaning "any person".
                        per["PerID"] = Guid.NewGuid().ToString();
                        per["CName"] = string.Empty;
                        DataTableTemp.Rows.InsertAt(per, 0);
                        // Replacing the person DataSource resets its selection, so the Bind below
                        // filters by department and not by a person from the old list.
                        tscobPerson.ComboBox.DataSource = DataTableTemp;
                        tscobPerson.ComboBox.ValueMember = "PerID";
                        tscobPerson.ComboBox.DisplayMember = "CName";
                    }
                    else//绑定
                    {
                        //人员
                        DataTableTemp = PersonInfoManager.GetPersonInfoTableByDept(tscobDept.ComboBox.SelectedValue.ToString(), DataConnection.sqlConn, DataConnection.oledbConn);
                        DataRow per = DataTableTemp.NewRow();
                        per["PerID"] = Guid.NewGuid().ToString();
                        per["CName"] = string.Empty;
                        DataTableTemp.Rows.InsertAt(per, 0);
                        tscobPerson.ComboBox.DataSource = DataTableTemp;
                        tscobPerson.ComboBox.ValueMember = "PerID";
                        tscobPerson.ComboBox.DisplayMember = "CName";
                    }
                    this.Bind();
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.tscobDept_SelectedIndexChanged(object,EventArgs)", DateTime.Now, "部门选择");
            }
        }
        //根据选择人员名称查询
        private void tscobPerson_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!IFLoad)
                {
                    // Choosing from the list switches Bind back to matching by PerID.
                    SearchType = false;
                    this.Bind();
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.tscobPerson_SelectedIndexChanged(object,EventArgs)", DateTime.Now, "选择人员查询");
            }
        }
        //根据人员名称查询
        private void tscobPerson_TextUpdate(object sender, EventArgs e)
        {
            try
            {
                if (!IFLoad)
                {
                    // Every keystroke switches Bind to substring matching on the typed name and
                    // reloads the table.
                    SearchType = true;
                    this.Bind();
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.tscobPerson_TextUpdate(object,EventArgs)", DateTime.Now, "根据人员名称查询");
            }
        }
        //清除
        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            // Each assignment that changes an index raises that combo's SelectedIndexChanged. The
            // department handler reloads the person list and rebinds, and the person handler sets
            // selection mode and rebinds.
            tscobDept.SelectedIndex = 0;
            tscobPerson.SelectedIndex = 0;
        }
        #endregion

        //导出数据
        private void tsbtnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Counts the rows currently shown, that is, after filtering.
                if (this.dgvRetroactive.Rows.Count < 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                saveFileDialog1.Title = LanguageSet.GetLanName("Export");
                // FilterIndex will be 1 for .xls or 2 for .xlsx; work_DoWork passes it to the
                // exporter.
                saveFileDialog1.Filter = "Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
                saveFileDialog1.ShowHelp = true;
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.OverwritePrompt = true;
                if (ckbDate.Checked)
                {
                    // The suggested file name carries the picker range formatted as yyyy-MM-dd.
                    saveFileDialog1.FileName = LanguageSet.GetLanName("RetroactiveRecord") + "(" + dtpStartDate.Value.ToString("yyyy-MM-dd") + "-" + dtpEndDate.Value.ToString("yyyy-MM-dd") + ")";
                }
                else
                {
                    saveFileDialog1.FileName = LanguageSet.GetLanName("RetroactiveRecord") + "(" + dtpStartDate.Value.ToString("yyyy-MM-dd") + "-" + dtpEndDate.Value.ToString("yyyy-MM-dd") + ")";
                }
                saveFileDialog1.AddExtension = true;
                DialogResult result = saveFileDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    //启动线程
                    BackgroundWorker work = new BackgroundWorker();
                    work.WorkerReportsProgress = true;
                    work.WorkerSupportsCancellation = true;
                    work.DoWork += new DoWorkEventHandler(work_DoWork);
                    work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(work_RunWorkerCompleted);
                    // work_DoWork writes the file, and work_RunWorkerCompleted closes loadSet and
                    // reports the result.
                    work.RunWorkerAsync();
                    loadSet.IFTime = true;
                    loadSet.Text = LanguageSet.GetLanName("RetroactiveRecord") + "|" + LanguageSet.GetLanName("Export");
                    loadSet.Opacity = 100;
                    loadSet.ShowDialog();
                }
            }
            catch (Exception ex)
            {

                // Closes the loading dialog in case the exception came after it was shown.
                loadSet.Opacity = 0;
                loadSet.IFTime = false;
                loadSet.Close();
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.tsbtnExport_Click(object,EventArgs)", DateTime.Now, "导出补签记录");
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs after DoWork. A success message and log entry follow only when the write succeeded.
        /// DoWork catches and reports its own errors.
        /// </summary>
        private void work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            //关闭加载窗口
            loadSet.Opacity = 0;
            loadSet.IFTime = false;
            loadSet.Close();
            // DoWork sets Result only on failure, so on success Result is null, the "is bool" test
            // fails, and the success message and log follow.
            if (e.Result is bool && !(bool)e.Result) return;
            MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            //添加导出日志
            string DetailTemp = LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Export") + "|" + LanguageSet.GetLanName("DataOperationSec");
            LogConfig.LogInfoSet(DetailTemp, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Retroactive"), string.Empty);
        }

        private void work_DoWork(object sender, DoWorkEventArgs e)
        {
            //执行导出操作
            try
            {
                // The exporter builds the workbook in memory from the on-screen grid; the whole
                // buffer is then copied out with ToArray and written in one call.
                MemoryStream ms = NpoIHepler.Export(this.dgvRetroactive, LanguageSet.GetLanName("RetroactiveRecord"), this.saveFileDialog1.FilterIndex);
                // FileMode.Create replaces an existing file; the save dialog has already asked
                // before overwriting.
                using (FileStream fs = new FileStream(this.saveFileDialog1.FileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.work_DoWork(object,EventArgs)", DateTime.Now, "导出补签信息");
                // Tells the completion handler to skip its success message; the failure log entry
                // and message are issued here instead.
                e.Result = false;
                string DetailTemp = LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Export") + "|" + LanguageSet.GetLanName("OperateFailure");
                LogConfig.LogInfoSet(DetailTemp, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Retroactive"), string.Empty);
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //打印预览
        private void tsbtnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // A separate grid is used so that building the print columns leaves the on-screen
                // grid unchanged.
                DataGridView dgv = new DataGridView();
                dgv.Size = this.dgvRetroactive.Size;
                dgv.AllowUserToResizeRows = false;
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                dgv.BackgroundColor = Color.White;
                dgv.RowHeadersVisible = false;
                dgv.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                             | AnchorStyles.Left)
                             | AnchorStyles.Right;
                // Shares the on-screen grid's DataSource, so the printout has the same filtered
                // rows.
                CustomizeDgvPrint(dgv, this.dgvRetroactive.DataSource);
                // The row check uses the visible grid, which shows the same rows as the print
                // grid.
                if (this.dgvRetroactive.Rows.Count > 0)
                {
                    PrintForm SetForm = new PrintForm(dgv, LanguageSet.GetLanName("RetroactiveRecord"));
                    SetForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                //错误日志
                ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoForm.tsbtnPrint_Click(object,EventArgs)", DateTime.Now, "打印补签信息");
            }
            finally
            {
                // Runs in finally, so a print log entry is written even when there were no rows or
                // an exception occurred.
                LogConfig.LogInfoSet(LanguageSet.GetLanName("Retroactive") + "|" + LanguageSet.GetLanName("Print"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Retroactive"), string.Empty);
            }
        }


    }
}
