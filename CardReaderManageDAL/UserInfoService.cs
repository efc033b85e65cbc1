/*
 * Reads and writes the UserInfo table and, in one method, the RoleInfo table. Most methods build
 * parameterized SQL and pass it with both connections to a LinkServer helper. The insert and the
 * login-time update instead test DataConStr.LinkType themselves, then call AccessDBHelper with
 * typed OleDbParameters or DBHelper with SqlParameters. The multi-delete runs its own transaction
 * on the chosen connection. Single-user lookups map a row into a UserInfo object, while list
 * queries return the DataTable as is.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Data.OleDb;
using System.Data.SqlClient;
using CardReaderManageModel;


namespace CardReaderManageDAL
{
    public class UserInfoService
    {
        #region 验证用户名称
        /// <summary>
        /// 验证用户名称
        /// </summary>
        /// <param name="UserName">用户名称</param>
        /// <returns>用户对象</returns>
        public static UserInfo VUserName(string UserName,SqlConnection sqlconnection,OleDbConnection oleconnection)
        {
            // Built before the query, so an unknown name returns this untouched UserInfo instead
            // of null.
            UserInfo user = new UserInfo();
            string sql = "select * from UserInfo where UserName=@userName";
            SqlParameter[] SQLpara ={ 
                                  new SqlParameter("@userName",UserName)           
                                  };

            DataTable dt = LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, SQLpara);
            // Each row overwrites the same object, so with duplicate names the last row read wins.
            // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so a NULL UserState or
            // LoginDate makes this method throw. CreateDate and UserLevel are not copied.
            foreach (DataRow dr in dt.Rows)
            {
                user.UserID = dr["UserID"].ToString();
                user.UserName = Convert.ToString(dr["UserName"]);
                user.UserPwd = Convert.ToString(dr["UserPwd"]);
                user.UserState = Convert.ToInt32(dr["UserState"]);
                user.RoleID = dr["RoleID"].ToString();
                user.LoginDate = Convert.ToDateTime(dr["LoginDate"]);
                user.Remark = Convert.ToString(dr["Remark"]);
            }
            return user;
        }
        #endregion

        #region 获取所有的用户信息
        /// <summary>
        /// 获取所有的用户信息
        /// </summary>
        public static DataTable GetUserInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The password column is not selected, so the returned table carries no UserPwd.
            string sql = "select UserID,UserName,RoleID,CreateDate,LoginDate,UserState,Remark,RoleID,UserLevel from UserInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        #endregion

        #region 根据ID获取用户信息
        /// <summary>
        /// 根据ID查询用户信息
        /// </summary>
        public static UserInfo GetUserInfoByID(string userID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            UserInfo user = new UserInfo();
            string sql = "select * from UserInfo where UserID=@userID";
            SqlParameter[] SQLpara ={ 
                                  new SqlParameter("@userID",userID)           
                                  };

            DataTable dt = LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection, SQLpara);
            // Same mapping as VUserName, with the same last-row-wins and DBNull rules; CreateDate
            // and UserLevel stay unset.
            foreach (DataRow dr in dt.Rows)
            {
                user.UserID = dr["UserID"].ToString();
                user.UserName = Convert.ToString(dr["UserName"]);
                user.UserPwd = Convert.ToString(dr["UserPwd"]);
                user.UserState = Convert.ToInt32(dr["UserState"]);
                user.RoleID = dr["RoleID"].ToString();
                user.LoginDate = Convert.ToDateTime(dr["LoginDate"]);
                user.Remark = Convert.ToString(dr["Remark"]);
            }
            return user;
        }
        #endregion

        #region 获取所有的用户名称
        /// <summary>
        /// 获取所有用户名称
        /// </summary>
        public static DataTable GetUserInfoName(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only users whose UserState is 1 are listed, most recently logged-in first.
            string sql = "select UserID,UserName from UserInfo where UserState=1 order by LoginDate Desc";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        #endregion

        #region 根据角色ID统计使用的用户
        /// <summary>
        /// 根据角色ID统计使用的用户
        /// </summary>
        public static int GetUserInfoByRoleID(string RoleID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select count(*) from UserInfo where RoleID=@RoleID";
            SqlParameter SQLpara = new SqlParameter("@RoleID",RoleID);
            // count(*) yields 0 when no user has the role, and Convert.ToInt32 also gives 0 if the
            // scalar arrives null.
            int count = Convert.ToInt32(LinkServer.IFLinkTypeScalar(sql, SQLpara, sqlconnection, oleconnection));
            return count;
        }
        #endregion

        #region 添加用户信息
        /// <summary>
        /// 添加用户信息
        /// </summary>
        public static int AddUserInfo(UserInfo userinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "insert into UserInfo(UserID,UserName,UserPwd,RoleID,CreateDate,LoginDate,UserState,Remark,UserLevel) values(@UserID,@UserName,@UserPwd,@RoleID,@CreateDate,@LoginDate,@UserState,@Remark,@UserLevel)";

            // Here the provider is picked directly by an exact match on "access". The OleDb branch
            // declares each parameter's type: Date for the two timestamps and Integer for state
            // and level.
            if (DataConStr.LinkType == "access")
            {
                OleDbParameter[] OLEpara ={ 
                                  
                                      new OleDbParameter("@UserID",OleDbType.VarChar),  
                                      new OleDbParameter("@UserName",OleDbType.VarChar), 
                                      new OleDbParameter("@UserPwd",OleDbType.VarChar), 
                                      new OleDbParameter("@RoleID",OleDbType.VarChar),
                                      new OleDbParameter("@CreateDate",OleDbType.Date),
                                      new OleDbParameter("@LoginDate",OleDbType.Date),
                                      new OleDbParameter("@UserState",OleDbType.Integer),
                                      new OleDbParameter("@Remark",OleDbType.VarChar),
                                      new OleDbParameter("@UserLevel",OleDbType.Integer)
                                   };
                // OleDb binds by position, so values are assigned by index in exactly the column
                // order of strSql. Reordering the array without reordering the statement would put
                // values into the wrong columns.
                OLEpara[0].Value = userinfo.UserID;
                OLEpara[1].Value = userinfo.UserName;
                OLEpara[2].Value = userinfo.UserPwd;
                OLEpara[3].Value = userinfo.RoleID;
                OLEpara[4].Value = userinfo.CreateDate;
                OLEpara[5].Value = userinfo.LoginDate;
                OLEpara[6].Value = userinfo.UserState;
                OLEpara[7].Value = userinfo.Remark;
                OLEpara[8].Value = userinfo.UserLevel;

                return AccessDBHelper.ExecutCommand(strSql, oleconnection, OLEpara); 
            }
            else
            {
                // SqlClient binds by name and infers each type from the value, so no explicit
                // types are given here.
                SqlParameter[] SQLpara ={ 
                                  
                                      new SqlParameter("@UserID",userinfo.UserID),  
                                      new SqlParameter("@UserName",userinfo.UserName), 
                                      new SqlParameter("@UserPwd",userinfo.UserPwd), 
                                      new SqlParameter("@RoleID",userinfo.RoleID),
                                      new SqlParameter("@CreateDate",userinfo.CreateDate),
                                      new SqlParameter("@LoginDate",userinfo.LoginDate),
                                      new SqlParameter("@UserState",userinfo.UserState),
                                      new SqlParameter("@Remark",userinfo.Remark),
                                      new SqlParameter("@UserLevel",userinfo.UserLevel)
                                   };

                return DBHelper.ExecutCommand(strSql, sqlconnection, SQLpara);
            }
        }
        #endregion

        #region 修改用户信息
        /// <summary>
        /// 修改用户信息
        /// </summary>
        public static int UpdateUserInfo(UserInfo userinfo,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Only name, password, role, state and remark change; CreateDate, LoginDate and
            // UserLevel keep their stored values. The parameters follow the placeholder order,
            // with @UserID last for the WHERE clause.
            string strSql = "Update UserInfo set UserName=@UserName,UserPwd=@UserPwd,RoleID=@RoleID,UserState=@UserState,Remark=@Remark where UserID=@UserID";
            SqlParameter[] SQLpara ={ 
                                      new SqlParameter("@UserName",userinfo.UserName),
                                      new SqlParameter("@UserPwd",userinfo.UserPwd),
                                      new SqlParameter("@RoleID",userinfo.RoleID),
                                      new SqlParameter("@UserState",userinfo.UserState),
                                      new SqlParameter("@Remark",userinfo.Remark),
                                      new SqlParameter("@UserID",userinfo.UserID)             
                                      };
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection , SQLpara);
          
        }
        #endregion

        #region 根据用户ID更新最近登录时间
        /// <summary>
        /// 根据用户ID更新最近登录时间
        /// </summary>
        public static int UpdateLoginDateByID(string userID, DateTime loginDate, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "Update UserInfo set LoginDate=@LoginDate where UserID=@UserID";
            // Same direct provider choice as the insert, with the login time sent as a typed OleDb
            // Date.
            if (DataConStr.LinkType == "access")
            {
                OleDbParameter[] OLEpara ={ 
                                  new OleDbParameter("@LoginDate",OleDbType.Date),
                                  new OleDbParameter("@UserID",OleDbType.VarChar)
                                   };
                // Index 0 must be the date and index 1 the ID, matching SET before WHERE, because
                // OleDb ignores parameter names.
                OLEpara[0].Value = loginDate;
                OLEpara[1].Value = userID;

                return AccessDBHelper.ExecutCommand(strSql, oleconnection, OLEpara);
            }
            else
            {
            SqlParameter[] SQLpara ={ 
                                      new SqlParameter("@LoginDate",loginDate),
                                      new SqlParameter("@UserID",userID)
                                   };
            return DBHelper.ExecutCommand(strSql, sqlconnection, SQLpara);
            }
        }
        #endregion

        #region 根据用户ID修改密码
        /// <summary>
        /// 根据用户ID修改密码
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="userPwd">用户密码</param>
        public static int UpdatePwdByID(string userID, string userPwd, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "Update UserInfo set UserPwd=@UserPwd where UserID=@UserID";
            SqlParameter[] SQLpara ={ 
                                  new SqlParameter("@UserPwd",userPwd),
                              new SqlParameter("@UserID",userID)
                             };
            // The password is written exactly as passed in; no transformation is applied here.
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, SQLpara);
        }
        #endregion
        #region 采集服务器和公告牌使用同一系统，修改用户名和备注
        /// <summary>
        /// 采集服务器和公告牌使用同一系统，修改用户名和备注
        /// </summary>
        public static bool UpdateUserRole(string name, SqlConnection sqlconnection, OleDbConnection oleconnection) {
            // Single quotes are doubled because the name is placed between quotes in both
            // statements: a'b becomes a''b and is stored as a'b. A null name stays null, which
            // string.Format renders as an empty string.
            string safeName = name == null ? null : name.Replace("'", "''");
            // Both statements affect level-1 rows only. Every RoleInfo row with RoleLevel 1 gets
            // the name as both RoleName and Remark, and every UserInfo row with UserLevel 1 gets
            // it as Remark. The two statements go to IFLinkTypeBatch as one list, and its bool is
            // returned.
            string[] sqllist = { string.Format("Update RoleInfo set RoleName='{0}',Remark='{0}' where RoleLevel=1",safeName),
                                    string.Format("Update UserInfo set Remark='{0}' where UserLevel=1", safeName) };
            return LinkServer.IFLinkTypeBatch(sqllist,sqlconnection,oleconnection);
        }

        #endregion

        #region 根据用户ID删除用户信息
        /// <summary>
        /// 根据用户ID删除用户信息
        /// </summary>
        public static int DeleteUserInfo(string userID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string strSql = "delete from UserInfo where UserID=@UserID";
            SqlParameter[] SQLpara ={ new SqlParameter("@UserID",userID) };
            // Removes one row by ID; no other table is touched here.
            return LinkServer.IFLinkType(strSql, sqlconnection, oleconnection, SQLpara);
        }
        #endregion

        #region 根据用户ID删除多个用户
        /// <summary>
        /// 根据用户ID删除多个用户
        /// </summary>
        public static bool DeleteUserInfo(string[] UserIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            if (DataConStr.LinkType == "access")
            {
                
                string strsql = string.Empty;
                // BeginTransaction is outside the try, so a failure to start the transaction, such
                // as on a closed connection, reaches the caller rather than returning false.
                OleDbTransaction oletran = oleconnection.BeginTransaction();
                try
                {
            
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = oletran;

                    // The command text is set once and only the @UserID value changes per
                    // iteration. Clearing the parameters after each run keeps exactly one
                    // parameter on the command.
                    strsql = "Delete from UserInfo where UserID=@UserID";
                    cmd.CommandText = strsql;
                    // An empty array commits an empty transaction and returns true; an ID that
                    // matches no row is not an error.
                    for (int i = 0; i < UserIDArray.Count(); i++)
                    {
                        cmd.Parameters.AddWithValue("@UserID", UserIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    oletran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure rolls back every delete already run for the array, so either all
                    // listed users are removed or none are. The logged SQL is always the single
                    // delete statement.
                    ToolsHelper.ErorrLogSet(ex, "UserInfoService.DeleteUserInfo(string[],SqlConnection,OleDbConnection)", DateTime.Now,strsql);
                    oletran.Rollback();
                    return false;
                }
              
            }
            else
            {
                string strsql = string.Empty;
                // Same steps as the OleDb branch, run on the SqlClient connection.
                SqlTransaction oletran =sqlconnection.BeginTransaction();
                try
                {
                   
                    SqlCommand cmd = new SqlCommand ();
                    cmd.Connection =sqlconnection;
                    cmd.Transaction = oletran;

                    strsql = "Delete from UserInfo where UserID=@UserID";
                    cmd.CommandText = strsql;
                    for (int i = 0; i < UserIDArray.Count(); i++)
                    {
                        cmd.Parameters.AddWithValue("@UserID", UserIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    oletran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "UserInfoService.DeleteUserInfo(string[],SqlConnection,OleDbConnection)", DateTime.Now, strsql);
                    oletran.Rollback();
                    return false;
                }
            }
        }
        #endregion
    }
}
