/*
 * Reads, counts, inserts, updates and deletes rows of the SurLogInfo table, which may be stored
 * either in Access through OleDb or in SQL Server. Every method is static and receives both an
 * SqlConnection and an OleDbConnection. Some methods branch themselves on a LinkType string equal
 * to "access", while the rest pass the SQL, SqlParameter objects and both connections to
 * LinkServer helpers. No state is kept between calls, so the methods may be called in any order.
 */
using System;
using System.Linq;
using CardReaderManageModel;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

namespace CardReaderManageDAL
{
    /// <summary>
    /// Holds no fields. Callers must supply the connection that matches the storage in use, since
    /// the branches written here use only oleconnection for Access and only sqlconnection
    /// otherwise.
    /// </summary>
    public class SurLogInfoService
    {
        /// <summary>
        /// 获取所有信号日志
        /// </summary>
        public static DataTable GetSurLogInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns every row and column with no ordering, so row order is whatever the database
            // yields.
            string strSql = "select * from SurLogInfo";

            return LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据ID获取信号日志
        /// </summary>
        public static DataTable GetSurLogInfoByID(string suID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // SUID is matched exactly, so an id that is not present gives an empty table.
            string strSql = "select * from SurLogInfo where SUID=@SUID";
            SqlParameter sqlParameter = new SqlParameter("@SUID", suID);

            return LinkServer.IFLinkTypeTable(strSql, sqlParameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据日期获取信号日志
        /// </summary>
        public static DataTable GetSurLogInfoByDate(DateTime dt, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Both branches compare only the calendar day of SUDate, so all entries from that day
            // match whatever their time, and they are returned newest first.
            if (LinkServer.LinkType == "access")
            {
                // Rebuilds SUDate from its year, month and day through cdate, which drops its time
                // part before it is compared with the date parameter.
                string strSql = "select * from SurLogInfo where cdate(Year(SUDate) & '-' & Month(SUDate) & '-' & Day(SUDate))=@Date order by SUDate desc";
                // The value sent is dt's short date string in the current culture, so dt's time of
                // day is not sent.
                OleDbParameter oleDbParameter = new OleDbParameter("@Date", dt.ToShortDateString());

                return AccessDBHelper.GetDataTable(strSql, oleDbParameter, oleconnection);
            }
            else 
            {
                // Style 120 formats as yyyy-mm-dd hh:mi:ss, so varchar(11) keeps only the date
                // part plus one trailing space, which the comparison ignores; @Date is the date in
                // the same yyyy-mm-dd form.
                string strSql = "select * from SurLogInfo where CONVERT(varchar(11), SUDate, 120)=@Date order by SUDate desc";
                // Only the year, month and day of dt are sent, so its time of day plays no part in
                // the match.
                SqlParameter sqlParameter = new SqlParameter("@Date", dt.ToString("yyyy-MM-dd"));

                return DBHelper.GetDataTable(strSql, sqlconnection, sqlParameter);
            }
        }
        /// <summary>
        /// 根据条件获取信号日志
        /// </summary>
        public static DataTable GetSurLogInfoSearch(bool IfDate, DateTime StartDate, DateTime EndDate, string SUType, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Builds the WHERE clause as text: each filter in use appends a condition ending in "
            // and", and the last three characters are cut off afterwards. For example, with IfDate
            // false, SUType "A" and devID "D1", the text " where SUType='A' and DevID='D1' and" is
            // trimmed to " where SUType='A' and DevID='D1' ".
            if (DataConStr.LinkType == "access")
            {
                string strSql = "select * from SurLogInfo ";
                // When no filter is given, no " where" is added and the query returns every row,
                // newest first.
                if (IfDate || !string.IsNullOrEmpty(SUType) || !string.IsNullOrEmpty(devID))
                {
                    strSql = strSql + " where";
                    // Access takes date literals between # signs. Between includes both ends, so a
                    // row stamped exactly at EndDate is returned. The dates are written with the
                    // current culture's default DateTime text.
                    if (IfDate) { strSql = strSql + string.Format(" SUDate between #{0}# and #{1}# and", StartDate, EndDate); }
                    // Doubling single quotes keeps the value inside the literal, so a'b is written
                    // as a''b.
                    if (!string.IsNullOrEmpty(SUType)) { strSql = strSql + string.Format(" SUType='{0}' and", SUType.Replace("'", "''")); }
                    if (!string.IsNullOrEmpty(devID)) { strSql = strSql + string.Format(" DevID='{0}' and", devID.Replace("'", "''")); }
                    // Removes the trailing "and" and leaves the space before it, which separates
                    // the clause from " order by".
                    strSql = strSql.Substring(0, strSql.Length - 3);
                }
                strSql = strSql + " order by SUDate desc";

                // The finished text goes to LinkServer with both connections and no parameters,
                // because every value is already inside the string.
                return LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
            }
            else 
            {
                string strSql = "select * from SurLogInfo ";
                if (IfDate || !string.IsNullOrEmpty(SUType) || !string.IsNullOrEmpty(devID))
                {
                    strSql = strSql + " where";
                    // SQL Server receives the dates as quoted strings instead of #-delimited
                    // literals. The rest of the building matches the Access branch.
                    if (IfDate) { strSql = strSql + string.Format(" SUDate between '{0}' and '{1}' and", StartDate, EndDate); }
                    if (!string.IsNullOrEmpty(SUType)) { strSql = strSql + string.Format(" SUType='{0}' and", SUType.Replace("'", "''")); }
                    if (!string.IsNullOrEmpty(devID)) { strSql = strSql + string.Format(" DevID='{0}' and", devID.Replace("'", "''")); }
                    // Same trimming as in the Access branch: the final "and" goes, and its leading
                    // space stays.
                    strSql = strSql.Substring(0, strSql.Length - 3);
                }
                strSql = strSql + " order by SUDate desc";

                return LinkServer.IFLinkTypeTable(strSql, sqlconnection, oleconnection);
            }
        }
        /// <summary>
        /// 根据用户编号和门状态查找信号纪录的总数
        /// </summary>
        public static int GetSurLogInfoByDevID(long wuserID, int IFDoor, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // count(*) always yields one row, so the scalar is 0 when nothing matches. Rows whose
            // CVerifyType is 132 are never counted.
            string strSql = "select count(*) from SurLogInfo where WUserID=@WUserID and IFDoor=@IFDoor and CVerifyType<>132 ";
            SqlParameter[] parames = { new SqlParameter("@WUserID", wuserID), new SqlParameter("@IFDoor", IFDoor) };

            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(strSql, sqlconnection, oleconnection, parames));
        }
        /// <summary>
        /// 插入信号日志
        /// </summary>
        public static int InsertInfo(SurLogInfo surLog, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            // One insert text serves both branches, so the column list, the values list and both
            // parameter arrays below must keep the same order.
            string strSql = "insert into SurLogInfo(SUID,SUDate,SUContent,UserID,UserName,SUType,WUserID,CVerifyType,DevName,DevID,IFDoor) "
+ "values(@SUID,@SUDate,@SUContent,@UserID,@UserName,@SUType,@WUserID,@CVerifyType,@DevName,@DevID,@IFDoor)";

            if (DataConStr.LinkType == "access")
            {
                // OleDb binds parameters by position, not by name, so this array must follow the
                // order of the values list. Each type is set explicitly here, and the values are
                // assigned afterwards by index.
                OleDbParameter[] Parames ={
            new OleDbParameter("@SUID",OleDbType.VarChar),
            new OleDbParameter("@SUDate",OleDbType.Date),
            new OleDbParameter("@SUContent",OleDbType.VarChar),
            new OleDbParameter("@UserID",OleDbType.VarChar),
            new OleDbParameter("@UserName",OleDbType.VarChar),
            new OleDbParameter("@SUType",OleDbType.VarChar),
            new OleDbParameter("@WUserID",OleDbType.Integer),
            new OleDbParameter("@CVerifyType",OleDbType.Integer),
            new OleDbParameter("@DevName",OleDbType.VarChar),
            new OleDbParameter("@DevID",OleDbType.VarChar),
            new OleDbParameter("@IFDoor",OleDbType.Integer)
            };
                // Indexes 0 to 10 mirror the array above, so a new column needs an entry at the
                // same position in both places.
                Parames[0].Value = surLog.SUID;
                Parames[1].Value = surLog.SUDate;
                Parames[2].Value = surLog.SUContent;
                Parames[3].Value = surLog.UserID;
                Parames[4].Value = surLog.UserName;
                Parames[5].Value = surLog.SUType;
                Parames[6].Value = surLog.WUserID;
                Parames[7].Value = surLog.CVerifyType;
                Parames[8].Value = surLog.DevName;
                Parames[9].Value = surLog.DevID;
                Parames[10].Value = surLog.IFDoor;

                return AccessDBHelper.ExecutCommand(strSql, oleconnection, Parames);
            }
            else 
            {
                // SqlClient matches parameters by name, so their order does not affect binding
                // here, but all eleven names must appear in the insert text.
                SqlParameter[] cmdParams ={
            new SqlParameter("@SUID",surLog.SUID),
            new SqlParameter("@SUDate",surLog.SUDate),
            new SqlParameter("@SUContent",surLog.SUContent),
            new SqlParameter("@UserID",surLog.UserID),
            new SqlParameter("@UserName",surLog.UserName),
            new SqlParameter("@SUType",surLog.SUType),
            new SqlParameter("@WUserID",surLog.WUserID),
            new SqlParameter("@CVerifyType",surLog.CVerifyType),
            new SqlParameter("@DevName",surLog.DevName),
            new SqlParameter("@DevID",surLog.DevID),
            new SqlParameter("@IFDoor",surLog.IFDoor)
            };

                return DBHelper.ExecutCommand(strSql, sqlconnection, cmdParams);
            }
        }
        /// <summary>
        /// 修改所有信号日志的门状态
        /// </summary>
        public static int UpdateInfo(int ifDoor, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // There is no WHERE clause, so every row in the table gets the given IFDoor value.
            string strSql = "update SurLogInfo set IFDoor=@IFDoor";

            SqlParameter sqlParameter = new SqlParameter("@IFDoor", ifDoor);

            return LinkServer.IFLinkType(strSql, sqlParameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 更新信号状态
        /// </summary>
        public static int UpdateInfo(long wuserID, int ifDoor, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only rows for that WUserID whose CVerifyType is not 132 change, which are the same
            // rows GetSurLogInfoByDevID counts.
            string strSql = "update SurLogInfo set IFDoor=@IFDoor where WUserID=@WUserID and CVerifyType<>132";

            SqlParameter[] sqlparams ={ new SqlParameter("@IFDoor", ifDoor), new SqlParameter("@WUserID", wuserID) };

            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, sqlparams);
        }
        /// <summary>
        /// 删除信号日志
        /// </summary>
        public static int DeleteInfo(string suID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // If no row has that SUID, nothing is deleted.
            string strSql = "delete from SurLogInfo where SUID=@SUID";

            SqlParameter sqlParameter = new SqlParameter("@SUID", suID);

            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, sqlParameter);
        }
        /// <summary>
        /// 根据设备编号删除该编号的信号纪录
        /// </summary>
        public static int DeleteByDevID(string DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes every entry of that device, whatever its user.
            string strSql = "delete from SurLogInfo where DevID=@DevID";

            SqlParameter sqlParameter = new SqlParameter("@DevID", DevID);

            return LinkServer.IFLinkType(strSql, sqlParameter, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 删除所有信号日志
        /// </summary>
        public static int DeleteInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Empties the whole table, since there is no condition.
            string strSql = "delete from SurLogInfo";

            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 删除某个设备某个用户的信号日志
        /// </summary>
        public static int DeleteInfoByDevIDAndWuserID(string devID, int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Both conditions must hold, so entries of the same user on other devices stay.
            string strSql = "delete from SurLogInfo where DevID=@DevID and WUserID=@WUserID";

            SqlParameter[] sqlParams ={ new SqlParameter("@DevID", devID), new SqlParameter("@WUserID", wuserID) };

            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, sqlParams);
        }
    }
}
