using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using MySqlConnector;
using Xunit;

namespace Site.Tests
{
    /// <summary>Runs start.sh on free ports with its own data folder for the whole test run.</summary>
    public sealed class SiteFixture : IDisposable
    {
        readonly Process process;
        public string DataDir { get; }
        public string AdminUrl { get; }
        public string WebUrl { get; }
        public string MailDir => Path.Combine(DataDir, "mail");

        public SiteFixture()
        {
            string root = FindRoot();
            // The process id keeps concurrent runs apart. A leftover folder from an earlier run
            // with the same id is removed first.
            DataDir = Path.Combine(Path.GetTempPath(), "site-tests-" + Environment.ProcessId);
            if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
            int admin = FreePort(), web = FreePort();
            AdminUrl = $"http://127.0.0.1:{admin}/Admin/";
            WebUrl = $"http://127.0.0.1:{web}/";
            var info = new ProcessStartInfo("bash", Path.Combine(root, "start.sh"))
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            info.Environment["DATA_DIR"] = DataDir;
            info.Environment["ADMIN_PORT"] = admin.ToString();
            info.Environment["WEB_PORT"] = web.ToString();
            // Each service started by start.sh gets its own port, so nothing clashes with other
            // instances.
            info.Environment["MARIADB_PORT"] = FreePort().ToString();
            info.Environment["SQLSTANDIN_PORT"] = FreePort().ToString();
            info.Environment["NO_BUILD"] = "1";
            process = Process.Start(info);
            var errors = new System.Text.StringBuilder();
            // Stderr is read on another thread, hence the lock. Reading it keeps the pipe from
            // filling.
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (errors) errors.AppendLine(e.Data); };
            process.BeginErrorReadLine();
            string line;
            // Blocks until start.sh prints its "Press Ctrl-C" line. Null means the script ended
            // before the site was up.
            while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("Press Ctrl-C")) { }
            if (line == null) { process.WaitForExit(); throw new Exception("start.sh stopped: " + errors + " (see " + DataDir + "/log)"); }
        }

        /// <summary>Runs SQL straight against MariaDB (Admin or His) and returns the first value.</summary>
        public object Sql(string database, string sql, params (string, object)[] args)
        {
            // Connects over the socket in DataDir. AllowUserVariables lets SQL use @variables that
            // are not parameters.
            var cs = new MySqlConnectionStringBuilder { Server = Path.Combine(DataDir, "mysql.sock"), ConnectionProtocol = MySqlConnectionProtocol.UnixSocket, UserID = "root", Database = database, AllowUserVariables = true };
            using var conn = new MySqlConnection(cs.ConnectionString);
            conn.Open();
            using var cmd = new MySqlCommand(sql, conn);
            foreach (var (name, value) in args) cmd.Parameters.AddWithValue(name, value);
            return cmd.ExecuteScalar();
        }

        public void Dispose()
        {
            // Sends SIGTERM so start.sh can stop its services, and waits up to 30 seconds before
            // removing the data folder.
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(30000);
            Directory.Delete(DataDir, true);
        }

        static readonly Random random = new Random();

        // fastcgi-mono-server4 reads ports as Int16, so they stay below 32768.
        static int FreePort()
        {
            while (true)
            {
                // Next excludes its upper bound, so ports run from 20000 to 31999.
                int port = random.Next(20000, 32000);
                try
                {
                    // Binding and releasing proves the port is free right now. A SocketException
                    // means it is taken, so another one is tried.
                    var l = new TcpListener(IPAddress.Loopback, port);
                    l.Start();
                    l.Stop();
                    return port;
                }
                catch (SocketException) { }
            }
        }

        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "start.sh"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    /// <summary>
    /// xUnit creates one SiteFixture for the whole collection and disposes it after the last test.
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
