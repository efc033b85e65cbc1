/*
 * Manages LanguageInfo rows (ID, name, file name, sequence, type and default flag) on the database
 * that DataConStr.LinkType selects, by passing SQL and SqlParameters to LinkServer. Counting
 * queries report whether a name or file name is already taken. Their edit-time variants leave out
 * the row being edited, and GetLanguageSeq reads the highest sequence in use. Single-row changes
 * go through IFLinkType, while the array Delete builds one literal statement per ID and hands them
 * all to IFLinkTypeBatch.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CardReaderManageDAL
{
    public class LanguageService
    {
        /// <summary>
        /// 查询所有国际化语言信息
        /// </summary>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static DataTable GetLanguageInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Sorted by LanSeq, the same column GetLanguageSeq reads its highest value from.
            string sql = "select * from LanguageInfo order by LanSeq";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据ID查询语言信息
        /// </summary>
        /// <param name="lanID"></param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static DataTable GetLanguageInfoByID(string lanID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from LanguageInfo where LanID=@LanID";
            SqlParameter values = new SqlParameter("@LanID", lanID);

            return LinkServer.IFLinkTypeTable(sql, values, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 判断语言名称是否重复
        /// </summary>
        /// <param name="lanName"></param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static int GetLanguageName(string lanName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Counts exact matches on the name; a result above 0 means another row already uses
            // it.
            string sql = "select count(*) from LanguageInfo where LanName=@LanName";
            SqlParameter values = new SqlParameter("@LanName", lanName);

            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, values, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 判断语言文件是否重复
        /// </summary>
        /// <param name="lanFileName"></param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static int GetLanguageFile(string lanFileName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select count(*) from LanguageInfo where LanFileName=@LanFileName";
            SqlParameter values = new SqlParameter("@LanFileName", lanFileName);

            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, values, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 修改时判断语言名称是否重复
        /// </summary>
        /// <param name="lanName"></param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static int GetLanguageName(string lanName, string lanID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Leaves out the row with lanID. A language that keeps its own name while being edited
            // therefore counts 0, and only a different row with the same name makes the result 1
            // or more.
            string sql = "select count(*) from LanguageInfo where LanID<>@LanID and LanName=@LanName";
            // The order LanID then LanName follows the placeholders in the SQL, which Access needs
            // because the converted parameters bind by position.
            SqlParameter[] values =
            {
                new SqlParameter("@LanID", lanID),
                new SqlParameter("@LanName", lanName)
            };
            // The params overload of IFLinkTypeScalar takes the connections before the parameters,
            // unlike the single-parameter calls above.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection, values));
        }

        /// <summary>
        /// 修改时判断语言文件是否重复
        /// </summary>
        /// <param name="lanFileName"></param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static int GetLanguageFile(string lanFileName, string lanID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same exclusion rule as the edit-time name check, applied to LanFileName.
            string sql = "select count(*) from LanguageInfo where LanID<>@LanID and LanFileName=@LanFileName";
            SqlParameter[] values = 
            {
                new SqlParameter("@LanID", lanID),
                new SqlParameter("@LanFileName", lanFileName)
            };
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection, values));
        }

        /// <summary>
        /// 获取最大序号
        /// </summary>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        /// <returns></returns>
        public static int GetLanguageSeq(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // TOP 1 with a descending sort yields the largest LanSeq. If the scalar comes back as
            // null, Convert.ToInt32 gives 0, whereas a DBNull value would make it throw.
            string sql = "select top 1 LanSeq from LanguageInfo order by LanSeq desc";
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 添加国际化语言
        /// </summary>
        /// <param name="languageInfo">国际化语言实体对象</param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        public static int Insert(CardReaderManageModel.LanguageInfo languageInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // LanID comes from the caller rather than the database, and LanType is written only
            // here.
            string sql = "Insert into LanguageInfo(LanID,LanName,LanFileName,LanSeq,LanType,IFDefault) values(@LanID,@LanName,@LanFileName,@LanSeq,@LanType,@IFDefault)";
            SqlParameter[] values =
            {
                new SqlParameter("@LanID",languageInfo.LanID),
                new SqlParameter("@LanName",languageInfo.LanName),
                new SqlParameter("@LanFileName",languageInfo.LanFileName),
                new SqlParameter("@LanSeq",languageInfo.LanSeq),
                new SqlParameter("@LanType",languageInfo.LanType),
                new SqlParameter("@IFDefault",languageInfo.IFDefault)
            };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, values);
        }

        /// <summary>
        /// 更新国际化语言
        /// </summary>
        /// <param name="languageInfo">国际化语言实体对象</param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        public static int Update(CardReaderManageModel.LanguageInfo languageInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // LanType is not in the SET list, so this method cannot change a language's type.
            string sql = "Update LanguageInfo set LanName=@LanName,LanFileName=@LanFileName,LanSeq=@LanSeq,IFDefault=@IFDefault where LanID=@LanID";
            // LanID is last because its placeholder, in the WHERE clause, comes last; moving it
            // would bind the wrong values on Access.
            SqlParameter[] values =
            {
                new SqlParameter("@LanName",languageInfo.LanName),
                new SqlParameter("@LanFileName",languageInfo.LanFileName),
                new SqlParameter("@LanSeq",languageInfo.LanSeq),
                new SqlParameter("@IFDefault",languageInfo.IFDefault),
                new SqlParameter("@LanID",languageInfo.LanID)
            };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, values);
        }

        /// <summary>
        /// 删除国际化语言
        /// </summary>
        /// <param name="lanID">语言编号</param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        public static int Delete(string lanID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "Delete from LanguageInfo where LanID=@LanID";
            SqlParameter values = new SqlParameter("@LanID", lanID);

            // Also returns 0 when the link type is neither access nor sql, because IFLinkType then
            // runs nothing.
            return LinkServer.IFLinkType(sql, values, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 批量删除国际化语言
        /// </summary>
        /// <param name="sqlArry">语言编号数组</param>
        /// <param name="sqlconnection">sql连接句柄</param>
        /// <param name="oleconnection">access连接句柄</param>
        public static bool Delete(string[] sqlArry, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Builds one literal DELETE per ID because the batch method accepts only statement
            // strings, not parameters.
            string[] sql = new string[sqlArry.Count()];

            for (int i = 0; i < sqlArry.Count(); i++)
            {
                // Single quotes are doubled, so an ID such as a'b becomes 'a''b' inside the
                // literal. A null entry becomes an empty ID, which matches only a row whose LanID
                // is empty.
                sql[i] = string.Format("Delete from LanguageInfo where LanID='{0}'", (sqlArry[i] ?? string.Empty).Replace("'", "''"));
            }
            return LinkServer.IFLinkTypeBatch(sql, sqlconnection, oleconnection);
        }
    }
}
