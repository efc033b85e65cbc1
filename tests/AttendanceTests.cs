using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CardReaderManageForm;
using CardReaderManageModel;
using CardReaderManagerBLL;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>
    /// The attendance reports (detail, summary, abnormal) computed by the screens' own code from records in the database:
    /// a person on a fixed 09:00-18:00 shift punches on time on Monday, late on Tuesday and not at all on Wednesday.
    /// </summary>
    [Collection("sql")]
    public class AttendanceTests
    {
        static int nextUser = 40000 + (Environment.TickCount & 0x7FFFFFFF) % 20000;
        static readonly DateTime Monday = new DateTime(2024, 3, 4);
        readonly int wUserID = ++nextUser;

        public AttendanceTests(SqlServerFixture fixture)
        {
            var C = DataConnection.sqlConn;
            LinkSeviceManage.Linkserver(DataConStr.ConnString, "sql");
            new UserInfoConfig(UserInfoManager.VUserName("admin", C, null), "sql", "");
            string perID = Guid.NewGuid().ToString(), serID = Guid.NewGuid().ToString();
            Assert.True(PersonInfoManager.InsertParson(new List<PersonInfo> { new PersonInfo {
                PerID = perID, WUserID = wUserID, CName = "Ann", CRemark = "", DeptID = Guid.Empty.ToString(), DevID = "", DwCardNum = "",
                WRegTime = new DateTime(2020, 1, 1), WStopTime = new DateTime(2030, 1, 1), CGateTZ = new byte[3], PerPhoto = new byte[0] } }, C, null));
            DateTime t = new DateTime(2000, 1, 1);
            Assert.True(ServiceInfoManager.Insert(new ServiceInfo { SerID = serID, SerName = "Day", SerColor = "", CreatePer = "", CreateDate = "" }, new List<ServiceDateInfo> { new ServiceDateInfo {
                SerDateID = Guid.NewGuid().ToString(), SerID = serID, SerDateNo = 1, StartDate = t.AddHours(9), EndDate = t.AddHours(18),
                RegistrStart = t.AddHours(8), RegistrEnd = t.AddHours(10), SignOffStart = t.AddHours(17), SignOffEnd = t.AddHours(20) } }, C, null));
            Assert.Equal(1, PersonSchedInfoManager.Insert(new PersonSchedInfo { PSID = Guid.NewGuid().ToString(), PerID = perID, PerNo = wUserID, CreateDate = "", PSType = 0 }, C, null));
            for (DateTime d = Monday; d < Monday.AddDays(3); d = d.AddDays(1))
            {
                Assert.Equal(1, PersonSchedInfoManager.Insert(new WeekSchedInfo { WSID = Guid.NewGuid().ToString(), PSID = perID, WeekNo = (int)d.DayOfWeek + 1, SerID = serID, PSDate = d }, C, null));
                WeekWriteManger.Update(new WeekWriteInfo { WeekNo = (int)d.DayOfWeek + 1, WeekContent = true }, C, null);
            }
            foreach (DateTime punch in new[] { Monday.AddHours(9), Monday.AddHours(18.1), Monday.AddDays(1).AddHours(9.5), Monday.AddDays(1).AddHours(18.1) })
                Assert.Equal(1, UserLogInfoManager.InserUserLog(new UserLogInfo { ULID = Guid.NewGuid().ToString(), WUserID = wUserID, DevID = "",
                    LYeser = punch.Year.ToString(), LMonth = punch.Month.ToString(), LDay = punch.Day.ToString(), LHour = punch.Hour.ToString(), LMinute = punch.Minute.ToString(), LSecond = "0" }, C, null));
        }

        [Fact]
        public void DetailShowsOnTimeLateAndAbsentDays()
        {
            DataTable detail;
            using (var form = new AttendanceDetailForm())
                detail = form.Statistic(Monday, Monday.AddDays(3), null, wUserID);

            Assert.Equal(3, detail.Rows.Count);
            DataRow[] days = detail.Rows.Cast<DataRow>().OrderBy(r => r["ViewDate"].ToString()).ToArray();
            Assert.Equal(new[] { 0, 1, 0 }, days.Select(r => (int)r["LateCount"]));
            Assert.Equal(new[] { 0, 0, 1 }, days.Select(r => (int)r["AbsentCount"]));
            Assert.Equal("30", days[1]["LateMinuteOne"]);
            Assert.Equal("*", days[2]["AttendanceDateOne"]);
        }

        [Fact]
        public void SummaryCountsShouldAndRealDaysLatenessAndAbsence()
        {
            DataTable summary;
            using (var form = new AttendanceSummaryForm())
                summary = form.Statistic(Monday, Monday.AddDays(3), null, wUserID);

            DataRow ann = summary.Select("Number='" + wUserID + "'").Single();
            Assert.Equal(new object[] { 3, 2, 1, 0, 1 }, new[] { "ShouldDay", "RealDay", "Late", "Leave", "Absent" }.Select(c => ann[c]));
        }

        [Fact]
        public void AbnormalListsTheLateArrivalAndTheMissedDayOnly()
        {
            DataTable abnormal;
            using (var form = new AttendanceAbnormalForm())
                abnormal = form.Statistic(Monday, Monday.AddDays(3), null, wUserID);

            var rows = abnormal.Rows.Cast<DataRow>().Select(r => r["AbnormalType"] + " " + r["ServiceDate"] + " " + r["Minutes"]).ToArray();
            Assert.Contains(LanguageSet.GetLanName("Late") + " 2024-03-05 09:00 30", rows);
            Assert.Contains(LanguageSet.GetLanName("NoSignIn") + " 2024-03-06 09:00 ", rows);
            Assert.DoesNotContain(rows, r => r.Contains("2024-03-04"));
        }
    }
}
