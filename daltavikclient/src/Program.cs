/*
 * Starts the converter's Windows Forms application. It sets up a log file, creates two working
 * folders under a user folder, checks registration through native calls and picks a
 * platform-specific library copy. It then loads current-user registry settings into ParamLists,
 * runs the main form, and writes the settings back after the form closes. ReadSettingInfo must run
 * before Application.Run so the form sees the loaded values. An expired-registration result or a
 * failed library copy ends Main before the form opens, so settings are then neither read nor
 * saved.
 */
using System;
using System.Windows.Forms;
using daltavik.Utility;
using DRM.MessagePro;
using Microsoft.Win32;
using DRM.Utility;
using daltavik.client.Properties;
using System.IO;
using System.Text;


namespace daltavik.client
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created; otherwise
            // SetCompatibleTextRenderingDefault throws.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A logging setup failure is only shown to the user, and startup continues.
            try
            {
                string logDir = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Log Files";
                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }
                string logname = logDir + "\\SWFConverter_UI.log";
                LogManager.SetLogFile(logname);
                LogManager.ClearLog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            StringBuilder myVideos = new StringBuilder(260);
            StringBuilder myDocuments = new StringBuilder(260);

            // SHGetFolderPath returns 0 on success and writes the folder path into the
            // 260-character buffer passed last.
            int videosResult = APIWin32.SHGetFolderPath(IntPtr.Zero, 0x000e, IntPtr.Zero, 0, myVideos);
            int documentsResult = APIWin32.SHGetFolderPath(IntPtr.Zero, 0x0005, IntPtr.Zero, 0, myDocuments);

            string myCompanyName = ReleaseInfo.CompanyName;

            // The first lookup is preferred, and the second is used only when the first fails. If
            // neither returns 0, ParamLists.ConvertPath and DownLoadFilePath keep their previous
            // values. For folder "D:\Media" and company name "X", ConvertPath becomes "D:\Media\X
            // SWF Video Converter\ConverterSWF\", with a trailing backslash so file names can be
            // appended directly.
            if(videosResult == 0)
            {
                if (!Directory.Exists(myVideos.ToString() + "\\" + myCompanyName + " SWF Video Converter\\ConverterSWF"))
                {
                    Directory.CreateDirectory(myVideos.ToString() + "\\" + myCompanyName + " SWF Video Converter\\ConverterSWF");
                }
                if (!Directory.Exists(myVideos.ToString() + "\\" + myCompanyName + " SWF Video Converter\\DownLoadSWF"))
                {
                    Directory.CreateDirectory(myVideos.ToString() + "\\" + myCompanyName + " SWF Video Converter\\DownLoadSWF");
                }

                ParamLists.ConvertPath = myVideos.ToString() + "\\" + myCompanyName + " SWF Video Converter\\ConverterSWF\\";
                ParamLists.DownLoadFilePath = myVideos.ToString() + "\\" + myCompanyName + " SWF Video Converter\\DownLoadSWF\\";
            }
            else if (documentsResult == 0)
            {
                if (!Directory.Exists(myDocuments.ToString() + "\\" + myCompanyName + " SWF Video Converter\\ConverterSWF"))
                {
                    Directory.CreateDirectory(myDocuments.ToString() + "\\" + myCompanyName + " SWF Video Converter\\ConverterSWF");
                }
                if (!Directory.Exists(myDocuments.ToString() + "\\" + myCompanyName + " SWF Video Converter\\DownLoadSWF"))
                {
                    Directory.CreateDirectory(myDocuments.ToString() + "\\" + myCompanyName + " SWF Video Converter\\DownLoadSWF");
                }

                ParamLists.ConvertPath = myDocuments.ToString() + "\\" + myCompanyName + " SWF Video Converter\\ConverterSWF\\";
                ParamLists.DownLoadFilePath = myDocuments.ToString() + "\\" + myCompanyName + " SWF Video Converter\\DownLoadSWF\\";
            }

            // The stored registration name and license code are read here and passed into the
            // record checked by checkRegCode.
            string RegCode = string.Empty;
            RegistryKeys keys = new RegistryKeys("CURRENT_USER");
            string defaultValue = "";
            string userLicense = "";
            string RegName = keys.GetRegVal(ReleaseInfo.KeyPath, ReleaseInfo.KeyName_Regname, defaultValue);
            string bindingcode = keys.GetRegVal(ReleaseInfo.KeyPath, ReleaseInfo.KeyName_License, userLicense);

            //在代码中查找软件的注册码兼容绑定码
            RegistInfo.RegistrationInfo _regInfo = new RegistInfo.RegistrationInfo();
            _regInfo.companyName = ReleaseInfo.EvreTix;
            _regInfo.productName = ReleaseInfo.wEbCAmFORwiN;
            _regInfo.userName = RegName;
            _regInfo.md5LicenseCode = bindingcode;

            // The record is passed by ref to the native check. The result is kept and later stored
            // in ParamLists.IsRegist, so every result except the one tested below still lets the
            // application start.
            int returnValue = RegistInfo.NativeMethods.checkRegCode(ref _regInfo);
            if (returnValue == 10053)//软件版本过期
            {
                // getErrorInfo turns the code into message text. Main then returns before settings
                // are read or the form runs.
                RegCode = RegistInfo.NativeMethods.getErrorInfo(returnValue, RegCode);
                MsgBox.Show("Information", RegCode, FormType.OK);
                return;
            }
            try
            {
                // Major versions below 6 use the _xp variant and later ones use the _7 variant.
                // The chosen file overwrites libx265.dll. If the variant file is absent, nothing
                // is copied and any existing libx265.dll stays as it is.
                if (Environment.OSVersion.Version.Major < 6)
                {
                    if (File.Exists(Application.StartupPath + "\\libx265_xp.dll"))
                    {
                        File.Copy(Application.StartupPath + "\\libx265_xp.dll", Application.StartupPath + "\\libx265.dll", true);
                    }
                }
                else if (File.Exists(Application.StartupPath + "\\libx265_7.dll"))
                {
                    File.Copy(Application.StartupPath + "\\libx265_7.dll", Application.StartupPath + "\\libx265.dll", true);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Configure file failed, please reinstall the program. Error :" + ex.Message, "Information");
                return;
            }


            // Settings and the registration result are placed in ParamLists before the form is
            // created, so the form can read them at startup.
            ReadSettingInfo();
            ParamLists.IsRegist = returnValue;//获取注册信息

            try
            {
                // Run blocks until the main form closes. If it throws, the message is shown and
                // SaveSettingInfo still runs.
                Application.Run(new SWFConverter());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            SaveSettingInfo();
        }

        /// <summary>
        /// Loads the application icon and saved settings into ElementObject and ParamLists. Each
        /// flag is switched to false only when its value, trimmed and compared case-insensitively,
        /// equals "false". An empty value or any other text leaves the current ParamLists value
        /// unchanged.
        /// </summary>
        private static void ReadSettingInfo()
        {
            RegistryKeys keys = new RegistryKeys("CURRENT_USER");
            ElementObject.icon = Resources.SWF_Video_Converter;

            string isshowmessage = keys.GetRegVal(ParamLists.settingPath, "IsShowMessageNext", "");
            if (!string.IsNullOrEmpty(isshowmessage.Trim()))
            {
                if (isshowmessage.Trim().ToLower().Equals("false"))
                {
                    ParamLists.IsShowMessageNext = false;
                }
            }

            string isshowconvertmessage = keys.GetRegVal(ParamLists.settingPath, "IsShowConvertMessage", "");
            if (!string.IsNullOrEmpty(isshowconvertmessage.Trim()))
            {
                if (isshowconvertmessage.Trim().ToLower().Equals("false"))
                {
                    ParamLists.IsShowConvertMessage = false;
                }
            }

            // The recent list is replaced only when the stored value is non-empty. Entries that
            // Convert.ToInt32 rejects are skipped without error, so "3,x,7" yields [3, 7].
            string recentid = keys.GetRegVal(ParamLists.settingPath, "RecentID", "");
            if (!string.IsNullOrEmpty(recentid.Trim()))
            {
                ParamLists.ListRecentID.Clear();
                string[] arrListIds = recentid.Split(',');
                for (int i = 0; arrListIds != null && i < arrListIds.Length; i++)
                {
                    try
                    {
                        ParamLists.ListRecentID.Add(Convert.ToInt32(arrListIds[i]));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Link ID loading happens last, after the other settings.
            LoadLinkIDFromReg();
        }


        /// <summary>
        /// Writes the flags and the recent-ID list back under ParamLists.settingPath. The flags are
        /// written with bool.ToString, which gives "True" or "False"; ReadSettingInfo matches these
        /// case-insensitively.
        /// </summary>
        private static void SaveSettingInfo()
        {
            RegistryKeys keys = new RegistryKeys("CURRENT_USER");

            keys.CreateRegKey(ParamLists.settingPath);
            keys.SetRegVal(ParamLists.settingPath, "IsShowMessageNext", ParamLists.IsShowMessageNext.ToString());

            keys.CreateRegKey(ParamLists.settingPath);
            keys.SetRegVal(ParamLists.settingPath, "IsShowConvertMessage", ParamLists.IsShowConvertMessage.ToString());

            // An empty list writes an empty value, which ReadSettingInfo reads as no entries. The
            // list is written as comma-joined numbers, for example [3,7] gives "3,7", which is
            // the form ReadSettingInfo splits.
            if (ParamLists.ListRecentID != null)
            {
                string ids = "";
                for (int i = 0; i < ParamLists.ListRecentID.Count; i++)
                {
                    ids = ids + ParamLists.ListRecentID[i];
                    if (i < ParamLists.ListRecentID.Count - 1)
                    {
                        ids += ",";
                    }
                }
                keys.CreateRegKey(ParamLists.settingPath);
                keys.SetRegVal(ParamLists.settingPath, "RecentID", ids);
            }
        }

        /// <summary>
        /// Reads LinkID from "Software\&lt;CompanyName&gt;\&lt;ProductName&gt;\information".
        /// ReleaseInfo.LinkID is overwritten only when a non-empty value is found, so an absent or
        /// empty value keeps its existing setting.
        /// </summary>
        private static void LoadLinkIDFromReg()
        {
            RegistryKeys rk = new RegistryKeys("CURRENT_USER");
            string _linkID = rk.GetRegVal("Software\\" + ReleaseInfo.CompanyName + "\\" + ReleaseInfo.ProductName + "\\information", "LinkID", "");

            if (!string.IsNullOrEmpty(_linkID))
            {
                ReleaseInfo.LinkID = _linkID;
            }
        }
    }
}
