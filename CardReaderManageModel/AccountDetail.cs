/*
 * Holds one link between a finance account code (ACCode) and a wage item code (WPCode), together
 * with a stored total and the text of the formula for that total. Each property reads and writes
 * its own field with no checks, so a null code or an empty formula is kept as given.
 */
namespace CardReaderManageModel
{
    //财政科目明细
     public class AccountDetail
    {
        private int _ADID;
        private string _ACCode;
        private string _WPCode;
        /// <summary>
        /// Defaults to 0.0 until set. Nothing in this class evaluates CountFurmula to fill it in,
        /// so the total and the formula can disagree.
        /// </summary>
        private double _WPValue;
        private string _CountFurmula;

        /// <summary>
        /// 明细标识
        /// </summary>
        public int ADID
        {
            get{return _ADID;}
             set{_ADID=value;}
        }

         /// <summary>
         /// 财政科目编号
        /// </summary>
        public string ACCode
        {
            get{return _ACCode;}
             set{_ACCode=value;}
        }

        /// <summary>
        /// 薪资项目编码
        /// </summary>
        public string WPCode
        {
            get{return _WPCode;}
            set{_WPCode=value;}
         }

        /// <summary>
        /// 合计结果
        /// </summary>
        public double WPValue
        {
            get{return _WPValue;}
            set{_WPValue=value;}
         }

         /// <summary>
         /// 合计公式
        /// </summary>
        public string CountFurmula
        {
            get{return _CountFurmula;}
             set{_CountFurmula=value;}
         }

    }
}
