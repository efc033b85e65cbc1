/*
 * Manages personnel schedules: per-person schedule headers (PersonSchedInfo, keyed by PSID and
 * linked to PerID) and their week entries (WeekSchedInfo, with WSID, WeekNo and SerID). All reads
 * and writes go through PersonSchedInfoService, and most methods pass their arguments through
 * unchanged. The logic kept here is mapping rows to objects and choosing among four delete calls
 * from two flags. DataBaseUpdate also works out a date window and then runs three refresh calls in
 * a fixed order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManagerBLL;
using CardReaderManageModel;
using CardReaderManageDAL;
using System.Collections.Generic;

namespace CardReaderManagerBLL
{
    public class PersonSchedInfoManager
    {
        public static DataTable GetPersonSchedInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetPersonSchedInfo(sqlconnection, oleconnection);
        }

        public static DataTable GetPersonSchedTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetPersonSchedTable(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Maps the rows found for PSID onto one object; the last row wins, and no rows leave a
        /// default PersonSchedInfo rather than null. PSType is not read here, unlike in
        /// GetPersonSchedByPerID.
        /// </summary>
        public static PersonSchedInfo GetPersonSchedByID(string PSID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            PersonSchedInfo info = new PersonSchedInfo();
            DataTable TempTable = PersonSchedInfoService.GetPersonSchedByID(PSID, sqlconnection, oleconnection);
            foreach (DataRow row in TempTable.Rows)
            {
                info.PSID = row["PSID"].ToString();
                info.PerID = row["PerID"].ToString();
                // Throws if PerNo is DBNull or not numeric; the string fields fall back to empty
                // text instead.
                info.PerNo = Convert.ToInt32(row["PerNo"]);
                info.CreateDate = row["CreateDate"].ToString();
            }
            return info;
        }

        public static DataTable GetWeekSchedViewByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedViewByPerID(perID, sqlconnection, oleconnection);
        }

        public static int GetPSTypeByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetPSTypeByPerID(perID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Unlike GetPersonSchedByID, this starts from null and creates an object only per row.
        /// Callers get null when the person has no schedule and must check for it; with several
        /// rows, the last one is returned.
        /// </summary>
        public static PersonSchedInfo GetPersonSchedByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            PersonSchedInfo info = null;
            DataTable TempTable = PersonSchedInfoService.GetPersonSchedByPerID(perID, sqlconnection, oleconnection);
            foreach (DataRow row in TempTable.Rows)
            {
                info = new PersonSchedInfo();
                info.PSID = row["PSID"].ToString();
                info.PerID = row["PerID"].ToString();
                info.PerNo = Convert.ToInt32(row["PerNo"]);
                info.CreateDate = row["CreateDate"].ToString();
                // PSType is read as an int here; GetPSTypeByPerID returns the same value without
                // loading the whole record.
                info.PSType = Convert.ToInt32(row["PSType"]);
            }
            return info;
        }

        public static DataTable GetWeekSchedByPSID(string psID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedByPSID(psID, sqlconnection, oleconnection);
        }

        public static int GetWeekSchedByNoAndPSID(string psID, int weekNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedByNoAndPSID(psID, weekNo, sqlconnection, oleconnection);
        }

        public static DataTable GetWeekSchedByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedByPerID(perID, sqlconnection, oleconnection);
        }

        public static string GetWeekSchedSerByPerIDAndPsDate(string psID, DateTime psDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedSerByPerIDAndPsDate(psID, psDate, sqlconnection, oleconnection);
        }

        public static DataTable GetWeekSchedInfoTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedInfoTable(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Follows the same null-on-empty rule as GetPersonSchedByPerID: null when no week entry
        /// matches perID and weekNo, otherwise the last matching row. WeekNo throws on DBNull.
        /// </summary>
        public static WeekSchedInfo GetWeekSchedByPerIDAndNo(string perID, int weekNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            WeekSchedInfo info = null;
            DataTable TempTable = PersonSchedInfoService.GetWeekSchedByPerIDAndNo(perID, weekNo, sqlconnection, oleconnection);
            foreach (DataRow row in TempTable.Rows)
            {
                info = new WeekSchedInfo();
                info.WSID = row["WSID"].ToString();
                info.PSID = row["PSID"].ToString();
                info.SerID = row["SerID"].ToString();
                info.WeekNo = Convert.ToInt32(row["WeekNo"]);
            }
            return info;
        }

        public static DataTable GetWeekSchedTable(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedTable(perID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 查询正确排班信息
        /// </summary>
        /// <param name="perID">查询人员ID</param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns>返回员工某周排班信息</returns>
        public static DataTable GetWeekSchedInfo(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedInfo(perID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// The perID-free overloads of GetWeekSchedTable, GetWeekSchedCount and GetWeekSchedInfo
        /// call the service overloads that take no person or date argument.
        /// </summary>
        public static DataTable GetWeekSchedTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedTable(sqlconnection, oleconnection);
        }

        public static int GetWeekSchedCount(string PerID, DateTime PSDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedCount(PerID, PSDate, sqlconnection, oleconnection);
        }

        public static int GetWeekSchedCount(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedCount(sqlconnection, oleconnection);
        }

        public static DataTable GetWeekSchedInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Passes the start and end of the range unchanged; this layer does not check that
        /// StartDate comes before EndDate.
        /// </summary>
        public static DataTable GetWeekSchedInfo(DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedInfo(StartDate, EndDate, sqlconnection, oleconnection);
        }

        public static int GetSerIDCount(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetSerIDCount(SerID, sqlconnection, oleconnection);
        }

        public static int Insert(PersonSchedInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.Insert(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Hands all four collections to PersonSchedInfoService.Inserts in a single call. New
        /// headers, new week entries and both delete lists reach the service together, and one bool
        /// reports the combined result.
        /// </summary>
        public static bool Insert(IList<PersonSchedInfo> schedList, IList<WeekSchedInfo> weeksList, string[] delPerSched, string[] deleteList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.Inserts(schedList, weeksList, delPerSched, deleteList, sqlconnection, oleconnection);
        }

        public static int Insert(WeekSchedInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.Insert(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Passes the person IDs, the schedule table and the date range unchanged; one bool comes
        /// back for the whole batch.
        /// </summary>
        public static bool Insert(string[] PerIDArray, DataTable SchedTab, DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.Insert(PerIDArray, SchedTab, StartDate, EndDate, sqlconnection, oleconnection);
        }

        public static int Update(PersonSchedInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.Update(info, sqlconnection, oleconnection);
        }

        public static int Update(string perID, string serID, DateTime psDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.Update(perID, serID, psDate, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Chooses the service call from the two flags. Both true calls Delete with the person IDs
        /// and the range; only IFPerson calls it with the person IDs alone; only IFDate calls it
        /// with the range alone; both false calls the overload with no filter. For example,
        /// IFPerson false and IFDate true skips both person branches and reaches the range-only
        /// call.
        /// </summary>
        public static bool Delete(bool IFPerson, bool IFDate, string[] PerIDArray, DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            if (IFPerson)
            {
                if (IFDate)
                {
                    return PersonSchedInfoService.Delete(PerIDArray, StartDate, EndDate, sqlconnection, oleconnection);
                }
            }
            // This point is reached with IFPerson true only when IFDate is false, because the
            // combined case has already returned above.
            if (IFPerson)
            {
                return PersonSchedInfoService.Delete(PerIDArray, sqlconnection, oleconnection);
            }
            if (IFDate)
            {
                return PersonSchedInfoService.Delete(StartDate, EndDate, sqlconnection, oleconnection);
            }
            // With both flags false, PerIDArray, StartDate and EndDate are all ignored.
            return PersonSchedInfoService.Delete(sqlconnection, oleconnection);
        }

        public static int Delete(string psID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.Delete(psID, sqlconnection, oleconnection);
        }

        public static int DeleteByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.DeleteByPerID(perID, sqlconnection, oleconnection);
        }

        public static bool DeleteSched(string psID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.DeleteSched(psID, sqlconnection, oleconnection);
        }

        public static bool DeleteSched(string[] perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.DeleteSched(perID, sqlconnection, oleconnection);
        }

        public static int DeleteWeekSched(string psID, int weekNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.DeleteWeekSched(psID, weekNo, sqlconnection, oleconnection);
        }

        public static DataTable GetWeekSchedColumn(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetWeekSchedColumn(sqlconnection, oleconnection);
        }

        public static bool UpdateSchedColumn(DataTable PersonSchedTab, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.UpdateSchedColumn(PersonSchedTab,sqlconnection, oleconnection);
        }

        public static bool UpdateWeekSchedInfo(DataTable PersonSchedTab, DateTime startDate, DateTime endDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.UpdateWeekSchedInfo(PersonSchedTab, startDate, endDate, sqlconnection, oleconnection);
        }

        public static int UpDateWeekSchedPSDate(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.UpDateWeekSchedPSDate(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Updates the week-schedule columns over a window running from the first day of the
        /// previous month to the last day of the current year. It then updates PSDate, then feeds
        /// the current GetPersonSchedInfo table to UpdateSchedColumn. The three calls run in this
        /// order and their results are ignored, so the method returns true whatever they report.
        /// </summary>
        public static bool DataBaseUpdate(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Going through ToShortDateString and back drops the time, so startDate is at
            // midnight. Example: run on day 15 of month 3 at 10:00, AddDays(-14) gives day 1 of
            // month 3. AddMonths(-1) then gives day 1 of month 2, and the round trip sets the time
            // to 00:00.
            DateTime startDate = Convert.ToDateTime(DateTime.Now.AddDays(1 - DateTime.Now.Day).AddMonths(-1).ToShortDateString());
            // Moves to month 12, back to its first day, forward one month and back one day, which
            // lands on day 31 of month 12 of this year. The time of day is kept, e.g. 10:00 in the
            // example above. Month 12 has 31 days, so the day shift never runs past the month.
            DateTime endDate = DateTime.Now.AddMonths(12 - DateTime.Now.Month).AddDays(1 - DateTime.Now.Day).AddMonths(1).AddDays(-1);
            UpdateWeekSchedInfo(GetWeekSchedColumn(sqlconnection, oleconnection), startDate, endDate, sqlconnection, oleconnection);
            UpDateWeekSchedPSDate(sqlconnection, oleconnection);
            UpdateSchedColumn(GetPersonSchedInfo(sqlconnection, oleconnection), sqlconnection, oleconnection);
            return true;
        }

        //报表统计信息
        public static DataTable GetPersonReportInfo(DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetPersonReportInfo(StartDate, EndDate, sqlconnection, oleconnection);
        }

        public static int GetReportColumnCount(DateTime StartDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonSchedInfoService.GetReportColumnCount(StartDate, EndDate, sqlconnection, oleconnection);
        }
    }
}
