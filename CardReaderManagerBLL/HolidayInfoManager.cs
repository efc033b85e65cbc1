/*
 * Serves holiday records by forwarding queries, inserts, updates and deletes to
 * HolidayInfoService, passing the SQL and OLE DB connections through unchanged. Most methods
 * return the service's DataTable, int, string or bool as is. GetHolidayByID is the exception: it
 * copies the rows it gets back into a single HolidayInfo model. The class keeps no state of its
 * own.
 */
using System;
using System.Data;
using CardReaderManageDAL;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 节假日
    /// </summary>
    public class HolidayInfoManager
    {
        /// <summary>
        /// 获取所有节假日信息
        /// </summary>
        public static DataTable GetHolidayInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return HolidayInfoService.GetHolidayInfo(sqlconnection, oleconnection);
        }

        //获取报表节假日信息
        public static DataTable GetHolidayInfoReport(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return HolidayInfoService.GetHolidayInfoReport(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取某段时间的节假日信息
        /// </summary>
        public static DataTable GetHolidayInfoTable(DateTime startDate, DateTime EndDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return HolidayInfoService.GetHolidayInfoTable(startDate, EndDate, sqlconnection, oleconnection);
        }


        /// <summary>
        /// 根据主键获取节假日信息
        /// </summary>
        public static CardReaderManageModel.HolidayInfo GetHolidayByID(string hdID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // A new object is returned even when no row matches, so callers get a default-filled
            // HolidayInfo rather than null. If several rows come back, each one overwrites the
            // fields and the last row wins.
            CardReaderManageModel.HolidayInfo info = new CardReaderManageModel.HolidayInfo();
            DataTable infos = HolidayInfoService.GetHolidayByID(hdID, sqlconnection, oleconnection);
            foreach (DataRow dr in infos.Rows)
            {
                // Text columns go through ToString, which turns a database null into an empty
                // string instead of failing.
                info.HDID = dr["HDID"].ToString();
                // StartDate and EndDate are converted without an empty check, so unlike the work
                // dates below they must hold a value for the row to load.
                info.StartDate = Convert.ToDateTime(dr["StartDate"]);
                info.EndDate = Convert.ToDateTime(dr["EndDate"]);
                info.Holiday = dr["Holiday"].ToString();
                // CreateDate is kept as text rather than converted to a DateTime, unlike the other
                // date columns.
                info.CreateDate = dr["CreateDate"].ToString();
                info.Remark = dr["Remark"].ToString();
                info.HDName = dr["HDName"].ToString();
                info.SerID = dr["SerID"].ToString();
                // WorkStartDate and WorkEndDate are converted via ToString; an empty value leaves the
                // field at its default.
                if (dr["WorkStartDate"].ToString() != "") info.WorkStartDate = Convert.ToDateTime(dr["WorkStartDate"].ToString());
                if (dr["WorkEndDate"].ToString() != "") info.WorkEndDate = Convert.ToDateTime(dr["WorkEndDate"].ToString());
            }
            return info;
        }

        /// <summary>
        /// 根据日期获取节假日
        /// </summary>
        public static int GetHolidayByDate(DateTime Nowday, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's int unchanged; what the number means is set by
            // HolidayInfoService.
            return HolidayInfoService.GetHolidayByDate(Nowday, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据考勤日期获取节假日类型
        /// </summary>
        public static string GetSerIDByHolidayDate(DateTime nowDay, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's string for the given attendance day unchanged.
            return HolidayInfoService.GetSerIDByHolidayDate(nowDay, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 插入
        /// </summary>
        public static int Insert(CardReaderManageModel.HolidayInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return HolidayInfoService.Insert(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public static int Update(CardReaderManageModel.HolidayInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return HolidayInfoService.Update(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除单条
        /// </summary>
        public static int Delete(string HDID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return HolidayInfoService.Delete(HDID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public static bool Delete(string[] HDIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The array Delete yields a bool, while the single-ID Delete above yields the
            // service's int.
            return HolidayInfoService.Delete(HDIDArray, sqlconnection, oleconnection);
        }
    }
}
