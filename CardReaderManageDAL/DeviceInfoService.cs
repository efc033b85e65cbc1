/*
 * Maintains the database layout and contents for whichever backend DataConStr.LinkType selects.
 * When it is "access", work goes to AccessDBHelper over the OleDb connection; otherwise it goes to
 * DBHelper over the SqlConnection. Schema methods build ALTER TABLE text from "table,column"
 * strings or [table, column] arrays, and either batch it through LinkServer or run it directly.
 * Existence checks read sysobjects and syscolumns on the server side. Backup and restore build
 * master-scoped scripts, escape names through QuoteName and EscapeLiteral, and hand the scripts to
 * DBHelper.BakReductSql.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using CardReaderManageModel;
using System.Data.OleDb;

namespace CardReaderManageDAL
{
    /// <summary>
    ///1.改变表结构（用于升级的版本）
    /// </summary>
    public class DeviceInfoService
    {
        /// <summary>
        /// 更新表列bit类型
        /// </summary>
        public static bool UpdateTableColum(string[] name, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Each element of name is "table,column" and yields one statement, so sql has exactly
            // name.Count() entries and index always equals i; for example "PersonInfo,Remark"
            // becomes "alter table PersonInfo add Remark varchar(20) null".
            string[] sql = new string[name.Count()];
            int index = 0;
            for (int i = 0; i < name.Count(); i++)
            {
                // Only the first two comma parts are read, so an element with no comma throws
                // IndexOutOfRangeException at tabname[1].
                string[] tabname = name[i].Split(',');
                string btype = string.Format("alter table {0} add {1} varchar(20) null", tabname[0], tabname[1]);
                sql[index] =btype;
                index++;
            }
            // The statements are handed over together as one batch, and the bool result comes from
            // LinkServer.
            return LinkServer.IFLinkTypeBatch(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 表添加列
        /// </summary>
        /// <param name="name">列信息</param>
        /// <param name="dateValue">列类型</param>
        public static bool UpdateTableColum(string[] name, string dateValue, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string[] sql = new string[name.Count()];
            int index = 0;
            for (int i = 0; i < name.Count(); i++)
            {
                string[] tabname = name[i].Split(',');
                // dateValue is inserted verbatim as the column type and shared by every column in
                // the call; "int" gives "alter table T add C int null".
                string btype = string.Format("alter table {0} add {1} {2} null", tabname[0], tabname[1],dateValue);
                sql[index] = btype;
                index++;
            }
            return LinkServer.IFLinkTypeBatch(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 更新表列类型
        /// </summary>
        public static int UpodateColumDateType(string[] name, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // name[0] is the table and name[1] the column, which is changed to varchar(255); the
            // int returned is whatever the helper's ExecutCommand reports.
            string sql = string.Format("alter table {0} alter column {1} varchar(255)", name[0], name[1]);
            if (DataConStr.LinkType == "access")
            {
                return AccessDBHelper.ExecutCommand(sql, oleconnection);
            }
            return DBHelper.ExecutCommand(sql, sqlconnection);
        }
        /// <summary>
        /// 修改表列的类型
        /// </summary>
        /// <param name="name">列信息</param>
        /// <param name="coltype">列类型</param>
        public static int UpdateColumDateType(string[] name, string coltype, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // coltype is placed verbatim after the column name, so it must already be valid type
            // text for the active backend.
            string sql = string.Format("alter table {0} alter column {1} {2}", name[0], name[1], coltype);
            if (DataConStr.LinkType == "access")
            {
                return AccessDBHelper.ExecutCommand(sql, oleconnection);
            }
            return DBHelper.ExecutCommand(sql, sqlconnection);
        }

        /// <summary>
        /// 查询表是否存在
        /// </summary>
        public static bool GetTabName(string TabName,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // On Access, existence is answered by AccessDBHelper.checkField with only the table
            // name.
            if (DataConStr.LinkType == "access")
            {
                return AccessDBHelper.checkField(TabName, oleconnection);
            }
            // sysobjects lists every object kind, so a view or procedure with this name also
            // counts; Convert.ToBoolean turns any nonzero count into true and 0 into false.
            string sql = "select Count(*) from sysobjects where name =@TabName";
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@TabName",TabName)
            };
            return Convert.ToBoolean(DBHelper.GetScalar(sql, sqlconnection, param));
        }

        /// <summary>
        /// 查询列名
        /// </summary>
        public static bool GetColumName(string tabName, string colName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            if (DataConStr.LinkType == "access")
            {
                return AccessDBHelper.checkField(tabName, colName, oleconnection);
            }
            // Counts objects named tabName whose id appears among syscolumns rows named colName,
            // so a match needs both the table and that column on it.
            string sql = "select count(*) from sysobjects where id in(select id from syscolumns where name=@colName) and name=@tabName";
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@colName",colName),
                new SqlParameter("@tabName",tabName)
            };
            return Convert.ToBoolean(DBHelper.GetScalar(sql, sqlconnection, param));
        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="databasename">备份源数据库名</param>
        /// <param name="backuptodatabase">备份的目的文件夹位置</param>
        public static bool BackUpDataBase(string databasename, string backuptodatabase, SqlConnection sqlconnection)
        {
            // The date and time are appended as yyyyMMddHHmmss, so each backup gets a file of its own.
            string backupfile = backuptodatabase +
                "\\" + databasename + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
            // QuoteName wraps the database name as one identifier and EscapeLiteral doubles quotes
            // in the path and set name; noinit appends to the file instead of overwriting it, and
            // stats=10 reports progress in steps of ten percent.
            string sqlstr = "use master;backup database " + QuoteName(databasename) + " to disk=N'" + EscapeLiteral(backupfile) +
                "'" + "with noinit,nounload,name=N'" + EscapeLiteral(databasename) + "',noskip,stats=10,noformat";
            // The true passed here and the false in RestoreDataBase are the only difference in how
            // the two scripts reach BakReductSql.
            return DBHelper.BakReductSql(sqlstr, true, databasename, sqlconnection);
        }
        /// <summary>
        /// 还原数据库
        /// </summary>
        /// <param name="databasefile">备份的数据库文件</param>
        public static bool RestoreDataBase(string databasename, string databasefile, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The stored procedure p_killspid runs with the database name before the restore, and
            // "with replace" lets the restore overwrite the existing database of that name.
            string sqlstr = "use master;exec p_killspid N'" + EscapeLiteral(databasename) + "';restore database " + QuoteName(databasename) +
                " from disk=N'" + EscapeLiteral(databasefile) + "'with replace";
            return DBHelper.BakReductSql(sqlstr, false, databasename, sqlconnection);
        }

        /// <summary>
        /// Closing brackets are doubled so the name cannot end the identifier early: "a]b" becomes
        /// "[a]]b]", and null becomes "[]".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Doubles single quotes for use inside an N'...' literal: "a'b" becomes "a''b", and null
        /// becomes an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        ///  清空数据
        /// </summary>
        public static bool ClearData(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Twenty delete statements empty the tables and leave their structure in place, with
            // LogInfo cleared last.
            string[] sqlstr = new string[] {"delete from PersonInfo", "delete from PersonDetail", 
                "delete from PerFingerInfo", "delete from DeptInfo", "delete from RKEDateInfo", "delete from RKEDateDetail",
                "delete from GateAGInfo", "delete from GateLGInfo",
                "delete from System_Info", "delete from UserLogInfo", "delete from SurLogInfo", "delete from DevPerInfo",
                "delete from ServiceInfo", "delete from ServiceDateInfo",
                "delete from PersonSchedInfo", "delete from HolidayInfo", "delete from LeaveInfo",
                "delete from RetroactiveInfo", "delete from WeekSchedInfo", "delete from LogInfo"
                  };
            return LinkServer.IFLinkTypeBatch(sqlstr, sqlconnection, oleconnection);
        }
        /// <summary>
        /// acc is a complete statement, and LinkServer decides which backend runs it.
        /// </summary>
        public static int Update(string acc, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LinkServer.IFLinkType(acc, sqlconnection, oleconnection);
        }

        /// <summary>
        /// The caller supplies two texts, acc in Access syntax and sql in server syntax, and only
        /// the one matching LinkType runs.
        /// </summary>
        public static int Update(string acc,string sql, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            if (DataConStr.LinkType == "access")
            {
                return AccessDBHelper.ExecutCommand(acc, oleconnection);
            }
            else
            {
                return DBHelper.ExecutCommand(sql, sqlconnection);
            }
        }

    }
}
