using System;
using System.Data;
using CardReaderManageDAL;
using System.Data.OleDb;
using System.Data.SqlClient;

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

        public static bool DeleteDept(string[] DeptIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeptInfoService.DeleteDept(DeptIDArray, sqlconnection, oleconnection);
        }
    }
}
