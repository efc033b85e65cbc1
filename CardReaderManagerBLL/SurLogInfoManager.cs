/*
 * Reads, searches, updates and deletes SurLog records through SurLogInfoService. Only
 * GetSurLogInfoByID does work of its own, mapping one row onto a SurLogInfo object. The other
 * methods pass their arguments unchanged and return the service's table or int.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManagerBLL;
using CardReaderManageModel;
using CardReaderManageDAL;

namespace CardReaderManagerBLL
{
    public class SurLogInfoManager
    {
        public static DataTable GetSurLogInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return SurLogInfoService.GetSurLogInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Each row overwrites the object, so the last row wins; with no rows the caller gets a
        /// default SurLogInfo rather than null.
        /// </summary>
        public static SurLogInfo GetSurLogInfoByID(string suID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            SurLogInfo info = new SurLogInfo();
            DataTable TempTable = SurLogInfoService.GetSurLogInfoByID(suID, sqlconnection, oleconnection);
            foreach (DataRow row in TempTable.Rows)
            {
                // CVerifyType, SUDate and WUserID are converted strictly and throw on DBNull or
                // unparsable values. The remaining fields become empty strings when null.
                info.CVerifyType = Convert.ToInt32(row["CVerifyType"]);
                info.DevID = row["DevID"].ToString();
                info.DevName = row["DevName"].ToString();
                info.SUContent = row["SUContent"].ToString();
                info.SUDate = Convert.ToDateTime(row["SUDate"]);
                info.SUID = row["SUID"].ToString();
                info.SUType = row["SUType"].ToString();
                info.UserID = row["UserID"].ToString();
                info.UserName = row["UserName"].ToString();
                info.WUserID = Convert.ToInt32(row["WUserID"]);
            }
            return info;
        }

        public static DataTable GetSurLogInfoByDate( DateTime dt, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return SurLogInfoService.GetSurLogInfoByDate(dt, sqlconnection, oleconnection);
        }

        /// <summary>
        /// All filters are passed on as given, including IFDate with its two dates; no range or
        /// empty-string checks happen here.
        /// </summary>
        public static DataTable GetSurLogInfoSearch(bool IFDate, DateTime StartDate, DateTime EndDate, string SUType, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return SurLogInfoService.GetSurLogInfoSearch(IFDate, StartDate, EndDate, SUType, devID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Takes wuserID as long and IFDoor as int, the same pair used by the two-argument
        /// UpdateInfo overload, and returns the service's int.
        /// </summary>
        public static int GetSurLogInfoByDevID(long wuserID, int IFDoor, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return SurLogInfoService.GetSurLogInfoByDevID(wuserID, IFDoor, sqlconnection, oleconnection);
        }

        public static int InsertInfo(SurLogInfo surLog, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return SurLogInfoService.InsertInfo(surLog, sqlconnection, oleconnection);
        }

        /// <summary>
        /// This overload carries only ifDoor with no wuserID, while the one below narrows the call
        /// by wuserID.
        /// </summary>
        public static int UpdateInfo(int ifDoor, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return SurLogInfoService.UpdateInfo(ifDoor, sqlconnection, oleconnection);
        }

        public static int UpdateInfo(long wuserID, int ifDoor, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
           return SurLogInfoService.UpdateInfo(wuserID, ifDoor, sqlconnection, oleconnection);
        }

        public static int DeleteInfo(string suID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
           return  SurLogInfoService.DeleteInfo(suID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// This overload passes no suID at all, unlike DeleteInfo(suID) above.
        /// </summary>
        public static int DeleteInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return SurLogInfoService.DeleteInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// wuserID is an int here, while GetSurLogInfoByDevID and UpdateInfo take it as a long.
        /// </summary>
        public static int DeleteInfoByDevIDAndWuserID(string devID, int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return SurLogInfoService.DeleteInfoByDevIDAndWuserID(devID, wuserID, sqlconnection, oleconnection);
        }
    }
}
