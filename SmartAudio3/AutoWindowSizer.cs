/*
 * Shrinks the main window and its content by one factor so they fit the work area, never enlarging
 * them, and records that factor application-wide.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SmartAudio.Core
{
    /// <summary>
    /// Fits the main window to the screen's work area
    /// </summary>
    public static class AutoWindowSizer
    {
        #region AdjustWindowSize ()
        public static double AdjustWindowSize(UserControl content, Window window, int defaultWidth, int defaultHeight, double currentScale, bool displayChanged)
        {
            Rect workArea = SystemParameters.WorkArea;
            // Example: a 1280x720 work area and an 800x900 default give ratios 1.6 and 0.8, so the
            // scale is 0.8 and the window becomes 640x720.
            double scale = Math.Min(1.0, Math.Min(workArea.Width / defaultWidth, workArea.Height / defaultHeight));

            window.Width = defaultWidth * scale;
            window.Height = defaultHeight * scale;
            if (content != null)
            {
                // Scaling the content by the same factor keeps its design-size layout inside the
                // smaller window.
                content.LayoutTransform = new ScaleTransform(scale, scale);
            }
            if (displayChanged)
            {
                // The window is re-centred in the work area only after a display change; otherwise
                // it keeps its position.
                window.Left = workArea.Left + (workArea.Width - window.Width) / 2;
                window.Top = workArea.Top + (workArea.Height - window.Height) / 2;
            }
            return scale;
        }
        #endregion

        #region RegisterApplicationScaling ()
        public static void RegisterApplicationScaling(double previousScale, double currentScale, bool displayChanged)
        {
            Application.Current.Properties["ApplicationScale"] = currentScale;
            // The property is set on every call, but only a changed scale is logged, by exact
            // comparison.
            if (previousScale != currentScale)
            {
                SmartAudioLog.Log("AutoWindowSizer::RegisterApplicationScaling()", Severity.Information, "Scale changed from " + previousScale + " to " + currentScale + (displayChanged ? " after a display change" : ""));
            }
        }
        #endregion
    }
}
