/*
 * Drives the data-access services directly against the SQL Server database of the shared "sql"
 * collection, passing DataConnection.sqlConn and a null last argument to every call. Tests that
 * write rows key them with fresh GUIDs, so they clash neither with the seed rows nor with each
 * other, then read them back through the same services. The cases cover the department tree with
 * its re-parenting on delete, the seeded admin and its role rights, duplicate names and keys, and
 * the department shown in the correction list.
 */
using System;
using System.Linq;
using CardReaderManageDAL;
using CardReaderManageModel;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>DAL jobs against the SQL Server stand-in, on the schema and seed rows of CreatedataBase.sql.</summary>
    [Collection("sql")]
    public class DalTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit set it up before any test here runs; nothing from it is
        /// stored.
        /// </summary>
        public DalTests(SqlServerFixture fixture) { }

        [Fact]
        public void DepartmentIsAddedEditedListedAndDeletedWithItsChildrenMovedToTheRoot()
        {
            string root = Guid.Empty.ToString(), parent = Guid.NewGuid().ToString(), child = Guid.NewGuid().ToString();
            // The insert and update calls return the affected row count, so 1 means exactly one
            // row was written.
            Assert.Equal(1, DeptInfoService.InsertDept(new DeptInfo { DeptID = parent, DeptName = "Sales", DeptParent = root, DeptRemark = "" }, DataConnection.sqlConn, null));
            Assert.Equal(1, DeptInfoService.InsertDept(new DeptInfo { DeptID = child, DeptName = "Export", DeptParent = parent, DeptRemark = "" }, DataConnection.sqlConn, null));
            Assert.Equal(1, DeptInfoService.UpdateDept(new DeptInfo { DeptID = parent, DeptName = "Sales EU", DeptParent = root, DeptRemark = "renamed" }, DataConnection.sqlConn, null));

            // The filter string picks the child by key, and Single throws if it matches zero rows
            // or more than one.
            var row = DeptInfoService.GetDeptInfoAll(DataConnection.sqlConn, null).Select("DeptID='" + child + "'").Single();
            // ParentName comes from the parent row, so the rename made two steps earlier shows up
            // here.
            Assert.Equal("Sales EU", row["ParentName"]);

            Assert.True(DeptInfoService.DeleteDept(new[] { parent }, DataConnection.sqlConn, null));
            // A department that no longer exists yields an empty string, not null.
            Assert.Equal("", DeptInfoService.GetDeptNameByID(parent, DataConnection.sqlConn, null));
            // Deleting the parent did not delete the child; its DeptParent now points at the root.
            Assert.Equal(root, DeptInfoService.GetDetpInfoByID(child, DataConnection.sqlConn, null).DeptParent);
        }

        [Fact]
        public void SeededAdminIsListedAndFoundWithTheProgramsPasswordHash()
        {
            var names = UserInfoService.GetUserInfoName(DataConnection.sqlConn, null);
            // The users table lists the seeded "admin" account among its rows.
            Assert.Contains(names.Rows.Cast<System.Data.DataRow>(), r => (string)r["UserName"] == "admin");

            UserInfo admin = UserInfoService.VUserName("admin", DataConnection.sqlConn, null);
            // Tools.GetMD5("admin", "utf-8"): lowercase hex bytes without zero padding.
            Assert.Equal("21232f297a57a5a743894ae4a801fc3", admin.UserPwd.Trim());
            // The seeded admin is stored with state 1.
            Assert.Equal(1, admin.UserState);
            // Tools.Permission/TopPermission: the admin role may see and control every tagged screen.
            var rights = RoleInfoService.GetRoleAutByRoleIDAndAutTag(admin.RoleID, "DeptManage", DataConnection.sqlConn, null).Rows[0];
            // Convert.ToBoolean reads the rights columns whether they come back as bit or as
            // integer values.
            Assert.True(Convert.ToBoolean(rights["SeeRes"]) && Convert.ToBoolean(rights["ControlRes"]));
            // GetAuTagByRoleID lists the screens the role has no right to, so the admin role gets
            // none.
            Assert.Equal(0, RoleInfoService.GetAuTagByRoleID(admin.RoleID, DataConnection.sqlConn, null).Rows.Count);
        }

        [Fact]
        public void DuplicateRoleNameIsCountedAndDuplicateDepartmentKeyIsRefused()
        {
            // The role check counts names as SQL Server compares them: case-insensitively.
            Assert.Equal(1, RoleInfoService.GetRoleNameByName("ADMINISTRATOR", DataConnection.sqlConn, null));

            // Every insert needs a fresh key, because the same DeptID is written twice below.
            var dept = new DeptInfo { DeptID = Guid.NewGuid().ToString(), DeptName = "Stores", DeptParent = Guid.Empty.ToString(), DeptRemark = "" };
            Assert.Equal(1, DeptInfoService.InsertDept(dept, DataConnection.sqlConn, null));
            // The second insert of the same key does not throw; the service turns the refusal into
            // -1.
            Assert.Equal(-1, DeptInfoService.InsertDept(dept, DataConnection.sqlConn, null));
            // The lowercase "stores" still finds the "Stores" row, because the lookup uses the
            // database's case-insensitive comparison.
            Assert.Equal(dept.DeptID, DeptInfoService.GetDeptIDByDeptName("stores", DataConnection.sqlConn, null));
        }

        [Fact]
        public void CorrectionsListNamesThePersonsDepartment()
        {
            // The GUID suffix keeps the name unique, so the DeptName read back at the end can only
            // come from this department.
            var dept = new DeptInfo { DeptID = Guid.NewGuid().ToString(), DeptName = "Workshop " + Guid.NewGuid(), DeptParent = Guid.Empty.ToString(), DeptRemark = "" };
            Assert.Equal(1, DeptInfoService.InsertDept(dept, DataConnection.sqlConn, null));
            // Masking clears the sign bit TickCount takes after it wraps, which keeps the number
            // in 40000–59999; a tick count of 123456 gives 123456 % 20000 = 3456, so the number is
            // 43456.
            var p = new PersonInfo { PerID = Guid.NewGuid().ToString(), WUserID = 40000 + (Environment.TickCount & 0x7FFFFFFF) % 20000, CName = "Corrected", CRemark = "", DeptID = dept.DeptID,
                DevID = "", DwCardNum = "", WRegTime = new DateTime(2020, 1, 1), WStopTime = new DateTime(2030, 1, 1), CGateTZ = new byte[3], PerPhoto = new byte[0] };
            Assert.True(PersonInfoService.InsertParson(new[] { p }, DataConnection.sqlConn, null));
            // As RetroactiveEditForm adds a correction: "PerID:WUserID", which writes no DeptName.
            Assert.True(RetroactiveInfoService.Insert(new[] { p.PerID + ":" + p.WUserID }, new RetroactiveInfo { RTDate = new DateTime(2026, 1, 5, 8, 0, 0), Reason = "", CreateDate = "" }, DataConnection.sqlConn, null));
            // The correction list joins through the person to the department, so DeptName is
            // filled even though the insert wrote none.
            Assert.Equal(dept.DeptName, RetroactiveInfoService.GetRetroactiveTable(DataConnection.sqlConn, null).Select("PerID='" + p.PerID + "'").Single()["DeptName"]);
        }
    }
}
