/*
 * Clips a window to a rounded rectangle through Win32. InitializeRgn takes the window's handle and
 * sets the region, UpdateWindow rebuilds the region from the window's current size, and
 * DeleteRegion removes it. ExtenderProvider keeps one extender per window and hands out a new one
 * on each attach; the caller must still call InitializeRgn.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace SmartAudio.Core.WinSDKHelpers
{
    /// <summary>
    /// Keeps the WindowStyleExtender of each window that has one
    /// </summary>
    public static class ExtenderProvider
    {
        /// <summary>
        /// Keyed by window reference; a window stays referenced here until DetatchExtender removes
        /// it.
        /// </summary>
        static Dictionary<Window, WindowStyleExtender> _extenders = new Dictionary<Window, WindowStyleExtender>();

        #region AttachExtender ()
        public static WindowStyleExtender AttachExtender(Window window)
        {
            WindowStyleExtender extender = new WindowStyleExtender();
            _extenders[window] = extender;
            return extender;
        }
        #endregion

        #region DetatchExtender ()
        public static void DetatchExtender(Window window)
        {
            _extenders.Remove(window);
        }
        #endregion
    }

    /// <summary>
    /// Gives a window a rounded-rectangle region
    /// </summary>
    public class WindowStyleExtender
    {
        IntPtr _hwnd = IntPtr.Zero;

        [StructLayout(LayoutKind.Sequential)]
        struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [DllImport("gdi32.dll")]
        static extern IntPtr CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse);

        [DllImport("user32.dll")]
        static extern int SetWindowRgn(IntPtr hwnd, IntPtr region, bool redraw);

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hwnd, out RECT rect);

        public int CornerRadiusX { get; set; }

        public int CornerRadiusY { get; set; }

        #region InitializeRgn ()
        public void InitializeRgn(Window window)
        {
            // The handle is zero until the window's native window exists, and UpdateWindow then
            // does nothing.
            _hwnd = new WindowInteropHelper(window).Handle;
            UpdateWindow(true);
        }
        #endregion

        #region UpdateWindow ()
        public void UpdateWindow(bool redraw)
        {
            RECT rect;
            if (_hwnd != IntPtr.Zero && GetWindowRect(_hwnd, out rect))
            {
                // The region uses window coordinates, so it starts at 0,0. Example: a rectangle
                // from 100 to 500 across gives a right edge of 401. CornerRadiusX and
                // CornerRadiusY are passed as the ellipse width and height, and zero gives square
                // corners. The region is fixed at this size, so a resize needs another call.
                SetWindowRgn(_hwnd, CreateRoundRectRgn(0, 0, rect.Right - rect.Left + 1, rect.Bottom - rect.Top + 1, CornerRadiusX, CornerRadiusY), redraw);
            }
        }
        #endregion

        #region DeleteRegion ()
        public void DeleteRegion()
        {
            if (_hwnd != IntPtr.Zero)
            {
                // A zero region handle removes the clipping.
                SetWindowRgn(_hwnd, IntPtr.Zero, false);
            }
        }
        #endregion
    }
}
