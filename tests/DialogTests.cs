/*
 * Opens the list screens' dialogs without showing them and uses reflection to invoke their private
 * Load and button handlers and to set their private controls, then checks the saved data through
 * the BLL managers. The constructor links the service to the test database, logs in as "admin" and
 * loads the English texts before any dialog is created. Click runs a handler while a timer keeps
 * closing any MessageBoxForm, so no modal box blocks the test. Opened must run before any control
 * is set, because Load fills the combos, lists and grids those steps write to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CardReaderManageForm;
using CardReaderManageModel;
using CardReaderManagerBLL;
using NPOI.SS.UserModel;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>
    /// The dialogs the list screens open, driven as a user does: their Load runs, their controls are
    /// set and their button handlers run (message boxes answered), then the data is read back.
    /// </summary>
    [Collection("sql")]
    public class DialogTests
    {
        /// <summary>
        /// These flags match private instance members, which is what the designer makes of the
        /// controls and the event handlers.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The starting device address falls in 60000–64999 and rises with each upload test; a tick
        /// count of 7001 gives 60000 + 7001 % 5000 = 62001.
        /// </summary>
        static int nextAddress = 60000 + (Environment.TickCount & 0x7FFFFFFF) % 5000;
        /// <summary>
        /// This is only shorthand for the connection every manager call takes.
        /// </summary>
        static System.Data.SqlClient.SqlConnection C { get { return DataConnection.sqlConn; } }

        public DialogTests(SqlServerFixture fixture)
        {
            LinkSeviceManage.Linkserver(DataConStr.ConnString, "sql");
            // LogConfig writes each save under the logged-in user.
            new UserInfoConfig(new UserInfo { UserName = "admin" }, "sql", string.Empty);
            // The texts come from the language file copied beside the tests (LanguageSet reads Language\ under the start-up folder).
            string lang = Path.Combine(Path.GetDirectoryName(typeof(DialogTests).Assembly.Location), "Language", "Language_en-US.xml");
            // The language file is passed as a URI relative to the start-up Language/ folder,
            // because that folder is where LanguageSet resolves it.
            LanguageSet.LanguageInfoSet(new Uri(Application.StartupPath + "/Language/").MakeRelativeUri(new Uri(lang)).ToString());
        }

        static T Ctl<T>(Form form, string name)
        {
            // GetField returns null for an unknown name, so a misspelled control name fails here
            // with a NullReferenceException.
            return (T)form.GetType().GetField(name, Private).GetValue(form);
        }

        /// <summary>Runs a handler of the form; message boxes it shows are closed as a user would.</summary>
        static void Click(Form form, string handler, EventArgs args = null)
        {
            // A Windows Forms timer ticks on this thread's message loop, so it fires while a
            // dialog opened by the handler is pumping messages, and it checks ten times a second.
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                // ToList copies the matches first, because closing a form changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    box.Close();
            };
            closer.Start();
            try
            {
                // The handler gets a null sender. An exception it throws comes back wrapped in a
                // TargetInvocationException, and an unknown handler name fails with a
                // NullReferenceException.
                form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { null, args ?? EventArgs.Empty });
            }
            finally
            {
                // Disposing the timer stops it, so it cannot close boxes opened later in the test.
                closer.Dispose();
            }
        }

        static T Opened<T>(T form) where T : Form
        {
            // Load goes through Click, so any message box it raises is closed too; the handler is
            // found by the "<TypeName>_Load" naming.
            Click(form, form.GetType().Name + "_Load");
            return form;
        }

        [Fact]
        public void DepartmentAddedUnderAParentAndEditedReadsBack()
        {
            // An empty ID opens the dialog for a new department, and an existing ID opens it for
            // editing, as further down.
            DeptEditForm add = Opened(new DeptEditForm(string.Empty));
            // The spaces around the name are trimmed on save, which is why the row is then found
            // as "Sales".
            Ctl<TextBox>(add, "txtDeptName").Text = " Sales ";
            Ctl<TextBox>(add, "txtRemark").Text = "ground floor";
            Click(add, "btnSave_Click");
            // A successful save sets DialogResult.Yes; a refused one leaves it at None, as the
            // next test shows.
            Assert.Equal(DialogResult.Yes, add.DialogResult);
            DataRow sales = DeptInfoManager.GetDeptInfoAll(C, null).Select().Single(r => r["DeptName"].ToString() == "Sales");
            // With no parent chosen, the department is stored under the Guid.Empty root.
            Assert.Equal(new object[] { Guid.Empty.ToString(), "ground floor" }, new object[] { sales["DeptParent"].ToString(), sales["DeptRemark"].ToString() });

            DeptEditForm child = Opened(new DeptEditForm(string.Empty));
            Ctl<TextBox>(child, "txtDeptName").Text = "Sales north";
            // The parent combo's value is the DeptID.
            Ctl<ComboBox>(child, "cobParent").SelectedValue = sales["DeptID"].ToString();
            Click(child, "btnSave_Click");

            // Editing loads the record; the department itself and its children are not offered as its parent.
            DeptEditForm edit = Opened(new DeptEditForm(sales["DeptID"].ToString()));
            Assert.Equal("Sales", Ctl<TextBox>(edit, "txtDeptName").Text);
            // The combo is bound to a DataTable, so its rows show exactly which parents are
            // offered.
            List<string> parents = ((DataTable)Ctl<ComboBox>(edit, "cobParent").DataSource).Select().Select(r => r["DeptName"].ToString()).ToList();
            Assert.DoesNotContain("Sales", parents);
            Assert.DoesNotContain("Sales north", parents);
            Ctl<TextBox>(edit, "txtDeptName").Text = "Sales and marketing";
            Click(edit, "btnSave_Click");
            Assert.Equal(DialogResult.Yes, edit.DialogResult);
            Assert.Equal("Sales and marketing", DeptInfoManager.GetDetpInfoByID(sales["DeptID"].ToString(), C, null).DeptName);
            // The child added under Sales now shows the new name as its parent name.
            Assert.Contains(DeptInfoManager.GetDeptInfoAll(C, null).Select(), r => r["DeptName"].ToString() == "Sales north" && r["ParentName"].ToString() == "Sales and marketing");
        }

        [Fact]
        public void EmptyNamesAreRefusedWithAMessage()
        {
            int depts = DeptInfoManager.GetDeptInfo(C, null).Rows.Count;
            DeptEditForm dept = Opened(new DeptEditForm(string.Empty));
            // A name of only spaces counts as empty.
            Ctl<TextBox>(dept, "txtDeptName").Text = "   ";
            Click(dept, "btnSave_Click");
            // The refusal appears in lblMessage, not as a box, and the dialog stays open.
            Assert.NotEqual(string.Empty, Ctl<Label>(dept, "lblMessage").Text);
            Assert.Equal(DialogResult.None, dept.DialogResult);
            Assert.Equal(depts, DeptInfoManager.GetDeptInfo(C, null).Rows.Count);

            int roles = RoleInfoManager.GetRole(C, null).Rows.Count;
            RoleEditForm role = Opened(new RoleEditForm(string.Empty));
            // The role dialog is saved without a name ever being typed.
            Click(role, "btnSave_Click");
            Assert.NotEqual(string.Empty, Ctl<Label>(role, "lblMessage").Text);
            Assert.Equal(roles, RoleInfoManager.GetRole(C, null).Rows.Count);
        }

        /// <summary>An access group with a number, as GateAGInfoForm stores it.</summary>
        static GateAGInfo NewAccessGroup(int no)
        {
            // GateAG holds three zeroed bytes; the insert returns the row count 1.
            GateAGInfo ag = new GateAGInfo { AGID = Guid.NewGuid().ToString(), AGName = "Group " + no, AGNo = no, Remark = "", DevID = "", GateAG = new byte[3] };
            Assert.Equal(1, GateInfoManager.InsertAG(ag, C, null));
            return ag;
        }

        [Fact]
        public void LockGroupSavedWithItsTickedAccessGroups()
        {
            // The groups are numbered 7 and 9, and those numbers are what the lock group bytes
            // store.
            GateAGInfo first = NewAccessGroup(7), second = NewAccessGroup(9);
            GateAgEditForm form = Opened(new GateAgEditForm(string.Empty));
            Ctl<NumericUpDown>(form, "nudLGNo").Value = 4;
            Ctl<TextBox>(form, "txtLGName").Text = "Vault";
            CheckedListBox groups = Ctl<CheckedListBox>(form, "clbAG");
            // Each list item reads as the number, two spaces, then the name; 9 is ticked before 7
            // on purpose.
            groups.SetItemChecked(groups.Items.IndexOf("9  Group 9"), true);
            groups.SetItemChecked(groups.Items.IndexOf("7  Group 7"), true);
            Click(form, "btnSave_Click");
            Assert.Equal(DialogResult.Yes, form.DialogResult);

            string lgID = GateInfoManager.GetGateLGInfo(C, null).Select().Single(r => r["LGName"].ToString() == "Vault")["LGID"].ToString();
            GateLGInfo saved = GateInfoManager.GetGateLGByID(lgID, C, null);
            Assert.Equal(4, saved.LGNO);
            // GateLG is five bytes of access-group numbers padded with zeros, with 7 ahead of 9
            // although 9 was ticked first.
            Assert.Equal(new byte[] { 7, 9, 0, 0, 0 }, saved.GateLG);
            // One link row is kept per ticked group, read back in the same order.
            Assert.Equal(new[] { first.AGID, second.AGID }, GateInfoManager.GetGateLGAGByLGID(lgID, C, null).Select().Select(r => r["AGID"].ToString()));

            // Editing rewrites the ticked groups.
            GateAgEditForm edit = Opened(new GateAgEditForm(lgID));
            CheckedListBox ticked = Ctl<CheckedListBox>(edit, "clbAG");
            // Opening for edit restores both ticks from the stored links.
            Assert.Equal(2, ticked.CheckedItems.Count);
            ticked.SetItemChecked(ticked.Items.IndexOf("7  Group 7"), false);
            Click(edit, "btnSave_Click");
            // After 7 is unticked, 9 moves to the first byte and the rest stay zero.
            Assert.Equal(new byte[] { 9, 0, 0, 0, 0 }, GateInfoManager.GetGateLGByID(lgID, C, null).GateLG);
            Assert.Equal(new[] { second.AGID }, GateInfoManager.GetGateLGAGByLGID(lgID, C, null).Select().Select(r => r["AGID"].ToString()));
        }

        [Fact]
        public void TimeZoneAndAnAccessGroupUsingItAreSaved()
        {
            // This one dialog holds both the time-zone editor and the access-group editor, and
            // both are used below.
            GateAGInfoForm form = Opened(new GateAGInfoForm());
            Ctl<NumericUpDown>(form, "nudTZNo").Value = 12;
            Ctl<TextBox>(form, "txtTZName").Text = "Office hours";
            DataGridView days = Ctl<DataGridView>(form, "dgvTZDetail");
            // Times are entered as H:mm text and stored as hhmm integers: 8:30 becomes 830 and
            // 17:45 becomes 1745. Row 0 is Monday.
            days.Rows[0].Cells["StartTime"].Value = "8:30";
            days.Rows[0].Cells["EndTime"].Value = "17:45";
            Click(form, "btnTZSave_Click");
            DataRow tz = GateInfoManager.GetGateTZ(C, null).Select().Single(r => r["RKEName"].ToString() == "Office hours");
            Assert.Equal(12, Convert.ToInt32(tz["RKENo"]));
            DataRow monday = GateInfoManager.GetGateTZDetailByRKEID(tz["RKEID"].ToString(), C, null).Select().Single(r => r["DateContent"].ToString() == "Monday");
            Assert.Equal(new[] { 830, 1745 }, new[] { Convert.ToInt32(monday["StartTime"]), Convert.ToInt32(monday["EndTime"]) });

            // A time that is no time is refused.
            days.Rows[1].Cells["EndTime"].Value = "25:00";
            // The name is changed so that a wrongly saved zone would be found under "Broken".
            Ctl<TextBox>(form, "txtTZName").Text = "Broken";
            Click(form, "btnTZSave_Click");
            // The bad time is reported in lblMessage, and no zone is written.
            Assert.NotEqual(string.Empty, Ctl<Label>(form, "lblMessage").Text);
            Assert.DoesNotContain(GateInfoManager.GetGateTZ(C, null).Select(), r => r["RKEName"].ToString() == "Broken");

            Ctl<NumericUpDown>(form, "nudAGNo").Value = 6;
            Ctl<TextBox>(form, "txtAGName").Text = "Staff";
            // The first time-zone combo takes the zone's RKEID as its value.
            Ctl<ComboBox>(form, "cobTZ1").SelectedValue = tz["RKEID"].ToString();
            Click(form, "btnAGSave_Click");
            DataRow ag = GateInfoManager.GetGateAG(C, null).Select().Single(r => r["AGName"].ToString() == "Staff");
            // The first of the group's three bytes gets the zone number 12, and the slots left
            // unset stay 0.
            Assert.Equal(new byte[] { 12, 0, 0 }, (byte[])ag["GateAG"]);
            Assert.Equal(tz["RKEID"].ToString(), GateInfoManager.GetGateAgTZByAgID(ag["AGID"].ToString(), C, null).Rows[0]["RKEID"].ToString());
        }

        [Fact]
        public void LockGroupUploadReachesTheDeviceAndIsMarkedUploaded()
        {
            // The name uses the old counter value and the address the incremented one; a counter
            // of 61234 gives "Gate 61234" at address "61235".
            DevicrLinkInfo dev = new DevicrLinkInfo
            {
                DevID = Guid.NewGuid().ToString(), DevName = "Gate " + nextAddress, DevCom = "COM1", Baudrate = 9600, DataBit = 8, StopBit = 1,
                DeviceAdd = (++nextAddress).ToString(), PassWord = "0", Rport = 5005, IPAddress = "127.0.0.1", LinkType = "TCP/IP"
            };
            Assert.Equal(1, DeviceLinkManager.InsertDeviceLink(dev, C, null));
            GateLGInfo lg = new GateLGInfo { LGID = Guid.NewGuid().ToString(), LGName = "Night door", LGNO = 2, Remark = "", GateLG = new byte[] { 3, 1, 0, 0, 0 } };
            Assert.Equal(1, GateInfoManager.InsertLG(lg, C, null));

            // Devices are passed as comma-terminated IDs and lock groups as comma-terminated
            // "ID:Name" pairs.
            GateUploadForm form = new GateUploadForm(dev.DevID + ",", lg.LGID + ":" + lg.LGName + ",", 3);
            BackgroundWorker work = new BackgroundWorker { WorkerReportsProgress = true };
            // DoWork is invoked directly with a worker that reports progress, so the upload runs
            // to the end on the test thread.
            typeof(GateUploadForm).GetMethod("UploadWork_DoWork", Private).Invoke(form, new object[] { work, new DoWorkEventArgs(null) });

            IList<GateLGInfo> groups = new List<GateLGInfo>();
            string message = string.Empty;
            // The groups are read back from the device itself: connect, fetch and then disconnect.
            Assert.True(DeviceLinkOperation.DeviceLink(dev.DevID, C, null));
            DeviceLinkOperation.GetGateLG(dev.DevID, ref groups, ref message, "en");
            DeviceLinkOperation.DeviceDeConnection();
            // The bytes for lock group number 2 are expected at index 1 of the list read from the
            // device.
            Assert.Equal(new byte[] { 3, 1, 0, 0, 0 }, groups[1].GateLG);
            // After the upload, the stored lock group is flagged IfUp.
            Assert.True(Convert.ToBoolean(GateInfoManager.GetGateLGInfo(C, null).Select().Single(r => r["LGID"].ToString() == lg.LGID)["IfUp"]));
        }

        [Fact]
        public void LeaveRecordedForAPersonAndItsTypeIsThenKeptFromDeletion()
        {
            PersonInfo p = new PersonInfo
            {
                PerID = Guid.NewGuid().ToString(), WUserID = 30000 + (Environment.TickCount & 0x7FFFFFFF) % 9000, CName = "Dana Roe", CRemark = "", DeptID = Guid.Empty.ToString(),
                DevID = "", DwCardNum = "0", WRegTime = new DateTime(2020, 1, 1), WStopTime = new DateTime(2030, 1, 1), CGateTZ = new byte[3], PerPhoto = new byte[0]
            };
            // A person must exist before the leave dialog can offer it in cobPerson.
            Assert.True(PersonInfoManager.InsertParson(new List<PersonInfo> { p }, C, null));

            AttendanceTypeForm types = Opened(new AttendanceTypeForm());
            Ctl<TextBox>(types, "txtATName").Text = "Study leave";
            Click(types, "btnSave_Click");
            DataRow study = AttendanceTypeManager.GetAttendanceType(C, null).Select().Single(r => r["ATName"].ToString() == "Study leave");

            // Two empty IDs open the dialog for a new leave record.
            LeaveEditForm leave = Opened(new LeaveEditForm(string.Empty, string.Empty));
            Ctl<ComboBox>(leave, "cobPerson").SelectedValue = p.PerID;
            // The type combo's value is the integer ATID, not its text.
            Ctl<ComboBox>(leave, "cobATType").SelectedValue = Convert.ToInt32(study["ATID"]);
            Ctl<DateTimePicker>(leave, "dtpStartDate").Value = new DateTime(2024, 3, 4, 9, 0, 0);
            Ctl<DateTimePicker>(leave, "dtpEndDate").Value = new DateTime(2024, 3, 5, 18, 0, 0);
            Ctl<TextBox>(leave, "txtReason").Text = "exam";
            Click(leave, "btnSave_Click");
            Assert.Equal(DialogResult.Yes, leave.DialogResult);
            // The date range covers March 2024, so the leave of 4–5 March is found.
            DataRow saved = LeaveInfoManager.GetLeaveInfo(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), C, null).Select().Single(r => r["PerID"].ToString() == p.PerID);
            // PerNo carries the person's WUserID, and the end date keeps its time of day.
            Assert.Equal(new object[] { "Study leave", p.WUserID, "exam", new DateTime(2024, 3, 5, 18, 0, 0) },
                new object[] { saved["ATName"].ToString(), Convert.ToInt64(saved["PerNo"]), saved["Reason"].ToString(), Convert.ToDateTime(saved["EndDate"]) });

            // The type is in use now, so deleting it is refused.
            types = Opened(new AttendanceTypeForm());
            DataGridView grid = Ctl<DataGridView>(types, "dgvType");
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ATName"].Value.ToString() == "Study leave").Index;
            // The cell click selects the row that btnDel_Click then acts on, so it must come
            // first.
            Click(types, "dgvType_CellClick", new DataGridViewCellEventArgs(0, row));
            Click(types, "btnDel_Click");
            Assert.NotEqual(string.Empty, Ctl<Label>(types, "lblMessage").Text);
            // The type's name can still be looked up, so the row was not deleted.
            Assert.Equal("Study leave", AttendanceTypeManager.GetATNameByID(study["ATID"].ToString(), C, null));
        }

        [Fact]
        public void RoleSavedWithItsRightsGivesThemToTheRole()
        {
            RoleEditForm form = Opened(new RoleEditForm(string.Empty));
            Ctl<TextBox>(form, "txtRoleName").Text = "Clerk";
            // The rights grid has one row per screen tag, with SeeRes and ControlRes check cells.
            foreach (DataGridViewRow row in Ctl<DataGridView>(form, "dgvAut").Rows)
            {
                if (row.Cells["AuTag"].Value.ToString() == "DeptManage") row.Cells["SeeRes"].Value = true;
                if (row.Cells["AuTag"].Value.ToString() == "Leave") row.Cells["ControlRes"].Value = true;
            }
            Click(form, "btnSave_Click");
            Assert.Equal(DialogResult.Yes, form.DialogResult);
            string roleID = RoleInfoManager.GetRole(C, null).Select().Single(r => r["RoleName"].ToString() == "Clerk")["RoleID"].ToString();
            // The role list takes its first row for the built-in administrator.
            Assert.Equal(1, Convert.ToInt32(RoleInfoManager.GetRole(C, null).Rows[0]["RoleLevel"]));

            DataRow dept = RoleInfoManager.GetRoleAutByRoleIDAndAutTag(roleID, "DeptManage", C, null).Rows[0];
            DataRow leave = RoleInfoManager.GetRoleAutByRoleIDAndAutTag(roleID, "Leave", C, null).Rows[0];
            // DeptManage may be seen but not controlled, and Leave may be both seen and
            // controlled.
            Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { dept["SeeRes"], dept["ControlRes"], leave["SeeRes"], leave["ControlRes"] }.Select(Convert.ToInt32));
            // Screens without a right are the ones MainForm hides.
            Assert.Contains("Holiday", RoleInfoManager.GetAuTagByRoleID(roleID, C, null).Select().Select(r => r["AuTag"].ToString()));
            // Leave has a right, so it is not among the tags to hide.
            Assert.DoesNotContain("Leave", RoleInfoManager.GetAuTagByRoleID(roleID, C, null).Select().Select(r => r["AuTag"].ToString()));

            // A second role of the same name is refused.
            RoleEditForm again = Opened(new RoleEditForm(string.Empty));
            Ctl<TextBox>(again, "txtRoleName").Text = "Clerk";
            Click(again, "btnSave_Click");
            // Exactly one role named Clerk exists, so the second save wrote nothing.
            Assert.Single(RoleInfoManager.GetRole(C, null).Select(), r => r["RoleName"].ToString() == "Clerk");
        }

        /// <summary>
        /// Both filter indexes must give the same sheet content.
        /// </summary>
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void ExportedWorkbookHoldsTheGridsVisibleColumnsAndRows(int filterIndex)
        {
            DataTable table = new DataTable();
            table.Columns.Add("DeptID");
            table.Columns.Add("DeptName");
            table.Columns.Add("Staff", typeof(int));
            table.Rows.Add("x1", "Sales", 12);
            table.Rows.Add("x2", "Stores", 3);
            // Only the declared columns appear, and no empty new-row placeholder is added that
            // could become a data row.
            DataGridView grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false };
            // The checkbox column and the hidden DeptID column are both left out of the export;
            // only Department and Staff remain.
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Change" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "DeptID", Name = "DeptID", Visible = false });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "DeptName", Name = "DeptName", HeaderText = "Department" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Staff", Name = "Staff", HeaderText = "Staff" });
            // The grid gets a parent form, which gives it the binding context it needs to create
            // rows from the DataSource.
            new Form().Controls.Add(grid);
            grid.DataSource = table;

            MemoryStream ms = NpoIHepler.Export(grid, "Department list", filterIndex);
            // ToArray works even on a stream left at its end or closed, and the fresh stream
            // starts at position 0 for WorkbookFactory.
            ISheet sheet = WorkbookFactory.Create(new MemoryStream(ms.ToArray())).GetSheet("Department list");
            Assert.Equal(new[] { "Department", "Staff" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
            // The int column is written as numeric cells, so 12 reads back as the double 12.0.
            Assert.Equal(new object[] { "Sales", 12.0, "Stores", 3.0 }, new object[] {
                sheet.GetRow(1).GetCell(0).StringCellValue, sheet.GetRow(1).GetCell(1).NumericCellValue,
                sheet.GetRow(2).GetCell(0).StringCellValue, sheet.GetRow(2).GetCell(1).NumericCellValue });
            // LastRowNum counts from zero, so a header plus two data rows gives 2.
            Assert.Equal(2, sheet.LastRowNum);
        }

        [Fact]
        public void DataUpdateFileAppliedRaisesTheDataVersion()
        {
            int current = DataVerManager.GetDataVerInfo(C, null).VerContent;
            string xml = Path.Combine(Path.GetTempPath(), "DataUpdate-" + Guid.NewGuid().ToString("N") + ".XML");
            // Only the third entry is expected to run: the first's DataVer is the current version,
            // not a newer one, and the second has DataType 2.
            File.WriteAllText(xml, "<DataUpdate><FileVer>" + (current + 1) + "</FileVer>"
                + "<Update><DataVer>" + current + "</DataVer><DataType>1</DataType><DUContent>insert into AttendanceType(ATID,ATName) values(901,'Old step')</DUContent></Update>"
                + "<Update><DataVer>" + (current + 1) + "</DataVer><DataType>2</DataType><DUContent>insert into AttendanceType(ATID,ATName) values(902,'Access step')</DUContent></Update>"
                + "<Update><DataVer>" + (current + 1) + "</DataVer><DataType>1</DataType><DUContent>insert into AttendanceType(ATID,ATName) values(903,'New step')</DUContent><Remark>adds a type</Remark></Update>"
                + "</DataUpdate>");

            // As LoginForm does when the file is newer than the database.
            DataUpdateForm form = Opened(new DataUpdateForm(xml, current + 1, false, true, current));
            // The update handler runs the file's statements and sets Yes once all of them succeed.
            Click(form, "btnUpdate_Click");
            Assert.Equal(DialogResult.Yes, form.DialogResult);
            DataVerManager.Update(current + 1, C, null);
            File.Delete(xml);

            Assert.Equal(current + 1, DataVerManager.GetDataVerInfo(C, null).VerContent);
            // Missing types yield an empty string, so only 903 was inserted.
            Assert.Equal(new[] { "", "", "New step" }, new[] { "901", "902", "903" }.Select(id => AttendanceTypeManager.GetATNameByID(id, C, null)));
            // The applied entry is kept in the update history along with its Remark.
            Assert.Contains(DataUpdateManager.GetDataUpdate(1, C, null).Select(), r => Convert.ToInt32(r["DataVer"]) == current + 1 && r["Remark"].ToString() == "adds a type");
        }

        [Fact]
        public void DataUpdateFileWithAFailingStatementIsNotApplied()
        {
            int current = DataVerManager.GetDataVerInfo(C, null).VerContent;
            // The history row count is taken first, so the test can show later that no row was
            // added.
            int history = DataUpdateManager.GetDataUpdate(C, null).Rows.Count;
            string xml = Path.Combine(Path.GetTempPath(), "DataUpdate-" + Guid.NewGuid().ToString("N") + ".XML");
            // The first statement is valid and the second names a missing table, so the second one
            // fails.
            File.WriteAllText(xml, "<DataUpdate><FileVer>" + (current + 1) + "</FileVer>"
                + "<Update><DataVer>" + (current + 1) + "</DataVer><DataType>1</DataType><DUContent>insert into AttendanceType(ATID,ATName) values(904,'Undone step')</DUContent></Update>"
                + "<Update><DataVer>" + (current + 1) + "</DataVer><DataType>1</DataType><DUContent>insert into NoSuchTable(ID) values(1)</DUContent></Update>"
                + "</DataUpdate>");

            DataUpdateForm form = Opened(new DataUpdateForm(xml, current + 1, false, true, current));
            Click(form, "btnUpdate_Click");
            File.Delete(xml);

            // No: LoginForm then keeps the data version and the file.
            Assert.Equal(DialogResult.No, form.DialogResult);
            // Neither a history row nor type 904 remains, so the valid statement that ran first is
            // undone along with the failing one.
            Assert.Equal(history, DataUpdateManager.GetDataUpdate(C, null).Rows.Count);
            Assert.Equal("", AttendanceTypeManager.GetATNameByID("904", C, null));
        }
    }
}
