using System;
using System.Data;
using CardReaderManageDAL;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 角色与权限
    /// </summary>
    public class RoleInfoManager
    {
        public static DataTable GetRole(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.GetRole(sqlconnection, oleconnection);
        }

        public static DataTable GetRoleAutByRoleIDAndAutTag(string RoleID, string AuTag, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.GetRoleAutByRoleIDAndAutTag(RoleID, AuTag, sqlconnection, oleconnection);
        }

        public static DataTable GetAuTagByRoleID(string roleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.GetAuTagByRoleID(roleID, sqlconnection, oleconnection);
        }

        public static bool DeleteRoleInfo(string[] RoleIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.DeleteRoleInfo(RoleIDArray, sqlconnection, oleconnection);
        }
    }
}
