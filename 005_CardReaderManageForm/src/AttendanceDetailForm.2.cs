using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageBLL;
using CardReaderManageModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.XSSF.Util;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;

namespace CardReaderManageForm
{
    public partial class AttendanceDetailForm : Form
    {

        /// <summary>
        /// Adds one person's detail rows to DetailTab for each day in the period. Each day can get
        /// a holiday rest row, a regular row and an extra work time row. Each day's shift is chosen
        /// in this order: a holiday's own shift, then extra work time, then the weekly schedule.
        /// </summary>
        private void BindAttendanceMonth(AttendanceRules AttRules, DateTime cStartDate, DateTime cEndDate, DataRow personDr)
        {
                // A person with no row in personSchedTable gets no rows at all for the period.
                // Only the first matching schedule row is used.
                if (personSchedTable.AsEnumerable().Where(p => p["WUserID"].ToString() == personDr["WUserID"].ToString()).Count() >= 1)
                {
                    var schedDr = personSchedTable.AsEnumerable()
                                        .Where(p => p["WUserID"].ToString() == personDr["WUserID"].ToString()).First();

                // The end date is exclusive, so a period from the 1st to the 31st covers the 1st
                // through the 30th.
                for (DateTime cDate = cStartDate; cDate < cEndDate; cDate = cDate.AddDays(1))
                {
                    // AttType is reset to 1 (regular row) at the start of every day. Rows built
                    // later in the day read it.
                    AttType = 1;
                    bool wToday = false;
                    // DayOfWeek counts Sunday as 0 and Saturday as 6. The WeekDay columns in
                    // weekWriteTable and weekSchedTable are compared against this number.
                    int weekday = Convert.ToInt32(cDate.DayOfWeek);

                    // Only days up to today are reported. Round-tripping through ToShortDateString
                    // drops the time part, so today itself is still included.
                    if (cDate <= Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                    {
                        // These are reset for each day. SerID is the shift used for the regular
                        // row, and wtSerID is the extra work time shift for a second row.
                        // holidayRest marks a day off that gets its own rest row.
                        string HDName = string.Empty;
                        string SerID = string.Empty;
                        string wtSerID = string.Empty;
                        bool holidayRest = false;

                        DataRow DRow = null;

                        // A day counts as a holiday only when a holiday row has both start and end
                        // filled in and starts on this date. A holiday that spans several days
                        // matches only on its first day.
                        if (holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["HDID"]).Count() > 0)
                        {
                            // If the holiday carries its own shift, that shift is used and the
                            // weekly schedule is ignored.
                            if (holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && hl["SerID"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"]).Count() >= 1)
                            {
                                SerID = holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && hl["SerID"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                            }
                            else
                            {
                                // On a holiday with no shift of its own, extra work time set for
                                // this person on this date takes over as the day's shift. wToday
                                // then flags the day as extra work time.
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
                                    // When PSType is 0, the shared weekday flags in weekWriteTable
                                    // decide whether this weekday is a working day. First() throws
                                    // if the table has no row for this weekday.
                                    if (Convert.ToInt32(schedDr["PSType"]) == 0)
                                    {
                                        var wContent = weekWriteTable.AsEnumerable()
                                                              .Where(we => Convert.ToInt32(we["WeekDay"].ToString()) == weekday)
                                                              .Select(we => Convert.ToBoolean(we["WeekContent"])).First();

                                        // On a working weekday that is also a holiday, the
                                        // person's weekly shift is used. A missing weekly shift
                                        // turns the day into a holiday rest day.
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
                                                // No weekly shift on a holiday weekday means a rest
                                                // row is written instead of an attendance row.
                                                holidayRest = true;
                                            }
                                        }
                                        else
                                        {
                                            // A non-working weekday that is also a holiday uses
                                            // the holiday's shift if it has one. Otherwise it
                                            // becomes a rest day.
                                            if (holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && hl["SerID"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"]).Count() >= 1)
                                            {
                                                SerID = holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && hl["SerID"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                                            }
                                            else
                                            {
                                                holidayRest = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For any other PSType, the person's own weekly schedule
                                        // decides directly, with no shared weekday flags.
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
                            

                            // On a day that is not a holiday, the weekly schedule gives the
                            // regular shift. Extra work time is kept separately in wtSerID, so it
                            // produces an extra row rather than replacing the regular one.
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
                                        // A working weekday with no personal weekly shift leaves
                                        // SerID empty. That day gets the "*" placeholder row.
                                        SerID = string.Empty;
                                    }
                                    // Extra work time on a regular working day goes into wtSerID,
                                    // not SerID. The regular row is still built, and an additional
                                    // overtime row follows.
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
                                    // On a non-working weekday, a holiday starting today supplies
                                    // the shift. This filter does not require SerID to be filled,
                                    // so SerID can come out empty here.
                                    if (holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["HDID"]).Count() >= 1)
                                    {
                                        SerID = holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["SerID"].ToString()).First();
                                    }
                                    else
                                    {
                                        // On a non-working weekday with no holiday, extra work
                                        // time becomes the only shift of the day and is stored in
                                        // SerID.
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
                                // For a person-specific schedule, the weekly shift stays the
                                // regular shift. Any extra work time for the date is added on top
                                // through wtSerID.
                                if (weekSchedTable.AsEnumerable()
                                       .Where(ws => Convert.ToInt32(ws["PersonID"].ToString()) == Convert.ToInt32(personDr["WUserID"].ToString())
                                           && Convert.ToInt32(ws["WeekDay"].ToString()) == Convert.ToInt32(cDate.DayOfWeek)).Select(ws => ws["SerID"]).Count() >= 1)
                                {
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
                                    // With no weekly shift for this weekday, extra work time
                                    // becomes the regular shift. If there is none either, the day
                                    // shows the placeholder row.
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

                        // Rest day: one row shows the holiday name in every detail column. First()
                        // requires a holiday row for this date, and holidayRest is only set on
                        // branches where one was found.
                        if (holidayRest)
                        {
                            HDName = holidayTable.AsEnumerable().Where(hl => hl["HDStartTime"].ToString() != "" && hl["HDEndTime"].ToString() != "" && Convert.ToDateTime(hl["HDStartTime"]).ToShortDateString() == cDate.ToShortDateString()).Select(hl => hl["HDName"].ToString()).First();
                            // Setting SerID to the empty Guid string keeps the regular row below
                            // from being added. It is built but only added when SerID is neither
                            // empty nor this value. A rest day therefore yields only this row.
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
                            // Only leave records that both start and end within this calendar day
                            // are listed. A leave spanning midnight or several days is not shown
                            // on any day.
                            if (leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && li["StartDate"].ToString() != "" && li["EndDate"].ToString() != "" && (Convert.ToDateTime(li["StartDate"]) >= Convert.ToDateTime(cDate.ToShortDateString() + " 00:00:00") && Convert.ToDateTime(li["EndDate"]) <= Convert.ToDateTime(cDate.ToShortDateString() + " 23:59:59"))).Select(li => li["LEID"]).Count() > 0)
                            {
                                foreach (var LeavesDR in leaveInfoTable.AsEnumerable().Where(li => Convert.ToInt32(li["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && li["StartDate"].ToString() != "" && li["EndDate"].ToString() != "" && (Convert.ToDateTime(li["StartDate"]) >= Convert.ToDateTime(cDate.ToShortDateString() + " 00:00:00") && Convert.ToDateTime(li["EndDate"]) <= Convert.ToDateTime(cDate.ToShortDateString() + " 23:59:59"))).ToList())
                                {
                                    // ATID 4 records are listed under OverTime without a type
                                    // name. All other ATIDs go under AskLeave with their type name
                                    // from GetAtName.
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
                            // Each entry ends with "/", so the last character is trimmed. For
                            // example, "09:00-10:00 X/14:00-15:00 X/" becomes "09:00-10:00
                            // X/14:00-15:00 X". An empty string is kept as is, because Substring
                            // on it would throw.
                            HRow["AskLeave"] = string.IsNullOrEmpty(Asker) ? Asker : Asker.Substring(0, Asker.Length - 1);
                            HRow["OverTime"] = string.IsNullOrEmpty(Otimer) ? Otimer : Otimer.Substring(0, Otimer.Length - 1);
                            DetailTab.Rows.Add(HRow);
                        }

                        // The regular row for the day. The late, leave and absent counters start
                        // at 0 here.
                        DataRow ADrow = DetailTab.NewRow();
                        ADrow["PerNo"] = personDr["WUserID"];
                        ADrow["PerName"] = personDr["CName"];
                        ADrow["DeptName"] = personDr["DeptName"];
                        ADrow["LateCount"] = 0;
                        ADrow["LeaveCount"] = 0;
                        ADrow["AbsentCount"] = 0;

                        // A filled SerID produces a full attendance row. An empty SerID produces
                        // the "*" placeholder row in the else branch.
                        if (!string.IsNullOrEmpty(SerID))
                        {
                            if (SerID != Guid.Empty.ToString())
                            {
                                // The shift name is shown only if the shift row has both a name
                                // and ETime filled in. Otherwise a single space is written, so the
                                // cell is blank but not empty.
                                if (serviceTable.AsEnumerable().Where(si => si["SerName"].ToString() != "" && si["ETime"].ToString() != "" && si["SerID"].ToString() == SerID).Select(si => si["SerName"].ToString()).Count() >= 1)
                                {
                                    ADrow["Services"] = serviceTable.AsEnumerable().Where(si => si["SerName"].ToString() != "" && si["ETime"].ToString() != "" && si["SerID"].ToString() == SerID).Select(si => si["SerName"].ToString()).First();
                                }
                                else
                                {
                                    ADrow["Services"] = " ";
                                }

                                // A shift can have up to three periods, numbered 1 to 3 by
                                // SerDateNo. Each number fills its own set of six columns. Periods
                                // with any other number are ignored.
                                foreach (var serDate in serviceDateTable.AsEnumerable().Where(su => su["SerID"].ToString() == SerID))
                                {
                                    // Shift times are stored as full dates, so only the time of
                                    // day is kept and placed on cDate.
                                    DateTime StartTime = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["StartDate"]).ToShortTimeString());

                                    DateTime RegistrStart = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["RegistrStart"]).ToShortTimeString());
                                    DateTime RegistrEnd = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["RegistrEnd"]).ToShortTimeString());
                                    DateTime EndTime = new DateTime();
                                    DateTime SignOffEnd = new DateTime();
                                    DateTime SignOffStart = new DateTime();
                                    // For a shift that crosses midnight, the end time and the
                                    // whole sign-off window move to the next day. The start and
                                    // clock-in window stay on cDate. For example, a 22:00 to 06:00
                                    // shift on the 5th ends at 06:00 on the 6th.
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
                                    // The clock-in is the earliest punch inside the registration
                                    // window, with both ends inclusive. Without one, 2000-01-01
                                    // stands for "no punch".
                                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                        punchSart = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                    else
                                        punchSart = new DateTime(2000, 1, 1);

                                    DateTime punchEnd = new DateTime();
                                    // The clock-out is the latest punch inside the sign-off
                                    // window. This is the opposite ordering from clock-in, so
                                    // repeated taps keep the last one.
                                    if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                        punchEnd = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                    else
                                        punchEnd = new DateTime(2000, 1, 1);

                                    if (Convert.ToInt32(serDate["SerDateNo"]) == 1)
                                    {
                                        // When the day also has a separate extra work time shift,
                                        // the regular row is computed with wToday false. The extra
                                        // work flag then applies only to the overtime row.
                                        if (string.IsNullOrEmpty(wtSerID))
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), ADrow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateOne", "DetailOne", "LateMinuteOne", "LeaveDateOne", "LDetailOne", "LeaveMinuteOne", wToday);
                                        else
                                            ComputerDetail(AttRules, Convert.ToInt32(personDr["WUserID"]), ADrow, StartTime, RegistrStart, RegistrEnd, EndTime, SignOffStart, SignOffEnd, punchSart, punchEnd, "AttendanceDateOne", "DetailOne", "LateMinuteOne", "LeaveDateOne", "LDetailOne", "LeaveMinuteOne", false);
                                        // dateNum records the highest period number met so far and
                                        // only ever grows. Period 3 is the maximum, so it is set
                                        // directly.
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

                                // The weekday name is appended to the date shown. The overtime row
                                // further down uses a localized overtime label instead.
                                ADrow["ViewDate"] = cDate.ToShortDateString() + " " + Tools.GetWeekName(weekday);
                                ADrow["AttType"] = AttType;
                                string Asker = string.Empty;
                                string Otimer = string.Empty;
                                // The same same-day leave and overtime listing as on the rest row,
                                // repeated for the regular row.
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
                        }
                        else
                        {
                            // Placeholder row for a day with no shift. "*" marks every clock-in
                            // and clock-out slot, and the detail and minute cells stay empty.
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
                            // Leave is still listed on days without a shift, so recorded leave
                            // shows even when nothing was scheduled.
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

                        // A day that also had extra work time gets a second row, marked with
                        // AttType 2 and the localized overtime label after the date.
                        if (!string.IsNullOrEmpty(wtSerID))
                        {
                            DRow = DetailTab.NewRow();
                            DRow["PerNo"] = personDr["WUserID"];
                            DRow["PerName"] = personDr["CName"];
                            DRow["DeptName"] = personDr["DeptName"];
                            DRow["LateCount"] = 0;
                            DRow["LeaveCount"] = 0;
                            DRow["AbsentCount"] = 0;
                            if (!string.IsNullOrEmpty(SerID))
                            {
                                if (SerID != Guid.Empty.ToString())
                                {
                                    if (serviceTable.AsEnumerable().Where(si => si["SerName"].ToString() != "" && si["ETime"].ToString() != "" && si["SerID"].ToString() == SerID).Select(si => si["SerName"].ToString()).Count() >= 1)
                                    {
                                        DRow["Services"] = serviceTable.AsEnumerable().Where(si => si["SerName"].ToString() != "" && si["ETime"].ToString() != "" && si["SerID"].ToString() == SerID).Select(si => si["SerName"].ToString()).First();
                                    }
                                    else
                                    {
                                        DRow["Services"] = " ";
                                    }
                                    foreach (var serDate in serviceDateTable.AsEnumerable().Where(su => su["SerID"].ToString() == SerID))
                                    {
                                        DateTime StartTime = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["StartDate"]).ToShortTimeString());

                                        DateTime RegistrStart = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["RegistrStart"]).ToShortTimeString());
                                        DateTime RegistrEnd = Convert.ToDateTime(cDate.ToShortDateString() + " " + Convert.ToDateTime(serDate["RegistrEnd"]).ToShortTimeString());
                                        DateTime EndTime = new DateTime();
                                        DateTime SignOffEnd = new DateTime();
                                        DateTime SignOffStart = new DateTime();
                                        // The cross-midnight handling is the same as for the
                                        // regular row. End and sign-off times move to the next
                                        // day.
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
                                        // The punch matching is the same as for the regular row:
                                        // earliest clock-in, latest clock-out, and 2000-01-01 when
                                        // nothing is found.
                                        if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                            punchSart = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= RegistrStart && Convert.ToDateTime(ld["RcordDate"]) <= RegistrEnd).OrderBy(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                        else
                                            punchSart = new DateTime(2000, 1, 1);

                                        DateTime punchEnd = new DateTime();
                                        if (userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd).Select(ld => Convert.ToDateTime(ld["RcordDate"])).Count() >= 1)
                                            punchEnd = userLogTable.AsEnumerable().Where(ld => Convert.ToInt32(ld["PersonID"]) == Convert.ToInt32(personDr["WUserID"]) && Convert.ToDateTime(ld["RcordDate"]) >= SignOffStart && Convert.ToDateTime(ld["RcordDate"]) <= SignOffEnd).OrderByDescending(ld => Convert.ToDateTime(ld["RcordDate"])).Select(ld => Convert.ToDateTime(ld["RcordDate"])).First();
                                        else
                                            punchEnd = new DateTime(2000, 1, 1);

                                        // In the overtime row, wToday is passed through unchanged
                                        // for every period.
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
                                    DRow["ViewDate"] = cDate.ToShortDateString() + LanguageSet.GetLanName("OverTime");
                                    // AttType 2 is set directly here and does not change the
                                    // AttType value shared with the other rows of the day.
                                    DRow["AttType"] = 2;
                                    DetailTab.Rows.Add(DRow);
                                }
                            }
                            else
                            {
                                // Placeholder overtime row. It is used when SerID is empty even
                                // though extra work time was found.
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

    }
}
