using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageBLL;
using CardReaderManageModel;
using System.Data;
using System.Runtime.InteropServices;
using AxZSEMSDKLib;
using NPOI.POIFS.FileSystem;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace CardReaderManageForm
{
    public partial class AttendanceAbnormalForm : Form
    {
        /// <summary>
        /// 添加异动数据
        /// </summary>
        /// <param name="AttRules">考勤规则</param>
        /// <param name="personDr">系统人员信业</param>
        private void BindAttendanceChange(AttendanceRules AttRules, DataRow personDr)
        {
            // The start is cut to midnight so the first day is compared by date alone, whatever
            // time of day the picker holds.
            DateTime startTime = Convert.ToDateTime(dtpStart.Value.ToShortDateString());
            // The end is pushed to 23:59:59 so the `t < rangeEnd` loop still visits the chosen end
            // date itself.
            DateTime rangeEnd = Convert.ToDateTime(dtpEndDate.Value.ToShortDateString() + " 23:59:59");
            // Only people with a row in personSchedTable are processed. Everyone else gets no
            // exception records at all.
            if (personSchedTable.AsEnumerable().Where(r => r["WUserID"].ToString() == personDr["WUserID"].ToString()).Count() >= 1)
            {
                // If several schedule rows match this user, only the first decides PSType.
                DataRow schedDr=personSchedTable.AsEnumerable().Where(r => r["WUserID"].ToString() == personDr["WUserID"].ToString()).First();
                // t is always midnight of the day being checked, because startTime is midnight and
                // each step adds whole days.
                for (DateTime t = startTime; t < rangeEnd; t = t.AddDays(1))
                {
                    // Days after today are skipped, so a range running into the future only
                    // reports up to today.
                    if (t <= Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                    {
                        // SerID and wtSerID are reset for each day. Each non-empty one drives its
                        // own pass over serviceDateTable further down, so one day can produce
                        // records from both.
                        string SerID = string.Empty;
                        string wtSerID = string.Empty;
                        // This test covers holiday rows of every user, not only this person. Any
                        // holiday row spanning t sends the day to the holiday branch below.
                        if (holidayTable.AsEnumerable().Where(hl => Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]) >= t).Select(hl => hl["HDID"]).Count() <= 0)
                        {
                            // Only PSType 0 and 1 are handled. For any other value both ids stay
                            // empty and the day produces no records.
                            if (Convert.ToInt32(schedDr["PSType"]) == 0)//按周期类型
                            {
                                // DayOfWeek numbers run from Sunday = 0 to Saturday = 6, so
                                // weekWriteTable must key its WeekDay values the same way.
                                int weekDay = Convert.ToInt32(t.DayOfWeek);
                                // First() throws if weekWriteTable has no row for this weekday, so
                                // all seven days need a row.
                                bool isWork = weekWriteTable.AsEnumerable().Where(we => Convert.ToInt32(we["WeekDay"]) == weekDay).Select(we => Convert.ToBoolean(we["WeekContent"])).First();
                                if (isWork == true)
                                {
                                    // WSEnd gets one day added so the end date counts as a whole
                                    // day. For an end date D, t = D 00:00 passes. The next day's
                                    // midnight, D+1 00:00, also passes because the test is >=.
                                    if (weekSchedTable.AsEnumerable().Where(ws => ws["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(ws["WSStart"]) <= t && Convert.ToDateTime(ws["WSEnd"]).AddDays(1) >= t).Select(ws => ws["SerID"]).Count() >= 1)
                                    {
                                        SerID = weekSchedTable.AsEnumerable().Where(ws => ws["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(ws["WSStart"]) <= t && Convert.ToDateTime(ws["WSEnd"]).AddDays(1) >= t).Select(ws => ws["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // With no weekly assignment on a working weekday, no
                                        // regular shift is checked. A workTimeTab shift found just
                                        // below can still be checked.
                                        SerID = string.Empty;
                                    }
                                    // A workTimeTab match fills wtSerID as well as any SerID, so
                                    // both shift sets can apply to the same day.
                                    if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Count() >= 1)
                                    {
                                        wtSerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Select(wt => wt["SerID"].ToString()).First();
                                    }
                                }
                                else
                                {
                                    // On a non-working weekday, a holiday row for this user
                                    // covering t supplies the shift to check. HDEnd is widened by
                                    // a day as in the other range tests.
                                    if (holidayTable.AsEnumerable().Where(hl => hl["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]).AddDays(1) >= t).Count() >= 1)
                                    {
                                        SerID = holidayTable.AsEnumerable().Where(hl => hl["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]).AddDays(1) >= t).Select(hl => hl["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // If there is no user holiday row, a workTimeTab
                                        // assignment can still put a shift on a non-working
                                        // weekday.
                                        if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Count() >= 1)
                                        {
                                            wtSerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Select(wt => wt["SerID"].ToString()).First();
                                        }
                                        else
                                        {
                                            SerID = string.Empty;
                                        }
                                    }
                                }
                            }
                            else if (Convert.ToInt32(schedDr["PSType"]) == 1)//单周期
                            {
                                // For the single-cycle type the weekday table is not consulted.
                                // Only this user's weekly assignment covering t decides the shift.
                                if (weekSchedTable.AsEnumerable().Where(ws => ws["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(ws["WSStart"]) <= t && Convert.ToDateTime(ws["WSEnd"]).AddDays(1) >= t).Count() >= 1)//为人员设定周期
                                {
                                    SerID = weekSchedTable.AsEnumerable().Where(ws => ws["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(ws["WSStart"]) <= t && Convert.ToDateTime(ws["WSEnd"]).AddDays(1) >= t).Select(ws => ws["SerID"].ToString()).First();
                                    // The workTimeTab shift is added alongside the weekly one and
                                    // is checked in the second pass.
                                    if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Count() >= 1)
                                    {
                                        wtSerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Select(wt => wt["SerID"].ToString()).First();
                                    }
                                }
                                else
                                {
                                    // Without a weekly assignment, the workTimeTab shift is put
                                    // into SerID rather than wtSerID here. It is then checked in
                                    // the first pass only.
                                    if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Count() >= 1)
                                    {
                                        SerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Select(wt => wt["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        SerID = string.Empty;
                                    }
                                }
                            }
                        }
                        else//为人员规定假日
                        {
                            // On a holiday date, only a holiday row for this user supplies a shift
                            // to check. This test uses HDEnd plus one day, while the test above
                            // uses HDEnd as it stands.
                            if (holidayTable.AsEnumerable().Where(hl => hl["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]).AddDays(1) >= t).Count() >= 1)
                            {
                                SerID = holidayTable.AsEnumerable().Where(hl => hl["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(hl["HDStart"]) <= t && Convert.ToDateTime(hl["HDEnd"]).AddDays(1) >= t).Select(hl => hl["SerID"].ToString()).First();
                            }
                            else
                            {
                                // With no user holiday row, a workTimeTab assignment still gets
                                // its shift checked on the holiday.
                                if (workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Count() >= 1)
                                {
                                    wtSerID = workTimeTab.AsEnumerable().Where(wt => wt["UserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(wt["WSStart"]) <= t && Convert.ToDateTime(wt["WSEnd"]).AddDays(1) >= t).Select(wt => wt["SerID"].ToString()).First();
                                }
                                else
                                {
                                    SerID = string.Empty;
                                }
                            }
                        }
                        // An all-zero Guid string is treated the same as no shift, so nothing is
                        // recorded for it.
                        if (!string.IsNullOrEmpty(SerID) && SerID != Guid.Empty.ToString())
                        {
                            // One service row is one clock-in/clock-out pair of the shift, so a
                            // shift with several rows is checked once per row.
                            foreach (DataRow s in serviceDateTable.AsEnumerable().Where(r => r["SerGrade"].ToString() == SerID))
                            {
                                // Each stored time is rebuilt on day t through a round trip by the
                                // current culture's short date and time strings. Seconds are
                                // dropped, so 08:30:45 becomes 08:30.
                                DateTime StartDate = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["StartDate"]).ToShortTimeString());//上班时间
                                DateTime RegistrStart = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrStart"]).ToShortTimeString());//上班签到开始时间
                                DateTime RegistrEnd = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrEnd"]).ToShortTimeString());//上班签到结束时间
                                DateTime EndDate = default(DateTime);//下班时间
                                DateTime SignOffEnd = default(DateTime);//下班签到结束时间
                                DateTime SignOffStart = default(DateTime);//下班签到开始时间
                                // For a cross-day shift, only the clock-out times move to the next
                                // day. The clock-in times stay on day t.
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
                                // RegistrStart is built but never used. The clock-in search runs
                                // from StartDate itself to RegistrEnd.
                                DateTime firstTime = default(DateTime);
                                // Only punches from this shift row's DevSN count, so a punch on
                                // another reader leaves the clock-in missing.
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= StartDate && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                {
                                    // The earliest punch in the window is the clock-in, so a later
                                    // repeat punch cannot raise the late time.
                                    firstTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= StartDate && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                }
                                else
                                {
                                    // This fixed date stands for "no punch". All the branches
                                    // below compare against it, so a real punch with that exact
                                    // value would read as missing.
                                    firstTime = new DateTime(2000, 1, 1);
                                }
                                DateTime endTime = default(DateTime);
                                // The clock-out window runs from SignOffStart to SignOffEnd.
                                // Punches after SignOffEnd are not seen.
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                {
                                    // The latest punch in the window is the clock-out, so the most
                                    // favourable leaving time is used.
                                    endTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                }
                                else
                                {
                                    endTime = new DateTime(2000, 1, 1);
                                }
                                // With neither punch found, approved leave covering the shift
                                // start suppresses both records. Otherwise both a missed clock-in
                                // and a missed clock-out are recorded.
                                if (firstTime == new DateTime(2000, 1, 1) && endTime == new DateTime(2000, 1, 1))//上下班打卡时间都没有的，直接添加为缺勤
                                {
                                    // Only leave with AuditContent 1 counts. Leave in any other
                                    // state does not excuse the missing punches.
                                    if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= StartDate && Convert.ToDateTime(li["LEEnd"]) >= StartDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                    {
                                        // WEContent 0 marks a clock-in request. Any such request
                                        // dated at or after StartDate, on any later day, turns the
                                        // record into an approved one.
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));//添加未刷上班卡的异常记录
                                        }
                                        else
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷上班卡的异常记录
                                        }
                                        // WEContent 1 marks a clock-out request, matched against
                                        // EndDate in the same open-ended way.
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() <= 0)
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
                                    // The first argument is the actual punch and the second the
                                    // scheduled time. Line 198 passes them in the opposite order
                                    // so that it measures early leaving.
                                    int lateTime = Tools.GetTimeNum(firstTime, StartDate);
                                    // The check is strictly greater than, so arriving exactly at
                                    // the allowed lateness is not recorded.
                                    if (lateTime > AttRules.LateTime)
                                    {
                                        // An approved late record needs a clock-in request,
                                        // WEContent 0. No leave check is made here, unlike the
                                        // missing-punch cases.
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate).Select(rt => rt["RTID"]).Count() > 0)
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("Yes"));//添加批准申请的迟到记录
                                        }
                                        else
                                        {
                                            Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("No"));//添加未批准申请的迟到记录
                                        }
                                    }
                                    // Scheduled end comes first and the actual clock-out second,
                                    // which measures how much earlier than EndDate the person
                                    // left.
                                    int leaveTime = Tools.GetTimeNum(EndDate, endTime);
                                    // Leaving exactly at the allowed threshold is not recorded,
                                    // because the check is strictly greater than.
                                    if (leaveTime > AttRules.LeaveTime)
                                    {
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() > 0)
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
                                    // When the clock-in exists, the clock-out is the one missing.
                                    if (firstTime != new DateTime(2000, 1, 1))
                                    {
                                        int lateTime = Tools.GetTimeNum(firstTime, StartDate);
                                        if (lateTime > AttRules.LateTime)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("Yes"));//添加批准申请的迟到记录
                                            }
                                            else
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("No"));//添加未批准申请的迟到记录
                                            }
                                        }
                                        // For a missing clock-out, leave is tested at EndDate
                                        // rather than StartDate, so only leave covering the
                                        // scheduled end excuses it.
                                        if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= EndDate && Convert.ToDateTime(li["LEEnd"]) >= EndDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() <= 0)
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
                                        // When only the clock-out exists, leave covering StartDate
                                        // excuses the missing clock-in. Early leaving is still
                                        // checked afterwards whatever the leave says.
                                        if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= StartDate && Convert.ToDateTime(li["LEEnd"]) >= StartDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));//添加未刷上班卡的异常记录
                                            }
                                            else
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷上班卡的异常记录
                                            }
                                        }
                                        // This runs even when leave excused the missing clock-in,
                                        // so an early clock-out is still recorded.
                                        int leaveTime = Tools.GetTimeNum(EndDate, endTime);
                                        if (leaveTime > AttRules.LeaveTime)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() > 0)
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
                        // This pass repeats the rules above for the shift found in workTimeTab.
                        // Unlike SerID, wtSerID is not compared with the all-zero Guid string.
                        if (!string.IsNullOrEmpty(wtSerID))
                        {
                            // Any rule change made to the SerID pass has to be copied here as
                            // well, or the two shift sources will be judged differently.
                            foreach (DataRow s in serviceDateTable.AsEnumerable().Where(r => r["SerGrade"].ToString() == wtSerID))
                            {
                                // Times are rebuilt on day t exactly as in the first pass,
                                // including the culture-dependent round trip and the loss of
                                // seconds.
                                DateTime StartDate = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["StartDate"]).ToShortTimeString());//上班时间
                                DateTime RegistrStart = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrStart"]).ToShortTimeString());//上班签到开始时间
                                DateTime RegistrEnd = Convert.ToDateTime(t.ToShortDateString() + " " + Convert.ToDateTime(s["RegistrEnd"]).ToShortTimeString());//上班签到结束时间
                                DateTime EndDate = default(DateTime);//下班时间
                                DateTime SignOffEnd = default(DateTime);//下班签到结束时间
                                DateTime SignOffStart = default(DateTime);//下班签到开始时间
                                // Cross-day handling matches the first pass: only the clock-out
                                // times move to day t + 1.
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
                                // The same DevSN restriction and the StartDate-to-RegistrEnd
                                // window apply, so punches before StartDate never count as a
                                // clock-in.
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= StartDate && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                {
                                    firstTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= StartDate && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                }
                                else
                                {
                                    // Same "no punch" marker as the first pass. The comparisons
                                    // below depend on it.
                                    firstTime = new DateTime(2000, 1, 1);
                                }
                                DateTime endTime = default(DateTime);
                                if (userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                {
                                    endTime = userLogTable.AsEnumerable().Where(ld => Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd && ld["WUserID"].ToString() == personDr["WUserID"].ToString() && ld["DevSN"].ToString() == s["DevSN"].ToString()).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                }
                                else
                                {
                                    endTime = new DateTime(2000, 1, 1);
                                }
                                // With neither punch found, the same leave-then-request logic as
                                // the first pass records both missed punches.
                                if (firstTime == new DateTime(2000, 1, 1) && endTime == new DateTime(2000, 1, 1))//上下班打卡时间都没有的，直接添加为缺勤
                                {
                                    if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= StartDate && Convert.ToDateTime(li["LEEnd"]) >= StartDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                    {
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate).Select(rt => rt["RTID"]).Count() <= 0)
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));//添加未刷上班卡的异常记录
                                        }
                                        else
                                        {
                                            AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷上班卡的异常记录
                                        }
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() <= 0)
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
                                    int lateTime = Tools.GetTimeNum(firstTime, StartDate);
                                    if (lateTime > AttRules.LateTime)
                                    {
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate).Select(rt => rt["RTID"]).Count() > 0)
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
                                        if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() > 0)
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
                                    // A single punch: timing is checked on the side that exists,
                                    // and the other side is recorded as missing.
                                    if (firstTime != new DateTime(2000, 1, 1))
                                    {
                                        int lateTime = Tools.GetTimeNum(firstTime, StartDate);
                                        if (lateTime > AttRules.LateTime)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate).Select(rt => rt["RTID"]).Count() > 0)
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("Yes"));//添加批准申请的迟到记录
                                            }
                                            else
                                            {
                                                Late(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, firstTime, LanguageSet.GetLanName("No"));//添加未批准申请的迟到记录
                                            }
                                        }
                                        // The missing clock-out is excused only by approved leave
                                        // covering EndDate.
                                        if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= EndDate && Convert.ToDateTime(li["LEEnd"]) >= EndDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() <= 0)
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
                                        // The missing clock-in is excused only by approved leave
                                        // covering StartDate.
                                        if (leaveInfoTable.AsEnumerable().Where(li => li["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToDateTime(li["LEStart"]) <= StartDate && Convert.ToDateTime(li["LEEnd"]) >= StartDate && Convert.ToInt32(li["AuditContent"]) == 1).Select(li => li["LEID"]).Count() <= 0)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 0 && Convert.ToDateTime(rt["WEDate"]) >= StartDate).Select(rt => rt["RTID"]).Count() <= 0)
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("No"));//添加未刷上班卡的异常记录
                                            }
                                            else
                                            {
                                                AbsentStart(personDr["WUserID"].ToString(), personDr["CName"].ToString(), personDr["DeptName"].ToString(), StartDate, LanguageSet.GetLanName("Yes"));//添加批准申请的未刷上班卡的异常记录
                                            }
                                        }
                                        // Early leaving is checked even when leave excused the
                                        // missing clock-in.
                                        int leaveTime = Tools.GetTimeNum(EndDate, endTime);
                                        if (leaveTime > AttRules.LeaveTime)
                                        {
                                            if (retroactiveTable.AsEnumerable().Where(rt => rt["WUserID"].ToString() == personDr["WUserID"].ToString() && Convert.ToInt32(rt["WEContent"]) == 1 && Convert.ToDateTime(rt["WEDate"]) >= EndDate).Select(rt => rt["RTID"]).Count() > 0)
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
    }
}
