/*
 * Reads and writes the AttendanceRules table and, in one overload of Update, the WeekWriteInfo
 * table as well. Each method builds its SQL and, where needed, SqlParameter objects, then hands
 * them to a LinkServer method together with both a SqlConnection and an OleDbConnection. This lets
 * the same code serve either database, and LinkServer decides which connection is used. The
 * overload of Update that also takes week rows builds plain SQL strings instead of parameters and
 * sends them as one batch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using CardReaderManageModel;
using System.Data.OleDb;
using System.Collections;

namespace CardReaderManageDAL
{
    /// <summary>
    /// Holds no state; every member is static and receives its connections from the caller.
    /// </summary>
    public class AttendanceRulesService
    {
        #region 数据表AttendanceRules
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns>查询结果</returns>
        public static DataTable GetAttendanceRules(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns every column of every rule row.
            string sql = "select * from AttendanceRules";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取指定考勤规则的信息
        /// </summary>
        /// <param name="ARID">考勤规则编号</param>
        /// <returns>查询结果</returns>
        public static DataTable GetAttendanceRulesByID(string ARID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from AttendanceRules where ARID=@ARID";
            SqlParameter p0 = new SqlParameter("@ARID", ARID);
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, p0);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="info">添加数据的实体类</param>
        /// <returns>-1表示失败</returns>
        public static int Insert(AttendanceRules info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Writes 17 columns. IFLateWorkTime, LateWorkTime, IFLeaveWorkTime, LeaveWorkTime,
            // LateOverTime and LeaveOverTime are set by Update but are not in this statement, so a
            // new row gets whatever the table supplies for them.
            string sql = "Insert into AttendanceRules(ARID,MonthStart,WeekStart,LateTime,LeaveTime,"
                         + "RegistrLate,SignoffLeave,LateAbsent,LeaveAbsent,WeekWrite,DayTime,AbsentLate,AbsentLeave,"
                         + "WorkLate,WorkLeave,WorkLateMinute,WorkLeaveMinute) values("
                         + "@ARID,@MonthStart,@WeekStart,@LateTime,@LeaveTime,@RegistrLate,@SignoffLeave,@LateAbsent,"
                         + "@LeaveAbsent,@WeekWrite,@DayTime,@AbsentLate,@AbsentLeave,@WorkLate,@WorkLeave,@WorkLateMinute,@WorkLeaveMinute)";
            // Keep this list in the same order as the placeholders in sql. The positional OleDb
            // path binds by order, not by name.
            // AttendanceRules has no WeekWrite (the working days are WeekWriteInfo rows), so that
            // column is written empty.
            SqlParameter[] parameters =  {
                                      new SqlParameter("@ARID", info.ARID),
					                  new SqlParameter("@MonthStart", info.MonthStart),
					                  new SqlParameter("@WeekStart", info.WeekStart),
					                  new SqlParameter("@LateTime", info.LateTime),
					                  new SqlParameter("@LeaveTime", info.LeaveTime),
					                  new SqlParameter("@RegistrLate", info.RegistrLate),
					                  new SqlParameter("@SignoffLeave", info.SignoffLeave),
					                  new SqlParameter("@LateAbsent", info.LateAbsent),
					                  new SqlParameter("@LeaveAbsent", info.LeaveAbsent),
					                  new SqlParameter("@WeekWrite", DBNull.Value),
					                  new SqlParameter("@DayTime", info.DayTime),
					                  new SqlParameter("@AbsentLate", info.AbsentLate),
					                  new SqlParameter("@AbsentLeave", info.AbsentLeave),
					                  new SqlParameter("@WorkLate", info.WorkLate),
					                  new SqlParameter("@WorkLeave", info.WorkLeave),
					                  new SqlParameter("@WorkLateMinute", info.WorkLateMinute),
					                  new SqlParameter("@WorkLeaveMinute", info.WorkLeaveMinute)};
                         return LinkServer.IFLinkType(sql,sqlconnection,oleconnection, parameters);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="info">更新数据的实体类</param>
        /// <returns>-1表示失败</returns>
        public static int Update(AttendanceRules info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Sets 22 columns and matches on ARID, so the list below holds 23 parameters. An ARID
            // with no matching row updates nothing.
            string sql = "Update AttendanceRules set MonthStart=@MonthStart,WeekStart=@WeekStart,LateTime=@LateTime,"
                + "LeaveTime=@LeaveTime,RegistrLate=@RegistrLate,SignoffLeave=@SignoffLeave,LateAbsent=@LateAbsent,"
                + "LeaveAbsent=@LeaveAbsent,WeekWrite=@WeekWrite,DayTime=@DayTime,AbsentLate=@AbsentLate,AbsentLeave=@AbsentLeave,"
                + "WorkLate=@WorkLate,WorkLeave=@WorkLeave,WorkLateMinute=@WorkLateMinute,WorkLeaveMinute=@WorkLeaveMinute,IFLateWorkTime=@IFLateWorkTime,LateWorkTime=@LateWorkTime,IFLeaveWorkTime=@IFLeaveWorkTime,LeaveWorkTime=@LeaveWorkTime,LateOverTime=@LateOverTime,LeaveOverTime=@LeaveOverTime where ARID=@ARID";
            // ARID comes last, to match its place in the WHERE clause at the end of sql.
            // WeekWrite is written empty, as in Insert.
            SqlParameter[] parameters ={
					                  new SqlParameter("@MonthStart", info.MonthStart),
					                  new SqlParameter("@WeekStart", info.WeekStart),
					                  new SqlParameter("@LateTime", info.LateTime),
					                  new SqlParameter("@LeaveTime", info.LeaveTime),
					                  new SqlParameter("@RegistrLate", info.RegistrLate),
					                  new SqlParameter("@SignoffLeave", info.SignoffLeave),
					                  new SqlParameter("@LateAbsent", info.LateAbsent),
					                  new SqlParameter("@LeaveAbsent", info.LeaveAbsent),
					                  new SqlParameter("@WeekWrite", DBNull.Value),
					                  new SqlParameter("@DayTime", info.DayTime),
					                  new SqlParameter("@AbsentLate", info.AbsentLate),
					                  new SqlParameter("@AbsentLeave", info.AbsentLeave),
					                  new SqlParameter("@WorkLate", info.WorkLate),
					                  new SqlParameter("@WorkLeave", info.WorkLeave),
					                  new SqlParameter("@WorkLateMinute", info.WorkLateMinute),
					                  new SqlParameter("@WorkLeaveMinute", info.WorkLeaveMinute),
                                      new SqlParameter("@IFLateWorkTime",info.IFLateWorkTime),
                                      new SqlParameter("@LateWorkTime",info.LateWorkTime),
                                      new SqlParameter("@IFLeaveWorkTime",info.IFLeaveWorkTime),
                                      new SqlParameter("@LeaveWorkTime",info.LeaveWorkTime),
                                      new SqlParameter("@LateOverTime",info.LateOverTime),
                                      new SqlParameter("@LeaveOverTime",info.LeaveOverTime),
					                  new SqlParameter("@ARID", info.ARID)};
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, parameters);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="info">更新数据的实体类</param>
        /// <returns>-1表示失败</returns>
        public static bool Update(AttendanceRules info, IList<WeekWriteInfo> weekList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Slot 0 holds the rules statement, and slots 1 to weekList.Count hold one week
            // statement each. For example, seven week rows give an array of 8. A null weekList
            // throws here, before anything is written.
            string[] M_strArrSql = new string[weekList.Count+1];
            int i = 0;
            // This statement has no WHERE clause, unlike the parameterised Update, so it sets
            // every row of AttendanceRules. It also leaves WeekWrite untouched.
            string str = "Update AttendanceRules set MonthStart={0},WeekStart={1},LateTime={2},LeaveTime={3},RegistrLate={4},SignoffLeave={5},LateAbsent={6},LeaveAbsent={7},DayTime={8},AbsentLate={9},AbsentLeave={10},WorkLate={11},WorkLeave={12},WorkLateMinute={13},WorkLeaveMinute={14},IFLateWorkTime={15},LateWorkTime={16},IFLeaveWorkTime={17},LeaveWorkTime={18},LateOverTime={19},LeaveOverTime={20}";
            // The 21 arguments fill placeholders {0} to {20} in order. string.Format inserts each
            // value as its default text with no quoting, so the statement is valid only when every
            // value formats as a literal the database accepts, such as a number.
            string strItem = string.Format(str, info.MonthStart, info.WeekStart, info.LateTime, info.LeaveTime, info.RegistrLate, info.SignoffLeave, info.LateAbsent, info.LeaveAbsent, info.DayTime, info.AbsentLate, info.AbsentLeave, info.WorkLate, info.WorkLeave, info.WorkLateMinute, info.WorkLeaveMinute, info.IFLateWorkTime, info.LateWorkTime, info.IFLeaveWorkTime, info.LeaveWorkTime, info.LateOverTime, info.LeaveOverTime);
            M_strArrSql[i] = strItem;
            i++;
            string strTmpSql;
            // Rows are written in list order. If two items share a WeekNo, both statements run and
            // the content of the later one is what remains.
            foreach (WeekWriteInfo item in weekList)
            {
                // WeekContent is converted to an integer first. For example, an item whose
                // WeekContent converts to 1 and whose WeekNo is 3 gives "update WeekWriteInfo set
                // WeekContent=1 where WeekNo=3". A WeekNo that matches no row changes nothing.
                strTmpSql = string.Format("update WeekWriteInfo set WeekContent={0} where WeekNo={1}", Convert.ToInt32(item.WeekContent), item.WeekNo);
                M_strArrSql[i] = strTmpSql;
                i++;
            }
            // All statements go out in one IFLinkTypeBatch call, and its true or false is
            // returned, not a row count.
            return LinkServer.IFLinkTypeBatch(M_strArrSql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除指定考勤规则
        /// </summary>
        /// <param name="ARID">考勤规则编号</param>
        /// <returns>-1表示失败，大于0表示成功</returns>
        public static int Delete(string ARID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "delete from AttendanceRules where ARID=@ARID";
            SqlParameter p0 = new SqlParameter("@ARID", ARID);
            // Uses the single-parameter overload, whose argument order puts the parameter before
            // the connections.
            return LinkServer.IFLinkType(sql, p0,sqlconnection,oleconnection);
        }
        #endregion
    }
}
