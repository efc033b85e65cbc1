/*
 * Describes one way of writing weekday names: an ID, an order number, the name text, and a bool
 * for whether this style is used. Nothing here keeps only one style active, so several instances
 * may have WeekContent set to true at the same time.
 */
namespace CardReaderManageModel
{
    //星期书写方式
     public class WeekWriteInfo
    {
        private int _WEID;
        private string _WeekName;
        private bool _WeekContent;
        private int _WeekNo;

        /// <summary>
        /// 星期顺序号
        /// </summary>
        public int WeekNo
        {
            get{return _WeekNo;}
             set{_WeekNo=value;}
         }

         /// <summary>
         /// 是否执行该方式
        /// </summary>
        public bool WeekContent
        {
            get{return _WeekContent;}
            set{_WeekContent=value;}
         }

         /// <summary>
         /// 书写方式
        /// </summary>
        public string WeekName
        {
            get{return _WeekName;}
             set{_WeekName=value;}
        }

         /// <summary>
         /// 星期标识
        /// </summary>
        public int WEID
        {
            get{return _WEID;}
             set{_WEID=value;}
        }
    }
}
