/*
 * Reads and writes the RoleInfo, RoleAutInfo and Authority tables, which hold roles and their
 * permission rows. Every method takes both a SqlConnection and an OleDbConnection. The
 * single-statement methods pass parameterized SQL to LinkServer helpers. The multi-statement
 * overloads check DataConStr.LinkType themselves and run commands under one transaction on the
 * matching connection: OleDb when the value is "access", SqlClient otherwise. Those transactional
 * methods need that connection already open and leave opening and closing to the caller.
 * Permission rows are tied to a role through RoleID, and the insert, update and delete pairs
 * either touch only RoleInfo or also keep RoleAutInfo in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using CardReaderManageModel;

namespace CardReaderManageDAL
{
    /// <summary>
    /// All members are static and the class keeps no fields, so each call depends only on its
    /// arguments and on DataConStr.LinkType.
    /// </summary>
    public class RoleInfoService
    {
        /// <summary>
        /// 获得全部角色信息
        /// </summary>
        public static DataTable GetRole(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Sorting by RoleLevel descending puts the highest level first. All columns are
            // returned, so the table's shape follows the RoleInfo schema.
            string sqltext = "select * from RoleInfo order by RoleLevel desc";
            return LinkServer.IFLinkTypeTable(sqltext, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 获得该角色ID的信息
        /// </summary>
        public static DataTable GetRoleByID(string roleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only four named columns are selected, unlike GetRole, so a caller that reads other
            // RoleInfo columns from this table will not find them.
            string sqltext = "select RoleID,RoleName,Remark,RoleLevel from RoleInfo where RoleID=@RoleID";
            SqlParameter sqlparam = new SqlParameter("@RoleID", roleID);
            // The single-parameter overload of IFLinkTypeTable takes the parameter before the
            // connections, while the array overload used below takes it after them.
            return LinkServer.IFLinkTypeTable(sqltext, sqlparam, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据角色ID得到其SeeRes，ControlRes，AuTag的数据
        /// </summary>
        public static DataTable GetRoleAutByRoleID(string RoleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // No AuTag filter is applied, so each RoleAutInfo row of the role comes back, with
            // AuTag included to tell the rows apart.
            string sqltext = "select SeeRes,ControlRes,AuTag from RoleAutInfo where RoleID=@RoleID";
            SqlParameter sqlParam = new SqlParameter("@RoleID", RoleID);
            return LinkServer.IFLinkTypeTable(sqltext, sqlParam, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 根据角色ID和权限标识查该角色该权限下的是否可见的权限资源
        /// </summary>
        public static DataTable GetRoleAutByRoleIDAndAutTag(string RoleID, string AuTag, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Narrows the previous query to one permission tag; with two values to bind, the array
            // overload of IFLinkTypeTable is used.
            string sqltext = "select SeeRes,ControlRes from RoleAutInfo where RoleID=@RoleID and AuTag=@AuTag";
            SqlParameter[] sqlparams = new SqlParameter[] 
            {
                new SqlParameter("@RoleID",RoleID),
                new SqlParameter("@AuTag",AuTag)
            };
            return LinkServer.IFLinkTypeTable(sqltext, sqlconnection, oleconnection, sqlparams);
        }

        /// <summary>
        /// 根据roleID查询权限表数据 
        /// </summary>
        public static DataTable GetAuTagByRoleID(string roleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Despite the method name, the subquery excludes every AuID already assigned to the
            // role, so the result lists the tags of permissions the role does not have yet. A role
            // with no RoleAutInfo rows gets every tag in Authority.
            string sqltext = "select AuTag from Authority where AuID not in(select AuID from RoleAutInfo where RoleID=@RoleID)";
            SqlParameter sqlparam = new SqlParameter("@RoleID", roleID);
            return LinkServer.IFLinkTypeTable(sqltext, sqlparam, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据角色ID查询角色名称
        /// </summary>
        public static string GetRoleNameByID(string roleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqltext = "select RoleName from RoleInfo where RoleID=@RoleID";
            SqlParameter[] sqlparams = new SqlParameter[] 
            {
                new SqlParameter("@RoleID",roleID)
            };
            // Convert.ToString maps a null or DBNull scalar to an empty string, so if the helper
            // finds no name the caller receives "" rather than null.
            return Convert.ToString(LinkServer.IFLinkTypeScalar(sqltext, sqlconnection, oleconnection, sqlparams));
        }

        /// <summary>
        /// 根据角色名称查询角色数量 
        /// </summary>
        public static int GetRoleNameByName(string roleName,SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            // Despite its name, the method returns how many roles carry exactly this name, for
            // example 0 when the name is unused and 1 when one role already has it, which suits a
            // duplicate-name check before an insert or rename.
            string sqltext = "select count(*) from RoleInfo where RoleName=@RoleName";
            SqlParameter sqlparam = new SqlParameter("@RoleName", roleName);
            // Convert.ToInt32 turns a null scalar into 0.
            return Convert.ToInt32(LinkServer.IFLinkTypeScalar(sqltext, sqlparam, sqlconnection, oleconnection));
        }

        /// <summary>
        /// 插入角色
        /// </summary>
        public static int InsertRoleInfo(RoleInfo roleinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Any exception, from building parameters or from executing, is swallowed and reported
            // as -1, so callers cannot tell failures apart; every other value comes straight from
            // IFLinkType.
            try
            {
                // RoleID is inserted exactly as the caller set it; nothing here generates it.
                string sqltext = "insert into RoleInfo(RoleID,RoleName,Remark,RoleLevel) values(@RoleID,@RoleName,@Remark,@RoleLevel)";
                SqlParameter[] sqlparams = new SqlParameter[] 
                {
                    new SqlParameter("@RoleID",roleinfo.RoleID),
                    new SqlParameter("@RoleName",roleinfo.RoleName),
                    new SqlParameter("@Remark",roleinfo.Remark),
                    new SqlParameter("@RoleLevel",roleinfo.RoleLevel)
                };
                return LinkServer.IFLinkType(sqltext, sqlconnection, oleconnection, sqlparams);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 添加角色并添加若干角色对应的权限信息
        /// </summary>
        public static bool InsertRoleInfo(RoleInfo roleinfo, IList<RoleAutInfo> Iroleautinfo,SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            // The branch is chosen from the global link type. Exactly "access" uses the OleDb
            // connection, any other value uses the SqlClient one, and the other connection
            // argument is not used on that path.
            if (DataConStr.LinkType == "access")
            {
                // Declared outside the try so the catch can log the statement that was running
                // when the failure happened.
                string sqltext = string.Empty;
                // BeginTransaction sits outside the try, so if it throws, for example on a closed
                // connection, the exception goes to the caller instead of being logged and turned
                // into false.
                OleDbTransaction oleTran = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand oleCommand = new OleDbCommand();
                    oleCommand.Connection = oleconnection;
                    oleCommand.Transaction = oleTran;
                    sqltext = "Insert into RoleInfo(RoleID,RoleName,Remark,RoleLevel) values(@RoleID,@RoleName,@Remark,@RoleLevel)";
                    oleCommand.CommandText = sqltext;
                    // OleDb binds parameters by position rather than by name, so these
                    // AddWithValue calls must stay in the same order as the placeholders in the
                    // SQL text.
                    oleCommand.Parameters.AddWithValue("@RoleID", roleinfo.RoleID);
                    oleCommand.Parameters.AddWithValue("@RoleName", roleinfo.RoleName);
                    oleCommand.Parameters.AddWithValue("@Remark", roleinfo.Remark);
                    oleCommand.Parameters.AddWithValue("@RoleLevel", roleinfo.RoleLevel);
                    oleCommand.ExecuteNonQuery();
                    // The command object is reused for the next statement; clearing removes the
                    // four role parameters so the permission insert binds only its own six values.
                    oleCommand.Parameters.Clear();
                    sqltext = "insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values(@RoleAutID,@RoleID,@AuID,@SeeRes,@ControlRes,@AuTag)";
                    oleCommand.CommandText = sqltext;
                    // An empty list inserts only the role row. Each permission row is written with
                    // its own RoleID, which is not taken from roleinfo.
                    foreach(RoleAutInfo iroleautinfo in Iroleautinfo)
                    {
                        oleCommand.Parameters.AddWithValue("@RoleAutID", iroleautinfo.RoleAutID);
                        oleCommand.Parameters.AddWithValue("@RoleID", iroleautinfo.RoleID);
                        oleCommand.Parameters.AddWithValue("@AuID", iroleautinfo.AuID);
                        oleCommand.Parameters.AddWithValue("@SeeRes", iroleautinfo.SeeRes);
                        oleCommand.Parameters.AddWithValue("@ControlRes", iroleautinfo.ControlRes);
                        oleCommand.Parameters.AddWithValue("@AuTag", iroleautinfo.AuTag);
                        oleCommand.ExecuteNonQuery();
                        oleCommand.Parameters.Clear();
                    }
                    // Commit happens only after every insert succeeded; a failure on any
                    // permission row also rolls back the role row, so either all rows are stored
                    // or none are.
                    oleTran.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    // sqltext holds the statement assigned last, which shows whether the role
                    // insert or a permission insert failed.
                    ToolsHelper.ErorrLogSet(e, "RoleInfoService.InsertRoleInfo(RoleInfo,IList<RoleAutInfo>,SqlConnection,OleDbConnection)", DateTime.Now, sqltext);
                    oleTran.Rollback();
                    return false;
                }
            }
            else//SQL SERVER
            {
                string sqltext = string.Empty;
                // Same flow as the OleDb branch on the SqlClient connection; the transaction
                // requires that connection to be open already.
                SqlTransaction sqlTran = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand sqlCommand = new SqlCommand();
                    sqlCommand.Connection = sqlconnection;
                    sqlCommand.Transaction = sqlTran;
                    sqltext = "Insert into RoleInfo(RoleID,RoleName,Remark,RoleLevel) values(@RoleID,@RoleName,@Remark,@RoleLevel)";
                    sqlCommand.CommandText = sqltext;
                    // SqlClient binds by name, and clearing the collection between statements
                    // keeps the same names from being added twice to one command.
                    sqlCommand.Parameters.AddWithValue("@RoleID", roleinfo.RoleID);
                    sqlCommand.Parameters.AddWithValue("@RoleName", roleinfo.RoleName);
                    sqlCommand.Parameters.AddWithValue("@Remark", roleinfo.Remark);
                    sqlCommand.Parameters.AddWithValue("@RoleLevel", roleinfo.RoleLevel);
                    sqlCommand.ExecuteNonQuery();
                    sqlCommand.Parameters.Clear();
                    sqltext = "insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values(@RoleAutID,@RoleID,@AuID,@SeeRes,@ControlRes,@AuTag)";
                    sqlCommand.CommandText = sqltext;
                    foreach (RoleAutInfo iroleautinfo in Iroleautinfo)
                    {
                        sqlCommand.Parameters.AddWithValue("@RoleAutID", iroleautinfo.RoleAutID);
                        sqlCommand.Parameters.AddWithValue("@RoleID", iroleautinfo.RoleID);
                        sqlCommand.Parameters.AddWithValue("@AuID", iroleautinfo.AuID);
                        sqlCommand.Parameters.AddWithValue("@SeeRes", iroleautinfo.SeeRes);
                        sqlCommand.Parameters.AddWithValue("@ControlRes", iroleautinfo.ControlRes);
                        sqlCommand.Parameters.AddWithValue("@AuTag", iroleautinfo.AuTag);
                        sqlCommand.ExecuteNonQuery();
                        sqlCommand.Parameters.Clear();
                    }
                    sqlTran.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "RoleInfoService.InsertRoleInfo(RoleInfo,IList<RoleAutInfo>,SqlConnection,OleDbConnection)", DateTime.Now, sqltext);
                    sqlTran.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 修改角色信息
        /// </summary>
        public static int UpdateRoleInfo(RoleInfo roleinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only RoleName and Remark are written; RoleLevel and RoleID stay as stored, and -1
            // again stands for any exception.
            try
            {
                string sqltext = "update RoleInfo set RoleName=@RoleName,Remark=@Remark where RoleID=@RoleID";
                SqlParameter[] sqlparams = new SqlParameter[] 
                {
                    new SqlParameter("@RoleName",roleinfo.RoleName),
                    new SqlParameter("@Remark",roleinfo.Remark),
                    new SqlParameter("@RoleID",roleinfo.RoleID)
                };
                return LinkServer.IFLinkType(sqltext, sqlconnection, oleconnection, sqlparams);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 修改角色并对相关的权限表进行修改
        /// </summary>
        public static bool UpdateRoleInfo(RoleInfo roleinfo, IList<RoleAutInfo> Iroleautinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Replaces the role's permissions as a whole: update the role, delete every
            // RoleAutInfo row for that RoleID, then insert the given list, all under one
            // transaction.
            if (DataConStr.LinkType == "access")
            {
                string sqltext = string.Empty;
                OleDbTransaction oleTran = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand oleCommand = new OleDbCommand();
                    oleCommand.Connection = oleconnection;
                    oleCommand.Transaction = oleTran;
                    sqltext = "Update RoleInfo set RoleName=@RoleName,Remark=@Remark where RoleID=@RoleID";
                    oleCommand.CommandText = sqltext;
                    // Parameters are added in the order RoleName, Remark, RoleID to match the
                    // placeholders, which matters because OleDb binds by position.
                    oleCommand.Parameters.AddWithValue("@RoleName", roleinfo.RoleName);
                    oleCommand.Parameters.AddWithValue("@Remark", roleinfo.Remark);
                    oleCommand.Parameters.AddWithValue("@RoleID", roleinfo.RoleID);
                    oleCommand.ExecuteNonQuery();
                    oleCommand.Parameters.Clear();
                    // Deleting before inserting makes the list the complete new set; an empty list
                    // leaves the role with no permission rows once committed.
                    sqltext = "Delete from RoleAutInfo where RoleID=@RoleID";
                    oleCommand.CommandText = sqltext;
                    oleCommand.Parameters.AddWithValue("@RoleID", roleinfo.RoleID);
                    oleCommand.ExecuteNonQuery();
                    oleCommand.Parameters.Clear();
                    sqltext = "insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values(@RoleAutID,@RoleID,@AuID,@SeeRes,@ControlRes,@AuTag)";
                    oleCommand.CommandText = sqltext;
                    // Rows are inserted with their own RoleID, while the delete above only cleared
                    // rows for roleinfo.RoleID.
                    foreach (RoleAutInfo iroleautinfo in Iroleautinfo)
                    {
                        oleCommand.Parameters.AddWithValue("@RoleAutID", iroleautinfo.RoleAutID);
                        oleCommand.Parameters.AddWithValue("@RoleID", iroleautinfo.RoleID);
                        oleCommand.Parameters.AddWithValue("@AuID", iroleautinfo.AuID);
                        oleCommand.Parameters.AddWithValue("@SeeRes", iroleautinfo.SeeRes);
                        oleCommand.Parameters.AddWithValue("@ControlRes", iroleautinfo.ControlRes);
                        oleCommand.Parameters.AddWithValue("@AuTag", iroleautinfo.AuTag);
                        oleCommand.ExecuteNonQuery();
                        oleCommand.Parameters.Clear();
                    }
                    // A failure in any of the three steps rolls back, so the old permission rows
                    // and the old name and remark stay in place.
                    oleTran.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "RoleInfoService.UpdateRoleInfo(RoleInfo,IList<RoleAutInfo>,SqlConnection,OleDbConnection)", DateTime.Now, sqltext);
                    oleTran.Rollback();
                    return false;
                }
            }
            else//SQL SERVER
            {
                string sqltext = string.Empty;
                // The SqlClient branch follows the OleDb one step for step, including the need for
                // an already open connection.
                SqlTransaction sqlTran = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand sqlCommand = new SqlCommand();
                    sqlCommand.Connection = sqlconnection;
                    sqlCommand.Transaction = sqlTran;
                    sqltext = "Update RoleInfo set RoleName=@RoleName,Remark=@Remark where RoleID=@RoleID";
                    sqlCommand.CommandText = sqltext;
                    sqlCommand.Parameters.AddWithValue("@RoleName", roleinfo.RoleName);
                    sqlCommand.Parameters.AddWithValue("@Remark", roleinfo.Remark);
                    sqlCommand.Parameters.AddWithValue("@RoleID", roleinfo.RoleID);
                    sqlCommand.ExecuteNonQuery();
                    sqlCommand.Parameters.Clear();
                    sqltext = "Delete from RoleAutInfo where RoleID=@RoleID";
                    sqlCommand.CommandText = sqltext;
                    sqlCommand.Parameters.AddWithValue("@RoleID", roleinfo.RoleID);
                    sqlCommand.ExecuteNonQuery();
                    sqlCommand.Parameters.Clear();
                    sqltext = "insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values(@RoleAutID,@RoleID,@AuID,@SeeRes,@ControlRes,@AuTag)";
                    sqlCommand.CommandText = sqltext;
                    foreach (RoleAutInfo iroleautinfo in Iroleautinfo)
                    {
                        sqlCommand.Parameters.AddWithValue("@RoleAutID", iroleautinfo.RoleAutID);
                        sqlCommand.Parameters.AddWithValue("@RoleID", iroleautinfo.RoleID);
                        sqlCommand.Parameters.AddWithValue("@AuID", iroleautinfo.AuID);
                        sqlCommand.Parameters.AddWithValue("@SeeRes", iroleautinfo.SeeRes);
                        sqlCommand.Parameters.AddWithValue("@ControlRes", iroleautinfo.ControlRes);
                        sqlCommand.Parameters.AddWithValue("@AuTag", iroleautinfo.AuTag);
                        sqlCommand.ExecuteNonQuery();
                        sqlCommand.Parameters.Clear();
                    }
                    sqlTran.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "RoleInfoService.UpdateRoleInfo(RoleInfo,IList<RoleAutInfo>,SqlConnection,OleDbConnection)", DateTime.Now, sqltext);
                    sqlTran.Rollback();
                    return false;
                }
            }
        }
        /// <summary>
        /// 删除角色
        /// </summary>
        public static int DeleteRoleInfo(string RoleID,SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            // Removes only the RoleInfo row; the role's permission rows stay in RoleAutInfo unless
            // DeleteAutRoleByRoleID is also called. -1 stands for any exception.
            try
            {
                string sqltext = "delete from RoleInfo where RoleID=@RoleID";
                SqlParameter sqlparam = new SqlParameter("@RoleID", RoleID);
                return LinkServer.IFLinkType(sqltext, sqlparam, sqlconnection, oleconnection);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 删除多个角色
        /// </summary>
        public static bool DeleteRoleInfo(string[] RoleIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Deletes each role and its permission rows inside one transaction, so either all
            // listed roles are removed or none are.
            if (DataConStr.LinkType == "access")
            {
                string sqltext = string.Empty;
                OleDbTransaction oleTran = oleconnection.BeginTransaction();
                try
                {
                    OleDbCommand oleCommand = new OleDbCommand();
                    oleCommand.Connection = oleconnection;
                    oleCommand.Transaction = oleTran;
                    // An empty array commits a transaction with no statements and returns true; a
                    // duplicate or unknown ID just matches no rows on its pass.
                    for (int i = 0; i < RoleIDArray.Count(); i++)
                    {
                        sqltext = "Delete from RoleInfo where RoleID=@RoleID";
                        oleCommand.CommandText = sqltext;
                        // The @RoleID parameter stays bound for both deletes in this pass and is
                        // cleared only after the second one, so both statements target the same
                        // role.
                        oleCommand.Parameters.AddWithValue("@RoleID", RoleIDArray[i]);
                        oleCommand.ExecuteNonQuery();
                        // The RoleInfo row is deleted first and its RoleAutInfo rows second,
                        // within the same uncommitted transaction.
                        sqltext = "Delete from RoleAutInfo where RoleID=@RoleID";
                        oleCommand.CommandText = sqltext;
                        oleCommand.ExecuteNonQuery();
                        oleCommand.Parameters.Clear();
                    }
                    oleTran.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "RoleInfoService.DeleteRoleInfo(string[],SqlConnection,OleDbConnection)", DateTime.Now, sqltext);
                    oleTran.Rollback();
                    return false;
                }
            }
            else//SQL SERVER
            {
                string sqltext = string.Empty;
                SqlTransaction sqlTran = sqlconnection.BeginTransaction();
                try
                {
                    SqlCommand sqlCommand = new SqlCommand();
                    sqlCommand.Connection = sqlconnection;
                    sqlCommand.Transaction = sqlTran;
                    for (int i = 0; i < RoleIDArray.Count(); i++)
                    {
                        sqltext = "Delete from RoleInfo where RoleID=@RoleID";
                        sqlCommand.CommandText = sqltext;
                        // As in the OleDb branch, one parameter serves both deletes and is cleared
                        // at the end of each pass.
                        sqlCommand.Parameters.AddWithValue("@RoleID", RoleIDArray[i]);
                        sqlCommand.ExecuteNonQuery();
                        sqltext = "Delete from RoleAutInfo where RoleID=@RoleID";
                        sqlCommand.CommandText = sqltext;
                        sqlCommand.ExecuteNonQuery();
                        sqlCommand.Parameters.Clear();
                    }
                    sqlTran.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    ToolsHelper.ErorrLogSet(e, "RoleInfoService.DeleteRoleInfo(string[],SqlConnection,OleDbConnection)", DateTime.Now, sqltext);
                    sqlTran.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 获得权限类型的数据
        /// </summary>
        public static DataTable GetAutInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unlike the other readers here, this one catches exceptions and returns null, so
            // callers must check for null as well as for an empty table.
            try
            {
                string sqltext = "select * from Authority";
                return LinkServer.IFLinkTypeTable(sqltext, sqlconnection, oleconnection);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 添加角色权限类型
        /// </summary>
        public static int AddRoleAutInfo(IList<RoleAutInfo> Iroleautinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            try
            {
                // Builds a single statement for the whole list: the insert column list followed by
                // one SELECT per item, joined with UNION ALL, so one call stores every row.
                string sqltext = "insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) ";
                // Six parameters are added per item; SQL Server accepts at most 2100 parameters in
                // one request.
                List<SqlParameter> sqlparams = new List<SqlParameter>();
                int i = 0;
                foreach (RoleAutInfo roleautinfo in Iroleautinfo)
                {
                    // The separator goes before every item except the first, so the text never
                    // starts or ends with UNION ALL.
                    if (i > 0)
                    {
                        sqltext = sqltext + " union all ";
                    }
                    // Each item gets its own numbered parameter names. For two items the text
                    // becomes "... select
                    // @RoleAutID0,@RoleID0,@AuID0,@SeeRes0,@ControlRes0,@AuTag0 union all select
                    // @RoleAutID1,...,@AuTag1", with twelve parameters.
                    sqltext = sqltext + "select @RoleAutID" + i + ",@RoleID" + i + ",@AuID" + i + ",@SeeRes" + i + ",@ControlRes" + i + ",@AuTag" + i;
                    sqlparams.Add(new SqlParameter("@RoleAutID" + i, roleautinfo.RoleAutID));
                    sqlparams.Add(new SqlParameter("@RoleID" + i, roleautinfo.RoleID));
                    sqlparams.Add(new SqlParameter("@AuID" + i, roleautinfo.AuID));
                    sqlparams.Add(new SqlParameter("@SeeRes" + i, roleautinfo.SeeRes));
                    sqlparams.Add(new SqlParameter("@ControlRes" + i, roleautinfo.ControlRes));
                    sqlparams.Add(new SqlParameter("@AuTag" + i, roleautinfo.AuTag));
                    i++;
                }
                // With an empty list the text holds only the insert column list and the parameter
                // array is empty. Any exception ends as -1.
                return LinkServer.IFLinkType(sqltext, sqlconnection, oleconnection, sqlparams.ToArray());
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// 添加角色权限类型
        /// </summary>
        public static int AddRoleAutInfo(RoleAutInfo roleatuInfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Single-row form of the insert above. It has no try, so exceptions reach the caller
            // instead of becoming -1.
            string sqltext = "insert into RoleAutInfo(RoleAutID,RoleID,AuID,SeeRes,ControlRes,AuTag) values(@RoleAutID,@RoleID,@AuID,@SeeRes,@ControlRes,@AuTag)";
            SqlParameter[] sqlparams = new SqlParameter[] 
            {
                new SqlParameter("@RoleAutID",roleatuInfo.RoleAutID),
                new SqlParameter("@RoleID",roleatuInfo.RoleID),
                new SqlParameter("@AuID",roleatuInfo.AuID),
                new SqlParameter("@SeeRes",roleatuInfo.SeeRes),
                new SqlParameter("@ControlRes",roleatuInfo.ControlRes),
                new SqlParameter("@AuTag",roleatuInfo.AuTag)
            };
            return LinkServer.IFLinkType(sqltext, sqlconnection, oleconnection,sqlparams);
        }

        /// <summary>
        /// 根据角色ID删除权限
        /// </summary>
        public static int DeleteAutRoleByRoleID(string roleID,SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            // Removes all permission rows of the role without touching RoleInfo. There is no try,
            // so failures reach the caller.
            string sqltext = "delete from RoleAutInfo where RoleID=@RoleID";
            SqlParameter sqlparam = new SqlParameter("@RoleID", roleID);
            return LinkServer.IFLinkType(sqltext, sqlparam, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 根据角色ID获得已经分配的权限信息
        /// </summary>
        public static DataTable GetAutInfoByRoleID(string RoleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Returns every RoleAutInfo column for the role, including RoleAutID and AuID, unlike
            // GetRoleAutByRoleID.
            string sqltext = "select * from RoleAutInfo where RoleID=@RoleID";
            SqlParameter sqlparam = new SqlParameter("@RoleID", RoleID);
            return LinkServer.IFLinkTypeTable(sqltext, sqlparam, sqlconnection, oleconnection);
        }
    }
}
