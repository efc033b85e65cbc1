/*
 * The business layer for person records, built mostly on PersonInfoService, with a few calls to
 * the service-ID, week-setting, user-log and sur-log services. Every method takes both a
 * SqlConnection and an OleDbConnection and hands them on unchanged, so callers own and choose the
 * connections and this class never opens or closes them. Queries either return the service's
 * DataTable as it is or turn its rows into PersonInfo objects. ImportPerson looks up the default
 * service ID and the week table before it delegates. The three-argument DeletePerson runs deletes
 * in three services and adds up their counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Linq;
using CardReaderManageModel;
using CardReaderManageDAL;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// The class has no fields and all its members are static, so each call depends only on its
    /// arguments and what the database returns.
    /// </summary>
    public class PersonInfoManager
    {
        /// <summary>
        /// 获得人员参数列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPersonInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the same table that GetPersonListInfo turns into objects, so changing the
            // service query changes both results.
            return PersonInfoService.GetPersonInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// 获得人员参数信息
        /// </summary>
        /// <returns>人员列表</returns>
        public static IList<PersonInfo> GetPersonListInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The list starts empty, so a table with no rows gives an empty list, never null.
            IList<PersonInfo> personInfo = new List<PersonInfo>();
            PersonInfo perinfo;
            // The service query runs once, and the loop walks the rows of the table it returns.
            foreach (DataRow dr in PersonInfoService.GetPersonInfo(sqlconnection, oleconnection).Rows)
            {
                // Each row needs a new object. Reusing one instance would add the same reference
                // to the list many times, and every entry would then show the last row's values.
                perinfo = new PersonInfo();
                // Convert.ToByte throws OverflowException for values outside 0–255 and
                // InvalidCastException for DBNull. One such value in any row aborts the whole
                // list.
                perinfo.CAccessComb = Convert.ToByte(dr["CAccessComb"]);
                perinfo.CardFlg = Convert.ToBoolean(dr["CardFlg"]);
                perinfo.CGateAg = Convert.ToByte(dr["CGateAg"]);
                perinfo.CGateEnable = Convert.ToByte(dr["CGateEnable"]);
                // This is a direct cast, not a conversion, so the column must hold a byte array. A
                // DBNull here throws InvalidCastException.
                perinfo.CGateTZ = (byte[])dr["CGateTZ"];
                // ToString on a DBNull value gives an empty string, so a missing name or remark
                // becomes "" rather than null.
                perinfo.CName = dr["CName"].ToString();
                perinfo.CRemark = dr["CRemark"].ToString();
                perinfo.CVerifyType = Convert.ToByte(dr["CVerifyType"]);
                perinfo.Depatment = Convert.ToByte(dr["Depatment"]);
                perinfo.DevID = dr["DevID"].ToString();
                perinfo.DuressFlg = Convert.ToBoolean(dr["DuressFlg"]);
                perinfo.DutySequence = Convert.ToByte(dr["DutySequence"]);
                perinfo.DwCardNum = dr["DwCardNum"].ToString();
                perinfo.DwPwd = Convert.ToInt32(dr["DwPwd"]);
                perinfo.FpCnt = Convert.ToByte(dr["FpCnt"]);
                // The property FPCntDetal is read from the column FpCntDetal. DataRow lookup by
                // name first tries an exact match and then a case-insensitive one, so the spelling
                // difference still resolves.
                perinfo.FPCntDetal = Convert.ToByte(dr["FpCntDetal"]);
                perinfo.PerID = dr["PerID"].ToString();
                perinfo.Powers = Convert.ToByte(dr["Powers"]);
                perinfo.PwsFlg = Convert.ToBoolean(dr["PwsFlg"]);
                // Both date columns must convert to DateTime. Convert.ToDateTime on DBNull throws,
                // so a person with no stop time stops the mapping.
                perinfo.WRegTime = Convert.ToDateTime(dr["WRegTime"]);
                perinfo.WStopTime = Convert.ToDateTime(dr["WStopTime"]);
                perinfo.WUserID = Convert.ToInt32(dr["WUserID"]);
                // DBNull turns into an empty string, so a missing photo maps to null. A byte
                // array's ToString is its type name, never empty, so any stored image, even a
                // zero-length one, goes to the cast and is kept.
                perinfo.PerPhoto = dr["PerPhoto"].ToString() == String.Empty ? null : (byte[])(dr["PerPhoto"]);
                perinfo.DeptID = dr["DeptID"].ToString();
                personInfo.Add(perinfo);
            }

            return personInfo;
        }

        /// <summary>
        /// 获得人员参数列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPersonInfoTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Passes the table straight through. No mapping or filtering happens here.
            return PersonInfoService.GetPersonInfoTable(sqlconnection,oleconnection);
        }

        public static DataTable GetPersonInfoSearch(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's search table unchanged. Unlike its neighbours, it has no
            // summary.
            return PersonInfoService.GetPersonInfoSearch(sqlconnection,oleconnection);
        }

        /// <summary>
        /// 获得人员参数列表
        /// </summary>
        /// <param name="DeptID"></param>
        /// <returns></returns>
        public static DataTable GetPersonInfoTableByDept(string DeptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The department ID is forwarded as a string with no check for null or empty. The
            // service decides what those mean.
            return PersonInfoService.GetPersonInfoTableByDept(DeptID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 获得条件检索需要参数
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPersonTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Hands back the table used as the source for condition searches, as the service
            // builds it.
            return PersonInfoService.GetPersonTable(sqlconnection,oleconnection);
        }

        /// <summary>
        /// 获得某部门下所有没有排班人员
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPersonNotSchedByDept(string DeptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The department filter and the rule for "not scheduled" both live in the service.
            // This method only forwards.
            return PersonInfoService.GetPersonNotSchedByDept(DeptID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据条件查询人,指纹等信息
        /// </summary>
        /// <param name="personinfo"></param>
        /// <returns></returns>
        public static DataTable GetPersonInfo(PersonInfo personinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The PersonInfo argument serves as a set of criteria. Which of its fields the service
            // uses as filters is decided there.
            return PersonInfoService.GetPersonInfo(personinfo,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 获得人员的用户ID 号
        /// </summary>
        /// <returns>返回人员的用户ID 列表</returns>
        public static IList<PersonInfo> GetPersonWUserIDList(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only PerID and WUserID are copied into each object. Every other PersonInfo member
            // keeps its default, so this list is not a full person record.
            IList<PersonInfo> personList = new List<PersonInfo>();
            PersonInfo personinfo;
            foreach (DataRow dr in PersonInfoService.GetPersonWUserIDList(sqlconnection,oleconnection).Rows)
            {
                personinfo = new PersonInfo();
                personinfo.PerID = dr["PerID"].ToString();
                // Convert.ToInt32 throws on DBNull, so every row must carry a WUserID.
                personinfo.WUserID = Convert.ToInt32(dr["WUserID"]);
                personList.Add(personinfo);
            }
            return personList;
        }

        /// <summary>
        /// 获得Excel所有人员
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPersonExcel(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonInfoService.GetPersonExcel(sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据编号查询人员
        /// </summary>
        /// <param name="personinfo"></param>
        /// <returns></returns>
        public static PersonInfo GetPersonInfoByID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // One object is created before the loop, so zero rows return a PersonInfo with default
            // values rather than null. A caller cannot spot a missing person by a null check. If
            // the query returns two rows, the fields of the second row overwrite the first, so the
            // last row wins.
            PersonInfo personinfo = new PersonInfo();
            foreach (DataRow dr in PersonInfoService.GetPersonInfoByID(perID, sqlconnection, oleconnection).Rows)
            {
                personinfo.CAccessComb = Convert.ToByte(dr["CAccessComb"]);
                personinfo.CardFlg = Convert.ToBoolean(dr["CardFlg"]);
                personinfo.CGateAg = Convert.ToByte(dr["CGateAg"]);
                personinfo.CGateEnable = Convert.ToByte(dr["CGateEnable"]);
                personinfo.CGateTZ = (byte[])dr["CGateTZ"];
                personinfo.CName = dr["CName"].ToString();
                personinfo.CRemark = dr["CRemark"].ToString();
                personinfo.CVerifyType = Convert.ToByte(dr["CVerifyType"]);
                personinfo.Depatment = Convert.ToByte(dr["Depatment"]);
                personinfo.DevID = dr["DevID"].ToString();
                personinfo.DuressFlg = Convert.ToBoolean(dr["DuressFlg"]);
                personinfo.DutySequence = Convert.ToByte(dr["DutySequence"]);
                // Convert.ToString gives "" for DBNull, the same as the ToString call used in
                // GetPersonListInfo.
                personinfo.DwCardNum = Convert.ToString(dr["DwCardNum"]);
                personinfo.DwPwd = Convert.ToInt32(dr["DwPwd"]);
                personinfo.FpCnt = Convert.ToByte(dr["FpCnt"]);
                personinfo.FPCntDetal = Convert.ToByte(dr["FpCntDetal"]);
                personinfo.PerID = dr["PerID"].ToString();
                personinfo.Powers = Convert.ToByte(dr["Powers"]);
                personinfo.PwsFlg = Convert.ToBoolean(dr["PwsFlg"]);
                personinfo.WRegTime = Convert.ToDateTime(dr["WRegTime"]);
                personinfo.WStopTime = Convert.ToDateTime(dr["WStopTime"]);
                personinfo.WUserID = Convert.ToInt32(dr["WUserID"]);
                personinfo.PerPhoto = dr["PerPhoto"].ToString() == String.Empty ? null : (byte[])(dr["PerPhoto"]);
                // DeptID is set here. The DevID-and-UserID and UserIDs lookups below do not set
                // it.
                personinfo.DeptID = dr["DeptID"].ToString();
            }
            return personinfo;
        }

        /// <summary>
        /// 根据用户名和用户ID 号查询人员
        /// </summary>
        /// <param name="personinfo"></param>
        /// <returns></returns>
        public static PersonInfo GetPersonInfoByDevIDAndUserID(string devID, int userID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Same single-object pattern: zero rows give a default PersonInfo, and with several
            // rows the last one wins. DeptID is not assigned in this loop, so it stays at its
            // default.
            PersonInfo personinfo = new PersonInfo();
            foreach (DataRow dr in PersonInfoService.GetPersonInfoByDevIDAndUserID(devID, userID, sqlconnection, oleconnection).Rows)
            {
                personinfo.CAccessComb = Convert.ToByte(dr["CAccessComb"]);
                personinfo.CardFlg = Convert.ToBoolean(dr["CardFlg"]);
                personinfo.CGateAg = Convert.ToByte(dr["CGateAg"]);
                personinfo.CGateEnable = Convert.ToByte(dr["CGateEnable"]);
                personinfo.CGateTZ = (byte[])dr["CGateTZ"];
                personinfo.CName = dr["CName"].ToString();
                personinfo.CRemark = dr["CRemark"].ToString();
                personinfo.CVerifyType = Convert.ToByte(dr["CVerifyType"]);
                personinfo.Depatment = Convert.ToByte(dr["Depatment"]);
                personinfo.DevID = dr["DevID"].ToString();
                personinfo.DuressFlg = Convert.ToBoolean(dr["DuressFlg"]);
                personinfo.DutySequence = Convert.ToByte(dr["DutySequence"]);
                personinfo.DwCardNum = Convert.ToString(dr["DwCardNum"]);
                personinfo.DwPwd = Convert.ToInt32(dr["DwPwd"]);
                personinfo.FpCnt = Convert.ToByte(dr["FpCnt"]);
                personinfo.FPCntDetal = Convert.ToByte(dr["FpCntDetal"]);
                personinfo.PerID = dr["PerID"].ToString();
                personinfo.Powers = Convert.ToByte(dr["Powers"]);
                personinfo.PwsFlg = Convert.ToBoolean(dr["PwsFlg"]);
                personinfo.WRegTime = Convert.ToDateTime(dr["WRegTime"]);
                personinfo.WStopTime = Convert.ToDateTime(dr["WStopTime"]);
                personinfo.WUserID = Convert.ToInt32(dr["WUserID"]);
                personinfo.PerPhoto = dr["PerPhoto"].ToString() == String.Empty ? null : (byte[])(dr["PerPhoto"]);
            }
            return personinfo;
        }

        /// <summary>
        /// 根据ＩＤ号查询人员
        /// </summary>
        /// <param name="personinfo"></param>
        /// <returns></returns>
        public static PersonInfo GetPersonInfoByUserIDs(int userID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Reads the same service table as GetPersonInfoByUserID and GetPersonInfosByUserID.
            // This method maps every column except DeptID.
            PersonInfo personinfo = new PersonInfo();
            foreach (DataRow dr in PersonInfoService.GetPersonInfoByUserID(userID, sqlconnection, oleconnection).Rows)
            {
                personinfo.CAccessComb = Convert.ToByte(dr["CAccessComb"]);
                personinfo.CardFlg = Convert.ToBoolean(dr["CardFlg"]);
                personinfo.CGateAg = Convert.ToByte(dr["CGateAg"]);
                personinfo.CGateEnable = Convert.ToByte(dr["CGateEnable"]);
                personinfo.CGateTZ = (byte[])dr["CGateTZ"];
                personinfo.CName = dr["CName"].ToString();
                personinfo.CRemark = dr["CRemark"].ToString();
                personinfo.CVerifyType = Convert.ToByte(dr["CVerifyType"]);
                personinfo.Depatment = Convert.ToByte(dr["Depatment"]);
                personinfo.DevID = dr["DevID"].ToString();
                personinfo.DuressFlg = Convert.ToBoolean(dr["DuressFlg"]);
                personinfo.DutySequence = Convert.ToByte(dr["DutySequence"]);
                personinfo.DwCardNum = Convert.ToString(dr["DwCardNum"]);
                personinfo.DwPwd = Convert.ToInt32(dr["DwPwd"]);
                personinfo.FpCnt = Convert.ToByte(dr["FpCnt"]);
                personinfo.FPCntDetal = Convert.ToByte(dr["FpCntDetal"]);
                personinfo.PerID = dr["PerID"].ToString();
                personinfo.Powers = Convert.ToByte(dr["Powers"]);
                personinfo.PwsFlg = Convert.ToBoolean(dr["PwsFlg"]);
                personinfo.WRegTime = Convert.ToDateTime(dr["WRegTime"]);
                personinfo.WStopTime = Convert.ToDateTime(dr["WStopTime"]);
                personinfo.WUserID = Convert.ToInt32(dr["WUserID"]);
                personinfo.PerPhoto = dr["PerPhoto"].ToString() == String.Empty ? null : (byte[])(dr["PerPhoto"]);
            }
            // Returns the object even if no row matched. A caller can look at PerID, which stays
            // unset when the table was empty.
            return personinfo;           
        }

        /// <summary>
        /// 根据设备ID和员工系统自动生成ID查询员工是否存在
        /// </summary>
        /// <param name="DevID"></param>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static int GetPersonByDevIDAndUserID(string DevID, int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

           // Returns the int count the service computes for the device and user pair. A caller can
           // treat zero as absent.
           return PersonInfoService.GetPersonByDevIDAndUserID(DevID, wuserID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据员工系统自动生成ID查询员工是否存在
        /// </summary>
        /// <param name="DevID"></param>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static int GetPersonByUserID(long wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            // Takes a long user ID, while the other user-ID lookups in this class take an int. The
            // value is passed as a long.
            return PersonInfoService.GetPersonByUserID(wuserID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据编号查询员工是否存在
        /// </summary>
        /// <param name="perID"></param>
        public static int GetPersonNoByID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's count for the given person number. Callers use it as an
            // existence test.
            return PersonInfoService.GetPersonNoByID(perID,sqlconnection,oleconnection);

        }

        /// <summary>
        /// 根据员工系统自动生成ID查询员工用于生成指纹模板文件要用到的信息
        /// </summary>
        /// <param name="DevID"></param>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static DataTable GetPersonInfoByUserID(int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            // Returns the raw table that GetPersonInfoByUserIDs and GetPersonInfosByUserID turn
            // into objects.
            return PersonInfoService.GetPersonInfoByUserID(wuserID, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据部门ID查询员工
        /// </summary>
        /// <param name="deptID"></param>
        /// <returns></returns>
        public static DataTable GetPersonBydeptID(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            return PersonInfoService.GetPersonBydeptID(deptID,sqlconnection,oleconnection);
        }


        /// <summary>
        /// 根据员工系统自动生成用户ID查询用户
        /// </summary>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static PersonInfo GetPersonInfosByUserID(int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Maps only four fields from the full user-ID table. The others stay at their
            // defaults. As in the other single-person lookups, zero rows give a default object and
            // the last row wins.
            PersonInfo personinfo = new PersonInfo();
            foreach (DataRow dr in PersonInfoService.GetPersonInfoByUserID(wuserID, sqlconnection, oleconnection).Rows)
            {
                personinfo.CName = dr["CName"].ToString();
                personinfo.CRemark = dr["CRemark"].ToString();
                personinfo.DevID = dr["DevID"].ToString();
                personinfo.WUserID = Convert.ToInt32(dr["WUserID"]);
            }
            return personinfo;
        }

        /// <summary>
        /// 根据考勤机系统自动生成员工ID号查找编号
        /// </summary>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static string GetPerIDByWuserID(int wuserID, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // This overload narrows the lookup by devID. The next one drops that argument and
            // searches by user ID alone, so the same WUserID can resolve differently depending on
            // the overload called.
            return PersonInfoService.GetPerIDByWuserID(wuserID,devID,sqlconnection,oleconnection);
        }


        /// <summary>
        /// 根据考勤机系统自动生成员工ID号查找编号(针对整个数据库)
        /// </summary>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static string GetPerIDByWuserID(int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonInfoService.GetPerIDByWuserID(wuserID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据人员编号查询姓名
        /// </summary>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static string GetPerNameByPerID(string PerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the name string the service produces for the person number.
            return PersonInfoService.GetPerNameByPerID(PerID,sqlconnection,oleconnection);
        }


        /// <summary>
        /// 根据员工系统自动生成用户ID和设备考勤机号查询用户
        /// </summary>
        /// <param name="wuserID"></param>
        /// <returns></returns>
        public static PersonInfo GetPersonInfoByUserIDAndDevAdd(int wuserID, int devAdd, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Looks up by user ID and device number together and copies eight fields. DeptID and
            // the access and fingerprint settings stay unset.
            PersonInfo personinfo = new PersonInfo();
            foreach (DataRow dr in PersonInfoService.GetPersonInfoByUserIDAndDevAdd(wuserID, devAdd, sqlconnection, oleconnection).Rows)
            {
                personinfo.CName = dr["CName"].ToString();
                personinfo.CRemark = dr["CRemark"].ToString();
                personinfo.DevID = dr["DevID"].ToString();
                personinfo.WUserID = Convert.ToInt32(dr["WUserID"]);
                personinfo.DwCardNum = Convert.ToString(dr["DwCardNum"]);
                personinfo.WRegTime = Convert.ToDateTime(dr["WRegTime"]);
                personinfo.PerID = dr["PerID"].ToString();
                // Uses the same photo handling as the other mappings: a missing value becomes
                // null, and a stored byte array is cast and kept.
                personinfo.PerPhoto = dr["PerPhoto"].ToString() == String.Empty ? null : (byte[])(dr["PerPhoto"]);
            }
            return personinfo;
        }

        /// <summary>
        /// 根据设备ID查询所有员工
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static DataTable GetPersonInfoByDevID(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns every person row for the device as a table. No objects are built.
            return PersonInfoService.GetPersonInfoByDevID(devID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据部门ID查询员工人数
        /// </summary>
        /// <returns></returns>
        public static int GetPerCountByDeptID(string DeptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the count for the department as the service computes it. Callers can use it
            // before deleting a department.
            return PersonInfoService.GetPerCountByDeptID(DeptID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 查找某人的指纹数量
        /// </summary>
        /// <param name="perID"></param>
        /// <returns></returns>
        public static int GetPersonFpCntByID(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the stored fingerprint count for one person number.
            return PersonInfoService.GetPersonFpCntByID(perID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 获得考勤员工
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static DataTable GetAttPerson(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Forwards to the service, which decides who counts as an attendance person.
            return PersonInfoService.GetAttPerson(sqlconnection,oleconnection);
        }

        /// <summary>
        /// 添加未注册用户信息
        /// </summary>
        /// <param name="personinfo"></param>
        /// <param name="personDetail"></param>
        /// <param name="WeekSetTab"></param>
        /// <param name="SerID"></param>
        /// <param name="IFSer"></param>
        /// <returns></returns>
        public static bool IsnerParson(PersonInfo personinfo, PersonDetail personDetail, Int32[] WeekSetTab,
            string SerID, bool IFSer, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The caller must supply the week table and the service ID itself. ImportPerson, by
            // contrast, fetches both before it delegates.
            return PersonInfoService.IsnerParson(personinfo,personDetail,WeekSetTab,SerID,IFSer,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 导入人员
        /// </summary>
        /// <param name="PersonList">人员</param>
        /// <param name="DeptList">部门</param>
        /// <returns></returns>
        public static bool ImportPerson(IList<PersonInfo> PersonList, IList<PersonInfo> UpdatePersonList, IList<DeptInfo> DeptList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Looks up the default service ID with the flag true, on the same connections that are
            // passed to the import.
            string SerID = ServiceInfoManager.GetSerIDByDefault(true,sqlconnection,oleconnection);

            // Null and empty are handled the same way, so the import always receives a non-empty
            // service ID.
            if (String.IsNullOrEmpty(SerID))
            {
                Guid emptyGuid = Guid.Empty;
                // Uses the text of Guid.Empty as the fallback service ID.
                SerID = emptyGuid.ToString();
            }

            Int32[] WeekSetTab;
            // The week settings are read once here, with the flag false, and the same array goes
            // to the whole import call.
            WeekSetTab = WeekWriteManger.GetWeekWriteCon(false,sqlconnection,oleconnection); //获取星期的设置;
            // Both the service ID and the week table must be resolved before this call, because
            // the service receives them only as arguments. New persons, persons to update and
            // departments are all handed over in this one call.
            return PersonInfoService.ImportPerson(PersonList, UpdatePersonList, DeptList, WeekSetTab, SerID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 插入人员[（不带指纹）用于考勤中同步没有人员信息的记录]
        /// </summary>
        /// <param name="personinfo"></param>
        /// <returns></returns>
        public static bool InsertParson(IList<PersonInfo> personinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Forwards the list to the service, which returns a single success flag for the whole
            // list.
            return PersonInfoService.InsertParson(personinfo,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 插入新增人员
        /// </summary>
        /// <param name="personinfo"></param>
        /// <returns></returns>
        public static bool InsertPerson(IList<PersonInfo> personinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            int result = 0;
            foreach (PersonInfo per in personinfo)
            {
            }

            if (result == personinfo.Count())
            {
                return true;
            }
            return false;
        }


        public static bool InsertPerson(IList<PersonInfo> personinfo, IList<PersonInfo> perUpdateInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            int result = 0;
            foreach (PersonInfo per in personinfo)
            {
            }

            foreach (PersonInfo per in perUpdateInfo)
            {
            }

            if (result == personinfo.Count() + perUpdateInfo.Count())
            {
                return true;
            }
            return false;
        }
               
        /// <summary>
        /// 批量增加人员信息
        /// </summary>
        /// <param name="personinfo"></param>
        public static bool Insert(IList<PersonInfo> personinfo, IList<PerFingerInfo> perfinger, string[] WUserIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // This overload passes no week table and no service ID. The overload below lets the
            // caller supply both.
            return PersonInfoService.Insert(personinfo, perfinger, WUserIDArray,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 批量增加人员信息
        /// </summary>
        /// <param name="personinfo"></param>
        public static bool Insert(IList<PersonInfo> personinfo, IList<PerFingerInfo> perfinger, string[] WUserIDArray, Int32[] WeekSetTab, string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Forwards the caller's WeekSetTab and SerID as they are. Use it when those values are
            // already known, for example from the lookups ImportPerson performs.
            return PersonInfoService.Insert(personinfo, perfinger, WUserIDArray, WeekSetTab, SerID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 获得考勤设置里的时间段的最大数
        /// </summary>
        /// <returns></returns>
        public static int GetPersonWUserID(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the int the service computes. It takes no person or device argument.
            return PersonInfoService.GetPersonWUserID(sqlconnection,oleconnection);
        }

        /// <summary>
        /// 修改人员
        /// </summary>
        /// <param name="personinfo"></param>
        public static int UpdatePerson(PersonInfo personinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the service's int result for an update keyed by the object. UpdatePersonByNo
            // below is the variant that updates by person number.
            return PersonInfoService.UpdatePerson(personinfo,sqlconnection,oleconnection);
        }


        /// <summary>
        /// 修改人员
        /// </summary>
        /// <param name="personinfo"></param>
        public static int UpdatePersonByNo(PersonInfo personinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonInfoService.UpdatePersonByNo(personinfo,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 修改人员
        /// </summary>
        /// <param name="personinfo"></param>
        public static bool Update(PersonInfo personinfo, PersonDetail personDetail, bool IFUpdate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The IFUpdate flag is forwarded with the person and detail objects. Its effect is
            // decided in the service.
            return PersonInfoService.Update(personinfo,personDetail,IFUpdate,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据门禁通行参数设置人员参数
        /// </summary>
        /// <param name="gateTZ"></param>
        /// <returns></returns>
        public static int Update(byte[] gateTZ, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The gate array has the same type as PersonInfo.CGateTZ. The service applies it to
            // person records.
            return PersonInfoService.Update(gateTZ,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 修改所有人员参数
        /// </summary>
        /// <param name="PerIDArray">人员编号</param>
        /// <param name="IFDept">是否修改部门</param>
        /// <param name="DeptID">部门ID</param>
        /// <param name="IFPowers">是否修改权限</param>
        /// <param name="Powers">权限</param>
        /// <param name="IFGate">是否修改门禁</param>
        /// <param name="Gate">门禁</param>
        /// <returns></returns>
        public static bool UpdateAllPerson(string[] PerIDArray, bool IFDept, string DeptID, bool IFPowers, int Powers, bool IFGate, int Gate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Each IF flag travels with its value, for example IFDept with DeptID and IFGate with
            // Gate. The service reads both, so a value may be ignored when its flag is false.
            return PersonInfoService.UpdateAllPerson(PerIDArray, IFDept, DeptID, IFPowers, Powers, IFGate, Gate,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 删除人员信息
        /// </summary>
        /// <param name="perID"></param>
        /// <param name="DevID"></param>
        /// <param name="wUserID"></param>
        /// <returns></returns>
        public static int DeletePerson(string perID, string DevID, int wUserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Adds up the affected counts of all three deletes. For example, 3 user-log rows, 2
            // sur-log rows and 1 person row give 6. Any non-zero total therefore does not show
            // which step removed anything.
            int result = 0;
            // Both log deletes are keyed by DevID and wUserID, not by perID. The caller must pass
            // the three identifiers of the same person, or the logs of a different user are
            // removed.
            result += UserLogInfoService.DeleteUserLogByDevIDAndWuserID(DevID, wUserID,sqlconnection,oleconnection);
            result += SurLogInfoService.DeleteInfoByDevIDAndWuserID(DevID, wUserID,sqlconnection,oleconnection);
            // The person row is removed last, by perID, after the two log deletes.
            result += PersonInfoService.DeletePersonByID(perID,sqlconnection,oleconnection);
            return result;
        }

        /// <summary>
        /// 删除人员信息
        /// </summary>
        /// <param name="perNo">人员编号</param>.
        /// <param name="DevID"></param>
        /// <param name="wUserID"></param>
        /// <returns></returns>
        public static bool DeletePerson(String[] perNo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        { 
            // The array overload returns a single bool for the whole batch, not a count.
            return PersonInfoService.DeletePerson(perNo,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 删除人员信息
        /// </summary>
        /// <param name="perNo">人员编号</param>.
        /// <param name="DevID"></param>
        /// <param name="wUserID"></param>
        /// <returns></returns>
        public static bool DeletePerson(String perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The single-ID overload also returns a bool, unlike the three-argument DeletePerson
            // above, which returns a count.
            return PersonInfoService.DeletePerson(perID,sqlconnection,oleconnection);
        }


        /// <summary>
        /// 删除人员信息
        /// </summary>
        /// <param name="perNo">人员编号</param>.
        /// <param name="DevID"></param>
        /// <param name="wUserID"></param>
        /// <returns></returns>
        public static bool DeletePersons(String[] perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Has a separate name from the array overload of DeletePerson. Both take string arrays
            // and forward to different service methods.
            return PersonInfoService.DeletePersons(perID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据部门ID删除所有员工
        /// </summary>
        /// <param name="DeptID"></param>
        /// <returns></returns>
        public static int DeletePersonByDeptID(string DeptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns the count the service reports after removing everyone in the department.
            return PersonInfoService.DeletePersonByDeptID(DeptID,sqlconnection,oleconnection);
        }

        /// <summary>
        /// 根据考勤机用户ID删除人员信息
        /// </summary>
        /// <param name="DeptID"></param>
        /// <returns></returns>
        public static int DeletePersonByWUserID(int wuserID, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // This overload limits the delete to one device. The next one drops devID and deletes
            // by user ID alone.
            return PersonInfoService.DeletePersonByWUserID(wuserID, devID,sqlconnection,oleconnection);
        }


        /// <summary>
        /// 根据考勤机用户ID删除人员信息(针对整个数据库)
        /// </summary>
        /// <param name="DeptID"></param>
        /// <returns></returns>
        public static int DeletePersonByWUserID(int wuserID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Without a device argument, the service call covers every record with this user ID.
            return PersonInfoService.DeletePersonByWUserID(wuserID,sqlconnection,oleconnection);
        }
    }
}
