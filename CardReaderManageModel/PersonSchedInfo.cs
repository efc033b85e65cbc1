/*
 * Describes one temporary schedule entry for an employee. It is identified by the string PSID and
 * tied to the person through both PerID and PerNo. PSType holds a work-hour type code whose values
 * are not defined here, and CreateDate is a string, not a DateTime.
 */
namespace CardReaderManageModel
{
    //职员临时排班类
    public class PersonSchedInfo
    {
        private string _PSID;

        /// <summary>
        /// 排班标识
        /// </summary>
        public string PSID
        {
            get { return _PSID; }
            set { _PSID = value; }
        }
        private string _PerID;

        /// <summary>
        /// 职员唯一标识
        /// </summary>
        public string PerID
        {
            get { return _PerID; }
            set { _PerID = value; }
        }
        private int _PerNo;

        /// <summary>
        /// 卡片注册的进公司序号
        /// </summary>
        public int PerNo
        {
            get { return _PerNo; }
            set { _PerNo = value; }
        }
        private string _CreateDate;

        /// <summary>
        /// 添加日期
        /// </summary>
        public string CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }
        /// <summary>
        /// Int code with no range check. A value that no reader recognises is still stored.
        /// </summary>
        private int _PSType;

         /// <summary>
         /// 工时类型
        /// </summary>
        public int PSType
        {
            get { return _PSType; }
            set { _PSType = value; }
        }

    }
}
