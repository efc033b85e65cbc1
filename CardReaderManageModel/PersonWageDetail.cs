/*
 * One line of an employee's wage: an integer ID, the string PWID, the amount as a double, and the
 * wage item's code and name. The item name is carried as its own string next to the code, so it
 * can differ from the name held in WagePorjetInfo if either side changes.
 */
namespace CardReaderManageModel
{
    //职员薪资项目具体
     public class PersonWageDetail
    {
        private int _WDID;
        //定义薪资项目编码全局变量
        private string _PWID;
        //定义薪资金额全局变量
        private double _PWValue;
        //定义薪资项目编码全局变量
        private string _WPCode;
        //定义薪资项目名称全局变量
        private string _WPName;
        /// <summary>
        /// 薪资项目名称属性
        /// </summary>
        public string WPName
        {
            get { return _WPName; }
            set { _WPName = value; }
        }

         /// <summary>
         /// 薪资项目编码属性
         /// </summary>
        public string WPCode
        {
            get { return _WPCode; }
            set { _WPCode = value; }
        }

        //职员薪资明细标识  自增长ID
        public int WDID
        {
            get { return _WDID; }
            set { _WDID = value; }
        }

        //薪资项目编码属性
        public string PWID
        {
            get { return _PWID; }
            set { _PWID = value; }
        }
        //薪资金额属性
        public double PWValue
        {
            get{return _PWValue;}
            set{_PWValue=value;}
         }

    }
}
