/*
 * Passes personnel-type calls straight to PerTypeService: a table read, a batch insert from a
 * list, and two forms of delete.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;
using CardReaderManageDAL;
using CardReaderManageModel;


namespace CardReaderManagerBLL
{
    public class PerTypeManager
    {
        public static DataTable GetPerTypeInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PerTypeService.GetPerTypeInfo(sqlconnection, oleconnection);
        }

        public static bool Insert(IList<PerTypeInfo> perTypeList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PerTypeService.Insert(perTypeList, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Deletes by a single type number and returns the service's int. The overload below takes
        /// an array of IDs and reports only success as a bool.
        /// </summary>
        public static int Delete(int ptType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PerTypeService.Delete(ptType, sqlconnection, oleconnection);
        }

        public static bool Delete(string[] ptID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PerTypeService.Delete(ptID, sqlconnection, oleconnection);
        }
    }
}
