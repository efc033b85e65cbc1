/*
 * Pairs a finance account code with its display name. Both properties pass straight through to
 * their fields, and each stays null until it is assigned.
 */
namespace CardReaderManageModel
{
     //财务科目类
    public class AccountInfo
    {
        
        private string _ACCode;
        private string _ACName;

        /// <summary>
        /// 财务科目编码
        /// </summary>
        public string ACCode
        {
            get { return _ACCode; }
            set { _ACCode = value; }
        }
       

        /// <summary>
        /// 财务科目名称
        /// </summary>
        public string ACName
        {
            get { return _ACName; }
            set { _ACName = value; }
        }
    }
}
