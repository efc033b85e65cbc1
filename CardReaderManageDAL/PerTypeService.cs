/*
 * Reads, adds and removes rows of the PerTypeInfo table. Each method builds its SQL text and hands
 * it to a LinkServer helper, passing both a SqlConnection and an OleDbConnection. The class keeps
 * no state of its own. The batch methods build one statement per item and pass the whole array to
 * the helper in a single call.
 */
using CardReaderManageModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

namespace CardReaderManageDAL
{
    public class PerTypeService
    {
        /// <summary>
        /// 获取员工类型数据
        /// </summary>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static DataTable GetPerTypeInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            string sqlcmd = "select * from PerTypeInfo";
            return LinkServer.IFLinkTypeTable(sqlcmd, sqlconnection, oleconnection);
        }
        /// <summary>
        /// 批量插入员工类型
        /// </summary>
        /// <param name="perTypeList"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static bool Insert(IList<PerTypeInfo> perTypeList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The array has one slot per list item, and i fills the slots in the list's
            // enumeration order.
            string[] sqlcmdArray = new string[perTypeList.Count];
            int i = 0;
            foreach (PerTypeInfo pti in perTypeList)
            {
                // Values are formatted into the text rather than bound. A null PTName becomes an
                // empty string. Each single quote is doubled, so a name like O'Neil is stored as
                // typed. PTType is written unquoted.
                sqlcmdArray[i] = string.Format("Insert into PerTypeInfo(PTName,PTType) values('{0}',{1})", (pti.PTName ?? string.Empty).Replace("'", "''"), pti.PTType);
                i++;
            }
            return LinkServer.IFLinkTypeBatch(sqlcmdArray, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 删除员工类型
        /// </summary>
        /// <param name="ptType"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static int Delete(int ptType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Removes every row with this PTType value, which can be more than one row.
            string sqlcmd = "Delete from PerTypeInfo where PTType=@PTType";
            SqlParameter sqlpar = new SqlParameter("@PTType", ptType);
            return LinkServer.IFLinkType(sqlcmd, sqlpar, sqlconnection, oleconnection);
        }

        /// <summary>
        /// 批量删除员工类型信息
        /// </summary>
        /// <param name="ptID"></param>
        /// <param name="sqlconnection"></param>
        /// <param name="oleconnection"></param>
        /// <returns></returns>
        public static bool Delete(string[] ptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Unlike the single-row Delete, which matches PTType, this overload matches rows by
            // PTID.
            string[] sqlcmdArray = new string[ptID.Count()];
            for (int i = 0; i < ptID.Count(); i++)
            {
                // Each id is converted to int before formatting, so a non-numeric entry throws a
                // FormatException here, before anything is passed on. For example, {"3","7"}
                // yields two deletes, one for PTID 3 and one for PTID 7.
                sqlcmdArray[i] = string.Format("Delete from PerTypeInfo where PTID={0}", Convert.ToInt32( ptID[i]));
            }
            return LinkServer.IFLinkTypeBatch(sqlcmdArray, sqlconnection, oleconnection);
        }

    }
}
