/*
 * Holds three string identifiers, LGAGID, LGID and AGID, in unchecked get and set properties.
 * Nothing here links the values to other records, and each starts as null.
 */
namespace CardReaderManageModel
{
   public  class GateLG_AG
    {
        private string _LGAGID;

        public string LGAGID
        {
            get { return _LGAGID; }
            set { _LGAGID = value; }
        }
        private string _LGID;

        public string LGID
        {
            get { return _LGID; }
            set { _LGID = value; }
        }
        private string _AGID;

        public string AGID
        {
            get { return _AGID; }
            set { _AGID = value; }
        }
    }
}
