/*
 * Finds attendance exceptions for one or more people over a day, an attendance month or a date
 * range, and shows them in a grid that can be exported. The exceptions are a missed clock-in, a
 * missed clock-out, a late arrival and an early departure. Statistic loads all source tables once
 * for the span. For each person it copies that person's slices into the shared DataTable fields
 * and calls one of three Bind methods, chosen from the length and start of the span. Each Bind
 * method picks shift IDs per day, turns the matching serviceDateTable rows into concrete time
 * windows, finds the first clock-in and last clock-out punch, and weighs leave and correction
 * rows. Rows reach AbnormalTab only through AbsentStart, AbsentEnd, Late and LeaveReal, which all
 * call AddAbnormal, so Statistic must create AbnormalTab and set the fields and date pickers
 * before any Bind method runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.IO.Pipes;
using CardReaderManagerBLL;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using NPOI.POIFS.FileSystem;
using NPOI.HPSF;
using System.Drawing;

namespace CardReaderManageForm
{
    public partial class AttendanceAbnormalForm : Form
    {
        /// <summary>
        /// Checks one person for the single day held in dtpDate. It first resolves SerID and
        /// wtSerID, then runs the same punch analysis once for each serviceDateTable row of each
        /// ID. A day can therefore produce rows from both passes. A person without a
        /// personSchedTable row produces nothing.
        /// </summary>
        private void BindAttendanceDay(CardReaderManageModel.AttendanceRules AttRules, DataRow personDr)
        {
            // Both WUserID values go through Convert.ToInt32, so ids compare as numbers and a
            // WUserID that is not numeric text throws FormatException here. Without a schedule row
            // the method returns before anything is added.
            if (personSchedTable.AsEnumerable().Where(ps => Convert.ToInt32(ps["WUserID"]) == Convert.ToInt32(personDr["WUserID"])).Count() < 1) return;
            // If the person has several schedule rows, only the first in table order is used. Its
            // PSType and SchedID steer the whole shift lookup below.
            DataRow schedDr = personSchedTable.AsEnumerable().Where(ps => Convert.ToInt32(ps["WUserID"]) == Convert.ToInt32(personDr["WUserID"])).First();

            // Both IDs start empty. An ID that is still empty after the lookup skips its whole
            // pass further down.
            string SerID = string.Empty, wtSerID = string.Empty;

            #region 刷新班次排班表，固定班次则选取班次表ID,排班班次则选取WeekSerID

            // This branch runs only when no holiday range covers the chosen day. The comparison
            // uses the date part of the picker's value only. The make-up workday checks further down
            // compare the date part only.
            if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["StartDate"]) <= this.dtpDate.Value.Date && Convert.ToDateTime(hl["EndDate"]) >= this.dtpDate.Value.Date)
                .Select(hl => hl["HDID"]).Count() <= 0)
            {
                // Any PSType other than 0 takes the else branch, which reads weekSchedTable by
                // SchedID alone.
                if (Convert.ToInt32(schedDr["PSType"]) == 0)//固定班次 PSType 0 固定班次 1 排班班次
                {
                    // DayOfWeek gives Sunday as 0 and Saturday as 6. The WeekDay values in
                    // weekWriteTable and weekSchedTable must use the same numbering, so a Monday
                    // looks for WeekDay 1.
                    int weekDay = Convert.ToInt32(dtpDate.Value.DayOfWeek);
                    // First throws InvalidOperationException when weekWriteTable has no row for
                    // this SchedID and weekday; the exception leaves Statistic, and from the
                    // search button it ends in the error message. A true WeekContent takes the
                    // weekly-shift lookup, while false falls to the make-up range and workTimeTab
                    // lookup.
                    if (weekWriteTable.AsEnumerable().Where(we => Convert.ToInt32(we["SchedID"]) == Convert.ToInt32(schedDr["SchedID"]) && Convert.ToInt32(we["WeekDay"]) == weekDay).Select(we => Convert.ToBoolean(we["WeekContent"])).First())
                    {
                        // With no weekSchedTable row for this schedule and weekday, SerID stays
                        // empty and only wtSerID can produce records for the day.
                        if (weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["SchedID"]) == Convert.ToInt32(schedDr["SchedID"]) && Convert.ToInt32(ws["WeekDay"]) == weekDay).Count() < 1)
                        {
                            SerID = string.Empty;
                        }
                        else
                        {
                            // When several rows share this SchedID and weekday, the first in table
                            // order wins.
                            SerID = weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["SchedID"]) == Convert.ToInt32(schedDr["SchedID"]) && Convert.ToInt32(ws["WeekDay"]) == weekDay)
                                .Select(ws => ws["SerID"].ToString()).First();
                        }
                        // wtSerID comes from the person's workTimeTab row with the same PSType.
                        // Unlike the other PSType branch below, Weeks is not consulted here, so
                        // the first such row applies on every day with a true WeekContent.
                        if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"])).Count() >= 1)
                        {
                            wtSerID = workTimeTab.AsEnumerable().Where(
                                wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"]))
                                .Select(wt => wt["SerID"].ToString()).First();
                        }
                    }
                    else
                    {
                        // On a day whose WeekContent is false, a holidayTable row whose
                        // WorkStartDate to WorkEndDate range contains the day supplies SerID.
                        // Without one, the person's workTimeTab row supplies it. wtSerID stays
                        // empty on such days either way.
                        if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"]).Count() < 1)
                        {
                            // Matching is on WUserID and the schedule's PSType, both compared as
                            // integers.
                            if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"])).Count() < 1)
                            {
                                SerID = string.Empty;
                            }
                            else
                            {
                                // When the person has several workTimeTab rows of this PSType, the
                                // first in table order wins.
                                SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"]))
                                    .Select(wt => wt["SerID"].ToString()).First();
                            }
                        }
                        else
                        {
                            // The first holidayTable row in table order whose make-up range covers
                            // the day supplies the shift.
                            SerID = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString()))
                                .Select(hl => hl["SerID"].ToString()).First();
                        }
                    }
                }
                else
                {
                    // For PSType values other than 0, weekSchedTable is filtered by SchedID only.
                    // No weekday condition is applied, so one shift serves every day of that
                    // schedule.
                    if (weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["SchedID"]) == Convert.ToInt32(schedDr["SchedID"])).Count() < 1)
                    {
                        if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"])).Count() < 1)
                        {
                            // With neither a schedule row nor a workTimeTab row, both IDs stay
                            // empty and nothing is recorded for the day.
                            SerID = string.Empty;
                        }
                        else
                        {
                            // This fallback applies when the schedule has no weekSchedTable rows,
                            // and wtSerID stays empty in this case.
                            SerID = workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"]))
                                .Select(wt => wt["SerID"].ToString()).First();
                        }
                    }
                    else
                    {
                        // The first weekSchedTable row for this SchedID supplies SerID whatever
                        // its WeekDay value.
                        SerID = weekSchedTable.AsEnumerable().Where(ws => Convert.ToInt32(ws["SchedID"]) == Convert.ToInt32(schedDr["SchedID"]))
                            .Select(ws => ws["SerID"].ToString()).First();
                        // wtSerID is looked up only when the person has a workTimeTab row of this
                        // PSType, and then with a weekday filter on Weeks.
                        if (workTimeTab.AsEnumerable().Where(wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"])).Count() >= 1)
                        {
                            // Weeks must contain the day number wrapped in commas, where the
                            // number is DayOfWeek plus 1, so Sunday is 1 and Saturday 7. For a
                            // Wednesday, DayOfWeek is 3 and the search text is ",4,". A Weeks
                            // value ",2,4,6," matches, while "2,4,6" can never match its first or
                            // last entry. With no match FirstOrDefault yields null, which the test
                            // before the second pass treats as empty.
                            wtSerID = workTimeTab.AsEnumerable().Where(
                                wt => Convert.ToInt32(wt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(wt["PSType"]) == Convert.ToInt32(schedDr["PSType"]) && wt["Weeks"].ToString().Contains("," + Convert.ToString((int)dtpDate.Value.DayOfWeek + 1) + ","))
                                .Select(wt => wt["SerID"].ToString()).FirstOrDefault();
                        }
                    }
                }
            }
            else
            {
                // Inside a holiday range the make-up columns WorkStartDate and WorkEndDate still
                // decide the shift. The holiday's own StartDate and EndDate only chose this
                // branch.
                if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString())).Select(hl => hl["SerID"]).Count() < 1)
                {
                    // Without a covering make-up range, the person's workTimeTab row of this
                    // PSType is used, so holiday days are still checked against that row.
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
                    // The first covering make-up row in table order supplies SerID. wtSerID is not
                    // set anywhere in this holiday branch, so holidays get only the first pass.
                    SerID = holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["WorkStartDate"]) <= Convert.ToDateTime(dtpDate.Value.ToShortDateString()) && Convert.ToDateTime(hl["WorkEndDate"]) >= Convert.ToDateTime(dtpDate.Value.ToShortDateString()))
                        .Select(hl => hl["SerID"].ToString()).First();
                }
            }
            #endregion

            #region 有效打卡时间判断

            // The text of Guid.Empty counts as no shift, just like an empty string.
            if (!string.IsNullOrEmpty(SerID) && SerID != Guid.Empty.ToString())
            {
                // Each serviceDateTable row with this SerID is a separate session checked on its
                // own. A shift stored as a morning row and an afternoon row can therefore add
                // records for both. The comparison is by ToString, so the column may hold a Guid
                // or text.
                foreach (DataRow serviceDateTdr in serviceDateTable.AsEnumerable()
                    .Where(sd => sd["SerID"].ToString() == SerID))
                {
                    #region 换打卡时间
                    // Each time joins the picker's short date text with the stored value's short
                    // time text and parses the result. Only the stored time of day counts, and
                    // both the formatting and the parsing use the current culture. Example: a
                    // StartDate holding 08:30 gives 08:30 on the picker's day.
                    DateTime StartDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["StartDate"]).ToShortTimeString()),
                     RegistrStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrStart"]).ToShortTimeString()),
                     RegistrEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrEnd"]).ToShortTimeString()),
                     EndDate,
                     SignOffEnd,
                     SignOffStart;
                    // For a session that crosses midnight, EndDate, RegistrEnd, SignOffEnd and SignOffStart
                    // move to the next day. StartDate and RegistrStart stay on the
                    // chosen day. For example, 22:00 to 06:00 gives an end of 06:00 the following
                    // day.
                    if (Convert.ToBoolean(serviceDateTdr["CrossDay"]))
                    {
                        RegistrEnd = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrEnd"]).ToShortTimeString());
                        EndDate = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["EndDate"]).ToShortTimeString());
                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffEnd"]).ToShortTimeString());
                        SignOffStart = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffStart"]).ToShortTimeString());
                    }
                    else
                    {
                        // For a same-day session all six times sit on the picker's day, so the
                        // sign-off window must come later in the day than the start for the
                        // searches below to behave as intended.
                        EndDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["EndDate"]).ToShortTimeString());
                        SignOffEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffEnd"]).ToShortTimeString());
                        SignOffStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["SignOffStart"]).ToShortTimeString());
                    }
                    #endregion

                    #region 计算考勤
                    // WorkStartDt is the earliest of this person's punches from RegistrStart
                    // through SignOffStart, with both ends inclusive. New DateTime(2000, 1, 1)
                    // marks that none was found, and every test below compares against that
                    // marker. Example: RegistrStart 07:30, SignOffStart 17:00 and punches at 08:05
                    // and 12:10 give 08:05.
                    DateTime WorkStartDt = new DateTime();
                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                        && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffStart).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                        WorkStartDt = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                            && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffStart)
                            .OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                    else
                        WorkStartDt = new DateTime(2000, 1, 1);

                    // WorkEndDt is the latest punch from SignOffEnd through RegistrEnd, inclusive,
                    // picked by OrderByDescending. Example: SignOffEnd 17:30, RegistrEnd 20:00 and
                    // punches at 17:45 and 18:20 give 18:20. A punch at 17:20 lies outside this
                    // window and is not considered.
                    DateTime WorkEndDt = new DateTime();
                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                        && Convert.ToDateTime(ld["RcordDate"]) >= SignOffEnd && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                        WorkEndDt = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                            && Convert.ToDateTime(ld["RcordDate"]) >= SignOffEnd && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd)
                            .OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                    else
                        WorkEndDt = new DateTime(2000, 1, 1);
                    // Four outcomes follow: no punch, both punches, only a clock-in, or only a
                    // clock-out. Each outcome may add zero, one or two records for the session.
                    if (WorkStartDt == new DateTime(2000, 1, 1) && WorkEndDt == new DateTime(2000, 1, 1))
                    {
                        // Approved leave here means ReStatus 1 with LSDate at or before StartDate
                        // and LEDate at or after EndDate. Leave must therefore span the whole
                        // session, and a leave covering only part of it does not stop the two
                        // absence records.
                        if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(li["ReStatus"]) == 1
                    && Convert.ToDateTime(li["LSDate"]) <= StartDate && Convert.ToDateTime(li["LEDate"]) >= EndDate).Select(li => li["LEID"]).Count() <= 0)
                        {
                            // A correction counts for the missing clock-in when it has RTType 1
                            // and its RETDate to RELTDate range contains StartDate. It only
                            // switches the last column to the Yes text; the record is still added.
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                                && Convert.ToInt32(rt["RTType"]) == 1 && Convert.ToDateTime(rt["RETDate"]) <= StartDate && Convert.ToDateTime(rt["RELTDate"]) >= StartDate)
                                .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                // The localized Yes or No text goes into the Reciro column of the
                                // new row.
                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));
                            }
                            else
                            {
                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));
                            }
                            // The missing clock-out uses RTType 2 corrections tested against
                            // EndDate, independently of the clock-in result above.
                            if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                               && Convert.ToInt32(rt["RTType"]) == 2 && Convert.ToDateTime(rt["RETDate"]) <= EndDate && Convert.ToDateTime(rt["RELTDate"]) >= EndDate)
                                .Select(rt => rt["RTID"]).Count() > 0)
                            {
                                // StartDate and EndDate are both passed, but the row's ServiceDate
                                // comes from EndDate inside AbsentEnd.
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
                        // Lateness is the value Tools.GetTimeNum gives for WorkStartDt against
                        // StartDate. Only a value strictly above AttRules.LateTime is recorded, so
                        // a value equal to the limit is not late.
                        int LateNum = Tools.GetTimeNum(WorkStartDt, StartDate);
                        if (LateNum > AttRules.LateTime)
                        {
                            // RTType 0 corrections whose range contains StartDate mark a late
                            // record Yes. Lateness is recorded without looking at leave.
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


                        // Early leaving compares EndDate with WorkEndDt through Tools.GetTimeNum,
                        // and only values above AttRules.LeaveTime are recorded.
                        int EarlyNum = Tools.GetTimeNum(EndDate, WorkEndDt);
                        if (EarlyNum > AttRules.LeaveTime)
                        {
                            // RTType 3 corrections whose range contains EndDate mark the
                            // early-leave record Yes.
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
                        // Exactly one punch was found. This branch handles a clock-in without a
                        // clock-out; the else part handles the reverse.
                        if (WorkStartDt != new DateTime(2000, 1, 1))
                        {
                            // The late test here is identical to the one used when both punches
                            // exist.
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
                            // A missing check-out is recorded only when no approved leave
                            // (ReStatus 1) covers EndDate.
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(li["ReStatus"]) == 1
                                && Convert.ToDateTime(li["LSDate"]) <= EndDate && Convert.ToDateTime(li["LEDate"]) >= EndDate)
                                .Select(li => li["LEID"]).Count() <= 0)
                            {
                                // Here a correction with RTType 2 whose range contains
                                // EndDate counts as filed.
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(rt["RTType"]) == 2 && Convert.ToDateTime(rt["RETDate"]) <= EndDate && Convert.ToDateTime(rt["RELTDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() == 0)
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
                            // Only a clock-out was found. This leave test has no date condition,
                            // so any approved leave row of this person in leaveInfoTable
                            // suppresses the missing clock-in record.
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(li["ReStatus"]) == 1
                                ).Select(li => li["LEID"]).Count() <= 0)
                            {
                                // RTType 1 corrections whose range contains StartDate mark the
                                // missing clock-in Yes.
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
                            // WorkEndDt holds the clock-out that was found, so early leave is
                            // still evaluated for this session.
                            int EarlyNum = Tools.GetTimeNum(EndDate, WorkEndDt);
                            if (EarlyNum > AttRules.LeaveTime)
                            {
                                // RTType 3 corrections covering EndDate mark the early-leave
                                // record Yes, as in the both-punches branch.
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
            // The second pass repeats the session analysis for wtSerID. It has no Guid.Empty test,
            // and its rows are added after the first pass's rows, so one day may list records from
            // both.
            if (!string.IsNullOrEmpty(wtSerID))
            {
                // Sessions are matched on the SerID column by text, as in the first pass.
                foreach (DataRow serviceDateTdr in serviceDateTable.AsEnumerable()
                    .Where(sd => sd["SerID"].ToString() == wtSerID))
                {
                    #region 换打卡时间
                    // The times are rebuilt for wtSerID's rows the same way. These variables are
                    // scoped to this loop and carry nothing over from the first pass.
                    DateTime StartDate = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["StartDate"]).ToShortTimeString()),
                     RegistrStart = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrStart"]).ToShortTimeString()),
                     RegistrEnd = Convert.ToDateTime(dtpDate.Value.ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrEnd"]).ToShortTimeString()),
                     EndDate,
                     SignOffEnd,
                     SignOffStart;
                    if (Convert.ToBoolean(serviceDateTdr["CrossDay"]))
                    {
                        RegistrEnd = Convert.ToDateTime(dtpDate.Value.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(serviceDateTdr["RegistrEnd"]).ToShortTimeString());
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
                    // Clock-in window from RegistrStart through SignOffStart, with the 2000-01-01
                    // marker when no punch falls inside it.
                    DateTime WorkStartDt = new DateTime();
                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                        && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffStart).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                        WorkStartDt = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                            && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffStart)
                            .OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                    else
                        WorkStartDt = new DateTime(2000, 1, 1);

                    // Clock-out window from SignOffEnd through RegistrEnd, with the latest punch
                    // taken.
                    DateTime WorkEndDt = new DateTime();
                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                        && Convert.ToDateTime(ld["RcordDate"]) >= SignOffEnd && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                        WorkEndDt = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["WUserID"]) == Convert.ToInt32(personDr["WUserID"])
                            && Convert.ToDateTime(ld["RcordDate"]) >= SignOffEnd && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd)
                            .OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                    else
                        WorkEndDt = new DateTime(2000, 1, 1);
                    // With no punch at all, whole-session approved leave suppresses both records.
                    // Otherwise RTType 1 and RTType 2 corrections decide the Yes or No text.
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
                        // The late limit comes from the same AttRules object as in the first pass.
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


                        // The early-leave limit is AttRules.LeaveTime, with only values above it
                        // recorded.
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
                        // Only a clock-in was found; lateness is checked, then the missing
                        // clock-out.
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
                            // Approved leave (ReStatus 1) covering EndDate suppresses the
                            // missing check-out record.
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(li["ReStatus"]) == 1
                                && Convert.ToDateTime(li["LSDate"]) <= EndDate && Convert.ToDateTime(li["LEDate"]) >= EndDate)
                                .Select(li => li["LEID"]).Count() <= 0)
                            {
                                // A correction with RTType 2 whose range contains EndDate counts
                                // as filed.
                                if (retroactiveTable.AsEnumerable().Where(rt => Convert.ToInt32(rt["WUserID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToInt32(rt["RTType"]) == 2 && Convert.ToDateTime(rt["RETDate"]) <= EndDate && Convert.ToDateTime(rt["RELTDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() == 0)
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
                            // Only a clock-out was found. As in the first pass, this leave test
                            // has no date condition.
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
                            // Early leave is measured from the clock-out that was found.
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


        /// <summary>
        /// 排班处理（正常排班、周期性排班）
        /// </summary>
        /// <param name="AttRules">考勤规则</param>
        /// <param name="personDr">人员信息</param>
        private void BindAttendance(AttendanceRules AttRules, DataRow personDr)
        {
            // The first day comes from the year and month fields set by Statistic together with
            // AttRules.MonthStart. A MonthStart larger than the month's length, such as 31 in a
            // 30-day month, makes the DateTime constructor throw ArgumentOutOfRangeException.
            DateTime start = new DateTime(year, month, AttRules.MonthStart);

            // The end is exclusive. A MonthStart of 26 covers the 26th through the 25th of the
            // following month.
            DateTime end = start.AddMonths(1);

            //根据工号获取人员班次
            if (personSchedTable.AsEnumerable().Where(p => p.Field<string>("WUserID") == personDr["WUserID"].ToString()).Count() >= 1)
            {
                // The row is matched with Field<string>, so WUserID in personSchedTable must be a
                // string column or Field throws InvalidCastException. The first matching row
                // decides PSType for the whole month.
                var schedDr = personSchedTable.AsEnumerable().Where(p => p.Field<string>("WUserID") == personDr["WUserID"].ToString()).First();

                // i starts at midnight, because the constructor above has no time part, and
                // advances one day at a time.
                for (DateTime i = start; i < end; i = i.AddDays(1))
                {
                    // Days after today are skipped. Today itself is included, because the bound is
                    // today's midnight and i is always at midnight.
                    if (i <= Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                    {
                        // Both IDs are reset each day, so one day's shift does not carry into the
                        // next.
                        string SerID = string.Empty;
                        string wtSerID = string.Empty;

                        //假日安排
                        if (holidayTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(hl => hl["HDID"]).Count() <= 0)
                        {
                            //正常班次
                            if (Convert.ToInt32(schedDr["PSType"]) == (int)EnumDefine.EnumScheduleType.NormalScheled)
                            {
                                // weekDay uses DayOfWeek numbering, from Sunday 0 to Saturday 6.
                                int weekDay = Convert.ToInt32(i.DayOfWeek);
                                //查询工作日还是非工作日
                                bool Day = weekWriteTable.AsEnumerable().Where(p => Convert.ToInt32(p.Field<string>("WeekDay")) == weekDay).Select(we => Convert.ToBoolean(we["WeekContent"])).First();
                                // Day is the WeekContent of the first weekWriteTable row with this
                                // WeekDay. That query has no SchedID condition, and First throws
                                // InvalidOperationException if no row has the weekday. WeekDay is
                                // read as a string and converted, so the column must be string
                                // typed and hold a number.
                                if (Day == true)    //工作日
                                {
                                    ///获取班次
                                    if (weekSchedTable.AsEnumerable().Where(p => Convert.ToInt32(p.Field<string>("WeekDay")) == weekDay).Select(ws => ws["SerID"]).Count() >= 1)
                                    {
                                        //周一:正常班次
                                        SerID = weekSchedTable.AsEnumerable().Where(p => Convert.ToInt32(p.Field<string>("WeekDay")) == weekDay).Select(ws => ws["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // With no weekSchedTable row for the weekday, SerID stays
                                        // empty while wtSerID below may still be set.
                                        SerID = string.Empty;
                                    }
                                    ///获取工作时长
                                    if (workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Count() >= 1)
                                    {
                                        // wtSerID comes from the workTimeTab row whose WTName
                                        // equals the fixed literal in the query. A data row with
                                        // any other WTName never feeds this pass.
                                        wtSerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                    }
                                }
                                else   //非工作日 ps:先检查假日表是否存在班次,存在则是假日班次,不存在则是标准班次(先设置是用标准的工作时长表)
                                {
                                    if (holidayTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(hl => hl["SerID"]).Count() >= 1)
                                    {
                                        SerID = holidayTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // On a non-working weekday the fallback puts the
                                        // literal-named row's SerID into SerID itself. It then
                                        // runs in the first pass, and wtSerID stays empty.
                                        if (workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Count() >= 1)
                                        {
                                            //非工作日:标准班次
                                            SerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                        }
                                        else
                                        {
                                            // Without that row the day produces nothing.
                                            SerID = string.Empty;
                                        }
                                    }
                                }
                            }
                            else    //周期性班次
                            {
                                //部分班次或全部班次
                                if (weekSchedTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(ws => ws["SerID"]).Count() >= 1)
                                {
                                    //周一:正常班次
                                    SerID = weekSchedTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(ws => ws["SerID"].ToString()).First();
                                    //工作时长
                                    if (workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Count() >= 1)
                                    {
                                        // Days of the other PSType with a weekSchedTable row dated
                                        // on this day also take wtSerID from the literal-named
                                        // row, so such days run both passes.
                                        wtSerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                    }
                                }
                                else     //没有班次:标准班次
                                {

                                    // A day without a dated weekSchedTable row falls back to the
                                    // literal-named workTimeTab row as SerID.
                                    if (workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Count() >= 1)
                                    {
                                        //非工作日:标准班次
                                        SerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // With no dated row and no literal-named row, the day
                                        // produces nothing.
                                        SerID = string.Empty;
                                    }
                                }
                            }
                        }
                        else     //非工作日:查询是否存在假日班次,存在则是假日班次,不存在则是标准班次
                        {
                            //假日班次
                            if (holidayTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(hl => hl["SerID"]).Count() >= 1)
                            {
                                // On a holiday, the first holiday row dated on this day supplies
                                // SerID. wtSerID stays empty, so holidays get only the first pass.
                                SerID = holidayTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                            }
                            else   //标准工作时长
                            {
                                if (workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Count() >= 1)
                                {
                                    //非工作日:标准班次
                                    SerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                }
                                else
                                {
                                    SerID = string.Empty;
                                }
                            }
                        }

                        // Same guard as in the day method: an empty ID or the text of Guid.Empty
                        // skips the first pass.
                        if (!string.IsNullOrEmpty(SerID) && SerID != Guid.Empty.ToString())
                        {
                            // SerID is read with Field<string>, so the SerID column of
                            // serviceDateTable must be string typed.
                            foreach (DataRow s in serviceDateTable.AsEnumerable().Where(p => p.Field<string>("SerID") == SerID))
                            {
                                // StartDate joins day i's short date text with the stored time of
                                // day and parses the result.
                                DateTime StartDate = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["StartDate"]).ToShortTimeString());
                                
                                // RegistrStart and RegistrEnd are always placed on the current
                                // day, even for cross-day shifts. RegistrStart opens the clock-in
                                // search below; RegistrEnd is not used for the checks.
                                DateTime RegistrStart = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrStart"]).ToShortTimeString());

                                DateTime RegistrEnd = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrEnd"]).ToShortTimeString());

                                // These are placeholders; both branches below assign all three.
                                DateTime EndDate = new DateTime();
                                DateTime SignOffEnd = new DateTime();
                                DateTime SignOffStart = new DateTime();
                                // A 20:00 to 04:00 row on day i gets an EndDate of 04:00 on the
                                // following day, and its sign-off window moves the same way.
                                if (Convert.ToBoolean(s["CrossDay"]))   //跨天
                                {
                                    EndDate = Convert.ToDateTime(i.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["EndDate"]).ToShortTimeString());
                                    SignOffEnd = Convert.ToDateTime(i.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["SignOffEnd"]).ToShortTimeString());
                                    SignOffStart = Convert.ToDateTime(i.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["SignOffStart"]).ToShortTimeString());
                                }
                                else   //不跨天
                                {
                                    // For a same-day session all end-side times stay on day i.
                                    EndDate = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["EndDate"]).ToShortTimeString());
                                    SignOffEnd = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["SignOffEnd"]).ToShortTimeString());
                                    SignOffStart = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["SignOffStart"]).ToShortTimeString());
                                }
                                //正常签到
                                DateTime start1 = new DateTime();
                                // The clock-in is the earliest record anywhere from RegistrStart to
                                // EndDate, so a record in the middle of the shift still counts as
                                // a (late) clock-in.
                                if (userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= RegistrStart && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= EndDate).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                    start1 = userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= RegistrStart && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= EndDate).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                else
                                    //无效
                                    start1 = new DateTime(2000, 1, 1);

                                // end1 is the latest punch from SignOffStart through SignOffEnd
                                // inclusive. Example: a window of 17:30 to 19:00 with punches at
                                // 17:40 and 18:15 gives 18:15. Neither punch query in this method
                                // filters on WUserID, so they use every row userLogTable holds.
                                DateTime end1 = new DateTime();
                                if (userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= SignOffStart && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= SignOffEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                    //正常签退
                                    end1 = userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= SignOffStart && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= SignOffEnd).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                else
                                    //无效
                                    end1 = new DateTime(2000, 1, 1);

                                //查询请假信息 旷工1 请假2 正常0
                                if (start1 == new DateTime(2000, 1, 1) && end1 == new DateTime(2000, 1, 1)) //无签到无签退
                                {
                                    //排除请假
                                    if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") <= StartDate && p.Field<DateTime>("EndDate") >= EndDate).Select(li => li["LEID"]).Count() <= 0)
                                    {
                                        //排除补签
                                        if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            // In this method leave is any leaveInfoTable row whose
                                            // StartDate is at or before the session start and
                                            // whose EndDate is at or after its end, with no person
                                            // or approval condition. A correction counts when its
                                            // StartDate is at or after StartDate and its RetroDate
                                            // is at or before it. With no such correction the
                                            // record gets the No text.
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));
                                        }
                                        else
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));
                                        }
                                        //排除补签
                                        if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= EndDate && p.Field<DateTime>("RetroDate") <= EndDate).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            // The clock-out correction test uses the same two
                                            // comparisons against EndDate.
                                            AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                                        }
                                        else
                                        {
                                            AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                                        }
                                    }

                                }
                                else if (start1 != new DateTime(2000, 1, 1) && end1 != new DateTime(2000, 1, 1))       //经过规则验证签到和签退都有效
                                {
                                    // A diff strictly above AttRules.LateTime is recorded as late;
                                    // a diff equal to the limit is not.
                                    int diff = Tools.GetTimeNum(start1, StartDate);
                                    if (diff > AttRules.LateTime)
                                    {
                                        //排除补签
                                        if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() > 0)
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, start1, LanguageSet.GetLanName("Yes"));
                                        }
                                        else
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, start1, LanguageSet.GetLanName("No"));
                                        }
                                    }
                                    // Early leave is measured from EndDate to end1. The correction
                                    // test for it uses the StartDate-based condition, the same one
                                    // used for lateness.
                                    int diff1 = Tools.GetTimeNum(EndDate, end1);
                                    if (diff1 > AttRules.LeaveTime)
                                    {
                                        //排除补签
                                        if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() > 0)
                                        {
                                            LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, end1, LanguageSet.GetLanName("Yes"));
                                        }
                                        else
                                        {
                                            LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, end1, LanguageSet.GetLanName("No"));
                                        }
                                    }
                                }
                                else   //只有签到或签退
                                {
                                    // start1 was found and end1 was not.
                                    if (start1 != new DateTime(2000, 1, 1))    //只有签到
                                    {
                                        // Any record between RegistrStart and EndDate counts as the
                                        // clock-in here, even one that falls inside the sign-off
                                        // window.
                                        int diff = Tools.GetTimeNum(start1, StartDate);
                                        // Lateness is judged on start1 exactly as when both
                                        // punches exist.
                                        if (diff > AttRules.LateTime)
                                        {
                                            //排除补签
                                            if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, start1, LanguageSet.GetLanName("Yes"));
                                            }
                                            else
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, start1, LanguageSet.GetLanName("No"));
                                            }
                                        }
                                        //排除请假
                                        if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") <= StartDate && p.Field<DateTime>("EndDate") >= EndDate).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            //排除补签
                                            if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= EndDate && p.Field<DateTime>("RetroDate") <= EndDate).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                // A missing clock-out is recorded only when no leave
                                                // row spans the whole session.
                                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                                            }
                                            else
                                            {
                                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                                            }
                                        }
                                    }
                                    else  //只有签退
                                    {
                                        //排除请假
                                        if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") <= StartDate && p.Field<DateTime>("EndDate") >= EndDate).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            //排除补签
                                            if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                // Only end1 was found. A missing clock-in is
                                                // recorded unless a leave row spans the session.
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));
                                            }
                                            else
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));
                                            }
                                        }
                                        // Early leave is still checked from end1. Here its
                                        // correction test is the EndDate-based one.
                                        int diff1 = Tools.GetTimeNum(EndDate, end1);
                                        if (diff1 > AttRules.LeaveTime)
                                        {
                                            //排除补签
                                            if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= EndDate && p.Field<DateTime>("RetroDate") <= EndDate).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, end1, LanguageSet.GetLanName("Yes"));
                                            }
                                            else
                                            {
                                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, end1, LanguageSet.GetLanName("No"));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //标准工作时长处理
                        if (!string.IsNullOrEmpty(wtSerID))
                        {
                            // The second pass runs for wtSerID rows with the same windows and
                            // tests. Only normal working days and dated days of the other PSType
                            // set wtSerID, so only those days reach it.
                            foreach (DataRow s in serviceDateTable.AsEnumerable().Where(p => p.Field<string>("SerID") == wtSerID))
                            {
                                // Session times for the second pass are built from day i exactly
                                // as above.
                                DateTime StartDate = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["StartDate"]).ToShortTimeString());

                                DateTime RegistrStart = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrStart"]).ToShortTimeString());

                                DateTime RegistrEnd = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrEnd"]).ToShortTimeString());

                                DateTime EndDate = new DateTime();
                                DateTime SignOffEnd = new DateTime();
                                DateTime SignOffStart = new DateTime();
                                // Cross-day rows move EndDate and the sign-off window to i plus
                                // one day.
                                if (Convert.ToBoolean(s["CrossDay"]))   //跨天
                                {
                                    EndDate = Convert.ToDateTime(i.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["EndDate"]).ToShortTimeString());
                                    SignOffEnd = Convert.ToDateTime(i.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["SignOffEnd"]).ToShortTimeString());
                                    SignOffStart = Convert.ToDateTime(i.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["SignOffStart"]).ToShortTimeString());
                                }
                                else   //不跨天
                                {
                                    EndDate = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["EndDate"]).ToShortTimeString());
                                    SignOffEnd = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["SignOffEnd"]).ToShortTimeString());
                                    SignOffStart = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["SignOffStart"]).ToShortTimeString());
                                }
                                //正常签到
                                DateTime start1 = new DateTime();
                                // The earliest record between the standard clock-in window's start
                                // and the end is taken as the clock-in. The same records may already have been used in
                                // the first pass.
                                if (userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= RegistrStart && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= EndDate).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                    start1 = userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= RegistrStart && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= EndDate).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                else
                                    //无效
                                    start1 = new DateTime(2000, 1, 1);

                                // end1 is the latest punch in the sign-off window, or the
                                // 2000-01-01 marker when there is none.
                                DateTime end1 = new DateTime();
                                if (userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= SignOffStart && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= SignOffEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                    //正常签退
                                    end1 = userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= SignOffStart && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= SignOffEnd).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                else
                                    //无效
                                    end1 = new DateTime(2000, 1, 1);

                                //查询请假信息 旷工1 请假2 正常0
                                if (start1 == new DateTime(2000, 1, 1) && end1 == new DateTime(2000, 1, 1)) //无签到无签退
                                {
                                    //排除请假
                                    if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") <= StartDate && p.Field<DateTime>("EndDate") >= EndDate).Select(li => li["LEID"]).Count() <= 0)
                                    {
                                        //排除补签
                                        if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            // Same leave and correction rules as in the first pass
                                            // of this method.
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));
                                        }
                                        else
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));
                                        }
                                        //排除补签
                                        if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= EndDate && p.Field<DateTime>("RetroDate") <= EndDate).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                                        }
                                        else
                                        {
                                            AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                                        }
                                    }

                                }
                                else if (start1 != new DateTime(2000, 1, 1) && end1 != new DateTime(2000, 1, 1))       //经过规则验证签到和签退都有效
                                {
                                    // Late and early tests use the same AttRules limits as the
                                    // first pass.
                                    int diff = Tools.GetTimeNum(start1, StartDate);
                                    if (diff > AttRules.LateTime)
                                    {
                                        //排除补签
                                        if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() > 0)
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, start1, LanguageSet.GetLanName("Yes"));
                                        }
                                        else
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, start1, LanguageSet.GetLanName("No"));
                                        }
                                    }
                                    int diff1 = Tools.GetTimeNum(EndDate, end1);
                                    if (diff1 > AttRules.LeaveTime)
                                    {
                                        //排除补签
                                        if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() > 0)
                                        {
                                            LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, end1, LanguageSet.GetLanName("Yes"));
                                        }
                                        else
                                        {
                                            LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, end1, LanguageSet.GetLanName("No"));
                                        }
                                    }
                                }
                                else   //只有签到或签退
                                {
                                    if (start1 != new DateTime(2000, 1, 1))    //只有签到
                                    {
                                        // Only a clock-in was found in the second pass.
                                        int diff = Tools.GetTimeNum(start1, StartDate);
                                        if (diff > AttRules.LateTime)
                                        {
                                            //排除补签
                                            if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, start1, LanguageSet.GetLanName("Yes"));
                                            }
                                            else
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, start1, LanguageSet.GetLanName("No"));
                                            }
                                        }
                                        //排除请假
                                        if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") <= StartDate && p.Field<DateTime>("EndDate") >= EndDate).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            //排除补签
                                            if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= EndDate && p.Field<DateTime>("RetroDate") <= EndDate).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                                            }
                                            else
                                            {
                                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                                            }
                                        }
                                    }
                                    else  //只有签退
                                    {
                                        //排除请假
                                        if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") <= StartDate && p.Field<DateTime>("EndDate") >= EndDate).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            //排除补签
                                            if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));
                                            }
                                            else
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));
                                            }
                                        }
                                        // Early leave for a lone clock-out, with an EndDate-based
                                        // correction test.
                                        int diff1 = Tools.GetTimeNum(EndDate, end1);
                                        if (diff1 > AttRules.LeaveTime)
                                        {
                                            //排除补签
                                            if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= EndDate && p.Field<DateTime>("RetroDate") <= EndDate).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, end1, LanguageSet.GetLanName("Yes"));
                                            }
                                            else
                                            {
                                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, end1, LanguageSet.GetLanName("No"));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加异动数据
        /// </summary>
        /// <param name="AttRules">考勤规则</param>
        /// <param name="personDr">系统人员信业</param>
        private void BindAttendanceChange(AttendanceRules AttRules, DataRow personDr)
        {
            // The range bounds come from dtpStart and dtpEndDate, which Statistic sets before
            // calling. startTime is dtpStart's midnight.
            DateTime startTime = Convert.ToDateTime(dtpStart.Value.ToShortDateString());
            // rangeEnd is the last day at 23:59:59, so with t stepping from midnight the last day
            // is included. Example: from the 3rd to the 5th, t takes the 3rd, 4th and 5th, and the
            // 6th at midnight fails the loop test.
            DateTime rangeEnd = Convert.ToDateTime(dtpEndDate.Value.ToShortDateString() + " 23:59:59");
            // WUserID is compared as text here, unlike the integer comparison in
            // BindAttendanceDay.
            if (personSchedTable.AsEnumerable().Where(r => r["WUserID"].ToString() == personDr["WUserID"].ToString()).Count() >= 1)
            {
                // The first schedule row of the person decides PSType for the whole range.
                DataRow schedDr=personSchedTable.AsEnumerable().Where(r => r["WUserID"].ToString() == personDr["WUserID"].ToString()).First();
                // t stays at midnight throughout, which the date-range tests below depend on.
                for (DateTime t = startTime; t < rangeEnd; t = t.AddDays(1))
                {
                    // Days after today are skipped; today is included.
                    if (t <= Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                    {
                        // Both IDs are reset for each day.
                        string SerID = string.Empty;
                        string wtSerID = string.Empty;
                        // The holiday test takes any holidayTable row with HDStart at or before t
                        // and HDEnd at or after t, with no person condition. Since t is midnight,
                        // an HDEnd stored without a time still covers its own day.
                        if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]) >= t).Select(hl => hl["HDID"]).Count() <= 0)
                        {
                            // PSType 0 uses the weekday flags and PSType 1 uses dated periods. Any
                            // other value leaves both IDs empty, so nothing is recorded for that
                            // day.
                            if (Convert.ToInt32(schedDr["PSType"]) == 0)//按周期类型
                            {
                                // weekDay uses DayOfWeek numbering, Sunday 0 to Saturday 6.
                                int weekDay = Convert.ToInt32(t.DayOfWeek);
                                // isWork is the WeekContent of the first weekWriteTable row for
                                // this weekday. That query has no person or schedule condition,
                                // and First throws if no row exists.
                                bool isWork = weekWriteTable.AsEnumerable().Where(we => Convert.ToInt32(we["WeekDay"]) == weekDay).Select(we => Convert.ToBoolean(we["WeekContent"])).First();
                                if (isWork == true)
                                {
                                    // WSEnd gets one day added so the end date counts as a whole
                                    // day. For an end date D, t = D 00:00 passes. The next day's
                                    // midnight, D+1 00:00, does not, because the test is >.
                                    if (weekSchedTable.AsEnumerable().Where(ws => ws["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(ws["WSStart"]) <= t && Convert.ToDateTime(ws["WSEnd"]).AddDays(1) > t).Select(ws => ws["SerID"]).Count() >= 1)
                                    {
                                        // SerID comes from the first weekSchedTable row for this
                                        // person, matched on its UserID column, whose WSStart to
                                        // WSEnd period covers t.
                                        SerID = weekSchedTable.AsEnumerable().Where(ws => ws["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(ws["WSStart"]) <= t && Convert.ToDateTime(ws["WSEnd"]).AddDays(1) > t).Select(ws => ws["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // With no covering period SerID stays empty, but wtSerID
                                        // below can still be set.
                                        SerID = string.Empty;
                                    }
                                    // wtSerID comes from a workTimeTab period of the person
                                    // covering t, with the same one-day extension on WSEnd.
                                    if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Count() >= 1)
                                    {
                                        // The first covering workTimeTab row in table order wins.
                                        wtSerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Select(wt => wt["SerID"].ToString()).First();
                                    }
                                }
                                else
                                {
                                    // On a non-working weekday, a holiday row for this person
                                    // whose HDStart to HDEnd plus one day covers t supplies SerID.
                                    // This test adds the extra day that the outer holiday test
                                    // does not.
                                    if (holidayTable.AsEnumerable().Where(hl => hl["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]).AddDays(1) > t).Count() >= 1)
                                    {
                                        // The first matching holiday row in table order supplies
                                        // the shift.
                                        SerID = holidayTable.AsEnumerable().Where(hl => hl["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]).AddDays(1) > t).Select(hl => hl["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // Without such a holiday row, the person's workTimeTab
                                        // period goes into wtSerID. The day is then checked only
                                        // in the second pass, because SerID stays empty.
                                        if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Count() >= 1)
                                        {
                                            wtSerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Select(wt => wt["SerID"].ToString()).First();
                                        }
                                        else
                                        {
                                            // No period at all: both IDs are empty and the day
                                            // produces nothing.
                                            SerID = string.Empty;
                                        }
                                    }
                                }
                            }
                            else if (Convert.ToInt32(schedDr["PSType"]) == 1)//单周期
                            {
                                // Only PSType 1 reaches this branch. A dated weekSchedTable period
                                // of the person that covers t supplies SerID.
                                if (weekSchedTable.AsEnumerable().Where(ws => ws["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(ws["WSStart"]) <= t && Convert.ToDateTime(ws["WSEnd"]).AddDays(1) > t).Count() >= 1)//为人员设定周期
                                {
                                    // The first covering period in table order wins.
                                    SerID = weekSchedTable.AsEnumerable().Where(ws => ws["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(ws["WSStart"]) <= t && Convert.ToDateTime(ws["WSEnd"]).AddDays(1) > t).Select(ws => ws["SerID"].ToString()).First();
                                    // When the person also has a covering workTimeTab period, its
                                    // SerID becomes wtSerID and both passes run.
                                    if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Count() >= 1)
                                    {
                                        wtSerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Select(wt => wt["SerID"].ToString()).First();
                                    }
                                }
                                else
                                {
                                    // Without a weekSchedTable period, the workTimeTab period
                                    // becomes SerID, and wtSerID stays empty so that row is
                                    // checked only once.
                                    if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Count() >= 1)
                                    {
                                        SerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Select(wt => wt["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // Neither period covers t, so nothing is recorded.
                                        SerID = string.Empty;
                                    }
                                }
                            }
                        }
                        else//为人员规定假日
                        {
                            // On a holiday, a holiday row of this person covering t, with the
                            // one-day extension on HDEnd, supplies SerID.
                            if (holidayTable.AsEnumerable().Where(hl => hl["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]).AddDays(1) > t).Count() >= 1)
                            {
                                SerID = holidayTable.AsEnumerable().Where(hl => hl["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]).AddDays(1) > t).Select(hl => hl["SerID"].ToString()).First();
                            }
                            else
                            {
                                // Otherwise the person's covering workTimeTab period goes into
                                // wtSerID, so the day runs only the second pass.
                                if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Count() >= 1)
                                {
                                    wtSerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) > t).Select(wt => wt["SerID"].ToString()).First();
                                }
                                else
                                {
                                    // No holiday row and no period: the day produces nothing.
                                    SerID = string.Empty;
                                }
                            }
                        }
                        // The same guard: an empty ID or the text of Guid.Empty skips the first
                        // pass.
                        if (!string.IsNullOrEmpty(SerID) && SerID != Guid.Empty.ToString())
                        {
                            // Sessions here match on the SerGrade column, not on SerID, against
                            // the resolved ID.
                            foreach (DataRow s in serviceDateTable.AsEnumerable().Where(r => r["SerGrade"].ToString() == SerID))
                            {
                                DateTime StartDate = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["StartDate"]).ToShortTimeString());//上班时间
                                DateTime RegistrStart = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrStart"]).ToShortTimeString());//上班签到开始时间
                                DateTime RegistrEnd = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrEnd"]).ToShortTimeString());//上班签到结束时间
                                // default(DateTime) placeholders; both branches below assign all
                                // three.
                                DateTime EndDate = default(DateTime);//下班时间
                                DateTime SignOffEnd = default(DateTime);//下班签到结束时间
                                DateTime SignOffStart = default(DateTime);//下班签到开始时间
                                // CrossDay moves the three end-side times to t plus one day.
                                if (Convert.ToBoolean(s["CrossDay"]))
                                {
                                    EndDate = Convert.ToDateTime(t.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["EndDate"]).ToShortTimeString());//下班时间
                                    SignOffEnd = Convert.ToDateTime(t.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["SignOffEnd"]).ToShortTimeString());//下班签到结束时间
                                    SignOffStart = Convert.ToDateTime(t.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["SignOffStart"]).ToShortTimeString());//下班签到开始时间
                                }
                                else
                                {
                                    EndDate = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["EndDate"]).ToShortTimeString());//下班时间
                                    SignOffEnd = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["SignOffEnd"]).ToShortTimeString()); //下班签到结束时间
                                    SignOffStart = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["SignOffStart"]).ToShortTimeString()); //下班签到开始时间
                                }
                                // The clock-in search runs from RegistrStart to RegistrEnd.
                                DateTime firstTime = default(DateTime);
                                // Punches count only when they belong to this person and their
                                // DevSN text equals the session row's DevSN. A punch on another
                                // reader is ignored even inside the window.
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                {
                                    // The earliest qualifying punch is taken. Example:
                                    // RegistrStart 07:30, RegistrEnd 09:00 and punches at 07:55
                                    // and 08:10 on the right device give 07:55. A lone punch at
                                    // 09:05 lies outside and leaves the marker.
                                    firstTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                }
                                else
                                {
                                    // The 2000-01-01 marker means no clock-in was found.
                                    firstTime = new DateTime(2000, 1, 1);
                                }
                                DateTime endTime = default(DateTime);
                                // The clock-out is the latest punch of this person on the same
                                // device from SignOffStart through SignOffEnd inclusive.
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                {
                                    endTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                }
                                else
                                {
                                    // The marker means no clock-out was found.
                                    endTime = new DateTime(2000, 1, 1);
                                }
                                if (firstTime == new DateTime(2000, 1, 1) && endTime == new DateTime(2000, 1, 1))//上下班打卡时间都没有的，直接添加为缺勤
                                {
                                    // Leave here needs AuditContent 1 and must contain StartDate
                                    // only (LEStart at or before it, LEEnd at or after it). A
                                    // leave covering the session start therefore suppresses both
                                    // missing-punch records even if it ends before EndDate.
                                    if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= StartDate && Convert.ToDateTime(li["LEEnd"]) >= StartDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                    {
                                        // WEContent 0 marks a clock-in request. Such a request dated
                                        // at or after StartDate on the same day turns the record into
                                        // an approved one.
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate && Convert.ToDateTime(rt["WEDate"]) < StartDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));//添加未刷上班卡的异常记录
                                        }
                                        else
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷上班卡的异常记录
                                        }
                                        // WEContent 1 marks a clock-out request, matched against
                                        // EndDate in the same way.
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate && Convert.ToDateTime(rt["WEDate"]) < EndDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            // Example: with EndDate 18:00, a WEContent 1 request
                                            // dated from 18:00 up to just before the next midnight
                                            // counts, while one dated 17:59 does not. For a
                                            // cross-day session that window lies on EndDate's day.
                                            AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                                        }
                                        else
                                        {
                                            AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                                        }
                                    }
                                }
                                else if (firstTime != new DateTime(2000, 1, 1) && endTime != new DateTime(2000, 1, 1))//上下班打卡时间都有记录的则需判断迟到的时间与早退的时间
                                {
                                    // Lateness is Tools.GetTimeNum of firstTime against StartDate,
                                    // recorded only above AttRules.LateTime.
                                    int lateTime = Tools.GetTimeNum(firstTime, StartDate);
                                    if (lateTime > AttRules.LateTime)
                                    {
                                        // WEContent 0 requests dated from StartDate to the end of
                                        // that day mark the late record Yes.
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate && Convert.ToDateTime(rt["WEDate"]) < StartDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() > 0)
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("Yes"));//添加批准申请的迟到记录
                                        }
                                        else
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("No"));//添加未批准申请的迟到记录
                                        }
                                    }
                                    // Early leave is Tools.GetTimeNum of EndDate against endTime,
                                    // recorded only above AttRules.LeaveTime.
                                    int leaveTime = Tools.GetTimeNum(EndDate, endTime);
                                    if (leaveTime > AttRules.LeaveTime)
                                    {
                                        // WEContent 1 requests dated from EndDate to the end of
                                        // that day mark the early-leave record Yes.
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate && Convert.ToDateTime(rt["WEDate"]) < EndDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() > 0)
                                        {
                                            LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, endTime, LanguageSet.GetLanName("Yes"));//添加批准申请的早退记录
                                        }
                                        else
                                        {
                                            LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, endTime, LanguageSet.GetLanName("No")); //添加未批准申请的早退记录
                                        }
                                    }
                                }
                                else//上下班打卡时间只有一条的，只需判断上班是否有迟到及下班是否有早退
                                {
                                    // Exactly one punch exists. A clock-in is checked for lateness
                                    // and missing clock-out; a clock-out is checked for missing
                                    // clock-in and early leave.
                                    if (firstTime != new DateTime(2000, 1, 1))
                                    {
                                        int lateTime = Tools.GetTimeNum(firstTime, StartDate);
                                        if (lateTime > AttRules.LateTime)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate && Convert.ToDateTime(rt["WEDate"]) < StartDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("Yes"));//添加批准申请的迟到记录
                                            }
                                            else
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("No"));//添加未批准申请的迟到记录
                                            }
                                        }
                                        // Approved leave containing EndDate suppresses the missing
                                        // clock-out record.
                                        if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= EndDate && Convert.ToDateTime(li["LEEnd"]) >= EndDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            // No WEContent 1 request on EndDate's day from EndDate
                                            // onward gives the No text.
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate && Convert.ToDateTime(rt["WEDate"]) < EndDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));//添加未刷下班卡的异常记录
                                            }
                                            else
                                            {
                                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷下班卡的异常记录
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Only a clock-out: approved leave containing StartDate
                                        // suppresses the missing clock-in record.
                                        if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= StartDate && Convert.ToDateTime(li["LEEnd"]) >= StartDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            // No WEContent 0 request on StartDate's day from
                                            // StartDate onward gives the No text.
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate && Convert.ToDateTime(rt["WEDate"]) < StartDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));//添加未刷上班卡的异常记录
                                            }
                                            else
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷上班卡的异常记录
                                            }
                                        }
                                        // Early leave is still evaluated for the lone clock-out.
                                        int leaveTime = Tools.GetTimeNum(EndDate, endTime);
                                        if (leaveTime > AttRules.LeaveTime)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate && Convert.ToDateTime(rt["WEDate"]) < EndDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, endTime, LanguageSet.GetLanName("Yes"));//添加批准申请的早退记录
                                            }
                                            else
                                            {
                                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, endTime, LanguageSet.GetLanName("No")); //添加未批准申请的早退记录
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The second pass repeats the analysis for wtSerID. Sessions again match
                        // on SerGrade, and the same device and window rules apply.
                        if (!string.IsNullOrEmpty(wtSerID))
                        {
                            // Each matching row is a separate session.
                            foreach (DataRow s in serviceDateTable.AsEnumerable().Where(r => r["SerGrade"].ToString() == wtSerID))
                            {
                                // The times are built from day t as in the first pass.
                                DateTime StartDate = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["StartDate"]).ToShortTimeString());//上班时间
                                DateTime RegistrStart = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrStart"]).ToShortTimeString());//上班签到开始时间
                                DateTime RegistrEnd = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrEnd"]).ToShortTimeString());//上班签到结束时间
                                DateTime EndDate = default(DateTime);//下班时间
                                DateTime SignOffEnd = default(DateTime);//下班签到结束时间
                                DateTime SignOffStart = default(DateTime);//下班签到开始时间
                                // The CrossDay rule is the same as in the first pass.
                                if (Convert.ToBoolean(s["CrossDay"]))
                                {
                                    EndDate = Convert.ToDateTime(t.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["EndDate"]).ToShortTimeString());//下班时间
                                    SignOffEnd = Convert.ToDateTime(t.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["SignOffEnd"]).ToShortTimeString());//下班签到结束时间
                                    SignOffStart = Convert.ToDateTime(t.AddDays(1).ToShortDateString() + " " + Convert.ToDateTime(s["SignOffStart"]).ToShortTimeString());//下班签到开始时间
                                }
                                else
                                {
                                    EndDate = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["EndDate"]).ToShortTimeString());//下班时间
                                    SignOffEnd = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["SignOffEnd"]).ToShortTimeString()); //下班签到结束时间
                                    SignOffStart = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["SignOffStart"]).ToShortTimeString()); //下班签到开始时间
                                }
                                DateTime firstTime = default(DateTime);
                                // The same DevSN restriction and the RegistrStart-to-RegistrEnd
                                // window apply.
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                {
                                    firstTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                }
                                else
                                {
                                    firstTime = new DateTime(2000, 1, 1);
                                }
                                DateTime endTime = default(DateTime);
                                // The clock-out is the latest punch on the session's device within
                                // the sign-off window.
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                {
                                    endTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                }
                                else
                                {
                                    endTime = new DateTime(2000, 1, 1);
                                }
                                if (firstTime == new DateTime(2000, 1, 1) && endTime == new DateTime(2000, 1, 1))//上下班打卡时间都没有的，直接添加为缺勤
                                {
                                    // Approved leave containing StartDate suppresses both
                                    // missing-punch records.
                                    if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= StartDate && Convert.ToDateTime(li["LEEnd"]) >= StartDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                    {
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate && Convert.ToDateTime(rt["WEDate"]) < StartDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));//添加未刷上班卡的异常记录
                                        }
                                        else
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷上班卡的异常记录
                                        }
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate && Convert.ToDateTime(rt["WEDate"]) < EndDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));
                                        }
                                        else
                                        {
                                            AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));
                                        }
                                    }
                                }
                                else if (firstTime != new DateTime(2000, 1, 1) && endTime != new DateTime(2000, 1, 1))//上下班打卡时间都有记录的则需判断迟到的时间与早退的时间
                                {
                                    // Late and early limits come from the same AttRules object.
                                    int lateTime = Tools.GetTimeNum(firstTime, StartDate);
                                    if (lateTime > AttRules.LateTime)
                                    {
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate && Convert.ToDateTime(rt["WEDate"]) < StartDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() > 0)
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("Yes"));//添加批准申请的迟到记录
                                        }
                                        else
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("No"));//添加未批准申请的迟到记录
                                        }
                                    }
                                    int leaveTime = Tools.GetTimeNum(EndDate, endTime);
                                    if (leaveTime > AttRules.LeaveTime)
                                    {
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate && Convert.ToDateTime(rt["WEDate"]) < EndDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() > 0)
                                        {
                                            LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, endTime, LanguageSet.GetLanName("Yes"));//添加批准申请的早退记录
                                        }
                                        else
                                        {
                                            LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, endTime, LanguageSet.GetLanName("No")); //添加未批准申请的早退记录
                                        }
                                    }
                                }
                                else//上下班打卡时间只有一条的，只需判断上班是否有迟到及下班是否有早退
                                {
                                    // A lone clock-in is checked for lateness and for a missing
                                    // clock-out.
                                    if (firstTime != new DateTime(2000, 1, 1))
                                    {
                                        int lateTime = Tools.GetTimeNum(firstTime, StartDate);
                                        if (lateTime > AttRules.LateTime)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate && Convert.ToDateTime(rt["WEDate"]) < StartDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("Yes"));//添加批准申请的迟到记录
                                            }
                                            else
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("No"));//添加未批准申请的迟到记录
                                            }
                                        }
                                        if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= EndDate && Convert.ToDateTime(li["LEEnd"]) >= EndDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate && Convert.ToDateTime(rt["WEDate"]) < EndDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("No"));//添加未刷下班卡的异常记录
                                            }
                                            else
                                            {
                                                AbsentEnd(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷下班卡的异常记录
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A lone clock-out is checked for a missing clock-in, then
                                        // for early leave.
                                        if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= StartDate && Convert.ToDateTime(li["LEEnd"]) >= StartDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate && Convert.ToDateTime(rt["WEDate"]) < StartDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));//添加未刷上班卡的异常记录
                                            }
                                            else
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷上班卡的异常记录
                                            }
                                        }
                                        int leaveTime = Tools.GetTimeNum(EndDate, endTime);
                                        if (leaveTime > AttRules.LeaveTime)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate && Convert.ToDateTime(rt["WEDate"]) < EndDate.Date.AddDays(1)).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, endTime, LanguageSet.GetLanName("Yes"));//添加批准申请的早退记录
                                            }
                                            else
                                            {
                                                LeaveReal(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, EndDate, endTime, LanguageSet.GetLanName("No")); //添加未批准申请的早退记录
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #region 窗体与查询

        /// <summary>
        /// Per-person slices that Statistic assigns before each Bind call and that all three Bind
        /// methods read. They are overwritten for every person, so only one person's data is held
        /// at a time.
        /// </summary>
        private DataTable personSchedTable, holidayTable, weekWriteTable, weekSchedTable, workTimeTab, serviceDateTable, userLogTable, leaveInfoTable, retroactiveTable;
        /// <summary>
        /// The result table. Statistic creates it anew on each call, and AddAbnormal is the only
        /// method that adds rows, so none of the record helpers may run before Statistic has set
        /// it.
        /// </summary>
        private DataTable AbnormalTab;
        /// <summary>
        /// Statistic sets these from its start date. BindAttendance combines them with
        /// AttRules.MonthStart to rebuild its first day.
        /// </summary>
        private int year, month;
        /// <summary>
        /// rdbDay, rdbMonth and rdbChange sit in the top panel and form one exclusive group.
        /// rdbDept and rdbPerson sit in gbPerson and form another.
        /// </summary>
        private RadioButton rdbDay, rdbMonth, rdbChange, rdbDept, rdbPerson;
        /// <summary>
        /// dtpDate drives day and month mode, and dtpStart with dtpEndDate drive range mode.
        /// Statistic writes values back into all three.
        /// </summary>
        private DateTimePicker dtpDate, dtpStart, dtpEndDate;
        private ComboBox cobDept, cobPerson;
        private Button btnSearch, btnExport;
        private DataGridView dgvAbnormal;
        /// <summary>
        /// One dialog instance is reused for every export.
        /// </summary>
        private SaveFileDialog saveFileDialog1 = new SaveFileDialog();

        /// <summary>
        /// The controls are created before Tools.Permission and LanguageSet.SetFormLan run, so both
        /// calls receive a form whose controls already exist.
        /// </summary>
        public AttendanceAbnormalForm()
        {
            InitializeComponent();
            Tools.Permission(this);
            LanguageSet.SetFormLan(this);
        }

        /// <summary>
        /// Builds the whole form in code. dgvAbnormal is added to Controls before the panel, so
        /// under WinForms docking the panel takes the top strip and the grid fills what remains.
        /// The Text values serve as default captions, and the Load handler fills the combo boxes.
        /// </summary>
        private void InitializeComponent()
        {
            Panel panel = new Panel { Dock = DockStyle.Top, Height = 66 };
            rdbDay = new RadioButton { Tag = "Day", Text = "当日", Location = new Point(8, 8), Width = 60, Checked = true };
            dtpDate = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd", Location = new Point(70, 8), Width = 110 };
            rdbMonth = new RadioButton { Tag = "Month", Text = "当月", Location = new Point(190, 8), Width = 60 };
            rdbChange = new RadioButton { Tag = "ChangeStatistic", Text = "选择统计", Location = new Point(8, 36), Width = 60 };
            dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd", Location = new Point(70, 36), Width = 110 };
            dtpEndDate = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd", Location = new Point(190, 36), Width = 110 };
            GroupBox gbPerson = new GroupBox { Location = new Point(320, 0), Size = new Size(300, 62) };
            rdbDept = new RadioButton { Tag = "Dept", Text = "部门", Location = new Point(8, 12), Width = 90 };
            cobDept = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 12), Width = 190 };
            rdbPerson = new RadioButton { Tag = "Person", Text = "人员", Location = new Point(8, 36), Width = 90, Checked = true };
            cobPerson = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 36), Width = 190 };
            gbPerson.Controls.AddRange(new Control[] { rdbDept, cobDept, rdbPerson, cobPerson });
            btnSearch = new Button { Tag = "Statistical", Text = "统计", Location = new Point(640, 8), Width = 90 };
            btnExport = new Button { Tag = "ReportExport", Text = "导出报表", Location = new Point(640, 36), Width = 90 };
            btnSearch.Click += new EventHandler(btnSearch_Click);
            btnExport.Click += new EventHandler(btnExport_Click);
            panel.Controls.AddRange(new Control[] { rdbDay, dtpDate, rdbMonth, rdbChange, dtpStart, dtpEndDate, gbPerson, btnSearch, btnExport });
            dgvAbnormal = new DataGridView { Dock = DockStyle.Fill, BackgroundColor = Color.White, RowHeadersVisible = false, AllowUserToAddRows = false, ReadOnly = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
            Controls.Add(dgvAbnormal);
            Controls.Add(panel);
            BackColor = Color.AliceBlue;
            ClientSize = new Size(1000, 520);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "AttendanceAbnormalForm";
            Tag = "AttendanceAbnormal";
            Text = "异常考勤";
            Load += new EventHandler(AttendanceAbnormalForm_Load);
        }

        private void AttendanceAbnormalForm_Load(object sender, EventArgs e)
        {
            // AttendanceDetailForm's shared helper fills both the department and person combo
            // boxes.
            AttendanceDetailForm.BindDeptPerson(cobDept, cobPerson);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Day mode uses the picker's date. Month mode starts on AttRules.MonthStart in the
                // picker's year and month, with the rules read from the database at click time.
                // Range mode uses dtpStart. Example: with MonthStart 26, any picker day in a month
                // gives the 26th of that month, even when the picker shows an earlier day.
                DateTime start = rdbDay.Checked ? dtpDate.Value.Date : rdbMonth.Checked ? new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, AttendanceRulesManager.GetAttendanceRulesInfo(DataConnection.sqlConn, DataConnection.oledbConn).MonthStart) : dtpStart.Value.Date;
                // end is exclusive in every mode: one day later, one month later, or the day after
                // dtpEndDate, so the chosen last day is included.
                DateTime end = rdbDay.Checked ? start.AddDays(1) : rdbMonth.Checked ? start.AddMonths(1) : dtpEndDate.Value.Date.AddDays(1);
                // Only the checked filter passes its SelectedValue; the other argument is null.
                dgvAbnormal.DataSource = Statistic(start, end, rdbDept.Checked ? cobDept.SelectedValue : null, rdbPerson.Checked ? cobPerson.SelectedValue : null);
                // The AbnormalTab column names double as language keys for the header texts.
                foreach (DataGridViewColumn col in dgvAbnormal.Columns) col.HeaderText = LanguageSet.GetLanName(col.Name);
            }
            catch (Exception ee)
            {
                // Any exception from the statistic is logged and reported as a generic failure.
                // The grid keeps its earlier content, because DataSource is set only after
                // Statistic returns.
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "AttendanceAbnormalForm.btnSearch_Click(object,EventArgs)", DateTime.Now, "异常考勤统计");
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// start 至 end（不含）内各人的异常：一天、一个考勤月（自考勤月开始日起）或其他日期段，各用按日、按月、按日期段的片段
        /// </summary>
        public DataTable Statistic(DateTime start, DateTime end, object deptID, object wUserID)
        {
            // The rules are loaded once per call. MonthStart, LateTime and LeaveTime all come from
            // this object.
            AttendanceRules AttRules = AttendanceRulesManager.GetAttendanceRulesInfo(DataConnection.sqlConn, DataConnection.oledbConn);
            // year and month are read later by BindAttendance.
            year = start.Year;
            month = start.Month;
            // The pickers are overwritten because the Bind methods read the day and range from
            // them rather than from parameters. This must happen before any Bind call, and a call
            // from other code also changes what the form shows.
            dtpDate.Value = dtpStart.Value = start;
            // end is exclusive, so the last included day is the day before it.
            dtpEndDate.Value = end.AddDays(-1);
            // The span decides the method. Exactly one day goes to BindAttendanceDay. A span
            // starting on MonthStart and lasting exactly one month goes to BindAttendance.
            // Anything else goes to BindAttendanceChange. A one-day range chosen in range mode
            // therefore also uses the day method. Example: MonthStart 1, start on the 1st and end
            // on the 1st of the next month gives wholeMonth.
            bool oneDay = end == start.AddDays(1), wholeMonth = start.Day == AttRules.MonthStart && end == start.AddMonths(1);
            // All source tables are loaded once for the whole span and then sliced per person.
            DataTable[] tables = AttendanceDetailForm.LoadTables(start, end);
            // A fresh table each call, so results from an earlier search never mix in.
            AbnormalTab = new DataTable();
            // The column order matches the argument order that AddAbnormal passes to Rows.Add.
            foreach (string col in new[] { "PerNo", "PerName", "DeptName", "AbnormalType", "ServiceDate", "PunchDate", "Minutes", "Reciro" })
                AbnormalTab.Columns.Add(col);
            // tables[9] is the person list, filtered by deptID and wUserID, either of which may be
            // null.
            foreach (DataRow personDr in AttendanceDetailForm.Persons(tables[9], deptID, wUserID))
            {
                // ForPerson returns the slices indexed the same way as the full set.
                DataTable[] t = AttendanceDetailForm.ForPerson(tables, personDr["WUserID"]);
                // Index mapping: 0 schedules, 1 holidays, 2 weekday flags, 3 weekly or dated
                // shifts, 4 work-time rows.
                personSchedTable = t[0]; holidayTable = t[1]; weekWriteTable = t[2]; weekSchedTable = t[3]; workTimeTab = t[4];
                // Index mapping: 5 session times, 7 punches, 8 leave, 10 corrections.
                serviceDateTable = t[5]; userLogTable = t[7]; leaveInfoTable = t[8]; retroactiveTable = t[10];
                // Exactly one Bind method runs per person.
                if (oneDay)
                    BindAttendanceDay(AttRules, personDr);
                else if (wholeMonth)
                    BindAttendance(AttRules, personDr);
                else
                    BindAttendanceChange(AttRules, personDr);
            }
            // The returned table also stays in AbnormalTab until the next call.
            return AbnormalTab;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // The export reads the grid, so it writes what the last search displayed.
            AttendanceDetailForm.ExportGrid(dgvAbnormal, saveFileDialog1, LanguageSet.GetLanName("AttendanceAbnormal"));
        }

        private void AddAbnormal(string wUserID, string cName, string deptName, string type, DateTime serviceDate, string punchDate, string minutes, string retro)
        {
            // type is translated through GetLanName before it is stored. serviceDate is formatted
            // as yyyy-MM-dd HH:mm, so seconds are dropped.
            AbnormalTab.Rows.Add(wUserID, cName, deptName, LanguageSet.GetLanName(type), serviceDate.ToString("yyyy-MM-dd HH:mm"), punchDate, minutes, retro);
        }

        /// <summary>上班未打卡</summary>
        private void AbsentStart(string wUserID, string cName, string deptName, DateTime start, string retro)
        {
            // For a missing clock-in, ServiceDate is the session start and the punch and
            // difference columns stay empty.
            AddAbnormal(wUserID, cName, deptName, "NoSignIn", start, string.Empty, string.Empty, retro);
        }

        /// <summary>下班未打卡</summary>
        private void AbsentEnd(string wUserID, string cName, string deptName, DateTime start, DateTime end, string retro)
        {
            // For a missing clock-out, the row's ServiceDate is the session end.
            AddAbnormal(wUserID, cName, deptName, "NoSignOut", end, string.Empty, string.Empty, retro);
        }

        /// <summary>迟到</summary>
        private void Late(string wUserID, string cName, string deptName, DateTime start, DateTime punchIn, string retro)
        {
            // The difference is recomputed with the same GetTimeNum call as the caller's check, so
            // the shown value is the one that was compared with LateTime.
            AddAbnormal(wUserID, cName, deptName, "Late", start, punchIn.ToString("yyyy-MM-dd HH:mm"), Tools.GetTimeNum(punchIn, start).ToString(), retro);
        }

        /// <summary>早退</summary>
        private void LeaveReal(string wUserID, string cName, string deptName, DateTime start, DateTime end, DateTime punchOut, string retro)
        {
            // For early leave, ServiceDate is the session end and the difference uses
            // GetTimeNum(end, punchOut), matching the caller's check against LeaveTime.
            AddAbnormal(wUserID, cName, deptName, "LeaveEarly", end, punchOut.ToString("yyyy-MM-dd HH:mm"), Tools.GetTimeNum(end, punchOut).ToString(), retro);
        }

        #endregion
    }
}
