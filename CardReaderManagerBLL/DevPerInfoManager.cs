using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManageModel;
using CardReaderManageDAL;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// Static facade over DevPerInfoService for the link between people and devices. It keeps no
    /// state. Both connections are passed through, and the caller owns them.
    /// </summary>
    public class DevPerInfoManager
    {
        /// <summary>
        /// 获得设备参数列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDevPerInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DevPerInfoService.GetDevPerInfo(sqlconnection,oleconnection);
        }

        /// <summary>
        /// 模板文件时调用
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDevID(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the raw table from the storage layer without filtering.
            return DevPerInfoService.GetDevID(sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据设备ID查询该设备下的人员
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static DataTable GetPerIDByDevID(string DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Both GetPerIDByDevID and GetPerByDevID take a device ID. What separates them is the
            // column set each storage query returns.
            return DevPerInfoService.GetPerIDByDevID(DevID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据设备ID查询该设备下的人员
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static DataTable GetPerByDevID(string DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DevPerInfoService.GetPerByDevID(DevID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据人员ID查询设备编号
        /// </summary>
        /// <param name="DevID"></param>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static DataTable GetDevIDByPerID(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            return DevPerInfoService.GetDevIDByPerID(PerID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据人员ID查询设备编号
        /// </summary>
        /// <param name="DevID"></param>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static string GetDevIDStrtingByPerID(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            // Returns the person's devices as one string. How the IDs are joined is decided by the
            // storage layer.
            return DevPerInfoService.GetDevIDStrtingByPerID(PerID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据人员ID查询设备数量
        /// </summary>
        /// <param name="DevID"></param>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static int GetDevIDCountByPerID(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            // A count. 0 means the person is linked to no device.
            return DevPerInfoService.GetDevIDCountByPerID(PerID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据人员ID和设备ID查询是否存在记录
        /// </summary>
        /// <param name="DevID"></param>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static int GetCountByDevIDAndPerID(string perID, string DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            // An existence check. A non-zero result means the pair is already linked, which
            // callers can use to avoid inserting duplicates.
            return DevPerInfoService.GetCountByDevIDAndPerID(perID, DevID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 插入人员设备
        /// </summary>
        /// <param name="personinfo"></param>
        /// <returns></returns>
        public static int Insert(DevPerInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Single insert. Returns the affected-row count, so 1 is the normal success.
            return DevPerInfoService.Insert(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 批量插入人员设备
        /// </summary>
        /// <param name="personinfo"></param>
        /// <returns></returns>
        public static bool Insert(IList<DevPerInfo> devPerList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Batch insert. Success is a single bool, so one failed row cannot be picked out from
            // here.
            return DevPerInfoService.Insert(devPerList,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 删除人员设备
        /// </summary>
        /// <param name="perID"></param>
        /// <param name="DevID"></param>
        /// <param name="wUserID"></param>
        /// <returns></returns>
        public static int Delete(string devID, string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes one person-device link. Note the argument order: devID comes first, then
            // perID.
            return DevPerInfoService.Delete(devID, perID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 删除人员设备
        /// </summary>
        /// <param name="perID"></param>
        /// <param name="DevID"></param>
        /// <param name="wUserID"></param>
        /// <returns></returns>
        public static int Delete(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes every device link of the person. Returns the affected-row count.
            return DevPerInfoService.Delete(perID,sqlconnection,oleconnection);

        }

        /// <summary>
        /// 删除设备时调用
        /// </summary>
        /// <param name="DevID"></param>
        /// <param name="?"></param>
        /// <param name="?"></param>
        /// <returns></returns>
        public static int DeleteByDevID(string DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Used when a device is removed. It deletes all of that device's person links.
            return DevPerInfoService.DeleteByDevID(DevID,sqlconnection,oleconnection);

        }

        /// <summary>
        /// 批量 删除人员设备
        /// </summary>
        /// <param name="perID"></param>
        /// <param name="DevID"></param>
        /// <param name="wUserID"></param>
        /// <returns></returns>
        public static bool Delete(string[] DelPerArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Batch removal keyed by the entries in DelPerArray. The result is a single bool for
            // the whole batch.
            return DevPerInfoService.Delete(DelPerArray,sqlconnection,oleconnection);

        }

    }
}
