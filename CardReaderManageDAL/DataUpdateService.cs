/*
 * Reads and writes DataUpdateInfo rows, each holding a data version, content, remark, update type
 * and date, on either an Access or a SQL Server database. The query methods and the single-row
 * Insert build SQL with SqlParameters and pass both connections to LinkServer, which picks one by
 * DataConStr.LinkType and converts the parameters for Access. The list and DataTable Insert
 * overloads branch on the same setting themselves and run every row through one reused command
 * inside a transaction on the caller's connection. They commit at the end, or on an error they
 * log, roll back and return false. These transactional overloads need the matching connection
 * already open, because BeginTransaction is called on it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CardReaderManageModel;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;

namespace CardReaderManageDAL
{
    /// <summary>
    /// Holds no instance state; every member is static and takes both connections, so callers never
    /// choose the database themselves.
    /// </summary>
    public class DataUpdateService
    {
        /// <summary>
        /// 查询所有数据库更新记录
        /// </summary>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static DataTable GetDataUpdate(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // With no WHERE clause every row is returned, in ascending DUID order.
            string sql = "select * from DataUpdateInfo order by DUID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据版本范围查询数据库更新记录
        /// </summary>
        /// <param name="startVer">版本开始数</param>
        /// <param name="endVer">版本结束数</param>
        /// <param name="dataType">更新类型</param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static DataTable GetDataUpdate(int startVer, int endVer, int dataType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // BETWEEN includes both ends: startVer 3 and endVer 5 return versions 3, 4 and 5,
            // while startVer 5 with endVer 3 matches nothing.
            string sql = "select * from DataUpdateInfo where DataType=@DataType and DataVer between @startVer and @endVer";
            // The array follows the placeholder order in the SQL (DataType, startVer, endVer).
            // This matters for Access, where LinkServer rebuilds these as OleDb parameters, which
            // bind by position rather than by name.
            SqlParameter[] values ={
                                     new SqlParameter("@DataType",dataType),
                                     new SqlParameter("@startVer",startVer),
                                     new SqlParameter("@endVer",endVer)
                              };

            // Goes to the params overload of IFLinkTypeTable, which copies each parameter's name
            // and value into an OleDbParameter when the link type is access.
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection,values);
        }

        /// <summary>
        /// 根据更新类型查询数据库更新记录
        /// </summary>
        /// <param name="dataType">更新类型</param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static DataTable GetDataUpdate( int dataType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from DataUpdateInfo where DataType=@DataType";
            // A single parameter uses the overload that takes one SqlParameter before the
            // connections; that overload runs the query unparameterised only when the parameter is
            // null.
            SqlParameter values = new SqlParameter("@DataType", dataType);

             return LinkServer.IFLinkTypeTable(sql, values, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 添加数据库更新记录
        /// </summary>
        /// <param name="dataUpdateInfo"></param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static int Insert(DataUpdateInfo dataUpdateInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // DUID is not in the column list, so the insert relies on the table to provide it.
            string sql = "Insert into DataUpdateInfo(DataVer,DUContent,Remark,DataType,DUDate) values(@DataVer,@DUContent,@Remark,@DataType,@DUDate)";
            // Keep the order DataVer, DUContent, Remark, DataType, DUDate so it matches the VALUES
            // list for positional OleDb binding.
            SqlParameter[] values ={
                                    new SqlParameter("@DataVer",dataUpdateInfo.DataVer),
                                    new SqlParameter("@DUContent",dataUpdateInfo.DUContent),
                                    new SqlParameter("@Remark",dataUpdateInfo.Remark),
                                    new SqlParameter("@DataType",dataUpdateInfo.DataType),
                                    new SqlParameter("@DUDate",dataUpdateInfo.DUDate)
                              };

            // Returns whatever int the chosen helper reports, or 0 when the link type is neither
            // access nor sql.
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, values);
        }

        /// <summary>
        /// 添加数据库更新记录
        /// </summary>
        /// <param name="DataUpdateList"></param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static bool Insert(IList<DataUpdateInfo> DataUpdateList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Branches on DataConStr.LinkType directly instead of going through LinkServer; any
            // value other than access takes the SQL Server branch.
            if (DataConStr.LinkType == "access")
            {
                string strSql = string.Empty;

                // BeginTransaction sits outside the try. If the connection cannot start a
                // transaction, for example because it is closed, the exception reaches the caller
                // instead of being logged and turned into false.
                OleDbTransaction myTran = oleconnection.BeginTransaction();
                try
                {
                    // One command is reused for every row; only its parameters change between
                    // executions.
                    OleDbCommand mySqlCommand = new OleDbCommand();
                    mySqlCommand.Connection = oleconnection;
                    mySqlCommand.Transaction = myTran;

                    strSql = "Insert into DataUpdateInfo(DataVer,DUContent,Remark,DataType,DUDate) values(@DataVer,@DUContent,@Remark,@DataType,@DUDate)";

                    mySqlCommand.CommandText = strSql;

                    // An empty list runs no insert, still commits and returns true. A null list
                    // throws inside the try, so it is logged, rolled back and reported as false.
                    foreach (DataUpdateInfo item in DataUpdateList)
                    {
                        mySqlCommand.Parameters.AddWithValue("@DataVer",item.DataVer);
                        mySqlCommand.Parameters.AddWithValue("@DUContent", item.DUContent);
                        mySqlCommand.Parameters.AddWithValue("@Remark", item.Remark);
                        mySqlCommand.Parameters.AddWithValue("@DataType", item.DataType);
                        mySqlCommand.Parameters.AddWithValue("@DUDate", item.DUDate);

                        mySqlCommand.ExecuteNonQuery();
                        // AddWithValue appends, so without this Clear each row would add five more
                        // parameters on top of the previous row's five.
                        mySqlCommand.Parameters.Clear();

                    }
                    // Commit is reached only after every row has executed, so either the whole
                    // list is stored or, through the catch, none of it is.
                    myTran.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    // Logs the statement text together with the method signature and the current
                    // time before rolling back.
                    ToolsHelper.ErorrLogSet(ex, "DataUpdateService.Insert(IList<DataUpdateInfo>,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    myTran.Rollback();

                    return false;
                }
            }
            else
            {
                string strSql = string.Empty;

                // Same transactional pattern as the Access branch, on the SqlConnection with
                // SqlClient types.
                SqlTransaction myTran = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand mySqlCommand = new SqlCommand();
                    mySqlCommand.Connection = sqlconnection;
                    mySqlCommand.Transaction = myTran;

                    strSql = "Insert into DataUpdateInfo(DataVer,DUContent,Remark,DataType,DUDate) values(@DataVer,@DUContent,@Remark,@DataType,@DUDate)";

                    mySqlCommand.CommandText = strSql;

                    foreach (DataUpdateInfo item in DataUpdateList)
                    {
                        mySqlCommand.Parameters.AddWithValue("@DataVer", item.DataVer);
                        mySqlCommand.Parameters.AddWithValue("@DUContent", item.DUContent);
                        mySqlCommand.Parameters.AddWithValue("@Remark", item.Remark);
                        mySqlCommand.Parameters.AddWithValue("@DataType", item.DataType);
                        mySqlCommand.Parameters.AddWithValue("@DUDate", item.DUDate);

                       mySqlCommand.ExecuteNonQuery();
                       mySqlCommand.Parameters.Clear();
                    }
                    myTran.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "DataUpdateService.Insert(IList<DataUpdateInfo>,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    myTran.Rollback();

                    return false;
                }
            }
        }

        /// <summary>
        /// 添加数据库更新记录
        /// </summary>
        /// <param name="DataUpdateTab"></param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static bool Insert(DataTable DataUpdateTab, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same structure as the list overload, but each value is read by column name from the
            // DataRow. The table must have DataVer, DUContent, Remark, DataType and DUDate
            // columns; otherwise the indexer throws and the whole batch is rolled back.
            if (DataConStr.LinkType == "access")
            {
                string strSql = string.Empty;

                OleDbTransaction myTran = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand mySqlCommand = new OleDbCommand();
                    mySqlCommand.Connection = oleconnection;
                    mySqlCommand.Transaction = myTran;

                    strSql = "Insert into DataUpdateInfo(DataVer,DUContent,Remark,DataType,DUDate) values(@DataVer,@DUContent,@Remark,@DataType,@DUDate)";

                    mySqlCommand.CommandText = strSql;

                    foreach (DataRow item in DataUpdateTab.Rows)
                    {
                        mySqlCommand.Parameters.AddWithValue("@DataVer",item["DataVer"]);
                        mySqlCommand.Parameters.AddWithValue("@DUContent", item["DUContent"]);
                        mySqlCommand.Parameters.AddWithValue("@Remark", item["Remark"]);
                        mySqlCommand.Parameters.AddWithValue("@DataType", item["DataType"]);
                        // A DBNull DUDate is inserted as NULL here, and the update that follows
                        // fills it in.
                        mySqlCommand.Parameters.AddWithValue("@DUDate", item["DUDate"]);

                        mySqlCommand.ExecuteNonQuery();
                        mySqlCommand.Parameters.Clear();
                    }

                    // After the inserts, rows that have no DUDate get the current time as
                    // DUDate. This happens in the same transaction, so it is
                    // undone together with the inserts on failure.
                    strSql = "Update DataUpdateInfo set DUDate=@DUDate where DUDate is null";
                    // The WHERE clause covers every row in DataUpdateInfo whose DUDate is null,
                    // not only the rows just inserted, so older undated rows get the same
                    // timestamp.
                    mySqlCommand.CommandText = strSql;
                    // The time is sent as text in 24-hour yyyy-MM-dd HH:mm:ss form rather than as
                    // a DateTime value. It is taken once, so every stamped row gets the same
                    // string.
                    mySqlCommand.Parameters.AddWithValue("@DUDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Parameters.Clear();

                    myTran.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    // strSql holds whichever statement was set last, so the log shows the UPDATE
                    // text when the date stamp failed and the INSERT text when a row insert
                    // failed.
                    ToolsHelper.ErorrLogSet(ex, "DataUpdateService.Insert(DataTable,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    myTran.Rollback();

                    return false;
                }
            }
            else
            {
                string strSql = string.Empty;

                // The SQL Server branch mirrors the Access one step for step, including the
                // null-date stamp.
                SqlTransaction myTran = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand mySqlCommand = new SqlCommand();
                    mySqlCommand.Connection = sqlconnection;
                    mySqlCommand.Transaction = myTran;

                    strSql = "Insert into DataUpdateInfo(DataVer,DUContent,Remark,DataType,DUDate) values(@DataVer,@DUContent,@Remark,@DataType,@DUDate)";

                    mySqlCommand.CommandText = strSql;

                    foreach (DataRow item  in DataUpdateTab.Rows)
                    {
                        mySqlCommand.Parameters.AddWithValue("@DataVer", item["DataVer"]);
                        mySqlCommand.Parameters.AddWithValue("@DUContent", item["DUContent"]);
                        mySqlCommand.Parameters.AddWithValue("@Remark", item["Remark"]);
                        mySqlCommand.Parameters.AddWithValue("@DataType", item["DataType"]);
                        mySqlCommand.Parameters.AddWithValue("@DUDate", item["DUDate"]);

                       mySqlCommand.ExecuteNonQuery();
                       mySqlCommand.Parameters.Clear();
                    }

                    strSql = "Update DataUpdateInfo set DUDate=@DUDate where DUDate is null";
                    mySqlCommand.CommandText = strSql;
                    mySqlCommand.Parameters.AddWithValue("@DUDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Parameters.Clear();

                    myTran.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "DataUpdateService.Insert(DataTable,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    myTran.Rollback();

                    return false;
                }
            }
        }

        /// <summary>
        /// 判断链接数据库类型并运行 sql
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int DataUpdate(string sql, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Runs the text with no parameters, so any values must already be written into the
            // string by the caller.
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 判断链接数据库类型并在同一事务中运行 sql，失败时全部回滚
        /// </summary>
        public static bool DataUpdate(string[] sqlArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only access goes to the Access helper here; every other link type, including an
            // unset one, goes to the SQL Server helper. The returned bool is whatever that helper
            // reports.
            return LinkServer.IFLinkTypeBatch(sqlArray, sqlconnection, oleconnection);
        }
    }
}
