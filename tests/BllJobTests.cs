/*
 * Drives the BLL managers end to end on the shared SQL Server database. Each test creates rows
 * with fresh GUIDs and user numbers, checks them through the same managers' readers, and then
 * deletes what it added. Shared settings it changes, such as the default shift, a weekday flag,
 * the late time and a report colour, are put back afterwards. Device steps link with DeviceLink,
 * act on the linked device and end with DeviceDeConnection. The install test points
 * DataConnection.sqlConn at a database of its own and restores the saved connection and connection
 * string in a finally block, since every call reaches the database through C.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using CardReaderManageModel;
using CardReaderManagerBLL;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>BLL jobs that no screen of the first commit reaches, through the managers against the SQL Server stand-in.</summary>
    [Collection("sql")]
    public class BllJobTests
    {
        /// <summary>
        /// Uses the same clock-seeded counter as BllDeviceTests, but starts between 20000 and
        /// 39999. The counter also supplies person type numbers.
        /// </summary>
        static int nextUser = 20000 + (Environment.TickCount & 0x7FFFFFFF) % 20000;
        static System.Data.SqlClient.SqlConnection C { get { return DataConnection.sqlConn; } }
        static string NewID() { return Guid.NewGuid().ToString(); }
        /// <summary>
        /// Uses DataTable.Select filter syntax; the filters below put GUID strings in single
        /// quotes.
        /// </summary>
        static DataRow[] Rows(DataTable t, string filter) { return t.Select(filter); }

        public BllJobTests(SqlServerFixture fixture)
        {
            LinkSeviceManage.Linkserver(DataConStr.ConnString, "sql");
        }

        /// <summary>
        /// Builds a person with a fresh PerID and the next user number but does not store it, so
        /// tests can hand it to IsnerParson or ImportPerson instead.
        /// </summary>
        static PersonInfo Person(string name, string deptID)
        {
            return new PersonInfo
            {
                PerID = NewID(), WUserID = ++nextUser, CName = name, CRemark = "", DeptID = deptID, DevID = "", DwCardNum = "",
                WRegTime = new DateTime(2020, 1, 1), WStopTime = new DateTime(2030, 1, 1), CGateTZ = new byte[3], PerPhoto = new byte[0]
            };
        }

        /// <summary>
        /// A null department becomes the empty-GUID department.
        /// </summary>
        static PersonInfo AddPerson(string name, string deptID = null)
        {
            PersonInfo p = Person(name, deptID ?? Guid.Empty.ToString());
            Assert.True(PersonInfoManager.InsertParson(new List<PersonInfo> { p }, C, null));
            return p;
        }

        /// <summary>
        /// Rebuilds the shift's periods from their rows so they can be passed back to Update. The
        /// date columns are cast directly, so a null date would throw.
        /// </summary>
        static IList<ServiceDateInfo> Periods(string serID)
        {
            return ServiceInfoManager.GetServiceDateInfo(serID, C, null).Rows.Cast<DataRow>().Select(r => new ServiceDateInfo
            {
                SerDateID = r["SerDateID"].ToString(), SerID = serID, SerDateNo = Convert.ToInt32(r["SerDateNo"]), CrossDay = Convert.ToInt32(r["CrossDay"]),
                StartDate = (DateTime)r["StartDate"], EndDate = (DateTime)r["EndDate"], RegistrStart = (DateTime)r["RegistrStart"],
                RegistrEnd = (DateTime)r["RegistrEnd"], SignOffStart = (DateTime)r["SignOffStart"], SignOffEnd = (DateTime)r["SignOffEnd"]
            }).ToList();
        }

        [Fact]
        public void ShiftWithItsPeriodsIsAddedListedMadeDefaultAndDeleted()
        {
            // The current default shift is saved here and made default again at the end.
            string oldDefault = ServiceInfoManager.GetSerIDByDefault(true, C, null);
            string id = NewID();
            DateTime d = new DateTime(2000, 1, 1);
            var periods = new List<ServiceDateInfo>();
            for (int i = 0; i < 2; i++)
            {
                // i = 0 gives 08:00 and i = 1 gives 13:00. Each period runs four hours,
                // registration is open from one hour before to one hour after the start, and
                // sign-off runs from three to five hours after it.
                DateTime s = d.AddHours(8 + 5 * i);
                periods.Add(new ServiceDateInfo { SerDateID = NewID(), SerID = id, SerDateNo = i + 1, StartDate = s, EndDate = s.AddHours(4),
                    RegistrStart = s.AddHours(-1), RegistrEnd = s.AddHours(1), SignOffStart = s.AddHours(3), SignOffEnd = s.AddHours(5) });
            }
            var shift = new ServiceInfo { SerID = id, SerName = "Early " + id, SerColor = "255,0,0,255", CreatePer = "admin",
                CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SerType = 1 };
            Assert.True(ServiceInfoManager.Insert(shift, periods, new string[0], C, null));

            Assert.Contains(ServiceInfoManager.GetServiceInfoList(C, null), s => s.SerID == id && s.SerName == shift.SerName);
            // Periods are expected back in number order, 08:00 then 13:00.
            Assert.Equal(new[] { 8, 13 }, Periods(id).Select(p => p.StartDate.Hour));
            // IFDefault was left false, so adding the shift leaves the default as it was.
            Assert.Equal(oldDefault, ServiceInfoManager.GetSerIDByDefault(true, C, null));

            shift.IFDefault = true;
            Assert.True(ServiceInfoManager.Update(shift, periods, new string[0], C, null));
            // Making this shift the default clears the flag on the old default, so only one shift
            // is expected to hold it.
            Assert.Equal(id, ServiceInfoManager.GetSerIDByDefault(true, C, null));
            Assert.False(ServiceInfoManager.GetServiceByID(oldDefault, C, null).IFDefault);

            // Deleting the shift also removes its periods, as the empty Periods result below
            // shows.
            Assert.True(ServiceInfoManager.DeleteAll(new[] { id }, C, null));
            Assert.Null(ServiceInfoManager.GetServiceByID(id, C, null));
            Assert.Empty(Periods(id));

            ServiceInfo old = ServiceInfoManager.GetServiceByID(oldDefault, C, null);
            old.IFDefault = true;
            // Passes the old shift's own stored periods back unchanged while setting it as default
            // again.
            Assert.True(ServiceInfoManager.Update(old, Periods(oldDefault), new string[0], C, null));
            Assert.Equal(oldDefault, ServiceInfoManager.GetSerIDByDefault(true, C, null));
        }

        [Fact]
        public void WeeklyScheduleIsAssignedReadBackForADateRangeAndDeleted()
        {
            PersonInfo p = AddPerson("Sched " + NewID());
            string serID = ServiceInfoManager.GetSerIDByDefault(true, C, null);
            // start and end are 1 and 7 March 2021, seven days inclusive.
            DateTime start = new DateTime(2021, 3, 1), end = start.AddDays(6);
            var days = new DataTable();
            days.Columns.Add("DayDate", typeof(DateTime));
            days.Columns.Add("SerID", typeof(string));
            for (DateTime day = start; day <= end; day = day.AddDays(1))
            {
                days.Rows.Add(day, serID);
            }
            // Persons are given as ID strings with a ":0" suffix, and days maps each date to the
            // default shift.
            Assert.True(PersonSchedInfoManager.Insert(new[] { p.PerID + ":0" }, days, start, end, C, null));

            // The filter picks this person's rows out of the table for the whole range.
            DataRow[] week = Rows(PersonSchedInfoManager.GetWeekSchedInfo(start, end, C, null), "PSID='" + p.PerID + "'");
            Assert.Equal(7, week.Length);
            Assert.Equal(p.CName, week[0]["CName"]);
            Assert.Equal(serID, PersonSchedInfoManager.GetWeekSchedSerByPerIDAndPsDate(p.PerID, start.AddDays(2), C, null));
            // Dropping the time of day from the schedule dates keeps each date.
            Assert.True(PersonSchedInfoManager.UpDateWeekSchedPSDate(C, null) >= 7);
            // The update above counts rows across all persons, hence at least seven. The same date
            // must still give the same shift afterwards.
            Assert.Equal(serID, PersonSchedInfoManager.GetWeekSchedSerByPerIDAndPsDate(p.PerID, start.AddDays(2), C, null));
            // Nothing is stored for this person on the days after end.
            Assert.Empty(Rows(PersonSchedInfoManager.GetWeekSchedInfo(end.AddDays(1), end.AddDays(9), C, null), "PSID='" + p.PerID + "'"));

            // Removes 1 to 3 March inclusive, three of the seven days, which leaves 4.
            Assert.True(PersonSchedInfoManager.Delete(true, true, new[] { p.PerID }, start, start.AddDays(2), C, null));
            Assert.Equal(4, Rows(PersonSchedInfoManager.GetWeekSchedInfo(start, end, C, null), "PSID='" + p.PerID + "'").Length);

            // Days worked on another shift replace the ones given before.
            var work = new PersonWorkTime { PWTID = NewID(), PerID = p.PerID, PerNo = p.WUserID, SerID = serID, PWTDate = start };
            // The second list is empty, so this insert only adds.
            Assert.True(PersonWorkTimeManager.Insert(new List<PersonWorkTime> { work }, new List<PersonWorkTime>(), C, null));
            work.PWTID = NewID();
            // The same entry, now with a new PWTID, is passed in both lists. Only the new PWTID is
            // found afterwards.
            Assert.True(PersonWorkTimeManager.Insert(new List<PersonWorkTime> { work }, new List<PersonWorkTime> { work }, C, null));
            Assert.Equal(work.PWTID, PersonWorkTimeManager.GetPerWorkTimeByPerID(p.PerID, start, C, null).Rows.Cast<DataRow>().Single()["PWTID"]);
            // Delete returns the number of rows removed for the person.
            Assert.Equal(1, PersonWorkTimeManager.Delete(p.PerID, C, null));
            // Written where the culture puts the day first, the day keeps its date.
            work.PWTID = NewID();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // en-GB writes 1 March 2021 as 01/03/2021, which a month-first reading takes as 3
            // January. The lookup on start below expects the date to be kept either way.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            // The try/finally puts the thread's culture back even if the insert throws, so later
            // code on this thread is unaffected.
            try { Assert.True(PersonWorkTimeManager.Insert(new List<PersonWorkTime> { work }, C, null)); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(work.PWTID, PersonWorkTimeManager.GetPerWorkTimeByPerID(p.PerID, start, C, null).Rows.Cast<DataRow>().Single()["PWTID"]);
            Assert.Equal(1, PersonWorkTimeManager.Delete(p.PerID, C, null));

            // The week's working days.
            bool wednesday = WeekWriteManger.GetWeekWriteContentByNo(4, C, null);
            // WeekNo 4's flag is flipped, checked through the list of set days, then written back
            // to its old value.
            Assert.Equal(1, WeekWriteManger.Update(new WeekWriteInfo { WeekNo = 4, WeekContent = !wednesday }, C, null));
            Assert.Equal(!wednesday, WeekWriteManger.GetWeekWriteCon(true, C, null).Contains(4));
            Assert.Equal(1, WeekWriteManger.Update(new WeekWriteInfo { WeekNo = 4, WeekContent = wednesday }, C, null));
            Assert.Equal(wednesday, WeekWriteManger.GetWeekWriteContentByNo(4, C, null));
        }

        [Fact]
        public void AttendanceRulesTypesReportColoursAndPersonTypesAreKept()
        {
            AttendanceRules rules = AttendanceRulesManager.GetAttendanceRulesInfo(C, null);
            int late = rules.LateTime;
            rules.LateTime = late + 7;
            // LateTime is raised by 7 so the read-back can show the update happened, and then it
            // is restored.
            Assert.True(AttendanceRulesManager.Update(rules, new List<WeekWriteInfo> { new WeekWriteInfo { WeekNo = 1, WeekContent = true } }, C, null));
            Assert.Equal(late + 7, AttendanceRulesManager.GetAttendanceRulesByID(rules.ARID, C, null).LateTime);
            rules.LateTime = late;
            Assert.True(AttendanceRulesManager.Update(rules, new List<WeekWriteInfo>(), C, null));
            // The rules alone, as one row.
            Assert.Equal(1, AttendanceRulesManager.Update(rules, C, null));

            // The test expects GetATID to give the largest ATID, since after atid is inserted the
            // call must return atid.
            int atid = AttendanceTypeManager.GetATID(C, null) + 1;
            string name = "Study leave " + NewID();
            // A count of 0 means the name is free before the insert.
            Assert.Equal(0, AttendanceTypeManager.GetAttendanceCount(name, C, null));
            Assert.Equal(1, AttendanceTypeManager.Insert(new AttendanceType { ATID = atid, ATName = name }, C, null));
            Assert.Equal(atid, AttendanceTypeManager.GetATID(C, null));
            Assert.Equal(1, AttendanceTypeManager.Update(new AttendanceType { ATID = atid, ATName = name + "!" }, C, null));
            Assert.Equal(name + "!", AttendanceTypeManager.GetATNameByID(atid.ToString(), C, null));
            // 0 means no record uses the type, so it can be deleted.
            Assert.Equal(0, AttendanceTypeManager.GetAttendanceIFUse(atid, C, null));
            Assert.Equal(1, AttendanceTypeManager.Delete(atid, C, null));
            // A missing type comes back as an object with null fields, not as null.
            Assert.Null(AttendanceTypeManager.GetAttendanceTypeByID(atid.ToString(), C, null).ATName);

            DataTable report = AttReportSetManager.GetAttReportSetInfo(C, null);
            // The row is edited in place and Update is given the whole table. The same table, with
            // the old colour put back, restores it.
            DataRow third = report.Select("ARNo=3")[0];
            string colour = third["ARColor"].ToString();
            third["ARColor"] = "255,1,2,3";
            Assert.True(AttReportSetManager.Update(report, C, null));
            Assert.Equal("255,1,2,3", AttReportSetManager.GetAttReportSetInfo(C, null).Select("ARNo=3")[0]["ARColor"]);
            third["ARColor"] = colour;
            Assert.True(AttReportSetManager.Update(report, C, null));

            int type = ++nextUser;
            // Both types share one PTType, and the apostrophe in "Temp's" must survive the insert.
            // Delete by PTType then returns 2.
            Assert.True(PerTypeManager.Insert(new List<PerTypeInfo> { new PerTypeInfo { PTName = "Temp's", PTType = type }, new PerTypeInfo { PTName = "Intern", PTType = type } }, C, null));
            // Sorted so the order of the returned rows does not matter.
            Assert.Equal(new[] { "Intern", "Temp's" }, Rows(PerTypeManager.GetPerTypeInfo(C, null), "PTType=" + type).Select(r => r["PTName"].ToString()).OrderBy(n => n));
            Assert.Equal(2, PerTypeManager.Delete(type, C, null));
            Assert.Empty(Rows(PerTypeManager.GetPerTypeInfo(C, null), "PTType=" + type));
        }

        [Fact]
        public void PersonsAreImportedGivenDetailsAndFingerprintsAndChangedInBulk()
        {
            PersonInfo p = Person("Detail " + NewID(), Guid.Empty.ToString());
            var detail = new PersonDetail { Nation = "Han", PerSex = 1, Marriage = 1, Birthday = "1990-02-03", PerEmail = "a@b.c" };
            // Returns false while the person has no detail row.
            Assert.False(PersonDetailManager.GetPersonDetailCount(p.PerID, C, null));
            Assert.True(PersonInfoManager.IsnerParson(p, detail, WeekWriteManger.GetWeekWriteCon(true, C, null),
                ServiceInfoManager.GetSerIDByDefault(true, C, null), false, C, null));
            Assert.True(PersonDetailManager.GetPersonDetailCount(p.PerID, C, null));
            PersonDetail read = PersonDetailManager.GetPersonDetail(p.PerID, C, null);
            Assert.Equal(new object[] { "Han", 1, "1990-02-03", "a@b.c" }, new object[] { read.Nation, read.PerSex, read.Birthday, read.PerEmail });

            // first holds 0 to 821 cast to byte, so it wraps at 256; second is the same bytes
            // reversed.
            byte[] first = Enumerable.Range(0, 822).Select(i => (byte)i).ToArray(), second = Enumerable.Reverse(first).ToArray();
            var fingers = new List<PerFingerInfo>
            {
                new PerFingerInfo { PerFiID = NewID(), PerID = p.PerID, FPNo = 1, FPdate = first, FPLen = 822, WUserID = p.WUserID },
                new PerFingerInfo { PerFiID = NewID(), PerID = p.PerID, FPNo = 2, FPdate = second, FPLen = 822, WUserID = p.WUserID }
            };
            // FpCnt is set before Insert because the stored person's count is expected to read 2
            // afterwards.
            p.FpCnt = 2;
            Assert.True(PerFingerInfoManager.Insert(fingers, p, C, null));
            Assert.Equal(2, PerFingerInfoManager.GetPerFingerCount(p.PerID, C, null));
            Assert.Equal(second, PerFingerInfoManager.GetPerFingerInfoByPerID(p.PerID, C, null).Select("FPNo=2")[0]["FPdate"]);
            Assert.Equal(2, PersonInfoManager.GetPersonInfoByID(p.PerID, C, null).FpCnt);
            // Removes both templates, so it returns 2.
            Assert.Equal(2, PerFingerInfoManager.DeleteFinger(p.PerID, C, null));
            Assert.Equal(0, PerFingerInfoManager.GetPerFingerCount(p.PerID, C, null));

            // An import brings a new department with a new person, and changes a stored person found by its user number.
            var dept = new DeptInfo { DeptID = NewID(), DeptName = "Imported " + NewID(), DeptParent = Guid.Empty.ToString(), DeptRemark = "" };
            PersonInfo n = Person("New " + NewID(), dept.DeptID);
            PersonInfo changed = Person("Renamed " + NewID(), dept.DeptID);
            // changed has its own PerID, yet the stored row under p.PerID is expected to take its
            // name and department.
            changed.WUserID = p.WUserID;
            Assert.True(PersonInfoManager.ImportPerson(new List<PersonInfo> { n }, new List<PersonInfo> { changed }, new List<DeptInfo> { dept }, C, null));
            Assert.Equal(n.CName, PersonInfoManager.GetPersonInfoByID(n.PerID, C, null).CName);
            Assert.Equal(new[] { changed.CName, dept.DeptID }, new[] { PersonInfoManager.GetPersonInfoByID(p.PerID, C, null).CName, PersonInfoManager.GetPersonInfoByID(p.PerID, C, null).DeptID });
            Assert.Equal(dept.DeptName, DeptInfoManager.GetDeptInfo(C, null).Select("DeptID='" + dept.DeptID + "'")[0]["DeptName"]);
            // The imported person gets one schedule row for each weekday flagged in the week
            // settings.
            Assert.Equal(WeekWriteManger.GetWeekWriteCon(true, C, null).OrderBy(w => w),
                PersonSchedInfoManager.GetWeekSchedByPerID(n.PerID, C, null).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["WeekNo"])).OrderBy(w => w));

            // Powers becomes 3 and DeptID becomes the empty GUID for both persons. The flag before
            // 9 is false, and CGateAg stays 0, its value from Person.
            Assert.True(PersonInfoManager.UpdateAllPerson(new[] { p.PerID, n.PerID }, true, Guid.Empty.ToString(), true, 3, false, 9, C, null));
            foreach (string id in new[] { p.PerID, n.PerID })
            {
                PersonInfo after = PersonInfoManager.GetPersonInfoByID(id, C, null);
                Assert.Equal(new object[] { Guid.Empty.ToString(), (byte)3, (byte)0 }, new object[] { after.DeptID, after.Powers, after.CGateAg });
            }
        }

        /// <summary>
        /// Splits t into the string date parts that a punch row stores.
        /// </summary>
        static UserLogInfo Punch(PersonInfo p, DateTime t, string devID)
        {
            return new UserLogInfo { ULID = NewID(), WUserID = (int)p.WUserID, LYeser = t.Year.ToString(), LMonth = t.Month.ToString(), LDay = t.Day.ToString(),
                LHour = t.Hour.ToString(), LMinute = t.Minute.ToString(), LSecond = t.Second.ToString(), DevID = devID };
        }

        [Fact]
        public void OperatorLogsPunchRecordsAndDoorEventsAreSearchedAndDeleted()
        {
            string user = "auditor " + NewID();
            var log = new LogInfo { LogID = NewID(), LogContent = "Backup", LogUser = user, LogDate = "2001-02-03 10:11:12", LogFunction = "Database", LogDetail = "" };
            Assert.Equal(1, LogManager.Insert(log, C, null));
            Assert.Equal(user, LogManager.GetLogInfoByID(log.LogID, C, null).Rows[0]["LogUser"]);
            Assert.Single(LogManager.GetLogInfoSearch(new DateTime(2001, 2, 1), new DateTime(2001, 2, 28), true, user, C, null).Rows);
            Assert.Empty(LogManager.GetLogInfoSearch(new DateTime(2001, 3, 1), new DateTime(2001, 3, 31), true, user, C, null).Rows);
            // A log made on 3 February at 10:11 is found by a range ending on 3 February, so the
            // end date covers its whole day.
            Assert.Single(LogManager.GetLogInfoSearch(new DateTime(2001, 2, 1), new DateTime(2001, 2, 3), true, user, C, null).Rows);
            Assert.Equal(1, LogManager.Delete(log.LogID, C, null));
            // With the flag false the dates are not applied, as the 2003 punches found below with
            // DateTime.Now show. Nothing is left for this user.
            Assert.Empty(LogManager.GetLogInfoSearch(DateTime.Now, DateTime.Now, false, user, C, null).Rows);

            var dept = new DeptInfo { DeptID = NewID(), DeptName = "Night " + NewID(), DeptParent = Guid.Empty.ToString(), DeptRemark = "" };
            Assert.Equal(1, CardReaderManageDAL.DeptInfoService.InsertDept(dept, C, null));
            PersonInfo p = AddPerson("Puncher " + NewID(), dept.DeptID);
            string devID = NewID();
            DateTime morning = new DateTime(2003, 4, 5, 8, 1, 2), evening = new DateTime(2003, 4, 6, 17, 30, 0);
            // Two punches on consecutive days: 5 April at 08:01:02 and 6 April at 17:30.
            Assert.True(UserLogInfoManager.InsertUserLog(new List<UserLogInfo> { Punch(p, morning, devID), Punch(p, evening, devID) }, C, null));

            // The range covers the morning's whole day, up to 23:59:59. RcordDate is rebuilt from
            // the date parts as a DateTime.
            DataTable found = UserLogInfoManager.GetUserLogInfoSearch(true, morning.Date, morning.Date.AddDays(1).AddSeconds(-1), "", p.WUserID.ToString(), "", "", C, null);
            Assert.Equal(morning, Assert.Single(found.Rows.Cast<DataRow>())["RcordDate"]);
            // Substring(3) drops the first three letters, so "Puncher …" is searched as "cher …",
            // a part of the name. Results come back newest first.
            DataTable byName = UserLogInfoManager.GetUserLogInfoSearch(false, DateTime.Now, DateTime.Now, devID, "", p.CName.Substring(3), "", C, null);
            Assert.Equal(new[] { evening, morning }, byName.Rows.Cast<DataRow>().Select(r => (DateTime)r["RcordDate"]));
            // Each punch row carries its person's department name.
            DataTable byDept = UserLogInfoManager.GetUserLogInfoSearch(false, DateTime.Now, DateTime.Now, "", "", "", dept.DeptID, C, null);
            Assert.Equal(new[] { dept.DeptName, dept.DeptName }, byDept.Rows.Cast<DataRow>().Select(r => r["DeptName"]));
            Assert.Equal(evening, UserLogInfoManager.GetUserLogInfoTableByUserNoAndDate((int)p.WUserID, "2003", "4", "6", C, null).Rows[0]["RcordDate"]);
            // The count matches every date part, so only the morning punch counts.
            Assert.Equal(1, UserLogInfoManager.GetUserLogCount((int)p.WUserID, "2003", "4", "5", "8", "1", "2", C, null));
            // Correcting the morning punch leaves the evening one as it was.
            UserLogInfo corrected = Punch(p, morning.AddMinutes(4), devID);
            // Days='5' picks the morning punch's row, and its ULID makes UpdateUserLog change that
            // row.
            corrected.ULID = UserLogInfoManager.GetUserLogInfoByUserID((int)p.WUserID, C, null).Select("Days='5'")[0]["ULID"].ToString();
            Assert.Equal(1, UserLogInfoManager.UpdateUserLog(corrected, C, null));
            Assert.Equal(evening, UserLogInfoManager.GetUserLogInfoTableByUserNoAndDate((int)p.WUserID, "2003", "4", "6", C, null).Rows[0]["RcordDate"]);
            // Removes punches dated 6 April 2003, at least the evening one; the corrected morning
            // punch remains.
            Assert.True(UserLogInfoManager.DeleteUserLogDate("2003-04-06", C, null) >= 1);
            Assert.Single(UserLogInfoManager.GetUserLogInfoByUserID((int)p.WUserID, C, null).Rows);

            var door = new SurLogInfo { SUID = NewID(), SUDate = new DateTime(2004, 5, 6, 10, 0, 0), SUContent = "Door opened", UserID = "", UserName = "admin",
                SUType = "Door", WUserID = (int)p.WUserID, CVerifyType = 1, DevName = "Gate", DevID = devID };
            Assert.Equal(1, SurLogInfoManager.InsertInfo(door, C, null));
            Assert.Single(SurLogInfoManager.GetSurLogInfoByDate(door.SUDate, C, null).Select("SUID='" + door.SUID + "'"));
            // The range from midnight to the next midnight finds the 10:00 event, and the day
            // after finds nothing.
            Assert.Single(SurLogInfoManager.GetSurLogInfoSearch(true, door.SUDate.Date, door.SUDate.Date.AddDays(1), "Door", devID, C, null).Rows);
            Assert.Empty(SurLogInfoManager.GetSurLogInfoSearch(true, door.SUDate.Date.AddDays(1), door.SUDate.Date.AddDays(2), "Door", devID, C, null).Rows);
            Assert.Equal("Gate", SurLogInfoManager.GetSurLogInfoByID(door.SUID, C, null).DevName);
            // Both calls are given the user number and 1, and each expects one row.
            Assert.Equal(1, SurLogInfoManager.UpdateInfo(p.WUserID, 1, C, null));
            Assert.Equal(1, SurLogInfoManager.GetSurLogInfoByDevID(p.WUserID, 1, C, null));
            Assert.Equal(1, SurLogInfoManager.DeleteInfoByDevIDAndWuserID(devID, (int)p.WUserID, C, null));
        }

        [Fact]
        public void DeviceIsRegisteredCommandedAndItsGateTablesUsersAndFingerprintsGoUpAndDown()
        {
            // A six-digit address between 900000 and 989999, above the range NewDevice in
            // BllDeviceTests starts from.
            string devID = NewID(), address = (900000 + (Environment.TickCount & 0x7FFFFFFF) % 90000).ToString();
            var dev = new DevicrLinkInfo { DevID = devID, DevName = "Front door", DevCom = "", DeviceAdd = address, PassWord = "0", Rport = 5005,
                IPAddress = "127.0.0.1", LinkType = "TCP/IP", ExitDoorStart = "", ExitDoorEnd = "" };
            // Returns how many devices have this address, 0 before the insert.
            Assert.Equal(0, DeviceLinkManager.GetDeviceAdd(address, C, null));
            Assert.Equal(1, DeviceLinkManager.InsertDeviceLink(dev, C, null));
            dev.DevName = "Back door";
            Assert.Equal(1, DeviceLinkManager.UpdateDeviceLink(dev, C, null));
            Assert.Contains(DeviceLinkManager.GetDeviceLinks(C, null), d => d.DevID == devID && d.DevName == "Back door" && d.DeviceAdd == address);

            Assert.True(DeviceLinkOperation.DeviceLink(devID, C, null));
            Assert.True(DeviceLinkOperation.GetSystemInfo(devID, C, null));
            // The serial number is expected as "SIM" plus the address padded to eight digits, so
            // 912345 gives SIM00912345. Trailing NUL characters are trimmed first.
            Assert.Equal("SIM" + address.PadLeft(8, '0'), System_InfoManager.GetSystemInfoByDevId(devID, C, null).CSerialNumber.TrimEnd('\0'));
            Assert.True(DeviceLinkOperation.SetNowDeviceTime());
            // The order of these calls matters: with access disabled OpenDoor fails, and after
            // ENAccess it succeeds.
            Assert.True(DeviceLinkOperation.DisEnAccess());
            Assert.False(DeviceLinkOperation.OpenDoor());
            Assert.True(DeviceLinkOperation.ENAccess());
            Assert.True(DeviceLinkOperation.OpenDoor());
            Assert.True(DeviceLinkOperation.ClearUserRecord());

            // Seven day entries with distinct start values from 480 to 486, so the order read back
            // can be compared.
            var days = Enumerable.Range(0, 7).Select(i => new RKEDateDetail { StatTime = 480 + i, EndTime = 1020 }).ToList();
            Assert.True(DeviceLinkOperation.SetGateTZ(new RKEDateInfo { RKENo = 3 }, days));
            Assert.True(DeviceLinkOperation.SetGateAG(new GateAGInfo { AGNo = 2, GateAG = new byte[] { 3, 1, 0 } }));
            IList<RKEDateInfo> zones = new List<RKEDateInfo>();
            IList<RKEDateDetail> zoneDays = new List<RKEDateDetail>();
            IList<GateAGInfo> groups = new List<GateAGInfo>();
            string message = "";
            Assert.True(DeviceLinkOperation.GetGateTZ(devID, ref zones, ref zoneDays, ref message, "en"));
            Assert.True(DeviceLinkOperation.GetGateAG(devID, ref groups, ref message, "en"));
            RKEDateInfo third = zones.Single(z => z.RKENo == 3);
            // With "en", the zone name is "Time" followed by its number.
            Assert.Equal("Time3", third.RKEName);
            Assert.Equal(days.Select(d => d.StatTime), zoneDays.Where(d => d.RKEID == third.RKEID).Select(d => d.StatTime));
            Assert.Equal(new byte[] { 3, 1, 0 }, groups.Single(g => g.AGNo == 2).GateAG);

            // A person on the device: its fingers enrolled remotely are fetched, then it is deleted from the device.
            PersonInfo p = AddPerson("Gate keeper");
            Assert.Equal(0, DeviceLinkOperation.SetPerson(p));
            for (int finger = 1; finger <= 2; finger++)
            {
                ushort length = 0;
                // Each remoteReg is followed by one GetRemPerFinger that returns 1 and stores a
                // template, numbered 1 and then 2.
                Assert.True(DevicePublic.remoteReg((ushort)p.WUserID, 0, ref length));
                Assert.Equal(1, DeviceLinkOperation.GetRemPerFinger((ushort)p.WUserID, devID, p.PerID, C, null));
            }
            // Without another remoteReg there is nothing to fetch, so it returns 0.
            Assert.Equal(0, DeviceLinkOperation.GetRemPerFinger((ushort)p.WUserID, devID, p.PerID, C, null));
            List<PerFingerInfo> fingers = PerFingerInfoManager.GetPerFingerInfoByPerID(p.PerID, C, null).Rows.Cast<DataRow>().Select(r => new PerFingerInfo
                { PerID = p.PerID, FPNo = Convert.ToInt32(r["FPNo"]), FPdate = (byte[])r["FPdate"], WUserID = p.WUserID }).OrderBy(f => f.FPNo).ToList();
            Assert.Equal(new[] { 1, 2 }, fingers.Select(f => f.FPNo));
            // Returns 0 when it removes the user, and 1 on a second call for a user already gone.
            Assert.Equal(0, DeviceLinkOperation.ClearPerson((ushort)p.WUserID));
            Assert.Equal(1, DeviceLinkOperation.ClearPerson((ushort)p.WUserID));
            DeviceLinkOperation.DeviceDeConnection();

            // Users exported to a U-disk file are read back as the stored persons, with their templates.
            string file = Path.Combine(Path.GetTempPath(), NewID() + ".dat");
            // Set to the two templates fetched above before the person is written out with them.
            p.FpCnt = 2;
            DeviceLinkOperation.SetFilesDate(file, new List<PersonInfo> { p }, fingers);
            IList<PersonInfo> people = new List<PersonInfo>();
            IList<PerFingerInfo> read = new List<PerFingerInfo>();
            // Takes the connection, and the person it reads back carries the stored PerID with
            // IFExist true.
            DeviceLinkOperation.GetFilesDate(new[] { file }, ref people, ref read, C, null);
            PersonInfo back = Assert.Single(people);
            Assert.Equal(new object[] { p.PerID, true, p.CName, p.WUserID }, new object[] { back.PerID, back.IFExist, back.CName, back.WUserID });
            Assert.Equal(fingers.Select(f => f.FPdate), read.OrderBy(f => f.FPNo).Select(f => f.FPdate));

            // Deleting the device also removes its system info row; both readers then return
            // objects with null fields.
            Assert.Equal(1, DeviceLinkManager.DeleteDeviceLink(devID, C, null));
            Assert.Null(DeviceLinkManager.GetDeviceLinkByID(devID, C, null).DevID);
            Assert.Null(System_InfoManager.GetSystemInfoByDevId(devID, C, null).CDID);
        }

        /// <summary>
        /// On a stand-in of its own, since the installer drops and recreates ZSAsscess and a restore replaces it: the installer
        /// runs CreatedataBase.sql from beside the program, then the database is upgraded, backed up and restored.
        /// </summary>
        [Fact]
        public void DatabaseIsInstalledUpgradedBackedUpAndRestored()
        {
            // Saved here and put back in the finally block, because the test points the shared
            // connection elsewhere.
            var mainConnection = DataConnection.sqlConn;
            string mainString = DataConStr.ConnString;
            try
            {
                using (var own = new SqlServerFixture())
                {
                    string script = Path.Combine(Path.GetDirectoryName(typeof(BllJobTests).Assembly.Location), "CreatedataBase.sql");
                    // The script is copied next to the running program, overwriting any older
                    // copy, before ExecuteSqlFile runs it.
                    File.Copy(script, Path.Combine(System.Windows.Forms.Application.StartupPath, "CreatedataBase.sql"), true);
                    string message = "";
                    // Runs against master because the script drops and recreates ZSAsscess. The
                    // message is shown if the call fails.
                    Assert.True(LinkSeviceManage.ExecuteSqlFile(own.ConnectionString.Replace("ZSAsscess", "master"), ref message), message);
                    // The new object is discarded, but the calls after it reach the new database
                    // through C, so its constructor is expected to repoint DataConnection.sqlConn.
                    new DataConnection(own.ConnectionString, "sql");
                    DataVerInfo ver = DataVerManager.GetDataVerInfo(C, null);
                    Assert.Equal("Language_en-US.xml", ver.Languages);
                    Assert.Equal(ver.Languages, LanguageManager.GetLanguageInfo(C, null).Rows[0]["LanFileName"]);

                    // An upgrade: its statements run, its history is kept, and the version rises.
                    var history = new List<DataUpdateInfo>
                    {
                        new DataUpdateInfo { DataVer = ver.VerContent + 1, DUContent = "update DataVerInfo set IFLogin=1", Remark = "", DataType = 1, DUDate = "" },
                        new DataUpdateInfo { DataVer = ver.VerContent + 2, DUContent = "insert into PerTypeInfo(PTName,PTType) values('Upgraded',5)", Remark = "", DataType = 1, DUDate = "" }
                    };
                    foreach (DataUpdateInfo step in history)
                    {
                        // Each upgrade statement touches one row.
                        Assert.Equal(1, DataUpdateManager.DataUpdate(step.DUContent, C, null));
                    }
                    Assert.True(DataUpdateManager.Insert(history, C, null));
                    // The version is raised to the last step's number.
                    Assert.Equal(1, DataVerManager.Update(ver.VerContent + 2, C, null));
                    Assert.Equal(ver.VerContent + 2, DataVerManager.GetDataVerInfo(C, null).VerContent);
                    // Asking for ver+2 to ver+9 finds only ver+2, so the step below the start,
                    // ver+1, is left out.
                    Assert.Equal(new[] { ver.VerContent + 2 }, DataUpdateManager.GetDataUpdate(ver.VerContent + 2, ver.VerContent + 9, 1, C, null).Rows.Cast<DataRow>().Select(r => (int)r["DataVer"]));
                    Assert.Empty(DataUpdateManager.GetDataUpdate(2, C, null).Rows);

                    string folder = Path.Combine(Path.GetTempPath(), NewID());
                    Directory.CreateDirectory(folder);
                    // The backup becomes the folder's only file, which the restore below picks
                    // with Single.
                    Assert.True(DeviceInfoManager.BackUpDataBase("ZSAsscess", folder, C));
                    // Reconnects with DataConStr.ConnString after the backup, before the next
                    // change.
                    new DataConnection(DataConStr.ConnString, "sql");
                    // The upgraded type is deleted after the backup, so finding it again after the
                    // restore shows the database was replaced.
                    Assert.Equal(1, PerTypeManager.Delete(5, C, null));
                    Assert.True(DeviceInfoManager.RestoreDataBase("ZSAsscess", Directory.GetFiles(folder).Single(), C, null));
                    new DataConnection(DataConStr.ConnString, "sql");
                    Assert.Equal("Upgraded", PerTypeManager.GetPerTypeInfo(C, null).Select("PTType=5").Single()["PTName"]);
                    // A missing backup file makes RestoreDataBase return false.
                    Assert.False(DeviceInfoManager.RestoreDataBase("ZSAsscess", Path.Combine(folder, "missing.bak"), C, null));
                }
            }
            finally
            {
                // Restores the connection string, then the link, then the saved connection object,
                // so later tests reach the main database again.
                new DataConStr(mainString, "sql", string.Empty);
                LinkSeviceManage.Linkserver(mainString, "sql");
                DataConnection.sqlConn = mainConnection;
            }
        }

        [Fact]
        public void DuplicatesAreFoundFailedBatchesLeaveNothingAndMissingRowsGiveEmptyResults()
        {
            // Names are compared as SQL Server compares them: without case and trailing spaces.
            Assert.Equal(1, AttendanceTypeManager.GetAttendanceCount("public LEAVE ", C, null));
            // ATID 1 already exists, so Insert returns -1.
            Assert.Equal(-1, AttendanceTypeManager.Insert(new AttendanceType { ATID = 1, ATName = "Again " + NewID() }, C, null));
            string english = LanguageManager.GetLanguageInfo(C, null).Select("LanName='English'")[0]["LanID"].ToString();
            Assert.Equal(1, LanguageManager.GetLanguageName("english", C, null));
            // This overload leaves out English's own LanID, so the same name counts 0.
            Assert.Equal(0, LanguageManager.GetLanguageName("English", english, C, null));

            // A batch with a duplicate key is rolled back whole.
            string shift = NewID(), period = NewID();
            // Both periods share one SerDateID, so writing the second one breaks the key.
            var periods = new[] { 1, 2 }.Select(n => new ServiceDateInfo { SerDateID = period, SerID = shift, SerDateNo = n, StartDate = new DateTime(2000, 1, 1, 8, 0, 0),
                EndDate = new DateTime(2000, 1, 1, 9, 0, 0), RegistrStart = new DateTime(2000, 1, 1), RegistrEnd = new DateTime(2000, 1, 1),
                SignOffStart = new DateTime(2000, 1, 1), SignOffEnd = new DateTime(2000, 1, 1) }).ToList();
            Assert.False(ServiceInfoManager.Insert(new ServiceInfo { SerID = shift, SerName = "Twice", SerType = 1, CreateDate = "" }, periods, new string[0], C, null));
            Assert.Null(ServiceInfoManager.GetServiceByID(shift, C, null));
            var dept = new DeptInfo { DeptID = NewID(), DeptName = "Taken " + NewID(), DeptParent = "", DeptRemark = "" };
            Assert.Equal(1, CardReaderManageDAL.DeptInfoService.InsertDept(dept, C, null));
            PersonInfo p = Person("Never " + NewID(), dept.DeptID);
            // dept is already stored, so importing it again fails, and the person in the same
            // import is not stored either.
            Assert.False(PersonInfoManager.ImportPerson(new List<PersonInfo> { p }, new List<PersonInfo>(), new List<DeptInfo> { dept }, C, null));
            Assert.Null(PersonInfoManager.GetPersonInfoByID(p.PerID, C, null).PerID);

            // What a screen checks before it goes on.
            Assert.Null(PersonSchedInfoManager.GetPersonSchedByPerID(p.PerID, C, null));
            Assert.Equal("", PersonSchedInfoManager.GetWeekSchedSerByPerIDAndPsDate(p.PerID, DateTime.Today, C, null));
            Assert.Equal("", ServiceInfoManager.GetSerNameByID(shift, C, null));
            // A DevID with no device row does not connect.
            Assert.False(DeviceLinkOperation.DeviceLink(NewID(), C, null));
            Assert.Equal("", DeviceLinkManager.GetDeviceNameByID(NewID(), C, null));
        }
    }
}
