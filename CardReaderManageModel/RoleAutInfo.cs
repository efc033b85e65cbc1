/*
 * Links a role to one permission and holds a view value and an operate value for that pair as
 * ints. RoleID and AuID carry the same string keys as RoleInfo.RoleID and Authority.AuID, and
 * AuTag is a further string tag. Nothing here prevents two entries for the same role and
 * permission, or a nonzero ControlRes while SeeRes is 0.
 */
namespace CardReaderManageModel
{
    //定义权限角色
    public class RoleAutInfo
    {
        private string _RoleAutID;
        private string _RoleID;
        private string _AuID;
        private int _SeeRes;
        private int _ControlRes;
        private string _AuTag;
        /// <summary>
        /// 字段唯一标识
        /// </summary>
        public string AuTag
        {
            get { return _AuTag; }
            set { _AuTag = value; }
        }

        /// <summary>
        /// 权限标识
        /// </summary>
        public string AuID
        {
            get { return _AuID; }
            set { _AuID = value; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        public string RoleID
        {
            get{return _RoleID;}
            set { _RoleID = value; }
        }

         /// <summary>
         /// 角色权限标识
        /// </summary>
        public string RoleAutID
        {
            get{return _RoleAutID;}
             set{_RoleAutID=value;}
        }

        /// <summary>
        /// 操作权限
        /// </summary>
        public int ControlRes
        {
            get{return _ControlRes;}
            set{_ControlRes=value;}
        }

        /// <summary>
        /// 查看权限
        /// </summary>
        public int SeeRes
        {
            get{return _SeeRes;}
             set{_SeeRes=value;}
        }
    }
}
