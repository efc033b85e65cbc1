/*
 * Records that an employee worked a given shift on a given date, through a record ID, PerID,
 * PerNo, the shift ID and the date. PerNo is a long here but an int in LeaveInfo, RetroactiveInfo,
 * FixedSchedInfo and PersonSchedInfo. Copying it into those classes needs an explicit cast, which
 * throws or wraps for values above Int32.MaxValue depending on the checked context.
 */
using System;

namespace CardReaderManageModel
{
    //职员工时记录类
     public  class PersonWorkTime
    {

       private string _PWTID;
        private string _PerID;
        private long _PerNo;
        private string _SerID;
        private DateTime _PWTDate;

         /// <summary>
         /// 工时记录日期
        /// </summary>
        public DateTime PWTDate
        {
            get{return _PWTDate;}
             set{_PWTDate=value;}
         }

        /// <summary>
        /// 班次唯一标识
        /// </summary>
        public string SerID
        {
            get { return _SerID; }
            set { _SerID = value; }
        }

        /// <summary>
        /// 卡片注册的进公司序号
        /// </summary>
        public long PerNo
        {
            get { return _PerNo; }
            set { _PerNo = value; }
        }

        /// <summary>
        /// 职员唯一标识
        /// </summary>
        public string PerID
        {
            get { return _PerID; }
            set { _PerID = value; }
        }

        /// <summary>
        /// 职员考勤时间记录唯一标识
        /// </summary>
        public string PWTID
        {
            get { return _PWTID; }
            set { _PWTID = value; }
        }
    }
}
