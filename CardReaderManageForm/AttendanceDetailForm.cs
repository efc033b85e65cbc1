/*
 * Builds the attendance detail report. For the chosen period LoadTables reads every source table
 * once: schedules, holidays, weekdays, day schedules, work time entries, shift periods, shifts,
 * punches, leave, persons and retroactive signs. Then, for each selected person, ForPerson narrows
 * the person-keyed tables and Statistic stores them in form fields that the bind methods and
 * ComputerDetail read. A one-day period goes through BindAttendanceDay and longer periods through
 * BindAttendanceMonth. Both resolve the day's shift and call ComputerDetail once per shift period
 * to fill DetailTab rows. The grid's column visibility, row filter and row colours are then
 * applied from the check boxes, and ExportGrid writes the grid to an Excel file.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Security;
using CardReaderManageModel;
using CardReaderManagerBLL;
using NPOI;
using NPOI.HPSF;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.Util;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.XSSF.Util;
using NPOI.SS.Util;
using CardReaderManageForm.Properties;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;

namespace CardReaderManageForm
{
    public partial class AttendanceDetailForm : Form
    {
        #region 考勤规则（时间设置，如迟到，早退允许分钟等，下同）

        /// <summary>
        /// Fills DetailTab for one person on the single day held in the year, month and day fields.
        /// dtpDate.Value must already hold that same day, because the weekday, the make-up day
        /// check and every period time are built from it. The method first resolves SerID (the
        /// day's shift), wtSerID (an extra work time shift) and IsHoliday. It then writes a holiday
        /// row, a normal row or a placeholder row, and finally an overtime row when wtSerID is set.
        /// Nothing is added for a day after today.
        /// </summary>
        private void BindAttendanceDay(AttendanceRules AttRules, DataRow personDr)
        {
            //0：班次  1:工班 2:弹性班（新增）
            AttType = 1;

            // The whole day is skipped when any of the person's schedule rows covering this day
            // has PSType 3; the method goes on only when no such row exists. Schedule rows that
            // LoadTables gave MinValue and MaxValue as StartDate and EndDate cover every day.
            if (personSchedTable.AsEnumerable().Where(ps => Convert.ToInt32(ps["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && (DateTime)ps["StartDate"] <= new DateTime(year, month, day) && (DateTime)ps["EndDate"] >= new DateTime(year, month, day) && Convert.ToInt32(ps["PSType"]) == 3).Count() < 1)
            {
                // First takes the first schedule row covering the day and needs at least one such
                // row. Its PSType then picks the branch: 0 uses the weekday table and day
                // schedule, and any other value uses the day schedule alone.
                DataRow schedDr = personSchedTable.AsEnumerable().Where(ps => Convert.ToInt32(ps["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && (DateTime)ps["StartDate"] <= new DateTime(year, month, day) && (DateTime)ps["EndDate"] >= new DateTime(year, month, day)).First();


                #region 工作时段类

                //工作时段类
                if (new DateTime(year, month, day) <= Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                {
                    //指定的日期
                    Boolean IsHoliday = false;
                    // weekDay uses DayOfWeek numbering, Sunday 0 to Saturday 6. This matches the
                    // WriteNO column that LoadTables builds as WeekNo - 1, so WeekNo 1 rows answer
                    // for Sunday. The enclosing date test compares with today's date at midnight,
                    // so today is included and later days produce no rows.
                    int weekDay = Convert.ToInt32(dtpDate.Value.DayOfWeek);
                    // SerID ends up in one of three states. Empty means no shift, so a placeholder
                    // row is written. The Guid.Empty text means a holiday row was already written,
                    // so no further row is added. Otherwise it holds a shift number as renumbered
                    // in LoadTables, which the block below parses with Convert.ToInt32.
                    string SerID = string.Empty; //获取班制或节点的ID
                    // wtSerID is set only when the person has a work time entry for the day on top
                    // of a regular shift or an empty one. Each path that sets it also sets
                    // IsHoliday to true, so the overtime row's periods all read OverTime.
                    string wtSerID = string.Empty; //工作时段类型ID
                    //节假日
                    if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDID"]).Count() > 0)
                    {
                        //指定日期搜索调班的情况
                        if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"]).Count() >= 1)
                        {
                            //调班
                            SerID = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"].ToString()).First();
                        }
                        else if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                        {
                            //有原设置的工作时段
                            SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                            // On a holiday that is not a make-up working day, a work time entry
                            // for the date replaces the shift itself. IsHoliday = true then makes
                            // ComputerDetail label each period of that shift as overtime instead
                            // of judging it late, early or absent.
                            IsHoliday = true;
                        }
                        else
                        {
                            //普通班次
                            if (Convert.ToInt32(schedDr["PSType"]) == 0)
                            {
                                //每周周几上班
                                if (weekWriteTable.AsEnumerable().Where(we => Convert.ToInt32(we["WeekNumID"]) == 3 && Convert.ToInt32(we["WriteNO"]) == weekDay).Select(we => Convert.ToBoolean(we["WeekContent"])).First())
                                {
                                    //排在工作日
                                    //如果在工作日当天设置有工作节点那就显示工作节点无则查看当天有没有排班信息
                                    if (weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ws["SerDate"]) == new DateTime(year, month, day)).Select(ws => ws["SerID"]).Count() >= 1)
                                    {
                                        //节点ID
                                        SerID = weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ws["SerDate"]) == new DateTime(year, month, day)).Select(ws => ws["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        //查看当天有没有排班
                                        if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                                        {
                                            //工作时段类ID
                                            wtSerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                            IsHoliday = true;
                                        }
                                        else
                                        {
                                            //不上班
                                            if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).Count() >= 1)
                                            {
                                                //节假日休息
                                                string Holiday = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).First();
                                                // Reached on a holiday that is a working weekday for
                                                // the person but has no make-up shift, no day
                                                // schedule entry and no work time entry. The holiday
                                                // name goes into the detail columns. The Guid.Empty
                                                // text in SerID keeps the shared block after the
                                                // branch from adding a second row for the day.
                                                SerID = Guid.Empty.ToString();
                                                // The holiday row keeps all three counters at zero,
                                                // so it never matches the late, leave-early or
                                                // absent filters applied in ckbPerNo_CheckedChanged;
                                                // only the leave filter can still select it through
                                                // AskLeave.
                                                DataRow New_DetailTab = DetailTab.NewRow();
                                                New_DetailTab["PerNo"] = personDr["WUserID"];
                                                New_DetailTab["PerName"] = personDr["CName"];
                                                New_DetailTab["DeptName"] = personDr["DeptName"];

                                                New_DetailTab["LateCount"] = 0;
                                                New_DetailTab["LeaveCount"] = 0;
                                                New_DetailTab["AbsentCount"] = 0;
                                                // Services and each punch-time column show the
                                                // localized Nulls text, each in or out detail column
                                                // shows the holiday name, and the minute columns
                                                // stay empty, so no late or early figure appears for
                                                // the day.
                                                New_DetailTab["Services"] = LanguageSet.GetLanName("Nulls");
                                                New_DetailTab["AttendanceDateOne"] = LanguageSet.GetLanName("Nulls");
                                                New_DetailTab["DetailOne"] = Holiday;
                                                New_DetailTab["LateMinuteOne"] = string.Empty;
                                                New_DetailTab["LeaveDateOne"] = LanguageSet.GetLanName("Nulls");
                                                New_DetailTab["LDetailOne"] = Holiday;
                                                New_DetailTab["LeaveMinuteOne"] = string.Empty;
                                                New_DetailTab["AttendanceDateTwo"] = LanguageSet.GetLanName("Nulls");
                                                New_DetailTab["DetailTwo"] = Holiday;
                                                New_DetailTab["LateMinuteTwo"] = string.Empty;
                                                New_DetailTab["LeaveDateTwo"] = LanguageSet.GetLanName("Nulls");
                                                New_DetailTab["LDetailTwo"] = Holiday;
                                                New_DetailTab["LeaveMinuteTwo"] = string.Empty;
                                                New_DetailTab["AttendanceDateThree"] = LanguageSet.GetLanName("Nulls");
                                                New_DetailTab["DetailThree"] = Holiday;
                                                New_DetailTab["LateMinuteThree"] = string.Empty;
                                                New_DetailTab["LeaveDateThree"] = LanguageSet.GetLanName("Nulls");
                                                New_DetailTab["LDetailThree"] = Holiday;
                                                New_DetailTab["LeaveMinuteThree"] = string.Empty;
                                                // ViewDate joins the culture's short date with the
                                                // weekday name from Tools.GetWeekName, which gets
                                                // the same Sunday-0 number as weekDay.
                                                New_DetailTab["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                                                // AttType was set to 1 at the top of the method, so
                                                // holiday and main rows in day mode carry 1.
                                                New_DetailTab["AttType"] = AttType;
                                                string AskLeaveStr = string.Empty;
                                                string overTimeStr = string.Empty;
                                                //获取请假记录
                                                if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                                                {
                                                    // The loop filters leave only by UserID, so every
                                                    // leave row loaded for the person is listed,
                                                    // whatever its date inside the loaded range.
                                                    // ComputerDetail, by contrast, marks a period as
                                                    // leave only when one entry spans it entirely.
                                                    foreach (DataRow drLeave in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])))
                                                    {
                                                        DataRow dr1 = drLeave;
                                                        // ATID 4 is the overtime type, the same ID that
                                                        // GetAtName maps to the OverTime text. Those entries
                                                        // go to the OverTime column as start-end pairs, and
                                                        // every other type goes to AskLeave with its
                                                        // localized name.
                                                        if (Convert.ToInt32(dr1["ATID"]) == 4)
                                                        {
                                                            //加班
                                                            overTimeStr = overTimeStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + "/";
                                                        }
                                                        else
                                                        {
                                                            //请假
                                                            AskLeaveStr = AskLeaveStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + " " + GetAtName(Convert.ToInt32(dr1["ATID"])) + "/";
                                                        }
                                                    }
                                                }
                                                // Each entry was appended with a trailing slash, so
                                                // the last character is cut. Two leaves read like
                                                // 09:00-10:00 <name>/14:00-15:00 <name>, with times
                                                // in the current culture's short format. An empty
                                                // string is left as it is, which keeps Substring
                                                // away from length zero.
                                                New_DetailTab["AskLeave"] = string.IsNullOrEmpty(AskLeaveStr) ? AskLeaveStr : AskLeaveStr.Substring(0, AskLeaveStr.Length - 1);
                                                New_DetailTab["OverTime"] = string.IsNullOrEmpty(overTimeStr) ? overTimeStr : overTimeStr.Substring(0, overTimeStr.Length - 1);
                                                // The holiday row goes into DetailTab at once; the
                                                // SerID marker set above keeps the later block from
                                                // adding another row for the same person and day.
                                                DetailTab.Rows.Add(New_DetailTab);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //不上班的情况(指定日期)
                                    //当天排休
                                    if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"]).Count() >= 1)
                                    {
                                        //调班
                                        SerID = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"].ToString()).First();
                                    }
                                    else if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                                    {
                                        //有原设置的工作时段
                                        SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                        // On a holiday that falls on a weekday marked as a day
                                        // off, a work time entry becomes the shift itself. The
                                        // whole shift is then labelled overtime, unless a make-up
                                        // working day from holidayTable was found first.
                                        IsHoliday = true;
                                    }
                                    else
                                    {
                                        //无原设置的工作时段
                                        if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).Count() >= 1)
                                        {
                                            //节假日休息
                                            string Holiday = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).First();
                                            // Same holiday row as in the working-weekday case. It
                                            // is used for a holiday on a weekday that
                                            // weekWriteTable marks as a day off, with no make-up
                                            // shift and no work time entry.
                                            SerID = Guid.Empty.ToString();
                                            DataRow New_DetailTab = DetailTab.NewRow();
                                            New_DetailTab["PerNo"] = personDr["WUserID"];
                                            New_DetailTab["PerName"] = personDr["CName"];
                                            New_DetailTab["DeptName"] = personDr["DeptName"];

                                            New_DetailTab["LateCount"] = 0;
                                            New_DetailTab["LeaveCount"] = 0;
                                            New_DetailTab["AbsentCount"] = 0;
                                            New_DetailTab["Services"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["AttendanceDateOne"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["DetailOne"] = Holiday;
                                            New_DetailTab["LateMinuteOne"] = string.Empty;
                                            New_DetailTab["LeaveDateOne"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["LDetailOne"] = Holiday;
                                            New_DetailTab["LeaveMinuteOne"] = string.Empty;
                                            New_DetailTab["AttendanceDateTwo"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["DetailTwo"] = Holiday;
                                            New_DetailTab["LateMinuteTwo"] = string.Empty;
                                            New_DetailTab["LeaveDateTwo"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["LDetailTwo"] = Holiday;
                                            New_DetailTab["LeaveMinuteTwo"] = string.Empty;
                                            New_DetailTab["AttendanceDateThree"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["DetailThree"] = Holiday;
                                            New_DetailTab["LateMinuteThree"] = string.Empty;
                                            New_DetailTab["LeaveDateThree"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["LDetailThree"] = Holiday;
                                            New_DetailTab["LeaveMinuteThree"] = string.Empty;
                                            New_DetailTab["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                                            New_DetailTab["AttType"] = AttType;
                                            string AskLeaveStr = string.Empty;
                                            string overTimeStr = string.Empty;
                                            //获取请假记录
                                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                                            {
                                                foreach (DataRow drLeave in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])))
                                                {
                                                    DataRow dr1 = drLeave;
                                                    if (Convert.ToInt32(dr1["ATID"]) == 4)
                                                    {
                                                        //加班
                                                        overTimeStr = overTimeStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + "/";
                                                    }
                                                    else
                                                    {
                                                        //请假
                                                        AskLeaveStr = AskLeaveStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + " " + GetAtName(Convert.ToInt32(dr1["ATID"])) + "/";
                                                    }
                                                }
                                            }
                                            New_DetailTab["AskLeave"] = string.IsNullOrEmpty(AskLeaveStr) ? AskLeaveStr : AskLeaveStr.Substring(0, AskLeaveStr.Length - 1);
                                            New_DetailTab["OverTime"] = string.IsNullOrEmpty(overTimeStr) ? overTimeStr : overTimeStr.Substring(0, overTimeStr.Length - 1);
                                            // Added immediately, as in the working-weekday case;
                                            // the SerID marker again stops the shared block from
                                            // writing a second row.
                                            DetailTab.Rows.Add(New_DetailTab);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                #region 工班
                                //工班
                                //每天有排班信息
                                if (weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ws["SerDate"]) == new DateTime(year, month, day)).Select(ws => ws["SerID"]).Count() >= 1)
                                {
                                    //节点ID
                                    SerID = weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ws["SerDate"]) == new DateTime(year, month, day)).Select(ws => ws["SerID"].ToString()).First();
                                    //当天有没有排班
                                    if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                                    {
                                        //工作时段类ID
                                        wtSerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                        // Holiday branch for a per-day schedule (PSType other than
                                        // 0): the day schedule entry for this date gives SerID,
                                        // and a work time entry for the same date is kept apart as
                                        // the overtime shift in wtSerID.
                                        IsHoliday = true;
                                    }
                                }
                                else
                                {
                                    //查看当天有没有排班
                                    if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                                    {
                                        //工作时段类ID
                                        SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                        // Without a day schedule entry, a work time entry for the
                                        // date becomes the shift itself and is judged as overtime.
                                        IsHoliday = true;
                                    }
                                    else
                                    {
                                        // With neither a day schedule entry nor a work time entry,
                                        // the per-day schedule person gets the holiday row, named
                                        // after the first holiday covering the date.
                                        if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).Count() >= 1)
                                        {
                                            //节假日休息

                                            string Holiday = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).First();
                                            SerID = Guid.Empty.ToString();
                                            DataRow New_DetailTab = DetailTab.NewRow();
                                            New_DetailTab["PerNo"] = personDr["WUserID"];
                                            New_DetailTab["PerName"] = personDr["CName"];
                                            New_DetailTab["DeptName"] = personDr["DeptName"];

                                            New_DetailTab["LateCount"] = 0;
                                            New_DetailTab["LeaveCount"] = 0;
                                            New_DetailTab["AbsentCount"] = 0;
                                            New_DetailTab["Services"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["AttendanceDateOne"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["DetailOne"] = Holiday;
                                            New_DetailTab["LateMinuteOne"] = string.Empty;
                                            New_DetailTab["LeaveDateOne"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["LDetailOne"] = Holiday;
                                            New_DetailTab["LeaveMinuteOne"] = string.Empty;
                                            New_DetailTab["AttendanceDateTwo"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["DetailTwo"] = Holiday;
                                            New_DetailTab["LateMinuteTwo"] = string.Empty;
                                            New_DetailTab["LeaveDateTwo"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["LDetailTwo"] = Holiday;
                                            New_DetailTab["LeaveMinuteTwo"] = string.Empty;
                                            New_DetailTab["AttendanceDateThree"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["DetailThree"] = Holiday;
                                            New_DetailTab["LateMinuteThree"] = string.Empty;
                                            New_DetailTab["LeaveDateThree"] = LanguageSet.GetLanName("Nulls");
                                            New_DetailTab["LDetailThree"] = Holiday;
                                            New_DetailTab["LeaveMinuteThree"] = string.Empty;
                                            New_DetailTab["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                                            New_DetailTab["AttType"] = AttType;
                                            string AskLeaveStr = string.Empty;
                                            string overTimeStr = string.Empty;
                                            //获取请假记录
                                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                                            {
                                                foreach (DataRow drLeave in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])))
                                                {
                                                    DataRow dr1 = drLeave;
                                                    if (Convert.ToInt32(dr1["ATID"]) == 4)
                                                    {
                                                        //加班
                                                        overTimeStr = overTimeStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + "/";
                                                    }
                                                    else
                                                    {
                                                        //请假
                                                        AskLeaveStr = AskLeaveStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + " " + GetAtName(Convert.ToInt32(dr1["ATID"])) + "/";
                                                    }
                                                }
                                            }
                                            New_DetailTab["AskLeave"] = string.IsNullOrEmpty(AskLeaveStr) ? AskLeaveStr : AskLeaveStr.Substring(0, AskLeaveStr.Length - 1);
                                            New_DetailTab["OverTime"] = string.IsNullOrEmpty(overTimeStr) ? overTimeStr : overTimeStr.Substring(0, overTimeStr.Length - 1);
                                            DetailTab.Rows.Add(New_DetailTab);
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    //无节假日
                    else
                    {
                        //普通班次
                        if (Convert.ToInt32(schedDr["PSType"]) == 0)
                        {
                            //每周周几上班
                            if (weekWriteTable.AsEnumerable().Where(we => Convert.ToInt32(we["WeekNumID"]) == 3 && Convert.ToInt32(we["WriteNO"]) == weekDay).Select(we => Convert.ToBoolean(we["WeekContent"])).First())
                            {
                                //排在工作日
                                if (weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ws["SerDate"]) == new DateTime(year, month, day)).Select(ws => ws["SerID"]).Count() >= 1)
                                {
                                    //节点ID
                                    SerID = weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ws["SerDate"]) == new DateTime(year, month, day)).Select(ws => ws["SerID"].ToString()).First();

                                }
                                else
                                {
                                    // Working weekday outside any holiday: SerID comes from the
                                    // day schedule entry for this date, or stays empty, which
                                    // later gives a placeholder row of asterisks.
                                    SerID = string.Empty;
                                }
                                //工作时段有没有排班
                                if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                                {
                                    //工作时段类ID
                                    wtSerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                    // A work time entry on an ordinary working weekday is extra
                                    // overtime. It goes to wtSerID and produces an overtime row
                                    // beside the regular one. IsHoliday reaches ComputerDetail
                                    // only for that overtime row, because the main row gets false
                                    // whenever wtSerID is set.
                                    IsHoliday = true;
                                }
                            }
                            else
                            {
                                //不上班的情况(指定日期)
                                if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"]).Count() >= 1)
                                {
                                    //调班
                                    SerID = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"].ToString()).First();
                                }
                                else if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                                {
                                    //有原设置的工作时段
                                    SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                    // On a day off outside any holiday, a make-up working day
                                    // listed in holidayTable takes priority, and its shift is
                                    // judged normally because IsHoliday stays false. Failing that,
                                    // a work time entry becomes the shift and counts entirely as
                                    // overtime.
                                    IsHoliday = true;
                                }
                                else
                                {
                                    // No make-up day and no work time entry on a day off: SerID
                                    // stays empty and the placeholder row follows.
                                    SerID = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            //工班
                            if (weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ws["SerDate"]) == new DateTime(year, month, day)).Select(ws => ws["SerID"]).Count() >= 1)
                            {
                                //节点ID
                                SerID = weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ws["SerDate"]) == new DateTime(year, month, day)).Select(ws => ws["SerID"].ToString()).First();
                                // Per-day schedule outside holidays: the day schedule entry for
                                // this date sets SerID, and a work time entry for the same date
                                // adds the overtime shift.
                                if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                                {
                                    //工作时段类ID
                                    wtSerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                    IsHoliday = true;
                                }
                            }
                            else if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                            {
                                //工作时段类ID
                                SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                // Without a day schedule entry, a work time entry becomes the
                                // shift and is judged as overtime; with neither, SerID stays
                                // empty.
                                IsHoliday = true;
                            }
                            else
                            {
                                SerID = string.Empty;
                            }
                        }
                    }

                    #region 指定日期带(加班)

                    //假日 .及非工班
                    DataRow dr = DetailTab.NewRow();
                    // The main row for the day. It is filled from the shift's periods when SerID
                    // holds a shift number, or with placeholders when SerID is empty. It is not
                    // added at all when SerID holds the holiday marker.
                    dr["PerNo"] = personDr["WUserID"];
                    dr["PerName"] = personDr["CName"];
                    dr["DeptName"] = personDr["DeptName"];

                    dr["LateCount"] = 0;
                    dr["LeaveCount"] = 0;
                    dr["AbsentCount"] = 0;

                    if (!string.IsNullOrEmpty(SerID))
                    {
                        // SerID must parse as an Int32 from here on; Convert.ToInt32 throws
                        // otherwise. When the ID has no service row, the service name is shown
                        // as a single space, as in the overtime row.
                        if (SerID != Guid.Empty.ToString())
                        {

                            //返回的班制ID有的默认为0
                            dr["Services"] = serviceTable.AsEnumerable().Where(se => Convert.ToInt32(se["SerID"]) == Convert.ToInt32(SerID)).Select(si => si["SerName"].ToString()).DefaultIfEmpty(" ").First();
                            // Each period row of the shift is evaluated into its own six columns
                            // of this one DetailTab row, chosen by SerDateNo 1, 2 or 3. Period
                            // rows with any other SerDateNo are read but leave the row unchanged.
                            foreach (DataRow drs in serviceDateTable.AsEnumerable().Where(sd => Convert.ToInt32(sd["SerID"]) == Convert.ToInt32(SerID)))
                            {
                                DataRow sdr = drs;
                                //上班时间
                                DateTime StartDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["StartDate"]).ToShortTimeString());
                                // Each time is rebuilt on the searched date: the date part of
                                // dtpDate joined with the time part of the stored period, then
                                // parsed back with Convert.ToDateTime. The text format and the
                                // parser both follow the current culture.
                                DateTime RegistrStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["RegistrStart"]).ToShortTimeString());
                                DateTime RegistrEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["RegistrEnd"]).ToShortTimeString());

                                // DateTime.Now is only an initial value; both branches below
                                // overwrite all three variables.
                                DateTime EndDate = DateTime.Now;
                                DateTime SignOffStart = DateTime.Now;
                                DateTime SignOffEnd = DateTime.Now;
                                // With CrossDay set, the end time and the whole sign-off window
                                // move to the next day while check-in stays on the searched date.
                                // A period from 22:00 to 06:00 therefore ends at 06:00 on the
                                // following date.
                                if (Convert.ToBoolean(sdr["CrossDay"]))
                                {
                                    //计算跨天
                                    EndDate = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["EndDate"]).ToShortTimeString());

                                    SignOffEnd = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffEnd"]).ToShortTimeString());

                                    SignOffStart = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffStart"]).ToShortTimeString());

                                }
                                else
                                {
                                    EndDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["EndDate"]).ToShortTimeString());
                                    SignOffEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffEnd"]).ToShortTimeString());
                                    SignOffStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffStart"]).ToShortTimeString());
                                }
                                // lastInTime is the earliest punch inside the check-in window,
                                // both edges included. userLogTable holds only this person's
                                // punches after ForPerson. new DateTime(2000, 1, 1) is the
                                // no-punch value that ComputerDetail tests for.
                                DateTime lastInTime = new DateTime();
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(RegistrEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(RegistrStart)).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                    lastInTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(RegistrEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(RegistrStart)).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                else
                                    lastInTime = new DateTime(2000, 1, 1);

                                // lastOutTime is the latest punch in the sign-off window, so a
                                // later punch inside the window replaces an earlier one. With
                                // punches at 17:58 and 18:10 in a 17:30 to 19:00 window, 18:10 is
                                // used.
                                DateTime lastOutTime = new DateTime();
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(SignOffEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(SignOffStart)).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                    lastOutTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(SignOffEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(SignOffStart)).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                else
                                    lastOutTime = new DateTime(2000, 1, 1);
                                //本单位设定第几次刷卡
                                if (Convert.ToInt32(sdr["SerDateNo"]) == 1)
                                {
                                    //第一次刷卡(上班时间)

                                    //是否调班的情况
                                    if (string.IsNullOrEmpty(wtSerID))
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateOne", "DetailOne", "LateMinuteOne", "LeaveDateOne", "LDetailOne", "LeaveMinuteOne", IsHoliday);
                                    else
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateOne", "DetailOne", "LateMinuteOne", "LeaveDateOne", "LDetailOne", "LeaveMinuteOne", false);

                                    // When wtSerID is set, the calls above pass false instead of
                                    // IsHoliday, so the main row's periods are judged for late,
                                    // early and absent while the overtime row carries the overtime
                                    // label. dateNum keeps the highest period number met in the
                                    // whole Statistic run, not per person.
                                    if (dateNum < 1)
                                        dateNum = 1;
                                }
                                else if (Convert.ToInt32(sdr["SerDateNo"]) == 2)
                                {
                                    //第二次刷卡
                                    //是否调班的情况
                                    if (string.IsNullOrEmpty(wtSerID))
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateTwo", "DetailTwo", "LateMinuteTwo", "LeaveDateTwo", "LDetailTwo", "LeaveMinuteTwo", IsHoliday);
                                    else
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateTwo", "DetailTwo", "LateMinuteTwo", "LeaveDateTwo", "LDetailTwo", "LeaveMinuteTwo", false);

                                    if (dateNum < 2)
                                        dateNum = 2;
                                }
                                else if (Convert.ToInt32(sdr["SerDateNo"]) == 3)
                                {
                                    //第三次刷卡
                                    //是否调班的情况
                                    if (string.IsNullOrEmpty(wtSerID))
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateThree", "DetailThree", "LateMinuteThree", "LeaveDateThree", "LDetailThree", "LeaveMinuteThree", IsHoliday);
                                    else
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateThree", "DetailThree", "LateMinuteThree", "LeaveDateThree", "LDetailThree", "LeaveMinuteThree", false);
                                    // A third period sets dateNum to 3, the highest value these
                                    // branches give it.
                                    dateNum = 3;
                                }
                            }
                            // ViewDate, AttType and the leave text are written once after the
                            // period loop, since they are the same for every period of the row.
                            dr["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                            dr["AttType"] = AttType;
                            string AskLeaveStr = string.Empty;
                            string overTimeStr = string.Empty;
                            //获取请假记录
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                            {
                                // Same leave and overtime listing as for the holiday row: every
                                // loaded entry of the person, not only those that cover a period.
                                foreach (DataRow drLeave in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])))
                                {
                                    DataRow dr1 = drLeave;
                                    if (Convert.ToInt32(dr1["ATID"]) == 4)
                                    {
                                        //加班
                                        overTimeStr = overTimeStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + "/";
                                    }
                                    else
                                    {
                                        //请假
                                        AskLeaveStr = AskLeaveStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + " " + GetAtName(Convert.ToInt32(dr1["ATID"])) + "/";
                                    }
                                }
                            }
                            dr["AskLeave"] = string.IsNullOrEmpty(AskLeaveStr) ? AskLeaveStr : AskLeaveStr.Substring(0, AskLeaveStr.Length - 1);
                            dr["OverTime"] = string.IsNullOrEmpty(overTimeStr) ? overTimeStr : overTimeStr.Substring(0, overTimeStr.Length - 1);
                            // The row is added once, after all of its periods have filled their
                            // columns.
                            DetailTab.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        // Placeholder row for a day with no shift: Services shows the Nulls text,
                        // every punch column an asterisk, and all counters stay zero. The row
                        // therefore matches none of the count filters but still shows any leave or
                        // overtime text.
                        dr["Services"] = LanguageSet.GetLanName("Nulls");
                        dr["AttendanceDateOne"] = "*";
                        dr["DetailOne"] = "";
                        dr["LateMinuteOne"] = "";
                        dr["LeaveDateOne"] = "*";
                        dr["LDetailOne"] = "";
                        dr["LeaveMinuteOne"] = "";
                        dr["AttendanceDateTwo"] = "*";
                        dr["DetailTwo"] = "";
                        dr["LateMinuteTwo"] = "";
                        dr["LeaveDateTwo"] = "*";
                        dr["LDetailTwo"] = "";
                        dr["LeaveMinuteTwo"] = "";
                        dr["AttendanceDateThree"] = "*";
                        dr["DetailThree"] = "";
                        dr["LateMinuteThree"] = "";
                        dr["LeaveDateThree"] = "*";
                        dr["LDetailThree"] = "";
                        dr["LeaveMinuteThree"] = "";
                        dr["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                        dr["AttType"] = AttType;
                        string AskLeaveStr = string.Empty;
                        string overTimeStr = string.Empty;
                        //获取请假记录
                        if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                        {
                            foreach (DataRow drLeave in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])))
                            {
                                DataRow dr1 = drLeave;
                                if (Convert.ToInt32(dr1["ATID"]) == 4)
                                {
                                    //加班
                                    overTimeStr = overTimeStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + "/";
                                }
                                else
                                {
                                    //请假
                                    AskLeaveStr = AskLeaveStr + Convert.ToDateTime(dr1["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(dr1["EndDate"]).ToShortTimeString() + " " + GetAtName(Convert.ToInt32(dr1["ATID"])) + "/";
                                }
                            }
                        }
                        dr["AskLeave"] = string.IsNullOrEmpty(AskLeaveStr) ? AskLeaveStr : AskLeaveStr.Substring(0, AskLeaveStr.Length - 1);
                        dr["OverTime"] = string.IsNullOrEmpty(overTimeStr) ? overTimeStr : overTimeStr.Substring(0, overTimeStr.Length - 1);
                        // The placeholder is added even when both leave texts are empty, so every
                        // day with no shift still shows a line.
                        DetailTab.Rows.Add(dr);
                    }

                    //工作时段类 （加班）
                    if (!string.IsNullOrEmpty(wtSerID))
                    {
                        // The overtime row is added only when wtSerID is set. Its name and periods
                        // come from the extra work time shift in wtSerID.
                        DataRow dr1 = DetailTab.NewRow();
                        dr1["PerNo"] = personDr["WUserID"];
                        dr1["PerName"] = personDr["CName"];
                        dr1["DeptName"] = personDr["DeptName"];

                        dr1["LateCount"] = 0;
                        dr1["LeaveCount"] = 0;
                        dr1["AbsentCount"] = 0;
                        // The overtime row follows the main row's outcome. With a shift number in
                        // SerID it is filled from wtSerID's name and periods, and with an empty
                        // SerID it becomes a placeholder. With the holiday marker it is not added.
                        if (!string.IsNullOrEmpty(SerID))
                        {
                            // Here wtSerID must be numeric, or Convert.ToInt32 throws.
                            if (SerID != Guid.Empty.ToString())
                            {
                                // As in the main row, a service ID with no service row does not
                                // throw here; it shows a blank name instead.
                                if (serviceTable.AsEnumerable().Where(se => Convert.ToInt32(se["SerID"]) == Convert.ToInt32(wtSerID)).Select(si => si["SerName"].ToString()).Count() >= 1)
                                {
                                    //返回的班制ID有的默认为0
                                    dr1["Services"] = serviceTable.AsEnumerable().Where(se => Convert.ToInt32(se["SerID"]) == Convert.ToInt32(wtSerID)).Select(si => si["SerName"].ToString()).First();
                                }
                                else
                                {
                                    dr1["Services"] = " ";
                                }
                                // Each period of the extra work time shift is evaluated for the
                                // overtime row.
                                foreach (DataRow drs in serviceDateTable.AsEnumerable().Where(sd => Convert.ToInt32(sd["SerID"]) == Convert.ToInt32(wtSerID)))
                                {
                                    DataRow sdr = drs;
                                    //上班时间
                                    DateTime StartDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["StartDate"]).ToShortTimeString());
                                    // Period times are built exactly as for the main row, but from
                                    // the extra shift's own period rows, so the two rows can show
                                    // different times for the same SerDateNo.
                                    DateTime RegistrStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["RegistrStart"]).ToShortTimeString());
                                    DateTime RegistrEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["RegistrEnd"]).ToShortTimeString());

                                    DateTime EndDate = DateTime.Now;
                                    DateTime SignOffStart = DateTime.Now;
                                    DateTime SignOffEnd = DateTime.Now;
                                    if (Convert.ToBoolean(sdr["CrossDay"]))
                                    {
                                        //计算跨天
                                        EndDate = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["EndDate"]).ToShortTimeString());

                                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffEnd"]).ToShortTimeString());

                                        SignOffStart = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffStart"]).ToShortTimeString());

                                    }
                                    else
                                    {
                                        EndDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["EndDate"]).ToShortTimeString());
                                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffEnd"]).ToShortTimeString());
                                        SignOffStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffStart"]).ToShortTimeString());
                                    }
                                    DateTime lastInTime = new DateTime();
                                    // The earliest punch in the check-in window and the latest in
                                    // the sign-off window are taken again for this shift's
                                    // windows, so a punch can count in both rows when their
                                    // windows overlap.
                                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(RegistrEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(RegistrStart)).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                        lastInTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(RegistrEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(RegistrStart)).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                    else
                                        lastInTime = new DateTime(2000, 1, 1);

                                    DateTime lastOutTime = new DateTime();
                                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(SignOffEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(SignOffStart)).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                        lastOutTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(SignOffEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(SignOffStart)).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                    else
                                        lastOutTime = new DateTime(2000, 1, 1);
                                    //本单位设定第几次刷卡
                                    if (Convert.ToInt32(sdr["SerDateNo"]) == 1)
                                    {
                                        //第一次刷卡(上班时间)
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr1, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateOne", "DetailOne", "LateMinuteOne", "LeaveDateOne", "LDetailOne", "LeaveMinuteOne", IsHoliday);
                                        // IsHoliday is passed unchanged here. Every path that set
                                        // wtSerID also set it to true, so each period of the
                                        // overtime row reads OverTime in its detail columns.
                                        if (dateNum < 1)
                                            dateNum = 1;
                                    }
                                    else if (Convert.ToInt32(sdr["SerDateNo"]) == 2)
                                    {
                                        //第二次刷卡
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr1, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateTwo", "DetailTwo", "LateMinuteTwo", "LeaveDateTwo", "LDetailTwo", "LeaveMinuteTwo", IsHoliday);
                                        if (dateNum < 2)
                                            dateNum = 2;
                                    }
                                    else if (Convert.ToInt32(sdr["SerDateNo"]) == 3)
                                    {
                                        //第三次刷卡
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr1, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateThree", "DetailThree", "LateMinuteThree", "LeaveDateThree", "LDetailThree", "LeaveMinuteThree", IsHoliday);
                                        // As for the main row, a third period sets dateNum to 3.
                                        dateNum = 3;
                                    }
                                }
                                // ViewDate holds the date followed by the localized OverTime text,
                                // without a weekday. AttType is 1 as for the main row, whereas the
                                // month method uses 2 for its overtime rows.
                                dr1["ViewDate"] = dtpDate.Value.ToShortDateString() + LanguageSet.GetLanName("OverTime");
                                dr1["AttType"] = 1;
                                DetailTab.Rows.Add(dr1);
                            }
                        }
                        else
                        {
                            // Placeholder overtime row for a day whose main shift is empty; it is
                            // still added so that the work time entry shows up as a line.
                            dr1["Services"] = LanguageSet.GetLanName("Nulls");
                            dr1["AttendanceDateOne"] = "*";
                            dr1["DetailOne"] = "";
                            dr1["LateMinuteOne"] = "";
                            dr1["LeaveDateOne"] = "*";
                            dr1["LDetailOne"] = "";
                            dr1["LeaveMinuteOne"] = "";
                            dr1["AttendanceDateTwo"] = "*";
                            dr1["DetailTwo"] = "";
                            dr1["LateMinuteTwo"] = "";
                            dr1["LeaveDateTwo"] = "*";
                            dr1["LDetailTwo"] = "";
                            dr1["LeaveMinuteTwo"] = "";
                            dr1["AttendanceDateThree"] = "*";
                            dr1["DetailThree"] = "";
                            dr1["LateMinuteThree"] = "";
                            dr1["LeaveDateThree"] = "*";
                            dr1["LDetailThree"] = "";
                            dr1["LeaveMinuteThree"] = "";
                            dr1["ViewDate"] = dtpDate.Value.ToShortDateString() + LanguageSet.GetLanName("OverTime");
                            dr1["AttType"] = 1;
                            DetailTab.Rows.Add(dr1);
                        }
                    }
                    #endregion
                }
                #endregion
            }
        }

        #endregion


        /// <summary>
        /// Fills DetailTab for one person for each day from cStartDate up to but not including
        /// cEndDate, skipping days after today. The day's shift is resolved differently from
        /// BindAttendanceDay in three ways. A holiday is found by the day it begins, and day
        /// schedule entries are matched by weekday rather than date. The leave text lists only
        /// entries that start and end on the day. The person's first schedule row decides PSType
        /// for every day.
        /// </summary>
        private void BindAttendanceMonth(AttendanceRules AttRules, DateTime cStartDate, DateTime cEndDate, DataRow personDr)
        {
                // Without any schedule row nothing is produced for the person. Statistic already
                // skips persons whose schedule table is empty, so calls from there always pass
                // this test.
                if (personSchedTable.AsEnumerable().Where(p => p["WUserID"].ToString() == personDr["WUserID"].ToString()).Count() >= 1)
                {
                    var schedDr = personSchedTable.AsEnumerable()
                                        .Where(p => p["WUserID"].ToString() == personDr["WUserID"].ToString()).First();

                // The end date is exclusive: a period from the 26th to the 26th of the next month
                // covers each day up to the 25th.
                for (DateTime cDate = cStartDate; cDate < cEndDate; cDate = cDate.AddDays(1))
                {
                    // AttType is a form field shared with the day method, so it is reset to 1 for
                    // each day before any row is built.
                    AttType = 1;
                    // wToday marks that a work time entry applies to this day. Like IsHoliday in
                    // the day method, it makes ComputerDetail write OverTime into the detail
                    // columns instead of judging the periods.
                    bool wToday = false;
                    int weekday = Convert.ToInt32(cDate.DayOfWeek);

                    if (cDate <= Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                    {
                        string HDName = string.Empty;
                        string SerID = string.Empty;
                        string wtSerID = string.Empty;
                        // holidayRest marks a holiday day with no shift. It is set only inside the
                        // holiday branch, where a holiday beginning on cDate is known to exist, so
                        // the First lookup for HDName further down finds a row.
                        bool holidayRest = false;

                        // DRow stays null unless wtSerID is set, in which case it becomes the
                        // overtime row.
                        DataRow DRow = null;

                        // HDStartTime copies the holiday's StartDate on every row that LoadTables
                        // expanded, and the test compares short date text. It therefore holds only
                        // on the day a holiday begins; the later days of the same holiday take the
                        // non-holiday branch.
                        if (holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["HDID"]).Count() > 0)
                        {
                            if (holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && hl["SerID"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"]).Count() >= 1)
                            {
                                // A holiday that begins today and carries a SerID supplies the
                                // shift directly, and the shift is judged normally because wToday
                                // stays false.
                                SerID = holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && hl["SerID"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                            }
                            else
                            {
                                // workTimeTab's StartDate is the date of PWTDate, so this finds a
                                // work time entry for cDate. Its shift replaces the regular one,
                                // and wToday makes each of its periods overtime.
                                if (workTimeTab.AsEnumerable()
                                                    .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                        && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                        && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Count() >= 1)
                                {
                                    SerID = workTimeTab.AsEnumerable()
                                                  .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                      && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                      && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Select(wt => wt["SerID"].ToString()).First();

                                    wToday = true;
                                }
                                else
                                {
                                    // schedDr is the person's first schedule row, so its PSType
                                    // applies to every day of the loop.
                                    if (Convert.ToInt32(schedDr["PSType"]) == 0)
                                    {
                                        // First needs a weekWriteTable row for every weekday.
                                        // WeekDay is WeekNo - 1 as text and is compared with
                                        // DayOfWeek's Sunday-0 number.
                                        var wContent = weekWriteTable.AsEnumerable()
                                                              .Where(we => Convert.ToInt32(we["WeekDay"].ToString()) == weekday)
                                                              .Select(we => Convert.ToBoolean(we["WeekContent"])).First();

                                        if (wContent)
                                        {
                                            // Day schedule entries are matched by weekday alone,
                                            // so the first loaded entry falling on the same
                                            // weekday anywhere in the period supplies the shift
                                            // for every such day.
                                            if (weekSchedTable.AsEnumerable()
                                               .Where(ws => Convert.ToInt32(ws["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                   && Convert.ToInt32(ws["WeekDay"].ToString()) == weekday).Select(ws => ws["SerID"]).Count() >= 1)
                                            {
                                                SerID = weekSchedTable.AsEnumerable()
                                                   .Where(ws => Convert.ToInt32(ws["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                       && Convert.ToInt32(ws["WeekDay"].ToString()) == weekday).Select(ws => ws["SerID"].ToString()).First();
                                            }
                                            else
                                            {
                                                // A working weekday on which a holiday begins, with
                                                // no day schedule entry, becomes a holiday rest day.
                                                holidayRest = true;
                                            }
                                        }
                                        else
                                        {
                                            if (holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && hl["SerID"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"]).Count() >= 1)
                                            {
                                                SerID = holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && hl["SerID"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                                            }
                                            else
                                            {
                                                // A day off on which a holiday begins is a rest day
                                                // as well, unless a make-up shift was found.
                                                holidayRest = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Other PSType values use the day schedule entry on the
                                        // same weekday as the shift; without one, the holiday day
                                        // becomes a rest day.
                                        if (weekSchedTable.AsEnumerable()
                                               .Where(ws => Convert.ToInt32(ws["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                   && Convert.ToInt32(ws["WeekDay"].ToString()) == Convert.ToInt32(cDate.DayOfWeek)).Select(ws => ws["SerID"]).Count() >= 1)
                                        {
                                            SerID = weekSchedTable.AsEnumerable()
                                                         .Where(ws => Convert.ToInt32(ws["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                             && Convert.ToInt32(ws["WeekDay"].ToString()) == Convert.ToInt32(cDate.DayOfWeek)).Select(ws => ws["SerID"].ToString()).First();
                                        }
                                        else
                                        {
                                            holidayRest = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            

                            // No holiday begins on cDate. PSType 0 uses the weekday table and the
                            // per-weekday schedule, and other values use the per-weekday schedule
                            // alone.
                            if (Convert.ToInt32(schedDr["PSType"]) == 0)
                            {
                                var wContent = weekWriteTable.AsEnumerable()
                                                      .Where(we => Convert.ToInt32(we["WeekDay"].ToString()) == weekday)
                                                      .Select(we => Convert.ToBoolean(we["WeekContent"])).First();

                                if (wContent)
                                {
                                    if (weekSchedTable.AsEnumerable()
                                       .Where(ws => Convert.ToInt32(ws["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                           && Convert.ToInt32(ws["WeekDay"].ToString()) == weekday).Select(ws => ws["SerID"]).Count() >= 1)
                                    {
                                        SerID = weekSchedTable.AsEnumerable()
                               .Where(ws => Convert.ToInt32(ws["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                   && Convert.ToInt32(ws["WeekDay"].ToString()) == weekday).Select(ws => ws["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // A working weekday without a day schedule entry leaves
                                        // SerID empty, so the placeholder row follows unless a
                                        // work time entry adds an overtime row.
                                        SerID = string.Empty;
                                    }
                                    // A work time entry on a working weekday is extra. It goes to
                                    // wtSerID with wToday set, and an overtime row with AttType 2
                                    // is added after the main row.
                                    if (workTimeTab.AsEnumerable()
                                                        .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                            && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                            && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Count() >= 1)
                                    {
                                        wtSerID = workTimeTab.AsEnumerable()
                                                      .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                              && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                              && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Select(wt => wt["SerID"].ToString()).First();

                                        wToday = true;
                                    }

                                }
                                else
                                {
                                    if (holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["HDID"]).Count() >= 1)
                                    {
                                        SerID = holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // On a day off, a work time entry for cDate becomes the
                                        // shift itself and counts entirely as overtime; otherwise
                                        // SerID stays empty.
                                        if (workTimeTab.AsEnumerable()
                                                        .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                            && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                            && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Count() >= 1)
                                        {
                                            SerID = workTimeTab.AsEnumerable()
                                                          .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                              && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                              && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Select(wt => wt["SerID"].ToString()).First();

                                            wToday = true;
                                        }
                                        else
                                        {
                                            SerID = string.Empty;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (weekSchedTable.AsEnumerable()
                                       .Where(ws => Convert.ToInt32(ws["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                           && Convert.ToInt32(ws["WeekDay"].ToString()) == Convert.ToInt32(cDate.DayOfWeek)).Select(ws => ws["SerID"]).Count() >= 1)
                                {
                                    // Other PSType values: the per-weekday entry gives the shift,
                                    // and a work time entry dated cDate adds the overtime shift in
                                    // wtSerID.
                                    SerID = weekSchedTable.AsEnumerable()
                                                 .Where(ws => Convert.ToInt32(ws["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                     && Convert.ToInt32(ws["WeekDay"].ToString()) == Convert.ToInt32(cDate.DayOfWeek)).Select(ws => ws["SerID"].ToString()).First();
                                    if (workTimeTab.AsEnumerable()
                                                        .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                            && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                            && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Count() >= 1)
                                    {
                                        wtSerID = workTimeTab.AsEnumerable()
                                                     .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                         && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                         && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Select(wt => wt["SerID"].ToString()).First();

                                        wToday = true;
                                    }
                                }
                                else
                                {
                                    // Without a per-weekday entry, a work time entry dated cDate
                                    // becomes the shift and is judged as overtime.
                                    if (workTimeTab.AsEnumerable()
                                                        .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                            && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                            && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Count() >= 1)
                                    {
                                        SerID = workTimeTab.AsEnumerable()
                                                      .Where(wt => Convert.ToInt32(wt["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                                          && wt["StartDate"].ToString() != "" && wt["EndDate"].ToString() != ""
                                                          && Convert.ToDateTime(wt["StartDate"]).ToShortDateString() == cDate.ToShortDateString()).Select(wt => wt["SerID"].ToString()).First();

                                        wToday = true;
                                    }
                                    else
                                    {
                                        SerID = string.Empty;
                                    }
                                }
                            }
                        }

                        if (holidayRest)
                        {
                            // The holiday rest row takes the name of the first holiday beginning
                            // on cDate and puts it into each detail column, with Nulls in the
                            // punch and service columns. The Guid.Empty text in SerID then keeps
                            // ADrow from being added.
                            HDName = holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["HDName"].ToString()).First();
                            SerID = Guid.Empty.ToString();

                            DataRow HRow = DetailTab.NewRow();
                            HRow["PerNo"] = personDr["WUserID"];
                            HRow["PerName"] = personDr["CName"];
                            HRow["DeptName"] = personDr["DeptName"];
                            HRow["LateCount"] = 0;
                            HRow["LeaveCount"] = 0;
                            HRow["AbsentCount"] = 0;
                            HRow["Services"] = LanguageSet.GetLanName("Nulls");
                            HRow["AttendanceDateOne"] = LanguageSet.GetLanName("Nulls");
                            HRow["DetailOne"] = HDName;
                            HRow["LateMinuteOne"] = string.Empty;
                            HRow["LeaveDateOne"] = LanguageSet.GetLanName("Nulls");
                            HRow["LDetailOne"] = HDName;
                            HRow["LeaveMinuteOne"] = string.Empty;
                            HRow["AttendanceDateTwo"] = LanguageSet.GetLanName("Nulls");
                            HRow["DetailTwo"] = HDName;
                            HRow["LateMinuteTwo"] = string.Empty;
                            HRow["LeaveDateTwo"] = LanguageSet.GetLanName("Nulls");
                            HRow["LDetailTwo"] = HDName;
                            HRow["LeaveMinuteTwo"] = string.Empty;
                            HRow["AttendanceDateThree"] = LanguageSet.GetLanName("Nulls");
                            HRow["DetailThree"] = HDName;
                            HRow["LateMinuteThree"] = string.Empty;
                            HRow["LeaveDateThree"] = LanguageSet.GetLanName("Nulls");
                            HRow["LDetailThree"] = HDName;
                            HRow["LeaveMinuteThree"] = string.Empty;
                            HRow["ViewDate"] = cDate.ToShortDateString() + " " + Tools.GetWeekName(weekday);
                            HRow["AttType"] = AttType;
                            string Asker = string.Empty;
                            string Otimer = string.Empty;
                            // Only leave entries that start no earlier than midnight and end no
                            // later than 23:59:59 of cDate are listed, so a leave spanning several
                            // days appears on none of them. As in the day method, ATID 4 goes to
                            // the overtime text.
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && li["StartDate"].ToString() != "" && li["EndDate"].ToString() != "" && (Convert.ToDateTime(li["StartDate"]) >= Convert.ToDateTime(cDate.ToShortDateString() + " 00:00:00") && Convert.ToDateTime(li["EndDate"]) <= Convert.ToDateTime(cDate.ToShortDateString() + " 23:59:59"))).Select(li => li["LEID"]).Count() > 0)
                            {
                                // ToList gathers the matches before the loop; the loop only reads
                                // them and builds the two texts.
                                foreach (var LeavesDR in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && li["StartDate"].ToString() != "" && li["EndDate"].ToString() != "" && (Convert.ToDateTime(li["StartDate"]) >= Convert.ToDateTime(cDate.ToShortDateString() + " 00:00:00") && Convert.ToDateTime(li["EndDate"]) <= Convert.ToDateTime(cDate.ToShortDateString() + " 23:59:59"))).ToList())
                                {
                                    if (Convert.ToInt32(LeavesDR["ATID"]) == 4)
                                    {
                                        Otimer += Convert.ToDateTime(LeavesDR["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(LeavesDR["EndDate"]).ToShortTimeString() + "/";
                                    }
                                    else
                                    {
                                        Asker += Convert.ToDateTime(LeavesDR["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(LeavesDR["EndDate"]).ToShortTimeString() + " " + GetAtName(Convert.ToInt32(LeavesDR["ATID"])) + "/";
                                    }
                                }
                            }
                            HRow["AskLeave"] = string.IsNullOrEmpty(Asker) ? Asker : Asker.Substring(0, Asker.Length - 1);
                            HRow["OverTime"] = string.IsNullOrEmpty(Otimer) ? Otimer : Otimer.Substring(0, Otimer.Length - 1);
                            DetailTab.Rows.Add(HRow);
                        }

                        // ADrow is always built but is added to DetailTab only for a shift number
                        // or an empty SerID; with the holiday marker it is dropped.
                        DataRow ADrow = DetailTab.NewRow();
                        ADrow["PerNo"] = personDr["WUserID"];
                        ADrow["PerName"] = personDr["CName"];
                        ADrow["DeptName"] = personDr["DeptName"];
                        ADrow["LateCount"] = 0;
                        ADrow["LeaveCount"] = 0;
                        ADrow["AbsentCount"] = 0;

                        if (!string.IsNullOrEmpty(SerID))
                        {
                            if (SerID != Guid.Empty.ToString())
                            {
                                // The shift is matched by SerID text. ETime is a copy of SerName
                                // made in LoadTables, so both non-empty tests amount to a
                                // non-empty name, and a missing or unnamed shift shows a single
                                // space.
                                if (serviceTable.AsEnumerable().Where(si => si["SerName"].ToString() != "" && si["ETime"].ToString() != "" && si["SerID"].ToString() == SerID).Select(si => si["SerName"].ToString()).Count() >= 1)
                                {
                                    ADrow["Services"] = serviceTable.AsEnumerable().Where(si => si["SerName"].ToString() != "" && si["ETime"].ToString() != "" && si["SerID"].ToString() == SerID).Select(si => si["SerName"].ToString()).First();
                                }
                                else
                                {
                                    ADrow["Services"] = " ";
                                }

                                // SerID is compared as text here, where the day method parses it
                                // as a number. After the renumbering in LoadTables both forms
                                // refer to the same position of the shift in the service table
                                // plus one.
                                foreach (var serDate in serviceDateTable.AsEnumerable().Where(su => su["SerID"].ToString() == SerID))
                                {
                                    // Period times are built on cDate, with CrossDay moving the
                                    // end time and the sign-off window to the next day, as in the
                                    // day method.
                                    DateTime StartTime = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["StartDate"]).ToShortTimeString());

                                    DateTime RegistrStart = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["RegistrStart"]).ToShortTimeString());
                                    DateTime RegistrEnd = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["RegistrEnd"]).ToShortTimeString());
                                    DateTime EndTime = new DateTime();
                                    DateTime SignOffEnd = new DateTime();
                                    DateTime SignOffStart = new DateTime();
                                    if (Convert.ToBoolean(serDate["CrossDay"]))
                                    {
                                        EndTime = Convert.ToDateTime(cDate.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serDate["EndDate"]).ToShortTimeString());
                                        SignOffEnd = Convert.ToDateTime(cDate.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serDate["SignOffEnd"]).ToShortTimeString());
                                        SignOffStart = Convert.ToDateTime(cDate.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serDate["SignOffStart"]).ToShortTimeString());
                                    }
                                    else
                                    {
                                        EndTime = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["EndDate"]).ToShortTimeString());
                                        SignOffEnd = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["SignOffEnd"]).ToShortTimeString());
                                        SignOffStart = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["SignOffStart"]).ToShortTimeString());
                                    }
                                    DateTime punchSart = new DateTime();
                                    // punchSart is the earliest of the person's punches in the
                                    // check-in window and punchEnd the latest in the sign-off
                                    // window. A cross-day window on the last day of the period can
                                    // use punches that LoadTables reads one day past the end.
                                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                        punchSart = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                    else
                                        punchSart = new DateTime(2000, 1, 1);

                                    DateTime punchEnd = new DateTime();
                                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                        punchEnd = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                    else
                                        punchEnd = new DateTime(2000, 1, 1);

                                    if (Convert.ToInt32(serDate["SerDateNo"]) == 1)
                                    {
                                        // When wtSerID is set, the main row's periods are judged
                                        // with false, since only the overtime row carries wToday.
                                        if (string.IsNullOrEmpty(wtSerID))
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), ADrow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateOne", "DetailOne", "LateMinuteOne", "LeaveDateOne", "LDetailOne", "LeaveMinuteOne", wToday);
                                        else
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), ADrow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateOne", "DetailOne", "LateMinuteOne", "LeaveDateOne", "LDetailOne", "LeaveMinuteOne", false);
                                        // dateNum rises to the highest period number seen across
                                        // all persons and days of the run.
                                        if (dateNum < 1) dateNum = 1;
                                    }
                                    else if (Convert.ToInt32(serDate["SerDateNo"]) == 2)
                                    {
                                        if (string.IsNullOrEmpty(wtSerID))
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), ADrow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateTwo", "DetailTwo", "LateMinuteTwo", "LeaveDateTwo", "LDetailTwo", "LeaveMinuteTwo", wToday);
                                        else
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), ADrow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateTwo", "DetailTwo", "LateMinuteTwo", "LeaveDateTwo", "LDetailTwo", "LeaveMinuteTwo", false);
                                        if (dateNum < 2) dateNum = 2;
                                    }
                                    else if (Convert.ToInt32(serDate["SerDateNo"]) == 3)
                                    {
                                        if (string.IsNullOrEmpty(wtSerID))
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), ADrow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateThree", "DetailThree", "LateMinuteThree", "LeaveDateThree", "LDetailThree", "LeaveMinuteThree", wToday);
                                        else
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), ADrow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateThree", "DetailThree", "LateMinuteThree", "LeaveDateThree", "LDetailThree", "LeaveMinuteThree", false);
                                        dateNum = 3;
                                    }
                                }

                                ADrow["ViewDate"] = cDate.ToShortDateString() + " " + Tools.GetWeekName(weekday);
                                ADrow["AttType"] = AttType;
                                string Asker = string.Empty;
                                string Otimer = string.Empty;
                                // The leave text is bounded to the day, as for the holiday row.
                                if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && li["StartDate"].ToString() != "" && li["EndDate"].ToString() != "" && (Convert.ToDateTime(li["StartDate"]) >= Convert.ToDateTime(cDate.ToShortDateString() + " 00:00:00") && Convert.ToDateTime(li["EndDate"]) <= Convert.ToDateTime(cDate.ToShortDateString() + " 23:59:59"))).Select(li => li["LEID"]).Count() > 0)
                                {
                                    foreach (var LeavesDR in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && li["StartDate"].ToString() != "" && li["EndDate"].ToString() != "" && (Convert.ToDateTime(li["StartDate"]) >= Convert.ToDateTime(cDate.ToShortDateString() + " 00:00:00") && Convert.ToDateTime(li["EndDate"]) <= Convert.ToDateTime(cDate.ToShortDateString() + " 23:59:59"))).ToList())
                                    {
                                        if (Convert.ToInt32(LeavesDR["ATID"]) == 4)
                                        {
                                            Otimer += Convert.ToDateTime(LeavesDR["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(LeavesDR["EndDate"]).ToShortTimeString() + "/";
                                        }
                                        else
                                        {
                                            Asker += Convert.ToDateTime(LeavesDR["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(LeavesDR["EndDate"]).ToShortTimeString() + " " + GetAtName(Convert.ToInt32(LeavesDR["ATID"])) + "/";
                                        }
                                    }
                                }
                                ADrow["AskLeave"] = string.IsNullOrEmpty(Asker) ? Asker : Asker.Substring(0, Asker.Length - 1);
                                ADrow["OverTime"] = string.IsNullOrEmpty(Otimer) ? Otimer : Otimer.Substring(0, Otimer.Length - 1);
                                // The row is added after all periods of the shift have filled
                                // their columns.
                                DetailTab.Rows.Add(ADrow);
                            }
                        }
                        else
                        {
                            // Placeholder when no shift applies: asterisks in every punch column,
                            // the Nulls text as service and zero counters, followed by the day's
                            // leave text.
                            ADrow["Services"] = LanguageSet.GetLanName("Nulls");
                            ADrow["AttendanceDateOne"] = "*";
                            ADrow["DetailOne"] = "";
                            ADrow["LateMinuteOne"] = "";
                            ADrow["LeaveDateOne"] = "*";
                            ADrow["LDetailOne"] = "";
                            ADrow["LeaveMinuteOne"] = "";
                            ADrow["AttendanceDateTwo"] = "*";
                            ADrow["DetailTwo"] = "";
                            ADrow["LateMinuteTwo"] = "";
                            ADrow["LeaveDateTwo"] = "*";
                            ADrow["LDetailTwo"] = "";
                            ADrow["LeaveMinuteTwo"] = "";
                            ADrow["AttendanceDateThree"] = "*";
                            ADrow["DetailThree"] = "";
                            ADrow["LateMinuteThree"] = "";
                            ADrow["LeaveDateThree"] = "*";
                            ADrow["LDetailThree"] = "";
                            ADrow["LeaveMinuteThree"] = "";

                            ADrow["ViewDate"] = cDate.ToShortDateString() + " " + Tools.GetWeekName(weekday);
                            ADrow["AttType"] = AttType;
                            string Asker = string.Empty;
                            string Otimer = string.Empty;
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && li["StartDate"].ToString() != "" && li["EndDate"].ToString() != "" && (Convert.ToDateTime(li["StartDate"]) >= Convert.ToDateTime(cDate.ToShortDateString() + " 00:00:00") && Convert.ToDateTime(li["EndDate"]) <= Convert.ToDateTime(cDate.ToShortDateString() + " 23:59:59"))).Select(li => li["LEID"]).Count() > 0)
                            {
                                foreach (var LeavesDR in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && li["StartDate"].ToString() != "" && li["EndDate"].ToString() != "" && (Convert.ToDateTime(li["StartDate"]) >= Convert.ToDateTime(cDate.ToShortDateString() + " 00:00:00") && Convert.ToDateTime(li["EndDate"]) <= Convert.ToDateTime(cDate.ToShortDateString() + " 23:59:59"))).ToList())
                                {
                                    if (Convert.ToInt32(LeavesDR["ATID"]) == 4)
                                    {
                                        Otimer += Convert.ToDateTime(LeavesDR["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(LeavesDR["EndDate"]).ToShortTimeString() + "/";
                                    }
                                    else
                                    {
                                        Asker += Convert.ToDateTime(LeavesDR["StartDate"]).ToShortTimeString() + "-" + Convert.ToDateTime(LeavesDR["EndDate"]).ToShortTimeString() + " " + GetAtName(Convert.ToInt32(LeavesDR["ATID"])) + "/";
                                    }
                                }
                            }
                            ADrow["AskLeave"] = string.IsNullOrEmpty(Asker) ? Asker : Asker.Substring(0, Asker.Length - 1);
                            ADrow["OverTime"] = string.IsNullOrEmpty(Otimer) ? Otimer : Otimer.Substring(0, Otimer.Length - 1);
                            DetailTab.Rows.Add(ADrow);
                        }

                        // The overtime row exists only when wtSerID was set. That happens only on
                        // working days where SerID came from the per-weekday schedule or was left
                        // empty.
                        if (!string.IsNullOrEmpty(wtSerID))
                        {
                            DRow = DetailTab.NewRow();
                            DRow["PerNo"] = personDr["WUserID"];
                            DRow["PerName"] = personDr["CName"];
                            DRow["DeptName"] = personDr["DeptName"];
                            DRow["LateCount"] = 0;
                            DRow["LeaveCount"] = 0;
                            DRow["AbsentCount"] = 0;
                            // With an empty SerID the overtime row becomes a placeholder. With a
                            // shift number it is filled from wtSerID's own shift name and periods.
                            if (!string.IsNullOrEmpty(SerID))
                            {
                                if (SerID != Guid.Empty.ToString())
                                {
                                    if (serviceTable.AsEnumerable().Where(si => si["SerName"].ToString() != "" && si["ETime"].ToString() != "" && si["SerID"].ToString() == wtSerID).Select(si => si["SerName"].ToString()).Count() >= 1)
                                    {
                                        DRow["Services"] = serviceTable.AsEnumerable().Where(si => si["SerName"].ToString() != "" && si["ETime"].ToString() != "" && si["SerID"].ToString() == wtSerID).Select(si => si["SerName"].ToString()).First();
                                    }
                                    else
                                    {
                                        DRow["Services"] = " ";
                                    }
                                    // Each period of the extra shift, matched by SerID text, goes
                                    // through ComputerDetail with wToday. wToday is true whenever
                                    // wtSerID is set, so the details read OverTime.
                                    foreach (var serDate in serviceDateTable.AsEnumerable().Where(su => su["SerID"].ToString() == wtSerID))
                                    {
                                        DateTime StartTime = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["StartDate"]).ToShortTimeString());

                                        DateTime RegistrStart = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["RegistrStart"]).ToShortTimeString());
                                        DateTime RegistrEnd = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["RegistrEnd"]).ToShortTimeString());
                                        DateTime EndTime = new DateTime();
                                        DateTime SignOffEnd = new DateTime();
                                        DateTime SignOffStart = new DateTime();
                                        if (Convert.ToBoolean(serDate["CrossDay"]))
                                        {
                                            EndTime = Convert.ToDateTime(cDate.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serDate["EndDate"]).ToShortTimeString());
                                            SignOffEnd = Convert.ToDateTime(cDate.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serDate["SignOffEnd"]).ToShortTimeString());
                                            SignOffStart = Convert.ToDateTime(cDate.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serDate["SignOffStart"]).ToShortTimeString());
                                        }
                                        else
                                        {
                                            EndTime = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["EndDate"]).ToShortTimeString());
                                            SignOffEnd = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["SignOffEnd"]).ToShortTimeString());
                                            SignOffStart = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["SignOffStart"]).ToShortTimeString());
                                        }
                                        DateTime punchSart = new DateTime();
                                        if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                            punchSart = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                        else
                                            punchSart = new DateTime(2000, 1, 1);

                                        DateTime punchEnd = new DateTime();
                                        if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                            punchEnd = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                        else
                                            punchEnd = new DateTime(2000, 1, 1);

                                        if (Convert.ToInt32(serDate["SerDateNo"]) == 1)
                                        {
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), DRow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateOne", "DetailOne", "LateMinuteOne", "LeaveDateOne", "LDetailOne", "LeaveMinuteOne", wToday);
                                            if (dateNum < 1) dateNum = 1;
                                        }
                                        else if (Convert.ToInt32(serDate["SerDateNo"]) == 2)
                                        {
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), DRow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateTwo", "DetailTwo", "LateMinuteTwo", "LeaveDateTwo", "LDetailTwo", "LeaveMinuteTwo", wToday);
                                            if (dateNum < 2) dateNum = 2;
                                        }
                                        else if (Convert.ToInt32(serDate["SerDateNo"]) == 3)
                                        {
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), DRow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateThree", "DetailThree", "LateMinuteThree", "LeaveDateThree", "LDetailThree", "LeaveMinuteThree", wToday);
                                            dateNum = 3;
                                        }
                                    }
                                    // Overtime rows in month mode carry AttType 2 and show the
                                    // date followed by the localized OverTime text.
                                    DRow["ViewDate"] = cDate.ToShortDateString() + LanguageSet.GetLanName("OverTime");
                                    DRow["AttType"] = 2;
                                    DetailTab.Rows.Add(DRow);
                                }
                            }
                            else
                            {
                                DRow["Services"] = LanguageSet.GetLanName("Nulls");
                                DRow["AttendanceDateOne"] = "*";
                                DRow["DetailOne"] = "";
                                DRow["LateMinuteOne"] = "";
                                DRow["LeaveDateOne"] = "*";
                                DRow["LDetailOne"] = "";
                                DRow["LeaveMinuteOne"] = "";
                                DRow["AttendanceDateTwo"] = "*";
                                DRow["DetailTwo"] = "";
                                DRow["LateMinuteTwo"] = "";
                                DRow["LeaveDateTwo"] = "*";
                                DRow["LDetailTwo"] = "";
                                DRow["LeaveMinuteTwo"] = "";
                                DRow["AttendanceDateThree"] = "*";
                                DRow["DetailThree"] = "";
                                DRow["LateMinuteThree"] = "";
                                DRow["LeaveDateThree"] = "*";
                                DRow["LDetailThree"] = "";
                                DRow["LeaveMinuteThree"] = "";
                                DRow["ViewDate"] = cDate.ToShortDateString() + LanguageSet.GetLanName("OverTime");
                                DRow["AttType"] = 2;
                                DetailTab.Rows.Add(DRow);
                            }
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Turns a leave type ID into its localized name: 1 to 10 each map to one LanguageSet key,
        /// 4 being overtime. Any other ID gives an empty string, so the leave text then ends with a
        /// space before the slash.
        /// </summary>
        private string GetAtName(int AtID)
        {
            string AtName = string.Empty;
            switch (AtID)
            {
                case 1:
                    AtName = LanguageSet.GetLanName("PublicLeave");
                    break;
                case 2:
                    AtName = LanguageSet.GetLanName("Absence");
                    break;
                case 3:
                    AtName = LanguageSet.GetLanName("Travel");
                    break;
                case 4:
                    AtName = LanguageSet.GetLanName("OverTime");
                    break;
                case 5:
                    AtName = LanguageSet.GetLanName("SickLeave");
                    break;
                case 6:
                    AtName = LanguageSet.GetLanName("InjuresLeave");
                    break;
                case 7:
                    AtName = LanguageSet.GetLanName("Marriageleave");
                    break;
                case 8:
                    AtName = LanguageSet.GetLanName("FuneralLeave");
                    break;
                case 9:
                    AtName = LanguageSet.GetLanName("MaternityLeave");
                    break;
                case 10:
                    AtName = LanguageSet.GetLanName("AnnualLeave");
                    break;
            }
            return AtName;
        }

        #region 窗体与查询

        /// <summary>
        /// AttType holds the type written into each row's AttType column; both bind methods set it
        /// to 1 before building rows.
        /// </summary>
        private int AttType;
        /// <summary>
        /// Per-person working tables. Statistic replaces them from ForPerson before each person,
        /// and the bind methods and ComputerDetail read them instead of taking parameters, so they
        /// must be set before those calls. retroTable is read only by ComputerDetail.
        /// </summary>
        private DataTable personSchedTable, holidayTable, weekWriteTable, weekSchedTable, workTimeTab, serviceDateTable, serviceTable, userLogTable, leaveInfoTable, retroTable;
        /// <summary>
        /// allTables keeps the full LoadTables result of the last Statistic run, indexed as the
        /// LoadTables summary lists.
        /// </summary>
        internal DataTable[] allTables;

        /// <summary>
        /// The Tag is set before Tools.Permission and LanguageSet.SetFormLan receive the form;
        /// saveFileDialog1 gets a new dialog here.
        /// </summary>
        public AttendanceDetailForm()
        {
            InitializeComponent();
            saveFileDialog1 = new SaveFileDialog();
            this.Tag = "AttendanceDetail";
            Tools.Permission(this);
            LanguageSet.SetFormLan(this);
        }

        private void AttendanceDetailForm_Load(object sender, EventArgs e)
        {
            // The loading panel is hidden, the department and person lists are bound, and the date
            // group boxes are synced with the radio buttons by calling the change handler
            // directly.
            pnlLoad.Visible = false;
            BindDeptPerson(cobDept, cobPerson);
            rdbWin_CheckedChanged(sender, e);
        }

        private void rdbWin_CheckedChanged(object sender, EventArgs e)
        {
            // Only the group that fits the checked radio button is shown and enabled: gbWinDate
            // for rdbWin, gpDateTimeChange for rdbChange.
            gbWinDate.Visible = gbWinDate.Enabled = rdbWin.Checked;
            gpDateTimeChange.Visible = gpDateTimeChange.Enabled = rdbChange.Checked;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // SearchPeriod turns the radio choices into a start and an exclusive end.
                // Statistic gets the department or person only when that radio is checked, and
                // null otherwise, which means no filter.
                DateTime start, end;
                SearchPeriod(rdbChange.Checked, rdbDay.Checked, dtpDate.Value, dtpStart.Value, dtpEndDate.Value, out start, out end);
                dgvAbnormal.DataSource = Statistic(start, end, rdbDept.Checked ? cobDept.SelectedValue : null, rdbPerson.Checked ? cobPerson.SelectedValue : null);
                // Column visibility, row filter and colours are reapplied after each new binding,
                // since the grid creates new columns from DetailTab.
                ckbPerNo_CheckedChanged(sender, e);
            }
            catch (Exception ee)
            {
                // Any exception during the search is logged through ToolsHelper.ErorrLogSet with
                // the method name and time, then reported with the OperateFailure message; the
                // grid keeps whatever it showed before.
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "AttendanceDetailForm.btnSearch_Click(object,EventArgs)", DateTime.Now, "考勤明细统计");
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 以片段计算 start 至 end（不含）之间每人每天的明细；只有一天时用按日的片段
        /// </summary>
        public DataTable Statistic(DateTime start, DateTime end, object deptID, object wUserID)
        {
            // Reloads all data for start up to end, rebuilds DetailTab from scratch and resets
            // dateNum. For each person it swaps in that person's tables and skips persons without
            // schedule rows. When the period is exactly one day it sets year, month, day and
            // dtpDate.Value and runs the day method, otherwise the month method. Example: start at
            // midnight with end one day later goes to BindAttendanceDay.
            AttendanceRules AttRules = AttendanceRulesManager.GetAttendanceRulesInfo(DataConnection.sqlConn, DataConnection.oledbConn);
            allTables = LoadTables(start, end);
            DetailTab = new DataTable();
            // Text columns hold times, names and details. The counters added next are int, so
            // RowFilter comparisons such as LateCount>0 work numerically. OnLeaveCount and
            // RetroCount are written only by ComputerDetail and stay DBNull otherwise.
            foreach (string col in new[] { "PerNo", "PerName", "DeptName", "Services", "ViewDate", "AttendanceDateOne", "DetailOne", "LateMinuteOne", "LeaveDateOne", "LDetailOne", "LeaveMinuteOne", "AttendanceDateTwo", "DetailTwo", "LateMinuteTwo", "LeaveDateTwo", "LDetailTwo", "LeaveMinuteTwo", "AttendanceDateThree", "DetailThree", "LateMinuteThree", "LeaveDateThree", "LDetailThree", "LeaveMinuteThree", "AskLeave", "OverTime" })
                DetailTab.Columns.Add(col);
            foreach (string col in new[] { "LateCount", "LeaveCount", "AbsentCount", "AttType", "OnLeaveCount", "RetroCount" })
                DetailTab.Columns.Add(col, typeof(int));
            dateNum = 0;
            // allTables[9] is the person list, and Persons narrows it by department and user ID.
            foreach (DataRow personDr in Persons(allTables[9], deptID, wUserID))
            {
                DataTable[] t = ForPerson(allTables, personDr["WUserID"]);
                // The index order must match the array LoadTables returns; index 9, the person
                // list, is not one of the working tables.
                personSchedTable = t[0]; holidayTable = t[1]; weekWriteTable = t[2]; weekSchedTable = t[3]; workTimeTab = t[4];
                serviceDateTable = t[5]; serviceTable = t[6]; userLogTable = t[7]; leaveInfoTable = t[8]; retroTable = t[10];
                // A person with no schedule row produces no rows at all.
                if (personSchedTable.Rows.Count == 0) continue;
                if (end == start.AddDays(1))
                {
                    year = start.Year; month = start.Month; day = start.Day;
                    // dtpDate.Value must be set before BindAttendanceDay, which takes the weekday
                    // and every period time from the control; the searched day also shows on the
                    // form.
                    dtpDate.Value = start;
                    BindAttendanceDay(AttRules, personDr);
                }
                else
                    BindAttendanceMonth(AttRules, start, end, personDr);
            }
            // The same DetailTab instance stays in the field, so later check box changes filter
            // and colour the table that was just returned and bound.
            return DetailTab;
        }

        private void ckbPerNo_CheckedChanged(object sender, EventArgs e)
        {
            // Returns at once until a search has built DetailTab and bound the grid.
            if (DetailTab == null || dgvAbnormal.DataSource == null) return;
            // Each key matches a column whose name starts or ends with it, and Detail also matches
            // the LDetail columns; when several keys match, the last one in this list wins.
            // LateCount ends with Count and is hidden. AttendanceDateOne and LeaveDateOne match no
            // key and keep their visibility.
            var show = new Dictionary<string, bool> { { "PerNo", ckbPerNo.Checked }, { "PerName", ckbPerName.Checked }, { "DeptName", ckbDept.Checked }, { "Services", ckbSer.Checked }, { "ViewDate", ckbDate.Checked }, { "LateMinute", ckbLateTitle.Checked }, { "LeaveMinute", ckbLeaveTitle.Checked }, { "Detail", ckbDetail.Checked }, { "AskLeave", ckbDisplyLeave.Checked }, { "OverTime", ckbOverTime.Checked }, { "Count", false }, { "AttType", false } };
            foreach (DataGridViewColumn col in dgvAbnormal.Columns)
            {
                // Headers are looked up by column name, so each DetailTab column name doubles as a
                // LanguageSet key.
                col.HeaderText = LanguageSet.GetLanName(col.Name);
                foreach (var s in show)
                    if (col.Name.StartsWith(s.Key) || col.Name.EndsWith(s.Key) || (s.Key == "Detail" && col.Name.StartsWith("LDetail"))) col.Visible = s.Value;
            }
            // 只看所选的异常：迟到、早退、旷工、请假、补签
            string filter = string.Join(" or ", new[] { ckbLate.Checked ? "LateCount>0" : null, ckbLeave.Checked ? "LeaveCount>0" : null, ckbsbent.Checked ? "AbsentCount>0" : null, ckbLeave1.Checked ? "AskLeave<>''" : null, ckbRetorc.Checked ? "RetroCount>0" : null }.Where(f => f != null));
            // The checked boxes are joined with or: with late and absent checked the filter reads
            // LateCount>0 or AbsentCount>0, and with none checked it is empty, which shows every
            // row. The grid is bound to DetailTab, so it shows DetailTab.DefaultView and follows
            // this filter.
            DetailTab.DefaultView.RowFilter = filter;
            foreach (DataGridViewRow row in dgvAbnormal.Rows)
            {
                DataRowView dr = row.DataBoundItem as DataRowView;
                if (dr == null) continue;
                // Colours follow a fixed priority: any absence first, then late or early, then
                // leave text, then overtime text, otherwise the grid default. The colours come
                // from panel2, panel1, panel3 and panel4.
                row.DefaultCellStyle.BackColor = Convert.ToInt32(dr["AbsentCount"]) > 0 ? panel2.BackColor : Convert.ToInt32(dr["LateCount"]) + Convert.ToInt32(dr["LeaveCount"]) > 0 ? panel1.BackColor : dr["AskLeave"].ToString() != "" ? panel3.BackColor : dr["OverTime"].ToString() != "" ? panel4.BackColor : dgvAbnormal.DefaultCellStyle.BackColor;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Exports the grid as displayed, with its current visible columns and filtered rows,
            // under the localized AttendanceDetail title.
            ExportGrid(dgvAbnormal, saveFileDialog1, LanguageSet.GetLanName("AttendanceDetail"));
        }

        /// <summary>
        /// 一个时段的上下班结果：打卡时间、迟到/早退分钟、旷工，写入明细行的六列并累计次数；
        /// 上班（下班）打卡窗口内的补签算作该次打卡，整个时段请假的记为请假
        /// </summary>
        private void ComputerDetail(AttendanceRules AttRules, int wUserID, DataRow dr, DateTime StartDate, DateTime RegistrStart, DateTime RegistrEnd, DateTime EndDate, DateTime SignOffStart, DateTime SignOffEnd, DateTime punchIn, DateTime punchOut, string inDate, string inDetail, string lateMinute, string outDate, string outDetail, string leaveMinute, bool IsHoliday)
        {
            // Evaluates one shift period into six columns of dr (in time, in detail, late minutes,
            // out time, out detail, early minutes) and adds to the row's counters. Retroactive
            // signs are merged into the punches first. The fixed new DateTime(2000, 1, 1) value
            // stands for a missing punch, as the callers pass it.
            DateTime none = new DateTime(2000, 1, 1);
            // LoadTables lists each retroactive sign four times, once per type. The same RTDate
            // always gives the same comparisons, so the repeats leave the result unchanged. After
            // ForPerson, retroTable holds only this person's rows.
            foreach (DateTime at in retroTable.AsEnumerable().Select(r => Convert.ToDateTime(r["RTDate"])))
            {
                // A retroactive time earlier than the real check-in wins, since the earliest
                // check-in counts. In the sign-off window the later time wins, and any retroactive
                // time beats the missing-punch value whenever the window lies after it.
                if (at >= RegistrStart && at <= RegistrEnd && (punchIn == none || at < punchIn)) punchIn = at;
                if (at >= SignOffStart && at <= SignOffEnd && at > punchOut) punchOut = at;
                // RetroCount compares dates only, so a retroactive sign anywhere on the period's
                // start date flags the row, even outside both windows.
                if (at.Date == StartDate.Date) dr["RetroCount"] = 1;
            }
            // late and early come from Tools.GetTimeNum and are floored at zero, and a missing
            // punch gives zero, so an early arrival or a late departure never yields a negative
            // value.
            int late = punchIn == none ? 0 : Math.Max(0, Tools.GetTimeNum(punchIn, StartDate));
            int early = punchOut == none ? 0 : Math.Max(0, Tools.GetTimeNum(EndDate, punchOut));
            // A missing punch shows as an asterisk, as in the placeholder rows; otherwise the time
            // is shown in the culture's short format.
            dr[inDate] = punchIn == none ? "*" : punchIn.ToShortTimeString();
            dr[outDate] = punchOut == none ? "*" : punchOut.ToShortTimeString();
            // Minutes are written only when they exceed LateTime or LeaveTime: with LateTime 5, a
            // late value of 5 leaves the column empty and 8 writes 8.
            dr[lateMinute] = late > AttRules.LateTime ? late.ToString() : string.Empty;
            dr[leaveMinute] = early > AttRules.LeaveTime ? early.ToString() : string.Empty;
            // A period counts as leave only when a single non-overtime leave of this person starts
            // at or before the period start and ends at or after its end; partial leave does not
            // count.
            bool onLeave = leaveInfoTable.AsEnumerable().Any(li => Convert.ToInt32(li["UserID"]) == wUserID && Convert.ToInt32(li["ATID"]) != 4 && Convert.ToDateTime(li["StartDate"]) <= StartDate && Convert.ToDateTime(li["EndDate"]) >= EndDate);
            if (IsHoliday || onLeave)
            {
                // Overtime periods and full leave return here. The time and minute columns are
                // already written, but the late, early and absent counters are left alone.
                // IsHoliday takes precedence, so a leave on an overtime period still reads
                // OverTime and adds no OnLeaveCount.
                dr[inDetail] = dr[outDetail] = LanguageSet.GetLanName(IsHoliday ? "OverTime" : "Leave1");
                if (!IsHoliday) dr["OnLeaveCount"] = 1;
                return;
            }
            // A period is absent when either punch is missing, or when lateness passes LateAbsent
            // or early leaving passes LeaveAbsent; a limit of zero turns its test off. With
            // LateTime 5 and LateAbsent 30, a late value of 12 gives Late and 45 gives Absent.
            bool absent = punchIn == none || punchOut == none || (AttRules.LateAbsent > 0 && late > AttRules.LateAbsent) || (AttRules.LeaveAbsent > 0 && early > AttRules.LeaveAbsent);
            // In and out details are judged separately, so one period can read Late on the way in
            // and Absent on the way out.
            dr[inDetail] = LanguageSet.GetLanName(punchIn == none || (AttRules.LateAbsent > 0 && late > AttRules.LateAbsent) ? "Absent" : late > AttRules.LateTime ? "Late" : "Normal");
            dr[outDetail] = LanguageSet.GetLanName(punchOut == none || (AttRules.LeaveAbsent > 0 && early > AttRules.LeaveAbsent) ? "Absent" : early > AttRules.LeaveTime ? "LeaveEarly" : "Normal");
            // An absent period adds only to AbsentCount, even when it was also late, so one period
            // is never counted twice. Otherwise late and early can each add one. Counts add up
            // across the periods sharing the row, so two periods both missing a check-out give
            // AbsentCount 2.
            if (absent) dr["AbsentCount"] = Convert.ToInt32(dr["AbsentCount"]) + 1;
            else
            {
                if (late > AttRules.LateTime) dr["LateCount"] = Convert.ToInt32(dr["LateCount"]) + 1;
                if (early > AttRules.LeaveTime) dr["LeaveCount"] = Convert.ToInt32(dr["LeaveCount"]) + 1;
            }
        }

        #endregion

        #region 考勤数据（三个考勤报表共用）

        /// <summary>
        /// 所选统计期间：自定义起止、某一天，或自考勤规则的月起始日起的一个月；end 不含
        /// </summary>
        internal static void SearchPeriod(bool custom, bool day, DateTime date, DateTime from, DateTime to, out DateTime start, out DateTime end)
        {
            // A custom range runs from its start date up to the day after its end date, and a
            // single day runs to the next day. The month mode runs from day MonthStart of the
            // picked month to the same day a month later. With MonthStart 26 that is the 26th up
            // to, not including, the 26th of the next month; MonthStart 1 gives the calendar
            // month. The rules are read from the database only in month mode.
            start = custom ? from.Date : day ? date.Date : new DateTime(date.Year, date.Month, 1).AddDays(AttendanceRulesManager.GetAttendanceRulesInfo(DataConnection.sqlConn, DataConnection.oledbConn).MonthStart - 1);
            end = custom ? to.Date.AddDays(1) : day ? start.AddDays(1) : start.AddMonths(1);
        }

        /// <summary>
        /// 部门、人员下拉框：人员为在今天前后一年内排过班的人
        /// </summary>
        internal static void BindDeptPerson(ComboBox cobDept, ComboBox cobPerson)
        {
            // Departments come straight from DeptInfoManager. The person list keeps distinct
            // WUserID and CName pairs, so a person with several schedule rows appears once.
            cobDept.DataSource = DeptInfoManager.GetDeptInfo(DataConnection.sqlConn, DataConnection.oledbConn);
            cobDept.DisplayMember = "DeptName";
            cobDept.ValueMember = "DeptID";
            cobPerson.DataSource = PersonSchedInfoManager.GetPersonReportInfo(DateTime.Today.AddYears(-1), DateTime.Today.AddYears(1), DataConnection.sqlConn, DataConnection.oledbConn).DefaultView.ToTable(true, "WUserID", "CName");
            cobPerson.DisplayMember = "CName";
            cobPerson.ValueMember = "WUserID";
        }

        /// <summary>
        /// 读取片段所用的各表（下标：0 排班类型 1 节假日 2 工作日 3 每日排班 4 工作时段 5 班次时段 6 班次 7 打卡 8 请假 9 人员 10 补签）。
        /// 三个报表的片段以不同列名读取同样的数据，这里按库中的列补上那些列名。
        /// </summary>
        internal static DataTable[] LoadTables(DateTime start, DateTime end)
        {
            // Each table is read through the shared connections and then given the alias columns
            // that the two bind methods and ComputerDetail read. Alias keeps a column that already
            // exists with the right type and replaces it otherwise.
            SqlConnection sql = DataConnection.sqlConn;
            OleDbConnection ole = DataConnection.oledbConn;
            DataTable sched = PersonSchedInfoManager.GetPersonSchedInfo(sql, ole);
            // Schedule rows are keyed by PerNo text as WUserID. SchedID is set to 0 unless a
            // string column exists. A schedule without DateTime StartDate and EndDate columns gets
            // MinValue and MaxValue, which makes it cover every day in BindAttendanceDay.
            Alias(sched, "WUserID", typeof(string), r => r["PerNo"].ToString());
            Alias(sched, "SchedID", typeof(string), r => "0");
            Alias(sched, "StartDate", typeof(DateTime), r => DateTime.MinValue);
            Alias(sched, "EndDate", typeof(DateTime), r => DateTime.MaxValue);

            // Each holiday is expanded into one row per calendar day from its start date through
            // its end, with HDDate holding that day. A holiday from the 1st to the 3rd gives three
            // rows that all keep the original StartDate and EndDate.
            DataTable holidays = HolidayInfoManager.GetHolidayInfo(sql, ole), holiday = holidays.Clone();
            holiday.Columns.Add("HDDate", typeof(DateTime));
            foreach (DataRow h in holidays.Rows)
                for (DateTime d = Convert.ToDateTime(h["StartDate"]).Date; d <= Convert.ToDateTime(h["EndDate"]); d = d.AddDays(1))
                    holiday.Rows.Add(h.ItemArray)["HDDate"] = d;
            // HDStartTime and HDStart copy the holiday's StartDate, not HDDate, so every expanded
            // row of one holiday carries the same start.
            foreach (string col in new[] { "HDStartTime", "HDStart" }) Alias(holiday, col, typeof(DateTime), r => r["StartDate"]);
            foreach (string col in new[] { "HDEndTime", "HDEnd" }) Alias(holiday, col, typeof(DateTime), r => r["EndDate"]);
            // UserID and WUserID are empty on holiday rows, and ForPerson passes holidayTable to
            // every person unfiltered.
            foreach (string col in new[] { "UserID", "WUserID" }) Alias(holiday, col, typeof(string), r => string.Empty);

            DataTable week = WeekWriteManger.GetWeekWrite(sql, ole);
            // WeekNumID is fixed at 3, the value the day method filters on. WriteNO and WeekDay
            // shift WeekNo down by one, so WeekNo 1 to 7 become 0 to 6 in DayOfWeek numbering, and
            // WeekNo 2 is Monday.
            Alias(week, "WeekNumID", typeof(int), r => 3);
            Alias(week, "WriteNO", typeof(int), r => Convert.ToInt32(r["WeekNo"]) - 1);
            Alias(week, "WeekDay", typeof(string), r => (Convert.ToInt32(r["WeekNo"]) - 1).ToString());
            Alias(week, "SchedID", typeof(string), r => "0");

            // end minus one second keeps the query inside the exclusive end. SerDate and its
            // copies hold the PSDate day, and WeekDay holds its DayOfWeek number as text, which
            // the month method matches.
            DataTable weekSched = PersonSchedInfoManager.GetWeekSchedInfo(start, end.AddSeconds(-1), sql, ole);
            foreach (string col in new[] { "PersonID", "UserID" }) Alias(weekSched, col, typeof(string), r => r["WUserID"].ToString());
            foreach (string col in new[] { "SerDate", "HDDate", "WSStart", "WSEnd" }) Alias(weekSched, col, typeof(DateTime), r => Convert.ToDateTime(r["PSDate"]).Date);
            Alias(weekSched, "WeekDay", typeof(string), r => ((int)Convert.ToDateTime(r["PSDate"]).DayOfWeek).ToString());
            Alias(weekSched, "SchedID", typeof(string), r => "0");

            DataTable workTime = PersonWorkTimeManager.GetPerWorkTime(sql, ole);
            // Select() returns a separate array, so rows can be removed from workTime while
            // looping; only entries with PWTDate from start up to but not including end remain.
            foreach (DataRow r in workTime.Select())
                if (Convert.ToDateTime(r["PWTDate"]) < start || Convert.ToDateTime(r["PWTDate"]) >= end) workTime.Rows.Remove(r);
            foreach (string col in new[] { "WUserID", "PersonID", "UserID" }) Alias(workTime, col, typeof(string), r => r["PerNo"].ToString());
            foreach (string col in new[] { "SerDate", "StartDate", "EndDate", "WSStart", "WSEnd" }) Alias(workTime, col, typeof(DateTime), r => Convert.ToDateTime(r["PWTDate"]).Date);
            // PSType is looked up from the schedule by PerNo and becomes 0 when the person has
            // none, because FirstOrDefault on int yields 0. Weeks is the day's DayOfWeek plus one
            // between commas, so a Monday entry gives ,2,.
            Alias(workTime, "PSType", typeof(int), r => sched.AsEnumerable().Where(s => s["PerNo"].ToString() == r["PerNo"].ToString()).Select(s => Convert.ToInt32(s["PSType"])).FirstOrDefault());
            Alias(workTime, "Weeks", typeof(string), r => "," + ((int)Convert.ToDateTime(r["PWTDate"]).DayOfWeek + 1) + ",");
            Alias(workTime, "WTName", typeof(string), r => string.Empty);

            // Shift periods and shifts get DevSN and ETime columns. ETime copies SerName, so the
            // month method's non-empty ETime test repeats its name test.
            DataTable serviceDate = ServiceInfoManager.GetServiceDateInfoTable(sql, ole);
            Alias(serviceDate, "DevSN", typeof(string), r => string.Empty);
            DataTable service = ServiceInfoManager.GetServiceInfo(sql, ole);
            Alias(service, "ETime", typeof(string), r => r["SerName"].ToString());

            // Punches and retroactive signs are read up to one day past end, so a CrossDay period
            // on the last day still finds sign-offs after midnight. RcordDate is converted to
            // DateTime in place, which works because Alias reads every value before dropping the
            // old column.
            DataTable userLog = UserLogInfoManager.GetUserLogInfoTableByDate(start, end.AddDays(1), sql, ole);
            Alias(userLog, "RcordDate", typeof(DateTime), r => Convert.ToDateTime(r["RcordDate"]));
            Alias(userLog, "PersonID", typeof(string), r => r["WUserID"].ToString());
            Alias(userLog, "DevSN", typeof(string), r => string.Empty);

            // Leave rows are keyed by PerNo under three names used by the different report paths.
            // ReStatus and AuditContent become 1 on each row unless they already exist as int
            // columns.
            DataTable leave = LeaveInfoManager.GetLeaveInfo(start, end, sql, ole);
            foreach (string col in new[] { "UserID", "WUserID", "PersonID" }) Alias(leave, col, typeof(string), r => r["PerNo"].ToString());
            foreach (string col in new[] { "StartDate", "LSDate", "LEStart" }) Alias(leave, col, typeof(DateTime), r => Convert.ToDateTime(r["StartDate"]));
            foreach (string col in new[] { "EndDate", "LEDate", "LEEnd" }) Alias(leave, col, typeof(DateTime), r => Convert.ToDateTime(r["EndDate"]));
            foreach (string col in new[] { "ReStatus", "AuditContent" }) Alias(leave, col, typeof(int), r => 1);

            // 补签记录没有类型：每条按四种类型（0 迟到 1 上班未打卡 2 下班未打卡 3 早退）各列一次，补签时刻即为所补的时刻；
            // 前两种作上班（WEContent 0）、后两种作下班（WEContent 1）的补签
            DataTable retros = RetroactiveInfoManager.GetRetroactiveTable(start, end.AddDays(1), sql, ole), retro = retros.Clone();
            // retro is an empty clone of retros plus RTType. Rows.Add(ItemArray) returns the new
            // row, so each of the four copies gets its RTType inline.
            retro.Columns.Add("RTType", typeof(int));
            foreach (DataRow r in retros.Rows)
                for (int type = 0; type < 4; type++)
                    retro.Rows.Add(r.ItemArray)["RTType"] = type;
            Alias(retro, "WUserID", typeof(string), r => r["PerNo"].ToString());
            foreach (string col in new[] { "RETDate", "RELTDate", "StartDate", "RetroDate", "WEDate" }) Alias(retro, col, typeof(DateTime), r => Convert.ToDateTime(r["RTDate"]));
            // Integer division does the split: types 0 and 1 give 0, types 2 and 3 give 1.
            Alias(retro, "WEContent", typeof(int), r => Convert.ToInt32(r["RTType"]) / 2);

            // 按日的明细片段把班次 ID 当作数字（Convert.ToInt32），库中的班次 ID 是 GUID：各表一致地换为班次的序号
            foreach (DataTable t in new[] { holiday, weekSched, workTime, serviceDate })
                foreach (DataRow r in t.Rows)
                    foreach (DataRow se in service.Select("SerID='" + r["SerID"].ToString().Replace("'", "''") + "'"))
                        r["SerID"] = service.Rows.IndexOf(se) + 1;
            // The service table is renumbered last, because the loop above looks up each row's
            // SerID in service by its stored text and doubles single quotes so the value fits
            // inside the Select filter. A SerID that matches no shift keeps its stored value.
            // Shift numbers are the row position plus one, so the first shift becomes 1.
            foreach (DataRow se in service.Rows) se["SerID"] = service.Rows.IndexOf(se) + 1;
            // SerGrade copies the new shift number as text.
            Alias(serviceDate, "SerGrade", typeof(string), r => r["SerID"].ToString());

            // The person list is distinct over PerID, WUserID, name and department, for the
            // persons returned for start up to the last second before end.
            DataTable persons = PersonSchedInfoManager.GetPersonReportInfo(start, end.AddSeconds(-1), sql, ole).DefaultView.ToTable(true, "PerID", "WUserID", "CName", "DeptID", "DeptName");
            // This array order is the index contract that Statistic and ForPerson rely on.
            return new[] { sched, holiday, week, weekSched, workTime, serviceDate, service, userLog, leave, persons, retro };
        }

        /// <summary>
        /// 加一列 name（已有同名同类型的列则不动，类型不同则改为所给类型）
        /// </summary>
        private static void Alias(DataTable table, string name, Type type, Func<DataRow, object> value)
        {
            // An existing column of the same type is left untouched, so real data is never
            // overwritten by a placeholder. Values are computed for all rows before the old column
            // is removed, which lets a function read the column it replaces, as RcordDate and the
            // leave StartDate do.
            if (table.Columns.Contains(name) && table.Columns[name].DataType == type) return;
            object[] values = table.AsEnumerable().Select(value).ToArray();
            if (table.Columns.Contains(name)) table.Columns.Remove(name);
            table.Columns.Add(name, type);
            // Row i receives values[i], since both follow the table's row order; a null result is
            // stored as DBNull.
            for (int i = 0; i < values.Length; i++) table.Rows[i][name] = values[i] ?? DBNull.Value;
        }

        /// <summary>
        /// 某人的各表（片段中有的查询不按人过滤）
        /// </summary>
        internal static DataTable[] ForPerson(DataTable[] tables, object wUserID)
        {
            // key[i] names the person column of table i in LoadTables order, and null means the
            // table is shared: the same instance goes to every person. Keyed tables are cloned and
            // receive only rows whose key text equals wUserID's text, so WUserID 15 keeps rows
            // whose key reads 15.
            string[] key = { "WUserID", null, null, "PersonID", "WUserID", null, null, "WUserID", "WUserID", "WUserID", "WUserID" };
            DataTable[] own = new DataTable[tables.Length];
            for (int i = 0; i < tables.Length; i++)
            {
                // Clone copies the schema only and ImportRow copies each matching row, so changes
                // to a person's tables leave allTables unchanged.
                own[i] = key[i] == null ? tables[i] : tables[i].Clone();
                if (key[i] != null)
                    foreach (DataRow r in tables[i].Rows)
                        if (r[key[i]].ToString() == wUserID.ToString()) own[i].ImportRow(r);
            }
            return own;
        }

        internal static IEnumerable<DataRow> Persons(DataTable persons, object deptID, object wUserID)
        {
            // Filters the person list lazily: a null department or user ID means no filter on that
            // value, and both compare as text. The query runs when Statistic iterates it.
            return persons.AsEnumerable().Where(p => (deptID == null || p["DeptID"].ToString() == deptID.ToString()) && (wUserID == null || p["WUserID"].ToString() == wUserID.ToString()));
        }

        /// <summary>
        /// An empty grid gets a message and nothing is written. Otherwise the save dialog offers
        /// .xls and .xlsx, and its FilterIndex (1 or 2) goes to NpoIHepler.Export with the grid and
        /// the title. Cancelling writes nothing.
        /// </summary>
        internal static void ExportGrid(DataGridView dgv, SaveFileDialog saveFileDialog1, string title)
        {
            if (dgv.Rows.Count < 1)
            {
                MessageBox.Show(LanguageSet.GetLanName("NullOperateData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            saveFileDialog1.Title = LanguageSet.GetLanName("Export");
            saveFileDialog1.Filter = "Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
            saveFileDialog1.FileName = title;
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            // File.WriteAllBytes replaces any existing file at the chosen path; the success
            // message follows only if the export and the write did not throw.
            File.WriteAllBytes(saveFileDialog1.FileName, NpoIHepler.Export(dgv, title, saveFileDialog1.FilterIndex).ToArray());
            MessageBox.Show(LanguageSet.GetLanName("ExportSuccess"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion
    }
}
