/*
 * Sets up one shared environment for every test class in the "Web database" collection. The
 * constructor starts the stub server as a child process on a free loopback port and waits for its
 * ready line. It then points the program at the server, installs the test licence and connects.
 * xUnit builds the fixture once for the collection and disposes it after the collection's tests,
 * so those tests share one server and one connection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LorneLix.Licence;
using NEM_Review_Client;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRUtilities;
using Xunit;

namespace NEMReviewClient.Tests
{
    /// <summary>
    /// A licence owned by the tests; the program never makes one.
    /// </summary>
    public class TestLicence : ILicence
    {
        public string Product { get; set; } = "NEM-Review Platinum";
        public string RegisteredTo => "Test User";
        public long LicenceId => 42;
        public DateTime ExpiryDate => DateTime.Today.AddYears(1);
        public string LicenceName => "Test";
        public string ProgramName => "NEM-Review";
        public string ProgramVersion => "7.0";
    }

    /// <summary>
    /// Starts the web-database stand-in on a free port of this machine, points the program's
    /// WebDBUrl at it, hands the program a test licence and connects, as the Loading form does
    /// after the licence check.
    /// </summary>
    public sealed class BehindTheLicence : IDisposable
    {
        private readonly Process _server;
        private readonly string _savedUrl;

        public TestLicence Licence { get; } = new TestLicence();

        public BehindTheLicence()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders until the solution file appears; the server path is fixed
            // relative to that root, so the stub must already be built to its Debug net10.0
            // output.
            while (!File.Exists(Path.Combine(root, "NEMReviewClient.sln")))
                root = Path.GetDirectoryName(root);
            string server = Path.Combine(root, "stubs", "WebDatabaseServer", "bin", "Debug", "net10.0", "WebDatabaseServer.dll");

            // Port 0 makes the operating system pick an unused port; the listener is stopped at
            // once so the server can bind that number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _server = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" --port {port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            string line;
            // Blocks until the server prints its "Listening" line, which it writes only after its
            // listener starts; the loop also ends if the output closes first.
            while ((line = _server.StandardOutput.ReadLine()) != null && !line.StartsWith("Listening"))
            {
            }
            // The server writes a line per request, so the rest of its output is drained in the
            // background to keep the redirected pipe from filling and stalling it.
            _server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);

            // The configured URL is kept so Dispose can put it back.
            _savedUrl = CommonProperties.GetInstance().GetProperty("WebDBUrl");
            CommonProperties.GetInstance().NrWebDBUrl = $"http://localhost:{port}/WebDatabaseService.asmx";
            Program.SetLicenceAccessor(() => Licence);
            DatabaseController.ConnectToDatabase();
        }

        public void Dispose()
        {
            CommonProperties.GetInstance().NrWebDBUrl = _savedUrl;
            if (!_server.HasExited)
                _server.Kill();
            _server.Dispose();
        }
    }

    [CollectionDefinition("Web database")]
    public class WebDatabaseCollection : ICollectionFixture<BehindTheLicence>
    {
    }
}
