/*
 * Handles attendance types. Almost every method passes its arguments unchanged to
 * AttendanceTypeService. Only GetAttendanceTypeByID does work of its own, turning the returned
 * DataTable into an AttendanceType object. Both connection objects travel through every call
 * untouched.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManagerBLL;
using CardReaderManageModel;
using CardReaderManageDAL;

namespace CardReaderManagerBLL
{
    public class AttendanceTypeManager    {

        public static DataTable GetAttendanceType(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceTypeService.GetAttendanceType(sqlconnection, oleconnection);
        }

        public static DataTable GetAttendanceTypeID(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceTypeService.GetAttendanceTypeID(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Copies the columns of each returned row onto one object, so with several rows the last
        /// one wins. With no rows the caller gets a freshly constructed AttendanceType rather than
        /// null.
        /// </summary>
        public static AttendanceType GetAttendanceTypeByID(string ATID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            AttendanceType info = new AttendanceType();
            DataTable TempTable = AttendanceTypeService.GetAttendanceTypeByID(ATID, sqlconnection, oleconnection);
            foreach (DataRow row in TempTable.Rows)
            {
                // Convert.ToInt32 throws if ATID or ATNo holds DBNull or non-numeric text, whereas
                // ATName simply becomes an empty string when null.
                info.ATID = Convert.ToInt32(row["ATID"]);
                info.ATName = row["ATName"].ToString();
                info.ATNo = Convert.ToInt32(row["ATNo"]);
            }
            return info;
        }

        public static string GetATNameByID(string ATID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceTypeService.GetATNameByID(ATID, sqlconnection, oleconnection);
        }

        public static int GetATID(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceTypeService.GetATID(sqlconnection, oleconnection);
        }

        public static int GetAttendanceCount(string ATName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceTypeService.GetAttendanceCount(ATName, sqlconnection, oleconnection);
        }

        public static int GetAttendanceIFUse(int ATID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceTypeService.GetAttendanceIFUse(ATID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Insert, Update and Delete each return the service's int unchanged. Nothing here checks
        /// the name count or the in-use count first, so callers that need those checks must call
        /// GetAttendanceCount or GetAttendanceIFUse themselves.
        /// </summary>
        public static int Insert(AttendanceType info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceTypeService.Insert(info, sqlconnection, oleconnection);
        }

        public static int Update(AttendanceType info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceTypeService.Update(info, sqlconnection, oleconnection);
        }

        public static int Delete(int ATID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceTypeService.Delete(ATID, sqlconnection, oleconnection);
        }
    }
}
