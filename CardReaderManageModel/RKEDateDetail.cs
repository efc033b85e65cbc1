/*
 * Holds one record of three strings and two ints in unchecked get and set properties. The strings
 * start as null and the ints as zero.
 */
namespace CardReaderManageModel
{
  public  class RKEDateDetail
    {
        private string _RKEDelID;

        public string RKEDelID
        {
            get { return _RKEDelID; }
            set { _RKEDelID = value; }
        }
        private string _RKEID;

        public string RKEID
        {
            get { return _RKEID; }
            set { _RKEID = value; }
        }
        private string _DateContent;

        public string DateContent
        {
            get { return _DateContent; }
            set { _DateContent = value; }
        }
        /// <summary>
        /// StatTime and EndTime are plain ints with no unit or range enforced, and EndTime is not
        /// required to be at least StatTime.
        /// </summary>
        private int _StatTime;

        public int StatTime
        {
            get { return _StatTime; }
            set { _StatTime = value; }
        }
        private int _EndTime;

        public int EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
    }
}
