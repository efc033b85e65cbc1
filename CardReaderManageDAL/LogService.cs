/*
 * Reads and writes the LogInfo table through LinkServer, which runs each statement on the
 * configured backend. Lookups, inserts, updates and deletes pass values as SqlParameter objects.
 * GetLogInfoSearch instead builds its WHERE text itself, with separate date syntax for Access and
 * the server. Reads come back as a DataTable, the count as an int, and writes as the number
 * IFLinkType returns.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using CardReaderManageModel;
using System.Data.OleDb;

/// <summary>
/// 日志管理数据存储类
/// </summary>
namespace CardReaderManageDAL
{
    /// <summary>
    /// Every method is static and keeps no state; each call receives both connections and passes
    /// them on unchanged.
    /// </summary>
    public class LogService
    {
        /// <summary>
        /// 查询日志管理
        /// </summary>
        /// <returns>返回结果集DataTable统一类型</returns>
        public static DataTable GetLogInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from LogInfo";
           return  LinkServer.IFLinkTypeTable(sql,sqlconnection,oleconnection);
        }
        #region 导出日志到表格
        /// <summary>
        /// 导出日志信息到表格
        /// </summary>
        /// <returns>日志数据结果集</returns>
        public static DataTable GetLogExport(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The export columns come out in the order listed here, which differs from the table
            // order that select * gives.
            string sql = "select LogFunction,LogDate,LogUser,LogContent,LogDetail from LogInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        #endregion

        /// <summary>
        /// 根据日志编号查询日志信息
        /// </summary>
        /// <param name="logID">日志编号</param>
        /// <returns>返回结果集DataTable统一类型</returns>
        public static DataTable GetLogInfoByID(string logID,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from LogInfo where LogID=@LogID";
            SqlParameter parameter = new SqlParameter("@LogID",logID);
            return LinkServer.IFLinkTypeTable(sql, parameter, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 查询日志信息
        /// </summary>
        /// <returns>日志信息的集合</returns>
        public static DataTable GetLogInfoSearch(DateTime startDate, DateTime endDate, bool ifDate, string Oper, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from LogInfo";
            // A WHERE clause is added only when a date range or an operator filters the rows; each
            // condition ends in "and" so the tail can be cut once at the end.
            if (ifDate || !string.IsNullOrEmpty(Oper))
            {
                sql += " where";
                if (ifDate)
                {
                    if (DataConStr.LinkType == "access")
                    {
                        // Access takes date literals between # marks, and Left(LogDate,10) keeps
                        // only the first ten characters of the stored text before cdate converts
                        // them; the DateTime values are printed with their default ToString
                        // format.
                        sql += string.Format(" cdate(Left(LogDate,10)) between #{0}# and #{1}#and", startDate, endDate);
                    }
                    else
                    {
                        // The server branch likewise compares only the first ten characters of
                        // LogDate, so a log later on the end day is still found.
                        sql += string.Format(" convert(datetime,LEFT(LogDate,10)) between '{0}' and '{1}'and",
                            startDate, endDate);
                    }
                }
                // Single quotes in the operator name are doubled so the name stays inside its
                // literal.
                if (!string.IsNullOrEmpty(Oper))
                {
                    sql += string.Format(" LogUser='{0}'and", Oper.Replace("'", "''"));
                }
                // Every condition ends in "and" and at least one exists here, so cutting three
                // characters always removes the last one; " where LogUser='Admin'and" becomes "
                // where LogUser='Admin'".
                sql = sql.Substring(0, sql.Length - 3);
            }
            // Rows are ordered by day, newest first; this ordering alone leaves the order of rows
            // within the same day undefined.
            if (DataConStr.LinkType == "access")
            {
                sql += " order by cdate(Left(LogDate,10)) desc";
            }
            else
            {
                sql += " order by convert(datetime,LEFT(LogDate,10)) desc";
            }
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 查询日志总条数
        /// </summary>
        /// <returns>日志总条数</returns>
        public static int GetLogCount(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select count(*) from LogInfo";
            // The scalar count of all rows is converted to int.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql,sqlconnection,oleconnection));
        }

        /// <summary>
        /// 插入日志信息
        /// </summary>
        /// <param name="logInfo">参数对象</param>
        public static int Insert(LogInfo logInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "Insert into LogInfo(LogID,LogContent,LogUser,LogDate,LogFunction,LogDetail)" +
                " values(@LogID,@LogContent,@LogUser,@LogDate,@LogFunction,@LogDetail)";
            // Each placeholder has a parameter of the same name, and all six columns are supplied
            // from logInfo.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@LogID",logInfo.LogID),
                new SqlParameter("@LogContent",logInfo.LogContent),
                new SqlParameter("@LogUser",logInfo.LogUser),
                new SqlParameter("@LogDate",logInfo.LogDate),
                new SqlParameter("@LogFunction",logInfo.LogFunction),
                new SqlParameter("@LogDetail",logInfo.LogDetail)
            };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, parameters);
        }

        /// <summary>
        /// 更新日志信息
        /// </summary>
        /// <param name="logInfo">日志对象</param>
        public static int Update(LogInfo logInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "Update LogInfo set LogContent=@LogContent,LogUser=@LogUser,LogDate=@LogDate,LogFunction=@LogFunction,LogDetail=@LogDetail where LogID=@LogID";
            // LogID appears only in the WHERE, so it picks the row and is never changed; the
            // parameters follow the order of their placeholders in the statement.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@LogContent",logInfo.LogContent),
                new SqlParameter("@LogUser",logInfo.LogUser),
                new SqlParameter("@LogDate",logInfo.LogDate),
                new SqlParameter("@LogFunction",logInfo.LogFunction),
                new SqlParameter("@LogDetail",logInfo.LogDetail),
                new SqlParameter("@LogID",logInfo.LogID)
            };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, parameters);
        }

        /// <summary>
        /// 删除日志信息
        /// </summary>
        /// <param name="logID">日志编号</param>
        public static int Delete(string logID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "Delete from LogInfo where LogID=@LogID";
            SqlParameter parameter = new SqlParameter("@LogID",logID);
            // The single parameter is wrapped in an array to match the IFLinkType overload that
            // takes parameters.
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, new SqlParameter[] { parameter });
        }

        /// <summary>
        /// 清空日志信息
        /// </summary>
        public static int Delete(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes every row of LogInfo, with no filter.
            string sql = "Delete from LogInfo";
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection);
        }

    }
}
