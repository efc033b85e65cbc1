/*
 * Reads and writes the DevicrLinkInfo table, which holds each device's connection settings, door
 * direction, record counter and exit-door time window, on either a SQL Server or an Access
 * database. Every method receives both an SqlConnection and an OleDbConnection. Most build one
 * statement with SqlParameter values and pass both connections on to LinkServer. InsertDeviceLink
 * and the array overload of DeleteDeviceInfo instead test DataConStr.LinkType themselves and use
 * the matching connection directly. Values written into the SQL text, including the batches sent
 * through LinkServer.IFLinkTypeBatch, go through EscapeSql first.
 */
using System;
using System.Linq;
using CardReaderManageModel;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
namespace CardReaderManageDAL
{
    /// <summary>
    /// 设备信息操作类
    /// </summary>
    public class DevicrLinkInfoService
    {

        /// <summary>
        /// 获取设备连接信息
        /// </summary>
        /// <returns>设备连接信息列表</returns>
        public static DataTable GetDeviceLink(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns every column of every device row; an empty table means no device is
            // registered.
            string strSql = "select * from DevicrLinkInfo";
            return LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
        }


        /// <summary>
        /// Reads only DevID and DevName for every device row, so callers get the key and display
        /// name without the connection settings.
        /// </summary>
        public static DataTable GetDevicName(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "select DevID,DevName from DevicrLinkInfo";
            return LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
        }


        /// <summary>
        /// 根据设备ID获取设备连接信息
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>设备连接信息列表</returns>
        public static DataTable GetDeviceLinkByID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // DevID is bound as a parameter, not pasted into the text, so the ID needs no quoting
            // here.
            string strSql = "select * from DevicrLinkInfo where DevID=@DevID";
            SqlParameter sqlparameter = new SqlParameter("@DevID", devID);
            return LinkServer.IFLinkTypeTable(strSql, sqlparameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据MAC地址获取设备连接信息
        /// </summary>
        /// <param name="macAdd">MAC地址</param>
        /// <returns>设备连接信息列表</returns>
        public static DataTable GetDeviceByMac(string macAdd, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The device is found through System_Info, where the MAC address is stored, and the
            // join on DevID returns only the DevicrLinkInfo columns (b.*). A MAC with no
            // System_Info row, or a System_Info row whose DevID has no device row, gives an empty
            // table.
            string strSql = "select b.* from System_Info as a inner join DevicrLinkInfo as b on a.DevID=b.DevID where MacAdd=@MacAdd";
            SqlParameter sqlparameter = new SqlParameter("@MacAdd", macAdd);
            return LinkServer.IFLinkTypeTable(strSql, sqlparameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 获取设备连接信息
        /// </summary>
        /// <param name="devicelinkinfo">设备连接信息对象</param>
        /// <returns>设备连接信息列表</returns>
        public static DataTable GetDeviceLink(DevicrLinkInfo devicelinkinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The query is built from whichever filters are non-null; an empty string still counts
            // as a filter and matches only rows whose column holds an empty string.
            string strSql = "select * from DevicrLinkInfo";
            if (devicelinkinfo.DevName != null || devicelinkinfo.DeviceAdd != null)
            {
                // Each filter appends a trailing " and", so the clauses can be chained without
                // tracking which one came first.
                strSql += " where";
                // EscapeSql doubles single quotes, so a name like A'1 is written as 'A''1' inside
                // the literal instead of ending it early.
                if (devicelinkinfo.DevName != null)
                { strSql += string.Format(" DevName='{0}' and", EscapeSql(devicelinkinfo.DevName)); }
                if (devicelinkinfo.DeviceAdd != null)
                { strSql += string.Format(" DeviceAdd='{0}' and", EscapeSql(devicelinkinfo.DeviceAdd)); }
                // Cuts the last three characters, the word "and" of the final clause, leaving a
                // trailing space. With only DevName = "Gate": "select * from DevicrLinkInfo where
                // DevName='Gate' and" becomes "... where DevName='Gate' ". With both filters set,
                // the first " and" stays as the joint between them.
                strSql = strSql.Substring(0, strSql.Length - 3);
            }
            // With both properties null no where clause is added, so this returns the same rows as
            // the parameterless GetDeviceLink.
            return LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据设备ID获取设备名
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>设备名</returns>
        public static string GetDeviceNameByID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "select DevName from DevicrLinkInfo where DevID=@DevID";
            SqlParameter sqlparameter = new SqlParameter("@DevID", devID);
            // When the scalar is null or DBNull, Convert.ToString yields an empty string, so
            // callers should test for "" rather than null.
            return Convert.ToString(LinkServer.IFLinkTypeScalar(strSql, sqlparameter, sqlconnection, oleconnection));
        }


        /// <summary>
        /// 根据设备ID获取记录号
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>记录号</returns>
        public static int GetRemarkNumByID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "select RecordNum from DevicrLinkInfo where DevID=@DevID";
            SqlParameter sqlparameter = new SqlParameter("@DevID", devID);
            // Convert.ToInt32 maps a null scalar to 0 but throws InvalidCastException on DBNull,
            // so a device row whose RecordNum is empty fails here.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(strSql, sqlparameter, sqlconnection, oleconnection));
        }


        /// <summary>
        /// 根据进出门标识获取设备信息
        /// </summary>
        /// <param name="recordNum">进出门标识</param>
        /// <returns>设备信息列表</returns>
        public static DataTable GetDevInfoByRecordNum(int recordNum, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The recordNum argument is compared with the DoorInOut column, not with RecordNum.
            string strSql = "select * from DevicrLinkInfo where DoorInOut=@RecordNum";
            SqlParameter sqlparameter = new SqlParameter("@RecordNum", recordNum);
            return LinkServer.IFLinkTypeTable(strSql, sqlparameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 获取下班时间段
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>下班时间段对象</returns>
        public static DevicrLinkInfo GetExitDoor(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only ExitDoorStart and ExitDoorEnd are filled; with no matching row both keep
            // whatever the model's constructor leaves in them.
            DevicrLinkInfo devicerlink = new DevicrLinkInfo();
            string strSql = "select ExitDoorStart,ExitDoorEnd from DevicrLinkInfo where DevID=@DevID";
            SqlParameter sqlparameter = new SqlParameter("@DevID", devID);
            DataTable dt = LinkServer.IFLinkTypeTable(strSql, sqlparameter, sqlconnection, oleconnection);
            // If more than one row shares the DevID, each overwrites the previous one, so the last
            // row read wins.
            foreach (DataRow row in dt.Rows)
            {
                // DBNull.ToString() returns an empty string, so a missing time is stored as ""
                // rather than null.
                devicerlink.ExitDoorStart = row["ExitDoorStart"].ToString();
                devicerlink.ExitDoorEnd = row["ExitDoorEnd"].ToString();
            }
            return devicerlink;
        }


        /// <summary>
        /// 根据设备地址查询
        /// </summary>
        /// <param name="DeviceAdd">设备地址</param>
        /// <param name="sqlconnection">SQL</param>
        /// <param name="oleconnection">Access</param>
        /// <returns>设备地址记录数</returns>
        public static int GetDeviceAdd(string DeviceAdd, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Counts rows already using this device address; 0 means the address is free, 1 or
            // more that it is taken.
            string strSql = "select count(DeviceAdd) from DevicrLinkInfo where DeviceAdd=@DeviceAdd";
            SqlParameter sqlparameter = new SqlParameter("@DeviceAdd", DeviceAdd);
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(strSql, sqlparameter, sqlconnection, oleconnection));
        }


        /// <summary>
        /// 根据设备地址查询设备ID
        /// </summary>
        /// <param name="devAdd">设备地址</param>
        /// <param name="sqlconnection">SQL</param>
        /// <param name="oleconnection">Access</param>
        /// <returns>设备ID</returns>
        public static string GetDevIDByAdd(string devAdd, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "select DevID from DevicrLinkInfo where DeviceAdd=@DeviceAdd";
            SqlParameter sqlparameter = new SqlParameter("@DeviceAdd", devAdd);
            // Convert.ToString gives "" when no ID comes back, so an unknown address yields an
            // empty string rather than null.
            return Convert.ToString(LinkServer.IFLinkTypeScalar(strSql, sqlparameter, sqlconnection, oleconnection));
        }
        /// <summary>
        /// 插入设备连接信息
        /// </summary>
        /// <param name="devicrlinkinfo">设备连接信息对象</param>
        /// <returns>影响的行数</returns>
        public static int InsertDeviceLink(DevicrLinkInfo devicrlinkinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The column is PassWords but the placeholder is @PassWord; values bind to
            // placeholders, so the different spelling does not affect either branch.
            string strSql = "insert into DevicrLinkInfo(DevID,DevName,DevCom,Baudrate,DataBit,StopBit,CheckMode,DeviceAdd,PassWords,Rport,IPAddress,LinkType,IFStart,RecordNum,DoorInOut) values(@DevID,@DevName,@DevCom,@Baudrate,@DataBit,@StopBit,@CheckMode,@DeviceAdd,@PassWord,@Rport,@IPAddress,@LinkType,@IFStart,@RecordNum,@DoorInOut)";
            // Inserts go straight to the helper for the active database instead of through
            // LinkServer, so this branch picks the connection: oleconnection for "access",
            // sqlconnection for any other value.
            if (DataConStr.LinkType == "access")
            {
                // OLE DB binds parameters by position, not by name, so these fifteen entries must
                // stay in the same order as the fifteen placeholders in strSql. Adding a field in
                // one place only would shift every later value into the wrong column.
                OleDbParameter[] params_access = { 
                    new OleDbParameter ("@DevID",OleDbType.VarChar),
                    new OleDbParameter ("@DevName",OleDbType.VarChar),
                    new OleDbParameter ("@DevCom",OleDbType.VarChar),
                    new OleDbParameter ("@Baudrate",OleDbType.Integer),
                    new OleDbParameter ("@DataBit",OleDbType.Integer),
                    new OleDbParameter ("@StopBit",OleDbType.Integer),
                    new OleDbParameter ("@CheckMode",OleDbType.Integer),
                    new OleDbParameter ("@DeviceAdd",OleDbType.VarChar),
                    new OleDbParameter ("@PassWord",OleDbType.VarChar),
                    new OleDbParameter ("@Rport",OleDbType.Integer),
                    new OleDbParameter ("@IPAddress",OleDbType.VarChar),
                    new OleDbParameter ("@LinkType",OleDbType.VarChar),
                    new OleDbParameter("@IFStart",OleDbType.Boolean),
                    new OleDbParameter("@RecordNum",OleDbType.Integer),
                new OleDbParameter ("@DoorInOut",OleDbType.Integer)
           };
                // Values are set by index, so index n must be the nth placeholder: 0 is DevID, 8
                // is PassWord, 14 is DoorInOut.
                params_access[0].Value = devicrlinkinfo.DevID; params_access[1].Value = devicrlinkinfo.DevName; params_access[2].Value = devicrlinkinfo.DevCom; params_access[3].Value = devicrlinkinfo.Baudrate; params_access[4].Value = devicrlinkinfo.DataBit;
                params_access[5].Value = devicrlinkinfo.StopBit; params_access[6].Value = devicrlinkinfo.CheckMode; params_access[7].Value = devicrlinkinfo.DeviceAdd; params_access[8].Value = devicrlinkinfo.PassWord; params_access[9].Value = devicrlinkinfo.Rport;
                params_access[10].Value = devicrlinkinfo.IPAddress; params_access[11].Value = devicrlinkinfo.LinkType; params_access[12].Value = devicrlinkinfo.IFStart; params_access[13].Value = devicrlinkinfo.RecordNum; params_access[14].Value = devicrlinkinfo.DoorInOut;
                return AccessDBHelper.ExecutCommand(strSql, oleconnection, params_access); ;
            }
            else
            {
                // SqlClient matches parameters by name, so the order here does not affect binding;
                // the list still has to cover all fifteen placeholders.
                SqlParameter[] parameters ={ 
                    new SqlParameter ("@DevID",devicrlinkinfo.DevID),
                    new SqlParameter ("@DevName",devicrlinkinfo.DevName),
                    new SqlParameter ("@DevCom",devicrlinkinfo.DevCom),
                    new SqlParameter ("@Baudrate",devicrlinkinfo.Baudrate),
                    new SqlParameter ("@DataBit",devicrlinkinfo.DataBit),
                    new SqlParameter ("@StopBit",devicrlinkinfo.StopBit),
                    new SqlParameter ("@CheckMode",devicrlinkinfo.CheckMode),
                    new SqlParameter ("@DeviceAdd",devicrlinkinfo.DeviceAdd),
                    new SqlParameter ("@PassWord",devicrlinkinfo.PassWord),
                    new SqlParameter ("@Rport",devicrlinkinfo.Rport),
                    new SqlParameter ("@IPAddress",devicrlinkinfo.IPAddress),
                    new SqlParameter ("@LinkType",devicrlinkinfo.LinkType),
                    new SqlParameter("@IFStart",devicrlinkinfo.IFStart),
                    new SqlParameter("@RecordNum",devicrlinkinfo.RecordNum),
                new SqlParameter ("@DoorInOut",devicrlinkinfo.DoorInOut)
           };
                return DBHelper.ExecutCommand(strSql, sqlconnection, parameters);
            }

        }
        /// <summary>
        /// 修改设备连接信息
        /// </summary>
        /// <param name="devicrlinkinfo">设备连接信息对象</param>
        /// <returns>影响的行数</returns>
        public static int UpdateDeviceLink(DevicrLinkInfo devicrlinkinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // IFStart and RecordNum are not touched by this update; in this class they change
            // through UpdateIFStartByID and the RecordNum update methods. DevID only selects the
            // row.
            string strSql = "update DevicrLinkInfo set DevName=@DevName,DevCom=@DevCom,Baudrate=@Baudrate,DataBit=@DataBit,StopBit=@StopBit,CheckMode=@CheckMode,DeviceAdd=@DeviceAdd,PassWords=@PassWord,Rport=@Rport,IPAddress=@IPAddress,LinkType=@LinkType,DoorInOut=@DoorInOut where DevID=@DevID";
            // Entries follow the order of placeholders in strSql, with @DevID last to match the
            // where clause.
            SqlParameter[] parameters = {
                    new SqlParameter ("@DevName",devicrlinkinfo.DevName),
                    new SqlParameter ("@DevCom",devicrlinkinfo.DevCom),
                    new SqlParameter ("@Baudrate",devicrlinkinfo.Baudrate),
                    new SqlParameter ("@DataBit",devicrlinkinfo.DataBit),
                    new SqlParameter ("@StopBit",devicrlinkinfo.StopBit),
                    new SqlParameter ("@CheckMode",devicrlinkinfo.CheckMode),
                    new SqlParameter ("@DeviceAdd",devicrlinkinfo.DeviceAdd),
                    new SqlParameter ("@PassWord",devicrlinkinfo.PassWord),
                    new SqlParameter ("@Rport",devicrlinkinfo.Rport),
                    new SqlParameter ("@IPAddress",devicrlinkinfo.IPAddress),
                    new SqlParameter ("@LinkType",devicrlinkinfo.LinkType),
                new SqlParameter ("@DoorInOut",devicrlinkinfo.DoorInOut),
                    new SqlParameter("@DevID",devicrlinkinfo.DevID)
           };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parameters);
        }
        /// <summary>
        /// 更新启动状态
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <param name="Ifstart">启动状态</param>
        /// <returns>影响的行数</returns>
        public static int UpdateIFStartByID(string devID, bool Ifstart, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Changes only the IFStart flag of one device; zero rows affected means no device has
            // that ID.
            string strSql = "update DevicrLinkInfo set IFStart=@IFStart where DevID=@DevID";
            SqlParameter[] parameters = { 
                        new SqlParameter("@IFStart",Ifstart),
                        new SqlParameter("@DevID",devID)
                                       };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parameters);
        }


        /// <summary>
        /// 更新记录号
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <param name="recordNum">记录号</param>
        /// <returns>影响的行数</returns>
        public static int UpdateRecordNumByID(string devID, int recordNum, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same statement as UpdateRecordNum(int, string); only the argument order differs.
            string strSql = "update DevicrLinkInfo set RecordNum=@recordNum where DevID=@DevID";
            SqlParameter[] parameters = { 
                        new SqlParameter("@recordNum",recordNum),
                        new SqlParameter("@DevID",devID)
                                       };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parameters);
        }
        /// <summary>
        /// 更新记录号
        /// </summary>
        /// <param name="recordNum">记录号</param>
        /// <param name="devID">设备ID</param>
        /// <returns>影响的行数</returns>
        public static int UpdateRecordNum(int recordNum, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "update DevicrLinkInfo set RecordNum=@recordNum where DevID=@DevID";
            SqlParameter[] parameters = { 
                        new SqlParameter("@recordNum",recordNum),
                        new SqlParameter("@DevID",devID)
                                       };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parameters);
        }
        /// <summary>
        /// 更新记录号
        /// </summary>
        /// <param name="recordNum">记录号</param>
        /// <returns>影响的行数</returns>
        public static int UpdateRecordNum(int recordNum, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // No where clause, so every device row gets the same value: recordNum = 5 sets
            // RecordNum to 5 on all rows.
            string strSql = "update DevicrLinkInfo set RecordNum=@recordNum";
            SqlParameter parameters = new SqlParameter("@recordNum", recordNum);
            return LinkServer.IFLinkType(strSql, parameters, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 更新下班时间段
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>影响的行数</returns>
        public static int UpdateExitDoor(string startTime, string endTime, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Also without a where clause, so every device gets the same exit-door window; the
            // array overload limits the change to chosen IDs.
            string strSql = "update DevicrLinkInfo set ExitDoorStart=@StartTime,ExitDoorEnd=@EndTime";
            SqlParameter[] parameters = {
                                      new SqlParameter("@StartTime",startTime),
                                      new SqlParameter("@EndTime",endTime)
                                   };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parameters);
        }


        /// <summary>
        /// 更新下班时间段
        /// </summary>
        /// <param name="devID">设备ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>是否成功</returns>
        public static bool UpdateExitDoor(string[] devID, string startTime, string endTime, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // One statement is built per device ID. temp always equals i, so sql_array is filled
            // from index 0 upward without gaps.
            string[] sql_array = new string[devID.Count()];
            int temp = 0;
            for (int i = 0; i < devID.Count(); i++)
            {
                // The times and the ID are quoted into the text after EscapeSql doubles any single
                // quote; an ID of A'1 becomes 'A''1'.
                string strSql = string.Format("update DevicrLinkInfo set ExitDoorStart='{0}',ExitDoorEnd='{1}' where DevID='{2}'", EscapeSql(startTime), EscapeSql(endTime), EscapeSql(devID[i]));
                sql_array[temp] = strSql;
                temp++;
            }
            // Returns the batch helper's bool for all statements; an empty devID array yields an
            // empty batch.
            return LinkServer.IFLinkTypeBatch(sql_array, sqlconnection, oleconnection);
        }


        /// <summary>
        /// 根据设备编号删除设备连接信息
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>影响的行数</returns>
        public static int DeleteDeviceLink(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "delete from DevicrLinkInfo where DevID=@DevID";
            SqlParameter sqlparameter = new SqlParameter("@DevID", devID);
            // Removes only the DevicrLinkInfo row; the device's rows in other tables stay, unlike
            // with DeleteDeviceInfo.
            return LinkServer.IFLinkType(strSql, sqlparameter, sqlconnection, oleconnection);
        }


        /// <summary>
        /// 根据设备编号删除设备（以及相关的信息记录）
        /// </summary>
        /// <param name="devID">设备编号</param>
        /// <returns>是否成功</returns>
        public static bool DeleteDeviceInfo(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Escaped once and reused in all seven statements.
            string safeDevID = EscapeSql(devID);
            // Order matters. RKEDateDetail rows are found through RKEDateInfo by a subquery, so
            // they must go before the RKEDateInfo rows are deleted, or the subquery would match
            // nothing and leave them behind. DevicrLinkInfo is removed last, after every other
            // table that refers to the device by DevID.
            string[] sql_array = 
                { string.Format("delete from RKEDateDetail where RKEID in(select RKEID from RKEDateInfo where DevID='{0}')",safeDevID),
                    string.Format("delete from RKEDateInfo where DevID='{0}'",safeDevID),
                    string.Format("delete from GateAGInfo where DevID='{0}'",safeDevID),
                    string.Format("delete from GateLGInfo where DevID='{0}'",safeDevID),
                    string.Format("delete from DevPerInfo where DevID='{0}'",safeDevID),
                    string.Format("delete from System_Info where DevID='{0}'",safeDevID),
                    string.Format("delete from DevicrLinkInfo where DevID='{0}'",safeDevID)
                };
            // The single true or false covers the whole set of seven statements.
            return LinkServer.IFLinkTypeBatch(sql_array, sqlconnection, oleconnection);
        }


        /// <summary>
        /// 根据设备编号删除设备组（以及相关的信息记录）
        /// </summary>
        /// <param name="DevIDArray">设备编号</param>
        /// <returns>是否成功</returns>
        public static bool DeleteDeviceInfo(string[] DevIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The transaction is handled here rather than through LinkServer. Unlike the single-ID
            // overload, each ID removes rows only from DevicrLinkInfo and DevPerInfo.
            if (DataConStr.LinkType == "access")
            {
                // Holds the statement currently running, so the catch block can log which one
                // failed.
                string strDelete = string.Empty;
                // BeginTransaction needs an already open connection. All IDs are deleted inside
                // this one transaction: either every listed device goes or, on any exception, none
                // does.
                OleDbTransaction oleDbt = oleconnection.BeginTransaction();
                try
                {
                    // One command is reused for every statement so each one runs inside oleDbt.
                    OleDbCommand odbc = new OleDbCommand();
                    odbc.Connection = oleconnection;
                    odbc.Transaction = oleDbt;
                    for (int i = 0; i < DevIDArray.Count(); i++)
                    {
                        strDelete = "Delete from DevicrLinkInfo where DevID=@DevID";
                        odbc.CommandText = strDelete;
                        // The parameter added here serves both statements for this ID.
                        odbc.Parameters.AddWithValue("@DevID", DevIDArray[i]);
                        odbc.ExecuteNonQuery();
                        strDelete = "Delete from DevPerInfo where DevID=@DevID";
                        odbc.CommandText = strDelete;
                        odbc.ExecuteNonQuery();
                        // Cleared at the end of each pass so the next ID adds a fresh @DevID
                        // instead of a second one beside the old.
                        odbc.Parameters.Clear();
                    }
                    // Reached only when every delete ran. An empty DevIDArray commits an empty
                    // transaction and returns true.
                    oleDbt.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // strDelete holds the text of the statement that was running when the
                    // exception was thrown.
                    ToolsHelper.ErorrLogSet(ex, "DevicrLinkInfoService.DeleteDeviceInfo(string[],SqlConnection,OleDbConnection)", DateTime.Now, strDelete);
                    // Rollback also undoes the deletes already done for earlier IDs, so no part of
                    // the call remains.
                    oleDbt.Rollback();
                    return false;
                }
            }
            else
            {
                string strDelete = string.Empty;
                // Same steps as the Access branch, using sqlconnection and SqlCommand.
                SqlTransaction strBeginTran = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand sqlcmd = new SqlCommand();
                    sqlcmd.Connection = sqlconnection;
                    sqlcmd.Transaction = strBeginTran;
                    for (int i = 0; i < DevIDArray.Count(); i++)
                    {
                        strDelete = "Delete from DevicrLinkInfo where DevID=@DevID";
                        sqlcmd.CommandText = strDelete;
                        sqlcmd.Parameters.AddWithValue("@DevID", DevIDArray[i]);
                        sqlcmd.ExecuteNonQuery();
                        strDelete = "Delete from DevPerInfo where DevID=@DevID";
                        sqlcmd.CommandText = strDelete;
                        sqlcmd.ExecuteNonQuery();
                        // Cleared for the same reason as in the Access branch: each ID must add
                        // exactly one @DevID.
                        sqlcmd.Parameters.Clear();
                    }
                    strBeginTran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "DevicrLinkInfoService.DeleteDeviceInfo(string[],SqlConnection,OleDbConnection)", DateTime.Now, strDelete);
                    // Undoes every delete made in this call before returning false.
                    strBeginTran.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null passes through unchanged. Otherwise every ' becomes '', the way a quote is
            // written inside a SQL string literal on both SQL Server and Access.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
