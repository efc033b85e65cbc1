/*
 * Holds one record as unchecked get and set properties: string identifiers and a name, an int
 * number, a raw byte array and a bool flag. The strings and the array start as null, AGNo as zero
 * and IfUp as false.
 */
namespace CardReaderManageModel
{
   public  class GateAGInfo
    {
        private string _AGID;

        public string AGID
        {
            get { return _AGID; }
            set { _AGID = value; }
        }
        private string _AGName;

        public string AGName
        {
            get { return _AGName; }
            set { _AGName = value; }
        }
        private int _AGNo;

        public int AGNo
        {
            get { return _AGNo; }
            set { _AGNo = value; }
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
        /// GateAG returns the same array instance that was assigned, so changes made through either
        /// reference show in both. No length is enforced.
        /// </summary>
        private byte[] _GateAG;

        public byte[] GateAG
        {
            get { return _GateAG; }
            set { _GateAG = value; }
        }

        private bool _IfUp;

        public bool IfUp
        {
            get { return _IfUp; }
            set { _IfUp = value; }
        }
    }
}
