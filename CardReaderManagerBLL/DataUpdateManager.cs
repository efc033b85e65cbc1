/*
 * Static pass-through from callers to DataUpdateService for reading and writing update records and
 * for running SQL text, with both connections forwarded on every call.
 */
using System.Collections.Generic;
using CardReaderManageModel;
using CardReaderManageDAL;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CardReaderManagerBLL
{
    public class DataUpdateManager
    {
        public static DataTable GetDataUpdate(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DataUpdateService.GetDataUpdate(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Filters by a startVer to endVer version range plus a dataType; the bounds go through as
        /// given, with no check here that startVer is not above endVer.
        /// </summary>
        public static DataTable GetDataUpdate(int startVer, int endVer, int dataType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DataUpdateService.GetDataUpdate(startVer,endVer,dataType, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Filters by dataType alone, without a version range.
        /// </summary>
        public static DataTable GetDataUpdate(int  dataType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DataUpdateService.GetDataUpdate(dataType, sqlconnection, oleconnection);
        }

        /// <summary>
        /// A single record returns the service's int; the list and DataTable overloads below return
        /// one bool for the whole batch instead.
        /// </summary>
        public static int Insert(DataUpdateInfo dataUpdateInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DataUpdateService.Insert(dataUpdateInfo, sqlconnection, oleconnection);
        }
        public static bool Insert(IList<DataUpdateInfo> DataUpdateList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DataUpdateService.Insert(DataUpdateList, sqlconnection, oleconnection);
        }

        public static bool Insert(DataTable DataUpdateTab, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DataUpdateService.Insert(DataUpdateTab, sqlconnection, oleconnection);
        }

        /// <summary>
        /// The sql text reaches the service exactly as the caller built it; this layer adds no
        /// parameters and changes nothing in it.
        /// </summary>
        public static int DataUpdate(string sql, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DataUpdateService.DataUpdate(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Runs the statements in one transaction: false when one fails, and then none stays.
        /// </summary>
        public static bool DataUpdate(string[] sqlArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DataUpdateService.DataUpdate(sqlArray, sqlconnection, oleconnection);
        }
    }
}
