/*
 * Holds one record of settings as mutable get and set properties, each backed by a private field
 * and doing no validation. Strings and the IP address start as null, numbers as zero and IFStart
 * as false. No property reads or changes another, so callers must keep related values consistent
 * themselves.
 */
namespace CardReaderManageModel
{
    public class DevicrLinkInfo
    {
        private string _DevID;

        public string DevID
        {
            get { return _DevID; }
            set { _DevID = value; }
        }

        private string _DevName;

        public string DevName
        {
            get { return _DevName; }
            set { _DevName = value; }
        }
        private string _DevCom;

        public string DevCom
        {
            get { return _DevCom; }
            set { _DevCom = value; }
        }
        /// <summary>
        /// Baudrate is a plain int with no range check, so zero or negative values are stored as
        /// given.
        /// </summary>
        private int _Baudrate;

        public int Baudrate
        {
            get { return _Baudrate; }
            set { _Baudrate = value; }
        }
        /// <summary>
        /// DataBit, StopBit and CheckMode are bytes. They hold only 0 to 255, and any value in that
        /// range is accepted unchecked.
        /// </summary>
        private byte _DataBit;

        public byte DataBit
        {
            get { return _DataBit; }
            set { _DataBit = value; }
        }
        private byte _StopBit;

        public byte StopBit
        {
            get { return _StopBit; }
            set { _StopBit = value; }
        }
        private byte _CheckMode;

        public byte CheckMode
        {
            get { return _CheckMode; }
            set { _CheckMode = value; }
        }

        private string _DeviceAdd;

        public string DeviceAdd
        {
            get { return _DeviceAdd; }
            set { _DeviceAdd = value; }
        }
        /// <summary>
        /// PassWord is stored and returned as the exact string assigned, with no transformation.
        /// </summary>
        private string _PassWord;

        public string PassWord
        {
            get { return _PassWord; }
            set { _PassWord = value; }
        }
        /// <summary>
        /// Rport is an int with no range check, so it is not limited to 0 to 65535.
        /// </summary>
        private int _Rport;

        public int Rport
        {
            get { return _Rport; }
            set { _Rport = value; }
        }
        private string _IPAddress;

        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }
        private string _LinkType;

        public string LinkType
        {
            get { return _LinkType; }
            set { _LinkType = value; }
        }

        private bool _IFStart;

        public bool IFStart
        {
            get { return _IFStart; }
            set { _IFStart = value; }
        }
        private int _RecordNum;

        public int RecordNum
        {
            get { return _RecordNum; }
            set { _RecordNum = value; }
        }
        /// <summary>
        /// ExitDoorStart and ExitDoorEnd are strings rather than time types, so no format or
        /// start-before-end order is enforced.
        /// </summary>
        private string _ExitDoorStart;

        public string ExitDoorStart
        {
            get { return _ExitDoorStart; }
            set { _ExitDoorStart = value; }
        }
        private string _ExitDoorEnd;

        public string ExitDoorEnd
        {
            get { return _ExitDoorEnd; }
            set { _ExitDoorEnd = value; }
        }
        private int _DoorInOut;

        public int DoorInOut
        {
            get { return _DoorInOut; }
            set { _DoorInOut = value; }
        }
    }
}
