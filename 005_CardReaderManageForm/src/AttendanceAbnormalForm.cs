using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageBLL;
using CardReaderManageModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.IO.Pipes;

namespace CardReaderManageForm
{
    public partial class AttendanceAbnormalForm : Form
    {
        private void BindAttendanceDay(CardReaderManageModel.AttendanceRules AttRules, DataRow personDr)
        {
            // If this employee has no schedule row at all, nothing is recorded for the day. When
            // several rows exist, the next line uses only the first.
            if (personSchedTable.AsEnumerable().Where(ps => Convert.ToInt32(ps["WUserID"]) == Convert.ToInt32(personDr["WUserID"])).Count() < 1) return;
            DataRow schedDr = personSchedTable.AsEnumerable().Where(ps => Convert.ToInt32(ps["WUserID"]) == Convert.ToInt32(personDr["WUserID"])).First();

            string SerID = string.Empty, wtSerID = string.Empty;

            #region 刷新班次排班表，固定班次则选取班次表ID,排班班次则选取WeekSerID

            // This branch runs only when no holiday range covers the chosen day. The comparison
            // uses the picker's full value, time included. The make-up workday checks further down
            // compare the date part only.
            if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= this.dtpDate.Value && Convert.ToDateTime(hl["EndDate"]) >= this.dtpDate.Value)
                .Select(hl => hl["HDID"]).Count() <= 0)
            {
                // PSType 0 is a fixed weekly shift and any other value is a rotating schedule, as
                // the inline note says. The same PSType is also used to pick the employee's
                // workTime row.
                if (Convert.ToInt32(schedDr["PSType"]) == 0)//固定班次 PSType 0 固定班次 1 排班班次
                {
                    // DayOfWeek converts to 0 for Sunday through 6 for Saturday. The weekWrite and
                    // weekSched tables are matched against that numbering.
                    int weekDay = Convert.ToInt32(dtpDate.Value.DayOfWeek);
                    // WeekContent true marks the chosen weekday as a working day in this fixed
                    // schedule. False sends the day to the make-up workday lookup in the else
                    // branch.
                    if (weekWriteTable.AsEnumerable().Where(we => Convert.ToInt32(we["SchedID"]) == Convert.ToInt32(schedDr["SchedID"]) && Convert.ToInt32(we["WeekDay"]) == weekDay).Select(we => Convert.ToBoolean(we["WeekContent"])).First())
                    {
                        // A working weekday with no weekSched row leaves SerID empty, so the first
                        // pass records nothing for that day.
                        if (weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["SchedID"]) == Convert.ToInt32(schedDr["SchedID"]) && Convert.ToInt32(ws["WeekDay"]) == weekDay).Count() < 1)
                        {
                            SerID = string.Empty;
                        }
                        else
                        {
                            SerID = weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["SchedID"]) == Convert.ToInt32(schedDr["SchedID"]) && Convert.ToInt32(ws["WeekDay"]) == weekDay)
                                .Select(ws => ws["SerID"].ToString()).First();
                        }
                        // On a working day the workTime shift goes into wtSerID rather than SerID.
                        // It is evaluated as a second, separate shift after the scheduled one.
                        if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"])).Count() >= 1)
                        {
                            wtSerID = workTimeTab.AsEnumerable().Where(
                                wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"]))
                                .Select(wt => wt["SerID"].ToString()).First();
                        }
                    }
                    else
                    {
                        // This is a non-working weekday. A make-up workday range covering the date
                        // supplies the shift. Otherwise the employee's workTime shift is used.
                        if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"]).Count() < 1)
                        {
                            if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"])).Count() < 1)
                            {
                                SerID = string.Empty;
                            }
                            else
                            {
                                SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"]))
                                    .Select(wt => wt["SerID"].ToString()).First();
                            }
                        }
                        else
                        {
                            SerID = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString()))
                                .Select(hl => hl["SerID"].ToString()).First();
                        }
                    }
                }
                else
                {
                    // For rotating schedules, weekSched is matched on SchedID only, not on
                    // weekday. The first matching row supplies SerID.
                    if (weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["SchedID"]) == Convert.ToInt32(schedDr["SchedID"])).Count() < 1)
                    {
                        if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"])).Count() < 1)
                        {
                            SerID = string.Empty;
                        }
                        else
                        {
                            SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"]))
                                .Select(wt => wt["SerID"].ToString()).First();
                        }
                    }
                    else
                    {
                        SerID = weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["SchedID"]) == Convert.ToInt32(schedDr["SchedID"]))
                            .Select(ws => ws["SerID"].ToString()).First();
                        if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"])).Count() >= 1)
                        {
                            // Weeks must be a comma-wrapped list of day numbers where Sunday is 1,
                            // i.e. DayOfWeek + 1. For example, a Wednesday (DayOfWeek 3) matches
                            // only if the text contains ",4,". A list without the leading and
                            // trailing commas would never match its first or last entry.
                            wtSerID = workTimeTab.AsEnumerable().Where(
                                wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"]) && wt["Weeks"].ToString().Contains("," + Convert.ToString((int)dtpDate.Value.DayOfWeek + 1) + ","))
                                .Select(wt => wt["SerID"].ToString()).First();
                        }
                    }
                }
            }
            else
            {
                // A holiday covers the chosen day, so the fixed or rotating schedule is ignored.
                // Only a make-up workday range or the employee's workTime shift decides the shift.
                if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"]).Count() < 1)
                {
                    if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"])).Count() < 1)
                    {
                        SerID = string.Empty;
                    }
                    else
                    {
                        SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"]))
                            .Select(wt => wt["SerID"].ToString()).First();
                    }
                }
                else
                {
                    SerID = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString()))
                        .Select(hl => hl["SerID"].ToString()).First();
                }
            }
            #endregion

            #region 有效打卡时间判断

            // An all-zero Guid string counts as "no shift", the same as an empty SerID.
            if (!string.IsNullOrEmpty(SerID) && SerID != Guid.Empty.ToString())
            {
                // Each serviceDate row with this SerID is one session of the shift. Every session
                // is checked and reported on its own.
                foreach (DataRow serviceDateTdr in serviceDateTable.AsEnumerable()
                    .Where(sd => sd["SerID"].ToString() == SerID))
                {
                    #region 换打卡时间
                    // Each stored time keeps only its clock part, in short-time format, and is
                    // placed on the chosen day. Seconds are dropped. For example, a stored 08:30
                    // becomes 08:30 on the picked date. The string round trip relies on the
                    // current culture formatting and parsing dates the same way.
                    DateTime StartDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["StartDate"]).ToShortTimeString()),
                     RegistrStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrStart"]).ToShortTimeString()),
                     RegistrEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrEnd"]).ToShortTimeString()),
                     EndDate,
                     SignOffEnd,
                     SignOffStart;
                    // For a session that crosses midnight, EndDate, SignOffEnd and SignOffStart
                    // move to the next day. StartDate, RegistrStart and RegistrEnd stay on the
                    // chosen day. For example, 22:00 to 06:00 gives an end of 06:00 the following
                    // day.
                    if (Convert.ToBoolean(serviceDateTdr["CrossDay"]))
                    {
                        EndDate = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["EndDate"]).ToShortTimeString());
                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffEnd"]).ToShortTimeString());
                        SignOffStart = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffStart"]).ToShortTimeString());
                    }
                    else
                    {
                        EndDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["EndDate"]).ToShortTimeString());
                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffEnd"]).ToShortTimeString());
                        SignOffStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffStart"]).ToShortTimeString());
                    }
                    #endregion

                    #region 计算考勤
                    // The check-in is the earliest swipe from RegistrStart to SignOffStart, both
                    // ends inclusive. The year-2000 date is the marker for "no swipe found", and
                    // the branches below compare against it.
                    DateTime WorkStartDt = new DateTime();
                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                        && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffStart).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                        WorkStartDt = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                            && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffStart)
                            .OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                    else
                        WorkStartDt = new DateTime(2000, 1, 1);

                    // The check-out is the latest swipe from SignOffEnd to RegistrEnd, both ends
                    // inclusive. It uses the same year-2000 marker when there is no swipe.
                    DateTime WorkEndDt = new DateTime();
                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                        && Convert.ToDateTime(ld["RcordDate"]) >= SignOffEnd && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                        WorkEndDt = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                            && Convert.ToDateTime(ld["RcordDate"]) >= SignOffEnd && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd)
                            .OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                    else
                        WorkEndDt = new DateTime(2000, 1, 1);
                    // No swipe at either end of the session. Missing check-in and missing
                    // check-out are both recorded, unless approved leave (ReStatus 1) spans from
                    // the session start to the session end.
                    if (WorkStartDt == new DateTime(2000, 1, 1) && WorkEndDt == new DateTime(2000, 1, 1))
                    {
                        if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(li["ReStatus"]) == 1
                    && Convert.ToDateTime(li["LSDate"]) <= StartDate && Convert.ToDateTime(li["LEDate"]) >= EndDate).Select(li => li["LEID"]).Count() <= 0)
                        {
                            // A correction with RTType 1 whose range contains StartDate marks the
                            // missing check-in as "Yes", meaning a correction was filed.
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                && Convert.ToInt32(rt["RTType"]) == 1 && Convert.ToDateTime(rt["RETDate"]) <= StartDate && Convert.ToDateTime(rt["RELTDate"]) >= StartDate)
                                .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));
                            }
                            else
                            {
                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));
                            }
                            // A correction with RTType 2 whose range contains EndDate marks the
                            // missing check-out as "Yes".
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                               && Convert.ToInt32(rt["RTType"]) == 2 && Convert.ToDateTime(rt["RETDate"]) <= EndDate && Convert.ToDateTime(rt["RELTDate"]) >= EndDate)
                                .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                            }
                            else
                            {
                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                            }
                        }

                    }
                    else if (WorkStartDt != new DateTime(2000, 1, 1) && WorkEndDt != new DateTime(2000, 1, 1))
                    {
                        // Lateness is recorded only when LateNum is strictly greater than
                        // AttRules.LateTime. A value equal to the allowance is not reported.
                        int LateNum = Tools.GetTimeNum(WorkStartDt, StartDate);
                        if (LateNum > AttRules.LateTime)
                        {
                            // A correction with RTType 0 covering StartDate marks the late record
                            // as "Yes".
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                                    && Convert.ToInt32(rt["RTType"]) == 0 && Convert.ToDateTime(rt["RETDate"]) <= StartDate && Convert.ToDateTime(rt["RELTDate"]) >= StartDate)
                                                    .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, WorkStartDt, LanguageSet.GetLanName("Yes"));
                            }
                            else
                            {
                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, WorkStartDt, LanguageSet.GetLanName("No"));
                            }
                        }


                        // Early leave is recorded only when EarlyNum is strictly greater than
                        // AttRules.LeaveTime. A correction with RTType 3 covering EndDate marks it
                        // as "Yes".
                        int EarlyNum = Tools.GetTimeNum(EndDate, WorkEndDt);
                        if (EarlyNum > AttRules.LeaveTime)
                        {
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                && Convert.ToInt32(rt["RTType"]) == 3 && Convert.ToDateTime(rt["RETDate"]) <= EndDate && Convert.ToDateTime(rt["RELTDate"]) >= EndDate)
                                .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, WorkEndDt, LanguageSet.GetLanName("Yes"));
                            }
                            else
                            {
                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, WorkEndDt, LanguageSet.GetLanName("No"));
                            }
                        }
                    }
                    else
                    {
                        // Only the check-in was found. Lateness is judged as usual, and a missing
                        // check-out is then considered.
                        if (WorkStartDt != new DateTime(2000, 1, 1))
                        {
                            int LateNum = Tools.GetTimeNum(WorkStartDt, StartDate);
                            if (LateNum > AttRules.LateTime)
                            {
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                    && Convert.ToInt32(rt["RTType"]) == 0 && Convert.ToDateTime(rt["RETDate"]) <= StartDate && Convert.ToDateTime(rt["RELTDate"]) >= StartDate)
                                    .Select(rt => rt["RTID"]).Count() > 0)
                                {
                                    Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, WorkStartDt, LanguageSet.GetLanName("Yes"));
                                }
                                else
                                {
                                    Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, WorkStartDt, LanguageSet.GetLanName("No"));
                                }
                            }
                            // A missing check-out is recorded only when the employee has no leave
                            // rows at all. Status and dates are not checked here.
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]))
                                .Select(li => li["LEID"]).Count() <= 0)
                            {
                                // Here any correction of any type whose RELTDate is at or before
                                // EndDate counts as filed.
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(rt["RELTDate"]) <= EndDate).Select(rt => rt["RTID"]).Count() == 0)
                                {
                                    AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                                }
                                else
                                {
                                    AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                                }
                            }
                        }
                        else
                        {
                            // Only the check-out was found. A missing check-in is recorded only
                            // when the employee has no approved leave (ReStatus 1) on any date.
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(li["ReStatus"]) == 1
                                ).Select(li => li["LEID"]).Count() <= 0)
                            {
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                    && Convert.ToInt32(rt["RTType"]) == 1 && Convert.ToDateTime(rt["RETDate"]) <= StartDate && Convert.ToDateTime(rt["RELTDate"]) >= StartDate)
                                    .Select(rt => rt["RTID"]).Count() > 0)
                                {
                                    AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));
                                }
                                else
                                {
                                    AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));
                                }
                            }
                            // WorkEndDt is a real swipe in this branch, so early leave is judged
                            // the same way as when both swipes exist.
                            int EarlyNum = Tools.GetTimeNum(EndDate, WorkEndDt);
                            if (EarlyNum > AttRules.LeaveTime)
                            {
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                    && Convert.ToInt32(rt["RTType"]) == 3 && Convert.ToDateTime(rt["RETDate"]) <= EndDate && Convert.ToDateTime(rt["RELTDate"]) >= EndDate)
                                    .Select(rt => rt["RTID"]).Count() > 0)
                                {
                                    LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, WorkEndDt, LanguageSet.GetLanName("Yes"));
                                }
                                else
                                {
                                    LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, WorkEndDt, LanguageSet.GetLanName("No"));
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            // This second pass applies identical window, lateness, leave and correction rules to
            // the workTime shift chosen above. Unlike the first pass, it has no all-zero Guid
            // check. A day can therefore produce records from both shifts.
            if (!string.IsNullOrEmpty(wtSerID))
            {
                // Each serviceDate row for wtSerID is a separate session and is reported on its
                // own.
                foreach (DataRow serviceDateTdr in serviceDateTable.AsEnumerable()
                    .Where(sd => sd["SerID"].ToString() == wtSerID))
                {
                    #region 换打卡时间
                    // Clock parts are placed on the chosen day, exactly as in the first pass.
                    DateTime StartDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["StartDate"]).ToShortTimeString()),
                     RegistrStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrStart"]).ToShortTimeString()),
                     RegistrEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrEnd"]).ToShortTimeString()),
                     EndDate,
                     SignOffEnd,
                     SignOffStart;
                    // Cross-day sessions move the end and sign-off times to the next day, as in
                    // the first pass.
                    if (Convert.ToBoolean(serviceDateTdr["CrossDay"]))
                    {
                        EndDate = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["EndDate"]).ToShortTimeString());
                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffEnd"]).ToShortTimeString());
                        SignOffStart = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffStart"]).ToShortTimeString());
                    }
                    else
                    {
                        EndDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["EndDate"]).ToShortTimeString());
                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffEnd"]).ToShortTimeString());
                        SignOffStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffStart"]).ToShortTimeString());
                    }
                    #endregion

                    #region 计算考勤
                    // Earliest swipe from RegistrStart to SignOffStart. The year-2000 value marks
                    // that no swipe was found.
                    DateTime WorkStartDt = new DateTime();
                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                        && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffStart).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                        WorkStartDt = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                            && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffStart)
                            .OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                    else
                        WorkStartDt = new DateTime(2000, 1, 1);

                    // Latest swipe from SignOffEnd to RegistrEnd. The year-2000 value marks that
                    // no swipe was found.
                    DateTime WorkEndDt = new DateTime();
                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                        && Convert.ToDateTime(ld["RcordDate"]) >= SignOffEnd && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                        WorkEndDt = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                            && Convert.ToDateTime(ld["RcordDate"]) >= SignOffEnd && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd)
                            .OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                    else
                        WorkEndDt = new DateTime(2000, 1, 1);
                    // Both swipes are missing. Approved leave spanning the whole session
                    // suppresses both absence records.
                    if (WorkStartDt == new DateTime(2000, 1, 1) && WorkEndDt == new DateTime(2000, 1, 1))
                    {
                        if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(li["ReStatus"]) == 1
                    && Convert.ToDateTime(li["LSDate"]) <= StartDate && Convert.ToDateTime(li["LEDate"]) >= EndDate).Select(li => li["LEID"]).Count() <= 0)
                        {
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                && Convert.ToInt32(rt["RTType"]) == 1 && Convert.ToDateTime(rt["RETDate"]) <= StartDate && Convert.ToDateTime(rt["RELTDate"]) >= StartDate)
                                .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));
                            }
                            else
                            {
                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));
                            }
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                               && Convert.ToInt32(rt["RTType"]) == 2 && Convert.ToDateTime(rt["RETDate"]) <= EndDate && Convert.ToDateTime(rt["RELTDate"]) >= EndDate)
                                .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                            }
                            else
                            {
                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                            }
                        }
                    }
                    else if (WorkStartDt != new DateTime(2000, 1, 1) && WorkEndDt != new DateTime(2000, 1, 1))
                    {
                        // Strictly greater than LateTime counts as late. RTType 0 is the
                        // correction kind checked for this.
                        int LateNum = Tools.GetTimeNum(WorkStartDt, StartDate);
                        if (LateNum > AttRules.LateTime)
                        {
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                && Convert.ToInt32(rt["RTType"]) == 0 && Convert.ToDateTime(rt["RETDate"]) <= StartDate && Convert.ToDateTime(rt["RELTDate"]) >= StartDate)
                                .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, WorkStartDt, LanguageSet.GetLanName("Yes"));
                            }
                            else
                            {
                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, WorkStartDt, LanguageSet.GetLanName("No"));
                            }
                        }


                        // Strictly greater than LeaveTime counts as early leave. RTType 3 is the
                        // correction kind checked for this.
                        int EarlyNum = Tools.GetTimeNum(EndDate, WorkEndDt);
                        if (EarlyNum > AttRules.LeaveTime)
                        {
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                && Convert.ToInt32(rt["RTType"]) == 3 && Convert.ToDateTime(rt["RETDate"]) <= EndDate && Convert.ToDateTime(rt["RELTDate"]) >= EndDate)
                                .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, WorkEndDt, LanguageSet.GetLanName("Yes"));
                            }
                            else
                            {
                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, WorkEndDt, LanguageSet.GetLanName("No"));
                            }
                        }
                    }
                    else
                    {
                        if (WorkStartDt != new DateTime(2000, 1, 1))
                        {
                            int LateNum = Tools.GetTimeNum(WorkStartDt, StartDate);
                            if (LateNum > AttRules.LateTime)
                            {
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                    && Convert.ToInt32(rt["RTType"]) == 0 && Convert.ToDateTime(rt["RETDate"]) <= StartDate && Convert.ToDateTime(rt["RELTDate"]) >= StartDate)
                                    .Select(rt => rt["RTID"]).Count() > 0)
                                {
                                    Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, WorkStartDt, LanguageSet.GetLanName("Yes"));
                                }
                                else
                                {
                                    Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, WorkStartDt, LanguageSet.GetLanName("No"));
                                }
                            }
                            // Any leave row for this employee, whatever its status or dates,
                            // suppresses the missing check-out record.
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]))
                                .Select(li => li["LEID"]).Count() <= 0)
                            {
                                // Any correction with RELTDate at or before EndDate counts as
                                // filed, whatever its type.
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(rt["RELTDate"]) <= EndDate).Select(rt => rt["RTID"]).Count() == 0)
                                {
                                    AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                                }
                                else
                                {
                                    AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                                }
                            }
                        }
                        else
                        {
                            // Only approved leave (ReStatus 1), on any date, suppresses the
                            // missing check-in record.
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(li["ReStatus"]) == 1
                                ).Select(li => li["LEID"]).Count() <= 0)
                            {
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                    && Convert.ToInt32(rt["RTType"]) == 1 && Convert.ToDateTime(rt["RETDate"]) <= StartDate && Convert.ToDateTime(rt["RELTDate"]) >= StartDate)
                                    .Select(rt => rt["RTID"]).Count() > 0)
                                {
                                    AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));
                                }
                                else
                                {
                                    AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));
                                }
                            }
                            // A check-out swipe exists here, so early leave is still judged
                            // against EndDate.
                            int EarlyNum = Tools.GetTimeNum(EndDate, WorkEndDt);
                            if (EarlyNum > AttRules.LeaveTime)
                            {
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                    && Convert.ToInt32(rt["RTType"]) == 3 && Convert.ToDateTime(rt["RETDate"]) <= EndDate && Convert.ToDateTime(rt["RELTDate"]) >= EndDate)
                                    .Select(rt => rt["RTID"]).Count() > 0)
                                {
                                    LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, WorkEndDt, LanguageSet.GetLanName("Yes"));
                                }
                                else
                                {
                                    LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, WorkEndDt, LanguageSet.GetLanName("No"));
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion
        }

    }
}
