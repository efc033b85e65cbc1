/*
 * Reads and writes rows of the PersonWorkTime table, which link a person (PerID, PerNo) to a SerID
 * on a PWTDate, over either an OleDb (Access) or a SqlClient connection. Most methods choose the
 * provider themselves by testing LinkServer.LinkType against "access", build matching parameter
 * arrays and pass them to AccessDBHelper or DBHelper. Other methods hand a SqlParameter or SQL
 * text to a LinkServer method along with both connections. The batch and replace methods turn
 * PersonWorkTime lists into statements. Inserts runs all its deletes and inserts in one
 * transaction on a connection it opens itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManageModel;

namespace CardReaderManageDAL
{
    /// <summary>
    /// All members are static and the class holds no state, so callers supply the open connections
    /// on every call.
    /// </summary>
    public class PersonWorkTimeService
    {
        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' literal in the SQL text
        /// built below. For example, O'Neil becomes O''Neil. A null stays null, and string.Format
        /// then writes it as an empty string, so the column gets ''.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// Returns the whole table with no filter.
        /// </summary>
        public static DataTable GetPerWorkTime(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "select * from PersonWorkTime";
            return LinkServer.IFLinkTypeTable(SQLString, sqlconnection, oleconnection);
        }
        /// <summary>
        /// Builds a SqlParameter for both providers and leaves any conversion to
        /// LinkServer.IFLinkTypeTable.
        /// </summary>
        public static DataTable GetPerWorkTimeByPerNo(long PerNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "select * from PersonWorkTime where PerNo=@PerNo";

            SqlParameter parameter = new SqlParameter("@PerNo", PerNo);

            return LinkServer.IFLinkTypeTable(SQLString, parameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// Unlike the PerID-only overload, this one builds provider-specific parameters itself.
        /// </summary>
        public static DataTable GetPerWorkTimeByPerNo(long PerNo,DateTime pwtDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "select * from PersonWorkTime where PerNo=@PerNo and PWTDate=@PWTDate";
            // The test is an exact, case-sensitive string compare. Any other LinkType value,
            // including null, takes the SqlClient branch.
            if (LinkServer.LinkType == "access")
            {
                // OleDb binds parameters by position, not by name, so this array must list PerNo
                // before PWTDate, the same order as in the SQL text.
                OleDbParameter[] parameter ={ new OleDbParameter("@PerNo", OleDbType.BigInt), new OleDbParameter("@PWTDate", OleDbType.Date) };
                parameter[0].Value = PerNo;
                parameter[1].Value = pwtDate;
                return AccessDBHelper.GetDataTable(SQLString, oleconnection, parameter);
            }
            else
            {
                // SqlClient binds by name, so the order here does not matter.
                SqlParameter[] parameter ={ new SqlParameter("@PerNo",PerNo), new SqlParameter("@PWTDate", pwtDate) };

                return DBHelper.GetDataTable(SQLString, sqlconnection, parameter);
            }
        }
        /// <summary>
        /// Same approach as the PerNo lookup, but filtered on the string key PerID.
        /// </summary>
        public static DataTable GetPerWorkTimeByPerID(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "select * from PersonWorkTime where PerID=@PerID";

            SqlParameter parameter = new SqlParameter("@PerID", PerID);

            return LinkServer.IFLinkTypeTable(SQLString, parameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// Matches rows on both PerID and an exact PWTDate value. A stored date with a different
        /// time part does not match.
        /// </summary>
        public static DataTable GetPerWorkTimeByPerID(string PerID, DateTime pwtDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "select * from PersonWorkTime where PerID=@PerID and PWTDate=@PWTDate";
                     
            if (LinkServer.LinkType == "access")
            {
                // The array order follows the placeholders: PerID, then PWTDate.
                OleDbParameter[] parameter ={ new OleDbParameter("@PerID", OleDbType.VarChar), new OleDbParameter("@PWTDate", OleDbType.Date) };
                parameter[0].Value = PerID;
                parameter[1].Value = pwtDate;

                return AccessDBHelper.GetDataTable(SQLString, oleconnection, parameter);
            }
            else
            {
                SqlParameter[] parameter ={ new SqlParameter("@PerID", PerID), new SqlParameter("@PWTDate", pwtDate) };

                return DBHelper.GetDataTable(SQLString, sqlconnection, parameter);
            }
        }
        /// <summary>
        /// Finds everyone's rows on one exact PWTDate.
        /// </summary>
        public static DataTable GetPerWorkTimeByDate(DateTime pwtDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "select * from PersonWorkTime where PWTDate=@PWTDate";

            // A single parameter goes to the helper overloads that take (sql, parameter,
            // connection), not the array overloads used elsewhere.
            if (LinkServer.LinkType=="access")
            {
                OleDbParameter parameter = new OleDbParameter("@PWTDate",OleDbType.Date);
                parameter.Value = pwtDate;
                return AccessDBHelper.GetDataTable(SQLString,parameter,oleconnection);
            }
            else
            {
                SqlParameter parameter = new SqlParameter("@PWTDate", pwtDate);
                return DBHelper.GetDataTable(SQLString, parameter, sqlconnection);
            }
        }
        /// <summary>
        /// Inserts one row and returns whatever count the helper's ExecutCommand returns.
        /// </summary>
        public static int Insert(PersonWorkTime info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "insert into PersonWorkTime(PWTID,PerID,PerNo,SerID,PWTDate) values(@PWTID,@PerID,@PerNo,@SerID,@PWTDate)";

            if (LinkServer.LinkType == "access")
            {
                // The order is PWTID, PerID, PerNo, SerID, PWTDate, which matches the column list
                // in the SQL text because OleDb binds by position.
                OleDbParameter[] parameter = 
                {
                    new OleDbParameter("@PWTID",OleDbType.VarChar),
                    new OleDbParameter("@PerID",OleDbType.VarChar),
                    new OleDbParameter("@PerNo",OleDbType.BigInt),
                    new OleDbParameter("@SerID",OleDbType.VarChar),
                    new OleDbParameter("@PWTDate",OleDbType.Date)
                };
                parameter[0].Value = info.PWTID;
                parameter[1].Value = info.PerID;
                parameter[2].Value = info.PerNo;
                parameter[3].Value = info.SerID;
                parameter[4].Value = info.PWTDate;
                return AccessDBHelper.ExecutCommand(SQLString, oleconnection, parameter);
            }
            else
            {
                // SqlClient takes the values directly in the constructors, and they bind by the @
                // names.
                SqlParameter[] parameter = { 
                    new SqlParameter("@PWTID",info.PWTID),
                    new SqlParameter("@PerID",info.PerID),
                    new SqlParameter("@PerNo",info.PerNo),
                    new SqlParameter("@SerID",info.SerID),
                    new SqlParameter("@PWTDate",info.PWTDate)
                };

                return DBHelper.ExecutCommand(SQLString, sqlconnection, parameter);

            }
        }
        /// <summary>
        /// Builds one literal SQL statement per entry and hands the whole set to LinkServer, which
        /// picks the provider. PerNo is written unquoted as a number. PWTDate is written as
        /// yyyy-MM-dd HH:mm:ss, whatever the current culture.
        /// </summary>
        public static bool Insert(IList<PersonWorkTime> pwtList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The array has exactly one slot per list entry, and i walks it in step with the
            // foreach loop. An empty list produces an empty batch.
            string[] SQLStrings = new string[pwtList.Count];
            int i = 0;
            foreach (PersonWorkTime pwt in pwtList)
            {
                // PWTDate is formatted with an explicit pattern, so a culture that uses other
                // separators cannot change the literal.
                SQLStrings[i] = string.Format("insert into PersonWorkTime(PWTID,PerID,PerNo,SerID,PWTDate) values('{0}','{1}',{2},'{3}','{4}')",
                    EscapeSql(pwt.PWTID), EscapeSql(pwt.PerID), pwt.PerNo, EscapeSql(pwt.SerID), pwt.PWTDate.ToString("yyyy-MM-dd HH:mm:ss"));
                i++;
            }
            return LinkServer.IFLinkTypeBatch(SQLStrings, sqlconnection, oleconnection);
        }
        /// <summary>
        /// Replaces rows. For each provider it builds every delete before every insert into one
        /// array and hands that array to the helper's InsertToStockDataByBatch. A new row for the
        /// same PerID and date is therefore added only after the old one is removed.
        /// </summary>
        public static bool Insert(IList<PersonWorkTime> pwtList,IList<PersonWorkTime> delPwtList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The array is sized for both lists together. The delete loop fills the first
            // delPwtList.Count slots, then the insert loop continues from the same i.
            string[] SQLStrings = new string[pwtList.Count+delPwtList.Count];
            int i = 0;
            if (LinkServer.LinkType == "access")
            {
                foreach (PersonWorkTime dpwt in delPwtList)
                {
                    // Access gets the date inside # delimiters. The insert text below passes its
                    // date as a quoted string instead.
                    SQLStrings[i] = string.Format("delete from PersonWorkTime where PerID='{0}'and PWTDate=#{1}# ",
                        EscapeSql(dpwt.PerID), dpwt.PWTDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    i++;
                }
                // The insert statements use the same text as the single-list batch Insert.
                foreach (PersonWorkTime pwt in pwtList)
                {
                    SQLStrings[i] = string.Format("insert into PersonWorkTime(PWTID,PerID,PerNo,SerID,PWTDate) values('{0}','{1}',{2},'{3}','{4}')",
                        EscapeSql(pwt.PWTID), EscapeSql(pwt.PerID), pwt.PerNo, EscapeSql(pwt.SerID), pwt.PWTDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    i++;
                }
                
                // The result is the helper's bool. A delete that matches no row still leaves its
                // insert in the batch.
                return AccessDBHelper.InsertToStockDataByBatch(SQLStrings, oleconnection);
            }
            else
            {
                // SQL Server gets the same layout, but with the date inside quotes for the delete.
                foreach (PersonWorkTime dpwt in delPwtList)
                {
                    SQLStrings[i] = string.Format("delete from PersonWorkTime where PerID='{0}' and PWTDate='{1}'",
                         EscapeSql(dpwt.PerID), dpwt.PWTDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    i++;
                }
                foreach (PersonWorkTime pwt in pwtList)
                {
                    SQLStrings[i] = string.Format("insert into PersonWorkTime(PWTID,PerID,PerNo,SerID,PWTDate) values('{0}','{1}',{2},'{3}','{4}')",
                        EscapeSql(pwt.PWTID), EscapeSql(pwt.PerID), pwt.PerNo, EscapeSql(pwt.SerID), pwt.PWTDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    i++;
                }
                // Hands the same array layout to the SqlClient helper.
                return DBHelper.InsertToStockDataByBatch(SQLStrings, sqlconnection);
            }

        }
        /// <summary>
        /// Replaces rows like the Insert overload above, but uses bound parameters and one explicit
        /// transaction. Either every delete and insert commits, or all are rolled back.
        /// </summary>
        public static bool Inserts(IList<PersonWorkTime> pwtList, IList<PersonWorkTime> delPwtList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            if (LinkServer.LinkType == "access")
            {
                // The connection comes from LinkServer.ConnString. The method opens it and always
                // closes it in the finally block.
                OleDbConnection myConnection = new OleDbConnection(LinkServer.ConnString);
                myConnection.Open();
                // Open and BeginTransaction run before the try. A failure here throws to the
                // caller instead of returning false.
                OleDbTransaction myTransaction = myConnection.BeginTransaction();
                try
                {
                    string sqlDel = "delete from PersonWorkTime where PerID=@PerID and PWTDate=@PWTDate";
                    OleDbParameter[] dparameter ={
                    new OleDbParameter("@PerID",OleDbType.VarChar),
                    new OleDbParameter("@PWTDate",OleDbType.Date)
                };
                    // One command object is reused for every delete, and so is one parameter
                    // array.
                    OleDbCommand delCommand = new OleDbCommand(sqlDel, myConnection, myTransaction);
                    foreach (PersonWorkTime dpwt in delPwtList)
                    {

                        // Clearing first detaches the shared parameter objects so AddRange can add
                        // them again. Without it, the same objects would be added to the
                        // collection a second time.
                        delCommand.Parameters.Clear();
                        dparameter[0].Value = dpwt.PerID;
                        dparameter[1].Value = dpwt.PWTDate;

                        delCommand.Parameters.AddRange(dparameter);
                        delCommand.ExecuteNonQuery();
                    }

                    string sqlStr = "insert into PersonWorkTime(PWTID,PerID,PerNo,SerID,PWTDate) values(@PWTID,@PerID,@PerNo,@SerID,@PWTDate)";

                    OleDbParameter[] parameter =
                    {
                        new OleDbParameter("@PWTID",OleDbType.VarChar),
                        new OleDbParameter("@PerID",OleDbType.VarChar),
                        new OleDbParameter("@PerNo",OleDbType.BigInt),
                        new OleDbParameter("@SerID",OleDbType.VarChar),
                        new OleDbParameter("@PWTDate",OleDbType.Date)
                    };
                    // The insert command works the same way, with the parameters in column order
                    // for OleDb position binding.
                    OleDbCommand cmd = new OleDbCommand(sqlStr, myConnection, myTransaction);
                    foreach (PersonWorkTime pwt in pwtList)
                    {

                        cmd.Parameters.Clear();
                        parameter[0].Value = pwt.PWTID;
                        parameter[1].Value = pwt.PerID;
                        parameter[2].Value = pwt.PerNo;
                        parameter[3].Value = pwt.SerID;
                        parameter[4].Value = pwt.PWTDate;

                        cmd.Parameters.AddRange(parameter);
                        cmd.ExecuteNonQuery();
                    }
                    // Commit runs only after every delete and insert has succeeded.
                    myTransaction.Commit();
                    return true;
                }
                catch (Exception)
                {
                    // Any exception from any statement lands here. The whole unit is undone and
                    // the caller only sees false, not the cause.
                    myTransaction.Rollback();
                    return false;
                }
                finally
                {
                    // Runs on both success and failure, so the connection opened above is released
                    // either way.
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
            else
            {
                // The SqlClient branch mirrors the Access branch step by step: its own connection,
                // one transaction, deletes, then inserts.
                SqlConnection myConnection = new SqlConnection(LinkServer.ConnString);
                myConnection.Open();
                SqlTransaction myTransaction = myConnection.BeginTransaction();
                try
                {
                    string sqlDel = "delete from PersonWorkTime where PerID=@PerID and PWTDate=@PWTDate";
                    // Each parameter's Value is overwritten per row before the command runs, so
                    // that assignment decides what gets bound.
                    SqlParameter[] dparameter ={
                    new SqlParameter("@PerID",OleDbType.VarChar),
                    new SqlParameter("@PWTDate",OleDbType.Date)
                };
                    SqlCommand delCommand = new SqlCommand(sqlDel, myConnection, myTransaction);
                    foreach (PersonWorkTime dpwt in delPwtList)
                    {

                        delCommand.Parameters.Clear();
                        dparameter[0].Value = dpwt.PerID;
                        dparameter[1].Value = dpwt.PWTDate;

                        delCommand.Parameters.AddRange(dparameter);
                        delCommand.ExecuteNonQuery();
                    }

                    string sqlStr = "insert into PersonWorkTime(PWTID,PerID,PerNo,SerID,PWTDate) values(@PWTID,@PerID,@PerNo,@SerID,@PWTDate)";

                    // These bind by name, and each Value is set from the row inside the loop.
                    SqlParameter[] parameter =
                    {
                        new SqlParameter("@PWTID",OleDbType.VarChar),
                        new SqlParameter("@PerID",OleDbType.VarChar),
                        new SqlParameter("@PerNo",OleDbType.BigInt),
                        new SqlParameter("@SerID",OleDbType.VarChar),
                        new SqlParameter("@PWTDate",OleDbType.Date)
                    };
                    SqlCommand cmd = new SqlCommand(sqlStr, myConnection, myTransaction);
                    foreach (PersonWorkTime pwt in pwtList)
                    {

                        cmd.Parameters.Clear();
                        parameter[0].Value = pwt.PWTID;
                        parameter[1].Value = pwt.PerID;
                        parameter[2].Value = pwt.PerNo;
                        parameter[3].Value = pwt.SerID;
                        parameter[4].Value = pwt.PWTDate;

                        cmd.Parameters.AddRange(parameter);
                        cmd.ExecuteNonQuery();
                    }
                    // On SQL Server as well, nothing is committed until every statement has run.
                    myTransaction.Commit();
                    return true;
                }
                catch (Exception)
                {
                    myTransaction.Rollback();
                    return false;
                }
                finally
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
           
        }
        /// <summary>
        /// Finds the row by PWTID and overwrites its other four columns.
        /// </summary>
        public static int Update(PersonWorkTime info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "update PersonWorkTime set PerID=@PerID,PerNo=@PerNo,SerID=@SerID,PWTDate=@PWTDate where PWTID=@PWTID";

            if (LinkServer.LinkType == "access")
            {
                // PWTID comes last here because it is the last placeholder in the SQL text (the
                // where clause), and OleDb binds by position.
                OleDbParameter[] parameter = 
                {
                    new OleDbParameter("@PerID",OleDbType.VarChar),
                    new OleDbParameter("@PerNo",OleDbType.BigInt),
                    new OleDbParameter("@SerID",OleDbType.VarChar),
                    new OleDbParameter("@PWTDate",OleDbType.Date),
                    new OleDbParameter("@PWTID",OleDbType.VarChar)
                };
                parameter[0].Value = info.PerID;
                parameter[1].Value = info.PerNo;
                parameter[2].Value = info.SerID;
                parameter[3].Value = info.PWTDate;
                parameter[4].Value = info.PWTID;
                return AccessDBHelper.ExecutCommand(SQLString, oleconnection, parameter);
            }
            else
            {
                // Here PWTID is listed first, which is harmless because SqlClient matches the @
                // names.
                SqlParameter[] parameter = { 
                    new SqlParameter("@PWTID",info.PWTID),
                    new SqlParameter("@PerID",info.PerID),
                    new SqlParameter("@PerNo",info.PerNo),
                    new SqlParameter("@SerID",info.SerID),
                    new SqlParameter("@PWTDate",info.PWTDate)
                };

                return DBHelper.ExecutCommand(SQLString, sqlconnection, parameter);

            }
        }
        /// <summary>
        /// Removes every row for the PerID, across all dates, and returns the result of
        /// LinkServer.IFLinkType.
        /// </summary>
        public static int Delete(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "delete from PersonWorkTime where PerID=@PerID";

            SqlParameter parameter = new SqlParameter("@PerID", PerID);

            return LinkServer.IFLinkType(SQLString, parameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// This overload takes an int, while the PerNo lookups take a long. Passing a long here
        /// would need an explicit cast.
        /// </summary>
        public static int Delete(int PerNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string SQLString = "delete from PersonWorkTime where PerNo=@PerNo";

            SqlParameter parameter = new SqlParameter("@PerNo",PerNo);

            return LinkServer.IFLinkType(SQLString, parameter, sqlconnection, oleconnection);
        }
    }
}
