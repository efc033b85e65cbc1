/*
 * Wraps OLE DB calls against an Access database in static helpers that run a statement, read one
 * value, fill a DataTable, run a batch in one transaction, or read the schema for a table or
 * column. Each helper builds a new command or adapter on the caller's OleDbConnection, so the
 * caller controls connection state: the command helpers and the column check need it open, while
 * the table check opens and closes it itself. Exceptions inside each try block are caught and
 * passed to ToolsHelper.ErorrLogSet with the method name, the current time and the SQL text. The
 * method then returns a fallback value: -1, null, an empty DataTable or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using CardReaderManageModel;

namespace CardReaderManageDAL
{
    /// <summary>
    /// ACCESS数据库访问帮助类
    /// </summary>
    public class AccessDBHelper
    {
        #region 执行存储过程
        /// <summary>
        /// 执行语句并返回受影响行数
        /// </summary>
        /// <param name="sql">需要执行的语句</param>
        /// <returns>-1表示失败</returns>
        public static int ExecutCommand(string sql, OleDbConnection connection)
        {
            // ExecuteNonQuery needs an open connection, and a closed one throws. That exception is
            // caught here and gives -1, the same value as any other failure. On success the
            // affected row count comes back, so 0 means nothing matched, not failure.
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "ExecutCommand(string)", System.DateTime.Now, sql);
                return -1;
            }
        }

        /// <summary>
        /// 带参数的执行
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static int ExecutCommand(string sql, OleDbConnection connection, params OleDbParameter[] values)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                // If the caller passes null for the params array, binding is skipped. A call with
                // no parameters gives an empty array, and AddRange then adds nothing.
                if (values != null)
                {
                    // The OLE DB provider binds these by position, so the array order must follow
                    // the order of the placeholders in sql.
                    cmd.Parameters.AddRange(values);
                }
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "ExecutCommand(string,OleDbParameter[])", System.DateTime.Now, sql);
                return -1;
            }
        }

        /// <summary>
        /// 带参数的执行
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static int ExecutCommand(string sql, OleDbParameter values, OleDbConnection connection)
        {
            // This is the single-parameter form of the params overload. Here the connection comes
            // last, so the overloads are told apart by argument order.
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                if (values != null)
                {
                    cmd.Parameters.Add(values);
                }
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "ExecutCommand(string,OleDbParameter)", System.DateTime.Now, sql);
                return -1;
            }
        }
        #endregion

        #region 执行查询返回单一结果、DataTable、DataReader
        /// <summary>
        /// 执行查询返回第一行第一列的结果
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static object GetScalar(string sql, OleDbConnection connection)
        {
            // ExecuteScalar gives the first column of the first row, or null when the query
            // returns no rows. Because the catch also returns null, a caller cannot tell an empty
            // result from a failure.
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);

                return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetScalar(string)", System.DateTime.Now, sql);
                return null;
            }
        }

        /// <summary>
        /// 查询返回第一行第一列的结果
        /// </summary>
        /// <param name="sql">需查询语句</param>
        /// <param name="values">参数</param>
        /// <returns>返回第一行第一列的结果</returns>
        public static object GetScalar(string sql, OleDbConnection connection, params OleDbParameter[] values)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                if (values != null)
                {
                    cmd.Parameters.AddRange(values);
                }
                return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetScalar(string,OleDbParameter[])", System.DateTime.Now, sql);
                return null;
            }
        }

        /// <summary>
        /// GetScalar
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="values"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static object GetScalar(string sql, OleDbParameter values, OleDbConnection connection)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                if (values != null)
                {
                    cmd.Parameters.Add(values);
                }
                return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetScalar(string,OleDbParameter)", System.DateTime.Now, sql);
                return null;
            }
        }
        /// <summary>
        /// 执行SQL返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string sql, OleDbConnection connection)
        {
            // The table is created before the try so the catch can return it. On failure the
            // caller gets an empty table, or one holding whatever rows Fill had already loaded,
            // never null.
            DataTable dt = new DataTable();
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter(sql, connection);
                // Fill opens a closed connection for the call and closes it again, so unlike the
                // command helpers this works with a closed connection. A connection that is
                // already open is left open.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetDataTable(string)", System.DateTime.Now, sql);
                return dt;
            }
        }

        /// <summary>
        /// 执行SQL返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string sql, OleDbConnection connection, params OleDbParameter[] values)
        {
            DataTable dt = new DataTable();
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter(sql, connection);
                if (values != null)
                {
                    da.SelectCommand.Parameters.AddRange(values);
                }
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetDataTable(string,OleDbParameter[])", System.DateTime.Now, sql);
                return dt;
            }
        }

        /// <summary>
        /// GetDataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="values"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string sql, OleDbParameter values, OleDbConnection connection)
        {
            DataTable dt = new DataTable();
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter(sql, connection);
                if (values != null)
                {
                    da.SelectCommand.Parameters.Add(values);
                }
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetDataTable(string,OleDbParameter)", System.DateTime.Now, sql);
                return dt;
            }
        }
        #endregion

        #region 执行sql多条事务语句
        /// <summary>
        /// 把从sqlserver取过来的数据插入到access库中
        /// </summary>
        /// <param name="sqlArray">插入的sql数组</param>
        /// <returns>true：成功；flase：失败</returns>
        public static bool InsertToStockDataByBatch(string[] sqlArray, OleDbConnection connection)
        {
            // The connection must already be open. BeginTransaction runs before the try, so an
            // exception from it reaches the caller and is not logged.
            OleDbTransaction transaction = connection.BeginTransaction();
            // Holds the statement that is currently running, so the log entry names the one that
            // failed.
            string sql = string.Empty;
            try
            {
                for (int i = 0; i < sqlArray.Length; i++)
                {
                    sql = sqlArray[i];
                    // Each command is enlisted in the transaction, because a command run on a
                    // connection with a pending transaction must carry that transaction.
                    OleDbCommand cmd = new OleDbCommand(sqlArray[i], connection, transaction);
                    cmd.ExecuteNonQuery();
                }
                // An empty array commits an empty transaction and returns true.
                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rollback undoes every statement already run in this batch, so when the method
                // returns false none of the array's changes remain.
                transaction.Rollback();
                ToolsHelper.ErorrLogSet(ex, "InsertToStockDataByBatch(string[])", System.DateTime.Now, sql);
                return false;
            }
        }
        #endregion

        #region 判断Access数据库是否存在指定字段

        /// <summary>
        /// 判断Access数据库是否存在指定字段
        /// </summary>
        /// <param name="sTblName"></param>
        /// <param name="sFldName"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static bool checkField(string sTblName, string sFldName, OleDbConnection connection)
        {
            bool flage = false;

            try
            {
                // The Columns schema takes four restrictions: catalog, schema, table name and
                // column name. A null leaves its restriction open, so this matches the named
                // column of the named table in any catalog or schema.
                object[] m_strCols = new object[] { null, null, sTblName, sFldName };

                // GetOleDbSchemaTable needs an open connection, and this overload does not open
                // it, so a closed connection throws and the method returns false.
                DataTable dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, m_strCols);

                // Any matching row means the column exists, and no rows means it does not.
                if (dt.Rows.Count == 0)
                {
                    flage = false;
                }
                else
                {
                    flage = true;
                }
                return flage;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "checkField(string,string)", System.DateTime.Now, sTblName + "," + sFldName);
                return false;
            }
        }

        #endregion

        #region 判断表是否存在
        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="sTblName"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static bool checkField(string sTblName, OleDbConnection connection)
        {
            bool flage = false;
            try
            {
                // This overload opens the connection itself, so it must be given a closed one.
                // Open on a connection that is already open throws, and the method then returns
                // false.
                connection.Open();
                // For the Tables schema the fourth restriction is the table type. Null lets any
                // type match, so views and system tables count as well.
                object[] m_strCols = new object[] { null, null, sTblName, null };

                DataTable dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, m_strCols);
                if (dt.Rows.Count == 0)
                {
                    flage = false;
                }
                else
                {
                    flage = true;
                }
                // Close runs only on the success path, after the row count has been read.
                connection.Close();
                return flage;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "checkField(string)", System.DateTime.Now, sTblName);
                return false;
            }
        }
        #endregion
    }
}
