/*
 * Drives the main window end to end. A text file is refused with a message naming it and leaves
 * Crop disabled. A movie is then opened, its Crop is accepted without changes and the conversion
 * runs. The labels are checked for the whole-frame area and for a report naming the movie,
 * ConvertPath and the crop.
 */
using System.Collections.Generic;
using System.IO;
using daltavik.client;
using daltavik.Controls;
using daltavik.Utility;
using Xunit;

namespace daltavik.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void OpenedMovieIsCroppedAndHandedToTheConversion()
        {
            // The notice is turned off so that Convert_Btn goes straight to the conversion.
            ParamLists.IsShowConvertMessage = false;
            SWFConverter main = new SWFConverter();
            string movie = Ui.Swf(550, 400, false);
            string text = Path.GetTempFileName();
            File.WriteAllText(text, "not a movie");
            Ui.Modal(main, () =>
            {
                List<string> message = Ui.CloseMessage();
                Ui.Call(main, "OpenMovie", text);
                Assert.Contains(text, message[0]);
                Assert.False(Ui.Get<ImageButton>(main, "Crop_Btn").Enabled);

                Ui.Call(main, "OpenMovie", movie);
                Ui.Answer(f => f is Crop, crop => Ui.Click(Ui.Get<ImageButton>(crop, "OK_Btn")));
                Ui.Click(Ui.Get<ImageButton>(main, "Crop_Btn"));
                // An unchanged Crop accepted with OK covers the whole 550 x 400 frame.
                Assert.StartsWith("Crop: 0, 0  550 x 400", Ui.Get<DRMLabel>(main, "Params_Lab").Text);

                Ui.Click(Ui.Get<ImageButton>(main, "Convert_Btn"));
                Assert.Contains(movie + " to " + ParamLists.ConvertPath + ", crop 0,0 550x400", Ui.Get<DRMLabel>(main, "Report_Lab").Text);
                main.Close();
            });
        }
    }
}
