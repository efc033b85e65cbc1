/*
 * Business-layer access to per-device system information. GetSystemInfoByDevId maps the data
 * layer's table into one System_Info object, and the insert, update and delete methods forward to
 * System_InfoService with the caller's two connections and return its int result.
 */
using System;
using CardReaderManageModel;
using CardReaderManageDAL;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CardReaderManagerBLL
{
    public class System_InfoManager
    {
        /// <summary>
        /// 更具ID获得系统信息
        /// </summary>
        /// <param name="devID">设备ID</param>
        /// <returns></returns>
        public static CardReaderManageModel.System_Info GetSystemInfoByDevId(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Created before the query, so when no rows match, this fresh object is returned
            // instead of null.
            CardReaderManageModel.System_Info system_info = new CardReaderManageModel.System_Info();
            DataTable table = System_InfoService.GetSystemInfoByDevId(devID, sqlconnection, oleconnection);
            // Each row overwrites the same object, so when several rows match, the last one wins.
            foreach (DataRow row in table.Rows)
            {
                // CBootMenuPic and CMenuBackGround go through Convert.ToByte, which throws on
                // DBNull and on values above 255.
                system_info.CBootMenuPic = Convert.ToByte(row["CBootMenuPic"]);
                system_info.CDeviceName = row["CDeviceName"].ToString();
                system_info.CDID = row["CDID"].ToString();
                system_info.CFireware = row["CFireware"].ToString();
                system_info.CManufactory = row["CManufactory"].ToString();
                // The manufacture date is kept as text, not parsed into a DateTime.
                system_info.CManufactureDate = row["CManufactureDate"].ToString();
                system_info.CMenuBackGround = Convert.ToByte(row["CMenuBackGround"]);
                system_info.CSerialNumber = row["CSerialNumber"].ToString();
                system_info.DevID = row["DevID"].ToString();
                // The Int32 conversions throw InvalidCastException on DBNull and OverflowException
                // for values beyond the Int32 range.
                system_info.DWMaxFingerNum = Convert.ToInt32(row["DWMaxFingerNum"]);
                system_info.DWSerialaNumber = Convert.ToInt32(row["DWSerialaNumber"]);
            }
            return system_info;
        }

        /// <summary>
        /// 插入系统信息
        /// </summary>
        /// <param name="systeminfo"></param>
        /// <returns></returns>
        public static int InsertSystemInfo(CardReaderManageModel.System_Info systeminfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The object goes to the data layer without validation.
            return System_InfoService.InsertSystemInfo(systeminfo, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 修改系统信息
        /// </summary>
        /// <param name="systeminfo"></param>
        /// <returns></returns>
        public static int UpdateSystemInfo(CardReaderManageModel.System_Info systeminfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return System_InfoService.UpdateSystemInfo(systeminfo, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除系统信息
        /// </summary>
        /// <param name="devID">设备ID</param>
        /// <returns></returns>
        public static int DeleteSystemInfo(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // DeviceLinkManager.DeleteDeviceLink calls the service method directly rather than
            // going through this wrapper.
            return System_InfoService.DeleteSystemInfo(devID, sqlconnection, oleconnection);
        }
    }
}
