using System;
using System.Runtime.InteropServices;

namespace daltavik.Utility
{
    /// <summary>
    /// Tells another program's window about a control, through WM_COPYDATA.
    /// </summary>
    public static class WindowsSendMessage
    {
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// What a right-click reports: the strings are marshalled inline, so the bytes stand alone.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TAGWINDOWSMESSAGE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string ControlName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string ControlType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string FormName;
            public IntPtr FormHandle;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// Sends data to hWnd as WM_COPYDATA, with code in dwData.
        /// </summary>
        public static void SendCopyData(IntPtr hWnd, int code, byte[] data)
        {
            GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                COPYDATASTRUCT cds = new COPYDATASTRUCT();
                cds.dwData = new IntPtr(code);
                cds.cbData = data.Length;
                cds.lpData = pin.AddrOfPinnedObject();
                SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            finally
            {
                pin.Free();
            }
        }
    }
}
