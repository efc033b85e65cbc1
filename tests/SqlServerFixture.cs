/*
 * Runs the server from SqlServer.dll under dotnet on a free loopback port, with a temporary
 * database file and the schema script, then waits until it accepts TCP connections. Once it does,
 * the program's static connection settings are set the way the login window sets them. xUnit
 * builds one fixture for the "sql" collection and disposes it after that collection's last test,
 * so those tests share the server, the database and the statics. Dispose closes the connection and
 * clears the pools, then stops the process and deletes the file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CardReaderManageModel;
using CardReaderManagerBLL;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>
    /// Ties the collection name used by the test classes to this fixture.
    /// </summary>
    [CollectionDefinition("sql")]
    public class SqlCollection : ICollectionFixture<SqlServerFixture> { }

    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer, built with the solution) on a free loopback port with a fresh
    /// database made by 002's CreatedataBase.sql, and connects the program's statics the way LoginForm does for LinkType "sql".
    /// </summary>
    public class SqlServerFixture : IDisposable
    {
        readonly Process server;
        /// <summary>
        /// A GUID in the name gives each run its own database file.
        /// </summary>
        readonly string database = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// Gathers the server's output for the start-up error; it is locked because the handlers
        /// run on other threads.
        /// </summary>
        readonly StringBuilder output = new StringBuilder();
        public readonly string ConnectionString;

        public SqlServerFixture()
        {
            string root = Path.GetDirectoryName(typeof(SqlServerFixture).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "CardReaderManage.sln"))) root = Path.GetDirectoryName(root);
            string dll = Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll");
            if (!File.Exists(dll)) throw new FileNotFoundException("Build the solution first: the SQL Server stand-in is missing", dll);
            string script = Path.Combine(root, "CardReaderManageDAL", "CreatedataBase.sql");

            // Port 0 lets the system choose a free port, which is read and then released for the
            // server to bind.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            server = new Process { StartInfo = new ProcessStartInfo("dotnet", $"\"{dll}\" {port} \"{database}\" \"{script}\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            server.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            server.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            server.Start();
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // Tries to connect every 100 ms and leaves the loop on the first success; it throws
            // with the collected output if the process exits or 60 seconds pass.
            for (int waited = 0; ; waited += 100)
            {
                if (server.HasExited || waited > 60000)
                    throw new InvalidOperationException("The SQL Server stand-in did not start: " + output);
                try
                {
                    using (var client = new TcpClient()) { client.Connect(IPAddress.Loopback, port); break; }
                }
                catch (SocketException) { Thread.Sleep(100); }
            }

            // As LoginForm reads SeverConfiger.ini: #LinkConString and #LinkType:sql.
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=ZSAsscess;User ID=sa;Password=sa;";
            // DataConStr comes first because the next two calls read its statics.
            new DataConStr(ConnectionString, "sql", string.Empty);
            new DataConnection(DataConStr.ConnString, DataConStr.LinkType);
            LinkSeviceManage.Linkserver(DataConStr.ConnString, DataConStr.LinkType);
        }

        public void Dispose()
        {
            DataConnection.sqlConn?.Close();
            // Pooled connections are dropped before the process they point to is killed.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            if (!server.HasExited) server.Kill();
            server.WaitForExit(5000);
            File.Delete(database);
        }
    }
}
