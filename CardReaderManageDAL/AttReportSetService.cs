/*
 * Reads person rows and attendance-report setting rows, and writes the report settings back. Every
 * call takes both a SQL Server and an OLE DB connection. The read methods only build SQL text and
 * an optional @PerID parameter and pass both connections to LinkServer. Update picks one
 * connection itself from DataConStr.LinkType, so the caller must open that connection first,
 * because BeginTransaction needs an open connection.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using CardReaderManageModel;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CardReaderManageDAL
{
    /// <summary>
    /// Person queries that take the ID as a parameter rather than pasting it into the SQL text.
    /// </summary>
    public class PersonDetailService
    {
        /// <summary>
        /// 获取所有人员信息
        /// </summary>
        /// <param name="sqlconnection"></param>
        /// <returns></returns>
        public static DataTable GetPersonDetail(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from PersonDetail";
            return LinkServer.IFLinkTypeTable(sql,sqlconnection,oleconnection);
        }
          /// <summary>
        /// 根据编号获取人员信息
        /// </summary>
        /// <param name="sqlconnection"></param>
        /// <returns></returns>
        public static DataTable GetPersonDetail(string perID,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from PersonDetail where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            return LinkServer.IFLinkTypeTable(sql, parm, sqlconnection,oleconnection);
        }

        /// <summary>
        /// 判断是否有该编号
        /// </summary>
        /// <param name="perID"></param>
        /// <param name="sqlconnection"></param>
        /// <returns></returns>
        public static bool GetPersonDetailCount(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select count(*) from PersonDetail where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            // The count goes through Convert.ToBoolean, so any nonzero numeric count gives true.
            // For example, 0 gives false and 2 gives true, so duplicate IDs still read as present.
            return Convert.ToBoolean(LinkServer.IFLinkTypeScalar( sql, parm,sqlconnection,oleconnection));
        }
    }

    /// <summary>
    /// Reads and saves the attendance report settings kept in AttReportSetInfo, one row per ARID.
    /// </summary>
    public class AttReportSetService
    {
        /// <summary>
        /// 获取考勤报表设置信息
        /// </summary>
        /// <param name="sqlconnection"></param>
        /// <returns></returns>
        public static DataTable GetAttReportSetInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "Select * from AttReportSetInfo";
            return LinkServer.IFLinkTypeTable(sql,sqlconnection,oleconnection);
        }

        /// <summary>
        /// Saves every row of AttReportTab by ARID as one unit. It returns true only after the
        /// commit; on any exception it logs, rolls back and returns false. An empty table runs no
        /// updates, commits an empty transaction and returns true.
        /// </summary>
        public static bool Update(DataTable AttReportTab, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Any LinkType other than exactly "access" takes the SQL Server branch below.
            if (DataConStr.LinkType == "access")
            {
                // SQL is declared before the try so the catch can log the statement text, which
                // stays empty if the failure came before it was set.
                string SQL = string.Empty;
                OleDbTransaction myTRAN = oleconnection.BeginTransaction();

                try
                {
                    // One command is reused for all rows; it must carry the transaction, or
                    // executing it on a connection with an open transaction fails.
                    OleDbCommand myCommand = new OleDbCommand();
                    myCommand.Connection = oleconnection;
                    myCommand.Transaction = myTRAN;

                    SQL = "Update AttReportSetInfo set ARType=@ARType,ARUnit=@ARUnit,CountType=@CountType,ARColor=@ARColor,ARBout=@ARBout,IFUnit=@IFUnit where ARID=@ARID";
                    myCommand.CommandText = SQL;
                    foreach (DataRow Row in AttReportTab.Rows)
                    {
                        //指定数据参数
                        myCommand.Parameters.AddWithValue("@ARType", Row["ARType"]);
                        myCommand.Parameters.AddWithValue("@ARUnit", Row["ARUnit"]);
                        myCommand.Parameters.AddWithValue("@CountType", Row["CountType"]);
                        myCommand.Parameters.AddWithValue("@ARColor", Row["ARColor"]);
                        myCommand.Parameters.AddWithValue("@ARBout", Row["ARBout"]);
                        myCommand.Parameters.AddWithValue("@IFUnit", Row["IFUnit"]);
                        myCommand.Parameters.AddWithValue("@ARID", Row["ARID"]);
                        //执行查询
                        myCommand.ExecuteNonQuery();
                        // Clearing after each row lets the next row add the same names again
                        // instead of appending a second set.
                        myCommand.Parameters.Clear();
                    }
                    // Commit runs only after every row has succeeded, so one failing row undoes
                    // the rows written before it.
                    myTRAN.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // The error is logged before the rollback, with the method signature and the
                    // SQL text.
                    ToolsHelper.ErorrLogSet(ex, "AttReportSetService.Update(DataTable,SqlConnection,OleDbConnection)", DateTime.Now, SQL);
                    myTRAN.Rollback();
                    return false;
                }

            }
            else
            {
                string SQL = string.Empty;
                // SQL Server path, the same as the OLE DB one, except SqlClient matches the
                // parameters by name.
                SqlTransaction myTRAN = sqlconnection.BeginTransaction();

                try
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = sqlconnection;
                    myCommand.Transaction = myTRAN;

                    SQL = "Update AttReportSetInfo set ARType=@ARType,ARUnit=@ARUnit,CountType=@CountType,ARColor=@ARColor,ARBout=@ARBout,IFUnit=@IFUnit where ARID=@ARID";
                    myCommand.CommandText = SQL;
                    foreach (DataRow Row in AttReportTab.Rows)
                    {
                        //指定数据参数
                        myCommand.Parameters.AddWithValue("@ARType", Row["ARType"]);
                        myCommand.Parameters.AddWithValue("@ARUnit", Row["ARUnit"]);
                        myCommand.Parameters.AddWithValue("@CountType", Row["CountType"]);
                        myCommand.Parameters.AddWithValue("@ARColor", Row["ARColor"]);
                        myCommand.Parameters.AddWithValue("@ARBout", Row["ARBout"]);
                        myCommand.Parameters.AddWithValue("@IFUnit", Row["IFUnit"]);
                        myCommand.Parameters.AddWithValue("@ARID", Row["ARID"]);
                        //执行查询
                        myCommand.ExecuteNonQuery();
                        // Same reset as the OLE DB loop, so each row runs with exactly seven
                        // parameters.
                        myCommand.Parameters.Clear();
                    }
                    myTRAN.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "AttReportSetService.Update(DataTable,SqlConnection,OleDbConnection)", DateTime.Now, SQL);
                    // Rolling back returns AttReportSetInfo to its state before the call; the
                    // caller learns of the failure only through the false result.
                    myTRAN.Rollback();
                    return false;
                }
            }
        }
    }
}
