/*
 * Reads, counts, inserts, updates and deletes rows of the UserLogInfo attendance log table, and
 * every method takes both a SqlConnection and an OleDbConnection supplied by the caller. Where the
 * SQL text is the same for both back ends, a method builds SqlParameters and passes the text, the
 * parameters and both connections to a LinkServer helper. Where the separate Years, Months, Days,
 * Hours, Minutes and Seconds columns must be joined into one timestamp, the method checks
 * DataConStr.LinkType itself. It then writes Access SQL (cdate with &) or SQL Server SQL (convert
 * with +) and calls AccessDBHelper or DBHelper directly. Connections are never opened or closed
 * here, so the caller owns their lifetime, and the transactional bulk insert needs them already
 * open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CardReaderManageModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;
using System.Windows.Forms;
//--------------------------------------
//对于UserLogInfo表字段区分  
//--------------------------------------
namespace CardReaderManageDAL
{
    /// <summary>
    /// 对于UserLogInfo表字段区分
    /// </summary>
    public class UserLogInfoService
    {
        #region 获取用户数据信息
        /// <summary>
        /// 获取用户数据信息
        /// </summary>
        /// <returns>返回数据集</returns>
        public static DataTable GetUserLogInfo(SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            // Returns every column of every row, with no filter or ordering. Both connections go
            // to LinkServer.IFLinkTypeTable with the same SQL text.
            string sqlstr = "select * from UserLogInfo";
            return LinkServer.IFLinkTypeTable(sqlstr, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 获取数据列
        /// </summary>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetUserLogInfos(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns a narrower projection: the key, the person number and the six time-part
            // columns. Actions, Status, JobCode and DevID are left out.
            string sqlstr = "select ULID,WUserID,Years,Months,Days,Hours,Minutes,Seconds from UserLogInfo";
            return LinkServer.IFLinkTypeTable(sqlstr, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据ID获取数据
        /// </summary>
        /// <param name="ulId"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoByID(string ulId, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlstr = "select * from UserLogInfo where ULID=@ULID";
            // ulId is passed as a string value. The single-parameter overload of IFLinkTypeTable
            // is used here, with the parameter placed before the connections.
            SqlParameter sp = new SqlParameter("@ULID", ulId);
            return LinkServer.IFLinkTypeTable(sqlstr, sp, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据人员编号获取数据
        /// </summary>
        /// <param name="wuserID"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoByUserID(int wuserID,  SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlstr = "select * from UserLogInfo where WUserID=@WUserID";
            // Matches every log row for this person number, whatever device recorded it.
            SqlParameter sp = new SqlParameter("@WUserID", wuserID);
            return LinkServer.IFLinkTypeTable(sqlstr, sp, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据考勤机ID获取数据
        /// </summary>
        /// <param name="devID"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlstr = "select * from UserLogInfo where DevID=@DevID";
            // Returns all rows recorded by one attendance device, matched exactly on DevID.
            SqlParameter sp = new SqlParameter("@DevID", devID);
            return LinkServer.IFLinkTypeTable(sqlstr, sp, sqlconnection, oleconnection);
        }
        #endregion
        #region 获取记录数
        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <returns></returns>
        public static int GetUserLogInfoCount(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlstr = "select count(*) from UserLogInfo";
            // count(*) counts every row in the table. Convert.ToInt32 turns the returned scalar
            // into an int.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sqlstr, sqlconnection, oleconnection));
        }
        /// <summary>
        /// 根据人员编号、年、月、日、时、分、秒等信息查询记录数
        /// </summary>
        /// <param name="wuserID"></param>
        /// <param name="Years"></param>
        /// <param name="Months"></param>
        /// <param name="Days"></param>
        /// <param name="Hours"></param>
        /// <param name="Minutes"></param>
        /// <param name="Seconds"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int GetUserLogExists(long wuserID, string Years, string Months, string Days, string Hours, string Minutes, string Seconds, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Counts rows that share this person number and all six time parts. A result above
            // zero means a punch with the same person and the same second is already stored.
            string sqlstr = "select count(*) from UserLogInfo where WUserID=@WUserID and Years=@Years and Months=@Months and Days=@Days and Hours=@Hours and Minutes=@Minutes and Seconds=@Seconds";
            SqlParameter[]
                spe = {
                      new SqlParameter("@WUserID",wuserID),
                      new SqlParameter("@Years",Years),
                      new SqlParameter("@Months",Months),
                      new SqlParameter("@Days",Days),
                      new SqlParameter("@Hours",Hours),
                      new SqlParameter("@Minutes",Minutes),
                      new SqlParameter("@Seconds",Seconds)
                  };
            // This is the array overload: its argument order is (sql, connections, parameters).
            // The single-parameter overloads above use (sql, parameter, connections) instead.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sqlstr, sqlconnection, oleconnection, spe));
        }

        #endregion
        #region 以时间为参数获取日志数据
        /// <summary>
        /// Returns each row's rebuilt timestamp as RcordDate, together with its person number, for
        /// the whole table with no filter or ordering. The branch below only chooses the date
        /// syntax for the active back end.
        /// </summary>
        public static DataTable GetUserLogList(SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            string sqlstr;
            // LinkType is compared exactly with "access". Any other value, including a different
            // letter case, takes the SQL Server branch.
            if (DataConStr.LinkType == "access")//Access数据库连接
            {
                // In Access, & joins the six parts into "Y-M-D h:m:s" text and cdate parses that
                // text into a date. Callers read the result under the alias RcordDate, spelled as
                // it stands.
                sqlstr = "select cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) as RcordDate,WUserID from UserLogInfo";
                return AccessDBHelper.GetDataTable(sqlstr, oleconnection);
            }
            else
            {
                // SQL Server joins the same parts with + and parses them with convert(datetime,
                // ...). Both branches therefore return the same two columns under the same names.
                sqlstr = "select convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) as RcordDate,WUserID from UserLogInfo";
                return DBHelper.GetDataTable(sqlstr, sqlconnection);
            }
        }
        /// <summary>
        /// 查询满足条件日志记录
        /// </summary>
        /// <param name="IFDate">是否按时间查询</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="devID">考勤机ID</param>
        /// <param name="WUserID">人员编号</param>
        /// <param name="CName">人员姓名</param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoSearch(bool IFDate, DateTime startDate, DateTime endDate, string devID, string WUserID, string CName,string DetpID,SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            string sqlstr;
            if (DataConStr.LinkType == "access")//Access数据库连接
            {
                // Parameters are added in the same order as their clauses are appended to the
                // text. OLE DB commands bind these placeholders by position, so changing one order
                // without the other would bind the wrong values.
                List<OleDbParameter> oleParams = new List<OleDbParameter>();
                // The inner join on person number keeps only log rows that have a PersonInfo row.
                // DeptName comes from a correlated subquery and is null when DeptInfo has no
                // matching DeptID.
                sqlstr = "select cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) as RcordDate,a.WUserID,a.DevID,b.CName,b.DwCardNum,a.Actions,a.Status,Years ,Months,Days,Hours,Minutes,Seconds,(select DeptName from DeptInfo where DeptID=b.DeptID) as DeptName from (UserLogInfo as a inner join  PersonInfo as b on a.WUserID=b.WUserID)";
                // A WHERE clause is added only when at least one filter is active. With no filter,
                // the else branch appends just the ORDER BY.
                if (IFDate || !string.IsNullOrEmpty(devID) || !string.IsNullOrEmpty(WUserID) || !string.IsNullOrEmpty(CName) || !string.IsNullOrEmpty(DetpID))
                {
                    sqlstr += " where ";
                    if (IFDate)//如果按时间查询
                    {
                        // The range bounds are formatted into the text as "yyyy-MM-dd HH:mm:ss"
                        // rather than passed as parameters. BETWEEN includes both ends. Each
                        // clause ends in "and" so that any mix of filters can be chained.
                        sqlstr += string.Format("cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) between cdate('{0}') and  cdate('{1}') and",startDate.ToString("yyyy-MM-dd HH:mm:ss"),endDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    if (!string.IsNullOrEmpty(devID))//如果按设备查询
                    {
                        // Exact match on the device recorded in the log row. The value travels as
                        // a parameter.
                        sqlstr += " a.DevID=@DevID and";
                        oleParams.Add(new OleDbParameter("@DevID", devID));
                    }
                    if (!string.IsNullOrEmpty(WUserID))//如果按人员编号查询
                    {
                        sqlstr += " a.WUserID=@WUserID and";
                        // WUserID arrives here as a string, and the parameter is built from that
                        // string.
                        oleParams.Add(new OleDbParameter("@WUserID", WUserID));
                    }
                    if (!string.IsNullOrEmpty(CName))//如果按人员姓名
                    {

                        // In Access, & builds '%' + name + '%' around the parameter, which gives a
                        // substring match on the person's name.
                        sqlstr += " b.CName like '%' & @CName & '%' and";
                        oleParams.Add(new OleDbParameter("@CName", CName));
                    }
                    if (!string.IsNullOrEmpty(DetpID))//如果按部门查询
                    {
                        // The department is matched through a PersonInfo subquery rather than
                        // through the joined b.DeptID column.
                        sqlstr += " a.WUserID in (select WUserID from PersonInfo where DeptID=@DeptID) and";
                        oleParams.Add(new OleDbParameter("@DeptID", DetpID));
                    }

                    // Cuts the last three characters, which are the trailing "and", then sorts
                    // newest first. For example, with only devID set, " where  a.DevID=@DevID and"
                    // becomes " where  a.DevID=@DevID " before the ORDER BY is added.
                    sqlstr = sqlstr.Substring(0, sqlstr.Length - 3)+" order by cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) desc";
                }
                else
                {
                    // With no filters, every joined row is returned, newest first by the rebuilt
                    // timestamp.
                    sqlstr += " order by cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) desc";
                }
                // When no filter adds a parameter, the list converts to an empty array.
                return AccessDBHelper.GetDataTable(sqlstr, oleconnection, oleParams.ToArray());
            }
            else
            {
                // SqlParameters bind by name, so their order does not matter here. The clauses
                // still mirror the Access branch so that both produce the same columns and
                // results.
                List<SqlParameter> sqlParams = new List<SqlParameter>();
                // Same columns as the Access query. SQL Server does not need the join wrapped in
                // parentheses.
                sqlstr = "select convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) as RcordDate,a.WUserID,a.DevID,b.CName,b.DwCardNum,a.Actions,a.Status,Years,Months,Days,Hours,Minutes,Seconds,(select DeptName from DeptInfo where DeptID=b.DeptID) as DeptName from UserLogInfo as a inner join  PersonInfo as b on a.WUserID=b.WUserID";
                if (IFDate || !string.IsNullOrEmpty(devID) || !string.IsNullOrEmpty(WUserID) || !string.IsNullOrEmpty(CName) || !string.IsNullOrEmpty(DetpID))
                {
                    sqlstr += " where ";
                    if (IFDate)//如果按时间查询
                    {
                        // The bounds are formatted the same way as in the Access branch and parsed
                        // with convert(datetime, ...). Both ends of the range are included.
                        sqlstr += string.Format("convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) between convert(datetime,'{0}') and convert(datetime,'{1}') and", startDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    if (!string.IsNullOrEmpty(devID))//如果按设备查询
                    {
                        sqlstr += " a.DevID=@DevID and";
                        sqlParams.Add(new SqlParameter("@DevID", devID));
                    }
                    if (!string.IsNullOrEmpty(WUserID))//如果按人员编号查询
                    {
                        sqlstr += " a.WUserID=@WUserID and";
                        sqlParams.Add(new SqlParameter("@WUserID", WUserID));
                    }
                    if (!string.IsNullOrEmpty(CName))//如果按人员姓名
                    {

                        // SQL Server uses + to wrap the name in % wildcards for a substring match.
                        sqlstr += " b.CName like '%'+@CName+'%' and";
                        sqlParams.Add(new SqlParameter("@CName", CName));
                    }
                    if (!string.IsNullOrEmpty(DetpID))//如果按部门查询
                    {
                        sqlstr += " a.WUserID in (select WUserID from PersonInfo where DeptID=@DeptID) and";
                        sqlParams.Add(new SqlParameter("@DeptID", DetpID));
                    }

                    // Removes the trailing "and" left by the last clause and appends a
                    // newest-first sort, exactly as the Access branch does.
                    sqlstr = sqlstr.Substring(0, sqlstr.Length - 3)+" order by convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) desc";
                }
                else
                {
                    sqlstr += " order by convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) desc";
                }
                // Passes the collected parameters, which may be an empty array, to DBHelper along
                // with the built text.
                return DBHelper.GetDataTable(sqlstr, sqlconnection, sqlParams.ToArray());
            }
        }
        #endregion
        #region 获取数据表某一列的值
        /// <summary>
        /// 按考勤机ID获取最近获取的时间
        /// </summary>
        /// <param name="DevID"></param>
        /// <returns></returns>
        public static DateTime GetUserLogInfoDate(string DevID, SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            // Any exception inside this block, including a row whose parts do not parse as a date,
            // ends in the catch below.
            try
            {
                string sqlstr;
                if (DataConStr.LinkType == "access")
                {
                    // TOP 1 combined with a descending sort on the rebuilt timestamp yields the
                    // latest punch for this device only.
                    sqlstr = "select top 1 cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) as RcordDate from UserLogInfo where DevID=@DevID order by cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) desc";
                    OleDbParameter oledp = new OleDbParameter("@DevID", DevID);
                    // If GetScalar returns null, Convert.ToDateTime gives DateTime.MinValue. A
                    // DBNull value would instead throw and be caught below.
                    return Convert.ToDateTime(AccessDBHelper.GetScalar(sqlstr, oledp, oleconnection));
                }
                else
                {

                    sqlstr = "select top 1 convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) as RcordDate from UserLogInfo where DevID=@DevID  order by convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) desc";
                    SqlParameter sp = new SqlParameter("@DevID", DevID);
                    // Same latest-punch lookup for SQL Server, with the device passed as a named
                    // parameter.
                    return Convert.ToDateTime(DBHelper.GetScalar(sqlstr, sp, sqlconnection));
                }
            }
            catch (Exception)
            {
                // new DateTime() equals DateTime.MinValue. The same value therefore stands both
                // for a device with no records and for any failure.
                return new DateTime();
            }
        }
        /// <summary>
        /// 获取数据库的最后日期
        /// </summary>
        /// <returns></returns>
        public static DateTime GetUserLogInfoDate(SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            try
            {
                string sqlstr;
                if (DataConStr.LinkType == "access")
                {
                    // With no device filter, this returns the latest punch in the whole table.
                    sqlstr = "select top 1 cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) as RcordDate from UserLogInfo order by cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) desc";
                    return Convert.ToDateTime(AccessDBHelper.GetScalar(sqlstr, oleconnection));
                }
                else
                {
                    sqlstr = "select top 1 convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) as RcordDate from UserLogInfo  order by convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) desc";
                    // Same whole-table lookup in SQL Server syntax.
                    return Convert.ToDateTime(DBHelper.GetScalar(sqlstr, sqlconnection));
                }
            }
            catch (Exception)
            {
                // DateTime.MinValue is returned for an empty table or for any failure, as in the
                // per-device overload.
                return new DateTime();
            }
        }
        #endregion

        #region 根据用户编号和当前编号查询用户信息
        /// <summary>
        /// 根据年 月查询出对应数据表
        /// </summary>
        /// <param name="nowYear"></param>
        /// <param name="nowMonth"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoByDate(string nowYear, string nowMonth, SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            // Matches Years and Months exactly as the caller supplies them, and returns all
            // columns for that month.
            string sqlstr = "select * from UserLogInfo where Years=@Years and Months=@Months";
            SqlParameter[]
                spe = {
                      new SqlParameter("@Years",nowYear),
                      new SqlParameter("@Months",nowMonth)
                  };
            // Uses the array overload, with the parameters placed after the connections.
            return LinkServer.IFLinkTypeTable(sqlstr, sqlconnection, oleconnection, spe);
        }
        /// <summary>
        /// 查询出符合年月日和WUserID的记录
        /// </summary>
        /// <param name="wuserID"></param>
        /// <param name="Years"></param>
        /// <param name="months"></param>
        /// <param name="days"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoTableByUserNoAndDate(int wuserID,string Years, string months, string days, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlstr;
            if (DataConStr.LinkType == "access")//Access数据库连接
            {
                // Returns one person's punches on one day, oldest first because there is no desc.
                // Only the rebuilt timestamp column is returned.
                sqlstr = "select cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) as RcordDate from UserLogInfo where Years=@Years and Months=@Months and Days=@Days and WUserID=@WUserID order by cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds)";
                // The parameter order Years, Months, Days, WUserID matches the order of the
                // placeholders in the text, as positional OLE DB binding requires.
                OleDbParameter[] oledpe ={
                                            new OleDbParameter("@Years",Years),
                                            new OleDbParameter("@Months",months),
                                            new OleDbParameter("@Days",days),
                                            new OleDbParameter("@WUserID",wuserID)
                                             };
                return AccessDBHelper.GetDataTable(sqlstr, oleconnection, oledpe);
            }
            else
            {
                sqlstr = "select convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) as RcordDate from UserLogInfo where Years=@Years and Months=@Months and Days=@Days and WUserID=@WUserID order by convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds)";
                // Same order as the Access array. SQL Server binds by name, so the order here only
                // keeps the two branches alike.
                SqlParameter[] sqlpe ={
                                          new SqlParameter("@Years",Years),
                                          new SqlParameter("@Months",months),
                                          new SqlParameter("@Days",days),
                                          new SqlParameter("@WUserID",wuserID)
                                         };
                return DBHelper.GetDataTable(sqlstr, sqlconnection, sqlpe);
            }         
        }
        /// <summary>
        /// 查询登陆记录集
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoTableByDate(DateTime startDate,DateTime endDate,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlstr;
            if (DataConStr.LinkType == "access")//Access数据库连接
            {
                // Both bounds are inclusive (>= and <=). No ORDER BY is applied, so row order is
                // whatever the database returns.
                sqlstr = "select cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) as RcordDate,WUserID from UserLogInfo where cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) >=@StartDate and cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) <=@EndDate";
                OleDbParameter[] oledpe ={
                                             new OleDbParameter("@StartDate",OleDbType.Date),
                                             new OleDbParameter("@EndDate",OleDbType.Date)
                                         };
                oledpe[0].Value = startDate;
                oledpe[1].Value = endDate;
                return AccessDBHelper.GetDataTable(sqlstr, oleconnection, oledpe);
            }
            else
            {
                sqlstr = "select convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) as RcordDate,WUserID from UserLogInfo where convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds)>=@StartDate and convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds)<=@EndDate";
                // SqlParameter infers a datetime type from the DateTime values passed in.
                SqlParameter[] sqlpe ={
                                         new SqlParameter("@StartDate",startDate),
                                         new SqlParameter("@EndDate",endDate)
                                     };
                return DBHelper.GetDataTable(sqlstr, sqlconnection, sqlpe);
            }
            
        }
        /// <summary>
        /// 根据用户的编号查询登陆情况
        /// </summary>
        /// <param name="wuserID"></param>
        /// <param name="Years"></param>
        /// <param name="months"></param>
        /// <param name="days"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetUserLogInfoByUserNoAndDate(int wuserID, string Years, string months, string days, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Uses the same filter as GetUserLogInfoTableByUserNoAndDate, but returns all columns,
            // unordered, through LinkServer.
            string sqlstr = "select * from UserLogInfo where Years=@Years and Months=@Months and Days=@Days and WUserID=@WUserID";
            SqlParameter[]
                spe = {
                      new SqlParameter("@Years",Years),
                      new SqlParameter("@Months",months),
                      new SqlParameter("@Days",days),
                      new SqlParameter("@WUserID",wuserID)
                  };
            return LinkServer.IFLinkTypeTable(sqlstr, sqlconnection, oleconnection, spe);
        }

        #endregion

        #region 根据用户编号 年 月 日 时 分 秒 查询记录数
        /// <summary>
        /// 根据用户编号 年 月 日 时 分 秒 查询记录数
        /// </summary>
        /// <param name="wuserID"></param>
        /// <param name="Years"></param>
        /// <param name="months"></param>
        /// <param name="days"></param>
        /// <param name="hours"></param>
        /// <param name="mintues"></param>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static int GetUserLogCount(int wuserID, string Years, string months, string days, string hours, string mintues, string seconds, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // count(ULID) skips rows whose ULID is null. Otherwise this matches GetUserLogExists,
            // except that the person number is an int rather than a long.
            string sqlstr = "select count(ULID) from UserLogInfo where WUserID=@WUserID and Years=@Years and Months=@Months and Days=@Days and Hours=@Hours and Minutes=@Minutes and Seconds=@Seconds";
            SqlParameter[]
                spe = {
                      new SqlParameter("@WUserID",wuserID),
                      new SqlParameter("@Years",Years),
                      new SqlParameter("@Months",months),
                      new SqlParameter("@Days",days),
                      new SqlParameter("@Hours",hours),
                      new SqlParameter("@Minutes",mintues),
                      new SqlParameter("@Seconds",seconds)
                  };
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sqlstr, sqlconnection,oleconnection, spe));
        }

        #endregion
        #region 插入数据
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="userloginfo"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int InserUserLog(UserLogInfo userloginfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Placeholder names such as @Year differ from the column names. They only need to
            // match the parameter names below.
            string sqlstr = "insert into UserLogInfo(ULID,WUserID,Years,Months,Days,Actions,Status,JobCode,Hours,Minutes,Seconds,DevID) values(@ULID,@WUserID,@Year,@Month,@Day,@Action,@Status,@JobCode,@Hour,@Minute,@Second,@DevID)";
            SqlParameter[]
                spe = {
                      new SqlParameter("@ULID",userloginfo.ULID),
                      new SqlParameter("@WUserID",userloginfo.WUserID),
                      new SqlParameter("@Year",userloginfo.LYeser),
                      new SqlParameter("@Month",userloginfo.LMonth),
                      new SqlParameter("@Day",userloginfo.LDay),
                      new SqlParameter("@Action",userloginfo.LAction),
                      new SqlParameter("@Status",userloginfo.LStatus),
                      new SqlParameter("@JobCode",userloginfo.JobCode),
                      new SqlParameter("@Hour",userloginfo.LHour),
                      new SqlParameter("@Minute",userloginfo.LMinute),
                      new SqlParameter("@Second",userloginfo.LSecond),
                      new SqlParameter("@DevID",userloginfo.DevID)
                  };
            // The parameters and both connections are handed to LinkServer.IFLinkType, and its int
            // result is returned.
            return LinkServer.IFLinkType(sqlstr, sqlconnection, oleconnection, spe);
        }
        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="userLogList"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static bool InsertUserLog(IList<UserLogInfo> userLogList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // One literal INSERT statement is built per list item. j is the next free slot, so the
            // array ends up exactly full.
            string[] sqlstr = new string[userLogList.Count];
            int j = 0;
            //循环将数据保进数组中
            foreach (UserLogInfo userloginfo in userLogList)
            {
                // Text fields sit inside quotes. WUserID, LAction, LStatus and JobCode (slots 1,
                // 5, 6 and 7) go in unquoted, as numbers.
                string sqlstr1 = "insert into UserLogInfo(ULID,WUserID,Years,Months,Days,Actions,Status,JobCode,Hours,Minutes,Seconds,DevID) values('{0}',{1},'{2}','{3}','{4}',{5},{6},{7},'{8}','{9}','{10}','{11}')";
                // Every quoted value passes through EscapeLiteral. For example, a DevID of a'b is
                // written as 'a''b', which the database reads back as a'b.
                string sqlstr2 = string.Format(sqlstr1, EscapeLiteral(userloginfo.ULID), userloginfo.WUserID, EscapeLiteral(userloginfo.LYeser), EscapeLiteral(userloginfo.LMonth), EscapeLiteral(userloginfo.LDay), userloginfo.LAction, userloginfo.LStatus, userloginfo.JobCode, EscapeLiteral(userloginfo.LHour), EscapeLiteral(userloginfo.LMinute), EscapeLiteral(userloginfo.LSecond), EscapeLiteral(userloginfo.DevID));
                sqlstr[j] = sqlstr2;
                ++j;
            }
            // The whole array of statements goes to IFLinkTypeBatch, and its bool result is
            // returned unchanged.
            return LinkServer.IFLinkTypeBatch(sqlstr, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 将值转换为SQL字符串字面量内容（单引号加倍）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLiteral(object value)
        {
            // Doubling each single quote keeps the value inside its surrounding quotes.
            // Convert.ToString turns numbers and other objects into text first.
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="userLogList"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static bool InsertAllUserLog(IList<UserLogInfo> userLogList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            //Access数据库插入数据
            if(DataConStr.LinkType=="access")
            {
                // BeginTransaction runs outside the try block. On a closed connection it throws
                // straight to the caller, with no logging and no rollback.
                OleDbTransaction oleTrans = oleconnection.BeginTransaction();
                string userproStr = string.Empty;
                try
                {
                    // One command object is reused for every row, with its text and transaction
                    // set once before the loop.
                    OleDbCommand olecommand = new OleDbCommand();
                    olecommand.Connection = oleconnection;
                    olecommand.Transaction = oleTrans;
                   // The text is stored in userproStr before the loop, so the error log can record
                   // which statement failed.
                   userproStr = "insert into UserLogInfo(ULID,WUserID,Years,Months,Days,Actions,Status,JobCode,Hours,Minutes,Seconds,DevID) values(@ULID,@WUserID,@Year,@Month,@Day,@Action,@Status,@JobCode,@Hour,@Minute,@Second,@DevID)";
                    olecommand.CommandText = userproStr;
                    foreach (UserLogInfo userloginfo in userLogList)
                    {
                        // Access binds parameters by position, so these AddWithValue calls must
                        // stay in the same order as the VALUES list.
                        olecommand.Parameters.AddWithValue("@ULID", userloginfo.ULID);
                        olecommand.Parameters.AddWithValue("@WUserID", userloginfo.WUserID);
                        olecommand.Parameters.AddWithValue("@Year", userloginfo.LYeser);
                        olecommand.Parameters.AddWithValue("@Month", userloginfo.LMonth);
                        olecommand.Parameters.AddWithValue("@Day", userloginfo.LDay);
                        olecommand.Parameters.AddWithValue("@Action", userloginfo.LAction);
                        olecommand.Parameters.AddWithValue("@Status", userloginfo.LStatus);
                        olecommand.Parameters.AddWithValue("@JobCode", userloginfo.JobCode);
                        olecommand.Parameters.AddWithValue("@Hour", userloginfo.LHour);
                        olecommand.Parameters.AddWithValue("@Minute", userloginfo.LMinute);
                        olecommand.Parameters.AddWithValue("@Second", userloginfo.LSecond);
                        olecommand.Parameters.AddWithValue("@DevID", userloginfo.DevID);
                        // Each insert runs inside the open transaction. No row becomes visible
                        // until Commit.
                        olecommand.ExecuteNonQuery();
                        // Clearing the parameters lets the next row add the same twelve names
                        // again. Without it, the parameters from earlier rows would stay in front
                        // and be bound first.
                        olecommand.Parameters.Clear();
                    }
                    // The commit happens only after every row has been inserted. An empty list
                    // commits nothing and still returns true.
                    oleTrans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Logs the exception, the method signature, the current time and the SQL text.
                    // The rollback then removes every row inserted in this call, and false is
                    // returned.
                    ToolsHelper.ErorrLogSet(ex, "UserLogInfoService.InsertAllUserLog(IList<UserLogInfo>,SqlConnection,OleDbConnection)", DateTime.Now, userproStr);
                    oleTrans.Rollback();
                    return false;
                }
            }
            else//SQL数据库插入数据
            {
                // The SQL Server branch has the same structure: one transaction, one reused
                // command, and an all-or-nothing result.
                SqlTransaction sqlTrans = sqlconnection.BeginTransaction();
                string userproStr = string.Empty;
                try
                {
                    SqlCommand sqlcommand = new SqlCommand();
                    sqlcommand.Connection = sqlconnection;
                    sqlcommand.Transaction = sqlTrans;
                    userproStr = "insert into UserLogInfo(ULID,WUserID,Years,Months,Days,Actions,Status,JobCode,Hours,Minutes,Seconds,DevID) values(@ULID,@WUserID,@Year,@Month,@Day,@Action,@Status,@JobCode,@Hour,@Minute,@Second,@DevID)";
                    sqlcommand.CommandText = userproStr;
                    foreach (UserLogInfo userloginfo in userLogList)
                    {
                        sqlcommand.Parameters.AddWithValue("@ULID", userloginfo.ULID);
                        sqlcommand.Parameters.AddWithValue("@WUserID", userloginfo.WUserID);
                        sqlcommand.Parameters.AddWithValue("@Year", userloginfo.LYeser);
                        sqlcommand.Parameters.AddWithValue("@Month", userloginfo.LMonth);
                        sqlcommand.Parameters.AddWithValue("@Day", userloginfo.LDay);
                        sqlcommand.Parameters.AddWithValue("@Action", userloginfo.LAction);
                        sqlcommand.Parameters.AddWithValue("@Status", userloginfo.LStatus);
                        sqlcommand.Parameters.AddWithValue("@JobCode", userloginfo.JobCode);
                        sqlcommand.Parameters.AddWithValue("@Hour", userloginfo.LHour);
                        sqlcommand.Parameters.AddWithValue("@Minute", userloginfo.LMinute);
                        sqlcommand.Parameters.AddWithValue("@Second", userloginfo.LSecond);
                        sqlcommand.Parameters.AddWithValue("@DevID", userloginfo.DevID);
                        // Each ExecuteNonQuery runs under sqlTrans. A command without that
                        // transaction would be refused while the transaction is open.
                        sqlcommand.ExecuteNonQuery();
                        // Clears the parameters so the next row does not add a second copy of each
                        // parameter name.
                        sqlcommand.Parameters.Clear();
                    }
                    // Commits once after the whole list has been inserted. Returning true signals
                    // that every row was stored.
                    sqlTrans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "UserLogInfoService.InsertAllUserLog(IList<UserLogInfo>,SqlConnection,OleDbConnection)", DateTime.Now, userproStr);
                    // The rollback undoes all inserts from this call, so a failure part way
                    // through leaves no partial batch.
                    sqlTrans.Rollback();
                    return false;
                }
            }
            
        }

        #endregion
        #region 更新数据
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="userloginfo"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int UpdateUserLog(UserLogInfo userloginfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The match is on ULID, so only that one record gets the new date, time, action,
            // status and job code, and the return value is the number of rows changed.
            string sqlstr = "update UserLogInfo set Years=@Year,Months=@Month,Days=@Day,Actions=@Action,Status=@Status,JobCode=@JobCode,Hours=@Hour,Minutes=@Minute,Seconds=@Second where ULID=@ULID";
            // WUserID and DevID are not in the SET list, so an update keeps their stored values.
            SqlParameter[]
                spe = {
                      new SqlParameter("@Year",userloginfo.LYeser),
                      new SqlParameter("@Month",userloginfo.LMonth),
                      new SqlParameter("@Day",userloginfo.LDay),
                      new SqlParameter("@Action",userloginfo.LAction),
                      new SqlParameter("@Status",userloginfo.LStatus),
                      new SqlParameter("@JobCode",userloginfo.JobCode),
                      new SqlParameter("@Hour",userloginfo.LHour),
                      new SqlParameter("@Minute",userloginfo.LMinute),
                      new SqlParameter("@Second",userloginfo.LSecond),
                      new SqlParameter("@ULID",userloginfo.ULID)
                  };
            // The parameters go through the array overload of IFLinkType, and its int result is
            // returned.
            return LinkServer.IFLinkType(sqlstr, sqlconnection, oleconnection, spe);
        }
        #endregion

        #region 删除一条记录
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="UlID"></param>
        /// <returns></returns>
        public static int DeleteUserLog(string UlID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlstr = "delete from UserLogInfo where ULID=@ULID";
            SqlParameter sp = new SqlParameter("@ULID", UlID);
            // Deletes the row with this ULID, using the single-parameter overload of IFLinkType.
            return LinkServer.IFLinkType(sqlstr, sp, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 删除全部记录
        /// </summary>
        /// <returns></returns>
        public static int DeleteUserLog(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Has no WHERE clause, so every log row in the table is removed.
            string sqlstr = "Delete from UserLogInfo";

            // Uses the parameterless overload of IFLinkType.
            return LinkServer.IFLinkType(sqlstr, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据指定日期，删除此前的打卡记录
        /// </summary>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static int DeleteUserLogDate(string endTime, SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            string sqlstr;
            if (DataConStr.LinkType == "access")
            {
                // Access requires the "Delete *" form. The comparison is strict (<), so rows
                // stamped exactly at endTime are kept.
                sqlstr = "Delete * from UserLogInfo where cdate(Years & '-' & Months & '-' & Days & ' ' & Hours & ':' & Minutes & ':' & Seconds) < @endTime";
                // endTime arrives as a string and is placed in a DBDate-typed parameter. The
                // provider converts it to a date before the comparison.
                OleDbParameter sd = new OleDbParameter("@endTime", OleDbType.DBDate);
                sd.Value = endTime;
                return AccessDBHelper.ExecutCommand(sqlstr, sd, oleconnection);
            }
            else
            {
                sqlstr = "Delete from UserLogInfo where convert(datetime,Years+'-'+Months+'-'+Days+' '+Hours+':'+Minutes+':'+Seconds) < @endTime";
                // The string is sent as a text parameter, and SQL Server converts it to compare
                // against the datetime built from the row's parts.
                SqlParameter sqlpar = new SqlParameter("@endTime", endTime);
                return DBHelper.ExecutCommand(sqlstr, sqlpar, sqlconnection);
            }

        }
        /// <summary>
        /// 根据考勤机ID删除打卡记录
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static int DeleteUserLogByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlstr = "delete from UserLogInfo where DevID=@DevID";
            // Removes every log row from this device, whatever person it belongs to.
            SqlParameter spar = new SqlParameter("@DevID", devID);
            return LinkServer.IFLinkType(sqlstr, spar, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据考勤机ID和WUserID
        /// </summary>
        /// <param name="devID"></param>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static int DeleteUserLogByDevIDAndWuserID(string devID, int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlstr = "delete from UserLogInfo where DevID=@DevID and WUserID=@WUserID";
            // Both conditions must hold, so only this person's rows on this device are removed.
            SqlParameter[]
                 spe = { 
                      new SqlParameter("@DevID",devID),
                      new SqlParameter("@WUserID",wuserID)
                  };
            return LinkServer.IFLinkType(sqlstr, sqlconnection, oleconnection, spe);
        }
       
        #endregion
    }
}
