/*
 * Exposes database maintenance operations as static methods: column and column-type updates, table
 * and column existence checks, backup, restore, clearing data and raw updates. Each method
 * forwards its arguments unchanged to the matching DeviceInfoService method and returns that
 * result as is. Every method takes both a SqlConnection and an OleDbConnection except
 * BackUpDataBase, which takes only the SQL connection. Which connection is actually used is
 * decided by the service, not here. The class holds no state, so its methods can be called in any
 * order.
 */
using CardReaderManageDAL;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 设备
    /// </summary>
    public class DeviceInfoManager
    {
        /// <summary>
        /// 更新表的columns, 删除多余的
        /// </summary>
        /// <param name="name">表名</param>       
        public static bool UpdateTableColum(string[] name, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // This overload passes no column type; the four-argument overload below also hands a
            // type string to the service.
            return DeviceInfoService.UpdateTableColum(name, sqlconnection, oleconnection);            
        }

        /// <summary>
        /// 更新表的columns
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="dateType">列类型</param>
        public static bool UpdateTableColum(string[] name, string dateType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeviceInfoService.UpdateTableColum(name, dateType, sqlconnection, oleconnection); 
        }

        /// <summary>
        /// 更新表的columns类型
        /// </summary>
        /// <param name="name">表名</param>
        public static int UpdateColumnDateType(string[] name, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // UpdateColumnDateType here and UpdateColumDateType below are separate methods, not
            // overloads. They reach different service methods: UpodateColumDateType here and
            // UpdateColumDateType below.
            return DeviceInfoService.UpodateColumDateType(name, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 更新表的columns类型
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="coltype">列类型</param>
        public static int UpdateColumDateType(string[] name, string coltype, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeviceInfoService.UpdateColumDateType(name, coltype, sqlconnection, oleconnection); 
        }

        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="TabName">表名</param>
        public static bool GetTabName(string TabName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeviceInfoService.GetTabName(TabName, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 判断表的列是否存在
        /// </summary>
        /// <param name="tabName">表名</param>
        /// <param name="colName">列名</param>
        public static bool GetColumName(string tabName, string colName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeviceInfoService.GetColumName(tabName, colName, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Only the SQL connection is passed, so this backup path cannot receive an
        /// OleDbConnection, unlike every other method here.
        /// </summary>
        public static bool BackUpDataBase(string databasename, string backuptodatabase, SqlConnection sqlconnection)
        {
            return DeviceInfoService.BackUpDataBase(databasename, backuptodatabase, sqlconnection);
        }

        public static bool RestoreDataBase(string databasename, string databasefile, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeviceInfoService.RestoreDataBase(databasename, databasefile, sqlconnection, oleconnection);
        }

        public static bool ClearData(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeviceInfoService.ClearData(sqlconnection, oleconnection);
        }

        /// <summary>
        /// The two Update overloads differ only by the sql string. Both return the service's int
        /// unchanged.
        /// </summary>
        public static int Update(string acc, string sql, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeviceInfoService.Update(acc, sql, sqlconnection, oleconnection);
        }

        public static int Update(string acc, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DeviceInfoService.Update(acc, sqlconnection, oleconnection);
        }
    }
}
