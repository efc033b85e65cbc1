/*
 * Reads and writes RetroactiveInfo records against either an Access database through OleDb or SQL
 * Server. The target is chosen by comparing a LinkType string with the lower-case literal
 * "access"; any other value takes the SQL Server path. Plain reads and single-row deletes go
 * through LinkServer with a SqlParameter. The other methods branch themselves and call
 * AccessDBHelper or DBHelper with typed parameters. The batch methods run statements inside one
 * transaction on the caller's connection, returning true after commit or false after logging and
 * rollback.
 */
using CardReaderManageModel;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CardReaderManageDAL
{
    public class RetroactiveInfoService
    {
        /// <summary>
        /// 获取补签数据
        /// </summary>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetRetroactiveInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlcmd = "select * from RetroactiveInfo";
            return LinkServer.IFLinkTypeTable(sqlcmd, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取补签表
        /// </summary>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetRetroactiveTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The correlated subquery fills DeptName from DeptInfo for each row, giving null when
            // no department matches. The inner join keeps only records whose PerID exists in
            // PersonInfo. Columns come back as DeptName, every RetroactiveInfo column, then CName
            // and DeptID.
            string sqlcmd = "select (select DeptName from DeptInfo where DeptID=b.DeptID) as DeptName,a.*,b.CName,b.DeptID from RetroactiveInfo as a inner join PersonInfo as b on a.PerID=b.PerID";
            return LinkServer.IFLinkTypeTable(sqlcmd, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据补签ID获取补签数据
        /// </summary>
        /// <param name="RTID"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetRetroactiveByID(string RTID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlcmd = "select * from RetroactiveInfo where RTID=@RTID";
            // RTID is a string key, and the batch inserts fill it with a GUID string, so it is
            // bound here as text.
            SqlParameter sqlpar = new SqlParameter("@RTID", RTID);
            return LinkServer.IFLinkTypeTable(sqlcmd, sqlpar, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据开始、结束日期查询补签信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetRetroactiveTable(DateTime startDate, DateTime endDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // BETWEEN includes both ends and compares full date-time values. An endDate at
            // midnight therefore leaves out records later on that day.
            string sqlcmd = "select RTID,PerID,RTDate,PerNo from RetroactiveInfo where RTDate between @StartDate and @EndDate";
            // This method tests DataConStr.LinkType, while several others here test
            // LinkServer.LinkType. Both are compared with the same literal.
            if (DataConStr.LinkType == "access")
            {
                // OleDb binds parameters by position, not by name. These entries must stay in the
                // order the placeholders appear in the text: @StartDate, then @EndDate.
                OleDbParameter[] accesspar = new OleDbParameter[] {new OleDbParameter("@StartDate", OleDbType.Date),
                new OleDbParameter("@EndDate",OleDbType.Date)};
                accesspar[0].Value = startDate;
                accesspar[1].Value = endDate;
                return AccessDBHelper.GetDataTable(sqlcmd, oleconnection, accesspar);

            }
            else
            {
                SqlParameter[] sqlpar = new SqlParameter[] { new SqlParameter("@StartDate", startDate), new SqlParameter("@EndDate", endDate) };
                return DBHelper.GetDataTable(sqlcmd, sqlconnection, sqlpar);
            }
        }

        /// <summary>
        /// 检查员工某天是否有补签信息
        /// </summary>
        /// <param name="PerID"></param>
        /// <param name="nowDay"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int GetRetroactiveByPerIDAndDate(string PerID, DateTime nowDay, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // RTDate is matched exactly. A record stored with a time of day is counted only when
            // nowDay carries that same time. The result is a count of matches, with 0 meaning
            // none.
            string sqlcmd = "select count(*) from RetroactiveInfo where PerID=@PerID and RTDate=@NowDay";
            if (LinkServer.LinkType == "access")
            {
                OleDbParameter[] accesspar = new OleDbParameter[] { new OleDbParameter("@PerID", OleDbType.VarChar),
                new OleDbParameter("@NowDay", OleDbType.Date) };
                accesspar[0].Value = PerID;
                accesspar[1].Value = nowDay;
                // Convert.ToInt32 turns the scalar returned for count(*) into an int, whatever
                // numeric type the provider reports.
                return Convert.ToInt32(AccessDBHelper.GetScalar(sqlcmd, oleconnection, accesspar));
            }
            else
            {
                SqlParameter[] sqlpar = new SqlParameter[] { new SqlParameter("@PerID", PerID), new SqlParameter("@NowDay", nowDay) };
                return Convert.ToInt32(DBHelper.GetScalar(sqlcmd, sqlconnection, sqlpar));
            }
        }


        /// <summary>
        /// 插入补签信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int Insert(RetroactiveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Writes all eight columns, including an RTID supplied by the caller. Only this insert
            // fills DeptName and ReviewPerson; the batch inserts leave them out.
            string sqlcmd = "insert into RetroactiveInfo(RTID,PerID,PerNo,DeptName,Reason,RTDate,ReviewPerson,CreateDate) values(@RTID,@PerID,@PerNo,@DeptName,@Reason,@RTDate,@ReviewPerson,@CreateDate)";
            if (LinkServer.LinkType == "access")
            {
                // The array order must match the VALUES list because binding is positional.
                // CreateDate is passed as VarChar here, while RTDate is passed as a date.
                OleDbParameter[] accesspar = new OleDbParameter[] { new OleDbParameter("@RTID", OleDbType.VarChar ),
                new OleDbParameter("@PerID", OleDbType.VarChar ),
                new OleDbParameter("@PerNo",OleDbType.Integer  ),
                new OleDbParameter("@DeptName", OleDbType.VarChar ),
                new OleDbParameter("@Reason", OleDbType.VarChar ),
                new OleDbParameter("@RTDate", OleDbType.Date   ),
                new OleDbParameter("@ReviewPerson", OleDbType.VarChar ),
                new OleDbParameter("@CreateDate",OleDbType.VarChar)};
                accesspar[0].Value = info.RTID;
                accesspar[1].Value = info.PerID;
                accesspar[2].Value = info.PerNo;
                accesspar[3].Value = info.DeptName;
                accesspar[4].Value = info.Reason;
                accesspar[5].Value = info.RTDate;
                accesspar[6].Value = info.ReviewPerson;
                accesspar[7].Value = info.CreateDate;
                return AccessDBHelper.ExecutCommand(sqlcmd, oleconnection, accesspar);
            }
            else
            {
                // SqlClient binds by name and infers each type from the value. A null property
                // leaves that parameter with no value, and SQL Server reports such a parameter as
                // not supplied.
                SqlParameter[] sqlpar = new SqlParameter[] { new SqlParameter("@RTID", info.RTID ),
                new SqlParameter("@PerID", info.PerID),
                new SqlParameter("@PerNo", info.PerNo),
                new SqlParameter("@DeptName", info.DeptName),
                new SqlParameter("@Reason", info.Reason),
                new SqlParameter("@RTDate",info.RTDate),
                new SqlParameter("@ReviewPerson", info.ReviewPerson ),
                new SqlParameter("@CreateDate",info.CreateDate)};
                return DBHelper.ExecutCommand(sqlcmd, sqlconnection, sqlpar);
            }
        }


        /// <summary>
        /// 批量插入补签信息(数组)
        /// </summary>
        /// <param name="PerIDArray"></param>
        /// <param name="RTDateArray"></param>
        /// <param name="info"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static bool Insert(string[] PerIDArray, string[] RTDateArray, RetroactiveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Writes one record per person per time slot on the date held in info.RTDate. For each
            // time string and each person entry, any existing record for that person at that
            // moment is deleted first, then the new one is inserted. Running the same input twice
            // therefore replaces records rather than doubling them.
            if (DataConStr.LinkType == "access")
            {
                string sqlcmd = string.Empty;
                // BeginTransaction sits outside the try block. If the transaction cannot start,
                // for example because the connection is closed, the caller gets an exception
                // rather than a false return.
                OleDbTransaction sqltrans = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand sqlcomm = new OleDbCommand();
                    sqlcomm.Connection = oleconnection;
                    sqlcomm.Transaction = sqltrans;
                    for (int j = 0; j < RTDateArray.Count(); j++)
                    {
                        // Keeps only the date part of info.RTDate, appends the time string, and
                        // parses the result back. Both steps use the current culture. For example,
                        // time "08:30" gives info's date at 08:30. A time string that cannot be
                        // parsed throws, which rolls back every earlier statement.
                        DateTime RTDate = Convert.ToDateTime(info.RTDate.ToShortDateString() + " " + RTDateArray[j]);
                        for (int i = 0; i < PerIDArray.Count(); i++)
                        {
                            // Each entry is expected as "PerID:PerNo". For example, "abc:12" gives
                            // PerID "abc" and PerNo 12. An entry without a colon makes s[1] out of
                            // range, and a non-numeric PerNo fails in Convert.ToInt32; both end in
                            // rollback.
                            string[] s = PerIDArray[i].Split(':');                            
                            sqlcmd = "Delete from RetroactiveInfo where PerID=@PerID and RTDate=@RTDate";
                            sqlcomm.CommandText = sqlcmd;
                            sqlcomm.Parameters.AddWithValue("@PerID", s[0]);
                            sqlcomm.Parameters.AddWithValue("@RTDate", RTDate);
                            sqlcomm.ExecuteNonQuery();
                            // The command object is reused, so its parameters are cleared after
                            // each execution. Without this, the insert would also carry the
                            // delete's two parameters. Because OleDb binds by position, it would
                            // then bind the wrong values.
                            sqlcomm.Parameters.Clear();

                            sqlcmd = "Insert into RetroactiveInfo(RTID,PerID,PerNo,Reason,RTDate,CreateDate) values(@RTID,@PerID,@PerNo,@Reason,@RTDate,@CreateDate)";
                            sqlcomm.CommandText = sqlcmd;
                            // Each new row gets a fresh GUID string as RTID. Only Reason and
                            // CreateDate are copied from info.
                            sqlcomm.Parameters.AddWithValue("@RTID", Guid.NewGuid().ToString());
                            sqlcomm.Parameters.AddWithValue("@PerID", s[0]);
                            sqlcomm.Parameters.AddWithValue("@PerNo", Convert.ToInt32(s[1]));
                            sqlcomm.Parameters.AddWithValue("@Reason", info.Reason);
                            sqlcomm.Parameters.AddWithValue("@RTDate", RTDate);
                            sqlcomm.Parameters.AddWithValue("@CreateDate", info.CreateDate);
                            sqlcomm.ExecuteNonQuery();
                            sqlcomm.Parameters.Clear();
                        }
                    }
                    // Commit runs only after every pair has executed. For example, 2 times and 3
                    // people give 6 deletes and 6 inserts, which commit or roll back together.
                    sqltrans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // sqlcmd still holds the text of the last statement started, and it is logged
                    // with the exception before the rollback.
                    ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoService.Insert(string[],string[],REtroactiveInfo,SqlConnection,OleDbConnection)", DateTime.Now, sqlcmd);
                    sqltrans.Rollback();
                    return false;
                }
            }
            else
            {
                string sqlcmd = string.Empty;
                // Same sequence as the Access branch, using SqlCommand. SqlClient binds by name,
                // so parameter order matters less here.
                SqlTransaction sqltrans = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand sqlcomm = new SqlCommand();
                    sqlcomm.Connection = sqlconnection;
                    sqlcomm.Transaction = sqltrans;
                    for (int j = 0; j < RTDateArray.Count(); j++)
                    {
                        // Same date-plus-time combination as the Access branch, so the same
                        // parsing and failure rules apply.
                        DateTime RTDate = Convert.ToDateTime(info.RTDate.ToShortDateString() + " " + RTDateArray[j]);
                        for (int i = 0; i < PerIDArray.Count(); i++)
                        {
                            // Same "PerID:PerNo" split. A malformed entry raises inside the try
                            // block and rolls back everything done so far.
                            string[] s = PerIDArray[i].Split(':');
                           
                            sqlcmd = "Delete from RetroactiveInfo where PerID=@PerID and RTDate=@RTDate";
                            sqlcomm.CommandText = sqlcmd;
                            sqlcomm.Parameters.AddWithValue("@PerID", s[0]);
                            sqlcomm.Parameters.AddWithValue("@RTDate", RTDate);
                            sqlcomm.ExecuteNonQuery();
                            sqlcomm.Parameters.Clear();

                            sqlcmd = "Insert into RetroactiveInfo(RTID,PerID,PerNo,Reason,RTDate,CreateDate) values(@RTID,@PerID,@PerNo,@Reason,@RTDate,@CreateDate)";
                            sqlcomm.CommandText = sqlcmd;
                            sqlcomm.Parameters.AddWithValue("@RTID", Guid.NewGuid().ToString());
                            sqlcomm.Parameters.AddWithValue("@PerID", s[0]);
                            sqlcomm.Parameters.AddWithValue("@PerNo", Convert.ToInt32(s[1]));
                            sqlcomm.Parameters.AddWithValue("@Reason", info.Reason);
                            sqlcomm.Parameters.AddWithValue("@RTDate", RTDate);
                            sqlcomm.Parameters.AddWithValue("@CreateDate", info.CreateDate);
                            sqlcomm.ExecuteNonQuery();
                            sqlcomm.Parameters.Clear();
                        }
                    }
                    // Commits all deletes and inserts as one unit once both loops finish.
                    sqltrans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Logs the last statement text with the exception, then undoes every statement
                    // run in this call.
                    ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoService.Insert(string[],string[],REtroactiveInfo,SqlConnection,OleDbConnection)", DateTime.Now, sqlcmd);
                    sqltrans.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 插入补签信息(数组)
        /// </summary>
        /// <param name="PerIDArray"></param>
        /// <param name="info"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static bool Insert(string[] PerIDArray, RetroactiveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Single-moment variant: every listed person gets a record at exactly info.RTDate,
            // time included. Each new record replaces any existing record for that person at that
            // same moment.
            if (DataConStr.LinkType == "access")
            {
                string sqlcmd = string.Empty;
                // Like the time-slot overload, BeginTransaction is outside the try block, so a
                // failure to start the transaction is thrown to the caller.
                OleDbTransaction sqltrans = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand sqlcomm = new OleDbCommand();
                    sqlcomm.Connection = oleconnection;
                    sqlcomm.Transaction = sqltrans;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        // Entries use the same "PerID:PerNo" format. The PerNo part must parse as
                        // an int or the whole batch rolls back.
                        string[] s = PerIDArray[i].Split(':');
                        sqlcmd = "Delete from RetroactiveInfo where PerID=@PerID and RTDate=@RTDate";
                        sqlcomm.CommandText = sqlcmd;
                        sqlcomm.Parameters.AddWithValue("@PerID", s[0]);
                        sqlcomm.Parameters.AddWithValue("@RTDate", info.RTDate);
                        sqlcomm.ExecuteNonQuery();
                        // Clearing is needed before the insert reuses the command, since OleDb
                        // binds the remaining parameters by position.
                        sqlcomm.Parameters.Clear();

                        sqlcmd = "Insert into RetroactiveInfo(RTID,PerID,PerNo,Reason,RTDate,CreateDate) values(@RTID,@PerID,@PerNo,@Reason,@RTDate,@CreateDate)";
                        sqlcomm.CommandText = sqlcmd;
                        // A new GUID string is generated for each person. Reason, RTDate and
                        // CreateDate are shared by every row written in this call.
                        sqlcomm.Parameters.AddWithValue("@RTID", Guid.NewGuid().ToString());
                        sqlcomm.Parameters.AddWithValue("@PerID", s[0]);
                        sqlcomm.Parameters.AddWithValue("@PerNo", Convert.ToInt32(s[1]));
                        sqlcomm.Parameters.AddWithValue("@Reason", info.Reason);
                        sqlcomm.Parameters.AddWithValue("@RTDate", info.RTDate);
                        sqlcomm.Parameters.AddWithValue("@CreateDate", info.CreateDate);
                        sqlcomm.ExecuteNonQuery();
                        sqlcomm.Parameters.Clear();
                    }
                    // With an empty PerIDArray, nothing runs and the empty transaction still
                    // commits, returning true.
                    sqltrans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // The method signature in the log text tells this overload apart from the
                    // time-slot one.
                    ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoService.Insert(string[],RetroactiveInfo,SqlConnection,OleDbConnection)", DateTime.Now, sqlcmd);
                    sqltrans.Rollback();
                    return false;
                }
            }
            else
            {
                string sqlcmd = string.Empty;
                // The SQL Server path runs the same delete-then-insert pair per person inside one
                // SqlTransaction.
                SqlTransaction sqltrans = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand sqlcomm = new SqlCommand();
                    sqlcomm.Connection = sqlconnection;
                    sqlcomm.Transaction = sqltrans;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        string[] s = PerIDArray[i].Split(':');
                        sqlcmd = "Delete from RetroactiveInfo where PerID=@PerID and RTDate=@RTDate";
                        sqlcomm.CommandText = sqlcmd;
                        sqlcomm.Parameters.AddWithValue("@PerID", s[0]);
                        sqlcomm.Parameters.AddWithValue("@RTDate", info.RTDate);
                        sqlcomm.ExecuteNonQuery();
                        // Reusing the command without clearing would add a second @PerID and
                        // @RTDate to the insert.
                        sqlcomm.Parameters.Clear();

                        sqlcmd = "Insert into RetroactiveInfo(RTID,PerID,PerNo,Reason,RTDate,CreateDate) values(@RTID,@PerID,@PerNo,@Reason,@RTDate,@CreateDate)";
                        sqlcomm.CommandText = sqlcmd;
                        sqlcomm.Parameters.AddWithValue("@RTID", Guid.NewGuid().ToString());
                        sqlcomm.Parameters.AddWithValue("@PerID", s[0]);
                        sqlcomm.Parameters.AddWithValue("@PerNo", Convert.ToInt32(s[1]));
                        sqlcomm.Parameters.AddWithValue("@Reason", info.Reason);
                        sqlcomm.Parameters.AddWithValue("@RTDate", info.RTDate);
                        sqlcomm.Parameters.AddWithValue("@CreateDate", info.CreateDate);
                        sqlcomm.ExecuteNonQuery();
                        sqlcomm.Parameters.Clear();
                    }
                    // Commits only if every person's pair succeeded.
                    sqltrans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure is logged, the transaction is rolled back, and the method
                    // returns false instead of throwing.
                    ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoService.Insert(string[],RetroactiveInfo,SqlConnection,OleDbConnection)", DateTime.Now, sqlcmd);
                    sqltrans.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 修改补签信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int Update(RetroactiveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The key placeholder is named @TRID but is bound to info.RTID. Only Reason and RTDate
            // are changed; the record's person and other columns stay as stored.
            string sqlcmd = "update RetroactiveInfo set Reason=@Reason,RTDate=@RTDate where RTID=@TRID";
            if (DataConStr.LinkType == "access")
            {
                // Positional order must follow the text: the two SET values first, then the WHERE
                // key.
                OleDbParameter[] accesspar = new OleDbParameter[] { 
                new OleDbParameter("@Reason", OleDbType.VarChar ), 
                new OleDbParameter("@RTDate", OleDbType.Date   ),
                new OleDbParameter("@TRID", OleDbType.VarChar )};
                accesspar[0].Value = info.Reason;
                accesspar[1].Value = info.RTDate;
                accesspar[2].Value = info.RTID;
                return AccessDBHelper.ExecutCommand(sqlcmd, oleconnection, accesspar);
            }
            else
            {
                SqlParameter[] sqlpar = new SqlParameter[] { new SqlParameter("@Reason", info.Reason),
                new SqlParameter("@RTDate",info.RTDate),
                new SqlParameter("@TRID", info.RTID )};
                // Returns what DBHelper reports for the command; a missing RTID changes no rows.
                return DBHelper.ExecutCommand(sqlcmd, sqlconnection, sqlpar);
            }
        }

        /// <summary>
        /// 删除补签信息
        /// </summary>
        /// <param name="RTID"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int Delete(string RTID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes the single record with this RTID, passing the SqlParameter and both
            // connections through LinkServer.
            string sqlcmd = "delete from RetroactiveInfo where RTID=@RTID";
            SqlParameter sqlpar = new SqlParameter("@RTID", RTID);
            return LinkServer.IFLinkType(sqlcmd, sqlpar, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 批量删除补签信息(数组)
        /// </summary>
        /// <param name="RTIDArray"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static bool Delete(string[] RTIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes every listed RTID inside one transaction. An id with no matching record
            // affects no rows and does not cause a failure. An empty array commits without running
            // anything.
            if (DataConStr.LinkType == "access")
            {
                string sqlcmd = string.Empty;
                OleDbTransaction sqltrans = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand sqlcomm = new OleDbCommand();
                    sqlcomm.Connection = oleconnection;
                    sqlcomm.Transaction = sqltrans;
                    // The command text is set once before the loop; only the single parameter
                    // changes for each id.
                    sqlcmd = "Delete from RetroactiveInfo where RTID=@RTID";
                    sqlcomm.CommandText = sqlcmd;
                    for (int i = 0; i < RTIDArray.Count(); i++)
                    {
                        sqlcomm.Parameters.AddWithValue("@RTID", RTIDArray[i]);
                        sqlcomm.ExecuteNonQuery();
                        // Clearing after each execution keeps exactly one positional parameter on
                        // the command for the next id.
                        sqlcomm.Parameters.Clear();
                    }
                    sqltrans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Logs the delete text with the exception and rolls back, so ids deleted
                    // earlier in the loop are restored.
                    ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sqlcmd);
                    sqltrans.Rollback();
                    return false;
                }
            }
            else
            {
                string sqlcmd = string.Empty;
                // Like the Access branch, starting the transaction happens outside the try block,
                // so a closed connection throws to the caller.
                SqlTransaction sqltrans = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand sqlcomm = new SqlCommand();
                    sqlcomm.Connection = sqlconnection;
                    sqlcomm.Transaction = sqltrans;
                    sqlcmd = "Delete from RetroactiveInfo where RTID=@RTID";
                    sqlcomm.CommandText = sqlcmd;
                    for (int i = 0; i < RTIDArray.Count(); i++)
                    {
                        // Each id is bound by name as a string, matching how the single-row Delete
                        // binds RTID.
                        sqlcomm.Parameters.AddWithValue("@RTID", RTIDArray[i]);
                        sqlcomm.ExecuteNonQuery();
                        sqlcomm.Parameters.Clear();
                    }
                    sqltrans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // On any failure, the whole set of deletes is undone and the method returns
                    // false.
                    ToolsHelper.ErorrLogSet(ex, "RetroactiveInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sqlcmd);
                    sqltrans.Rollback();
                    return false;
                }
            }
        }
    }
}
