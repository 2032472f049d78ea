using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using daltavik.Utility.XSwfPlayerforWin;

namespace daltavik.Utility
{
    /// <summary>
    /// Values shared by the main window, its dialogs and the conversion, read and written as
    /// public static fields.
    /// </summary>
    public static class ParamLists
    {
        /// <summary>
        /// Output and download folders, set by Program at start with a trailing backslash.
        /// </summary>
        public static string ConvertPath = "";
        public static string DownLoadFilePath = "";

        /// <summary>
        /// The licence check's answer; 0 is the registered code.
        /// </summary>
        public static int IsRegist;

        public static bool IsShowMessageNext = true;
        public static bool IsShowConvertMessage = true;
        public static List<int> ListRecentID = new List<int>();

        /// <summary>
        /// Registry key of the settings, beside ReleaseInfo.KeyPath.
        /// </summary>
        public static string settingPath = "Software\\" + ReleaseInfo.CompanyName + "\\" + ReleaseInfo.ProductName + "\\setting";

        /// <summary>
        /// The open movie's header and the settings handed to the conversion.
        /// </summary>
        public static SwfInfo swfInfo = new SwfInfo();
        public static FlashPlayerParams flashplayerParams = new FlashPlayerParams();

        /// <summary>
        /// Crop and watermark areas in frame units, as Crop last computed them.
        /// </summary>
        public static int CropAreaX;
        public static int CropAreaY;
        public static int CropAreaWidth;
        public static int CropAreaHeight;
        public static int ImageWaterMarkX;
        public static int ImageWaterMarkY;
        public static int ImageWaterMarkWidth;
        public static int ImageWaterMarkHeight;
        public static string ImageWaterMarkPath;

        /// <summary>
        /// Opacity factor of the watermark, 0 to 1.
        /// </summary>
        public static float ImageWaterMarkTrans = 1f;

        /// <summary>
        /// Colour that replaces the watermark's pure green key colour: the green is see-through.
        /// </summary>
        public static Color ImageWaterMarkBack = Color.Transparent;

        [DllImport("shell32.dll")]
        public static extern IntPtr ExtractIcon(int hInst, string lpszExeFileName, int nIconIndex);
    }
}
