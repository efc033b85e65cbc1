/*
 * Reads and writes the HolidayInfo table, whose rows hold a StartDate/EndDate range, a
 * WorkStartDate/WorkEndDate range and a SerID that joins to ServiceInfo. Each method goes either
 * through OleDb and AccessDBHelper or through SqlClient and DBHelper. Some choose the path
 * themselves from an "access" link type, and others hand both connections to LinkServer.
 * GetHolidayInfoTable, GetHolidayByDate and GetSerIDByHolidayDate check LinkServer.LinkType, while
 * Insert, Update and the array Delete check DataConStr.LinkType. On the SQL Server path, failures
 * show up as the helpers' sentinels: null tables, 0 counts, empty strings, -1 row counts or false.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManageModel;

namespace CardReaderManageDAL
{
    public class HolidayInfoService
    {
        /// <summary>
        /// 获取所有记录
        /// </summary>
        public static DataTable GetHolidayInfo(System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            string sql = "select * from HolidayInfo";
            // Unfiltered read; whether Access or SQL Server serves it is left to
            // LinkServer.IFLinkTypeTable.
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取所有记录(带颜色)
        /// </summary>
        public static DataTable GetHolidayInfoReport(System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // The left join keeps holidays whose SerID has no ServiceInfo row; for those rows
            // SerName and SerColor come back NULL.
            string sql = "select a.*,b.SerName,b.SerColor from HolidayInfo as a left join ServiceInfo as b on a.SerID=b.SerID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据HDID查找记录
        /// </summary>
        /// <param name="hdID">节假日编号</param>
        public static DataTable GetHolidayByID(string hdID, System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            string sql = "select * from HolidayInfo where HDID=@HDID";
            // The id is bound as a SqlParameter and handed, with both connections, to
            // LinkServer.IFLinkTypeTable.
            SqlParameter parameter = new SqlParameter("@HDID", hdID);
            return LinkServer.IFLinkTypeTable(sql, parameter, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取节假日
        /// </summary>
        public static DataTable GetHolidayInfoTable(System.DateTime startDate, System.DateTime EndDate, System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            if (LinkServer.LinkType == "access")
            {
                // Matches rows whose StartDate or whose EndDate falls inside the inclusive range
                // startDate to EndDate. A holiday that starts before the range and ends after it
                // matches neither test and is not returned. Example: for the range day 10 to day
                // 12, a holiday from day 5 to day 20 is left out, while one from day 11 to day 20
                // is returned.
                string sql = "select * from HolidayInfo where StartDate between @StartDate and @EndDate or EndDate between @StartDate and @EndDate ";
                // OleDb fills placeholders by position, not by name, and the text has four of
                // them, so four values are supplied in the order start, end, start, end.
                OleDbParameter[] parameter = {
                                       new OleDbParameter("@StartDate",OleDbType.Date),
                                       new OleDbParameter("@EndDate",OleDbType.Date),
                                       new OleDbParameter("@StartDate2",OleDbType.Date),
                                       new OleDbParameter("@EndDate2",OleDbType.Date)
                                   };
                parameter[0].Value = startDate;
                parameter[1].Value = EndDate;
                parameter[2].Value = startDate;
                parameter[3].Value = EndDate;

                return AccessDBHelper.GetDataTable(sql, oleconnection, parameter);
            }
            else
            {
                string sql = "select * from HolidayInfo where StartDate between @StartDate and @EndDate or EndDate between @StartDate and @EndDate ";
                // SqlClient binds by name, so each name is supplied once even though the text uses
                // it twice.
                SqlParameter[] parameter = {
                                       new SqlParameter("@StartDate",startDate),
                                       new SqlParameter("@EndDate",EndDate)};

                return DBHelper.GetDataTable(sql, sqlconnection, parameter);
            }
        }

        /// <summary>
        /// 根据日期获取是否放假(HolidayInfo表)
        /// </summary>
        /// <param name="Nowday">日期</param>
        public static int GetHolidayByDate(DateTime Nowday, System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Counts rows whose StartDate to EndDate range, inclusive at both ends, contains the
            // given day; a count above zero marks the day as inside some holiday row.
            string sql = "select count(*) from HolidayInfo where StartDate<=@NowDay and EndDate>=@NowDay";
            if (LinkServer.LinkType == "access")
            {
                OleDbParameter parameter = new OleDbParameter("@NowDay", OleDbType.Date);
                parameter.Value = Nowday;
                return Convert.ToInt32(AccessDBHelper.GetScalar(sql, parameter, oleconnection));
            }
            else
            {
                SqlParameter parameter = new SqlParameter("@NowDay", Nowday);
                // A failed query gives null from GetScalar, which Convert.ToInt32 turns into 0,
                // the same as when no row matches.
                return Convert.ToInt32(DBHelper.GetScalar(sql, parameter, sqlconnection));
            }
        }

        /// <summary>
        /// 根据日期获取工作制度
        /// </summary>
        /// <param name="nowDay">当期日期</param>
        public static string GetSerIDByHolidayDate(DateTime nowDay, System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Searches the WorkStartDate to WorkEndDate range, not the holiday range, and returns
            // the SerID of the first matching row. With several matches, which one comes first is
            // not fixed, because there is no ORDER BY.
            string sql = "select SerID from HolidayInfo where WorkStartDate<=@NowDay and WorkEndDate>=@NowDay";
            if (LinkServer.LinkType == "access")
            {
                OleDbParameter parameter = new OleDbParameter("@NowDay", OleDbType.Date);
                parameter.Value = nowDay;
                return Convert.ToString(AccessDBHelper.GetScalar(sql, parameter, oleconnection));
            }
            else
            {
                SqlParameter parameter = new SqlParameter("@NowDay", nowDay);
                // Convert.ToString turns a null result (no row, or a logged failure) and a NULL
                // SerID alike into an empty string.
                return Convert.ToString(DBHelper.GetScalar(sql, parameter, sqlconnection));

            }
        }

        /// <summary>
        /// 添加HolidayInfo表
        /// </summary>
        public static int Insert(HolidayInfo info, System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            string sql = "insert into HolidayInfo(HDID,StartDate,EndDate,Holiday,CreateDate,Remark,HDName,SerID,WorkStartDate,WorkEndDate) values(@HDID,@StartDate,@EndDate,@Holiday,@CreateDate,@Remark,@HDName,@SerID,@WorkStartDate,@WorkEndDate)";
            if (DataConStr.LinkType == "access")
            {
                // OleDb fills placeholders by position, so this array must stay in the same order
                // as the VALUES list.
                OleDbParameter[] parameter = {
                                       new OleDbParameter("@HDID",OleDbType.VarChar),
                                       new OleDbParameter("@StartDate",OleDbType.Date),
                                       new OleDbParameter("@EndDate",OleDbType.Date),
                                       new OleDbParameter("@Holiday",OleDbType.VarChar),
                                       new OleDbParameter("@CreateDate",OleDbType.VarChar),
                                       new OleDbParameter("@Remark",OleDbType.VarChar),
                                       new OleDbParameter("@HDName",OleDbType.VarChar),
                                       new OleDbParameter("@SerID",OleDbType.VarChar),
                                       new OleDbParameter("@WorkStartDate",OleDbType.Date),
                                       new OleDbParameter("@WorkEndDate",OleDbType.Date)};
                parameter[0].Value = info.HDID;
                parameter[1].Value = info.StartDate;
                parameter[2].Value = info.EndDate;
                parameter[3].Value = info.Holiday;
                parameter[4].Value = info.CreateDate;
                parameter[5].Value = info.Remark;
                parameter[6].Value = info.HDName;
                parameter[7].Value = info.SerID;
                parameter[8].Value = info.WorkStartDate;
                parameter[9].Value = info.WorkEndDate;

                return AccessDBHelper.ExecutCommand(sql, oleconnection, parameter);
            }
            else
            {
                // A property that is null leaves its SqlParameter counted as not supplied, so the
                // insert throws and DBHelper returns -1. Otherwise the affected row count is
                // returned.
                SqlParameter[] parameter = {
                                       new SqlParameter("@HDID",info.HDID),
                                       new SqlParameter("@StartDate",info.StartDate),
                                       new SqlParameter("@EndDate",info.EndDate),
                                       new SqlParameter("@Holiday",info.Holiday),
                                       new SqlParameter("@CreateDate",info.CreateDate),
                                       new SqlParameter("@Remark",info.Remark),
                                       new SqlParameter("@HDName",info.HDName),
                                       new SqlParameter("@SerID",info.SerID),
                                       new SqlParameter("@WorkStartDate",info.WorkStartDate),
                                       new SqlParameter("@WorkEndDate",info.WorkEndDate)};

                return DBHelper.ExecutCommand(sql, sqlconnection, parameter);
            }
        }

        /// <summary>
        /// 更新HolidayInfo表
        /// </summary>
        public static int Update(HolidayInfo info, System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Unlike Insert, this statement leaves CreateDate untouched.
            string sql = "update HolidayInfo set StartDate=@StartDate,EndDate=@EndDate,Holiday=@Holiday,Remark=@Remark,HDName=@HDName,SerID=@SerID,WorkStartDate=@WorkStartDate,WorkEndDate=@WorkEndDate where HDID=@HDID";
            if (DataConStr.LinkType == "access")
            {
                // HDID comes last in this array because it is the last placeholder in the text,
                // after the SET columns.
                OleDbParameter[] parameter = {                                     
                                       new OleDbParameter("@StartDate",OleDbType.Date),
                                       new OleDbParameter("@EndDate",OleDbType.Date),
                                       new OleDbParameter("@Holiday",OleDbType.VarChar),
                                       new OleDbParameter("@Remark",OleDbType.VarChar),
                                       new OleDbParameter("@HDName",OleDbType.VarChar),
                                       new OleDbParameter("@SerID",OleDbType.VarChar),
                                       new OleDbParameter("@WorkStartDate",OleDbType.Date),
                                       new OleDbParameter("@WorkEndDate",OleDbType.Date),
                                       new OleDbParameter("@HDID",OleDbType.VarChar)};                
                parameter[0].Value = info.StartDate;
                parameter[1].Value = info.EndDate;
                parameter[2].Value = info.Holiday;
                parameter[3].Value = info.Remark;
                parameter[4].Value = info.HDName;
                parameter[5].Value = info.SerID;
                parameter[6].Value = info.WorkStartDate;
                parameter[7].Value = info.WorkEndDate;
                parameter[8].Value = info.HDID;

                return AccessDBHelper.ExecutCommand(sql, oleconnection, parameter);
            }
            else
            {
                SqlParameter[] parameter = {
                                       new SqlParameter("@StartDate",info.StartDate),
                                       new SqlParameter("@EndDate",info.EndDate),
                                       new SqlParameter("@Holiday",info.Holiday),
                                       new SqlParameter("@Remark",info.Remark),
                                       new SqlParameter("@HDName",info.HDName),
                                       new SqlParameter("@SerID",info.SerID),
                                       new SqlParameter("@WorkStartDate",info.WorkStartDate),
                                       new SqlParameter("@WorkEndDate",info.WorkEndDate),
                                       new SqlParameter("@HDID",info.HDID)};
                // An HDID that matches no row returns 0 rather than -1.
                return DBHelper.ExecutCommand(sql, sqlconnection, parameter);
            }
        }

        /// <summary>
        /// 删除HolidayInfo表
        /// </summary>
        public static int Delete(string HDID, System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            string sql = "Delete from HolidayInfo where HDID=@HDID";
            SqlParameter parameter = new SqlParameter("@HDID", HDID);
            // The int from LinkServer.IFLinkType, which receives the statement, a SqlParameter and
            // both connections, is returned as it is.
            return LinkServer.IFLinkType(sql, parameter, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除HolidayInfo表
        /// </summary>
        public static bool Delete(string[] HDIDArray, System.Data.SqlClient.SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Both branches delete every id inside one transaction, so any failure rolls back all
            // the deletes of the call and returns false. Ids that match no row still end in true,
            // and an empty array commits nothing and returns true.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;
                // BeginTransaction sits before the try, so a closed connection throws to the
                // caller instead of returning false.
                OleDbTransaction tran = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = oleconnection;
                    command.Transaction = tran;
                    sql = "Delete from HolidayInfo where HDID=@HDID";
                    command.CommandText = sql;
                    for (int i = 0; i < HDIDArray.Count(); i++)
                    {
                        command.Parameters.AddWithValue("@HDID", HDIDArray[i]);
                        command.ExecuteNonQuery();
                        // Clearing after each run keeps exactly one @HDID parameter on the reused
                        // command; without it, the next AddWithValue would add a second @HDID.
                        command.Parameters.Clear();
                    }
                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "HolidayInfoService.Delete(string[],SqlConnection,OledbConnection)", DateTime.Now, sql);
                    tran.Rollback();
                    return false;
                }
            }
            else
            {
                string sql = string.Empty;
                // BeginTransaction sits outside the try here as well, so the SQL connection must
                // already be open.
                SqlTransaction tran = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = sqlconnection;
                    command.Transaction = tran;
                    sql = "Delete from HolidayInfo where HDID=@HDID";
                    command.CommandText = sql;
                    for (int i = 0; i < HDIDArray.Count(); i++)
                    {
                        command.Parameters.AddWithValue("@HDID", HDIDArray[i]);
                        command.ExecuteNonQuery();
                        // Same clearing as in the Access branch, so that each delete binds only
                        // its own id.
                        command.Parameters.Clear();
                    }
                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "HolidayInfoService.Delete(string[],SqlConnection,OledbConnection)", DateTime.Now, sql);
                    tran.Rollback();
                    return false;
                }
            }
        }
    }
}
