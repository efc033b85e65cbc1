/*
 * Reads and writes person records: lookups and single-statement changes go straight through
 * LinkServer, while every multi-row change is built as a list of SQL-and-parameter pairs and run
 * by RunInTransaction on one command. Statement derives insert and update text from the Columns
 * and DetailColumns arrays together with the matching Values dictionaries, keeping parameters in
 * placeholder order. Schedule and DeleteStatements add the weekly-schedule and cascade-delete
 * statements to those lists. RunInTransaction picks the connection by DataConStr.LinkType, and
 * that connection must already be open before any transactional method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using CardReaderManageModel;
using System.Data.OleDb;

namespace CardReaderManageDAL
{
    /// <summary>
    /// Static data-access methods for the PersonInfo table (with the person's PersonDetail,
    /// fingerprints and fixed weekly schedule where a method says so). They choose between SQL
    /// Server and Access through LinkServer like the other services.
    /// </summary>
    public class PersonInfoService
    {
        /// <summary>Every column of PersonInfo, in the order the inserts bind them.</summary>
        static readonly string[] Columns = { "PerID", "WUserID", "Powers", "FpCnt", "FpCntDetal", "PwsFlg", "CardFlg", "CName", "CRemark",
            "DwCardNum", "DwPwd", "WRegTime", "WStopTime", "DutySequence", "Depatment", "CGateAg", "CGateTZ", "CVerifyType",
            "CAccessComb", "CGateEnable", "DevID", "DuressFlg", "PerPhoto", "DeptID" };

        /// <summary>
        /// Every column of PersonDetail, PerID first; an update keyed on PerID sets the other 21.
        /// </summary>
        static readonly string[] DetailColumns = { "PerID", "PerSex", "Marriage", "Nation", "JobTitle", "Religion", "TechnicalLevel", "Hometown",
            "IDCard", "SocialSecurity", "Politicalstatus", "Educational", "PerTel", "PerEmail", "PerPhone", "PerAddress", "HomePhone",
            "EnglishName", "Remark", "Birthday", "EntryTime", "TumoverTime" };

        /// <summary>
        /// Shared head of the person-list queries, to which callers append their where and order
        /// by. DeptName comes from a correlated subquery, so a person whose DeptID matches no
        /// department still appears, with DeptName null.
        /// </summary>
        const string PersonListSql = "select a.PerID,a.DeptID,(select DeptName from DeptInfo where DeptID=a.DeptID) as DeptName,a.WUserID,a.CName from PersonInfo as a";

        #region 参数
        /// <summary>A parameter whose null value goes in as DBNull; byte arrays bind as varbinary.</summary>
        static SqlParameter Param(string name, object value, bool binary)
        {
            // Size -1 makes the varbinary parameter unbounded, so values of any length fit; a
            // non-binary parameter gets its type from the value it is given.
            SqlParameter parm = binary ? new SqlParameter(name, SqlDbType.VarBinary, -1) : new SqlParameter();
            parm.ParameterName = name;
            parm.Value = value ?? DBNull.Value;
            return parm;
        }

        /// <summary>
        /// Maps each name in Columns to the field it is bound from. Statement looks values up by
        /// column name, so a column added to Columns needs an entry here or the lookup throws
        /// KeyNotFoundException. The FpCntDetal column reads the FPCntDetal property.
        /// </summary>
        static Dictionary<string, object> Values(PersonInfo info)
        {
            return new Dictionary<string, object>
            {
                { "PerID", info.PerID }, { "WUserID", info.WUserID }, { "Powers", info.Powers }, { "FpCnt", info.FpCnt },
                { "FpCntDetal", info.FPCntDetal }, { "PwsFlg", info.PwsFlg }, { "CardFlg", info.CardFlg }, { "CName", info.CName },
                { "CRemark", info.CRemark }, { "DwCardNum", info.DwCardNum }, { "DwPwd", info.DwPwd }, { "WRegTime", info.WRegTime },
                { "WStopTime", info.WStopTime }, { "DutySequence", info.DutySequence }, { "Depatment", info.Depatment },
                { "CGateAg", info.CGateAg }, { "CGateTZ", info.CGateTZ }, { "CVerifyType", info.CVerifyType },
                { "CAccessComb", info.CAccessComb }, { "CGateEnable", info.CGateEnable }, { "DevID", info.DevID },
                { "DuressFlg", info.DuressFlg }, { "PerPhoto", info.PerPhoto }, { "DeptID", info.DeptID }
            };
        }

        /// <summary>
        /// Same mapping for DetailColumns; PerID must be set before this is called, as IsnerParson
        /// and Update do.
        /// </summary>
        static Dictionary<string, object> Values(PersonDetail info)
        {
            return new Dictionary<string, object>
            {
                { "PerID", info.PerID }, { "PerSex", info.PerSex }, { "Marriage", info.Marriage }, { "Nation", info.Nation },
                { "JobTitle", info.JobTitle }, { "Religion", info.Religion }, { "TechnicalLevel", info.TechnicalLevel },
                { "Hometown", info.Hometown }, { "IDCard", info.IDCard }, { "SocialSecurity", info.SocialSecurity },
                { "Politicalstatus", info.Politicalstatus }, { "Educational", info.Educational }, { "PerTel", info.PerTel },
                { "PerEmail", info.PerEmail }, { "PerPhone", info.PerPhone }, { "PerAddress", info.PerAddress },
                { "HomePhone", info.HomePhone }, { "EnglishName", info.EnglishName }, { "Remark", info.Remark },
                { "Birthday", info.Birthday }, { "EntryTime", info.EntryTime }, { "TumoverTime", info.TumoverTime }
            };
        }

        /// <summary>
        /// The statement and its parameters, bound in placeholder order so that Access's positional
        /// binding also holds: an insert of all columns, or an update of all but the key columns
        /// (the last one of keys is the where clause, the others are left alone).
        /// </summary>
        static KeyValuePair<string, SqlParameter[]> Statement(string table, string[] columns, Dictionary<string, object> values, params string[] keys)
        {
            string sql;
            IEnumerable<string> order;
            // No keys means an insert of every column, e.g. PersonInfo gets 24 placeholders and 24
            // parameters in Columns order.
            if (keys.Length == 0)
            {
                order = columns;
                sql = "insert into " + table + "(" + string.Join(",", columns) + ") values(@" + string.Join(",@", columns) + ")";
            }
            else
            {
                // With keys PerID, PerPhoto, WUserID, the set list holds the 21 other columns and
                // the where clause tests WUserID; PerID and PerPhoto appear in neither, so they
                // keep their stored values.
                string key = keys.Last();
                // The parameter order mirrors the text: the set columns in Columns order, then the
                // where key last, because OleDb binds by position rather than by name.
                order = columns.Except(keys).Concat(new[] { key });
                sql = "update " + table + " set " + string.Join(",", columns.Except(keys).Select(c => c + "=@" + c)) + " where " + key + "=@" + key;
            }
            // Only CGateTZ and PerPhoto are bound as varbinary; a column missing from the
            // dictionary throws here.
            return new KeyValuePair<string, SqlParameter[]>(sql, order.Select(c => Param("@" + c, values[c], c == "CGateTZ" || c == "PerPhoto")).ToArray());
        }

        /// <summary>
        /// Wraps fixed SQL with hand-built parameters; callers must list them in placeholder order
        /// for Access.
        /// </summary>
        static KeyValuePair<string, SqlParameter[]> Statement(string sql, params SqlParameter[] parms)
        {
            return new KeyValuePair<string, SqlParameter[]>(sql, parms);
        }

        /// <summary>
        /// Statements for a fixed weekly schedule (PSType 0) of a new person: one WeekSchedInfo row
        /// with the service SerID for every weekday 1..7 that is not in weekSetTab (the weekdays
        /// the attendance rules mark as not worked).
        /// </summary>
        static IEnumerable<KeyValuePair<string, SqlParameter[]>> Schedule(PersonInfo info, int[] weekSetTab, string serID)
        {
            // Because this is an iterator, the GUID is drawn when the sequence is enumerated;
            // callers enumerate it once with AddRange, so the PersonSchedInfo row and all its
            // WeekSchedInfo rows share one PSID.
            string psID = Guid.NewGuid().ToString();
            // The (object) cast keeps the literal 0 from choosing the SqlParameter(string,
            // SqlDbType) constructor, since 0 converts implicitly to any enum. CreateDate is bound
            // as formatted text, while PSDate below is a DateTime.
            yield return Statement("insert into PersonSchedInfo(PSID,PerID,PerNo,CreateDate,PSType) values(@PSID,@PerID,@PerNo,@CreateDate,@PSType)",
                new SqlParameter("@PSID", psID), new SqlParameter("@PerID", info.PerID), new SqlParameter("@PerNo", info.WUserID),
                new SqlParameter("@CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), new SqlParameter("@PSType", (object)0));
            // Example: weekSetTab {6, 7} yields rows for weekdays 1 to 5; an empty array yields
            // all 7. Contains throws on a null array, so Insert calls this only when WeekSetTab is
            // not null.
            for (int weekNo = 1; weekNo <= 7; weekNo++)
            {
                if (!weekSetTab.Contains(weekNo))
                {
                    // Every weekday row gets the same SerID and today's date with the time cut to
                    // midnight.
                    yield return Statement("insert into WeekSchedInfo(WSID,PSID,WeekNo,SerID,PSDate) values(@WSID,@PSID,@WeekNo,@SerID,@PSDate)",
                        new SqlParameter("@WSID", Guid.NewGuid().ToString()), new SqlParameter("@PSID", psID), new SqlParameter("@WeekNo", weekNo),
                        new SqlParameter("@SerID", serID), new SqlParameter("@PSDate", DateTime.Now.Date));
                }
            }
        }

        /// <summary>
        /// Runs the statements in one transaction on the connection of the current link type. Any
        /// failure is logged, rolls every statement back and returns false.
        /// </summary>
        static bool RunInTransaction(IEnumerable<KeyValuePair<string, SqlParameter[]>> statements, string function, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Any LinkType other than "access" uses the SqlConnection. The chosen connection must
            // already be open, because BeginTransaction throws on a closed one.
            DbConnection connection = DataConStr.LinkType == "access" ? (DbConnection)oleconnection : sqlconnection;
            // Holds the statement being run so the log names the one that failed; it is still
            // empty if the failure comes before the first statement.
            string strSql = string.Empty;
            DbTransaction transaction = connection.BeginTransaction();
            try
            {
                // One command serves every statement; it must be enlisted in the transaction,
                // since the providers refuse to execute a command without it while a local
                // transaction is pending on the connection.
                DbCommand cmd = connection.CreateCommand();
                cmd.Transaction = transaction;
                foreach (KeyValuePair<string, SqlParameter[]> statement in statements)
                {
                    strSql = statement.Key;
                    cmd.CommandText = strSql;
                    // Clearing stops the previous statement's parameters from binding to this one.
                    cmd.Parameters.Clear();
                    foreach (SqlParameter value in statement.Value)
                    {
                        // Each parameter is rebuilt by the connection's own provider from name,
                        // DbType and value only, so settings such as Size are not carried over.
                        // Rebuilding per statement also lets the same SqlParameter objects be
                        // shared across statements, as UpdateAllPerson does.
                        DbParameter parm = cmd.CreateParameter();
                        parm.ParameterName = value.ParameterName;
                        parm.DbType = value.DbType;
                        parm.Value = value.Value ?? DBNull.Value;
                        cmd.Parameters.Add(parm);
                    }
                    // Statements run in list order, so later ones see the effect of earlier ones,
                    // e.g. fingerprint deletes before fingerprint inserts in Insert.
                    cmd.ExecuteNonQuery();
                }
                // An empty statement list commits an empty transaction and returns true.
                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The log gets the caller's signature string and the failing SQL; the exception is
                // not rethrown, so callers see only false.
                ToolsHelper.ErorrLogSet(ex, "PersonInfoService." + function, DateTime.Now, strSql);
                transaction.Rollback();
                return false;
            }
        }
        #endregion

        #region 查询
        public static DataTable GetPersonInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from PersonInfo order by WUserID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据条件查询人员: the fields of the filter that are set (PerID, WUserID above 0, CName
        /// as a part of the name, DeptID, DevID, DwCardNum) narrow the rows; each row carries its
        /// DeptName and the number of fingerprints stored for the person (FingerCount).
        /// </summary>
        public static DataTable GetPersonInfo(PersonInfo personinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // where 1=1 lets each filter below be appended with a leading "and", whichever of them
            // are set.
            string sql = "select a.*,(select DeptName from DeptInfo where DeptID=a.DeptID) as DeptName,"
                + "(select count(*) from PerFingerInfo where PerID=a.PerID) as FingerCount from PersonInfo as a where 1=1";
            // Parameters are added in the order their placeholders are appended, so positional
            // binding matches the text.
            List<SqlParameter> parms = new List<SqlParameter>();
            if (!string.IsNullOrEmpty(personinfo.PerID))
            {
                sql += " and a.PerID=@PerID";
                parms.Add(new SqlParameter("@PerID", personinfo.PerID));
            }
            // A user number of 0 or below means no filter on WUserID.
            if (personinfo.WUserID > 0)
            {
                sql += " and a.WUserID=@WUserID";
                parms.Add(new SqlParameter("@WUserID", personinfo.WUserID));
            }
            if (!string.IsNullOrEmpty(personinfo.CName))
            {
                sql += " and a.CName like @CName";
                // Wrapped in % on both sides, so a filter of "Li" matches any name containing
                // "Li".
                parms.Add(new SqlParameter("@CName", "%" + personinfo.CName + "%"));
            }
            if (!string.IsNullOrEmpty(personinfo.DeptID))
            {
                sql += " and a.DeptID=@DeptID";
                parms.Add(new SqlParameter("@DeptID", personinfo.DeptID));
            }
            if (!string.IsNullOrEmpty(personinfo.DevID))
            {
                sql += " and a.DevID=@DevID";
                parms.Add(new SqlParameter("@DevID", personinfo.DevID));
            }
            if (!string.IsNullOrEmpty(personinfo.DwCardNum))
            {
                sql += " and a.DwCardNum=@DwCardNum";
                parms.Add(new SqlParameter("@DwCardNum", personinfo.DwCardNum));
            }
            // The order by goes after all conditions.
            return LinkServer.IFLinkTypeTable(sql + " order by a.WUserID", sqlconnection, oleconnection, parms.ToArray());
        }

        /// <summary>PerID, DeptID, DeptName, WUserID and CName of every person.</summary>
        public static DataTable GetPersonInfoTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return LinkServer.IFLinkTypeTable(PersonListSql + " order by a.WUserID", sqlconnection, oleconnection);
        }

        public static DataTable GetPersonInfoSearch(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select PerID,CName from PersonInfo order by WUserID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        public static DataTable GetPersonInfoTableByDept(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            SqlParameter parm = new SqlParameter("@DeptID", deptID);
            return LinkServer.IFLinkTypeTable(PersonListSql + " where a.DeptID=@DeptID order by a.WUserID", parm, sqlconnection, oleconnection);
        }

        /// <summary>The fields a search by condition offers: the person list with card number and device.</summary>
        public static DataTable GetPersonTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select a.PerID,a.DeptID,(select DeptName from DeptInfo where DeptID=a.DeptID) as DeptName,a.WUserID,a.CName,a.DwCardNum,a.DevID from PersonInfo as a order by a.WUserID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>The persons of a department that have no schedule in PersonSchedInfo.</summary>
        public static DataTable GetPersonNotSchedByDept(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // A person with any PersonSchedInfo row, of any PSType, is left out.
            string sql = PersonListSql + " where a.DeptID=@DeptID and a.PerID not in (select PerID from PersonSchedInfo) order by a.WUserID";
            SqlParameter parm = new SqlParameter("@DeptID", deptID);
            return LinkServer.IFLinkTypeTable(sql, parm, sqlconnection, oleconnection);
        }

        /// <summary>Every person with the department name, for the Excel export.</summary>
        public static DataTable GetPersonExcel(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select a.*,(select DeptName from DeptInfo where DeptID=a.DeptID) as DeptName from PersonInfo as a order by a.WUserID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>The persons attendance is worked out for: the person list.</summary>
        public static DataTable GetAttPerson(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Delegates, so it returns the same columns and order as GetPersonInfoTable.
            return GetPersonInfoTable(sqlconnection, oleconnection);
        }

        public static DataTable GetPersonBydeptID(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from PersonInfo where DeptID=@DeptID order by WUserID";
            SqlParameter parm = new SqlParameter("@DeptID", deptID);
            return LinkServer.IFLinkTypeTable(sql, parm, sqlconnection, oleconnection);
        }

        public static DataTable GetPersonInfoByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from PersonInfo where DevID=@DevID order by WUserID";
            SqlParameter parm = new SqlParameter("@DevID", devID);
            return LinkServer.IFLinkTypeTable(sql, parm, sqlconnection, oleconnection);
        }

        public static DataTable GetPersonWUserIDList(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select PerID,WUserID from PersonInfo order by WUserID";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        public static DataTable GetPersonWUserIDs(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unordered, unlike the other lists.
            string sql = "select WUserID,PerID,DeptID from PersonInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        public static DataTable GetPersonInfoByID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from PersonInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            return LinkServer.IFLinkTypeTable(sql, parm, sqlconnection, oleconnection);
        }

        public static DataTable GetPersonInfoByDevIDAndUserID(string devID, int userID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from PersonInfo where DevID=@DevID and WUserID=@WUserID";
            SqlParameter[] parms = { new SqlParameter("@DevID", devID), new SqlParameter("@WUserID", userID) };
            // Both parameters go in the params array after the connections, in the order of their
            // placeholders.
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, parms);
        }

        public static DataTable GetPersonInfoByUserID(int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from PersonInfo where WUserID=@WUserID";
            SqlParameter parm = new SqlParameter("@WUserID", wuserID);
            return LinkServer.IFLinkTypeTable(sql, parm, sqlconnection, oleconnection);
        }

        /// <summary>The person with this user number on the device whose address (DeviceAdd) is devAdd.</summary>
        public static DataTable GetPersonInfoByUserIDAndDevAdd(int wuserID, int devAdd, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select a.* from PersonInfo as a inner join DevicrLinkInfo as b on a.DevID=b.DevID where a.WUserID=@WUserID and b.DeviceAdd=@DeviceAdd";
            // The device address is bound as its decimal text, e.g. 12 as "12".
            SqlParameter[] parms = { new SqlParameter("@WUserID", wuserID), new SqlParameter("@DeviceAdd", devAdd.ToString()) };
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, parms);
        }

        /// <summary>How many persons have this user number on this device.</summary>
        public static int GetPersonByDevIDAndUserID(string devID, int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select count(*) from PersonInfo where DevID=@DevID and WUserID=@WUserID";
            SqlParameter[] parms = { new SqlParameter("@DevID", devID), new SqlParameter("@WUserID", wuserID) };
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection, parms));
        }

        /// <summary>How many persons have this user number.</summary>
        public static int GetPersonByUserID(long wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select count(*) from PersonInfo where WUserID=@WUserID";
            SqlParameter parm = new SqlParameter("@WUserID", wuserID);
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, parm, sqlconnection, oleconnection));
        }

        /// <summary>The person's user number (WUserID); 0 when there is no such person.</summary>
        public static int GetPersonNoByID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select WUserID from PersonInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, parm, sqlconnection, oleconnection));
        }

        public static int GetPerCountByDeptID(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select count(*) from PersonInfo where DeptID=@DeptID";
            SqlParameter parm = new SqlParameter("@DeptID", deptID);
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, parm, sqlconnection, oleconnection));
        }

        public static int GetPersonFpCntByID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select FpCnt from PersonInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, parm, sqlconnection, oleconnection));
        }

        /// <summary>The highest user number in use; 0 when there are no persons.</summary>
        public static int GetPersonWUserID(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select max(WUserID) from PersonInfo";
            object max = LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection);
            // max over an empty table gives one row holding NULL, which arrives as DBNull;
            // Convert.ToInt32 would throw on it, hence the check. Example: stored user numbers 3
            // and 8 give 8.
            return max is DBNull ? 0 : Convert.ToInt32(max);
        }

        public static string GetPerIDByWuserID(int wuserID, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select PerID from PersonInfo where WUserID=@WUserID and DevID=@DevID";
            SqlParameter[] parms = { new SqlParameter("@WUserID", wuserID), new SqlParameter("@DevID", devID) };
            // Convert.ToString turns a null or DBNull result into an empty string, so no match
            // does not yield null.
            return Convert.ToString(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection, parms));
        }

        /// <summary>
        /// Matches the user number alone, on any device, unlike the overload above.
        /// </summary>
        public static string GetPerIDByWuserID(int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select PerID from PersonInfo where WUserID=@WUserID";
            SqlParameter parm = new SqlParameter("@WUserID", wuserID);
            return Convert.ToString(LinkServer.IFLinkTypeScalar(sql, parm, sqlconnection, oleconnection));
        }

        public static string GetPerNameByPerID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select CName from PersonInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            return Convert.ToString(LinkServer.IFLinkTypeScalar(sql, parm, sqlconnection, oleconnection));
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加未注册用户信息: the person and its PersonDetail, and with IFSer its fixed weekly
        /// schedule on service SerID, in one transaction.
        /// </summary>
        public static bool IsnerParson(PersonInfo personinfo, PersonDetail personDetail, Int32[] WeekSetTab, string SerID, bool IFSer, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Statements run in this order: the PersonInfo insert, the PersonDetail insert, then
            // the schedule rows.
            List<KeyValuePair<string, SqlParameter[]>> statements = new List<KeyValuePair<string, SqlParameter[]>>();
            statements.Add(Statement("PersonInfo", Columns, Values(personinfo)));
            // Copied before Values reads it, so the detail row is keyed to the new person.
            personDetail.PerID = personinfo.PerID;
            statements.Add(Statement("PersonDetail", DetailColumns, Values(personDetail)));
            if (IFSer)
            {
                // Schedule is enumerated here, fixing one PSID for this person's schedule.
                statements.AddRange(Schedule(personinfo, WeekSetTab, SerID));
            }
            return RunInTransaction(statements, "IsnerParson(PersonInfo,PersonDetail,Int32[],string,bool,SqlConnection,OleDbConnection)", sqlconnection, oleconnection);
        }

        /// <summary>
        /// 导入人员: the new departments, the new persons (each with its fixed weekly schedule) and
        /// the changes to persons already stored (found by their user number), in one transaction.
        /// </summary>
        public static bool ImportPerson(IList<PersonInfo> PersonList, IList<PersonInfo> UpdatePersonList, IList<DeptInfo> DeptList, Int32[] WeekSetTab, string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            List<KeyValuePair<string, SqlParameter[]>> statements = new List<KeyValuePair<string, SqlParameter[]>>();
            // Departments go first, then new persons, then updates, all in one transaction, so a
            // failure leaves none of them stored.
            foreach (DeptInfo dept in DeptList)
            {
                statements.Add(Statement("insert into DeptInfo(DeptID,DeptName,DeptParent,DeptRemark) values(@DeptID,@DeptName,@DeptParent,@DeptRemark)",
                    Param("@DeptID", dept.DeptID, false), Param("@DeptName", dept.DeptName, false), Param("@DeptParent", dept.DeptParent, false),
                    Param("@DeptRemark", dept.DeptRemark, false)));
            }
            foreach (PersonInfo person in PersonList)
            {
                statements.Add(Statement("PersonInfo", Columns, Values(person)));
                // Every new person gets a schedule; WeekSetTab must not be null here, unlike in
                // Insert.
                statements.AddRange(Schedule(person, WeekSetTab, SerID));
            }
            foreach (PersonInfo person in UpdatePersonList)
            {
                // Keys PerID, PerPhoto, WUserID: the row is found by user number, and its PerID
                // and photo stay as stored.
                statements.Add(Statement("PersonInfo", Columns, Values(person), "PerID", "PerPhoto", "WUserID"));
            }
            return RunInTransaction(statements, "ImportPerson(IList<PersonInfo>,IList<PersonInfo>,IList<DeptInfo>,Int32[],string,SqlConnection,OleDbConnection)", sqlconnection, oleconnection);
        }

        /// <summary>插入人员（不带指纹）: all the persons in one transaction.</summary>
        public static bool InsertParson(IList<PersonInfo> personinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // ToList builds every statement before the transaction starts; an empty list commits
            // nothing and returns true.
            return RunInTransaction(personinfo.Select(p => Statement("PersonInfo", Columns, Values(p))).ToList(),
                "InsertParson(IList<PersonInfo>,SqlConnection,OleDbConnection)", sqlconnection, oleconnection);
        }

        /// <summary>
        /// 批量增加人员信息, as read from a device or a U-disk file: persons marked IFExist are
        /// already stored and are updated (photo kept), the others are inserted (with schedule when
        /// WeekSetTab is given); the stored fingerprints of the user numbers in WUserIDArray are
        /// replaced by the given ones. One transaction.
        /// </summary>
        static bool Insert(IList<PersonInfo> personinfo, IList<PerFingerInfo> perfinger, string[] WUserIDArray, Int32[] WeekSetTab, string SerID, string function, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            List<KeyValuePair<string, SqlParameter[]>> statements = new List<KeyValuePair<string, SqlParameter[]>>();
            foreach (PersonInfo person in personinfo)
            {
                // IFExist comes from the caller. The update keys are PerPhoto and PerID, so the
                // row is found by PerID and the stored photo is kept while the 22 other columns
                // are overwritten.
                if (person.IFExist)
                {
                    statements.Add(Statement("PersonInfo", Columns, Values(person), "PerPhoto", "PerID"));
                }
                else
                {
                    statements.Add(Statement("PersonInfo", Columns, Values(person)));
                    // A null WeekSetTab skips schedules; the first public overload passes null.
                    if (WeekSetTab != null)
                    {
                        statements.AddRange(Schedule(person, WeekSetTab, SerID));
                    }
                }
            }
            // Fingerprint deletes come before the inserts, so the fingerprints inserted below are
            // not removed. Each entry must be numeric text: Convert.ToInt32 throws FormatException
            // while the list is being built, before any transaction begins, so nothing is logged
            // and false is not returned.
            foreach (string wuserID in WUserIDArray)
            {
                statements.Add(Statement("delete from PerFingerInfo where WUserID=@WUserID", new SqlParameter("@WUserID", Convert.ToInt32(wuserID))));
            }
            foreach (PerFingerInfo finger in perfinger)
            {
                // FPdate is bound as varbinary; the other parameters take their type from their
                // values.
                statements.Add(Statement("insert into PerFingerInfo(PerFiID,FPNo,PerID,FPdate,FPLen,WUserID) values(@PerFiID,@FPNo,@PerID,@FPdate,@FPLen,@WUserID)",
                    new SqlParameter("@PerFiID", finger.PerFiID), new SqlParameter("@FPNo", finger.FPNo), new SqlParameter("@PerID", finger.PerID),
                    Param("@FPdate", finger.FPdate, true), new SqlParameter("@FPLen", finger.FPLen), new SqlParameter("@WUserID", finger.WUserID)));
            }
            return RunInTransaction(statements, function, sqlconnection, oleconnection);
        }

        public static bool Insert(IList<PersonInfo> personinfo, IList<PerFingerInfo> perfinger, string[] WUserIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // WeekSetTab and SerID are null, so no person gets a schedule.
            return Insert(personinfo, perfinger, WUserIDArray, null, null, "Insert(IList<PersonInfo>,IList<PerFingerInfo>,string[],SqlConnection,OleDbConnection)", sqlconnection, oleconnection);
        }

        public static bool Insert(IList<PersonInfo> personinfo, IList<PerFingerInfo> perfinger, string[] WUserIDArray, Int32[] WeekSetTab, string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return Insert(personinfo, perfinger, WUserIDArray, WeekSetTab, SerID, "Insert(IList<PersonInfo>,IList<PerFingerInfo>,string[],Int32[],string,SqlConnection,OleDbConnection)", sqlconnection, oleconnection);
        }
        #endregion

        #region 修改
        static int Execute(KeyValuePair<string, SqlParameter[]> statement, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Runs one statement outside any transaction and returns whatever
            // LinkServer.IFLinkType returns for it.
            return LinkServer.IFLinkType(statement.Key, sqlconnection, oleconnection, statement.Value);
        }

        /// <summary>Every column of the person found by PerID.</summary>
        public static int UpdatePerson(PersonInfo personinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Key PerID alone: all 23 other columns, the photo included, are overwritten.
            return Execute(Statement("PersonInfo", Columns, Values(personinfo), "PerID"), sqlconnection, oleconnection);
        }

        /// <summary>The person found by its user number (WUserID); its PerID and photo stay.</summary>
        public static int UpdatePersonByNo(PersonInfo personinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return Execute(Statement("PersonInfo", Columns, Values(personinfo), "PerID", "PerPhoto", "WUserID"), sqlconnection, oleconnection);
        }

        /// <summary>
        /// The person and its PersonDetail in one transaction: the detail row is updated when
        /// IFUpdate (it exists), else inserted.
        /// </summary>
        public static bool Update(PersonInfo personinfo, PersonDetail personDetail, bool IFUpdate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Set first so both the detail insert and the detail update use the person's PerID.
            personDetail.PerID = personinfo.PerID;
            KeyValuePair<string, SqlParameter[]>[] statements =
            {
                Statement("PersonInfo", Columns, Values(personinfo), "PerID"),
                IFUpdate ? Statement("PersonDetail", DetailColumns, Values(personDetail), "PerID") : Statement("PersonDetail", DetailColumns, Values(personDetail))
            };
            return RunInTransaction(statements, "Update(PersonInfo,PersonDetail,bool,SqlConnection,OleDbConnection)", sqlconnection, oleconnection);
        }

        /// <summary>Sets the gate time zones of every person.</summary>
        public static int Update(byte[] gateTZ, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // No where clause, so every PersonInfo row gets the same value; a null array stores
            // DBNull.
            return Execute(Statement("update PersonInfo set CGateTZ=@CGateTZ", Param("@CGateTZ", gateTZ, true)), sqlconnection, oleconnection);
        }

        /// <summary>
        /// Sets, on each of the persons, the department (IFDept), the device privilege Powers
        /// (IFPowers) and the access group CGateAg (IFGate), in one transaction.
        /// </summary>
        public static bool UpdateAllPerson(string[] PerIDArray, bool IFDept, string DeptID, bool IFPowers, int Powers, bool IFGate, int Gate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // sets and values grow together in the same order, which keeps positional binding
            // right.
            List<string> sets = new List<string>();
            List<SqlParameter> values = new List<SqlParameter>();
            if (IFDept)
            {
                sets.Add("DeptID=@DeptID");
                values.Add(new SqlParameter("@DeptID", DeptID));
            }
            if (IFPowers)
            {
                sets.Add("Powers=@Powers");
                values.Add(new SqlParameter("@Powers", Powers));
            }
            if (IFGate)
            {
                sets.Add("CGateAg=@CGateAg");
                values.Add(new SqlParameter("@CGateAg", Gate));
            }
            if (sets.Count == 0)
            {
                // With no field chosen, nothing is run and the result is true.
                return true;
            }
            // Example: IFDept and IFGate give "update PersonInfo set
            // DeptID=@DeptID,CGateAg=@CGateAg where PerID=@PerID".
            string sql = "update PersonInfo set " + string.Join(",", sets) + " where PerID=@PerID";
            // Each statement appends its own @PerID last, matching the where clause; the DeptID,
            // Powers and CGateAg parameters can be shared because RunInTransaction copies them. An
            // empty PerIDArray commits an empty transaction and returns true.
            return RunInTransaction(PerIDArray.Select(perID => Statement(sql, values.Concat(new[] { new SqlParameter("@PerID", perID) }).ToArray())).ToList(),
                "UpdateAllPerson(string[],bool,string,bool,int,bool,int,SqlConnection,OleDbConnection)", sqlconnection, oleconnection);
        }
        #endregion

        #region 删除
        public static int DeletePersonByID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "delete from PersonInfo where PerID=@PerID";
            SqlParameter parm = new SqlParameter("@PerID", perID);
            // Removes only the PersonInfo row; the detail and fingerprints stay, unlike
            // DeletePerson(string).
            return LinkServer.IFLinkType(sql, parm, sqlconnection, oleconnection);
        }

        /// <summary>The person with its detail and fingerprints, selected by a where clause on PersonInfo.</summary>
        static IEnumerable<KeyValuePair<string, SqlParameter[]>> DeleteStatements(string where, string name, object value)
        {
            // Child rows go first: their subqueries find PerIDs through PersonInfo, so deleting
            // PersonInfo first would leave them unmatched. Each statement gets its own parameter
            // object. The where text is joined into the SQL, and the callers here pass only fixed
            // clauses.
            yield return Statement("delete from PerFingerInfo where PerID in (select PerID from PersonInfo where " + where + ")", new SqlParameter(name, value));
            yield return Statement("delete from PersonDetail where PerID in (select PerID from PersonInfo where " + where + ")", new SqlParameter(name, value));
            yield return Statement("delete from PersonInfo where " + where, new SqlParameter(name, value));
        }

        /// <summary>删除人员信息 by person numbers (WUserID), with their details and fingerprints.</summary>
        public static bool DeletePerson(String[] perNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Each number must be numeric text: Convert.ToInt32 runs while ToList builds the list,
            // before the transaction, so a bad entry throws instead of returning false. Matching
            // on WUserID alone removes every person holding that number, whatever the device.
            return RunInTransaction(perNo.SelectMany(no => DeleteStatements("WUserID=@WUserID", "@WUserID", Convert.ToInt32(no))).ToList(),
                "DeletePerson(string[],SqlConnection,OleDbConnection)", sqlconnection, oleconnection);
        }

        /// <summary>删除人员信息 by PerID, with the detail and fingerprints.</summary>
        public static bool DeletePerson(String perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Goes through DeletePersons, so a failure is logged under DeletePersons.
            return DeletePersons(new[] { perID }, sqlconnection, oleconnection);
        }

        public static bool DeletePersons(String[] perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Three statements per PerID, all in one transaction.
            return RunInTransaction(perID.SelectMany(id => DeleteStatements("PerID=@PerID", "@PerID", id)).ToList(),
                "DeletePersons(string[],SqlConnection,OleDbConnection)", sqlconnection, oleconnection);
        }

        public static int DeletePersonByDeptID(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "delete from PersonInfo where DeptID=@DeptID";
            SqlParameter parm = new SqlParameter("@DeptID", deptID);
            // Only the PersonInfo rows of the department are removed; their details and
            // fingerprints stay.
            return LinkServer.IFLinkType(sql, parm, sqlconnection, oleconnection);
        }

        public static int DeletePersonByWUserID(int wuserID, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only the PersonInfo row matching both user number and device.
            string sql = "delete from PersonInfo where WUserID=@WUserID and DevID=@DevID";
            SqlParameter[] parms = { new SqlParameter("@WUserID", wuserID), new SqlParameter("@DevID", devID) };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, parms);
        }

        public static int DeletePersonByWUserID(int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Every PersonInfo row with this user number, on any device.
            string sql = "delete from PersonInfo where WUserID=@WUserID";
            SqlParameter parm = new SqlParameter("@WUserID", wuserID);
            return LinkServer.IFLinkType(sql, parm, sqlconnection, oleconnection);
        }
        #endregion
    }
}
