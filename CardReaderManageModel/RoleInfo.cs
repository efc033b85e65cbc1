/*
 * Describes a role by ID, name, remark and level. UserInfo refers to a role through its own RoleID
 * string. RoleLevel is an int, and this class does not define whether a higher number means more
 * or less access.
 */
namespace CardReaderManageModel
{
    //角色类
    public class RoleInfo
    {
        private string _RoleID;
        private string _RoleName;
        private string _Remark;
        private int _RoleLevel;

        //备注
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        //角色名称
        public string RoleName
        {
            get { return _RoleName; }
            set { _RoleName = value; }
        }

        //角色标识
        public string RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }
        }

        /// <summary>
        /// 角色级别
        /// </summary>
        public int RoleLevel
        {
            get { return _RoleLevel; }
            set { _RoleLevel = value; }
        }
    }
}
