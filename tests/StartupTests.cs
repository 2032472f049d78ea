/*
 * Runs the client's Program.Main against a test registry key and a log file under the Personal
 * folder. It then checks startup and exit: the log is emptied, the output and download folders are
 * placed under Videos, the licence answer is 10051 so the title says Unregistered, saved settings
 * are loaded with a non-numeric recent ID dropped, and changed settings are written back on exit.
 * A second test reads frame sizes from a plain and a compressed movie header and refuses a text
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using daltavik.client;
using daltavik.Utility;
using daltavik.Utility.XSwfPlayerforWin;
using DRM.Utility;
using Xunit;

namespace daltavik.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartRunsUnregisteredWithTheSavedSettingsAndSavesThemOnExit()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string log = Path.Combine(home, "Log Files", "SWFConverter_UI.log");
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            Directory.CreateDirectory(Path.Combine(home, "Videos"));
            File.WriteAllText(log, "last run");
            ParamLists.settingPath = "Software\\daltavik.Tests\\setting";
            RegistryKeys keys = new RegistryKeys("CURRENT_USER");
            keys.CreateRegKey(ParamLists.settingPath);
            keys.SetRegVal(ParamLists.settingPath, "IsShowConvertMessage", "False");
            // "3,x,7" holds an entry that is not a number. The window should see only 3 and 7, and
            // the 9 added in the callback is saved after them.
            keys.SetRegVal(ParamLists.settingPath, "RecentID", "3,x,7");
            ParamLists.IsShowConvertMessage = true;
            string title = null;
            bool showConvert = true;
            List<int> recent = null;
            Ui.Answer(f => f is SWFConverter, main =>
            {
                title = main.Text;
                showConvert = ParamLists.IsShowConvertMessage;
                recent = ParamLists.ListRecentID.ToList();
                ParamLists.IsShowConvertMessage = true;
                ParamLists.ListRecentID.Add(9);
                main.Close();
            });

            Ui.Call(typeof(SWFConverter).Assembly.GetType("daltavik.client.Program"), "Main");

            Assert.Equal("", File.ReadAllText(log));
            Assert.Equal(Path.Combine(home, "Videos") + "\\Evretix SWF Video Converter\\ConverterSWF\\", ParamLists.ConvertPath);
            Assert.True(Directory.Exists(Path.Combine(home, "Videos", "Evretix SWF Video Converter", "DownLoadSWF")));
            // A nonzero answer from the licence check, here 10051, adds "(Unregistered)" to the
            // title.
            Assert.Equal(10051, ParamLists.IsRegist);
            Assert.Equal("SWF Video Converter 4.0.1 (Unregistered)", title);
            Assert.False(showConvert);
            Assert.Equal(new[] { 3, 7 }, recent);
            Assert.Equal("True", keys.GetRegVal(ParamLists.settingPath, "IsShowConvertMessage", ""));
            Assert.Equal("3,7,9", keys.GetRegVal(ParamLists.settingPath, "RecentID", ""));
        }

        [Fact]
        public void MovieHeaderGivesTheFrameSizeAndOtherFilesAreRefused()
        {
            SwfInfo plain = SwfInfo.Read(Ui.Swf(550, 400, false));
            SwfInfo packed = SwfInfo.Read(Ui.Swf(640, 360, true));
            string text = Path.GetTempFileName();
            // The text starts with "FW" but its third byte is ",", not "S", so Read returns null
            // before reading any frame size.
            File.WriteAllText(text, "FW, but not a movie");

            Assert.Equal(new[] { 550, 400 }, new[] { plain.FrameXmax, plain.FrameYmax });
            Assert.Equal(new[] { 640, 360 }, new[] { packed.FrameXmax, packed.FrameYmax });
            Assert.Null(SwfInfo.Read(text));
        }
    }
}
