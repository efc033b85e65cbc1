/*
 * Drives the login window through reflection on its private controls and click handler, then
 * checks the result through the message label, the open forms, the log table and the current-user
 * statics. The constructor loads language texts into a static table before any form is built, so
 * every form in every test reads the same texts. All tests share the "sql" collection fixture, so
 * they run against one database and one set of static connections, and rows written by one test
 * remain for the next. This is why counts are compared before and after a login rather than as
 * absolute values. The role test sets the current user directly instead of logging in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CardReaderManageDAL;
using CardReaderManageForm;
using CardReaderManageModel;
using CardReaderManagerBLL;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>The login as LoginForm performs it, and the role rights MainForm and the list screens apply.</summary>
    [Collection("sql")]
    public class LoginTests
    {
        /// <summary>
        /// Reaches instance members that are not public: the designer's control fields and the
        /// button's event handler.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// xUnit passes the single fixture of the "sql" collection, which has already set the
        /// static DataConnection before any test here runs.
        /// </summary>
        public LoginTests(SqlServerFixture fixture)
        {
            // LanguageSet reads Language\ under the runner's start-up folder: fill its table from the file copied beside the tests.
            var tab = new DataTable();
            // Each child of Texts becomes one row, its element name in the first column and its
            // text in the second; for example an element X holding Y gives the row ("X", "Y").
            tab.Columns.Add("LanCod");
            tab.Columns.Add("LanContent");
            foreach (var text in XDocument.Load(Path.Combine(Path.GetDirectoryName(typeof(LoginTests).Assembly.Location), "Language", "Language_en-US.xml")).Root.Element("Texts").Elements())
            {
                tab.Rows.Add(text.Name.LocalName, text.Value);
            }
            // The table is static, so each test's construction replaces it, and every form built
            // afterwards reads it.
            LanguageSet.LanguageTab = tab;
        }

        /// <summary>
        /// GetField returns null for an unknown name, which makes GetValue throw; a field of
        /// another type fails the cast.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Private).GetValue(form);
        }

        /// <summary>Binds the user list as LoginForm's Load does, types the name and password and presses Login.</summary>
        static string Login(string user, string pwd, Action beforeLogin = null)
        {
            var form = new LoginForm();
            var cob = Field<ComboBox>(form, "cobUserName");
            // The list is bound before Text is set, so the typed name can match a listed entry as
            // it would after the form's Load.
            cob.DataSource = UserInfoManager.GetUserInfoName(DataConnection.sqlConn, DataConnection.oledbConn);
            cob.ValueMember = "UserID";
            cob.DisplayMember = "UserName";
            cob.Text = user;
            Field<TextBox>(form, "txtPwd").Text = pwd;
            // Runs after the list is bound and both fields are filled but before the click, so a
            // test can change the database in between.
            if (beforeLogin != null) beforeLogin();
            // The handler is called directly with a null sender, so no message loop or shown
            // window is needed.
            typeof(LoginForm).GetMethod("btnLogin_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty });
            // An empty message is what a successful login leaves, as the first test asserts.
            return Field<Label>(form, "lblMessage").Text;
        }

        static MainForm OpenMainForm()
        {
            // SingleOrDefault gives null when no MainForm is open and throws if more than one is.
            return Application.OpenForms.OfType<MainForm>().SingleOrDefault();
        }

        [Fact]
        public void RightPasswordOpensMainFormAndLogsTheLogin()
        {
            // Counted first because earlier tests in the shared database may already have written
            // log rows.
            int logs = LogManager.GetLogCount(DataConnection.sqlConn, DataConnection.oledbConn);
            Assert.Equal("", Login("admin", "admin"));

            MainForm main = OpenMainForm();
            Assert.NotNull(main);
            // Disposed so that it does not remain among the open forms, where later tests expect
            // to find none.
            main.Dispose();
            Assert.Equal(UserInfoManager.VUserName("admin", DataConnection.sqlConn, DataConnection.oledbConn).RoleID, UserInfoConfig.RoleID);
            Assert.Equal(logs + 1, LogManager.GetLogCount(DataConnection.sqlConn, DataConnection.oledbConn));
            // Single requires exactly one "User login" row in the shared log table.
            var log = LogManager.GetLogInfo(DataConnection.sqlConn, DataConnection.oledbConn).Select("LogFunction='User login'").Single();
            Assert.Equal("admin", log["LogUser"]);
        }

        [Fact]
        public void AfterTheLoginWindowConnectsTheTemplateAndWorkTimeBatchesAreStored()
        {
            // Nothing but the login window's start-up sets the DAL's own link settings.
            new LinkServer(null, null);
            // The file holds the fixture's connection string and the type sql; deleting it in
            // finally keeps it from reaching other tests even when the handler throws.
            string ini = Path.Combine(Application.StartupPath, "SeverConfiger.ini");
            File.WriteAllLines(ini, new[] { "#LinkConString:" + DataConStr.ConnString, "#LinkType:sql" });
            try
            {
                using (var form = new LoginForm())
                    typeof(LoginForm).GetMethod("ModelWork_RunWorkerCompleted", Private).Invoke(form, new object[] { null, null });
            }
            finally
            {
                File.Delete(ini);
            }

            string perID = Guid.NewGuid().ToString();
            // Masking clears the sign bit because TickCount can turn negative; for example 123456
            // % 20000 = 3456 gives 43456, so numbers fall between 40000 and 59999.
            int user = 40000 + (Environment.TickCount & 0x7FFFFFFF) % 20000;
            // Two rows numbered 1 and 2 for one person, each with an 822-byte buffer and FPLen
            // equal to that length.
            var fingers = new[] { 1, 2 }.Select(no => new PerFingerInfo { PerFiID = Guid.NewGuid().ToString(), PerID = perID, FPNo = no, FPdate = new byte[822], FPLen = 822, WUserID = user }).ToList();
            Assert.True(PerFingerInfoManager.Insert(fingers, DataConnection.sqlConn, DataConnection.oledbConn));
            // A count of 2 shows that both rows of the batch were stored.
            Assert.Equal(2, PerFingerInfoManager.GetPerFingerCount(perID, DataConnection.sqlConn, DataConnection.oledbConn));
            var work = new PersonWorkTime { PWTID = Guid.NewGuid().ToString(), PerID = perID, PerNo = user, SerID = Guid.NewGuid().ToString(), PWTDate = new DateTime(2024, 5, 6) };
            // The same record is passed as both lists.
            Assert.True(PersonWorkTimeManager.Insert(new List<PersonWorkTime> { work }, new List<PersonWorkTime> { work }, DataConnection.sqlConn, DataConnection.oledbConn));
            // Single asserts exactly one row for that person and date.
            Assert.Equal(work.PWTID, PersonWorkTimeManager.GetPerWorkTimeByPerID(perID, work.PWTDate, DataConnection.sqlConn, DataConnection.oledbConn).Rows.Cast<DataRow>().Single()["PWTID"]);
        }

        [Fact]
        public void WrongPasswordAndInactiveUserAreRefused()
        {
            Assert.Equal("Wrong password", Login("admin", "nimda"));
            Assert.Null(OpenMainForm());

            // The stored password is GetMD5 of "secret", while Login types the plain text, so the
            // login must hash it the same way before it reaches the disabled check.
            var clerk = new UserInfo { UserID = Guid.NewGuid().ToString(), UserName = "clerk", UserPwd = Tools.GetMD5("secret", "utf-8"), RoleID = "", CreateDate = DateTime.Now, LoginDate = DateTime.Now, UserState = 1, Remark = "", UserLevel = 2 };
            // One row added returns 1.
            Assert.Equal(1, UserInfoService.AddUserInfo(clerk, DataConnection.sqlConn, DataConnection.oledbConn));
            // Listed while active, disabled before Login is pressed.
            clerk.UserState = 0;
            // The user is bound into the list while active, and the update runs only in
            // beforeLogin, just before the click.
            Assert.Equal("clerk is disabled", Login("clerk", "secret", () => UserInfoService.UpdateUserInfo(clerk, DataConnection.sqlConn, DataConnection.oledbConn)));
            Assert.Null(OpenMainForm());
        }

        [Fact]
        public void RoleRightsHideMenuItemsAndMakeViewOnlyScreensReadOnly()
        {
            // A new id keeps these role rows apart from earlier runs in the shared database.
            string roleID = Guid.NewGuid().ToString();
            // DeptManage may be seen only (ControlRes 0); Holiday may be seen and changed.
            var rights = new List<RoleAutInfo>
            {
                new RoleAutInfo { RoleAutID = Guid.NewGuid().ToString(), RoleID = roleID, AuID = "1", SeeRes = 1, ControlRes = 0, AuTag = "DeptManage" },
                new RoleAutInfo { RoleAutID = Guid.NewGuid().ToString(), RoleID = roleID, AuID = "3", SeeRes = 1, ControlRes = 1, AuTag = "Holiday" },
            };
            Assert.True(RoleInfoService.InsertRoleInfo(new RoleInfo { RoleID = roleID, RoleName = "Clerks", Remark = "", RoleLevel = 2 }, rights, DataConnection.sqlConn, DataConnection.oledbConn));
            // Sets the current-user statics that MainForm and the list screens read, without going
            // through the login.
            new UserInfoConfig(new UserInfo { UserName = "clerk", RoleID = roleID }, "sql", "");

            using (var main = new MainForm())
            {
                // Flattens one level: the drop-down items under each top-level menu.
                var items = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).ToList();
                // Only items whose Tag has a right stay available; sorting makes the comparison
                // independent of menu order.
                Assert.Equal(new[] { "DeptManage", "Holiday" }, items.Where(i => i.Available).Select(i => i.Tag.ToString()).OrderBy(t => t));
                // The top-level menus themselves all stay available.
                Assert.True(main.MainMenuStrip.Items.Cast<ToolStripItem>().All(i => i.Available));
            }
            // DeptManage may be seen but not changed: its editing buttons are disabled, export stays.
            using (var dept = new DeptForm())
            {
                // Find with true searches nested containers as well.
                var buttons = dept.Controls.Find("toolStrip1", true).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().ToList();
                // Buttons are found by their Tag strings; calling Equals on the literal also works
                // when a Tag is null.
                Assert.False(buttons.Single(b => "Insert".Equals(b.Tag)).Enabled);
                Assert.True(buttons.Single(b => "Export".Equals(b.Tag)).Enabled);
            }
            using (var holiday = new HolidayInfoForm())
            {
                var buttons = holiday.Controls.Find("toolStrip1", true).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().ToList();
                // Holiday has ControlRes 1, so its Insert button stays enabled.
                Assert.True(buttons.Single(b => "Insert".Equals(b.Tag)).Enabled);
            }
        }
    }
}
