/*
 * Tests how persons are stored and how device jobs run, all on one shared SQL Server database
 * reached through C. Each test makes its own rows, with fresh GUIDs and user numbers from counters
 * seeded by the clock. Device tests first store a device row with NewDevice and connect to it by
 * DevID with DeviceLinkOperation.DeviceLink. Calls such as SetPerson, SetPerFinger and SetGateLG
 * take no device argument, so they act on the device last linked until DeviceDeConnection. Results
 * read back through the managers are then compared with what was written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CardReaderManageModel;
using CardReaderManagerBLL;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>Persons and the device jobs of the BLL, against the SQL Server stand-in and the device SDK stand-in.</summary>
    [Collection("sql")]
    public class BllDeviceTests
    {
        /// <summary>
        /// Environment.TickCount can be negative, and masking off the sign bit keeps the modulo
        /// non-negative. For a masked count of 123456 the counter starts at 62000 + 456 = 62456,
        /// and the first ++nextUser gives 62457.
        /// </summary>
        static int nextUser = 62000 + (Environment.TickCount & 0x7FFFFFFF) % 3000;
        /// <summary>
        /// Device addresses start between 100 and 50099 by the same rule. NewDevice pre-increments
        /// the counter, so each device made in a run gets its own address.
        /// </summary>
        static int nextAddress = 100 + (Environment.TickCount & 0x7FFFFFFF) % 50000;
        /// <summary>
        /// Read on every use, so each call gets whatever connection DataConnection.sqlConn holds at
        /// that moment.
        /// </summary>
        static System.Data.SqlClient.SqlConnection C { get { return DataConnection.sqlConn; } }

        /// <summary>
        /// xUnit builds a new instance for each test, so Linkserver runs before every test. The
        /// fixture is taken so the "sql" collection fixture exists first. Tests in that collection
        /// do not run in parallel with one another, and they all share DataConnection.sqlConn.
        /// </summary>
        public BllDeviceTests(SqlServerFixture fixture)
        {
            LinkSeviceManage.Linkserver(DataConStr.ConnString, "sql");
        }

        static PersonInfo NewPerson(string name)
        {
            // Fills every field that the person round trip compares, with a fresh PerID and the
            // next user number. CGateTZ has three bytes, and DwPwd 4321 is read back below as a
            // long.
            return new PersonInfo
            {
                PerID = Guid.NewGuid().ToString(), WUserID = ++nextUser, CName = name, CRemark = "night shift", DeptID = Guid.Empty.ToString(),
                DevID = "", DwCardNum = "1234567", DwPwd = 4321, Powers = 1, CGateAg = 2, CGateEnable = 1, CardFlg = true,
                WRegTime = new DateTime(2020, 1, 2), WStopTime = new DateTime(2030, 1, 1), CGateTZ = new byte[] { 1, 2, 0 }, PerPhoto = new byte[0]
            };
        }

        /// <summary>A device row in DevicrLinkInfo with a new address, as the device screens store it.</summary>
        static DevicrLinkInfo NewDevice(string linkType)
        {
            DevicrLinkInfo dev = new DevicrLinkInfo
            {
                DevID = Guid.NewGuid().ToString(), DevName = "Door " + nextAddress, DevCom = "COM1", Baudrate = 9600, DataBit = 8, StopBit = 1,
                DeviceAdd = (++nextAddress).ToString(), PassWord = "0", Rport = 5005, IPAddress = "127.0.0.1", LinkType = linkType
            };
            // InsertDeviceLink returns the rows written, so 1 means the device row exists before
            // DeviceLink looks it up by DevID.
            Assert.Equal(1, DeviceLinkManager.InsertDeviceLink(dev, C, null));
            return dev;
        }

        [Fact]
        public void PersonWithDetailAndWeekScheduleIsAddedAndReadBack()
        {
            PersonInfo p = NewPerson("Ann Lee");
            Assert.True(PersonInfoManager.IsnerParson(p, new PersonDetail { PerTel = "555-0101", Remark = "" }, new[] { 6, 7 }, Guid.Empty.ToString(), true, C, null));

            PersonInfo back = PersonInfoManager.GetPersonInfoByID(p.PerID, C, null);
            // Boxed values compare by type as well as value. That is why the password is written
            // as 4321L and the gate group as a byte, the types the read-back fields carry.
            Assert.Equal(new object[] { "Ann Lee", p.WUserID, "1234567", 4321L, true, (byte)2 }, new object[] { back.CName, back.WUserID, back.DwCardNum, back.DwPwd, back.CardFlg, back.CGateAg });
            Assert.Equal(p.CGateTZ, back.CGateTZ);
            Assert.Equal(p.PerID, PersonInfoManager.GetPerIDByWuserID((int)p.WUserID, C, null));
            Assert.Equal("555-0101", PersonDetailManager.GetPersonDetail(p.PerID, C, null).PerTel);
            // IsnerParson was given week numbers 6 and 7. The stored schedule is expected to hold
            // the other five numbers of 1 to 7, sorted here so row order does not matter.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, CardReaderManageDAL.PersonSchedInfoService.GetWeekSchedByPerID(p.PerID, C, null).Rows
                .Cast<DataRow>().Select(r => Convert.ToInt32(r["WeekNo"])).OrderBy(n => n));
        }

        [Fact]
        public void PersonAndTemplateUploadedToADeviceComeBackAsItsUsers()
        {
            DevicrLinkInfo dev = NewDevice("TCP/IP");
            PersonInfo p = NewPerson("Bo Chen");
            p.FpCnt = 1;
            Assert.True(PersonInfoManager.InsertParson(new List<PersonInfo> { p }, C, null));
            // The cast to byte wraps, so byte i is i*7 mod 256. For example, at i = 40 the value
            // 280 becomes 24.
            byte[] template = Enumerable.Range(0, 822).Select(i => (byte)(i * 7)).ToArray();

            Assert.True(DeviceLinkOperation.DeviceLink(dev.DevID, C, null));
            // Returns 0 on success. It acts on the device DeviceLink just connected.
            Assert.Equal(0, DeviceLinkOperation.SetPerson(p));
            Assert.Equal(0, DeviceLinkOperation.SetPerFinger(p.WUserID, new PerFingerInfo { FPNo = 1, FPdate = template }));
            IList<PersonInfo> persons = new List<PersonInfo>();
            IList<PerFingerInfo> fingers = new List<PerFingerInfo>();
            string message = string.Empty;
            // Read now, while the device holds only this one person. The persons and fingers lists
            // are checked after the bulk upload below.
            Assert.True(DeviceLinkOperation.GetUserInfo(dev.DevID, ref persons, ref message, ref fingers, C, null));
            // A device holding thousands of users, each with ten templates, is read to its last user.
            for (int id = 1; id <= 3000; id++)
            {
                Assert.Equal(0, DeviceLinkOperation.SetPerson(new PersonInfo { WUserID = id, CName = "User " + id, CRemark = "", DwCardNum = "", WRegTime = p.WRegTime, CGateTZ = new byte[3] }));
                for (int slot = 1; slot <= 10; slot++)
                    Assert.Equal(0, DeviceLinkOperation.SetPerFinger(id, new PerFingerInfo { FPNo = slot, FPdate = template }));
            }
            ushort effect = 0;
            // Loads the device's user index just before GetPerson reads every user; effect is
            // passed by reference and not checked.
            Assert.True(DevicePublic.GetAllUserIndex(ref effect));
            IList<PersonInfo> all = new List<PersonInfo>();
            IList<PerFingerInfo> allFingers = new List<PerFingerInfo>();
            DeviceLinkOperation.GetPerson(all, dev.DevID, allFingers);
            // The 3000 loaded users plus Bo Chen give 3001 persons. Their 3000 × 10 templates plus
            // Bo Chen's one give 30001.
            Assert.Equal(new[] { 3001, 30001 }, new[] { all.Count, allFingers.Count });
            DeviceLinkOperation.DeviceDeConnection();

            PersonInfo user = Assert.Single(persons);
            // The device's user comes back tied to the stored person: it carries the stored PerID
            // with IFExist true, and DevID names the device it was read from.
            Assert.Equal(new object[] { p.PerID, true, "Bo Chen", "night shift", (byte)1, "1234567", dev.DevID },
                new object[] { user.PerID, user.IFExist, user.CName, user.CRemark, user.FpCnt, user.DwCardNum, user.DevID });
            Assert.Equal(p.WRegTime, user.WRegTime);
            PerFingerInfo finger = Assert.Single(fingers);
            // FPLen is the template's byte count, 822 here.
            Assert.Equal(new object[] { p.PerID, 1, 822 }, new object[] { finger.PerID, finger.FPNo, finger.FPLen });
            Assert.Equal(template, finger.FPdate);
        }

        [Fact]
        public void TemplateUploadedAsFingerOneIsFetchedFromTheDeviceAsFingerOne()
        {
            DevicrLinkInfo dev = NewDevice("TCP/IP");
            PersonInfo p = NewPerson("Carol");
            Assert.True(PersonInfoManager.InsertParson(new List<PersonInfo> { p }, C, null));
            byte[] template = Enumerable.Range(0, 822).Select(i => (byte)(i * 3)).ToArray();
            Assert.True(DeviceLinkOperation.DeviceLink(dev.DevID, C, null));
            Assert.Equal(0, DeviceLinkOperation.SetPerson(p));
            Assert.Equal(0, DeviceLinkOperation.SetPerFinger(p.WUserID, new PerFingerInfo { FPNo = 1, FPdate = template }));

            // Returns 1 here and stores the fetched template under the person's PerID, where the
            // database read below finds it.
            Assert.Equal(1, DeviceLinkOperation.GetPerFinger((int)p.WUserID, dev.DevID, p.PerID, C, null));
            DataRow finger = Assert.Single(PerFingerInfoManager.GetPerFingerInfoByPerID(p.PerID, C, null).Rows.Cast<DataRow>());
            Assert.Equal(1, Convert.ToInt32(finger["FPNo"]));
            Assert.Equal(template, finger["FPdate"]);
        }

        [Fact]
        public void AttendanceFileFromAUDiskFolderIsImportedOnce()
        {
            DevicrLinkInfo dev = NewDevice("USB");
            int user = ++nextUser;
            // The folder name carries the device address padded to five digits; for example,
            // address 1234 gives AttLog_01234. The file has no other link to the device, so the
            // DevID checked below must come from this name.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "AttLog_" + int.Parse(dev.DeviceAdd).ToString("D5"));
            Directory.CreateDirectory(folder);
            string file = folder + "\\2024.txt";
            // The file holds one comment line, one valid punch, one with month 13 and one dated
            // next year. Only the valid punch is expected to be imported.
            File.WriteAllLines(file, new[]
            {
                "# written by hand",
                "LOG " + user + " 2024-05-06 08:30:05",
                "LOG " + user + " 2024-13-06 08:30:05",
                "LOG " + user + " " + (DateTime.Now.Year + 1) + "-01-01 08:00:00"
            });
            int count = 0;

            // count is set to the number of punches written.
            Assert.True(DeviceLinkOperation.GetUserLog(new[] { file }, ref count, C, null));
            Assert.Equal(1, count);
            DataRow log = Assert.Single(UserLogInfoManager.GetUserLogInfoByUserID(user, C, null).Rows.Cast<DataRow>());
            Assert.Equal(new[] { "2024", "5", "6", "8", "30", "5", dev.DevID },
                new[] { "Years", "Months", "Days", "Hours", "Minutes", "Seconds", "DevID" }.Select(c => log[c].ToString()));

            // A second import of the same file writes nothing, since the punch is already stored.
            Assert.True(DeviceLinkOperation.GetUserLog(new[] { file }, ref count, C, null));
            Assert.Equal(0, count);
        }

        [Fact]
        public void LockGroupUploadedToADeviceIsReadBack()
        {
            DevicrLinkInfo dev = NewDevice("485/RS232");
            Assert.True(DeviceLinkOperation.DeviceLink(dev.DevID, C, null));
            // Only group 3 is written, with five bytes; the other groups are left as they were.
            Assert.True(DeviceLinkOperation.SetGateLG(new GateLGInfo { LGNO = 3, GateLG = new byte[] { 1, 2, 5, 0, 0 } }));
            IList<GateLGInfo> groups = new List<GateLGInfo>();
            string message = string.Empty;
            // Returns all five groups, named in the language given by "en".
            Assert.True(DeviceLinkOperation.GetGateLG(dev.DevID, ref groups, ref message, "en"));
            DeviceLinkOperation.DeviceDeConnection();

            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, groups.Select(g => g.LGNO));
            GateLGInfo group = groups[2];
            Assert.Equal(new byte[] { 1, 2, 5, 0, 0 }, group.GateLG);
            // LGName is the English base name with the group number appended, with no space
            // between them.
            Assert.Equal(new object[] { "Unlocking combinations3", dev.DevID }, new object[] { group.LGName, group.DevID });
            // A group never written reads back as five zero bytes.
            Assert.Equal(new byte[5], groups[0].GateLG);
        }

        [Fact]
        public void DeviceWithAnUnknownLinkTypeDoesNotConnect()
        {
            DevicrLinkInfo dev = NewDevice("IrDA");
            // TCP/IP and 485/RS232 devices connect in the tests above. An unrecognised link type
            // makes DeviceLink return false rather than throw.
            Assert.False(DeviceLinkOperation.DeviceLink(dev.DevID, C, null));
        }
    }
}
