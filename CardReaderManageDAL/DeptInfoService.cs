/*
 * Reads and writes the DeptInfo table. Most methods build SQL text and parameters, then pass them
 * with both a SqlConnection and an OleDbConnection to a LinkServer helper. Only the multi-delete
 * overload picks the provider itself: it tests DataConStr.LinkType against "access" and runs its
 * own transaction. Departments form a tree through DeptParent, which holds a parent's DeptID. The
 * full listing resolves that link to a name, and the multi-delete moves the children of removed
 * departments to Guid.Empty's string.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using CardReaderManageModel;
using System.Data.OleDb;

namespace CardReaderManageDAL
{
    public class DeptInfoService
    {
        #region 获取所有的部门信息
        /// <summary>
        /// 获取所有的部门信息
        /// </summary>
        public static DataTable GetDeptInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from DeptInfo ";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        #endregion

        #region 获取所有的部门
        /// <summary>
        /// 获取所有的部门
        /// </summary>
        public static DataTable GetDeptInfoAll(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // A correlated subquery looks up, for each row a, the name of the department whose
            // DeptID equals a.DeptParent. When no department has that ID, ParentName comes back
            // NULL, while DeptParent still carries the raw value.
            string sql = "select DeptID,DeptName,(select DeptName from DeptInfo where DeptID=a.DeptParent) as ParentName,DeptRemark,DeptParent from DeptInfo as a";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        #endregion

        #region 根据ID获取部门信息
        /// <summary>
        /// 根据ID获取部门信息
        /// </summary>
        public static DeptInfo GetDetpInfoByID(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select * from DeptInfo where DeptID=@DeptID";
            SqlParameter SQLpara = new SqlParameter("@DeptID",deptID); 
            // The result is created before the query, so when no row matches, the caller gets this
            // fresh DeptInfo with none of its properties set here, rather than null.
            DeptInfo info =new DeptInfo();
            DataTable dt = LinkServer.IFLinkTypeTable(sql, SQLpara, sqlconnection, oleconnection);
            // Every matching row overwrites the same object, so if several rows share the ID, the
            // last one read wins; ToString turns a DBNull column into an empty string.
            foreach (DataRow dr in dt.Rows)
            {
                info.DeptID = dr["DeptID"].ToString();
                info.DeptName = dr["DeptName"].ToString();
                info.DeptParent = dr["DeptParent"].ToString();
                info.DeptRemark = dr["DeptRemark"].ToString();
            }
            return info;
        }
        #endregion

        #region 根据名称获取部门ID
        /// <summary>
        /// 根据名称获取部门ID
        /// </summary>
        public static string GetDeptIDByDeptName(string deptName, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select DeptID from DeptInfo where DeptName=@DeptName";
            SqlParameter SQLpara = new SqlParameter("@DeptName", deptName);
            // Convert.ToString maps a null or DBNull scalar to an empty string, so an unknown name
            // yields "" rather than null; GetDeptNameByID behaves the same for an unknown ID.
            string deptID = Convert.ToString(LinkServer.IFLinkTypeScalar(sql, SQLpara, sqlconnection, oleconnection)); 
            return deptID;
        }
        #endregion

        #region 根据部门ID获取部门名称
        /// <summary>
        /// 根据部门ID获取部门名称
        /// </summary>
        public static string GetDeptNameByID(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select DeptName from DeptInfo where DeptID=@DeptID";
            SqlParameter SQLpara = new SqlParameter("@DeptID",deptID);
           return Convert.ToString(LinkServer.IFLinkTypeScalar(sql, SQLpara, sqlconnection, oleconnection));            
        }
        #endregion

        #region 获取所有部门名称
        /// <summary>
        /// 获取所有部门名称
        /// </summary>
        public static DataTable GetDeptName(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "select DeptID,DeptName from DeptInfo";
            return LinkServer.IFLinkTypeTable(sql, sqlconnection, oleconnection);
        }
        #endregion

        #region 添加部门信息
        /// <summary>
        /// 添加部门信息
        /// </summary>
        public static int InsertDept(DeptInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "insert into DeptInfo(DeptID,DeptName,DeptParent,DeptRemark) values(@DeptID,@DeptName,@DeptParent,@DeptRemark)";
            SqlParameter[] SQLpara ={
                                   new SqlParameter("@DeptID",info.DeptID),
                                   new SqlParameter("@DeptName",info.DeptName),
                                    new SqlParameter("@DeptParent",info.DeptParent),
                                    new SqlParameter("@DeptRemark",info.DeptRemark)                                                     
                                   };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, SQLpara);
        }
        #endregion

        #region 更新部门信息
        /// <summary>
        /// 更新部门信息
        /// </summary>
        public static int UpdateDept(DeptInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "update DeptInfo set DeptName=@DeptName,DeptParent=@DeptParent,DeptRemark=@DeptRemark where DeptID=@DeptID";
            // The parameters follow the placeholder order of the statement, with @DeptID last for
            // the WHERE clause. DeptID itself is never changed, so it only selects which row is
            // rewritten.
            SqlParameter[] SQLpara ={
                                   new SqlParameter("@DeptName",info.DeptName),
                                    new SqlParameter("@DeptParent",info.DeptParent),
                                    new SqlParameter("@DeptRemark",info.DeptRemark),
                                        new SqlParameter("@DeptID",info.DeptID)                                                     
                                   };
            return LinkServer.IFLinkType(sql, sqlconnection, oleconnection, SQLpara);
        }
        #endregion

        #region 根据部门ID删除部门
        /// <summary>
        /// 根据部门ID删除部门
        /// </summary>
        public static int DeleteDept(string deptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sql = "delete from DeptInfo where DeptID=@DeptID";
            SqlParameter SQLpara = new SqlParameter("@DeptID", deptID);
            // Only the row itself is removed; unlike the array overload, departments whose
            // DeptParent points at it are left unchanged.
            return LinkServer.IFLinkType(sql, SQLpara, sqlconnection, oleconnection);
        }
        #endregion

        #region 删除多个部门
        /// <summary>
        /// 删除多个部门
        /// </summary>
        public static bool DeleteDept(string[] DeptIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The provider is chosen by an exact, case-sensitive match on "access". Any other
            // LinkType value takes the SqlClient branch, and each branch touches only its own
            // connection.
            if (DataConStr.LinkType == "access")
            {
                string strsql = string.Empty;
                // BeginTransaction sits outside the try, so a closed connection or a failure to
                // start the transaction reaches the caller instead of returning false.
                OleDbTransaction oletran = oleconnection.BeginTransaction();
                try
                {                 
                    // One command is reused for every statement, so its parameter collection is
                    // cleared after each execution; otherwise the previous @DeptID would stay
                    // attached to the next statement.
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = oleconnection;
                    cmd.Transaction = oletran;
                 
                    // An empty array runs no statement and still commits, returning true. With IDs
                    // A and B, the loop deletes A, moves A's children to Guid.Empty's string, then
                    // does the same for B, all in one transaction.
                    for (int i = 0; i < DeptIDArray.Count(); i++)
                    {
                        strsql = "Delete from DeptInfo where DeptID=@DeptID";
                        cmd.CommandText = strsql;
                        cmd.Parameters.AddWithValue("@DeptID", DeptIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        strsql = "Update DeptInfo set DeptParent=@DeptParent where DeptParent=@DeptID";
                        cmd.CommandText = strsql;
                        // OleDb binds parameters by position, not name, so @DeptParent must be
                        // added before @DeptID to line up with the SET and WHERE placeholders.
                        cmd.Parameters.AddWithValue("@DeptParent", Guid.Empty.ToString());
                        cmd.Parameters.AddWithValue("@DeptID", DeptIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    oletran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // strsql still holds the statement that was running when the error occurred,
                    // so the log records the failing SQL. The rollback then undoes every delete
                    // and update already made for the whole array.
                    ToolsHelper.ErorrLogSet(ex, "DeptInfoService.DeleteDept(string[],SqlConnection,OleDbConnection)", DateTime.Now, strsql);
                    oletran.Rollback();
                    return false;
                }  
            }
            else
            {
                string strsql = string.Empty;
                // This branch mirrors the OleDb one step for step, so a change to one branch must
                // be repeated in the other.
                SqlTransaction oletran = sqlconnection.BeginTransaction();
                try
                {

                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlconnection;
                    cmd.Transaction = oletran;

                    for (int i = 0; i < DeptIDArray.Count(); i++)
                    {
                        strsql = "Delete from DeptInfo where DeptID=@DeptID";
                        cmd.CommandText = strsql;
                        cmd.Parameters.AddWithValue("@DeptID", DeptIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        strsql = "Update DeptInfo set DeptParent=@DeptParent where DeptParent=@DeptID";
                        cmd.CommandText = strsql;
                        cmd.Parameters.AddWithValue("@DeptParent", Guid.Empty.ToString());
                        cmd.Parameters.AddWithValue("@DeptID", DeptIDArray[i]);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    oletran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "DeptInfoService.DeleteDept(string[],SqlConnection,OleDbConnection)", DateTime.Now, strsql);
                    oletran.Rollback();
                    return false;
                } 
            }
        }
        #endregion
    }
}
