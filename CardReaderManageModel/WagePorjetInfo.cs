/*
 * Defines one wage item: code, name, type, how many decimals to show, how extra digits are cut
 * off, and whether to show the item. The cut-off codes are 0 for round, 2 for round up and 1 for
 * round down, so they do not run in name order. For 2.346 at two decimals, the codes give 2.35
 * (0), 2.35 (2) and 2.34 (1). IFView is 1 to show and 0 to hide, and any other value is stored
 * unchecked.
 */
namespace CardReaderManageModel
{
    //薪资项目信息表
     public class WagePorjetInfo
    {
        private string _WPCode;
        private string _WPName;
        private int _WPType;
        private int _ViewDigit;
        private int _TruncationType;
        private int _IFView;

        /// <summary>
        /// 薪资项目编码
        /// </summary>
        public string WPCode
        {
            get{return _WPCode;}
            set{_WPCode=value;}
         }

         /// <summary>
         /// 薪资项目名称
        /// </summary>
        public string WPName
        {
            get{return _WPName;}
             set{_WPName=value;}
        }

        /// <summary>
        /// 项目类型
        /// </summary>
        public int WPType
        {
            get{return _WPType;}
             set{_WPType=value;}
        }

         /// <summary>
         ///保留小数位数
        /// </summary>
        public int ViewDigit
        {
            get{return _ViewDigit;}
            set{_ViewDigit=value;}
         }

        /// <summary>
        ///四舍五入类型0表示ROUND2表示ROUNDUP1表示ROUNDDOWN
        /// </summary>
        public int TruncationType
        {
            get{return _TruncationType;}
             set{_TruncationType=value;}
        }

         /// <summary>
         /// 是否显示 1：显示，0：不显示
        /// </summary>
        public int IFView
        {
            get{return _IFView;}
             set{_IFView=value;}
         }

    }
}
