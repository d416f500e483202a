/*
 * Hosts the application's main window and builds its content from a tree of audio feature objects.
 * The constructor picks a chrome, region or layered look from the controller's window style.
 * Initialize() creates the root content and walks the feature enumerator, and AddFeatureItems
 * recursively turns each feature into a handler control and adds it to its parent. Loaded rescales
 * the window to the screen and wires title bar events. Closing either hides the window to the tray
 * or shuts the app down, unless CloseWindow has set _forceWindowClose to tear the window down
 * without those side effects.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using CxHDAudioAPILib;
using SmartAudio.Core.Client;
using SmartAudio.Core.WinSDKHelpers;
using SmartAudio.Core;
using SmartAudio.Core.Interfaces;
using System.ComponentModel;

namespace SmartAudio3
{
    /// <summary>
    /// Interaction logic for MainWindow
    /// </summary>
    public partial class MainWindow : Window, IActivateControl
    {
        /// <summary>
        /// Set only for the RegionWindow style; every use is null-checked, so the other styles skip
        /// region updates.
        /// </summary>
        WindowStyleExtender _wse = null;
        /// <summary>
        /// True only when the window was built by the content-exchange constructor, until Loaded
        /// wires that content's title bar events and clears it.
        /// </summary>
        bool _exchangeContents = false;
        object _contentToExchange;
        private bool _autoAdjustWindowSize;
        /// <summary>
        /// Cached screen size, compared in OnDisplaySettingsChanged to tell a real resolution
        /// change from other display setting changes.
        /// </summary>
        private double _primaryScreenWidth = SystemParameters.PrimaryScreenWidth;
        /// <summary>
        /// Primary screen height
        /// </summary>
        private double _primaryScreenHeight = SystemParameters.PrimaryScreenHeight;
        /// <summary>
        /// Scale factor from the last AutoWindowSizer pass, starting at 1.0; it is fed back in so
        /// each resize works from the previous scale.
        /// </summary>
        private double _currentScaleResolution = 1.0;
        /// <summary>
        /// Base window size handed to AutoWindowSizer as the layout the content is scaled from.
        /// </summary>
        int DefaultWindowWidth = 1020;
        int DefaultWindowHeight = 750;
        /// <summary>
        /// True only while CloseWindow runs, so Closing and Closed know the close was requested in
        /// code.
        /// </summary>
        public bool _forceWindowClose = false;

        #region MainWindow ()
        /// <summary>
        /// Any failure here, such as a missing icon file or a non-SmartAudioApp application, is
        /// logged and swallowed, leaving a partly set up window.
        /// </summary>
        public MainWindow()
        {
            try
            {
                InitializeComponent();

                this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
                this.Closed += new EventHandler(MainWindow_Closed);
                this.Closing += new CancelEventHandler(MainWindow_Closing);

                SmartAudioApp app = Application.Current as SmartAudioApp;

                // The style must be applied here in the constructor, because AllowsTransparency
                // can't change once the window has been shown.
                switch (app.ApplicationController.ApplicationWindowStyle)
                {
                    case SmartAudioWindowStyle.Standard:
                        Background = Brushes.Transparent;
                        VerticalAlignment = VerticalAlignment.Center;
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                        Style = (Style)Resources["WindowsChromeStyle"];
                        SmartAudioLog.Log("MainWindow::MainWindow()", Severity.Information, "Applied Windows Chrome Style");
                        break;
                    case SmartAudioWindowStyle.RegionWindow:
                        // Region windows get rounded corners from the extender's window region
                        // rather than from WPF transparency, so layering stays off.
                        this.AllowsTransparency = false;
                        _wse = ExtenderProvider.AttachExtender(this);
                        _wse.CornerRadiusX = 28;
                        _wse.CornerRadiusY = 28;
                        Background = Brushes.Transparent;
                        SmartAudioLog.Log("MainWindow::MainWindow()", Severity.Information, "Applied Region Windows");
                        break;
                    case SmartAudioWindowStyle.LayeredWindow:
                        this.Background = Brushes.Transparent;
                        AllowsTransparency = true;
                        // WPF allows AllowsTransparency only with WindowStyle.None; any other
                        // order or value throws when the window is shown.
                        WindowStyle = WindowStyle.None;
                        SmartAudioLog.Log("MainWindow::MainWindow()", Severity.Information, "Applied Layered Windows");
                        break;
                }
                Title = app.ApplicationController.ApplicationName;
                // The icon is resolved against the process's current directory, not the
                // executable's folder, so starting from elsewhere makes BitmapFrame.Create fail
                // into the catch.
                Uri uri = new Uri(Path.Combine(Environment.CurrentDirectory, "SADefaultIcon.ico"), UriKind.RelativeOrAbsolute);
                Icon = BitmapFrame.Create(uri);
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::MainWindow()", Severity.Error, "Error in MainWindow() ", ex);
            }
        }

        /// <summary>
        /// Runs the default constructor first so style and icon are applied, then takes ready-made
        /// content; its title bar events are hooked later in MainWindow_Loaded.
        /// </summary>
        public MainWindow(bool exchangeContents, object newContent)
            : this()
        {
            _exchangeContents = exchangeContents;
            _contentToExchange = newContent;
            this.Content = newContent;
        }
        #endregion

        #region bool AutoAdjustWindowSize
        /// <summary>
        /// Auto adjust window size
        /// </summary>
        public bool AutoAdjustWindowSize
        {
            set
            {
                _autoAdjustWindowSize = value;

                // Setting false only records the flag; it neither restores the size nor unhooks
                // the display handler.
                if (_autoAdjustWindowSize)
                {
                    var prevScale = _currentScaleResolution;
                    // Sizes the window for the current content and screen from the 1020x750 base
                    // and remembers the returned scale for the next pass.
                    _currentScaleResolution = AutoWindowSizer.AdjustWindowSize(Content as UserControl, this, DefaultWindowWidth, DefaultWindowHeight, _currentScaleResolution, false);

                    // Keeps the window rescaling when the resolution changes after it is first
                    // shown.
                    SystemEvents.DisplaySettingsChanged += new EventHandler(OnDisplaySettingsChanged);
                    if (_wse != null)
                    {
                        // A region window's shape must be recomputed after its size changes, or
                        // the old region would clip the resized window.
                        _wse.UpdateWindow(false);
                    }
                    // Passes the old and new scale, so other parts of the app can scale by the
                    // same step.
                    AutoWindowSizer.RegisterApplicationScaling(prevScale, _currentScaleResolution, false);

                }
            }

            get
            {
                return _autoAdjustWindowSize;
            }
        }
        #endregion

        #region OnDisplaySettingsChanged ()
        /// <summary>
        /// Listen for display setting changes
        /// i.e change in resolution
        /// </summary>
        void OnDisplaySettingsChanged(object sender, EventArgs e)
        {
            double currentWidth = SystemParameters.PrimaryScreenWidth;
            double currentHeight = SystemParameters.PrimaryScreenHeight;

            // Rescales only when the primary screen size really changed; for example 1920x1080 to
            // 1280x720 triggers it, while a change that leaves the size alone only refreshes the
            // region.
            if (currentWidth != _primaryScreenWidth || currentHeight != _primaryScreenHeight)
            {
                var prevScale = _currentScaleResolution;

                _currentScaleResolution = AutoWindowSizer.AdjustWindowSize(Content as UserControl, this, DefaultWindowWidth, DefaultWindowHeight, _currentScaleResolution, true);
                AutoWindowSizer.RegisterApplicationScaling(prevScale, _currentScaleResolution, true);
            }

            // Update for next time
            _primaryScreenWidth = SystemParameters.PrimaryScreenWidth;
            // The cache is refreshed on every call, so each comparison is against the size seen by
            // the previous event.
            _primaryScreenHeight = SystemParameters.PrimaryScreenHeight;
            if (_wse != null)
            {
                _wse.UpdateWindow(false);
            }
        }
        #endregion

        /// <summary>
        /// Closes the window without the tray-hiding or shutdown logic of the Closing and Closed
        /// handlers. Unsubscribing with new delegate instances works because C# delegates compare
        /// equal when target and method match.
        /// </summary>
        public void CloseWindow()
        {
            // Must be set before Close() so MainWindow_Closing neither cancels nor saves, and
            // MainWindow_Closed doesn't shut the app down.
            _forceWindowClose = true;

            this.Loaded -= new RoutedEventHandler(MainWindow_Loaded);
            this.Closed -= new EventHandler(MainWindow_Closed);
            this.Closing -= new CancelEventHandler(MainWindow_Closing);
            (Application.Current as SmartAudioApp).ClientManager.OnActivateMainWindow -= new ActivateMainWindowHandler(clientManager_OnActivateMainWindow);
            SystemEvents.DisplaySettingsChanged -= new EventHandler(OnDisplaySettingsChanged);

            // Unhooks the content's title bar events before the content is dropped, so the old
            // content can't close or drag this window.
            ReleaseOldContent();
            this.Content = null;

            ExtenderProvider.DetatchExtender(this);
            Close();

            // Reset afterwards so a later user-initiated close goes through the normal path again.
            _forceWindowClose = false;
        }

        #region MainWindow_Closing()
        /// <summary>
        /// For a user close, settings are always saved first, then the window is either hidden
        /// (tray mode or the always-run command line switch) by cancelling the close, or the whole
        /// application is shut down.
        /// </summary>
        void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            if (_forceWindowClose == false)
            {
                SmartAudioApp app = Application.Current as SmartAudioApp;
                app.ClientManager.Settings.Save();

                // Marked closed even when the window is only hidden, since the user has dismissed
                // it either way.
                app.IsMainWindowClosed = true;

                if (app.ClientManager.Settings.RunInSystemTray == true)
                {
                    // Hiding and setting e.Cancel keep the process and the window object alive so
                    // the tray can show it again.
                    Visibility = Visibility.Hidden;
                    e.Cancel = true;
                    app.ClientManager.WindowState = SmartAudioWindowState.TrayMenuOnly;
                }
                else
                {
                    if (app.CmdLine.ShouldAlwaysRun == true)
                    {
                        this.Visibility = Visibility.Hidden;
                        e.Cancel = true;
                        app.ClientManager.WindowState = SmartAudioWindowState.SystemTrayAndNoMainWindow;
                    }
                    else
                    {
                        System.Windows.Application.Current.Shutdown();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Depth-first search of the visual tree that returns the first descendant of type T, or
        /// null when depObj is null or nothing matches. Each child is tested and then searched
        /// before its next sibling, so for Grid[Border[Button], Button] the Button inside the
        /// Border is returned.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject depObj)
            where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        return (T)child;
                    }

                    T childItem = FindVisualChild<T>(child);
                    if (childItem != null) return childItem;
                }
            }
            return null;
        }

        #region MainWindow_Closed ()
        /// <summary>
        /// Closing a window by any path other than CloseWindow ends the application; either way the
        /// region created by the extender is released.
        /// </summary>
        void MainWindow_Closed(object sender, EventArgs e)
        {
            if (!_forceWindowClose)
            {
                System.Windows.Application.Current.Shutdown();
            }

            if (_wse != null)
            {
                _wse.DeleteRegion();
            }
        }
        #endregion

        #region OnApplyTemplate ()
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
        #endregion

        #region MainContainer

        /// <summary>
        /// Descriptor of the root content control; it must be set before Initialize(), which calls
        /// CreateInstance on it.
        /// </summary>
        public HandlerDescriptor MainContainer { get; set; }

        #endregion

        #region MainWindow_Loaded ()
        /// <summary>
        /// Runs once the window is laid out: records that the main window is open, logs startup
        /// time since the app's entry tick, and sizes the window to the screen.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SmartAudioApp app = Application.Current as SmartAudioApp;
                app.IsMainWindowClosed = false;

                long time2Init = System.DateTime.Now.Ticks - app.EntryTimeInTicks;
                TimeSpan span = new TimeSpan(time2Init);
                SmartAudioLog.Log("MainWindow::MainWindow_Loaded()", Severity.Information, "Time to initialize app " + span.Milliseconds.ToString() + " msec");
                // Assigning true runs the property setter, which performs the first resize and
                // subscribes to display changes.
                AutoAdjustWindowSize = true;
                // Content passed to the exchange constructor never went through Initialize, so its
                // title bar events are wired here instead.
                if (_exchangeContents == true)
                {
                    IApplicationTitleBar titleBar = Content as IApplicationTitleBar;
                    if (titleBar != null)
                    {
                        titleBar.OnCloseWindow += new CloseHandler(container_OnCloseWindow);
                        titleBar.OnMinimizeWindow += new MinimizeHandler(container_OnMinimizeWindow);
                        titleBar.OnDragWindow += new TitleBarDragHandler(container_OnDragWindow);
                    }
                    _exchangeContents = false;
                }
                // Toggling Topmost on and off raises the window above others without leaving it
                // pinned on top.
                this.Topmost = true;
                this.Topmost = false;

            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::MainWindow_Loaded()", Severity.Error, "Failed with error " + ex.Message, ex);
            }
        }
        #endregion

        #region Initialize ()
        /// <summary>
        /// Creates the root content from MainContainer, connects it to the feature enumerator, then
        /// fills it with feature controls. It returns true even when a step throws, because errors
        /// are only logged.
        /// </summary>
        public bool Initialize()
        {
            try
            {
                SmartAudioApp app = Application.Current as SmartAudioApp;

                // This will trigger the content's constructor
                Content = MainContainer.CreateInstance();

                if (Content != null)
                {
                    // The root content is assumed to derive from Handler; other content types make
                    // this cast null and the Connect call throws into the catch.
                    Handler content = Content as Handler;
                    content.Connect(app.ApplicationController.FeatureEnumerator);
                }

                long tick = System.DateTime.Now.Ticks;

                // The overload reads Content, so Content must already hold the new root control
                // here.
                Initialize(app.ApplicationController, app.AudioFactory);
                TimeSpan span = new TimeSpan(System.DateTime.Now.Ticks - tick);
                SmartAudioLog.Log("MainWindow::MainWindow_Loaded()", Severity.Information, "Time took to initialize MainWindow " + span.Seconds.ToString() + " seconds");
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::Initialize()", Severity.Error, "Failed with error " + ex.Message, ex);
            }

            return true;
        }
        #endregion

        #region bool Initialize(IApplicationController audioClientManager,CxHDAudioAPILib.CxHDAudioFactory hdAudioFactory)
        /// <summary>
        /// Adds one control per top-level feature to the current Content, which must implement
        /// IAddChild. Each child's failure is logged and skipped so the remaining features still
        /// load, and the method always returns true.
        /// </summary>
        public bool Initialize(IApplicationController audioClientManager, CxHDAudioAPILib.CxHDAudioFactory hdAudioFactory)
        {
            try
            {
                SmartAudioApp app = Application.Current as SmartAudioApp;

                System.Windows.Markup.IAddChild controlContainer = Content as System.Windows.Markup.IAddChild;

                // This overload hooks title bar events again, so calling it on content that was
                // already wired adds a second set of handlers.
                IApplicationTitleBar titleBar = Content as IApplicationTitleBar;
                if (titleBar != null)
                {
                    titleBar.OnCloseWindow += new CloseHandler(container_OnCloseWindow);
                    titleBar.OnMinimizeWindow += new MinimizeHandler(container_OnMinimizeWindow);
                    titleBar.OnDragWindow += new TitleBarDragHandler(container_OnDragWindow);
                }
              

                AudioClient rootClient = audioClientManager.FeatureEnumerator;
                int ord = 0;

                foreach (AudioClient childItem in rootClient.ChildItemObjects)
                {
                    try
                    {
                        // The ordinal counts every child, not only root items, so for children [A
                        // root, B not root, C root] A gets ordinal 1 and C gets 3.
                        ord++;
                        IClientModule module = childItem as IClientModule;

                        if (module != null)
                        {
                            // Modules receive the client manager before their control is built, so
                            // their handlers can use it during creation.
                            module.ClientManager = app.ClientManager;
                        }
                        if (childItem.IsRootItem == true)
                        {
                            IHandler contentControl = AddFeatureItems(childItem, app.ClientManager);
                            contentControl.Ordinal = ord;
                            contentControl.AudioClient = childItem;
                            // Tag and AudioClient link the feature and its control both ways, so
                            // either can find the other.
                            childItem.Tag = contentControl;
                            contentControl.DisplayName = childItem.HeaderText;
                            controlContainer.AddChild(contentControl);
                        }
                    }
                    catch (Exception ex)
                    {
                        SmartAudioLog.Log("MainWindow::Initialize()", Severity.Error, "Failed to add feature for " + childItem.UniqueID, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::Initialize()", Severity.Error, "Failed with error " + ex.Message, ex);
            }
            return true;
        }
        #endregion

        #region ReleaseOldContent ()
        public void ReleaseOldContent()
        {
            IApplicationTitleBar titleBar = Content as IApplicationTitleBar;
            if (titleBar != null)
            {
                titleBar.OnCloseWindow -= new CloseHandler(container_OnCloseWindow);
                titleBar.OnMinimizeWindow -= new MinimizeHandler(container_OnMinimizeWindow);
                titleBar.OnDragWindow -= new TitleBarDragHandler(container_OnDragWindow);
            }
            Content = null;
        }
        #endregion

        #region container_OnDragWindow ()
        void container_OnDragWindow(object window)
        {
            try
            {
                DragMove();
            }
            catch (Exception)
            { }
        }
        #endregion

        #region container_OnMinimizeWindow()
        private void container_OnMinimizeWindow(object window)
        {
            Application.Current.MainWindow = this;
            WindowState = WindowState.Minimized;
            this.ShowInTaskbar = true;
        }
        #endregion

        public string ApplicationFolder
        {
            get
            {
                string appDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);

                if (appDir.Length > 0)
                {
                    appDir = Path.Combine(appDir, "Callario\\SmartAudio3");
                    if (Directory.Exists(appDir) == false)
                    {
                        System.IO.Directory.CreateDirectory(appDir);
                    }
                    return appDir;
                }
                return null;
            }
        }

        #region container_OnCloseWindow()
        private void container_OnCloseWindow(object window)
        {
            this.Close();
        }
        #endregion

        #region AddFeatureItems ()
        /// <summary>
        /// Recursively builds the control for a feature and its subtree. A feature without children
        /// becomes a leaf handler; a feature with children needs an IAddChild handler to hold them,
        /// otherwise the handler is returned without children. Failures are logged, and whatever
        /// content was created so far, possibly null, is returned.
        /// </summary>
        private IHandler AddFeatureItems(AudioClient feature, IClientManager clientManager)
        {
            IAddChild childVisual = null; IHandler content = null;
            try
            {
                // Lets the client manager bring this window forward through its activation event.
                clientManager.OnActivateMainWindow += new ActivateMainWindowHandler(clientManager_OnActivateMainWindow);

                // The handler is looked up by the feature's unique ID together with its handler
                // name; a null result leaves content null.
                HandlerDescriptor handler = clientManager.GetHandler(feature.UniqueID, feature.Handler);
                if (handler != null)
                {
                    content = handler.CreateInstance() as IHandler;
                }

                // Leaf features are connected here only when they are root items; nested leaves
                // are connected by the parent loop after this returns.
                if (feature.ChildItemObjects.Count == 0)
                {
                    feature.Tag = content;

                    content.AudioClient = feature;
                    if (feature.IsRootItem == true)
                    {
                        content.Connect(feature);
                    }
                    return content;
                }

                childVisual = content as IAddChild;
                // A handler that can't hold children ends the walk here, so none of this feature's
                // children are built.
                if (childVisual == null) return content;

                int ord = 0;
                foreach (AudioClient clientObject in feature.ChildItemObjects)
                {
                    try
                    {

                        // Incremented before the null check, so a null child still takes an
                        // ordinal: for [X, null, Y], X gets 1 and Y gets 3.
                        ord++;
                        if (clientObject == null) continue;

                        IClientModule module = clientObject as IClientModule;

                        if (module != null)
                        {
                            module.ClientManager = clientManager;
                        }

                        if (feature.ChildItemObjects.Count > 0)
                        {
                            // Recurses for each child; the returned control is tagged and numbered
                            // even if it ends up not being shown.
                            IHandler control = AddFeatureItems(clientObject, clientManager);
                            control.Ordinal = ord;
                            clientObject.Tag = control;
                            control.AudioClient = clientObject;
                            // A child is added visually only if Connect succeeds and the feature
                            // is marked IsChild; otherwise it exists only through its Tag link.
                            if (control.Connect(clientObject) == true && clientObject.IsChild == true)
                            {
                                childVisual.AddChild(control);
                            }
                        }
                        else
                        {

                            try
                            {
                                handler = clientManager.GetHandler(clientObject.UniqueID, clientObject.Handler);
                                if (handler == null)
                                {
                                    SmartAudioLog.Log("MainWindow::AddFeatureItems()", Severity.Error, "Failed to find Handler for - " + clientObject.UniqueID + (clientObject.Handler != null && clientObject.Handler.Trim().Length == 0 ? " overriden Handler " + clientObject.Handler : ""));

                                }

                                if (handler != null)
                                {
                                    Handler handlerObject = handler.CreateInstance() as Handler;
                                    if (handlerObject != null && handlerObject.Connect(clientObject) == true && clientObject.IsChild == true)
                                    {
                                        childVisual.AddChild(handlerObject);
                                    }
                                    clientObject.Tag = handlerObject;
                                    handlerObject.AudioClient = clientObject;
                                }
                            }
                            catch (Exception ex)
                            {
                                SmartAudioLog.Log("MainWindow::AddFeatureItems()", Severity.Error, "Failed to create Handler for - " + clientObject.UniqueID + (clientObject.Handler != null && clientObject.Handler.Trim().Length == 0 ? " overriden Handler " + clientObject.Handler : ""), ex);

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        SmartAudioLog.Log("MainWindow::AddFeatureItems()", Severity.Error, "Failed to add feature " + clientObject.UniqueID, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::AddFeatureItems()", Severity.Error, "Failed to add feature" , ex);
            }

            return content;
        }
        #endregion

        #region clientManager_OnActivateMainWindow()
        /// <summary>
        /// The cast to IActivateControl is needed because ActivateHandler is implemented explicitly
        /// and can't be called on the class directly.
        /// </summary>
        void clientManager_OnActivateMainWindow()
        {
            IActivateControl activate = this;
            if (activate != null)
            {
                activate.ActivateHandler(this);
            }
        }
        #endregion

        #region MainWindow_MouseLeftButtonDown()
        /// <summary>
        /// Lets the window be dragged by pressing anywhere on it that is bound to this handler.
        /// </summary>
        private void MainWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion

        #region SaveActivePage()
        public void SaveActivePage()
        {
        }
        #endregion

        #region ShowLastActivePage()
        /// <summary>
        /// Reinitializes the content and brings the window forward; content that doesn't implement
        /// IMainWindow makes this do nothing.
        /// </summary>
        public void ShowLastActivePage()
        {
            try
            {
                IMainWindow window = Content as IMainWindow;
                if (window != null)
                {
                    window.ReInitiailize();
                    Activate();
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::ShowLastActivePage()", Severity.Error, "ReInitialization Failed", ex);
            }
        }
        #endregion
        #region ReactivateDefaultPage()
        /// <summary>
        /// Delegates to the content's own default page logic, then activates the window; errors are
        /// logged, not rethrown.
        /// </summary>
        public void ReactivateDefaultPage()
        {
            try
            {
                IMainWindow window = Content as IMainWindow;
                if (window != null)
                {
                    window.ReactivateDefaultPage();
                    Activate();
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::ReactivateDefaultPage()", Severity.Error, "ReactivateDefaultPage Failed", ex);
            }
        }

        /// <summary>
        /// Reinitializes the content before switching page so the page is selected on fresh state.
        /// Unlike the two methods above it has no try/catch, so errors reach the caller.
        /// </summary>
        public void SelectPage(int page)
        {
            IMainWindow window = Content as IMainWindow;

            if (window != null)
            {
                window.ReInitiailize();
                window.SelectPage(page);
            }
        }
        #endregion

        #region IActivateControl Members

        /// <summary>
        /// Brings the window back from the tray or the taskbar. A window that is minimized,
        /// maximized or hidden is shown, set to Normal, placed in the taskbar and switched to the
        /// default page; an already normal, visible window only gets the Topmost toggle.
        /// </summary>
        void IActivateControl.ActivateHandler(object control)
        {
            this.Topmost = true;

            if (this.WindowState != WindowState.Normal || this.Visibility == Visibility.Hidden)
            {
                this.Visibility = Visibility.Visible;
                // Called after the window is made visible and before its state changes back to
                // Normal.
                Workaround110052078705416.InvokeWorkaround110052078705416(this);
                this.WindowState = System.Windows.WindowState.Normal;
                this.ShowInTaskbar = true;

                this.Activate();
                this.Topmost = false;
                this.Show();
                ReactivateDefaultPage();
            }

            // Reached on both paths, so the window never stays topmost after activation.
            this.Topmost = false;
        }
        /// <summary>
        /// Overload without an argument, which passes this window as the control.
        /// </summary>
        void IActivateControl.ActivateHandler()
        {
            IActivateControl activate = this;
            if (activate != null)
            {
                activate.ActivateHandler(this);
            }
        }
        #endregion

        #region Window_SourceInitialized ()
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            //Region creation can't happen until the HwndSource is ready, which is now
            if (_wse != null)
            {
                // The extender builds the rounded region from the window handle, which exists only
                // from this event on.
                _wse.InitializeRgn(this);
            }
        }
        #endregion
    }
}
