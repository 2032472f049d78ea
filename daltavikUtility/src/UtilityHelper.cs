using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace daltavik.Utility
{
    public static class UtilityHelper
    {
        /// <summary>
        /// The marshalled bytes of a struct.
        /// </summary>
        public static byte[] StructToBytes(object structObj)
        {
            int size = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Cleared first, so that the bytes after a string's end are zeros.
                Marshal.Copy(bytes, 0, buffer, size);
                Marshal.StructureToPtr(structObj, buffer, false);
                Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }

        /// <summary>
        /// Turns a control's protected DoubleBuffered on or off.
        /// </summary>
        public static void SetDoubleBuffered(this Control control, bool value)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, value, null);
        }
    }
}
