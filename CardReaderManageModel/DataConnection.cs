/*
 * Opens a database connection and keeps it in one of two static properties shared across the
 * process. It chooses SQL Server when connType is exactly "sql" and OLE DB for any other value.
 * Each construction assigns a new connection object to the matching property and opens it, so code
 * that reads sqlConn or oledbConn sees the most recently created one.
 */
namespace CardReaderManageModel
{
    //数据库连接
    public class DataConnection
    {
        //定义sql数据库连接对象
        public static System.Data.SqlClient.SqlConnection sqlConn { get; set; }

        //定义access数据库连接对象
        public static System.Data.OleDb.OleDbConnection oledbConn { get; set; }

        /// <summary>
        /// 数据库连接公共初始化方法
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <param name="connType">连接类型【sql数据库： sql，acecess数据库：acc】</param>
        public DataConnection(string connString, string connType)
        {
            // The match is exact and case-sensitive, so "SQL", null or any other text, including
            // the documented "acc", takes the OLE DB branch.
            if (connType == "sql")         //判断连接类型为sql时，初始化sql连接对象
            {
                sqlConn = new System.Data.SqlClient.SqlConnection(connString);
                if (sqlConn == null)
                {
                    sqlConn = new System.Data.SqlClient.SqlConnection(connString);
                    sqlConn.Open(); 
                }
                else if (sqlConn.State == System.Data.ConnectionState.Closed)
                {
                    // A newly constructed connection starts in the Closed state, so this is the
                    // branch that opens it. If the connection string is invalid or the server
                    // cannot be reached, Open throws and the exception leaves the constructor.
                    sqlConn.Open(); 
                }
                else if (sqlConn.State == System.Data.ConnectionState.Broken)
                {
                    sqlConn.Close();
                    sqlConn.Open();
                }
            }
            else   //连接类型为access数据库时，初始化access连接对象
            {
                oledbConn = new System.Data.OleDb.OleDbConnection(connString);
                if (oledbConn == null)
                {
                    oledbConn = new System.Data.OleDb.OleDbConnection(connString);
                    oledbConn.Open(); 
                }
                else if (oledbConn.State == System.Data.ConnectionState.Closed)
                {
                    // This is the same Closed-state path as on the SQL side, applied to the OLE DB
                    // connection.
                    oledbConn.Open();
                }
                else if (oledbConn.State == System.Data.ConnectionState.Broken)
                {
                    oledbConn.Close();
                    oledbConn.Open();
                }
            }


        }
    }
}
