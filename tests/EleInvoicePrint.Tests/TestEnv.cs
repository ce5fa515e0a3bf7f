using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

// The code under test shares one static SQLite connection, so tests never run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// Folders for test data, and the stand-in servers of stubs/ reached through http_proxy.
    /// </summary>
    /// <summary>
    /// The test runner's application domain names its base folder without the closing separator
    /// that the program's own domain has; every test class starts by giving it one, since the code
    /// joins file names straight onto BaseDirectory.
    /// </summary>
    public abstract class TestBase
    {
        static TestBase()
        {
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith("/")) { setup.ApplicationBase += "/"; }
        }
    }

    public static class TestEnv
    {
        private static Process standIn;
        public static int StandInPort;

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "eip-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string RepoFile(string relPath)
        {
            DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location));
            while (!File.Exists(Path.Combine(dir.FullName, relPath))) { dir = dir.Parent; }
            return Path.Combine(dir.FullName, relPath);
        }

        /// <summary>
        /// Starts stubs/standin_server.py once for the test run and points http_proxy at it.
        /// </summary>
        public static void StartStandIn()
        {
            if (standIn != null) { return; }
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            StandInPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            standIn = Process.Start(new ProcessStartInfo("python3", "\"" + RepoFile("stubs/standin_server.py") + "\" " + StandInPort) { UseShellExecute = false });
            EventHandler stop = (s, e) => { try { standIn.Kill(); } catch (Exception) { } };
            AppDomain.CurrentDomain.ProcessExit += stop;
            AppDomain.CurrentDomain.DomainUnload += stop;
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", StandInPort)) { break; } }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + StandInPort);
        }

        /// <summary>
        /// A test's own call to the stand-in (its control pages: granting quota, setting a served value).
        /// </summary>
        public static string PostStandIn(string path, string form)
        {
            StartStandIn();
            using (WebClient client = new WebClient())
            {
                client.Proxy = new WebProxy("127.0.0.1", StandInPort);
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                client.Encoding = System.Text.Encoding.UTF8;
                return client.UploadString("http://www.auth-server.example" + path, form);
            }
        }
    }
}
