/*
 * Holds one record in unchecked get and set properties. Its timestamp is split into six separate
 * strings and it carries several int codes. Nothing combines the parts into a date or validates
 * them, so callers must parse each string.
 */
namespace CardReaderManageModel
{
    public  class UserLogInfo
    {
        private string _ULID;

        public string ULID
        {
            get { return _ULID; }
            set { _ULID = value; }
        }
        /// <summary>
        /// WUserID is an int here, while PersonInfo declares it as long, so copying from there
        /// needs an explicit cast.
        /// </summary>
        private int _WUserID;

        public int WUserID
        {
            get { return _WUserID; }
            set { _WUserID = value; }
        }
        /// <summary>
        /// LYeser, LMonth and LDay are independent strings. For example, LMonth set to "13" is
        /// stored as is, because nothing checks it.
        /// </summary>
        private string _LYeser;

        public string LYeser
        {
            get { return _LYeser; }
            set { _LYeser = value; }
        }
        private string _LMonth;

        public string LMonth
        {
            get { return _LMonth; }
            set { _LMonth = value; }
        }
        private string _LDay;

        public string LDay
        {
            get { return _LDay; }
            set { _LDay = value; }
        }
        /// <summary>
        /// LAction, LStatus and JobCode are ints with no allowed set of values, and each starts at
        /// zero.
        /// </summary>
        private int _LAction;

        public int LAction
        {
            get { return _LAction; }
            set { _LAction = value; }
        }
        private int _LStatus;

        public int LStatus
        {
            get { return _LStatus; }
            set { _LStatus = value; }
        }
        private int _JobCode;

        public int JobCode
        {
            get { return _JobCode; }
            set { _JobCode = value; }
        }
        /// <summary>
        /// LHour, LMinute and LSecond are also free strings, so a value such as "61" in LMinute is
        /// accepted.
        /// </summary>
        private string _LHour;

        public string LHour
        {
            get { return _LHour; }
            set { _LHour = value; }
        }
        private string _LMinute;

        public string LMinute
        {
            get { return _LMinute; }
            set { _LMinute = value; }
        }
        private string _LSecond;

        public string LSecond
        {
            get { return _LSecond; }
            set { _LSecond = value; }
        }
        private string _DevID;

        public string DevID
        {
            get { return _DevID; }
            set { _DevID = value; }
        }

    }
}
