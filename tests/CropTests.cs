/*
 * Exercises the Crop dialog against a 550 x 400 frame shown in a picture of its own size: dragging
 * the box, typed fields kept inside the frame, OK and Cancel, the whole-area button, watermark
 * import and opacity, arrow buttons, the refused-file message, name wrapping and captions. xUnit
 * makes a new instance for each test, so each test gets a fresh Crop and fresh ParamLists
 * settings. Values read from flashplayerParams after OK are in frame pixels, scaled from screen
 * pixels by 550 / imageWidth or 400 / imageHeight, so several checks allow a small range for
 * integer rounding.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using daltavik.client;
using daltavik.Controls;
using daltavik.Utility;
using daltavik.Utility.XSwfPlayerforWin;
using Xunit;

namespace daltavik.Tests
{
    public class CropTests
    {
        private readonly Crop crop;

        public CropTests()
        {
            // The frame size is stored before the Crop is made; the 1200 x 800 case later in the
            // first test relies on the same order.
            ParamLists.swfInfo = new SwfInfo { FrameXmax = 550, FrameYmax = 400 };
            ParamLists.flashplayerParams = new FlashPlayerParams();
            crop = new Crop();
            // CropImage is set after construction, the same way OpenMovie sets the preview frame.
            crop.CropImage = new Bitmap(550, 400);
        }

        private NumericUpDown Field(string name)
        {
            return Ui.Get<NumericUpDown>(crop, name);
        }

        private void Press(string button)
        {
            Ui.Click(Ui.Get<ImageButton>(crop, button));
        }

        /// <summary>
        /// Presses the left button over picture at one point, moves to another and lets go.
        /// </summary>
        private static void Drag(PictureBox picture, int fromX, int fromY, int toX, int toY)
        {
            // The first move carries no button and places the pointer where the press will happen.
            Ui.Mouse(picture, "OnMouseMove", MouseButtons.None, fromX, fromY);
            Ui.Mouse(picture, "OnMouseDown", MouseButtons.Left, fromX, fromY);
            Ui.Mouse(picture, "OnMouseMove", MouseButtons.Left, toX, toY);
            Ui.Mouse(picture, "OnMouseUp", MouseButtons.Left, toX, toY);
        }

        [Fact]
        public void DraggedAndTypedAreaStaysInTheFrameAndIsAcceptedByOk()
        {
            Ui.Modal(crop, () =>
            {
                PictureBox picture = Ui.Get<PictureBox>(crop, "PicShow");
                // The picture is painted before myRectangle is read, because the drag points come
                // from its Rect.
                picture.Refresh();
                Rectangle box = Ui.Get<MyRectangle>(crop, "myRectangle").Rect;
                // Dragging the bottom-right corner in by half leaves box.Width - box.Width / 2
                // screen pixels. For example, 275 - 137 = 138, and with imageWidth 275 that
                // becomes 138 * 550 / 275 = 276 frame pixels.
                Drag(picture, box.Right, box.Bottom, box.Right - box.Width / 2, box.Bottom - box.Height / 2);
                Assert.Equal((box.Width - box.Width / 2) * 550 / crop.imageWidth, Field("txtAreaWidth").Value);

                // A drag that starts inside the box moves it 10 screen pixels right and 20 down.
                // With imageWidth 275, that gives txtAreaX 10 * 550 / 275 = 20.
                Drag(picture, box.X + 20, box.Y + 20, box.X + 30, box.Y + 40);
                Assert.Equal(10 * 550 / crop.imageWidth, Field("txtAreaX").Value);

                // With the width at 300, an X of 400 would end at 700, past 550. The field is
                // pulled back to 550 - 300 = 250.
                Field("txtAreaWidth").Value = 300;
                Field("txtAreaX").Value = 400;
                Assert.Equal(250, Field("txtAreaX").Value);
                Press("OK_Btn");
            });

            Assert.Equal(DialogResult.OK, crop.DialogResult);
            // Values go from frame to screen pixels and back by integer division, so they may come
            // back a pixel or two lower.
            Assert.InRange(ParamLists.flashplayerParams.crop_x, 248, 250);
            Assert.Equal(20 * 400 / crop.imageHeight, ParamLists.flashplayerParams.crop_y);
            Assert.InRange(ParamLists.flashplayerParams.crop_width, 298, 300);
            // The height still holds the first drag's halving. With imageHeight 200, the result is
            // (200 - 100) * 400 / 200 = 200.
            Assert.Equal((crop.imageHeight - crop.imageHeight / 2) * 400 / crop.imageHeight, ParamLists.flashplayerParams.crop_height);

            // A 1200 x 800 frame still starts with a crop of its full width, and OK hands the 1200
            // on unchanged.
            ParamLists.swfInfo = new SwfInfo { FrameXmax = 1200, FrameYmax = 800 };
            Crop wide = new Crop();
            wide.CropImage = new Bitmap(1200, 800);
            Ui.Modal(wide, () =>
            {
                Ui.Mouse(Ui.Get<PictureBox>(wide, "PicShow"), "OnMouseMove", MouseButtons.None, 50, 50);
                Assert.Equal(1200, Ui.Get<NumericUpDown>(wide, "txtAreaWidth").Value);
                Ui.Click(Ui.Get<ImageButton>(wide, "OK_Btn"));
            });
            Assert.Equal(1200, ParamLists.flashplayerParams.crop_width);
        }

        [Fact]
        public void ResetGivesTheWholePictureAndCancelBringsBackTheAcceptedArea()
        {
            // The crop is accepted at 300 and then changed to 100 and cancelled. The next
            // unchanged OK must give back about 300, not 100.
            Ui.Modal(crop, () =>
            {
                Field("txtAreaWidth").Value = 300;
                Press("OK_Btn");
            });
            Ui.Modal(crop, () =>
            {
                Field("txtAreaWidth").Value = 100;
                Press("Cancel_Btn");
            });
            Ui.Modal(crop, () => Press("OK_Btn"));
            Assert.InRange(ParamLists.flashplayerParams.crop_width, 296, 300);

            Ui.Modal(crop, () =>
            {
                // FullArea_Btn sets the whole frame, 0, 0, 550, 400, exactly, with no rounding
                // range.
                Press("FullArea_Btn");
                Press("OK_Btn");
            });
            Assert.Equal(new[] { 0, 0, 550, 400 }, new[] { ParamLists.flashplayerParams.crop_x, ParamLists.flashplayerParams.crop_y,
                ParamLists.flashplayerParams.crop_width, ParamLists.flashplayerParams.crop_height });
        }

        [Fact]
        public void ImportedPictureIsPlacedAtTheCropCornerAndAcceptedWithItsOpacity()
        {
            // A 60 x 40 PNG written to the temp folder serves as the watermark picture.
            string picture = Path.Combine(Path.GetTempPath(), "logo.png");
            new Bitmap(60, 40).Save(picture, ImageFormat.Png);
            Ui.Modal(crop, () =>
            {
                Press("btn_watermark");
                Assert.True(Ui.Get<Panel>(crop, "pan_watermark").Visible);
                Ui.Get<NewCheckButton>(crop, "cbAddWaterMark").Checked = true;
                Ui.ChooseFile(picture);
                Press("Improt_Btn");
                Rectangle box = Ui.Get<MyRectangle>(crop, "myRectangle").Rect;
                // Improt_Btn places an 80 x 80 box at the crop box's top-left corner, whatever the
                // picture's own size.
                Assert.Equal(new Rectangle(box.X, box.Y, 80, 80), Ui.Get<MyRectangle>(crop, "myLittleRectangle").Rect);
                Assert.Equal(picture, Ui.Get<newTextBox>(crop, "WaterMark_TextBox").Text);
                Ui.Get<PlayProgressBar>(crop, "pro_transparency").Value = 51;
                // An opacity of 51 shows as 51 / 255 = 0.2 in ImageWaterMarkTrans, while
                // logo_alpha keeps the raw 51.
                Assert.Equal(0.2f, ParamLists.ImageWaterMarkTrans);
                Press("OK_Btn");
            });

            Assert.Equal(1, ParamLists.flashplayerParams.logo_deal);
            Assert.Equal(picture, ParamLists.flashplayerParams.logo_file);
            Assert.Equal(51, ParamLists.flashplayerParams.logo_alpha);
            // The mark sits at the corner of a crop that still covers the whole frame, so its
            // position is 0, 0. Its 80 screen pixels scale by 550 / imageWidth.
            Assert.Equal(new[] { 0, 0 }, new[] { ParamLists.flashplayerParams.logo_x, ParamLists.flashplayerParams.logo_y });
            Assert.Equal(80 * 550 / crop.imageWidth, ParamLists.flashplayerParams.logo_width);

            // Unticking and pressing Cancel keeps the accepted watermark. Unticking and pressing
            // OK turns it off and clears the file name, and a later Cancel leaves it off.
            Ui.Modal(crop, () =>
            {
                Ui.Get<NewCheckButton>(crop, "cbAddWaterMark").Checked = false;
                Press("Cancel_Btn");
            });
            Assert.Equal(1, ParamLists.flashplayerParams.logo_deal);

            Ui.Modal(crop, () =>
            {
                Ui.Get<NewCheckButton>(crop, "cbAddWaterMark").Checked = false;
                Press("OK_Btn");
            });
            Assert.Equal(0, ParamLists.flashplayerParams.logo_deal);
            Assert.Equal("", Ui.Get<newTextBox>(crop, "WaterMark_TextBox").Text);
            Ui.Modal(crop, () => Press("Cancel_Btn"));
            Assert.Equal(0, ParamLists.flashplayerParams.logo_deal);
        }

        [Fact]
        public void ArrowButtonsStepTheirFieldsAndTheBoxesFollow()
        {
            string picture = Path.Combine(Path.GetTempPath(), "logo.png");
            new Bitmap(60, 40).Save(picture, ImageFormat.Png);
            Ui.Modal(crop, () =>
            {
                PictureBox pictureBox = Ui.Get<PictureBox>(crop, "PicShow");
                pictureBox.Refresh();
                Rectangle box = Ui.Get<MyRectangle>(crop, "myRectangle").Rect;
                Drag(pictureBox, box.X, box.Y, box.X + 30, box.Y + 20);
                Ui.Get<NewCheckButton>(crop, "cbAddWaterMark").Checked = true;
                Ui.ChooseFile(picture);
                Press("Improt_Btn");
                Rectangle mark = Ui.Get<MyRectangle>(crop, "myLittleRectangle").Rect;
                Drag(pictureBox, mark.X + 40, mark.Y + 40, mark.X + 60, mark.Y + 50);
                decimal left = Field("txtAreaX").Value, markLeft = Field("txtWaterMarkX").Value;
                // CropXDown_Btn lowers txtAreaX by one and WaterX_Btn raises txtWaterMarkX by one.
                // The drags before them leave room for both steps.
                Ui.Click(Ui.Get<ButtonControl>(crop, "CropXDown_Btn"));
                Ui.Click(Ui.Get<ButtonControl>(crop, "WaterX_Btn"));
                Assert.Equal(new[] { left - 1, markLeft + 1 }, new[] { Field("txtAreaX").Value, Field("txtWaterMarkX").Value });
                Press("OK_Btn");
            });

            // After OK, the frame values may sit up to 3 below the fields because of rounding. The
            // crop's right edge must stay within 10 of 550.
            Assert.InRange(ParamLists.flashplayerParams.crop_x, (int)Field("txtAreaX").Value - 3, (int)Field("txtAreaX").Value);
            Assert.InRange(ParamLists.flashplayerParams.crop_x + ParamLists.flashplayerParams.crop_width, 540, 550);
            Assert.InRange(ParamLists.flashplayerParams.logo_x, (int)Field("txtWaterMarkX").Value - 3, (int)Field("txtWaterMarkX").Value);
        }

        [Fact]
        public void AFileThatIsNotAPictureIsRefusedByItsWholeName()
        {
            // A text file is given a picture extension and a long name, to check that the refusal
            // message wraps the path but keeps all of it.
            string text = Path.Combine(Path.GetTempPath(), "a-text-file-renamed-as-a-picture-45.png");
            File.WriteAllText(text, "not a picture");
            Ui.Modal(crop, () =>
            {
                Ui.Get<NewCheckButton>(crop, "cbAddWaterMark").Checked = true;
                Ui.ChooseFile(text);
                List<string> message = Ui.CloseMessage();
                Press("Improt_Btn");
                Assert.StartsWith("File was not added.", message[0]);
                // Removing the "\n\r" breaks lets the whole path be matched at the end of the
                // message. ImageWaterMarkPath stays empty.
                Assert.EndsWith(text, message[0].Replace("\n\r", ""));
                Assert.Equal("", ParamLists.ImageWaterMarkPath);
                Press("Cancel_Btn");
            });
        }

        [Fact]
        public void LongNamesAreCutIntoLinesWithEveryCharacterOnce()
        {
            // GetMessageByError is private and is called by name. Each name is cut into
            // 25-character pieces: 30 gives 25 + 5 and 50 gives 25 + 25. Each piece is followed by
            // "\n\r", and no character is dropped or repeated.
            string thirty = "abcdefghijklmnopqrstuvwxyz0123";
            string fifty = "ABCDEFGHIJKLMNOPQRSTUVWXYZ abcdefghijklmnopqrstuvw";
            string message = (string)Ui.Call(crop, "GetMessageByError", new List<string> { thirty, fifty }, "");

            Assert.Equal(thirty.Substring(0, 25) + "\n\r" + thirty.Substring(25) + "\n\r" + fifty.Substring(0, 25) + "\n\r" + fifty.Substring(25) + "\n\r", message);
        }

        [Fact]
        public void CaptionsComeFromTheEnglishTextsAndARightClickDescribesTheControl()
        {
            Assert.Equal("Crop", Ui.Get<DRMLabel>(crop, "lab_title").Text);
            Assert.Equal("Watermark", Ui.Get<ImageButton>(crop, "btn_watermark").Text);
            Assert.Equal("Add watermark", Ui.Get<NewCheckButton>(crop, "cbAddWaterMark").Text);

            ImageButton button = Ui.Get<ImageButton>(crop, "btn_crop");
            string name;
            // The control info for btn_crop is its name, and that name becomes the struct's first
            // string.
            Fun.getControlInfo(button.GetType().Name, button, out name);
            WindowsSendMessage.TAGWINDOWSMESSAGE tag = new WindowsSendMessage.TAGWINDOWSMESSAGE();
            tag.ControlName = name;
            tag.FormName = crop.Text;
            byte[] bytes = UtilityHelper.StructToBytes(tag);
            Ui.Mouse(button, "OnMouseDown", MouseButtons.Right, 1, 1);

            Assert.Equal("btn_crop", name);
            // Each inline string takes 128 UTF-16 characters, which is 256 bytes. ControlType
            // therefore starts at byte 256 and FormName at 512, and the total is 768 plus the
            // handle: 776 with 8-byte pointers.
            Assert.Equal(3 * 256 + System.IntPtr.Size, bytes.Length);
            Assert.Equal("btn_crop", System.Text.Encoding.Unicode.GetString(bytes, 0, 256).TrimEnd('\0'));
            Assert.Equal("Crop", System.Text.Encoding.Unicode.GetString(bytes, 512, 256).TrimEnd('\0'));
        }
    }
}
