using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Security;
using CardReaderManageModel;
using CardReaderManageBLL;
using NPOI;
using NPOI.HPSF;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.Util;

namespace CardReaderManageForm
{
    public partial class AttendanceDetailForm : Form
    {
        #region 考勤规则（时间设置，如迟到，早退允许分钟等，下同）

        /// <summary>
        /// Builds the report rows for one employee on the day given by the year, month and day
        /// fields. Depending on the schedule it adds a holiday-rest row, a regular attendance row,
        /// or a "*" placeholder row when no shift ID is found. When a work-time entry exists for
        /// the day it also adds a separate overtime row. Rows are appended to DetailTab, and
        /// nothing is added when PSType 3 covers the day or the day is after today.
        /// </summary>
        private void BindAttendanceDay(AttendanceRules AttRules, DataRow personDr)
        {
            //0：班次  1:工班 2:弹性班（新增）
            AttType = 1;

            // An employee whose schedule covering this day has PSType 3 gets no row from this
            // method. Every other branch below assumes at least one schedule row covers the day.
            if (personSchedTable.AsEnumerable().Where(ps => Convert.ToInt32(ps["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && (DateTime)ps["StartDate"] <= new DateTime(year, month, day) && (DateTime)ps["EndDate"] >= new DateTime(year, month, day) && Convert.ToInt32(ps["PSType"]) == 3).Count() < 1)
            {
                // First() throws when no schedule row covers the day. If several rows overlap, the
                // first in table order decides whether this is a normal-shift day (PSType 0) or a
                // work-shift day.
                DataRow schedDr = personSchedTable.AsEnumerable().Where(ps => Convert.ToInt32(ps["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && (DateTime)ps["StartDate"] <= new DateTime(year, month, day) && (DateTime)ps["EndDate"] >= new DateTime(year, month, day)).First();


                #region 工作时段类

                //工作时段类
                if (new DateTime(year, month, day) <= Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                {
                    //指定的日期
                    Boolean IsHoliday = false;
                    // The weekday comes from dtpDate, while the other lookups use year, month and
                    // day. Both must point at the same date, or the weekday rule and the holiday
                    // checks will disagree.
                    int weekDay = Convert.ToInt32(dtpDate.Value.DayOfWeek);
                    // Holds one of three things. A service ID means shift periods are evaluated.
                    // Guid.Empty marks that a holiday-rest row has already been added. An empty
                    // string means no shift, which produces the "*" row. Branches that never
                    // assign it keep the empty default.
                    string SerID = string.Empty; //获取班制或节点的ID
                    // Set only when a work-time entry exists for the day alongside a schedule node
                    // or weekday shift. A non-empty value triggers the extra overtime row below,
                    // and it also makes the main row ignore the holiday flag.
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
                            // A holiday with a personal work-time entry is treated as holiday
                            // work. The flag is passed to ComputerDetail for every period on this
                            // day.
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
                                            // The work-time entry goes to wtSerID, not SerID. So
                                            // in this path the main row gets SerID = Guid.Empty
                                            // only if the holiday lookup below runs; otherwise
                                            // SerID stays empty and the day ends with a "*" main
                                            // row plus an overtime row.
                                            IsHoliday = true;
                                        }
                                        else
                                        {
                                            //不上班
                                            if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).Count() >= 1)
                                            {
                                                //节假日休息
                                                string Holiday = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).First();
                                                // Guid.Empty marks that the rest row is already
                                                // written. Because of it, the generic block below
                                                // neither looks up a service nor adds a second main
                                                // row.
                                                SerID = Guid.Empty.ToString();
                                                DataRow New_DetailTab = DetailTab.NewRow();
                                                New_DetailTab["PerNo"] = personDr["WUserID"];
                                                New_DetailTab["PerName"] = personDr["CName"];
                                                New_DetailTab["DeptName"] = personDr["DeptName"];

                                                // A rest day counts no late, early-leave or absence.
                                                // The three period slots show the "Nulls" text for
                                                // times and the holiday name as the detail.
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
                                                // The date text comes from the picker, and the
                                                // weekday is appended as a name for display.
                                                New_DetailTab["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                                                New_DetailTab["AttType"] = AttType;
                                                string AskLeaveStr = string.Empty;
                                                string overTimeStr = string.Empty;
                                                //获取请假记录
                                                if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                                                {
                                                    // Every leave row for this user is collected, with
                                                    // no date filter here. Any narrowing to the chosen
                                                    // day must already be done when leaveInfoTable is
                                                    // filled.
                                                    foreach (DataRow drLeave in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])))
                                                    {
                                                        DataRow dr1 = drLeave;
                                                        // ATID 4 is listed under overtime. Every other ATID
                                                        // is listed as leave, labelled with GetAtName.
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
                                                // Drops the trailing "/" separator. For example,
                                                // "09:00-12:00 X/13:00-14:00 Y/" becomes
                                                // "09:00-12:00 X/13:00-14:00 Y". An empty string is
                                                // left as it is, because Substring on it would
                                                // throw.
                                                New_DetailTab["AskLeave"] = string.IsNullOrEmpty(AskLeaveStr) ? AskLeaveStr : AskLeaveStr.Substring(0, AskLeaveStr.Length - 1);
                                                New_DetailTab["OverTime"] = string.IsNullOrEmpty(overTimeStr) ? overTimeStr : overTimeStr.Substring(0, overTimeStr.Length - 1);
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
                                        // This is the normal-shift path when the chosen weekday is
                                        // not a working day (the WeekNumID 3 rule). If a personal
                                        // work-time entry exists, that entry becomes the day's
                                        // shift and is scored as holiday work.
                                        IsHoliday = true;
                                    }
                                    else
                                    {
                                        //无原设置的工作时段
                                        if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).Count() >= 1)
                                        {
                                            //节假日休息
                                            string Holiday = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).First();
                                            // Same rest-row case as in the weekday branch: mark
                                            // SerID so the generic row builder is skipped.
                                            SerID = Guid.Empty.ToString();
                                            // This rest row is built the same way as the other two
                                            // rest rows. If one changes, change all three together
                                            // so they stay consistent.
                                            DataRow New_DetailTab = DetailTab.NewRow();
                                            New_DetailTab["PerNo"] = personDr["WUserID"];
                                            New_DetailTab["PerName"] = personDr["CName"];
                                            New_DetailTab["DeptName"] = personDr["DeptName"];

                                            New_DetailTab["LateCount"] = 0;
                                            New_DetailTab["LeaveCount"] = 0;
                                            New_DetailTab["AbsentCount"] = 0;
                                            // "Nulls" is the localized empty marker used for times
                                            // on a rest day.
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
                                            // The weekday label is shown next to the date on every
                                            // main row.
                                            New_DetailTab["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                                            New_DetailTab["AttType"] = AttType;
                                            string AskLeaveStr = string.Empty;
                                            string overTimeStr = string.Empty;
                                            //获取请假记录
                                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                                            {
                                                // Same leave and overtime listing as the other rows.
                                                // All entries for the user are concatenated in table
                                                // order.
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
                                            // Removes the final "/" only when something was
                                            // appended.
                                            New_DetailTab["AskLeave"] = string.IsNullOrEmpty(AskLeaveStr) ? AskLeaveStr : AskLeaveStr.Substring(0, AskLeaveStr.Length - 1);
                                            New_DetailTab["OverTime"] = string.IsNullOrEmpty(overTimeStr) ? overTimeStr : overTimeStr.Substring(0, overTimeStr.Length - 1);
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
                                        // For a work-shift schedule on a holiday, the node becomes
                                        // the shift and the work-time entry becomes an extra
                                        // overtime row, so both rows appear for the day.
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
                                        // With no node, the work-time entry itself is the day's
                                        // shift. It is scored with the holiday flag, and no
                                        // separate overtime row is added because wtSerID stays
                                        // empty.
                                        IsHoliday = true;
                                    }
                                    else
                                    {
                                        // A work-shift employee with neither a node nor a
                                        // work-time entry on a holiday gets a holiday-rest row.
                                        // With no matching holiday name, SerID stays empty and a
                                        // "*" row follows.
                                        if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).Count() >= 1)
                                        {
                                            //节假日休息

                                            string Holiday = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= new DateTime(year, month, day) && Convert.ToDateTime(hl["EndDate"]) >= new DateTime(year, month, day)).Select(hl => hl["HDName"].ToString()).First();
                                            // Marks that the rest row is already added, so the
                                            // main-row block adds nothing more.
                                            SerID = Guid.Empty.ToString();
                                            // This is the third copy of the holiday-rest row.
                                            DataRow New_DetailTab = DetailTab.NewRow();
                                            New_DetailTab["PerNo"] = personDr["WUserID"];
                                            New_DetailTab["PerName"] = personDr["CName"];
                                            New_DetailTab["DeptName"] = personDr["DeptName"];

                                            // Counts are zero on a rest day.
                                            New_DetailTab["LateCount"] = 0;
                                            New_DetailTab["LeaveCount"] = 0;
                                            New_DetailTab["AbsentCount"] = 0;
                                            // All three periods show "Nulls" times and carry the
                                            // holiday name.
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
                                            // Uses the same date and weekday format as the regular
                                            // rows.
                                            New_DetailTab["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                                            New_DetailTab["AttType"] = AttType;
                                            string AskLeaveStr = string.Empty;
                                            string overTimeStr = string.Empty;
                                            //获取请假记录
                                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                                            {
                                                // All leave and overtime entries for the user are
                                                // listed, without a date filter.
                                                foreach (DataRow drLeave in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])))
                                                {
                                                    DataRow dr1 = drLeave;
                                                    // ATID 4 goes to the OverTime column; every other
                                                    // type goes to AskLeave.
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
                                            // Trims the trailing separator; empty strings are left
                                            // alone.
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
                                    // On a working weekday with no node, no shift is shown. A
                                    // work-time entry found below becomes the overtime row, not
                                    // the main shift.
                                    SerID = string.Empty;
                                }
                                //工作时段有没有排班
                                if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                                {
                                    //工作时段类ID
                                    wtSerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                    // A working-day node plus a work-time entry gives two rows:
                                    // the node's shift and an overtime row. For a normal working
                                    // day, this is the only path that sets the holiday flag.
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
                                    // On a non-working weekday, a personal work-time entry is the
                                    // shift for the day and is scored as holiday work.
                                    IsHoliday = true;
                                }
                                else
                                {
                                    // With no adjusted shift and no work-time entry, SerID is
                                    // empty, which produces the "*" rest placeholder row.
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
                                // A work-shift employee with both a node and a work-time entry
                                // gets the node as the main shift and the entry as an overtime
                                // row.
                                if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                                {
                                    //工作时段类ID
                                    wtSerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                    // In this path the flag affects only the overtime row. The
                                    // main row passes false because wtSerID is set.
                                    IsHoliday = true;
                                }
                            }
                            else if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Count() >= 1)
                            {
                                //工作时段类ID
                                SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(wt["SerDate"]) == new DateTime(year, month, day)).Select(wt => wt["SerID"].ToString()).First();
                                // With no node, the work-time entry serves as the only shift and
                                // is scored as holiday work.
                                IsHoliday = true;
                            }
                            else
                            {
                                // Neither a node nor an entry: the day shows the "*" placeholder.
                                SerID = string.Empty;
                            }
                        }
                    }

                    #region 指定日期带(加班)

                    //假日 .及非工班
                    DataRow dr = DetailTab.NewRow();
                    // This row is built for every path. It is added to DetailTab only when SerID
                    // is non-empty and not Guid.Empty, or when SerID is empty (the "*" row). When
                    // a rest row was already written, it is dropped without being added.
                    dr["PerNo"] = personDr["WUserID"];
                    dr["PerName"] = personDr["CName"];
                    dr["DeptName"] = personDr["DeptName"];

                    // The counts start at zero. ComputerDetail receives the row and may update
                    // them per period.
                    dr["LateCount"] = 0;
                    dr["LeaveCount"] = 0;
                    dr["AbsentCount"] = 0;

                    // Guid.Empty means the holiday-rest row is already in the table, so nothing
                    // more is added for the main row.
                    if (!string.IsNullOrEmpty(SerID))
                    {
                        // SerID must parse as an Int32 from here on; Convert.ToInt32 throws
                        // otherwise. First() on serviceTable throws when the ID has no service
                        // row. Unlike the overtime row, this lookup has no Count guard.
                        if (SerID != Guid.Empty.ToString())
                        {

                            //返回的班制ID有的默认为0
                            dr["Services"] = serviceTable.AsEnumerable().Where(se => Convert.ToInt32(se["SerID"]) == Convert.ToInt32(SerID)).Select(si => si["SerName"].ToString()).First();
                            // Each service-date row is one clock-in/clock-out period of the shift.
                            // SerDateNo (1 to 3) picks which set of columns it fills.
                            foreach (DataRow drs in serviceDateTable.AsEnumerable().Where(sd => Convert.ToInt32(sd["SerID"]) == Convert.ToInt32(SerID)))
                            {
                                // Times of day are taken from the stored values and put onto the
                                // chosen date. The string round-trip depends on the current
                                // culture's short date and time formats, and seconds are lost. For
                                // example, a stored 08:30 on the chosen date gives "<date> 08:30".
                                DataRow sdr = drs;
                                //上班时间
                                DateTime StartDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["StartDate"]).ToShortTimeString());
                                // The clock-in window RegistrStart to RegistrEnd is always on the
                                // chosen date, even when the shift crosses midnight.
                                DateTime RegistrStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["RegistrStart"]).ToShortTimeString());
                                // If RegistrEnd is earlier in the day than RegistrStart, the
                                // window is empty and no clock-in is found.
                                DateTime RegistrEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["RegistrEnd"]).ToShortTimeString());

                                // These placeholders are always overwritten by one of the two
                                // branches below.
                                DateTime EndDate = DateTime.Now;
                                DateTime SignOffStart = DateTime.Now;
                                DateTime SignOffEnd = DateTime.Now;
                                // For a shift that crosses midnight, the end time and the whole
                                // sign-off window move to the next day. Example: a 22:00–06:00
                                // shift ends at 06:00 on date + 1.
                                if (Convert.ToBoolean(sdr["CrossDay"]))
                                {
                                    //计算跨天
                                    EndDate = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["EndDate"]).ToShortTimeString());

                                    // Only the sign-off side moves. A sign-off window that starts
                                    // before midnight would be put a day late.
                                    SignOffEnd = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffEnd"]).ToShortTimeString());

                                    // SignOffStart also moves a day, so it stays on the same day
                                    // as SignOffEnd.
                                    SignOffStart = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffStart"]).ToShortTimeString());

                                }
                                else
                                {
                                    // Same-day shift: all sign-off times fall on the chosen date.
                                    EndDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["EndDate"]).ToShortTimeString());
                                    SignOffEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffEnd"]).ToShortTimeString());
                                    SignOffStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffStart"]).ToShortTimeString());
                                }
                                // Clock-in is the earliest card record inside the clock-in window.
                                // The filter uses time only, so userLogTable must already contain
                                // just this employee's records.
                                DateTime lastInTime = new DateTime();
                                // Both ends of the window are inclusive.
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(RegistrEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(RegistrStart)).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                    lastInTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(RegistrEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(RegistrStart)).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                else
                                    lastInTime = new DateTime(2000, 1, 1);

                                // Clock-out is the latest record inside the sign-off window, taken
                                // by ordering descending. 2000-01-01 is the sentinel for no
                                // record, and ComputerDetail receives it as is.
                                DateTime lastOutTime = new DateTime();
                                // Inclusive on both ends. The same record can count as both
                                // clock-in and clock-out if the windows overlap.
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

                                    // dateNum holds the highest period number seen, across all
                                    // employees. It only grows here, except at period 3.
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

                                    // dateNum only rises here, so a shift with periods 1 and 2
                                    // leaves it at 2 or above.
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
                                    // Period 3 is the maximum, so it is assigned directly.
                                    dateNum = 3;
                                }
                            }
                            // These columns are set after all periods so that the row is complete
                            // before Rows.Add. The loop may not fill all three period slots; a
                            // shift with fewer periods leaves the rest at the column defaults.
                            dr["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                            // AttType is set to 1 at the start of the method and is stored on each
                            // main row.
                            dr["AttType"] = AttType;
                            // The leave and overtime text is built fresh for each row.
                            string AskLeaveStr = string.Empty;
                            string overTimeStr = string.Empty;
                            //获取请假记录
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                            {
                                // Every leave and overtime entry for the user is appended; there
                                // is no check on the date.
                                foreach (DataRow drLeave in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])))
                                {
                                    // ATID 4 is overtime; all other types are leave and are named
                                    // with GetAtName.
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
                            // Trims the trailing "/" only when the text is not empty.
                            dr["AskLeave"] = string.IsNullOrEmpty(AskLeaveStr) ? AskLeaveStr : AskLeaveStr.Substring(0, AskLeaveStr.Length - 1);
                            dr["OverTime"] = string.IsNullOrEmpty(overTimeStr) ? overTimeStr : overTimeStr.Substring(0, overTimeStr.Length - 1);
                            // The main row is added only for a real service ID. The Guid.Empty
                            // path adds nothing here.
                            DetailTab.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        // No shift for the day: the "*" entries mark periods with no expected
                        // swipe, and the counts stay zero.
                        dr["Services"] = LanguageSet.GetLanName("Nulls");
                        // "*" for the times and empty text for details and minutes, across all
                        // three periods.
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
                        // The date and weekday label match the other main rows.
                        dr["ViewDate"] = dtpDate.Value.ToShortDateString() + " " + Tools.GetWeekName(weekDay);
                        dr["AttType"] = AttType;
                        // Leave and overtime are still listed even when there is no shift.
                        string AskLeaveStr = string.Empty;
                        string overTimeStr = string.Empty;
                        //获取请假记录
                        if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])).Select(li => li["LEID"]).Count() > 0)
                        {
                            // Same concatenation as the shift row: all of this user's entries in
                            // table order.
                            foreach (DataRow drLeave in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["UserID"]) == Convert.ToInt32(personDr["WUserID"])))
                            {
                                // ATID 4 goes to the overtime text.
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
                        // Removes the final separator only when something was appended.
                        dr["AskLeave"] = string.IsNullOrEmpty(AskLeaveStr) ? AskLeaveStr : AskLeaveStr.Substring(0, AskLeaveStr.Length - 1);
                        dr["OverTime"] = string.IsNullOrEmpty(overTimeStr) ? overTimeStr : overTimeStr.Substring(0, overTimeStr.Length - 1);
                        // The "*" row is added in every branch that left SerID empty.
                        DetailTab.Rows.Add(dr);
                    }

                    //工作时段类 （加班）
                    if (!string.IsNullOrEmpty(wtSerID))
                    {
                        // The overtime row is added only when wtSerID is set. Its periods are
                        // evaluated with SerID, the same shift as the main row; wtSerID itself is
                        // never used for lookups.
                        DataRow dr1 = DetailTab.NewRow();
                        dr1["PerNo"] = personDr["WUserID"];
                        dr1["PerName"] = personDr["CName"];
                        dr1["DeptName"] = personDr["DeptName"];

                        // Counts start at zero, and ComputerDetail may update them.
                        dr1["LateCount"] = 0;
                        dr1["LeaveCount"] = 0;
                        dr1["AbsentCount"] = 0;
                        // SerID empty gives a "*" overtime row. SerID equal to Guid.Empty adds no
                        // overtime row at all.
                        if (!string.IsNullOrEmpty(SerID))
                        {
                            // Here SerID must be numeric, or Convert.ToInt32 throws.
                            if (SerID != Guid.Empty.ToString())
                            {
                                // Unlike the main row, a service ID with no service row does not
                                // throw here; it shows a blank name instead.
                                if (serviceTable.AsEnumerable().Where(se => Convert.ToInt32(se["SerID"]) == Convert.ToInt32(SerID)).Select(si => si["SerName"].ToString()).Count() >= 1)
                                {
                                    //返回的班制ID有的默认为0
                                    dr1["Services"] = serviceTable.AsEnumerable().Where(se => Convert.ToInt32(se["SerID"]) == Convert.ToInt32(SerID)).Select(si => si["SerName"].ToString()).First();
                                }
                                else
                                {
                                    // A single space marks a missing service name.
                                    dr1["Services"] = " ";
                                }
                                // Each period of the shift is re-evaluated for the overtime row,
                                // using the same windows as the main row.
                                foreach (DataRow drs in serviceDateTable.AsEnumerable().Where(sd => Convert.ToInt32(sd["SerID"]) == Convert.ToInt32(SerID)))
                                {
                                    // Times of day are placed on the chosen date using
                                    // culture-dependent short formats, the same as in the main
                                    // row.
                                    DataRow sdr = drs;
                                    //上班时间
                                    DateTime StartDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["StartDate"]).ToShortTimeString());
                                    // The clock-in window always falls on the chosen date.
                                    DateTime RegistrStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["RegistrStart"]).ToShortTimeString());
                                    // Inclusive end of the clock-in window.
                                    DateTime RegistrEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["RegistrEnd"]).ToShortTimeString());

                                    // These placeholders are always replaced by one of the
                                    // branches below.
                                    DateTime EndDate = DateTime.Now;
                                    DateTime SignOffStart = DateTime.Now;
                                    DateTime SignOffEnd = DateTime.Now;
                                    // A shift that crosses midnight moves the end time and the
                                    // sign-off window to the next day.
                                    if (Convert.ToBoolean(sdr["CrossDay"]))
                                    {
                                        //计算跨天
                                        EndDate = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["EndDate"]).ToShortTimeString());

                                        // Only the sign-off side shifts by one day.
                                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffEnd"]).ToShortTimeString());

                                        // SignOffStart stays on the same day as SignOffEnd.
                                        SignOffStart = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffStart"]).ToShortTimeString());

                                    }
                                    else
                                    {
                                        // Same-day shift: all sign-off times stay on the chosen
                                        // date.
                                        EndDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["EndDate"]).ToShortTimeString());
                                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffEnd"]).ToShortTimeString());
                                        SignOffStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(sdr["SignOffStart"]).ToShortTimeString());
                                    }
                                    // Earliest record in the clock-in window, or the 2000-01-01
                                    // sentinel when there is none.
                                    DateTime lastInTime = new DateTime();
                                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(RegistrEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(RegistrStart)).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                        lastInTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) <= Convert.ToDateTime(RegistrEnd) && Convert.ToDateTime(ld["RcordDate"]) >= Convert.ToDateTime(RegistrStart)).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                    else
                                        lastInTime = new DateTime(2000, 1, 1);

                                    // Latest record in the sign-off window, or the same sentinel.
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
                                        // Unlike the main row, the overtime row always passes
                                        // IsHoliday, whether or not the day was adjusted.
                                        if (dateNum < 1)
                                            dateNum = 1;
                                    }
                                    else if (Convert.ToInt32(sdr["SerDateNo"]) == 2)
                                    {
                                        //第二次刷卡
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr1, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateTwo", "DetailTwo", "LateMinuteTwo", "LeaveDateTwo", "LDetailTwo", "LeaveMinuteTwo", IsHoliday);
                                        // Keeps dateNum at the highest period number seen.
                                        if (dateNum < 2)
                                            dateNum = 2;
                                    }
                                    else if (Convert.ToInt32(sdr["SerDateNo"]) == 3)
                                    {
                                        //第三次刷卡
                                        ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), dr1, StartDate, RegistrStart, RegistrEnd, EndDate, SignOffStart, SignOffEnd, lastInTime, lastOutTime, "AttendanceDateThree", "DetailThree", "LateMinuteThree", "LeaveDateThree", "LDetailThree", "LeaveMinuteThree", IsHoliday);
                                        // Period 3 is the highest, so it is assigned directly.
                                        dateNum = 3;
                                    }
                                }
                                // The overtime label is appended to the date with no space, and no
                                // weekday is added, which is how this row differs from the main
                                // row.
                                dr1["ViewDate"] = dtpDate.Value.ToShortDateString() + LanguageSet.GetLanName("OverTime");
                                // The overtime row always gets AttType 1, the same value the
                                // method sets for the main row.
                                dr1["AttType"] = 1;
                                // The overtime row follows the main row in DetailTab order.
                                DetailTab.Rows.Add(dr1);
                            }
                        }
                        else
                        {
                            // No shift ID for the day, so the overtime row shows "*" placeholders
                            // in every period.
                            dr1["Services"] = LanguageSet.GetLanName("Nulls");
                            // The same "*" and empty layout as the main placeholder row.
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
                            // Same overtime label, with no weekday.
                            dr1["ViewDate"] = dtpDate.Value.ToShortDateString() + LanguageSet.GetLanName("OverTime");
                            // AttType is 1, the same as on the other overtime row.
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
    }
}
