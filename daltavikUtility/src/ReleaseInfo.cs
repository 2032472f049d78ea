/*
 * Holds product identity, release, web-link and registration settings as static members that the
 * rest of the program reads. The only value built from other fields is the registry key path,
 * which is put together once during type initialization.
 */
using System;

namespace daltavik.Utility
{
    public static class ReleaseInfo
    {
        /// <summary>
        /// Each of these read-only properties returns the matching underscore field declared
        /// further down. Those fields are writable, so any change to them shows through here.
        /// </summary>
        public static string ProductPage { get { return _productPage; } }

        public static string ProductHelp { get { return _productHelp; } }

        public static string UpgradeURL { get { return _upgradeURL; } }

        public static string ReleaseURL { get { return _releaseURL; } }

        public static string SupportURL { get { return _supportURL; } }

        public static string EvreTix = "0071008501230069011201110092011101050090";
        public static string wEbCAmFORwiN = "008600930111009900820116009501010085012201100114008300880088";
        public static string FileTypes = "".ToLower();

        /// <summary>
        /// Identity values are stored as strings, including numeric ones such as the vendor and
        /// product IDs.
        /// </summary>
        public static string VendorID = "18888";
        public static string CompanyName = "Evretix";
        public static string RegistryName = "SWF Video Converter";
        public static string ProductID = "51";
        public static string ProductName = "SWF Video Converter";
        public static string Version = "4.0.1";
        public static string CreateTime = "09/02/14";
        public static string VersionType = "std";
        public static string ProductType = "Pro";

        public static string _productPage = "http://www.evretix.example/swf-video-converter/";
        public static string _productHelp = "http://www.evretix.example/how-to/swf-video-converter.html";
        public static string _upgradeURL = "http://www.evretix.example/update/swf-video-converter/std/";
        public static string _releaseURL = "http://www.evretix.example/release/swf-video-converter/";
        public static string _supportURL = "http://support.evretix.example/";        

        public static bool IsRegnow = true;
        public static string LinkID = "ds-sw-51-401_evretixnet";
        public static string AgentNo = "";
        
        /// <summary>
        /// Static initializers run in textual order, so CompanyName and ProductName must stay
        /// declared above this line. Later changes to either field do not update this path.
        /// </summary>
        public static string KeyPath =  "Software\\" + CompanyName + "\\" + ProductName + "\\" + "reg";
        /// <summary>
        /// These are the names of the values stored under KeyPath.
        /// </summary>
        public static string KeyName_Regname = "regname";
        public static string KeyName_License = "License";

        public static int DefaultProfileID = 120;
    }
}
