/*
 * Forwards system-user lookups to UserInfoService with the same arguments and returns its results
 * unchanged.
 */
using System;
using System.Data;
using CardReaderManageDAL;
using CardReaderManageModel;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 系统用户
    /// </summary>
    public class UserInfoManager
    {
        /// <summary>
        /// Returns a UserInfo object from the service, unlike the other two methods here, which
        /// give a table and an int.
        /// </summary>
        public static UserInfo VUserName(string UserName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return UserInfoService.VUserName(UserName, sqlconnection, oleconnection);
        }

        public static DataTable GetUserInfoName(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return UserInfoService.GetUserInfoName(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Returns an int, not user records; what the number means is set by the service.
        /// </summary>
        public static int GetUserInfoByRoleID(string RoleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return UserInfoService.GetUserInfoByRoleID(RoleID, sqlconnection, oleconnection);
        }
    }
}
