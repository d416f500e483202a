/*
 * Starts the program. Main builds the application, its config-driven controller, the client
 * manager and the main window, shows a tray icon and then runs the window. The config file is
 * loaded once and shared by both readers, and the settings file lives in the window's application
 * folder. The tray's Open item and a double-click raise the manager's activation event. Exit
 * closes the window and shuts down, and the application's Exit event disposes the icon.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Linq;
using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Interfaces;

namespace SmartAudio3
{
    /// <summary>
    /// The application: starts the main window and puts up the tray icon
    /// </summary>
    public class SmartAudioApp : Application
    {
        System.Windows.Forms.NotifyIcon _notifyIcon;
        MainWindow _window;

        public IApplicationController ApplicationController { get; private set; }

        public ClientManager ClientManager { get; private set; }

        public CxHDAudioFactory AudioFactory { get; private set; }

        public CmdLine CmdLine { get; private set; }

        public long EntryTimeInTicks { get; private set; }

        public bool IsMainWindowClosed { get; set; }

        #region Main ()
        [STAThread]
        public static void Main(string[] args)
        {
            // Taken first, before any file is read, and kept on the app as the start time.
            long entryTimeInTicks = DateTime.Now.Ticks;
            try
            {
                // The relative paths below, SmartAudio.xml and SADefaultIcon.ico, then resolve
                // next to the executable rather than in the launch folder.
                Environment.CurrentDirectory = AppContext.BaseDirectory;

                SmartAudioApp app = new SmartAudioApp();
                app.EntryTimeInTicks = entryTimeInTicks;
                app.CmdLine = new CmdLine(args);

                XElement config = XElement.Load("SmartAudio.xml");
                app.ApplicationController = new ApplicationController(config);
                app.AudioFactory = new CxHDAudioFactory();

                // The window is built before the client manager because the settings path comes
                // from its ApplicationFolder. GetHandler gives null when no Handler element is
                // named MainContainer.
                app._window = new MainWindow();
                app.ClientManager = new ClientManager(config, new Settings(Path.Combine(app._window.ApplicationFolder, "Settings.xml")));
                app._window.MainContainer = app.ClientManager.GetHandler("MainContainer", null);
                app._window.Initialize();

                app.ShowTrayIcon();
                // Run blocks until shutdown.
                app.Run(app._window);
            }
            catch (Exception ex)
            {
                // Any startup failure, including one thrown out of Run, is only logged, and Main
                // then returns.
                SmartAudioLog.Log("SmartAudioApp::Main()", Severity.Error, "Failed to start", ex);
            }
        }
        #endregion

        #region ShowTrayIcon ()
        private void ShowTrayIcon()
        {
            _notifyIcon = new System.Windows.Forms.NotifyIcon();
            _notifyIcon.Icon = new System.Drawing.Icon("SADefaultIcon.ico");
            _notifyIcon.Text = ApplicationController.ApplicationName;
            _notifyIcon.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            _notifyIcon.ContextMenuStrip.Items.Add("Open", null, new EventHandler(NotifyIcon_Open));
            _notifyIcon.ContextMenuStrip.Items.Add("Exit", null, new EventHandler(NotifyIcon_Exit));
            _notifyIcon.DoubleClick += new EventHandler(NotifyIcon_Open);
            _notifyIcon.Visible = true;

            this.Exit += new ExitEventHandler(SmartAudioApp_Exit);
        }
        #endregion

        #region NotifyIcon_Open ()
        void NotifyIcon_Open(object sender, EventArgs e)
        {
            ClientManager.ActivateMainWindow();
        }
        #endregion

        #region NotifyIcon_Exit ()
        void NotifyIcon_Exit(object sender, EventArgs e)
        {
            _window.CloseWindow();
            Shutdown();
        }
        #endregion

        #region SmartAudioApp_Exit ()
        void SmartAudioApp_Exit(object sender, ExitEventArgs e)
        {
            _notifyIcon.Dispose();
        }
        #endregion
    }
}
