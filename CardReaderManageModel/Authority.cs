/*
 * Describes one permission by string ID, name and remark. RoleAutInfo carries an AuID with the
 * same description, and this class does nothing beyond holding the three strings.
 */
namespace CardReaderManageModel
{
    //权限类
    public class Authority
    {
        private string _AuID;
        private string _AuName;
        private string _AuRemark;

        //权限备注
        public string AuRemark
        {
            get { return _AuRemark; }
            set { _AuRemark = value; }
        }

        /// <summary>
        /// 权限名称
        /// </summary>
        public string AuName
        {
            get { return _AuName; }
            set { _AuName = value; }
        }
        /// <summary>
        /// 权限标识
        /// </summary>
        public string AuID
        {
            get { return _AuID; }
            set { _AuID = value; }
        }
    }
}
