/*
 * Holds one record of strings, ints, a long and a byte array in unchecked get and set properties.
 */
namespace CardReaderManageModel
{
    public  class PerFingerInfo
    {
        private string _PerFiID;

        public string PerFiID
        {
            get { return _PerFiID; }
            set { _PerFiID = value; }
        }
        private int _FPNo;

        public int FPNo
        {
            get { return _FPNo; }
            set { _FPNo = value; }
        }
        private string _PerID;

        public string PerID
        {
            get { return _PerID; }
            set { _PerID = value; }
        }
        /// <summary>
        /// FPdate returns the same array instance that was assigned, so later changes to that array
        /// show through this property.
        /// </summary>
        private byte[] _FPdate;

        public byte[] FPdate
        {
            get { return _FPdate; }
            set { _FPdate = value; }
        }
        /// <summary>
        /// FPLen is stored on its own and is not computed from FPdate.Length, so callers must keep
        /// the two in step.
        /// </summary>
        private int _FPLen;

        public int FPLen
        {
            get { return _FPLen; }
            set { _FPLen = value; }
        }

        private long _WUserID;

        public long WUserID
        {
            get { return _WUserID; }
            set { _WUserID = value; }
        }

    }
}
