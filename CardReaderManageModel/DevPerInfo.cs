/*
 * Holds one record of three string identifiers, DevPerID, DevID and PerID, in plain get and set
 * properties that check nothing; each starts as null.
 */
namespace CardReaderManageModel
{
    public class DevPerInfo
    {
        private string _DevPerID;

        public string DevPerID
        {
            get { return _DevPerID; }
            set { _DevPerID = value; }
        }
        private string _DevID;

        public string DevID
        {
            get { return _DevID; }
            set { _DevID = value; }
        }
        private string _PerID;

        public string PerID
        {
            get { return _PerID; }
            set { _PerID = value; }
        }
    }
}
