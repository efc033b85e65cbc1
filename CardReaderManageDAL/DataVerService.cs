/*
 * Reads and updates the DataVerInfo settings table (version number, IFLogin value, language) and
 * checks whether that table exists. It also backs up and restores a SQL Server database and clears
 * some role, user and log rows. Most methods go through LinkServer with both connections. GetVer
 * with a dataType picks the helper itself from its argument, and GetTableExists picks its SQL text
 * from DataConStr.LinkType. Backup and restore build T-SQL and run it through
 * DBHelper.BakReductSql on the SqlConnection alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CardReaderManageModel;
using System.Data.OleDb;

namespace CardReaderManageDAL
{
    public class DataVerService
    {
        #region 数据表DataVerInfo
        /// <summary>
        /// 获取数据版本号
        /// </summary>
        /// <returns>数据版本号</returns>
        public static DataTable GetDataVer(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from DataVerInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取数据版本号
        /// </summary>
        /// <returns>数据版本号</returns>
        public static int GetVer(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select VerContent from DataVerInfo";
            // Reads VerContent from the first row returned. Convert.ToInt32 turns a null result,
            // such as one from an empty table, into 0.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 获取数据版本号
        /// </summary>
        /// <returns>数据版本号</returns>
        public static int GetVer(string dataType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select VerContent from DataVerInfo";
            // Only the exact lowercase text "access" selects the Access helper. Any other value,
            // including null, goes to the SQL Server helper. A failed Access read returns null,
            // which converts to 0.
            if (dataType == "access")
            {
                return Convert.ToInt32(AccessDBHelper.GetScalar(sql, oleconnection));
            }
            else
            {
                return Convert.ToInt32(DBHelper.GetScalar(sql, sqlconnection));
            }
        }

        /// <summary>
        /// 获取IFLogin
        /// </summary>
        /// <returns>IFLogin</returns>
        public static int GetIFLogin(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select IFLogin from DataVerInfo";
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 更新数据版本号
        /// </summary>
        /// <param name="verContent">版本号</param>
        /// <returns>-1表示失败</returns>
        public static int Update(int verContent, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Has no WHERE clause, so the version is written to every row of DataVerInfo.
            string sql = "Update DataVerInfo set VerContent=@VerContent";
            SqlParameter p1 = new SqlParameter("@VerContent", verContent);
            return LinkServer.IFLinkType(sql, p1, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 更新IFLogin
        /// </summary>
        /// <param name="iflogin">IFLogin</param>
        /// <returns>-1表示失败</returns>
        public static int UpdateIFLogin(int iflogin, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "Update DataVerInfo set IFLogin=@IFLogin";
            SqlParameter p1 = new SqlParameter("@IFLogin", iflogin);
            return LinkServer.IFLinkType(sql, p1, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 更新系统语言
        /// </summary>
        /// <param name="Languages">系统语言</param>
        /// <returns>-1表示失败</returns>
        public static int UpdateLanguage(string Languages, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "Update DataVerInfo set Languages=@Languages";
            SqlParameter p1 = new SqlParameter("@Languages", Languages);
            return LinkServer.IFLinkType(sql, p1, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 判断数据表是否存在
        /// </summary>
        /// <returns>0表示不存在</returns>
        public static int GetTableExists(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = string.Empty;
            // The query text is chosen from the global link type, not from the connections passed
            // in; both connections are still handed to LinkServer.
            if (DataConStr.LinkType == "access")
            {
                //查找本地AccessDB数据库中的某个表
                sql = "SELECT Count(*) FROM MSysObjects WHERE (((MSysObjects.Name) = 'DataVerInfo'))";
            }
            else
            {
                // SYSOBJECTS lists the objects of the SQL Server database, so the count is 0 when
                // no object has that name.
                sql = "SELECT Count(*) FROM SYSOBJECTS WHERE NAME='DataVerInfo'";
            }
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection));
        }
        #endregion


        #region 备份和恢复数据
        /// <summary>
        /// ExecuteCommand
        /// </summary>
        /// <param name="commandtext"></param>
        /// <param name="sql"></param>
        /// <param name="sqlProc"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool ExecuteCommand(string commandtext, string sql, string sqlProc, string connString,ref  string message)
        {
            // Passes everything straight to LinkServer.ExecuteCommand. message is passed by ref so
            // that call can write text back to the caller.
            return LinkServer.ExecuteCommand(commandtext,sql, sqlProc, connString,ref   message);
        }

        /// <summary>
        /// 备份数据泛
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool BackUpDataBase(string databasename, string backuptodatabase, SqlConnection sqlconnection)
        {
            // Wraps the name in brackets with each ] doubled, so it stays a single identifier. For
            // example, Card]DB becomes [Card]]DB]. A null name is treated as empty.
            string dbIdentifier = "[" + (databasename ?? string.Empty).Replace("]", "]]") + "]";
            // Doubles each single quote so the name and path can sit inside N'...' literals. For
            // example, a'b becomes a''b.
            string dbLiteral = (databasename ?? string.Empty).Replace("'", "''");
            string pathLiteral = (backuptodatabase ?? string.Empty).Replace("'", "''");
            // The file name is path\ + name + the date and time as yyyyMMddHHmmss, so each backup
            // gets a file of its own. noinit appends to an existing file instead of overwriting it.
            string sqltext = "use master" + ";" + "backup database " + dbIdentifier +
                         " to disk=N'" + pathLiteral + @"\" + dbLiteral +
                         DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak'" + "with noinit,nounload,name=N'" + dbLiteral +
                         "',noskip,stats=10,noformat";
            // Runs on the SqlConnection only, so the backup always targets SQL Server whatever the
            // link type. The unescaped databasename is passed alongside the built text.
            return DBHelper.BakReductSql(sqltext, true, databasename, sqlconnection);
        }

        /// <summary>
        /// 数据恢复
        /// </summary>
        /// <param name="databasename">数据库名称</param>
        /// <param name="backuptodatabase">数据库恢复文件</param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static bool RestoreDataBase(string databasename, string backuptodatabase, SqlConnection connection)
        {
            string dbIdentifier = "[" + (databasename ?? string.Empty).Replace("]", "]]") + "]";
            string dbLiteral = (databasename ?? string.Empty).Replace("'", "''");
            string pathLiteral = (backuptodatabase ?? string.Empty).Replace("'", "''");
            // The command uses the same escaping as BackUpDataBase and restores from the given file.
            string sqlStr = "use master" + ";" + "restore database " + dbIdentifier + " from disk=N'" + pathLiteral +
                "' with replace";
            // The command starts with "use master" because a database cannot be restored while the
            // session is using it. "with replace" lets the restore overwrite an existing database
            // of that name.
            return DBHelper.BakReductSql(sqlStr, true, databasename, connection);
        }


        #endregion

        #region 清除数据

        /// <summary>
        /// 清除数据
        /// </summary>
        /// <returns></returns>
        public static bool ClearDataBase(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {


            // Order matters here. RoleAutInfo rows go first because their subquery finds the
            // RoleInfo rows with RoleType=2, which the next statement deletes; in the reverse
            // order the subquery would find nothing and those rows would stay. LogInfo is emptied
            // completely.
            string[] M_strArrSql=new string[]{
                "delete from RoleAutInfo where RoleID in(select RoleID from RoleInfo where RoleType=2)",
                "delete from RoleInfo where RoleType=2",
                "delete from UserInfo where UserType=2",
                "delete from LogInfo"
            };
            // Returns LinkServer's batch result as true or false.
            return LinkServer.IFLinkTypeBatch(M_strArrSql, sqlconnection, oleconnection);
        }
        #endregion

    }
}
