using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestFramework("Calmera.Aweg.Client.Tests.TestFolderFramework", "b-SMS.Tests")]

namespace Calmera.Aweg.Client.Tests
{
    /// <summary>
    /// xunit's own framework, made before any test runs: the client keeps its files in the
    /// application data folder, so unless one is given (.ci/run gives one) the tests get their own.
    /// </summary>
    public class TestFolderFramework : XunitTestFramework
    {
        public TestFolderFramework(IMessageSink messageSink) : base(messageSink)
        {
            if (Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") == null)
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "b-SMS-tests-config"));
        }
    }

    /// <summary>
    /// What the tests that run the backend stand-in share.
    /// </summary>
    internal static class StandIn
    {
        /// <summary>
        /// The stand-in keeps its data in the given folder; the client logs in with its default
        /// account.
        /// </summary>
        internal static void Use(string data, string address = "gateway.test")
        {
            Environment.SetEnvironmentVariable("SMSBACKEND_DATA", data);
            Settings.ConnectionAddress = address;
            Settings.ConnectionUserName = "demo";
            Settings.ConnectionPassword = "demo";
        }

        /// <summary>
        /// Answers each modal window (message box or file dialog) with the given result from a
        /// timer, calling answered for each, until the timer is disposed.
        /// </summary>
        internal static System.Windows.Forms.Timer AnswerModals(DialogResult result, Action answered = null)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal)
                    {
                        if (answered != null)
                            answered();
                        // A file dialog takes its name only through its own accept button.
                        if (result == DialogResult.OK && open.AcceptButton != null)
                            open.AcceptButton.PerformClick();
                        else
                            open.DialogResult = result;
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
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
