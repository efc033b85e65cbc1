/*
 * Reads and writes System_Info, which holds a device's reported hardware details such as serial
 * number, firmware, manufacturer, fingerprint capacity and MAC address, tied to DevicrLinkInfo
 * through DevID. Each method builds one parameterized statement and passes it, with both the
 * SqlConnection and the OleDbConnection, to LinkServer for a table, a scalar or an affected-row
 * count. Lookups, the serial-number update and the delete are keyed by DevID, while
 * UpdateSystemInfo finds its row by CDID.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManageModel;
namespace CardReaderManageDAL
{
    /// <summary>
    /// 系统信息操作类
    /// </summary>
    public  class System_InfoService
    {
        /// <summary>
        /// 根据设备ID获取系统信息
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>系统信息列表</returns>
        public static DataTable GetSystemInfoByDevId(string devID,SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            string strsql = "select * from System_Info where DevID=@DevID";
            SqlParameter sqlparameter = new SqlParameter("@DevID", devID);
            return LinkServer.IFLinkTypeTable(strsql, sqlparameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 获取系统信息记录数
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>记录数</returns>
        public static int GetSystemSNCount(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strsql = "select count(*) from System_Info where DevID=@DevID";
            SqlParameter sqlparameter = new SqlParameter("@DevID", devID);
            // 0 means the device has no System_Info row yet; more than 1 means several rows share
            // the DevID.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(strsql, sqlparameter, sqlconnection, oleconnection));
        }
        /// <summary>
        /// 获取系统机序列号
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>系统机序列号</returns>
        public static string GetSystemSN(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strsql = "select CSerialNumber from System_Info where DevID=@DevID";
            SqlParameter sqlparameter = new SqlParameter("@DevID", devID);
            // ToString is called on the scalar directly, so a null result throws
            // NullReferenceException, while a DBNull becomes an empty string.
            return LinkServer.IFLinkTypeScalar(strsql, sqlparameter, sqlconnection, oleconnection).ToString();
        }
        /// <summary>
        /// 系统机序列号修改
        /// </summary>
        /// <param name="SN">系统机序列码</param>
        /// <param name="devID">设备编号</param>
        /// <returns>影响的行数</returns>
        public static int UpdateSystemSN(string SN, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Changes only CSerialNumber, on every System_Info row with this DevID.
            string strSql = "Update System_Info set CSerialNumber=@CSerialNumber where DevID=@DevID";
            SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@CSerialNumber",SN),
                    new SqlParameter("@DevID",devID)
                };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parameters); ;
        }
        /// <summary>
        /// 插入系统信息
        /// </summary>
        /// <param name="systeminfo">系统信息对象</param>
        /// <returns>影响的行数</returns>
        public static int InsertSystemInfo(System_Info systeminfo,SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            // DevID links the row to DevicrLinkInfo. MacAdd is the value that
            // DevicrLinkInfoService.GetDeviceByMac searches through this table.
            string strSql = "insert into System_Info(CDID,CDeviceName,CSerialNumber,CFireware,CManufactory,CManufactureDate,DWMaxFingerNum,DWSerialaNumber,CBootMenuPic,CMenuBackGround,DevID,MacAdd) values(@CDID,@CDeviceName,@CSerialNumber,@CFireware,@CManufactory,@CManufactureDate,@DWMaxFingerNum,@DWSerialaNumber,@CBootMenuPic,@CMenuBackGround,@DevID,@MacAdd)";
            SqlParameter[] parameters = { 
                new SqlParameter ("@CDID",systeminfo.CDID),
                new SqlParameter ("@CDeviceName",systeminfo.CDeviceName),
                new SqlParameter ("@CSerialNumber",systeminfo.CSerialNumber),
                new SqlParameter ("@CFireware",systeminfo.CFireware),
                new SqlParameter ("@CManufactory",systeminfo.CManufactory),
                new SqlParameter ("@CManufactureDate",systeminfo.CManufactureDate),
                new SqlParameter ("@DWMaxFingerNum",systeminfo.DWMaxFingerNum),
                new SqlParameter ("@DWSerialaNumber",systeminfo.DWSerialaNumber),
                new SqlParameter ("@CBootMenuPic",systeminfo.CBootMenuPic),
                new SqlParameter ("@CMenuBackGround",systeminfo.CMenuBackGround),
                    new SqlParameter("@DevID",systeminfo.DevID),
                new SqlParameter("@MacAdd",systeminfo.MacAdd)
            };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parameters);
        }

        /// <summary>
        /// 修改系统信息
        /// </summary>
        /// <param name="systeminfo">系统信息对象</param>
        /// <returns>影响的行数</returns>
        public static int UpdateSystemInfo(System_Info systeminfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The row is chosen by CDID; CDID, DevID and MacAdd are not changed by this statement.
            string strSql = "update System_Info set CDeviceName=@CDeviceName,CSerialNumber=@CSerialNumber,CFireware=@CFireware,CManufactory=@CManufactory,CManufactureDate=@CManufactureDate,DWMaxFingerNum=@DWMaxFingerNum,DWSerialaNumber=@DWSerialaNumber,CBootMenuPic=@CBootMenuPic,CMenuBackGround=@CMenuBackGround where CDID=@CDID";
            SqlParameter[] parameters ={ 
                new SqlParameter ("@CDID",systeminfo.CDID),
                new SqlParameter ("@CDeviceName",systeminfo.CDeviceName),
                new SqlParameter ("@CSerialNumber",systeminfo.CSerialNumber),
                new SqlParameter ("@CFireware",systeminfo.CFireware),
                new SqlParameter ("@CManufactory",systeminfo.CManufactory),
                new SqlParameter ("@CManufactureDate",systeminfo.CManufactureDate),
                new SqlParameter ("@DWMaxFingerNum",systeminfo.DWMaxFingerNum),
                new SqlParameter ("@DWSerialaNumber",systeminfo.DWSerialaNumber),
                new SqlParameter ("@CBootMenuPic",systeminfo.CBootMenuPic),
                new SqlParameter ("@CMenuBackGround",systeminfo.CMenuBackGround)
           };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parameters);
        }

        /// <summary>
        /// 根据设备ID删除系统信息
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>影响的行数</returns>
        public static int DeleteSystemInfo(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "delete from System_Info where DevID=@DevID";
            SqlParameter sqlparameter = new SqlParameter("@DevID", devID);
            // Removes every System_Info row for the device; zero rows affected means there were
            // none.
            return LinkServer.IFLinkType(strSql, sqlparameter, sqlconnection, oleconnection);
        }
    }
}
