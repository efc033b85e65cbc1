/*
 * Forwards each department query and edit to the DeptInfoService method of the same name with the
 * same arguments, adding no checks or mapping, so every result is exactly what the service
 * returns.
 */
using System;
using System.Data;
using CardReaderManageDAL;
using System.Data.OleDb;
using System.Data.SqlClient;
using CardReaderManageModel;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 部门
    /// </summary>
    public class DeptInfoManager
    {
        public static DataTable GetDeptInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeptInfoService.GetDeptInfo(sqlconnection, oleconnection);
        }

        public static DataTable GetDeptInfoAll(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeptInfoService.GetDeptInfoAll(sqlconnection, oleconnection);
        }

        /// <summary>
        /// All IDs go to the service in one call; this method neither checks the array nor splits
        /// it.
        /// </summary>
        public static bool DeleteDept(string[] DeptIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeptInfoService.DeleteDept(DeptIDArray, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Gives back a DeptInfo object, while the other reads here give DataTables and the writes
        /// give the service's int or bool unchanged.
        /// </summary>
        public static DeptInfo GetDetpInfoByID(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeptInfoService.GetDetpInfoByID(deptID, sqlconnection, oleconnection);
        }

        public static int InsertDept(DeptInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeptInfoService.InsertDept(info, sqlconnection, oleconnection);
        }

        public static int UpdateDept(DeptInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeptInfoService.UpdateDept(info, sqlconnection, oleconnection);
        }
    }
}
