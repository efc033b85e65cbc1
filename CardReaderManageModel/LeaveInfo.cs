/*
 * Holds one leave application: who applied (PerID and PerNo, plus the department name as text),
 * the reason, the start and end dates, the reviewer, the creation time, and the attendance record
 * type the leave counts as. Start and end are DateTime values while CreateDate is a string, so
 * only the first two can be compared or subtracted directly. Nothing checks that EndDate is not
 * earlier than StartDate, so a reversed range is stored as given.
 */
using System;

namespace CardReaderManageModel
{
    //请假申请类
    public class LeaveInfo
    {
        private string _LEID;
        private string _PerID;
        private int _PerNo;
        private string _DeptName;
        private string _Reason;
        /// <summary>
        /// A DateTime keeps the time of day. For example, midnight of one day subtracted from
        /// midnight of the next gives exactly 1 day, so whether the end day counts is decided by
        /// the code that computes the leave length.
        /// </summary>
        private DateTime _StartDate;
        private DateTime _EndDate;
        private string _ReviewPerson;
        private string _CreateDate;
        /// <summary>
        /// Has the same type and description as AttendanceType.ATID, which links the leave to one
        /// record category.
        /// </summary>
        private int _ATID;
        /// <summary>
        /// 考勤记录类别
        /// </summary>
        public int ATID
        {
            get{return _ATID;}
            set{_ATID=value;}
         }


         /// <summary>
         /// 记录添加时间
        /// </summary>
        public string CreateDate
        {
            get{return _CreateDate;}
             set{_CreateDate=value;}
        }

         /// <summary>
         /// 审核人
        /// </summary>
        public string ReviewPerson
        {
            get{return _ReviewPerson;}
             set{_ReviewPerson=value;}
        }

         /// <summary>
         /// 结束日期
        /// </summary>
        public DateTime EndDate
        {
            get{return _EndDate;}
             set{_EndDate=value;}
         }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        /// <summary>
        /// 请假原因
        /// </summary>
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }

        /// <summary>
        /// 请假人所在部门
        /// </summary>
        public string DeptName
        {
            get { return _DeptName; }
            set { _DeptName = value; }
        }

        /// <summary>
        /// 卡片注册的进公司序号，方便查询关联表
        /// </summary>
        public int PerNo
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
        /// 请假申请唯一标识
        /// </summary>
        public string LEID
        {
            get { return _LEID; }
            set { _LEID = value; }
        }
    }
}
