/*
 * Lets the user edit six values in My.MySettingsProperty.Settings. settings_Load copies them into
 * the boxes when the form loads, and SaveButton_Click writes the boxes back, saves the store and
 * closes the form. InitializeComponent creates the controls through the properties, and the
 * SaveButton setter is what attaches the Click handler, so the button only works because it is
 * assigned through the property. The FTPActive setting is a string; it is shown as a check box and
 * stored back as "yes" or "no".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Snap
{
    /// <summary>
    /// Edits the settings the snap form reads and saves them, so they last to the next start.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class settings : Form
    {
        /// <summary>
        /// Each field backs the internal property of the same name. Only SaveButton's setter does
        /// more than store, so writing _SaveButton directly would leave the new button without its
        /// Click handler.
        /// </summary>
        private Label _Label1;
        private TextBox _ServerToPing;
        private Label _Label5;
        private TextBox _CheckIPServer;
        private Label _Label2;
        private TextBox _FTPServer;
        private Label _Label3;
        private TextBox _FTPUser;
        private Label _Label4;
        private TextBox _FTPPassword;
        private CheckBox _FTPActive;
        private Button _SaveButton;

        public settings()
        {
            // Load fires when the form is first shown. By then InitializeComponent has created the
            // boxes that settings_Load fills, so the subscription can come first.
            Load += new EventHandler(settings_Load);
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the Label1.
        /// </summary>
        /// <value>The Label1.</value>
        internal virtual Label Label1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label1; }

            // Synchronized makes every set lock this form instance while it runs; the getters take
            // no lock.
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label1 = value; }
        }

        /// <summary>
        /// Gets or sets the ServerToPing.
        /// </summary>
        /// <value>The ServerToPing.</value>
        internal virtual TextBox ServerToPing
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _ServerToPing; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ServerToPing = value; }
        }

        /// <summary>
        /// Gets or sets the Label5.
        /// </summary>
        /// <value>The Label5.</value>
        internal virtual Label Label5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label5; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label5 = value; }
        }

        /// <summary>
        /// Gets or sets the CheckIPServer.
        /// </summary>
        /// <value>The CheckIPServer.</value>
        internal virtual TextBox CheckIPServer
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _CheckIPServer; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _CheckIPServer = value; }
        }

        /// <summary>
        /// Gets or sets the Label2.
        /// </summary>
        /// <value>The Label2.</value>
        internal virtual Label Label2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label2; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label2 = value; }
        }

        /// <summary>
        /// Gets or sets the FTPServer.
        /// </summary>
        /// <value>The FTPServer.</value>
        internal virtual TextBox FTPServer
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _FTPServer; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _FTPServer = value; }
        }

        /// <summary>
        /// Gets or sets the Label3.
        /// </summary>
        /// <value>The Label3.</value>
        internal virtual Label Label3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label3; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label3 = value; }
        }

        /// <summary>
        /// Gets or sets the FTPUser.
        /// </summary>
        /// <value>The FTPUser.</value>
        internal virtual TextBox FTPUser
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _FTPUser; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _FTPUser = value; }
        }

        /// <summary>
        /// Gets or sets the Label4.
        /// </summary>
        /// <value>The Label4.</value>
        internal virtual Label Label4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label4; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label4 = value; }
        }

        /// <summary>
        /// Gets or sets the FTPPassword.
        /// </summary>
        /// <value>The FTPPassword.</value>
        internal virtual TextBox FTPPassword
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _FTPPassword; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _FTPPassword = value; }
        }

        /// <summary>
        /// Gets or sets the FTPActive.
        /// </summary>
        /// <value>The FTPActive.</value>
        internal virtual CheckBox FTPActive
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _FTPActive; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _FTPActive = value; }
        }

        /// <summary>
        /// Gets or sets the SaveButton.
        /// </summary>
        /// <value>The SaveButton.</value>
        internal virtual Button SaveButton
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _SaveButton; }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
	            // A delegate built from the same method compares equal to the one added earlier,
	            // so the -= below removes the handler the old button got.
	            EventHandler eventHandler = SaveButton_Click;
	            // The first assignment, from InitializeComponent, finds no old button. Assigning
	            // null detaches the handler and leaves the property null.
	            if (_SaveButton != null)
	            {
		            _SaveButton.Click -= eventHandler;
	            }

	            _SaveButton = value;
	            if (_SaveButton != null)
	            {
		            _SaveButton.Click += eventHandler;
	            }
            }
        }

        private void settings_Load(object sender, EventArgs e)
        {
            // Values are read on each Load, so a newly made instance shows what was last saved,
            // not what an earlier closed instance held in its boxes.
            ServerToPing.Text = My.MySettingsProperty.Settings.ServerToPing;
            CheckIPServer.Text = My.MySettingsProperty.Settings.CheckIPServer;
            FTPServer.Text = My.MySettingsProperty.Settings.FTPServer;
            FTPUser.Text = My.MySettingsProperty.Settings.FTPUser;
            FTPPassword.Text = My.MySettingsProperty.Settings.FTPPassword;
            // Only "no" selects the local save in snap.Button2_Click, so the box stands for any
            // other value.
            FTPActive.Checked = My.MySettingsProperty.Settings.FTPActive != "no";
        }

        private void SaveButton_Click(System.Object sender, System.EventArgs e)
        {
            // Text is stored as typed, with no trimming or check; an empty box saves an empty
            // string.
            My.MySettingsProperty.Settings.ServerToPing = ServerToPing.Text;
            My.MySettingsProperty.Settings.CheckIPServer = CheckIPServer.Text;
            My.MySettingsProperty.Settings.FTPServer = FTPServer.Text;
            My.MySettingsProperty.Settings.FTPUser = FTPUser.Text;
            My.MySettingsProperty.Settings.FTPPassword = FTPPassword.Text;
            // The box is written back only as "yes" or "no". For example, a stored "" that Load
            // showed as checked becomes "yes" on the first Save.
            My.MySettingsProperty.Settings.FTPActive = FTPActive.Checked ? "yes" : "no";
            // Save persists the values so the next start reads them. It runs before Close, which
            // disposes this form once it has been shown with Show, so a later open needs a new
            // instance.
            My.MySettingsProperty.Settings.Save();
            Close();
        }

        /// <summary>
        /// Creates all twelve controls through their properties and keeps layout suspended until
        /// they are added. Rows start at y=12 and step 30 pixels; labels sit at x=12 and 3 pixels
        /// below their box, and inputs sit at x=110. TabIndex runs 0 to 11 in that top-to-bottom
        /// order, so Tab walks the boxes downward.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Label1 = new Label();
            ServerToPing = new TextBox();
            Label5 = new Label();
            CheckIPServer = new TextBox();
            Label2 = new Label();
            FTPServer = new TextBox();
            Label3 = new Label();
            FTPUser = new TextBox();
            Label4 = new Label();
            FTPPassword = new TextBox();
            FTPActive = new CheckBox();
            SaveButton = new Button();
            SuspendLayout();
            //
            // Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(12, 15);
            Label1.Name = "Label1";
            Label1.TabIndex = 0;
            Label1.Text = "Server to ping:";
            //
            // ServerToPing
            //
            ServerToPing.Location = new Point(110, 12);
            ServerToPing.Name = "ServerToPing";
            ServerToPing.Size = new Size(200, 20);
            ServerToPing.TabIndex = 1;
            //
            // Label5
            //
            Label5.AutoSize = true;
            Label5.Location = new Point(12, 45);
            Label5.Name = "Label5";
            Label5.TabIndex = 2;
            Label5.Text = "Check-IP server:";
            //
            // CheckIPServer
            //
            CheckIPServer.Location = new Point(110, 42);
            CheckIPServer.Name = "CheckIPServer";
            CheckIPServer.Size = new Size(200, 20);
            CheckIPServer.TabIndex = 3;
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new Point(12, 75);
            Label2.Name = "Label2";
            Label2.TabIndex = 4;
            Label2.Text = "FTP server:";
            //
            // FTPServer
            //
            FTPServer.Location = new Point(110, 72);
            FTPServer.Name = "FTPServer";
            FTPServer.Size = new Size(200, 20);
            FTPServer.TabIndex = 5;
            //
            // Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new Point(12, 105);
            Label3.Name = "Label3";
            Label3.TabIndex = 6;
            Label3.Text = "FTP user:";
            //
            // FTPUser
            //
            FTPUser.Location = new Point(110, 102);
            FTPUser.Name = "FTPUser";
            FTPUser.Size = new Size(200, 20);
            FTPUser.TabIndex = 7;
            //
            // Label4
            //
            Label4.AutoSize = true;
            Label4.Location = new Point(12, 135);
            Label4.Name = "Label4";
            Label4.TabIndex = 8;
            Label4.Text = "FTP password:";
            //
            // FTPPassword
            //
            FTPPassword.Location = new Point(110, 132);
            FTPPassword.Name = "FTPPassword";
            FTPPassword.Size = new Size(200, 20);
            FTPPassword.PasswordChar = '*';
            FTPPassword.TabIndex = 9;
            //
            // FTPActive
            //
            FTPActive.AutoSize = true;
            FTPActive.Location = new Point(110, 162);
            FTPActive.Name = "FTPActive";
            FTPActive.TabIndex = 10;
            FTPActive.Text = "Upload the log file over FTP";
            //
            // SaveButton
            //
            SaveButton.Location = new Point(110, 192);
            SaveButton.Size = new Size(200, 25);
            SaveButton.Name = "SaveButton";
            SaveButton.TabIndex = 11;
            SaveButton.Text = "Save";
            SaveButton.UseVisualStyleBackColor = true;
            //
            // settings
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(324, 232);
            Controls.Add(SaveButton);
            Controls.Add(FTPActive);
            Controls.Add(FTPPassword);
            Controls.Add(Label4);
            Controls.Add(FTPUser);
            Controls.Add(Label3);
            Controls.Add(FTPServer);
            Controls.Add(Label2);
            Controls.Add(CheckIPServer);
            Controls.Add(Label5);
            Controls.Add(ServerToPing);
            Controls.Add(Label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "settings";
            Text = "Settings";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
