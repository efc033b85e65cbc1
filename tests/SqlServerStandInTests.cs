using System;
using System.Collections.Generic;
using CardReaderManageDAL;
using CardReaderManageModel;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>DAL batches run in one transaction on the SQL path (DBHelper.InsertToStockDataByBatch through LinkServer).</summary>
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

            // Alone it is stored; its dates, written as the culture's DateTime text, read back as datetimes.
            Assert.True(LeaveInfoService.Insert(new List<LeaveInfo> { leave }, DataConnection.sqlConn, null));
            var row = LeaveInfoService.GetLeaveInfoByID(leave.LEID, DataConnection.sqlConn, null).Rows[0];
            Assert.Equal(leave.StartDate, row["StartDate"]);
            Assert.Equal(leave.EndDate, row["EndDate"]);
        }
    }
}
