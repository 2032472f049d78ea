namespace daltavik.Utility
{
    public static class Win32
    {
        public const int WM_NCHITTEST = 0x84;
        public const int WM_NCACTIVATE = 0x86;
        public const int WM_NCLBUTTONDBLCLK = 0xA3;

        /// <summary>
        /// Hit-test codes answered to WM_NCHITTEST.
        /// </summary>
        public enum HitTest
        {
            HTCAPTION = 2,
            HTLEFT = 10,
            HTRIGHT = 11,
            HTTOP = 12,
            HTTOPLEFT = 13,
            HTTOPRIGHT = 14,
            HTBOTTOM = 15,
            HTBOTTOMLEFT = 16,
            HTBOTTOMRIGHT = 17
        }

        /// <summary>
        /// The signed low and high words of a message parameter, as screen coordinates.
        /// </summary>
        public static int LOWORD(int value)
        {
            return (short)(value & 0xFFFF);
        }

        public static int HIWORD(int value)
        {
            return (short)((value >> 16) & 0xFFFF);
        }
    }
}
