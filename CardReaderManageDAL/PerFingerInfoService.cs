/*
 * Stores and queries fingerprint records in PerFingerInfo; each record is tied to a person by
 * PerID, numbered by FPNo, and carries the template bytes (FPdate), their length and a WUserID.
 * Lookups and single writes pass parameterized SQL and both connections to LinkServer helpers,
 * while the template-bytes lookup calls AccessDBHelper or DBHelper directly. Bulk imports run
 * inside one transaction on the caller's open connection, branching on DataConStr.LinkType. They
 * also update PersonInfo.FpCnt, either by adding one per inserted fingerprint or by writing a
 * count the caller supplies. The plain list Insert instead opens its own connection from
 * LinkServer.ConnString and writes through a DataAdapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using CardReaderManageModel;
using System.Data.OleDb;

namespace CardReaderManageDAL
{
    public class PerFingerInfoService
    {
        /// <summary>
        /// 获取PerFingerInfo
        /// </summary>
        public static DataTable GetPerFingerInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
           string strSql = "select * from PerFingerInfo ";
           return LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
        }

        public static DataTable GetPerFingerInfoByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "select * from PerFingerInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID",perID);
            return LinkServer.IFLinkTypeTable(strSql, parm, sqlconnection, oleconnection);
        }

        public static int GetPerFingerInfoByPerNoAndFPNo(string perID, int fpNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns how many rows hold this fingerprint number for the person. 0 means the FPNo
            // slot is free, and 1 or more means it is taken.
            string strSql = "select count(*) from PerFingerInfo where PerID=@PerID and FPNo=@FPNo";
            SqlParameter[] parms = {
                                  new SqlParameter("@PerID",perID),
                                  new SqlParameter("@FPNo",fpNo)
                                  };
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(strSql, sqlconnection, oleconnection, parms));
        }

        /// <summary>
        /// 获取PerFingerInfo
        /// </summary>
        public static DataTable GetPerFingerByDevID(string devID,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The filter is on PersonInfo.DevID, the device column stored on the person row, not
            // on DevPerInfo bindings. Fingerprints whose PerID has no PersonInfo row are excluded
            // by the inner join.
            string strSql = "select a.* from PerFingerInfo as a inner join PersonInfo as b " 
                           +"on a.PerID=b.PerID where b.DevID=@DevID";
            SqlParameter parm = new SqlParameter("@DevID",devID);
            return LinkServer.IFLinkTypeTable(strSql,parm, sqlconnection, oleconnection);
        }

        public static DataTable GetPerFingerByWUserID(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Despite the name, this takes no WUserID argument. It lists the PerID of every
            // fingerprint row whose WUserID is still 0, one row per fingerprint, so a person with
            // three such fingerprints appears three times.
            string strSql = "select PerID from PerFingerInfo where WUserID=0 ";
           return LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
        }

        public static int GetPerFingerByFPDate(byte[] fpdate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            int rval = 0;
            string strSql = "select count(*) from PerFingerInfo where FPDate=@FPDate";
            // This method reads LinkServer.LinkType, while the batch methods read
            // DataConStr.LinkType. Only "access" or "sql" runs a query; any other value leaves
            // rval at 0.
            if (LinkServer.LinkType == "access")
            {
                // The Access parameter is explicitly typed as VarBinary so the byte array is bound
                // as binary; on SQL Server the type is inferred from the byte[] value.
                OleDbParameter param = new OleDbParameter("@FPDate", OleDbType.VarBinary);
                param.Value = fpdate;
                // Counts rows whose stored template equals these bytes, so 0 means this exact
                // template is not stored yet.
                rval = Convert.ToInt32(AccessDBHelper.GetScalar(strSql, param, oleconnection));
            }
            else if (LinkServer.LinkType == "sql")
            {
                SqlParameter param = new SqlParameter("@FPDate", fpdate);
                rval = Convert.ToInt32(DBHelper.GetScalar(strSql, param, sqlconnection));
            }
            return rval;
        }

        /// <summary>
        /// Despite the name, this returns the highest FPNo the person has, not the number of rows.
        /// For example, FPNo values 1, 2 and 5 give 5, while GetPerFingerByID gives 3.
        /// </summary>
        public static int GetPerFingerCount(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // max(FPNo) returns NULL when the person has no fingerprints, and that case becomes 0.
            string strSql = "select max(FPNo) from PerFingerInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            object maxNo = LinkServer.IFLinkTypeScalar(strSql, parm, sqlconnection, oleconnection);
            return Convert.ToInt32(maxNo is DBNull ? 0 : maxNo);
        }

        public static int GetPerFingerByID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // This is the actual number of fingerprint rows for the person.
            string strSql = "select count(*) from PerFingerInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(strSql, parm, sqlconnection, oleconnection));
        }

        public static int GetPerFingerCountByWUserID( SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Counts the same WUserID=0 rows that GetPerFingerByWUserID lists.
            string strSql = "select count(PerFiID) from PerFingerInfo where WUserID=0";           
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(strSql, sqlconnection, oleconnection));
        }

        public static int UpdateWUserID(int wuserID, string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Writes the same WUserID to every fingerprint row of the person. Unless wuserID is 0,
            // those rows then drop out of the WUserID=0 queries.
            string strSql = "update PerFingerInfo set WUserID=@WUserID where PerID=@PerID";
            SqlParameter[] parms = {
                                   new SqlParameter("@WUserID",wuserID),
                                   new SqlParameter("@PerID",PerID)
                               };
            return  LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parms);
        }

        /// <summary>
        /// 插入指纹信息
        /// </summary>
        public static int InsertFinger(PerFingerInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // PerFiID and FPNo come from the info object as given. Nothing here assigns a key or
            // checks that FPNo is free; GetPerFingerInfoByPerNoAndFPNo reports that separately.
            string strSql = "insert into PerFingerInfo(PerFiID,FPNo,PerID,FPdate,FPLen,WUserID) values(@PerFiID,@FPNo,@PerID,@FPdate,@FPLen,@WUserID)";
            SqlParameter[] parms = {
                                   new SqlParameter("@PerFiID",info.PerFiID),
                                   new SqlParameter("@FPNo",info.FPNo),
                                   new SqlParameter("@PerID",info.PerID),
                                   new SqlParameter("@FPdate",info.FPdate),
                                   new SqlParameter("@FPLen",info.FPLen),
                                   new SqlParameter("@WUserID",info.WUserID)
                               };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, parms);
        }

        /// <summary>
        /// Imports fingerprints in one transaction and adds 1 to PersonInfo.FpCnt for each inserted
        /// row. For example, two fingerprints for P01 and one for P02 raise their counts by 2 and
        /// 1.
        /// </summary>
        public static bool ImportFinger(IList<PerFingerInfo> perFingerList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            if (DataConStr.LinkType == "access")
            {
                //创建事务
                string strSql = string.Empty;
                // BeginTransaction is outside the try, so a failure to start the transaction
                // throws to the caller rather than returning false.
                OleDbTransaction my_Trans = oleconnection.BeginTransaction();
                try
                {
                    //创建命令对象
                    OleDbCommand my_Command = new OleDbCommand();
                    my_Command.Connection = oleconnection;
                    //捆绑到事务对象
                    my_Command.Transaction = my_Trans;
                    foreach (PerFingerInfo info in perFingerList)
                    {
                        // One command object alternates between the insert and the counter update,
                        // so CommandText is reassigned and the parameters are cleared before each
                        // statement. OleDb binds by position, so the parameter order must match
                        // the placeholders.
                        strSql = "Insert into PerFingerInfo(PerFiID,FPNo,PerID,FPdate,FPLen,WUserID) values(@PerFiID,@FPNo,@PerID,@FPdate,@FPLen,@WUserID)";
                        my_Command.CommandText = strSql;
                        my_Command.Parameters.AddWithValue("@PerFiID", info.PerFiID);
                        my_Command.Parameters.AddWithValue("@FPNo", info.FPNo);
                        my_Command.Parameters.AddWithValue("@PerID", info.PerID);
                        my_Command.Parameters.AddWithValue("@FPdate", info.FPdate);
                        my_Command.Parameters.AddWithValue("@FPLen", info.FPLen);
                        my_Command.Parameters.AddWithValue("@WUserID", info.WUserID);
                        my_Command.ExecuteNonQuery();
                        my_Command.Parameters.Clear();

                        // FpCnt=FpCnt+1 adds to the stored value, and a NULL FpCnt stays NULL. A
                        // PerID with no PersonInfo row updates nothing and raises no error.
                        strSql = "Update PersonInfo set FpCnt=FpCnt+1 where PerID=@PerID";
                        my_Command.CommandText = strSql;
                        my_Command.Parameters.AddWithValue("@PerID", info.PerID);
                        my_Command.ExecuteNonQuery();
                        my_Command.Parameters.Clear();
                    }
                    // Commit happens only after every insert and increment has succeeded; a
                    // failure rolls back both tables together. An empty list commits nothing and
                    // returns true.
                    my_Trans.Commit();
                    return true;
                }
                catch (Exception exp)
                {
                    //捕获异常，用以写日志
                    ToolsHelper.ErorrLogSet(exp, "PerFingerInfoService.Insert(IList<PerFingerInfo>,PersonInfo,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    //回滚
                    my_Trans.Rollback();
                    return false;
                }
            }
            else
            {
                string strSql = string.Empty;
                // Same two statements per fingerprint as the OleDb branch, on the SqlClient
                // connection and transaction.
                SqlTransaction my_Trans = sqlconnection.BeginTransaction();
                try
                {
                    //创建命令对象
                    SqlCommand my_Command = new SqlCommand();
                    my_Command.Connection = sqlconnection;
                    //捆绑到事务对象
                    my_Command.Transaction = my_Trans;
                    foreach (PerFingerInfo info in perFingerList)
                    {
                        strSql = "Insert into PerFingerInfo(PerFiID,FPNo,PerID,FPdate,FPLen,WUserID) values(@PerFiID,@FPNo,@PerID,@FPdate,@FPLen,@WUserID)";
                        my_Command.CommandText = strSql;
                        my_Command.Parameters.AddWithValue("@PerFiID", info.PerFiID);
                        my_Command.Parameters.AddWithValue("@FPNo", info.FPNo);
                        my_Command.Parameters.AddWithValue("@PerID", info.PerID);
                        my_Command.Parameters.AddWithValue("@FPdate", info.FPdate);
                        my_Command.Parameters.AddWithValue("@FPLen", info.FPLen);
                        my_Command.Parameters.AddWithValue("@WUserID", info.WUserID);
                        my_Command.ExecuteNonQuery();
                        my_Command.Parameters.Clear();

                        strSql = "Update PersonInfo set FpCnt=FpCnt+1 where PerID=@PerID";
                        my_Command.CommandText = strSql;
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
                    ToolsHelper.ErorrLogSet(exp, "PerFingerInfoService.Insert(IList<PerFingerInfo>,PersonInfo,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    //回滚
                    my_Trans.Rollback();
                    return false;
                }
            }
           
        }

        /// <summary>
        /// 导出工卡数据
        /// </summary>
        public static bool Insert(IList<PerFingerInfo> perFingerList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Writes through a DataAdapter on a connection it opens itself from
            // LinkServer.ConnString; the two connection arguments are not used, and no transaction
            // is opened.
            bool falg = false;
            if (LinkServer.LinkType == "access")
            {
                using (OleDbConnection conn = new OleDbConnection(LinkServer.ConnString))
                {
                    try
                    {
                        conn.Open();
                        DataSet ds = new DataSet();
                        string sql = "select * from PerFingerInfo";
                        OleDbDataAdapter odda = new OleDbDataAdapter(sql, conn);
                        // The command builder derives an INSERT from the select so that Update can
                        // write the added rows. The select first loads every existing
                        // PerFingerInfo row, which also gives the DataTable its columns.
                        OleDbCommandBuilder ocb = new OleDbCommandBuilder(odda);
                        odda.Fill(ds);
                        foreach (PerFingerInfo info in perFingerList)
                        {
                            DataRow row = ds.Tables[0].NewRow();
                            row["PerFiID"] = info.PerFiID;
                            row["FPNo"] = info.FPNo;
                            row["PerID"] = info.PerID;
                            row["FPdate"] = info.FPdate;
                            row["FPLen"] = info.FPLen;
                            row["WUserID"] = info.WUserID;
                            // Rows added this way are in the Added state, so Update sends only
                            // them, one INSERT per row.
                            ds.Tables[0].Rows.Add(row);
                        }
                        // With no transaction, rows already sent before a failing row remain in
                        // the database while the method returns false.
                        odda.Update(ds);
                        falg = true;
                    }
                    catch (Exception exp)
                    {
                        ToolsHelper.ErorrLogSet(exp, "PerFingerInfoService.Insert(IList<PerFingerInfo>,SqlConnection,OleDbConnection)", DateTime.Now, "添加指纹信息");
                        falg = false;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            else if (LinkServer.LinkType == "sql")
            {
                // Same steps as the Access branch, using SqlClient types.
                using (SqlConnection conn = new SqlConnection(LinkServer.ConnString))
                {
                    try
                    {
                        conn.Open();
                        DataSet ds = new DataSet();
                        string sql = "select * from PerFingerInfo";
                        SqlDataAdapter sqda = new SqlDataAdapter(sql, conn);
                        SqlCommandBuilder scb = new SqlCommandBuilder(sqda);
                        sqda.Fill(ds);
                        foreach (PerFingerInfo info in perFingerList)
                        {
                            DataRow row = ds.Tables[0].NewRow();
                            row["PerFiID"] = info.PerFiID;
                            row["FPNo"] = info.FPNo;
                            row["PerID"] = info.PerID;
                            row["FPdate"] = info.FPdate;
                            row["FPLen"] = info.FPLen;
                            row["WUserID"] = info.WUserID;
                            ds.Tables[0].Rows.Add(row);
                        }
                        sqda.Update(ds);
                        falg = true;
                        falg = true;
                    }
                    catch (Exception exp)
                    {
                        ToolsHelper.ErorrLogSet(exp, "PerFingerInfoService.Insert(IList<PerFingerInfo>,SqlConnection,OleDbConnection)", DateTime.Now, "添加指纹信息");
                        falg = false;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            
            // Stays false when LinkType is neither "access" nor "sql".
            return falg;
        }

        /// <summary>
        /// Inserts the list, then sets PersonInfo.FpCnt to personInfo.FpCnt in the same
        /// transaction. The caller must pass the final count, not an increment; for example, a
        /// person who had 2 fingerprints and gains 3 needs FpCnt 5.
        /// </summary>
        public static bool Insert(IList<PerFingerInfo> perFingerList, PersonInfo personInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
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
                    strSql = "Insert into PerFingerInfo(PerFiID,FPNo,PerID,FPdate,FPLen,WUserID) values(@PerFiID,@FPNo,@PerID,@FPdate,@FPLen,@WUserID)";
                    my_Command.CommandText = strSql;
                    // The insert text is set once before the loop, and only the parameters change
                    // per row; OleDb binds them by position in the order added.
                    foreach (PerFingerInfo info in perFingerList)
                    {
                        my_Command.Parameters.AddWithValue("@PerFiID", info.PerFiID);
                        my_Command.Parameters.AddWithValue("@FPNo", info.FPNo);
                        my_Command.Parameters.AddWithValue("@PerID", info.PerID);
                        my_Command.Parameters.AddWithValue("@FPdate", info.FPdate);
                        my_Command.Parameters.AddWithValue("@FPLen", info.FPLen);
                        my_Command.Parameters.AddWithValue("@WUserID", info.WUserID);
                        my_Command.ExecuteNonQuery();
                        my_Command.Parameters.Clear();
                    }
                    // Runs once after the loop, even for an empty list. It updates the PerID taken
                    // from personInfo, not from the list items.
                    strSql = "Update PersonInfo set FpCnt=@FpCnt where PerID=@PerID";
                    my_Command.CommandText = strSql;
                    my_Command.Parameters.AddWithValue("@FpCnt", personInfo.FpCnt);
                    my_Command.Parameters.AddWithValue("@PerID", personInfo.PerID);
                    my_Command.ExecuteNonQuery();
                    my_Command.Parameters.Clear();
                    // Commit covers both the inserts and the count update, so they succeed or roll
                    // back together.
                    my_Trans.Commit();
                    return true;
                }
                catch (Exception exp)
                {
                    //捕获异常，用以写日志
                    ToolsHelper.ErorrLogSet(exp, "PerFingerInfoService.Insert(IList<PerFingerInfo>,PersonInfo,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    //回滚
                    my_Trans.Rollback();
                    return false;
                }
            }
            else
            {
                string strSql = string.Empty;
                // SqlClient branch with the same order: all inserts first, then one FpCnt update.
                SqlTransaction my_Trans = sqlconnection.BeginTransaction();
                try
                {
                    //创建命令对象
                    SqlCommand my_Command = new SqlCommand();
                    my_Command.Connection = sqlconnection;
                    //捆绑到事务对象
                    my_Command.Transaction = my_Trans;
                    //设置SQL语句
                    strSql = "Insert into PerFingerInfo(PerFiID,FPNo,PerID,FPdate,FPLen,WUserID) " +
                                "values(@PerFiID,@FPNo,@PerID,@FPdate,@FPLen,@WUserID)";
                    my_Command.CommandText = strSql;
                    foreach (PerFingerInfo info in perFingerList)
                    {
                        my_Command.Parameters.AddWithValue("@PerFiID", info.PerFiID);
                        my_Command.Parameters.AddWithValue("@FPNo", info.FPNo);
                        my_Command.Parameters.AddWithValue("@PerID", info.PerID);
                        my_Command.Parameters.AddWithValue("@FPdate", info.FPdate);
                        my_Command.Parameters.AddWithValue("@FPLen", info.FPLen);
                        my_Command.Parameters.AddWithValue("@WUserID", info.WUserID);
                        my_Command.ExecuteNonQuery();
                        my_Command.Parameters.Clear();
                    }
                    strSql = "Update PersonInfo set FpCnt=@FpCnt where PerID=@PerID";
                    my_Command.CommandText = strSql;
                    my_Command.Parameters.AddWithValue("@FpCnt", personInfo.FpCnt);
                    my_Command.Parameters.AddWithValue("@PerID", personInfo.PerID);
                    my_Command.ExecuteNonQuery();
                    my_Command.Parameters.Clear();
                    my_Trans.Commit();
                    return true;
                }
                catch (Exception exp)
                {
                    //捕获异常，用以写日志
                    ToolsHelper.ErorrLogSet(exp, "PerFingerInfoService.Insert(IList<PerFingerInfo>,PersonInfo,SqlConnection,OleDbConnection)", DateTime.Now, strSql);
                    //回滚
                    my_Trans.Rollback();
                    return false;
                } 
            }
           
        }

        public static int DeleteFinger(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes every fingerprint row of the person; PersonInfo.FpCnt is not changed here.
            string strSql = "delete from PerFingerInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", PerID);
            return LinkServer.IFLinkType(strSql, parm, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据传入工号删除数据
        /// </summary>
        public static bool DeleteFingerByPerNo(string[] perNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Despite the name, each entry is parsed as an int and matched against WUserID, giving
            // one DELETE per entry. For example, {"12","30"} builds "delete from PerFingerInfo
            // where WUserID=12" and the same statement with 30.
            string[] strSql = new string[perNo.Count()];
            int j = 0;
            for (int i = 0; i < perNo.Count(); i++)
            {
                // Convert.ToInt32 throws FormatException or OverflowException for text that is not
                // a 32-bit integer, before any statement runs, and nothing here catches it. A null
                // entry becomes 0, which targets rows whose WUserID is 0.
                strSql[j] = string.Format("delete from PerFingerInfo where WUserID={0}", Convert.ToInt32(perNo[i]));
                // j always advances with i, so strSql has one statement per entry and no gaps.
                j++;
            }
            // All statements go to IFLinkTypeBatch together, and its bool is returned unchanged.
            return LinkServer.IFLinkTypeBatch(strSql, sqlconnection, oleconnection);
        }
    }
}
