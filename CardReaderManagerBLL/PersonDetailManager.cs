/*
 * Reads personnel detail records through PersonDetailService, either as all rows in a DataTable or
 * as one person's row mapped onto a PersonDetail object. It also offers a bool existence check.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CardReaderManagerBLL;
using CardReaderManageModel;
using CardReaderManageDAL;

namespace CardReaderManagerBLL
{
    public class PersonDetailManager
    {
        public static DataTable GetPersonDetail(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonDetailService.GetPersonDetail(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Each row returned for perID overwrites every field, so the last row wins. With no rows
        /// the result is an empty PersonDetail, not null, so a missing person looks like a blank
        /// record unless GetPersonDetailCount is checked.
        /// </summary>
        public static PersonDetail GetPersonDetail(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            PersonDetail info = new PersonDetail();
            DataTable TempTable = PersonDetailService.GetPersonDetail(perID, sqlconnection, oleconnection);
            foreach (DataRow row in TempTable.Rows)
            {
                // Text columns go through ToString, which turns DBNull into an empty string.
                // Date-like fields such as Birthday, EntryTime and TumoverTime therefore arrive as
                // text, formatted by the current culture if the database returns DateTime values.
                info.Birthday = row["Birthday"].ToString();
                info.Educational = row["Educational"].ToString();
                info.EnglishName = row["EnglishName"].ToString();
                info.EntryTime = row["EntryTime"].ToString();
                info.HomePhone = row["HomePhone"].ToString();
                info.Hometown = row["Hometown"].ToString();
                info.IDCard = row["IDCard"].ToString();
                info.JobTitle = row["JobTitle"].ToString();
                // Marriage and PerSex are the only numeric fields here; Convert.ToInt32 throws if
                // either holds DBNull.
                info.Marriage = Convert.ToInt32(row["Marriage"]);
                info.Nation = row["Nation"].ToString();
                info.PerAddress = row["PerAddress"].ToString();
                info.PerEmail = row["PerEmail"].ToString();
                info.PerID = row["PerID"].ToString();
                info.PerPhone = row["PerPhone"].ToString();
                info.PerSex = Convert.ToInt32(row["PerSex"]);
                info.PerTel = row["PerTel"].ToString();
                info.Politicalstatus = row["Politicalstatus"].ToString();
                info.Religion = row["Religion"].ToString();
                info.Remark = row["Remark"].ToString();
                info.SocialSecurity = row["SocialSecurity"].ToString();
                info.TechnicalLevel = row["TechnicalLevel"].ToString();
                info.TumoverTime = row["TumoverTime"].ToString();
            }
            return info;
        }

        public static bool GetPersonDetailCount(string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return PersonDetailService.GetPersonDetailCount(perID, sqlconnection, oleconnection);
        }
    }
}
