/*
 * Turns the data-version table from DataVerService into a DataVerInfo and forwards version updates
 * to the same service, passing the SQL and OLE DB connections on unchanged.
 */
using System;
using System.Data;
using CardReaderManageDAL;
using CardReaderManageModel;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 数据库版本
    /// </summary>
    public class DataVerManager
    {
        /// <summary>
        /// 获取数据版本信息，没有记录时返回null
        /// </summary>
        public static DataVerInfo GetDataVerInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            DataTable dt = DataVerService.GetDataVer(sqlconnection, oleconnection);
            // A null table and a table without rows both give null, so callers must check the
            // result; when there are several rows, only the first is mapped.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow dr = dt.Rows[0];
            DataVerInfo info = new DataVerInfo();
            // Convert.ToInt32 throws on a DBNull cell, so a null VerID, VerContent or IFLogin
            // makes the call fail instead of giving 0.
            info.VerID = Convert.ToInt32(dr["VerID"]);
            info.VerContent = Convert.ToInt32(dr["VerContent"]);
            info.IFLogin = Convert.ToInt32(dr["IFLogin"]);
            // A DBNull Languages cell becomes an empty string through ToString.
            info.Languages = dr["Languages"].ToString();
            return info;
        }

        public static int Update(int verContent, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return DataVerService.Update(verContent, sqlconnection, oleconnection);
        }
    }
}
