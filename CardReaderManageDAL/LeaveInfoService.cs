/*
 * Reads and writes leave records in the LeaveInfo table against either an Access database through
 * OleDb or SQL Server through SqlClient; the caller passes both connections and each method picks
 * one from a link-type setting. Some methods hand SQL and SqlParameter objects to LinkServer
 * helpers to make that choice, while others test LinkServer.LinkType or DataConStr.LinkType
 * themselves and build OleDb or Sql parameters by hand. Every method leaves opening and closing
 * the connections to the caller. Reads return a DataTable or a count, single writes return the
 * helper's integer result, and the array-based Insert and Delete run one transaction on the chosen
 * connection, returning false after rolling back on any error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManageModel;

namespace CardReaderManageDAL
{
    public class LeaveInfoService
    {
        public static DataTable GetLeaveInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Joins each leave to its person and attendance type, and DeptName is looked up from
            // DeptInfo through the person's current DeptID, not read from the DeptName stored in
            // LeaveInfo. Inner joins drop any leave whose PerID or ATID has no matching row.
            string sql = "select LEID,a.PerID,PerNo,(select DeptName from DeptInfo where DeptID=b.DeptID) as DeptName,Reason,StartDate,EndDate,ReviewPerson,CreateDate,a.ATID,b.CName,b.DeptID,c.ATName from (LeaveInfo as a inner join PersonInfo as b on a.PerID=b.PerID) inner join AttendanceType as c on a.ATID=c.ATID";
            // LinkServer.IFLinkTypeTable chooses which of the two connections runs the query.
            DataTable dataTable = LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
            return dataTable;
        }

        public static DataTable GetLeaveInfoByID(string LEID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns all LeaveInfo columns for one LEID, without the person or type joins, so an
            // unknown LEID gives an empty table.
            string sql = "select * from LeaveInfo where LEID=@LEID";
            SqlParameter sp = new SqlParameter("@LEID", LEID);
            DataTable dataTable = LinkServer.IFLinkTypeTable(sql, sp, sqlconnection, oleconnection);
            return dataTable;
        }

        public static DataTable GetLeaveInfo(DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same columns and joins as the unfiltered GetLeaveInfo, limited to leaves lying
            // wholly inside the range. For 10 to 20 January, a leave from 12 to 15 January is
            // returned, while one from 8 to 12 January is not, because it starts before 10
            // January.
            string sql = @"select LEID,a.PerID,PerNo,(select DeptName from DeptInfo where DeptID=b.DeptID) as DeptName,Reason,
                StartDate,EndDate,ReviewPerson,CreateDate,a.ATID,b.CName,b.DeptID,c.ATName from (LeaveInfo as a 
                inner join PersonInfo as b on a.PerID=b.PerID)
                inner join AttendanceType as c on a.ATID=c.ATID where StartDate>=@StartDate and EndDate<=@EndDate";
            // The parameters appear in the same order as the placeholders, StartDate then EndDate.
            SqlParameter[] sp = { new SqlParameter("@StartDate", StartDate), new SqlParameter("@EndDate", EndDate) };
            DataTable dataTable = LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, sp);
            return dataTable;
        }

        /// <summary>
        /// Counts the leaves of one person that cover a given instant, with both ends included.
        /// Both comparisons include the time of day, so the result depends on the time stored in
        /// nowDay as well as the date.
        /// </summary>
        public static int GetLeaveInfoByUserIDAndDate(string PerID, DateTime nowDay, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select count(*) from LeaveInfo where PerID=@PerID and StartDate<=@NowDay and EndDate>=@NowDay";

            // This method tests LinkServer.LinkType directly instead of going through
            // IFLinkTypeTable, because it needs a scalar result rather than a table.
            if (LinkServer.LinkType == "access")
            {
                // OleDb parameters are typed explicitly, VarChar for the person and Date for the
                // day, and their values are assigned afterwards.
                OleDbParameter[] sp ={
                                                     new OleDbParameter("@PerID",OleDbType.VarChar),
                                                     new OleDbParameter("@NowDay",OleDbType.Date)
                                                 };
                sp[0].Value = PerID;
                sp[1].Value = nowDay;
                // Convert.ToInt32 turns the scalar returned by count(*) into an int.
                return Convert.ToInt32(AccessDBHelper.GetScalar(sql, oleconnection, sp));
            }
            SqlParameter[] sp1 ={new SqlParameter("@PerID",PerID),
                                                     new SqlParameter("@NowDay",nowDay)
                                                 };
            // SQL Server path: the same SQL, with named SqlParameters whose types come from the
            // values.
            return Convert.ToInt32(DBHelper.GetScalar(sql, sqlconnection, sp1));

        }


        /// <summary>
        /// Unlike GetLeaveInfoExits, no joins are made, so a leave shows up here even when its
        /// person or type row is missing.
        /// </summary>
        public static DataTable GetLeaveInfoTable(DateTime startDate, DateTime endDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Every leave record that overlaps the range, endpoints included. The parameters follow
            // the order of the placeholders, as OleDb binds them by position.
            string sql = "select LEID,PerID,StartDate,EndDate,PerNo,ATID from LeaveInfo where StartDate<=@EndDate and EndDate>=@StartDate";
            // Example: for 10 to 20 January, a leave from 5 to 12 January qualifies because 5 <=
            // 20 and 12 >= 10, while one from 21 to 25 January fails the first test.
            SqlParameter[] sp = { new SqlParameter("@EndDate", endDate), new SqlParameter("@StartDate", startDate) };
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, sp);
        }

        /// <summary>
        /// 根据日期获取该时间段内的所有请假记录(用于验证请假日期段)
        /// </summary>
        public static DataTable GetLeaveInfoExits(DateTime startDate, DateTime endDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The four between tests together match any leave that shares at least one instant
            // with the range, ends included. The first two catch a leave that starts or ends
            // inside the range, and the last two catch a leave that encloses the range. For 10 to
            // 20 January, a leave from 1 to 31 January is matched only by the last two tests. The
            // joins add CName and ATName to the columns.
            string sql = @"Select a.*,b.CName,c.ATName from (LeaveInfo as a inner join PersonInfo as b on a.PerID=b.PerID)
                    inner join AttendanceType as c on a.ATID=c.ATID where (StartDate between @StartDate and @EndDate)
                    or (EndDate between @StartDate and @EndDate) or (@StartDate between StartDate and EndDate)
                    or (@EndDate between StartDate and EndDate)";
            // Each placeholder appears more than once in the SQL, and SqlParameters are matched by
            // name, so the SQL Server path needs only two of them.
            SqlParameter[] sp = { new SqlParameter("@StartDate", startDate), new SqlParameter("@EndDate", endDate) };
            DataTable dataTable = LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, sp);
            return dataTable;
        }

        /// <summary>
        /// Counts the leaves of one person that enclose the whole range: the leave must start on or
        /// before StartDate and end on or after EndDate. A leave from 1 to 31 January counts for 10
        /// to 20 January, but one from 12 to 31 January does not.
        /// </summary>
        public static int GetLeaveInfoByUserIDAndDate(string PerID, DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select count(*) from LeaveInfo where PerID=@PerID and StartDate<=@StartDate and EndDate>=@EndDate";

            if (LinkServer.LinkType == "access")
            {
                // The OleDb parameters are created in the order the placeholders appear: PerID,
                // StartDate, EndDate.
                OleDbParameter[] sp ={
                                                     new OleDbParameter("@PerID",OleDbType.VarChar),
                                                     new OleDbParameter("@StartDate",OleDbType.Date),
                                                     new OleDbParameter("@EndDate",OleDbType.Date)
                                                 };
                sp[0].Value = PerID;
                sp[1].Value = StartDate;
                sp[2].Value = EndDate;
                return Convert.ToInt32(AccessDBHelper.GetScalar(sql, oleconnection, sp));
            }
            // SQL Server path, with the same three values bound by name.
            SqlParameter[] sp1 ={new SqlParameter("@PerID",PerID),
                                                     new SqlParameter("@StartDate",StartDate),
                                                     new SqlParameter("@EndDate",EndDate)
                                                 };
            return Convert.ToInt32(DBHelper.GetScalar(sql, sqlconnection, sp1));
        }

        /// <summary>
        /// Finds leaves of one person and one attendance type that start or end inside the range,
        /// with ends included. A leave that starts before the range and ends after it matches
        /// neither between test and is not returned.
        /// </summary>
        public static DataTable GetLeaveInfoByDate(string PerID, DateTime StartDate, DateTime EndDate, string ATID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from LeaveInfo where PerID=@PerID and ATID=@ATID and (StartDate between @StartDate and @EndDate or EndDate between @StartDate and @EndDate)";
            // This overload checks LinkServer.LinkType, and it uses AccessDBHelper or DBHelper
            // directly to fetch a table rather than going through LinkServer.
            if (LinkServer.LinkType == "access")
            {
                // The OleDb parameter list follows the first appearance of each placeholder:
                // PerID, ATID, StartDate, EndDate.
                OleDbParameter[] sp ={
                                                     new OleDbParameter("@PerID",OleDbType.VarChar),
                                                     new OleDbParameter("@ATID",OleDbType.VarChar),
                                                     new OleDbParameter("@StartDate",OleDbType.Date),
                                                     new OleDbParameter("@EndDate",OleDbType.Date)
                                                 };
                sp[0].Value = PerID;
                sp[1].Value = ATID;
                sp[2].Value = StartDate;
                sp[3].Value = EndDate;
                return AccessDBHelper.GetDataTable(sql, oleconnection, sp);
            }
            // With SqlParameters, the SQL may repeat @StartDate and @EndDate, because the values
            // are bound by name.
            SqlParameter[] sp1 ={new SqlParameter("@PerID",PerID),
                                                     new SqlParameter("@ATID",ATID),
                                                     new SqlParameter("@StartDate",StartDate),
                                                     new SqlParameter("@EndDate",EndDate)
                                                 };
            return DBHelper.GetDataTable(sql, sqlconnection, sp1);
        }

        /// <summary>
        /// 获取指定人、指定考勤类型、指定日期(含端点)时间内的请假记录
        /// </summary>
        public static DataTable GetLeaveInfoByDate(string PerID, string ATID, DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unlike the overload above, which takes PerID, StartDate, EndDate, ATID in that
            // order, this one keeps only leaves lying entirely inside the range.
            string sql = "select * from LeaveInfo where PerID=@PerID and ATID=@ATID and StartDate>=@StartDate and EndDate<=@EndDate";
            // The parameters follow the placeholder order, and LinkServer.IFLinkTypeTable chooses
            // the connection.
            SqlParameter[] sp ={new SqlParameter("@PerID",PerID),
                                                     new SqlParameter("@ATID",ATID),
                                                     new SqlParameter("@StartDate",StartDate),
                                                     new SqlParameter("@EndDate",EndDate)
                                                 };
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, sp);
        }

        /// <summary>
        /// 获取指定人、指定考勤类型名称、指定日期(含端点)时间内的请假记录
        /// </summary>
        public static DataTable GetLeaveInfoByDateByATName(string PerID, string ATName, DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Filters by the attendance type's name through a join on ATID, so a name that matches
            // no AttendanceType row gives an empty table. Only the LeaveInfo columns are returned.
            string sql = @"select a.* from LeaveInfo as a 
                    inner join AttendanceType as b on a.ATID=b.ATID
                    where a.PerID=@PerID and a.StartDate>=@StartDate and a.EndDate<=@EndDate and b.ATName=@ATName";
            // This method checks DataConStr.LinkType, not LinkServer.LinkType.
            if (DataConStr.LinkType == "access")
            {
                // The OleDb list follows the placeholder order, PerID, StartDate, EndDate, ATName,
                // which differs from the order of the method's arguments.
                OleDbParameter[] sp ={
                                                     new OleDbParameter("@PerID",OleDbType.VarChar),
                                                     new OleDbParameter("@StartDate",OleDbType.Date),
                                                     new OleDbParameter("@EndDate",OleDbType.Date),
                                                     new OleDbParameter("@ATName",OleDbType.VarChar)
                                                 };
                sp[0].Value = PerID;
                sp[1].Value = StartDate;
                sp[2].Value = EndDate;
                sp[3].Value = ATName;
                return AccessDBHelper.GetDataTable(sql, oleconnection, sp);
            }

            SqlParameter[] sp1 ={new SqlParameter("@PerID",PerID),
                                                     new SqlParameter("@StartDate",StartDate),
                                                     new SqlParameter("@EndDate",EndDate),
                                                     new SqlParameter("@ATName",ATName)
                                                 };
            return DBHelper.GetDataTable(sql, sqlconnection, sp1);
        }

        /// <summary>
        /// Inserts one leave with all ten columns, including DeptName and ReviewPerson, and returns
        /// the integer from the chosen helper's ExecutCommand.
        /// </summary>
        public static int Insert(LeaveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "insert into LeaveInfo(LEID,PerID,PerNo,DeptName,Reason,StartDate,EndDate,ReviewPerson,CreateDate,ATID) values(@LEID,@PerID,@PerNo,@DeptName,@Reason,@StartDate,@EndDate,@ReviewPerson,@CreateDate,@ATID)";
            if (LinkServer.LinkType == "access")
            {
                // The ten OleDb parameters follow the column order of the insert. The dates are
                // typed DBTimeStamp here, while CreateDate is sent as VarChar.
                OleDbParameter[] sp ={
                                                     new OleDbParameter("@LEID",OleDbType.VarChar),
                                                     new OleDbParameter("@PerID",OleDbType.VarChar),
                                                     new OleDbParameter("@PerNo",OleDbType.Integer),
                                                     new OleDbParameter("@DeptName",OleDbType.VarChar),
                                                     new OleDbParameter("@Reason",OleDbType.LongVarChar),
                                                     new OleDbParameter("@StartDate",OleDbType.DBTimeStamp),
                                                     new OleDbParameter("@EndDate",OleDbType.DBTimeStamp),
                                                     new OleDbParameter("@ReviewPerson",OleDbType.VarChar),
                                                     new OleDbParameter("@CreateDate",OleDbType.VarChar),
                                                     new OleDbParameter("@ATID",OleDbType.VarChar)
                                                 };
                // Values are assigned by index, so sp[i] must stay paired with the i-th
                // placeholder when columns are added or moved.
                sp[0].Value = info.LEID;
                sp[1].Value = info.PerID;
                sp[2].Value = info.PerNo;
                sp[3].Value = info.DeptName;
                sp[4].Value = info.Reason;
                sp[5].Value = info.StartDate;
                sp[6].Value = info.EndDate;
                sp[7].Value = info.ReviewPerson;
                sp[8].Value = info.CreateDate;
                sp[9].Value = info.ATID;
                return AccessDBHelper.ExecutCommand(sql, oleconnection, sp);
            }

            // SQL Server path: the same values bound by name, with the types inferred from the
            // model's properties.
            SqlParameter[] sp1 ={new SqlParameter("@LEID",info.LEID),
                                                     new SqlParameter("@PerID",info.PerID),
                                                     new SqlParameter("@PerNo",info.PerNo),
                                                     new SqlParameter("@DeptName",info.DeptName),
                                                     new SqlParameter("@Reason",info.Reason),
                                                     new SqlParameter("@StartDate",info.StartDate),
                                                     new SqlParameter("@EndDate",info.EndDate),
                                                     new SqlParameter("@ReviewPerson",info.ReviewPerson),
                                                     new SqlParameter("@CreateDate",info.CreateDate),
                                                     new SqlParameter("@ATID",info.ATID)
                                                 };
            return DBHelper.ExecutCommand(sql, sqlconnection, sp1);
        }

        /// <summary>
        /// Builds one literal insert statement per leave and hands the whole array to
        /// LinkServer.IFLinkTypeBatch, whose result is returned. An empty list produces an empty
        /// array.
        /// </summary>
        public static bool Insert(IList<LeaveInfo> leaveList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The array is sized from the list count, and L moves through it in the order the list
            // enumerates.
            string[] batchSqlStrArr = new string[leaveList.Count()];
            int L = 0;
            foreach (LeaveInfo info in leaveList)
            {
                // Text and date values go inside single quotes after SqlText, while PerNo is
                // written unquoted as a number. For a Reason of it's late, the literal becomes
                // 'it''s late', and a null ReviewPerson becomes ''.
                batchSqlStrArr[L] = string.Format("insert into LeaveInfo(LEID,PerID,PerNo,DeptName,Reason,StartDate,EndDate,ReviewPerson,CreateDate,ATID) values('{0}','{1}',{2},'{3}','{4}','{5}','{6}','{7}','{8}','{9}')", SqlText(info.LEID), SqlText(info.PerID), info.PerNo, SqlText(info.DeptName), SqlText(info.Reason), SqlText(info.StartDate), SqlText(info.EndDate), SqlText(info.ReviewPerson), SqlText(info.CreateDate), SqlText(info.ATID));
                L++;
            }
            return LinkServer.IFLinkTypeBatch(batchSqlStrArr, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Turns a value into text for a quoted SQL literal. Null becomes an empty string, and each
        /// single quote is doubled, so O'Neil becomes O''Neil. Dates are written as
        /// yyyy-MM-dd HH:mm:ss, whatever the current culture.
        /// </summary>
        private static string SqlText(object value)
        {
            // A null value becomes an empty string, so the column receives '' instead of NULL.
            if (value == null)
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                // A fixed format keeps the date text the same across cultures. For example, 5
                // March 2024 at 14:07:09 becomes 2024-03-05 14:07:09.
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Any other value uses its own ToString before quotes are doubled, so numbers and
            // other types follow the current culture.
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Inserts the same leave for several people in one transaction and returns true on commit.
        /// Each array entry must be PerID:PerNo with a whole-number PerNo, and DeptName and
        /// ReviewPerson are left out of the insert. An empty array commits an empty transaction and
        /// returns true.
        /// </summary>
        public static bool Insert(string[] PerIDArray, LeaveInfo leaveInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Chooses the branch with DataConStr.LinkType. The chosen connection must already be
            // open, and BeginTransaction sits outside the try, so a failure there reaches the
            // caller without being logged.
            if (DataConStr.LinkType == "access")
            {
                // sql is declared before the try so the catch can log the statement text.
                string sql = string.Empty;
                OleDbTransaction trans = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    // The command must be enlisted in the transaction, or executing on a
                    // connection with an open transaction throws.
                    cmd.Transaction = trans;
                    sql = "Insert into LeaveInfo(LEID,PerID,PerNo,Reason,StartDate,EndDate,CreateDate,ATID) values(@LEID,@PerID,@PerNo,@Reason,@StartDate,@EndDate,@CreateDate,@ATID)";
                    cmd.CommandText = sql;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        // An entry such as 7:1023 splits into PerID 7 and PerNo 1023. An entry
                        // with no colon makes temp[1] throw, and text after the colon that is not
                        // a number makes Convert.ToInt32 throw. Either way the catch rolls back
                        // every row.
                        string[] temp = PerIDArray[i].Split(':');
                        // Each person gets a fresh GUID string as LEID, so rows never share a key
                        // even though the other values are copied.
                        cmd.Parameters.AddWithValue("@LEID", Guid.NewGuid().ToString());
                        // AddWithValue adds the parameters in placeholder order, which OleDb needs
                        // because it binds them by position.
                        cmd.Parameters.AddWithValue("@PerID", temp[0]);
                        cmd.Parameters.AddWithValue("@PerNo", Convert.ToInt32(temp[1]));
                        cmd.Parameters.AddWithValue("@Reason", leaveInfo.Reason);
                        cmd.Parameters.AddWithValue("@StartDate", leaveInfo.StartDate);
                        cmd.Parameters.AddWithValue("@EndDate", leaveInfo.EndDate);
                        cmd.Parameters.AddWithValue("@CreateDate", leaveInfo.CreateDate);
                        cmd.Parameters.AddWithValue("@ATID", leaveInfo.ATID);
                        cmd.ExecuteNonQuery();
                        // Clearing the parameters lets the next iteration add a fresh set. Without
                        // this step, the command would carry eight extra parameters each pass.
                        cmd.Parameters.Clear();
                    }
                    // Commit happens only after every row succeeds, so either all people receive
                    // the leave or none do.
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // The exception is logged with the method signature, the current time and the
                    // SQL text, and then the transaction is rolled back.
                    CardReaderManageModel.ToolsHelper.ErorrLogSet(ex, "LeaveInfoService.Insert(string[],LeaveInfo,SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    trans.Rollback();
                    return false;
                }
            }
            else
            {
                string sql = string.Empty;
                // SQL Server branch: the same steps with SqlTransaction and SqlCommand, where
                // parameters are matched by name.
                SqlTransaction trans = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = trans;
                    sql = "Insert into LeaveInfo(LEID,PerID,PerNo,Reason,StartDate,EndDate,CreateDate,ATID) values(@LEID,@PerID,@PerNo,@Reason,@StartDate,@EndDate,@CreateDate,@ATID)";
                    cmd.CommandText = sql;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        // Same PerID:PerNo split as the Access branch, with the same failure on a
                        // malformed entry.
                        string[] temp = PerIDArray[i].Split(':');
                        cmd.Parameters.AddWithValue("@LEID", Guid.NewGuid().ToString());
                        cmd.Parameters.AddWithValue("@PerID", temp[0]);
                        cmd.Parameters.AddWithValue("@PerNo", Convert.ToInt32(temp[1]));
                        cmd.Parameters.AddWithValue("@Reason", leaveInfo.Reason);
                        cmd.Parameters.AddWithValue("@StartDate", leaveInfo.StartDate);
                        cmd.Parameters.AddWithValue("@EndDate", leaveInfo.EndDate);
                        cmd.Parameters.AddWithValue("@CreateDate", leaveInfo.CreateDate);
                        cmd.Parameters.AddWithValue("@ATID", leaveInfo.ATID);
                        // Each row is inserted inside the transaction, so nothing is visible to
                        // other connections until Commit.
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Logs and rolls back as in the Access branch, returning false instead of
                    // throwing.
                    CardReaderManageModel.ToolsHelper.ErorrLogSet(ex, "LeaveInfoService.Insert(string[],LeaveInfo,SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    trans.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// Rewrites every editable column of the row whose LEID matches, while CreateDate is left
        /// unchanged. It returns the integer from ExecutCommand.
        /// </summary>
        public static int Update(LeaveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "Update LeaveInfo set PerID=@PerID,PerNo=@PerNo,DeptName=@DeptName,Reason=@Reason,StartDate=@StartDate,EndDate=@EndDate,ReviewPerson=@ReviewPerson,ATID=@ATID where LEID=@LEID";
            if (DataConStr.LinkType == "access")
            {
                // LEID is the last parameter because its placeholder comes last, in the where
                // clause. OleDb binds by position, so this order must match the SQL.
                OleDbParameter[] sp ={
                                                     new OleDbParameter("@PerID",OleDbType.VarChar),
                                                     new OleDbParameter("@PerNo",OleDbType.Integer),
                                                     new OleDbParameter("@DeptName",OleDbType.VarChar),
                                                     new OleDbParameter("@Reason",OleDbType.LongVarChar),
                                                     new OleDbParameter("@StartDate",OleDbType.Date),
                                                     new OleDbParameter("@EndDate",OleDbType.Date),
                                                     new OleDbParameter("@ReviewPerson",OleDbType.VarChar),
                                                     new OleDbParameter("@ATID",OleDbType.Integer),
                                                     new OleDbParameter("@LEID",OleDbType.VarChar),
                                                 };
                sp[0].Value = info.PerID;
                sp[1].Value = info.PerNo;
                sp[2].Value = info.DeptName;
                sp[3].Value = info.Reason;
                sp[4].Value = info.StartDate;
                sp[5].Value = info.EndDate;
                sp[6].Value = info.ReviewPerson;
                // In this branch ATID is bound to a parameter typed Integer.
                sp[7].Value = info.ATID;
                sp[8].Value = info.LEID;
                return AccessDBHelper.ExecutCommand(sql, oleconnection, sp);
            }

            // SQL Server path: the same values bound by name, listed in the same order as the
            // Access list.
            SqlParameter[] sp1 ={  
                                                     new SqlParameter("@PerID",info.PerID),
                                                     new SqlParameter("@PerNo",info.PerNo),
                                                     new SqlParameter("@DeptName",info.DeptName),
                                                     new SqlParameter("@Reason",info.Reason),
                                                     new SqlParameter("@StartDate",info.StartDate),
                                                     new SqlParameter("@EndDate",info.EndDate),
                                                     new SqlParameter("@ReviewPerson",info.ReviewPerson),
                                                     new SqlParameter("@ATID",info.ATID),
                                                     new SqlParameter("@LEID",info.LEID),
                                                 };
            return DBHelper.ExecutCommand(sql, sqlconnection, sp1);
        }

        public static int Delete(string LEID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes one leave by LEID, and LinkServer.IFLinkType chooses the connection and
            // returns its integer result.
            string sql = "delete from LeaveInfo where LEID=@LEID";
            SqlParameter sp = new SqlParameter("@LEID", LEID);
            return LinkServer.IFLinkType(sql, sp, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Deletes every LEID in the array within one transaction, returning true on commit. IDs
        /// that match no row do not fail the loop, and an empty array commits nothing and returns
        /// true.
        /// </summary>
        public static bool Delete(string[] LEIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The chosen connection must already be open, and a failure in BeginTransaction
            // reaches the caller, since it sits outside the try.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;
                OleDbTransaction trans = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = trans;
                    sql = "Delete from LeaveInfo where LEID=@LEID";
                    cmd.CommandText = sql;
                    for (int i = 0; i < LEIDArray.Count(); i++)
                    {
                        // Reuses one command and adds a single parameter per ID, clearing it after
                        // each run so only one @LEID is ever bound.
                        cmd.Parameters.AddWithValue("@LEID", LEIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    // Either every listed row is removed or, after an exception, the rollback
                    // restores them all.
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Logs the exception with the method signature, the time and the SQL text
                    // before rolling back and returning false.
                    CardReaderManageModel.ToolsHelper.ErorrLogSet(ex, "LeaveInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    trans.Rollback();
                    return false;
                }
            }
            else
            {
                string sql = string.Empty;
                // SQL Server branch, which repeats the Access steps with SqlTransaction and
                // SqlCommand.
                SqlTransaction trans = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = trans;
                    sql = "Delete from LeaveInfo where LEID=@LEID";
                    cmd.CommandText = sql;
                    for (int i = 0; i < LEIDArray.Count(); i++)
                    {
                        cmd.Parameters.AddWithValue("@LEID", LEIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    // Commits only after every delete has run without an exception.
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Same logging and rollback as the Access branch, and the caller sees only
                    // false.
                    CardReaderManageModel.ToolsHelper.ErorrLogSet(ex, "LeaveInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    trans.Rollback();
                    return false;
                }
            }
        }
    }
}
