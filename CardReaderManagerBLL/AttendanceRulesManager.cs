/*
 * Attendance-rule data passes between callers and AttendanceRulesService through static methods
 * that take a SqlConnection and an OleDbConnection together and pass both on unchanged. Reads
 * either return the service's DataTable as is or copy its rows into an AttendanceRules object
 * field by field, converting every numeric column with Convert.ToInt32. Writes forward the model
 * object, and in one Update overload a WeekWriteInfo list, and hand back the service's result. The
 * class keeps no state, so calls need no order.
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
    /// <summary>
    /// Has no fields; every member is static and delegates to AttendanceRulesService.
    /// </summary>
    public class AttendanceRulesManager
    {
        /// <summary>
        /// Returns the raw rule table for callers that read columns directly, instead of the typed
        /// object built by GetAttendanceRulesInfo from the same service call.
        /// </summary>
        public static DataTable GetAttendanceRules(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceRulesService.GetAttendanceRules(sqlconnection, oleconnection);
        }

        public static AttendanceRules GetAttendanceRulesInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // An empty table leaves this default object to be returned, not null, so the return
            // alone does not show whether any rules were stored.
            AttendanceRules rules = new AttendanceRules();
            // Every row overwrites all fields of the same object, so with several rows only the
            // last row read survives; with one row it is a plain copy.
            foreach (DataRow dr in AttendanceRulesService.GetAttendanceRules(sqlconnection, oleconnection).Rows)
            {
                rules.ARID = dr["ARID"].ToString();
                // Convert.ToInt32 throws on a DBNull or non-numeric cell, and the row indexer
                // throws on a missing column name, so each listed column must exist and be filled.
                rules.MonthStart = Convert.ToInt32(dr["MonthStart"]);
                rules.WeekStart = Convert.ToInt32(dr["WeekStart"]);
                rules.LateTime = Convert.ToInt32(dr["LateTime"]);
                rules.LeaveTime = Convert.ToInt32(dr["LeaveTime"]);
                rules.RegistrLate = Convert.ToInt32(dr["RegistrLate"]);
                rules.SignoffLeave = Convert.ToInt32(dr["SignoffLeave"]);
                rules.LateAbsent = Convert.ToInt32(dr["LateAbsent"]);
                rules.LeaveAbsent = Convert.ToInt32(dr["LeaveAbsent"]);
                rules.DayTime = Convert.ToInt32(dr["DayTime"]);
                rules.AbsentLate = Convert.ToInt32(dr["AbsentLate"]);
                rules.AbsentLeave = Convert.ToInt32(dr["AbsentLeave"]);
                rules.WorkLate = Convert.ToInt32(dr["WorkLate"]);
                rules.WorkLeave = Convert.ToInt32(dr["WorkLeave"]);
                rules.WorkLateMinute = Convert.ToInt32(dr["WorkLateMinute"]);
                rules.WorkLeaveMinute = Convert.ToInt32(dr["WorkLeaveMinute"]);
                rules.IFLateWorkTime = Convert.ToInt32(dr["IFLateWorkTime"]);
                rules.LateWorkTime = Convert.ToInt32(dr["LateWorkTime"]);
                rules.IFLeaveWorkTime = Convert.ToInt32(dr["IFLeaveWorkTime"]);
                rules.LeaveWorkTime = Convert.ToInt32(dr["LeaveWorkTime"]);
                rules.LateOverTime = Convert.ToInt32(dr["LateOverTime"]);
                rules.LeaveOverTime = Convert.ToInt32(dr["LeaveOverTime"]);
            }
            return rules;
        }

        public static AttendanceRules GetAttendanceRulesByID(string ARID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same mapping as GetAttendanceRulesInfo, limited to the given ARID; an unknown ID
            // gives the default object, not null, and the same conversion rules hold for each
            // column.
            AttendanceRules rules = new AttendanceRules();
            foreach (DataRow dr in AttendanceRulesService.GetAttendanceRulesByID(ARID, sqlconnection, oleconnection).Rows)
            {
                rules.ARID = dr["ARID"].ToString();
                rules.MonthStart = Convert.ToInt32(dr["MonthStart"]);
                rules.WeekStart = Convert.ToInt32(dr["WeekStart"]);
                rules.LateTime = Convert.ToInt32(dr["LateTime"]);
                rules.LeaveTime = Convert.ToInt32(dr["LeaveTime"]);
                rules.RegistrLate = Convert.ToInt32(dr["RegistrLate"]);
                rules.SignoffLeave = Convert.ToInt32(dr["SignoffLeave"]);
                rules.LateAbsent = Convert.ToInt32(dr["LateAbsent"]);
                rules.LeaveAbsent = Convert.ToInt32(dr["LeaveAbsent"]);
                rules.DayTime = Convert.ToInt32(dr["DayTime"]);
                rules.AbsentLate = Convert.ToInt32(dr["AbsentLate"]);
                rules.AbsentLeave = Convert.ToInt32(dr["AbsentLeave"]);
                rules.WorkLate = Convert.ToInt32(dr["WorkLate"]);
                rules.WorkLeave = Convert.ToInt32(dr["WorkLeave"]);
                rules.WorkLateMinute = Convert.ToInt32(dr["WorkLateMinute"]);
                rules.WorkLeaveMinute = Convert.ToInt32(dr["WorkLeaveMinute"]);
                rules.IFLateWorkTime = Convert.ToInt32(dr["IFLateWorkTime"]);
                rules.LateWorkTime = Convert.ToInt32(dr["LateWorkTime"]);
                rules.IFLeaveWorkTime = Convert.ToInt32(dr["IFLeaveWorkTime"]);
                rules.LeaveWorkTime = Convert.ToInt32(dr["LeaveWorkTime"]);
                rules.LateOverTime = Convert.ToInt32(dr["LateOverTime"]);
                rules.LeaveOverTime = Convert.ToInt32(dr["LeaveOverTime"]);
            }
            return rules;
        }

        /// <summary>
        /// Returns the service's int unchanged; no field of info is checked at this layer.
        /// </summary>
        public static int Insert(AttendanceRules info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceRulesService.Insert(info, sqlconnection, oleconnection);
        }

        public static int Update(AttendanceRules info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceRulesService.Update(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Writes the rules together with weekList in one service call and reports a bool, unlike
        /// the int-returning Update above; passing weekList is what selects this overload.
        /// </summary>
        public static bool Update(AttendanceRules info, IList<WeekWriteInfo> weekList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceRulesService.Update(info, weekList, sqlconnection, oleconnection);
        }

        /// <summary>
        /// ARID goes straight through; an empty or unknown ID is left to the service.
        /// </summary>
        public static int Delete(string ARID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttendanceRulesService.Delete(ARID, sqlconnection, oleconnection);
        }
    }
}
