/*
 * Builds a per-person attendance summary from the day rows and tables that AttendanceDetailForm
 * computes, and shows it in a grid. A search click works out the period and the department or
 * person filter, runs Statistic, binds the result, then applies the column check boxes to the new
 * columns. Statistic counts expected, attended, late, early-leave and absent days and distinct
 * retroactive signs, and turns each leave record into minutes, hours or days. The unit is read
 * when Statistic runs, so amounts keep the unit chosen at search time.
 */
using System.Data;
using System.Windows.Forms;
using CardReaderManagerBLL;
using CardReaderManageModel;
using System;
using System.Linq;

namespace CardReaderManageForm {
    /// <summary>
    /// 考勤汇总
    /// </summary>
    public partial class AttendanceSummaryForm : Form {
        private DataGridView dgvAttendance;
        private Panel pnlLoad;
        private Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private RadioButton rdbMinutes;
        private RadioButton rdbHours;
        private RadioButton rbutDays;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private RadioButton rdbPerson;
        private RadioButton rdbDept;
        private DateTimePicker dtpDate;
        private GroupBox groupBox1;
        private RadioButton rdbDay;
        private RadioButton rdbMonth;
        private Button btnSearch;
        private ComboBox cobPerson;
        private Button btnExport;
        private ComboBox cobDept;
        private GroupBox groupBox4;
        /// <summary>
        /// The check boxes in groupBox5 pick grid columns: each one's Tag must match a SummaryTab
        /// column name, except ckbLeave, which maps to LeaveEarly.
        /// </summary>
        private GroupBox groupBox5;
        private CheckBox ckbVacation;
        private CheckBox ckbLeave;
        private CheckBox ckbLate;
        private CheckBox ckbRealDay;
        private CheckBox ckbShouldDay;
        private CheckBox ckbDept;
        private CheckBox ckbPerName;
        private CheckBox ckbPerNo;
        private CheckBox ckbRetroactive;
        private CheckBox ckbOverTime;
        private CheckBox ckbTravel;
        private CheckBox ckbLeave1;
        private CheckBox ckbAbsent;
        private CheckBox ckbIFView;
        private GroupBox label4;
        private GroupBox label3;
        private GroupBox gpDateTimeChange;
        private DateTimePicker dtpEndDate;
        private GroupBox gbWinDate;
        private DateTimePicker dtpStart;
        private RadioButton rdbChange;
        private RadioButton rdbWin;
        private CheckBox ckbAnnualLeave;
        private CheckBox ckbMaternityLeave;
        private CheckBox ckbFuneralLeave;
        private CheckBox ckbMarriageleave;
        private CheckBox ckbInjuresLeave;
        private CheckBox ckbSickLeave;
        private Panel panel1;

        /// <summary>
        /// 资源文件管理对象
        /// </summary>
        System.Resources.ResourceManager rm;
        /// <summary>
        /// 考勤汇总表
        /// </summary>
        DataTable SummaryTab;
        /// <summary>
        /// 当前用户ID
        /// </summary>
        private int WUserID;
        /// <summary>
        /// 部门编号
        /// </summary>
        string DeptID;
        /// <summary>
        /// 释放所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            // components holds only the designer's non-control components; the base call disposes
            // the form and its child controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Linq查询
        /// <summary>
        /// Selector that returns a row's SerID as text.
        /// </summary>
        private static string serID(DataRow row)
        {
            return row["SerID"].ToString();
        }
        private static string wtSerID(DataRow row)
        {
            return row["SerID"].ToString();
        }
        /// <summary>
        /// These RcordDate selectors use Convert.ToDateTime, which throws InvalidCastException when
        /// the cell is DBNull, so each row must hold a date.
        /// </summary>
        private static DateTime ldrTime(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_1(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_2(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }
        private static DateTime ldrTime_7(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_3(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_4(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_5(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_6(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }
        private static DateTime ldrTime_8(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_9(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_10(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }
        private static DateTime ldrTime_11(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }
        /// <summary>
        /// The LEID and RTID selectors return the cell unconverted, DBNull included.
        /// </summary>
        private static object lrWUserId1(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId1(DataRow row)
        {
            return row["RTID"];
        }

        private static object lrWUserId2(DataRow row)
        {
            return row["LEID"];
        }


        private static object rrWUserId2(DataRow row)
        {
            return row["RTID"];
        }


        private static object lrWUserId3(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId3(DataRow row)
        {
            return row["RTID"];
        }

        private static object lrWUserId4(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId4(DataRow row)
        {
            return row["RTID"];
        }

        private static object lrWUserId5(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId5(DataRow row)
        {
            return row["RTID"];
        }
        private static object lrWUserId6(DataRow row)
        {
            return row["LEID"];
        }


        private static object rrWUserId6(DataRow row)
        {
            return row["RTID"];
        }
        private static object lrWUserId7(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId7(DataRow row)
        {
            return row["RTID"];
        }


        private static object lrWUserId8(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId8(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId9(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId10(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId11(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId12(DataRow row)
        {
            return row["RTID"];
        }



        private static DateTime ldrTime_12(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_13(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_14(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_15(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_16(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_17(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }


        private static object rrWUserId13(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId14(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId15(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId16(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId17(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId18(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId19(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId20(DataRow row)
        {
            return row["RTID"];
        }
        #endregion

        #region 窗体与汇总

        /// <summary>
        /// Disposed in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One dialog serves the whole form lifetime and is handed to ExportGrid on every export.
        /// </summary>
        private SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        // 请假类型（ATID）对应的汇总列，列名即显示勾选框的 Tag
        private static readonly string[] leaveColumns = { null, "VacationDay", "Leave1", "Travel", "OverTime", "SickLeave", "InjuresLeave", "Marriageleave", "FuneralLeave", "MaternityLeave", "AnnualLeave" };

        public AttendanceSummaryForm()
        {
            // Tag names the form AttendanceSummary before both the permission call and the
            // language call receive the form.
            InitializeComponent();
            this.Tag = "AttendanceSummary";
            Tools.Permission(this);
            LanguageSet.SetFormLan(this);
        }

        private void AttendanceSummaryForm_Load(object sender, EventArgs e)
        {
            pnlLoad.Visible = false;
            // The department and person lists are filled by the same helper the detail form uses.
            AttendanceDetailForm.BindDeptPerson(cobDept, cobPerson);
            // Applies the initial radio state to the date group boxes without waiting for a
            // change.
            rdbWin_CheckedChanged(sender, e);
        }

        private void rdbWin_CheckedChanged(object sender, EventArgs e)
        {
            // Each date group is visible and usable only while its own radio is checked; if
            // neither radio is checked, both stay hidden.
            gbWinDate.Visible = gbWinDate.Enabled = rdbWin.Checked;
            gpDateTimeChange.Visible = gpDateTimeChange.Enabled = rdbChange.Checked;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime start, end;
                // The shared helper turns the day/month/range radios and the three pickers into
                // start and end; below, end is exclusive for retroactive signs.
                AttendanceDetailForm.SearchPeriod(rdbChange.Checked, rdbDay.Checked, dtpDate.Value, dtpStart.Value, dtpEndDate.Value, out start, out end);
                DeptID = rdbDept.Checked ? Convert.ToString(cobDept.SelectedValue) : null;
                // Convert.ToInt32 turns a null SelectedValue into 0, and 0 is passed on as null,
                // meaning no person filter.
                WUserID = rdbPerson.Checked ? Convert.ToInt32(cobPerson.SelectedValue) : 0;
                dgvAttendance.DataSource = Statistic(start, end, DeptID, WUserID == 0 ? null : (object)WUserID);
                // Applies the check box visibility and unit headers to the newly bound columns.
                ckbPerNo_CheckedChanged(sender, e);
            }
            catch (Exception ee)
            {
                // Failures are logged with the method name and context and reported with a
                // localized message; nothing is rethrown, and the grid keeps its old source if
                // binding was never reached.
                CardReaderManageModel.ToolsHelper.ErorrLogSet(ee, "AttendanceSummaryForm.btnSearch_Click(object,EventArgs)", DateTime.Now, "考勤汇总统计");
                MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 按明细报表的计算（AttendanceDetailForm）逐人汇总：应到、实到（请假的日子不算）、迟到、早退、旷工次数，
        /// 各类请假按所选单位（请假按当天班次的工作时间计，加班按时长），期间内的补签次数
        /// </summary>
        public DataTable Statistic(DateTime start, DateTime end, object deptID, object wUserID)
        {
            DataTable detailTab, leaveTab, retroTab, persons, weekSched, serviceDate;
            // The detail form is created only to run its calculation; every table needed is taken
            // from it before the using block disposes it.
            using (AttendanceDetailForm detail = new AttendanceDetailForm())
            {
                detailTab = detail.Statistic(start, end, deptID, wUserID);
                // These indices must match the detail form's allTables layout: 9 persons, 8 leave
                // records, 10 retroactive signs, 3 daily schedule, 5 shift segments.
                persons = detail.allTables[9]; leaveTab = detail.allTables[8]; retroTab = detail.allTables[10];
                weekSched = detail.allTables[3]; serviceDate = detail.allTables[5];
            }
            // Every call builds a fresh table and replaces the previous result held in SummaryTab.
            SummaryTab = new DataTable();
            foreach (string col in new[] { "Number", "Name", "Dept" }) SummaryTab.Columns.Add(col);
            foreach (string col in new[] { "ShouldDay", "RealDay", "Late", "LeaveEarly", "Absent", "Reciro" }) SummaryTab.Columns.Add(col, typeof(int));
            // Leave columns start at index 1 of leaveColumns, because index 0 is null so that each
            // ATID can index the array directly.
            foreach (string col in leaveColumns.Skip(1)) SummaryTab.Columns.Add(col, typeof(double));
            // Detail rows carry localized text, so these labels must match the ones the detail
            // form wrote.
            string overTime = LanguageSet.GetLanName("OverTime"), nulls = LanguageSet.GetLanName("Nulls");
            foreach (DataRow personDr in AttendanceDetailForm.Persons(persons, deptID, wUserID))
            {
                string no = personDr["WUserID"].ToString();
                // 明细中的加班行：ViewDate 为日期紧接“加班”，不带星期
                var days = detailTab.AsEnumerable().Where(d => d["PerNo"].ToString() == no && d["Services"].ToString() != nulls && d["ViewDate"].ToString() != d["ViewDate"].ToString().Split(' ')[0] + overTime).ToList();
                // ShouldDay counts the kept rows, and RealDay counts those with zero AbsentCount
                // and no OnLeaveCount. Late, LeaveEarly and Absent are sums whose cells must hold
                // numbers. Reciro counts distinct RTIDs dated in [start, end), so several rows of
                // one retroactive sign count once.
                DataRow dr = SummaryTab.Rows.Add(no, personDr["CName"], personDr["DeptName"], days.Count, days.Count(d => Convert.ToInt32(d["AbsentCount"]) == 0 && d["OnLeaveCount"] == DBNull.Value),
                    days.Sum(d => Convert.ToInt32(d["LateCount"])), days.Sum(d => Convert.ToInt32(d["LeaveCount"])), days.Sum(d => Convert.ToInt32(d["AbsentCount"])),
                    retroTab.AsEnumerable().Where(r => r["WUserID"].ToString() == no && Convert.ToDateTime(r["RTDate"]) >= start && Convert.ToDateTime(r["RTDate"]) < end).Select(r => r["RTID"]).Distinct().Count());
                foreach (DataRow li in leaveTab.AsEnumerable().Where(l => l["WUserID"].ToString() == no))
                {
                    int atID = Convert.ToInt32(li["ATID"]);
                    // An ATID outside 1..10 has no summary column and is ignored.
                    if (atID < 1 || atID >= leaveColumns.Length) continue;
                    DateTime ls = Convert.ToDateTime(li["StartDate"]), le = Convert.ToDateTime(li["EndDate"]);
                    // Default measure is the whole span in minutes plus Tools.GetDayNum's day
                    // count; only ATID 4, the OverTime column, keeps it.
                    double minutes = (le - ls).TotalMinutes, dayNum = Tools.GetDayNum(le, ls);
                    if (atID != 4)
                    {
                        // 请假：与当天班次各时段重叠的时长，一天为当天班次各时段的总时长
                        minutes = dayNum = 0;
                        // Covers this person's scheduled days from the leave's start date through
                        // its end moment.
                        foreach (DataRow ws in weekSched.AsEnumerable().Where(w => w["WUserID"].ToString() == no && Convert.ToDateTime(w["SerDate"]) >= ls.Date && Convert.ToDateTime(w["SerDate"]) <= le))
                        {
                            double on = 0, shift = 0;
                            // Shift segments of that day's service are fetched with a
                            // DataTable.Select filter on SerID.
                            foreach (DataRow sd in serviceDate.Select("SerID='" + ws["SerID"] + "'"))
                            {
                                // Each segment is placed on the scheduled date by its start time
                                // of day and keeps its own length, so a segment that runs past
                                // midnight ends on the next day.
                                DateTime s = Convert.ToDateTime(ws["SerDate"]) + Convert.ToDateTime(sd["StartDate"]).TimeOfDay, e = s + (Convert.ToDateTime(sd["EndDate"]) - Convert.ToDateTime(sd["StartDate"]));
                                // Overlap of the segment with the leave, clipped to zero when they
                                // do not meet.
                                on += Math.Max(0, ((e < le ? e : le) - (s > ls ? s : ls)).TotalMinutes);
                                shift += (e - s).TotalMinutes;
                            }
                            minutes += on;
                            // Adds the covered fraction of the day's shift. Example: segments
                            // 09:00–12:00 and 13:00–18:00 give a shift of 480; leave 09:00–12:00
                            // gives on 180, so dayNum rises by 0.375.
                            dayNum += on / shift;
                        }
                    }
                    // Rounding is applied to each record before summing; 180 minutes gives 3.0
                    // hours, and 0.375 days gives 0.4.
                    double amount = rdbMinutes.Checked ? minutes : rdbHours.Checked ? Math.Round(minutes / 60, 1) : Math.Round(dayNum, 1);
                    // Amounts of the same type add up, starting from 0 when the cell is DBNull;
                    // types with no records stay DBNull.
                    dr[leaveColumns[atID]] = (dr[leaveColumns[atID]] == DBNull.Value ? 0 : Convert.ToDouble(dr[leaveColumns[atID]])) + amount;
                }
            }
            return SummaryTab;
        }

        private void ckbPerNo_CheckedChanged(object sender, EventArgs e)
        {
            // Before the first search there are no columns to adjust.
            if (dgvAttendance.DataSource == null) return;
            // The unit label follows the same radios that chose the unit in Statistic; the days
            // label uses the key rbutDays.
            string unit = LanguageSet.GetLanName(rdbMinutes.Checked ? "Minutes" : rdbHours.Checked ? "Hours" : "rbutDays");
            foreach (CheckBox ckb in groupBox5.Controls.OfType<CheckBox>())
            {
                DataGridViewColumn col = dgvAttendance.Columns[ckb == ckbLeave ? "LeaveEarly" : ckb.Tag.ToString()];
                // Check boxes whose name matches no column are skipped.
                if (col == null) continue;
                col.Visible = ckb.Checked;
                // Headers are rebuilt from the localized column name each time; the unit is
                // appended only to leave columns, and only while ckbIFView is checked.
                col.HeaderText = LanguageSet.GetLanName(col.Name) + (ckbIFView.Checked && leaveColumns.Contains(col.Name) ? "(" + unit + ")" : string.Empty);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export is handed to the detail form's helper, with the localized summary title.
            AttendanceDetailForm.ExportGrid(dgvAttendance, saveFileDialog1, LanguageSet.GetLanName("AttendanceSummary"));
        }

        #endregion
    }
}
