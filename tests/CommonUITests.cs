/*
 * Runs the built Example program under mono and checks that its output carries the title and
 * version that CommonUI reports for it.
 */
namespace Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Xunit;

    public class CommonUITests
    {
        [Fact]
        public void ExamplePrintsTheTitleAndVersionItsProjectSets()
        {
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe");
            // The URL points at a free port with no listener, so Example's LogError call has
            // nothing to reach.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\" http://127.0.0.1:" + BugUITests.FreePort() + "/")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process example = Process.Start(start))
            {
                string output = example.StandardOutput.ReadToEnd();
                example.WaitForExit();
                Assert.Contains("Title: Example Caller", output);
                Assert.Contains("Version: 2.5", output);
            }
        }
    }
}
