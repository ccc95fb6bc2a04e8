/*
 * Shows a borderless window that reports on the machine's network state and can save that report.
 * A one-second timer repaints a connectivity label. The scan button fills a list and several
 * labels: adapter names and physical addresses, the host name and its first resolved address, a
 * WAN address read later from a hidden browser page, and a timed ping to a configured server. The
 * save button builds plain text from those controls' current Text; it writes a chosen file when
 * the FTPActive setting is "no", and otherwise stages the file beside the executable, uploads it
 * by FTP and deletes it. Controls sit behind properties whose setters move event handlers from the
 * old control to the new one, so assigning a new control wires its handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Snap
{
    /// <summary>
    /// The form keeps no scan results of its own: the labels and list are both the display and the
    /// only source the report reads, so a save shows whatever they hold at that moment, including
    /// the initial "-" before any scan.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class snap : Form
    {
        /// <summary>
        /// Container given to the timer and the tooltip when they are created; Dispose releases it,
        /// and with it those two components.
        /// </summary>
        private IContainer components;
        private PictureBox _PictureBox1;
        private PictureBox _PictureBox2;
        private PictureBox _PictureBox3;
        private GroupBox _GroupBox1;
        private GroupBox _GroupBox5;
        private GroupBox _GroupBox4;
        private GroupBox _GroupBox3;
        private Button _Button1;
        private Button _Button2;
        private LinkLabel _LinkLabel1;
        private Label _connection_info;
        /// <summary>
        /// Backing field for the polling timer; its Tick handler is attached through the
        /// connection_monitor property rather than here.
        /// </summary>
        private Timer _connection_monitor;
        private SaveFileDialog _SaveLogFileDialog;
        private GroupBox _GroupBox2;
        private ListBox _ListBox1;
        private Label _LocalIP;
        private Label _WanIP;
        /// <summary>
        /// Backing field for a browser that is kept invisible and used only to load the WAN address
        /// page, whose body text ends up in WanIP.
        /// </summary>
        private WebBrowser _WebBrowser1;
        private Label _PingTime;
        private Label _PingInfo;
        private Label _TimeTable;
        private ToolTip _FtpModeTip;
        private PictureBox _PictureBox5;

        /// <summary>
        /// Load is subscribed before InitializeComponent, but it only fires when the form is first
        /// shown, by which time the timer property has been assigned.
        /// </summary>
        public snap()
        {
            Load += new EventHandler(snap_Load);
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the PictureBox1.
        /// </summary>
        /// <value>The PictureBox1.</value>
        internal virtual PictureBox PictureBox1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _PictureBox1; }

            // MethodImplOptions.Synchronized makes the setter lock the form instance for the
            // duration of the swap.
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            // The same handler is removed from the old control before the field changes and
	            // added to the new one, so reassigning never leaves two subscriptions or a stale
	            // one; assigning null just unsubscribes.
	            EventHandler eventHandler = PictureBox1_Click;
	            if (_PictureBox1 != null)
	            {
		            _PictureBox1.Click -= eventHandler;
	            }

	            _PictureBox1 = value;
	            if (_PictureBox1 != null)
	            {
		            _PictureBox1.Click += eventHandler;
	            }
            }
        }

        /// <summary>
        /// Gets or sets the PictureBox2.
        /// </summary>
        /// <value>The PictureBox2.</value>
        internal virtual PictureBox PictureBox2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _PictureBox2; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            EventHandler eventHandler = PictureBox2_Click;
	            if (_PictureBox2 != null)
	            {
		            _PictureBox2.Click -= eventHandler;
	            }

	            _PictureBox2 = value;
	            if (_PictureBox2 != null)
	            {
		            _PictureBox2.Click += eventHandler;
	            }
            }
        }

        /// <summary>
        /// Gets or sets the PictureBox3.
        /// </summary>
        /// <value>The PictureBox3.</value>
        internal virtual PictureBox PictureBox3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _PictureBox3; }

            // No event is attached to this picture, so the setter only stores the value.
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _PictureBox3 = value; }
        }

        /// <summary>
        /// Gets or sets the GroupBox1.
        /// </summary>
        /// <value>The GroupBox1.</value>
        internal virtual GroupBox GroupBox1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _GroupBox1; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _GroupBox1 = value; }
        }

        /// <summary>
        /// Gets or sets the GroupBox5.
        /// </summary>
        /// <value>The GroupBox5.</value>
        internal virtual GroupBox GroupBox5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _GroupBox5; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _GroupBox5 = value; }
        }

        /// <summary>
        /// Gets or sets the GroupBox4.
        /// </summary>
        /// <value>The GroupBox4.</value>
        internal virtual GroupBox GroupBox4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _GroupBox4; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _GroupBox4 = value; }
        }

        /// <summary>
        /// Gets or sets the GroupBox3.
        /// </summary>
        /// <value>The GroupBox3.</value>
        internal virtual GroupBox GroupBox3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _GroupBox3; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _GroupBox3 = value; }
        }

        /// <summary>
        /// Gets or sets the Button1.
        /// </summary>
        /// <value>The Button1.</value>
        internal virtual Button Button1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Button1; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            EventHandler eventHandler = Button1_Click;
	            if (_Button1 != null)
	            {
		            _Button1.Click -= eventHandler;
	            }

	            _Button1 = value;
	            if (_Button1 != null)
	            {
		            _Button1.Click += eventHandler;
	            }
            }
        }

        /// <summary>
        /// Gets or sets the Button2.
        /// </summary>
        /// <value>The Button2.</value>
        internal virtual Button Button2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Button2; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            EventHandler eventHandler = Button2_Click;
	            if (_Button2 != null)
	            {
		            _Button2.Click -= eventHandler;
	            }

	            _Button2 = value;
	            if (_Button2 != null)
	            {
		            _Button2.Click += eventHandler;
	            }
            }
        }

        /// <summary>
        /// Gets or sets the LinkLabel1.
        /// </summary>
        /// <value>The LinkLabel1.</value>
        internal virtual LinkLabel LinkLabel1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _LinkLabel1; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            // Same swap pattern as the picture boxes, but on LinkClicked with its own delegate
	            // type.
	            LinkLabelLinkClickedEventHandler eventHandler = LinkLabel1_LinkClicked;
	            if (_LinkLabel1 != null)
	            {
		            _LinkLabel1.LinkClicked -= eventHandler;
	            }

	            _LinkLabel1 = value;
	            if (_LinkLabel1 != null)
	            {
		            _LinkLabel1.LinkClicked += eventHandler;
	            }
            }
        }

        /// <summary>
        /// Gets or sets the connection_info.
        /// </summary>
        /// <value>The connection_info.</value>
        internal virtual Label connection_info
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _connection_info; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _connection_info = value; }
        }

        /// <summary>
        /// Gets or sets the connection_monitor.
        /// </summary>
        /// <value>The connection_monitor.</value>
        internal virtual Timer connection_monitor
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _connection_monitor; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            // The Tick handler follows whichever Timer is stored here. Replacing the timer
	            // moves the handler but does not start the new one; only snap_Load calls Start.
	            EventHandler eventHandler = connection_monitor_Tick;
	            if (_connection_monitor != null)
	            {
		            _connection_monitor.Tick -= eventHandler;
	            }

	            _connection_monitor = value;
	            if (_connection_monitor != null)
	            {
		            _connection_monitor.Tick += eventHandler;
	            }
            }
        }

        /// <summary>
        /// Gets or sets the SaveLogFileDialog.
        /// </summary>
        /// <value>The SaveLogFileDialog.</value>
        internal virtual SaveFileDialog SaveLogFileDialog
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _SaveLogFileDialog; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _SaveLogFileDialog = value; }
        }

        /// <summary>
        /// Gets or sets the GroupBox2.
        /// </summary>
        /// <value>The GroupBox2.</value>
        internal virtual GroupBox GroupBox2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _GroupBox2; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _GroupBox2 = value; }
        }

        /// <summary>
        /// Gets or sets the ListBox1.
        /// </summary>
        /// <value>The ListBox1.</value>
        internal virtual ListBox ListBox1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _ListBox1; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ListBox1 = value; }
        }

        /// <summary>
        /// Gets or sets the LocalIP.
        /// </summary>
        /// <value>The LocalIP.</value>
        internal virtual Label LocalIP
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _LocalIP; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _LocalIP = value; }
        }

        /// <summary>
        /// Gets or sets the WanIP.
        /// </summary>
        /// <value>The WanIP.</value>
        internal virtual Label WanIP
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _WanIP; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _WanIP = value; }
        }

        /// <summary>
        /// Gets or sets the WebBrowser1.
        /// </summary>
        /// <value>The WebBrowser1.</value>
        internal virtual WebBrowser WebBrowser1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _WebBrowser1; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            // Assigning the browser moves the DocumentCompleted subscription; that handler is
	            // the only thing that writes the WAN address into WanIP.
	            WebBrowserDocumentCompletedEventHandler eventHandler = WebBrowser1_DocumentCompleted;
	            if (_WebBrowser1 != null)
	            {
		            _WebBrowser1.DocumentCompleted -= eventHandler;
	            }

	            _WebBrowser1 = value;
	            if (_WebBrowser1 != null)
	            {
		            _WebBrowser1.DocumentCompleted += eventHandler;
	            }
            }
        }

        /// <summary>
        /// Gets or sets the PingTime.
        /// </summary>
        /// <value>The PingTime.</value>
        internal virtual Label PingTime
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _PingTime; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _PingTime = value; }
        }

        /// <summary>
        /// Gets or sets the PingInfo.
        /// </summary>
        /// <value>The PingInfo.</value>
        internal virtual Label PingInfo
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _PingInfo; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            // The handler attached here is empty, so clicking the ping label does nothing.
	            EventHandler eventHandler = PingInfo_Click;
	            if (_PingInfo != null)
	            {
		            _PingInfo.Click -= eventHandler;
	            }

	            _PingInfo = value;
	            if (_PingInfo != null)
	            {
		            _PingInfo.Click += eventHandler;
	            }
            }
        }

        /// <summary>
        /// Gets or sets the TimeTable.
        /// </summary>
        /// <value>The TimeTable.</value>
        internal virtual Label TimeTable
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _TimeTable; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _TimeTable = value; }
        }

        /// <summary>
        /// Gets or sets the FtpModeTip.
        /// </summary>
        /// <value>The FtpModeTip.</value>
        internal virtual ToolTip FtpModeTip
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _FtpModeTip; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _FtpModeTip = value; }
        }

        /// <summary>
        /// Gets or sets the PictureBox5.
        /// </summary>
        /// <value>The PictureBox5.</value>
        internal virtual PictureBox PictureBox5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _PictureBox5; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            EventHandler eventHandler = PictureBox5_Click;
	            if (_PictureBox5 != null)
	            {
		            _PictureBox5.Click -= eventHandler;
	            }

	            _PictureBox5 = value;
	            if (_PictureBox5 != null)
	            {
		            _PictureBox5.Click += eventHandler;
	            }
            }
        }

        /// <summary>
        /// Show is modeless, so the main form stays usable; scans and saves read
        /// My.MySettingsProperty.Settings directly on each use and pick up whatever that form has
        /// stored.
        /// </summary>
        private void PictureBox2_Click(System.Object sender, System.EventArgs e)
        {
            My.MyProject.Forms.settings.Show();
        }

        /// <summary>
        /// The form has no border or caption buttons, so this picture is the visible way to close
        /// it.
        /// </summary>
        private void PictureBox1_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A bare string handed to Process.Start is opened through the shell by whatever
            // program is registered for it.
            System.Diagnostics.Process.Start("www.garnedex.example");
        }

        private void snap_Load(object sender, EventArgs e)
        {
            // With a 1000 ms interval the first tick comes about a second after loading, so the
            // label shows its designer text "??" until then.
            connection_monitor.Interval = 1000;
            connection_monitor.Start();
        }

        private void connection_monitor_Tick(object sender, EventArgs e)
        {
            // IsAvailable only reports whether a network connection is up; no host is contacted,
            // so the "internet" wording is inferred from that flag alone.
            if (My.MyProject.Computer.Network.IsAvailable)
            {
                connection_info.Text = "You are connected to the internet";
                connection_info.ForeColor = Color.Green;
            }
            else
            {
                connection_info.Text = "No internet connection found!";
                connection_info.ForeColor = Color.Red;
            }
        }

        private void Button2_Click(System.Object sender, System.EventArgs e)
        {
            // Exact, case-sensitive match: only the string "no" picks the local file; any other
            // value, including "No" or empty, takes the FTP branch.
            if (My.MySettingsProperty.Settings.FTPActive == "no")
            {
                // Cancelling the dialog writes nothing and shows no message.
                if (SaveLogFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Each entry is prefixed with CRLF, so with two adapters A and B the text is
                    // "\r\nA\r\nB"; with an empty list it stays "".
                    string items = "";
                    foreach (object item in ListBox1.Items)
                        items = items + "\r\n" + item;

                    // WriteAllText replaces an existing file of that name. The tail joins the ping
                    // server and the PingTime label, e.g. "Pinged host and Received packages
                    // after: 00:00:00.0230000", and no exception here is caught.
                    System.IO.File.WriteAllText(SaveLogFileDialog.FileName, "SNAP Scanning-result from " + DateAndTime.DateString + " at " + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(DateAndTime.TimeOfDay) + "\r\n\r\n----------------------MAC-Adresses----------------------\r\n" + items + "\r\n\r\n--------------------------------------------\r\n\r\n\r\nLocal IP-Adress:\r\n" + LocalIP.Text + "\r\n\r\nWan IP\r\n" + WanIP.Text + "\r\n\r\n\r\n-----------------------Ping Test-----------------------\r\n\r\nPinged " + My.MySettingsProperty.Settings.ServerToPing + " and " + PingTime.Text);
                }
            }
            else
            {
                // The prompt names the configured server; answering No skips the upload without
                // any further message.
                if (Interaction.MsgBox("Loading Log file onto FTP Server: `" + My.MySettingsProperty.Settings.FTPServer + "` do you agree?", MsgBoxStyle.YesNo) == MsgBoxResult.Yes)
                {
                    try
                    {
                        string items = "";
                        foreach (object item in ListBox1.Items)
                            items = items + "\r\n" + item;

                        // Same text as the local branch, built a second time; a change to the
                        // report layout has to be made in both places.
                        string log_file = "SNAP Scanning-result from " + DateAndTime.DateString + " at " + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(DateAndTime.TimeOfDay) + "\r\n\r\n----------------------MAC-Adresses----------------------\r\n" + items + "\r\n\r\n--------------------------------------------\r\n\r\n\r\nLocal IP-Adress:\r\n" + LocalIP.Text + "\r\n\r\nWan IP\r\n" + WanIP.Text + "\r\n\r\n\r\n-----------------------Ping Test-----------------------\r\n\r\nPinged " + My.MySettingsProperty.Settings.ServerToPing + " and " + PingTime.Text;
                        // The staging file has a fixed name next to the executable, so each upload
                        // overwrites the previous staged copy.
                        System.IO.File.WriteAllText(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\snap-log.txt", log_file);
                        My.MyProject.Computer.Network.UploadFile(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\snap-log.txt", "ftp://" + My.MySettingsProperty.Settings.FTPServer + "/snap-log.txt", My.MySettingsProperty.Settings.FTPUser, My.MySettingsProperty.Settings.FTPPassword);
                        // Deletion only runs after a successful upload; if the upload throws,
                        // control jumps to the catch and the staged file stays on disk.
                        My.MyProject.Computer.FileSystem.DeleteFile(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\snap-log.txt");
                        Interaction.MsgBox("Log file uploaded successfully", MsgBoxStyle.Information, "Task done");
                    }
                    catch (Exception ex)
                    {
                        // The exception's message is shown too, since the staging file may fail to
                        // be written before the server is ever reached.
                        Interaction.MsgBox("Upload failed! Either you can't connect to FTP Server or your login in invalid.\r\n" + ex.Message, MsgBoxStyle.Critical, "Warning");
                    }
                }
            }
        }

        /// <summary>
        /// Runs every step on the UI thread in order: adapters, local address, WAN request, ping.
        /// The window does not respond until the ping returns, while the WAN label is filled later
        /// by the browser event.
        /// </summary>
        private void Button1_Click(System.Object sender, System.EventArgs e)
        {
            //define startup variables
            PingInfo.Text = "Trying to ping " + My.MySettingsProperty.Settings.ServerToPing;
            // Clearing first keeps repeated scans from piling up adapter lines.
            ListBox1.Items.Clear();

            //scan for adapters + display mac adress
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                // The non-short-circuit & evaluates both comparisons; either way, loopback and
                // tunnel adapters are left out. PhysicalAddress.ToString gives hex digits with no
                // separators, so an adapter without an address shows as "name []".
                if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback & adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    ListBox1.Items.Add(adapter.Name + " [" + adapter.GetPhysicalAddress().ToString() + "]");
            }

            //get local ipadress
            string HostName = System.Net.Dns.GetHostName();
            // Only the first entry of the resolved address list is shown, whatever its address
            // family; the others are ignored.
            string localIP = System.Net.Dns.GetHostByName(HostName).AddressList[0].ToString();
            LocalIP.Text = "Host Name: " + HostName + "; IP Address: " + localIP;

            //get WAN-ip-adress
            try
            {
                // Navigate returns at once and the page loads later. The catch only covers
                // exceptions thrown by the Navigate call itself, so a load that fails afterwards
                // never sets the "No internet connection!" text.
                WebBrowser1.Navigate("http://" + My.MySettingsProperty.Settings.CheckIPServer + "/checkip.php");
            }
            catch (Exception)
            {
                WanIP.Text = "No internet connection!";
            }

            //ping remote server
            string ping_time = ping(My.MySettingsProperty.Settings.ServerToPing);
            // "faulty" is the sentinel ping returns both for no reply and for an exception, so
            // both cases land here.
            if (ping_time == "faulty")
            {
                PingTime.Text = "Couldn't reach server: " + My.MySettingsProperty.Settings.ServerToPing;
                PingTime.ForeColor = Color.Red;
                // Clearing the unit hint keeps "(hh:mm:ss:ms)" from being left next to an error
                // message from an earlier successful scan.
                TimeTable.Text = "";
            }
            else
            {
                PingTime.ForeColor = Color.Black;
                PingTime.Text = "Received packages after: " + ping_time;
                // The hint labels the TimeSpan text from ping, which is hours, minutes, seconds
                // and a seven-digit fraction, e.g. 00:00:00.0230000.
                TimeTable.Text = "(hh:mm:ss:ms)";
            }


        }

        /// <summary>
        /// Whatever the loaded page's body contains is shown as is, with no parsing or check that
        /// it is an address; this fires after each navigation the scan starts.
        /// </summary>
        private void WebBrowser1_DocumentCompleted(System.Object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            //Get IP from server
            string ip = WebBrowser1.Document.Body.InnerText;
            WanIP.Text = ip;
        }

        //Create ping function which pings the server and returns the results (after which milisecond it connected)
        public string ping(string server)
        {
            // The stopwatch brackets the whole Ping call, so the figure covers everything that
            // call does, not only the round trip.
            System.Diagnostics.Stopwatch ping_stopwatch = new System.Diagnostics.Stopwatch();
            string result = "";
            try
            {
                ping_stopwatch.Start();
                // Ping returns False, without throwing, when no reply arrives; that is "faulty" too.
                if (!My.MyProject.Computer.Network.Ping(server))
                    return "faulty";
                ping_stopwatch.Stop();
                // Elapsed.ToString uses the constant TimeSpan format; a 23 ms call gives
                // "00:00:00.0230000", which the scan handler shows as is.
                result = ping_stopwatch.Elapsed.ToString();
            }
            catch (Exception)
            {
                // Callers only compare against this exact string, so the error text itself is
                // never shown.
                result = "faulty";
            }
            return result;
        }
        /// <summary>
        /// Empty, but still attached by the PingInfo setter; removing it also means removing that
        /// subscription.
        /// </summary>
        private void PingInfo_Click(object sender, EventArgs e)
        {

        }

        private void PictureBox5_Click(object sender, EventArgs e)
        {
            // Opened through the shell, like the link label, in the user's default handler for the
            // address.
            System.Diagnostics.Process.Start("http://garnedex.example/donation/");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only the components container is disposed here; the controls added to the form
                // are disposed through the base Form. The finally block makes sure base.Dispose
                // runs even if the container throws.
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Creates every control and assigns it through its property, which is where the click,
        /// tick and document handlers get attached. BeginInit and SuspendLayout calls at the top
        /// are paired with EndInit and ResumeLayout at the bottom, so layout runs once after all
        /// sizes are set. Images and the icon come from the form's resource file. GroupBox1 nests
        /// the list, address and ping groups. The browser is created hidden, and the timer and
        /// tooltip are given the components container.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(snap));
            PictureBox1 = new PictureBox();
            PictureBox2 = new PictureBox();
            PictureBox3 = new PictureBox();
            GroupBox1 = new GroupBox();
            connection_info = new Label();
            GroupBox5 = new GroupBox();
            TimeTable = new Label();
            PingInfo = new Label();
            PingTime = new Label();
            GroupBox4 = new GroupBox();
            WanIP = new Label();
            GroupBox3 = new GroupBox();
            LocalIP = new Label();
            GroupBox2 = new GroupBox();
            ListBox1 = new ListBox();
            Button1 = new Button();
            Button2 = new Button();
            LinkLabel1 = new LinkLabel();
            connection_monitor = new Timer(components);
            SaveLogFileDialog = new SaveFileDialog();
            WebBrowser1 = new WebBrowser();
            FtpModeTip = new ToolTip(components);
            PictureBox5 = new PictureBox();
            ((ISupportInitialize)PictureBox1).BeginInit();
            ((ISupportInitialize)PictureBox2).BeginInit();
            ((ISupportInitialize)PictureBox3).BeginInit();
            GroupBox1.SuspendLayout();
            GroupBox5.SuspendLayout();
            GroupBox4.SuspendLayout();
            GroupBox3.SuspendLayout();
            GroupBox2.SuspendLayout();
            ((ISupportInitialize)PictureBox5).BeginInit();
            SuspendLayout();
            //
            // PictureBox1
            //
            PictureBox1.BackColor = Color.Transparent;
            PictureBox1.Image = (Image)resources.GetObject("PictureBox1.Image");
            PictureBox1.Location = new Point(765, 12);
            PictureBox1.Name = "PictureBox1";
            PictureBox1.Size = new Size(30, 33);
            PictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            PictureBox1.TabIndex = 0;
            PictureBox1.TabStop = false;
            //
            // PictureBox2
            //
            PictureBox2.BackColor = Color.Transparent;
            PictureBox2.Image = (Image)resources.GetObject("PictureBox2.Image");
            PictureBox2.Location = new Point(729, 12);
            PictureBox2.Name = "PictureBox2";
            PictureBox2.Size = new Size(30, 33);
            PictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            PictureBox2.TabIndex = 1;
            PictureBox2.TabStop = false;
            //
            // PictureBox3
            //
            PictureBox3.BackColor = Color.Transparent;
            PictureBox3.Image = (Image)resources.GetObject("PictureBox3.Image");
            PictureBox3.Location = new Point(225, 12);
            PictureBox3.Name = "PictureBox3";
            PictureBox3.Size = new Size(380, 92);
            PictureBox3.SizeMode = PictureBoxSizeMode.AutoSize;
            PictureBox3.TabIndex = 2;
            PictureBox3.TabStop = false;
            //
            // GroupBox1
            //
            GroupBox1.BackColor = Color.Transparent;
            GroupBox1.Controls.Add(connection_info);
            GroupBox1.Controls.Add(GroupBox5);
            GroupBox1.Controls.Add(GroupBox4);
            GroupBox1.Controls.Add(GroupBox3);
            GroupBox1.Controls.Add(GroupBox2);
            GroupBox1.Location = new Point(38, 132);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(436, 381);
            GroupBox1.TabIndex = 3;
            GroupBox1.TabStop = false;
            GroupBox1.Text = " ";
            //
            // connection_info
            //
            connection_info.AutoSize = true;
            connection_info.BackColor = Color.Transparent;
            connection_info.Location = new Point(6, 30);
            connection_info.Name = "connection_info";
            connection_info.Size = new Size(19, 13);
            connection_info.TabIndex = 7;
            connection_info.Text = "??";
            //
            // GroupBox5
            //
            GroupBox5.Controls.Add(TimeTable);
            GroupBox5.Controls.Add(PingInfo);
            GroupBox5.Controls.Add(PingTime);
            GroupBox5.Location = new Point(6, 279);
            GroupBox5.Name = "GroupBox5";
            GroupBox5.Size = new Size(424, 96);
            GroupBox5.TabIndex = 5;
            GroupBox5.TabStop = false;
            GroupBox5.Text = "Ping";
            //
            // TimeTable
            //
            TimeTable.AutoSize = true;
            TimeTable.Location = new Point(143, 58);
            TimeTable.Name = "TimeTable";
            TimeTable.Size = new Size(0, 13);
            TimeTable.TabIndex = 5;
            //
            // PingInfo
            //
            PingInfo.AutoSize = true;
            PingInfo.Location = new Point(9, 27);
            PingInfo.Name = "PingInfo";
            PingInfo.Size = new Size(10, 13);
            PingInfo.TabIndex = 4;
            PingInfo.Text = "-";
            //
            // PingTime
            //
            PingTime.AutoSize = true;
            PingTime.Location = new Point(9, 43);
            PingTime.Name = "PingTime";
            PingTime.Size = new Size(10, 13);
            PingTime.TabIndex = 3;
            PingTime.Text = "-";
            //
            // GroupBox4
            //
            GroupBox4.Controls.Add(WanIP);
            GroupBox4.Location = new Point(6, 223);
            GroupBox4.Name = "GroupBox4";
            GroupBox4.Size = new Size(424, 50);
            GroupBox4.TabIndex = 6;
            GroupBox4.TabStop = false;
            GroupBox4.Text = "WAN IP";
            //
            // WanIP
            //
            WanIP.AutoSize = true;
            WanIP.Location = new Point(6, 20);
            WanIP.Name = "WanIP";
            WanIP.Size = new Size(10, 13);
            WanIP.TabIndex = 2;
            WanIP.Text = "-";
            //
            // GroupBox3
            //
            GroupBox3.Controls.Add(LocalIP);
            GroupBox3.Location = new Point(6, 167);
            GroupBox3.Name = "GroupBox3";
            GroupBox3.Size = new Size(424, 50);
            GroupBox3.TabIndex = 5;
            GroupBox3.TabStop = false;
            GroupBox3.Text = "Local IP";
            //
            // LocalIP
            //
            LocalIP.AutoSize = true;
            LocalIP.Location = new Point(6, 25);
            LocalIP.Name = "LocalIP";
            LocalIP.Size = new Size(10, 13);
            LocalIP.TabIndex = 1;
            LocalIP.Text = "-";
            //
            // GroupBox2
            //
            GroupBox2.Controls.Add(ListBox1);
            GroupBox2.Location = new Point(6, 62);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new Size(424, 99);
            GroupBox2.TabIndex = 4;
            GroupBox2.TabStop = false;
            GroupBox2.Text = " MAC-Adresses";
            //
            // ListBox1
            //
            ListBox1.FormattingEnabled = true;
            ListBox1.Location = new Point(6, 19);
            ListBox1.Name = "ListBox1";
            ListBox1.Size = new Size(412, 69);
            ListBox1.TabIndex = 0;
            //
            // Button1
            //
            Button1.Location = new Point(480, 355);
            Button1.Name = "Button1";
            Button1.Size = new Size(340, 44);
            Button1.TabIndex = 4;
            Button1.Text = "Start Network Scan";
            Button1.UseVisualStyleBackColor = true;
            //
            // Button2
            //
            Button2.Location = new Point(480, 405);
            Button2.Name = "Button2";
            Button2.Size = new Size(340, 44);
            Button2.TabIndex = 5;
            Button2.Text = "Save into Log-file";
            Button2.UseVisualStyleBackColor = true;
            //
            // LinkLabel1
            //
            LinkLabel1.AutoSize = true;
            LinkLabel1.BackColor = Color.Transparent;
            LinkLabel1.LinkColor = Color.DarkCyan;
            LinkLabel1.Location = new Point(685, 500);
            LinkLabel1.Name = "LinkLabel1";
            LinkLabel1.Size = new Size(135, 13);
            LinkLabel1.TabIndex = 6;
            LinkLabel1.TabStop = true;
            LinkLabel1.Text = "free Software by Garnedex";
            //
            // SaveLogFileDialog
            //
            SaveLogFileDialog.DefaultExt = "txt";
            //
            // WebBrowser1
            //
            WebBrowser1.Location = new Point(480, 132);
            WebBrowser1.MinimumSize = new Size(20, 20);
            WebBrowser1.Name = "WebBrowser1";
            WebBrowser1.Size = new Size(250, 217);
            WebBrowser1.TabIndex = 7;
            WebBrowser1.Visible = false;
            //
            // FtpModeTip
            //
            FtpModeTip.IsBalloon = true;
            //
            // PictureBox5
            //
            PictureBox5.BackColor = Color.Transparent;
            PictureBox5.Image = (Image)resources.GetObject("PictureBox5.Image");
            PictureBox5.Location = new Point(480, 463);
            PictureBox5.Name = "PictureBox5";
            PictureBox5.Size = new Size(100, 50);
            PictureBox5.SizeMode = PictureBoxSizeMode.Zoom;
            PictureBox5.TabIndex = 9;
            PictureBox5.TabStop = false;
            //
            // snap
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            ClientSize = new Size(840, 540);
            Controls.Add(PictureBox5);
            Controls.Add(WebBrowser1);
            Controls.Add(LinkLabel1);
            Controls.Add(Button2);
            Controls.Add(Button1);
            Controls.Add(GroupBox1);
            Controls.Add(PictureBox3);
            Controls.Add(PictureBox2);
            Controls.Add(PictureBox1);
            Cursor = Cursors.Default;
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "snap";
            Text = "Snap";
            ((ISupportInitialize)PictureBox1).EndInit();
            ((ISupportInitialize)PictureBox2).EndInit();
            ((ISupportInitialize)PictureBox3).EndInit();
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            GroupBox5.ResumeLayout(false);
            GroupBox5.PerformLayout();
            GroupBox4.ResumeLayout(false);
            GroupBox4.PerformLayout();
            GroupBox3.ResumeLayout(false);
            GroupBox3.PerformLayout();
            GroupBox2.ResumeLayout(false);
            ((ISupportInitialize)PictureBox5).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
