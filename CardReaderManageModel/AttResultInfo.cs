/*
 * Holds one person's attendance totals for one month: days due and days worked, late and
 * early-leave counts and minutes, travel days, three kinds of overtime, absence, and several leave
 * categories. Every figure is a double, so fractional values such as 0.5 day can be stored. Each
 * property is a plain pass-through with no validation, so negative or inconsistent values, such as
 * RealDay above ShouldDay, are kept as set. ARID, PerNo and ARDate together tell whose record this
 * is and which month it covers.
 */
using System;

namespace CardReaderManageModel
{
    //考勤结果报表
     public class AttResultInfo
    {
        /// <summary>
        /// String identifier that stays null on a new instance until it is assigned.
        /// </summary>
        private string _ARID;
        private int _PerNo;
        /// <summary>
        /// Its description says only the month matters, but a DateTime also keeps the day and the
        /// time. Comparing two ARDate values therefore compares those parts too, unless the caller
        /// reduces both to the same day first.
        /// </summary>
        private DateTime _ARDate;
        /// <summary>
        /// Defaults to 0.0. RealDay and the leave fields are separate values and are not derived
        /// from this one here.
        /// </summary>
        private double _ShouldDay;
        private double _RealDay;
        /// <summary>
        /// Counts are stored as doubles like the durations, so a count of 3 is held as 3.0 and can
        /// be summed with minute values without a cast.
        /// </summary>
        private double _LateNumber;
        private double _LateMinute;
        /// <summary>
        /// LeaveNumber and LeaveMinute describe leaving early, not leave of absence. The leave
        /// categories are the fields from SickLeave onward.
        /// </summary>
        private double _LeaveNumber;
        private double _LeaveMinute;
        private double _TravelDay;
        /// <summary>
        /// OverTime, WeekOverTime and HolidayOverTime are three independent values. Nothing here
        /// adds them up, so any overtime total has to be computed by the caller.
        /// </summary>
        private double _OverTime;
        private double _WeekOverTime;
        private double _HolidayOverTime;
        /// <summary>
        /// AbsentDay and Absence carry separate descriptions, and neither is computed from the
        /// other in this class.
        /// </summary>
        private double _AbsentDay;
        private double _Absence;
        private double _SickLeave;
        /// <summary>
        /// Holds the personal-leave figure, as its property description states.
        /// </summary>
        private double _PublicLeave;
        /// <summary>
        /// This field and the five after it are each a separate leave category with its own double.
        /// None is checked against ShouldDay, so their sum can exceed the days due.
        /// </summary>
        private double _InjuresLeave;
        private double _Marriageleave;
        private double _FuneralLeave;
        private double _MaternityLeave;
        /// <summary>
        /// Default 0.0, as for every numeric field here. A record that was never filled in cannot
        /// be told apart from one with real zeros.
        /// </summary>
        private double _AnnualLeave;

        /// <summary>
        /// 考勤报表标识
        /// </summary>
        public string ARID
        {
            get{return _ARID;}
            set{_ARID=value;}
        }

            /// <summary>
            /// 个人编号
            /// </summary>
        public int PerNo
        {
            get{return _PerNo;}
             set{_PerNo=value;}
        }

         /// <summary>
         /// 统计月份
        /// </summary>
        public DateTime ARDate
        {
            get{return _ARDate;}
            set{_ARDate=value;}
         }

         /// <summary>
         /// 应出勤天数
        /// </summary>
        public double ShouldDay
        {
            get{return _ShouldDay;}
            set{_ShouldDay=value;}
        }

         /// <summary>
         /// 实际出勤天数
        /// </summary>
        public double RealDay
        {
            get{return _RealDay;}
             set{_RealDay=value;}
        }

        

        /// <summary>
        /// 迟到次数
        /// </summary>
        public double LateNumber
        {
            get{return _LateNumber;}
            set{_LateNumber=value;}
        }

        /// <summary>
        /// 迟到分钟
        /// </summary>
        public double LateMinute
        {
            get{return _LateMinute;}
            set{_LateMinute=value;}
        }

         /// <summary>
         /// 早退次数
        /// </summary>
        public double LeaveNumber
        {
            get{return _LeaveNumber;}
             set{_LeaveNumber=value;}
        }

        /// <summary>
        /// 早退分钟
        /// </summary>
        public double LeaveMinute
        {
            get { return _LeaveMinute; }
            set{_LeaveMinute=value;}
        }

         /// <summary>
         /// 出差天数
        /// </summary>
        public double TravelDay
        {
            get{return _TravelDay;}
             set{_TravelDay=value;}
        }

        /// <summary>
        /// 加班时数
        /// </summary>
        public double OverTime
        {
            get{return _OverTime;}
            set{_OverTime=value;}
        }
        
        /// <summary>
        /// 周末加班
        /// </summary>
        public double WeekOverTime
        {
            get{return _WeekOverTime;}
             set{_WeekOverTime=value;}
        }

         /// <summary>
         /// 正常节假日加班
        /// </summary>
        public double HolidayOverTime
        {
            get{return _HolidayOverTime;}
             set{_HolidayOverTime=value;}
        }


         /// <summary>
         /// 旷工天数
        /// </summary>
        public double AbsentDay
        {
            get{return _AbsentDay;}
            set{_AbsentDay=value;}
        }

         /// <summary>
         /// 缺勤
        /// </summary>
        public double Absence
        {
            get{return _Absence;}
            set{_Absence=value;}
        }

        /// <summary>
        /// 病假
        /// </summary>
        public double SickLeave
        {
            get{return _SickLeave;}
             set{_SickLeave=value;}
        }

         /// <summary>
         /// 事假
        /// </summary>
        public double PublicLeave
        {
            get{return _PublicLeave;}
             set{_PublicLeave=value;}
        }

         /// <summary>
         /// 工伤假
        /// </summary>
        public double InjuresLeave
        {
            get{return _InjuresLeave;}
            set{_InjuresLeave=value;}
        }

         /// <summary>
         /// 婚假
        /// </summary>
        public double Marriageleave
        {
            get{return _Marriageleave;}
            set{_Marriageleave=value;}
         }

         /// <summary>
         /// 丧假
        /// </summary>
        public double FuneralLeave
        {
            get{return _FuneralLeave;}
            set{_FuneralLeave=value;}
         }

         /// <summary>
         /// 产假
        /// </summary>
        public double MaternityLeave
        {
            get{return _MaternityLeave;}
            set{_MaternityLeave=value;}
         }
        
        /// <summary>
        /// 年假
        /// </summary>
        public double AnnualLeave
        {
            get{return _AnnualLeave;}
            set{_AnnualLeave=value;}
        }

    }

}
