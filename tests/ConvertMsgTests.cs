/*
 * Checks the conversion notice. Its main image fills the client area and holds the step buttons. A
 * clicked step stays selected, its panel shows, and the step timer stops. OK with
 * Showagain_CheckBox ticked hides the notice and clears ParamLists.IsShowConvertMessage.
 */
using System.Windows.Forms;
using daltavik.client;
using daltavik.Controls;
using daltavik.Utility;
using Xunit;

namespace daltavik.Tests
{
    public class ConvertMsgTests
    {
        [Fact]
        public void ChosenStepStaysAndATickedBoxTurnsTheNoticeOff()
        {
            // The flag is set to true first, so the last assertion proves the notice itself turned
            // it off.
            ParamLists.IsShowConvertMessage = true;
            ShowConvertMsg notice = new ShowConvertMsg();
            Ui.Modal(notice, () =>
            {
                PictureBox main = Ui.Get<PictureBox>(notice, "MainImage");
                newImageButton step3 = Ui.Get<newImageButton>(notice, "Step3_Button");
                Assert.Equal(notice.ClientRectangle, main.Bounds);
                Assert.Same(main, step3.Parent);
                Assert.Equal("Step 3", step3.Text);

                Ui.Click(step3);
                Assert.True(step3.Selected);
                Assert.False(Ui.Get<newImageButton>(notice, "Step1_Button").Selected);
                Assert.True(Ui.Get<PictureBox>(notice, "Step3_Pan").Visible);
                Assert.False(Ui.Get<Timer>(notice, "timerStep").Enabled);

                Ui.Get<NewCheckButton>(notice, "Showagain_CheckBox").Checked = true;
                Ui.Click(Ui.Get<ImageButton>(notice, "OK_Btn"));
            });

            Assert.False(notice.Visible);
            Assert.False(ParamLists.IsShowConvertMessage);
        }
    }
}
