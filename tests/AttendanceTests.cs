/*
 * Integration tests that seed a SQL Server database with people, shifts, schedules, punches, leave
 * and corrections, then check the DataTables returned by the detail, summary and abnormal screens'
 * Statistic methods. The constructor runs before each test. It links the connection and loads the
 * English language file, so that expected texts can be read back through LanguageSet. It then
 * inserts one person through the BLL managers and a whole week of data as one SQL batch. Each test
 * instance draws fresh user numbers and GUIDs, so the assertions filter on keys that no earlier
 * run wrote. The abnormal test adds more rows before its later checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageForm;
using CardReaderManageModel;
using CardReaderManagerBLL;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>
    /// The attendance reports (detail, summary, abnormal) computed by the screens' own code from records in the database:
    /// a person on a fixed 09:00-18:00 shift punches on time on Monday, late on Tuesday and not at all on Wednesday;
    /// and a week on the seeded default shift: Alice late, early, absent, then on sick leave; Bob's Thursday
    /// clock-in a correction; Alice's correction on the Saturday after; and Dan on the day shift on Monday with evening work time
    /// after it, then on the evening shift on Tuesday, clocking in early inside each clock-in window.
    /// </summary>
    [Collection("sql")]
    public class AttendanceTests
    {
        /// <summary>
        /// Seeds the shared counter with a number from 40000 to 59999 taken from the tick count, so
        /// repeated runs against one database are unlikely to reuse user numbers. The 0x7FFFFFFF
        /// mask keeps the remainder non-negative after TickCount wraps.
        /// </summary>
        static int nextUser = 40000 + (Environment.TickCount & 0x7FFFFFFF) % 20000;
        /// <summary>
        /// 4 March 2024 is a Monday, and Week (11 March) is the Monday after; the day offsets below
        /// count from these dates.
        /// </summary>
        static readonly DateTime Monday = new DateTime(2024, 3, 4);
        static readonly DateTime Week = new DateTime(2024, 3, 11);
        /// <summary>
        /// Each initializer bumps the static counter, so one instance gets four consecutive
        /// numbers: if the counter stands at 40000, they are 40001 to 40004.
        /// </summary>
        readonly int wUserID = ++nextUser, alice = ++nextUser, bob = ++nextUser, dan = ++nextUser;
        /// <summary>
        /// These three IDs are fields because the tests use them again: dept as a Statistic filter,
        /// and perID and aliceID for the rows the abnormal test adds.
        /// </summary>
        readonly string dept = Guid.NewGuid().ToString(), perID = Guid.NewGuid().ToString(), aliceID = Guid.NewGuid().ToString();

        public AttendanceTests(SqlServerFixture fixture)
        {
            // One connection carries every manager call and the raw SQL batch below.
            var C = DataConnection.sqlConn;
            LinkSeviceManage.Linkserver(DataConStr.ConnString, "sql");
            // The new object is thrown away, so only the constructor's side effects matter here.
            new UserInfoConfig(UserInfoManager.VUserName("admin", C, null), "sql", "");
            // The texts (the exception types, Yes and No) come from the language file copied beside the tests.
            string lang = Path.Combine(Path.GetDirectoryName(typeof(AttendanceTests).Assembly.Location), "Language", "Language_en-US.xml");
            // LanguageInfoSet is given a path relative to the startup Language folder, so the
            // absolute path of the copied file is turned into a relative URI first.
            LanguageSet.LanguageInfoSet(new Uri(Application.StartupPath + "/Language/").MakeRelativeUri(new Uri(lang)).ToString());
            string serID = Guid.NewGuid().ToString(), evening = Guid.NewGuid().ToString(), danID = Guid.NewGuid().ToString();
            // Ann's registration runs from 2020 to 2030, which brackets every March 2024 date used
            // here.
            Assert.True(PersonInfoManager.InsertParson(new List<PersonInfo> { new PersonInfo {
                PerID = perID, WUserID = wUserID, CName = "Ann", CRemark = "", DeptID = Guid.Empty.ToString(), DevID = "", DwCardNum = "",
                WRegTime = new DateTime(2020, 1, 1), WStopTime = new DateTime(2030, 1, 1), CGateTZ = new byte[3], PerPhoto = new byte[0] } }, C, null));
            // Shift times are hours added to a fixed date; for example, t.AddHours(20.5) is 20:30.
            DateTime t = new DateTime(2000, 1, 1);
            // Day shift 09:00-18:00, with clock-in accepted 08:00-10:00 and clock-out 17:00-20:00.
            Assert.True(ServiceInfoManager.Insert(new ServiceInfo { SerID = serID, SerName = "Day", SerColor = "", CreatePer = "", CreateDate = "" }, new List<ServiceDateInfo> { new ServiceDateInfo {
                SerDateID = Guid.NewGuid().ToString(), SerID = serID, SerDateNo = 1, StartDate = t.AddHours(9), EndDate = t.AddHours(18),
                RegistrStart = t.AddHours(8), RegistrEnd = t.AddHours(10), SignOffStart = t.AddHours(17), SignOffEnd = t.AddHours(20) } }, C, null));
            // Evening shift 21:00-23:00, with clock-in 20:30-21:30 and clock-out 22:30-23:30;
            // Dan's 20:50 punches fall inside that clock-in window.
            Assert.True(ServiceInfoManager.Insert(new ServiceInfo { SerID = evening, SerName = "Evening", SerColor = "", CreatePer = "", CreateDate = "" }, new List<ServiceDateInfo> { new ServiceDateInfo {
                SerDateID = Guid.NewGuid().ToString(), SerID = evening, SerDateNo = 1, StartDate = t.AddHours(21), EndDate = t.AddHours(23),
                RegistrStart = t.AddHours(20.5), RegistrEnd = t.AddHours(21.5), SignOffStart = t.AddHours(22.5), SignOffEnd = t.AddHours(23.5) } }, C, null));
            Assert.Equal(1, PersonSchedInfoManager.Insert(new PersonSchedInfo { PSID = Guid.NewGuid().ToString(), PerID = perID, PerNo = wUserID, CreateDate = "", PSType = 0 }, C, null));
            for (DateTime d = Monday; d < Monday.AddDays(3); d = d.AddDays(1))
            {
                // WeekNo is DayOfWeek plus one, so Monday, Tuesday and Wednesday become 2, 3 and
                // 4. PSID holds the person ID here, as it does in the raw inserts below.
                Assert.Equal(1, PersonSchedInfoManager.Insert(new WeekSchedInfo { WSID = Guid.NewGuid().ToString(), PSID = perID, WeekNo = (int)d.DayOfWeek + 1, SerID = serID, PSDate = d }, C, null));
                // Marks each of the three weekdays as a working day.
                WeekWriteManger.Update(new WeekWriteInfo { WeekNo = (int)d.DayOfWeek + 1, WeekContent = true }, C, null);
            }
            // 18.1 hours is 18:06. Ann punches 09:00/18:06 on Monday and 09:30/18:06 on Tuesday,
            // and nothing on Wednesday; Tuesday's 30 minutes late is the "30" asserted in the
            // detail test.
            foreach (DateTime punch in new[] { Monday.AddHours(9), Monday.AddHours(18.1), Monday.AddDays(1).AddHours(9.5), Monday.AddDays(1).AddHours(18.1) })
                Assert.Equal(1, UserLogInfoManager.InserUserLog(new UserLogInfo { ULID = Guid.NewGuid().ToString(), WUserID = wUserID, DevID = "",
                    LYeser = punch.Year.ToString(), LMonth = punch.Month.ToString(), LDay = punch.Day.ToString(), LHour = punch.Hour.ToString(), LMinute = punch.Minute.ToString(), LSecond = "0" }, C, null));

            // a and b are Alice's and Bob's person IDs. sql grows into one batch that runs at the
            // end of the constructor.
            string a = aliceID, b = Guid.NewGuid().ToString(), sql = "insert into DeptInfo(DeptID,DeptName) values('" + dept + "','Week');";
            // Punches written as "day H:mm", the day counted from the given date.
            Func<int, DateTime, string, string> punches = (no, from, list) => string.Concat(list.Split(',').Select(punch => string.Format(
                "insert into UserLogInfo(ULID,WUserID,Years,Months,Days,Hours,Minutes,Seconds) values('{0}',{1},'{2:yyyy}','{2:%M}','{2:%d}','{2:%H}','{2:%m}','0');",
                Guid.NewGuid(), no, from.AddDays(punch[0] - '0') + TimeSpan.Parse(punch.Substring(2)))));
            // Alice: Monday 08:55/18:05; Tuesday 09:20 (20 minutes late); Wednesday 08:50 and
            // 17:30 (30 minutes early); nothing on Thursday or Friday. Bob punches every day
            // except Thursday morning, which only has 18:03. In the punch strings, the first
            // character is a single-digit day offset and the rest is parsed as the time.
            foreach (var p in new[] { Tuple.Create(a, alice, "Alice", "0 8:55,0 18:05,1 9:20,1 18:10,2 8:50,2 17:30"), Tuple.Create(b, bob, "Bob", "0 9:00,0 18:01,1 9:00,1 18:02,2 9:00,2 18:00,3 18:03,4 9:00,4 18:04") })
            {
                sql += string.Format("insert into PersonInfo(PerID,WUserID,CName,DeptID) values('{0}',{1},'{2}','{3}');insert into PersonSchedInfo(PSID,PerID,PerNo,PSType) values('{4}','{0}',{1},0);", p.Item1, p.Item2, p.Item3, dept, Guid.NewGuid());
                // Five schedule rows, Monday to Friday, with WeekNo running from 2 to 6, all on
                // the same shift.
                for (int d = 0; d < 5; d++)
                    sql += string.Format("insert into WeekSchedInfo(WSID,PSID,WeekNo,SerID,PSDate) values('{0}','{1}',{2},'6c1d2f0e-0c1a-4d8e-9b1e-000000000040','{3:yyyy-MM-dd}');", Guid.NewGuid(), p.Item1, d + 2, Week.AddDays(d));
                sql += punches(p.Item2, Week, p.Item4);
            }
            // Dan's department is Guid.Empty, so the department-filtered queries leave him out.
            sql += string.Format("insert into PersonInfo(PerID,WUserID,CName,DeptID) values('{0}',{1},'Dan','{2}');insert into PersonSchedInfo(PSID,PerID,PerNo,PSType) values('{3}','{0}',{1},0);", danID, dan, Guid.Empty, Guid.NewGuid())
                + string.Format("insert into WeekSchedInfo(WSID,PSID,WeekNo,SerID,PSDate) values('{0}','{1}',2,'{2}','{3:yyyy-MM-dd}'),('{4}','{1}',3,'{5}','{6:yyyy-MM-dd}');", Guid.NewGuid(), danID, serID, Monday, Guid.NewGuid(), evening, Monday.AddDays(1))
                + string.Format("insert into PersonWorkTime(PWTID,PerID,PerNo,SerID,PWTDate) values('{0}','{1}',{2},'{3}','{4:yyyy-MM-dd}');", Guid.NewGuid(), danID, dan, evening, Monday);
            // Dan's Monday has a day shift at 08:55/18:05 and evening work time at 20:50/23:00.
            // His Tuesday is the evening shift, again at 20:50/23:00.
            sql += punches(dan, Monday, "0 8:55,0 18:05,0 20:50,0 23:00,1 20:50,1 23:00");
            // Alice's leave covers Friday 15 March, 09:00-18:00. The corrections are Bob's
            // Thursday 14 March 09:00 and Alice's Saturday 16 March 10:00; Saturday falls outside
            // the Week to Week+5 range.
            sql += string.Format("insert into LeaveInfo(LEID,PerID,PerNo,StartDate,EndDate,ATID) values('{0}','{1}',{2},'2024-03-15 09:00:00','2024-03-15 18:00:00',5);", Guid.NewGuid(), a, alice)
                + string.Format("insert into RetroactiveInfo(RTID,PerID,PerNo,RTDate) values('{0}','{1}',{2},'2024-03-14 09:00:00'),('{3}','{4}',{5},'2024-03-16 10:00:00');", Guid.NewGuid(), b, bob, Guid.NewGuid(), a, alice);
            // An error anywhere in the batch surfaces here, in the constructor, before any test
            // body runs.
            new SqlCommand(sql, C).ExecuteNonQuery();
        }

        [Fact]
        public void DetailShowsOnTimeLateAndAbsentDays()
        {
            DataTable detail;
            // Monday to Monday+3 yields three day rows, so the end date is not a reported day.
            using (var form = new AttendanceDetailForm())
                detail = form.Statistic(Monday, Monday.AddDays(3), null, wUserID);

            Assert.Equal(3, detail.Rows.Count);
            // Sorting by ViewDate text puts the rows in Monday-to-Wednesday order for these dates.
            DataRow[] days = detail.Rows.Cast<DataRow>().OrderBy(r => r["ViewDate"].ToString()).ToArray();
            Assert.Equal(new[] { 0, 1, 0 }, days.Select(r => (int)r["LateCount"]));
            Assert.Equal(new[] { 0, 0, 1 }, days.Select(r => (int)r["AbsentCount"]));
            Assert.Equal("30", days[1]["LateMinuteOne"]);
            // "*" stands where Wednesday's missing clock-in time would be.
            Assert.Equal("*", days[2]["AttendanceDateOne"]);

            // The week on the default shift: Bob's Thursday clock-in is a correction inside the clock-in window; Alice's Friday is sick leave
            using (var form = new AttendanceDetailForm())
                detail = form.Statistic(Week, Week.AddDays(5), dept, null);
            // The helper picks the single row for a person whose ViewDate starts with the given
            // day's short date.
            Func<int, int, DataRow> day = (no, d) => detail.Select("PerNo='" + no + "'").Single(r => r["ViewDate"].ToString().StartsWith(Week.AddDays(d).ToShortDateString()));
            // Bob's Thursday clock-in shows 09:00, the time of his correction, and the day is not
            // absent.
            Assert.Equal(new object[] { "09:00", LanguageSet.GetLanName("Normal"), LanguageSet.GetLanName("Normal"), 0 }, new[] { "AttendanceDateOne", "DetailOne", "LDetailOne", "AbsentCount" }.Select(c => day(bob, 3)[c]));
            Assert.Equal(new object[] { LanguageSet.GetLanName("Leave1"), 0 }, new[] { "DetailOne", "AbsentCount" }.Select(c => day(alice, 4)[c]));

            // Dan's Monday evening work time gets an overtime row of its own shift, for the day and over a period
            foreach (DateTime end in new[] { Monday.AddDays(1), Monday.AddDays(2) })
            {
                // Both the one-day range and the two-day range must give exactly one overtime row
                // for Monday.
                using (var form = new AttendanceDetailForm())
                    detail = form.Statistic(Monday, end, null, dan);
                // An overtime row's ViewDate is the short date followed by the OverTime text.
                DataRow overtime = detail.Rows.Cast<DataRow>().Single(r => r["ViewDate"].ToString() == Monday.ToShortDateString() + LanguageSet.GetLanName("OverTime"));
                Assert.Equal(new object[] { "Evening", "20:50" }, new[] { "Services", "AttendanceDateOne" }.Select(c => overtime[c]));
            }
        }

        [Fact]
        public void SummaryCountsShouldAndRealDaysLatenessAndAbsence()
        {
            DataTable summary;
            using (var form = new AttendanceSummaryForm())
                summary = form.Statistic(Monday, Monday.AddDays(3), null, wUserID);

            DataRow ann = summary.Select("Number='" + wUserID + "'").Single();
            // Ann: 3 scheduled days, 2 attended, 1 late (Tuesday), no early leave, 1 absent
            // (Wednesday).
            Assert.Equal(new object[] { 3, 2, 1, 0, 1 }, new[] { "ShouldDay", "RealDay", "Late", "LeaveEarly", "Absent" }.Select(c => ann[c]));

            // The week on the default shift: a correction fills Bob's Thursday clock-in, Alice's leave day is not attended, her Saturday
            // correction is outside the period, and her sick leave over the whole shift is one day
            using (var form = new AttendanceSummaryForm())
                summary = form.Statistic(Week, Week.AddDays(5), dept, null);
            string[] cols = { "ShouldDay", "RealDay", "Late", "LeaveEarly", "Absent", "Reciro", "SickLeave" };
            // Alice attends Monday to Wednesday: late Tuesday, early Wednesday, absent Thursday.
            // Friday's leave counts as 1.0 day of sick leave, a double.
            Assert.Equal(new object[] { 5, 3, 1, 1, 1, 0, 1.0 }, cols.Select(c => summary.Select("Number='" + alice + "'").Single()[c]));
            // Bob attends all five days and has one correction. SickLeave is DBNull, not zero,
            // when there is no leave.
            Assert.Equal(new object[] { 5, 5, 0, 0, 0, 1, DBNull.Value }, cols.Select(c => summary.Select("Number='" + bob + "'").Single()[c]));
        }

        [Fact]
        public void AbnormalListsTheLateArrivalAndTheMissedDayOnly()
        {
            DataTable abnormal;
            using (var form = new AttendanceAbnormalForm())
                abnormal = form.Statistic(Monday, Monday.AddDays(3), null, wUserID);

            // Each row becomes "type date minutes", with the minutes empty when none apply.
            var rows = abnormal.Rows.Cast<DataRow>().Select(r => r["AbnormalType"] + " " + r["ServiceDate"] + " " + r["Minutes"]).ToArray();
            Assert.Contains(LanguageSet.GetLanName("Late") + " 2024-03-05 09:00 30", rows);
            // A missing clock-in has no minutes, which leaves the trailing space.
            Assert.Contains(LanguageSet.GetLanName("NoSignIn") + " 2024-03-06 09:00 ", rows);
            // Monday's punches are on time, so no row mentions that date.
            Assert.DoesNotContain(rows, r => r.Contains("2024-03-04"));

            // Dan clocks in early inside each clock-in window, and Tuesday is checked against Tuesday's evening shift: nothing to list
            using (var form = new AttendanceAbnormalForm())
                Assert.Empty(form.Statistic(Monday, Monday.AddDays(2), null, dan).Rows);

            // The week: Alice's early clock-ins count, and her correction at Thursday's start approves that clock-in only; so does Bob's
            var C = DataConnection.sqlConn;
            // Adds Alice's Thursday 09:00 correction through the manager; each entry in the ID
            // list is written as "PerID:number".
            Assert.True(RetroactiveInfoManager.Insert(new[] { aliceID + ":" + alice }, new RetroactiveInfo { RTDate = Week.AddDays(3).AddHours(9), Reason = "", CreateDate = "" }, C, null));
            using (var form = new AttendanceAbnormalForm())
                rows = form.Statistic(Week, Week.AddDays(5), dept, null).Rows.Cast<DataRow>().Select(r => r["PerNo"] + " " + r["AbnormalType"] + " " + r["ServiceDate"] + " " + r["Minutes"] + " " + r["Reciro"]).ToArray();
            Func<string, string> text = LanguageSet.GetLanName;
            // The sequence must match in order. Monday's 08:55 clock-in is early and not listed;
            // Tuesday is 20 minutes late and Wednesday leaves 30 minutes early (18:00 minus
            // 17:30). On Thursday the correction marks only the clock-in as Yes, and Friday's
            // leave adds no row.
            Assert.Equal(new[] { alice + " " + text("Late") + " 2024-03-12 09:00 20 " + text("No"), alice + " " + text("LeaveEarly") + " 2024-03-13 18:00 30 " + text("No"),
                alice + " " + text("NoSignIn") + " 2024-03-14 09:00  " + text("Yes"), alice + " " + text("NoSignOut") + " 2024-03-14 18:00  " + text("No") }, rows.Where(r => r.StartsWith(alice + " ")));
            // Bob's only row is Thursday's missing clock-in, which the constructor's correction
            // covers.
            Assert.Equal(new[] { bob + " " + text("NoSignIn") + " 2024-03-14 09:00  " + text("Yes") }, rows.Where(r => r.StartsWith(bob + " ")));

            // By the attendance month: an early clock-in on 6 March counts, and a whole-day leave on 13 March covers the shift
            Assert.Equal(1, UserLogInfoManager.InserUserLog(new UserLogInfo { ULID = Guid.NewGuid().ToString(), WUserID = wUserID, DevID = "",
                LYeser = "2024", LMonth = "3", LDay = "6", LHour = "8", LMinute = "55", LSecond = "0" }, C, null));
            // This leave runs from 00:00 to 23:59 on 13 March, so it contains the whole
            // 09:00-18:00 shift.
            new SqlCommand(string.Format("insert into LeaveInfo(LEID,PerID,PerNo,StartDate,EndDate,ATID) values('{0}','{1}',{2},'2024-03-13 00:00:00','2024-03-13 23:59:00',2)", Guid.NewGuid(), perID, wUserID), C).ExecuteNonQuery();
            // The period starts on the rules' MonthStart day in March and runs one month.
            DateTime month = new DateTime(2024, 3, AttendanceRulesManager.GetAttendanceRulesInfo(C, null).MonthStart);
            using (var form = new AttendanceAbnormalForm())
                rows = form.Statistic(month, month.AddMonths(1), null, wUserID).Rows.Cast<DataRow>().Select(r => r["AbnormalType"] + " " + r["ServiceDate"]).ToArray();
            // With the 08:55 clock-in added for 6 March, that day's only remaining entry is the
            // missing 18:00 clock-out.
            Assert.Equal(new[] { text("NoSignOut") + " 2024-03-06 18:00" }, rows.Where(r => r.Contains("2024-03-06")));
            Assert.DoesNotContain(rows, r => r.Contains("2024-03-13"));
        }
    }
}
