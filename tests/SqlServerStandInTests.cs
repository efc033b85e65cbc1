using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using CardReaderManageDAL;
using CardReaderManageModel;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>DAL batches run in one transaction on the SQL path (DBHelper.InsertToStockDataByBatch through LinkServer); the leave so stored is counted and listed by date.</summary>
    [Collection("sql")]
    public class SqlServerStandInTests
    {
        public SqlServerStandInTests(SqlServerFixture fixture) { }

        [Fact]
        public void LeaveBatchWhoseSecondInsertFailsLeavesNoRowAndAGoodBatchIsStored()
        {
            var leave = new LeaveInfo { LEID = Guid.NewGuid().ToString(), PerID = Guid.NewGuid().ToString(), PerNo = 7, Reason = "trip",
                StartDate = new DateTime(2024, 5, 6, 9, 0, 0), EndDate = new DateTime(2024, 5, 7, 18, 0, 0), CreateDate = "", ATID = 1 };

            // The second insert repeats the key: the batch fails and the first insert is rolled back.
            Assert.False(LeaveInfoService.Insert(new List<LeaveInfo> { leave, leave }, DataConnection.sqlConn, null));
            Assert.Equal(0, LeaveInfoService.GetLeaveInfoByID(leave.LEID, DataConnection.sqlConn, null).Rows.Count);

            // Alone it is stored, even where the culture puts the day first; its dates read back as datetimes.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try { Assert.True(LeaveInfoService.Insert(new List<LeaveInfo> { leave }, DataConnection.sqlConn, null)); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            var row = LeaveInfoService.GetLeaveInfoByID(leave.LEID, DataConnection.sqlConn, null).Rows[0];
            Assert.Equal(leave.StartDate, row["StartDate"]);
            Assert.Equal(leave.EndDate, row["EndDate"]);

            // Counted on a day it covers and for a range inside it; listed for a range it overlaps only.
            Assert.Equal(1, LeaveInfoService.GetLeaveInfoByUserIDAndDate(leave.PerID, new DateTime(2024, 5, 6, 12, 0, 0), DataConnection.sqlConn, null));
            Assert.Equal(1, LeaveInfoService.GetLeaveInfoByUserIDAndDate(leave.PerID, new DateTime(2024, 5, 6, 10, 0, 0), new DateTime(2024, 5, 7, 17, 0, 0), DataConnection.sqlConn, null));
            Assert.Single(LeaveInfoService.GetLeaveInfoTable(new DateTime(2024, 5, 7), new DateTime(2024, 5, 9), DataConnection.sqlConn, null).Select("LEID='" + leave.LEID + "'"));
            Assert.Empty(LeaveInfoService.GetLeaveInfoTable(new DateTime(2024, 5, 8), new DateTime(2024, 5, 9), DataConnection.sqlConn, null).Select("LEID='" + leave.LEID + "'"));
        }
    }
}
