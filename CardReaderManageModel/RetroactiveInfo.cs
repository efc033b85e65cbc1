/*
 * Holds one application to add a missed attendance record: the applicant (PerID, PerNo and
 * department name), the reason, the attendance day concerned, the reviewer and the creation time.
 * It has the same shape as LeaveInfo, except that a single RTDate replaces the start and end dates
 * and there is no attendance type. RTDate is a DateTime and keeps its time part, so a value at
 * 09:00 does not equal the same day at midnight. Matching it to a day needs .Date or an equivalent
 * comparison.
 */
using System;

namespace CardReaderManageModel
{
    //补签申请
    public class RetroactiveInfo
    {
        private string _RTID;
        private string _PerID;
        private int _PerNo;
        private string _DeptName;
        private string _Reason;
        private DateTime _RTDate;
        private string _ReviewPerson;
        /// <summary>
        /// Stored as a string, unlike RTDate, so it cannot be compared as a time without parsing.
        /// </summary>
        private string _CreateDate;

        /// <summary>
        /// 卡片注册的进公司序号，方便查询关联表
        /// </summary>
        public int PerNo
        {
            get{return _PerNo;}
             set{_PerNo=value;}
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
         /// 考勤日
        /// </summary>
        public DateTime RTDate
        {
            get{return _RTDate;}
            set{_RTDate=value;}
            }

         /// <summary>
         /// 补签原因
        /// </summary>
        public string Reason
        {
            get{return _Reason;}
            set{_Reason=value;}
         }

         /// <summary>
         /// 补签人所在部门
        /// </summary>
        public string DeptName
        {
            get{return _DeptName;}
             set{_DeptName=value;}
        }

         /// <summary>
         /// 职员唯一标识
        /// </summary>
        public string PerID
        {
            get{return _PerID;}
             set{_PerID=value;}
         }

         /// <summary>
         /// 补签申请唯一标识
        /// </summary>
        public string RTID
        {
            get{return _RTID;}
             set{_RTID=value;}
        }
    }
}
