// Stand-in for SQL Server: serves the TDS subset Mono's System.Data.SqlClient uses, over SQLite.
// This file: runs a T-SQL batch on SQLite. It splits the batch into statements, handles the admin
// statements the DAL and its installer send (USE, SET, IF EXISTS, CREATE/DROP DATABASE and PROC, EXEC,
// BACKUP/RESTORE, ALTER TABLE), translates the rest (Translator.cs) and types the result columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    enum Kind { Int, Bit, DateTime, Float, Text, Binary }

    class Column
    {
        public string Name, BaseName, Table;
        public Kind Kind;
        public int Size;
        public bool Key, Identity;
    }

    class Result
    {
        public List<Column> Columns;
        public List<object[]> Rows;
        public int Count = -1;
        public bool Browse;
    }

    class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Class;
        public SqlError(int number, string message, byte level = 16) : base(message) { Number = number; Class = level; }
    }

    class Engine : IDisposable
    {
        /// <summary>SQL_Latin1_General_CP1_CI_AS.</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public static readonly HashSet<string> Databases = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "master" };
        static readonly Dictionary<string, string> devices = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static readonly string[] starters = { "create", "alter", "drop", "insert", "update", "delete", "use", "set", "exec", "execute",
            "backup", "restore", "declare", "if", "truncate", "print", "begin", "grant" };
        static string file;
        readonly SqliteConnection db;
        readonly Translator translator;
        bool formatOnly, browse;
        List<Result> results;

        public static void Init(string path, string script)
        {
            file = path;
            if (script == null) return;
            using (var engine = new Engine())
            {
                engine.Execute(script, new Dictionary<string, object>(), out SqlError error);
                if (error != null) throw error;
            }
        }

        public Engine()
        {
            db = Open(file);
            translator = new Translator(db);
        }

        public void Dispose() => db.Dispose();

        static SqliteConnection Open(string path)
        {
            // Unpooled, so a client that goes away mid-transaction has it rolled back when its connection closes.
            var c = new SqliteConnection("Data Source=" + path + ";Default Timeout=30;Pooling=False");
            c.Open();
            c.CreateCollation("CI", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            c.CreateFunction("tsql_dt", (object v) => v is string s ? (object)Dates.Canonical(s, true) ?? s : v);
            c.CreateFunction("tsql_date", (object v) => v is string s && Dates.Parse(s, true) is DateTime d ? Dates.Canonical(d.Date) : v);
            c.CreateFunction("tsql_isdate", (object v) => !(v is string s) || Dates.Parse(s, true) != null);
            c.CreateFunction("tsql_str", (object v, long n) => v == null ? null : Text(v).Length > n ? Text(v).Substring(0, (int)n) : Text(v));
            c.CreateFunction("tsql_left", (string s, long n) => s == null ? null : s.Length > n ? s.Substring(0, (int)n) : s);
            c.CreateFunction("format", (object v, string format) =>
                v is string s && Dates.Parse(s, true) is DateTime d ? d.ToString(format, CultureInfo.InvariantCulture) : v == null ? null : Text(v));
            return c;
        }

        static string Text(object v) => v is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);

        public void Begin() => Raw("BEGIN IMMEDIATE");
        public void Commit() => Raw("COMMIT");
        public void Rollback() => Raw("ROLLBACK");

        void Raw(string sql)
        {
            try
            {
                using (var c = new SqliteCommand(sql, db)) c.ExecuteNonQuery();
            }
            catch (SqliteException e) { throw new SqlError(3902, e.Message); }
        }

        /// <summary>Runs a batch; the results before a failing statement are kept, the error is handed back.</summary>
        public List<Result> Execute(string sql, Dictionary<string, object> parameters, out SqlError error)
        {
            results = new List<Result>();
            error = null;
            translator.DateParameters.Clear();
            try
            {
                foreach (string part in System.Text.RegularExpressions.Regex.Split(sql, @"^[ \t]*go[ \t]*\r?$",
                    System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    List<Tok> t = Tok.Split(part);
                    int i = 0;
                    Run(t, ref i, false, false, parameters);
                }
            }
            catch (SqlError e) { error = e; }
            catch (Exception e) when (e is SqliteException || e is InvalidOperationException || e is FormatException || e is InvalidCastException)
            {
                error = new SqlError(50000, e.Message);
            }
            return results;
        }

        void Run(List<Tok> t, ref int i, bool block, bool skip, Dictionary<string, object> p)
        {
            while (true)
            {
                while (i < t.Count && (t[i].Type == TT.Ws || t[i].Is(";"))) i++;
                if (i >= t.Count) return;
                if (block && t[i].Word == "end") { i++; return; }
                if (t[i].Word == "begin" && !(Next(t, i) is Tok n && (n.Word == "tran" || n.Word == "transaction")))
                {
                    i++;
                    Run(t, ref i, true, skip, p);
                    continue;
                }
                if (t[i].Word == "if")
                {
                    int start = ++i, depth = 0;
                    for (; i < t.Count; i++)
                    {
                        if (t[i].Is("(")) depth++;
                        else if (t[i].Is(")")) depth--;
                        else if (depth == 0 && i > start && t[i].Type == TT.Word && (t[i].Word == "begin" || starters.Contains(t[i].Word))
                            && t[i - 1].Type == TT.Ws) break;
                    }
                    bool condition = !skip && Convert.ToInt64(Scalar("select case when " + translator.Translate(t, start, i, p) + " then 1 else 0 end", p)) == 1;
                    while (i < t.Count && t[i].Type == TT.Ws) i++;
                    if (i < t.Count && t[i].Word == "begin") { i++; Run(t, ref i, true, skip || !condition, p); }
                    else { int end = StatementEnd(t, i); if (condition) Statement(t, i, end, p); i = end; }
                    continue;
                }
                int stop = StatementEnd(t, i);
                if (!skip) Statement(t, i, stop, p);
                i = stop;
            }
        }

        static Tok Next(List<Tok> t, int i)
        {
            for (i++; i < t.Count; i++) if (t[i].Type != TT.Ws) return t[i];
            return null;
        }

        /// <summary>A statement ends at ';', at the END of a block, or where a line starts with a statement keyword.</summary>
        static int StatementEnd(List<Tok> t, int start)
        {
            string first = t[start].Word;
            Tok second = Next(t, start);
            if (first == "create" && second != null && (second.Word == "proc" || second.Word == "procedure")) return t.Count;
            int depth = 0, cases = 0;
            string previous = first;
            for (int j = start + 1; j < t.Count; j++)
            {
                Tok k = t[j];
                if (k.Is("(")) depth++;
                else if (k.Is(")")) depth--;
                else if (depth == 0 && k.Is(";")) return j;
                else if (depth == 0 && k.Type == TT.Word)
                {
                    if (k.Word == "case") cases++;
                    else if (k.Word == "end") { if (cases == 0) return j; cases--; }
                    else if ((k.NewLine || k.Word == "set") && starters.Contains(k.Word) && !(first == "update" && k.Word == "set") && previous != "on") return j;
                }
                if (k.Type != TT.Ws) previous = k.Word;
            }
            return t.Count;
        }

        void Statement(List<Tok> t, int start, int end, Dictionary<string, object> p)
        {
            var words = t.Skip(start).Take(end - start).Where(k => k.Type != TT.Ws).ToList();
            string w0 = words[0].Word, w1 = words.Count > 1 ? words[1].Word : "", last = words[words.Count - 1].Word;
            switch (w0)
            {
                case "use":
                    // USE only records the name as a known database and switches nothing, since
                    // every database shares the one SQLite file. SQL Server changes the
                    // connection's database and fails with error 911 when the name does not exist.
                    lock (Databases) Databases.Add(words[1].Name);
                    return;
                // These statements do nothing here. SQL Server sends PRINT text as an info
                // message, keeps the declared variables, applies the GRANT and runs the procedure
                // named by EXEC.
                case "print": case "declare": case "grant": case "exec": case "execute":
                    return;
                case "set":
                    bool on = last == "on";
                    if (w1 == "fmtonly") formatOnly = on;
                    else if (w1 == "no_browsetable") browse = on;
                    return;
                case "create":
                    // Unlike SQL Server, no separate database or files are made, and an existing
                    // name raises no error; SQL Server gives error 1801 for that.
                    if (w1 == "database") { lock (Databases) Databases.Add(words[2].Name); return; }
                    // The procedure is not stored, so a later EXEC of it does nothing; SQL Server
                    // keeps the procedure and runs it.
                    if (w1 == "proc" || w1 == "procedure") return;
                    if (w1 == "table") { Ddl(translator.CreateTable(t, start, end), TableName(words, 2)); return; }
                    break;
                case "drop":
                    if (w1 == "proc" || w1 == "procedure") return;
                    if (w1 == "database") { DropDatabase(words[2].Name); return; }
                    break;
                case "alter":
                    if (w1 == "table")
                    {
                        string table = TableName(words, 2);
                        int at = words.FindIndex(k => k.Word == "add" || k.Word == "alter" && k != words[0]);
                        if (at < 0 || words[at].Word == "alter") return;  // ALTER COLUMN: SQLite columns take any type
                        foreach (string column in translator.AddColumns(t, t.IndexOf(words[at]) + 1, end))
                            Ddl("ALTER TABLE " + Translator.Quote(table) + " ADD COLUMN " + column, table);
                        return;
                    }
                    break;
                case "truncate":
                    // The rows affected reported here are those of the DELETE.
                    Run("DELETE FROM " + Translator.Quote(TableName(words, 2)), p, false);
                    return;
                case "backup": Backup(words, p); return;
                case "restore": Restore(words, p); return;
            }
            string sql = (w0 == "insert" ? translator.UnionInsert(t, start, end, p) : null) ?? translator.Translate(t, start, end, p);
            bool select = w0 == "select" || w0 == "with";
            if (formatOnly && !select) return;
            Run(sql, p, select);
            if (w0 == "create" || w0 == "drop" || w0 == "alter") Translator.SchemaChanged();
        }

        static string TableName(List<Tok> words, int at)
        {
            while (at + 2 < words.Count && words[at + 1].Is(".")) at += 2;
            return words[at].Name;
        }

        void Ddl(string sql, string table)
        {
            Run(sql, null, false);
            Translator.SchemaChanged();
            // Datetime columns hold one sortable text form; writes in another form are converted, and text that
            // is no date fails as SQL Server's conversion does.
            var dates = new List<string>();
            using (var c = new SqliteCommand("select name, type from pragma_table_info(@t)", db))
            {
                c.Parameters.AddWithValue("@t", table);
                using (var r = c.ExecuteReader())
                    while (r.Read())
                        if (Describe(r.GetString(1)).Kind == Kind.DateTime) dates.Add(Translator.Quote(r.GetString(0)));
            }
            string q = Translator.Quote(table), name = Translator.Quote("tsql_dates_" + table);
            Run("DROP TRIGGER IF EXISTS " + name, null, false);
            Run("DROP TRIGGER IF EXISTS " + Translator.Quote("tsql_dates_u_" + table), null, false);
            if (dates.Count == 0) return;
            string check = string.Join(" OR ", dates.Select(d => "NOT tsql_isdate(NEW." + d + ")"));
            string body = " BEGIN SELECT RAISE(ABORT, 'Conversion failed when converting date and/or time from character string.') WHERE " + check +
                "; UPDATE " + q + " SET " + string.Join(", ", dates.Select(d => d + " = tsql_dt(" + d + ")")) + " WHERE rowid = NEW.rowid; END";
            Run("CREATE TRIGGER " + name + " AFTER INSERT ON " + q + body, null, false);
            Run("CREATE TRIGGER " + Translator.Quote("tsql_dates_u_" + table) + " AFTER UPDATE OF " + string.Join(", ", dates) + " ON " + q + body, null, false);
        }

        void DropDatabase(string name)
        {
            lock (Databases)
            {
                if (name.Equals("master", StringComparison.OrdinalIgnoreCase) || !Databases.Remove(name))
                    throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
            }
            var tables = new List<string>();
            using (var c = new SqliteCommand("select name from sqlite_master where type='table' and name not like 'sqlite%'", db))
            using (var r = c.ExecuteReader())
                while (r.Read()) tables.Add(r.GetString(0));
            // Every table in the shared file is dropped, whichever database it was created under;
            // SQL Server drops only the tables of the named database.
            foreach (string table in tables) Run("DROP TABLE " + Translator.Quote(table), null, false);
            Translator.SchemaChanged();
        }

        /// <summary>The value of the literal, parameter or device after TO/FROM, as a path on this machine.</summary>
        static string Device(List<Tok> words, string keyword, Dictionary<string, object> p)
        {
            int at = words.FindIndex(k => k.Word == keyword) + 1;
            if (at == 0 || at >= words.Count) throw new SqlError(102, "Incorrect syntax near '" + keyword + "'.", 15);
            string path;
            if (words[at].Word == "disk")
            {
                Tok v = words[at + 2];
                path = v.Type == TT.Param ? p.TryGetValue(v.Text, out object o) ? Convert.ToString(o) : null : v.Name;
            }
            else
            {
                lock (devices)
                    if (!devices.TryGetValue(words[at].Name, out path))
                        throw new SqlError(3206, "Backup device '" + words[at].Name + "' does not exist.");
            }
            return (path ?? "").Replace('\\', '/');
        }

        void Backup(List<Tok> words, Dictionary<string, object> p)
        {
            string path = Device(words, "to", p);
            try
            {
                // Any existing file at the path is replaced. SQL Server's BACKUP defaults to
                // NOINIT and appends a new backup set to existing media.
                File.Delete(path);
                using (var target = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
                {
                    target.Open();
                    db.BackupDatabase(target);
                }
            }
            catch (Exception e) when (e is SqliteException || e is IOException || e is UnauthorizedAccessException)
            {
                throw new SqlError(3201, "Cannot open backup device '" + path + "'. " + e.Message);
            }
            results.Add(new Result());
        }

        void Restore(List<Tok> words, Dictionary<string, object> p)
        {
            string path = Device(words, "from", p);
            if (!File.Exists(path)) throw new SqlError(3201, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
            using (var source = new SqliteConnection("Data Source=" + path + ";Mode=ReadOnly;Pooling=False"))
            {
                source.Open();
                // The whole shared file is overwritten, whatever database the RESTORE names; SQL
                // Server restores only the named database.
                source.BackupDatabase(db);
            }
            Translator.SchemaChanged();
            results.Add(new Result());
        }

        /// <summary>The stored procedures the DAL calls as RPCs: backup devices.</summary>
        public static void Procedure(string name, Dictionary<string, object> p)
        {
            // Unlike SQL Server, sp_addumpdevice needs no @devtype here and ignores it. Devices
            // live only in this process's memory, while SQL Server keeps them in
            // sys.backup_devices across restarts.
            p.TryGetValue("logicalname", out object logical);
            lock (devices)
            {
                if (name == "sp_addumpdevice")
                {
                    if (logical == null || !p.TryGetValue("physicalname", out object physical))
                        throw new SqlError(201, "Procedure or function 'sp_addumpdevice' expects parameter '@logicalname'.");
                    devices[logical.ToString()] = physical.ToString();
                }
                else if (name == "sp_dropdevice")
                {
                    if (logical == null || !devices.Remove(logical.ToString()))
                        throw new SqlError(15012, "The device '" + logical + "' does not exist. Use sp_helpdevice to show available devices.");
                }
                else throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            }
        }

        object Scalar(string sql, Dictionary<string, object> p)
        {
            using (var c = Command(sql, p))
            {
                try { return c.ExecuteScalar(); }
                catch (SqliteException e) { throw Map(e); }
            }
        }

        SqliteCommand Command(string sql, Dictionary<string, object> p)
        {
            var c = new SqliteCommand(sql, db);
            if (p != null)
                foreach (var kv in p)
                    c.Parameters.AddWithValue("@" + kv.Key.TrimStart('@').ToLowerInvariant(), Translator.Value(kv.Value, translator.DateParameters.Contains(kv.Key)));
            return c;
        }

        static SqlError Map(SqliteException e)
        {
            string m = e.Message;
            // Every uniqueness failure maps to 2627 with a PRIMARY KEY message. SQL Server gives
            // 2627 for constraint violations but 2601 for a duplicate row in a unique index.
            if (e.SqliteErrorCode == 19 && m.Contains("UNIQUE"))
                return new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. " + m, 14);
            if (e.SqliteErrorCode == 19 && m.Contains("NOT NULL"))
                return new SqlError(515, "Cannot insert the value NULL into column; column does not allow nulls. " + m);
            if (m.Contains("Conversion failed")) return new SqlError(241, "Conversion failed when converting date and/or time from character string.");
            if (m.Contains("no such table")) return new SqlError(208, "Invalid object name. " + m);
            if (m.Contains("no such column")) return new SqlError(207, "Invalid column name. " + m);
            return new SqlError(m.Contains("syntax error") ? 102 : 50000, m, 15);
        }

        void Run(string sql, Dictionary<string, object> p, bool select)
        {
            var result = new Result();
            using (var c = Command(sql, p))
            {
                try
                {
                    using (var r = c.ExecuteReader())
                    {
                        if (r.FieldCount > 0)
                        {
                            result.Rows = new List<object[]>();
                            while (r.Read())
                            {
                                var row = new object[r.FieldCount];
                                for (int n = 0; n < row.Length; n++) row[n] = r.IsDBNull(n) ? null : r.GetValue(n);
                                result.Rows.Add(row);
                            }
                            result.Columns = Columns(r, result.Rows);
                            if (formatOnly) result.Rows.Clear();
                            result.Browse = browse;
                            for (int n = 0; n < result.Columns.Count; n++)
                                foreach (object[] row in result.Rows) row[n] = Cast(row[n], result.Columns[n]);
                        }
                        else result.Count = select ? -1 : r.RecordsAffected;
                    }
                }
                catch (SqliteException e) { throw Map(e); }
            }
            if (p != null) results.Add(result);
        }

        List<Column> Columns(SqliteDataReader r, List<object[]> rows)
        {
            DataTable schema = r.GetSchemaTable();
            var columns = new List<Column>();
            for (int n = 0; n < r.FieldCount; n++)
            {
                DataRow s = schema.Rows[n];
                string table = s["BaseTableName"] as string, baseName = s["BaseColumnName"] as string, name = r.GetName(n);
                Column c;
                if (!string.IsNullOrEmpty(table) && !string.IsNullOrEmpty(baseName))
                {
                    c = Describe(Translator.DeclaredType(db, table, baseName));
                    c.Table = table;
                    c.BaseName = baseName;
                    c.Key = s["IsKey"] is bool k && k;
                    c.Identity = s["IsAutoIncrement"] is bool a && a;
                }
                else
                {
                    // Unlike SQL Server, which types an expression column from the expression, the
                    // type here comes from the values returned. With no rows, or only nulls, the
                    // list is empty and the column comes out as int. For example, MAX of a
                    // datetime column over an empty table is reported as int here.
                    c = Infer(rows.Select(row => row[n]).Where(v => v != null).ToList());
                    // A computed column whose name has characters outside this set is sent
                    // unnamed. SQL Server keeps an alias such as [a b] as given.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(name, @"^[\w$#@]+$")) name = "";
                }
                c.Name = name;
                columns.Add(c);
            }
            return columns;
        }

        public static Column Describe(string declared)
        {
            string d = (declared ?? "").ToLowerInvariant().Trim();
            int paren = d.IndexOf('(');
            string type = (paren < 0 ? d : d.Substring(0, paren)).Trim();
            int size = 4000;
            if (paren >= 0 && !int.TryParse(d.Substring(paren + 1).Split(',', ')')[0].Trim(), out size)) size = -1;
            switch (type)
            {
                case "int": case "integer": return new Column { Kind = Kind.Int, Size = 4 };
                case "bigint": return new Column { Kind = Kind.Int, Size = 8 };
                case "smallint": return new Column { Kind = Kind.Int, Size = 2 };
                case "tinyint": return new Column { Kind = Kind.Int, Size = 1 };
                case "bit": return new Column { Kind = Kind.Bit };
                case "datetime": case "smalldatetime": case "date": case "datetime2": return new Column { Kind = Kind.DateTime };
                case "float": case "real": case "decimal": case "numeric": case "money": case "smallmoney": return new Column { Kind = Kind.Float };
                case "binary": case "varbinary": case "timestamp": case "blob": return new Column { Kind = Kind.Binary, Size = paren < 0 ? 8000 : size };
                case "image": return new Column { Kind = Kind.Binary, Size = -1 };
                case "text": case "ntext": return new Column { Kind = Kind.Text, Size = -1 };
                default: return new Column { Kind = Kind.Text, Size = paren < 0 && type.EndsWith("char") ? 1 : size };
            }
        }

        /// <summary>The type of a computed column, from its values: COUNT/SUM give int, MAX of a datetime gives datetime.</summary>
        static Column Infer(List<object> values)
        {
            if (values.All(v => v is long))
                return new Column { Kind = Kind.Int, Size = values.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? 4 : 8 };
            if (values.All(v => v is long || v is double)) return new Column { Kind = Kind.Float };
            if (values.All(v => v is byte[])) return new Column { Kind = Kind.Binary, Size = -1 };
            // Only strings in the exact canonical form count as dates. A computed column mixing
            // canonical dates with other text is typed as text.
            if (values.All(v => v is string s && Dates.IsCanonical(s))) return new Column { Kind = Kind.DateTime };
            return new Column { Kind = Kind.Text, Size = values.Any(v => Text(v).Length > 4000) ? -1 : 4000 };
        }

        static object Cast(object v, Column c)
        {
            if (v == null) return null;
            var inv = CultureInfo.InvariantCulture;
            switch (c.Kind)
            {
                case Kind.Int:
                    if (v is long) return v;
                    if (v is double f) return (long)f;
                    return long.TryParse(Text(v), NumberStyles.Integer, inv, out long l) ? (object)l : null;
                case Kind.Bit:
                    if (v is long b) return b != 0;
                    if (v is double bf) return bf != 0;
                    string t = Text(v).Trim();
                    return t == "1" || t.Equals("true", StringComparison.OrdinalIgnoreCase) ? true : t == "0" || t.Equals("false", StringComparison.OrdinalIgnoreCase) ? (object)false : null;
                case Kind.Float:
                    if (v is double) return v;
                    if (v is long fl) return (double)fl;
                    return double.TryParse(Text(v), NumberStyles.Float, inv, out double dv) ? (object)dv : null;
                case Kind.DateTime:
                    return v is string s ? Dates.Parse(s, true) : null;
                case Kind.Binary:
                    return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(Text(v));
                default:
                    return v is byte[] bytes ? BitConverter.ToString(bytes).Replace("-", "") : Text(v);
            }
        }
    }

    /// <summary>The one sortable text form of datetime values, and the forms accepted for it.</summary>
    static class Dates
    {
        const string Form = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly string[] dated = {
            "yyyy-M-d H:m:s.FFFFFFF", "yyyy-M-d H:m:s", "yyyy-M-d H:m", "yyyy-M-d", "yyyy-M-dTH:m:s.FFFFFFF", "yyyy-M-dTH:m:s",
            "yyyy/M/d H:m:s.FFFFFFF", "yyyy/M/d H:m:s", "yyyy/M/d H:m", "yyyy/M/d",
            "M/d/yyyy h:m:s tt", "M/d/yyyy H:m:s", "M/d/yyyy H:m", "M/d/yyyy", "yyyy-M-d h:m:s tt", "yyyy/M/d h:m:s tt" };
        static readonly string[] timeOnly = { "H:m", "H:m:s", "H:m:s.FFFFFFF", "h:m tt", "h:m:s tt" };

        /// <summary>Parses a date; with <paramref name="times"/>, a time alone is taken on 1900-01-01 as CONVERT does.</summary>
        public static DateTime? Parse(string s, bool times)
        {
            var inv = CultureInfo.InvariantCulture;
            s = s.Trim();
            if (times && s.Length == 0) return new DateTime(1900, 1, 1);
            if (DateTime.TryParseExact(s, dated, inv, DateTimeStyles.AllowWhiteSpaces, out DateTime d)) return d;
            if (times && s.Length == 8 && DateTime.TryParseExact(s, "yyyyMMdd", inv, DateTimeStyles.None, out d)) return d;
            if (times && DateTime.TryParseExact(s, timeOnly, inv, DateTimeStyles.AllowWhiteSpaces, out d)) return new DateTime(1900, 1, 1) + d.TimeOfDay;
            return null;
        }

        public static string Canonical(string s, bool times) => Parse(s, times)?.ToString(Form, CultureInfo.InvariantCulture);

        public static string Canonical(DateTime d) => d.ToString(Form, CultureInfo.InvariantCulture);

        public static bool IsCanonical(string s) => s.Length == Form.Length && Parse(s, false) != null && s[4] == '-' && s[10] == ' ';
    }
}
