/*
 * Declares two user32 calls, ReleaseCapture and an int-parameter SendMessage, and the
 * WM_SYSCOMMAND message number, for window-moving code.
 */
using System;
using System.Runtime.InteropServices;

namespace daltavik.Utitlity.Win32Api
{
    public static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }

    public static class WindowsMessage
    {
        public const int WM_SYSCOMMAND = 0x0112;
    }
}
