/*
 * Holds the settings for one attendance report item as integer codes: its number, the attendance
 * record type, the time unit and counting method, a colour, a line-break flag and a flag for
 * whether a unit is set. Each property stores its value with no range check, so a code outside the
 * documented values, such as ARBout = 2, is kept as given. The code that reads this class decides
 * what each value means.
 */
namespace CardReaderManageModel
{
    //考勤报表设置
    public class AttReportSetInfo
    {
        private int _ARID;
        private int _ARNo;
        private int _ARType;
        private int _ARUnit;
        private int _CountType;
        /// <summary>
        /// Held as an int, so whatever colour encoding is stored here must be decoded by the
        /// reader.
        /// </summary>
        private int _ARColor;
        private int _ARBout;
        /// <summary>
        /// Defaults to 0. ARUnit is neither cleared nor checked when this flag is 0, so both values
        /// must be read together.
        /// </summary>
        private int _IFUnit;

        /// <summary>
        /// 是否设置统计时间单位
        /// </summary>
        public int IFUnit
        {
            get{return _IFUnit;}
            set{_IFUnit=value;}
         }
        
        /// <summary>
        /// 换行 0 不换行 1 换行
        /// </summary> 
        public int ARBout
        {
            get { return _ARBout; }
            set { _ARBout = value; }
        }


        /// <summary>
        /// 考勤报表流水
        /// </summary>
        public int ARID
        {
            get{return _ARID;}
            set{_ARID=value;}
        }

            /// <summary>
            /// 编号
            /// </summary>
        public int ARNo
        {
            get { return _ARNo; }
            set { _ARNo = value; }
        }

         /// <summary>
         /// 考勤记录类别
        /// </summary>
        public int ARType
        {
            get{return _ARType;}
             set{_ARType=value;}
        }

         /// <summary>
         /// 统计时间单位
        /// </summary>
        public int ARUnit
        {
            get{return _ARUnit;}
             set{_ARUnit=value;}
        }

         /// <summary>
         /// 统计方式
        /// </summary>
        public int CountType
        {
            get{return _CountType;}
             set{_CountType=value;}
        }
         
        /// <summary>
        /// 考勤报表颜色
        /// </summary>
        public int ARColor
        {
            get{return _ARColor;}
            set{_ARColor=value;}
         }

    }
}
