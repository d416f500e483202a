/*
 * Acts as the top-level handler: each child added becomes a tab headed by its DisplayName. The
 * title bar's mouse and button events become the three window events. The IMainWindow methods
 * reconnect the tabs' handlers and select tabs by position. Connect keeps only the feature node,
 * whereas the base class sets a header.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Core.Interfaces;

namespace SmartAudio3
{
    /// <summary>
    /// The main window's content: a title bar above a tab for each page
    /// </summary>
    public partial class MainContainer : Handler, IApplicationTitleBar, IMainWindow
    {
        public event CloseHandler OnCloseWindow;
        public event MinimizeHandler OnMinimizeWindow;
        public event TitleBarDragHandler OnDragWindow;

        #region MainContainer ()
        public MainContainer()
        {
            InitializeComponent();
        }
        #endregion

        #region Connect ()
        public override bool Connect(AudioClient client)
        {
            AudioClient = client;
            return true;
        }
        #endregion

        #region AddChild ()
        protected override void AddChild(object value)
        {
            TabItem page = new TabItem();
            // The child must implement IHandler or the cast throws. Its DisplayName becomes the
            // tab's header, and the tab holds the child itself.
            page.Header = ((IHandler)value).DisplayName;
            page.Content = value;
            _tabs.Items.Add(page);
        }
        #endregion

        #region IMainWindow Members
        public void ReInitiailize()
        {
            // Each page's handler reconnects with the AudioClient it already holds; the tabs
            // themselves are not rebuilt.
            foreach (TabItem page in _tabs.Items)
            {
                IHandler handler = (IHandler)page.Content;
                handler.Connect(handler.AudioClient);
            }
        }

        public void ReactivateDefaultPage()
        {
            // Page 0 is the first tab added.
            SelectPage(0);
        }

        public void SelectPage(int page)
        {
            _tabs.SelectedIndex = page;
        }
        #endregion

        #region Title bar ()
        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handled is set only when there is a listener, so without one the press keeps routing
            // as usual.
            if (OnDragWindow != null)
            {
                OnDragWindow(this);
                e.Handled = true;
            }
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            if (OnMinimizeWindow != null)
            {
                OnMinimizeWindow(this);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (OnCloseWindow != null)
            {
                OnCloseWindow(this);
            }
        }
        #endregion
    }
}
