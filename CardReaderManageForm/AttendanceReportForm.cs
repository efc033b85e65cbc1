/*
 * Builds the attendance report window. The statistic button runs the detail and summary forms'
 * Statistic for the chosen dates, department and person, and binds the results to the detail and
 * summary grids. It also keeps a trimmed copy of the leave table in leaveTab, which the type combo
 * splits into the overtime and leave grids through DataViews. Colours read from the report
 * settings drive the detail grid's cell shading, which reruns on each checkbox change, on each
 * detail rebind and after the settings dialog closes. Export and print act on the grid of the
 * selected tab.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// 考勤报表：所选日期段的明细、汇总、加班与请假，按报表设置（AttReportSetForm）的颜色标出迟到、早退、旷工等
    /// </summary>
    public partial class AttendanceReportForm : Form
    {
        /// <summary>
        /// Leave and overtime rows from the last statistic run, already narrowed to the chosen
        /// department and person; null until the first run, which makes the type filter do nothing.
        /// </summary>
        private DataTable leaveTab;
        private SaveFileDialog saveFileDialog1 = new SaveFileDialog();

        public AttendanceReportForm()
        {
            InitializeComponent();
            Tools.Permission(this);
            LanguageSet.SetFormLan(this);
        }

        /// <summary>
        /// All six colour checkboxes share one CheckedChanged handler, and all four grids share the
        /// context menu and the binding handler. CurrentGrid relies on each tab page holding its
        /// grid as its first control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolStrip1 = new ToolStrip();
            tsbtnSetUp = new ToolStripButton { Tag = "ReportSetUp", Text = "报表设置" };
            toolStripSeparator1 = new ToolStripSeparator();
            tsbtnStatisticl = new ToolStripButton { Tag = "Statistical", Text = "统计" };
            toolStripSeparator2 = new ToolStripSeparator();
            tsbtnExport = new ToolStripButton { Tag = "Export", Text = "导出" };
            toolStripSeparator4 = new ToolStripSeparator();
            tsbtnPrint = new ToolStripButton { Tag = "Print", Text = "打印" };
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbtnSetUp, toolStripSeparator1, tsbtnStatisticl, toolStripSeparator2, tsbtnExport, toolStripSeparator4, tsbtnPrint });
            tsbtnSetUp.Click += new EventHandler(tsbtnSetUp_Click);
            tsbtnStatisticl.Click += new EventHandler(tsbtnStatisticl_Click);
            tsbtnExport.Click += new EventHandler(tsbtnExport_Click);
            tsbtnPrint.Click += new EventHandler(tsbtnPrint_Click);

            panel1 = new Panel { Dock = DockStyle.Top, Height = 34 };
            label1 = new Label { Tag = "StartDate", Text = "开始日期", Location = new Point(6, 9), AutoSize = true };
            dtpStartDate = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd", Location = new Point(70, 5), Width = 110 };
            label2 = new Label { Tag = "EndDate", Text = "结束日期", Location = new Point(190, 9), AutoSize = true };
            dtpEndDate = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd", Location = new Point(254, 5), Width = 110 };
            ckbStaticDay = new CheckBox { Tag = "StaticDay", Text = "只统计开始日期当天", Location = new Point(374, 7), AutoSize = true };
            flowLayoutPanel1 = new FlowLayoutPanel { Location = new Point(540, 4), Size = new Size(560, 26) };
            ckbLate = new CheckBox { Tag = "Late", Text = "迟到", AutoSize = true, Checked = true };
            ckbLeaveEarly = new CheckBox { Tag = "LeaveEarly", Text = "早退", AutoSize = true, Checked = true };
            ckbAbsent = new CheckBox { Tag = "Absent", Text = "旷工", AutoSize = true, Checked = true };
            ckbLeave = new CheckBox { Tag = "Leave1", Text = "请假", AutoSize = true, Checked = true };
            ckbRetroactive = new CheckBox { Tag = "NotLate", Text = "未签到/未签退", AutoSize = true, Checked = true };
            ckbOverTime = new CheckBox { Tag = "OverTime", Text = "加班", AutoSize = true, Checked = true };
            flowLayoutPanel1.Controls.AddRange(new Control[] { ckbLate, ckbLeaveEarly, ckbAbsent, ckbLeave, ckbRetroactive, ckbOverTime });
            foreach (CheckBox ckb in flowLayoutPanel1.Controls) ckb.CheckedChanged += new EventHandler(ckbLate_CheckedChanged);
            panel1.Controls.AddRange(new Control[] { label1, dtpStartDate, label2, dtpEndDate, ckbStaticDay, flowLayoutPanel1 });

            panel2 = new Panel { Dock = DockStyle.Top, Height = 27 };
            toolStrip3 = new ToolStrip { Dock = DockStyle.Fill };
            toolStripLabel1 = new ToolStripLabel { Tag = "Dept", Text = "部门" };
            tscobDept = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            toolStripLabel2 = new ToolStripLabel { Tag = "Person", Text = "人员" };
            tscobPerson = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            toolStripLabel3 = new ToolStripLabel { Tag = "AttendanceType", Text = "请假/加班类型" };
            tscobOverTimeType = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            tsbtnClear = new ToolStripButton { Tag = "Clear", Text = "清除" };
            toolStrip3.Items.AddRange(new ToolStripItem[] { toolStripLabel1, tscobDept, toolStripLabel2, tscobPerson, toolStripLabel3, tscobOverTimeType, tsbtnClear });
            tscobOverTimeType.SelectedIndexChanged += new EventHandler(tscobOverTimeType_SelectedIndexChanged);
            tsbtnClear.Click += new EventHandler(tsbtnClear_Click);
            panel2.Controls.Add(toolStrip3);

            cmDisplyColumn = new ContextMenuStrip(components);
            tsmHideColumn = new ToolStripMenuItem { Tag = "HideColumn", Text = "隐藏列" };
            cmDisplyColumn.Items.Add(tsmHideColumn);
            tsmHideColumn.Click += new EventHandler(tsmHideColumn_Click);
            panel3 = new Panel { Dock = DockStyle.Fill };
            tcReport = new TabControl { Dock = DockStyle.Fill };
            tpDetail = new TabPage { Tag = "AttendanceDetail", Text = "考勤明细" };
            tpSummary = new TabPage { Tag = "AttendanceSummary", Text = "考勤汇总" };
            tabPage1 = new TabPage { Tag = "OverTime", Text = "加班" };
            tabPage2 = new TabPage { Tag = "Leave1", Text = "请假" };
            dgvDetail = new DataGridView();
            dgvSummary = new DataGridView();
            dgvOverTime = new DataGridView();
            dgvLeave = new DataGridView();
            TabPage[] pages = { tpDetail, tpSummary, tabPage1, tabPage2 };
            DataGridView[] grids = { dgvDetail, dgvSummary, dgvOverTime, dgvLeave };
            for (int i = 0; i < grids.Length; i++)
            {
                grids[i].Dock = DockStyle.Fill;
                grids[i].BackgroundColor = Color.White;
                grids[i].RowHeadersVisible = false;
                grids[i].AllowUserToAddRows = false;
                grids[i].ReadOnly = true;
                grids[i].ContextMenuStrip = cmDisplyColumn;
                grids[i].DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dgv_DataBindingComplete);
                pages[i].Controls.Add(grids[i]);
            }
            tcReport.TabPages.AddRange(pages);
            panel3.Controls.Add(tcReport);
            toolStrip2 = new ToolStrip();
            tmBind = new Timer(components) { Interval = 100 };
            tmBind.Tick += new EventHandler(tmBind_Tick);

            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(toolStrip1);
            BackColor = Color.AliceBlue;
            ClientSize = new Size(1100, 560);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "AttendanceReportForm";
            Tag = "AttendanceReport";
            Text = "考勤报表";
            Load += new EventHandler(AttendanceReportForm_Load);
        }

        private void AttendanceReportForm_Load(object sender, EventArgs e)
        {
            // Moves back to the first day of the current month: on the 17th, AddDays(1 - 17) steps
            // back 16 days to the 1st.
            dtpStartDate.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            ReadColor();
            // The combo boxes are filled on the first timer tick, 100 ms later, rather than inside
            // Load.
            tmBind.Start();
        }

        /// <summary>
        /// 窗体显示后再装入下拉框
        /// </summary>
        private void tmBind_Tick(object sender, EventArgs e)
        {
            // Stopped first so the binding runs once.
            tmBind.Stop();
            try
            {
                AttendanceDetailForm.BindDeptPerson(tscobDept.ComboBox, tscobPerson.ComboBox);
                tscobOverTimeType.ComboBox.DataSource = AttendanceTypeManager.GetAttendanceType(DataConnection.sqlConn, DataConnection.oledbConn);
                tscobOverTimeType.ComboBox.DisplayMember = "ATName";
                tscobOverTimeType.ComboBox.ValueMember = "ATID";
                // Clears the three selections after binding, so the report starts with no
                // department, person or type filter.
                tsbtnClear_Click(sender, e);
            }
            catch (Exception ee)
            {
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "AttendanceReportForm.tmBind_Tick(object,EventArgs)", DateTime.Now, "考勤报表加载");
            }
        }

        /// <summary>
        /// 报表设置中各项的颜色（ARColor 为 "A,R,G,B"，ARNo 3 迟到 4 早退 5 旷工 6 请假 7 加班 8 未签到 9 未签退）
        /// </summary>
        private void ReadColor()
        {
            DataTable set = AttReportSetManager.GetAttReportSetInfo(DataConnection.sqlConn, DataConnection.oledbConn);
            // Finds the setting row by ARNo and splits its ARColor. A missing row, or a value that
            // does not give exactly four parts, yields Color.Empty. A non-numeric part throws. For
            // example, "255,255,0,0" becomes opaque red.
            Func<int, Color> color = no =>
            {
                DataRow dr = set.AsEnumerable().FirstOrDefault(r => Convert.ToInt32(r["ARNo"]) == no);
                int[] argb = dr == null ? new int[0] : dr["ARColor"].ToString().Split(',').Select(c => Convert.ToInt32(c)).ToArray();
                return argb.Length == 4 ? Color.FromArgb(argb[0], argb[1], argb[2], argb[3]) : Color.Empty;
            };
            // The retroactive checkbox takes the not-signed-in colour, but in the shading it
            // governs both the NotLate and NotLeave colours.
            LateColor = color(3); LeaveEarlyColor = color(4); AbsentColor = color(5); LeaveColor = color(6); OverTimeColor = color(7); NotLateColor = color(8); NotLeaveColor = color(9);
            ckbLate.ForeColor = LateColor; ckbLeaveEarly.ForeColor = LeaveEarlyColor; ckbAbsent.ForeColor = AbsentColor;
            ckbLeave.ForeColor = LeaveColor; ckbOverTime.ForeColor = OverTimeColor; ckbRetroactive.ForeColor = NotLateColor;
        }

        private void tsbtnSetUp_Click(object sender, EventArgs e)
        {
            using (AttReportSetForm setForm = new AttReportSetForm())
                setForm.ShowDialog();
            // Colours are reread and the detail grid is reshaded, so changed settings show without
            // a new statistic run.
            ReadColor();
            ckbLate_CheckedChanged(sender, e);
        }

        private void tsbtnStatisticl_Click(object sender, EventArgs e)
        {
            try
            {
                // The end is exclusive: it is the midnight after the end date, or after the start
                // date when only the start day is counted. The day-only case covers exactly one
                // day.
                DateTime start = dtpStartDate.Value.Date, end = ckbStaticDay.Checked ? start.AddDays(1) : dtpEndDate.Value.Date.AddDays(1);
                // An unselected combo gives null, which means no filter on that field.
                object deptID = tscobDept.ComboBox.SelectedIndex < 0 ? null : tscobDept.ComboBox.SelectedValue, wUserID = tscobPerson.ComboBox.SelectedIndex < 0 ? null : tscobPerson.ComboBox.SelectedValue;
                using (AttendanceDetailForm detail = new AttendanceDetailForm())
                {
                    dgvDetail.DataSource = detail.Statistic(start, end, deptID, wUserID);
                    // The table at index 8 of the detail form's allTables, filled by Statistic,
                    // becomes the source for the overtime and leave tabs.
                    leaveTab = detail.allTables[8];
                    // The filter is built only from the values that are set. Department 3 with
                    // person 15 gives DeptID='3' and PerNo=15; neither set gives an empty filter
                    // that keeps every row.
                    leaveTab.DefaultView.RowFilter = string.Join(" and ", new[] { deptID == null ? null : "DeptID='" + deptID + "'", wUserID == null ? null : "PerNo=" + wUserID }.Where(f => f != null));
                    // Copies the filtered rows into a new table with just these eight columns;
                    // DeptID is dropped once it has been used for filtering.
                    leaveTab = leaveTab.DefaultView.ToTable(false, "PerNo", "CName", "DeptName", "ATID", "ATName", "StartDate", "EndDate", "Reason");
                }
                using (AttendanceSummaryForm summary = new AttendanceSummaryForm())
                    dgvSummary.DataSource = summary.Statistic(start, end, deptID, wUserID);
                // Rebuilds the overtime and leave views from the new leaveTab.
                tscobOverTimeType_SelectedIndexChanged(sender, e);
            }
            catch (Exception ee)
            {
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "AttendanceReportForm.tsbtnStatisticl_Click(object,EventArgs)", DateTime.Now, "考勤报表统计");
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 加班页列类型 4（加班）的记录，请假页列其他类型；选了类型时只列该类型
        /// </summary>
        private void tscobOverTimeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (leaveTab == null) return;
            // A chosen type adds an ATID condition. Choosing type 4 fills the overtime tab and
            // leaves the leave tab empty, because ATID<>4 and ATID=4 cannot both hold. Both views
            // sort by PerNo, then StartDate.
            string type = tscobOverTimeType.ComboBox.SelectedIndex < 0 ? string.Empty : " and ATID=" + tscobOverTimeType.ComboBox.SelectedValue;
            dgvOverTime.DataSource = new DataView(leaveTab, "ATID=4" + type, "PerNo,StartDate", DataViewRowState.CurrentRows);
            dgvLeave.DataSource = new DataView(leaveTab, "ATID<>4" + type, "PerNo,StartDate", DataViewRowState.CurrentRows);
        }

        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            tscobDept.ComboBox.SelectedIndex = -1;
            tscobPerson.ComboBox.SelectedIndex = -1;
            // Setting this index raises SelectedIndexChanged, so the overtime and leave views are
            // refiltered without a type.
            tscobOverTimeType.ComboBox.SelectedIndex = -1;
        }

        private void dgv_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // Column names double as language keys for the headers.
                col.HeaderText = LanguageSet.GetLanName(col.Name);
                col.Visible = !col.Name.EndsWith("Count") && col.Name != "AttType" && col.Name != "ATID";
            }
            // Only the detail grid is shaded, and it is reshaded after every bind.
            if (dgv == dgvDetail) ckbLate_CheckedChanged(sender, e);
        }

        /// <summary>
        /// 按所勾选的项给明细着色（请假的时段按请假着色，不算未签到/未签退）
        /// </summary>
        private void ckbLate_CheckedChanged(object sender, EventArgs e)
        {
            // The detail cells hold localised words, so the comparisons use the translated texts.
            string late = LanguageSet.GetLanName("Late"), leaveEarly = LanguageSet.GetLanName("LeaveEarly"), absent = LanguageSet.GetLanName("Absent"), leave = LanguageSet.GetLanName("Leave1");
            foreach (DataGridViewRow row in dgvDetail.Rows)
                foreach (DataGridViewCell cell in row.Cells)
                {
                    string name = cell.OwningColumn.Name, value = Convert.ToString(cell.Value);
                    // For an AttendanceDate or LeaveDate column, shift checks the paired Detail or
                    // LDetail cell (for example AttendanceDate1 pairs with Detail1). It is true
                    // when that cell is not the leave word and the row's Services is not the
                    // localised "Nulls" text. A "*" is shaded as a missing sign-in or sign-out
                    // only then. For other columns, the lookup is the cell's own column.
                    bool shift = Convert.ToString(row.Cells["Services"].Value) != LanguageSet.GetLanName("Nulls") && Convert.ToString(row.Cells[name.Replace("AttendanceDate", "Detail").Replace("LeaveDate", "LDetail")].Value) != leave;
                    // The first matching rule wins, in this order. With every box unticked, each
                    // cell goes back to Color.Empty.
                    cell.Style.BackColor =
                        ckbLate.Checked && name.Contains("Detail") && value == late ? LateColor :
                        ckbLeaveEarly.Checked && name.Contains("Detail") && value == leaveEarly ? LeaveEarlyColor :
                        ckbAbsent.Checked && name.Contains("Detail") && value == absent ? AbsentColor :
                        ckbRetroactive.Checked && shift && name.StartsWith("AttendanceDate") && value == "*" ? NotLateColor :
                        ckbRetroactive.Checked && shift && name.StartsWith("LeaveDate") && value == "*" ? NotLeaveColor :
                        ckbLeave.Checked && (name == "AskLeave" ? value != string.Empty : name.Contains("Detail") && value == leave) ? LeaveColor :
                        ckbOverTime.Checked && name == "OverTime" && value != string.Empty ? OverTimeColor : Color.Empty;
                }
        }

        private void tsmHideColumn_Click(object sender, EventArgs e)
        {
            // SourceControl is the grid the menu opened on; the column hidden is the one holding
            // that grid's current cell.
            DataGridView dgv = cmDisplyColumn.SourceControl as DataGridView;
            if (dgv != null && dgv.CurrentCell != null)
                dgv.CurrentCell.OwningColumn.Visible = false;
        }

        private DataGridView CurrentGrid()
        {
            return (DataGridView)tcReport.SelectedTab.Controls[0];
        }

        private void tsbtnExport_Click(object sender, EventArgs e)
        {
            AttendanceDetailForm.ExportGrid(CurrentGrid(), saveFileDialog1, tcReport.SelectedTab.Text);
        }

        private void tsbtnPrint_Click(object sender, EventArgs e)
        {
            DataGridView grid = CurrentGrid();
            // An empty grid, including one never bound, shows a message instead of printing.
            if (grid.Rows.Count < 1)
            {
                MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DataGridView dgv = new DataGridView { Size = grid.Size, BackgroundColor = Color.White, RowHeadersVisible = false, AllowUserToAddRows = false };
            // Printing works on a copy. The detail and summary grids hold DataTables and the
            // overtime and leave grids hold DataViews, and both are flattened to a new table so
            // the bound data is not changed.
            DataTable table = grid.DataSource is DataView ? ((DataView)grid.DataSource).ToTable() : ((DataTable)grid.DataSource).DefaultView.ToTable();
            // Hidden columns are removed and visible ones are renamed to their header text. The
            // rename is skipped when the table already has a column with that name, including when
            // the header equals the name.
            foreach (DataGridViewColumn col in grid.Columns)
                if (!col.Visible) table.Columns.Remove(col.Name);
                else if (!table.Columns.Contains(col.HeaderText)) table.Columns[col.Name].ColumnName = col.HeaderText;
            dgv.DataSource = table;
            using (PrintForm print = new PrintForm(dgv, tcReport.SelectedTab.Text))
                print.ShowDialog();
        }
    }
}
