/*
 * Checks the failure path of DBHelper.ExecutCommand: on a connection that cannot open, it returns
 * -1 and appends the failed SQL to LogErr.ini in the start-up folder.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using CardReaderManageDAL;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>
    /// It belongs to no collection, so it runs without the SQL fixture.
    /// </summary>
    public class DbHelperTests
    {
        [Fact]
        public void CommandOnClosedConnectionReturnsMinusOneAndLogsTheSql()
        {
            string log = System.Windows.Forms.Application.StartupPath + "\\LogErr.ini";
            // The random key makes the statement unique, so the log check matches this run's entry
            // and not one left by an earlier run.
            string sql = "delete from DeptInfo where DeptID='" + Guid.NewGuid() + "'";
            // The connection points at port 1 on the loopback address, where opening it is
            // expected to fail.
            using (var connection = new SqlConnection("Data Source=127.0.0.1,1;Initial Catalog=x;User ID=sa;Password=x;"))
            {
                Assert.Equal(-1, DBHelper.ExecutCommand(sql, connection));
            }
            Assert.Contains(sql, File.ReadAllText(log));
        }
    }
}
