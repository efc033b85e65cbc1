/*
 * Business-layer access to a card reader's gate settings: time zones (时段) and their detail rows,
 * groups (组) with their time-zone and person links, and unlock groups (开门组). Most methods hand
 * their arguments, including both a SqlConnection and an OleDbConnection, straight to the matching
 * GateInfoService method and return its result unchanged. A few add logic of their own: copying
 * DataTable rows into model objects, "replace by number" saves that delete records with the same
 * number before inserting, and a combined delete that adds up affected-row counts. The class holds
 * no state, so nothing needs to be called in any particular order beyond what each method does
 * internally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CardReaderManageModel;
using CardReaderManageDAL;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// Has only static members and no fields. Every call depends only on its arguments and on what
    /// GateInfoService does with the two connections passed in.
    /// </summary>
    public class GateInfoManager
    {
        #region 时段方法
        /// <summary>
        /// 查询所有时段
        /// </summary>
        /// <returns></returns>
        public static DataTable GetGateTZ(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The table comes back exactly as the service built it. Callers read the columns by
            // name, so any change to the service's column set reaches them directly.
            return GateInfoService.GetGateTZ(sqlconnection,oleconnection);
        }
        /// <summary>
        /// 根据主板ID查询所有时段
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static DataTable GetGateTZByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same pass-through as GetGateTZ, narrowed to one device ID by the service.
            return GateInfoService.GetGateTZByDevID(devID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据时段编号查询时段数量
        /// </summary>
        /// <param name="tzno"></param>
        /// <returns></returns>
        public static int GetGateTZBYNo(int tzno, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The count is keyed on the time-zone number alone. InsertTZ(gatetz, detaList, ...)
            // tests it with >= 1 to decide whether existing time zones must be deleted before the
            // new one is inserted.
            return GateInfoService.GetGateTZBYNo(tzno, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据时段编号查询信息
        /// </summary>
        /// <param name="tzno"></param>
        /// <returns></returns>
        public static RKEDateInfo GetGateTZInfoByNo(int tzno, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // A fresh object is created up front, so callers get a default-valued RKEDateInfo
            // rather than null when no row matches.
            RKEDateInfo rkeinfo = new RKEDateInfo();
            // Both the number and the device ID go to the service. Only the columns read below are
            // copied out of the table.
            DataTable dt = GateInfoService.GetGateTZInfoBYNo(tzno, devID, sqlconnection, oleconnection);
            // Each row overwrites the same object. With two matching rows the second row's values
            // are returned; with zero rows the defaults from the constructor stay.
            foreach (DataRow dr in dt.Rows)
            {
                // ToString on a null (DBNull) column gives an empty string, so the text fields
                // never throw here.
                rkeinfo.Remark = dr["Remark"].ToString();
                rkeinfo.RKEID = dr["RKEID"].ToString();
                rkeinfo.RKEName = dr["RKEName"].ToString();
                // Convert.ToInt32 throws on a DBNull value, so a row with a null RKENo aborts the
                // whole lookup.
                rkeinfo.RKENo = Convert.ToInt32(dr["RKENo"]);
            }
            // Only Remark, RKEID, RKEName and RKENo are set from the table; every other property
            // of the returned object keeps its default.
            return rkeinfo;
        }
        /// <summary>
        /// 根据时段ID查询信息
        /// </summary>
        /// <param name="rkeID"></param>
        /// <returns></returns>
        public static RKEDateInfo GetGateTZByID(string rkeID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unlike GetGateTZInfoByNo, the row-to-object mapping for this lookup happens inside
            // the service, and its object is returned as is.
            return GateInfoService.GetGateTZByID(rkeID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Returns the detail table for one time-zone ID. InsertTZ(gatetz, detaList, ...) passes
        /// the same kind of ID, a freshly generated Guid string, to InsertTZDetail when it writes
        /// detail rows.
        /// </summary>
        public static DataTable GetGateTZDetailByRKEID(string rkeID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return GateInfoService.GetGateTZDetailByRKEID(rkeID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据主板ID查询详情
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static DataTable GetGateTZDetailByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Device-scoped counterpart of GetGateTZDetailByRKEID.
            return GateInfoService.GetGateTZDetailByDevID(devID, sqlconnection, oleconnection);
        }
        #endregion
        #region 组方法
        /// <summary>
        /// 查询所有组
        /// </summary>
        /// <returns></returns>
        public static DataTable GetGateAG(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Pass-through. The table's columns are whatever the service selects.
            return GateInfoService.GetGateAG(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据组ID查询该组下的时段列表
        /// </summary>
        /// <param name="AgID"></param>
        /// <returns></returns>
        public static DataTable GetGateAgTZByAgID(string AgID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the time zones linked to one group ID. These links are the ones written by
            // InsertAG_TZ and removed by DeleteAG_TZ.
            return GateInfoService.GetGateAgTZByAgID(AgID, sqlconnection, oleconnection);
        }
        
        /// <summary>
        /// 根据组编号查询组数量
        /// </summary>
        /// <returns></returns>
        public static int GetGateAgNoByNo(int agno, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The count is keyed on the group number only, with no device ID. InsertAGCopy uses it
            // with >= 1 to choose between "delete then insert" and a plain insert.
            return GateInfoService.GetGateAgNoByNo(agno, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 查询组编号
        /// </summary>
        /// <returns></returns>
        public static int GetGateAgNo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Takes no key and returns a single int from the service.
            return GateInfoService.GetGateAgNo(sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据主板ID查询该设备下的组
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static DataTable GetGateAGByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Pass-through filtered by device ID.
            return GateInfoService.GetGateAGByDevID(devID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据组ＩＤ查询出组
        /// </summary>
        /// <param name="AGID"></param>
        /// <returns></returns>
        public static GateAGInfo GetGateAGByID(string AGID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The GateAGInfo object is built inside the service and returned unchanged.
            return GateInfoService.GetGateAGByID(AGID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据组编号查询组信息
        /// </summary>
        /// <param name="AGNo"></param>
        /// <returns></returns>
        public static GateAGInfo GetGateAGInfoByNoAndDevID(int AGNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Created before the query so that an empty result still yields a non-null object with
            // default fields.
            GateAGInfo gateaginfo = new GateAGInfo();
            // The lookup is keyed on AGNo alone; the method takes no device ID parameter.
            DataTable dt= GateInfoService.GetGateAGInfoByNoAndDevID(AGNo,sqlconnection, oleconnection);
            // As in GetGateTZInfoByNo, each row overwrites the same object, so only the last row's
            // values survive.
            foreach (DataRow dr in dt.Rows)
            {
                gateaginfo.AGID = dr["AGID"].ToString();
                gateaginfo.AGName = dr["AGName"].ToString();
                // Convert.ToInt32 throws on DBNull, so a null AGNo column stops the mapping.
                gateaginfo.AGNo = Convert.ToInt32(dr["AGNo"]);
                gateaginfo.Remark = dr["Remark"].ToString();
                // A direct cast, not a conversion: a null GateAG column (DBNull) throws
                // InvalidCastException, so this column must hold a byte array for every matching
                // row.
                gateaginfo.GateAG = (byte[])dr["GateAG"];
            }
            // Fields the loop does not set, such as a device ID, keep their defaults.
            return gateaginfo;
        }
        /// <summary>
        /// 根据组查询该组下的人员信息
        /// </summary>
        /// <param name="AGNo"></param>
        /// <returns></returns>
        public static IList<PersonInfo> GetPersonInfoByAgNo(int AGNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // One PersonInfo is built per row, in the table's row order. An empty table yields an
            // empty list, never null.
            IList<PersonInfo> person = new List<PersonInfo>();
            DataTable dt = GateInfoService.GetPersonInfoByAgNo(AGNo, sqlconnection, oleconnection);
            // Declared once but re-created on every pass, so each list entry is a separate object.
            PersonInfo per;
            foreach (DataRow dr in dt.Rows)
            {
                per = new PersonInfo();
                // Convert.ToByte throws OverflowException for values outside 0 to 255, so the
                // byte-typed columns here must stay in that range. For example, 256 aborts the
                // whole list.
                per.CAccessComb = Convert.ToByte(dr["CAccessComb"]);
                // For numeric columns Convert.ToBoolean maps 0 to false and any other value to
                // true. A DBNull value throws.
                per.CardFlg = Convert.ToBoolean(dr["CardFlg"]);
                per.CGateAg = Convert.ToByte(dr["CGateAg"]);
                per.CGateEnable =Convert.ToByte(dr["CGateEnable"]);
                // Direct cast: CGateTZ must be a non-null binary column, or InvalidCastException
                // is thrown.
                per.CGateTZ = (byte[])dr["CGateTZ"];
                per.CName = dr["CName"].ToString();
                per.CRemark = dr["CRemark"].ToString();
                per.CVerifyType = Convert.ToByte(dr["CVerifyType"]);
                // The column name is spelled Depatment, matching the property. Renaming either
                // side breaks this mapping.
                per.Depatment = Convert.ToByte(dr["Depatment"]);
                per.DevID = dr["DevID"].ToString();
                per.DuressFlg =Convert.ToBoolean(dr["DuressFlg"]) ;
                per.DutySequence = Convert.ToByte(dr["DutySequence"]);
                // Read as text, so a null card number becomes an empty string instead of throwing.
                per.DwCardNum = dr["DwCardNum"].ToString();
                // The value goes through Int32 before widening to long. A stored value of
                // 3,000,000,000 therefore throws OverflowException even though the property could
                // hold it.
                per.DwPwd = (long)Convert.ToInt32(dr["DwPwd"]);
                per.FpCnt = Convert.ToByte(dr["FpCnt"]);
                // The FpCntDetal column is squeezed through a byte before widening to Int32. A
                // value of 300 throws, although the target type is an int.
                per.FPCntDetal = (Int32)Convert.ToByte(dr["FpCntDetal"]);
                per.PerID = dr["PerID"].ToString();
                per.Powers = Convert.ToByte(dr["Powers"]);
                per.PwsFlg = Convert.ToBoolean(dr["PwsFlg"]);
                // Convert.ToDateTime throws on DBNull, so both time columns must be filled for
                // every person in the group.
                per.WRegTime = Convert.ToDateTime(dr["WRegTime"]);
                per.WStopTime = Convert.ToDateTime(dr["WStopTime"]);
                // Same Int32 limit as DwPwd: the widening to long happens only after an Int32
                // conversion.
                per.WUserID = (long)Convert.ToInt32(dr["WUserID"]);
                // DBNull.ToString() is empty, so a null photo maps to null instead of failing the
                // cast. Any non-null value must be a byte array, including a zero-length one,
                // which is cast normally.
                per.PerPhoto = dr["PerPhoto"].ToString() == string.Empty ? null : (byte[])dr["PerPhoto"]; 
                per.DeptID = dr["DeptID"].ToString();
                
                // Rows are appended in table order, so list order follows whatever order the
                // service query returns.
                person.Add(per);
            }

            // If any row fails a conversion above, an exception escapes and no partial list is
            // returned.
            return person;
        }
        /// <summary>
        /// 根据组查询该组下的指纹信息
        /// </summary>
        /// <param name="AGNo"></param>
        /// <returns></returns>
        public static IList<PerFingerInfo> GetPerFingerInfoByAgNo(int AGNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Builds one PerFingerInfo per fingerprint row. An empty table gives an empty list.
            IList<PerFingerInfo> PerFingerinfo = new List<PerFingerInfo>();
            DataTable dt = GateInfoService.GetPerFingerInfoByAgNo(AGNo, sqlconnection, oleconnection);
            PerFingerInfo perfinfo;
            foreach (DataRow dr in dt.Rows)
            {
                perfinfo = new PerFingerInfo();
                perfinfo.PerFiID = dr["PerFiID"].ToString();
                perfinfo.PerID = dr["PerID"].ToString();
                // FPNo and FPLen use Convert.ToInt32, which throws on DBNull.
                perfinfo.FPNo = Convert.ToInt32(dr["FPNo"]);
                perfinfo.FPLen = Convert.ToInt32(dr["FPLen"]);
                // Direct cast: FPdate must be binary and non-null for every row, or
                // InvalidCastException is thrown.
                perfinfo.FPdate =(byte[])dr["FPdate"];
                // Narrowed through Int32 before widening to long, as in GetPersonInfoByAgNo, so
                // the same range limit applies.
                perfinfo.WUserID = (long)Convert.ToInt32(dr["WUserID"]);
                PerFingerinfo.Add(perfinfo);
            }

            // Entries are separate objects and keep the table's row order.
            return PerFingerinfo;
        }

        #region ---query methods---
        /// <summary>
        /// query gate's info.
        /// </summary>
        /// <param name="AGNo">Ag_no</param>
        /// <returns></returns>
        public static DataTable GetGatePersonInfo(Int32 AGNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        { return GateInfoService.GetGatePersonInfo(AGNo, sqlconnection, oleconnection); }
        #endregion
        #endregion
        #region 开门组方法
        /// <summary>
        /// 查询所有开门组
        /// </summary>
        /// <returns></returns>
        public static DataTable GetGateLGInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Pass-through. The returned table's shape is decided by the service.
            return GateInfoService.GetGateLGInfo(sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据主板ID查询该设备下的开门组
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static DataTable GetGateLGByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Pass-through filtered by device ID.
            return GateInfoService.GetGateLGByDevID(devID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据开门组ID查询开门组
        /// </summary>
        /// <param name="LGID"></param>
        /// <returns></returns>
        public static GateLGInfo GetGateLGByID(string LGID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The GateLGInfo object comes straight from the service.
            return GateInfoService.GetGateLGByID(LGID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据开门组编号查询开门组数量
        /// </summary>
        /// <returns></returns>
        public static Int32 GetGateLGNoByLgNo(Int32 lgNo,string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unlike the group count, this count is keyed on both the number and the device ID.
            // InsertLGCopy tests it with >= 1.
            return GateInfoService.GetGateLGNoByLgNo(lgNo,devID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 查询开门组编号
        /// </summary>
        /// <returns></returns>
        public static Int32 GetGateLGNo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Takes no key and returns a single Int32 from the service.
            return GateInfoService.GetGateLGNo(sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据开门组ID查询关联的组
        /// </summary>
        /// <param name="LGID"></param>
        /// <returns></returns>
        public static DataTable GetGateLGAGByLGID(string LGID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the group links written by InsertLG_AG and removed by DeleteLG_AG.
            return GateInfoService.GetGateLGAGByLGID(LGID, sqlconnection, oleconnection);
        }
        #endregion
        #region others
        /// <summary>
        /// 根据组查询人员
        /// </summary>
        /// <param name="AGNo"></param>
        /// <returns></returns>
        public static DataTable GetGatePersonByAgNo(Int32 AGNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Pass-through. It returns a table, where GetPersonInfoByAgNo returns mapped
            // PersonInfo objects for a group number.
            return GateInfoService.GetGatePersonByAgNo(AGNo, sqlconnection, oleconnection);
        }
        #endregion
        #region  数据操作方法
        /// <summary>
        /// 插入组，参数：人员列表
        /// </summary>
        /// <param name="gateaginfo"></param>
        /// <param name="perGateAgList"></param>
        /// <returns></returns>
        public static bool InsertGateAG(GateAGInfo gateaginfo, IList<PerGateAGInfo> perGateAgList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The group and its person list go to the service in one call, which also decides the
            // bool result.
            return GateInfoService.InsertGateAG(gateaginfo, perGateAgList, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 保存门卡信息
        /// </summary>
        /// <param name="gatetz"></param>
        /// <param name="tzdetail"></param>
        /// <param name="gateag"></param>
        /// <param name="gatelg"></param>
        /// <returns></returns>
        public static bool InsertGate(IList<RKEDateInfo> gatetz, IList<RKEDateDetail> tzdetail, IList<GateAGInfo> gateag, IList<GateLGInfo> gatelg, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // All four lists go to the service in a single call, which alone decides the combined
            // bool result.
            return GateInfoService.InsertGate(gatetz, tzdetail, gateag, gatelg, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 插入时段
        /// </summary>
        /// <param name="gatetz"></param>
        /// <returns></returns>
        public static int InsertTZ(RKEDateInfo gatetz, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's int result for a single time-zone header; no detail rows are
            // written here.
            return GateInfoService.InsertTZ(gatetz, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 插入时段带详情
        /// </summary>
        /// <param name="gatetz"></param>
        /// <param name="RKEDetail"></param>
        /// <returns></returns>
        public static bool InsertTZs(RKEDateInfo gatetz, IList<RKEDateDetail> RKEDetail, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Calls the service's InsertTZ overload directly. The number check,
            // delete-before-insert, new Guid and >= 7 detail rule of this class's InsertTZ(gatetz,
            // detaList, ...) are not applied.
            return GateInfoService.InsertTZ(gatetz, RKEDetail, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 保存时段及其详细
        /// 当不给时段ID时给时段ID赋值
        /// </summary>
        /// <param name="gatetz"></param>
        /// <param name="detaList"></param>
        /// <returns></returns>
        public static bool InsertTZ(RKEDateInfo gatetz,IList<RKEDateDetail> detaList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Saves a time zone by replacing any existing one with the same number. A new Guid
            // string becomes the time-zone ID, and every detail row is written under that same ID.
            // The save counts as successful only if the header insert affects at least one row and
            // the detail inserts add up to at least 7.
            bool flag = false;
            //生成ＩＤ，先赋给时段实体
            String RKEID = Guid.NewGuid().ToString();
            // The existence check counts by RKENo only, while the delete below also filters by
            // gatetz.DevID.
            if ((GateInfoService.GetGateTZBYNo(gatetz.RKENo, sqlconnection, oleconnection)) >= 1)
            {
                // If the delete reports failure, nothing is inserted and false is returned.
                if (GateInfoService.DeleteTZBYNoAll(gatetz.RKENo, gatetz.DevID, sqlconnection, oleconnection))
                {
                    // && short-circuits: when the header insert returns 0, the detail rows are
                    // never written. With one affected row per detail item, seven items sum to 7
                    // and pass; six items sum to 6 and the method returns false, even though the
                    // header insert already ran.
                    if (GateInfoService.InsertTZ(gatetz, RKEID, sqlconnection, oleconnection) >= 1 && (InsertTZDetail(detaList, RKEID, sqlconnection, oleconnection)) >= 7)
                    {
                        flag= true;
                    }
                    else
                    {
                        flag= false;
                    }
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                // No same-numbered time zone exists, so the insert runs without a prior delete,
                // under the same >= 1 and >= 7 rules.
                if (GateInfoService.InsertTZ(gatetz, RKEID, sqlconnection, oleconnection) >= 1 && (InsertTZDetail(detaList, RKEID, sqlconnection, oleconnection)) >= 7)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            // Stays false unless one of the two insert branches fully met both thresholds.
            return flag;
        }
        /// <summary>
        /// 修改时段
        /// </summary>
        /// <param name="gatetz"></param>
        /// <returns></returns>
        public static int UpdateTZ(RKEDateInfo gatetz, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's int for the header update only; the detail rows are left to
            // the overload below.
            return GateInfoService.UpdateTZ(gatetz, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 修改时段及时段详细
        /// </summary>
        /// <param name="gatetz"></param>
        /// <param name="RKEDetail"></param>
        /// <returns></returns>
        public static bool UpdateTZ(RKEDateInfo gatetz, IList<RKEDateDetail> RKEDetail, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The header and its details go to the service together, and the service decides the
            // bool result.
            return GateInfoService.UpdateTZ(gatetz, RKEDetail, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 修改时段是否下载
        /// </summary>
        /// <param name="ifUp"></param>
        /// <param name="RKEID"></param>
        /// <returns></returns>
        public static int UpdateIfUp(bool ifUp, String RKEID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Sets the "downloaded" flag for one time-zone ID and returns the service's int.
            return GateInfoService.UpdateIfUp(ifUp, RKEID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 修改组是否下载
        /// </summary>
        /// <param name="ifUp"></param>
        /// <param name="AGID"></param>
        /// <returns></returns>
        public static int UpdateAgIfUp(bool ifUp, String AGID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Group counterpart of UpdateIfUp, keyed on AGID.
            return GateInfoService.UpdateAgIfUp(ifUp, AGID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 修改开门组是否下载
        /// </summary>
        /// <param name="ifUp"></param>
        /// <param name="LGID"></param>
        /// <returns></returns>
        public static int UpdateLgIfUp(bool ifUp, String LGID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unlock-group counterpart of UpdateIfUp, keyed on LGID.
            return GateInfoService.UpdateLgIfUp(ifUp, LGID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 删除时段
        /// </summary>
        /// <param name="tzID"></param>
        /// <returns></returns>
        public static int DeleteTZ(String tzID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes by ID through the service. Detail rows are handled by DeleteTZDetail, not
            // here.
            return GateInfoService.DeleteTZ(tzID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 批量删除时段
        /// </summary>
        /// <param name="RKEIDArray"></param>
        /// <returns></returns>
        public static bool DeleteTZ(String[] RKEIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Batch delete by an array of IDs; the service decides the bool result.
            return GateInfoService.DeleteTZ(RKEIDArray, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 删除时段带详细
        /// </summary>
        /// <param name="tzNo"></param>
        /// <returns></returns>
        public static bool DeleteTZ(Int32 tzNo, String devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Collects the affected-row counts of the header delete and the detail delete.
            int flag = 0;
            // The ID is looked up before the header delete, because once the header row is gone it
            // can no longer be found by number and device.
            String RKEID = GateInfoService.GetGateRKEIDByNoAndDevID(tzNo, devID, sqlconnection, oleconnection);
            // Removes the header row or rows matching both the number and the device ID.
            flag += GateInfoService.DeleteTZBYNo(tzNo, devID, sqlconnection, oleconnection);
            // Removes the detail rows that share the ID found above.
            flag += GateInfoService.DeleteTZDetail(RKEID, sqlconnection, oleconnection);
            // The sum is checked, not each count. Header 1 plus details 7 gives 8 and true; header
            // 1 plus details 0 gives 1 and false.
            if (flag >= 2)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除时段，根据时段编号，所有相同时段编号的时段都删除
        /// </summary>
        /// <param name="RKENo"></param>
        /// <returns></returns>
        public static bool DeleteTZBYNoAll(int RKENo, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes every time zone with this number on the given device. InsertTZ(gatetz,
            // detaList, ...) relies on it before re-inserting.
            return GateInfoService.DeleteTZBYNoAll(RKENo, devID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 保存时段详细
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public static int InsertTZDetail(RKEDateDetail detail, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Inserts one detail row as given, with no ID assigned here.
            return GateInfoService.InsertTZDetail(detail, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 保存时段详细
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public static int InsertTZDetail(IList<RKEDateDetail> detail, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Running total of affected rows across the list.
            int count = 0;
            // Every item is attempted, even after one returns 0. An empty list yields 0.
            foreach (RKEDateDetail item in detail)
            {
                // Adds each service result as is, so the total reflects what the service reports
                // per row.
                count += GateInfoService.InsertTZDetail(item, sqlconnection, oleconnection);
            }
            return count;
        }
        /// <summary>
        /// 保存时段详细,允许给时段详细赋默认ＩＤ
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="RKEID"></param>
        /// <returns></returns>
        public static int InsertTZDetail(IList<RKEDateDetail> detail,string RKEID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same summing loop, but every item is saved under the RKEID passed in. InsertTZ
            // compares this total with 7.
            int count = 0;
            foreach (RKEDateDetail item in detail)
            {
                // The same RKEID goes with every item, so all detail rows in the list belong to
                // one time zone.
                count +=GateInfoService.InsertTZDetail(item,RKEID, sqlconnection, oleconnection);
            }
            // The total of affected rows. An empty list gives 0, which fails InsertTZ's >= 7
            // check.
            return count;
        }
        /// <summary>
        /// 根据时段ID删除时段子表信息
        /// </summary>
        /// <param name="rekID"></param>
        /// <returns></returns>
        public static int DeleteTZDetail(String rekID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes all detail rows for one time-zone ID. DeleteTZ(tzNo, devID, ...) adds this
            // count into its success test.
            return GateInfoService.DeleteTZDetail(rekID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 保存组
        /// </summary>
        /// <param name="gateaginfo"></param>
        /// <returns></returns>
        public static int InsertAG(GateAGInfo gateaginfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's int for a single group insert.
            return GateInfoService.InsertAG(gateaginfo, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 另存组
        /// </summary>
        /// <param name="gateag"></param>
        /// <returns></returns>
        public static bool InsertAGCopy(GateAGInfo gateag, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Saves a group by replacing any group with the same number. Only the insert result
            // decides the outcome.
            bool flag = false;
                // The existence check counts by AGNo only, but the delete below also filters by
                // gateag.DevID.
                if (GateInfoService.GetGateAgNoByNo(gateag.AGNo, sqlconnection, oleconnection) >= 1)
                {
                    // The delete's return value is ignored, so the insert runs whether or not
                    // anything was deleted.
                    GateInfoService.DeleteAG(gateag.AGNo,gateag.DevID, sqlconnection, oleconnection);
                    // True only when the insert affects at least one row.
                    if (GateInfoService.InsertAG(gateag, sqlconnection, oleconnection) >= 1)
                    {
                        flag= true;
                    }
                    else
                    {
                        flag= false;
                    }
                }
                else
                {
                    // No group with this number exists, so the group is inserted directly.
                    if ((GateInfoService.InsertAG(gateag, sqlconnection, oleconnection)) >= 1)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                
            // Stays false only when the insert in the chosen branch returned less than 1.
            return flag;
        }
        /// <summary>
        /// 另存开门组
        /// </summary>
        /// <param name="gateag"></param>
        /// <returns></returns>
        public static bool InsertLGCopy(GateLGInfo gateag, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unlock-group version of InsertAGCopy. Here the existence check and the delete both
            // use the number together with the device ID.
            bool flag = false;
            // A count of 1 or more sends control through the delete-then-insert path.
            if (GateInfoService.GetGateLGNoByLgNo(gateag.LGNO, gateag.DevID,sqlconnection, oleconnection) >= 1)
            {
                // The delete result is ignored; success depends only on the insert below.
                GateInfoService.DeleteLG(gateag.LGNO, gateag.DevID, sqlconnection, oleconnection);
                // True only when the insert affects at least one row.
                if (GateInfoService.InsertLG(gateag, sqlconnection, oleconnection) >= 1)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                // Direct insert when no unlock group with this number exists on the device.
                if ((GateInfoService.InsertLG(gateag, sqlconnection, oleconnection)) >= 1)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }

            // The result reflects the insert alone in both branches.
            return flag;
        }
        /// <summary>
        /// 保存组时段关系
        /// </summary>
        /// <param name="ag_tz"></param>
        /// <returns></returns>
        public static int InsertAG_TZ(IList<GateAG_TZ> ag_tz, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The whole link list goes to the service in one call, and the service's int is
            // returned as is.
            return GateInfoService.InsertAG_TZ(ag_tz, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据组删除关系
        /// </summary>
        /// <param name="AgID"></param>
        /// <returns></returns>
        public static int DeleteAG_TZ(String AgID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes every time-zone link of one group ID, before the links are written again
            // with InsertAG_TZ.
            return GateInfoService.DeleteAG_TZ(AgID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 更改组
        /// </summary>
        /// <param name="gateaginfo"></param>
        /// <returns></returns>
        public static int UpdateAG(GateAGInfo gateaginfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's int for the group row only, without its person list.
            return GateInfoService.UpdateAG(gateaginfo, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 保存组，参数：人员列表
        /// </summary>
        /// <param name="gateaginfo"></param>
        /// <param name="perGateAGList"></param>
        /// <returns></returns>
        public static bool UpdateAG(GateAGInfo gateaginfo, IList<PerGateAGInfo> perGateAGList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The group and its person list go to the service together, and the service decides
            // the bool result.
            return GateInfoService.UpdateAG(gateaginfo,perGateAGList, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 删除组
        /// </summary>
        /// <param name="agID"></param>
        /// <returns></returns>
        public static int DeleteAG(String agID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes by group ID; compare the overload below, which deletes by number and device.
            return GateInfoService.DeleteAG(agID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 批量删除组
        /// </summary>
        /// <param name="AGNoArray"></param>
        /// <returns></returns>
        public static bool DeleteAG(String[] AGNoArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Despite the parameter name, the array is handed unchanged to the service's batch
            // delete.
            return GateInfoService.DeleteAG(AGNoArray, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 保存开门组
        /// </summary>
        /// <param name="gatelginfo"></param>
        /// <returns></returns>
        public static int InsertLG(GateLGInfo gatelginfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's int for a single unlock-group insert.
            return GateInfoService.InsertLG(gatelginfo, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 修改开门组
        /// </summary>
        /// <param name="gatelginfo"></param>
        /// <returns></returns>
        public static int UpdateLG(GateLGInfo gatelginfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Pass-through update returning the service's int.
            return GateInfoService.UpdateLG(gatelginfo, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 删除开门组
        /// </summary>
        /// <param name="lgID"></param>
        /// <returns></returns>
        public static int DeleteLG(String lgID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes by unlock-group ID.
            return GateInfoService.DeleteLG(lgID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 批量删除开门组
        /// </summary>
        /// <param name="LGIDArray"></param>
        /// <returns></returns>
        public static bool DeleteLG(String[] LGIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Batch delete; the service decides the bool result.
            return GateInfoService.DeleteLG(LGIDArray, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据组编号、主板ID删除组
        /// </summary>
        /// <param name="AGNo"></param>
        /// <param name="DevID"></param>
        /// <returns></returns>
        public static int DeleteAG(Int32 AGNo, String DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes by number and device ID, the same key InsertAGCopy uses when clearing a
            // same-numbered group.
            return GateInfoService.DeleteAG(AGNo, DevID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据开门组编号、主板ID删除开门组
        /// </summary>
        /// <param name="LGNO"></param>
        /// <param name="DevID"></param>
        /// <returns></returns>
        public static int DeleteLG(Int32 LGNO, String DevID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes by number and device ID, matching the key InsertLGCopy uses.
            return GateInfoService.DeleteLG(LGNO, DevID, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 保存开门组与组关系
        /// </summary>
        /// <param name="LG_Ag"></param>
        /// <returns></returns>
        public static int InsertLG_AG(IList<GateLG_AG> LG_Ag, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The whole link list goes to the service in one call.
            return GateInfoService.InsertLG_AG(LG_Ag, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据开门组删除开门组与组关系
        /// </summary>
        /// <param name="LGID"></param>
        /// <returns></returns>
        public static int DeleteLG_AG(String LGID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Clears all group links of one unlock group so that InsertLG_AG can write a new set.
            return GateInfoService.DeleteLG_AG(LGID, sqlconnection, oleconnection);
        }
        #endregion
    }
}
