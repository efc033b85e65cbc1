/*
 * Language records are read and written through LanguageService by static methods that forward
 * both connections unchanged. GetLanguageByID is the one method with work of its own: it copies
 * the row for one lanID into a LanguageInfo, reading text columns with ToString and numeric ones
 * with Convert.ToInt32.
 */
using System;
using CardReaderManageDAL;
using CardReaderManageModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CardReaderManagerBLL
{
    public class LanguageManager
    {
        public static DataTable GetLanguageInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.GetLanguageInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Returns the raw table for one lanID; GetLanguageByID below builds the typed object from
        /// this same service call.
        /// </summary>
        public static DataTable GetLanguageInfoByID(string lanID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.GetLanguageInfoByID(lanID, sqlconnection, oleconnection);
        }

        public static LanguageInfo GetLanguageByID(string lanID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // An unknown lanID leaves this default object to be returned, not null; several
            // matching rows would leave only the last row's values.
            LanguageInfo lan = new LanguageInfo();
            foreach (DataRow dr in LanguageService.GetLanguageInfoByID(lanID, sqlconnection, oleconnection).Rows)
            {
                lan.LanID = dr["LanID"].ToString();
                lan.LanName = dr["LanName"].ToString();
                lan.LanFileName = dr["LanFileName"].ToString();
                // Convert.ToInt32 throws if IFDefault, LanSeq or LanType holds DBNull or a
                // non-numeric value.
                lan.IFDefault = Convert.ToInt32(dr["IFDefault"]);
                lan.LanSeq = Convert.ToInt32(dr["LanSeq"]);
                lan.LanType = Convert.ToInt32(dr["LanType"]);
            }
            return lan;
        }

        /// <summary>
        /// The one-argument name and file lookups pass only the text; the overloads below add
        /// lanID, and all four return the service's int unchanged.
        /// </summary>
        public static int GetLanguageName(string lanName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.GetLanguageName(lanName, sqlconnection, oleconnection);
        }

        public static int GetLanguageFile(string lanFileName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.GetLanguageFile(lanFileName, sqlconnection, oleconnection);
        }

        public static int GetLanguageName(string lanName, string lanID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.GetLanguageName(lanName, lanID, sqlconnection, oleconnection);
        }

        public static int GetLanguageFile(string lanFileName, string lanID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.GetLanguageFile(lanFileName, lanID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取下一自增字段值
        /// </summary>
        /// <returns></returns>
        public static int GetLanguageSeq(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.GetLanguageSeq(sqlconnection, oleconnection);
        }

        public static int Insert(LanguageInfo languageInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.Insert(languageInfo, sqlconnection, oleconnection);
        }
        public static int Update(LanguageInfo languageInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.Update(languageInfo, sqlconnection, oleconnection);
        }
        public static int Delete(string lanID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.Delete(lanID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// Unlike Delete(string lanID), this overload takes an array of SQL statements and returns
        /// a bool rather than an int.
        /// </summary>
        public static bool Delete(string[] sqlArry, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LanguageService.Delete(sqlArry, sqlconnection, oleconnection);
        }
    }
}
