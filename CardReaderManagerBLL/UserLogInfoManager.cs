/*
 * Business-layer access to the punch-record log. Every method forwards its arguments, together
 * with the caller's SqlConnection and OleDbConnection, to the matching UserLogInfoService method
 * and returns the result unchanged, so filtering, date handling and queries live in the data
 * layer. Reads return a DataTable, a count or a DateTime; writes return an int or, for list
 * inserts, a bool. No state is kept and no input is checked here.
 */
using System;
using System.Collections.Generic;
using CardReaderManageModel;
using CardReaderManageDAL;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace CardReaderManagerBLL
{
    public class UserLogInfoManager
    {
        #region 获取记录表内容

        /// <summary>
        /// 返回记录信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetUserLogInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the table as the data layer builds it; this class never maps rows to
            // UserLogInfo objects.
            return UserLogInfoService.GetUserLogInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据记录信息ID获得记录表信息
        /// </summary>
        /// <param name="ulId">记录表信息ID</param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoByID(string ulId, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // ulId is a string here, while the user-based lookups below take an int.
            return UserLogInfoService.GetUserLogInfoByID(ulId, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 返回考勤记录信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetUserLogInfos(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Separate data-layer query from GetUserLogInfo; the data layer sets which rows and
            // columns differ.
            return UserLogInfoService.GetUserLogInfos(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获得用户的记录信息
        /// </summary>
        /// <param name="wuserID">用户号</param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoByUserID(int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Filters by the int passed as wuserID, not by a string ID.
            return UserLogInfoService.GetUserLogInfoByUserID(wuserID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据设备ID得到记录信息
        /// </summary>
        /// <param name="devID">设备ID</param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return UserLogInfoService.GetUserLogInfoByDevID(devID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 得到记录表的时间，现用来判断记录是否重复
        /// </summary>
        /// <returns></returns>
        public static DateTime GetUserLogInfoDate(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns one DateTime, not a table; the data layer decides the value when the table
            // is empty.
            return UserLogInfoService.GetUserLogInfoDate(sqlconnection, oleconnection);            
        }

        public static DataTable GetUserLogList(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Pass-through; the list comes back as a DataTable.
            return UserLogInfoService.GetUserLogList(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 查询打卡记录条数
        /// </summary>
        public static int GetUserLogInfoCount(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return UserLogInfoService.GetUserLogInfoCount(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="IFDate"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="devID"></param>
        /// <param name="WUserID"></param>
        /// <param name="CName"></param>
        /// <param name="deptID"></param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoSearch(bool IFDate, DateTime startDate, DateTime endDate, string devID, string WUserID, string CName, string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // All filters are passed through unchanged. IFDate travels alongside the two dates,
            // and the data layer decides how each filter is applied, including empty strings.
            return UserLogInfoService.GetUserLogInfoSearch(IFDate, startDate, endDate, devID, WUserID, CName, deptID, sqlconnection, oleconnection);
        }

        public static DataTable GetUserLogInfoByDate(string nowYear, string nowMonth, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Year and month arrive as strings and are not validated or padded here; for example,
            // "3" is passed as it is rather than as "03".
            return UserLogInfoService.GetUserLogInfoByDate(nowYear, nowMonth, sqlconnection, oleconnection);
        }

        public static DataTable GetUserLogInfoTableByUserNoAndDate(int wuserID, string Years, string months, string days, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Table variant of GetUserLogInfoByUserNoAndDate; both take the date as separate year,
            // month and day strings.
            return UserLogInfoService.GetUserLogInfoTableByUserNoAndDate(wuserID, Years, months, days, sqlconnection, oleconnection);
        }

        public static DataTable GetUserLogInfoByUserNoAndDate(int wuserID, string Years, string months, string days, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return UserLogInfoService.GetUserLogInfoByUserNoAndDate(wuserID, Years, months, days, sqlconnection, oleconnection);
        }

        public static DataTable GetUserLogInfoTableByDate(DateTime startDate, DateTime endDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Takes a DateTime range, unlike the string-based date methods above.
            return UserLogInfoService.GetUserLogInfoTableByDate(startDate, endDate, sqlconnection, oleconnection);
        }

        public static int GetUserLogCount(int wuserID, string Years, string months, string days, string hours, string mintues, string seconds, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Date and time come as six separate strings, down to seconds, and are passed on
            // unparsed; the data layer computes the int count.
            return UserLogInfoService.GetUserLogCount(wuserID, Years, months, days, hours, mintues, seconds, sqlconnection, oleconnection);
        }

        #endregion 

        #region 补充记录表内容
        /// <summary>
        ///不处理所有内容
        /// </summary>
        /// <param name="userloginfo"></param>
        /// <returns></returns>
        public static int InserUserLog(UserLogInfo userloginfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Single-record insert that returns an int. The name is InserUserLog, distinct from
            // the list-taking InsertUserLog below.
            return UserLogInfoService.InserUserLog(userloginfo, sqlconnection, oleconnection);
        }

        public static bool InsertUserLog(IList<UserLogInfo> userLogList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // List insert that returns one bool for the whole list.
            return UserLogInfoService.InsertUserLog(userLogList, sqlconnection, oleconnection);
        }

        public static bool InsertAllUserLog(IList<UserLogInfo> userLogList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Another list insert that returns one bool; how it differs from InsertUserLog is
            // decided in the data layer.
            return UserLogInfoService.InsertAllUserLog(userLogList, sqlconnection, oleconnection);
        }
        #endregion 

        #region 删除记录表内容
        /// <summary>
        /// 修改记录信息
        /// </summary>
        /// <param name="userloginfo"></param>
        /// <returns></returns>
        public static int UpdateUserLog(UserLogInfo userloginfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The object is passed on without validation, and the data layer's int is returned.
            return UserLogInfoService.UpdateUserLog(userloginfo, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除记录信息
        /// </summary>
        /// <param name="UlID">用户ID</param>
        /// <returns></returns>
        public static int DeleteUserLog(string UlID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes by one record ID; the overload below takes no ID.
            return UserLogInfoService.DeleteUserLog(UlID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 清空全部记录数据
        /// </summary>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int DeleteUserLog(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Takes no filter argument, only the two connections.
            return UserLogInfoService.DeleteUserLog(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除截止时间之前的记录
        /// </summary>
        public static int DeleteUserLogDate(string endTime, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // endTime is a string and is not parsed here, so its format must be one the data layer
            // accepts.
            return UserLogInfoService.DeleteUserLogDate(endTime, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除机器上的所有打卡记录数据
        /// </summary>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int DeleteUserLogByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // DeviceLinkManager.DeleteDeviceLink calls the same service method directly when it
            // removes a device.
            return UserLogInfoService.DeleteUserLogByDevID(devID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除记录数据
        /// </summary>
        /// <param name="devID"></param>
        /// <param name="wuserID"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int DeleteUserLogByDevIDAndWuserID(string devID, int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Narrows the per-device delete to one int user number.
            return UserLogInfoService.DeleteUserLogByDevIDAndWuserID(devID, wuserID, sqlconnection, oleconnection);
        }

        #endregion 
    }
}
