/*
 * Passes role and permission queries and edits straight to RoleInfoService with the same
 * arguments, adding no logic of its own; each result is the service's, unchanged.
 */
using System;
using System.Data;
using CardReaderManageDAL;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
using CardReaderManageModel;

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

        /// <summary>
        /// All role IDs go to the service in a single call, which returns one bool for the whole
        /// batch.
        /// </summary>
        public static bool DeleteRoleInfo(string[] RoleIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.DeleteRoleInfo(RoleIDArray, sqlconnection, oleconnection);
        }

        public static DataTable GetRoleByID(string roleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.GetRoleByID(roleID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Despite its name this returns an int from the service, not a role name; what the number
        /// means is set by the service.
        /// </summary>
        public static int GetRoleNameByName(string roleName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.GetRoleNameByName(roleName, sqlconnection, oleconnection);
        }

        public static DataTable GetAutInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.GetAutInfo(sqlconnection, oleconnection);
        }

        public static DataTable GetAutInfoByRoleID(string RoleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.GetAutInfoByRoleID(RoleID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// The role and its RoleAutInfo list go to the service in one call and give back one bool
        /// for both; the list is passed on as the same reference, not checked or copied here.
        /// </summary>
        public static bool InsertRoleInfo(RoleInfo roleinfo, IList<RoleAutInfo> Iroleautinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.InsertRoleInfo(roleinfo, Iroleautinfo, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Takes the same role-and-list pair as InsertRoleInfo and likewise returns the service's
        /// single bool.
        /// </summary>
        public static bool UpdateRoleInfo(RoleInfo roleinfo, IList<RoleAutInfo> Iroleautinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RoleInfoService.UpdateRoleInfo(roleinfo, Iroleautinfo, sqlconnection, oleconnection);
        }
    }
}
