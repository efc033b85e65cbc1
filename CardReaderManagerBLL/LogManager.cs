/*
 * Static pass-through from callers to LogService for log listing, export, search, counting and
 * single-record writes; both connections go along on every call and nothing is kept between calls.
 */
using System;
using CardReaderManageDAL;
using CardReaderManageModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CardReaderManagerBLL
{
    public class LogManager
    {
        public static DataTable GetLogInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LogService.GetLogInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// A separate service query from GetLogInfo; both return the service's DataTable unchanged.
        /// </summary>
        public static DataTable GetLogExport(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LogService.GetLogExport(sqlconnection, oleconnection);
        }
        
        public static DataTable GetLogInfoByID(string logID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LogService.GetLogInfoByID(logID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// startDate, endDate, ifDate and Oper reach the service as given; no check on the order of
        /// the two dates is made here.
        /// </summary>
        public static DataTable GetLogInfoSearch(DateTime startDate, DateTime endDate, bool ifDate, string Oper, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LogService.GetLogInfoSearch(startDate, endDate, ifDate, Oper, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取记录条数
        /// </summary>
        /// <returns></returns>
        public static int GetLogCount(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LogService.GetLogCount(sqlconnection, oleconnection);
        }  

        /// <summary>
        /// Insert, Update and the keyed Delete return the service's int unchanged.
        /// </summary>
        public static int Insert(LogInfo logInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LogService.Insert(logInfo, sqlconnection, oleconnection);
        }
        public static int Update(LogInfo logInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LogService.Update(logInfo, sqlconnection, oleconnection);
        }
        public static int Delete(string logID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LogService.Delete(logID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// This Delete overload passes no logID, so no key filter comes from this layer; which rows
        /// it affects is decided by LogService.Delete alone.
        /// </summary>
        public static int Delete(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LogService.Delete(sqlconnection, oleconnection);
        }
    }
}
