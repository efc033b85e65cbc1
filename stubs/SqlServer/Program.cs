// Stand-in for SQL Server: serves the TDS subset Mono's System.Data.SqlClient uses, over SQLite.
// This file: the listener on 127.0.0.1 and one TDS session per client (PRELOGIN, LOGIN7, SQL batches,
// RPC sp_executesql and the few procedures the DAL names, transaction-manager requests, ATTENTION).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: SqlServer <port> <database-file> [<T-SQL script for a new file>]");
                return 2;
            }
            string file = Path.GetFullPath(args[1]);
            bool created = !File.Exists(file);
            try
            {
                Engine.Init(file, created && args.Length > 2 ? File.ReadAllText(args[2]) : null);
            }
            catch (SqlError e)
            {
                Console.Error.WriteLine("script failed: " + e.Message);
                if (created) File.Delete(file);
                return 1;
            }
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0] + ", database " + file);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>One client connection speaking TDS 7.4.</summary>
    class Session
    {
        const byte Tabular = 4;
        readonly TcpClient client;
        readonly Stream stream;
        int packetSize = 4096;
        readonly MemoryStream output = new MemoryStream();
        Engine engine;
        static long lastTransaction;
        long transaction;

        public Session(TcpClient client)
        {
            this.client = client;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte[] message = ReadMessage(out byte type);
                    if (message == null) break;
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(message); break;
                        case 0x01: Batch(message); break;
                        case 0x03: Rpc(message); break;
                        case 0x0E: TransactionManager(message); break;
                        // An ATTENTION is only acknowledged with a DONE that carries the attention
                        // bit. Nothing is cancelled, because each request has already run to
                        // completion on this thread before the next message is read, whereas SQL
                        // Server stops the batch still running.
                        case 0x06: Done(0xFD, 0x20, 0, 0); break;
                        default: Error(new SqlError(4002, "Unsupported TDS packet type " + type)); Done(0xFD, 0x02, 0, 0); break;
                    }
                    Flush();
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally
            {
                engine?.Dispose();
                client.Close();
            }
        }

        byte[] ReadMessage(out byte type)
        {
            var body = new MemoryStream();
            type = 0;
            var header = new byte[8];
            while (true)
            {
                if (!ReadFully(header, 8)) return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                var data = new byte[length - 8];
                if (!ReadFully(data, data.Length)) return null;
                body.Write(data, 0, data.Length);
                if ((header[1] & 1) != 0) return body.ToArray();
            }
        }

        bool ReadFully(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        void Flush()
        {
            byte[] data = output.ToArray();
            output.SetLength(0);
            int offset = 0, id = 1, max = packetSize - 8;
            do
            {
                int n = Math.Min(max, data.Length - offset);
                bool last = offset + n >= data.Length;
                var header = new byte[] { Tabular, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }

        // ---- requests ----

        void PreLogin()
        {
            // VERSION 11.0, ENCRYPTION NOT_SUP, INSTOPT, THREADID, MARS off.
            byte[][] options = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                output.WriteByte((byte)i);
                output.WriteByte((byte)(offset >> 8)); output.WriteByte((byte)offset);
                output.WriteByte(0); output.WriteByte((byte)options[i].Length);
                offset += options[i].Length;
            }
            output.WriteByte(0xFF);
            foreach (byte[] o in options) output.Write(o, 0, o.Length);
        }

        void Login(byte[] m)
        {
            // Any user name and password are accepted. SQL Server checks the credentials and fails
            // the login with error 18456.
            int requested = BitConverter.ToInt32(m, 8);
            string database = LoginString(m, 68);
            // Without a database in LOGIN7, master is used, where SQL Server opens the login's
            // configured default database. Any name is accepted and added to Engine.Databases,
            // while SQL Server refuses a database it does not have with error 4060.
            if (string.IsNullOrEmpty(database)) database = "master";
            Engine.Databases.Add(database);
            engine = new Engine();
            var ack = new MemoryStream();
            ack.WriteByte(1);
            ack.Write(new byte[] { 0x74, 0, 0, 4 }, 0, 4);
            WriteBVarChar(ack, "Microsoft SQL Server");
            ack.Write(new byte[] { 11, 0, 0, 0 }, 0, 4);
            EnvChange(1, database, "master");
            EnvChange(2, "us_english", "");
            EnvChangeBytes(7, Engine.Collation, new byte[0]);
            if (requested > 512 && requested <= 32767) packetSize = requested;
            EnvChange(4, packetSize.ToString(), "4096");
            Token(0xAD, ack.ToArray());
            Done(0xFD, 0, 0, 0);
        }

        static string LoginString(byte[] m, int at)
        {
            int offset = BitConverter.ToUInt16(m, at), length = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, offset, length * 2);
        }

        /// <summary>The offset after ALL_HEADERS (the transaction descriptor in it is not needed: one transaction a session).</summary>
        static int Headers(byte[] m) => BitConverter.ToInt32(m, 0);

        void Batch(byte[] m)
        {
            int start = Headers(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            Execute(sql, new Dictionary<string, object>(), false);
        }

        void Rpc(byte[] m)
        {
            var r = new Reader(m, Headers(m));
            int nameLength = r.UShort();
            // Of the well-known procedure ids only 10 (sp_executesql) is recognised. The others
            // that SQL Server serves, such as sp_prepare, sp_execute and the cursor procedures,
            // become "#proc" here.
            string proc = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "#proc") : r.Unicode(nameLength * 2);
            r.UShort();
            var values = new List<KeyValuePair<string, object>>();
            try
            {
                while (r.Position < m.Length && m[r.Position] != 0x80 && m[r.Position] != 0xFF)
                {
                    string name = r.Unicode(r.Byte() * 2);
                    byte status = r.Byte();
                    object value = r.TypedValue();
                    if ((status & 2) != 0) value = null;  // DEFAULT
                    values.Add(new KeyValuePair<string, object>(name, value));
                }
            }
            catch (SqlError e)
            {
                Error(e);
                Done(0xFE, 0x02, 0, 0);
                return;
            }
            string procName = proc.Trim('[', ']').ToLowerInvariant();
            if (procName.StartsWith("dbo.")) procName = procName.Substring(4);
            if (procName == "sp_executesql")
            {
                var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // The parameter declarations in the second argument are read only for the error
                // text. Each value keeps the type it was sent with, while SQL Server converts it
                // to the type declared for it.
                for (int i = 2; i < values.Count; i++)
                {
                    if (values[i].Value == null)
                    {
                        Error(new SqlError(8178, "The parameterized query '(" + values[1].Value + ")" + values[0].Value +
                            "' expects the parameter '" + values[i].Key + "', which was not supplied.", 16));
                        Done(0xFE, 0x02, 0, 0);
                        return;
                    }
                    parameters[values[i].Key] = values[i].Value;
                }
                Execute((string)values[0].Value, parameters, true);
                return;
            }
            try
            {
                var named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (var v in values) named[v.Key.TrimStart('@')] = v.Value;
                Engine.Procedure(procName, named);
                Token(0x79, BitConverter.GetBytes(0), false);
                Done(0xFE, 0, 0, 0);
            }
            catch (SqlError e)
            {
                Error(e);
                Token(0x79, BitConverter.GetBytes(1), false);
                Done(0xFE, 0x02, 0, 0);
            }
        }

        void TransactionManager(byte[] m)
        {
            var r = new Reader(m, Headers(m));
            int request = r.UShort();
            try
            {
                byte[] descriptor = BitConverter.GetBytes(transaction);
                switch (request)
                {
                    case 5:
                        engine.Begin();
                        transaction = Interlocked.Increment(ref lastTransaction);
                        EnvChangeBytes(8, BitConverter.GetBytes(transaction), new byte[0]);
                        break;
                    case 7:
                        engine.Commit();
                        transaction = 0;
                        EnvChangeBytes(9, new byte[0], descriptor);
                        break;
                    case 8:
                        engine.Rollback();
                        transaction = 0;
                        EnvChangeBytes(10, new byte[0], descriptor);
                        break;
                    // Only begin, commit and rollback are served. Other transaction-manager
                    // requests that SQL Server handles, such as save points and
                    // distributed-transaction requests, get error 4002 here.
                    default:
                        throw new SqlError(4002, "Unsupported transaction request " + request);
                }
                Done(0xFD, 0, 0, 0);
            }
            catch (SqlError e)
            {
                Error(e);
                Done(0xFD, 0x02, 0, 0);
            }
        }

        void Execute(string sql, Dictionary<string, object> parameters, bool inProc)
        {
            byte doneToken = inProc ? (byte)0xFF : (byte)0xFD;
            List<Result> results = engine.Execute(sql, parameters, out SqlError error);
            foreach (Result result in results)
            {
                if (result.Columns != null)
                {
                    WriteResult(result);
                    Done(doneToken, 0x11, 0xC1, result.Rows.Count);
                }
                else Done(doneToken, (ushort)(result.Count >= 0 ? 0x11 : 0x01), 0, Math.Max(result.Count, 0));
            }
            bool failed = error != null;
            if (failed)
            {
                Console.Error.WriteLine("error " + error.Number + ": " + error.Message + "\n  in: " + sql);
                Error(error);
            }
            if (inProc)
            {
                Token(0x79, BitConverter.GetBytes(failed ? 1 : 0), false);
                Done(0xFE, (ushort)(failed ? 0x02 : 0), 0, 0);
            }
            else Done(0xFD, (ushort)(failed ? 0x02 : 0), 0, 0);
        }

        // ---- tokens ----

        void WriteResult(Result result)
        {
            var w = new BinaryWriter(output, Encoding.Unicode, true);
            w.Write((byte)0x81);
            w.Write((ushort)result.Columns.Count);
            foreach (Column c in result.Columns)
            {
                w.Write(0);
                // Always flagged nullable: the client reads non-nullable columns as fixed-length types.
                ushort flags = (ushort)(c.Table == null ? 0x21 : c.Identity ? 0x11 : 0x0D);
                w.Write(flags);
                WriteType(w, c);
                WriteBVarChar(output, c.Name);
            }
            if (result.Browse)
            {
                var tables = new List<string>();
                foreach (Column c in result.Columns)
                    if (c.Table != null && !tables.Contains(c.Table)) tables.Add(c.Table);
                var t = new MemoryStream();
                foreach (string table in tables)
                {
                    t.WriteByte(1);
                    byte[] name = Encoding.Unicode.GetBytes(table);
                    t.WriteByte((byte)table.Length); t.WriteByte((byte)(table.Length >> 8));
                    t.Write(name, 0, name.Length);
                }
                Token(0xA4, t.ToArray());
                var i = new MemoryStream();
                for (int n = 0; n < result.Columns.Count; n++)
                {
                    Column c = result.Columns[n];
                    bool different = c.Table != null && c.BaseName != c.Name;
                    i.WriteByte((byte)(n + 1));
                    i.WriteByte((byte)(c.Table == null ? 0 : tables.IndexOf(c.Table) + 1));
                    i.WriteByte((byte)((c.Table == null ? 0x04 : 0) | (c.Key ? 0x08 : 0) | (different ? 0x20 : 0)));
                    if (different) WriteBVarChar(i, c.BaseName);
                }
                Token(0xA5, i.ToArray());
            }
            foreach (object[] row in result.Rows)
            {
                w.Write((byte)0xD1);
                for (int n = 0; n < row.Length; n++) WriteValue(w, result.Columns[n], row[n]);
            }
            w.Flush();
        }

        static void WriteType(BinaryWriter w, Column c)
        {
            switch (c.Kind)
            {
                case Kind.Int: w.Write((byte)0x26); w.Write((byte)c.Size); break;
                case Kind.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                case Kind.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                case Kind.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                case Kind.Binary: w.Write((byte)0xA5); w.Write((ushort)(c.Size < 0 || c.Size > 8000 ? 0xFFFF : c.Size)); break;
                default:
                    w.Write((byte)0xE7);
                    w.Write((ushort)(c.Size < 0 || c.Size > 4000 ? 0xFFFF : c.Size * 2));
                    w.Write(Engine.Collation);
                    break;
            }
        }

        static void WriteValue(BinaryWriter w, Column c, object v)
        {
            bool plp = (c.Kind == Kind.Text && (c.Size < 0 || c.Size > 4000)) || (c.Kind == Kind.Binary && (c.Size < 0 || c.Size > 8000));
            if (v == null)
            {
                if (plp) w.Write(ulong.MaxValue);
                else if (c.Kind == Kind.Text || c.Kind == Kind.Binary) w.Write((ushort)0xFFFF);
                else w.Write((byte)0);
                return;
            }
            switch (c.Kind)
            {
                case Kind.Int:
                    w.Write((byte)c.Size);
                    long l = (long)v;
                    if (c.Size == 1) w.Write((byte)l); else if (c.Size == 2) w.Write((short)l); else if (c.Size == 4) w.Write((int)l); else w.Write(l);
                    return;
                case Kind.Bit: w.Write((byte)1); w.Write((bool)v ? (byte)1 : (byte)0); return;
                case Kind.Float: w.Write((byte)8); w.Write((double)v); return;
                case Kind.DateTime:
                    DateTime d = (DateTime)v;
                    w.Write((byte)8);
                    w.Write((d.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0)));
                    return;
            }
            byte[] data = c.Kind == Kind.Binary ? (byte[])v : Encoding.Unicode.GetBytes((string)v);
            if (plp)
            {
                w.Write((ulong)data.Length);
                if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                w.Write(0);
            }
            else
            {
                w.Write((ushort)data.Length);
                w.Write(data);
            }
        }

        void Done(byte token, ushort status, ushort command, long count)
        {
            var d = new byte[12];
            BitConverter.GetBytes(status).CopyTo(d, 0);
            BitConverter.GetBytes(command).CopyTo(d, 2);
            BitConverter.GetBytes(count).CopyTo(d, 4);
            Token(token, d, false);
        }

        void Error(SqlError e)
        {
            var b = new MemoryStream();
            b.Write(BitConverter.GetBytes(e.Number), 0, 4);
            b.WriteByte(1);
            b.WriteByte(e.Class);
            string text = e.Message.Length > 4000 ? e.Message.Substring(0, 4000) : e.Message;
            b.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
            byte[] t = Encoding.Unicode.GetBytes(text);
            b.Write(t, 0, t.Length);
            // The server name, empty procedure name and line number 1 are fixed. SQL Server
            // reports its own instance name and the line of the failing statement.
            WriteBVarChar(b, "standin");
            WriteBVarChar(b, "");
            b.Write(BitConverter.GetBytes(1), 0, 4);
            Token(0xAA, b.ToArray());
        }

        void EnvChange(byte type, string value, string old)
        {
            var b = new MemoryStream();
            b.WriteByte(type);
            WriteBVarChar(b, value);
            WriteBVarChar(b, old);
            Token(0xE3, b.ToArray());
        }

        void EnvChangeBytes(byte type, byte[] value, byte[] old)
        {
            var b = new MemoryStream();
            b.WriteByte(type);
            b.WriteByte((byte)value.Length); b.Write(value, 0, value.Length);
            b.WriteByte((byte)old.Length); b.Write(old, 0, old.Length);
            Token(0xE3, b.ToArray());
        }

        void Token(byte token, byte[] data, bool withLength = true)
        {
            output.WriteByte(token);
            if (withLength) output.Write(BitConverter.GetBytes((ushort)data.Length), 0, 2);
            output.Write(data, 0, data.Length);
        }

        static void WriteBVarChar(Stream s, string text)
        {
            s.WriteByte((byte)text.Length);
            byte[] b = Encoding.Unicode.GetBytes(text);
            s.Write(b, 0, b.Length);
        }
    }

    /// <summary>Reads RPC parameter values (TYPE_INFO followed by the value) as CLR values.</summary>
    class Reader
    {
        readonly byte[] m;
        public int Position;

        public Reader(byte[] m, int position) { this.m = m; Position = position; }

        public byte Byte() => m[Position++];
        public int UShort() { Position += 2; return BitConverter.ToUInt16(m, Position - 2); }
        int Int() { Position += 4; return BitConverter.ToInt32(m, Position - 4); }
        public string Unicode(int bytes) { Position += bytes; return Encoding.Unicode.GetString(m, Position - bytes, bytes); }
        byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(m, Position, b, 0, n); Position += n; return b; }

        /// <summary>The parameter types SqlClient sends for the DAL's values and for the columns this server describes.</summary>
        public object TypedValue()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F:  // INTN, BITN, FLTN, DATETIMN
                    {
                        Byte();
                        int n = Byte();
                        if (n == 0) return DBNull.Value;
                        byte[] b = Bytes(n);
                        if (type == 0x68) return b[0] != 0;
                        if (type == 0x6F) return DateTime8(b);
                        if (type == 0x6D) return n == 8 ? BitConverter.ToDouble(b, 0) : BitConverter.ToSingle(b, 0);
                        return n == 1 ? b[0] : n == 2 ? BitConverter.ToInt16(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                    }
                case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:  // (var)binary, (var)char, n(var)char
                    {
                        int max = UShort();
                        bool text = type != 0xA5 && type != 0xAD;
                        if (text) Position += 5;
                        byte[] b;
                        if (max == 0xFFFF) b = Plp();
                        else
                        {
                            int n = UShort();
                            b = n == 0xFFFF ? null : Bytes(n);
                        }
                        if (b == null) return DBNull.Value;
                        if (!text) return b;
                        // Single-byte text is read as Latin-1 whatever the five skipped collation
                        // bytes say. SQL Server decodes it with the code page of that collation.
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                    }
                case 0x22: case 0x23: case 0x63:  // image, text, ntext
                    {
                        Int();
                        if (type != 0x22) Position += 5;
                        int n = Int();
                        if (n == -1) return DBNull.Value;
                        byte[] b = Bytes(n);
                        return type == 0x22 ? b : type == 0x63 ? Encoding.Unicode.GetString(b) : (object)Encoding.Latin1.GetString(b);
                    }
                default:
                    // Other parameter types that SQL Server accepts, among them decimal,
                    // uniqueidentifier and datetime2, end here with error 8009.
                    throw new SqlError(8009, "Unsupported parameter type 0x" + type.ToString("X2"));
            }
        }

        byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(Bytes(8), 0);
            if (total == ulong.MaxValue) return null;
            var b = new MemoryStream();
            int n;
            while ((n = Int()) != 0) b.Write(Bytes(n), 0, n);
            return b.ToArray();
        }

        static DateTime DateTime8(byte[] b) =>
            new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0)));
    }
}
