/*
 * Holds one record of string identifiers, a name, an int number and a bool flag in unchecked get
 * and set properties. The strings start as null, RKENo as zero and IfUp as false.
 */
namespace CardReaderManageModel
{
    public class RKEDateInfo
    {
        private string _RKEID;

        public string RKEID
        {
            get { return _RKEID; }
            set { _RKEID = value; }
        }
        private string _RKEName;

        public string RKEName
        {
            get { return _RKEName; }
            set { _RKEName = value; }
        }
        private int _RKENo;

        public int RKENo
        {
            get { return _RKENo; }
            set { _RKENo = value; }
        }
        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        private string _DevID;

        public string DevID
        {
            get { return _DevID; }
            set { _DevID = value; }
        }

        /// <summary>
        /// IfUp is an independent flag, and nothing here changes it when other properties are set.
        /// </summary>
        private bool _IfUp;

        public bool IfUp
        {
            get { return _IfUp; }
            set { _IfUp = value; }
        }
    }
}
