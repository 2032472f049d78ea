using System.Runtime.InteropServices;

namespace RegistInfo
{
    /// <summary>
    /// What the licence check is handed; the company and product names come encoded from
    /// ReleaseInfo and are passed on as they are.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RegistrationInfo
    {
        public string companyName;
        public string productName;
        public string userName;
        public string md5LicenseCode;
    }

    /// <summary>
    /// The maker's licence DLL.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// 0 when registered; 10053 when this version has expired; any other code otherwise.
        /// </summary>
        [DllImport("RegistInfo.dll")]
        public static extern int checkRegCode(ref RegistrationInfo regInfo);

        /// <summary>
        /// The message for a code that checkRegCode answered.
        /// </summary>
        [DllImport("RegistInfo.dll")]
        public static extern string getErrorInfo(int errorCode, string errorInfo);
    }
}
