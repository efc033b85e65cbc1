/*
 * Holds the database version number, a login-allowed flag and a languages string, each as a plain
 * pass-through property.
 */
namespace CardReaderManageModel
{
    //数据库版本
    public class DataVerInfo
    {
        private int _VerID;
        private int _VerContent;
        /// <summary>
        /// Described as 1 for login allowed and 0 for not allowed. Any other integer is stored
        /// without a check.
        /// </summary>
        private int _IFLogin;
        /// <summary>
        /// Free string with no description. It is set and read exactly as given.
        /// </summary>
        private string _Languages;
        public string Languages
        {
            get { return _Languages; }
            set { _Languages = value; }
        }
        public int VerID
        {
            get{return _VerID;}
            set{_VerID=value;}
         }

         /// <summary>
         /// 数据库版本
        /// </summary>
        public int VerContent
        {
            get{return _VerContent;}
            set{_VerContent=value;}
         }

         /// <summary>
         /// 是否可登陆1-是；0-否
        /// </summary>
        public int IFLogin
        {
            get{return _IFLogin;}
            set{_IFLogin=value;}
        }
    }
}
