/*
 * Bundles one set of attendance rules under the string ARID. It covers the day a month and a week
 * begin, the thresholds for lateness, early leave and absence, the valid windows for signing in
 * and out, how many work hours count as a day, and how late or early records turn into minutes or
 * work hours. Every value is an int with no unit or range enforced here, and each property stores
 * exactly what it is given. The calculation code that reads these fields decides the units and the
 * valid ranges.
 */
namespace CardReaderManageModel
{
     //考勤规则信息类
    public class AttendanceRules
    {
        private string _ARID;
        /// <summary>
        /// Described as the day of the month the attendance period starts. Nothing here limits it
        /// to 1 through 31, so 0 or 40 is stored as given.
        /// </summary>
        private int _MonthStart;
        /// <summary>
        /// The day the week starts. This class does not fix the numbering, for example whether 0 or
        /// 1 means the first weekday.
        /// </summary>
        private int _WeekStart;
        /// <summary>
        /// LateTime and LeaveTime are the late and early-leave rules as ints. Their unit is set by
        /// the code that reads them, not here.
        /// </summary>
        private int _LateTime;
        private int _LeaveTime;
        /// <summary>
        /// RegistrLate and SignoffLeave give the ranges within which a sign-in or sign-off time
        /// still counts as a valid record.
        /// </summary>
        private int _RegistrLate;
        private int _SignoffLeave;
        /// <summary>
        /// LateAbsent and LeaveAbsent say how late, or how early, a record must be before it counts
        /// as absence. AbsentLate and AbsentLeave, per their descriptions, measure against the end
        /// of the shift instead.
        /// </summary>
        private int _LateAbsent;
        private int _LeaveAbsent;
        /// <summary>
        /// Number of work hours that make one day, for example 8. It is an int, so a fractional
        /// figure such as 7.5 cannot be stored.
        /// </summary>
        private int _DayTime;
        private int _AbsentLate;
        private int _AbsentLeave;
        /// <summary>
        /// WorkLate and WorkLeave are described as switching on, with the value 1, the marking of a
        /// lone last sign-in as late or a lone matched record as early leave. Any other value is
        /// stored unchecked.
        /// </summary>
        private int _WorkLate;
        private int _WorkLeave;
        /// <summary>
        /// WorkLateMinute and WorkLeaveMinute hold how many minutes such a lone late or early
        /// record is converted into.
        /// </summary>
        private int _WorkLateMinute;
        private int _WorkLeaveMinute;
        /// <summary>
        /// IFLateWorkTime and IFLeaveWorkTime are int flags paired with LateWorkTime and
        /// LeaveWorkTime. The hours value is kept even while its flag is 0.
        /// </summary>
        private int _IFLateWorkTime;
        private int _LateWorkTime;
        private int _IFLeaveWorkTime;
        private int _LeaveWorkTime;
        /// <summary>
        /// LateOverTime and LeaveOverTime are the limits past which a record is treated as
        /// abnormal. They are separate from LateAbsent and LeaveAbsent, which turn a record into
        /// absence.
        /// </summary>
        private int _LateOverTime;
        private int _LeaveOverTime;

        /// <summary>
        /// 迟退多长时间异常
        /// </summary>
        public int LeaveOverTime
        {
            get { return _LeaveOverTime; }
            set { _LeaveOverTime = value; }
        }

           /// <summary>
           /// 迟到多长时间异常
           /// </summary>
        public int LateOverTime
        {
            get { return _LateOverTime; }
            set { _LateOverTime = value; }
        }

        /// <summary>
        /// 早退计算工作小时
        /// </summary>
        public int LeaveWorkTime
        {
            get { return _LeaveWorkTime; }
            set { _LeaveWorkTime = value; }
        }

        /// <summary>
        /// 早退缺勤是否工作
        /// </summary>
        public int IFLeaveWorkTime
        {
            get { return _IFLeaveWorkTime; }
            set { _IFLeaveWorkTime = value; }
        }

        /// <summary>
        /// 迟到计算工作小时
        /// </summary>
        public int LateWorkTime
        {
            get { return _LateWorkTime; }
            set { _LateWorkTime = value; }
        }

        /// <summary>
        /// 迟到缺勤是否工作
        /// </summary>
        public int IFLateWorkTime
        {
            get { return _IFLateWorkTime; }
            set { _IFLateWorkTime = value; }
        }

        /// <summary>
        /// 早退记录转化分钟
        /// </summary>
        public int WorkLeaveMinute
        {
            get { return _WorkLeaveMinute; }
            set { _WorkLeaveMinute = value; }
        }

        /// <summary>
        /// 最后签收记作迟到分钟
        /// </summary>
        public int WorkLateMinute
        {
            get { return _WorkLateMinute; }
            set { _WorkLateMinute = value; }
        }

        /// <summary>
        /// start值=1有一次匹配记录记作早退
        /// </summary>
        public int WorkLeave
        {
            get { return _WorkLeave; }
            set { _WorkLeave = value; }
        }
        //最后签收start值=1记作迟到
        public int WorkLate
        {
            get { return _WorkLate; }
            set { _WorkLate = value; }
        }
        /// <summary>
        /// 早退到班次结束前多长时间记作缺勤
        /// </summary>
        public int AbsentLeave
        {
            get { return _AbsentLeave; }
            set { _AbsentLeave = value; }
        }

        /// <summary>
        /// 迟到达班次结束后多长时间记作缺勤
        /// </summary>
        public int AbsentLate
        {
            get { return _AbsentLate; }
            set { _AbsentLate = value; }
        }

        /// <summary>
        /// 一天算几个工时
        /// </summary>
        public int DayTime
        {
            get { return _DayTime; }
            set { _DayTime = value; }
        }

        /// <summary>
        /// 早退到多长时间记作缺勤
        /// </summary>
        public int LeaveAbsent
        {
            get { return _LeaveAbsent; }
            set { _LeaveAbsent = value; }
        }

        /// <summary>
        /// 迟到多长时间记作缺勤
        /// </summary>
        public int LateAbsent
        {
            get { return _LateAbsent; }
            set { _LateAbsent = value; }
        }

        /// <summary>
        /// 下班签退时间在此时间范围内可以视为有效记录
        /// </summary>
        public int SignoffLeave
        {
            get { return _SignoffLeave; }
            set { _SignoffLeave = value; }
        }

        /// <summary>
        /// 上班签到时间在此时间范围内可视为有效记录
        /// </summary> 
        public int RegistrLate
        {
            get { return _RegistrLate; }
            set { _RegistrLate = value; }
        }

        /// <summary>
        /// 早退规则
        /// </summary>
        public int LeaveTime
        {
            get { return _LeaveTime; }
            set { _LeaveTime = value; }
        }

        /// <summary>
        /// 迟到规则
        /// </summary>
        public int LateTime
        {
            get { return _LateTime; }
            set { _LateTime = value; }
        }

        /// <summary>
        /// 每周开始日期
        /// </summary>
        public int WeekStart
        {
            get { return _WeekStart; }
            set { _WeekStart = value; }
        }

        /// <summary>
        /// 每月考勤开始日期
        /// </summary>
        public int MonthStart
        {
            get { return _MonthStart; }
            set { _MonthStart = value; }
        }

        /// <summary>
        /// 考勤规则id
        /// </summary>
        public string ARID
        {
            get { return _ARID; }
            set { _ARID = value; }
        }





    }
}
