using System;
using System.Runtime.InteropServices;
using System.Text;

namespace daltavik.Utility
{
    public static class APIWin32
    {
        /// <summary>
        /// Writes the path of a special folder (CSIDL) into lpszPath; 0 when it was found.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);

        [DllImport("user32.dll")]
        public static extern IntPtr SetCapture(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
    }
}
