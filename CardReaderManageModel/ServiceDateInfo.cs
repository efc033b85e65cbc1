/*
 * Describes one time segment of a shift. SerID names the shift and SerDateNo orders the segments
 * within it. StartDate and EndDate bound the segment, and RegistrStart/RegistrEnd and
 * SignOffStart/SignOffEnd bound the windows in which sign-in and sign-off are accepted. All eight
 * times are full DateTime values, and nothing here checks that any start lies before its end.
 */
using System;

namespace CardReaderManageModel
{
    //班次明细类
     public class ServiceDateInfo
    {
        private string _SerDateID;
        private DateTime _StartDate;
        private DateTime _EndDate;
        private string _SerID;
        /// <summary>
        /// A shift split into a morning part and an afternoon part has two entries with the same
        /// SerID and different SerDateNo values. Uniqueness of that pair is not enforced here.
        /// </summary>
        private int _SerDateNo;
        private DateTime _RegistrStart;
        private DateTime _RegistrEnd;
        private DateTime _SignOffStart;
        private DateTime _SignOffEnd;
        /// <summary>
        /// For a segment from 22:00 to 06:00, comparing the times of day alone puts the end before
        /// the start. CrossDay is the int that marks this case, and nothing in this class shifts
        /// EndDate to the next day.
        /// </summary>
        private int _CrossDay;

        /// <summary>
        /// 隔天
        /// </summary>
        public int CrossDay
        {
            get { return _CrossDay; }
            set { _CrossDay = value; }
        }

        /// <summary>
        /// 签退结束时间
        /// </summary>
        public DateTime SignOffEnd
        {
            get { return _SignOffEnd; }
            set { _SignOffEnd = value; }
        }

        /// <summary>
        /// 签退开始时间
        /// </summary>
        public DateTime SignOffStart
        {
            get { return _SignOffStart; }
            set { _SignOffStart = value; }
        }

        /// <summary>
        /// 签到结束时间
        /// </summary>
        public DateTime RegistrEnd
        {
            get { return _RegistrEnd; }
            set { _RegistrEnd = value; }
        }

        /// <summary>
        /// 签到开始时间
        /// </summary>
        public DateTime RegistrStart
        {
            get { return _RegistrStart; }
            set { _RegistrStart = value; }
        }

        /// <summary>
        /// 班次顺序号
        /// </summary>
        public int SerDateNo
        {
            get { return _SerDateNo; }
            set { _SerDateNo = value; }
        }

        /// <summary>
        /// 班次标识
        /// </summary>
        public string SerID
        {
            get { return _SerID; }
            set { _SerID = value; }
        }

        /// <summary>
        /// 班次结束时间
        /// </summary>
        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        /// <summary>
        /// 班起开始时间
        /// </summary>
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        /// <summary>
        /// 班次明细唯一标识
        /// </summary>
        public string SerDateID
        {
            get { return _SerDateID; }
            set { _SerDateID = value; }
        }
    }
}
