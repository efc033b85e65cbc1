/*
 * Reads and updates week schedule records through WeekWriteService, forwarding the SQL and OLE DB
 * connections unchanged. Besides passing DataTable, bool and int results straight through, it
 * offers GetWeekWriteCon. That method reduces the table returned for a WeekCon flag to just its
 * week numbers. No state is kept between calls.
 */
using System.Data;
using CardReaderManageDAL;
using CardReaderManageModel;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 周时间表
    /// </summary>
    public class WeekWriteManger
    {
        /// <summary>
        /// 获取周时间表记录
        /// </summary>
        public static DataTable GetWeekWrite(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return WeekWriteService.GetWeekWrite(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取周时间表记录
        /// </summary>
        public static DataTable GetWeekWrite(bool WeekCon, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return WeekWriteService.GetWeekWrite(WeekCon, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取周时间表记录
        /// </summary>
        public static int[] GetWeekWriteCon(bool WeekCon, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Collects the WeekNo column in row order into an array sized to the row count, so no
            // rows gives an empty array. A database null in WeekNo makes the conversion throw.
            DataTable dt = WeekWriteService.GetWeekWrite(WeekCon, sqlconnection, oleconnection);
            int[] con = new int[dt.Rows.Count];
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                con[i] = System.Convert.ToInt32(dr["WeekNo"]);
                i++;
            }
            return con;
        }

        /// <summary>
        /// 通过周编号查询周时间表操作内容
        /// </summary>
        public static bool GetWeekWriteContentByNo(int weekNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return WeekWriteService.GetWeekWriteContentByNo(weekNo, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public static int Update(WeekWriteInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return WeekWriteService.Update(info, sqlconnection, oleconnection);
        }
    }
}
