/*
 * Service records, their date entries and free-time lookups are reached through static methods
 * that forward both connections to ServiceInfoSerice. Most methods return the service's DataTable,
 * string, int or bool unchanged. Two build model objects: GetServiceInfoList turns each row of the
 * full table into a ServiceInfo, and GetServiceByID copies matching rows into a single
 * ServiceInfo. The combined write overloads pass a ServiceInfo with its ServiceDateInfo list, and
 * sometimes a SerID array, to the service in one call and report a bool.
 */
using System;
using System.Collections.Generic;
using CardReaderManageDAL;
using CardReaderManageModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CardReaderManagerBLL
{
    public class ServiceInfoManager
    {
        public static DataTable GetServiceInfo(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetServiceInfo(sqlconnection, oleconnection);
        }

        /// <summary>
        /// Adding SerType, and then SerID, selects a narrower service overload; the values go
        /// through unchanged.
        /// </summary>
        public static DataTable GetServiceInfo(int SerType, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetServiceInfo(SerType,sqlconnection, oleconnection);
        }

        public static DataTable GetServiceInfo(int SerType,string SerID,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetServiceInfo(SerType, SerID, sqlconnection, oleconnection);
        }

        public static DataTable GetServiceInfoByDefault(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetServiceInfoByDefault(sqlconnection, oleconnection);
        }


        public static DataTable GetServiceTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetServiceTable(sqlconnection, oleconnection);
        }

        /// <summary>
        /// An empty table gives an empty list, never null.
        /// </summary>
        public static IList<ServiceInfo> GetServiceInfoList(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            IList<ServiceInfo> infolist = new List<ServiceInfo>();
            ServiceInfo info;
            foreach (DataRow dr in ServiceInfoSerice.GetServiceInfo(sqlconnection, oleconnection).Rows)
            {
                // A new object per row keeps list entries independent; reusing one instance would
                // leave every entry showing the last row.
                info = new ServiceInfo();
                // Only five columns are copied; IFDefault and SerType stay at their defaults in
                // these list items, so callers needing them must use GetServiceByID.
                info.SerID = dr["SerID"].ToString();
                info.SerName = dr["SerName"].ToString();
                info.SerColor = dr["SerColor"].ToString();
                info.CreatePer = dr["CreatePer"].ToString();
                // CreateDate is kept as the cell's ToString text; if the cell holds a DateTime,
                // that text follows the current culture rather than a fixed pattern.
                info.CreateDate = dr["CreateDate"].ToString();
                infolist.Add(info);
            }
            return infolist;
        }

        public static ServiceInfo GetServiceByID(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Starting from null lets callers detect an unknown serID, unlike GetLanguageByID and
            // GetAttendanceRulesByID, which return a default object; with several rows the last
            // one wins.
            ServiceInfo info = null;
            foreach (DataRow dr in ServiceInfoSerice.GetServiceByID(serID, sqlconnection, oleconnection).Rows)
            {
                info = new ServiceInfo();
                info.SerID = dr["SerID"].ToString();
                info.SerName = dr["SerName"].ToString();
                info.SerColor = dr["SerColor"].ToString();
                info.CreatePer = dr["CreatePer"].ToString();
                info.CreateDate = dr["CreateDate"].ToString();
                // Convert.ToBoolean accepts a bool or numeric cell, with zero as false, but throws
                // on DBNull; SerType likewise must be numeric and non-null.
                info.IFDefault = Convert.ToBoolean(dr["IFDefault"]);
                info.SerType = Convert.ToInt32(dr["SerType"]);
            }
            return info;
        }

        public static string GetSerNameByID(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetSerNameByID(serID,sqlconnection, oleconnection);
        }

        /// <summary>
        /// Forwards the IFDefault flag and returns the service's string unchanged.
        /// </summary>
        public static string GetSerIDByDefault(bool IFDefault,SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetSerIDByDefault(IFDefault, sqlconnection, oleconnection);
        }

        public static DataTable GetServiceDateInfoTable(SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetServiceDateInfoTable(sqlconnection, oleconnection);
        }

        public static DataTable GetServiceDateInfo(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetServiceDateInfo(serID, sqlconnection, oleconnection);
        }

        public static DataTable GetServiceFree(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetServiceFree(SerID, sqlconnection, oleconnection);
        }

        public static DataTable GetSerID(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetSerID(SerID, sqlconnection, oleconnection);
        }

        public static DataTable GetServiceFreeInfo(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetServiceFreeInfo(SerID, sqlconnection, oleconnection);
        }

        public static DataTable GetSerFreeInfo(string SerID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.GetSerFreeInfo(SerID, sqlconnection, oleconnection);
        }

        public static int Insert(ServiceInfo serinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.Insert(serinfo,sqlconnection, oleconnection);
        }

        /// <summary>
        /// Forwards to ServiceInfoSerice.Inserts, while the overload with SerIDArray below forwards
        /// to Insert; the argument list alone picks which service method runs.
        /// </summary>
        public static bool Insert(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.Inserts(serinfo, serdatelist, sqlconnection, oleconnection);
        }

        public static bool Insert(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, string[] SerIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.Insert(serinfo, serdatelist, SerIDArray, sqlconnection, oleconnection);
        }

        /// <summary>
        /// With SerIDArray this goes to the service's Update; the overload without it, further
        /// below, goes to Updates instead.
        /// </summary>
        public static bool Update(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, string[] SerIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.Update(serinfo, serdatelist, SerIDArray, sqlconnection, oleconnection);
        }

        /// <summary>
        /// The single-object Update returns an int, while the list-based ones return a bool.
        /// </summary>
        public static int Update(ServiceInfo serinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.Update(serinfo,sqlconnection, oleconnection);
        }
        public static bool Update(ServiceInfo serinfo, IList<ServiceDateInfo> serdatelist, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.Updates(serinfo, serdatelist, sqlconnection, oleconnection);
        }

        /// <summary>
        /// Delete returns the service's int; both DeleteAll forms, by one serID or by an array,
        /// return a bool.
        /// </summary>
        public static int Delete(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.Delete(serID, sqlconnection, oleconnection);
        }
        public static bool DeleteAll(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.DeleteAll(serID, sqlconnection, oleconnection);
        }
        public static bool DeleteAll(string[] SerIDArray, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.DeleteAll(SerIDArray, sqlconnection, oleconnection);
        }

        /// <summary>
        /// These three act on one ServiceDateInfo at a time, apart from the combined ServiceInfo
        /// writes above; DeleteDate is keyed by serID.
        /// </summary>
        public static int InsertDate(ServiceDateInfo info, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.InsertDate(info, sqlconnection, oleconnection);
        }

        public static int UpdateDate(ServiceDateInfo serinfo, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.UpdateDate(serinfo, sqlconnection, oleconnection);
        }

        public static int DeleteDate(string serID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            return ServiceInfoSerice.DeleteDate(serID, sqlconnection, oleconnection);
        }
    }
}
