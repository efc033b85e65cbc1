/*
 * Runs the updater executable under mono from a temporary program folder, while python's
 * http.server serves the published zip and XML from a temporary site folder on loopback port 80.
 * Each test gets its own instance, so the constructor copies the updater and its libraries into
 * fresh folders every time. Publish must run before RunUpdater, because the updater reads the XML
 * as soon as it starts. Results are judged by polling the program folder, since the updater runs
 * as a separate process. Argument "1" is paired with ZXPublishAccess and
 * AccessAttendanceUpdate.xml, and "2" with ModelPublish and ModelUpdate.xml.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace CardReaderManage.Tests
{
    /// <summary>
    /// Runs AccessControllerUpdate.exe (001) with 1 or 2, as LoginForm starts it, from a temp program folder.
    /// The update host www.update-host.example is mapped to 127.0.0.1 in /etc/hosts (.ci/run adds the line),
    /// and the update is served from a temp folder by python3 -m http.server on 127.0.0.1:80.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// GUID names keep each test's folders apart.
        /// </summary>
        private readonly string prog = Path.Combine(Path.GetTempPath(), "upd-prog-" + Guid.NewGuid().ToString("N"));
        private readonly string site = Path.Combine(Path.GetTempPath(), "upd-site-" + Guid.NewGuid().ToString("N"));
        private Process server;
        private Process updater;

        public UpdaterTests()
        {
            Directory.CreateDirectory(Path.Combine(prog, "Language"));
            string bin = Path.GetDirectoryName(typeof(UpdaterTests).Assembly.Location);
            // The first pattern matches the executable and every file whose name begins with it.
            foreach (string pattern in new[] { "AccessControllerUpdate.exe*", "ICSharpCode.SharpZipLib.dll", "System.*.dll" })
                foreach (string file in Directory.GetFiles(bin, pattern))
                    File.Copy(file, Path.Combine(prog, Path.GetFileName(file)));
        }

        [Fact]
        public void ProgramUpdateInstallsFilesAndLanguage()
        {
            // Each entry holds its file name plus " v2"; for example Language/Language_xx.xml
            // holds "Language_xx.xml v2".
            Publish("ZXPublishAccess", "AccessAttendanceUpdate.xml", "Access1.zip", "ReadMe.txt", "Language/Language_xx.xml");
            RunUpdater("1");
            Assert.True(WaitFor(() => File.Exists(Path.Combine(prog, "Language", "Language_xx.xml"))), "update not installed");
            // This content shows that the zip's file replaced whatever was in the program folder.
            Assert.Equal("ReadMe.txt v2", File.ReadAllText(Path.Combine(prog, "ReadMe.txt")));
            // The downloaded zip is not left behind in UpdateTemp.
            Assert.False(File.Exists(Path.Combine(prog, "UpdateTemp", "Access1.zip")));
        }

        [Fact]
        public void ModuleUpdateInstallsFiles()
        {
            Publish("ModelPublish", "ModelUpdate.xml", "Model1.zip", "Module.txt");
            RunUpdater("2");
            string module = Path.Combine(prog, "Module.txt");
            Assert.True(WaitFor(() => File.Exists(module) && File.ReadAllText(module) == "Module.txt v2"), "update not installed");
        }

        [Fact]
        public void UnreachableServerFailsTheUpdate()
        {
            // With nothing published, no server listens on port 80, so the only sign of failure is
            // the log line naming the update worker.
            string log = Path.Combine(prog, "LogErr.ini");
            RunUpdater("1");
            Assert.True(WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("UpdateVersionForm.updateWork_DoWork")), "no failure logged");
            // A failed download leaves no UpdateTemp folder.
            Assert.False(Directory.Exists(Path.Combine(prog, "UpdateTemp")));
        }

        /// <summary>Writes folder/xml listing one zip holding the given entries, and serves the site on port 80.</summary>
        private void Publish(string folder, string xml, string zip, params string[] entries)
        {
            Directory.CreateDirectory(Path.Combine(site, folder));
            using (var zs = new ZipOutputStream(File.Create(Path.Combine(site, folder, zip))))
                foreach (string entry in entries)
                {
                    zs.PutNextEntry(new ZipEntry(entry));
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(Path.GetFileName(entry) + " v2");
                    zs.Write(data, 0, data.Length);
                }
            // The XML lists one File whose name is the zip and whose Url points at folder/zip on
            // the update host.
            File.WriteAllText(Path.Combine(site, folder, xml), "<AccessUpdate><UpdateFile><File name=\"" + zip
                + "\" Url=\"http://www.update-host.example/" + folder + "/" + zip + "\" /></UpdateFile></AccessUpdate>");
            // Serves the whole site folder, so each published folder appears as a path under the
            // root.
            server = Process.Start(new ProcessStartInfo("python3", "-m http.server 80 --bind 127.0.0.1 --directory " + site) { UseShellExecute = false });
            // Polls until port 80 accepts a TCP connection.
            Assert.True(WaitFor(() => { try { using (new TcpClient("127.0.0.1", 80)) return true; } catch (SocketException) { return false; } }), "web server not up");
        }

        private void RunUpdater(string type)
        {
            var info = new ProcessStartInfo("mono", "AccessControllerUpdate.exe " + type) { UseShellExecute = false, WorkingDirectory = prog };
            // MONO_IOMAP=all lets mono resolve paths regardless of case and backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            updater = Process.Start(info);
        }

        private static bool WaitFor(Func<bool> done)
        {
            // Up to 300 checks 200 ms apart, about 60 seconds; the final call reports the state
            // after the last wait.
            for (int i = 0; i < 300 && !done(); i++) Thread.Sleep(200);
            return done();
        }

        public void Dispose()
        {
            // Either process is null when the test never started it.
            foreach (Process p in new[] { updater, server })
                if (p != null && !p.HasExited) { p.Kill(); p.WaitForExit(); }
            Directory.Delete(prog, true);
            // The site folder exists only if Publish ran.
            if (Directory.Exists(site)) Directory.Delete(site, true);
        }
    }
}
