/*
 * Holds one record of int and string values in unchecked get and set properties. Numbers start as
 * zero and PerID as null.
 */
namespace CardReaderManageModel
{
   public class PerGateAGInfo
    {
        private int _PGID;

        public int PGID
        {
            get { return _PGID; }
            set { _PGID = value; }
        }
        private int _AGNo;

        public int AGNo
        {
            get { return _AGNo; }
            set { _AGNo = value; }
        }
        private string _PerID;

        public string PerID
        {
            get { return _PerID; }
            set { _PerID = value; }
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
    }
}
