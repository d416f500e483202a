using System;
using System.Windows;
using System.Windows.Threading;

namespace SmartAudio.Core
{
    /// <summary>
    /// A window shown again after it was hidden may be left unpainted: lay it out and paint it again once the application is idle
    /// </summary>
    public static class Workaround110052078705416
    {
        #region InvokeWorkaround110052078705416 ()
        public static void InvokeWorkaround110052078705416(Window window)
        {
            // ApplicationIdle runs after pending layout and render work, so the repaint sees the
            // window as finally shown.
            window.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate
            {
                window.InvalidateVisual();
                window.UpdateLayout();
            }));
        }
        #endregion
    }
}
