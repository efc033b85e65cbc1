// Stand-in for DataTableExtensions.AsDataView (System.Data.DataSetExtensions), which Mono's
// build of that assembly leaves unimplemented: it throws PlatformNotSupportedException.
// Compiled into ZSAccess.exe in the program's namespace, so the screens' AsDataView calls bind
// here. A whole table gives its own view; a query gives a view over a copy of its rows, in the
// query's order.
using System.Data;
using System.Reflection;

namespace CardReaderManageForm
{
    static class DataViewStandIn
    {
        public static DataView AsDataView(this DataTable table)
        {
            return new DataView(table);
        }

        public static DataView AsDataView<T>(this EnumerableRowCollection<T> source) where T : DataRow
        {
            // The query keeps its source table in _table (also when it yields no row).
            DataTable table = (DataTable)typeof(EnumerableRowCollection<T>).GetField("_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(source);
            DataTable rows = table.Clone();
            foreach (T row in source)
            {
                rows.ImportRow(row);
            }
            return rows.DefaultView;
        }
    }
}
