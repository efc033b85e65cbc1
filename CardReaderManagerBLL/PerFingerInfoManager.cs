/*
 * Business-layer access to stored fingerprint records. Most methods forward to
 * PerFingerInfoService with the caller's two connections and return its result.
 * GetPerFingerByDevID and GetPerFingerList turn the returned table into PerFingerInfo objects,
 * copying the template bytes from the FPdate column. UpdateWUserID and AddFinger combine services,
 * looking up person data through PersonInfoService or PersonInfoManager for each row or finger
 * they process. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using CardReaderManageModel;
using CardReaderManageDAL;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;

namespace CardReaderManagerBLL
{
    public class PerFingerInfoManager
    {
        /// <summary>
        /// 获取所有指纹信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPerFingerInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the raw table; GetPerFingerList maps the result of this same data-layer call
            // into objects.
            return PerFingerInfoService.GetPerFingerInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据ID获得指纹信息
        /// </summary>
        /// <param name="perID">指纹编码</param>
        /// <returns></returns>
        public static DataTable GetPerFingerInfoByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Pass-through; the table's columns are set by the data layer.
            return PerFingerInfoService.GetPerFingerInfoByPerID(perID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Builds finger objects for one device. Any failure, including a missing column, a null
        /// FPdate or a non-numeric FPNo, is passed on to the caller.
        /// </summary>
        public static IList<PerFingerInfo> GetPerFingerByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            IList<PerFingerInfo> fingerList = new List<PerFingerInfo>();
            try
            {
                DataTable table = PerFingerInfoService.GetPerFingerByDevID(devID, sqlconnection, oleconnection);
                PerFingerInfo fingerInfo;
                foreach (DataRow row in table.Rows)
                {
                    fingerInfo = new PerFingerInfo();
                    fingerInfo.PerFiID = row["PerFiID"].ToString();
                    fingerInfo.PerID = row["PerID"].ToString();
                    // FPLen is read from its own column, not taken from the FPdate array length,
                    // so the two values are only as consistent as the stored row.
                    fingerInfo.FPNo = Convert.ToInt32(row["FPNo"]);
                    fingerInfo.FPLen = Convert.ToInt32(row["FPLen"]);
                    // The cast needs a byte array in FPdate. A DBNull there throws, and the catch
                    // below passes the exception on.
                    fingerInfo.FPdate = (byte[])row["FPdate"];
                    fingerList.Add(fingerInfo);
                }
            }
            catch(Exception ex)
            {
                // A bare throw rethrows the caught exception with its original stack trace, and
                // the partly built list is dropped.
                throw;
            }
            return fingerList;
        }
        /// <summary>
        /// 获得指纹信息
        /// </summary>
        /// <returns></returns>
        public static IList<PerFingerInfo> GetPerFingerList(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            IList<PerFingerInfo> fingerList = new List<PerFingerInfo>();
            // Same mapping as GetPerFingerByDevID, plus WUserID. Errors are passed on to the
            // caller.
            try
            {
                // Reads the full table, not one device's rows.
                DataTable table = PerFingerInfoService.GetPerFingerInfo(sqlconnection, oleconnection);
                PerFingerInfo fingerInfo;
                foreach (DataRow row in table.Rows)
                {
                    fingerInfo = new PerFingerInfo();
                    fingerInfo.PerFiID = row["PerFiID"].ToString();
                    fingerInfo.PerID = row["PerID"].ToString();
                    fingerInfo.FPNo = Convert.ToInt32(row["FPNo"]);
                    fingerInfo.FPLen = Convert.ToInt32(row["FPLen"]);
                    fingerInfo.FPdate = (byte[])row["FPdate"];
                    // WUserID must hold a value convertible to int. DBNull throws
                    // InvalidCastException, which the catch rethrows.
                    fingerInfo.WUserID = Convert.ToInt32(row["WUserID"]);
                    fingerList.Add(fingerInfo);
                }
            }
            catch (Exception ex)
            { 
                throw;
            }
            return fingerList;
        }

        /// <summary>
        /// 根据内部ID查询指纹数量
        /// </summary>
        public static int GetPerFingerCount(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the data layer's count for perID unchanged.
            return PerFingerInfoService.GetPerFingerCount(perID, sqlconnection, oleconnection);
        }

        /// <summary>
        ///通过人员的包含WUserID的内部ID判断是否存在某个指纹
        /// </summary>
        /// <param name="perID"></param>
        /// <param name="fpNo"></param>
        /// <returns></returns>
        public static int GetPerFingerInfoByPerNoAndFPNo(string perID, int fpNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // fpNo is passed as an int and is not range-checked here.
            return PerFingerInfoService.GetPerFingerInfoByPerNoAndFPNo(perID, fpNo, sqlconnection, oleconnection);
        }

        public static int GetPerFingerByID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the data layer's int for perID unchanged.
            return PerFingerInfoService.GetPerFingerByID(perID, sqlconnection, oleconnection);
        }

        public static int GetPerFingerCountByWUserID(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Takes no filter argument; the count is whatever the data layer computes.
            return PerFingerInfoService.GetPerFingerCountByWUserID(sqlconnection, oleconnection);
        }

        public static bool UpdateWUserID(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // For each row the data layer returns, this looks up the person number from PerID and
            // writes it back by PerID. That is two database calls per row: 50 rows cause 50
            // lookups and 50 updates.
            DataTable table = PerFingerInfoService.GetPerFingerByWUserID(sqlconnection, oleconnection);
            foreach (DataRow row in table.Rows)
            {
                PerFingerInfoService.UpdateWUserID(PersonInfoService.GetPersonNoByID(row["PerID"].ToString(), sqlconnection, oleconnection), row["PerID"].ToString(), sqlconnection, oleconnection);
            }
            // Returns true whenever the loop finishes; the update results are not checked, and any
            // exception propagates instead of giving false.
            return true;
        }

        /// <summary>
        /// 记录人员指纹信息
        /// </summary>
        public static int InsertFinger(PerFingerInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Single-finger insert that returns the data layer's int; AddFinger calls the same
            // service method once per finger.
            return PerFingerInfoService.InsertFinger(info, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 同步数据库人员指纹信息
        /// </summary>
        public static bool Insert(IList<PerFingerInfo> perFingerList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // List overload that returns one bool; the list goes to the data layer as it is.
            return PerFingerInfoService.Insert(perFingerList, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 同步数据库人员指纹信息
        /// </summary>
        /// <param name="perFingerList">指纹信息集合</param>
        /// <param name="personInfo">用户信息</param>
        /// <returns></returns>
        public static bool Insert(IList<PerFingerInfo> perFingerList, PersonInfo personInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same as the overload above, with personInfo passed to the data layer along with the
            // list.
            return PerFingerInfoService.Insert(perFingerList, personInfo, sqlconnection, oleconnection);
        }

        /// <summary>
        ///	删除人员指纹信息
        /// </summary>
        /// <param name="PerID">人员ID</param>
        /// <returns></returns>
        public static int DeleteFinger(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes by PerID and returns the data layer's int.
            return PerFingerInfoService.DeleteFinger(PerID, sqlconnection, oleconnection);
        }

        public static bool DeleteFingerByPerNo(string[] perNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Takes an array of person numbers rather than one internal ID, and returns one bool
            // for the whole array.
            return PerFingerInfoService.DeleteFingerByPerNo(perNo, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 多人指纹集合添加指纹
        /// </summary>
        /// <param name="fingerList"></param>
        /// <returns></returns>
        public static int AddFinger(IList<PerFingerInfo> fingerList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Sum of the InsertFinger results. For example, three fingers that each return 1 give
            // 3, and an empty list returns 0.
            int result = 0;
            PersonInfo p;
            foreach (PerFingerInfo info in fingerList)
            {
                result += PerFingerInfoService.InsertFinger(info, sqlconnection, oleconnection);
                // The lookup runs after the insert. If it throws, or returns null so that the next
                // line throws, that finger is already stored and the later fingers are not.
                p = PersonInfoManager.GetPersonInfoByID(info.PerID, sqlconnection, oleconnection);
                p.FpCnt += 1;
            }
            return result;
        }
        public static bool ImportFinger(IList<PerFingerInfo> perFingerList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Passes the whole list to the data layer and returns its single bool.
            return PerFingerInfoService.ImportFinger(perFingerList, sqlconnection, oleconnection);
        }
    }
}
