/*
 * Reads and writes the DevPerInfo table, whose rows pair a DevID with a PerID, so callers can find
 * the persons bound to a device and the devices bound to a person, and can add or remove those
 * pairs. Single-statement methods build parameterized SQL and hand it to LinkServer helpers,
 * together with both the SqlConnection and the OleDbConnection; the helpers return a DataTable, a
 * scalar or an int. The list and array overloads work differently. They branch on
 * DataConStr.LinkType and run all their rows inside one transaction on the caller's connection,
 * which must already be open. They return false after rolling back on the first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using CardReaderManageModel;
using System.Data.OleDb;

namespace CardReaderManageDAL
{
    public class DevPerInfoService
    {
        public static DataTable GetDevPerInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "select * from DevPerInfo";
            return  LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
        }

        public static DataTable GetDevID(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Grouping by DevID yields each device that has at least one binding exactly once. For
            // example, rows (D1,P1), (D1,P2) and (D2,P1) give D1 and D2.
            string strSql = "select DevID from DevPerInfo Group by DevID";
            return LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
        }

        public static DataTable GetPerByDevID(string DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns only the PerID column; GetPerIDByDevID returns the full person rows instead.
            string strSql = "select PerID from DevPerInfo where DevID=@DevID";
            SqlParameter parm = new SqlParameter("@DevID",DevID);
            return LinkServer.IFLinkTypeTable(strSql, parm, sqlconnection, oleconnection);
        }

        public static DataTable GetPerIDByDevID(string DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Despite the name, this returns every PersonInfo column (b.*) for the persons bound
            // to the device, sorted by WUserID. A binding whose PerID has no PersonInfo row is
            // dropped by the inner join.
            string strSql = "select b.* from DevPerInfo as a inner join PersonInfo as b "
                            +"on a.PerID=b.PerID where a.DevID=@DevID order by b.WUserID";

            SqlParameter parm = new SqlParameter("@DevID", DevID);
            return LinkServer.IFLinkTypeTable(strSql, parm, sqlconnection, oleconnection);
        }

        public static DataTable GetDevIDByPerID(string PerID,  SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The inner join with DevicrLinkInfo supplies DevName, so a binding whose DevID has no
            // DevicrLinkInfo row is left out of the result.
            string strSql = "select a.DevID,a.DevName from DevicrLinkInfo as a inner join DevPerInfo as b "
                            + "on a.DevID=b.DevID where b.PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", PerID);
            return LinkServer.IFLinkTypeTable(strSql, parm, sqlconnection, oleconnection);
        }

        public static string GetDevIDStrtingByPerID(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "select DevID from DevPerInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", PerID);
            // The query can match several rows when a person is bound to more than one device.
            // Whatever single value IFLinkTypeScalar yields is converted with Convert.ToString.
            return Convert.ToString(LinkServer.IFLinkTypeScalar(strSql, parm, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 获取绑定个数
        /// </summary>
        public static int GetDevIDCountByPerID(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Counts the same joined rows that GetDevIDByPerID returns. It can be lower than the
            // raw number of DevPerInfo rows for the person when a device is missing from
            // DevicrLinkInfo.
            string strSql = "select count(*) from DevicrLinkInfo as a inner join DevPerInfo as b "
                            + "on a.DevID=b.DevID where b.PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", PerID);
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(strSql, parm, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 获取绑定个数
        /// </summary>
        public static int GetCountByDevIDAndPerID(string perID, string DevID,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Counts rows for one exact device/person pair. A result above 0 means the pair is
            // already stored, and above 1 means it is stored more than once.
            string strSql = "select count(DevPerID) from DevPerInfo where DevID=@DevID and PerID=@PerID";
            SqlParameter[] parms = {
                                   new SqlParameter("@DevID",DevID),
                                   new SqlParameter("@PerID",perID)
                               };
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(strSql, sqlconnection, oleconnection, parms));
            
        }

        /// <summary>
        /// 插入
        /// </summary>
        public static int Insert(DevPerInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // DevPerID comes from the caller; nothing here generates a key or checks for an
            // existing pair.
            string strSql = "insert into DevPerInfo(DevPerID,DevID,PerID) values(@DevPerID,@DevID,@PerID)";
            SqlParameter[] parms = {
                                   new SqlParameter("@DevPerID",info.DevPerID),
                                   new SqlParameter("@DevID",info.DevID),
                                   new SqlParameter("@PerID",info.PerID)
                               };
            return  LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parms);
        }

        /// <summary>
        /// 根据传入集合进行注册工卡
        /// </summary>
        public static bool Insert(IList<DevPerInfo> devPerList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only the exact lowercase string "access" selects the OleDb path; any other LinkType
            // value, including null, goes to the SqlClient path.
            if (DataConStr.LinkType == "access")
            {//创建事务
                string strSql = string.Empty;
                // BeginTransaction sits outside the try, so if it throws (for example on a closed
                // connection), the exception reaches the caller instead of the method returning
                // false.
                OleDbTransaction my_Trans = oleconnection.BeginTransaction();
                try
                {
                    //创建命令对象
                    OleDbCommand my_Command = new OleDbCommand();
                    my_Command.Connection = oleconnection;
                    //捆绑到事务对象
                    my_Command.Transaction = my_Trans;
                    //设置SQL语句
                    strSql = "insert into DevPerInfo(DevPerID,DevID,PerID) values(@DevPerID,@DevID,@PerID)";
                    my_Command.CommandText = strSql;
                    // OleDb binds parameters by position, not by name, so the three AddWithValue
                    // calls must stay in the same order as the placeholders. An empty list commits
                    // nothing and still returns true.
                    foreach (DevPerInfo info in devPerList)
                    {
                        my_Command.Parameters.AddWithValue("@DevPerID", info.DevPerID);
                        my_Command.Parameters.AddWithValue("@DevID", info.DevID);
                        my_Command.Parameters.AddWithValue("@PerID", info.PerID);
                        my_Command.ExecuteNonQuery();
                        // Clearing after each row lets the next row add its three parameters
                        // afresh. Without it the collection would grow by three per row, and the
                        // first row's values would keep binding to the positional placeholders.
                        my_Command.Parameters.Clear();
                    }
                    // Commit runs only after every row has succeeded, so the batch is
                    // all-or-nothing.
                    my_Trans.Commit();
                    return true;
                }
                catch (Exception exp)
                {
                    //捕获异常，用以写日志
                    ToolsHelper.ErorrLogSet(exp, "DevPerInfoService.Insert(IList<DevPerInfo>,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    //回滚
                    my_Trans.Rollback();
                    // strSql is logged with the exception. It is set before the loop, so it holds
                    // the insert statement for any failure after that point.
                    return false;
                }
            }
            else
            {
                string strSql = string.Empty;
                // Same flow as the OleDb branch. SqlClient binds by name, but the parameters are
                // still added in placeholder order.
                SqlTransaction my_Trans = sqlconnection.BeginTransaction();
                try
                {
                    //创建命令对象
                    SqlCommand my_Command = new SqlCommand();
                    my_Command.Connection = sqlconnection;
                    //捆绑到事务对象
                    my_Command.Transaction = my_Trans;
                    //设置SQL语句
                    strSql = "insert into DevPerInfo(DevPerID,DevID,PerID) values(@DevPerID,@DevID,@PerID)";
                    my_Command.CommandText = strSql;
                    foreach (DevPerInfo info in devPerList)
                    {
                        my_Command.Parameters.AddWithValue("@DevPerID", info.DevPerID);
                        my_Command.Parameters.AddWithValue("@DevID", info.DevID);
                        my_Command.Parameters.AddWithValue("@PerID", info.PerID);
                        my_Command.ExecuteNonQuery();
                        my_Command.Parameters.Clear();
                    }
                    my_Trans.Commit();
                    return true;
                }
                catch (Exception exp)
                {
                    //捕获异常，用以写日志
                    ToolsHelper.ErorrLogSet(exp, "DevPerInfoService.Insert(IList<DevPerInfo>,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    //回滚
                    my_Trans.Rollback();
                    return false;
                }
            }
            
        }

        public static int Delete(string devID, string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes one device/person pair; if the pair is stored more than once, every copy
            // goes.
            string strSql = "delete from DevPerInfo where DevID=@DevID and PerID=@PerID";
            SqlParameter[] parms = {
                                   new SqlParameter("@DevID",devID),
                                   new SqlParameter("@PerID",perID)
                               };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parms);
        }

        public static int Delete(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unbinds the person from every device in one statement.
            string strSql = "delete from DevPerInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            return LinkServer.IFLinkType(strSql, parm, sqlconnection, oleconnection);
        }

        public static int DeleteByDevID(string DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unbinds every person from the device in one statement.
            string strSql = "delete from DevPerInfo where DevID=@DevID";
            SqlParameter parm = new SqlParameter("@DevID", DevID);
            return LinkServer.IFLinkType(strSql, parm, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 批量解绑
        /// </summary>
        public static bool Delete(string[] DelPerArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Each DelPerArray entry is split on ':' with PerID first and DevID second. For
            // example, "P01:D07" deletes the row with PerID P01 and DevID D07. An empty array
            // commits nothing and returns true.
            if (DataConStr.LinkType == "access")
            {
                //创建事务
               string strSql = string.Empty;
                OleDbTransaction my_Trans = oleconnection.BeginTransaction();
                try
                {
                    //创建命令对象
                    OleDbCommand my_Command = new OleDbCommand();
                    my_Command.Connection = oleconnection;
                    //捆绑到事务对象
                    my_Command.Transaction = my_Trans;
                    //设置SQL语句
                    strSql = "Delete from DevPerInfo where DevID=@DevID and PerID=@PerID";
                    my_Command.CommandText = strSql;
                    for (int i = 0; i < DelPerArray.Count(); i++)
                    {
                        // An entry without ':' gives a one-element array, so PerInfo[1] throws.
                        // The catch then rolls back every deletion already made and returns false.
                        // Any parts after the second ':' are ignored.
                        string[] PerInfo = DelPerArray[i].Split(':');
                        my_Command.Parameters.AddWithValue("@DevID", PerInfo[1]);
                        my_Command.Parameters.AddWithValue("@PerID", PerInfo[0]);
                        my_Command.ExecuteNonQuery();
                        my_Command.Parameters.Clear();
                    }
                    my_Trans.Commit();
                    return true;
                }
                catch (Exception exp)
                {
                    //捕获异常，用以写日志
                    ToolsHelper.ErorrLogSet(exp, "DevPerInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    //回滚
                    my_Trans.Rollback();
                    return false;
                }
            }
            else
            {
                string strSql = string.Empty;
                SqlTransaction my_Trans = sqlconnection.BeginTransaction();
                try
                {
                    //创建命令对象
                    SqlCommand my_Command = new SqlCommand();
                    my_Command.Connection = sqlconnection;
                    //捆绑到事务对象
                    my_Command.Transaction = my_Trans;
                    //设置SQL语句
                    strSql = "Delete from DevPerInfo where DevID=@DevID and PerID=@PerID";
                    my_Command.CommandText = strSql;
                    for (int i = 0; i < DelPerArray.Count(); i++)
                    {
                        // Same entry format and positional parameter order as the OleDb branch.
                        string[] PerInfo = DelPerArray[i].Split(':');
                        my_Command.Parameters.AddWithValue("@DevID", PerInfo[1]);
                        my_Command.Parameters.AddWithValue("@PerID", PerInfo[0]);
                        my_Command.ExecuteNonQuery();
                        my_Command.Parameters.Clear();
                    }
                    my_Trans.Commit();
                    return true;
                }
                catch (Exception exp)
                {
                    //捕获异常，用以写日志
                    ToolsHelper.ErorrLogSet(exp, "DevPerInfoService.Delete(string[],SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    //回滚
                    my_Trans.Rollback();
                    return false;
                }
            }
            
        }

    }
}
