/*
 * Holds one record of descriptive strings, int counters and byte settings in unchecked get and set
 * properties. No property is derived from another, so related values must be kept consistent by
 * the caller.
 */
namespace CardReaderManageModel
{
    public class System_Info
    {
        private string _CDID;

        public string CDID
        {
            get { return _CDID; }
            set { _CDID = value; }
        }
        private string _CDeviceName;

        public string CDeviceName
        {
            get { return _CDeviceName; }
            set { _CDeviceName = value; }
        }

        private string _CSerialNumber;

        public string CSerialNumber
        {
            get { return _CSerialNumber; }
            set { _CSerialNumber = value; }
        }
        private string _CFireware;

        public string CFireware
        {
            get { return _CFireware; }
            set { _CFireware = value; }
        }
        private string _CManufactory;

        public string CManufactory
        {
            get { return _CManufactory; }
            set { _CManufactory = value; }
        }
        /// <summary>
        /// CManufactureDate is a string, so it is never parsed and no date format is enforced.
        /// </summary>
        private string _CManufactureDate;

        public string CManufactureDate
        {
            get { return _CManufactureDate; }
            set { _CManufactureDate = value; }
        }
        /// <summary>
        /// DWMaxFingerNum is a plain int with no range check, so zero or negative values are
        /// accepted.
        /// </summary>
        private int _DWMaxFingerNum;

        public int DWMaxFingerNum
        {
            get { return _DWMaxFingerNum; }
            set { _DWMaxFingerNum = value; }
        }
        /// <summary>
        /// DWSerialaNumber is an int kept separately from the string CSerialNumber. Neither is
        /// derived from the other.
        /// </summary>
        private int _DWSerialaNumber;

        public int DWSerialaNumber
        {
            get { return _DWSerialaNumber; }
            set { _DWSerialaNumber = value; }
        }
        /// <summary>
        /// CBootMenuPic and CMenuBackGround are bytes, limited to 0 to 255, and any value in that
        /// range is accepted unchecked.
        /// </summary>
        private byte _CBootMenuPic;

        public byte CBootMenuPic
        {
            get { return _CBootMenuPic; }
            set { _CBootMenuPic = value; }
        }
        private byte _CMenuBackGround;

        public byte CMenuBackGround
        {
            get { return _CMenuBackGround; }
            set { _CMenuBackGround = value; }
        }
        private string _DevID;

        public string DevID
        {
            get { return _DevID; }
            set { _DevID = value; }
        }
        /// <summary>
        /// MacAdd is stored as any string, so no address format is checked.
        /// </summary>
        private string _MacAdd;

        public string MacAdd
        {
            get { return _MacAdd; }
            set { _MacAdd = value; }
        }
        /// <summary>
        /// RecordNumber is an independent int that starts at zero, and nothing here updates it.
        /// </summary>
        private int _RecordNumber;

        public int RecordNumber
        {
            get { return _RecordNumber; }
            set { _RecordNumber = value; }
        }
    }
}
