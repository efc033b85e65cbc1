// Stand-in for SQL Server: serves the TDS subset Mono's System.Data.SqlClient uses, over SQLite.
// This file: the T-SQL tokens and their translation to SQLite, limited to what the DAL sends: [names],
// dbo., N'' literals, @names in any case, TOP n, CONVERT, LEFT, + on strings, sysobjects/syscolumns/
// sysdatabases, datetime text in one sortable form, and CREATE TABLE / ALTER TABLE ADD column types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    enum TT { Ws, Word, Quoted, Str, Num, Param, Op }

    class Tok
    {
        public TT Type;
        public string Text;
        public bool NewLine;

        public string Word => Type == TT.Word ? Text.ToLowerInvariant() : null;
        public string Name => Text;
        public bool Is(string op) => Type == TT.Op && Text == op;

        public static List<Tok> Split(string s)
        {
            var list = new List<Tok>();
            bool newLine = true;
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                TT type;
                string text;
                if (char.IsWhiteSpace(c) || c == '-' && At(s, i + 1) == '-' || c == '/' && At(s, i + 1) == '*')
                {
                    if (c == '-') { while (i < s.Length && s[i] != '\n') i++; }
                    else if (c == '/') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? s.Length : e + 2; }
                    else i++;
                    bool nl = s.IndexOf('\n', start, i - start) >= 0;
                    if (list.Count > 0 && list[list.Count - 1].Type == TT.Ws) { list[list.Count - 1].Text += " "; newLine |= nl; continue; }
                    newLine |= nl;
                    list.Add(new Tok { Type = TT.Ws, Text = " " });
                    continue;
                }
                if (c == '\'' || (c == 'N' || c == 'n') && At(s, i + 1) == '\'')
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder();
                    for (i++; i < s.Length; i++)
                    {
                        if (s[i] == '\'') { if (At(s, i + 1) == '\'') { sb.Append('\''); i++; } else { i++; break; } }
                        else sb.Append(s[i]);
                    }
                    type = TT.Str; text = sb.ToString();
                }
                else if (c == '[' || c == '"')
                {
                    // Double quotes always delimit a name here, as in T-SQL with QUOTED_IDENTIFIER
                    // ON. With it OFF, SQL Server reads them as a string literal.
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    for (i++; i < s.Length; i++)
                    {
                        if (s[i] == close) { if (At(s, i + 1) == close) { sb.Append(close); i++; } else { i++; break; } }
                        else sb.Append(s[i]);
                    }
                    type = TT.Quoted; text = sb.ToString();
                }
                else if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    for (i++; i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$'); i++) { }
                    type = c == '@' ? TT.Param : TT.Word; text = s.Substring(start, i - start);
                }
                else if (char.IsDigit(c) || c == '.' && char.IsDigit(At(s, i + 1)))
                {
                    for (i++; i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.'); i++) { }
                    type = TT.Num; text = s.Substring(start, i - start);
                }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    i += two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "||" ? 2 : 1;
                    type = TT.Op; text = s.Substring(start, i - start);
                }
                list.Add(new Tok { Type = type, Text = text, NewLine = newLine });
                newLine = false;
            }
            return list;
        }

        static char At(string s, int i) => i < s.Length ? s[i] : '\0';
    }

    class Translator
    {
        static readonly object schemaLock = new object();
        static Dictionary<string, Dictionary<string, string>> declared = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        static Dictionary<Kind, HashSet<string>> kindColumns;
        static readonly HashSet<string> clauses = new HashSet<string> { "where", "join", "inner", "left", "right", "full", "cross", "on", "order",
            "group", "union", "having", "as" };
        static readonly string[] textTypes = { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname", "uniqueidentifier" };
        readonly SqliteConnection db;

        public Translator(SqliteConnection db) { this.db = db; }

        public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        static string Literal(string s) => "'" + s.Replace("'", "''") + "'";

        /// <summary>Parameters compared with a datetime column in the statements translated since the last Clear.</summary>
        public readonly HashSet<string> DateParameters = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A parameter value as SQLite stores it: dates (and text compared with a datetime) in the one sortable form, bits as 0/1.</summary>
        public static object Value(object v, bool date)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case DateTime d: return Dates.Canonical(d);
                case bool b: return b ? 1L : 0L;
                case string s: return date ? Dates.Canonical(s, false) ?? s : s;
                default: return v;
            }
        }

        public static void SchemaChanged()
        {
            lock (schemaLock) { declared = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase); kindColumns = null; }
        }

        public static string DeclaredType(SqliteConnection db, string table, string column)
        {
            lock (schemaLock)
            {
                if (!declared.TryGetValue(table, out var columns))
                {
                    columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    using (var c = new SqliteCommand("select name, type from pragma_table_info(@t)", db))
                    {
                        c.Parameters.AddWithValue("@t", table);
                        using (var r = c.ExecuteReader()) while (r.Read()) columns[r.GetString(0)] = r.GetString(1);
                    }
                    declared[table] = columns;
                }
                return columns.TryGetValue(column, out string type) ? type : null;
            }
        }

        /// <summary>The names of text and of datetime columns, over all tables.</summary>
        HashSet<string> Columns(Kind kind)
        {
            lock (schemaLock)
            {
                if (kindColumns == null)
                {
                    kindColumns = new Dictionary<Kind, HashSet<string>>();
                    foreach (Kind k in Enum.GetValues(typeof(Kind))) kindColumns[k] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    using (var c = new SqliteCommand("select p.name, p.type from sqlite_master m join pragma_table_info(m.name) p where m.type='table'", db))
                    using (var r = c.ExecuteReader())
                        while (r.Read()) kindColumns[Engine.Describe(r.GetString(1)).Kind].Add(r.GetString(0));
                }
                return kindColumns[kind];
            }
        }

        static bool Compares(Tok k) => k.Is("=") || k.Is("<") || k.Is(">") || k.Is("<=") || k.Is(">=") || k.Is("<>") || k.Is("!=");

        /// <summary>Whether the value at i is compared with a datetime column (or CONVERT(datetime, ..)): c op v, v op c, c BETWEEN v AND v.</summary>
        bool DateContext(List<Tok> t, int i, int start, int end)
        {
            int b = Back(t, i - 1, start);
            if (b >= start && (Compares(t[b]) || t[b].Word == "between")) return DateOperand(t, Back(t, b - 1, start), start, true);
            if (b >= start && t[b].Word == "and")
            {
                int between = Back(t, Back(t, b - 1, start) - 1, start);
                if (between >= start && t[between].Word == "between") return DateOperand(t, Back(t, between - 1, start), start, true);
            }
            int f = Skip(t, i + 1, end);
            return f < end && Compares(t[f]) && DateOperand(t, Skip(t, f + 1, end), end, false);
        }

        bool DateOperand(List<Tok> t, int j, int limit, bool backwards)
        {
            if (backwards ? j < limit : j >= limit) return false;
            if (!backwards && j + 2 < limit && t[j + 1].Is(".")) j += 2;
            if (t[j].Type == TT.Word || t[j].Type == TT.Quoted) return Columns(Kind.DateTime).Contains(t[j].Name);
            if (!backwards || !t[j].Is(")")) return false;
            int depth = 0;
            for (; j >= limit; j--)
            {
                if (t[j].Is(")")) depth++;
                else if (t[j].Is("(") && --depth == 0) break;
            }
            int f = Back(t, j - 1, limit);
            return f >= limit && t[f].Word == "convert" && (t[Skip(t, j + 1, t.Count)].Word ?? "").StartsWith("date");
        }

        static int Skip(List<Tok> t, int i, int end)
        {
            while (i < end && t[i].Type == TT.Ws) i++;
            return i;
        }

        static int Back(List<Tok> t, int i, int start)
        {
            while (i >= start && t[i].Type == TT.Ws) i--;
            return i;
        }

        static int Close(List<Tok> t, int open, int end)
        {
            int depth = 0;
            for (int i = open; i < end; i++)
            {
                if (t[i].Is("(")) depth++;
                else if (t[i].Is(")") && --depth == 0) return i;
            }
            throw new SqlError(102, "Incorrect syntax: missing ')'.", 15);
        }

        /// <summary>The ranges between top-level commas.</summary>
        static List<(int, int)> Commas(List<Tok> t, int start, int end)
        {
            var parts = new List<(int, int)>();
            int depth = 0, from = start;
            for (int i = start; i < end; i++)
            {
                if (t[i].Is("(")) depth++;
                else if (t[i].Is(")")) depth--;
                else if (depth == 0 && t[i].Is(",")) { parts.Add((from, i)); from = i + 1; }
            }
            parts.Add((from, end));
            return parts;
        }

        public string Translate(List<Tok> t, int start, int end, Dictionary<string, object> p)
        {
            var sb = new StringBuilder();
            var limits = new Dictionary<int, string>();
            int depth = 0;
            string previous = null;
            for (int i = start; i < end; i++)
            {
                Tok k = t[i];
                int next = Skip(t, i + 1, end);
                Tok n = next < end ? t[next] : null;
                switch (k.Type)
                {
                    case TT.Ws: sb.Append(' '); continue;
                    case TT.Str: sb.Append(Literal(DateContext(t, i, start, end) ? Dates.Canonical(k.Text, false) ?? k.Text : k.Text)); break;
                    case TT.Num: sb.Append(k.Text); break;
                    case TT.Param:
                        if (p != null && !k.Text.StartsWith("@@") && !p.ContainsKey(k.Text))
                            throw new SqlError(137, "Must declare the scalar variable \"" + k.Text + "\".", 15);
                        sb.Append(k.Text.ToLowerInvariant());
                        if (DateContext(t, i, start, end)) DateParameters.Add(k.Text);
                        break;
                    case TT.Op:
                        if (k.Is("(")) depth++;
                        if (k.Is(")"))
                        {
                            if (limits.TryGetValue(depth, out string limit)) { sb.Append(" LIMIT " + limit); limits.Remove(depth); }
                            depth--;
                        }
                        sb.Append(k.Is("+") && Concatenates(t, i, start, end, p) ? "||" : k.Is("!<") ? ">=" : k.Is("!>") ? "<=" : k.Text);
                        break;
                    default:
                        string w = k.Type == TT.Word ? k.Word : null;
                        if (k.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && n != null && n.Is(".")) { i = next; continue; }
                        if (w == "top" && (previous == "select" || previous == "distinct"))
                        {
                            i = next;
                            if (t[i].Is("(")) { limits[depth] = t[Skip(t, i + 1, end)].Text; i = Close(t, i, end); }
                            else limits[depth] = t[i].Text;
                            continue;
                        }
                        // CLUSTERED and NONCLUSTERED are dropped, so the key or index is an
                        // ordinary SQLite one, with no clustering of rows as in SQL Server.
                        if (w == "clustered" || w == "nonclustered") continue;
                        if (w == "convert" && n != null && n.Is("("))
                        {
                            int close = Close(t, next, end);
                            var args = Commas(t, next + 1, close);
                            string type = string.Concat(t.Skip(args[0].Item1).Take(args[0].Item2 - args[0].Item1).Where(x => x.Type != TT.Ws).Select(x => x.Text)).ToLowerInvariant();
                            // Only the type and the value are used, so a third CONVERT argument
                            // (the style) is dropped. SQL Server uses the style to choose the date
                            // or number format.
                            string value = Translate(t, args[1].Item1, args[1].Item2, p);
                            if (type == "date") sb.Append("tsql_date(" + value + ")");
                            else if (type.StartsWith("date") || type.StartsWith("smalldate")) sb.Append("tsql_dt(" + value + ")");
                            else if (textTypes.Any(x => type.StartsWith(x)))
                                sb.Append("(tsql_str(" + value + ", " + (type.Contains("(") && int.TryParse(type.Split('(', ')')[1], out int size) ? size : 30) + ") COLLATE CI)");
                            else sb.Append("CAST(" + value + (type.Contains("int") ? " AS INTEGER)" : type.Contains("float") || type.Contains("dec") ? " AS REAL)" : " AS TEXT)"));
                            i = close;
                            previous = ")";
                            continue;
                        }
                        if (w == "left" && n != null && n.Is("(")) { sb.Append("tsql_left"); break; }
                        // Only three system views are mapped. For sysdatabases, the rows are just
                        // the database names clients have passed at login, not the server's
                        // catalogue of databases.
                        if (w == "sysobjects" || w == "syscolumns" || w == "sysdatabases")
                        {
                            // Only tables and views are listed here, with id holding the name
                            // itself and xtype only U or V. SQL Server's sysobjects also lists
                            // procedures, keys and other objects under an integer id. The
                            // syscolumns mapping gives only name and id, without the type and
                            // length columns SQL Server has.
                            if (w == "sysobjects")
                                sb.Append("(select name collate CI as name, name as id, case type when 'table' then 'U' else 'V' end collate CI as xtype" +
                                    " from sqlite_master where type in ('table','view') and name not like 'sqlite%')");
                            else if (w == "syscolumns")
                                sb.Append("(select p.name collate CI as name, m.name as id from sqlite_master m join pragma_table_info(m.name) p where m.type='table')");
                            else
                                lock (Engine.Databases) sb.Append("(" + string.Join(" union all ", Engine.Databases.Select(d => "select " + Literal(d) + " collate CI as name")) + ")");
                            if (n == null || n.Type != TT.Word && n.Type != TT.Quoted || clauses.Contains(n.Word ?? "")) sb.Append(" AS " + w);
                            break;
                        }
                        sb.Append(k.Type == TT.Quoted ? Quote(k.Text) : k.Text);
                        break;
                }
                previous = k.Type == TT.Word ? k.Word : k.Text;
            }
            if (limits.TryGetValue(0, out string last)) sb.Append(" LIMIT " + last);
            return sb.ToString();
        }

        /// <summary>INSERT .. SELECT a UNION ALL SELECT b .., the terms without FROM, as VALUES rows: SQLite takes at most 500 compound terms.</summary>
        public string UnionInsert(List<Tok> t, int start, int end, Dictionary<string, object> p)
        {
            var selects = new List<int>();
            int depth = 0;
            for (int i = start; i < end; i++)
            {
                if (t[i].Is("(")) depth++;
                else if (t[i].Is(")")) depth--;
                else if (depth == 0 && t[i].Word == "from" && selects.Count > 0) return null;
                else if (depth == 0 && t[i].Word == "select")
                {
                    int all = Back(t, i - 1, start), union = Back(t, all - 1, start);
                    if (selects.Count > 0 && !(t[all].Word == "all" && union >= start && t[union].Word == "union")) return null;
                    selects.Add(i);
                }
            }
            if (selects.Count < 2) return null;
            var sb = new StringBuilder(Translate(t, start, selects[0], p) + " VALUES ");
            for (int n = 0; n < selects.Count; n++)
            {
                int stop = n + 1 < selects.Count ? Back(t, Back(t, selects[n + 1] - 1, start) - 1, start) : end;
                sb.Append((n > 0 ? ", (" : "(") + Translate(t, selects[n] + 1, stop, p) + ")");
            }
            return sb.ToString();
        }

        /// <summary>Whether a '+' joins text: a literal, a text parameter, a text column or a text function beside it.</summary>
        bool Concatenates(List<Tok> t, int plus, int start, int end, Dictionary<string, object> p)
        {
            int left = Back(t, plus - 1, start), right = Skip(t, plus + 1, end);
            if (left < start || right >= end || t[left].Type == TT.Op && !t[left].Is(")")) return false;
            if (t[right].Type == TT.Word && right + 2 < end && t[right + 1].Is(".")) right += 2;
            if (t[left].Is(")"))
            {
                int depth = 0, open = left;
                for (; open >= start; open--)
                {
                    if (t[open].Is(")")) depth++;
                    else if (t[open].Is("(") && --depth == 0) break;
                }
                int f = Back(t, open - 1, start);
                string function = f >= start ? t[f].Word : null;
                if (function == "left" || function == "right" || function == "substring" || function == "ltrim" || function == "rtrim" ||
                    function == "upper" || function == "lower" || function == "replace") return true;
                if (function == "convert" && textTypes.Any(x => t[Skip(t, open + 1, end)].Word == x)) return true;
                return Stringy(t[right], p);
            }
            return Stringy(t[left], p) || Stringy(t[right], p);
        }

        bool Stringy(Tok k, Dictionary<string, object> p)
        {
            if (k.Type == TT.Str) return true;
            if (k.Type == TT.Param) return p != null && p.TryGetValue(k.Text, out object v) && v is string;
            if (k.Type == TT.Word || k.Type == TT.Quoted) return Columns(Kind.Text).Contains(k.Name);
            return false;
        }

        /// <summary>CREATE TABLE: T-SQL column types kept (so results get their TDS types), text columns compared
        /// case-insensitively without trailing spaces, IDENTITY as an AUTOINCREMENT key.</summary>
        public string CreateTable(List<Tok> t, int start, int end)
        {
            int open = start;
            while (!t[open].Is("(")) open++;
            int close = Close(t, open, end);
            int nameAt = Back(t, open - 1, start);
            var defs = new List<string>();
            bool identity = false;
            foreach (var (from, to) in Commas(t, open + 1, close))
            {
                int f = Skip(t, from, to);
                string w = t[f].Word;
                if (w == "constraint" || w == "primary" || w == "unique" || w == "foreign" || w == "check")
                {
                    int stop = f;
                    while (stop < to && t[stop].Word != "with" && !(t[stop].Word == "on" && t[Back(t, stop - 1, f)].Is(")"))) stop++;
                    defs.Add(Translate(t, f, stop, null));
                }
                else defs.Add(Column(t, f, to, ref identity));
            }
            // When a table has an IDENTITY column, that column becomes the key. Table-level
            // PRIMARY KEY constraints are turned into UNIQUE, where SQL Server keeps the declared
            // primary key.
            if (identity) defs = defs.Select(d => d.StartsWith("\"") ? d : System.Text.RegularExpressions.Regex.Replace(d, @"primary\s+key", "UNIQUE",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase)).ToList();
            return "CREATE TABLE " + Quote(t[nameAt].Name) + " (" + string.Join(", ", defs) + ")";
        }

        public IEnumerable<string> AddColumns(List<Tok> t, int start, int end)
        {
            bool identity = false;
            if (t[Skip(t, start, end)].Word == "column") start = Skip(t, start, end) + 1;
            return Commas(t, start, end).Select(r => Column(t, Skip(t, r.Item1, r.Item2), r.Item2, ref identity)).ToList();
        }

        string Column(List<Tok> t, int from, int to, ref bool identity)
        {
            int typeAt = Skip(t, from + 1, to), rest = typeAt + 1;
            string type = t[typeAt].Text;
            int after = Skip(t, rest, to);
            if (after < to && t[after].Is("("))
            {
                rest = Close(t, after, to) + 1;
                type += "(" + string.Concat(t.Skip(after + 1).Take(rest - after - 2).Select(x => x.Text)).Replace("max", "-1").Replace("MAX", "-1") + ")";
            }
            var tail = new StringBuilder();
            bool isIdentity = false;
            for (int i = rest; i < to; i++)
            {
                string w = t[i].Word;
                if (w == "identity")
                {
                    isIdentity = true;
                    int paren = Skip(t, i + 1, to);
                    // The seed and increment of IDENTITY(seed, increment) are skipped. SQLite
                    // AUTOINCREMENT numbering starts at 1 and steps by 1, where SQL Server honours
                    // the given values.
                    if (paren < to && t[paren].Is("(")) i = Close(t, paren, to);
                    continue;
                }
                // A declared COLLATE is dropped, and text columns get COLLATE CI below. A column
                // declared with a case-sensitive collation therefore still compares
                // case-insensitively, unlike in SQL Server.
                if (w == "collate") { i = Skip(t, i + 1, to); continue; }
                if (w == "primary" && isIdentity) { i = Skip(t, i + 1, to); continue; }
                tail.Append(Translate(t, i, i + 1, null));
            }
            string name = Quote(t[from].Name);
            if (isIdentity)
            {
                identity = true;
                return name + " INTEGER PRIMARY KEY AUTOINCREMENT" + System.Text.RegularExpressions.Regex.Replace(tail.ToString(), @"primary\s+key", "",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            string baseType = type.Split('(')[0].ToLowerInvariant();
            return name + " " + type + (textTypes.Contains(baseType) ? " COLLATE CI" : "") + tail;
        }
    }
}
