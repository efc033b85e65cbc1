/*
 * Passes leave queries and edits straight to LeaveInfoService with the same arguments and returns
 * its results unchanged; nothing here validates input or catches errors.
 */
using System;
using System.Data;
using CardReaderManageDAL;
using System.Data.OleDb;
using System.Data.SqlClient;
using CardReaderManageModel;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 请假
    /// </summary>
    public class LeaveInfoManager
    {
        public static DataTable GetLeaveInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LeaveInfoService.GetLeaveInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// The date range is handed over as given; this layer does not check that StartDate comes
        /// before EndDate.
        /// </summary>
        public static DataTable GetLeaveInfo(DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LeaveInfoService.GetLeaveInfo(StartDate, EndDate, sqlconnection, oleconnection);
        }

        public static bool Delete(string[] LEIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LeaveInfoService.Delete(LEIDArray, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Unlike the department lookup by ID, this one returns a DataTable rather than a model
        /// object, so callers read its columns themselves.
        /// </summary>
        public static DataTable GetLeaveInfoByID(string LEID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LeaveInfoService.GetLeaveInfoByID(LEID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Insert and Update both return the service's int as is.
        /// </summary>
        public static int Insert(LeaveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LeaveInfoService.Insert(info, sqlconnection, oleconnection);
        }

        public static int Update(LeaveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LeaveInfoService.Update(info, sqlconnection, oleconnection);
        }
    }
}
