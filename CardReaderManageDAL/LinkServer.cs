/*
 * Holds the process-wide connection settings and routes data-access calls to AccessDBHelper for
 * OleDb or DBHelper for SqlClient. The IFLinkType, IFLinkTypeScalar and IFLinkTypeTable overloads
 * return an int, a single value or a DataTable. Each reads DataConStr.LinkType and rebuilds
 * SqlParameters as OleDbParameters for Access, and returns 0 or an empty table when the type is
 * neither access nor sql. IFLinkTypeBatch passes an array of statements to the helpers' batch
 * method. The GetConction overloads open and close a test connection, and the parameterless one
 * records the SQL Server name that ExecuteCommand later refuses to run scripts against.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;

namespace CardReaderManageDAL
{
    public class LinkServer
    {
        /// <summary>
        /// Static, so one connection string is shared across the process; the parameterless
        /// GetConction opens it as a test.
        /// </summary>
        public static string ConnString { get; set; }//数据库连接字符串
        /// <summary>
        /// GetConction() and WeekWriteService.Update branch on this value, while the IFLinkType
        /// methods read DataConStr.LinkType. The two must agree for every path to reach the same
        /// database.
        /// </summary>
        public static string LinkType { get; set; }//链接类型
        /// <summary>
        /// Filled by GetConction() when a SQL Server connection opens. It is not cleared on
        /// failure, so it keeps the last server name that connected successfully.
        /// </summary>
        public static string DataSoures { get; set; }//服务器名称

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connString">数据库连接字符串</param>
        /// <param name="linktype">sql或access类型</param>
        public LinkServer(string connString, string linktype)
        {
            ConnString = connString;
            LinkType = linktype;
        }

        /// <summary>
        /// Tests the stored settings by opening and then closing a connection. It returns false
        /// without trying when LinkType is neither access nor sql.
        /// </summary>
        public static bool GetConction()
        {
            bool flag = false;

            try
            {
                if (LinkType == "access")
                {
                    OleDbConnection oleconnection = new OleDbConnection(ConnString);
                    oleconnection.Open();

                    if (oleconnection.State == ConnectionState.Open)
                    {
                        flag = true;
                    }
                    else if (oleconnection.State == ConnectionState.Closed)
                    {
                        flag = false;
                    }

                    oleconnection.Close();
                    oleconnection.Dispose();
                }
                else if (LinkType == "sql")
                {
                    SqlConnection sqlconnection = new SqlConnection(ConnString);
                    sqlconnection.Open();

                    if (sqlconnection.State == ConnectionState.Open)
                    {
                        flag = true;
                        // The server name is recorded so that ExecuteCommand can refuse to run
                        // scripts against the server currently in use.
                        DataSoures = sqlconnection.DataSource;
                    }
                    else if (sqlconnection.State == ConnectionState.Closed)
                    {
                        flag = false;
                    }

                    sqlconnection.Close();
                    sqlconnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                flag = false;
                // Errors go to LogErr.ini in the startup folder. WriteAllLines replaces the file,
                // so only the latest failure is kept.
                string lPath = Application.StartupPath + "\\LogErr.ini";
                File.WriteAllLines(lPath, new string[] { ex.ToString() });
            }
            return flag;
        }

        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <param name="connString">数据库连接字符串</param>
        /// <param name="linktype">sql或access类型</param>
        /// <param name="message">错误提示信息</param>
        /// <returns></returns>
        public static bool GetConction(string connString, string linktype, ref string message)
        {
            bool flag = false;

            try
            {
                if (linktype == "access")
                {
                    OleDbConnection oleconnection = new OleDbConnection(connString);
                    oleconnection.Open();

                    if (oleconnection.State == ConnectionState.Open)
                    {
                        flag = true;
                    }
                    else if (oleconnection.State == ConnectionState.Closed)
                    {
                        flag = false;
                    }

                    oleconnection.Close();
                    oleconnection.Dispose();
                }
                else if (linktype == "sql")
                {
                    SqlConnection sqlconnection = new SqlConnection(connString);
                    sqlconnection.Open();

                    if (sqlconnection.State == ConnectionState.Open)
                    {
                        flag = true;
                    }
                    else if (sqlconnection.State == ConnectionState.Closed)
                    {
                        flag = false;
                    }

                    sqlconnection.Close();
                    sqlconnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 安装软件执行命令（sql数据）
        /// </summary>
        /// <param name="commandtext"></param>
        /// <param name="connString"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool ExecuteCommand(string commandtext, string sql, string sqlProc, string connString, ref string message)
        {
            SqlConnection NewConnection = new SqlConnection(connString);

            try
            {
                NewConnection.Open();
                // If no SQL Server test has succeeded yet, DataSoures is null, so any DataSource
                // differs from it and the scripts go ahead.
                if (NewConnection.DataSource == DataSoures)
                {
                    message = "数据库服务器系统正在使用！";
                    return false;
                }
            }
            catch
            {
                // Any failure to open is reported with a fixed connection-failure message, and the
                // exception text is dropped.
                message = "数据库服务器连接失败！";
                return false;
            }

            try
            {
                // No transaction wraps the three statements. If sqlProc fails, the effects of sql
                // remain and commandtext never runs; message then carries that exception's text.
                SqlCommand mySqlCommand = new SqlCommand();
                mySqlCommand.Connection = NewConnection;
                mySqlCommand.CommandText = sql;
                mySqlCommand.ExecuteNonQuery();
                mySqlCommand.CommandText = sqlProc;
                mySqlCommand.ExecuteNonQuery();
                mySqlCommand.CommandText = commandtext;
                mySqlCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                message = ex.Message.ToString();
                return false;
            }
            finally
            {
                // Closes the connection on both the success path and the error path of the script
                // run.
                NewConnection.Close();
                NewConnection.Dispose();
            }
        }

        /// <summary>
        /// 判断链接数据库类型并运行
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="sqlconnection">sql连接字符串</param>
        /// <param name="oleconnection">access连接字符串</param>
        /// <returns></returns>
        public static int IFLinkType(string sql, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Stays 0 when DataConStr.LinkType matches neither branch, so nothing runs and 0 is
            // returned.
            int result = 0;

            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                result = AccessDBHelper.ExecutCommand(sql, oleconnection);
            }
            else if (CardReaderManageModel.DataConStr.LinkType == "sql")
            {
                result = DBHelper.ExecutCommand(sql, sqlconnection);
            }
            return result;
        }

        /// <summary>
        /// 判断链接数据库类型并运行
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="values">参数</param>
        /// <param name="sqlconnection">sql连接字符串</param>
        /// <param name="oleconnection">access连接字符串</param>
        /// <returns></returns>
        public static int IFLinkType(string sql, SqlParameter values, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            int result = 0;

            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                // A null parameter selects the plain overload, so the statement runs as text
                // without parameters.
                if (values != null)
                {
                    // Only the name and the value are copied; OleDb works out the type from the
                    // value.
                    OleDbParameter param = new OleDbParameter(values.ParameterName, values.Value);
                    result = AccessDBHelper.ExecutCommand(sql, param, oleconnection);
                }
                else
                {
                    result = AccessDBHelper.ExecutCommand(sql, oleconnection);
                }
            }
            else if (CardReaderManageModel.DataConStr.LinkType == "sql")
            {
                if (values != null)
                {
                    result = DBHelper.ExecutCommand(sql, values, sqlconnection);
                }
                else
                {
                    result = DBHelper.ExecutCommand(sql, sqlconnection);
                }
            }
            return result;
        }

        /// <summary>
        /// 判断链接数据库类型并运行
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="values">参数</param>
        /// <param name="sqlconnection">sql连接字符串</param>
        /// <param name="oleconnection">access连接字符串</param>
        /// <returns></returns>
        public static int IFLinkType(string sql, SqlConnection sqlconnection, OleDbConnection oleconnection, params SqlParameter[] values)
        {
            int result = 0;

            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                // Each SqlParameter becomes an OleDbParameter at the same index. Because OleDb
                // binds by position, callers order the array to match the placeholders. An
                // explicit null array makes Count() throw.
                OleDbParameter[] param = new OleDbParameter[values.Count()];

                for (int i = 0; i < values.Count(); i++)
                {
                    param[i] = new OleDbParameter(values[i].ParameterName, values[i].DbType);
                    // The value is assigned after construction, so the Access parameter receives
                    // the caller's value.
                    param[i].Value = values[i].Value;
                }
                result = AccessDBHelper.ExecutCommand(sql, oleconnection, param);
            }
            else if (CardReaderManageModel.DataConStr.LinkType == "sql")
            {
                result = DBHelper.ExecutCommand(sql, sqlconnection, values);
            }
            return result;
        }

        /// <summary>
        /// 判断链接数据库类型并运行 sql
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static object IFLinkTypeScalar(string sql, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // A boxed 0 comes back when the link type matches neither branch, so Convert.ToInt32
            // gives 0 and Convert.ToBoolean gives false for such a result.
            object result = 0;

            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                result = AccessDBHelper.GetScalar(sql, oleconnection);
            }
            else if (CardReaderManageModel.DataConStr.LinkType == "sql")
            {
                result = DBHelper.GetScalar(sql, sqlconnection);
            }
            return result;
        }

        /// <summary>
        /// 判断链接数据库类型并运行 sql
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static object IFLinkTypeScalar(string sql, SqlParameter values, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            object result = 0;

            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                if (values != null)
                {
                    OleDbParameter param = new OleDbParameter(values.ParameterName, values.Value);
                    result = AccessDBHelper.GetScalar(sql, param, oleconnection);
                }
                else
                {
                    result = AccessDBHelper.GetScalar(sql, oleconnection);
                }
            }
            else if (CardReaderManageModel.DataConStr.LinkType == "sql")
            {
                if (values != null)
                {
                    result = DBHelper.GetScalar(sql, values, sqlconnection);
                }
                else
                {
                    result = DBHelper.GetScalar(sql, sqlconnection);
                }
            }
            return result;
        }

        /// <summary>
        /// Scalar counterpart of the params IFLinkType: each SqlParameter is rebuilt for Access
        /// from its name and value only, at the same position.
        /// </summary>
        public static object IFLinkTypeScalar(string sql, SqlConnection sqlconnection, OleDbConnection oleconnection, params SqlParameter[] values)
        {
            object result = 0;

            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                OleDbParameter[] param = new OleDbParameter[values.Count()];

                for (int i = 0; i < values.Count(); i++)
                {
                    param[i] = new OleDbParameter(values[i].ParameterName, values[i].Value);
                }
                result = AccessDBHelper.GetScalar(sql, oleconnection, param);
            }
            else if (CardReaderManageModel.DataConStr.LinkType == "sql")
            {
                result = DBHelper.GetScalar(sql, sqlconnection, values);
            }
            return result;
        }

        /// <summary>
        /// 判断链接数据库类型并运行
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="sqlconnection">sql连接字符串</param>
        /// <param name="oleconnection">access连接字符串</param>
        /// <returns></returns>
        public static DataTable IFLinkTypeTable(string sql, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // A new empty DataTable, not null, is returned when the link type matches neither
            // branch, so callers see zero rows.
            DataTable result = new DataTable();

            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                result = AccessDBHelper.GetDataTable(sql, oleconnection);
            }
            else if (CardReaderManageModel.DataConStr.LinkType == "sql")
            {
                result = DBHelper.GetDataTable(sql, sqlconnection);
            }
            return result;
        }

        /// <summary>
        /// 判断链接数据库类型并运行
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="values">参数</param>
        /// <param name="sqlconnection">sql连接字符串</param>
        /// <param name="oleconnection">access连接字符串</param>
        /// <returns></returns>
        public static DataTable IFLinkTypeTable(string sql, SqlParameter values, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same null-parameter fallback as the single-parameter IFLinkType, but returning a
            // DataTable.
            DataTable result = new DataTable();

            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                if (values != null)
                {
                    OleDbParameter param = new OleDbParameter(values.ParameterName, values.Value);
                    result = AccessDBHelper.GetDataTable(sql, param, oleconnection);
                }
                else
                {
                    result = AccessDBHelper.GetDataTable(sql, oleconnection);
                }
            }
            else if (CardReaderManageModel.DataConStr.LinkType == "sql")
            {
                if (values != null)
                {
                    result = DBHelper.GetDataTable(sql, values, sqlconnection);
                }
                else
                {
                    result = DBHelper.GetDataTable(sql, sqlconnection);
                }
            }
            return result;
        }

        /// <summary>
        /// 判断链接数据库类型并运行
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="values">参数</param>
        /// <param name="sqlconnection">sql连接字符串</param>
        /// <param name="oleconnection">access连接字符串</param>
        /// <returns></returns>
        public static DataTable IFLinkTypeTable(string sql, SqlConnection sqlconnection, OleDbConnection oleconnection, params SqlParameter[] values)
        {
            // Converts the array for Access the same way as the params scalar overload, by name
            // and value at the same position.
            DataTable result = new DataTable();

            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                OleDbParameter[] param = new OleDbParameter[values.Count()];

                for (int i = 0; i < values.Count(); i++)
                {
                    param[i] = new OleDbParameter(values[i].ParameterName, values[i].Value);
                }
                result = AccessDBHelper.GetDataTable(sql, oleconnection, param);
            }
            else if (CardReaderManageModel.DataConStr.LinkType == "sql")
            {
                result = DBHelper.GetDataTable(sql, sqlconnection, values);
            }
            return result;
        }

        /// <summary>
        /// 判断链接数据库类型并运行
        /// </summary>
        /// <param name="sqlArray">sql语句</param>
        /// <param name="sqlconnection">sql连接字符串</param>
        /// <param name="oleConnection">access连接字符串</param>
        /// <returns></returns>
        public static bool IFLinkTypeBatch(string[] sqlArray, SqlConnection sqlconnection, OleDbConnection oleConnection)
        {
            // Only access goes to AccessDBHelper; every other link type, including an unset one,
            // goes to DBHelper. The other dispatchers, by contrast, run nothing for an unknown
            // type.
            if (CardReaderManageModel.DataConStr.LinkType == "access")
            {
                return AccessDBHelper.InsertToStockDataByBatch(sqlArray, oleConnection);
            }
            else
            {
                return DBHelper.InsertToStockDataByBatch(sqlArray, sqlconnection);
            }
        }
    }
}
