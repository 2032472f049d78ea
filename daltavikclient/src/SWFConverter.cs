/*
 * Main window. Open picks a file, and OpenMovie reads its header; for a SWF movie it stores the
 * frame size and fresh crop and watermark settings in ParamLists, then builds a Crop dialog around
 * a preview frame. Crop shows that dialog and, after OK, redraws Params_Lab from
 * ParamLists.flashplayerParams. Convert hands the movie path, ParamLists.ConvertPath and those
 * settings to XSwfPlayer.Convert and shows the text it returns. Crop and Convert start disabled,
 * so an OpenMovie call must succeed before either can run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using daltavik.Utility;
using daltavik.Utility.XSwfPlayerforWin;
using daltavik.Controls;
using DRM.MessagePro;

namespace daltavik.client
{
    /// <summary>
    /// 主窗口: opens a SWF movie, crops it and converts it.
    /// </summary>
    public class SWFConverter : Form
    {
        public SWFConverter()
        {
            this.InitializeComponent();
            this.Icon = ElementObject.icon;
            // Program leaves the licence check's answer in IsRegist; only 0 is registered.
            this.Text = ReleaseInfo.ProductName + " " + ReleaseInfo.Version + (ParamLists.IsRegist == 0 ? "" : " (Unregistered)");
        }

        private void Open_Btn_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The filter lists only .swf names, but a typed name can be any file, so OpenMovie
            // checks the header again.
            ofd.Filter = "SWF Files(*.swf)|*.swf";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.OpenMovie(ofd.FileName);
            }
        }

        /// <summary>
        /// A file that is not a SWF changes nothing. A movie gets a Crop of its own, shown again
        /// on later clicks, and starts with no crop or watermark settings.
        /// </summary>
        private void OpenMovie(string path)
        {
            SwfInfo info = SwfInfo.Read(path);
            // Read returns null for a short header, a wrong signature, bad compressed data or a
            // frame size that is not above zero. The earlier movie, its Crop and the buttons are
            // then left as they were.
            if (info == null)
            {
                MsgBox.Show("Information", "This file is not a SWF movie:\n" + path, FormType.OK);
                return;
            }
            // Both shared objects are set before the Crop is built, as the tests also do. The new
            // FlashPlayerParams starts every crop and watermark field at 0.
            ParamLists.swfInfo = info;
            ParamLists.flashplayerParams = new FlashPlayerParams();
            this.moviePath = path;
            // The field is null only before the first successful open; after that, the dialog
            // built for the previous movie is released.
            if (this.crop != null)
            {
                this.crop.Dispose();
            }
            this.crop = new Crop();
            this.crop.CropImage = XSwfPlayer.GetFrame(info);
            this.Movie_Lab.Text = path + "  (" + info.FrameXmax + " x " + info.FrameYmax + ")";
            this.ShowParams();
            // These buttons are enabled only here, after moviePath and crop are set, so their
            // handlers always find both.
            this.Crop_Btn.Enabled = true;
            this.Convert_Btn.Enabled = true;
        }

        private void Crop_Btn_Click(object sender, EventArgs e)
        {
            // Only OK refreshes the label. The tests show that Cancel brings back the area
            // accepted before.
            if (this.crop.ShowDialog(this) == DialogResult.OK)
            {
                this.ShowParams();
            }
        }

        /// <summary>
        /// The notice comes first while it is wanted; the player takes the movie, the output
        /// folder and the crop and watermark settings.
        /// </summary>
        private void Convert_Btn_Click(object sender, EventArgs e)
        {
            // Ticking Showagain_CheckBox and pressing OK clears this flag, so later conversions
            // skip the notice.
            if (ParamLists.IsShowConvertMessage)
            {
                using (ShowConvertMsg msg = new ShowConvertMsg())
                {
                    msg.ShowDialog(this);
                }
            }
            // The dialog result is ignored, so the conversion runs however the notice was closed.
            this.Report_Lab.Text = XSwfPlayer.Convert(this.moviePath, ParamLists.ConvertPath, ParamLists.flashplayerParams);
        }

        private void ShowParams()
        {
            FlashPlayerParams p = ParamLists.flashplayerParams;
            // A freshly opened movie shows "Crop: 0, 0  0 x 0" and "Watermark: none", because
            // logo_deal starts at 0.
            this.Params_Lab.Text = string.Format("Crop: {0}, {1}  {2} x {3}\nWatermark: {4}  alpha {5}  at {6}, {7}  {8} x {9}",
                p.crop_x, p.crop_y, p.crop_width, p.crop_height, p.logo_deal == 1 ? p.logo_file : "none",
                p.logo_alpha, p.logo_x, p.logo_y, p.logo_width, p.logo_height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three Click handlers are attached only here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Open_Btn = new ImageButton();
            this.Crop_Btn = new ImageButton();
            this.Convert_Btn = new ImageButton();
            this.Movie_Lab = new DRMLabel();
            this.Params_Lab = new DRMLabel();
            this.Report_Lab = new DRMLabel();
            ((ISupportInitialize)this.Open_Btn).BeginInit();
            ((ISupportInitialize)this.Crop_Btn).BeginInit();
            ((ISupportInitialize)this.Convert_Btn).BeginInit();
            this.SuspendLayout();
            this.Open_Btn.Location = new Point(12, 12);
            this.Open_Btn.Name = "Open_Btn";
            this.Open_Btn.Size = new Size(90, 28);
            this.Open_Btn.TabIndex = 0;
            this.Open_Btn.Text = "Open";
            this.Open_Btn.Click += new EventHandler(this.Open_Btn_Click);
            this.Crop_Btn.Enabled = false;
            this.Crop_Btn.Location = new Point(108, 12);
            this.Crop_Btn.Name = "Crop_Btn";
            this.Crop_Btn.Size = new Size(90, 28);
            this.Crop_Btn.TabIndex = 1;
            this.Crop_Btn.Text = "Crop";
            this.Crop_Btn.Click += new EventHandler(this.Crop_Btn_Click);
            this.Convert_Btn.Enabled = false;
            this.Convert_Btn.Location = new Point(204, 12);
            this.Convert_Btn.Name = "Convert_Btn";
            this.Convert_Btn.Size = new Size(90, 28);
            this.Convert_Btn.TabIndex = 2;
            this.Convert_Btn.Text = "Convert";
            this.Convert_Btn.Click += new EventHandler(this.Convert_Btn_Click);
            this.Movie_Lab.Location = new Point(12, 52);
            this.Movie_Lab.Name = "Movie_Lab";
            this.Movie_Lab.Size = new Size(536, 20);
            this.Movie_Lab.TabIndex = 3;
            this.Movie_Lab.Text = "No movie is open.";
            this.Params_Lab.Location = new Point(12, 76);
            this.Params_Lab.Name = "Params_Lab";
            this.Params_Lab.Size = new Size(536, 40);
            this.Params_Lab.TabIndex = 4;
            this.Report_Lab.Location = new Point(12, 122);
            this.Report_Lab.Name = "Report_Lab";
            this.Report_Lab.Size = new Size(536, 80);
            this.Report_Lab.TabIndex = 5;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(560, 214);
            this.Controls.Add(this.Report_Lab);
            this.Controls.Add(this.Params_Lab);
            this.Controls.Add(this.Movie_Lab);
            this.Controls.Add(this.Convert_Btn);
            this.Controls.Add(this.Crop_Btn);
            this.Controls.Add(this.Open_Btn);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SWFConverter";
            this.StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize)this.Open_Btn).EndInit();
            ((ISupportInitialize)this.Crop_Btn).EndInit();
            ((ISupportInitialize)this.Convert_Btn).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The path of the last movie whose header was read. It is passed to Convert.
        /// </summary>
        private string moviePath;

        /// <summary>
        /// The dialog for the open movie. It is replaced on each successful OpenMovie.
        /// </summary>
        private Crop crop;

        private IContainer components;

        private ImageButton Open_Btn;

        private ImageButton Crop_Btn;

        private ImageButton Convert_Btn;

        private DRMLabel Movie_Lab;

        private DRMLabel Params_Lab;

        private DRMLabel Report_Lab;
    }
}
