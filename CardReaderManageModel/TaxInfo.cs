/*
 * Holds the income tax threshold as a double with its string ID. Nothing in this class applies it
 * to any amount.
 */
namespace CardReaderManageModel
{
    //个人所得税标准
    public class TaxInfo
    {
        private string _TAXID;
        private double _TAXThreshold;
        public string TAXID
        {
            get { return _TAXID; }
            set { _TAXID = value; }
        }

         /// <summary>
        /// 起征点
        /// </summary>
        public double TAXThreshold
        {
            get{return _TAXThreshold;}
            set{_TAXThreshold=value;}
        }
    }
}
