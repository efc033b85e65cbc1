/*
 * One entry of a wage level table: an integer ID, the string WLID of the wage level it belongs to,
 * a level number, a name and an amount as a double. Several entries can share one WLID with
 * different WLDLevel values. Nothing here enforces that such a pair is unique, or that WLDValue
 * grows with WLDLevel.
 */
namespace CardReaderManageModel
{
    //薪资等级工资明细
     public class WageLevelDetail
    {
        private int _WLDID;
        private string _WLID;
        private int _WLDLevel;
        private string _WLDName;
        private double _WLDValue;
        
        /// <summary>
        /// 薪资等级工资明细表ID
        /// </summary>
        public int WLDID
        {
            get { return _WLDID; }
            set { _WLDID = value; }
        }
         
        /// <summary>
         /// 薪资等级ID
        /// </summary>
        public string WLID
        {
            get{return _WLID;}
             set{_WLID=value;}
        }

         /// <summary>
         /// 薪资等级
         /// </summary>
        public int WLDLevel
        {
            get{return _WLDLevel;}
             set{_WLDLevel=value;}
        }

         /// <summary>
         /// 薪资等级名称
        /// </summary>
        public string WLDName
        {
            get{return _WLDName;}
             set{_WLDName=value;}
        }
         /// <summary>
         /// 薪资等级价值
         /// </summary>
        public double WLDValue
        {
            get{return _WLDValue;}
             set{_WLDValue=value;}
        }

    }
}
