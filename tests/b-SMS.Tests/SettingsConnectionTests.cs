/*
 * Tests the settings dialog, address normalising, connecting to and losing the backend, refused
 * logins, values read from the connect line, forwarding changes and the about box. Each test
 * writes an account.txt into its own data folder, and the backend checks logins against it and
 * reports its values. A handler added in the constructor records the last backend state, so tests
 * can check the state the backend reached. Dispose disconnects and removes the handler, because
 * Backend and Settings are static and shared between tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Calmera.Aweg.Client.Tests
{
    /// <summary>
    /// Settings, connection, forwarding and the about box against the SMSBackend stand-in, each test with a data folder of its own.
    /// </summary>
    [Collection("Backend")]
    public class SettingsConnectionTests : IDisposable
    {
        /// <summary>
        /// A new folder name for every test instance, so account files never mix between tests.
        /// </summary>
        private readonly string _data = Path.Combine(Path.GetTempPath(), "smsbackend-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The value starts at Error, so seeing Online or Offline later proves a state event really
        /// arrived.
        /// </summary>
        private BackendState _lastState = BackendState.Error;
        /// <summary>
        /// The same delegate is kept so Dispose can remove exactly the handler the constructor
        /// added.
        /// </summary>
        private readonly Backend.BackendStateChangedHandler _stateHandler;

        public SettingsConnectionTests()
        {
            Directory.CreateDirectory(_data);
            _stateHandler = delegate(BackendState state) { _lastState = state; };
            Backend.BackendStateChanged += _stateHandler;
            StandIn.Use(_data);
            Settings.ProxyEnabled = false;
        }

        public void Dispose()
        {
            Backend.Disconect();
            Backend.BackendStateChanged -= _stateHandler;
            Settings.ProxyEnabled = false;
        }

        /// <summary>
        /// The stand-in's account with the given extra "key=value" lines (later ones win).
        /// </summary>
        private void Account(params string[] lines)
        {
            // The user and password lines are what a login must match. Extra lines go at the end,
            // so a repeated key overrides the base value.
            File.WriteAllText(Path.Combine(_data, "account.txt"), "user=demo\npassword=demo\nU_anumber=420777000111\n"
                + "U_prepaid_account=111111111/250.00/2030-12-31\nU_smReceiveAT=1\nU_smATExpiry=7\nS_smATExpiryList=1/3/7/14/30\n"
                + "U_smForwardType=\nU_smForwardTargetNo=\nU_smForwardTargetEmail=\n" + string.Join("\n", lines) + "\n");
        }


        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        [Fact]
        public void SettingsDialogSaveStoresEncodedPasswordConnectsAndReloads()
        {
            Account("user=alice", "password=Pä:ss");
            // Deleting the settings file and reloading starts the dialog from defaults, not from
            // an earlier test's values.
            File.Delete(Helper.SettingsFileName);
            Settings.Reload();
            using (SettingsForm form = new SettingsForm())
            {
                form.Show();
                Field<TextBox>(form, "connection_addressTextBox").Text = "gateway.example";
                Field<TextBox>(form, "connection_userNameTextBox").Text = "alice";
                Field<TextBox>(form, "connection_passwordTextBox").Text = "Pä:ss";
                Field<CheckBox>(form, "connectionDetails_checkbox").Checked = true;
                // The save handler is called directly with a null sender. It must close with OK,
                // store the settings and start a connection.
                typeof(SettingsForm).GetMethod("saveButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.True(StandIn.WaitFor(() => Backend.IsOnline));

            string file = File.ReadAllText(Helper.SettingsFileName);
            Assert.DoesNotContain("Pä:ss", file);
            Assert.Contains("<Address>https://gateway.example</Address>", file);
            // All three values are overwritten in memory first, so after Reload they can only have
            // come from the file.
            Settings.ConnectionPassword = Settings.ConnectionUserName = Settings.ConnectionAddress = "x";
            Settings.Reload();
            Assert.Equal("https://gateway.example", Settings.ConnectionAddress);
            Assert.Equal("alice", Settings.ConnectionUserName);
            Assert.Equal("Pä:ss", Settings.ConnectionPassword);
            // Reopened offline before any connection, the dialog shows the saved values again.
            Backend.Disconect();
            // The reopened dialog must fill the password and details box from the reloaded
            // settings, without a connection.
            Settings.Reload();
            using (SettingsForm form = new SettingsForm())
            {
                form.Show();
                Assert.Equal("Pä:ss", Field<TextBox>(form, "connection_passwordTextBox").Text);
                Assert.True(Field<CheckBox>(form, "connectionDetails_checkbox").Checked);
            }
        }

        [Theory]
        [InlineData("gateway.example", "https://gateway.example")]
        [InlineData("http://gateway.example", "https://gateway.example")]
        [InlineData("https://gateway.example", "https://gateway.example")]
        [InlineData("gw", "https://gw")]
        public void ConnectionAddressIsStoredWithHttps(string typed, string stored)
        {
            Settings.ConnectionAddress = typed;
            Assert.Equal(stored, Settings.ConnectionAddress);
        }

        [Fact]
        public void ConnectGoesOnlineWithAccountValuesAndOfflineEndsTheBackend()
        {
            Account();
            // Proxy credentials are set so the test can check below that they never show in the
            // displayed arguments.
            Settings.ProxyEnabled = true;
            Settings.ProxyHost = "proxy.test";
            Settings.ProxyPort = "3128";
            Settings.ProxyAuthorized = true;
            Settings.ProxyUserName = "pu";
            Settings.ProxyPassword = "proxysecret";

            Backend.Connect();
            Assert.True(StandIn.WaitFor(() => Backend.IsOnline));
            Assert.Equal(BackendState.Online, _lastState);
            // The number 420777000111 from the account comes back with a plus in front of it.
            Assert.Equal("+420777000111", Settings.ANumber);
            // The credit "250.00" loses its last three characters, giving 250, formatted here with
            // the current culture.
            Assert.Equal((250.0).ToString("0.##"), Settings.AccountMoneyLeft);
            // The details window shows the backend's process ID, so the two must match.
            int id = Backend.BackendProcess.Id;
            Assert.Equal(id.ToString(), ConnectionDetailsForm.ID);
            // The details window shows the arguments without the password or proxy credentials.
            Assert.Contains("-l demo:****", ConnectionDetailsForm.Argument);
            Assert.DoesNotContain("proxysecret", ConnectionDetailsForm.Argument);
            Assert.DoesNotContain(":demo", ConnectionDetailsForm.Argument);
            Assert.Contains("CONNECTED:1", ConnectionDetailsForm.TextZobrazit);

            // Disconect ends the backend process. The wait below treats a process ID that can no
            // longer be found, which raises ArgumentException, as exited.
            Backend.Disconect();
            // Its reader has ended by then, so a Connect right after (as SettingsForm does) is the only reader.
            Assert.Equal(BackendState.Offline, _lastState);
            Assert.True(StandIn.WaitFor(() => { try { return Process.GetProcessById(id).HasExited; } catch (ArgumentException) { return true; } }));
        }

        [Fact]
        public void BackendThatEndsByItselfIsStartedAgainAndGoesOnline()
        {
            Account();
            Backend.Connect();
            Assert.True(StandIn.WaitFor(() => Backend.IsOnline));
            int id = Backend.BackendProcess.Id;

            // Killing the process from outside should make the client start a new backend, which
            // gets a different process ID and goes online.
            Backend.BackendProcess.Kill();
            // Id throws InvalidOperationException while no process is running between the old and
            // the new backend, so that case counts as not yet restarted.
            Assert.True(StandIn.WaitFor(() => { try { return Backend.BackendProcess.Id != id && Backend.IsOnline; } catch (InvalidOperationException) { return false; } }));
            Backend.Disconect();
            Assert.Equal(BackendState.Offline, _lastState);
        }

        [Fact]
        public void RefusedLoginStaysOfflineWithTheGatewaysReason()
        {
            Account();
            // The wrong password makes the login fail. Clearing the number and the status text
            // checks that the reason is shown even when no number is known.
            Settings.ConnectionPassword = "wrong";
            Settings.ANumber = null;
            MainForm.ShowstatusText = "";
            using (MainForm form = new MainForm())
            {
                // Reading Handle creates the form's window so background status updates can be
                // marshalled to it.
                IntPtr handle = form.Handle;
                ToolStripStatusLabel status = Field<ToolStripStatusLabel>(form, "statusBar_Text");

                Backend.Connect();
                // The reason is accepted from either the static status text or the label,
                // whichever gets it first.
                Assert.True(StandIn.WaitFor(() => MainForm.ShowstatusText != "" || status.Text == "Bad user name or password"));
                // The status bar's timer shows the reason, also before any number is known.
                typeof(MainForm).GetMethod("timer1_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal("Bad user name or password", status.Text);
                Assert.Equal(BackendState.Offline, _lastState);
                // After the refusal, the last state event is Offline and the backend is not
                // online.
                Assert.False(Backend.IsOnline);
            }
        }

        [Fact]
        public void ConnectedLineValuesAreReadIntoSettings()
        {
            Account("U_anumber=777123456", "U_prepaid_account=42/99.50/2031-01-31", "U_smATExpiry=3", "S_smATExpiryList=1/3/7",
                "U_smForwardType=MFO", "U_smForwardTargetEmail=a@b.cz");

            Backend.Connect();
            Assert.True(StandIn.WaitFor(() => Backend.IsOnline));
            // This number has no country prefix in the account and stays as it is, with no plus
            // added.
            Assert.Equal("777123456", Settings.ANumber);
            Assert.Equal("42", Settings.AccountNumber);
            // The credit's last three characters are dropped: "99.50" gives 99.
            Assert.Equal("99", Settings.AccountMoneyLeft);
            // The date "2031-01-31" is shown as day.month.year, and the list "1/3/7" is stored
            // with semicolons.
            Assert.Equal("31.01.2031", Settings.AccountExpireDate);
            Assert.Equal("3", Settings.SmsAvability);
            Assert.Equal("1;3;7", Settings.SMSAvabilityList);
            // This account's forwarding type is read as 1, and the e-mail target is copied
            // unchanged.
            Assert.Equal(1, Settings.RedirectingIncomingMessages);
            Assert.Equal("a@b.cz", Settings.RedirectingEmail);
        }

        [Fact]
        public void PermanentForwardingToEmailIsStoredByTheGateway()
        {
            Account();
            // The arrays are compared slot by slot: slot 2 goes from 0 to 2 and slot 3 gets an
            // e-mail text, while slots 0 and 1 stay the same.
            string[] original = { "True", "7", "0", "", "" };
            string[] changed = { "True", "7", "2", "me+sms@example.cz", "" };

            // A true result means the gateway accepted the change, so the account file now holds
            // the new forwarding type.
            Assert.True(Helper.CompareConfigData(original, changed));
            string account = File.ReadAllText(Path.Combine(_data, "account.txt"));
            Assert.Contains("U_smForwardType=MFU", account);
            // The e-mail text is stored URL-escaped, so it is unescaped before the search. The
            // unchanged slot 1 value 7 is still written.
            Assert.Contains("me+sms@example.cz", Uri.UnescapeDataString(account));
            Assert.Contains("U_smATExpiry=7", account);
        }

        [Fact]
        public void ForwardingChangeIsNotStoredWhenTheGatewayRefusesTheLogin()
        {
            Account();
            Settings.ConnectionPassword = "wrong";
            string[] original = { "True", "7", "0", "", "" };
            string[] changed = { "True", "7", "2", "me@example.cz", "" };

            // With the login refused, the call returns false and the forwarding line in the
            // account file stays empty.
            Assert.False(Helper.CompareConfigData(original, changed));
            Assert.Contains("U_smForwardType=\n", File.ReadAllText(Path.Combine(_data, "account.txt")));
            // A slot the dialog never filled beside an empty text is no change: nothing goes out to be refused.
            Assert.True(Helper.CompareConfigData(new string[] { "True", null, null, null, null }, new string[] { "True", null, null, "", "" }));
        }

        [Fact]
        public void AboutBoxShowsClientAndBackendVersions()
        {
            using (AboutBox about = new AboutBox())
            {
                string text = "";
                // Every top-level control's text is joined with "\n", so a label's own
                // Environment.NewLine and the joining "\n" both show in the expected text.
                foreach (Control control in about.Controls)
                    text += control.Text + "\n";
                // The program's own version, without the build's commit id, and the company whole.
                Assert.Contains("b-SMS 1.0.0" + Environment.NewLine + "Calmera\n", text);
                // The backend's version is shown in the about box together with the client's
                // version.
                Assert.Contains("SMSBackend 1.0.0", text);
            }
        }
    }
}
