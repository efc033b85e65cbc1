/*
 * Business-layer facade over the device communication settings. Most methods hand their arguments,
 * plus the caller's SqlConnection and OleDbConnection, straight to DevicrLinkInfoService and
 * return its result unchanged. Four read methods go further and turn the returned DataTable into
 * DevicrLinkInfo objects, copying each column by name and converting numeric and boolean columns
 * with Convert. DeleteDeviceLink is the one method that coordinates several services: it removes a
 * device's dependent records through the gate, personnel, log and system-info services before the
 * link row itself. The class holds no state, and which of the two connections a call uses is left
 * to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using CardReaderManageModel;
using CardReaderManageDAL;

namespace CardReaderManagerBLL
{
    public class DeviceLinkManager
    {
        #region 获取设备通信参数
        /// <summary>
        /// 获取设备通信参数列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDeviceLink(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the raw table so callers bind or read columns themselves; GetDeviceLinks
            // builds typed objects from this same data-layer call.
            return DevicrLinkInfoService.GetDeviceLink(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取设备名称
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDevicName(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The shape of the returned table is set by the data layer; nothing is filtered or
            // mapped here.
            return DevicrLinkInfoService.GetDevicName(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获得出口门参数
        /// </summary>
        /// <param name="devID">所属机器ID</param>
        /// <returns></returns>
        public static DevicrLinkInfo GetExitDoor(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns whatever object the data layer builds for devID, with no check or mapping in
            // this method.
            return DevicrLinkInfoService.GetExitDoor(devID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取设备通信参数列表
        /// </summary>
        /// <returns></returns>
        public static IList<DevicrLinkInfo> GetDeviceLinks(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // An empty result table gives an empty list, never null.
            IList<DevicrLinkInfo> device = new List<DevicrLinkInfo>();
            DataTable table = DevicrLinkInfoService.GetDeviceLink(sqlconnection, oleconnection);
            DevicrLinkInfo device1;
            // One DevicrLinkInfo per row, in table order. Column names must match exactly: a
            // missing column makes the row indexer throw ArgumentException, and the loop ends with
            // nothing returned.
            foreach (DataRow row in table.Rows)
            {
                device1 = new DevicrLinkInfo();
                device1.DevID = row["DevID"].ToString();
                device1.DevName = row["DevName"].ToString();
                device1.IPAddress = row["IPAddress"].ToString();
                device1.LinkType = row["LinkType"].ToString();
                // The column is PassWords, plural, while the property is PassWord.
                device1.PassWord = row["PassWords"].ToString();
                // Convert throws InvalidCastException on DBNull for the numeric and boolean
                // columns, while ToString on DBNull gives an empty string, so only the string
                // columns tolerate nulls.
                device1.Rport = Convert.ToInt32(row["Rport"]);
                // ToByte throws OverflowException for values outside 0 to 255; for example, a
                // stored 256 aborts the whole list.
                device1.StopBit = Convert.ToByte(row["StopBit"]);
                device1.DeviceAdd = Convert.ToString(row["DeviceAdd"]);
                device1.DevCom = row["DevCom"].ToString();
                device1.DataBit = Convert.ToByte(row["DataBit"]);
                device1.CheckMode = Convert.ToByte(row["CheckMode"]);
                device1.Baudrate = Convert.ToInt32(row["Baudrate"]);
                // For a numeric column, Convert.ToBoolean gives true for any nonzero value. For a
                // string column only "True" or "False", in any case, parse, and anything else
                // throws FormatException.
                device1.IFStart = Convert.ToBoolean(row["IFStart"]);
                device1.ExitDoorStart = row["ExitDoorStart"].ToString();
                device1.ExitDoorEnd = row["ExitDoorEnd"].ToString();
                device1.RecordNum = Convert.ToInt32(row["RecordNum"]);
                device.Add(device1);
            }
            return device;
        }

        /// <summary>
        /// 根据查询表达式查询通信参数
        /// </summary>
        /// <param name="devicelink"></param>
        /// <returns></returns>
        public static DataTable GetDeviceLink(DevicrLinkInfo devicelink, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Overload that takes a DevicrLinkInfo as the query filter; the data layer decides how
            // its fields become conditions.
            return DevicrLinkInfoService.GetDeviceLink(devicelink, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据ID获得设备通信参数
        /// </summary>
        /// <param name="devID">设备ID</param>
        /// <returns></returns>
        public static DevicrLinkInfo GetDeviceLinkByID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Created before the query, so a table with no rows returns this fresh object rather
            // than null, with none of the row values assigned.
            CardReaderManageModel.DevicrLinkInfo device = new CardReaderManageModel.DevicrLinkInfo();
            DataTable table = DevicrLinkInfoService.GetDeviceLinkByID(devID, sqlconnection, oleconnection);
            // Each row overwrites the same object, so when several rows match, the last one wins.
            // Example: two rows for one ID leave only the second row's values.
            foreach (DataRow row in table.Rows)
            {
                device.DevID = row["DevID"].ToString();
                device.DevName = row["DevName"].ToString();
                device.IPAddress = row["IPAddress"].ToString();
                device.LinkType = row["LinkType"].ToString();
                device.PassWord = row["PassWords"].ToString();
                device.Rport = Convert.ToInt32(row["Rport"]);
                device.StopBit = Convert.ToByte(row["StopBit"]);
                device.DeviceAdd = Convert.ToString(row["DeviceAdd"]);
                device.DevCom = row["DevCom"].ToString();
                device.DataBit = Convert.ToByte(row["DataBit"]);
                device.CheckMode = Convert.ToByte(row["CheckMode"]);
                device.Baudrate = Convert.ToInt32(row["Baudrate"]);
                device.IFStart = Convert.ToBoolean(row["IFStart"]);
                device.ExitDoorStart = row["ExitDoorStart"].ToString();
                device.ExitDoorEnd = row["ExitDoorEnd"].ToString();
                device.RecordNum = Convert.ToInt32(row["RecordNum"]);
            }
            return device;
        }

        /// <summary>
        /// 通过MAC地址查询
        /// </summary>
        /// <param name="MacAdd"></param>
        /// <returns></returns>
        public static DevicrLinkInfo GetDeviceByMac(string MacAdd, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same empty-table and last-row-wins behaviour as GetDeviceLinkByID.
            DevicrLinkInfo device = new DevicrLinkInfo();
            DataTable table = DevicrLinkInfoService.GetDeviceByMac(MacAdd, sqlconnection, oleconnection);
            foreach (DataRow row in table.Rows)
            {
                device.DevID = row["DevID"].ToString();
                device.DevName = row["DevName"].ToString();
                device.IPAddress = row["IPAddress"].ToString();
                device.LinkType = row["LinkType"].ToString();
                device.PassWord = row["PassWords"].ToString();
                device.Rport = Convert.ToInt32(row["Rport"]);
                device.StopBit = Convert.ToByte(row["StopBit"]);
                device.DeviceAdd = Convert.ToString(row["DeviceAdd"]);
                device.DevCom = row["DevCom"].ToString();
                device.DataBit = Convert.ToByte(row["DataBit"]);
                device.CheckMode = Convert.ToByte(row["CheckMode"]);
                device.Baudrate = Convert.ToInt32(row["Baudrate"]);
                device.IFStart = Convert.ToBoolean(row["IFStart"]);
                device.ExitDoorStart = row["ExitDoorStart"].ToString();
                // RecordNum is not copied in this method, so it keeps whatever value a new
                // DevicrLinkInfo has.
                device.ExitDoorEnd = row["ExitDoorEnd"].ToString();
            }
            return device;
        }

        /// <summary>
        /// 根据设备ID返回设备名称
        /// </summary>
        /// <param name="devID">设备ID</param>
        /// <returns></returns>
        public static string GetDeviceNameByID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the data layer's string directly; the data layer also decides what comes
            // back when devID matches nothing.
            return DevicrLinkInfoService.GetDeviceNameByID(devID, sqlconnection, oleconnection);
        }

        public static int GetRemarkNumByID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the data layer's integer for devID unchanged.
            return DevicrLinkInfoService.GetRemarkNumByID(devID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Same row-to-object mapping as GetDeviceLinks, applied to the rows the data layer selects
        /// for recordNum; an empty table gives an empty list.
        /// </summary>
        public static IList<DevicrLinkInfo> GetDevInfoByRecordNum(int recordNum, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            IList<DevicrLinkInfo> device = new List<DevicrLinkInfo>();
            DataTable table = DevicrLinkInfoService.GetDevInfoByRecordNum(recordNum, sqlconnection, oleconnection);
            DevicrLinkInfo device1;
            foreach (DataRow row in table.Rows)
            {
                device1 = new DevicrLinkInfo();
                device1.DevID = row["DevID"].ToString();
                device1.DevName = row["DevName"].ToString();
                device1.IPAddress = row["IPAddress"].ToString();
                device1.LinkType = row["LinkType"].ToString();
                device1.PassWord = row["PassWords"].ToString();
                device1.Rport = Convert.ToInt32(row["Rport"]);
                device1.StopBit = Convert.ToByte(row["StopBit"]);
                device1.DeviceAdd = Convert.ToString(row["DeviceAdd"]);
                device1.DevCom = row["DevCom"].ToString();
                device1.DataBit = Convert.ToByte(row["DataBit"]);
                device1.CheckMode = Convert.ToByte(row["CheckMode"]);
                device1.Baudrate = Convert.ToInt32(row["Baudrate"]);
                device1.IFStart = Convert.ToBoolean(row["IFStart"]);
                device1.ExitDoorStart = row["ExitDoorStart"].ToString();
                device1.ExitDoorEnd = row["ExitDoorEnd"].ToString();
                device1.RecordNum = Convert.ToInt32(row["RecordNum"]);
                device.Add(device1);
            }
            return device;
        }

        /// <summary>
        /// 根据设备地址查询设备是否存在
        /// </summary>
        /// <param name="DeviceAdd"></param>
        /// <returns></returns>
        public static int GetDeviceAdd(string DeviceAdd, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the data layer's int unchanged; no interpretation of the count happens here.
            return DevicrLinkInfoService.GetDeviceAdd(DeviceAdd, sqlconnection, oleconnection);
        }
        #endregion
        #region 维护设备通信参数

        /// <summary>
        /// 插入通信参数
        /// </summary>
        /// <param name="devicrlinkinfo">设备通信参数</param>
        /// <returns></returns>
        public static int InsertDeviceLink(DevicrLinkInfo devicrlinkinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The object is passed on without validation, so any unset field reaches the data
            // layer as it is.
            return DevicrLinkInfoService.InsertDeviceLink(devicrlinkinfo, sqlconnection, oleconnection);
        }


        /// <summary>
        /// 修改通信参数
        /// </summary>
        /// <param name="devicrlinkinfo">设备通信参数</param>
        /// <returns></returns>
        public static int UpdateDeviceLink(DevicrLinkInfo devicrlinkinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Like the insert, this does no validation and returns the data layer's int.
            return DevicrLinkInfoService.UpdateDeviceLink(devicrlinkinfo, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据设备ID更改设备采集数
        /// </summary>
        /// <param name="devID"></param>
        /// <param name="recordNum"></param>
        /// <returns></returns>
        public static int UpdateRecordNumByID(string devID, int recordNum, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Changes one device's value, whereas UpdateRecordNum(int) below applies one value
            // with no device filter.
            return DevicrLinkInfoService.UpdateRecordNumByID(devID, recordNum, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 全部更改设备采集数
        /// </summary>
        /// <param name="recordNum"></param>
        /// <returns></returns>
        public static int UpdateRecordNum(int recordNum, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // No device ID is passed, so the data layer receives only the new value.
            return DevicrLinkInfoService.UpdateRecordNum(recordNum, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据设备ID修改采集数
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static int UpdateRecordNum(int recordNum, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The argument order differs from UpdateRecordNumByID: here recordNum comes first and
            // devID second.
            return DevicrLinkInfoService.UpdateRecordNum(recordNum, devID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 更新出口门参数
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public static int UpdateExitDoor(string startTime, string endTime,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Takes no device ID, so the data layer decides which rows get the new start and end
            // values; the times are passed as strings without parsing.
            return DevicrLinkInfoService.UpdateExitDoor(startTime, endTime, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 更新出口门参数
        /// </summary>
        /// <param name="devID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static bool UpdateExitDoor(string[] devID,string startTime,string endTime,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Array overload that returns one bool rather than a count; an empty or null array
            // goes to the data layer as it is.
            return DevicrLinkInfoService.UpdateExitDoor(devID, startTime, endTime, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据设备ID修改启动切换传感器ID值
        /// </summary>
        /// <param name="devID"></param>
        /// <param name="Ifstart"></param>
        /// <returns></returns>
        public static int UpdateIFStartByID(string devID, bool Ifstart, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The flag is passed as a bool; how it is stored is decided by the data layer.
            return DevicrLinkInfoService.UpdateIFStartByID(devID, Ifstart, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除通信参数
        /// </summary>
        /// <param name="devID">设备ID</param>
        /// <returns></returns>
        public static int DeleteDeviceLink(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Dependent records are removed before the device row, in this order: three
            // GateInfoService deletes, personnel links, two log tables, then system info. There is
            // no transaction here, so if one call throws, the earlier deletes stay done and the
            // device row is kept.
            GateInfoService.DeleteAgbyDevID(devID, sqlconnection, oleconnection);
            GateInfoService.DeleteTZByDevID(devID, sqlconnection, oleconnection);
            GateInfoService.DeleteLGByDevID(devID, sqlconnection, oleconnection);
            DevPerInfoService.DeleteByDevID(devID, sqlconnection, oleconnection);
            SurLogInfoService.DeleteByDevID(devID, sqlconnection, oleconnection);
            UserLogInfoService.DeleteUserLogByDevID(devID, sqlconnection, oleconnection);
            System_InfoService.DeleteSystemInfo(devID, sqlconnection, oleconnection);
            // Only this final delete's result is returned; the counts from the preceding deletes
            // are discarded.
            return DevicrLinkInfoService.DeleteDeviceLink(devID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除根据devid
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static bool DeleteDeviceInfo(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unlike DeleteDeviceLink, this makes a single data-layer call and touches no other
            // service.
            return DevicrLinkInfoService.DeleteDeviceInfo(devID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 按照数组中的devID数组信息删除Area表和TT表的信息
        /// </summary>
        /// <param name="DevIDArray"></param>
        /// <returns></returns>
        public static bool DeleteDeviceInfo(string[] DevIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Array overload; the data layer handles the IDs and returns one bool for the whole
            // array.
            return DevicrLinkInfoService.DeleteDeviceInfo(DevIDArray, sqlconnection, oleconnection);
        }
        #endregion
    }
}
