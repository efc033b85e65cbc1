/*
 * Holds one record of two ints and a string name in unchecked get and set properties. The ints
 * start as zero and the name as null.
 */
namespace CardReaderManageModel
{
    public class PerTypeInfo
    {
        private int _PTID;

        public int PTID
        {
            get { return _PTID; }
            set { _PTID = value; }
        }
        private string _PTName;

        public string PTName
        {
            get { return _PTName; }
            set { _PTName = value; }
        }
        private int _PTType;

        public int PTType
        {
            get { return _PTType; }
            set { _PTType = value; }
        }
    }
}
