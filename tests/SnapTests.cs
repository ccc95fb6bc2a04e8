/*
 * Runs the snap form as the program would and drives it by clicking its controls and pumping the
 * WinForms message loop. The tests check the connection label, the scan, the settings round trip,
 * saving and uploading the report, the WAN address lookup and closing. xUnit builds a new
 * SnapTests for every test, so each test gets a freshly shown form that Dispose later disposes.
 * The settings store, redirected once by the static constructor, carries values from test to test.
 * Parallel runs are off because the tests share that store, this thread's message loop and
 * environment variables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Snap.Tests
{
    /// <summary>
    /// Drives the snap form as Main starts it, on this thread's message loop.
    /// </summary>
    public class SnapTests : IDisposable
    {
        private readonly snap form;

        /// <summary>
        /// A static constructor runs before the first instance is made, so this is set before any
        /// test reads or saves a setting. The new folder per run means nothing saved by an earlier
        /// run is loaded.
        /// </summary>
        static SnapTests()
        {
            // The settings are saved under XDG_DATA_HOME; keep them away from the user's own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "snap-tests-" + Guid.NewGuid()));
        }

        public SnapTests()
        {
            // Every test starts pinging the loopback address with FTPActive "no"; other settings
            // keep whatever an earlier test left.
            My.MySettingsProperty.Settings.ServerToPing = "127.0.0.1";
            My.MySettingsProperty.Settings.FTPActive = "no";
            form = new snap();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Runs the message loop until the condition holds, or fails after ten seconds.
        /// </summary>
        private static void Pump(Func<bool> until)
        {
            // The condition is tested before each pass, so one already true returns at once.
            // Otherwise each pass handles pending messages and sleeps 20 ms.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Clicks a control the way a user's click reaches its Click handlers.
        /// </summary>
        private static void Click(Control control)
        {
            // OnClick is protected, so reflection raises Click on controls such as PictureBox that
            // have no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Answers every modal dialog with the first of the buttons named, and records the title and
        /// text of each message box it answers.
        /// </summary>
        private static List<string> Answer(Action action, params string[] buttons)
        {
            List<string> seen = new List<string>();
            // A WinForms timer ticks on this thread. The modal dialog that action opens runs its
            // own message loop, which keeps dispatching the ticks while action is blocked. The
            // timer is disposed once action returns.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The modal forms are copied to a list first, because clicking a button closes
                    // its dialog and changes OpenForms.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Mnemonic ampersands are stripped so "&Yes" matches "Yes". The match
                        // takes the first button in the dialog's control order that carries any of
                        // the names, so passing "Yes", "OK" clicks Yes on a yes/no box and OK on
                        // an OK box. A dialog with none of the names is left open.
                        Button button = Controls(dialog).OfType<Button>().FirstOrDefault(b => buttons.Contains(b.Text.Replace("&", "")));
                        if (button == null)
                            continue;
                        // Only dialogs whose type has a private msgbox_text field are recorded, as
                        // "title: text"; others, such as the file dialog, are still clicked.
                        FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null)
                            seen.Add(dialog.Text + ": " + text.GetValue(dialog));
                        button.PerformClick();
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        /// <summary>
        /// Yields depth first, each control before its children, so buttons inside panels are found
        /// too.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in Controls(child))
                    yield return grandchild;
            }
        }

        [Fact]
        public void StartFillsTheConnectionLabel()
        {
            // The label starts as "??". Either outcome passes, since it depends on the machine's
            // network.
            Pump(() => form.connection_info.Text != "??");
            Assert.Contains(form.connection_info.Text, new[] { "You are connected to the internet", "No internet connection found!" });
        }

        [Fact]
        public void ScanListsAdaptersAndPingsTheServer()
        {
            form.Button1.PerformClick();
            Assert.NotEmpty(form.ListBox1.Items);
            Assert.DoesNotContain(form.ListBox1.Items.Cast<string>(), item => item.StartsWith("lo ["));
            Assert.StartsWith("Host Name: " + System.Net.Dns.GetHostName(), form.LocalIP.Text);
            Assert.StartsWith("Received packages after: 00:00:", form.PingTime.Text);

            // The setting is changed without reopening anything, so this also shows that each scan
            // reads the server anew; .invalid names never resolve.
            My.MySettingsProperty.Settings.ServerToPing = "no-such-host.invalid";
            form.Button1.PerformClick();
            Assert.Equal("Couldn't reach server: no-such-host.invalid", form.PingTime.Text);
        }

        [Fact]
        public void SettingsFormSavesWhatIsTypedAndTheNextScanPingsIt()
        {
            My.MySettingsProperty.Settings.ServerToPing = "no-such-host.invalid";
            Click(form.PictureBox2);
            settings page = My.MyProject.Forms.settings;
            Assert.True(page.Visible);
            Assert.Equal("no-such-host.invalid", page.ServerToPing.Text);
            page.ServerToPing.Text = "localhost";
            page.FTPActive.Checked = true;
            page.SaveButton.PerformClick();
            Assert.True(page.IsDisposed);

            // Reload rereads the store from disk, so these checks prove Save wrote the values
            // rather than only keeping them in memory.
            My.MySettingsProperty.Settings.Reload();
            Assert.Equal("localhost", My.MySettingsProperty.Settings.ServerToPing);
            Assert.Equal("yes", My.MySettingsProperty.Settings.FTPActive);
            form.Button1.PerformClick();
            Assert.Equal("Trying to ping localhost", form.PingInfo.Text);
            Assert.StartsWith("Received packages after:", form.PingTime.Text);
            Assert.NotSame(page, My.MyProject.Forms.settings);
        }

        [Fact]
        public void SaveWritesTheReportToTheChosenFile()
        {
            // A folder of its own keeps Mono's dialog from listing, and hanging on, a crowded temp folder.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "snap-report-" + Guid.NewGuid())).FullName;
            string path = Path.Combine(folder, "report.txt");
            form.Button1.PerformClick();
            form.SaveLogFileDialog.FileName = path;
            // The file dialog opens on the preset FileName, so answering Save writes the report
            // there.
            Answer(() => form.Button2.PerformClick(), "Save");

            string report = File.ReadAllText(path);
            Directory.Delete(folder, true);
            Assert.StartsWith("SNAP Scanning-result from ", report);
            Assert.Contains(form.LocalIP.Text, report);
            Assert.Contains((string)form.ListBox1.Items[0], report);
            Assert.EndsWith("Pinged 127.0.0.1 and " + form.PingTime.Text, report);
        }

        [Fact]
        public void UploadPutsTheReportOnTheFtpServer()
        {
            string root = Path.Combine(Path.GetTempPath(), "snap-ftp-" + Guid.NewGuid());
            Directory.CreateDirectory(root);
            int port = FreePort();
            // pyftpdlib serves root on loopback with write access for user snap, password secret;
            // it is killed in finally.
            using (System.Diagnostics.Process server = Serve("-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -u snap -P secret -d " + root, port))
            {
                try
                {
                    My.MySettingsProperty.Settings.FTPActive = "yes";
                    My.MySettingsProperty.Settings.FTPServer = "127.0.0.1:" + port;
                    My.MySettingsProperty.Settings.FTPUser = "snap";
                    // A failed upload leaves the report at local, beside the program, and nothing
                    // on the server; a successful one leaves no local file.
                    string local = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "snap-log.txt");
                    form.Button1.PerformClick();

                    My.MySettingsProperty.Settings.FTPPassword = "wrong";
                    // Two boxes are expected: the confirmation and then the warning. Skip(1) drops
                    // the first, and Single fails on any other count.
                    Assert.StartsWith("Warning: Upload failed! Either you can't connect to FTP Server or your login in invalid.\r\n",
                        Answer(() => form.Button2.PerformClick(), "Yes", "OK").Skip(1).Single());
                    Assert.True(File.Exists(local));
                    Assert.False(File.Exists(Path.Combine(root, "snap-log.txt")));
                    File.Delete(local);

                    My.MySettingsProperty.Settings.FTPPassword = "secret";
                    Assert.Equal(new[] { "Snap: Loading Log file onto FTP Server: `127.0.0.1:" + port + "` do you agree?", "Task done: Log file uploaded successfully" },
                        Answer(() => form.Button2.PerformClick(), "Yes", "OK"));
                    string report = File.ReadAllText(Path.Combine(root, "snap-log.txt"));
                    Assert.StartsWith("SNAP Scanning-result from ", report);
                    Assert.Contains(form.LocalIP.Text, report);
                    Assert.EndsWith("Pinged 127.0.0.1 and " + form.PingTime.Text, report);
                    Assert.False(File.Exists(local));
                }
                finally
                {
                    server.Kill();
                    Directory.Delete(root, true);
                }
            }
        }

        [Fact]
        public void ScanShowsTheWanIpFromTheCheckIpPage()
        {
            int port = FreePort();
            using (System.Diagnostics.Process server = Serve(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkip.py") + " " + port, port))
            {
                // Mono's WebBrowser loads the engine stand-in, copied beside the tests, for this form.
                Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
                try
                {
                    My.MySettingsProperty.Settings.CheckIPServer = "127.0.0.1:" + port;
                    // The fixture's form was built before the variable was set, so a second form
                    // is built after it.
                    using (snap wan = new snap())
                    {
                        wan.Show();
                        wan.Button1.PerformClick();
                        Pump(() => wan.WanIP.Text != "-");
                        Assert.Equal("127.0.0.1", wan.WanIP.Text);
                    }
                }
                finally
                {
                    Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", null);
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// Starts a server under Debian's python3 and waits until it listens on the port.
        /// </summary>
        private static System.Diagnostics.Process Serve(string arguments, int port)
        {
            // Pump polls Listening until a connection succeeds, failing after ten seconds. The
            // process is returned still running, and the caller must kill it.
            System.Diagnostics.Process server = System.Diagnostics.Process.Start("/usr/bin/python3", arguments);
            Pump(() => Listening(port));
            return server;
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick an unused port; the listener is stopped so the server
            // can bind it.
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            try
            {
                new System.Net.Sockets.TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void CloseButtonClosesTheWindow()
        {
            // PictureBox1 closes the main form, and a form shown with Show is disposed when
            // closed.
            Click(form.PictureBox1);
            Assert.True(form.IsDisposed);
        }
    }
}
