/*
 * Assigns a shift to one weekday of an employee's fixed weekly schedule. A full week for one
 * person therefore takes several instances that share PerID and PerNo and differ in WeekNo. The
 * person is carried both as the string PerID and as the int PerNo, and nothing here keeps the two
 * in step.
 */
namespace CardReaderManageModel
{
    //职员固定排班类
    public class FixedSchedInfo
    {
        private int _FSID;
        private string _PerID;
        private int _PerNo;
        private int _WeekNo;
        /// <summary>
        /// String shift key. It carries the same name and description as SerID in ServiceInfo and
        /// ServiceDateInfo.
        /// </summary>
        private string _SerID;

        /// <summary>
        /// 标识
        /// </summary>
        public int FSID
        {
            get { return _FSID; }
            set { _FSID = value; }
        }

        /// <summary>
        /// 职员标识
        /// </summary>
        public string PerID
        {
            get { return _PerID; }
            set { _PerID = value; }
        }

        /// <summary>
        /// 卡片注册的进公司序号
        /// </summary>
        public int PerNo
        {
            get { return _PerNo; }
            set { _PerNo = value; }
        }

        /// <summary>
        /// 编号，标识职员排班每周七天的编号
        /// </summary>
        public int WeekNo
        {
            get { return _WeekNo; }
            set { _WeekNo = value; }
        }

        /// <summary>
        /// 班次标识
        /// </summary>
        public string SerID
        {
            get { return _SerID; }
            set { _SerID = value; }
        }
    }
}
