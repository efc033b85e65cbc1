using CardReaderManageBLL;
using CardReaderManageModel;
using System;
using System.Data;
using System.Windows.Forms;

namespace CardReaderManageForm
{
    /// <summary>
    /// 考勤统计
    /// 设置统计项目（设置统计关键字列）
    /// </summary>
    public partial class AttendanceSummaryForm : Form
    {
        #region Linq查询
        /// <summary>
        /// Row key selectors for LINQ sorting and grouping over DataTable rows. Each selector reads
        /// one fixed column by name, so renaming a column in the source query breaks every selector
        /// that uses it at run time, not at compile time.
        /// </summary>
        private static string serID(DataRow row)
        {
            return row["SerID"].ToString();
        }
        private static string wtSerID(DataRow row)
        {
            return row["SerID"].ToString();
        }
        /// <summary>
        /// Convert.ToDateTime throws on DBNull or an unparsable value, so any row passed to a sort
        /// or group by this key must already carry a record date.
        /// </summary>
        private static DateTime ldrTime(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        /// <summary>
        /// Same key as ldrTime. The numbered copies are interchangeable, so changing one changes
        /// the ordering only where that copy is used.
        /// </summary>
        private static DateTime ldrTime_1(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_2(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }
        private static DateTime ldrTime_7(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_3(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_4(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_5(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_6(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }
        private static DateTime ldrTime_8(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_9(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_10(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }
        private static DateTime ldrTime_11(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }
        /// <summary>
        /// Returns the raw column value as object, unconverted. Grouping and equality then use the
        /// boxed type's Equals, so an int id and the same id held as a string fall into different
        /// groups.
        /// </summary>
        private static object lrWUserId1(DataRow row)
        {
            return row["LEID"];
        }

        /// <summary>
        /// RTID key for the same joins and groupings. A DBNull value groups all id-less rows
        /// together as one key rather than failing.
        /// </summary>
        private static object rrWUserId1(DataRow row)
        {
            return row["RTID"];
        }

        private static object lrWUserId2(DataRow row)
        {
            return row["LEID"];
        }


        private static object rrWUserId2(DataRow row)
        {
            return row["RTID"];
        }


        private static object lrWUserId3(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId3(DataRow row)
        {
            return row["RTID"];
        }

        private static object lrWUserId4(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId4(DataRow row)
        {
            return row["RTID"];
        }

        private static object lrWUserId5(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId5(DataRow row)
        {
            return row["RTID"];
        }
        private static object lrWUserId6(DataRow row)
        {
            return row["LEID"];
        }


        private static object rrWUserId6(DataRow row)
        {
            return row["RTID"];
        }
        private static object lrWUserId7(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId7(DataRow row)
        {
            return row["RTID"];
        }


        private static object lrWUserId8(DataRow row)
        {
            return row["LEID"];
        }

        private static object rrWUserId8(DataRow row)
        {
            return row["RTID"];
        }

        /// <summary>
        /// Unlike the numbers up to 8, this and the later RTID selectors have no LEID counterpart.
        /// Each still returns the same column as every other RTID selector.
        /// </summary>
        private static object rrWUserId9(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId10(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId11(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId12(DataRow row)
        {
            return row["RTID"];
        }



        /// <summary>
        /// Same record-date key as the earlier ldrTime copies. The numbering carries no difference
        /// in behaviour.
        /// </summary>
        private static DateTime ldrTime_12(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_13(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_14(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_15(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_16(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }

        private static DateTime ldrTime_17(DataRow row)
        {
            return Convert.ToDateTime(row["RcordDate"]);
        }


        /// <summary>
        /// Same RTID key. The result stays object, so callers that compare it to a typed id must
        /// convert it first.
        /// </summary>
        private static object rrWUserId13(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId14(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId15(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId16(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId17(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId18(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId19(DataRow row)
        {
            return row["RTID"];
        }

        private static object rrWUserId20(DataRow row)
        {
            return row["RTID"];
        }
        #endregion
    }
}
