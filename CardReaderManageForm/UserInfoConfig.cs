/*
 * Keeps the signed-in user, the role ID, the link type and the database path in static properties,
 * which constructing an instance sets for the whole program.
 */
using CardReaderManageModel;

namespace CardReaderManageForm
{
    /// <summary>
    /// 当前登录用户、数据库类型和数据库路径
    /// </summary>
    public class UserInfoConfig
    {
        public static UserInfo LoginUser { get; set; }

        public static string RoleID { get; set; }

        public static string LinkType { get; set; }

        public static string DBPath { get; set; }

        public UserInfoConfig(UserInfo userInfo, string linkType, string dbPath)
        {
            LoginUser = userInfo;
            // RoleID is read once here, so it does not follow later changes to LoginUser; a null
            // userInfo throws here, after LoginUser has already been set to null.
            RoleID = userInfo.RoleID;
            LinkType = linkType;
            DBPath = dbPath;
        }
    }
}
