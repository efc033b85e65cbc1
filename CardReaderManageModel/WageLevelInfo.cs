/*
 * Names a wage level by string ID. WageLevelDetail entries point back to it through the same WLID
 * value.
 */
namespace CardReaderManageModel
{
    //薪资等级类
     public class WageLevelInfo
    {
        private string _WLID;
        private string _WLName;
         //定义工资级标识属性
        public string WLID
        {
            get { return _WLID; }
            set { _WLID = value; }
        }

         //定义工资级名称属性
        public string WLName
        {
            get { return _WLName; }
            set { _WLName = value; }
        }
    }
}
