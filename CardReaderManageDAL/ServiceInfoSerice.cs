/*
 * Reads and writes service records in ServiceInfo and its child tables ServiceDateInfo,
 * ServiceFreeInfo and WeekSchedInfo, on either Access through OleDb or SQL Server through
 * SqlClient. Reads and single writes build one query and hand it, with both connections, to
 * LinkServer helpers. Multi-row writes either build an array of literal SQL strings for
 * LinkServer.IFLinkTypeBatch or run their own transaction, branching on DataConStr.LinkType. Each
 * transactional method runs its statements in a fixed order on one reused command, clearing
 * parameters between statements. It commits at the end, or on any exception logs the last
 * statement text, rolls back and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using CardReaderManageModel;
using System.Windows.Forms;

namespace CardReaderManageDAL
{
    /// <summary>
    /// A stateless static class with no fields. Its methods can be called in any order, and the
    /// only shared state is the database and the connection objects the caller passes in.
    /// </summary>
    public class ServiceInfoSerice
    {
        #region 查询

        /// <summary>
        /// Returns every column of every ServiceInfo row. Like the other readers here, it does not
        /// choose a backend itself; it passes both connections on to LinkServer.IFLinkTypeTable.
        /// </summary>
        public static  DataTable GetServiceInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select * from ServiceInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Filters ServiceInfo by SerType. The value is sent as a named parameter rather than
        /// spliced into the query text.
        /// </summary>
        public static DataTable GetServiceInfo(int SerType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select * from ServiceInfo where SerType=@SerType";

            // The int SerType is boxed into the value of the parameter; its database type is
            // inferred from that value.
            SqlParameter param = new SqlParameter("@SerType", SerType);

            return LinkServer.IFLinkTypeTable(sql, param, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Returns the services of one type except the given SerID. For example, SerType 1 with
        /// SerID A yields every type-1 row except A.
        /// </summary>
        public static DataTable GetServiceInfo(int SerType,string SerID,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select * from ServiceInfo where SerType=@SerType and SerID<>@SerID";

            SqlParameter[] sqlparames ={
                                       new SqlParameter("@SerType",SerType),
                                       new SqlParameter("@SerID",SerID)
                                       };

            // This IFLinkTypeTable overload takes the parameter array last, after the connections,
            // while the single-parameter overload takes the parameter before them.
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, sqlparames);
        }

        /// <summary>
        /// Returns all services sorted ascending on IFDefault with no second sort key. Rows sharing
        /// the same flag value come back in whatever order the database chooses.
        /// </summary>
        public static DataTable GetServiceInfoByDefault(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select * from ServiceInfo Order by IFDefault";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Returns only SerID and SerName, a two-column table suited to lists keyed by ID.
        /// </summary>
        public static DataTable GetServiceTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select SerID,SerName from ServiceInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Returns the ServiceInfo row or rows whose SerID equals the argument; the query matches
        /// nothing for an unknown ID.
        /// </summary>
        public static DataTable GetServiceByID(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select * from ServiceInfo where SerID=@SerID";

            // The ID goes in as a parameter, so quotes inside it need no escaping here, unlike the
            // literal-SQL methods further down.
            SqlParameter param = new SqlParameter("@SerID", serID);

            return LinkServer.IFLinkTypeTable(sql, param, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Returns the periods of one service in ascending SerDateNo order, so callers see them in
        /// their numbered sequence.
        /// </summary>
        public static DataTable GetServiceDateInfo(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select * from ServiceDateInfo where SerID=@SerID order by SerDateNo";

            SqlParameter param = new SqlParameter("@SerID", serID);

            return LinkServer.IFLinkTypeTable(sql, param, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Like GetServiceDateInfo but across all services. Because SerDateNo is the only sort key,
        /// periods of different services are interleaved by number.
        /// </summary>
        public static DataTable GetServiceDateInfoTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "Select * from ServiceDateInfo order by SerDateNo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Looks up one service name. If the scalar call yields null or DBNull, Convert.ToString
        /// turns it into an empty string, so callers should test for an empty string, not null.
        /// </summary>
        public static string GetSerNameByID(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select SerName from ServiceInfo where SerID=@SerID";
            SqlParameter param = new SqlParameter("@SerID", serID);

            return Convert.ToString(LinkServer.IFLinkTypeScalar(sql, param, sqlconnection, oleconnection));
        }

        /// <summary>
        /// Returns one SerID whose IFDefault equals the flag. The transactional writes below clear
        /// IFDefault on every other row when saving a default, so true normally matches one row.
        /// False can match many rows, of which only one value comes back.
        /// </summary>
        public static string GetSerIDByDefault(bool IFDefault, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select SerID from ServiceInfo where IFDefault=@IFDefault";
            SqlParameter param = new SqlParameter("@IFDefault", IFDefault);

            return Convert.ToString(LinkServer.IFLinkTypeScalar(sql, param, sqlconnection, oleconnection));
        }

        /// <summary>
        /// Reads the ServiceFreeInfo link rows whose ParSerID is the given service. These are the
        /// children stored under a non-type-1 service by the SerIDArray overloads of Insert and
        /// Update.
        /// </summary>
        public static DataTable GetServiceFree(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select * from ServiceFreeInfo where ParSerID=@SerID";
            SqlParameter param = new SqlParameter("@SerID", SerID);
            return LinkServer.IFLinkTypeTable(sql, param, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Same filter as GetServiceFree, but returns only the child SerID column of each link.
        /// </summary>
        public static DataTable GetSerID(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select SerID from ServiceFreeInfo where ParSerID=@SerID";
            SqlParameter param = new SqlParameter("@SerID", SerID);
            return LinkServer.IFLinkTypeTable(sql, param, sqlconnection, oleconnection);
        }



        /// <summary>
        /// Joins a parent's links to the periods of each linked child, giving one row per child
        /// period. The SerID value appears twice, once from a and once inside b.*. Children that
        /// have no period rows are dropped by the inner join.
        /// </summary>
        public static DataTable GetServiceFreeInfo(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select a.SerID,b.* from ServiceFreeInfo as a inner join ServiceDateInfo as b on a.SerID=b.SerID where ParSerID=@SerID";
            SqlParameter param = new SqlParameter("@SerID", SerID);
            return LinkServer.IFLinkTypeTable(sql, param, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Returns the full ServiceInfo rows of the services linked under the given parent. A link
        /// whose child SerID has no ServiceInfo row is dropped by the inner join.
        /// </summary>
        public static DataTable GetSerFreeInfo(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //查询语句
            string sql = "select b.* from ServiceFreeInfo as a inner join ServiceInfo as b on a.SerID=b.SerID where ParSerID=@SerID";
            SqlParameter param = new SqlParameter("@SerID", SerID);
            return LinkServer.IFLinkTypeTable(sql, param, sqlconnection, oleconnection);
        }

        #endregion

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example O'Neil
        /// becomes O''Neil. Convert.ToString maps a null object to an empty string, so a null field
        /// is written as ''. Only the string-built batch methods and DeleteAll(string) call it.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region 修改数据库

        /// <summary>
        /// Inserts one ServiceInfo row with five columns. IFDefault and SerType are not written, so
        /// they take whatever the table defines. The default flag of other rows is not touched, and
        /// the int from LinkServer.IFLinkType is returned as is.
        /// </summary>
        public static int Insert(ServiceInfo serinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "insert into ServiceInfo(SerID,SerName,SerColor,CreatePer,CreateDate) values(@SerID,@SerName,@SerColor,@CreatePer,@CreateDate)";

            SqlParameter[] sqlparames ={new SqlParameter("@SerID",serinfo.SerID),
                                         new SqlParameter("@SerName",serinfo.SerName),
                                         new SqlParameter("@SerColor",serinfo.SerColor),
                                         new SqlParameter("@CreatePer",serinfo.CreatePer),
                                         new SqlParameter("@CreateDate",serinfo.CreateDate)
                                         };

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlparames);
        }

        /// <summary>
        /// 插入综合数据
        /// </summary>
        public static bool Insert(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Slot 0 holds the ServiceInfo insert, followed by one slot per period, so three
            // periods give an array of four statements filled in that order.
            string[] sql = new string[serdatelist.Count + 1];

            // Running index into the array. It ends equal to serdatelist.Count + 1, which fills
            // every slot.
            int i = 0;

            // Values are spliced into the text. The strings pass through EscapeSql, while
            // CreateDate is formatted by string.Format with the current culture and then quoted,
            // so the database must accept that date text.
            string TSQL = string.Format("insert into ServiceInfo(SerID,SerName,SerColor,CreatePer,CreateDate) values('{0}','{1}','{2}','{3}','{4}')",
                                        EscapeSql(serinfo.SerID), EscapeSql(serinfo.SerName), EscapeSql(serinfo.SerColor), EscapeSql(serinfo.CreatePer), serinfo.CreateDate);
            sql[i] = TSQL;
            i++;

            foreach (ServiceDateInfo dinfo in serdatelist)
            {
                // SerDateID and SerID are escaped and quoted, SerDateNo and CrossDay are placed
                // without quotes, and the two dates and four time fields are formatted by
                // string.Format inside quotes without escaping.
                string DSQL = string.Format("insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}','{8}',{9})",
                                            EscapeSql(dinfo.SerDateID), dinfo.StartDate, dinfo.EndDate, EscapeSql(dinfo.SerID), dinfo.SerDateNo, dinfo.RegistrStart, dinfo.RegistrEnd,
                                            dinfo.SignOffStart, dinfo.SignOffEnd, dinfo.CrossDay);

                sql[i] = DSQL;
                i++;
            }

            // The whole statement array goes to LinkServer.IFLinkTypeBatch, and its bool result is
            // returned unchanged.
            return LinkServer.IFLinkTypeBatch(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Inserts a service with its IFDefault flag and all its periods as one transaction. The
        /// order is: the ServiceInfo row; then, if the new row is the default, IFDefault is cleared
        /// on every other service; then one ServiceDateInfo row per list item. Either all rows are
        /// stored or, after rollback, none.
        /// </summary>
        public static bool Inserts(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only the exact string access selects the OleDb branch. Any other LinkType value,
            // null included, runs the SqlClient branch.
            if (DataConStr.LinkType == "access")
            {
                // Declared before the try so the catch can log whichever statement was last
                // assigned.
                string sql = string.Empty;

                //事务
                OleDbTransaction transaction = oleconnection.BeginTransaction();

                // BeginTransaction sits before this try, so a closed connection or a failure to
                // start the transaction reaches the caller as an exception instead of a logged
                // false.
                try
                {
                    //创建OleDbCommand对象
                    OleDbCommand oleCommond = new OleDbCommand();
                    //指定对象连接
                    oleCommond.Connection = oleconnection;
                    // A command run on a connection with a pending local transaction must be given
                    // that transaction, or ADO.NET throws when it executes.
                    oleCommond.Transaction = transaction;

                    sql = "Insert into ServiceInfo(SerID,SerName,SerColor,CreatePer,CreateDate,IFDefault) values(@SerID,@SerName,@SerColor,@CreatePer,@CreateDate,@IFDefault)";

                    oleCommond.CommandText = sql;

                    // OleDb binds parameters by position rather than by name, so these
                    // AddWithValue calls must stay in the same order as the placeholders in the
                    // statement above.
                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                    oleCommond.Parameters.AddWithValue("@SerName", serinfo.SerName);
                    oleCommond.Parameters.AddWithValue("@SerColor", serinfo.SerColor);
                    oleCommond.Parameters.AddWithValue("@CreatePer", serinfo.CreatePer);
                    oleCommond.Parameters.AddWithValue("@CreateDate", serinfo.CreateDate);
                    oleCommond.Parameters.AddWithValue("@IFDefault", serinfo.IFDefault);

                    oleCommond.ExecuteNonQuery();

                    // Cleared before the command is reused; otherwise the next statement would
                    // also receive these six values and its positional bindings would shift.
                    oleCommond.Parameters.Clear();

                    // Runs after the insert so the new row exists and is excluded by SerID<>.
                    // Afterwards this service is the only row with IFDefault true; when the flag
                    // is false, no other row changes.
                    if (serinfo.IFDefault)
                    {
                        sql = "Update ServiceInfo set IFDefault=@IFDefault where SerID<>@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@IFDefault", false);
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();
                    }

                    sql = "Insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values(@SerDateID,@StartDate,@EndDate,@SerID,@SerDateNo,@RegistrStart,@RegistrEnd,@SignOffStart,@SignOffEnd,@CrossDay)";
                    oleCommond.CommandText = sql;

                    // Each period takes SerID from the list item, not from serinfo, so callers
                    // must fill dinfo.SerID with the new service's ID. An empty list writes no
                    // periods but still commits.
                    foreach (ServiceDateInfo dinfo in serdatelist)
                    {
                        oleCommond.Parameters.AddWithValue("@SerDateID", dinfo.SerDateID);
                        oleCommond.Parameters.AddWithValue("@StartDate", dinfo.StartDate);
                        oleCommond.Parameters.AddWithValue("@EndDate", dinfo.EndDate);
                        oleCommond.Parameters.AddWithValue("@SerID", dinfo.SerID);
                        oleCommond.Parameters.AddWithValue("@SerDateNo", dinfo.SerDateNo);
                        oleCommond.Parameters.AddWithValue("@RegistrStart", dinfo.RegistrStart);
                        oleCommond.Parameters.AddWithValue("@RegistrEnd", dinfo.RegistrEnd);
                        oleCommond.Parameters.AddWithValue("@SignOffStart", dinfo.SignOffStart);
                        oleCommond.Parameters.AddWithValue("@SignOffEnd", dinfo.SignOffEnd);
                        oleCommond.Parameters.AddWithValue("@CrossDay", dinfo.CrossDay);
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        // Cleared per item so each execution binds exactly the ten values of its
                        // own period.
                        oleCommond.Parameters.Clear();
                    }

                    // Reached only when every statement above succeeded, so the service and all
                    // its periods become visible together.
                    transaction.Commit();

                    return true;

                }
                catch (Exception ex)
                {
                    // ErorrLogSet receives a method label, the current time and the text of the
                    // statement that failed or was last prepared.
                    ex.ErorrLogSet("ServiceInfoSerice.Inserts(ServiceInfo,IList<ServiceDateInfo>,SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    // Undoes the ServiceInfo insert, any default clearing and any periods already
                    // written in this call.
                    transaction.Rollback();

                    return false;

                }
            }
            else
            {
                // Same steps in the same order as the OleDb branch, on SqlClient objects.
                // SqlClient matches parameters by name, so here the order of AddWithValue calls
                // does not affect binding.
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {
                    // One SqlCommand is reused for every statement in this transaction; its
                    // CommandText and parameters are swapped between steps.
                    SqlCommand oleCommond = new SqlCommand();
                    //指定对象连接
                    oleCommond.Connection = sqlconnection;
                    oleCommond.Transaction = transaction;

                    sql = "Insert into ServiceInfo(SerID,SerName,SerColor,CreatePer,CreateDate,IFDefault) values(@SerID,@SerName,@SerColor,@CreatePer,@CreateDate,@IFDefault)";

                    oleCommond.CommandText = sql;

                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                    oleCommond.Parameters.AddWithValue("@SerName", serinfo.SerName);
                    oleCommond.Parameters.AddWithValue("@SerColor", serinfo.SerColor);
                    oleCommond.Parameters.AddWithValue("@CreatePer", serinfo.CreatePer);
                    oleCommond.Parameters.AddWithValue("@CreateDate", serinfo.CreateDate);
                    oleCommond.Parameters.AddWithValue("@IFDefault", serinfo.IFDefault);

                    oleCommond.ExecuteNonQuery();

                    oleCommond.Parameters.Clear();

                    if (serinfo.IFDefault)
                    {
                        // Same default-clearing step as the OleDb branch; SerID<> keeps the row
                        // just inserted.
                        sql = "Update ServiceInfo set IFDefault=@IFDefault where SerID<>@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@IFDefault", false);
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();
                    }

                    sql = "Insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values(@SerDateID,@StartDate,@EndDate,@SerID,@SerDateNo,@RegistrStart,@RegistrEnd,@SignOffStart,@SignOffEnd,@CrossDay)";
                    oleCommond.CommandText = sql;

                    foreach (ServiceDateInfo dinfo in serdatelist)
                    {
                        oleCommond.Parameters.AddWithValue("@SerDateID", dinfo.SerDateID);
                        oleCommond.Parameters.AddWithValue("@StartDate", dinfo.StartDate);
                        oleCommond.Parameters.AddWithValue("@EndDate", dinfo.EndDate);
                        oleCommond.Parameters.AddWithValue("@SerID", dinfo.SerID);
                        oleCommond.Parameters.AddWithValue("@SerDateNo", dinfo.SerDateNo);
                        oleCommond.Parameters.AddWithValue("@RegistrStart", dinfo.RegistrStart);
                        oleCommond.Parameters.AddWithValue("@RegistrEnd", dinfo.RegistrEnd);
                        oleCommond.Parameters.AddWithValue("@SignOffStart", dinfo.SignOffStart);
                        oleCommond.Parameters.AddWithValue("@SignOffEnd", dinfo.SignOffEnd);
                        oleCommond.Parameters.AddWithValue("@CrossDay", dinfo.CrossDay);
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();
                    }

                    // Commits the parent row, the optional default clearing and every period at
                    // once.
                    transaction.Commit();

                    return true;

                }
                catch (Exception ex)
                {
                    ex.ErorrLogSet("ServiceInfoSerice.Inserts(ServiceInfo,IList<ServiceDateInfo>,SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    // Rolls back everything this call wrote before returning false.
                    transaction.Rollback();

                    return false;
                }
            }

        }

        /// <summary>
        /// Insert variant that also writes SerType and picks the child rows by it. Type 1 stores
        /// the supplied periods. Every other type stores one ServiceFreeInfo link per SerIDArray
        /// entry, with ParSerID set to the new service. The argument meant for the other type is
        /// never read. Failure rolls back and returns false.
        /// </summary>
        public static bool Insert(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, string[] SerIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                //事务
                OleDbTransaction transaction = oleconnection.BeginTransaction();

                // As in Inserts, BeginTransaction was called before this try, so an error from it
                // goes straight to the caller.
                try
                {
                    //创建OleDbCommand对象
                    OleDbCommand oleCommond = new OleDbCommand();
                    //指定对象连接
                    oleCommond.Connection = oleconnection;
                    oleCommond.Transaction = transaction;

                    sql = "Insert into ServiceInfo(SerID,SerName,SerColor,CreatePer,CreateDate,IFDefault,SerType) values(@SerID,@SerName,@SerColor,@CreatePer,@CreateDate,@IFDefault,@SerType)";

                    oleCommond.CommandText = sql;

                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                    oleCommond.Parameters.AddWithValue("@SerName", serinfo.SerName);
                    oleCommond.Parameters.AddWithValue("@SerColor", serinfo.SerColor);
                    oleCommond.Parameters.AddWithValue("@CreatePer", serinfo.CreatePer);
                    oleCommond.Parameters.AddWithValue("@CreateDate", serinfo.CreateDate);
                    oleCommond.Parameters.AddWithValue("@IFDefault", serinfo.IFDefault);
                    // SerType is the seventh placeholder, so its AddWithValue call must stay
                    // seventh for positional OleDb binding.
                    oleCommond.Parameters.AddWithValue("@SerType", serinfo.SerType);

                    oleCommond.ExecuteNonQuery();

                    oleCommond.Parameters.Clear();


                    // Clears the default on every other service when the new one is the default,
                    // inside the same transaction so a later failure undoes it too.
                    if (serinfo.IFDefault)
                    {
                        sql = "Update ServiceInfo set IFDefault=@IFDefault where SerID<>@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@IFDefault", false);
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();
                    }

                    #region 服务类型

                    // Only SerType 1 writes ServiceDateInfo rows. Any other value, 0 or negative
                    // included, takes the link branch.
                    if (serinfo.SerType == 1)
                    {
                        sql = "Insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values(@SerDateID,@StartDate,@EndDate,@SerID,@SerDateNo,@RegistrStart,@RegistrEnd,@SignOffStart,@SignOffEnd,@CrossDay)";
                        oleCommond.CommandText = sql;

                        foreach (ServiceDateInfo dinfo in serdatelist)
                        {
                            oleCommond.Parameters.AddWithValue("@SerDateID", dinfo.SerDateID);
                            oleCommond.Parameters.AddWithValue("@StartDate", dinfo.StartDate);
                            oleCommond.Parameters.AddWithValue("@EndDate", dinfo.EndDate);
                            oleCommond.Parameters.AddWithValue("@SerID", dinfo.SerID);
                            oleCommond.Parameters.AddWithValue("@SerDateNo", dinfo.SerDateNo);
                            oleCommond.Parameters.AddWithValue("@RegistrStart", dinfo.RegistrStart);
                            oleCommond.Parameters.AddWithValue("@RegistrEnd", dinfo.RegistrEnd);
                            oleCommond.Parameters.AddWithValue("@SignOffStart", dinfo.SignOffStart);
                            oleCommond.Parameters.AddWithValue("@SignOffEnd", dinfo.SignOffEnd);
                            oleCommond.Parameters.AddWithValue("@CrossDay", dinfo.CrossDay);
                            //执行语句
                            oleCommond.ExecuteNonQuery();

                            oleCommond.Parameters.Clear();
                        }
                    }
                    else
                    {
                        // Each link row pairs a child service, SerID from the array, with the
                        // service being inserted as ParSerID.
                        sql = "Insert into ServiceFreeInfo(SFID,SerID,ParSerID) values(@SFID,@SerID,@ParSerID)";
                        oleCommond.CommandText = sql;
                        // Count() is the LINQ extension on the array. A null array throws
                        // ArgumentNullException here, which the catch turns into a rollback and
                        // false; an empty array writes no links.
                        for (int i = 0; i < SerIDArray.Count(); i++)
                        {
                            // Each link gets a fresh GUID string as SFID, so a child ID repeated
                            // in the array yields separate rows with distinct SFIDs.
                            oleCommond.Parameters.AddWithValue("@SFID", Guid.NewGuid().ToString());
                            oleCommond.Parameters.AddWithValue("@SerID", SerIDArray[i]);
                            oleCommond.Parameters.AddWithValue("@ParSerID", serinfo.SerID);
                            //执行语句
                            oleCommond.ExecuteNonQuery();

                            oleCommond.Parameters.Clear();
                        }
                    }

                    #endregion

                    // Commits the parent, the optional default clearing and whichever child set
                    // the type selected.
                    transaction.Commit();

                    return true;

                }
                catch (Exception ex)
                {
                    ex.ErorrLogSet("ServiceInfoSerice.Inserts(ServiceInfo,IList<ServiceDateInfo>,SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    // Rolls back the parent row together with any children already written.
                    transaction.Rollback();

                    return false;

                }
            }
            else
            {
                // Mirror of the OleDb branch using SqlClient types, with the same statement order
                // and the same SerType split.
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {
                    SqlCommand oleCommond = new SqlCommand();
                    //指定对象连接
                    oleCommond.Connection = sqlconnection;
                    oleCommond.Transaction = transaction;

                    sql = "Insert into ServiceInfo(SerID,SerName,SerColor,CreatePer,CreateDate,IFDefault,SerType) values(@SerID,@SerName,@SerColor,@CreatePer,@CreateDate,@IFDefault,@SerType)";

                    oleCommond.CommandText = sql;

                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                    oleCommond.Parameters.AddWithValue("@SerName", serinfo.SerName);
                    oleCommond.Parameters.AddWithValue("@SerColor", serinfo.SerColor);
                    oleCommond.Parameters.AddWithValue("@CreatePer", serinfo.CreatePer);
                    oleCommond.Parameters.AddWithValue("@CreateDate", serinfo.CreateDate);
                    oleCommond.Parameters.AddWithValue("@IFDefault", serinfo.IFDefault);
                    oleCommond.Parameters.AddWithValue("@SerType", serinfo.SerType);

                    oleCommond.ExecuteNonQuery();

                    oleCommond.Parameters.Clear();

                    if (serinfo.IFDefault)
                    {
                        sql = "Update ServiceInfo set IFDefault=@IFDefault where SerID<>@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@IFDefault", false);
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();
                    }

                    // Type 1 writes periods, and any other type writes ServiceFreeInfo links, as
                    // in the OleDb branch.
                    if (serinfo.SerType == 1)
                    {
                        sql = "Insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values(@SerDateID,@StartDate,@EndDate,@SerID,@SerDateNo,@RegistrStart,@RegistrEnd,@SignOffStart,@SignOffEnd,@CrossDay)";
                        oleCommond.CommandText = sql;

                        foreach (ServiceDateInfo dinfo in serdatelist)
                        {
                            oleCommond.Parameters.AddWithValue("@SerDateID", dinfo.SerDateID);
                            oleCommond.Parameters.AddWithValue("@StartDate", dinfo.StartDate);
                            oleCommond.Parameters.AddWithValue("@EndDate", dinfo.EndDate);
                            oleCommond.Parameters.AddWithValue("@SerID", dinfo.SerID);
                            oleCommond.Parameters.AddWithValue("@SerDateNo", dinfo.SerDateNo);
                            oleCommond.Parameters.AddWithValue("@RegistrStart", dinfo.RegistrStart);
                            oleCommond.Parameters.AddWithValue("@RegistrEnd", dinfo.RegistrEnd);
                            oleCommond.Parameters.AddWithValue("@SignOffStart", dinfo.SignOffStart);
                            oleCommond.Parameters.AddWithValue("@SignOffEnd", dinfo.SignOffEnd);
                            oleCommond.Parameters.AddWithValue("@CrossDay", dinfo.CrossDay);
                            //执行语句
                            oleCommond.ExecuteNonQuery();

                            oleCommond.Parameters.Clear();
                        }
                    }
                    else
                    {
                        sql = "Insert into ServiceFreeInfo(SFID,SerID,ParSerID) values(@SFID,@SerID,@ParSerID)";
                        oleCommond.CommandText = sql;
                        // A null SerIDArray throws here and ends in rollback and false; an empty
                        // one adds no links.
                        for (int i = 0; i < SerIDArray.Count(); i++)
                        {
                            oleCommond.Parameters.AddWithValue("@SFID", Guid.NewGuid().ToString());
                            oleCommond.Parameters.AddWithValue("@SerID", SerIDArray[i]);
                            oleCommond.Parameters.AddWithValue("@ParSerID", serinfo.SerID);
                            //执行语句
                            oleCommond.ExecuteNonQuery();

                            oleCommond.Parameters.Clear();
                        }
                    }

                    // Commits all rows written by this branch.
                    transaction.Commit();

                    return true;

                }
                catch (Exception ex)
                {
                    ex.ErorrLogSet("ServiceInfoSerice.Inserts(ServiceInfo,IList<ServiceDateInfo>,SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    transaction.Rollback();

                    return false;
                }
            }

        }

        #endregion

        #region 修改

        /// <summary>
        /// Changes only SerName and SerColor of the row with this SerID. IFDefault, SerType and
        /// child rows stay as they are.
        /// </summary>
        public static int Update(ServiceInfo serinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "update ServiceInfo set SerName=@SerName,SerColor=@SerColor where SerID=@SerID";

            SqlParameter[] sqlparames ={new SqlParameter("@SerName",serinfo.SerName),
                                         new SqlParameter("@SerColor",serinfo.SerColor),
                                         new SqlParameter("@SerID",serinfo.SerID)
                                         };

            // The parameter array is passed last, matching the multi-parameter overload of
            // IFLinkType.
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlparames);
        }

        /// <summary>
        /// Rewrites a service's name and color and replaces its periods in one batch of literal
        /// SQL: an update, a delete of every period of serinfo.SerID, then one insert per list
        /// item.
        /// </summary>
        public static bool Update(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Sized Count + 2 for one update, one delete and one insert per period; two periods
            // give four statements.
            string[] sql = new string[serdatelist.Count + 2];

            int i = 0;

            //修改
            string TSQL = string.Format("update ServiceInfo set SerName='{0}',SerColor='{1}' where SerID='{2}'", EscapeSql(serinfo.SerName), EscapeSql(serinfo.SerColor), EscapeSql(serinfo.SerID));
            sql[i] = TSQL;
            i++;

            //删除
            string DSQL = string.Format("delete from ServiceDateInfo where SerID='{0}'", EscapeSql(serinfo.SerID));
            // The delete must come before the inserts; in the reverse order the new periods would
            // be removed along with the old ones.
            sql[i] = DSQL;
            i++;

            // Inserted rows take SerID from each item. An item whose SerID differs from
            // serinfo.SerID is written under that other service, which the delete above did not
            // clear.
            foreach (ServiceDateInfo dinfo in serdatelist)
            {
                //插入
                string ISQL = string.Format("insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}','{8}',{9})",
                                            EscapeSql(dinfo.SerDateID), dinfo.StartDate, dinfo.EndDate, EscapeSql(dinfo.SerID), dinfo.SerDateNo, dinfo.RegistrStart, dinfo.RegistrEnd,
                                            dinfo.SignOffStart, dinfo.SignOffEnd, dinfo.CrossDay);

                sql[i] = ISQL;
                i++;

            }

            // The batch result is returned as is; any atomicity of the update, delete and inserts
            // depends on IFLinkTypeBatch.
            return LinkServer.IFLinkTypeBatch(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Transactional update of name, color and IFDefault, followed by full replacement of the
        /// service's periods. All ServiceDateInfo rows of serinfo.SerID are deleted, then every
        /// list item is inserted, so an empty list leaves the service with no periods.
        /// </summary>
        public static bool Updates(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                //事务
                OleDbTransaction transaction = oleconnection.BeginTransaction();

                try
                {

                    //创建OleDbCommand对象
                    OleDbCommand oleCommond = new OleDbCommand();
                    //指定对象连接
                    oleCommond.Connection = oleconnection;

                    oleCommond.Transaction = transaction;

                    // The placeholder order SerName, SerColor, IFDefault, SerID matches the
                    // AddWithValue order below, which positional OleDb binding requires.
                    sql = "Update ServiceInfo set SerName=@SerName,SerColor=@SerColor,IFDefault=@IFDefault where SerID=@SerID";

                    oleCommond.CommandText = sql;

                    oleCommond.Parameters.AddWithValue("@SerName", serinfo.SerName);
                    oleCommond.Parameters.AddWithValue("@SerColor", serinfo.SerColor);
                    oleCommond.Parameters.AddWithValue("@IFDefault", serinfo.IFDefault);
                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);

                    oleCommond.ExecuteNonQuery();

                    oleCommond.Parameters.Clear();

                    // When the flag is set, every other service loses its default. When it is
                    // cleared, no other row changes, so the table can end up with no default at
                    // all.
                    if (serinfo.IFDefault)
                    {
                        sql = "Update ServiceInfo set IFDefault=@IFDefault where SerID<>@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@IFDefault", false);
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();
                    }


                    // The delete precedes the inserts so the list fully replaces the stored
                    // periods rather than adding to them.
                    sql = "Delete from ServiceDateInfo where SerID=@SerID";
                    //初始化sql语句
                    oleCommond.CommandText = sql;
                    // The delete binds serinfo.SerID, while the inserts below bind each item's own
                    // SerID.
                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                    //执行语句
                    oleCommond.ExecuteNonQuery();

                    oleCommond.Parameters.Clear();

                    sql = "insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values(@SerDateID,@StartDate,@EndDate,@SerID,@SerDateNo,@RegistrStart,@RegistrEnd,@SignOffStart,@SignOffEnd,@CrossDay)";
                    oleCommond.CommandText = sql;

                    foreach (ServiceDateInfo dinfo in serdatelist)
                    {
                        oleCommond.Parameters.AddWithValue("@SerDateID", dinfo.SerDateID);
                        oleCommond.Parameters.AddWithValue("@StartDate", dinfo.StartDate);
                        oleCommond.Parameters.AddWithValue("@EndDate", dinfo.EndDate);
                        oleCommond.Parameters.AddWithValue("@SerID", dinfo.SerID);
                        oleCommond.Parameters.AddWithValue("@SerDateNo", dinfo.SerDateNo);
                        oleCommond.Parameters.AddWithValue("@RegistrStart", dinfo.RegistrStart);
                        oleCommond.Parameters.AddWithValue("@RegistrEnd", dinfo.RegistrEnd);
                        oleCommond.Parameters.AddWithValue("@SignOffStart", dinfo.SignOffStart);
                        oleCommond.Parameters.AddWithValue("@SignOffEnd", dinfo.SignOffEnd);
                        oleCommond.Parameters.AddWithValue("@CrossDay", dinfo.CrossDay);

                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();

                    }

                    // Commits the header update, the default clearing, the delete and all inserts
                    // together.
                    transaction.Commit();

                    return true;

                }
                catch (Exception ex)
                {
                    ex.ErorrLogSet("ServiceInfoSerice.Updates(ServiceInfo,IList<ServiceDateInfo>,SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    // Rolls back so the old periods, already deleted in this transaction, come
                    // back.
                    transaction.Rollback();

                    return false;

                }
            }
            else
            {
                // SqlClient mirror of the OleDb branch, in the same order: update, optional
                // default clearing, delete, then reinsertion.
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {

                    SqlCommand oleCommond = new SqlCommand();
                    //指定对象连接
                    oleCommond.Connection = sqlconnection;

                    oleCommond.Transaction = transaction;

                    sql = "Update ServiceInfo set SerName=@SerName,SerColor=@SerColor,IFDefault=@IFDefault where SerID=@SerID";

                    oleCommond.CommandText = sql;

                    oleCommond.Parameters.AddWithValue("@SerName", serinfo.SerName);
                    oleCommond.Parameters.AddWithValue("@SerColor", serinfo.SerColor);
                    oleCommond.Parameters.AddWithValue("@IFDefault", serinfo.IFDefault);
                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);

                    oleCommond.ExecuteNonQuery();

                    oleCommond.Parameters.Clear();

                    // Same rule as the OleDb branch: only a true flag touches other rows.
                    if (serinfo.IFDefault)
                    {
                        sql = "Update ServiceInfo set IFDefault=@IFDefault where SerID<>@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@IFDefault", false);
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();
                    }

                    // Old periods are removed before reinsertion so the list becomes the complete
                    // set.
                    sql = "Delete from ServiceDateInfo where SerID=@SerID";
                    //初始化sql语句
                    oleCommond.CommandText = sql;
                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                    //执行语句
                    oleCommond.ExecuteNonQuery();

                    oleCommond.Parameters.Clear();

                    sql = "Insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values(@SerDateID,@StartDate,@EndDate,@SerID,@SerDateNo,@RegistrStart,@RegistrEnd,@SignOffStart,@SignOffEnd,@CrossDay)";
                    oleCommond.CommandText = sql;

                    foreach (ServiceDateInfo dinfo in serdatelist)
                    {
                        oleCommond.Parameters.AddWithValue("@SerDateID", dinfo.SerDateID);
                        oleCommond.Parameters.AddWithValue("@StartDate", dinfo.StartDate);
                        oleCommond.Parameters.AddWithValue("@EndDate", dinfo.EndDate);
                        oleCommond.Parameters.AddWithValue("@SerID", dinfo.SerID);
                        oleCommond.Parameters.AddWithValue("@SerDateNo", dinfo.SerDateNo);
                        oleCommond.Parameters.AddWithValue("@RegistrStart", dinfo.RegistrStart);
                        oleCommond.Parameters.AddWithValue("@RegistrEnd", dinfo.RegistrEnd);
                        oleCommond.Parameters.AddWithValue("@SignOffStart", dinfo.SignOffStart);
                        oleCommond.Parameters.AddWithValue("@SignOffEnd", dinfo.SignOffEnd);
                        oleCommond.Parameters.AddWithValue("@CrossDay", dinfo.CrossDay);

                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();

                    }

                    // Commits the full replacement at once.
                    transaction.Commit();

                    return true;

                }
                catch (Exception ex)
                {
                    ex.ErorrLogSet("ServiceInfoSerice.Updates(ServiceInfo,IList<ServiceDateInfo>,SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    transaction.Rollback();

                    return false;

                }
            }
        }

        /// <summary>
        /// Transactional update that also saves SerType, then replaces the child rows for that
        /// type. Type 1 deletes and reinserts ServiceDateInfo rows. Any other type deletes the
        /// ServiceFreeInfo links under this parent and inserts one per SerIDArray entry. Only the
        /// table for the new type is rewritten; the other table keeps its rows.
        /// </summary>
        public static bool Update(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, string[] SerIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                //事务
                OleDbTransaction transaction = oleconnection.BeginTransaction();

                try
                {

                    //创建OleDbCommand对象
                    OleDbCommand oleCommond = new OleDbCommand();
                    //指定对象连接
                    oleCommond.Connection = oleconnection;

                    oleCommond.Transaction = transaction;

                    // SerType is fourth among the placeholders and fourth among the AddWithValue
                    // calls, and SerID is last in both, as positional binding needs.
                    sql = "Update ServiceInfo set SerName=@SerName,SerColor=@SerColor,IFDefault=@IFDefault,SerType=@SerType where SerID=@SerID";

                    oleCommond.CommandText = sql;

                    oleCommond.Parameters.AddWithValue("@SerName", serinfo.SerName);
                    oleCommond.Parameters.AddWithValue("@SerColor", serinfo.SerColor);
                    oleCommond.Parameters.AddWithValue("@IFDefault", serinfo.IFDefault);
                    oleCommond.Parameters.AddWithValue("@SerType", serinfo.SerType);
                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);

                    oleCommond.ExecuteNonQuery();

                    oleCommond.Parameters.Clear();

                    if (serinfo.IFDefault)
                    {
                        sql = "Update ServiceInfo set IFDefault=@IFDefault where SerID<>@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@IFDefault", false);
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();
                    }

                    #region 服务类型
                    // The branch tests the SerType that was just written to the row.
                    if (serinfo.SerType == 1)
                    {
                        sql = "Delete from ServiceDateInfo where SerID=@SerID";
                        //初始化sql语句
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();

                        sql = "insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values(@SerDateID,@StartDate,@EndDate,@SerID,@SerDateNo,@RegistrStart,@RegistrEnd,@SignOffStart,@SignOffEnd,@CrossDay)";
                        oleCommond.CommandText = sql;

                        foreach (ServiceDateInfo dinfo in serdatelist)
                        {
                            oleCommond.Parameters.AddWithValue("@SerDateID", dinfo.SerDateID);
                            oleCommond.Parameters.AddWithValue("@StartDate", dinfo.StartDate);
                            oleCommond.Parameters.AddWithValue("@EndDate", dinfo.EndDate);
                            oleCommond.Parameters.AddWithValue("@SerID", dinfo.SerID);
                            oleCommond.Parameters.AddWithValue("@SerDateNo", dinfo.SerDateNo);
                            oleCommond.Parameters.AddWithValue("@RegistrStart", dinfo.RegistrStart);
                            oleCommond.Parameters.AddWithValue("@RegistrEnd", dinfo.RegistrEnd);
                            oleCommond.Parameters.AddWithValue("@SignOffStart", dinfo.SignOffStart);
                            oleCommond.Parameters.AddWithValue("@SignOffEnd", dinfo.SignOffEnd);
                            oleCommond.Parameters.AddWithValue("@CrossDay", dinfo.CrossDay);

                            oleCommond.ExecuteNonQuery();

                            oleCommond.Parameters.Clear();

                        }
                    }
                    else
                    {
                        // This parent's old links are removed first, so the array becomes the
                        // complete set of children; an empty array leaves none.
                        sql = "Delete from ServiceFreeInfo where ParSerID=@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();

                        sql = "Insert into ServiceFreeInfo(SFID,SerID,ParSerID) values(@SFID,@SerID,@ParSerID)";
                        oleCommond.CommandText = sql;
                        // A null SerIDArray throws here, and the transaction is rolled back.
                        for (int i = 0; i < SerIDArray.Count(); i++)
                        {
                            // A fresh GUID string per link keeps SFID distinct even when a child
                            // ID repeats.
                            oleCommond.Parameters.AddWithValue("@SFID", Guid.NewGuid().ToString());
                            oleCommond.Parameters.AddWithValue("@SerID", SerIDArray[i]);
                            oleCommond.Parameters.AddWithValue("@ParSerID", serinfo.SerID);
                            //执行语句
                            oleCommond.ExecuteNonQuery();

                            oleCommond.Parameters.Clear();
                        }
                    }

                    #endregion

                    // Commits the header update together with the rewritten child set.
                    transaction.Commit();

                    return true;

                }
                catch (Exception ex)
                {
                    ex.ErorrLogSet("ServiceInfoSerice.Updates(ServiceInfo,IList<ServiceDateInfo>,SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    transaction.Rollback();

                    return false;

                }
            }
            else
            {
                // SqlClient mirror of the OleDb branch with the same SerType split.
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {

                    SqlCommand oleCommond = new SqlCommand();
                    //指定对象连接
                    oleCommond.Connection = sqlconnection;

                    oleCommond.Transaction = transaction;

                    sql = "Update ServiceInfo set SerName=@SerName,SerColor=@SerColor,IFDefault=@IFDefault,SerType=@SerType where SerID=@SerID";

                    oleCommond.CommandText = sql;

                    oleCommond.Parameters.AddWithValue("@SerName", serinfo.SerName);
                    oleCommond.Parameters.AddWithValue("@SerColor", serinfo.SerColor);
                    oleCommond.Parameters.AddWithValue("@IFDefault", serinfo.IFDefault);
                    oleCommond.Parameters.AddWithValue("@SerType", serinfo.SerType);
                    oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);

                    oleCommond.ExecuteNonQuery();

                    oleCommond.Parameters.Clear();

                    if (serinfo.IFDefault)
                    {
                        sql = "Update ServiceInfo set IFDefault=@IFDefault where SerID<>@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@IFDefault", false);
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();
                    }

                    // Type 1 replaces periods; otherwise the links under this parent are replaced.
                    if (serinfo.SerType == 1)
                    {
                        sql = "Delete from ServiceDateInfo where SerID=@SerID";
                        //初始化sql语句
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();

                        sql = "insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo,RegistrStart,RegistrEnd,SignOffStart,SignOffEnd,CrossDay) values(@SerDateID,@StartDate,@EndDate,@SerID,@SerDateNo,@RegistrStart,@RegistrEnd,@SignOffStart,@SignOffEnd,@CrossDay)";
                        oleCommond.CommandText = sql;

                        foreach (ServiceDateInfo dinfo in serdatelist)
                        {
                            oleCommond.Parameters.AddWithValue("@SerDateID", dinfo.SerDateID);
                            oleCommond.Parameters.AddWithValue("@StartDate", dinfo.StartDate);
                            oleCommond.Parameters.AddWithValue("@EndDate", dinfo.EndDate);
                            oleCommond.Parameters.AddWithValue("@SerID", dinfo.SerID);
                            oleCommond.Parameters.AddWithValue("@SerDateNo", dinfo.SerDateNo);
                            oleCommond.Parameters.AddWithValue("@RegistrStart", dinfo.RegistrStart);
                            oleCommond.Parameters.AddWithValue("@RegistrEnd", dinfo.RegistrEnd);
                            oleCommond.Parameters.AddWithValue("@SignOffStart", dinfo.SignOffStart);
                            oleCommond.Parameters.AddWithValue("@SignOffEnd", dinfo.SignOffEnd);
                            oleCommond.Parameters.AddWithValue("@CrossDay", dinfo.CrossDay);

                            oleCommond.ExecuteNonQuery();

                            oleCommond.Parameters.Clear();

                        }
                    }
                    else
                    {
                        // Clears this parent's links before the new set from SerIDArray is
                        // inserted.
                        sql = "Delete from ServiceFreeInfo where ParSerID=@SerID";
                        oleCommond.CommandText = sql;
                        oleCommond.Parameters.AddWithValue("@SerID", serinfo.SerID);
                        oleCommond.ExecuteNonQuery();

                        oleCommond.Parameters.Clear();

                        sql = "Insert into ServiceFreeInfo(SFID,SerID,ParSerID) values(@SFID,@SerID,@ParSerID)";
                        oleCommond.CommandText = sql;
                        for (int i = 0; i < SerIDArray.Count(); i++)
                        {
                            oleCommond.Parameters.AddWithValue("@SFID", Guid.NewGuid().ToString());
                            oleCommond.Parameters.AddWithValue("@SerID", SerIDArray[i]);
                            oleCommond.Parameters.AddWithValue("@ParSerID", serinfo.SerID);
                            //执行语句
                            oleCommond.ExecuteNonQuery();

                            oleCommond.Parameters.Clear();
                        }
                    }

                    // Commits the update and the replaced children together.
                    transaction.Commit();

                    return true;

                }
                catch (Exception ex)
                {
                    ex.ErorrLogSet("ServiceInfoSerice.Updates(ServiceInfo,IList<ServiceDateInfo>,SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    transaction.Rollback();

                    return false;

                }
            }
        }

        #endregion

        #region 删除

        /// <summary>
        /// Removes only the ServiceInfo row. ServiceDateInfo, ServiceFreeInfo and WeekSchedInfo
        /// rows for that SerID are left here, unlike with DeleteAll.
        /// </summary>
        public static int Delete(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "delete from ServiceInfo where SerID=@SerID";

            SqlParameter param = new SqlParameter("@SerID", serID);

            return LinkServer.IFLinkType(sql, param, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Removes one service from ServiceInfo, ServiceDateInfo and WeekSchedInfo with three
        /// literal statements sent as one batch. ServiceFreeInfo is not touched, whereas the array
        /// overload below also clears links where the service is the parent.
        /// </summary>
        public static bool DeleteAll(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string[] sql = new string[3];

            // EscapeSql doubles any quote in the ID before it is placed between the quotes of each
            // statement.
            sql[0] = string.Format("delete from ServiceInfo where SerID='{0}'", EscapeSql(serID));

            sql[1] = string.Format("delete from ServiceDateInfo where SerID='{0}'", EscapeSql(serID));

            sql[2] = string.Format("delete from WeekSchedInfo where SerID='{0}'", EscapeSql(serID));

            return LinkServer.IFLinkTypeBatch(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Deletes many services in one transaction. For each ID it clears the ServiceInfo row, its
        /// periods, the links where it is the parent and its WeekSchedInfo rows; links naming it as
        /// a child stay. An empty array commits nothing and returns true.
        /// </summary>
        public static bool DeleteAll(string[] SerIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                //事务
                OleDbTransaction transaction = oleconnection.BeginTransaction();

                try
                {

                    //创建OleDbCommand对象
                    OleDbCommand oleCommond = new OleDbCommand();
                    //指定对象连接
                    oleCommond.Connection = oleconnection;

                    oleCommond.Transaction = transaction;

                    // A null array throws on Count() inside the try, which leads to rollback and
                    // false.
                    for (int i = 0; i < SerIDArray.Count(); i++)
                    {
                        sql = "Delete from ServiceInfo where SerID=@SerID";
                        oleCommond.CommandText = sql;
                        // One @SerID parameter is added per ID and reused by all four statements.
                        // Each has exactly one placeholder, so the single value binds correctly by
                        // name or by position.
                        oleCommond.Parameters.AddWithValue("@SerID", SerIDArray[i]);
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        sql = "Delete from ServiceDateInfo where SerID=@SerID";
                        //初始化sql语句
                        oleCommond.CommandText = sql;
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        sql = "Delete from ServiceFreeInfo where ParSerID=@SerID";
                        //初始化sql语句
                        oleCommond.CommandText = sql;
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        sql = "Delete from WeekSchedInfo where SerID=@SerID";
                        //初始化sql语句
                        oleCommond.CommandText = sql;
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        // Cleared only after all four statements so each ID starts fresh; clearing
                        // earlier would leave the later deletes without a value.
                        oleCommond.Parameters.Clear();
                    }
                    // Commits the deletes for all IDs at once, so a failure on any ID keeps every
                    // listed service.
                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    // Logs the statement that was being run for the failing ID.
                    ex.ErorrLogSet("ServiceInfoSerice.DeleteAll(string[],SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    transaction.Rollback();

                    return false;
                }
            }
            else
            {
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {

                    SqlCommand oleCommond = new SqlCommand();
                    //指定对象连接
                    oleCommond.Connection = sqlconnection;

                    oleCommond.Transaction = transaction;

                    // Same per-ID sequence of four deletes as the OleDb branch.
                    for (int i = 0; i < SerIDArray.Count(); i++)
                    {
                        sql = "Delete from ServiceInfo where SerID=@SerID";
                        oleCommond.CommandText = sql;
                        // One named parameter is shared by the four deletes of this ID.
                        oleCommond.Parameters.AddWithValue("@SerID", SerIDArray[i]);
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        sql = "Delete from ServiceDateInfo where SerID=@SerID";
                        //初始化sql语句
                        oleCommond.CommandText = sql;
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        sql = "Delete from ServiceFreeInfo where ParSerID=@SerID";
                        //初始化sql语句
                        oleCommond.CommandText = sql;
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        sql = "Delete from WeekSchedInfo where SerID=@SerID";
                        //初始化sql语句
                        oleCommond.CommandText = sql;
                        //执行语句
                        oleCommond.ExecuteNonQuery();

                        // Resets the parameter list before the next ID adds its own @SerID.
                        oleCommond.Parameters.Clear();
                    }
                    // Commits deletes for every listed ID together.
                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ex.ErorrLogSet("ServiceInfoSerice.DeleteAll(string[],SqlConnection,OleDbConnection)", DateTime.Now,sql);
                    transaction.Rollback();

                    return false;
                }
            }
        }

        #endregion

        #region 服务期间

        /// <summary>
        /// Inserts one period with five columns; the registration, sign-off and CrossDay columns
        /// are not set here. The backend is chosen from LinkServer.LinkType, not
        /// DataConStr.LinkType, and AccessDBHelper or DBHelper is called directly.
        /// </summary>
        public static int InsertDate(ServiceDateInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "insert into ServiceDateInfo(SerDateID,StartDate,EndDate,SerID,SerDateNo) values(@SerDateID,@StartDate,@EndDate,@SerID,@SerDateNo)";
            if (LinkServer.LinkType == "access")
            {
                // Typed OleDbParameters fix VarChar, Date and Integer types instead of inferring
                // them from the values. The array order matches the placeholders because OleDb
                // binds by position.
                OleDbParameter[] sqlparames ={new OleDbParameter("@SerDateID",OleDbType.VarChar),
                                             new OleDbParameter("@StartDate",OleDbType.Date),
                                             new OleDbParameter("@EndDate",OleDbType.Date),
                                             new OleDbParameter("@SerID",OleDbType.VarChar),
                                             new OleDbParameter("@SerDateNo",OleDbType.Integer)
                                             };

                // Values are assigned by index, so indexes 0 to 4 must stay aligned with the
                // constructor list above.
                sqlparames[0].Value = info.SerDateID;
                sqlparames[1].Value = info.StartDate;
                sqlparames[2].Value = info.EndDate;
                sqlparames[3].Value = info.SerID;
                sqlparames[4].Value = info.SerDateNo;

                return AccessDBHelper.ExecutCommand(sql, oleconnection, sqlparames);
            }
            else
            {
                // On SqlClient the types are inferred from the values, and binding is by name.
                SqlParameter[] sqlparames ={ new SqlParameter("@SerDateID",info.SerDateID),
                                         new SqlParameter("@StartDate",info.StartDate),
                                         new SqlParameter("@EndDate",info.EndDate),
                                         new SqlParameter("@SerID",info.SerID),
                                         new SqlParameter("@SerDateNo",info.SerDateNo)
                                         };

                return DBHelper.ExecutCommand(sql, sqlconnection, sqlparames);
            }
        }

        /// <summary>
        /// Updates StartDate and EndDate of one period, matched on both SerID and SerDateID.
        /// SerDateNo and the time columns are left unchanged.
        /// </summary>
        public static int UpdateDate(ServiceDateInfo serinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "update ServiceDateInfo set StartDate=@StartDate,EndDate=@EndDate where SerID=@SerID and SerDateID=@SerDateID";
            if (LinkServer.LinkType == "access")
            {
                // The OleDb array follows the order of the SQL text: StartDate, EndDate, SerID,
                // SerDateID. Swapping SerID and SerDateID would bind each value to the other's
                // condition.
                OleDbParameter[] sqlparames ={new OleDbParameter("@StartDate",OleDbType.Date),
                                             new OleDbParameter("@EndDate",OleDbType.Date),
                                             new OleDbParameter("@SerID",OleDbType.VarChar),
                                             new OleDbParameter("@SerDateID",OleDbType.VarChar)
                                             };

                sqlparames[0].Value = serinfo.StartDate;
                sqlparames[1].Value = serinfo.EndDate;
                sqlparames[2].Value = serinfo.SerID;
                sqlparames[3].Value = serinfo.SerDateID;

                return AccessDBHelper.ExecutCommand(sql, oleconnection, sqlparames);
            }
            else
            {
                // SerDateID is listed first here, unlike in the SQL text, but SqlClient matches by
                // name, so the order does not change the result.
                SqlParameter[] sqlparames ={ new SqlParameter("@SerDateID",serinfo.SerDateID),
                                         new SqlParameter("@StartDate",serinfo.StartDate),
                                         new SqlParameter("@EndDate",serinfo.EndDate),
                                         new SqlParameter("@SerID",serinfo.SerID)
                                         };

                return DBHelper.ExecutCommand(sql, sqlconnection, sqlparames);
            }
        }

        /// <summary>
        /// Removes every period of a service in one statement outside any transaction; the service
        /// row and its links are untouched.
        /// </summary>
        public static int DeleteDate(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "delete from ServiceDateInfo where SerID=@SerID";

            SqlParameter param = new SqlParameter("@SerID", serID);

            return LinkServer.IFLinkType(sql, param, sqlconnection, oleconnection);
        }

        #endregion
    }
}
