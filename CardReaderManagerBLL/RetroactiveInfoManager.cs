/*
 * Manages retroactive card records by forwarding reads, inserts, updates and deletes to
 * RetroactiveInfoService, with the caller's SQL and OLE DB connections passed through untouched.
 * Reads come back as DataTables or an int. The exception is GetRetroactiveByID, which copies the
 * matching rows into one RetroactiveInfo model. Three Insert overloads take a single model, a
 * person array with a date array, or a person array alone, and each passes the info object along.
 * No state is kept between calls.
 */
using System;
using System.Data;
using CardReaderManageDAL;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 补卡
    /// </summary>
    public class RetroactiveInfoManager
    {
        /// <summary>
        /// 获取所有补卡记录
        /// </summary>
        public static DataTable GetRetroactiveInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // This method and the parameterless GetRetroactiveTable below both take only
            // connections and return DataTables. How their results differ is set by the service
            // queries.
            return RetroactiveInfoService.GetRetroactiveInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取所有补卡记录，以表的形式返回
        /// </summary>
        public static DataTable GetRetroactiveTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RetroactiveInfoService.GetRetroactiveTable(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据主键获取补卡记录
        /// </summary>
        public static CardReaderManageModel.RetroactiveInfo GetRetroactiveByID(string RTID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returned even when no row is found, so an unknown RTID gives a default-filled
            // RetroactiveInfo, not null. With several rows, the last row's values remain.
            CardReaderManageModel.RetroactiveInfo info = new CardReaderManageModel.RetroactiveInfo();
            DataTable infos = RetroactiveInfoService.GetRetroactiveByID(RTID, sqlconnection, oleconnection);
            foreach (DataRow dr in infos.Rows)
            {
                info.RTID = dr["RTID"].ToString();
                info.PerID = dr["PerID"].ToString();
                // PerNo and RTDate are converted without a null check, so a database null in
                // either column makes the call throw. The ToString fields simply become empty
                // strings instead.
                info.PerNo = Convert.ToInt32(dr["PerNo"]);
                info.DeptName = dr["DeptName"].ToString();
                info.Reason = dr["Reason"].ToString();
                info.RTDate = Convert.ToDateTime(dr["RTDate"]);
                info.ReviewPerson = dr["ReviewPerson"].ToString();
                // CreateDate stays a string, as in the holiday loader.
                info.CreateDate = dr["CreateDate"].ToString();
            }
            return info;
        }

        /// <summary>
        /// 根据人员和日期获取补卡记录
        /// </summary>
        public static int GetRetroactiveByPerIDAndDate(string PerID, DateTime nowDay, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The int comes straight from the service for the given person and day.
            return RetroactiveInfoService.GetRetroactiveByPerIDAndDate(PerID, nowDay, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据日期取补卡记录
        /// </summary>
        public static DataTable GetRetroactiveTable(DateTime startDate, DateTime endDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // This GetRetroactiveTable overload narrows the query to startDate and endDate, which
            // are passed to the service unchanged.
            return RetroactiveInfoService.GetRetroactiveTable(startDate, endDate, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 插入
        /// </summary>
        public static int Insert(CardReaderManageModel.RetroactiveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RetroactiveInfoService.Insert(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 插入（1.多天补卡操作，2.添加旧数据）
        /// </summary>
        public static bool Insert(string[] PerIDArray, string[] RTDateArray, CardReaderManageModel.RetroactiveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // PerIDArray, RTDateArray and info are handed over together; the service decides how
            // they combine into rows and returns a single bool for the batch.
            return RetroactiveInfoService.Insert(PerIDArray, RTDateArray, info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 插入（当天补卡）
        /// </summary>
        public static bool Insert(string[] PerIDArray, CardReaderManageModel.RetroactiveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RetroactiveInfoService.Insert(PerIDArray, info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public static int Update(CardReaderManageModel.RetroactiveInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RetroactiveInfoService.Update(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除单条
        /// </summary>
        public static int Delete(string RTID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return RetroactiveInfoService.Delete(RTID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public static bool Delete(string[] RTIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The bulk Delete returns a bool from the service, while the single Delete above
            // returns an int.
            return RetroactiveInfoService.Delete(RTIDArray, sqlconnection, oleconnection);
        }

    }

}
