using System;
using System.Configuration;
using System.Windows.Forms;

namespace Snap.My
{
    /// <summary>
    /// Stands in for the Visual Basic application framework, which started the snap form.
    /// </summary>
    internal static class MyApplication
    {
        [STAThread]
        internal static void Main()
        {
            Application.Run(new snap());
        }
    }

    /// <summary>
    /// The My.Computer and My.Forms members the program calls.
    /// </summary>
    internal static class MyProject
    {
        private static readonly Microsoft.VisualBasic.Devices.Computer _Computer = new Microsoft.VisualBasic.Devices.Computer();
        private static readonly MyForms _Forms = new MyForms();

        internal static Microsoft.VisualBasic.Devices.Computer Computer
        {
            get { return _Computer; }
        }

        internal static MyForms Forms
        {
            get { return _Forms; }
        }

        internal sealed class MyForms
        {
            private Snap.settings _settings;

            /// <summary>
            /// The default instance of the settings form. It is made on first use, and made anew
            /// once the old one was closed and disposed.
            /// </summary>
            public Snap.settings settings
            {
                get
                {
                    if (_settings == null || _settings.IsDisposed)
                        _settings = new Snap.settings();
                    return _settings;
                }
            }
        }
    }

    /// <summary>
    /// The user-scoped settings the program reads. They are saved per user and last to the next
    /// start.
    /// </summary>
    internal sealed class MySettings : ApplicationSettingsBase
    {
        private static readonly MySettings defaultInstance = (MySettings)Synchronized(new MySettings());

        public static MySettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting(), DefaultSettingValue("garnedex.example")]
        public string ServerToPing
        {
            get { return (string)this["ServerToPing"]; }
            set { this["ServerToPing"] = value; }
        }

        [UserScopedSetting(), DefaultSettingValue("garnedex.example")]
        public string CheckIPServer
        {
            get { return (string)this["CheckIPServer"]; }
            set { this["CheckIPServer"] = value; }
        }

        // Button2_Click takes the local save only for exactly "no"; any other value uploads.
        [UserScopedSetting(), DefaultSettingValue("no")]
        public string FTPActive
        {
            get { return (string)this["FTPActive"]; }
            set { this["FTPActive"] = value; }
        }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string FTPServer
        {
            get { return (string)this["FTPServer"]; }
            set { this["FTPServer"] = value; }
        }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string FTPUser
        {
            get { return (string)this["FTPUser"]; }
            set { this["FTPUser"] = value; }
        }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string FTPPassword
        {
            get { return (string)this["FTPPassword"]; }
            set { this["FTPPassword"] = value; }
        }
    }

    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get { return MySettings.Default; }
        }
    }
}
