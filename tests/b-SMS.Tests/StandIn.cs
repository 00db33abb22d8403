using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Calmera.Aweg.Client.Tests
{
    /// <summary>
    /// What the tests that run the backend stand-in share.
    /// </summary>
    internal static class StandIn
    {
        /// <summary>
        /// The stand-in keeps its data in the given folder; the client logs in with its default
        /// account and, outside CI, keeps its own files in a test folder.
        /// </summary>
        internal static void Use(string data, string address = "gateway.test")
        {
            if (Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") == null)
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "b-SMS-tests-config"));
            Environment.SetEnvironmentVariable("SMSBACKEND_DATA", data);
            Settings.ConnectionAddress = address;
            Settings.ConnectionUserName = "demo";
            Settings.ConnectionPassword = "demo";
        }

        /// <summary>
        /// Pumps the window messages until the condition holds or the time is up.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }
    }
}
