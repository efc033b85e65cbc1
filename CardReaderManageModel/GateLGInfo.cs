/*
 * Holds one record as unchecked get and set properties: string identifiers and a name, an int
 * number, a raw byte array and a bool flag. The strings and the array start as null, LGNO as zero
 * and IfUp as false.
 */
namespace CardReaderManageModel
{
    public class GateLGInfo
    {
        private string _LGID;

        public string LGID
        {
            get { return _LGID; }
            set { _LGID = value; }
        }
        private string _LGName;

        public string LGName
        {
            get { return _LGName; }
            set { _LGName = value; }
        }
        private int _LGNO;

        public int LGNO
        {
            get { return _LGNO; }
            set { _LGNO = value; }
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
        /// GateLG returns the same array instance that was assigned, so changes made through either
        /// reference show in both. No length is enforced.
        /// </summary>
        private byte[] _GateLG;

        public byte[] GateLG
        {
            get { return _GateLG; }
            set { _GateLG = value; }
        }
        private bool _IfUp;

        public bool IfUp
        {
            get { return _IfUp; }
            set { _IfUp = value; }
        }
    }
}
