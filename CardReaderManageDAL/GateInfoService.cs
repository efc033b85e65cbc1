/*
 * Reads and writes the gate-permission tables: areas in RKEDateInfo with time details in
 * RKEDateDetail, channels in GateAGInfo with person links in PerGateAGInfo and PersonInfo.CGateAg,
 * linkages in GateLGInfo, and the join tables GateAg_TZ and GateLG_AG. Every public method takes
 * both a SqlConnection and an OleDbConnection. Single-statement methods hand their SQL and both
 * connections to LinkServer helpers. Multi-statement methods choose a branch by
 * DataConStr.LinkType ("access" selects OLE DB, any other value SQL Server) and run all their
 * steps in one transaction on the caller's open connection. Batch inserts are built as INSERT ...
 * SELECT ... UNION ALL text, with SqlText doubling single quotes.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using System.Collections.Generic;

using System.Linq;


using CardReaderManageModel;

namespace CardReaderManageDAL
{
    /// <summary>
    /// Stateless holder of static data-access methods with no fields, so calls share nothing but
    /// the connections passed in. Read, insert, update and delete methods for the same table sit in
    /// different regions, and the regions are grouped by operation kind rather than by table.
    /// </summary>
    public class GateInfoService
    {
        #region  闸机权限设定
        #region 区域操作
        /// <summary>
        /// 获取闸机权限区域数据
        /// </summary>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>区域数据</returns>
        public static DataTable GetGateTZ(SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Loads every area row for all devices, sorted by area number. The overload used here
            // takes only the SQL and the two connections, because the query has no placeholders.
            string sql = "select * from RKEDateInfo order by RKENo";

            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);

        }

        /// <summary>
        /// 根据DevID获取闸机权限区域数据
        /// </summary>
        /// <param name="devID">DevID</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns></returns>
        public static DataTable GetGateTZByDevID(string devID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Same query as GetGateTZ, restricted to one device. The sort by RKENo keeps the area
            // numbers in ascending order within that device.
            string sql = "select * from RKEDateInfo where DevID=@DevID order by RKENo";

            // A single SqlParameter goes to the IFLinkTypeTable overload that takes it before the
            // connections. The array form used elsewhere puts the parameters after the connections
            // instead.
            SqlParameter sqlpara = new SqlParameter("@DevID", devID);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);

        }

        /// <summary>
        /// 根据区域序号获取区域数据
        /// </summary>
        /// <param name="tzno">区域序号</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>区域数据量</returns>
        public static int GetGateTZBYNo(int tzno, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Counts rows with this area number on every device, because there is no DevID filter.
            // A result of 0 means the number is unused anywhere, and 1 or more means it is taken.
            // GetGateTZInfoBYNo, by contrast, matches the number together with a device.
            string sql = "select count(RKENo) from RKEDateInfo where RKENo=@RKENo";

            SqlParameter sqlpara = new SqlParameter("@RKENo",tzno);

            // The scalar object from LinkServer is turned into an int with Convert.ToInt32, so the
            // method returns a plain count rather than a boxed value.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlpara,sqlconnection, oleconnection));
        }

        /// <summary>
        ///根据区域序号和DevID获取区域数据
        /// </summary>
        /// <param name="tzno">区域序号</param>
        /// <param name="devID">devID</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>区域数据</returns>
        public static DataTable GetGateTZInfoBYNo(int tzno, string devID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Matches one area number on one device. The same RKENo may appear on other devices,
            // which is why DevID is part of the filter.
            string sql = "select * from RKEDateInfo where RKENo=@RKENo and DevID=@DevID";

            // Two placeholders need two parameters, so this call uses the array overload, where
            // the parameters come after the connections.
            SqlParameter[] sqlpara ={new SqlParameter("@RKENo",tzno),
                                   new SqlParameter("@DevID",devID)};


            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection,sqlpara);
        }

        /// <summary>
        /// 根据区域序号和DevID获取区域ID
        /// </summary>
        /// <param name="tzNo">区域序号</param>
        /// <param name="devID">devid</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>区域ID</returns>
        public static string GetGateRKEIDByNoAndDevID(int tzNo, string devID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Looks up the text key RKEID for an (area number, device) pair. Other RKEDateInfo
            // methods use that key, for example GetGateTZByID and the detail queries keyed on
            // RKEID.
            string sql = "select RKEID from RKEDateInfo where RKENo=@RKENo and DevID=@DevID";

            SqlParameter[] sqlpara ={new SqlParameter("@RKENo",tzNo),
                                   new SqlParameter("@DevID",devID)};


            // Convert.ToString turns the scalar into text for the return value. Callers receive
            // the RKEID string that the key-based methods expect.
            return Convert.ToString(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection,sqlpara));
        }

        /// <summary>
        /// 获取闸机权限的区域数据
        /// </summary>
        /// <param name="rkeID">区域id</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>区域数据</returns>
        public static RKEDateInfo GetGateTZByID(string rkeID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // The model is created before the query runs, so a missing RKEID still yields a
            // non-null object whose fields keep their default values.
            RKEDateInfo rkeModel = new RKEDateInfo();

            string sql = "select * from RKEDateInfo where RKEID=@RKEID order by RKENo";

            SqlParameter sqlpara = new SqlParameter("@RKEID", rkeID);

            DataTable dt = LinkServer.IFLinkTypeTable(sql, sqlpara, sqlconnection, oleconnection);

            // Each row overwrites every field of the same model, so when several rows match, the
            // last row read wins. With one row per RKEID the loop runs once, and with none it does
            // not run.
            foreach (DataRow dr in dt.Rows)
            {
                rkeModel.Remark = dr["Remark"].ToString();
                rkeModel.RKEID = dr["RKEID"].ToString();
                rkeModel.RKEName = dr["RKEName"].ToString();
                // Convert.ToInt32 and Convert.ToBoolean throw on a DBNull value, so RKENo and IfUp
                // must be filled in the row. Remark, RKEName and DevID use ToString, which turns
                // DBNull into empty text.
                rkeModel.RKENo = Convert.ToInt32(dr["RKENo"]);
                rkeModel.DevID = dr["DevID"].ToString();
                rkeModel.IfUp = Convert.ToBoolean(dr["IfUp"]);
            }

            return rkeModel;
        }

        /// <summary>
        ///根据区域ID获取区域权限明细
        /// </summary>
        /// <param name="rkeID">区域ID</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns></returns>
        public static DataTable GetGateTZDetailByRKEID(string rkeID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Returns the time rows of one area, which InsertTZ, UpdateTZ and InsertTZDetail write
            // with the same RKEID.
            string sql = "select * from RKEDateDetail where RKEID=@RKEID";

            SqlParameter sqlpara = new SqlParameter("@RKEID", rkeID);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }

        public static DataTable GetGateTZDetailByDevID(string devID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Gathers the time rows of every area on one device through a subquery on RKEDateInfo.
            // The placeholder is named @RKEID but carries the devID value; it only has to match
            // the SqlParameter name below.
            string sql = "select * from RKEDateDetail where RKEID in(select RKEID from RKEDateInfo where DevID=@RKEID)";

            SqlParameter sqlpara = new SqlParameter("@RKEID",devID);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }
        #endregion

        #region 通道操作
        /// <summary>
        /// 获取通道信息
        /// </summary>
        /// <param name="sqlconnection">sql连接对象</param>
        /// <param name="oleconnection">ole连接对象</param>
        /// <returns>通道数据</returns>
        public static DataTable GetGateAG(SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Loads every channel row for all devices, sorted by channel number.
            string sql = "select * from GateAGInfo order by AGNo";

            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        ///根据DevID获取通道数据
        /// </summary>
        /// <param name="devID">devID</param>
        /// <param name="sqlconnection">sql连接对象</param>
        /// <param name="oleconnection">ole连接对象</param>
        /// <returns>通道数据</returns>
        public static DataTable GetGateAGByDevID(string devID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Same as GetGateAG, restricted to one device and kept in channel-number order.
            string sql = "select * from GateAGInfo where DevID=@DevID order by AGNo";

            SqlParameter sqlpara = new SqlParameter("@DevID",devID);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据通道ID获取通道包含区域数据
        /// </summary>
        /// <param name="AgID">通道ID</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>区域数据</returns>
        public static DataTable GetGateAgTZByAgID(string AgID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Joins the channel-to-area link table to RKEDateInfo on TZID = RKEID and returns four
            // area columns for one channel. InsertAG_TZ writes these links and DeleteAG_TZ removes
            // them.
            string sql = "select RKEID,RKEName,RKENo,Remark from GateAg_TZ as a inner join RKEDateInfo as b on a.TZID=b.RKEID where AGID=@AGID order by RKENo";

            SqlParameter sqlpara = new SqlParameter("@AGID", AgID);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获取通道记录
        /// </summary>
        /// <param name="agno">agno</param>
        /// <param name="sqlconnection">sql数据链接</param>
        /// <param name="oleconnection">ole数据链接</param>
        /// <returns>记录数</returns>
        public static int GetGateAgNoByNo(int agno, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Counts rows with this channel number across all devices, with no DevID filter. A
            // result of 0 means the number is free.
            string sql = "select count(AGNo) from GateAGInfo where AGNo=@AGNo";

            SqlParameter sqlpara = new SqlParameter("@AGNo",agno);

            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql,sqlpara, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 获取最大通道序号
        /// </summary>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>通道序号</returns>
        public static int GetGateAgNo(SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Sorting descending and taking the top row yields the largest AGNo. For example, with
            // channel numbers 1, 4 and 7 it returns 7.
            string sql = "select top 1 AGNo from GateAGInfo order by AGNo desc";

            // Convert.ToInt32 turns the scalar into the returned int.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 根据通道ID获取通道数据
        /// </summary>
        /// <param name="AGID">通道ID</param>
        /// <param name="sqlconnection">sql数据链接</param>
        /// <param name="oleconnection">ole数据链接</param>
        /// <returns>权限通道</returns>
        public static GateAGInfo GetGateAGByID(string AGID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // As in GetGateTZByID, the model exists before the query, so an unknown AGID returns
            // an object with default fields rather than null.
            GateAGInfo agModel = new GateAGInfo();

            string sql = "select * from GateAGInfo where AGID=@AGID order by AGNo";

            SqlParameter sqlpara = new SqlParameter("@AGID",AGID);

            DataTable dt = LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);

            // Every matching row overwrites the model in turn, so the last row read decides the
            // result.
            foreach (DataRow dr in dt.Rows)
            {
                agModel.AGID = dr["AGID"].ToString();
                agModel.AGName = dr["AGName"].ToString();
                agModel.AGNo = Convert.ToInt32(dr["AGNo"]);
                agModel.Remark = dr["Remark"].ToString();
                // This is a direct cast, not a conversion. The GateAG column must therefore hold
                // binary data: a DBNull there makes the cast throw InvalidCastException.
                agModel.GateAG = (byte[])dr["GateAG"];
                agModel.DevID = dr["DevID"].ToString();
                agModel.IfUp = Convert.ToBoolean(dr["IfUp"]);
            }

            return agModel;
        }

        /// <summary>
        /// 根据通道序号获取通道数据
        /// </summary>
        /// <param name="AGNo">通道序号</param>
        /// <param name="sqlconnection">sql数据连接</param>
        /// <param name="oleconnection">ole数据连接</param>
        /// <returns>通道数据</returns>
        public static DataTable GetGateAGInfoByNoAndDevID(int AGNo, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Filters on AGNo only. Every device's channel with this number is returned, even
            // though the method name mentions DevID.
            string sql = "select * from GateAGInfo where AGNo=@AGNo order by AGNo";

            SqlParameter sqlpara = new SqlParameter("@AGNo", AGNo);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据通道序号获取人员列表
        /// </summary>
        /// <param name="AGNo">通道序号</param>
        /// <param name="sqlconnection">sql数据连接</param>
        /// <param name="oleconnection">ole数据连接</param>
        /// <returns>人员list</returns>
        public static DataTable GetPersonInfoByAgNo(int AGNo, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Finds people through the PerGateAGInfo link table, which InsertGateAG and UpdateAG
            // fill. GetGatePersonByAgNo reads the PersonInfo.CGateAg column instead.
            string sql = "select * from PersonInfo where PerID in(select b.PerID from PerGateAGInfo as b where b.AGNo=@AGNo)";

            SqlParameter sqlpara = new SqlParameter("@AGNo", AGNo);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据通道序号获取人员指纹
        /// </summary>
        /// <param name="AGNo">通道序号</param>
        /// <param name="sqlconnection">sql数据连接</param>
        /// <param name="oleconnection">ole数据连接</param>
        /// <returns>指纹list</returns>
        public static DataTable GetPerFingerInfoByAgNo(int AGNo, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Same link-table subquery as GetPersonInfoByAgNo, applied to the fingerprint table,
            // so it returns every fingerprint row of every person linked to the channel.
            string sql = "select * from PerFingerInfo where PerID in(select b.PerID from PerGateAGInfo as b where b.AGNo=@AGNo)";

            SqlParameter sqlpara = new SqlParameter("@AGNo", AGNo);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据通道序号获取其人员数据
        /// </summary>
        /// <param name="AGNo">通道序号</param>
        /// <param name="sqlconnection">sqldatasheet</param>
        /// <param name="oleconnection">oledatasheet</param>
        /// <returns>人员数据</returns>
        public static DataTable GetGatePersonInfo(int AGNo, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Returns only five columns (channel number, person ID, WUserID, name, department),
            // ordered by WUserID. An inner join drops link rows whose PerID has no PersonInfo row.
            string sql = "select a.AGNo,b.PerID,b.WUserID,b.CName,b.DeptID from PerGateAGInfo as a inner join PersonInfo as b on a.PerID=b.PerID where a.AGNo=@AGNo order by b.WUserID";

            SqlParameter sqlpara = new SqlParameter("@AGNo",AGNo);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }
        #endregion

        #region 联动信息
        /// <summary>
        /// 获取联动信息
        /// </summary>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>联动数据</returns>
        public static DataTable GetGateLGInfo(SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Loads every linkage row for all devices, ordered by LGNo.
            string sql = "select * from GateLGInfo order by LGNo";

            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        ///根据DevID获取联动数据
        /// </summary>
        /// <param name="devID">devID</param>
        /// <param name="sqlconnection">sql连接对象</param>
        /// <param name="oleconnection">ole连接对象</param>
        /// <returns>联动数据</returns>
        public static DataTable GetGateLGByDevID(string devID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Same as GetGateLGInfo, restricted to one device.
            string sql = "select * from GateLGInfo where DevID=@DevID order by LGNo";

            SqlParameter sqlpara = new SqlParameter("@DevID",devID);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据联动LGID获取联动数据
        /// </summary>
        /// <param name="LGID">联动ID</param>
        /// <param name="sqlconnection">sql数据链接</param>
        /// <param name="oleconnection">ole数据链接</param>
        /// <returns>权限联动</returns>
        public static GateLGInfo GetGateLGByID(string LGID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // The model is built before the query, so an unknown LGID returns default fields.
            GateLGInfo lgModel = new GateLGInfo();

            string sql = "select * from GateLGInfo where LGID=@LGID order by LGNo";

            SqlParameter sqlpara = new SqlParameter("@LGID",LGID);

            DataTable dt = LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);

            // Each matching row overwrites the model, so the last row read wins. IfUp is not read
            // here.
            foreach (DataRow dr in dt.Rows)
            {
                lgModel.LGID = dr["LGID"].ToString();
                lgModel.LGName = dr["LGName"].ToString();
                lgModel.LGNO = Convert.ToInt32(dr["LGNO"]);
                lgModel.Remark = dr["Remark"].ToString();
                // A direct cast: GateLG must hold binary data, and a DBNull value makes it throw
                // InvalidCastException.
                lgModel.GateLG = (byte[])dr["GateLG"];
                lgModel.DevID = dr["DevID"].ToString();
            }

            return lgModel;
        }

        /// <summary>
        /// 获取联动序号
        /// </summary>
        /// <param name="lgNo">lgNo</param>
        /// <param name="DevID">DevID</param>
        /// <param name="sqlconnection">sql数据链接</param>
        /// <param name="oleconnection">ole数据链接</param>
        /// <returns></returns>
        public static int GetGateLGNoByLgNo(int lgNo,string DevID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Unlike the channel and area counts, this one is scoped to a device. The same LGNo on
            // another device is not counted.
            string sql = "select count(LGNo) from GateLGInfo where LGNo=@LGNo and DevID=@DevID";

            SqlParameter[] sqlpara ={new SqlParameter("@LGNo",lgNo),
                                     new SqlParameter("@DevID",DevID)};

            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection,sqlpara));
        }

        /// <summary>
        /// 获取联动序号
        /// </summary>
        /// <param name="sqlconnection">sql数据链接</param>
        /// <param name="oleconnection">ole数据链接</param>
        /// <returns>联动数</returns>
        public static int GetGateLGNo(SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Takes the largest LGNo across all devices with the same top-1-descending pattern as
            // GetGateAgNo. For example, with 2 and 9 present it returns 9.
            string sql = "select top 1 LGNo from GateLGInfo order by LGNo desc";

            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 根据联动ID获取联动其多通道
        /// </summary>
        /// <param name="LGID">LGID</param>
        /// <param name="sqlconnection">sql联</param>
        /// <param name="oleconnection">ole连</param>
        /// <returns>列表</returns>
        public static DataTable GetGateLGAGByLGID(string LGID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Joins GateLG_AG to GateAGInfo and lists the channels attached to one linkage in
            // channel-number order. The AGID column comes from the channel table (b).
            string sql = "select AGName,AGNo,Remark,b.AGID,DevID from GateLG_AG as a inner join GateAGInfo as b on a.AGID=b.AGID where a.LGID=@LGID order by AGNo";

            SqlParameter sqlpara = new SqlParameter("@LGID", LGID);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }
        #endregion

        #region 权限操作
        /// <summary>
        /// 获取通道人员数据
        /// </summary>
        /// <param name="AGNo">通道序号</param>
        /// <param name="sqlconnection">sql连接对象</param>
        /// <param name="oleconnection">ole连接对象</param>
        /// <returns>人数据</returns>
        public static DataTable GetGatePersonByAgNo(int AGNo, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Selects people by the channel number stored in PersonInfo.CGateAg rather than
            // through the PerGateAGInfo link table. InsertGateAG, UpdateAG and DeleteAG(string[])
            // keep both in step.
            string sql = "select * from PersonInfo where CGateAg=@CGateAg";

            SqlParameter sqlpara = new SqlParameter("@CGateAg", AGNo);

            return LinkServer.IFLinkTypeTable(sql,sqlpara, sqlconnection, oleconnection);
        }
        #endregion

        #endregion

        #region  添加方法
        #region 添加通道
        /// <summary>
        /// 插入通道数据
        /// </summary>
        /// <param name="gateaginfo">通道数据</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>插入数量</returns>
        public static int InsertAG(GateAGInfo gateaginfo, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Inserts the channel row only. No PerGateAGInfo links are written and PersonInfo is
            // not touched; InsertGateAG does both in one transaction.
            string sql = "insert into GateAGInfo(AGID,AGName,AGNo,Remark,DevID,GateAG,IfUp) values(@AGID,@AGName,@AGNo,@Remark,@DevID,@GateAG,@IfUp)";

            SqlParameter[] sqlpara ={new SqlParameter("@AGID",gateaginfo.AGID),
                                   new SqlParameter("@AGName",gateaginfo.AGName),
                                   new SqlParameter("@AGNo",gateaginfo.AGNo),
                                   new SqlParameter("@Remark",gateaginfo.Remark),
                                   new SqlParameter("@DevID",gateaginfo.DevID),
                                   new SqlParameter("@GateAG",gateaginfo.GateAG),
                                   new SqlParameter("@IfUp",gateaginfo.IfUp)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }

        /// <summary>
        /// 插入通道数据
        /// </summary>
        /// <param name="gateaginfo">通道数据</param>
        /// <param name="perGateAgList">通道的人员数据</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>是否成功</returns>
        public static bool InsertGateAG(GateAGInfo gateaginfo, IList<PerGateAGInfo> perGateAgList, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // The branch is chosen by DataConStr.LinkType; "access" takes OLE DB and any other
            // value takes SQL Server. The caller's matching connection must already be open,
            // because BeginTransaction needs an open connection.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                // BeginTransaction is called outside the try block. A failure here, such as a
                // closed connection, therefore propagates to the caller instead of returning
                // false.
                System.Data.OleDb.OleDbTransaction tranaction = oleconnection.BeginTransaction();

                try
                {
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();

                    cmd.Connection = oleconnection;

                    // The command must be enlisted in the transaction. Otherwise its statements
                    // would not roll back with the others.
                    cmd.Transaction = tranaction;

                   

                    sql = "Insert into GateAGInfo(AGID,AGName,AGNo,Remark,DevID,GateAG,IfUp) values(@AGID,@AGName,@AGNo,@Remark,@DevID,@GateAG,@IfUp)";

                    cmd.CommandText = sql;

                    // The OLE DB provider binds parameters by position, not by name. The
                    // AddWithValue calls must therefore follow the order of the placeholders in
                    // the SQL text.
                    cmd.Parameters.AddWithValue("@AGID", gateaginfo.AGID);
                    cmd.Parameters.AddWithValue("@AGName",gateaginfo.AGName);
                    cmd.Parameters.AddWithValue("@AGNo",gateaginfo.AGNo);
                    cmd.Parameters.AddWithValue("@Remark",gateaginfo.Remark);
                    cmd.Parameters.AddWithValue("@DevID",gateaginfo.DevID);
                    cmd.Parameters.AddWithValue("@GateAG",gateaginfo.GateAG);
                    cmd.Parameters.AddWithValue("@IfUp",gateaginfo.IfUp);

                    cmd.ExecuteNonQuery();

                    // Clearing stops the next statement from inheriting these seven values. Under
                    // positional binding, leftover values would shift onto the wrong placeholders.
                    cmd.Parameters.Clear();

                    // Each list entry adds one link row and then stamps the person's CGateAg. The
                    // link uses the entry's own AGNo, not gateaginfo.AGNo, so entries must carry
                    // the new channel's number.
                    foreach (PerGateAGInfo perAgInfo in perGateAgList)
                    {
                        sql = "Insert into PerGateAGInfo(AGNO,PerID,WUserID) values(@AGNO,@PerID,@WUserID)";
                        cmd.CommandText = sql;
                        
                        cmd.Parameters.AddWithValue("@AGNo",perAgInfo.AGNo);
                        cmd.Parameters.AddWithValue("@PerID",perAgInfo.PerID);
                        cmd.Parameters.AddWithValue("@WUserID",perAgInfo.WUserID);
                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();

                        // CGateAg holds a single channel number per person. If the same PerID
                        // appears twice in the list, the later entry's AGNo remains.
                        sql = "Update PersonInfo set CGateAg=@CGateAg where PerID=@PerID";

                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@CGateAg",perAgInfo.AGNo);
                        cmd.Parameters.AddWithValue("@PerID",perAgInfo.PerID);
                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    // The commit happens only after the channel row and every person's link and
                    // update have succeeded. Any exception before it skips the commit.
                    tranaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    // sql holds the text of the last statement assigned before the failure, so the
                    // log records which step was in progress, next to the method signature and the
                    // time.
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.InsertGateAG(GateAGInfo,IList<PerGateAGInfo>,SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    // The rollback undoes the channel insert and any link rows and person updates
                    // already made in this call.
                    tranaction.Rollback();

                    return false;
                }
            }
            else
            {
                // SQL Server path, taken for any LinkType other than "access". It runs the same
                // statements in the same order inside a SqlTransaction.
                string sql = string.Empty;

                SqlTransaction tranaction = sqlconnection.BeginTransaction();

                try
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.Connection = sqlconnection;

                    // SqlClient requires the command's Transaction to be set while its connection
                    // has a pending local transaction, so this assignment is needed for
                    // ExecuteNonQuery to run.
                    cmd.Transaction = tranaction;



                    sql = "Insert into GateAGInfo(AGID,AGName,AGNo,Remark,DevID,GateAG,IfUp) values(@AGID,@AGName,@AGNo,@Remark,@DevID,@GateAG,@IfUp)";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@AGID", gateaginfo.AGID);
                    cmd.Parameters.AddWithValue("@AGName", gateaginfo.AGName);
                    cmd.Parameters.AddWithValue("@AGNo", gateaginfo.AGNo);
                    cmd.Parameters.AddWithValue("@Remark", gateaginfo.Remark);
                    cmd.Parameters.AddWithValue("@DevID", gateaginfo.DevID);
                    cmd.Parameters.AddWithValue("@GateAG", gateaginfo.GateAG);
                    cmd.Parameters.AddWithValue("@IfUp", gateaginfo.IfUp);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    // As in the OLE DB branch, each person gets a link row carrying the entry's
                    // AGNo and then a CGateAg update.
                    foreach (PerGateAGInfo perAgInfo in perGateAgList)
                    {
                        sql = "Insert into PerGateAGInfo(AGNO,PerID,WUserID) values(@AGNO,@PerID,@WUserID)";
                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@AGNo", perAgInfo.AGNo);
                        cmd.Parameters.AddWithValue("@PerID", perAgInfo.PerID);
                        cmd.Parameters.AddWithValue("@WUserID", perAgInfo.WUserID);
                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();

                        sql = "Update PersonInfo set CGateAg=@CGateAg where PerID=@PerID";

                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@CGateAg", perAgInfo.AGNo);
                        cmd.Parameters.AddWithValue("@PerID", perAgInfo.PerID);
                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    // The commit is reached only when every statement has succeeded. On an
                    // exception the catch block logs, rolls back and returns false.
                    tranaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.InsertGateAG(GateAGInfo,IList<PerGateAGInfo>,SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    tranaction.Rollback();

                    return false;
                }
            }
        }

        /// <summary>
        /// 插入全部闸机权限信息
        /// </summary>
        /// <param name="gatetz">权限区域</param>
        /// <param name="tzdetail">区域权限明细</param>
        /// <param name="gateag">通道</param>
        /// <param name="gatelg">联动信息</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>是否成功</returns>
        public static bool InsertGate(IList<RKEDateInfo> gatetz, IList<RKEDateDetail> tzdetail, IList<GateAGInfo> gateag, IList<GateLGInfo> gatelg,SqlConnection sqlconnection,System.Data.OleDb.OleDbConnection oleconnection)
        {
            // result stays false unless every table is written. It also stays false when
            // LinkServer.LinkType is neither "access" nor "sql", in which case no database work is
            // done.
            bool result = false;

            // This method switches on LinkServer.LinkType, while the transactional methods in this
            // class switch on DataConStr.LinkType.
            if (LinkServer.LinkType == "access")
            {
                // This method opens its own connection from LinkServer.ConnString. The two
                // connection parameters are not used here.
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(LinkServer.ConnString);

                try
                {
                    conn.Open();

                    #region 区域信息
                    DataSet dataSet = new DataSet();
                    string strSql = "select * from RKEDateInfo";
                    // The adapter's SELECT * gives the schema from which the command builder
                    // attached on the next line derives the INSERT that Update sends.
                    System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(strSql, conn);
                    // asbuilder is never read afterwards. Constructing it is what attaches the
                    // generated commands to the adapter, so it must stay before Update.
                    System.Data.OleDb.OleDbCommandBuilder asbuilder = new System.Data.OleDb.OleDbCommandBuilder(adapter);
                    // Fill loads the whole existing table into memory. The rows only provide the
                    // schema for NewRow, but their number adds to the load cost.
                    adapter.Fill(dataSet);
                    foreach (RKEDateInfo tz in gatetz)
                    {
                        // NewRow gives a row with the table's columns. Once added, it is marked
                        // Added, so Update inserts only the new rows and leaves the loaded ones
                        // unchanged.
                        DataRow dr = dataSet.Tables[0].NewRow();

                        dr["RKEID"] = tz.RKEID;
                        dr["RKEName"] = tz.RKEName;
                        dr["RKENo"] = tz.RKENo;
                        dr["Remark"] = tz.Remark;
                        dr["DevID"] = tz.DevID;
                        dr["IfUp"] = tz.IfUp;

                        dataSet.Tables[0].Rows.Add(dr);
                    }
                    // Writes this table before the next one starts. The four Update calls do not
                    // share a transaction, so tables written earlier keep their rows if a later
                    // step throws.
                    adapter.Update(dataSet);

                    #endregion

                    // Empties the first DataSet. The variable is then pointed at a fresh DataSet
                    // before the next Fill.
                    dataSet.Clear();
                    #region 区域明细

                    strSql = "select * from RKEDateDetail";

                    adapter = new System.Data.OleDb.OleDbDataAdapter(strSql, conn);

                    asbuilder = new System.Data.OleDb.OleDbCommandBuilder(adapter);

                    dataSet = new DataSet();

                    adapter.Fill(dataSet);

                    foreach (RKEDateDetail detail in tzdetail)
                    {
                        DataRow dr = dataSet.Tables[0].NewRow();

                        // RKEDelID is taken from the item, not generated here, so the caller must
                        // give each detail a distinct key.
                        dr["RKEDelID"] = detail.RKEDelID;
                        dr["RKEID"] = detail.RKEID;
                        dr["DateContent"] = detail.DateContent;
                        // The StartTime column is filled from the StatTime property. The same
                        // mapping appears in every detail insert in this class.
                        dr["StartTime"] = detail.StatTime;
                        dr["EndTime"] = detail.EndTime;

                        dataSet.Tables[0].Rows.Add(dr);
                    }

                    adapter.Update(dataSet);


                    #endregion
                    #region 通道信息
                    strSql = "select * from GateAGInfo";
                    adapter = new System.Data.OleDb.OleDbDataAdapter(strSql, conn);
                    asbuilder = new System.Data.OleDb.OleDbCommandBuilder(adapter);
                    dataSet = new DataSet();
                    adapter.Fill(dataSet);

                    // Channel rows are added the same way. GateAG is stored as given in the item.
                    foreach (GateAGInfo ag in gateag)
                    {
                        DataRow dr = dataSet.Tables[0].NewRow();

                        dr["AGID"] = ag.AGID;
                        dr["AGName"] = ag.AGName;
                        dr["AGNo"] = ag.AGNo;
                        dr["Remark"] = ag.Remark;
                        dr["DevID"] = ag.DevID;
                        dr["GateAg"] = ag.GateAG;
                        dr["IfUp"] = ag.IfUp;
                        dataSet.Tables[0].Rows.Add(dr);
                    }

                    adapter.Update(dataSet);
                    #endregion

                    #region 联动信息
                    strSql = "select * from GateLGInfo";
                    adapter = new System.Data.OleDb.OleDbDataAdapter(strSql, conn);
                    asbuilder = new System.Data.OleDb.OleDbCommandBuilder(adapter);
                    dataSet = new DataSet();
                    adapter.Fill(dataSet);

                    // Linkage rows include DevID and IfUp here, whereas InsertLG writes neither
                    // column.
                    foreach (GateLGInfo lg in gatelg)
                    {
                        DataRow dr = dataSet.Tables[0].NewRow();

                        dr["LGID"] = lg.LGID;
                        dr["LGName"] = lg.LGName;
                        dr["LGNo"] = lg.LGNO;
                        dr["Remark"] = lg.Remark;
                        dr["DevID"] = lg.DevID;
                        dr["GateLG"] = lg.GateLG;
                        dr["IfUp"] = lg.IfUp;
                        dataSet.Tables[0].Rows.Add(dr);
                    }

                    adapter.Update(dataSet);
                    #endregion

                    // Set only after all four tables are written.
                    result = true;
                }
                catch (Exception ex)
                {
                    // The exception is not logged here. The caller sees only false and cannot tell
                    // which table failed.
                    result = false;
                }
                finally
                {
                    // The connection this method opened is closed here on success and on failure
                    // alike.
                    conn.Close();
                }
            }
            else if (LinkServer.LinkType == "sql")
            {
                SqlConnection conn = new SqlConnection(LinkServer.ConnString);

                try
                {
                    conn.Open();

                    #region 区域信息
                    DataSet dataSet = new DataSet();
                    string strSql = "select * from RKEDateInfo";
                    SqlDataAdapter adapter = new SqlDataAdapter(strSql, conn);
                    // As in the OLE DB branch, building the SqlCommandBuilder supplies the INSERT
                    // command that adapter.Update needs.
                    SqlCommandBuilder asbuilder = new SqlCommandBuilder(adapter);
                    adapter.Fill(dataSet);
                    foreach (RKEDateInfo tz in gatetz)
                    {
                        DataRow dr = dataSet.Tables[0].NewRow();

                        dr["RKEID"] = tz.RKEID;
                        dr["RKEName"] = tz.RKEName;
                        dr["RKENo"] = tz.RKENo;
                        dr["Remark"] = tz.Remark;
                        dr["DevID"] = tz.DevID;
                        dr["IfUp"] = tz.IfUp;

                        dataSet.Tables[0].Rows.Add(dr);
                    }
                    // Inserts only the rows added above, because the rows loaded by Fill are
                    // unchanged.
                    adapter.Update(dataSet);

                    #endregion

                    dataSet.Clear();
                    #region 区域明细

                    strSql = "select * from RKEDateDetail";

                    adapter = new SqlDataAdapter(strSql, conn);

                    asbuilder = new SqlCommandBuilder(adapter);

                    dataSet = new DataSet();

                    adapter.Fill(dataSet);

                    foreach (RKEDateDetail detail in tzdetail)
                    {
                        DataRow dr = dataSet.Tables[0].NewRow();

                        dr["RKEDelID"] = detail.RKEDelID;
                        dr["RKEID"] = detail.RKEID;
                        dr["DateContent"] = detail.DateContent;
                        dr["StartTime"] = detail.StatTime;
                        dr["EndTime"] = detail.EndTime;

                        dataSet.Tables[0].Rows.Add(dr);
                    }

                    // Writes the detail rows. Each adapter.Update stands on its own, with no
                    // enclosing transaction.
                    adapter.Update(dataSet);
                    #endregion
                    #region 通道信息
                    strSql = "select * from GateAGInfo";
                    adapter = new SqlDataAdapter(strSql, conn);
                    asbuilder = new SqlCommandBuilder(adapter);
                    dataSet = new DataSet();
                    adapter.Fill(dataSet);

                    foreach (GateAGInfo ag in gateag)
                    {
                        DataRow dr = dataSet.Tables[0].NewRow();

                        dr["AGID"] = ag.AGID;
                        dr["AGName"] = ag.AGName;
                        dr["AGNo"] = ag.AGNo;
                        dr["Remark"] = ag.Remark;
                        dr["DevID"] = ag.DevID;
                        dr["GateAg"] = ag.GateAG;
                        dr["IfUp"] = ag.IfUp;
                        dataSet.Tables[0].Rows.Add(dr);
                    }

                    adapter.Update(dataSet);
                    #endregion

                    #region 联动信息
                    strSql = "select * from GateLGInfo";
                    adapter = new SqlDataAdapter(strSql, conn);
                    asbuilder = new SqlCommandBuilder(adapter);
                    dataSet = new DataSet();
                    adapter.Fill(dataSet);

                    foreach (GateLGInfo lg in gatelg)
                    {
                        DataRow dr = dataSet.Tables[0].NewRow();

                        dr["LGID"] = lg.LGID;
                        dr["LGName"] = lg.LGName;
                        dr["LGNo"] = lg.LGNO;
                        dr["Remark"] = lg.Remark;
                        dr["DevID"] = lg.DevID;
                        dr["GateLG"] = lg.GateLG;
                        dr["IfUp"] = lg.IfUp;
                        dataSet.Tables[0].Rows.Add(dr);
                    }

                    adapter.Update(dataSet);
                    #endregion
                    // Reached only when all four updates have completed.
                    result = true;
                }
                catch (Exception ex)
                {
                    result = false;
                }
                finally
                {
                    conn.Close();
                }
            }

            // Returns true only when every table was written through one of the two recognised
            // link types.
            return result;
        }


        #endregion

        #region 添加区域

        /// <summary>
        /// 插入区域数据
        /// </summary>
        /// <param name="gatetz">区域数据</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>插入数量</returns>
        public static int InsertTZ(RKEDateInfo gatetz, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Single-row area insert using the model's own RKEID. No detail rows are written.
            string sql = "insert into RKEDateInfo(RKEID,RKEName,RKENo,Remark,DevID,IfUp) values(@RKEID,@RKEName,@RKENo,@Remark,@DevID,@IfUp)";

            SqlParameter[] sqlpara ={new SqlParameter("@RKEID",gatetz.RKEID),
                                   new SqlParameter("@RKEName",gatetz.RKEName),
                                   new SqlParameter("@RKENo",gatetz.RKENo),
                                   new SqlParameter("@Remark",gatetz.Remark),
                                   new SqlParameter("@DevID",gatetz.DevID),
                                   new SqlParameter("@IfUp",gatetz.IfUp)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection,sqlpara);

        }

        /// <summary>
        /// 插入区域和明细数据
        /// </summary>
        /// <param name="gatetz">区域数据</param>
        /// <param name="RKEDetail">明细数据</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>是否成功</returns>
        public static bool InsertTZ(RKEDateInfo gatetz, IList<RKEDateDetail> RKEDetail, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Inserts one area and all its time details in one transaction on the caller's open
            // connection, choosing OLE DB for "access" and SQL Server otherwise.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                System.Data.OleDb.OleDbTransaction transaction = oleconnection.BeginTransaction();

                try
                {
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();

                    cmd.Connection = oleconnection;

                    cmd.Transaction = transaction;

                    sql = "insert into RKEDateInfo(RKEID,RKEName,RKENo,Remark,DevID,IfUp) values(@RKEID,@RKEName,@RKENo,@Remark,@DevID,@IfUp)";

                    cmd.CommandText = sql;



                    cmd.Parameters.AddWithValue("@RKEID", gatetz.RKEID);

                    cmd.Parameters.AddWithValue("@RKEName", gatetz.RKEName);

                    cmd.Parameters.AddWithValue("@RKENo", gatetz.RKENo);

                    cmd.Parameters.AddWithValue("@Remark", gatetz.Remark);

                    cmd.Parameters.AddWithValue("@DevID", gatetz.DevID);

                    cmd.Parameters.AddWithValue("@IfUp", gatetz.IfUp);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    // The detail statement is set once before the loop, because only the parameter
                    // values change from row to row.
                    sql = "insert into RKEDateDetail(RKEDelID,RKEID,DateContent,StartTime,EndTime) values(@RKEDelID,@RKEID,@DateContent,@StatTime,@EndTime)";

                    cmd.CommandText = sql;

                    foreach (RKEDateDetail detail in RKEDetail)
                    {
                        // Each detail's RKEID comes from the detail item, not from gatetz. To
                        // attach to the new area, the items must carry gatetz.RKEID.
                        cmd.Parameters.AddWithValue("@RKEDelID", detail.RKEDelID);

                        cmd.Parameters.AddWithValue("@RKEID", detail.RKEID);

                        cmd.Parameters.AddWithValue("@DateContent", detail.DateContent);

                        cmd.Parameters.AddWithValue("@StatTime", detail.StatTime);

                        cmd.Parameters.AddWithValue("@EndTime", detail.EndTime);

                        cmd.ExecuteNonQuery();

                        // Clearing after each row keeps exactly five parameters on the command.
                        // Without it the next iteration would add a second set, and positional OLE
                        // DB binding would pick up stale values.
                        cmd.Parameters.Clear();
                    }

                    // The area and its details become visible together. An exception in any row
                    // rolls back the area as well.
                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.InsertTZ(RKEDateInfo,IList<RKEDateDetail>,SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
            else
            {
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.Connection = sqlconnection;

                    cmd.Transaction = transaction;

                    sql = "insert into RKEDateInfo(RKEID,RKEName,RKENo,Remark,DevID,IfUp) values(@RKEID,@RKEName,@RKENo,@Remark,@DevID,@IfUp)";

                    cmd.CommandText = sql;



                    cmd.Parameters.AddWithValue("@RKEID", gatetz.RKEID);

                    cmd.Parameters.AddWithValue("@RKEName", gatetz.RKEName);

                    cmd.Parameters.AddWithValue("@RKENo", gatetz.RKENo);

                    cmd.Parameters.AddWithValue("@Remark", gatetz.Remark);

                    cmd.Parameters.AddWithValue("@DevID", gatetz.DevID);

                    cmd.Parameters.AddWithValue("@IfUp", gatetz.IfUp);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    sql = "insert into RKEDateDetail(RKEDelID,RKEID,DateContent,StartTime,EndTime) values(@RKEDelID,@RKEID,@DateContent,@StatTime,@EndTime)";

                    cmd.CommandText = sql;

                    // The SQL Server loop mirrors the OLE DB one: five parameters per detail, one
                    // insert, then a clear.
                    foreach (RKEDateDetail detail in RKEDetail)
                    {
                        cmd.Parameters.AddWithValue("@RKEDelID", detail.RKEDelID);

                        cmd.Parameters.AddWithValue("@RKEID", detail.RKEID);

                        cmd.Parameters.AddWithValue("@DateContent", detail.DateContent);

                        cmd.Parameters.AddWithValue("@StatTime", detail.StatTime);

                        cmd.Parameters.AddWithValue("@EndTime", detail.EndTime);

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    // Commits the area and all details as one unit.
                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.InsertTZ(RKEDateInfo,IList<RKEDateDetail>,SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
        }

        /// <summary>
        /// 插入权限
        /// </summary>
        /// <param name="gatetz">权限区域对象</param>
        /// <param name="RKEID">id</param>
        /// <param name="sqlconnection">sqlconn</param>
        /// <param name="oleconnection">oleconn</param>
        /// <returns>插入数量</returns>
        public static int InsertTZ(RKEDateInfo gatetz,string RKEID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Same insert as InsertTZ(RKEDateInfo), but the key comes from the RKEID argument, so
            // gatetz.RKEID is ignored.
            string sql = "insert into RKEDateInfo(RKEID,RKEName,RKENo,Remark,DevID,IfUp) values(@RKEID,@RKEName,@RKENo,@Remark,@DevID,@IfUp)";

            SqlParameter[] sqlpara ={new SqlParameter("@RKEID",RKEID),
                                   new SqlParameter("@RKEName",gatetz.RKEName),
                                   new SqlParameter("@RKENo",gatetz.RKENo),
                                   new SqlParameter("@Remark",gatetz.Remark),
                                   new SqlParameter("@DevID",gatetz.DevID),
                                   new SqlParameter("@IfUp",gatetz.IfUp)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection,sqlpara);
        }

        #endregion

        #region 添加权限明细
        /// <summary>
        /// 插入区域权限数据
        /// </summary>
        /// <param name="detail">区域权限</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns></returns>
        public static int InsertTZDetail(RKEDateDetail detail, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Inserts one detail row with its given key. The @StatTime placeholder feeds the
            // StartTime column.
            string sql = "insert into RKEDateDetail(RKEDelID,RKEID,DateContent,StartTime,EndTime) values(@RKEDelID,@RKEID,@DateContent,@StatTime,@EndTime)";

            SqlParameter[] sqlpara ={new SqlParameter("@RKEDelID",detail.RKEDelID),
                                     new SqlParameter("@RKEID",detail.RKEID),
                                     new SqlParameter("@DateContent",detail.DateContent),
                                     new SqlParameter("@StatTime",detail.StatTime),
                                     new SqlParameter("@EndTime",detail.EndTime)};


            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection,sqlpara);
        }

        /// <summary>
        /// 插入权限区域
        /// </summary>
        /// <param name="detail">权限区域对象</param>
        /// <param name="RKEID">RKEID</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>插入数量</returns>
        public static int InsertTZDetail(RKEDateDetail detail, string RKEID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            string sql = "insert into RKEDateDetail(RKEDelID,RKEID,DateContent,StartTime,EndTime) values(@RKEDelID,@RKEID,@DateContent,@StatTime,@EndTime)";

            // A fresh GUID becomes the detail key and the RKEID argument replaces detail.RKEID.
            // Callers therefore need neither value filled in.
            SqlParameter[] sqlpara ={new SqlParameter("@RKEDelID",Guid.NewGuid().ToString()),
                                     new SqlParameter("@RKEID",RKEID),
                                     new SqlParameter("@DateContent",detail.DateContent),
                                     new SqlParameter("@StatTime",detail.StatTime),
                                     new SqlParameter("@EndTime",detail.EndTime)};
    

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }

        /// <summary>
        /// 插入权限区域明细
        /// </summary>
        /// <param name="detail">权限区域可分list</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>插入数量</returns>
        public static int InsertTZDetail(IList<RKEDateDetail> detail, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Builds one multi-row INSERT of the form header + SELECT ... UNION ALL SELECT ....
            // With an empty list the loop appends nothing and only the header is sent.
            string sql = "insert into RKEDateDetail(RKEDelID,RKEID,DateContent,StartTime,EndTime) ";

            for (int i = 0; i < detail.Count; i++)
            {
                // Every item but the last ends with "union all". For example, two items give "...
                // select 'a','r','x',t1,t2 union all select 'b','r','y',t3,t4 ".
                if (i + 1 == detail.Count)
                {
                    // The three text fields are quoted and passed through SqlText. StatTime and
                    // EndTime are written unquoted, as string.Format renders them.
                    sql += string.Format(" select '{0}','{1}','{2}',{3},{4} ", SqlText(detail[i].RKEDelID), SqlText(detail[i].RKEID), SqlText(detail[i].DateContent), detail[i].StatTime, detail[i].EndTime);
                }
                else
                {
                     sql += string.Format(" select '{0}','{1}','{2}',{3},{4} union all", SqlText(detail[i].RKEDelID), SqlText(detail[i].RKEID), SqlText(detail[i].DateContent), detail[i].StatTime, detail[i].EndTime);
                }
            }

            

            // The text has no placeholders, so the overload without parameters is used. All values
            // are already in the string.
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除区域数据
        /// </summary>
        /// <param name="rekID">区域ID</param>
        /// <param name="sqlconnection">sql</param>
        /// <param name="oleconnection">ole</param>
        /// <returns>执行数量</returns>
        public static int DeleteTZDetail(string rekID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Removes every time row of one area while keeping the RKEDateInfo row itself.
            string sql = "delete from RKEDateDetail where RKEID=@RKEID";

            SqlParameter sqlpara = new SqlParameter("@RKEID",rekID);

            return LinkServer.IFLinkType(sql,sqlpara, sqlconnection, oleconnection);
        }
        #endregion

        #region 添加联动信息

        /// <summary>
        /// 插入联动数据
        /// </summary>
        /// <param name="gatelginfo">gatelginfo</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>插入数量</returns>
        public static int InsertLG(GateLGInfo gatelginfo,SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Writes five columns. DevID and IfUp are not set here, unlike in InsertGate's linkage
            // step.
            string sql = "insert into GateLGInfo(LGID,LGName,LGNo,Remark,GateLG) values(@LGID,@LGName,@LGNO,@Remark,@GateLG)";

            SqlParameter[] sqlpara ={new SqlParameter("@LGID",gatelginfo.LGID),
                                        new SqlParameter("@LGName",gatelginfo.LGName),
                                        new SqlParameter("@LGNO",gatelginfo.LGNO),
                                        new SqlParameter("@Remark",gatelginfo.Remark),
                                        new SqlParameter("@GateLG",gatelginfo.GateLG)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }

        /// <summary>
        /// 更新LG数据
        /// </summary>
        /// <param name="gatelginfo">gatelginfo</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>执行数量</returns>
        public static int UpdateLG(GateLGInfo gatelginfo, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Changes a linkage by LGID. DevID and IfUp keep their values; UpdateLgIfUp changes
            // IfUp on its own.
            string sql = "Update GateLGInfo set LGName=@LGName,LGNo=@LGNO,Remark=@Remark,GateLG=@GateLG where LGID=@LGID";

            SqlParameter[] sqlpara ={new SqlParameter("@LGName",gatelginfo.LGName),
                                   new SqlParameter("@LGNO",gatelginfo.LGNO),
                                   new SqlParameter("@Remark",gatelginfo.Remark),
                                   new SqlParameter("@GateLG",gatelginfo.GateLG),
                                   new SqlParameter("@LGID",gatelginfo.LGID)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }

        /// <summary>
        /// 删除联动信息
        /// </summary>
        /// <param name="lgID">LGID</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>执行数量</returns>
        public static int DeleteLG(string lgID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes one linkage row. GateLG_AG links for that LGID are not removed here;
            // DeleteLG_AG does that.
            string sql = "delete from GateLGInfo where LGID=@LGID";

            SqlParameter sqlpara = new SqlParameter("@LGID", lgID);

            return LinkServer.IFLinkType(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除联动信息
        /// </summary>
        /// <param name="LGIDArray">LGIDArray</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>是否成功</returns>
        public static bool DeleteLG(string[] LGIDArray, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes several linkages in one transaction on the caller's open connection. An
            // empty array commits nothing and returns true.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                System.Data.OleDb.OleDbTransaction transaction = oleconnection.BeginTransaction();

                try
                {
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();

                    cmd.Connection = oleconnection;

                    cmd.Transaction = transaction;

                    sql = "Delete from GateLGInfo where LGID=@LGID";

                    cmd.CommandText = sql;

                    // The command text is fixed, so each iteration binds one LGID, executes and
                    // clears the parameter before the next ID.
                    for (int i = 0; i < LGIDArray.Count(); i++)
                    {
                        cmd.Parameters.AddWithValue("@LGID", LGIDArray[i]);

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    // Either every listed linkage is deleted or, after a failure, none are.
                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.DeleteLG(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
            else
            {
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.Connection = sqlconnection;

                    cmd.Transaction = transaction;

                    sql = "Delete from GateLGInfo where LGID=@LGID";

                    cmd.CommandText = sql;

                    for (int i = 0; i < LGIDArray.Count(); i++)
                    {
                        cmd.Parameters.AddWithValue("@LGID", LGIDArray[i]);

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.DeleteLG(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
        }

        /// <summary>
        /// 删除联动信息
        /// </summary>
        /// <param name="DevID">DevID</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>执行数量</returns>
        public static int DeleteLGByDevID(string DevID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes every linkage of one device in a single statement.
            string sql = "delete from GateLGInfo where DevID=@DevID";

            SqlParameter sqlpara = new SqlParameter("@DevID",DevID);

            return LinkServer.IFLinkType(sql,sqlpara,sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除联动
        /// </summary>
        /// <param name="LGNO">lgno</param>
        /// <param name="DevID">DevID</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>执行数量</returns>
        public static int DeleteLG(int LGNO, string DevID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes the linkage with this number on this device only. The same LGNo on other
            // devices is untouched.
            string sql = "delete from GateLGInfo where LGNo=@LGNo and DevID=@DevID";

            SqlParameter[] sqlpara ={new SqlParameter("@LGNo",LGNO),
                                   new SqlParameter("@DevID",DevID)};


            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }
        #endregion

        #region 添加权限品牌

        /// <summary>
        /// 插入权限品牌
        /// </summary>
        /// <param name="ag_tz">zhongjian</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>插入数量</returns>
        public static int InsertAG_TZ(IList<GateAG_TZ> ag_tz, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Builds one multi-row insert into the channel-to-area link table, using the same
            // UNION ALL pattern as InsertTZDetail(IList).
            string sql = "insert into GateAg_TZ(AGTZID,AGID,TZID)";

            for (int i = 0; i < ag_tz.Count; i++)
            {
                // The last item ends without "union all". For two items the text is header + "
                // select 'k1','a1','z1' union all select 'k2','a1','z2' ".
                if (i + 1 == ag_tz.Count)
                {
                    sql += string.Format(" select '{0}','{1}','{2}' ", SqlText(ag_tz[i].AGTZID), SqlText(ag_tz[i].AGID), SqlText(ag_tz[i].TZID));
                }
                else
                {
                    sql += string.Format(" select '{0}','{1}','{2}' union all", SqlText(ag_tz[i].AGTZID), SqlText(ag_tz[i].AGID), SqlText(ag_tz[i].TZID));
                }
            }

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 添加联动品牌
        /// </summary>
        /// <param name="LG_Ag">lG_Ag</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>插入数量</returns>
        public static int InsertLG_AG(IList<GateLG_AG> LG_Ag, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Same UNION ALL batch for the linkage-to-channel link table. Each item gives one
            // SELECT of three quoted, escaped values.
            string sql = "insert into GateLG_AG(LGAGID,LGID,AGID)";

            for (int i = 0; i < LG_Ag.Count; i++)
            {
                if (i + 1 == LG_Ag.Count)
                {
                    sql += string.Format(" select '{0}','{1}','{2}' ", SqlText(LG_Ag[i].LGAGID), SqlText(LG_Ag[i].LGID), SqlText(LG_Ag[i].AGID));
                }
                else
                {
                    sql += string.Format(" select '{0}','{1}','{2}' union all", SqlText(LG_Ag[i].LGAGID), SqlText(LG_Ag[i].LGID), SqlText(LG_Ag[i].AGID));
                }
            }

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除权限品牌
        /// </summary>
        /// <param name="AgID">AgID</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>执行数量</returns>
        public static int DeleteAG_TZ(string AgID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Removes all area links of one channel. Combined with InsertAG_TZ, this lets a caller
            // replace a channel's area set.
            string sql = "delete from GateAg_TZ where AGID=@AGID";

            SqlParameter sqlpara = new SqlParameter("@AGID", AgID);

            return LinkServer.IFLinkType(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除联动品牌
        /// </summary>
        /// <param name="LGID">LGID</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>执行数量</returns>
        public static int DeleteLG_AG(string LGID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Removes all channel links of one linkage. The GateLG_AG rows are matched by LGID.
            string sql = "delete from GateLG_AG where LGID=@LGID";

            SqlParameter sqlpara = new SqlParameter("@LGID", LGID);

            return LinkServer.IFLinkType(sql,sqlpara, sqlconnection, oleconnection);
        }
        #endregion
        #endregion

        #region 更新方法
        #region 更新区域

        /// <summary>
        /// 更新区域
        /// </summary>
        /// <param name="gatetz">区域</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns></returns>
        public static int UpdateTZ(RKEDateInfo gatetz, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Updates the area's name, number, remark and IfUp by RKEID. DevID is left as it is.
            string sql = "update RKEDateInfo set RKEName=@RKEName,RKENo=@RKENo,Remark=@Remark,IfUp=@IfUp where RKEID=@RKEID";

            SqlParameter[] sqlpara ={new SqlParameter("@RKEName",gatetz.RKEName),
                                   new SqlParameter("@RKENo",gatetz.RKENo),
                                   new SqlParameter("@Remark",gatetz.Remark),
                                   new SqlParameter("@IfUp", gatetz.IfUp),
                                   new SqlParameter("@RKEID",gatetz.RKEID)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }

        /// <summary>
        /// 更新区域权限
        /// </summary>
        /// <param name="gatetz">区域</param>
        /// <param name="RKEDetail">&区域的权限数据</param>
        /// <param name="sqlconnection">sql</param>
        /// <param name="oleconnection">ole</param>
        /// <returns></returns>
        public static bool UpdateTZ(RKEDateInfo gatetz, IList<RKEDateDetail> RKEDetail, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Replaces an area's fields and its whole detail set in one transaction. Old details
            // are deleted first and the list is then inserted, so an empty list leaves the area
            // with no details.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                System.Data.OleDb.OleDbTransaction transaction = oleconnection.BeginTransaction();

                try
                {
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();

                    cmd.Connection = oleconnection;

                    cmd.Transaction = transaction;

                    // This statement does not set IfUp, unlike UpdateTZ(RKEDateInfo); the stored
                    // flag keeps its value.
                    sql = "Update RKEDateInfo set RKEName=@RKEName,RKENo=@RKENo,Remark=@Remark where RKEID=@RKEID";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@RKEName",gatetz.RKEName);

                    cmd.Parameters.AddWithValue("@RKENo",gatetz.RKENo);

                    cmd.Parameters.AddWithValue("@Remark",gatetz.Remark);

                    cmd.Parameters.AddWithValue("@RKEID",gatetz.RKEID);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    // The delete runs before the inserts. New detail rows whose RKEDelID matches
                    // an old row are thus not duplicated alongside it.
                    sql = "Delete from RKEDateDetail where RKEID=@RKEID";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@RKEID", gatetz.RKEID);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    // Each detail's own RKEID is bound. Rows meant for this area must carry
                    // gatetz.RKEID to be found again by GetGateTZDetailByRKEID.
                    sql = "Insert into RKEDateDetail(RKEDelID,RKEID,DateContent,StartTime,EndTime) values(@RKEDelID,@RKEID,@DateContent,@StatTime,@EndTime)";

                    cmd.CommandText = sql;

                    foreach (RKEDateDetail detail in RKEDetail)
                    {
                        cmd.Parameters.AddWithValue("@RKEDelID", detail.RKEDelID);

                        cmd.Parameters.AddWithValue("@RKEID", detail.RKEID);

                        cmd.Parameters.AddWithValue("@DateContent", detail.DateContent);

                        cmd.Parameters.AddWithValue("@StatTime", detail.StatTime);

                        cmd.Parameters.AddWithValue("@EndTime", detail.EndTime);

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.UpdateTZ(RKEDateInfo,IList<RKEDateDetail>,SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
            else
            {
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.Connection = sqlconnection;

                    cmd.Transaction = transaction;

                    sql = "Update RKEDateInfo set RKEName=@RKEName,RKENo=@RKENo,Remark=@Remark where RKEID=@RKEID";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@RKEName", gatetz.RKEName);

                    cmd.Parameters.AddWithValue("@RKENo", gatetz.RKENo);

                    cmd.Parameters.AddWithValue("@Remark", gatetz.Remark);

                    cmd.Parameters.AddWithValue("@RKEID", gatetz.RKEID);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    // As in the OLE DB branch, the area's old detail rows are removed before the
                    // list is inserted.
                    sql = "Delete from RKEDateDetail where RKEID=@RKEID";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@RKEID", gatetz.RKEID);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    sql = "Insert into RKEDateDetail(RKEDelID,RKEID,DateContent,StartTime,EndTime) values(@RKEDelID,@RKEID,@DateContent,@StatTime,@EndTime)";

                    cmd.CommandText = sql;

                    foreach (RKEDateDetail detail in RKEDetail)
                    {
                        cmd.Parameters.AddWithValue("@RKEDelID", detail.RKEDelID);

                        cmd.Parameters.AddWithValue("@RKEID", detail.RKEID);

                        cmd.Parameters.AddWithValue("@DateContent", detail.DateContent);

                        cmd.Parameters.AddWithValue("@StatTime", detail.StatTime);

                        cmd.Parameters.AddWithValue("@EndTime", detail.EndTime);

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.UpdateTZ(RKEDateInfo,IList<RKEDateDetail>,SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
        }

        #endregion

        #region 更新状态
        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="ifUp">是否下发</param>
        /// <param name="RKEID">区域id</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>执行数量</returns>
        public static int UpdateIfUp(bool ifUp, string RKEID,SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Sets IfUp for one area without touching its other columns. The parameter is named
            // for its flag meaning of whether the row was sent down.
            string sql = "update RKEDateInfo set IfUp=@IfUp where RKEID=@RKEID";

            SqlParameter[] sqlpara ={new SqlParameter("@IfUp",ifUp),
                                   new SqlParameter("@RKEID",RKEID)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }

        /// <summary>
        /// 更新通道状态
        /// </summary>
        /// <param name="ifUp">是否下发</param>
        /// <param name="AGID">通道ID</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>执行数量</returns>
        public static int UpdateAgIfUp(bool ifUp, string AGID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Sets IfUp for one channel by AGID.
            string sql = "update GateAGInfo set IfUp=@IfUp where AGID=@AGID";

            SqlParameter[] sqlpara = { new SqlParameter("@IfUp", ifUp),
                                       new SqlParameter("@AGID", AGID) };

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }

        /// <summary>
        /// 更新联动状态
        /// </summary>
        /// <param name="ifUp">是否下发</param>
        /// <param name="LGID">联动ID</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>执行数量</returns>
        public static int UpdateLgIfUp(bool ifUp, string LGID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Sets IfUp for one linkage by LGID.
            string sql = "update GateLGInfo set IfUp=@IfUp where LGID=@LGID";

            SqlParameter[] sqlpara ={new SqlParameter("@IfUp",ifUp),
                                   new SqlParameter("@LGID",LGID)};


            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }
        #endregion

        #region 更新通道
        /// <summary>
        /// 更新闸机信息
        /// </summary>
        /// <param name="gateaginfo">gateaginfo</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>执行数量</returns>
        public static int UpdateAG(GateAGInfo gateaginfo,SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Updates the channel row only, including IfUp. PerGateAGInfo links and
            // PersonInfo.CGateAg are not changed even if AGNo changes.
            string sql = "update GateAGInfo set AGName=@AGName,AGNo=@AGNo,Remark=@Remark,GateAG=@GateAG,IfUp=@IfUp where AGID=@AGID";

            SqlParameter[] sqlpara ={new SqlParameter("@AGName",gateaginfo.AGName),
                                   new SqlParameter("@AGNo",gateaginfo.AGNo),
                                   new SqlParameter("@Remark",gateaginfo.Remark),
                                   new SqlParameter("@GateAG",gateaginfo.GateAG),
                                   new SqlParameter("@IfUp",gateaginfo.IfUp),
                                   new SqlParameter("@AGID",gateaginfo.AGID)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }

        /// <summary>
        /// 更新闸机信息
        /// </summary>
        /// <param name="gateaginfo">gateaginfo</param>
        /// <param name="perGateAGList">通道的人员数据</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>是否成功</returns>
        public static bool UpdateAG(GateAGInfo gateaginfo, IList<PerGateAGInfo> perGateAGList, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Renames or renumbers a channel and rebuilds its person links in one transaction on
            // the caller's open connection. The OLE DB path is taken for "access" and SQL Server
            // otherwise.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                System.Data.OleDb.OleDbTransaction transaction = oleconnection.BeginTransaction();

                try
                {
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();

                    cmd.Connection = oleconnection;

                    cmd.Transaction = transaction;

                    // Links and person channel numbers under the channel's current number are
                    // cleared before that number is overwritten.
                    sql = "Delete from PerGateAGInfo where AGNo in(select AGNo from GateAGInfo where AGID=@AGID)";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@AGID", gateaginfo.AGID);

                    cmd.ExecuteNonQuery();

                    // Reuses the @AGID parameter still on the command, which is why no Clear comes
                    // between the two statements. People whose CGateAg equals the old number are
                    // reset to 0.
                    sql = "Update PersonInfo set CGateAg=0 where CGateAg in(select AGNo from GateAGInfo where AGID=@AGID)";

                    cmd.CommandText = sql;

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    // IfUp is not part of this update, so the stored flag keeps its value.
                    sql = "Update GateAGInfo set AGName=@AGName,AGNo=@AGNo,Remark=@Remark,GateAG=@GateAG where AGID=@AGID";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@AGName", gateaginfo.AGName);

                    cmd.Parameters.AddWithValue("@AGNo", gateaginfo.AGNo);

                    cmd.Parameters.AddWithValue("@Remark", gateaginfo.Remark);

                    cmd.Parameters.AddWithValue("@GateAG", gateaginfo.GateAG);

                    cmd.Parameters.AddWithValue("@AGID", gateaginfo.AGID);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    // Also clears links and CGateAg under the new number. For example, renumbering
                    // from 3 to 5 first clears 3 and then 5, so only the list's people remain on
                    // 5.
                    sql = "Delete from PerGateAGInfo where AGNo=@AGNo";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@AGNo", gateaginfo.AGNo);

                    cmd.ExecuteNonQuery();

                    // Reuses @AGNo from the delete above, so both statements act on the same new
                    // channel number before the parameters are cleared.
                    sql = "Update PersonInfo set CGateAg=0 where CGateAg=@AGNo";

                    cmd.CommandText = sql;

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    // Each entry adds a link with its own AGNo and points the person's CGateAg at
                    // it. A person listed twice keeps the later AGNo.
                    foreach (PerGateAGInfo list in perGateAGList)
                    {
                        sql = "Insert into PerGateAGInfo(AGNO,PerID,WUserID) values(@AGNO,@PerID,@WUserID)";

                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@AGNo", list.AGNo);

                        cmd.Parameters.AddWithValue("@PerID", list.PerID);

                        cmd.Parameters.AddWithValue("@WUserID", list.WUserID);

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();

                        sql = "Update PersonInfo set CGateAg=@CGateAg where PerID=@PerID";

                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@CGateAg", list.AGNo);

                        cmd.Parameters.AddWithValue("@PerID", list.PerID);

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    // The link rebuild commits only when every step has succeeded. A failure rolls
                    // back to the old number and the old links.
                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.UpdateAG(GateAGInfo,IList<PerGateAGInfo>,SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
            else
            {
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.Connection = sqlconnection;

                    cmd.Transaction = transaction;

                    // The SQL Server branch follows the same order: clear under the old number,
                    // update, clear under the new number, then insert the list.
                    sql = "Delete from PerGateAGInfo where AGNo in(select AGNo from GateAGInfo where AGID=@AGID)";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@AGID", gateaginfo.AGID);

                    cmd.ExecuteNonQuery();

                    sql = "Update PersonInfo set CGateAg=0 where CGateAg in(select AGNo from GateAGInfo where AGID=@AGID)";

                    cmd.CommandText = sql;

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    sql = "Update GateAGInfo set AGName=@AGName,AGNo=@AGNo,Remark=@Remark,GateAG=@GateAG where AGID=@AGID";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@AGName", gateaginfo.AGName);

                    cmd.Parameters.AddWithValue("@AGNo", gateaginfo.AGNo);

                    cmd.Parameters.AddWithValue("@Remark", gateaginfo.Remark);

                    cmd.Parameters.AddWithValue("@GateAG", gateaginfo.GateAG);

                    cmd.Parameters.AddWithValue("@AGID", gateaginfo.AGID);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    sql = "Delete from PerGateAGInfo where AGNo=@AGNo";

                    cmd.CommandText = sql;

                    cmd.Parameters.AddWithValue("@AGNo", gateaginfo.AGNo);

                    cmd.ExecuteNonQuery();

                    sql = "Update PersonInfo set CGateAg=0 where CGateAg=@AGNo";

                    cmd.CommandText = sql;

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();

                    foreach (PerGateAGInfo list in perGateAGList)
                    {
                        sql = "Insert into PerGateAGInfo(AGNO,PerID,WUserID) values(@AGNO,@PerID,@WUserID)";

                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@AGNo", list.AGNo);

                        cmd.Parameters.AddWithValue("@PerID", list.PerID);

                        cmd.Parameters.AddWithValue("@WUserID", list.WUserID);

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();

                        sql = "Update PersonInfo set CGateAg=@CGateAg where PerID=@PerID";

                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@CGateAg", list.AGNo);

                        cmd.Parameters.AddWithValue("@PerID", list.PerID);

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.UpdateAG(GateAGInfo,IList<PerGateAGInfo>,SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
        }
        #endregion
        #endregion

        #region 删除方法
        #region 删除通道
        /// <summary>
        /// 删除通道
        /// </summary>
        /// <param name="agID">agid</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>执行数量</returns>
        public static int DeleteAG(string agID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes only the GateAGInfo row. Unlike DeleteAG(string[]), it leaves the
            // PerGateAGInfo links and PersonInfo.CGateAg untouched.
            string sql = "delete from GateAGInfo where AGID=@AGID";
            
            SqlParameter sqlpara = new SqlParameter("@AGID", agID);

            return LinkServer.IFLinkType(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除通道列表
        /// </summary>
        /// <param name="AGNoArray">AGNoArray</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>是否成功</returns>
        public static bool DeleteAG(string[] AGNoArray, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes channels by number, not by AGID. For each number it also removes the person
            // links and resets CGateAg, all in one transaction.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                System.Data.OleDb.OleDbTransaction transaction = oleconnection.BeginTransaction();

                try
                {
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();

                    cmd.Connection = oleconnection;

                    cmd.Transaction = transaction;

                    for (int i = 0; i < AGNoArray.Count(); i++)
                    {
                        sql = "Delete from GateAGInfo where AGNo=@AGNo";

                        cmd.CommandText = sql;

                        // Convert.ToInt32 throws on non-numeric text. The catch then logs the
                        // error, rolls back the numbers already processed and returns false.
                        cmd.Parameters.AddWithValue("@AGNo", Convert.ToInt32(AGNoArray[i]));

                        cmd.ExecuteNonQuery();

                        // The same @AGNo parameter stays bound for all three statements.
                        // Parameters are cleared only at the end of the iteration.
                        sql = "Delete from PerGateAGInfo where AGNo=@AGNo";

                        cmd.CommandText = sql;

                        cmd.ExecuteNonQuery();

                        // People pointing at the deleted number are set to 0, the same value
                        // UpdateAG uses when it detaches people.
                        sql = "Update PersonInfo set CGateAg=0 where CGateAg=@AGNo";

                        cmd.CommandText = sql;

                        cmd.ExecuteNonQuery();


                        cmd.Parameters.Clear();
                    }

                    // Commits all channel deletions together. An empty array commits nothing and
                    // returns true.
                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.DeleteAG(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
            else
            {
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.Connection = sqlconnection;

                    cmd.Transaction = transaction;

                    for (int i = 0; i < AGNoArray.Count(); i++)
                    {
                        sql = "Delete from GateAGInfo where AGNo=@AGNo";

                        cmd.CommandText = sql;

                        // The SQL Server branch converts each entry the same way and runs the same
                        // three statements per channel number.
                        cmd.Parameters.AddWithValue("@AGNo", Convert.ToInt32(AGNoArray[i]));

                        cmd.ExecuteNonQuery();

                        sql = "Delete from PerGateAGInfo where AGNo=@AGNo";

                        cmd.CommandText = sql;

                        cmd.ExecuteNonQuery();

                        sql = "Update PersonInfo set CGateAg=0 where CGateAg=@AGNo";

                        cmd.CommandText = sql;

                        cmd.ExecuteNonQuery();


                        cmd.Parameters.Clear();
                    }

                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.DeleteAG(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
        }

        /// <summary>
        /// 根据DevID 删除通道
        /// </summary>
        /// <param name="DevID">设备id</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>执行数量</returns>
        public static int DeleteAgbyDevID(string DevID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Removes every channel of one device. Person links and CGateAg are not changed.
            string sql = "delete from GateAGInfo where DevID=@DevID";

            SqlParameter sqlpara = new SqlParameter("@DevID",DevID);

            return LinkServer.IFLinkType(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据通道序号和DevID删除通道数据
        /// </summary>
        /// <param name="AGNo">AgNO</param>
        /// <param name="DevID">devid</param>
        /// <param name="sqlconnection">sql链接</param>
        /// <param name="oleconnection">ole链接</param>
        /// <returns>执行数量</returns>
        public static int DeleteAG(int AGNo, string DevID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes the channel with this number on this device only. Matching numbers on other
            // devices stay.
            string sql = "delete from GateAGInfo where AGNo=@AGNo and DevID=@DevID";

            SqlParameter[] sqlpara ={new SqlParameter("@AGNo",AGNo),
                                   new SqlParameter("@DevID",DevID)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }
        #endregion

        #region 删除区域
        /// <summary>
        /// 删除区域数据
        /// </summary>
        /// <param name="tzID">区域ID</param>
        /// <param name="sqlconnection">sql链接</param>
        /// <param name="oleconnection">ole链接</param>
        /// <returns>执行数量</returns>
        public static int DeleteTZ(string tzID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes the area row only. Its RKEDateDetail rows stay unless DeleteTZDetail or
            // DeleteTZ(string[]) is used.
            string sql = "delete from RKEDateInfo where RKEID=@RKEID";

            SqlParameter sqlpara = new SqlParameter("@RKEID", tzID);

            return LinkServer.IFLinkType(sql,sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除区域
        /// </summary>
        /// <param name="RKEIDArray">区域数组</param>
        /// <param name="sqlconnection">sql连接</param>
        /// <param name="oleconnection">ole连接</param>
        /// <returns>是否成功</returns>
        public static bool DeleteTZ(string[] RKEIDArray, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // For each RKEID, deletes the area and then its details, reusing the bound @RKEID
            // parameter. All of it runs in one transaction.
            if (DataConStr.LinkType == "access")
            {
                string sql = string.Empty;

                System.Data.OleDb.OleDbTransaction transaction = oleconnection.BeginTransaction();

                try
                {
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();

                    cmd.Connection = oleconnection;

                    cmd.Transaction = transaction;

                    for (int i = 0; i < RKEIDArray.Count(); i++)
                    {
                        sql = "Delete from RKEDateInfo where RKEID=@RKEID";

                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@RKEID", RKEIDArray[i]);

                        cmd.ExecuteNonQuery();

                        // The detail delete matches on the RKEID value directly rather than
                        // through RKEDateInfo, so running it after the area delete still finds the
                        // rows.
                        sql = "Delete from RKEDateDetail where RKEID=@RKEID";

                        cmd.CommandText = sql;

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.DeleteTZ(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
            else
            {
                string sql = string.Empty;

                SqlTransaction transaction = sqlconnection.BeginTransaction();

                try
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.Connection = sqlconnection;

                    cmd.Transaction = transaction;

                    for (int i = 0; i < RKEIDArray.Count(); i++)
                    {
                        sql = "Delete from RKEDateInfo where RKEID=@RKEID";

                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@RKEID", RKEIDArray[i]);

                        cmd.ExecuteNonQuery();

                        sql = "Delete from RKEDateDetail where RKEID=@RKEID";

                        cmd.CommandText = sql;

                        cmd.ExecuteNonQuery();

                        cmd.Parameters.Clear();
                    }

                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateInfoService.DeleteTZ(string[],SqlConnection,OleDbConnection)", DateTime.Now, sql);

                    transaction.Rollback();

                    return false;
                }
            }
        }

        /// <summary>
        /// 根据DevID删除区域
        /// </summary>
        /// <param name="DevID">DevID</param>
        /// <param name="sqlconnection">sql链接</param>
        /// <param name="oleconnection">ole链接</param>
        /// <returns>执行数量</returns>
        public static int DeleteTZByDevID(string DevID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes every area of one device in a single statement. Detail rows are left in
            // place.
            string sql = "delete from RKEDateInfo where DevID=@DevID";

            SqlParameter sqlpara = new SqlParameter("@DevID",DevID);

            return LinkServer.IFLinkType(sql, sqlpara, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据区域序号和DevID删除区域数据
        /// </summary>
        /// <param name="rkeNo">区域序号</param>
        /// <param name="devID">DevID</param>
        /// <param name="sqlconnection">sql链接</param>
        /// <param name="oleconnection">ole链接</param>
        /// <returns>执行数量</returns>
        public static int DeleteTZBYNo(int rkeNo, string devID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Deletes the area with this number on this device. Its details remain.
            string sql = "delete from RKEDateInfo where RKENo=@RKENo and DevID=@DevID";

            SqlParameter[] sqlpara ={new SqlParameter("@RKENo",rkeNo),
                                   new SqlParameter("@DevID",devID)};

            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, sqlpara);
        }

        /// <summary>
        /// 根据区域序号和DevID删除所有区域数据
        /// </summary>
        /// <param name="RKENo">区域序号</param>
        /// <param name="devID">devID</param>
        /// <param name="sqlconnection">sqlconnection</param>
        /// <param name="oleconnection">oleconnection</param>
        /// <returns>是否成功</returns>
        public static bool DeleteTZBYNoAll(int RKENo, string devID, SqlConnection sqlconnection, System.Data.OleDb.OleDbConnection oleconnection)
        {
            // Details must go first, because their subquery finds RKEIDs through RKEDateInfo.
            // Deleting the area row first would leave the subquery matching nothing. devID passes
            // through SqlText, and RKENo is an int formatted directly.
            string[] sqlArray ={string.Format("delete from RKEDateDetail where RKEID in(select RKEID from RKEDateInfo where RKENo={0} and DevID='{1}')",RKENo,SqlText(devID)),
                               string.Format("delete from RKEDateInfo where RKENo={0} and DevID='{1}'",RKENo,SqlText(devID))};

            // The two statements are handed to LinkServer.IFLinkTypeBatch as an ordered array,
            // whose bool result is returned.
            return LinkServer.IFLinkTypeBatch(sqlArray,sqlconnection, oleconnection);
        }
        #endregion
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>转义后的文本</returns>
        private static string SqlText(object value)
        {
            // Doubles each single quote so the text can sit inside '...' in the built SQL. For
            // example, a'b becomes a''b. Convert.ToString turns null into empty text.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
