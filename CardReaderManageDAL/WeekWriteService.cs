/*
 * Reads and updates WeekWriteInfo rows, each keyed by WeekNo and holding a boolean WeekContent, on
 * the Access or SQL Server database. Queries go through LinkServer, which chooses the database by
 * DataConStr.LinkType. Update builds typed parameters itself and calls AccessDBHelper or DBHelper
 * directly.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

namespace CardReaderManageDAL
{
    public class WeekWriteService
    {
        /// <summary>
        /// 查询所有星期写入信息
        /// </summary>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static DataTable GetWeekWrite(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // With no ORDER BY, rows come back in whatever order the database returns them.
            string sql = "select * from WeekWriteInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// （根据是否写入状态）查询星期写入信息
        /// </summary>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static DataTable GetWeekWrite(bool WeekCon, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from WeekWriteInfo where WeekContent=@WeekContent";
            // The bool becomes the parameter value; for Access it is copied into an OleDbParameter
            // by name and value.
            SqlParameter values = new SqlParameter("@WeekContent", WeekCon);

            return LinkServer.IFLinkTypeTable(sql, values, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据编号查询写入状态
        /// </summary>
        /// <param name="weekNo"></param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static bool GetWeekWriteContentByNo(int weekNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select WeekContent from WeekWriteInfo where WeekNo=@WeekNo";
            SqlParameter values = new SqlParameter("@WeekNo", weekNo);

            // Convert.ToBoolean turns a null scalar into false and a numeric result into true when
            // it is non-zero, while a DBNull value would make it throw.
            return Convert.ToBoolean(LinkServer.IFLinkTypeScalar(sql, values, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 更新星期写入信息
        /// </summary>
        /// <param name="info">星期设置实体对象</param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static int Update(CardReaderManageModel.WeekWriteInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "update WeekWriteInfo set WeekContent=@WeekContent where WeekNo=@WeekNo";

            // Branches on LinkServer.LinkType rather than DataConStr.LinkType, and any value other
            // than access takes the SQL Server path.
            if (LinkServer.LinkType == "access")
            {
                OleDbParameter[] values;

                // The parameters are declared as Boolean and Integer and given their values
                // afterwards. The order WeekContent then WeekNo follows the placeholders, as
                // positional binding requires.
                OleDbParameter[] power = {
                                         new OleDbParameter("@WeekContent", OleDbType.Boolean),
                                         new OleDbParameter("@WeekNo", OleDbType.Integer)
                                     };
                values = power;

                values[0].Value = info.WeekContent;
                values[1].Value = info.WeekNo;

                return AccessDBHelper.ExecutCommand(sql, oleconnection, values);
            }
            else
            {
                SqlParameter[] values;

                SqlParameter[] power = {
                                         new SqlParameter("@WeekContent", info.WeekContent),
                                         new SqlParameter("@WeekNo", info.WeekNo)
                                     };
                values = power;

                return DBHelper.ExecutCommand(sql, sqlconnection, values);
            }
        }
    }
}
