/*
 * Describes one attendance record type by its numeric ID, display name and sequence number. The
 * properties are plain pass-throughs, so ATName may be null and ATNo may repeat across instances.
 */
namespace CardReaderManageModel
{
    //考勤记录类别
     public class AttendanceType
    {
        private int _ATID;
        private string _ATName;
        private int _ATNo;

        /// <summary>
        /// 考勤序号
        /// </summary>
        public int ATNo
        {
            get{return _ATNo;}
             set{_ATNo=value;}
        }

         /// <summary>
         /// 考勤类型名称
        /// </summary>
        public string ATName
        {
            get{return _ATName;}
             set{_ATName=value;}
        }

         /// <summary>
         /// 考勤标识 
        /// </summary>
        public int ATID
        {
            get{return _ATID;}
             set{_ATID=value;}
        }
    }
}
