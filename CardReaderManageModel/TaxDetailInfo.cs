/*
 * One bracket of a progressive income tax table: its level, the lower and upper bound of the
 * amount it covers, the rate, and a quick deduction figure. The rate is an int, so a rate of 10
 * percent is stored as 10. Applied in the quick-deduction way, an amount of 5000 at rate 10 with
 * deduction 105 gives 5000 × 10 / 100 − 105 = 395. Whether each bound is inclusive is not set
 * here.
 */
namespace CardReaderManageModel
{
    //个人所得税
    public class TaxDetailInfo
    {
        private int _TaxLevel;
        private double _TaxMinValue;
        private double _TaxMaxValue;
        private int _TaxRate;
        private int _QuickNumber;

        /// <summary>
        /// 税级
        /// </summary>
        public int TaxLevel
        {
            get{return _TaxLevel;}
            set{_TaxLevel=value;}
         }
        
        /// <summary>
        /// 覆盖金额最小值
        /// </summary>
        public double TaxMinValue
        {
            get{return _TaxMinValue;}
             set{_TaxMinValue=value;}
        }

         /// <summary>
         /// 覆盖金额最大值
        /// </summary>
        public double TaxMaxValue
        {
            get{return _TaxMaxValue;}
            set{_TaxMaxValue=value;}
        }

         /// <summary>
         /// 税率数值
        /// </summary>
        public int TaxRate
        {
            get{return _TaxRate;}
             set{_TaxRate=value;}
        }

         /// <summary>
         /// 速算扣除数
        /// </summary>
        public int QuickNumber
        {
            get{return _QuickNumber;}
             set{_QuickNumber=value;}
         }

    }
}
