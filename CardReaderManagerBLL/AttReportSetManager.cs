/*
 * Reads attendance report settings as a DataTable and saves an edited table back, passing each
 * call and both connections unchanged to AttReportSetService.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManagerBLL;
using CardReaderManageModel;
using CardReaderManageDAL;

namespace CardReaderManagerBLL
{
    public class AttReportSetManager
    {
        public static DataTable GetAttReportSetInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttReportSetService.GetAttReportSetInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// The table is handed over whole in one call, and the service's bool comes back as is.
        /// </summary>
        public static bool Update(DataTable AttReportTab,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return AttReportSetService.Update(AttReportTab,sqlconnection, oleconnection);
        }
    }
}
