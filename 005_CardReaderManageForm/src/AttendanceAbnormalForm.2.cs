using Encryption;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;
using System.Data.SqlClient;
using CardReaderManageBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// 考勤异常查询
    /// </summary>
    public partial class AttendanceAbnormalForm : Form
    {
        /// <summary>
        /// 排班处理（正常排班、周期性排班）
        /// </summary>
        /// <param name="AttRules">考勤规则</param>
        /// <param name="personDr">人员信息</param>
        private void BindAttendance(AttendanceRules AttRules, DataRow personDr)
        {
            // The reporting period starts on day AttRules.MonthStart of the chosen month and runs
            // one month. For example, MonthStart 26 in month 3 covers the 26th of month 3 up to,
            // but not including, the 26th of month 4. The DateTime constructor throws if
            // MonthStart is larger than the number of days in that month.
            DateTime start = new DateTime(year, month, AttRules.MonthStart);

            // This is an exclusive upper bound, so the loop below stops the day before the same
            // day number in the next month.
            DateTime end = start.AddMonths(1);

            //根据工号获取人员班次
            if (personSchedTable.AsEnumerable().Where(p => p.Field<string>("WUserID") == personDr["WUserID"].ToString()).Count() >= 1)
            {
                // Only the first schedule row for this WUserID is used. Any further rows for the
                // same person have no effect here.
                var schedDr = personSchedTable.AsEnumerable().Where(p => p.Field<string>("WUserID") == personDr["WUserID"].ToString()).First();

                // Each pass handles one calendar day. SerID and wtSerID are reset for every day,
                // so one day's shift never carries over to the next.
                for (DateTime i = start; i < end; i = i.AddDays(1))
                {
                    // Days after today are skipped. Only the date part of the current time is
                    // compared, so today itself is still processed even though its shift may not
                    // have ended yet.
                    if (i <= Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                    {
                        // An empty SerID means no shift applies this day, and the shift block
                        // further down is then skipped entirely.
                        string SerID = string.Empty;
                        // wtSerID is only set on a working weekday under normal scheduling, or on
                        // a cyclic day with its own shift. When set, it triggers the second,
                        // standard-work-time pass at the end of the day.
                        string wtSerID = string.Empty;

                        //假日安排
                        if (holidayTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(hl => hl["HDID"]).Count() <= 0)
                        {
                            //正常班次
                            if (Convert.ToInt32(schedDr["PSType"]) == (int)EnumDefine.EnumScheduleType.NormalScheled)
                            {
                                // DayOfWeek converts to 0 for Sunday through 6 for Saturday. The
                                // WeekDay values in weekWriteTable and weekSchedTable must use the
                                // same numbering to match.
                                int weekDay = Convert.ToInt32(i.DayOfWeek);
                                //查询工作日还是非工作日
                                bool Day = weekWriteTable.AsEnumerable().Where(p => Convert.ToInt32(p.Field<string>("WeekDay")) == weekDay).Select(we => Convert.ToBoolean(we["WeekContent"])).First();
                                // The First() call above throws if weekWriteTable has no row for
                                // this weekday, so every weekday from 0 to 6 needs a row.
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
                                        // A working weekday with no shift in weekSchedTable gets
                                        // no shift check. It can still get the standard-work-time
                                        // pass if wtSerID is set below.
                                        SerID = string.Empty;
                                    }
                                    ///获取工作时长
                                    if (workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Count() >= 1)
                                    {
                                        // Only the first row named 标准工作时长 is used. If there is no
                                        // such row, wtSerID stays empty and no second pass runs.
                                        wtSerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                    }
                                }
                                else   //非工作日 ps:先检查假日表是否存在班次,存在则是假日班次,不存在则是标准班次(先设置是用标准的工作时长表)
                                {
                                    // A holiday row's SerID is preferred over the standard work
                                    // time. Here the rows are matched by the date part shown as a
                                    // short date string.
                                    if (holidayTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(hl => hl["SerID"]).Count() >= 1)
                                    {
                                        // When several holiday rows fall on the same date, the
                                        // first one's SerID wins.
                                        SerID = holidayTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // On a non-working weekday, the standard work time's SerID
                                        // is used as the shift itself and wtSerID stays empty.
                                        // This means only one pass runs for that day.
                                        if (workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Count() >= 1)
                                        {
                                            //非工作日:标准班次
                                            SerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                        }
                                        else
                                        {
                                            // With no standard work time row at all, a non-working
                                            // weekday gets no checks.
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
                                        // A cyclic day with its own shift also gets the
                                        // standard-work-time pass. This means one day can produce
                                        // reports from both passes.
                                        wtSerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                    }
                                }
                                else     //没有班次:标准班次
                                {

                                    // A cyclic day with no entry falls back to the standard work
                                    // time as its only shift.
                                    if (workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Count() >= 1)
                                    {
                                        //非工作日:标准班次
                                        SerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // With no standard work time row either, this cyclic day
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
                                // A holiday date always takes this branch, regardless of whether
                                // the schedule is normal or cyclic. wtSerID stays empty, so only
                                // one pass runs.
                                SerID = holidayTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("HDDate")).ToShortDateString() == i.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                            }
                            else   //标准工作时长
                            {
                                // A holiday with no SerID of its own is still checked against the
                                // standard work time.
                                if (workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Count() >= 1)
                                {
                                    //非工作日:标准班次
                                    SerID = workTimeTab.AsEnumerable().Where(p => p.Field<string>("WTName") == "标准工作时长").Select(wt => wt["SerID"].ToString()).First();
                                }
                                else
                                {
                                    // A holiday with no holiday shift and no standard work time
                                    // row produces no reports.
                                    SerID = string.Empty;
                                }
                            }
                        }

                        // The text of Guid.Empty is treated the same as an empty SerID, meaning no
                        // shift applies.
                        if (!string.IsNullOrEmpty(SerID) && SerID != Guid.Empty.ToString())
                        {
                            // A shift may have several time rows, for example a morning and an
                            // afternoon part. Each row is checked on its own and can raise its own
                            // reports.
                            foreach (DataRow s in serviceDateTable.AsEnumerable().Where(p => p.Field<string>("SerID") == SerID))
                            {
                                // Each time is rebuilt by joining today's short date with the
                                // stored time and parsing the result in the current culture.
                                // ToShortTimeString drops the seconds, so 08:30:45 becomes 08:30.
                                DateTime StartDate = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["StartDate"]).ToShortTimeString());
                                
                                // RegistrStart and RegistrEnd are always placed on the current
                                // day, even for cross-day shifts. They are not used for the checks
                                // below.
                                DateTime RegistrStart = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrStart"]).ToShortTimeString());

                                DateTime RegistrEnd = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrEnd"]).ToShortTimeString());

                                DateTime EndDate = new DateTime();
                                DateTime SignOffEnd = new DateTime();
                                DateTime SignOffStart = new DateTime();
                                // For a cross-day shift, the end time and the sign-off window move
                                // to the next day. For example, a shift from 22:00 to 06:00 on day
                                // i ends at 06:00 on day i+1.
                                if (Convert.ToBoolean(s["CrossDay"]))   //跨天
                                {
                                    // Only the date of the end is shifted. If the stored time is
                                    // later than the start on a cross-day shift, the end lands
                                    // more than 24 hours after the start.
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
                                // The clock-in is the earliest record anywhere from StartDate to
                                // EndDate, so a record in the middle of the shift still counts as
                                // a (late) clock-in.
                                if (userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= StartDate && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= EndDate).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                    start1 = userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= StartDate && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= EndDate).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                else
                                    //无效
                                    start1 = new DateTime(2000, 1, 1);

                                DateTime end1 = new DateTime();
                                // The clock-out is the latest record inside the sign-off window
                                // only. One record can count as both clock-in and clock-out when
                                // the two windows overlap.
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
                                    if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("EndDate") <= EndDate).Select(li => li["LEID"]).Count() <= 0)
                                    {
                                        //排除补签
                                        if (retroactiveTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("RetroDate") <= StartDate).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            // The final argument is the localised Yes or No that
                                            // marks whether the entry was filed afterwards.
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
                                    // Lateness is reported only when the difference is strictly
                                    // greater than AttRules.LateTime. A value equal to the
                                    // allowance is not late.
                                    int diff = Tools.GetTimeNum(start1, StartDate);
                                    // In this branch, leave is not consulted for lateness or early
                                    // leaving. Only a complete absence or a single missing sign is
                                    // excused by leave.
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
                                    // The arguments are in the order EndDate, then end1, the
                                    // reverse of the lateness call. Early leaving is reported only
                                    // when the difference exceeds AttRules.LeaveTime.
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
                                    // With only a clock-in, lateness is still checked. The missing
                                    // sign-out is then reported unless leave covers the shift.
                                    if (start1 != new DateTime(2000, 1, 1))    //只有签到
                                    {
                                        // Any record between StartDate and EndDate counts as the
                                        // clock-in here, even one that falls inside the sign-off
                                        // window.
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
                                        if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("EndDate") <= EndDate).Select(li => li["LEID"]).Count() <= 0)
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
                                        if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("EndDate") <= EndDate).Select(li => li["LEID"]).Count() <= 0)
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
                                        // end1 always falls inside the sign-off window here. Early
                                        // leaving is therefore measured only within that window.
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
                            // This second pass repeats the whole set of checks against the
                            // standard work time. Reports from both passes appear for the same
                            // person and day, with nothing to remove duplicates.
                            foreach (DataRow s in serviceDateTable.AsEnumerable().Where(p => p.Field<string>("SerID") == wtSerID))
                            {
                                // The times are rebuilt per day exactly as in the first pass,
                                // again dropping seconds from the stored times.
                                DateTime StartDate = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["StartDate"]).ToShortTimeString());

                                DateTime RegistrStart = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrStart"]).ToShortTimeString());

                                DateTime RegistrEnd = Convert.ToDateTime(i.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrEnd"]).ToShortTimeString());

                                DateTime EndDate = new DateTime();
                                DateTime SignOffEnd = new DateTime();
                                DateTime SignOffStart = new DateTime();
                                // The cross-day flag of the standard work-time row decides whether
                                // its end and sign-off window move to the next day.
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
                                // The earliest record between the standard start and end is taken
                                // as the clock-in. The same records may already have been used in
                                // the first pass.
                                if (userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= StartDate && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= EndDate).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                    start1 = userLogTable.AsEnumerable().Where(p => Convert.ToDateTime(p.Field<DateTime>("RcordDate")) >= StartDate && Convert.ToDateTime(p.Field<DateTime>("RcordDate")) <= EndDate).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                else
                                    //无效
                                    start1 = new DateTime(2000, 1, 1);

                                DateTime end1 = new DateTime();
                                // The latest record inside the standard sign-off window is taken
                                // as the clock-out.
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
                                    if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("EndDate") <= EndDate).Select(li => li["LEID"]).Count() <= 0)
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
                                    // The lateness rule is the same as in the first pass: strictly
                                    // greater than AttRules.LateTime.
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
                                    // Early leaving uses AttRules.LeaveTime with the same argument
                                    // order as in the first pass.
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
                                    // With only a clock-in, lateness is checked first, then the
                                    // missing sign-out is reported unless leave covers it.
                                    if (start1 != new DateTime(2000, 1, 1))    //只有签到
                                    {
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
                                        if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("EndDate") <= EndDate).Select(li => li["LEID"]).Count() <= 0)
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
                                        if (leaveInfoTable.AsEnumerable().Where(p => p.Field<DateTime>("StartDate") >= StartDate && p.Field<DateTime>("EndDate") <= EndDate).Select(li => li["LEID"]).Count() <= 0)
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
    }
}
