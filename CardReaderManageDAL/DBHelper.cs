/*
 * Static ADO.NET helpers that work on a SqlConnection the caller supplies: three SQL Server backup
 * and restore routines, overloads that run a statement for a row count, a scalar or a DataTable,
 * and two transactional batch writers. Most helpers catch exceptions, log them through
 * ToolsHelper.ErorrLogSet and report failure with a sentinel (-1, null or false) instead of
 * throwing. Only BakReductSql and InsertAll call Close, Dispose or Open on the connection passed
 * in: BakReductSql closes and disposes it and runs on its own connection to master, and InsertAll
 * opens it. BackUpDataBase needs its three steps in order: drop the dump device, add it again
 * pointing at a timestamped file, then BACKUP to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using CardReaderManageModel;

namespace CardReaderManageDAL
{
    public class DBHelper
    {
        /// <summary>
        /// 将数据库对象名称加上方括号
        /// </summary>
        private static string QuoteName(string name)
        {
            // Wraps the name in square brackets and doubles every closing bracket inside it, so
            // the name cannot end the quoted identifier early; a null name becomes "[]". Example:
            // CardDB]x gives [CardDB]]x].
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// SQL数据库备份
        /// </summary>
        /// <param name="databasename">数据库名称</param>
        /// <param name="backuptodatabase">备份路径</param>
        public static bool BackUpDataBase(string databasename, string backuptodatabase, SqlConnection connection)
        {
            // Splits the stored connection string on ';' and takes the text after the first '=' of
            // segment 0 and segment 2, and of segment 3 only when there are exactly four segments.
            // A segment with no '=' is taken whole, because IndexOf returns -1 and the start
            // becomes 0. Fewer than three segments throw IndexOutOfRangeException before any SQL
            // runs.
            string connetionString = DataConStr.ConnString;
            string[] conArray = connetionString.Split(';');
            string server = string.Empty;
            string user = string.Empty;
            string pwd = string.Empty;
            if (conArray.Count() == 4)
            {
                server = conArray[0].Substring(conArray[0].IndexOf("=") + 1, conArray[0].Length - (conArray[0].IndexOf("=") + 1));
                user = conArray[2].Substring(conArray[2].IndexOf("=") + 1, conArray[2].Length - (conArray[2].IndexOf("=") + 1));
                pwd = conArray[3].Substring(conArray[3].IndexOf("=") + 1, conArray[3].Length - (conArray[3].IndexOf("=") + 1));
            }
            else
            {
                server = conArray[0].Substring(conArray[0].IndexOf("=") + 1, conArray[0].Length - (conArray[0].IndexOf("=") + 1));
                user = conArray[2].Substring(conArray[2].IndexOf("=") + 1, conArray[2].Length - (conArray[2].IndexOf("=") + 1));
            }

            // The file name appends the date and time as yyyyMMddHHmmss to the database name. Two
            // backups in the same second overwrite each other because of WITH INIT.
            string file = databasename + DateTime.Now.ToString("yyyyMMddHHmmss");
            //删除虚拟备份设备的存储过程
            string cmdText = "sp_dropdevice";
            // Drops any dump device registered under the database name so that sp_addumpdevice
            // below can register it again with the new file. When no such device exists yet, the
            // error is only logged and the method carries on. The connection must already be open,
            // because ExecuteNonQuery does not open it.
            SqlCommand cmd = new SqlCommand(cmdText, connection);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter myTd = new SqlParameter();

            myTd = cmd.Parameters.Add("@logicalname", SqlDbType.NVarChar, 128);
            myTd.Direction = ParameterDirection.Input;
            //以数据库名称作为连接字符
            myTd.Value = databasename;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "BackUpDataBase() sql数据库备份", DateTime.Now, cmdText);
            }
            cmdText = "sp_addumpdevice";
            SqlCommand cmd1 = new SqlCommand(cmdText, connection);
            cmd1.CommandType = CommandType.StoredProcedure;
            //指定备份文件的类型为disk
            myTd = cmd1.Parameters.Add("@devtype", SqlDbType.VarChar, 20);
            myTd.Direction = ParameterDirection.Input;
            myTd.Value = "disk";

            // The logical name is the full database name, up to the 128 characters of sysname, so
            // BACKUP below finds the device under the same name.
            myTd = cmd1.Parameters.Add("@logicalname", SqlDbType.NVarChar, 128);
            myTd.Direction = ParameterDirection.Input;
            myTd.Value = databasename;//以上两个:指定虚拟备份的名称

            // Example: folder D:\Bak and database CardDB give D:\Bak\CardDB followed by the
            // fourteen timestamp digits and .bak. A failure to add the device is only logged, and
            // the BACKUP step below alone decides the result.
            myTd = cmd1.Parameters.Add("@physicalname", SqlDbType.NVarChar, 260);
            myTd.Direction = ParameterDirection.Input;
            myTd.Value = backuptodatabase + "\\" + file + ".bak";
            try
            {
                cmd1.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "BackUpDataBase() sql数据库备份", DateTime.Now, cmdText);
            }

            //使用的虚拟设备输出备份文件
            string cmdText2 = "BACKUP DATABASE " + QuoteName(databasename) + " TO " + QuoteName(databasename) + " WITH INIT";
            // The TO target is the logical device name registered above, not a file path. WITH
            // INIT overwrites any backup sets already in that file. Only a failure of this
            // statement makes the method return false.
            SqlCommand cmd3 = new SqlCommand(cmdText2, connection);
            cmd3.CommandType = CommandType.Text;
            try
            {
                cmd3.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "BackUpDataBase() sql数据库备份", DateTime.Now, cmdText2);
                return false;
            }
            return true;
        }

        /// <summary>
        /// SQL数据库还原
        /// </summary>
        /// <param name="databasename">数据库名称</param>
        /// <param name="databasefile">数据库备份文件</param>
        public static bool RestoreDataBase(string databasename, string databasefile,SqlConnection connection)
        {
            // Same connection-string parsing as BackUpDataBase, with the same
            // IndexOutOfRangeException when there are fewer than three segments.
            string connetionString = DataConStr.ConnString;
            string[] conArray = connetionString.Split(';');
            string server = string.Empty;
            string user = string.Empty;
            string pwd = string.Empty;
            if (conArray.Count() == 4)
            {
                server = conArray[0].Substring(conArray[0].IndexOf("=") + 1, conArray[0].Length - (conArray[0].IndexOf("=") + 1));
                user = conArray[2].Substring(conArray[2].IndexOf("=") + 1, conArray[2].Length - (conArray[2].IndexOf("=") + 1));
                pwd = conArray[3].Substring(conArray[3].IndexOf("=") + 1, conArray[3].Length - (conArray[3].IndexOf("=") + 1));
            }
            else
            {
                server = conArray[0].Substring(conArray[0].IndexOf("=") + 1, conArray[0].Length - (conArray[0].IndexOf("=") + 1));
                user = conArray[2].Substring(conArray[2].IndexOf("=") + 1, conArray[2].Length - (conArray[2].IndexOf("=") + 1));
            }

            //恢复数据库的语句
            string cmdText2 = "RESTORE DATABASE " + QuoteName(databasename) + " from DISK = @DatabaseFile ";
            SqlCommand cmd2 = new SqlCommand(cmdText2, connection);
            cmd2.CommandType = CommandType.Text;
            // The file path is sent as a parameter, while the database name is bracket-quoted into
            // the text. A null path is bound as an empty string, so the parameter is still
            // supplied to the command.
            cmd2.Parameters.AddWithValue("@DatabaseFile", (object)databasefile ?? string.Empty);
            try
            {
                // Runs on the caller's connection as it is; any error is logged and reported as
                // false.
                cmd2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "RestoreDataBase() sql数据库还原", DateTime.Now, cmdText2);
                return false;
            }
            return true;
        }

        /// <summary>
        /// SQL数据库备份
        /// </summary>
        public static bool BakReductSql(string cmdText, bool isBak, string databasename, SqlConnection connection)
        {
            //使用连接池访问数据库的时候，要先关闭连接池。关闭后，在释放，这样才能切断与数据库的数据流。否则，将不能对数据进行删除，新建，保存，等操作。
            connection.Close();
            // The caller's connection is closed and disposed here, so the caller needs a new
            // connection for any later work.
            connection.Dispose();

            // Drops the last character of the stored string. Example: "data source=S;initial
            // catalog=D;user id=U;password=P;" loses its trailing ';' and splits into exactly four
            // segments, so the branch that reads the password is taken. Left in place, the ';'
            // would add an empty fifth segment and leave pwd empty.
            string connetionString = DataConStr.ConnString.Substring(0, DataConStr.ConnString.Length - 1);
            string[] conArray = connetionString.Split(';');
            string server = string.Empty;
            string user = string.Empty;
            string pwd = string.Empty;
            if (conArray.Count() == 4)
            {
                server = conArray[0].Substring(conArray[0].IndexOf("=") + 1, conArray[0].Length - (conArray[0].IndexOf("=") + 1));
                user = conArray[2].Substring(conArray[2].IndexOf("=") + 1, conArray[2].Length - (conArray[2].IndexOf("=") + 1));
                pwd = conArray[3].Substring(conArray[3].IndexOf("=") + 1, conArray[3].Length - (conArray[3].IndexOf("=") + 1));
            }
            else
            {
                server = conArray[0].Substring(conArray[0].IndexOf("=") + 1, conArray[0].Length - (conArray[0].IndexOf("=") + 1));
                user = conArray[2].Substring(conArray[2].IndexOf("=") + 1, conArray[2].Length - (conArray[2].IndexOf("=") + 1));
            }
            string sqlconn = string.Empty;
            // Builds a connection to the master catalog from the parsed server, user and password,
            // and leaves the password out when none was parsed. Because it connects to master,
            // this connection does not hold the target database open.
            if (!string.IsNullOrEmpty(pwd))
            {
                sqlconn = "data source=" + server + ";initial catalog=master;password=" + pwd + ";persist security info=True;user id=" + user;
            }
            else
            {
                sqlconn = "data source=" + server + ";initial catalog=master;persist security info=True;user id=" + user;
            }

            SqlCommand cmd = new SqlCommand();
            //连接字符串
            SqlConnection cnn = new SqlConnection(sqlconn);
            try
            {
                cnn.Open();
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.Text;
                // cmdText runs unchanged whether isBak is true or false, and both cases return
                // true once it executes without error.
                if (!isBak)
                {
                    cmd.CommandText = cmdText;
                }
                else
                {
                    cmd.CommandText = cmdText;
                }
                cmd.ExecuteNonQuery();
                if (!isBak)
                {
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught, logged and turned into false. Any other exception
                // reaches the caller after the finally block has disposed the command and the
                // connection.
                cnn.Close();
                ToolsHelper.ErorrLogSet(ex, "BakReductSql(string,bool,string)", DateTime.Now, "sql数据库备份");
                return false;
            }
            finally
            {
                cmd.Dispose();
                cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// 使用返回值为int类型的存储过程、Insert、Update、Delete时调用该方法
        /// 如果执行失败返回值为负数-1，否则返回值大于等于零
        /// </summary>
        public static int ExecutCommand(string sql, SqlConnection connection)
        {
            // Returns the row count from ExecuteNonQuery on the caller's connection, which must
            // already be open. Any exception is logged and becomes -1. ExecuteNonQuery itself also
            // returns -1 for statements that report no row count, so -1 alone does not prove a
            // failure.
            try
            {
                //创建命令
                SqlCommand command = new SqlCommand(sql, connection);
                return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "ExecutCommand(string)", DateTime.Now, sql);
                return -1;
            }

        }

        /// <summary>
        /// 使用返回值为int类型的存储过程、Insert、Update、Delete时调用该方法
        /// 如果执行失败返回值为负数-1，否则返回值大于等于零
        /// </summary>
        /// <param name="values">传入参数集合</param>
        public static int ExecutCommand(string sql, SqlConnection connection, params SqlParameter[] values)
        {
            try
            {
                //创建命令
                SqlCommand command = new SqlCommand(sql, connection);
                // A null array adds no parameters. A SqlParameter can belong to only one command's
                // collection, so passing the same parameter objects to a second call throws; that
                // exception is logged and returned as -1.
                if (values != null)
                {
                    //给参数赋值
                    command.Parameters.AddRange(values);
                }
                return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "ExecutCommand(string,SqlParameter[])", DateTime.Now, sql);
                return -1;
            }
        }

        /// <summary>
        /// 使用返回值为int类型的存储过程、Insert、Update、Delete时调用该方法
        /// 如果执行失败返回值为负数-1，否则返回值大于等于零
        /// </summary>
        /// <param name="values">传入参数</param>
        public static int ExecutCommand(string sql, SqlParameter values, SqlConnection connection)
        {
            try
            {
                //创建命令
                SqlCommand command = new SqlCommand(sql, connection);
                // A null parameter runs the statement with no parameters at all.
                if (values != null)
                {
                    //给参数赋值
                    command.Parameters.Add(values);
                }
                return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "ExecutCommand(string,SqlParameter)", DateTime.Now, sql);
                return -1;
            }
        }

        /// <summary>
        /// 使用返回值为第一行第一列的存储过程、SQL调用该方法，如果数据不存在返回null
        /// </summary>
        public static Object GetScalar(string sql, SqlConnection connection)
        {
            try
            {
                //创建命令
                SqlCommand command = new SqlCommand(sql, connection);
                // Returns the first column of the first row. Null means either that there was no
                // row or that an exception was logged. DBNull.Value means the row exists but its
                // value is NULL.
                return command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetScalar(string)", DateTime.Now, sql);
                return null;
            }
        }

        /// <summary>
        /// 使用返回值为第一行第一列的存储过程、SQL调用该方法
        /// </summary>
        /// <param name="values">传入参数</param>
        //如果数据不存在返回null
        public static Object GetScalar(string sql, SqlConnection connection, params SqlParameter[] values)
        {
            try
            {
                //创建命令
                SqlCommand command = new SqlCommand(sql, connection);
                // A null array adds no parameters. A null result has the same two meanings as in
                // the overload above.
                if (values != null)
                {
                    //给参数赋值
                    command.Parameters.AddRange(values);
                }
                return command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetScalar(string)", DateTime.Now, sql);
                return null;
            }
        }

        /// <summary>
        /// 使用返回值为第一行第一列的存储过程、SQL调用该方法
        /// </summary>
        /// <param name="values">传入参数</param>
        public static Object GetScalar(string sql, SqlParameter values, SqlConnection connection)
        {
            try
            {
                //创建命令
                SqlCommand command = new SqlCommand(sql, connection);
                if (values != null)
                {
                    //给参数赋值
                    command.Parameters.Add(values);
                }
                return command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetScalar(string,SqlParameter)", DateTime.Now, sql);
                return null;
            }
        }

        /// <summary>
        /// 使用返回值为DataTable类型的存储过程、SQL调用该方法
        /// </summary>
        //如果数据不存在返回null
        public static DataTable GetDataTable(string sql, SqlConnection connection)
        {
            try
            {
                // SqlDataAdapter.Fill opens a closed connection and closes it again afterwards, so
                // this works whether the connection is open or closed. A query with no rows
                // returns an empty table, and null comes back only when the query throws.
                DataTable dt = new DataTable();
                //创建命令
                SqlDataAdapter da = new SqlDataAdapter(sql, connection);
                //填充数据
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetDataTable(string)", DateTime.Now, sql);
                return null;
            }
        }

        /// <summary>
        /// 使用返回值为DataTable类型的存储过程、SQL调用该方法
        /// </summary>
        /// <param name="values">传入参数集合</param>
        //如果数据不存在返回null
        public static DataTable GetDataTable(string sql, SqlConnection connection, params SqlParameter[] values)
        {
            try
            {
                DataTable dt = new DataTable();
                //创建命令
                SqlDataAdapter da = new SqlDataAdapter(sql, connection);
                // The parameters go on the adapter's SelectCommand, which is the command that Fill
                // runs.
                if (values != null)
                {
                    //给参数赋值
                    da.SelectCommand.Parameters.AddRange(values);
                }
                //填充数据
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetDataTable(String,SqlParameter[])", DateTime.Now, sql);
                return null;
            }
        }

        /// <summary>
        /// 使用返回值为DataTable类型的存储过程、SQL调用该方法
        /// </summary>
        /// <param name="values">传入参数</param>
        //如果数据不存在返回null
        public static DataTable GetDataTable(string sql, SqlParameter values, SqlConnection connection)
        {
            try
            {
                DataTable dt = new DataTable();
                //创建命令
                SqlDataAdapter da = new SqlDataAdapter(sql, connection);
                // Same as the overload above, with at most one parameter; a null parameter adds
                // none.
                if (values != null)
                {
                    //给参数赋值
                    da.SelectCommand.Parameters.Add(values);
                }
                //填充数据
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GetDataTable(string,SqlParameter)", DateTime.Now, sql);
                return null;
            }
        }

        /// <summary>
        /// 批处理入库
        /// </summary>
        public static bool InsertToStockDataByBatch(string[] sqlArray, SqlConnection connection)
        {
            //创建事务
            SqlTransaction tran = connection.BeginTransaction();
            // BeginTransaction runs before the try, so the connection must already be open or the
            // exception reaches the caller. Each statement runs in array order inside the one
            // transaction, so a failure in any of them rolls back all the earlier ones. An empty
            // array commits nothing and returns true.
            try
            {
                for (int i = 0; i < sqlArray.Length; ++i)
                {
                    //创建命令和指定连接和事务
                    SqlCommand cmd = new SqlCommand(sqlArray[i], connection, tran);
                    //执行
                    cmd.ExecuteNonQuery();
                }
                //提交事务
                tran.Commit();
            }
            catch (Exception ex)
            {
                // The log records the first statement of the batch, which is not necessarily the
                // one that failed.
                ToolsHelper.ErorrLogSet(ex, "InsertToStockDataByBatch(string[])", DateTime.Now, sqlArray[0]);
                tran.Rollback();
                return false;
            }
            return true;
        }        

        /// <summary>
        /// 导入添加
        /// </summary>
        /// <param name="TSqlStatement">sql语句</param>
        /// <param name="dt">表</param>
        /// <returns>false表示添加异常</returns>
        public static bool InsertAll(string TSqlStatement, string BulkUdt, DataTable dt, string para, SqlConnection connection)
        {
            // Opens the connection itself, so the connection must be closed on entry; Open on an
            // open connection throws outside the try. The method returns with the connection still
            // open.
            connection.Open();
            using (SqlTransaction ts = connection.BeginTransaction())
            {
                try
                {
                    SqlCommand cmd = new SqlCommand(TSqlStatement, connection);
                    // The whole DataTable goes to the server as one table-valued parameter named
                    // by para, whose user-defined table type is BulkUdt, so the table's columns
                    // must fit that type.
                    SqlParameter parameter = cmd.Parameters.AddWithValue(para, dt);
                    parameter.SqlDbType = SqlDbType.Structured;
                    parameter.TypeName = BulkUdt;

                    cmd.Transaction = ts;
                    int result = 0;
                    // A null or empty table skips execution and leaves result at 0, which leads to
                    // a rollback and false. Example: a table of 3 rows that inserts 3 gives result
                    // 3 and a commit; a statement that reports 0 or -1 rolls back.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        result = cmd.ExecuteNonQuery();
                    }
                    if (result > 0)
                    {
                        ts.Commit();
                        return true;
                    }
                    else
                    {
                        ts.Rollback();
                        return false;
                    }
                }
                catch (Exception)
                {
                    // Exceptions are swallowed here without logging, unlike in the other helpers.
                    ts.Rollback();
                    return false;
                }
            }
        }
    }
}
