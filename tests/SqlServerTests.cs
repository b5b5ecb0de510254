/*
 * Integration tests that run SqlHelper and ObjectFormatter against server processes started from
 * the stubs folder on loopback ports. The SqlServerStandIn fixture runs the kerberos start script,
 * copies the variables it exports into this process's environment, and starts one server on Port.
 * Tests build connection strings through Server and Login, and the version test starts further
 * servers through Start. Dispose clears the connection pools, then kills every started process and
 * the KDC whose pid file the script left.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Threading;

using Garbebex.Shared.Common;
using Garbebex.Shared.Common.Database;
using Xunit;

namespace Garbebex.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in and the Kerberos stand-in from stubs/ on free loopback ports.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        /// <summary>
        /// Found once per run by walking up parent folders from the base directory until one holds
        /// a stubs folder.
        /// </summary>
        public static readonly string Stubs = FindStubs();
        public readonly int Port = FeedServer.FreePort();
        private readonly List<Process> _processes = new List<Process>();

        public SqlServerStandIn()
        {
            foreach (string line in Run("bash", Path.Combine(Stubs, "kerberos", "start.sh") + " " + Port).Split('\n'))
            {
                // Lines look like "export NAME=value"; splitting at the first '=' only keeps any
                // '=' inside the value, and lines without one are skipped.
                string[] pair = line.Replace("export ", "").Split(new[] { '=' }, 2);
                if (pair.Length == 2)
                {
                    Environment.SetEnvironmentVariable(pair[0], pair[1]);
                }
            }
            // This version string is the one the test table maps to MSSQL2008R2.
            Start(Port, "Microsoft SQL Server 2008 R2 (RTM) - 10.50.1600.1 (X64)");
        }

        public string Server(int port)
        {
            return "tcp:127.0.0.1," + port;
        }

        public string Login(int port, string database)
        {
            return SqlHelper.CreateConnectionString(Server(port), database, "sa", "secret", "Garbebex.Tests");
        }

        public Process Start(int port, string version)
        {
            Process process = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --version \"{2}\" --database master --database Shop=\"{3}\"",
                Path.Combine(Stubs, "sqlserver", "standin.py"), port, version, Path.Combine(Stubs, "sqlserver", "shop.sql"))) { UseShellExecute = false });
            // Recorded before polling, so Dispose kills it even when startup times out.
            _processes.Add(process);
            // Polls up to 100 times with 100 ms between attempts, about ten seconds, until a TCP
            // connection succeeds.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return process; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("The SQL Server stand-in did not start on port " + port);
        }

        private static string Run(string file, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read to the end before WaitForExit, since waiting first can block if the
            // child fills the output pipe. A non-zero exit code fails the test.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }

        private static string FindStubs()
        {
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(folder.FullName, "stubs")))
            {
                folder = folder.Parent;
            }
            return Path.Combine(folder.FullName, "stubs");
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            foreach (Process process in _processes)
            {
                if (!process.HasExited) process.Kill();
            }
            string kdc = Path.Combine(Environment.GetEnvironmentVariable("KRB5_STANDIN_DIR") ?? "", "kdc.pid");
            if (File.Exists(kdc))
            {
                Run("kill", File.ReadAllText(kdc).Trim());
            }
        }
    }

    /// <summary>
    /// Stock is a long because one row holds 3000000000, above int.MaxValue; Shelf has no column in
    /// the query.
    /// </summary>
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public long Stock { get; set; }
        public string Note { get; set; }
        public string Shelf { get; set; }
    }

    /// <summary>
    /// IClassFixture makes xUnit create one SqlServerStandIn for all tests here and dispose it
    /// after the last.
    /// </summary>
    public class SqlServerTests : IClassFixture<SqlServerStandIn>
    {
        private readonly SqlServerStandIn _standIn;

        public SqlServerTests(SqlServerStandIn standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public void IntegratedSecurityConnectsToARunningServerOnly()
        {
            Assert.True(SqlHelper.CanConnectToDatabaseBServer(_standIn.Server(_standIn.Port)));
            Assert.False(SqlHelper.CanConnectToDatabaseBServer(_standIn.Server(FeedServer.FreePort())));
        }

        [Fact]
        public void IntegratedSecurityConnectsToAHeldDatabaseOnly()
        {
            Assert.True(SqlHelper.CanConnectToDatabase(_standIn.Server(_standIn.Port), "Shop"));
            // The server was started with master and Shop only, so Payroll must fail.
            Assert.False(SqlHelper.CanConnectToDatabase(_standIn.Server(_standIn.Port), "Payroll"));
        }

        [Fact]
        public void CheckDatabaseVersionMapsEachVersion()
        {
            // The 2000 string has two spaces after Server and must still map; 2012 and later map
            // to OTHER.
            Dictionary<string, DatabaseVersion> versions = new Dictionary<string, DatabaseVersion>
            {
                { "Microsoft SQL Server  2000 - 8.00.2039 (Intel X86)", DatabaseVersion.MSSQL2000 },
                { "Microsoft SQL Server 2005 - 9.00.5000.00 (X64)", DatabaseVersion.MSSQL2005 },
                { "Microsoft SQL Server 2008 (SP1) - 10.0.2531.0 (X64)", DatabaseVersion.MSSQL2008 },
                { "Microsoft SQL Server 2008 R2 (RTM) - 10.50.1600.1 (X64)", DatabaseVersion.MSSQL2008R2 },
                { "Microsoft SQL Server 2012 - 11.0.2100.60 (X64)", DatabaseVersion.OTHER },
                { "Microsoft SQL Server 2016 (SP2) - 13.0.5026.0 (X64) Standard Edition (64-bit) on Windows Server 2016 Standard 10.0 <X64>", DatabaseVersion.OTHER },
            };
            foreach (KeyValuePair<string, DatabaseVersion> version in versions)
            {
                int port = FeedServer.FreePort();
                Process server = _standIn.Start(port, version.Key);
                Assert.Equal(version.Value, SqlHelper.CheckDatabaseVersion(_standIn.Login(port, "master")));
                // Pools are cleared before the kill so no pooled connection is left tied to the
                // dead server.
                SqlConnection.ClearAllPools();
                server.Kill();
            }
            // With no server on the port, CheckDatabaseVersion lets the SqlException through
            // instead of returning a value.
            Assert.ThrowsAny<SqlException>(() => SqlHelper.CheckDatabaseVersion(_standIn.Login(FeedServer.FreePort(), "master")));
        }

        [Fact]
        public void ConvertDataRowToObjectFillsPropertiesByColumnName()
        {
            List<Product> products = new List<Product>();
            using (SqlConnection connection = new SqlConnection(_standIn.Login(_standIn.Port, "Shop")))
            {
                connection.Open();
                using (SqlDataReader reader = new SqlCommand("SELECT Id, Name, Stock, Note FROM Product ORDER BY Id", connection).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row fills a new Product with Shelf preset; Shelf is not selected,
                        // so it keeps "top" on every row.
                        products.Add(ObjectFormatter.ConvertDataRowToObject(reader, new Product { Shelf = "top" }));
                    }
                }
            }

            Assert.Equal(2, products.Count);
            Assert.Equal(1, products[0].Id);
            Assert.Equal("Tea", products[0].Name);
            Assert.Equal("green", products[0].Note);
            Assert.Equal("Coffee", products[1].Name);
            Assert.Equal(3000000000L, products[1].Stock);
            Assert.Equal("top", products[1].Shelf);
        }
    }
}
