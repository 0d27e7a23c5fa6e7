/*
 * Tests BugUI.LogError against a loopback HttpListener on a port from FreePort. One test captures
 * the posted body on a background task, decodes it with the error-log server's Decode and checks
 * the report's fields. The other points LogError at a port with no listener and passes if the call
 * returns without throwing.
 */
namespace Tests
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using UI.Theme;
    using Xunit;

    public class BugUITests
    {
        /// <summary>
        /// Returns a loopback port that nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            // Port 0 lets the system pick an unused port, and the listener is stopped at once so
            // the caller can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public async Task LogErrorPostsTheEncodedReport()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/save_errors/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Task<string> received = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.Close();
                return body;
            });

            BugUI.LogError("Test App", 1.5, new InvalidOperationException(@"Failed at C:\Data ~"), url);

            // If no request arrives within ten seconds, the delay task wins and the assertion
            // fails instead of the test hanging in GetContext.
            Assert.Same(received, await Task.WhenAny(received, Task.Delay(10000)));
            listener.Stop();
            string report = ErrorLogServer.Program.Decode(await received);
            Assert.StartsWith("applicationName=Test App&version=1.5&osVersion=", report);
            Assert.Contains(@"&stackTrace=System.InvalidOperationException: Failed at C:\Data ~", report);
        }

        [Fact]
        public void LogErrorWhereNothingListensReturns()
        {
            BugUI.LogError("Test App", 1.5, new Exception("lost"), "http://127.0.0.1:" + FreePort() + "/");
        }
    }
}
