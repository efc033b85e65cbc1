/*
 * Per-person work-time records are read and written through PersonWorkTimeService by static
 * methods that forward both connections unchanged. Lookups key on a numeric PerNo or a string
 * PerID, each optionally narrowed to one pwtDate, or on a date alone.
 */
using System;
using System.Collections.Generic;
using CardReaderManageDAL;
using CardReaderManageModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CardReaderManagerBLL
{
    public class PersonWorkTimeManager
    {
        public static DataTable GetPerWorkTime(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.GetPerWorkTime(sqlconnection, oleconnection);
        }

        /// <summary>
        /// PerNo is a long here while Delete below takes an int, and C# has no implicit long-to-int
        /// conversion, so a long value must be cast before deleting by number.
        /// </summary>
        public static DataTable GetPerWorkTimeByPerNo(long PerNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.GetPerWorkTimeByPerNo(PerNo, sqlconnection, oleconnection);
        }

        public static DataTable GetPerWorkTimeByPerNo(long PerNo,DateTime pwtDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.GetPerWorkTimeByPerNo(PerNo, pwtDate,sqlconnection, oleconnection);
        }

        public static DataTable GetPerWorkTimeByPerID(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.GetPerWorkTimeByPerID(PerID, sqlconnection, oleconnection);
        }

        public static DataTable GetPerWorkTimeByPerID(string PerID, DateTime pwtDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.GetPerWorkTimeByPerID(PerID,pwtDate,sqlconnection, oleconnection);
        }

        public static DataTable GetPerWorkTimeByDate(DateTime pwtDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.GetPerWorkTimeByDate(pwtDate, sqlconnection, oleconnection);
        }

        /// <summary>
        /// The single insert returns the service's int; the list overloads return one bool for the
        /// batch.
        /// </summary>
        public static int Insert(PersonWorkTime info,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.Insert(info,sqlconnection, oleconnection);
        }

        public static bool Insert(IList<PersonWorkTime> pwtList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.Insert(pwtList, sqlconnection, oleconnection);
        }
        /// <summary>
        /// Maps to PersonWorkTimeService.Inserts, not Insert, passing delPwtList along with pwtList
        /// in the same call.
        /// </summary>
        public static bool Insert(IList<PersonWorkTime> pwtList, IList<PersonWorkTime> delPwtList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.Inserts(pwtList, delPwtList, sqlconnection, oleconnection);
        }

        public static int Update(PersonWorkTime info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.Update(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Delete is overloaded on key type: a string argument runs the PerID form and an int runs
        /// the PerNo form, so the argument's static type picks the service overload.
        /// </summary>
        public static int Delete(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.Delete(PerID, sqlconnection, oleconnection);
        }
        public static int Delete(int PerNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonWorkTimeService.Delete(PerNo, sqlconnection, oleconnection);
        }

    }
}
