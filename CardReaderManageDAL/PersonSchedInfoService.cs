/*
 * Reads and writes per-person shift schedules held in two tables: PersonSchedInfo, with one row
 * per scheduled person and PSType as the schedule kind, and WeekSchedInfo, with one row per PSID,
 * date and shift code SerID. For display and reports these are joined to PersonInfo, ServiceInfo
 * and ServiceDateInfo. Every public method is static and takes both a SqlConnection and an
 * OleDbConnection. Most single statements go through LinkServer helpers that receive both
 * connections, while multi-statement methods branch on a LinkType string equal to "access" and run
 * one transaction on the matching connection. Those transactional methods need the passed
 * connection already open and leave it open, except Inserts, which opens and disposes its own
 * connection. Batch methods run their deletes before their inserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
using CardReaderManageModel;

namespace CardReaderManageDAL
{
    /// <summary>
    /// 人员排班数据库业务
    /// </summary>
    public class PersonSchedInfoService
    {
        /// <summary>
        /// 获取人员排班的所有信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPersonSchedInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Selects every column of every PersonSchedInfo row with no filter, so the result
            // grows with the table and is empty only when no one is scheduled.
            string sql = "select * from PersonSchedInfo ";
            // The query and both connections go to LinkServer.IFLinkTypeTable, which returns the
            // DataTable; this method adds no handling of its own.
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 获取人员排班的信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPersonSchedTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Limits the result to the columns PSID, PSType, PerID and PerNo, leaving CreateDate
            // out; UpdateSchedColumn reads PerID, PerNo and PSID from rows of this shape.
            string sql = "select PSID,PSType,PerID,PerNo from PersonSchedInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 通过人员排班ID获取人员排班表
        /// </summary>
        /// <param name="PSID">人员排班ID</param>
        /// <returns></returns>
        public static DataTable GetPersonSchedByID(string PSID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns a table rather than a single row, so a missing PSID gives an empty table and
            // duplicate PSIDs would all be returned.
            string sql = "select * from PersonSchedInfo where PSID=@PSID";
            // Single-parameter calls pass the SqlParameter before the connections, while the array
            // overloads used elsewhere in this class take it after them; the parameter is built as
            // a SqlParameter on both link types.
            SqlParameter sqlpamas = new SqlParameter("@PSID", PSID);
            return LinkServer.IFLinkTypeTable(sql, sqlpamas, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 通过员工ID获取人员排班信息
        /// </summary>
        /// <param name="perID">人员排班编码PerID</param>
        /// <returns></returns>
        public static DataTable GetPersonSchedByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Filters on PerID, so a person with several PersonSchedInfo rows gets all of them
            // back.
            string sql = "select * from PersonSchedInfo where PerID=@PerID";
            SqlParameter pamas = new SqlParameter("@PerID", perID);
            return LinkServer.IFLinkTypeTable(sql, pamas, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 通过员工ID获取人员排班方式
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static int GetPSTypeByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Reads PSType for a person; with several rows for the same PerID only the first row's
            // value reaches the caller.
            string sql = "select PSType from PersonSchedInfo where PerID=@PerID";
            SqlParameter pamas = new SqlParameter("@PerID", perID);
            // Convert.ToInt32 turns a null scalar into 0, so if the helper hands back null for a
            // person with no row, the result cannot be told apart from PSType 0.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, pamas, sqlconnection, oleconnection));
        }
        /// <summary>
        /// 通过员工ID获取周排班视图
        /// </summary>
        /// <param name="perID">人员排班表内的PerID</param>
        /// <returns></returns>
        public static DataTable GetWeekSchedViewByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The subquery maps the person to every PSID they own, and the inner join keeps only
            // week rows whose SerID exists in ServiceInfo, adding the shift name and color for
            // display.
            string sql = "select PSDate,PSID,SerName,SerColor from WeekSchedInfo as a inner join ServiceInfo as b on a.SerID=b.SerID where a.PSID in(select PSID from PersonSchedInfo where PerID=@PerID)";
            SqlParameter pamas = new SqlParameter("@PerID", perID);
            return LinkServer.IFLinkTypeTable(sql, pamas, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 通过人员ID获取周排班信息
        /// </summary>
        /// <param name="psID"></param>
        /// <returns></returns>
        public static DataTable GetWeekSchedByPSID(string psID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns every week row stored under one PSID, across all dates and week numbers.
            string sql = "select * from WeekSchedInfo where PSID=@PSID";
            SqlParameter pamas = new SqlParameter("@PSID", psID);
            return LinkServer.IFLinkTypeTable(sql, pamas, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 通过员工编码获取周排班信息
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static DataTable GetWeekSchedByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Resolves PSIDs through PersonSchedInfo by PerID, so several PSIDs for one person are
            // all included; GetWeekSchedTable(string) runs the identical query.
            string sql = "select * from WeekSchedInfo where PSID in (select PSID from PersonSchedInfo where PerID=@PerID)";
            SqlParameter pamas = new SqlParameter("@PerID", perID);
            return LinkServer.IFLinkTypeTable(sql, pamas, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 通过排班ID和周次获取周排班信息
        /// </summary>
        /// <param name="psID"></param>
        /// <param name="weekNo"></param>
        /// <returns></returns>
        public static int GetWeekSchedByNoAndPSID(string psID, int weekNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Counts instead of fetching rows, so the result is 0 when the PSID has nothing under
            // that week number and can serve as an existence check.
            string sql = "select count(*) from WeekSchedInfo where PSID=@PSID and WeekNo=@WeekNo";
            SqlParameter[] pamas = new SqlParameter[] { new SqlParameter("@PSID", psID), new SqlParameter("@WeekNo", weekNo) };
            // Both parameters are in one array, so the scalar overload that takes the array after
            // the connections is used.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection, pamas));
        }
        /// <summary>
        /// 通过员工编码和周次获取周排班信息
        /// </summary>
        /// <param name="perID"></param>
        /// <param name="weekNo"></param>
        /// <returns></returns>
        public static DataTable GetWeekSchedByPerIDAndNo(string perID, int weekNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Combines the PerID subquery with a WeekNo filter; a person without a PersonSchedInfo
            // row yields an empty table.
            string sql = "select * from WeekSchedInfo where PSID in (select PSID from PersonSchedInfo where PerID=@PerID) and WeekNo=@WeekNo";
            SqlParameter[] pamas = new SqlParameter[] { new SqlParameter("@PerID", perID), new SqlParameter("@WeekNo", weekNo) };
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, pamas);
        }
        /// <summary>
        /// 获取周排班信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWeekSchedInfoTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Fetches four columns of every week row with no join and no filter.
            string sql = "select PSID,WeekNo,PSDate,SerID from WeekSchedInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 通过员工ID和排班日期查询班次
        /// </summary>
        /// <param name="perID"></param>
        /// <param name="psDate"></param>
        /// <returns></returns>
        public static string GetWeekSchedSerByPerIDAndPsDate(string perID, DateTime psDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The perID argument fills the @PSID placeholder, so callers pass the value stored in
            // WeekSchedInfo.PSID; PSDate must match exactly, time of day included, for a row to be
            // found.
            string sql = "select SerID from WeekSchedInfo where PSID=@PSID and PSDate=@PSDate";
            // This method picks the provider itself rather than going through LinkServer, which
            // lets it give the date parameter an explicit OleDbType.Date on the Access path.
            if (LinkServer.LinkType == "access")
            {
                // OleDb binds parameters by position, not by name, so the array must stay in the
                // order PSID then PSDate to match the placeholders in the SQL text.
                OleDbParameter[] pamas = new OleDbParameter[] { new OleDbParameter("@PSID", OleDbType.VarChar), new OleDbParameter("@PSDate", OleDbType.Date) };
                pamas[0].Value = perID;
                pamas[1].Value = psDate;
                // Only the first column of the first row is read, so with several rows on the same
                // date just one SerID comes back as a string.
                return Convert.ToString(AccessDBHelper.GetScalar(sql, oleconnection, pamas));
            }
            else
            {
                // On the SQL Server path the parameter types are inferred from the .NET values, so
                // psDate travels as a datetime with its time part.
                SqlParameter[] pamas = new SqlParameter[] { new SqlParameter("@PSID", perID), new SqlParameter("@PSDate", psDate) };
                return Convert.ToString(DBHelper.GetScalar(sql, sqlconnection, pamas));
            }
        }
        /// <summary>
        /// 通过员工ID获取周排班信息
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static DataTable GetWeekSchedTable(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same query and result as GetWeekSchedByPerID: every week row of every PSID that
            // belongs to the given PerID.
            string sql = "select * from WeekSchedInfo where PSID in (select PSID from PersonSchedInfo where PerID=@PerID)";
            SqlParameter pamas = new SqlParameter("@PerID", perID);
            return LinkServer.IFLinkTypeTable(sql, pamas, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 通过PSID获取周排班表的相关信息
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static DataTable GetWeekSchedInfo(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The perID argument is compared with PSID; the inner join adds SerName and SerColor
            // and drops week rows whose SerID has no ServiceInfo row.
            string sql = "Select a.*,b.SerName,b.SerColor from WeekSchedInfo as a inner join ServiceInfo as b on a.SerID=b.SerID where a.PSID=@PSID";
            SqlParameter pamas = new SqlParameter("@PSID", perID);
            return LinkServer.IFLinkTypeTable(sql, pamas, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 获取周排班表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWeekSchedTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Joins on PSID so each week row carries its owner's PerID, PSType and PerNo; week
            // rows without a matching PersonSchedInfo row are left out.
            string sql = "select a.*,b.PerID,b.PSType,b.PerNo from WeekSchedInfo as a inner join PersonSchedInfo as b on a.PSID=b.PSID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 获取排班的记录条数
        /// </summary>
        /// <param name="PerID"></param>
        /// <param name="PSDate"></param>
        /// <returns></returns>
        public static int GetWeekSchedCount(string PerID, DateTime PSDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Counts rows for one PSID on one exact PSDate; once UpDateWeekSchedPSDate has removed
            // stored times, a date passed at midnight is what makes the equality match.
            string sql = "select count(*) from WeekSchedInfo where PSID=@PSID and PSDate=@PSDate";
            SqlParameter[] pamas = new SqlParameter[] { new SqlParameter("@PSID", PerID), new SqlParameter("@PSDate", PSDate) };
            // A count of 0 means no shift is stored for that day, which callers can use to choose
            // between inserting and updating.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection, pamas));
        }
        /// <summary>
        /// 获取周排班的记录数
        /// </summary>
        /// <returns></returns>
        public static int GetWeekSchedCount(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Counts the whole WeekSchedInfo table; the parameterless scalar overload is used
            // because nothing is filtered.
            string sql = "select count(*) from WeekSchedInfo";
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection));
        }
        /// <summary>
        /// 获取周排班的表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWeekSchedInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // WeekSchedInfo.PSID is joined here to PersonInfo.PerID, so each row gains the
            // person's WUserID and CName plus the shift name. The parentheses around the first
            // join are the form Access requires for several joins, and SQL Server accepts them
            // too.
            string sql = "select a.*,b.WUserID,b.CName,c.SerName from (WeekSchedInfo as a inner join PersonInfo as b on a.PSID=b.PerID) inner join ServiceInfo as c on a.SerID=c.SerID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 获取某个时间段内的周排班的表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWeekSchedInfo(DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // BETWEEN includes both ends; because PSDate is compared as a full date and time, an
            // EndDate at midnight takes rows stored at midnight on that day but not later times
            // the same day.
            string sql = "select a.*,b.WUserID,b.CName,c.SerName from (WeekSchedInfo as a inner join PersonInfo as b on a.PSID=b.PerID) inner join ServiceInfo as c on a.SerID=c.SerID where PSDate between @StartDate and @EndDate";
            // The two dates are kept in placeholder order, @StartDate then @EndDate, since OleDb
            // binds by position if the helper runs the query through Access.
            SqlParameter[] sqlpamas = new SqlParameter[] { new SqlParameter("@StartDate",StartDate),new SqlParameter("@EndDate",EndDate) };
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, sqlpamas); 
        }
        /// <summary>
        /// 通过班次编码查询班次
        /// </summary>
        /// <param name="SerID"></param>
        /// <returns></returns>
        public static int GetSerIDCount(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // A nonzero count shows that at least one week row still references the shift code.
            string sql = "select count(*) from WeekSchedInfo where SerID=@SerID";
            SqlParameter pamas = new SqlParameter("@SerID", SerID);
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, pamas, sqlconnection, oleconnection));
        }
        /// <summary>
        /// 增加人员排班
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static int Insert(PersonSchedInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Inserts one PersonSchedInfo row with all five columns; the caller supplies PSID, so
            // no key is generated here.
            string sql = "insert into PersonSchedInfo(PSID,PerID,PerNo,CreateDate,PSType) values(@PSID,@PerID,@PerNo,@CreateDate,@PSType)";
            SqlParameter[] pamas = new SqlParameter[] 
            { 
                new SqlParameter("@PSID",info.PSID),
                new SqlParameter("@PerID",info.PerID),
                new SqlParameter("@PerNo",info.PerNo),
                new SqlParameter("@CreateDate",info.CreateDate),
                new SqlParameter("@PSType",info.PSType), 
            };
            // Returns whatever LinkServer.IFLinkType reports for the statement, without checking
            // it.
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, pamas);
        }
        /// <summary>
        /// 增加周排班
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static int Insert(WeekSchedInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Inserts one week row; WSID, PSID, WeekNo, SerID and PSDate all come from the caller,
            // and no existing row for the same date is removed first.
            string sql = "insert into WeekSchedInfo(WSID,PSID,WeekNo,SerID,PSDate) values(@WSID,@PSID,@WeekNo,@SerID,@PSDate)";
            SqlParameter[] pamas = new SqlParameter[] 
            { 
                new SqlParameter("@WSID",info.WSID),
                new SqlParameter("@PSID",info.PSID),
                new SqlParameter("@WeekNo",info.WeekNo),
                new SqlParameter("@SerID",info.SerID), 
                new SqlParameter("@PSDate",info.PSDate)
            };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, pamas);
        }
        /// <summary>
        /// 批量增加人员排班和周排班
        /// </summary>
        /// <param name="schedList">人员排班</param>
        /// <param name="weekSList">周排班</param>
        /// <param name="delPerSched">被取消排班人员的工号</param>
        /// <param name="deleteWeekSched">被取消的排班ID</param>
        /// <returns></returns>
        public static bool Insert(IList<PersonSchedInfo> schedList, IList<WeekSchedInfo> weekSList, string[] delPerSched, string[] deleteWeekSched, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Sizes the array to exactly one statement per removed person, removed week row and
            // inserted row, so every slot is filled; with two people removed, one week row
            // removed, one person added and seven week rows added it holds 11 statements.
            string[] sql = new string[schedList.Count + weekSList.Count + deleteWeekSched.Count() + delPerSched.Count()];
            // no is the next free slot and runs across all four loops, which fixes the order:
            // person deletes, week deletes, person inserts, week inserts.
            int no = 0;
            for (int i = 0; i < delPerSched.Count(); i++)
            {
                // The number is written straight into the SQL text after Convert.ToInt32; text
                // that is not a whole number throws FormatException and a value beyond the Int32
                // range throws OverflowException, before any statement is sent.
                sql[no] = string.Format("delete from PersonSchedInfo where PerNo={0}", Convert.ToInt32(delPerSched[i]));
                no++;
            }
            for (int i = 0; i < deleteWeekSched.Count(); i++)
            {
                // The WSID is placed inside quotes, so EscapeSql doubles any single quote in it to
                // keep the literal closed where intended.
                string s = string.Format("delete from WeekSchedInfo where WSID='{0}'", EscapeSql(deleteWeekSched[i]));
                sql[no] = s;
                no++;
            }
            foreach (PersonSchedInfo s in schedList)
            {
                // String columns are quoted and passed through EscapeSql, while PerNo and PSType
                // are written unquoted as numbers and CreateDate goes in as quoted text.
                string s1 = string.Format("insert into PersonSchedInfo(PSID,PerID,PerNo,CreateDate,PSType) values('{0}','{1}',{2},'{3}',{4})", EscapeSql(s.PSID), EscapeSql(s.PerID), s.PerNo, EscapeSql(s.CreateDate), s.PSType);
                sql[no] = s1;
                no++;
            }
            foreach (WeekSchedInfo s in weekSList)
            {
                // PSDate is placed in quotes as string.Format renders it, and WeekNo is written
                // unquoted.
                string s1 = string.Format("insert into WeekSchedInfo(WSID,PSID,WeekNo,SerID,PSDate) values('{0}','{1}',{2},'{3}','{4}')", EscapeSql(s.WSID), EscapeSql(s.PSID), s.WeekNo, EscapeSql(s.SerID), s.PSDate);
                sql[no] = s1;
                no++;
            }
            // All statements go to LinkServer.IFLinkTypeBatch together, and its bool result is
            // returned unchanged.
            return LinkServer.IFLinkTypeBatch(sql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 批量增加人员排班和周排班
        /// </summary>
        /// <param name="schedList">人员排班</param>
        /// <param name="weekSList">周排班</param>
        /// <param name="delPerSched">被取消排班人员的工号</param>
        /// <param name="deleteWeekSched">被取消的排班ID</param>
        /// <returns></returns>
        public static bool Inserts(IList<PersonSchedInfo> schedList, IList<WeekSchedInfo> weekSList, string[] delPerSched, string[] deleteWeekSched, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //access
            if (LinkServer.LinkType == "access")
            {
                // Builds and opens a new connection from LinkServer.ConnString rather than using a
                // passed one; the finally block closes and disposes it.
                OleDbConnection sqlconection = new OleDbConnection(LinkServer.ConnString);
                // Open and BeginTransaction sit outside the try, so a failure there propagates to
                // the caller instead of producing false.
                sqlconection.Open();
                OleDbTransaction sqltransaction = sqlconection.BeginTransaction();
                try
                {
                    // One command per kind of statement is reused for every value, with its
                    // parameters cleared before each run.
                    string s = "delete from PersonSchedInfo where PerNo=@PerNo";
                    OleDbCommand cmd = new OleDbCommand(s, sqlconection, sqltransaction);
                    for (int i = 0; i < delPerSched.Count(); i++)
                    {
                        // Clearing first leaves exactly one @PerNo parameter on the command for
                        // each execution.
                        cmd.Parameters.Clear();
                        #region 参数
                        // Each delPerSched entry must parse as an Int32; a FormatException here
                        // jumps to the catch, which rolls back the deletes already run.
                        cmd.Parameters.Add(new OleDbParameter("@PerNo", Convert.ToInt32(delPerSched[i])));
                        #endregion
                        cmd.ExecuteNonQuery();
                    }
                    s = "delete from WeekSchedInfo where WSID=@WSID";
                    cmd = new OleDbCommand(s, sqlconection, sqltransaction);
                    for (int i = 0; i < deleteWeekSched.Count(); i++)
                    {
                        cmd.Parameters.Clear();
                        // WSIDs are bound as parameters here, so unlike the text-built batch in
                        // Insert no escaping is needed.
                        cmd.Parameters.Add(new OleDbParameter("@WSID", deleteWeekSched[i]));
                        cmd.ExecuteNonQuery();
                    }
                    s = "insert into PersonSchedInfo(PSID,PerID,PerNo,CreateDate,PSType) values(@PSID,@PerID,@PerNo,@CreateDate,@PSType)";
                    // The five parameter objects are created once with fixed types, and only their
                    // values change per row.
                    OleDbParameter[] pamas1 = new OleDbParameter[] 
                    { 
                        new OleDbParameter("@PSID",OleDbType.VarChar),
                        new OleDbParameter("@PerID",OleDbType.VarChar),
                        new OleDbParameter("@PerNo",OleDbType.BigInt),
                        new OleDbParameter("@CreateDate",OleDbType.VarChar),
                        new OleDbParameter("@PSType",OleDbType.Integer) 
                    };
                    cmd = new OleDbCommand(s, sqlconection, sqltransaction);
                    foreach (PersonSchedInfo psc in schedList)
                    {
                        // A parameter object can belong to only one collection at a time, so the
                        // collection is emptied before the same five objects are added again;
                        // without it AddRange would throw on the second row.
                        cmd.Parameters.Clear();
                        #region 参数
                        // Values are set in placeholder order, which the OleDb provider needs
                        // because it binds by position.
                        pamas1[0].Value = psc.PSID;
                        pamas1[1].Value = psc.PerID;
                        pamas1[2].Value = psc.PerNo;
                        pamas1[3].Value = psc.CreateDate;
                        pamas1[4].Value = psc.PSType;
                        cmd.Parameters.AddRange(pamas1);
                        #endregion
                        cmd.ExecuteNonQuery();
                    }
                    // Week inserts follow the person inserts, and both become visible only at the
                    // single commit below.
                    s = "insert into WeekSchedInfo(WSID,PSID,WeekNo,SerID,PSDate) values(@WSID,@PSID,@WeekNo,@SerID,@PSDate)";
                    OleDbParameter[] pamas2 = new OleDbParameter[] 
                    { 
                        new OleDbParameter("@WSID",OleDbType.VarChar),
                        new OleDbParameter("@PSID",OleDbType.VarChar),
                        new OleDbParameter("@WeekNo",OleDbType.Integer),
                        new OleDbParameter("@SerID",OleDbType.VarChar), 
                        new OleDbParameter("@PSDate",OleDbType.Date)
                    };
                    cmd = new OleDbCommand(s, sqlconection, sqltransaction);
                    foreach (WeekSchedInfo wsc in weekSList)
                    {
                        cmd.Parameters.Clear();
                        pamas2[0].Value = wsc.WSID;
                        pamas2[1].Value = wsc.PSID;
                        pamas2[2].Value = wsc.WeekNo;
                        pamas2[3].Value = wsc.SerID;
                        // PSDate is sent as OleDbType.Date, so any time of day it carries is
                        // stored as well.
                        pamas2[4].Value = wsc.PSDate;
                        cmd.Parameters.AddRange(pamas2);
                        cmd.ExecuteNonQuery();

                    }
                    // Commit runs only after every delete and insert has succeeded; any exception
                    // skips it.
                    sqltransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    // Rollback undoes every statement of the batch, and the Access path reports
                    // failure with false without writing a log.
                    sqltransaction.Rollback();
                    return false;
                }
                finally
                {
                    // Runs on both the commit and the rollback path, so the private connection
                    // never outlives the call.
                    sqlconection.Close();
                    sqlconection.Dispose();
                }
            }
            else
            {
                // Same sequence as the Access branch with SqlClient types; only this branch writes
                // a log file on failure.
                SqlConnection sqlconection = new SqlConnection(LinkServer.ConnString);
                sqlconection.Open();
                SqlTransaction sqltransaction = sqlconection.BeginTransaction();
                try
                {
                    // Deletes by PerNo run first, so a person who is removed and added again in
                    // the same call ends up with only the newly inserted row.
                    string s = "delete from PersonSchedInfo where PerNo=@PerNo";
                    SqlCommand cmd = new SqlCommand(s, sqlconection, sqltransaction);
                    for (int i = 0; i < delPerSched.Count(); i++)
                    {
                        cmd.Parameters.Clear();
                        #region 参数
                        cmd.Parameters.Add(new SqlParameter("@PerNo", Convert.ToInt32(delPerSched[i])));
                        #endregion
                        cmd.ExecuteNonQuery();
                    }
                    s = "delete from WeekSchedInfo where WSID=@WSID";
                    cmd = new SqlCommand(s, sqlconection, sqltransaction);
                    for (int i = 0; i < deleteWeekSched.Count(); i++)
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@WSID", deleteWeekSched[i]));
                        cmd.ExecuteNonQuery();
                    }
                    s = "insert into PersonSchedInfo(PSID,PerID,PerNo,CreateDate,PSType) values(@PSID,@PerID,@PerNo,@CreateDate,@PSType)";
                    // NVarChar and Int types here stand where the Access branch uses VarChar and
                    // Integer; PerNo is BigInt in both.
                    SqlParameter[] pamas1 = new SqlParameter[] 
                    { 
                        new SqlParameter("@PSID",SqlDbType.NVarChar),
                        new SqlParameter("@PerID",SqlDbType.NVarChar),
                        new SqlParameter("@PerNo",SqlDbType.BigInt),
                        new SqlParameter("@CreateDate",SqlDbType.NVarChar),
                        new SqlParameter("@PSType",SqlDbType.Int) 
                    };
                    cmd = new SqlCommand(s, sqlconection, sqltransaction);
                    foreach (PersonSchedInfo psc in schedList)
                    {
                        // Same reason as in the Access branch: the same parameter objects are
                        // reused, so they must leave the collection before being added again.
                        cmd.Parameters.Clear();
                        #region 参数
                        pamas1[0].Value = psc.PSID;
                        pamas1[1].Value = psc.PerID;
                        pamas1[2].Value = psc.PerNo;
                        pamas1[3].Value = psc.CreateDate;
                        pamas1[4].Value = psc.PSType;
                        cmd.Parameters.AddRange(pamas1);
                        #endregion
                        cmd.ExecuteNonQuery();
                    }
                    s = "insert into WeekSchedInfo(WSID,PSID,WeekNo,SerID,PSDate) values(@WSID,@PSID,@WeekNo,@SerID,@PSDate)";
                    SqlParameter[] pamas2 = new SqlParameter[] 
                    { 
                        new SqlParameter("@WSID",SqlDbType.NVarChar),
                        new SqlParameter("@PSID",SqlDbType.NVarChar),
                        new SqlParameter("@WeekNo",SqlDbType.Int),
                        new SqlParameter("@SerID",SqlDbType.NVarChar), 
                        new SqlParameter("@PSDate",SqlDbType.DateTime)
                    };
                    cmd = new SqlCommand(s, sqlconection, sqltransaction);
                    foreach (WeekSchedInfo wsc in weekSList)
                    {
                        cmd.Parameters.Clear();
                        pamas2[0].Value = wsc.WSID;
                        pamas2[1].Value = wsc.PSID;
                        pamas2[2].Value = wsc.WeekNo;
                        pamas2[3].Value = wsc.SerID;
                        pamas2[4].Value = wsc.PSDate;
                        cmd.Parameters.AddRange(pamas2);
                        cmd.ExecuteNonQuery();

                    }
                    // Commits the deletes and both sets of inserts together.
                    sqltransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    // Rollback comes first; the exception message is then appended to a log file
                    // and false is returned.
                    sqltransaction.Rollback();
                    // BaseDirectory is created if missing, while the log file itself is opened
                    // under Application.StartupPath.
                    string dirPath = System.AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    // Opening the StreamWriter with append set to true adds the message and a
                    // dashed separator at the end of ErrLog.txt, creating the file if it does not
                    // exist.
                    using (StreamWriter writer = new StreamWriter((Application.StartupPath + "\\ErrLog.txt"), true))
                    {
                        writer.WriteLine(e.Message);
                        writer.WriteLine("--------------------------------");
                        writer.Close();
                    }
                    return false;
                }
                finally
                {
                    // Closes and disposes the private connection whether the transaction committed
                    // or rolled back.
                    sqlconection.Close();
                    sqlconection.Dispose();
                }
            }
        }
        /// <summary>
        /// 增加周排班
        /// </summary>
        /// <param name="PerIDArray"></param>
        /// <returns></returns>
        public static bool Insert(string[] PerIDArray, DataTable SchedTab, DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // This method reads DataConStr.LinkType, not LinkServer.LinkType, and works on the
            // passed connection, which must already be open because BeginTransaction is called on
            // it outside the try.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;
                OleDbTransaction sqlTransaction = oleconnection.BeginTransaction();
                try
                {
                    // One command carries every statement; CommandText is swapped and the
                    // parameters are cleared after each execution.
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = sqlTransaction;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        // Each entry is split on ':' into PSID and week number; for example
                        // "P01:3" gives PSID "P01" and WeekNo 3, while an entry with no colon
                        // makes PIDArray[1] throw inside the try and everything rolls back.
                        string[] PIDArray = PerIDArray[i].Split(':');
                        //删除指定日期的个人周排班
                        sql = "Delete from WeekSchedInfo where PSID=@PSID and PSDate between @StartDate and @EndDate";
                        // Removes this person's rows whose PSDate lies from StartDate to EndDate
                        // inclusive, before the new rows are inserted.
                        cmd.CommandText = sql;
                        // Parameters are added in placeholder order PSID, StartDate, EndDate,
                        // which the OleDb provider needs because it binds by position.
                        cmd.Parameters.AddWithValue("@PSID", PIDArray[0]);
                        cmd.Parameters.AddWithValue("@StartDate", StartDate);
                        cmd.Parameters.AddWithValue("@EndDate", EndDate);
                        cmd.ExecuteNonQuery();
                        // Leaves the command without parameters so the insert below starts with
                        // only its own five.
                        cmd.Parameters.Clear();
                        // Every row of SchedTab is inserted for every person, so the table must
                        // have DayDate and SerID columns; 3 people and 7 rows give 3 deletes and
                        // 21 inserts.
                        foreach (DataRow dr in SchedTab.Rows)
                        {
                            //增加个人周排班
                            sql = "Insert into WeekSchedInfo(PSID,PSDate,WSID,SerID,WeekNo) values(@PSID,@PSDate,@WSID,@SerID,@WeekNo)";
                            cmd.CommandText = sql;
                            // Parameter order follows this insert's column list (PSID, PSDate,
                            // WSID, SerID, WeekNo), and must keep doing so for the positional
                            // OleDb binding.
                            cmd.Parameters.AddWithValue("@PSID", PIDArray[0]);
                            cmd.Parameters.AddWithValue("@PSDate", dr["DayDate"]);
                            // Each inserted row gets a new GUID string as its WSID.
                            cmd.Parameters.AddWithValue("@WSID", Guid.NewGuid().ToString());
                            cmd.Parameters.AddWithValue("@SerID", dr["SerID"]);
                            // The week number comes from the text after the colon, not from
                            // SchedTab, so all rows of one person share a single WeekNo.
                            cmd.Parameters.AddWithValue("@WeekNo", Convert.ToInt32(PIDArray[1]));
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    // One commit covers all people, so a failure on any person leaves no one's
                    // schedule changed.
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    // The logged SQL is the last text assigned, which shows whether the delete or
                    // the insert failed; rollback follows.
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Insert(string[],DataTable,SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
            else
            {
                string sql = string.Empty;
                // Same steps as the Access branch on the passed SqlConnection, which must be open.
                SqlTransaction sqlTransaction = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = sqlTransaction;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        // Same "PSID:WeekNo" split as the Access branch, with the same rollback
                        // when the colon is missing.
                        string[] PIDArray = PerIDArray[i].Split(':');
                        //删除指定日期的个人周排班
                        sql = "Delete from WeekSchedInfo where PSID=@PSID and PSDate between @StartDate and @EndDate";
                        cmd.CommandText = sql;
                        cmd.Parameters.AddWithValue("@PSID", PIDArray[0]);
                        cmd.Parameters.AddWithValue("@StartDate", StartDate);
                        cmd.Parameters.AddWithValue("@EndDate", EndDate);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // Each person gets the whole SchedTab, exactly as on the Access path.
                        foreach (DataRow dr in SchedTab.Rows)
                        {
                            //增加个人周排班
                            sql = "Insert into WeekSchedInfo(PSID,PSDate,WSID,SerID,WeekNo) values(@PSID,@PSDate,@WSID,@SerID,@WeekNo)";
                            cmd.CommandText = sql;
                            cmd.Parameters.AddWithValue("@PSID", PIDArray[0]);
                            cmd.Parameters.AddWithValue("@PSDate", dr["DayDate"]);
                            cmd.Parameters.AddWithValue("@WSID", Guid.NewGuid().ToString());
                            cmd.Parameters.AddWithValue("@SerID", dr["SerID"]);
                            cmd.Parameters.AddWithValue("@WeekNo", Convert.ToInt32(PIDArray[1]));
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    // Commits deletes and inserts for all people at once.
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    // Logs the last SQL text, then rolls back and returns false.
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Insert(string[],DataTable,SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
        }
        /// <summary>
        /// 修改人员排班信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static int Update(PersonSchedInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Updates PerID, PerNo and PSType by PSID; CreateDate stays as inserted.
            string sql = "update PersonSchedInfo set PerID=@PerID,PerNo=@PerNo,PSType=@PSType where PSID=@PSID";
            // Parameters are listed in SET-then-WHERE order, the same order the placeholders
            // appear in.
            SqlParameter[] pamas = new SqlParameter[] 
            {
                new SqlParameter("@PerID",info.PerID),
                new SqlParameter("@PerNo",info.PerNo),
                new SqlParameter("@PSType",info.PSType),
                new SqlParameter("@PSID",info.PSID),
            };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, pamas);
        }
        /// <summary>
        /// 修改周排班指定排班日期的班次
        /// </summary>
        /// <param name="perID"></param>
        /// <param name="serID"></param>
        /// <param name="psDate"></param>
        /// <returns></returns>
        public static int Update(string perID, string serID, DateTime psDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Changes the shift for one PSID on an exact PSDate; the perID argument fills @PSID,
            // and a psDate whose time of day differs from the stored value matches nothing.
            string sql = "Update WeekSchedInfo set SerID=@SerID where PSID=@PSID and PSDate=@PSDate";
            SqlParameter[] pamas = new SqlParameter[] { new SqlParameter("@SerID", serID), new SqlParameter("@PSID", perID), new SqlParameter("@PSDate", psDate) };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, pamas);
        }
        /// <summary>
        /// 删除人员排班
        /// </summary>
        /// <param name="psID"></param>
        /// <returns></returns>
        public static int Delete(string psID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes only the PersonSchedInfo row; WeekSchedInfo rows with the same PSID stay in
            // place.
            string sql = "delete from PersonSchedInfo where PSID=@PSID";
            SqlParameter pamas = new SqlParameter("@PSID", psID);
            return LinkServer.IFLinkType(sql, pamas, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 删除所有周排班
        /// </summary>
        /// <returns></returns>
        public static bool Delete(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes every WeekSchedInfo row of every person in one transaction; PersonSchedInfo
            // is left untouched.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;
                OleDbTransaction sqlTransaction = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = sqlTransaction;
                    // No parameters are needed because the delete has no filter.
                    sql = "Delete from WeekSchedInfo";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
            else
            {
                // Same unfiltered delete on the passed SqlConnection, which must be open.
                string sql = string.Empty;
                SqlTransaction sqlTransaction = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = sqlTransaction;
                    sql = "Delete from WeekSchedInfo";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
        }
        /// <summary>
        /// 通过 PSID[] 删除周排班
        /// </summary>
        /// <param name="PerIDArray"></param>
        /// <returns></returns>
        public static bool Delete(string[] PerIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes all week rows of each PSID in the array inside one transaction; an empty
            // array runs no statement, still commits and returns true.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;
                OleDbTransaction sqlTransaction = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = sqlTransaction;
                    sql = "Delete from WeekSchedInfo where PSID=@PSID";
                    cmd.CommandText = sql;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        // AddWithValue before and Clear after each execution keep exactly one
                        // @PSID on the command per pass.
                        cmd.Parameters.AddWithValue("@PSID", PerIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
            else
            {
                string sql = string.Empty;
                SqlTransaction sqlTransaction = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = sqlTransaction;
                    sql = "Delete from WeekSchedInfo where PSID=@PSID";
                    cmd.CommandText = sql;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        // Same per-PSID delete as the Access branch, all under one SqlTransaction.
                        cmd.Parameters.AddWithValue("@PSID", PerIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
        }
        /// <summary>
        /// 通过StartDate和EndDate删除个人周排班
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public static bool Delete(DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes the date range for every person at once, with no PSID filter.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;
                OleDbTransaction sqlTransaction = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = sqlTransaction;
                    // BETWEEN is inclusive, so rows dated on StartDate and EndDate themselves are
                    // removed.
                    sql = "Delete from WeekSchedInfo where PSDate between @StartDate and @EndDate";
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@StartDate", StartDate);
                    cmd.Parameters.AddWithValue("@EndDate", EndDate);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
            else
            {
                string sql = string.Empty;
                SqlTransaction sqlTransaction = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = sqlTransaction;
                    sql = "Delete from WeekSchedInfo where PSDate between @StartDate and @EndDate";
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@StartDate", StartDate);
                    cmd.Parameters.AddWithValue("@EndDate", EndDate);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
        }
        /// <summary>
        /// 通过PSID[]和StartDate和EndDate删除个人周排班
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public static bool Delete(string[] PerIDArray, DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Like Delete(string[]) but limited to the date range for each PSID; all deletes share
            // one transaction.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;
                OleDbTransaction sqlTransaction = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = sqlTransaction;
                    sql = "Delete from WeekSchedInfo where PSID=@PSID and PSDate between @StartDate and @EndDate";
                    cmd.CommandText = sql;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        // The dates are added again on each pass because the Clear below removes
                        // them together with @PSID.
                        cmd.Parameters.AddWithValue("@PSID", PerIDArray[i]);
                        cmd.Parameters.AddWithValue("@StartDate", StartDate);
                        cmd.Parameters.AddWithValue("@EndDate", EndDate);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
            else
            {
                string sql = string.Empty;
                SqlTransaction sqlTransaction = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = sqlTransaction;
                    sql = "Delete from WeekSchedInfo where PSID=@PSID and PSDate between @StartDate and @EndDate";
                    cmd.CommandText = sql;
                    for (int i = 0; i < PerIDArray.Count(); i++)
                    {
                        // Same per-person ranged delete, in PSID, StartDate, EndDate order.
                        cmd.Parameters.AddWithValue("@PSID", PerIDArray[i]);
                        cmd.Parameters.AddWithValue("@StartDate", StartDate);
                        cmd.Parameters.AddWithValue("@EndDate", EndDate);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
        }
        /// <summary>
        /// 通过员工ID删除人员排班信息
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static int DeleteByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes every PersonSchedInfo row of the person and leaves their WeekSchedInfo rows.
            string sql = "delete from PersonSchedInfo where PerID=@PerID";
            SqlParameter pamas = new SqlParameter("@PerID", perID);
            return LinkServer.IFLinkType(sql, pamas, sqlconnection, oleconnection);
        }
        /// <summary>
        ///删除员工排班
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static bool DeleteSched(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The WeekSchedInfo delete comes first because its subquery finds PSIDs through
            // PersonSchedInfo; run after the second statement it would find none. perID is parsed
            // with Convert.ToInt32 for the first statement and Convert.ToInt64 for the others, so
            // non-numeric text throws FormatException before the batch is built.
            string[] sqlStr = new string[] 
            {
                string.Format("delete from WeekSchedInfo where PSID in (select PSID from PersonSchedInfo where PerNo={0})", Convert.ToInt32(perID)),
                string.Format("delete from PersonSchedInfo where PerNo= {0}", Convert.ToInt64(perID)),
                string.Format("delete from PersonWorkTime where PerNo={0}",Convert.ToInt64( perID)),
            };
            // The three statements go to the batch helper together, and its bool result is
            // returned.
            return LinkServer.IFLinkTypeBatch(sqlStr, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 批量删除员工排班
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static bool DeleteSched(string[] perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Three statements per person, so two people give six slots, all filled by the loop.
            string[] sql = new string[perID.Count() * 3];
            int no = 0;
            for (int i = 0; i < perID.Count(); i++)
            {
                // Each person's week rows go first because the subquery still needs their
                // PersonSchedInfo rows.
                sql[no] = string.Format("delete from WeekSchedInfo where PSID in (select PSID from PersonSchedInfo where PerNo={0})", Convert.ToInt32(perID[i]));
                no++;
                // The person row is deleted only after the week rows that depend on it.
                sql[no] = string.Format("delete from PersonSchedInfo where PerNo= {0}", Convert.ToInt64(perID[i]));
                no++;
                // PersonWorkTime rows for the same PerNo are removed as the third step.
                sql[no] = string.Format("delete from PersonWorkTime where PerNo={0}", Convert.ToInt64(perID[i]));
                no++;
            }
            return LinkServer.IFLinkTypeBatch(sql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 通过人员ID和周次删除
        /// </summary>
        /// <param name="psID"></param>
        /// <param name="weekNo"></param>
        /// <returns></returns>
        public static int DeleteWeekSched(string psID, int weekNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes one week number for one PSID, whatever the dates; the array overload of
            // IFLinkType is used for the two parameters.
            string sql = "delete from WeekSchedInfo where PSID=@PSID and WeekNo=@WeekNo";
            SqlParameter[] pamas = new SqlParameter[] { new SqlParameter("@PSID", psID), new SqlParameter("@WeekNo", weekNo) };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, pamas);
        }
        /// <summary>
        /// 获取周排班和班次列
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWeekSchedColumn(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The correlated subquery keeps only week rows whose owner has PSType 0, and GROUP BY
            // collapses them to one row per PSID, WeekNo and SerID, dropping PSDate; these are the
            // columns UpdateWeekSchedInfo reads from its table rows.
            string sql = "select PSID,WeekNo,SerID from WeekSchedInfo as a where (select PSType from PersonSchedInfo where PSID=a.PSID)=0 group by PSID,WeekNo,SerID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 按照排班方式批量更新人员工号
        /// </summary>
        /// <param name="PersonSchedTab"></param>
        /// <returns></returns>
        public static bool UpdateSchedColumn(DataTable PersonSchedTab, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // For each table row, WeekSchedInfo rows stored under the row's PSID get PSID set to
            // the row's PerID and WeekNo set to the row's PerNo, all in one transaction.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;
                OleDbTransaction sqlTransaction = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = sqlTransaction;
                    // SET placeholders precede the WHERE one, and the parameters are added in that
                    // same order for the positional OleDb binding.
                    sql = "Update WeekSchedInfo set PSID=@PerID,WeekNo=@WeekNo where PSID=@PSID";
                    cmd.CommandText = sql;
                    // Rows are applied in table order, so a PSID written by one row can be matched
                    // by a later row's WHERE; the table needs PerID, PerNo and PSID columns.
                    foreach (DataRow pdr in PersonSchedTab.Rows)
                    {
                        cmd.Parameters.AddWithValue("@PerID", pdr["PerID"]);
                        cmd.Parameters.AddWithValue("@WeekNo", pdr["PerNo"]);
                        cmd.Parameters.AddWithValue("@PSID", pdr["PSID"]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.UpdateSchedColumn(DataTable,SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
            else
            {
                string sql = string.Empty;
                SqlTransaction sqlTransaction = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = sqlTransaction;
                    // Same rewrite on the SQL Server path, with the same parameter order.
                    sql = "Update WeekSchedInfo set PSID=@PerID,WeekNo=@WeekNo where PSID=@PSID";
                    cmd.CommandText = sql;
                    foreach (DataRow pdr in PersonSchedTab.Rows)
                    {
                        cmd.Parameters.AddWithValue("@PerID", pdr["PerID"]);
                        cmd.Parameters.AddWithValue("@WeekNo", pdr["PerNo"]);
                        cmd.Parameters.AddWithValue("@PSID", pdr["PSID"]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.UpdateSchedColumn(DataTable,SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
        }
        /// <summary>
        /// 更新周排班
        /// </summary>
        /// <param name="PersonSchedTab"></param>
        /// <returns></returns>
        public static bool UpdateWeekSchedInfo(DataTable PersonSchedTab, DateTime startDate, DateTime endDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The Access path first deletes all week rows of every PSType 0 person, whatever their
            // dates, and then inserts one row for each matching day in the range.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;
                OleDbTransaction sqlTransaction = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = sqlTransaction;
                    //删除按周排班人员的全部排班
                    sql = "Delete from WeekSchedInfo where PSID in (select PSID from PersonSchedInfo where PSType=0)";
                    // This delete has no parameters, so the Clear below finds nothing to remove.
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // Table rows form the outer loop and days the inner one, so each row's inserts
                    // are made together.
                    foreach (DataRow pdr in PersonSchedTab.Rows)
                    {
                        // Walks every day from startDate to endDate inclusive; an endDate before
                        // startDate gives no days and so no inserts.
                        for (DateTime s = startDate; s <= endDate; s = s.AddDays(1))
                        {
                            // DayOfWeek counts Sunday as 0, so adding 1 maps Sunday to WeekNo 1
                            // and Saturday to 7; a Wednesday, value 3, matches rows with WeekNo 4,
                            // and over a 14-day range each row inserts two rows.
                            if (Convert.ToInt32(s.DayOfWeek) + 1 == Convert.ToInt32(pdr["WeekNo"]))
                            {
                                sql = "Insert into WeekSchedInfo(WSID,PSID,WeekNo,SerID,PSDate) values(@WSID,@PSID,@WeekNo,@SerID,@PSDate)";
                                cmd.CommandText = sql;
                                // Every inserted day gets a new GUID string as its WSID.
                                cmd.Parameters.AddWithValue("@WSID", Guid.NewGuid().ToString());
                                cmd.Parameters.AddWithValue("@PSID", pdr["PSID"]);
                                cmd.Parameters.AddWithValue("@WeekNo", pdr["WeekNo"]);
                                cmd.Parameters.AddWithValue("@SerID", pdr["SerID"]);
                                cmd.Parameters.AddWithValue("@PSDate", s);
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                        }
                    }
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.UpdateWeekSchedInfo(DataTable,DateTime,DateTime,SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
            else
            {
                string sql = string.Empty;
                SqlTransaction sqlTransaction = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = sqlTransaction;
                    // The SQL Server path has no bulk delete; days are the outer loop, and for
                    // each matching row it deletes that PSID's row for the day and then inserts
                    // the new one, so dates outside the range are kept.
                    for (DateTime s = startDate; s <= endDate; s = s.AddDays(1))
                    {
                        foreach (DataRow pdr in PersonSchedTab.Rows)
                        {
                            // Same mapping as the Access branch: DayOfWeek plus 1 must equal the
                            // row's WeekNo for that day to be written.
                            if (Convert.ToInt32(s.DayOfWeek) + 1 == Convert.ToInt32(pdr["WeekNo"]))
                            {
                                // The date is compared by its date part only, so any time of day
                                // on the stored value or the parameter is ignored.
                                sql = "Delete from WeekSchedInfo where PSID=@PSID and convert(date,PSDate)=convert(date,@PSDate)";
                                cmd.CommandText = sql;
                                // PSID and the day are added in placeholder order before the
                                // delete runs, then cleared for the insert.
                                cmd.Parameters.AddWithValue("@PSID", pdr["PSID"]);
                                cmd.Parameters.AddWithValue("@PSDate", s);
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                // The insert reuses the same command, with a new GUID as WSID and
                                // the day itself as PSDate.
                                sql = "Insert into WeekSchedInfo(WSID,PSID,WeekNo,SerID,PSDate) values(@WSID,@PSID,@WeekNo,@SerID,@PSDate)";
                                cmd.CommandText = sql;
                                cmd.Parameters.AddWithValue("@WSID", Guid.NewGuid().ToString());
                                cmd.Parameters.AddWithValue("@PSID", pdr["PSID"]);
                                cmd.Parameters.AddWithValue("@WeekNo", pdr["WeekNo"]);
                                cmd.Parameters.AddWithValue("@SerID", pdr["SerID"]);
                                cmd.Parameters.AddWithValue("@PSDate", s);
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                        }
                    }
                    // One commit covers every day and row in the range.
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "PersonSchedInfoService.UpdateWeekSchedInfo(DataTable,DateTime,DateTime,SqlConnection,OleDbConnection)", DateTime.Now, sql);
                    sqlTransaction.Rollback();
                    return false;
                }
            }
        }
        /// <summary>
        /// 将周排班的排班日期更改为无时分秒格式的格式
        /// </summary>
        /// <returns></returns>
        public static int UpDateWeekSchedPSDate(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The Access version rewrites each PSDate through Format with a year-month-day
            // pattern, which drops the time of day; in that pattern Access reads mm as the month.
            string sql = "Update WeekSchedInfo set PSDate=format(PSDate,'yyyy-mm-dd')";
            // Any link type other than "access" gets the SQL Server form, where convert(date, ...)
            // keeps only the date part.
            if (LinkServer.LinkType != "access")
            {
                sql = "Update WeekSchedInfo set PSDate=convert(date,PSDate)";
            }
            // No parameters are needed because every row of WeekSchedInfo is rewritten.
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 查询周排班报表
        /// </summary>
        /// <param name="StartDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="sqlconnection">Sql数据库链接</param>
        /// <param name="oleconnection">Access数据库链接</param>
        /// <returns></returns>
        public static DataTable GetPersonReportInfo(DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Joins PersonInfo.PerID to WeekSchedInfo.PSID and adds department name through a
            // correlated subquery; the inner join to ServiceInfo drops rows whose SerID is
            // unknown. Ordering by WUserID then PSDate groups each person's rows together, in date
            // order.
            string sql = "select a.PerID,a.WUserID,a.CName,a.DeptID,(select DeptName from DeptInfo where DeptID=a.DeptID) as DeptName,b.PSDate,b.SerID,c.SerName,c.SerColor,c.SerType from (PersonInfo as a inner join WeekSchedInfo as b on a.PerID=b.PSID) inner join ServiceInfo as c on b.SerID=c.SerID where b.PSDate between @StartDate and @EndDate order by a.WUserID,b.PSDate";
            // The range is inclusive at both ends through BETWEEN, with the two dates in
            // placeholder order.
            SqlParameter[] sqlpamas = new SqlParameter[] { new SqlParameter("@StartDate", StartDate), new SqlParameter("@EndDate", EndDate) };
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, sqlpamas);
        }

        /// <summary>
        /// 获取周排班报表班次每天最多的数量
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int GetReportColumnCount(DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The query finds the distinct SerIDs scheduled in the range, counts ServiceDateInfo
            // rows for each, and returns the largest count; if one used shift has 2 such rows and
            // another 3, the result is 3.
            string sql = string.Empty;
            if (DataConStr.LinkType == "access")
            {
                // On Access the innermost derived table is left without an alias.
                sql = "select top 1 b.SDCount from (select SerID from (select SerID from WeekSchedInfo where PSDate >= @StartDate and PSDate <=@EndDate) group by SerID) as a inner join (select SerID,count(*) as SDCount from ServiceDateInfo group by SerID) as b on a.SerID=b.SerID group by b.SDCount order by b.SDCount desc";
            }
            else
            {
                // The only difference from the Access text is the alias "as c" on the innermost
                // derived table, which SQL Server requires for every derived table.
                sql = "select top 1 b.SDCount from (select SerID from (select SerID from WeekSchedInfo where PSDate >= @StartDate and PSDate <=@EndDate) as c group by SerID) as a inner join (select SerID,count(*) as SDCount from ServiceDateInfo group by SerID) as b on a.SerID=b.SerID group by b.SDCount order by b.SDCount desc";
            }

            // The same two parameters serve both query texts, in @StartDate then @EndDate order.
            SqlParameter[] sqlpamas = new SqlParameter[] { new SqlParameter("@StartDate", StartDate), new SqlParameter("@EndDate", EndDate) };
            // When no shift is used in the range the query returns no row; if the helper gives
            // null for that, Convert.ToInt32 turns it into 0.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection, sqlpamas));
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, turning
            // it's into it''s; it does not add the surrounding quotes, which callers write
            // themselves.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
