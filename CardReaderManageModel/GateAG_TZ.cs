/*
 * Holds three string identifiers, AGTZID, AGID and TZID, in unchecked get and set properties.
 * Nothing here links the values to other records, and each starts as null.
 */
namespace CardReaderManageModel
{
   public  class GateAG_TZ
    {
        private string _AGTZID;

        public string AGTZID
        {
            get { return _AGTZID; }
            set { _AGTZID = value; }
        }
        private string _AGID;

        public string AGID
        {
            get { return _AGID; }
            set { _AGID = value; }
        }
        private string _TZID;

        public string TZID
        {
            get { return _TZID; }
            set { _TZID = value; }
        }
    }
}
