/*
 * This is the main window. Each menu click creates a new management or report form and hosts it in
 * pnlMain, disposing the previous one. Schedule deletion, report setup and fingerprint
 * registration open as modal dialogs instead and leave the hosted form in place. The constructor
 * adds the four report items in code, and closing this window ends the application.
 */
using System;
using System.Windows.Forms;
using CardReaderManagerBLL;
using CardReaderManageModel;

namespace CardReaderManageForm
{
    /// <summary>
    /// 主界面：登录后显示，菜单项的Tag即权限标识(AuTag)，无权限的菜单项被隐藏
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            // Added before TopPermission and SetFormLan, so those two calls already see the report
            // items and their Tags.
            tsmAttendanceMenu.DropDownItems.AddRange(new ToolStripItem[] { ReportItem("AttendanceDetail", () => new AttendanceDetailForm()),
                ReportItem("AttendanceSummary", () => new AttendanceSummaryForm()), ReportItem("AttendanceAbnormal", () => new AttendanceAbnormalForm()),
                ReportItem("AttendanceReport", () => new AttendanceReportForm()) });
            Tools.TopPermission(this);
            LanguageSet.SetFormLan(this);
        }

        /// <summary>
        /// 在主界面中显示管理窗体（替换前一个）
        /// </summary>
        private void ShowChild(Form child)
        {
            // Disposing a control also removes it from the panel, so Controls[0] moves on to the
            // next child and the loop stops once the panel is empty.
            while (pnlMain.Controls.Count > 0)
            {
                pnlMain.Controls[0].Dispose();
            }
            // A Form must stop being top-level before it can be added to another control's
            // Controls.
            child.TopLevel = false;
            child.Dock = DockStyle.Fill;
            pnlMain.Controls.Add(child);
            child.Show();
        }

        /// <summary>
        /// 考勤报表菜单项：Tag 即报表窗体的权限标识
        /// </summary>
        private ToolStripMenuItem ReportItem(string tag, Func<Form> report)
        {
            // Name follows the designer pattern, e.g. "AttendanceDetail" becomes
            // "tsmAttendanceDetail".
            ToolStripMenuItem item = new ToolStripMenuItem(tag) { Name = "tsm" + tag, Tag = tag };
            // The factory runs on every click, so each click shows a fresh report form in place of
            // the current child.
            item.Click += delegate { ShowChild(report()); };
            return item;
        }

        private void tsmDept_Click(object sender, EventArgs e)
        {
            ShowChild(new DeptForm());
        }

        private void tsmRole_Click(object sender, EventArgs e)
        {
            ShowChild(new RoleInfoForm());
        }

        private void tsmGateLg_Click(object sender, EventArgs e)
        {
            ShowChild(new GateLgInfoForm());
        }

        private void tsmHoliday_Click(object sender, EventArgs e)
        {
            ShowChild(new HolidayInfoForm());
        }

        private void tsmLeave_Click(object sender, EventArgs e)
        {
            ShowChild(new LeaveInfoForm());
        }

        private void tsmRetroactive_Click(object sender, EventArgs e)
        {
            ShowChild(new RetroactiveInfoForm());
        }

        private void tsmSchedDelete_Click(object sender, EventArgs e)
        {
            // Modal, so the form hosted in the panel stays as it is.
            new SchedDeleteForm().ShowDialog(this);
        }

        private void tsmReportSetUp_Click(object sender, EventArgs e)
        {
            new AttReportSetForm().ShowDialog(this);
        }

        /// <summary>
        /// 选择人员后登记指纹
        /// </summary>
        private void tsmPerson_Click(object sender, EventArgs e)
        {
            // Built in code: a ListBox bound to the person table, showing CName with PerID as the
            // value.
            Form pick = new Form();
            pick.Text = LanguageSet.GetLanName("PleaseSelect") + LanguageSet.GetLanName("Person");
            pick.StartPosition = FormStartPosition.CenterParent;
            ListBox lstPerson = new ListBox();
            lstPerson.Dock = DockStyle.Fill;
            lstPerson.DataSource = PersonInfoManager.GetPersonInfoTable(DataConnection.sqlConn, DataConnection.oledbConn);
            lstPerson.DisplayMember = "CName";
            lstPerson.ValueMember = "PerID";
            // Double-clicking a person confirms just like the OK button.
            lstPerson.DoubleClick += delegate { pick.DialogResult = DialogResult.OK; };
            Button btnOK = new Button();
            btnOK.Text = LanguageSet.GetLanName("Determine");
            btnOK.Dock = DockStyle.Bottom;
            btnOK.DialogResult = DialogResult.OK;
            pick.Controls.Add(lstPerson);
            pick.Controls.Add(btnOK);
            // OK with nothing selected opens nothing; the chosen PerID is passed as a string.
            if (pick.ShowDialog(this) == DialogResult.OK && lstPerson.SelectedValue != null)
            {
                new PersonRegisterFingerForm(lstPerson.SelectedValue.ToString()).ShowDialog(this);
            }
            // Needed because a form shown with ShowDialog is not disposed when it closes.
            pick.Dispose();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the message loop and closes any other open forms, so closing this window quits
            // the program.
            Application.Exit();
        }
    }
}
