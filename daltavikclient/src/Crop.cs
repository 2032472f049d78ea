/*
 * Lets the user drag or type a crop rectangle over a scaled preview picture and place an image
 * watermark inside it with adjustable opacity. Crop_Load fits CropImage into PicShow and records
 * where it is drawn. Mouse handlers on PicShow move or resize myRectangle (the crop) and
 * myLittleRectangle (the watermark) in pixels. getSelectImagePoint and getLittleSelectImagePoint
 * turn those pixels into frame units in the numeric fields, and the fields' ValueChanged handlers
 * clamp typed values and convert them back; the isSetting flag keeps the two directions from
 * feeding each other. State is shared through the static ParamLists: OK writes the frame-unit
 * results into flashplayerParams, and Cancel copies them back into the working values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using daltavik.Utility;
using System.Drawing;
using System.Drawing.Imaging;
using daltavik.Controls;
using DRM.MessagePro;

namespace daltavik.client
{
    /// <summary>
    /// 裁剪窗口
    /// </summary>
    public class Crop : Form
    {
        /// <summary>
        /// Public, so a caller can set it back to true to make the next Load reset the boxes and
        /// the watermark again.
        /// </summary>
        public bool IsNewCrop = true;
        private Point ScollStart = new Point(134, 369);
        private Point ScollEnd = new Point(226, 369);
        public bool isMoveLitle = true;
        /// <summary>
        /// Reads and writes the shared ParamLists.ImageWaterMarkPath, so the path outlives this
        /// form and other code sees each change at once; the setter also keeps _waterMarkImage in
        /// step with the file.
        /// </summary>
        private string WaterMarkPath
        {
            get { return ParamLists.ImageWaterMarkPath; }
            set 
            {
                // The path is stored before any check, so a missing or unloadable file still
                // becomes the current path even though no picture is loaded for it.
                ParamLists.ImageWaterMarkPath = value;
                // The picture is loaded only when the file exists. A failed load is swallowed and
                // keeps the previous image; a successful one releases it. Assigning null or an empty
                // path leaves _waterMarkImage as it was; painting also requires a non-empty path,
                // so no image is drawn then.
                if (value != null && File.Exists(value))
                {
                    try
                    {
                        // Image.FromFile holds the file open until the image is disposed.
                        Image image = Image.FromFile(value);
                        if (_waterMarkImage != null) _waterMarkImage.Dispose();
                        _waterMarkImage = image;
                    }
                    catch (Exception)
                    { 
                    
                    }
                }
            }
        }
        #region 构造函数
        
        /// <summary>
        /// Builds the controls, turns on buffered user painting, applies the language strings and
        /// resets the watermark state. The crop box itself only gets its geometry in Crop_Load,
        /// once CropImage is known.
        /// </summary>
        public Crop()
        {
            InitializeComponent();
            // The form stays invisible until a WM_SIZE that is not a minimize starts timerOpacity,
            // whose first tick sets Opacity to 1.
            this.Opacity = 0;
            // The window icon is extracted from the running executable through
            // ParamLists.ExtractIcon.
            this.Icon = Icon.FromHandle(ParamLists.ExtractIcon(0, Application.ExecutablePath, 0));
            // Buffered user painting with AllPaintingInWmPaint draws each frame off-screen in one
            // pass, which keeps the repaints that follow every mouse move from flickering.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Both boxes exist from here on, so every handler can use them; Crop_Load sizes them.
            myRectangle = new MyRectangle();
            myLittleRectangle = new MyRectangle();
            moveModeDownPoint = new Point();
            // The watermark starts fully opaque. The factor 1.0 matches the slider value of 255
            // set at the end of the constructor.
            ParamLists.ImageWaterMarkTrans = 1f;
            // Clears the shared ParamLists.ImageWaterMarkPath. No picture is loaded for a null
            // path.
            this.WaterMarkPath = null;
            
            this.Cursor = myRectangle.MyCursor;
            foreach (Control c in this.Controls)
            {
                // Right-clicks on direct children and their children are routed to c_MouseDown.
                // Controls nested deeper are not hooked.
                c.MouseDown += new MouseEventHandler(c_MouseDown);
                if (c.HasChildren)

                    foreach (Control a in c.Controls)
                    {
                        a.MouseDown += new MouseEventHandler(c_MouseDown);
                    }
            }
            this.MouseDown += new MouseEventHandler(Form_MouseDown);
            // Sets up the language strings for this form through Fun; message 1544 in WndProc runs
            // the same steps again later.
            Fun lan = new Fun();
            lan.SetRangFrm(this);
            ElementObject xmlEle = new ElementObject();
            xmlEle.CurrLangStr = "en_us";
            xmlEle.ActiveFrm = this;
            lan.ChangLang(this,"");
            this.Icon = Icon.FromHandle(ParamLists.ExtractIcon(0, Application.ExecutablePath, 0));
            pro_transparency.Value = 255;
        }
        
        #endregion

        #region 成员定义

        #region 控件definde
        /// <summary>
        /// Owns timerOpacity, which the Timer constructor adds to it, so disposing the container
        /// releases the timer with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DRMLabel AreaHeight_Label;
        private DRMLabel AreaWidth_Label;
        private DRMLabel AreaY_Label;
        private DRMLabel AreaX_Label;
        private DRMLabel CroppedArea_Label;
        private DRMLabel WaterMarkHeight_Label;
        private DRMLabel WaterMarkWidth_Label;
        private DRMLabel WaterMarkY_Label;
        private DRMLabel WaterMarkX_Label;
        private DRMLabel lab_title;
        private PictureBox picWater;
        private DRMLabel Destination_Lable;
        private ButtonControl CropXDown_Btn;
        private ButtonControl CropXUp_Btn;
        private ButtonControl CropYUp_Btn;
        private ButtonControl CropYDown_Btn;
        private ButtonControl CropWDown_Btn;
        private ButtonControl CropWUp_Btn;
        private ButtonControl CropHDown_Btn;
        private ButtonControl CropHUp_Btn;
        private ButtonControl WaterXDown_btn;
        private ButtonControl WaterX_Btn;
        private ButtonControl WaterYDown_Btn;
        private ButtonControl WaterYUp_Btn;
        private ButtonControl WaterHDown_Btn;
        private ButtonControl WaterHUp_Btn;
        private ButtonControl WaterWDown_Btn;
        private ButtonControl WaterWUp_Btn;
        private DRMLabel Transparency_Lable;
        /// <summary>
        /// Started on WM_SIZE; its single tick makes the form visible.
        /// </summary>
        public Timer timerOpacity;
        private ImageButton OK_Btn;
        private ImageButton Cancel_Btn;
        private ImageButton Min_Btn;
        private ImageButton Exit_Btn;
        private ImageButton SuoDing_Btn;
        private ImageButton FullArea_Btn;
        private ImageButton SuoDingWater_Btn;
        private ImageButton Improt_Btn;
        private NumericUpDown txtAreaX;
        private NumericUpDown txtAreaY;
        private NumericUpDown txtAreaWidth;
        private NumericUpDown txtAreaHeight;
        private NumericUpDown txtWaterMarkWidth;
        private NumericUpDown txtWaterMarkY;
        private NumericUpDown txtWaterMarkHeight;
        private NumericUpDown txtWaterMarkX;
        private Panel pan_watermark;
        private Panel pan_crop;
        private ImageButton btn_crop;
        private ImageButton btn_watermark;
        private PictureBox PicShow;
        /// <summary>
        /// Slider from 0 to 255 for the watermark's opacity. OK stores its raw value in
        /// flashplayerParams.logo_alpha.
        /// </summary>
        private PlayProgressBar pro_transparency;
        private NewCheckButton cbAddWaterMark;
        private newTextBox WaterMark_TextBox;
        #endregion

        #region 初始参数
        public bool isScoll;
        public string MouseDes;
        /// <summary>
        /// Mirrors cbAddWaterMark.Checked. Painting, the crop width and height clamps and OK each
        /// test it, most of them together with a non-empty WaterMarkPath.
        /// </summary>
        private bool IsAddWaterMark = false;
        /// <summary>
        /// Chooses in WM_NCHITTEST between edge resizing and caption-only dragging; it starts
        /// false.
        /// </summary>
        private bool _IsResize = false;
        /// <summary>
        /// Decoded watermark picture. Only the WaterMarkPath setter replaces it, disposing the
        /// previous one.
        /// </summary>
        private Image _waterMarkImage;
        /// <summary>
        /// Graphics for PicShow, recreated in Crop_Load and disposed with the form; painting itself
        /// uses the PaintEventArgs graphics.
        /// </summary>
        private Graphics MainPainter;
        /// <summary>
        /// Reset to false by Crop_Load and by a right-click in picWater; set to true by each
        /// PicShow paint and each left release.
        /// </summary>
        private bool RectReady = false;
        private bool RectReadyLittle = false;
        private Image baseImage;
        /// <summary>
        /// Last pointer position of a crop-box drag, in PicShow pixels. Each move shifts the box by
        /// the distance from this point and then replaces it.
        /// </summary>
        private Point moveModeDownPoint = new Point();
        /// <summary>
        /// The same anchor for watermark drags.
        /// </summary>
        private Point moveModeDownPointLittle = new Point();
        /// <summary>
        /// Crop box in PicShow pixels, held inside imageRect by the move and resize checks.
        /// </summary>
        private MyRectangle myRectangle = null;
        /// <summary>
        /// Watermark box in the same pixel space, held inside myRectangle.
        /// </summary>
        private MyRectangle myLittleRectangle = null;
        /// <summary>
        /// Copies of the boxes' MoveMode and ChangeSizeMode flags, taken on each mouse move to
        /// choose between dragging and resizing.
        /// </summary>
        private bool moveMode = false;
        private bool changeSizeMode = false;
        private bool moveModeLittle = false;
        private bool changeSizeModeLittle = false;
        /// <summary>
        /// Preview frame that the caller sets before showing the form; Crop_Load scales it and
        /// PicShow_Paint draws it.
        /// </summary>
        public Image CropImage;
        /// <summary>
        /// imageX, imageY, imageWidth and imageHeight place CropImage inside PicShow, in PicShow
        /// pixels. myRectangle and myLittleRectangle use the same pixel space. The numeric fields
        /// and ParamLists hold frame units taken from ParamLists.swfInfo.
        /// </summary>
        public int imageX = 0;
        public int imageY = 0;
        public int imageHeight = 0;
        public int imageWidth = 0;
        /// <summary>
        /// Bounds of the drawn picture, rebuilt on each Load; crop moves and resizes are held
        /// inside it.
        /// </summary>
        private Rectangle imageRect;
        /// <summary>
        /// Re-entrancy guard shared by the pixel-to-field updaters and all eight ValueChanged
        /// handlers.
        /// </summary>
        private bool isSetting = false;
        #endregion

        #endregion

        #region 函数

        /// <summary>
        /// Releases the designer container and MainPainter only on explicit disposal, before the
        /// base class frees the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (MainPainter != null) MainPainter.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places every control, wires the handlers, and puts the crop
        /// fields in pan_crop and the watermark fields in pan_watermark. Each NumericUpDown starts
        /// with a Maximum of 1000 until Crop_Load replaces it with the frame size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Crop));
            this.AreaHeight_Label = new daltavik.Controls.DRMLabel();
            this.AreaWidth_Label = new daltavik.Controls.DRMLabel();
            this.AreaY_Label = new daltavik.Controls.DRMLabel();
            this.AreaX_Label = new daltavik.Controls.DRMLabel();
            this.CroppedArea_Label = new daltavik.Controls.DRMLabel();
            this.WaterMarkHeight_Label = new daltavik.Controls.DRMLabel();
            this.WaterMarkWidth_Label = new daltavik.Controls.DRMLabel();
            this.WaterMarkY_Label = new daltavik.Controls.DRMLabel();
            this.WaterMarkX_Label = new daltavik.Controls.DRMLabel();
            this.lab_title = new daltavik.Controls.DRMLabel();
            this.Destination_Lable = new daltavik.Controls.DRMLabel();
            this.Transparency_Lable = new daltavik.Controls.DRMLabel();
            this.timerOpacity = new System.Windows.Forms.Timer(this.components);
            this.txtAreaX = new System.Windows.Forms.NumericUpDown();
            this.txtAreaY = new System.Windows.Forms.NumericUpDown();
            this.txtAreaWidth = new System.Windows.Forms.NumericUpDown();
            this.txtAreaHeight = new System.Windows.Forms.NumericUpDown();
            this.txtWaterMarkWidth = new System.Windows.Forms.NumericUpDown();
            this.txtWaterMarkY = new System.Windows.Forms.NumericUpDown();
            this.txtWaterMarkHeight = new System.Windows.Forms.NumericUpDown();
            this.txtWaterMarkX = new System.Windows.Forms.NumericUpDown();
            this.picWater = new System.Windows.Forms.PictureBox();
            this.FullArea_Btn = new daltavik.Controls.ImageButton();
            this.Improt_Btn = new daltavik.Controls.ImageButton();
            this.SuoDingWater_Btn = new daltavik.Controls.ImageButton();
            this.SuoDing_Btn = new daltavik.Controls.ImageButton();
            this.Exit_Btn = new daltavik.Controls.ImageButton();
            this.Min_Btn = new daltavik.Controls.ImageButton();
            this.Cancel_Btn = new daltavik.Controls.ImageButton();
            this.OK_Btn = new daltavik.Controls.ImageButton();
            this.WaterWUp_Btn = new daltavik.Controls.ButtonControl();
            this.WaterHUp_Btn = new daltavik.Controls.ButtonControl();
            this.WaterYUp_Btn = new daltavik.Controls.ButtonControl();
            this.WaterX_Btn = new daltavik.Controls.ButtonControl();
            this.CropHUp_Btn = new daltavik.Controls.ButtonControl();
            this.WaterWDown_Btn = new daltavik.Controls.ButtonControl();
            this.WaterHDown_Btn = new daltavik.Controls.ButtonControl();
            this.WaterYDown_Btn = new daltavik.Controls.ButtonControl();
            this.WaterXDown_btn = new daltavik.Controls.ButtonControl();
            this.CropHDown_Btn = new daltavik.Controls.ButtonControl();
            this.CropWUp_Btn = new daltavik.Controls.ButtonControl();
            this.CropWDown_Btn = new daltavik.Controls.ButtonControl();
            this.CropYUp_Btn = new daltavik.Controls.ButtonControl();
            this.CropYDown_Btn = new daltavik.Controls.ButtonControl();
            this.CropXUp_Btn = new daltavik.Controls.ButtonControl();
            this.CropXDown_Btn = new daltavik.Controls.ButtonControl();
            this.pan_watermark = new System.Windows.Forms.Panel();
            this.WaterMark_TextBox = new daltavik.Controls.newTextBox();
            this.cbAddWaterMark = new daltavik.Controls.NewCheckButton(this.components);
            this.pro_transparency = new daltavik.Controls.PlayProgressBar();
            this.pan_crop = new System.Windows.Forms.Panel();
            this.btn_crop = new daltavik.Controls.ImageButton();
            this.btn_watermark = new daltavik.Controls.ImageButton();
            this.PicShow = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWaterMarkWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWaterMarkY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWaterMarkHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWaterMarkX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWater)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullArea_Btn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Improt_Btn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SuoDingWater_Btn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SuoDing_Btn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Exit_Btn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Min_Btn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel_Btn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OK_Btn)).BeginInit();
            this.pan_watermark.SuspendLayout();
            this.pan_crop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_crop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_watermark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicShow)).BeginInit();
            this.SuspendLayout();
            // 
            // AreaHeight_Label
            // 
            this.AreaHeight_Label.BackColor = System.Drawing.Color.Transparent;
            this.AreaHeight_Label.Location = new System.Drawing.Point(28, 94);
            this.AreaHeight_Label.Name = "AreaHeight_Label";
            this.AreaHeight_Label.Size = new System.Drawing.Size(48, 14);
            this.AreaHeight_Label.TabIndex = 20;
            this.AreaHeight_Label.Text = "Height:";
            // 
            // AreaWidth_Label
            // 
            this.AreaWidth_Label.BackColor = System.Drawing.Color.Transparent;
            this.AreaWidth_Label.Location = new System.Drawing.Point(28, 74);
            this.AreaWidth_Label.Name = "AreaWidth_Label";
            this.AreaWidth_Label.Size = new System.Drawing.Size(42, 14);
            this.AreaWidth_Label.TabIndex = 17;
            this.AreaWidth_Label.Text = "Width:";
            // 
            // AreaY_Label
            // 
            this.AreaY_Label.BackColor = System.Drawing.Color.Transparent;
            this.AreaY_Label.Location = new System.Drawing.Point(28, 54);
            this.AreaY_Label.Name = "AreaY_Label";
            this.AreaY_Label.Size = new System.Drawing.Size(29, 14);
            this.AreaY_Label.TabIndex = 18;
            this.AreaY_Label.Text = "Top:";
            // 
            // AreaX_Label
            // 
            this.AreaX_Label.BackColor = System.Drawing.Color.Transparent;
            this.AreaX_Label.Location = new System.Drawing.Point(28, 34);
            this.AreaX_Label.Name = "AreaX_Label";
            this.AreaX_Label.Size = new System.Drawing.Size(35, 14);
            this.AreaX_Label.TabIndex = 19;
            this.AreaX_Label.Text = "Left:";
            // 
            // CroppedArea_Label
            // 
            this.CroppedArea_Label.BackColor = System.Drawing.Color.Transparent;
            this.CroppedArea_Label.Location = new System.Drawing.Point(28, 7);
            this.CroppedArea_Label.Name = "CroppedArea_Label";
            this.CroppedArea_Label.Size = new System.Drawing.Size(89, 12);
            this.CroppedArea_Label.TabIndex = 16;
            this.CroppedArea_Label.Text = "Resoltion";
            // 
            // WaterMarkHeight_Label
            // 
            this.WaterMarkHeight_Label.BackColor = System.Drawing.Color.Transparent;
            this.WaterMarkHeight_Label.Location = new System.Drawing.Point(460, 73);
            this.WaterMarkHeight_Label.Name = "WaterMarkHeight_Label";
            this.WaterMarkHeight_Label.Size = new System.Drawing.Size(48, 14);
            this.WaterMarkHeight_Label.TabIndex = 15;
            this.WaterMarkHeight_Label.Text = "Height:";
            // 
            // WaterMarkWidth_Label
            // 
            this.WaterMarkWidth_Label.BackColor = System.Drawing.Color.Transparent;
            this.WaterMarkWidth_Label.Location = new System.Drawing.Point(460, 42);
            this.WaterMarkWidth_Label.Name = "WaterMarkWidth_Label";
            this.WaterMarkWidth_Label.Size = new System.Drawing.Size(42, 14);
            this.WaterMarkWidth_Label.TabIndex = 16;
            this.WaterMarkWidth_Label.Text = "Width:";
            // 
            // WaterMarkY_Label
            // 
            this.WaterMarkY_Label.BackColor = System.Drawing.Color.Transparent;
            this.WaterMarkY_Label.Location = new System.Drawing.Point(334, 76);
            this.WaterMarkY_Label.Name = "WaterMarkY_Label";
            this.WaterMarkY_Label.Size = new System.Drawing.Size(29, 14);
            this.WaterMarkY_Label.TabIndex = 13;
            this.WaterMarkY_Label.Text = "Top:";
            // 
            // WaterMarkX_Label
            // 
            this.WaterMarkX_Label.BackColor = System.Drawing.Color.Transparent;
            this.WaterMarkX_Label.Location = new System.Drawing.Point(334, 42);
            this.WaterMarkX_Label.Name = "WaterMarkX_Label";
            this.WaterMarkX_Label.Size = new System.Drawing.Size(35, 14);
            this.WaterMarkX_Label.TabIndex = 14;
            this.WaterMarkX_Label.Text = "Left:";
            // 
            // lab_title
            // 
            this.lab_title.BackColor = System.Drawing.Color.Transparent;
            this.lab_title.Location = new System.Drawing.Point(294, 9);
            this.lab_title.Name = "lab_title";
            this.lab_title.Size = new System.Drawing.Size(62, 12);
            this.lab_title.TabIndex = 41;
            this.lab_title.Text = "lab_title";
            // 
            // Destination_Lable
            // 
            this.Destination_Lable.BackColor = System.Drawing.Color.Transparent;
            this.Destination_Lable.Location = new System.Drawing.Point(32, 39);
            this.Destination_Lable.Name = "Destination_Lable";
            this.Destination_Lable.Size = new System.Drawing.Size(90, 23);
            this.Destination_Lable.TabIndex = 46;
            this.Destination_Lable.Text = "Destination:";
            // 
            // Transparency_Lable
            // 
            this.Transparency_Lable.BackColor = System.Drawing.Color.Transparent;
            this.Transparency_Lable.Location = new System.Drawing.Point(114, 67);
            this.Transparency_Lable.Name = "Transparency_Lable";
            this.Transparency_Lable.Size = new System.Drawing.Size(104, 12);
            this.Transparency_Lable.TabIndex = 53;
            this.Transparency_Lable.Text = "Transparency:";
            // 
            // timerOpacity
            // 
            this.timerOpacity.Interval = 1;
            this.timerOpacity.Tick += new System.EventHandler(this.timerOpacity_Tick);
            // 
            // txtAreaX
            // 
            this.txtAreaX.Location = new System.Drawing.Point(80, 22);
            this.txtAreaX.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtAreaX.Name = "txtAreaX";
            this.txtAreaX.Size = new System.Drawing.Size(67, 21);
            this.txtAreaX.TabIndex = 118;
            this.txtAreaX.ValueChanged += new System.EventHandler(this.txtAreaX_ValueChanged);
            // 
            // txtAreaY
            // 
            this.txtAreaY.Location = new System.Drawing.Point(80, 58);
            this.txtAreaY.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtAreaY.Name = "txtAreaY";
            this.txtAreaY.Size = new System.Drawing.Size(67, 21);
            this.txtAreaY.TabIndex = 118;
            this.txtAreaY.ValueChanged += new System.EventHandler(this.txtAreaY_ValueChanged);
            // 
            // txtAreaWidth
            // 
            this.txtAreaWidth.Location = new System.Drawing.Point(81, 85);
            this.txtAreaWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtAreaWidth.Name = "txtAreaWidth";
            this.txtAreaWidth.Size = new System.Drawing.Size(67, 21);
            this.txtAreaWidth.TabIndex = 118;
            this.txtAreaWidth.ValueChanged += new System.EventHandler(this.txtAreaWidth_ValueChanged);
            // 
            // txtAreaHeight
            // 
            this.txtAreaHeight.Location = new System.Drawing.Point(80, 112);
            this.txtAreaHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtAreaHeight.Name = "txtAreaHeight";
            this.txtAreaHeight.Size = new System.Drawing.Size(67, 21);
            this.txtAreaHeight.TabIndex = 118;
            this.txtAreaHeight.ValueChanged += new System.EventHandler(this.txtAreaHeight_ValueChanged);
            // 
            // txtWaterMarkWidth
            // 
            this.txtWaterMarkWidth.Location = new System.Drawing.Point(492, 36);
            this.txtWaterMarkWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtWaterMarkWidth.Name = "txtWaterMarkWidth";
            this.txtWaterMarkWidth.Size = new System.Drawing.Size(46, 21);
            this.txtWaterMarkWidth.TabIndex = 118;
            this.txtWaterMarkWidth.ValueChanged += new System.EventHandler(this.txtWaterMarkWidth_ValueChanged);
            // 
            // txtWaterMarkY
            // 
            this.txtWaterMarkY.Location = new System.Drawing.Point(365, 71);
            this.txtWaterMarkY.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtWaterMarkY.Name = "txtWaterMarkY";
            this.txtWaterMarkY.Size = new System.Drawing.Size(67, 21);
            this.txtWaterMarkY.TabIndex = 118;
            this.txtWaterMarkY.ValueChanged += new System.EventHandler(this.txtWaterMarkY_ValueChanged);
            // 
            // txtWaterMarkHeight
            // 
            this.txtWaterMarkHeight.Location = new System.Drawing.Point(492, 73);
            this.txtWaterMarkHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtWaterMarkHeight.Name = "txtWaterMarkHeight";
            this.txtWaterMarkHeight.Size = new System.Drawing.Size(46, 21);
            this.txtWaterMarkHeight.TabIndex = 118;
            this.txtWaterMarkHeight.ValueChanged += new System.EventHandler(this.txtWaterMarkHeight_ValueChanged);
            // 
            // txtWaterMarkX
            // 
            this.txtWaterMarkX.Location = new System.Drawing.Point(365, 42);
            this.txtWaterMarkX.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtWaterMarkX.Name = "txtWaterMarkX";
            this.txtWaterMarkX.Size = new System.Drawing.Size(67, 21);
            this.txtWaterMarkX.TabIndex = 118;
            this.txtWaterMarkX.ValueChanged += new System.EventHandler(this.txtWaterMarkX_ValueChanged);
            // 
            // picWater
            // 
            this.picWater.BackColor = System.Drawing.Color.Transparent;
            this.picWater.Location = new System.Drawing.Point(35, 28);
            this.picWater.Name = "picWater";
            this.picWater.Size = new System.Drawing.Size(80, 79);
            this.picWater.TabIndex = 45;
            this.picWater.TabStop = false;
            this.picWater.Visible = false;
            this.picWater.Paint += new System.Windows.Forms.PaintEventHandler(this.picWater_Paint);
            this.picWater.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picWater_MouseDown);
            this.picWater.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picWater_MouseMove);
            this.picWater.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWater_MouseUp);
            // 
            // FullArea_Btn
            // 
            this.FullArea_Btn.ButtonIcon = null;
            this.FullArea_Btn.ButtonState = null;
            this.FullArea_Btn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.FullArea_Btn.DisabledImage = null;
            this.FullArea_Btn.DownImage = null;
            this.FullArea_Btn.HoverImage = null;
            this.FullArea_Btn.Location = new System.Drawing.Point(420, 142);
            this.FullArea_Btn.Name = "FullArea_Btn";
            this.FullArea_Btn.NormalImage = null;
            this.FullArea_Btn.ShowIcon = false;
            this.FullArea_Btn.Size = new System.Drawing.Size(73, 18);
            this.FullArea_Btn.TabIndex = 113;
            this.FullArea_Btn.TabStop = false;
            this.FullArea_Btn.Text = "Reset";
            this.FullArea_Btn.UpImage = null;
            this.FullArea_Btn.Click += new System.EventHandler(this.btnFullArea_Click);
            // 
            // Improt_Btn
            // 
            this.Improt_Btn.ButtonIcon = null;
            this.Improt_Btn.ButtonState = null;
            this.Improt_Btn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Improt_Btn.DisabledImage = null;
            this.Improt_Btn.DownImage = null;
            this.Improt_Btn.HoverImage = null;
            this.Improt_Btn.Location = new System.Drawing.Point(282, 39);
            this.Improt_Btn.Name = "Improt_Btn";
            this.Improt_Btn.NormalImage = null;
            this.Improt_Btn.ShowIcon = false;
            this.Improt_Btn.Size = new System.Drawing.Size(23, 18);
            this.Improt_Btn.TabIndex = 113;
            this.Improt_Btn.TabStop = false;
            this.Improt_Btn.UpImage = null;
            this.Improt_Btn.Click += new System.EventHandler(this.btnAddWater_Click);
            // 
            // SuoDingWater_Btn
            // 
            this.SuoDingWater_Btn.ButtonIcon = null;
            this.SuoDingWater_Btn.ButtonState = null;
            this.SuoDingWater_Btn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.SuoDingWater_Btn.DisabledImage = null;
            this.SuoDingWater_Btn.DownImage = null;
            this.SuoDingWater_Btn.HoverImage = null;
            this.SuoDingWater_Btn.Location = new System.Drawing.Point(544, 57);
            this.SuoDingWater_Btn.Name = "SuoDingWater_Btn";
            this.SuoDingWater_Btn.NormalImage = null;
            this.SuoDingWater_Btn.ShowIcon = false;
            this.SuoDingWater_Btn.Size = new System.Drawing.Size(23, 18);
            this.SuoDingWater_Btn.TabIndex = 113;
            this.SuoDingWater_Btn.TabStop = false;
            this.SuoDingWater_Btn.UpImage = null;
            this.SuoDingWater_Btn.Visible = false;
            this.SuoDingWater_Btn.Click += new System.EventHandler(this.SuoDingWater_Btn_Click);
            // 
            // SuoDing_Btn
            // 
            this.SuoDing_Btn.ButtonIcon = null;
            this.SuoDing_Btn.ButtonState = null;
            this.SuoDing_Btn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.SuoDing_Btn.DisabledImage = null;
            this.SuoDing_Btn.DownImage = null;
            this.SuoDing_Btn.HoverImage = null;
            this.SuoDing_Btn.Location = new System.Drawing.Point(213, 68);
            this.SuoDing_Btn.Name = "SuoDing_Btn";
            this.SuoDing_Btn.NormalImage = null;
            this.SuoDing_Btn.ShowIcon = false;
            this.SuoDing_Btn.Size = new System.Drawing.Size(23, 18);
            this.SuoDing_Btn.TabIndex = 113;
            this.SuoDing_Btn.TabStop = false;
            this.SuoDing_Btn.UpImage = null;
            this.SuoDing_Btn.Visible = false;
            this.SuoDing_Btn.Click += new System.EventHandler(this.SuoDing_Btn_Click);
            // 
            // Exit_Btn
            // 
            this.Exit_Btn.ButtonIcon = null;
            this.Exit_Btn.ButtonState = null;
            this.Exit_Btn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Exit_Btn.DisabledImage = null;
            this.Exit_Btn.DownImage = null;
            this.Exit_Btn.HoverImage = null;
            this.Exit_Btn.Location = new System.Drawing.Point(524, 12);
            this.Exit_Btn.Name = "Exit_Btn";
            this.Exit_Btn.NormalImage = null;
            this.Exit_Btn.ShowIcon = false;
            this.Exit_Btn.Size = new System.Drawing.Size(23, 18);
            this.Exit_Btn.TabIndex = 113;
            this.Exit_Btn.TabStop = false;
            this.Exit_Btn.UpImage = null;
            this.Exit_Btn.Click += new System.EventHandler(this.Exit_Btn_Click);
            // 
            // Min_Btn
            // 
            this.Min_Btn.ButtonIcon = null;
            this.Min_Btn.ButtonState = null;
            this.Min_Btn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Min_Btn.DisabledImage = null;
            this.Min_Btn.DownImage = null;
            this.Min_Btn.HoverImage = null;
            this.Min_Btn.Location = new System.Drawing.Point(495, 12);
            this.Min_Btn.Name = "Min_Btn";
            this.Min_Btn.NormalImage = null;
            this.Min_Btn.ShowIcon = false;
            this.Min_Btn.Size = new System.Drawing.Size(23, 18);
            this.Min_Btn.TabIndex = 113;
            this.Min_Btn.TabStop = false;
            this.Min_Btn.UpImage = null;
            this.Min_Btn.Click += new System.EventHandler(this.Min_Btn_Click);
            // 
            // Cancel_Btn
            // 
            this.Cancel_Btn.ButtonIcon = null;
            this.Cancel_Btn.ButtonState = null;
            this.Cancel_Btn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Cancel_Btn.DisabledImage = null;
            this.Cancel_Btn.DownImage = null;
            this.Cancel_Btn.HoverImage = null;
            this.Cancel_Btn.Location = new System.Drawing.Point(650, 502);
            this.Cancel_Btn.Name = "Cancel_Btn";
            this.Cancel_Btn.NormalImage = null;
            this.Cancel_Btn.ShowIcon = false;
            this.Cancel_Btn.Size = new System.Drawing.Size(44, 25);
            this.Cancel_Btn.TabIndex = 112;
            this.Cancel_Btn.TabStop = false;
            this.Cancel_Btn.Text = "Cancel";
            this.Cancel_Btn.UpImage = null;
            this.Cancel_Btn.Click += new System.EventHandler(this.Cancel_Btn_Click);
            // 
            // OK_Btn
            // 
            this.OK_Btn.ButtonIcon = null;
            this.OK_Btn.ButtonState = null;
            this.OK_Btn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OK_Btn.DisabledImage = null;
            this.OK_Btn.DownImage = null;
            this.OK_Btn.HoverImage = null;
            this.OK_Btn.Location = new System.Drawing.Point(592, 502);
            this.OK_Btn.Name = "OK_Btn";
            this.OK_Btn.NormalImage = null;
            this.OK_Btn.ShowIcon = false;
            this.OK_Btn.Size = new System.Drawing.Size(44, 25);
            this.OK_Btn.TabIndex = 112;
            this.OK_Btn.TabStop = false;
            this.OK_Btn.Text = "OK";
            this.OK_Btn.UpImage = null;
            this.OK_Btn.Click += new System.EventHandler(this.OK_Btn_Click);
            // 
            // WaterWUp_Btn
            // 
            this.WaterWUp_Btn.BackColor = System.Drawing.Color.Transparent;
            this.WaterWUp_Btn.ButtonState = null;
            this.WaterWUp_Btn.Caption = null;
            this.WaterWUp_Btn.LabHint = false;
            this.WaterWUp_Btn.Location = new System.Drawing.Point(544, 21);
            this.WaterWUp_Btn.MouDisabled = null;
            this.WaterWUp_Btn.MouDisabledChange = null;
            this.WaterWUp_Btn.MouMouseDown = null;
            this.WaterWUp_Btn.MouMouseDownChange = null;
            this.WaterWUp_Btn.MouMouseOn = null;
            this.WaterWUp_Btn.MouMouseOnChange = null;
            this.WaterWUp_Btn.MouNormal = null;
            this.WaterWUp_Btn.MouNormalChange = null;
            this.WaterWUp_Btn.Name = "WaterWUp_Btn";
            this.WaterWUp_Btn.Size = new System.Drawing.Size(14, 12);
            this.WaterWUp_Btn.TabIndex = 51;
            this.WaterWUp_Btn.Click += new System.EventHandler(this.WaterWUp_Btn_Click);
            // 
            // WaterHUp_Btn
            // 
            this.WaterHUp_Btn.BackColor = System.Drawing.Color.Transparent;
            this.WaterHUp_Btn.ButtonState = null;
            this.WaterHUp_Btn.Caption = null;
            this.WaterHUp_Btn.LabHint = false;
            this.WaterHUp_Btn.Location = new System.Drawing.Point(544, 67);
            this.WaterHUp_Btn.MouDisabled = null;
            this.WaterHUp_Btn.MouDisabledChange = null;
            this.WaterHUp_Btn.MouMouseDown = null;
            this.WaterHUp_Btn.MouMouseDownChange = null;
            this.WaterHUp_Btn.MouMouseOn = null;
            this.WaterHUp_Btn.MouMouseOnChange = null;
            this.WaterHUp_Btn.MouNormal = null;
            this.WaterHUp_Btn.MouNormalChange = null;
            this.WaterHUp_Btn.Name = "WaterHUp_Btn";
            this.WaterHUp_Btn.Size = new System.Drawing.Size(14, 12);
            this.WaterHUp_Btn.TabIndex = 51;
            this.WaterHUp_Btn.Click += new System.EventHandler(this.WaterHUp_Btn_Click);
            // 
            // WaterYUp_Btn
            // 
            this.WaterYUp_Btn.BackColor = System.Drawing.Color.Transparent;
            this.WaterYUp_Btn.ButtonState = null;
            this.WaterYUp_Btn.Caption = null;
            this.WaterYUp_Btn.LabHint = false;
            this.WaterYUp_Btn.Location = new System.Drawing.Point(418, 79);
            this.WaterYUp_Btn.MouDisabled = null;
            this.WaterYUp_Btn.MouDisabledChange = null;
            this.WaterYUp_Btn.MouMouseDown = null;
            this.WaterYUp_Btn.MouMouseDownChange = null;
            this.WaterYUp_Btn.MouMouseOn = null;
            this.WaterYUp_Btn.MouMouseOnChange = null;
            this.WaterYUp_Btn.MouNormal = null;
            this.WaterYUp_Btn.MouNormalChange = null;
            this.WaterYUp_Btn.Name = "WaterYUp_Btn";
            this.WaterYUp_Btn.Size = new System.Drawing.Size(14, 12);
            this.WaterYUp_Btn.TabIndex = 51;
            this.WaterYUp_Btn.Click += new System.EventHandler(this.WaterYUp_Btn_Click);
            // 
            // WaterX_Btn
            // 
            this.WaterX_Btn.BackColor = System.Drawing.Color.Transparent;
            this.WaterX_Btn.ButtonState = null;
            this.WaterX_Btn.Caption = null;
            this.WaterX_Btn.LabHint = false;
            this.WaterX_Btn.Location = new System.Drawing.Point(418, 24);
            this.WaterX_Btn.MouDisabled = null;
            this.WaterX_Btn.MouDisabledChange = null;
            this.WaterX_Btn.MouMouseDown = null;
            this.WaterX_Btn.MouMouseDownChange = null;
            this.WaterX_Btn.MouMouseOn = null;
            this.WaterX_Btn.MouMouseOnChange = null;
            this.WaterX_Btn.MouNormal = null;
            this.WaterX_Btn.MouNormalChange = null;
            this.WaterX_Btn.Name = "WaterX_Btn";
            this.WaterX_Btn.Size = new System.Drawing.Size(14, 12);
            this.WaterX_Btn.TabIndex = 51;
            this.WaterX_Btn.Click += new System.EventHandler(this.WaterX_Btn_Click);
            // 
            // CropHUp_Btn
            // 
            this.CropHUp_Btn.BackColor = System.Drawing.Color.Transparent;
            this.CropHUp_Btn.ButtonState = null;
            this.CropHUp_Btn.Caption = null;
            this.CropHUp_Btn.LabHint = false;
            this.CropHUp_Btn.Location = new System.Drawing.Point(152, 112);
            this.CropHUp_Btn.MouDisabled = null;
            this.CropHUp_Btn.MouDisabledChange = null;
            this.CropHUp_Btn.MouMouseDown = null;
            this.CropHUp_Btn.MouMouseDownChange = null;
            this.CropHUp_Btn.MouMouseOn = null;
            this.CropHUp_Btn.MouMouseOnChange = null;
            this.CropHUp_Btn.MouNormal = null;
            this.CropHUp_Btn.MouNormalChange = null;
            this.CropHUp_Btn.Name = "CropHUp_Btn";
            this.CropHUp_Btn.Size = new System.Drawing.Size(14, 12);
            this.CropHUp_Btn.TabIndex = 51;
            this.CropHUp_Btn.Click += new System.EventHandler(this.CropHUp_Btn_Click);
            // 
            // WaterWDown_Btn
            // 
            this.WaterWDown_Btn.BackColor = System.Drawing.Color.Transparent;
            this.WaterWDown_Btn.ButtonState = null;
            this.WaterWDown_Btn.Caption = null;
            this.WaterWDown_Btn.LabHint = false;
            this.WaterWDown_Btn.Location = new System.Drawing.Point(544, 39);
            this.WaterWDown_Btn.MouDisabled = null;
            this.WaterWDown_Btn.MouDisabledChange = null;
            this.WaterWDown_Btn.MouMouseDown = null;
            this.WaterWDown_Btn.MouMouseDownChange = null;
            this.WaterWDown_Btn.MouMouseOn = null;
            this.WaterWDown_Btn.MouMouseOnChange = null;
            this.WaterWDown_Btn.MouNormal = null;
            this.WaterWDown_Btn.MouNormalChange = null;
            this.WaterWDown_Btn.Name = "WaterWDown_Btn";
            this.WaterWDown_Btn.Size = new System.Drawing.Size(14, 12);
            this.WaterWDown_Btn.TabIndex = 50;
            this.WaterWDown_Btn.Click += new System.EventHandler(this.WaterWDown_Btn_Click);
            // 
            // WaterHDown_Btn
            // 
            this.WaterHDown_Btn.BackColor = System.Drawing.Color.Transparent;
            this.WaterHDown_Btn.ButtonState = null;
            this.WaterHDown_Btn.Caption = null;
            this.WaterHDown_Btn.LabHint = false;
            this.WaterHDown_Btn.Location = new System.Drawing.Point(544, 85);
            this.WaterHDown_Btn.MouDisabled = null;
            this.WaterHDown_Btn.MouDisabledChange = null;
            this.WaterHDown_Btn.MouMouseDown = null;
            this.WaterHDown_Btn.MouMouseDownChange = null;
            this.WaterHDown_Btn.MouMouseOn = null;
            this.WaterHDown_Btn.MouMouseOnChange = null;
            this.WaterHDown_Btn.MouNormal = null;
            this.WaterHDown_Btn.MouNormalChange = null;
            this.WaterHDown_Btn.Name = "WaterHDown_Btn";
            this.WaterHDown_Btn.Size = new System.Drawing.Size(14, 12);
            this.WaterHDown_Btn.TabIndex = 50;
            this.WaterHDown_Btn.Click += new System.EventHandler(this.WaterHDown_Btn_Click);
            // 
            // WaterYDown_Btn
            // 
            this.WaterYDown_Btn.BackColor = System.Drawing.Color.Transparent;
            this.WaterYDown_Btn.ButtonState = null;
            this.WaterYDown_Btn.Caption = null;
            this.WaterYDown_Btn.LabHint = false;
            this.WaterYDown_Btn.Location = new System.Drawing.Point(418, 97);
            this.WaterYDown_Btn.MouDisabled = null;
            this.WaterYDown_Btn.MouDisabledChange = null;
            this.WaterYDown_Btn.MouMouseDown = null;
            this.WaterYDown_Btn.MouMouseDownChange = null;
            this.WaterYDown_Btn.MouMouseOn = null;
            this.WaterYDown_Btn.MouMouseOnChange = null;
            this.WaterYDown_Btn.MouNormal = null;
            this.WaterYDown_Btn.MouNormalChange = null;
            this.WaterYDown_Btn.Name = "WaterYDown_Btn";
            this.WaterYDown_Btn.Size = new System.Drawing.Size(14, 12);
            this.WaterYDown_Btn.TabIndex = 50;
            this.WaterYDown_Btn.Click += new System.EventHandler(this.WaterYDown_Btn_Click);
            // 
            // WaterXDown_btn
            // 
            this.WaterXDown_btn.BackColor = System.Drawing.Color.Transparent;
            this.WaterXDown_btn.ButtonState = null;
            this.WaterXDown_btn.Caption = null;
            this.WaterXDown_btn.LabHint = false;
            this.WaterXDown_btn.Location = new System.Drawing.Point(418, 42);
            this.WaterXDown_btn.MouDisabled = null;
            this.WaterXDown_btn.MouDisabledChange = null;
            this.WaterXDown_btn.MouMouseDown = null;
            this.WaterXDown_btn.MouMouseDownChange = null;
            this.WaterXDown_btn.MouMouseOn = null;
            this.WaterXDown_btn.MouMouseOnChange = null;
            this.WaterXDown_btn.MouNormal = null;
            this.WaterXDown_btn.MouNormalChange = null;
            this.WaterXDown_btn.Name = "WaterXDown_btn";
            this.WaterXDown_btn.Size = new System.Drawing.Size(14, 12);
            this.WaterXDown_btn.TabIndex = 50;
            this.WaterXDown_btn.Click += new System.EventHandler(this.WaterXDown_btn_Click);
            // 
            // CropHDown_Btn
            // 
            this.CropHDown_Btn.BackColor = System.Drawing.Color.Transparent;
            this.CropHDown_Btn.ButtonState = null;
            this.CropHDown_Btn.Caption = null;
            this.CropHDown_Btn.LabHint = false;
            this.CropHDown_Btn.Location = new System.Drawing.Point(152, 130);
            this.CropHDown_Btn.MouDisabled = null;
            this.CropHDown_Btn.MouDisabledChange = null;
            this.CropHDown_Btn.MouMouseDown = null;
            this.CropHDown_Btn.MouMouseDownChange = null;
            this.CropHDown_Btn.MouMouseOn = null;
            this.CropHDown_Btn.MouMouseOnChange = null;
            this.CropHDown_Btn.MouNormal = null;
            this.CropHDown_Btn.MouNormalChange = null;
            this.CropHDown_Btn.Name = "CropHDown_Btn";
            this.CropHDown_Btn.Size = new System.Drawing.Size(14, 12);
            this.CropHDown_Btn.TabIndex = 50;
            this.CropHDown_Btn.Click += new System.EventHandler(this.CropHDown_Btn_Click);
            // 
            // CropWUp_Btn
            // 
            this.CropWUp_Btn.BackColor = System.Drawing.Color.Transparent;
            this.CropWUp_Btn.ButtonState = null;
            this.CropWUp_Btn.Caption = null;
            this.CropWUp_Btn.LabHint = false;
            this.CropWUp_Btn.Location = new System.Drawing.Point(153, 76);
            this.CropWUp_Btn.MouDisabled = null;
            this.CropWUp_Btn.MouDisabledChange = null;
            this.CropWUp_Btn.MouMouseDown = null;
            this.CropWUp_Btn.MouMouseDownChange = null;
            this.CropWUp_Btn.MouMouseOn = null;
            this.CropWUp_Btn.MouMouseOnChange = null;
            this.CropWUp_Btn.MouNormal = null;
            this.CropWUp_Btn.MouNormalChange = null;
            this.CropWUp_Btn.Name = "CropWUp_Btn";
            this.CropWUp_Btn.Size = new System.Drawing.Size(14, 12);
            this.CropWUp_Btn.TabIndex = 51;
            this.CropWUp_Btn.Click += new System.EventHandler(this.CropWUp_Btn_Click);
            // 
            // CropWDown_Btn
            // 
            this.CropWDown_Btn.BackColor = System.Drawing.Color.Transparent;
            this.CropWDown_Btn.ButtonState = null;
            this.CropWDown_Btn.Caption = null;
            this.CropWDown_Btn.LabHint = false;
            this.CropWDown_Btn.Location = new System.Drawing.Point(153, 94);
            this.CropWDown_Btn.MouDisabled = null;
            this.CropWDown_Btn.MouDisabledChange = null;
            this.CropWDown_Btn.MouMouseDown = null;
            this.CropWDown_Btn.MouMouseDownChange = null;
            this.CropWDown_Btn.MouMouseOn = null;
            this.CropWDown_Btn.MouMouseOnChange = null;
            this.CropWDown_Btn.MouNormal = null;
            this.CropWDown_Btn.MouNormalChange = null;
            this.CropWDown_Btn.Name = "CropWDown_Btn";
            this.CropWDown_Btn.Size = new System.Drawing.Size(14, 12);
            this.CropWDown_Btn.TabIndex = 50;
            this.CropWDown_Btn.Click += new System.EventHandler(this.CropWDown_Btn_Click);
            // 
            // CropYUp_Btn
            // 
            this.CropYUp_Btn.BackColor = System.Drawing.Color.Transparent;
            this.CropYUp_Btn.ButtonState = null;
            this.CropYUp_Btn.Caption = null;
            this.CropYUp_Btn.LabHint = false;
            this.CropYUp_Btn.Location = new System.Drawing.Point(153, 40);
            this.CropYUp_Btn.MouDisabled = null;
            this.CropYUp_Btn.MouDisabledChange = null;
            this.CropYUp_Btn.MouMouseDown = null;
            this.CropYUp_Btn.MouMouseDownChange = null;
            this.CropYUp_Btn.MouMouseOn = null;
            this.CropYUp_Btn.MouMouseOnChange = null;
            this.CropYUp_Btn.MouNormal = null;
            this.CropYUp_Btn.MouNormalChange = null;
            this.CropYUp_Btn.Name = "CropYUp_Btn";
            this.CropYUp_Btn.Size = new System.Drawing.Size(14, 12);
            this.CropYUp_Btn.TabIndex = 51;
            this.CropYUp_Btn.Click += new System.EventHandler(this.CropYUp_Btn_Click);
            // 
            // CropYDown_Btn
            // 
            this.CropYDown_Btn.BackColor = System.Drawing.Color.Transparent;
            this.CropYDown_Btn.ButtonState = null;
            this.CropYDown_Btn.Caption = null;
            this.CropYDown_Btn.LabHint = false;
            this.CropYDown_Btn.Location = new System.Drawing.Point(153, 58);
            this.CropYDown_Btn.MouDisabled = null;
            this.CropYDown_Btn.MouDisabledChange = null;
            this.CropYDown_Btn.MouMouseDown = null;
            this.CropYDown_Btn.MouMouseDownChange = null;
            this.CropYDown_Btn.MouMouseOn = null;
            this.CropYDown_Btn.MouMouseOnChange = null;
            this.CropYDown_Btn.MouNormal = null;
            this.CropYDown_Btn.MouNormalChange = null;
            this.CropYDown_Btn.Name = "CropYDown_Btn";
            this.CropYDown_Btn.Size = new System.Drawing.Size(14, 12);
            this.CropYDown_Btn.TabIndex = 50;
            this.CropYDown_Btn.Click += new System.EventHandler(this.CropYDown_Btn_Click);
            // 
            // CropXUp_Btn
            // 
            this.CropXUp_Btn.BackColor = System.Drawing.Color.Transparent;
            this.CropXUp_Btn.ButtonState = null;
            this.CropXUp_Btn.Caption = null;
            this.CropXUp_Btn.LabHint = false;
            this.CropXUp_Btn.Location = new System.Drawing.Point(450, 46);
            this.CropXUp_Btn.MouDisabled = null;
            this.CropXUp_Btn.MouDisabledChange = null;
            this.CropXUp_Btn.MouMouseDown = null;
            this.CropXUp_Btn.MouMouseDownChange = null;
            this.CropXUp_Btn.MouMouseOn = null;
            this.CropXUp_Btn.MouMouseOnChange = null;
            this.CropXUp_Btn.MouNormal = null;
            this.CropXUp_Btn.MouNormalChange = null;
            this.CropXUp_Btn.Name = "CropXUp_Btn";
            this.CropXUp_Btn.Size = new System.Drawing.Size(14, 12);
            this.CropXUp_Btn.TabIndex = 49;
            this.CropXUp_Btn.Click += new System.EventHandler(this.CropXUp_Btn_Click);
            // 
            // CropXDown_Btn
            // 
            this.CropXDown_Btn.BackColor = System.Drawing.Color.Transparent;
            this.CropXDown_Btn.ButtonState = null;
            this.CropXDown_Btn.Caption = null;
            this.CropXDown_Btn.LabHint = false;
            this.CropXDown_Btn.Location = new System.Drawing.Point(152, 13);
            this.CropXDown_Btn.MouDisabled = null;
            this.CropXDown_Btn.MouDisabledChange = null;
            this.CropXDown_Btn.MouMouseDown = null;
            this.CropXDown_Btn.MouMouseDownChange = null;
            this.CropXDown_Btn.MouMouseOn = null;
            this.CropXDown_Btn.MouMouseOnChange = null;
            this.CropXDown_Btn.MouNormal = null;
            this.CropXDown_Btn.MouNormalChange = null;
            this.CropXDown_Btn.Name = "CropXDown_Btn";
            this.CropXDown_Btn.Size = new System.Drawing.Size(14, 12);
            this.CropXDown_Btn.TabIndex = 49;
            this.CropXDown_Btn.Click += new System.EventHandler(this.CropXDown_Btn_Click);
            // 
            // pan_watermark
            // 
            this.pan_watermark.BackColor = System.Drawing.Color.Transparent;
            this.pan_watermark.Controls.Add(this.WaterMark_TextBox);
            this.pan_watermark.Controls.Add(this.cbAddWaterMark);
            this.pan_watermark.Controls.Add(this.pro_transparency);
            this.pan_watermark.Controls.Add(this.txtWaterMarkX);
            this.pan_watermark.Controls.Add(this.txtWaterMarkY);
            this.pan_watermark.Controls.Add(this.WaterMarkX_Label);
            this.pan_watermark.Controls.Add(this.txtWaterMarkHeight);
            this.pan_watermark.Controls.Add(this.WaterMarkY_Label);
            this.pan_watermark.Controls.Add(this.txtWaterMarkWidth);
            this.pan_watermark.Controls.Add(this.WaterMarkWidth_Label);
            this.pan_watermark.Controls.Add(this.WaterMarkHeight_Label);
            this.pan_watermark.Controls.Add(this.Destination_Lable);
            this.pan_watermark.Controls.Add(this.WaterXDown_btn);
            this.pan_watermark.Controls.Add(this.WaterYDown_Btn);
            this.pan_watermark.Controls.Add(this.WaterHDown_Btn);
            this.pan_watermark.Controls.Add(this.WaterWDown_Btn);
            this.pan_watermark.Controls.Add(this.Improt_Btn);
            this.pan_watermark.Controls.Add(this.WaterX_Btn);
            this.pan_watermark.Controls.Add(this.SuoDingWater_Btn);
            this.pan_watermark.Controls.Add(this.WaterYUp_Btn);
            this.pan_watermark.Controls.Add(this.WaterHUp_Btn);
            this.pan_watermark.Controls.Add(this.WaterWUp_Btn);
            this.pan_watermark.Controls.Add(this.Transparency_Lable);
            this.pan_watermark.Location = new System.Drawing.Point(14, 379);
            this.pan_watermark.Name = "pan_watermark";
            this.pan_watermark.Size = new System.Drawing.Size(680, 117);
            this.pan_watermark.TabIndex = 119;
            // 
            // WaterMark_TextBox
            // 
            this.WaterMark_TextBox.BorderColor = System.Drawing.Color.White;
            this.WaterMark_TextBox.Location = new System.Drawing.Point(116, 42);
            this.WaterMark_TextBox.Name = "WaterMark_TextBox";
            this.WaterMark_TextBox.ReadOnly = true;
            this.WaterMark_TextBox.Size = new System.Drawing.Size(100, 20);
            this.WaterMark_TextBox.TabIndex = 122;
            // 
            // cbAddWaterMark
            // 
            this.cbAddWaterMark.AutoSize = true;
            this.cbAddWaterMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbAddWaterMark.Location = new System.Drawing.Point(21, 17);
            this.cbAddWaterMark.Name = "cbAddWaterMark";
            this.cbAddWaterMark.NoBtnDisabled = null;
            this.cbAddWaterMark.NoBtnMouseDown = null;
            this.cbAddWaterMark.NoBtnMouseOn = null;
            this.cbAddWaterMark.NoBtnNormal = null;
            this.cbAddWaterMark.Size = new System.Drawing.Size(111, 16);
            this.cbAddWaterMark.TabIndex = 121;
            this.cbAddWaterMark.Text = "newCheckButton1";
            this.cbAddWaterMark.UseVisualStyleBackColor = true;
            this.cbAddWaterMark.YesBtnDisabled = null;
            this.cbAddWaterMark.YesBtnMouseDown = null;
            this.cbAddWaterMark.YesBtnMouseOn = null;
            this.cbAddWaterMark.YesBtnNormal = null;
            this.cbAddWaterMark.CheckedChanged += new System.EventHandler(this.cbAddWaterMark_CheckedChanged);
            // 
            // pro_transparency
            // 
            this.pro_transparency.AlwayChangeValue = true;
            this.pro_transparency.AlwayShowProgressBtn = true;
            this.pro_transparency.BackColor = System.Drawing.Color.Transparent;
            this.pro_transparency.CanChangeProgressByMouse = true;
            this.pro_transparency.ElementOffset_X = 10;
            this.pro_transparency.ForeColor = System.Drawing.Color.Yellow;
            this.pro_transparency.ForeImage = null;
            this.pro_transparency.Location = new System.Drawing.Point(116, 91);
            this.pro_transparency.MaxValue = ((long)(255));
            this.pro_transparency.Name = "pro_transparency";
            this.pro_transparency.ProgressBackImage = null;
            this.pro_transparency.ProgressHeight = 0;
            this.pro_transparency.ProgressWidth = 68;
            this.pro_transparency.Size = new System.Drawing.Size(88, 18);
            this.pro_transparency.TabIndex = 120;
            this.pro_transparency.Value = ((long)(0));
            this.pro_transparency.ValueBtnColor = System.Drawing.Color.Red;
            this.pro_transparency.ValueBtnImage = null;
            this.pro_transparency.ValueBtnRectangle = new System.Drawing.Rectangle(1, 0, 18, 18);
            this.pro_transparency.ValueImageBtnDefault = null;
            this.pro_transparency.ValueImageBtnDisabled = null;
            this.pro_transparency.ValueImageBtnDown = null;
            this.pro_transparency.ValueImageBtnOn = null;
            this.pro_transparency.ValueChanged += new System.EventHandler(this.pro_transparency_ValueChanged);
            // 
            // pan_crop
            // 
            this.pan_crop.BackColor = System.Drawing.Color.Transparent;
            this.pan_crop.Controls.Add(this.txtAreaY);
            this.pan_crop.Controls.Add(this.CroppedArea_Label);
            this.pan_crop.Controls.Add(this.SuoDing_Btn);
            this.pan_crop.Controls.Add(this.FullArea_Btn);
            this.pan_crop.Controls.Add(this.txtAreaHeight);
            this.pan_crop.Controls.Add(this.AreaX_Label);
            this.pan_crop.Controls.Add(this.txtAreaWidth);
            this.pan_crop.Controls.Add(this.AreaY_Label);
            this.pan_crop.Controls.Add(this.CropHUp_Btn);
            this.pan_crop.Controls.Add(this.AreaWidth_Label);
            this.pan_crop.Controls.Add(this.CropHDown_Btn);
            this.pan_crop.Controls.Add(this.txtAreaX);
            this.pan_crop.Controls.Add(this.CropWUp_Btn);
            this.pan_crop.Controls.Add(this.AreaHeight_Label);
            this.pan_crop.Controls.Add(this.CropWDown_Btn);
            this.pan_crop.Controls.Add(this.CropYDown_Btn);
            this.pan_crop.Controls.Add(this.CropYUp_Btn);
            this.pan_crop.Controls.Add(this.CropXDown_Btn);
            this.pan_crop.Location = new System.Drawing.Point(12, 199);
            this.pan_crop.Name = "pan_crop";
            this.pan_crop.Size = new System.Drawing.Size(682, 174);
            this.pan_crop.TabIndex = 120;
            // 
            // btn_crop
            // 
            this.btn_crop.ButtonIcon = null;
            this.btn_crop.ButtonState = null;
            this.btn_crop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_crop.DisabledImage = null;
            this.btn_crop.DownImage = null;
            this.btn_crop.Enabled = false;
            this.btn_crop.HoverImage = null;
            this.btn_crop.Location = new System.Drawing.Point(283, 175);
            this.btn_crop.Name = "btn_crop";
            this.btn_crop.NormalImage = null;
            this.btn_crop.ShowIcon = false;
            this.btn_crop.Size = new System.Drawing.Size(73, 18);
            this.btn_crop.TabIndex = 119;
            this.btn_crop.TabStop = false;
            this.btn_crop.Text = "btn_crop";
            this.btn_crop.UpImage = null;
            this.btn_crop.Click += new System.EventHandler(this.btn_crop_Click);
            // 
            // btn_watermark
            // 
            this.btn_watermark.ButtonIcon = null;
            this.btn_watermark.ButtonState = null;
            this.btn_watermark.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_watermark.DisabledImage = null;
            this.btn_watermark.DownImage = null;
            this.btn_watermark.HoverImage = null;
            this.btn_watermark.Location = new System.Drawing.Point(368, 175);
            this.btn_watermark.Name = "btn_watermark";
            this.btn_watermark.NormalImage = null;
            this.btn_watermark.ShowIcon = false;
            this.btn_watermark.Size = new System.Drawing.Size(96, 18);
            this.btn_watermark.TabIndex = 120;
            this.btn_watermark.TabStop = false;
            this.btn_watermark.Text = "btn_watermark";
            this.btn_watermark.UpImage = null;
            this.btn_watermark.Click += new System.EventHandler(this.btn_watermark_Click);
            // 
            // PicShow
            // 
            this.PicShow.BackColor = System.Drawing.Color.Black;
            this.PicShow.Location = new System.Drawing.Point(14, 15);
            this.PicShow.Name = "PicShow";
            this.PicShow.Size = new System.Drawing.Size(218, 178);
            this.PicShow.TabIndex = 44;
            this.PicShow.TabStop = false;
            this.PicShow.Paint += new System.Windows.Forms.PaintEventHandler(this.PicShow_Paint);
            this.PicShow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicShow_MouseDown);
            this.PicShow.MouseLeave += new System.EventHandler(this.PicShow_MouseLeave);
            this.PicShow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicShow_MouseMove);
            this.PicShow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicShow_MouseUp);
            // 
            // Crop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(714, 539);
            this.Controls.Add(this.btn_crop);
            this.Controls.Add(this.btn_watermark);
            this.Controls.Add(this.pan_crop);
            this.Controls.Add(this.pan_watermark);
            this.Controls.Add(this.Exit_Btn);
            this.Controls.Add(this.Min_Btn);
            this.Controls.Add(this.Cancel_Btn);
            this.Controls.Add(this.OK_Btn);
            this.Controls.Add(this.CropXUp_Btn);
            this.Controls.Add(this.picWater);
            this.Controls.Add(this.PicShow);
            this.Controls.Add(this.lab_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Crop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Crop";
            this.Load += new System.EventHandler(this.Crop_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWaterMarkWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWaterMarkY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWaterMarkHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWaterMarkX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWater)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullArea_Btn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Improt_Btn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SuoDingWater_Btn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SuoDing_Btn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Exit_Btn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Min_Btn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel_Btn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OK_Btn)).EndInit();
            this.pan_watermark.ResumeLayout(false);
            this.pan_watermark.PerformLayout();
            this.pan_crop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_crop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_watermark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicShow)).EndInit();
            this.ResumeLayout(false);

        }
        #region 事件

        /// <summary>
        /// Runs on each Load. It recreates MainPainter, clears the gesture flags, works out where
        /// the picture sits in PicShow and sets the field limits from the frame size, then either
        /// resets the boxes (first Load) or keeps them. It ends on the crop tab with a repaint.
        /// </summary>
        private void Crop_Load(object sender, EventArgs e)
        {
            
            // Disposed first so repeated Loads of this instance do not leave earlier Graphics
            // objects undisposed.
            if (MainPainter != null) MainPainter.Dispose();
            MainPainter = PicShow.CreateGraphics();
            baseImage = this.BackgroundImage;
            // Clearing every drag and resize flag stops a gesture left half-done in an earlier
            // showing from carrying over.
            RectReady = false;
            RectReadyLittle = false;
            changeSizeMode = false;
            changeSizeModeLittle = false;
            moveMode = false;
            moveModeLittle = false;
            if (this.CropImage != null)
            {
                // Defaults to the picture's own size; the branch below only shrinks it.
                imageWidth = this.CropImage.Width;
                imageHeight = this.CropImage.Height;
                // A picture that already fits inside the margins is drawn at its own size.
                if (this.CropImage.Width > PicShow.Width - 20 || this.CropImage.Height > PicShow.Height - 20)
                {
                    // The picture is fitted into PicShow with a 10 px margin on each side (hence
                    // the 20), keeping its proportions. E.g. 800×200 in the 218×178 box: inner
                    // area 198×158, 800/200 = 4 beats 198/158 = 1.25, so width 198, height
                    // 200·198/800 = 49.
                    if ((double)this.CropImage.Width / this.CropImage.Height > (double)(PicShow.Width - 20) / (PicShow.Height - 20))
                    {
                        // Wider case: the width is pinned to the inner width and the height
                        // follows by integer scaling.
                        imageWidth = PicShow.Width - 20;
                        imageHeight = this.CropImage.Height * (PicShow.Width - 20) / this.CropImage.Width;
                    }
                    else
                    {
                        // Taller case: e.g. 100×300 gives 100/300 = 0.33, below 1.25, so the
                        // height is 158 and the width 100·158/300 = 52.
                        imageHeight = PicShow.Height - 20;
                        imageWidth = this.CropImage.Width * (PicShow.Height - 20) / this.CropImage.Height;
                    }
                }
                // Centred horizontally: (218 − 198)/2 = 10 in the example above. The top margin is
                // a fixed 10 px and is not centred.
                imageX = Math.Abs(PicShow.Width - imageWidth) / 2;
                imageY = 10;
            }
            // The fields hold frame units, so they reach up to the movie's frame size.
            txtAreaX.Maximum = txtAreaWidth.Maximum = txtWaterMarkX.Maximum = txtWaterMarkWidth.Maximum = ParamLists.swfInfo.FrameXmax;
            txtAreaY.Maximum = txtAreaHeight.Maximum = txtWaterMarkY.Maximum = txtWaterMarkHeight.Maximum = ParamLists.swfInfo.FrameYmax;
            // On later openings the current state is kept, and the check box is only re-ticked
            // when a path exists. The first opening resets both boxes and all watermark settings.
            if (!IsNewCrop)
            {
                if (!string.IsNullOrEmpty(WaterMarkPath))
                {
                    // Assigning Checked raises cbAddWaterMark_CheckedChanged only if the box was
                    // unticked; that handler then sets IsAddWaterMark and enables the import
                    // controls.
                    cbAddWaterMark.Checked = true;
                }
            }
            else
            {
                // Cleared here so the reset below runs only once per instance.
                IsNewCrop = false;
                // The crop box starts as the whole drawn picture.
                myRectangle.Initialize(imageX, imageY, imageWidth, imageHeight);
                myRectangle.IsRadioPaint = false;
                myLittleRectangle.IsRadioPaint = false;
                IsAddWaterMark = false;
                // If the box was ticked, unticking it here runs cbAddWaterMark_CheckedChanged,
                // which also sets flashplayerParams.logo_deal to 0.
                cbAddWaterMark.Checked = false;
                WaterMark_TextBox.Text = string.Empty;
                // Goes through the setter, which empties ParamLists.ImageWaterMarkPath; no file is
                // loaded for an empty path.
                WaterMarkPath = string.Empty;
                pro_transparency.Value = 255;
                ParamLists.ImageWaterMarkTrans = Math.Abs(pro_transparency.Value) / 255f;

                // Without a picture, the watermark is a 0×0 box at the crop corner.
                myLittleRectangle.Initialize(myRectangle.X, myRectangle.Y, 0, 0);
                // These fields still hold their initial 0 on a first Load, so the assignments
                // raise no ValueChanged event and the watermark box stays as initialized above.
                txtWaterMarkX.Value = 0;
                txtWaterMarkY.Value = 0;
                txtWaterMarkWidth.Value = 0;
                txtWaterMarkHeight.Value = 0;
                // The watermark fields, the lock button and the slider are enabled only with a
                // path. After the reset above the path is empty, so all of them end disabled.
                txtWaterMarkHeight.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                txtWaterMarkWidth.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                txtWaterMarkX.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                txtWaterMarkY.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                SuoDingWater_Btn.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                pro_transparency.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                // Setting the state to "Change" first makes SuoDing_Btn_Click take its unlock
                // branch, so the crop aspect lock always starts off on a new crop, whatever state
                // it had before. The next line does the same for the watermark lock.
                SuoDing_Btn.ButtonState = "Change"; SuoDing_Btn_Click(null, null);
                SuoDingWater_Btn.ButtonState = "Change"; SuoDingWater_Btn_Click(null, null);
            }
            // Rebuilt on every Load because imageX, imageY, imageWidth and imageHeight are
            // recomputed from CropImage above.
            imageRect = new Rectangle(imageX, imageY, imageWidth, imageHeight);
            pan_crop.SetDoubleBuffered(true);
            pan_watermark.SetDoubleBuffered(true);
            if (btn_crop.Visible)
            {
                // The dialog opens on the crop tab.
                btn_crop_Click(btn_crop, EventArgs.Empty);
            }
            // The paint that follows sets RectReady and RectReadyLittle back to true.
            PicShow.Invalidate();
        }

        /// <summary>
        /// Minimizing sends WM_SIZE with SIZE_MINIMIZED, which WndProc turns into Opacity 0.
        /// </summary>
        private void Min_Btn_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// Closes without touching ParamLists, unlike Cancel_Btn_Click, which also restores the
        /// working values.
        /// </summary>
        private void Exit_Btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Draws the picture, the crop frame and, when enabled, the watermark, in that order, so
        /// each layer covers the one before.
        /// </summary>
        private void PicShow_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // CropImage must be set before the form is shown. DrawImage throws on a null image,
            // and Load derives imageWidth and imageHeight from it, which every pixel-to-frame
            // conversion divides by.
            g.DrawImage(CropImage, this.imageX, this.imageY, imageWidth, imageHeight);
            this.myRectangle.Draw(e, Color.Black);
            // The watermark is drawn only when a path is set, the box is ticked and the picture
            // has loaded.
            if (!string.IsNullOrEmpty(WaterMarkPath) && IsAddWaterMark && _waterMarkImage != null)
            {
                // The watermark box is drawn in blue first, then the picture is drawn over it,
                // scaled to the box.
                this.myLittleRectangle.DrawLittle(e, Color.Blue);
                // DrawAlpha applies the 0–1 factor from ParamLists.ImageWaterMarkTrans, which the
                // slider handler keeps current.
                DrawAlpha(g, _waterMarkImage, new Rectangle(myLittleRectangle.X, myLittleRectangle.Y, myLittleRectangle.Width, myLittleRectangle.Height), ParamLists.ImageWaterMarkTrans);
            }
            // After the first paint, a mouse press counts as the start of a move rather than of a
            // new box.
            RectReady = true;
            RectReadyLittle = true;
        }
        /// <summary>
        /// Each move lets IsLittleRect decide which box the gesture belongs to. That box is then
        /// resized or moved; the other box only changes where this code shifts it. Afterwards the
        /// fields are refreshed from the pixel boxes.
        /// </summary>
        private void PicShow_MouseMove(object sender, MouseEventArgs e)
        {
            // Called on both boxes before their MyCursor, ChangeSizeMode and MoveMode are read
            // below and in IsLittleRect.
            myRectangle.CheckMouseLocation(e);
            myLittleRectangle.CheckMouseLocation(e);
            if (IsLittleRect())
            {
                // The form cursor follows whichever box owns the gesture.
                this.Cursor = myLittleRectangle.MyCursor;
                changeSizeModeLittle = myLittleRectangle.ChangeSizeMode;
                moveModeLittle = myLittleRectangle.MoveMode;
                if (changeSizeModeLittle)
                {
                    // The watermark may be resized only while the pointer is inside the crop box,
                    // which is also passed as the bound for the resize.
                    Rectangle rect = new Rectangle(myRectangle.X, myRectangle.Y,
                        myRectangle.Width, myRectangle.Height);
                    if (rect.Contains(e.X, e.Y))
                    {
                        moveModeLittle = false;
                        // Gives the watermark box a minimum size of 4×4 pixels for this resize.
                        myLittleRectangle.MinHeight = 4;
                        myLittleRectangle.MinWidth = 4;
                        myLittleRectangle.ChangeSizeRadio(e, rect);
                        PicShow.Invalidate();
                    }
                    else
                    {
                        // Returning here also skips the field refresh at the end of the handler.
                        return;
                    }
                }
                if (moveModeLittle)
                {
                    if (CheckSelectImageScopeLittle(e))
                    {
                        // As for the crop box below: the anchor follows the pointer whether or not
                        // the step was accepted.
                        changeSizeModeLittle = false;
                        moveModeDownPointLittle.X = e.X;
                        moveModeDownPointLittle.Y = e.Y;
                        PicShow.Invalidate();
                    }
                    else
                    {
                        changeSizeModeLittle = false;
                        moveModeDownPointLittle.X = e.X;
                        moveModeDownPointLittle.Y = e.Y;
                        PicShow.Invalidate();
                    }
                }
            }
            else
            {
                this.Cursor = myRectangle.MyCursor;
                changeSizeMode = myRectangle.ChangeSizeMode;
                moveMode = myRectangle.MoveMode;
                if (changeSizeMode)
                {
                    // A crop resize happens only while the pointer is over the drawn picture;
                    // imageRect is also passed as its bound.
                    if (imageRect.Contains(e.X, e.Y))
                    {
                        moveMode = false;
                        // The crop box may not shrink below the watermark's size. The resize is
                        // refused outright while the watermark is not wholly inside the crop box.
                        myRectangle.MinHeight = myLittleRectangle.Height;
                        myRectangle.MinWidth = myLittleRectangle.Width;
                        Rectangle orect = new Rectangle(myRectangle.X, myRectangle.Y,
                        myRectangle.Width, myRectangle.Height);
                        Rectangle rect = new Rectangle(myLittleRectangle.X, myLittleRectangle.Y,
                        myLittleRectangle.Width, myLittleRectangle.Height);
                        if (WaterMarkPath != null && !orect.Contains(rect))
                        {
                            return;
                        }
                        int tempWidth = myRectangle.Width, tempHeight = myRectangle.Height;
                        myRectangle.ChangeSizeRadio(e, imageRect);
                        // After the resize, the watermark is pulled in at the left and top. If its
                        // right or bottom edge would end outside, the previous crop width or
                        // height is put back instead of moving the watermark.
                        if (myLittleRectangle.X <= myRectangle.X)
                            myLittleRectangle.X = myRectangle.X;
                        if (myLittleRectangle.Y <= myRectangle.Y)
                            myLittleRectangle.Y = myRectangle.Y;
                        if (myLittleRectangle.X + myLittleRectangle.Width >= myRectangle.X + myRectangle.Width)
                            myRectangle.Width = tempWidth;
                        if (myLittleRectangle.Y + myLittleRectangle.Height >= myRectangle.Y + myRectangle.Height)
                            myRectangle.Height = tempHeight;
                        PicShow.Invalidate();
                    }
                    else
                    {
                        return;
                    }
                }
                if (moveMode)
                {
                    if (CheckSelectImageScope(e))
                    {
                        // Both branches reset the anchor to the current point. A refused step is
                        // therefore dropped rather than stored up and replayed as a jump once the
                        // box is free to move.
                        changeSizeMode = false;
                        moveModeDownPoint.X = e.X;
                        moveModeDownPoint.Y = e.Y;
                        PicShow.Invalidate();
                    }
                    else
                    {
                        changeSizeMode = false;
                        moveModeDownPoint.X = e.X;
                        moveModeDownPoint.Y = e.Y;
                        PicShow.Invalidate();
                    }

                }
            }
            // The watermark fields are refreshed only while the watermark is shown; otherwise they
            // are left as they are.
            if (!string.IsNullOrEmpty(WaterMarkPath) && IsAddWaterMark && _waterMarkImage != null)
            {
                getLittleSelectImagePoint();
            }
            // Runs even when the handler changed nothing, and is skipped only by the early returns
            // above.
            getSelectImagePoint();
        }
        /// <summary>
        /// 释放鼠标
        /// </summary>
        private void PicShow_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the left button ends a drag; the flags are set again so the next press starts a
            // move.
            if (e.Button == MouseButtons.Left)
            {
                APIWin32.ReleaseCapture();
                RectReady = true;
                RectReadyLittle = true;
                PicShow.Invalidate();
            }
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
       private void PicShow_MouseDown(object sender, MouseEventArgs e)
        {
            // Right presses in PicShow do nothing here; the constructor's loop has also hooked
            // PicShow to c_MouseDown, which reports them.
            if (e.Button == MouseButtons.Left)
            {
                // Capture keeps mouse moves coming to PicShow while dragging outside it. It is
                // released in PicShow_MouseUp.
                APIWin32.SetCapture(this.PicShow.Handle);
                // Before the first paint RectReady is false, and the press sets the anchor of a
                // new box instead.
                if (RectReady)
                {
                    // Anchor for CheckSelectImageScope's delta: moving 5 px right from here shifts
                    // the box by 5.
                    moveModeDownPoint = new Point(e.X, e.Y);
                }
                else
                {
                    myRectangle.DownPointX = e.X;
                    myRectangle.DownPointY = e.Y;
                }
                if (RectReadyLittle)
                {
                    moveModeDownPointLittle = new Point(e.X, e.Y);
                }
                else
                {
                    myLittleRectangle.DownPointX = e.X;
                    myLittleRectangle.DownPointY = e.Y;

                }
            }
        }

        private void picWater_Paint(object sender, PaintEventArgs e)
        {
            myLittleRectangle.DrawLittle(e, Color.Black);
            getLittleSelectImagePoint();
        }
        private void picWater_MouseMove(object sender, MouseEventArgs e)
        {
            myLittleRectangle.CheckMouseLocation(e);
            // Dragging inside picWater reuses the crop box's mode flags and anchor.
            this.Cursor = myLittleRectangle.MyCursor;
            changeSizeMode = myLittleRectangle.ChangeSizeMode;
            moveMode = myLittleRectangle.MoveMode && myLittleRectangle.Contains(moveModeDownPoint.X, moveModeDownPoint.Y);
            if (changeSizeMode)
            {
                if (imageRect.Contains(picWater.Location.X + e.X, picWater.Location.Y + e.Y))
                {
                    moveMode = false;
                    myLittleRectangle.ChangeLittleSize(e, picWater);
                    picWater.Width = myLittleRectangle.Width + 1;
                    picWater.Height = myLittleRectangle.Height + 1;
                    picWater.Invalidate();
                }
                else
                {
                    return;
                }
            }
            if (moveMode)
            {
                if (myRectangle.Rect.Contains(picWater.Location))
                {
                    changeSizeMode = false;
                    picWater.Location = new Point(myLittleRectangle.X + e.X - moveModeDownPoint.X + picWater.Location.X, myLittleRectangle.Y + e.Y - moveModeDownPoint.Y + picWater.Location.Y);
                    moveModeDownPoint.X = e.X;
                    moveModeDownPoint.Y = e.Y;
                    picWater.Invalidate();
                }
            }
        }
        private void picWater_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                RectReady = true;
                PicShow.Invalidate();
                picWater.Invalidate();
            }
        }
        /// <summary>
        /// A right-click closes the dialog while RectReady is false. Otherwise it empties the
        /// watermark box at 0,0, clears its modes and sets RectReady to false, so the next
        /// right-click closes.
        /// </summary>
        private void picWater_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!RectReady)
                {
                    myLittleRectangle.DownPointX = e.X;
                    myLittleRectangle.DownPointY = e.Y;
                    myLittleRectangle.X = e.X;
                    myLittleRectangle.Y = e.Y;
                }
                if (RectReady)
                {
                    moveModeDownPoint = new Point(e.X, e.Y);
                }
                PicShow.Invalidate();
            }
            if (e.Button == MouseButtons.Right)
            {
                if (!RectReady)
                {
                    this.Close();
                    return;
                }
                myLittleRectangle.Initialize(0, 0, 0, 0);
                myLittleRectangle.setAllModeFalse();
                this.Cursor = myLittleRectangle.MyCursor;
                RectReady = false;
            }
        }

        /// <summary>
        /// 全裁剪区域大小.
        /// </summary>
        private void btnFullArea_Click(object sender, EventArgs e)
        {
            // The watermark box keeps its place. The numeric fields only catch up on the next
            // mouse move over PicShow, since only PicShow_MouseMove calls getSelectImagePoint.
            myRectangle.Initialize(imageX, imageY, imageWidth, imageHeight);
            PicShow.Invalidate();
        }
        /// <summary>
        /// 得到选择区域的值
        /// </summary>
        private void getSelectImagePoint()
        {
            // isSetting stops the ValueChanged handlers from writing these values back into the
            // boxes while they are being set. Each value must lie between 0 and the frame size
            // that Crop_Load sets as the fields' Maximum, since NumericUpDown throws
            // ArgumentOutOfRangeException outside Minimum..Maximum.
            if (isSetting) return;
            // FrameXmax and FrameYmax must be non-zero, because the ValueChanged handlers divide
            // by them for the reverse conversion.
            int imgW = ParamLists.swfInfo.FrameXmax;
            int imgH = ParamLists.swfInfo.FrameYmax;
            isSetting = true;
            // Pixels are converted to frame units relative to the picture origin, truncating. E.g.
            // FrameXmax 550, imageWidth 198, imageX 10, box X 109: (109 − 10)·550/198 = 275.
            txtAreaX.Value = ((myRectangle.Rect.X - imageX) * imgW) / imageWidth;
            txtAreaY.Value = ((myRectangle.Rect.Y - imageY) * imgH) / imageHeight;
            // Sizes need no origin shift: a width of 99 px with the figures above gives 99·550/198
            // = 275.
            txtAreaWidth.Value = (myRectangle.Rect.Width * imgW) / imageWidth;
            txtAreaHeight.Value = (myRectangle.Rect.Height * imgH) / imageHeight;
            isSetting = false;
        }
        /// <summary>
        /// Same conversion as getSelectImagePoint for the watermark box, writing the four watermark
        /// fields.
        /// </summary>
        private void getLittleSelectImagePoint()
        {
            if (isSetting) return;
            int imgW = ParamLists.swfInfo.FrameXmax;
            int imgH = ParamLists.swfInfo.FrameYmax;
            isSetting = true;
            // Math.Abs keeps the offset non-negative even if the watermark's corner lies left of
            // or above the picture origin. Watermark values are measured from the picture origin,
            // like the crop fields, not from the crop box.
            txtWaterMarkX.Value = Math.Abs(myLittleRectangle.Rect.X - imageX) * imgW / imageWidth;
            txtWaterMarkY.Value = Math.Abs(myLittleRectangle.Rect.Y - imageY) * imgH / imageHeight;
            txtWaterMarkWidth.Value = (myLittleRectangle.Rect.Width * imgW) / imageWidth;
            txtWaterMarkHeight.Value = (myLittleRectangle.Rect.Height * imgH) / imageHeight;
            isSetting = false;
        }
        /// <summary>
        /// 添加水印.
        /// </summary>
        private void btnAddWater_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.AddExtension = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.Filter = "Image Files(*.png;*.jpg;*jpeg;*.bmp;*.gif)|*.png;*.jpg;*jpeg;*.bmp;*.gif";
            ofd.FilterIndex = 0;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Only one file can be picked, since Multiselect is left off, so the list holds at
                // most one name; it exists to feed GetMessageByError.
                List<string> notAddList = new List<string>();
                try
                {
                    // A file is accepted only if its header passes IsPicture and Image.FromFile
                    // succeeds. Otherwise its name is reported in a message box and nothing else
                    // changes.
                    if (IsPicture(ofd.FileName))
                    {
                        // The trial image is disposed at once so the file is not held open; the
                        // setter below loads it again for display.
                        Image.FromFile(ofd.FileName).Dispose();
                    }
                    else
                    {
                        notAddList.Add(ofd.FileName);
                    }
                }
                catch
                {
                    notAddList.Add(ofd.FileName);
                }
                string GetMessageStr = "";
                //没有添加成功的.
                if (notAddList.Count > 0)
                {
                    // The heading is followed by the file name, wrapped into lines of 25
                    // characters.
                    GetMessageStr = GetMessageByError(notAddList, "File was not added.\n\r\n\r");
                }
                if (GetMessageStr != "")
                {
                    MsgBox.Show("Information", GetMessageStr, FormType.OK);
                    return;
                }
                // The setter stores the path in ParamLists and loads _waterMarkImage, which is
                // what painting uses.
                WaterMarkPath = ofd.FileName;
                // ReadOnly is lifted only for the assignment and then restored, so the box stays
                // read-only to the user.
                WaterMark_TextBox.ReadOnly = false;
                WaterMark_TextBox.Text = ofd.FileName;
                WaterMark_TextBox.ReadOnly = true;
                // A newly imported picture starts fully opaque: 255 gives a factor of 1.0.
                pro_transparency.Value = 255;
                ParamLists.ImageWaterMarkTrans = Math.Abs(pro_transparency.Value) / 255f;
                // A new watermark starts 80×80 at the crop corner, capped by the crop size. The
                // crop box's minimum size is set to match, so dragging cannot make it smaller than
                // the watermark.
                int w = myRectangle.Width > 80 ? 80 : myRectangle.Width;
                int h = myRectangle.Height > 80 ? 80 : myRectangle.Height;
                myLittleRectangle.Initialize(myRectangle.X, myRectangle.Y, w, h);
                myRectangle.MinHeight = h; myRectangle.MinWidth = w;
                txtWaterMarkHeight.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                txtWaterMarkWidth.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                txtWaterMarkX.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                txtWaterMarkY.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                SuoDingWater_Btn.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                pro_transparency.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
                SuoDingWater_Btn.ButtonState = "Change";
                // Same trick as in Crop_Load: presetting "Change" makes the handler switch the
                // watermark aspect lock off after every import and reapply the button skin.
                SuoDingWater_Btn_Click(null, null);
                // The watermark appears only if cbAddWaterMark is also ticked, as PicShow_Paint
                // requires.
                PicShow.Invalidate();
            }
        }
        /// <summary>
        /// Keeps IsAddWaterMark in step with the box. Unticking clears every trace of the
        /// watermark; ticking only enables the path box and the import button.
        /// </summary>
        private void cbAddWaterMark_CheckedChanged(object sender, EventArgs e)
        {
            IsAddWaterMark = cbAddWaterMark.Checked;
            if (!IsAddWaterMark)
            {
                // Unchecking changes flashplayerParams.logo_deal at once, before OK or Cancel. It
                // also collapses the watermark to a 0×0 box at the crop corner and makes it opaque
                // again.
                ParamLists.flashplayerParams.logo_deal = 0;
                // Through the setter this also empties ParamLists.ImageWaterMarkPath.
                this.WaterMarkPath = string.Empty;
                pro_transparency.Value = 255;
                ParamLists.ImageWaterMarkTrans = Math.Abs(pro_transparency.Value) / 255f;
                WaterMark_TextBox.Text = string.Empty;
                myLittleRectangle.Initialize(myRectangle.X, myRectangle.Y, 0, 0);
                // Each assignment that changes a value runs that field's ValueChanged handler,
                // which clamps it. X and Y rise to at least the crop box's X and Y, and width and
                // height to the floor of 2. With a 550-unit frame drawn 198 px wide, 2 units map
                // to 2·198/550 = 0 pixels, so the box stays empty.
                txtWaterMarkX.Value = 0;
                txtWaterMarkY.Value = 0;
                txtWaterMarkWidth.Value = 0;
                txtWaterMarkHeight.Value = 0;
            }
            PicShow.Invalidate();
            WaterMark_TextBox.Enabled = IsAddWaterMark;
            Improt_Btn.Enabled = IsAddWaterMark;
            // These fields follow whether a path is set, not the check box. Ticking the box alone
            // therefore leaves them disabled until a picture is imported.
            txtWaterMarkHeight.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
            txtWaterMarkWidth.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
            txtWaterMarkX.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
            txtWaterMarkY.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
            SuoDingWater_Btn.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
            pro_transparency.Enabled = !string.IsNullOrEmpty(WaterMarkPath);
        }
        /// <summary>
        /// 检查 水印 处于显示窗口
        /// </summary>
        private bool CheckSelectImageScopeLittle(MouseEventArgs e)
        {
            bool flag = true;
            // Candidate corner = current corner plus pointer travel since the anchor: corner 50,
            // anchor 60 and pointer 65 give 55.
            int changeX = myLittleRectangle.X + e.X - moveModeDownPointLittle.X;
            int changeY = myLittleRectangle.Y + e.Y - moveModeDownPointLittle.Y;
            Rectangle orect = new Rectangle(changeX, changeY,
                myLittleRectangle.Width, myLittleRectangle.Height);
            // A watermark exactly as large as the crop box has no room to move.
            if (myLittleRectangle.X == myRectangle.X && myLittleRectangle.Y == myRectangle.Y &&
              myLittleRectangle.Width == myRectangle.Width && myLittleRectangle.Height == myRectangle.Height)
            {
                flag = false;
                return flag;
            }
            // The step is applied only if the moved watermark stays wholly inside the crop box.
            if (!myRectangle.Rect.Contains(orect))
            {
                flag = false;
                return flag;
            }
            myLittleRectangle.X = myLittleRectangle.X + e.X - moveModeDownPointLittle.X;
            myLittleRectangle.Y = myLittleRectangle.Y + e.Y - moveModeDownPointLittle.Y;
            return flag;
        }
        /// <summary>
        /// 检查 颜色裁剪 处于显示窗口
        /// </summary>
        private bool CheckSelectImageScope(MouseEventArgs e)
        {
            bool flag = true;
            // Same candidate calculation as for the watermark, using the crop anchor.
            int changeX = myRectangle.X + e.X - moveModeDownPoint.X;
            int changeY = myRectangle.Y + e.Y - moveModeDownPoint.Y;
            Rectangle orect = new Rectangle(changeX, changeY,
                myRectangle.Width, myRectangle.Height);
            // When the crop box covers the whole picture there is no room to move it, so the drag
            // is refused.
            if (myRectangle.X == imageX && myRectangle.Y == imageY &&
              myRectangle.Width == imageWidth && myRectangle.Height == imageHeight)
            {
                flag = false;
                return flag;
            }
            // The step is applied only if the moved box stays wholly inside the picture. On
            // refusal X and Y are left untouched.
            if (!imageRect.Contains(orect))
            {
                flag = false;
                return flag;
            }
            myRectangle.X = myRectangle.X + e.X - moveModeDownPoint.X;
            myRectangle.Y = myRectangle.Y + e.Y - moveModeDownPoint.Y;
            // The watermark moves by the same delta so it keeps its place relative to the crop
            // box.
            myLittleRectangle.X = myLittleRectangle.X + e.X - moveModeDownPoint.X;
            myLittleRectangle.Y = myLittleRectangle.Y + e.Y - moveModeDownPoint.Y;
            return flag;
        }
        /// <summary>
        /// 检查小水印是否在大区域内.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool CheckLittlesSelectImageScope(MouseEventArgs e)
        {
            bool flag = true;
            if (picWater.Location.X == (myRectangle.X) && picWater.Location.Y == (myRectangle.Y)
                && picWater.Width == myRectangle.Width && picWater.Height == myRectangle.Height)
            {
                flag = false;
                return flag;
            }
            if (picWater.Location.X < myRectangle.X || picWater.Location.Y < myRectangle.Y)
                picWater.Location = new Point(
                  picWater.Location.X < myRectangle.X ? myRectangle.X : picWater.Location.X, picWater.Location.Y < myRectangle.Y ? myRectangle.Y : picWater.Location.Y);
            else if (picWater.Location.X + picWater.Width > myRectangle.X + myRectangle.Width
                || picWater.Location.Y < myRectangle.Y)
                picWater.Location = new Point(
                  picWater.Location.X + picWater.Width > myRectangle.X + myRectangle.Width ? Math.Abs(myRectangle.X + myRectangle.Width - picWater.Width) : picWater.Location.X,
                    picWater.Location.Y < myRectangle.Y ? myRectangle.Y : picWater.Location.Y
                    );
            else if (picWater.Location.X < myRectangle.X
                || picWater.Location.Y + picWater.Height > myRectangle.Y + myRectangle.Height)
                picWater.Location = new Point(
                    picWater.Location.X < myRectangle.X ? myRectangle.X : picWater.Location.X,
                    picWater.Location.Y + picWater.Height > myRectangle.Y + myRectangle.Height ? Math.Abs(myRectangle.Y + myRectangle.Height - picWater.Height) : picWater.Location.Y
                    );
            else if (picWater.Location.X + picWater.Width > myRectangle.X + myRectangle.Width
                || picWater.Location.Y + picWater.Height > myRectangle.Y + myRectangle.Height)
                picWater.Location = new Point(
                    picWater.Location.X + picWater.Width > myRectangle.X + myRectangle.Width ? Math.Abs(myRectangle.X + myRectangle.Width - picWater.Width) : picWater.Location.X,
                    picWater.Location.Y + picWater.Height > myRectangle.Y + myRectangle.Height ? Math.Abs(myRectangle.Y + myRectangle.Height - picWater.Height) : picWater.Location.Y
                    );
            else
                picWater.Location = new Point(myLittleRectangle.X + e.X - moveModeDownPoint.X + picWater.Location.X,
               myLittleRectangle.Y + e.Y - moveModeDownPoint.Y + picWater.Location.Y);
            return flag;
        }
        private void setWaterMarkWidthAndHeight()
        {
            if (picWater.Width > ParamLists.CropAreaWidth)
                picWater.Width = ParamLists.CropAreaWidth;
            if (picWater.Height > ParamLists.CropAreaHeight)
                picWater.Height = ParamLists.CropAreaHeight;
        }
        private void pro_transparency_ValueChanged(object sender, EventArgs e)
        {
            // Maps the slider's 0–255 to the 0–1 factor that DrawAlpha applies, e.g. 128 → 0.502.
            ParamLists.ImageWaterMarkTrans = Math.Abs(pro_transparency.Value) / 255f;
            PicShow.Invalidate();
        }
        /// <summary>
        /// 根据透明度绘制小水印
        /// </summary>
        private void DrawAlpha(Graphics g, Image waterMarkImage, Rectangle rect, float transp)
        {
            //先设置好色彩映射
            ImageAttributes ia = new ImageAttributes();
            ColorMap cm = new ColorMap();                   //结构体，用于存储指定绿色与最终值
            // Opaque pure green pixels are replaced with ParamLists.ImageWaterMarkBack.
            cm.OldColor = Color.FromArgb(255, 0, 255, 0);   //先设置用于透明背景替换的目标色              
            cm.NewColor = ParamLists.ImageWaterMarkBack;      //设置最终颜色 背景色
            ColorMap[] cmArray = { cm };                    //颜色映射数组
            // The remap table applies to bitmaps only, matching the ColorAdjustType of the matrix
            // below.
            ia.SetRemapTable(cmArray, ColorAdjustType.Bitmap);  //利用映射数组用于指定重新映射的颜色

            //再设置颜色矩阵          
            float[][] matrixItems = new float[5][];             //第一个指标是控件指标，第二个指标是颜色范围指标
            // Rows 0–2 leave red, green and blue unchanged; the fifth row is the translation row,
            // all 0 apart from the 1 the matrix needs.
            matrixItems[0] = new float[] { 1, 0, 0, 0, 0 };      //指定第一范围的颜色显示位置与颜色显示值
            matrixItems[1] = new float[] { 0, 1, 0, 0, 0 };
            matrixItems[2] = new float[] { 0, 0, 1, 0, 0 };
            // Only the alpha row is scaled. A pixel of alpha 200 drawn with transp 0.5 ends at
            // 100, and the colour channels pass through unchanged.
            matrixItems[3] = new float[] { 0, 0, 0, transp, 0 };
            matrixItems[4] = new float[] { 0, 0, 0, 0, 1 };
            ColorMatrix colorMatrix = new ColorMatrix(matrixItems); //颜色矩阵类
            //将颜色映射更新时所使用的颜色矩阵
            ia.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            //利用图像属性重新画图，其实就是重新定位和设置颜色的改变
            g.DrawImage(waterMarkImage, rect, 0, 0, waterMarkImage.Width, waterMarkImage.Height, GraphicsUnit.Pixel, ia);
            // A new ImageAttributes is built on every paint and disposed here, since it holds
            // unmanaged GDI+ resources.
            ia.Dispose();
        }

        /// <summary>
        /// 窗体消息.
        /// </summary>
        private void Form_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                WindowsSendMessage.TAGWINDOWSMESSAGE tmpTag = new WindowsSendMessage.TAGWINDOWSMESSAGE();
                tmpTag.ControlName = null;
                tmpTag.ControlType = null;
                tmpTag.FormName = this.Text;
                // The handle sent is the top-level window that FindWindow finds under this form's
                // title.
                tmpTag.FormHandle = WindowsSendMessage.FindWindow(null, this.Text);
                // A right-click on the form's surface sends its title and handle, with no control
                // details, to the window titled "SetSkinMainFrm" under code 1900. c_MouseDown
                // sends the same with the control's type and name. FindWindow returns zero when no
                // such window exists.
                WindowsSendMessage.SendCopyData(WindowsSendMessage.FindWindow(null, "SetSkinMainFrm"), 1900, UtilityHelper.StructToBytes(tmpTag));
            }
        }
        #endregion

        #region 事件

        /// <summary>
        /// Only right-clicks do anything. The control's type name and the name from
        /// Fun.getControlInfo go into the message.
        /// </summary>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                string ControlType = sender.GetType().Name;
                string ControlName = string.Empty;
                // Fun.getControlInfo supplies the control's name through the out parameter.
                Fun.getControlInfo(ControlType, sender, out ControlName);
                WindowsSendMessage.TAGWINDOWSMESSAGE tmpTag = new WindowsSendMessage.TAGWINDOWSMESSAGE();
                tmpTag.ControlName = ControlName;
                tmpTag.ControlType = ControlType;
                tmpTag.FormName = this.Text;
                tmpTag.FormHandle = WindowsSendMessage.FindWindow(null, this.Text);
                WindowsSendMessage.SendCopyData(WindowsSendMessage.FindWindow(null, "SetSkinMainFrm"), 1900, UtilityHelper.StructToBytes(tmpTag));
            }
        }
        /// <summary>
        /// Handles the non-client behaviour of this borderless form: hit-testing for drag and
        /// resize, no maximize by double-click, no default frame, the language refresh on 1544, and
        /// hiding around minimize. Only the default case calls base.WndProc; every other case,
        /// including an activating WM_NCACTIVATE, ends here.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case Win32.WM_NCLBUTTONDBLCLK:
                    {
                        // Double-clicks on the non-client area are swallowed. Because WM_NCHITTEST
                        // reports caption everywhere, this stops a double-click from maximizing
                        // the window.
                        m.Result = IntPtr.Zero;
                        return;
                    }
                case Win32.WM_NCACTIVATE:
                    {
                        // On deactivation (wParam 0) the message is answered with 1 and not passed
                        // on, so the default inactive-frame repaint is skipped.
                        if (m.WParam == IntPtr.Zero)
                        {
                            m.Result = new IntPtr(1);
                            return;
                        }
                        // With a non-zero wParam the message leaves the switch without reaching
                        // base.WndProc, since only the default case calls it.
                        break;
                    }
                case Win32.WM_NCHITTEST:
                    {
                        // The result set by WM_NCHITTEST is returned as is, without asking
                        // base.WndProc.
                        WM_NCHITTEST(ref m);
                        return;

                    }
                // Message 1544 reapplies the language strings, as the constructor does.
                case 1544:
                    {
                        // Same calls as in the constructor; afterwards control leaves the switch
                        // without reaching base.WndProc.
                        Fun fun = new Fun();
                        fun.SetRangFrm(this);
                        ElementObject xmlEle = new ElementObject();
                        xmlEle.CurrLangStr = "en_us";
                        xmlEle.ActiveFrm = this;
                        fun.ChangLang(this,"");
                        break;
                    }
                // Neither message reaches base.WndProc, so no default frame is calculated or
                // painted.
                case 0x83: // WM_NCCALCSIZE
                case 0x85: // WM_NCPAINT
                    {
                        break;
                    }
                case 0x05: // WM_SIZE
                    {
                        int sizeType = m.WParam.ToInt32();//最小化:1

                        // A wParam of 1 is SIZE_MINIMIZED. The window becomes fully transparent
                        // while minimized and reappears on the next timer tick after any other
                        // size change. This message is not passed to base.WndProc.
                        if (sizeType == 1)
                            this.Opacity = 0;
                        else
                            timerOpacity.Start();
                        break;
                    }
                default:
                    base.WndProc(ref m);
                    break;
            }


        }

        #endregion

        #region 私有函数

        /// <summary>
        /// Turns the cursor's screen position into a hit-test code for the form's own surface.
        /// </summary>
        private void WM_NCHITTEST(ref Message m)
        {
            int lParam = m.LParam.ToInt32();
            // LOWORD and HIWORD of lParam give the screen position, which is converted to client
            // coordinates below.
            Point cur = new Point(Win32.LOWORD(lParam), Win32.HIWORD(lParam));
            // For this borderless form the client area fills the window, so comparing with Width
            // and Height measures from the window's edges.
            cur = this.PointToClient(cur);
            // With _IsResize false every point reports caption, so dragging the form's own surface
            // moves the window; child controls do their own hit-testing. When true, an 8 px band
            // along each edge and corner resizes it instead.
            if (_IsResize)
            {
                if (cur.X <= 8)
                {
                    if (cur.Y <= 8)
                    {
                        m.Result = new IntPtr((int)Win32.HitTest.HTTOPLEFT);//左上
                        return;
                    }
                    if (cur.Y > this.Height - 8)
                    {
                        m.Result = new IntPtr((int)Win32.HitTest.HTBOTTOMLEFT);//左下
                        return;
                    }
                    m.Result = new IntPtr((int)Win32.HitTest.HTLEFT);//左
                    return;
                }
                if (cur.X >= this.Width - 8)
                {
                    if (cur.Y <= 8)
                    {
                        m.Result = new IntPtr((int)Win32.HitTest.HTTOPRIGHT);//右上
                        return;
                    }
                    if (cur.Y >= this.Height - 8)
                    {
                        m.Result = new IntPtr((int)Win32.HitTest.HTBOTTOMRIGHT);//右下
                        return;
                    }
                    m.Result = new IntPtr((int)Win32.HitTest.HTRIGHT);//右
                    return;
                }
                // Top and bottom bands, away from the corners.
                if (cur.Y <= 8)
                {
                    m.Result = new IntPtr((int)Win32.HitTest.HTTOP);//上
                    return;
                }
                if (cur.Y >= this.Height - 8)
                {
                    m.Result = new IntPtr((int)Win32.HitTest.HTBOTTOM);//下
                    return;
                }
                // Points away from the bands drag the window.
                m.Result = new IntPtr((int)Win32.HitTest.HTCAPTION);//标题
            }
            else
            {
                m.Result = new IntPtr((int)Win32.HitTest.HTCAPTION);//标题
            }
            return;
        }
        /// <summary>
        /// Converts the crop box from PicShow pixels into frame units in ParamLists; OK_Btn_Click
        /// calls it before copying the values into flashplayerParams.
        /// </summary>
        private void getCropData()
        {
            int imgW = ParamLists.swfInfo.FrameXmax;
            int imgH = ParamLists.swfInfo.FrameYmax;
            // Same conversion as getSelectImagePoint, written to ParamLists for the conversion
            // settings.
            ParamLists.CropAreaX = (myRectangle.Rect.X - imageX) * imgW / imageWidth;
            ParamLists.CropAreaY = (myRectangle.Rect.Y - imageY) * imgH / imageHeight;
            ParamLists.CropAreaWidth = (myRectangle.Rect.Width * imgW) / imageWidth;
            ParamLists.CropAreaHeight = (myRectangle.Rect.Height * imgH) / imageHeight;
        }
        /// <summary>
        /// Same for the watermark box, measured from the picture origin with Math.Abs as in
        /// getLittleSelectImagePoint.
        /// </summary>
        private void getLittleCropData()
        {
            int imgW = ParamLists.swfInfo.FrameXmax;
            int imgH = ParamLists.swfInfo.FrameYmax;
            ParamLists.ImageWaterMarkX = Math.Abs(myLittleRectangle.Rect.X - imageX) * imgW / imageWidth;
            ParamLists.ImageWaterMarkY = Math.Abs(myLittleRectangle.Rect.Y - imageY) * imgH / imageHeight;
            ParamLists.ImageWaterMarkWidth = (myLittleRectangle.Rect.Width * imgW) / imageWidth;
            ParamLists.ImageWaterMarkHeight = (myLittleRectangle.Rect.Height * imgH) / imageHeight;
        }
        private void setCropData()
        {
            int x, y, w, h;
            int imgW = ParamLists.swfInfo.FrameXmax;
            int imgH = ParamLists.swfInfo.FrameYmax;
            // Inverse of getCropData. Truncation on both legs can lose a unit: with frame width
            // 550 and imageWidth 198, 101 becomes 101·198/550 = 36 px, and 36·550/198 gives back
            // 100.
            x = (ParamLists.CropAreaX * imageWidth) / imgW + imageX;
            y = (ParamLists.CropAreaY * imageHeight) / imgH + imageY;
            w = (ParamLists.CropAreaWidth * imageWidth) / imgW;
            h = (ParamLists.CropAreaHeight * imageHeight) / imgH;
            // Rect is replaced as a whole. The fields are not updated here; they follow on the
            // next mouse move over PicShow.
            myRectangle.Rect = new Rectangle(x, y, w, h);
        }
        /// <summary>
        /// Inverse of getLittleCropData; a restored X of 0 lands on imageX, the picture's left
        /// edge.
        /// </summary>
        private void setLittleCropData()
        {
            int x, y, w, h;
            int imgW = ParamLists.swfInfo.FrameXmax;
            int imgH = ParamLists.swfInfo.FrameYmax;
            x = (ParamLists.ImageWaterMarkX * imageWidth) / imgW + imageX;
            y = (ParamLists.ImageWaterMarkY * imageHeight) / imgH + imageY;
            w = (ParamLists.ImageWaterMarkWidth * imageWidth) / imgW;
            h = (ParamLists.ImageWaterMarkHeight * imageHeight) / imgH;
            myLittleRectangle.Rect = new Rectangle(x, y, w, h);
        }
        #endregion

        /// <summary>
        /// Commits the dialog: both boxes are converted to frame units first, then copied into
        /// flashplayerParams, which Cancel later treats as the last accepted state.
        /// </summary>
        private void OK_Btn_Click(object sender, EventArgs e)
        {
            getCropData();
            getLittleCropData();
            
            ParamLists.flashplayerParams.crop_x = ParamLists.CropAreaX;
            ParamLists.flashplayerParams.crop_y = ParamLists.CropAreaY;
            ParamLists.flashplayerParams.crop_width = ParamLists.CropAreaWidth;
            ParamLists.flashplayerParams.crop_height = ParamLists.CropAreaHeight;
            // The logo fields are written only when a watermark is set and ticked. Otherwise the
            // logo file alone is cleared, so that a later Cancel restores no watermark; the other
            // logo_* values stay, and logo_deal keeps the 0 that the check box set.
            if (!string.IsNullOrEmpty(WaterMarkPath) && IsAddWaterMark)
            {
                // logo_alpha keeps the slider's raw 0–255 value, not the 0–1 factor used for
                // drawing.
                ParamLists.flashplayerParams.logo_alpha = Convert.ToInt32(pro_transparency.Value);
                ParamLists.flashplayerParams.logo_deal = 1;
                // logo_file is what Cancel_Btn_Click reads back into WaterMarkPath.
                ParamLists.flashplayerParams.logo_file = WaterMarkPath;
                ParamLists.flashplayerParams.logo_height = ParamLists.ImageWaterMarkHeight;
                ParamLists.flashplayerParams.logo_width = ParamLists.ImageWaterMarkWidth;
                ParamLists.flashplayerParams.logo_x = ParamLists.ImageWaterMarkX;
                ParamLists.flashplayerParams.logo_y = ParamLists.ImageWaterMarkY;
            }
            else
                ParamLists.flashplayerParams.logo_file = string.Empty;
            // Setting DialogResult on a modal form closes it. The crop values above are written
            // whatever the watermark state.
            this.DialogResult = DialogResult.OK;
        }

        private void Cancel_Btn_Click(object sender, EventArgs e)
        {
            // Everything after Close still runs in this handler. It copies the last confirmed
            // flashplayerParams back into the working values, so reopening this same instance
            // (IsNewCrop is then false) shows what was last accepted.
            this.Close();
            // Hides this instance; only timerOpacity_Tick sets Opacity back to 1.
            this.Opacity = 0;
            ParamLists.CropAreaX = ParamLists.flashplayerParams.crop_x;
            ParamLists.CropAreaY = ParamLists.flashplayerParams.crop_y;
            // A stored width or height of 0 is treated as the whole frame.
            ParamLists.CropAreaWidth = ParamLists.flashplayerParams.crop_width == 0 ? ParamLists.swfInfo.FrameXmax : ParamLists.flashplayerParams.crop_width;
            ParamLists.CropAreaHeight = ParamLists.flashplayerParams.crop_height == 0 ? ParamLists.swfInfo.FrameYmax : ParamLists.flashplayerParams.crop_height;
            pro_transparency.Value = ParamLists.flashplayerParams.logo_alpha;
            // The setter stores the confirmed logo file as the current path and reloads its
            // picture when the file exists.
            this.WaterMarkPath = ParamLists.flashplayerParams.logo_file;
            ParamLists.ImageWaterMarkHeight = ParamLists.flashplayerParams.logo_height;
            ParamLists.ImageWaterMarkWidth = ParamLists.flashplayerParams.logo_width;
            ParamLists.ImageWaterMarkX = ParamLists.flashplayerParams.logo_x;
            ParamLists.ImageWaterMarkY = ParamLists.flashplayerParams.logo_y;
            // IsAddWaterMark is assigned before Checked. If Checked actually changes,
            // cbAddWaterMark_CheckedChanged runs. When it turns false, that handler also resets
            // the slider to 255, which replaces the logo_alpha restored above, zeroes the
            // watermark fields and sets logo_deal to 0. logo_deal then follows the restored box,
            // since unticking it in this session has already set it to 0.
            cbAddWaterMark.Checked = IsAddWaterMark = !string.IsNullOrEmpty(WaterMarkPath);
            ParamLists.flashplayerParams.logo_deal = IsAddWaterMark ? 1 : 0;
            WaterMark_TextBox.ReadOnly = false;
            WaterMark_TextBox.Text = WaterMarkPath;
            WaterMark_TextBox.ReadOnly = true;
            // The preview boxes are rebuilt from the restored frame-unit values because Crop_Load
            // no longer reinitializes them on later openings.
            setCropData();
            setLittleCropData();
        }

        /// <summary>
        /// Field-to-pixel direction: the value is clamped in frame units, then converted back with
        /// the inverse of getSelectImagePoint.
        /// </summary>
        private void txtAreaX_ValueChanged(object sender, EventArgs e)
        {
            if (isSetting) return;
            int imgW = ParamLists.swfInfo.FrameXmax;
            isSetting = true;
            // Keeps X + width within the frame and X at least 0. The right-edge rule runs first,
            // so a box wider than the frame ends at X 0. E.g. frame 550, width 300, typed X 300
            // becomes 250. Writing Value here raises ValueChanged again, which isSetting turns
            // into a no-op.
            if (Convert.ToInt32(txtAreaX.Value) + Convert.ToInt32(txtAreaWidth.Value) > imgW)
                txtAreaX.Value = imgW - Convert.ToInt32(txtAreaWidth.Value);
            if (Convert.ToInt32(txtAreaX.Value) < 0)
            {
                txtAreaX.Value = 0;
            }
            // E.g. 275 units in a 550-unit frame drawn 198 px wide from imageX 10: 275·198/550 +
            // 10 = 109.
            myRectangle.X = (Convert.ToInt32(txtAreaX.Value) * imageWidth / imgW) + imageX;
            PicShow.Invalidate();
            isSetting = false;
        }

        /// <summary>
        /// Vertical twin of txtAreaX_ValueChanged, using FrameYmax, imageHeight and imageY.
        /// </summary>
        private void txtAreaY_ValueChanged(object sender, EventArgs e)
        {
            if (isSetting) return;
            int imgH = ParamLists.swfInfo.FrameYmax;
            isSetting = true;
            if (Convert.ToInt32(txtAreaY.Value) + Convert.ToInt32(txtAreaHeight.Value) > imgH)
                txtAreaY.Value = imgH - Convert.ToInt32(txtAreaHeight.Value);
            if (Convert.ToInt32(txtAreaY.Value) < 0)
            {
                txtAreaY.Value = 0;
            }
            myRectangle.Y = (Convert.ToInt32(txtAreaY.Value) * imageHeight / imgH) + imageY;
            PicShow.Invalidate();
            isSetting = false;
        }

        /// <summary>
        /// Same right-edge rule as for X, except that the width gives way instead of X. The
        /// watermark rule runs last, so it wins when the two conflict.
        /// </summary>
        private void txtAreaWidth_ValueChanged(object sender, EventArgs e)
        {
            if (isSetting) return;
            int imgW = ParamLists.swfInfo.FrameXmax;
            isSetting = true;
            if (Convert.ToInt32(txtAreaX.Value) + Convert.ToInt32(txtAreaWidth.Value) > imgW)
                txtAreaWidth.Value = imgW - Convert.ToInt32(txtAreaX.Value);
            // With a watermark on, the crop box may not end before the watermark's right edge.
            // E.g. watermark X 100 and width 80 with crop X 50 give a width of at least 130.
            if (IsAddWaterMark && Convert.ToInt32(txtAreaX.Value) + Convert.ToInt32(txtAreaWidth.Value) < Convert.ToInt32(txtWaterMarkX.Value) + Convert.ToInt32(txtWaterMarkWidth.Value))
            {
                txtAreaWidth.Value = Convert.ToInt32(txtWaterMarkX.Value) + Convert.ToInt32(txtWaterMarkWidth.Value) - Convert.ToInt32(txtAreaX.Value);
            }
            // The width needs no imageX offset: 275 units give 99 px with the figures above.
            myRectangle.Width = (Convert.ToInt32(txtAreaWidth.Value) * imageWidth / imgW);
            PicShow.Invalidate();
            isSetting = false;
        }

        /// <summary>
        /// Vertical twin of txtAreaWidth_ValueChanged, against the frame's bottom and the
        /// watermark's bottom edge.
        /// </summary>
        private void txtAreaHeight_ValueChanged(object sender, EventArgs e)
        {
            if (isSetting) return;
            int imgH = ParamLists.swfInfo.FrameYmax;
            isSetting = true;
            if (Convert.ToInt32(txtAreaY.Value) + Convert.ToInt32(txtAreaHeight.Value) > imgH)
                txtAreaHeight.Value = imgH - Convert.ToInt32(txtAreaY.Value);
            // Same rule vertically: the crop box may not end above the watermark's bottom edge.
            if (IsAddWaterMark && Convert.ToInt32(txtAreaY.Value) + Convert.ToInt32(txtAreaHeight.Value) < Convert.ToInt32(txtWaterMarkY.Value) + Convert.ToInt32(txtWaterMarkHeight.Value))
            {
                txtAreaHeight.Value = Convert.ToInt32(txtWaterMarkY.Value) + Convert.ToInt32(txtWaterMarkHeight.Value) - Convert.ToInt32(txtAreaY.Value);
            }
            myRectangle.Height = (Convert.ToInt32(txtAreaHeight.Value) * imageHeight / imgH);
            PicShow.Invalidate();
            isSetting = false;
        }

        /// <summary>
        /// Holds the watermark's X within the crop fields' range and moves myLittleRectangle to
        /// match.
        /// </summary>
        private void txtWaterMarkX_ValueChanged(object sender, EventArgs e)
        {
            if (isSetting) return;
            int imgW = ParamLists.swfInfo.FrameXmax;
            isSetting = true;
            // Keeps the watermark inside the crop box, in frame units. The left-edge clamp runs
            // last, so if the watermark is wider than the crop box, its left edge wins.
            if (Convert.ToInt32(txtWaterMarkX.Value) + Convert.ToInt32(txtWaterMarkWidth.Value) > (Convert.ToInt32(txtAreaWidth.Value) + Convert.ToInt32(txtAreaX.Value)))
                txtWaterMarkX.Value = Convert.ToInt32(txtAreaWidth.Value) + Convert.ToInt32(txtAreaX.Value) - Convert.ToInt32(txtWaterMarkWidth.Value);
            if (Convert.ToInt32(txtWaterMarkX.Value) < Convert.ToInt32(txtAreaX.Value))
            {
                txtWaterMarkX.Value = Convert.ToInt32(txtAreaX.Value);
            }
            // Converted to pixels from the picture origin, like the crop X.
            myLittleRectangle.X = (Convert.ToInt32(txtWaterMarkX.Value) * imageWidth / imgW) + imageX;
            PicShow.Invalidate();
            isSetting = false;
        }

        /// <summary>
        /// Vertical twin of txtWaterMarkX_ValueChanged.
        /// </summary>
        private void txtWaterMarkY_ValueChanged(object sender, EventArgs e)
        {
            if (isSetting) return;
            int imgH = ParamLists.swfInfo.FrameYmax;
            isSetting = true;
            // Same two clamps vertically, with the top-edge clamp winning.
            if (Convert.ToInt32(txtWaterMarkY.Value) + Convert.ToInt32(txtWaterMarkHeight.Value) > (Convert.ToInt32(txtAreaHeight.Value) + Convert.ToInt32(txtAreaY.Value)))
                txtWaterMarkY.Value = (Convert.ToInt32(txtAreaHeight.Value) + Convert.ToInt32(txtAreaY.Value) - Convert.ToInt32(txtWaterMarkHeight.Value));
            if (Convert.ToInt32(txtWaterMarkY.Value) < Convert.ToInt32(txtAreaY.Value))
            {
                txtWaterMarkY.Value = Convert.ToInt32(txtAreaY.Value);
            }
            myLittleRectangle.Y = (Convert.ToInt32(txtWaterMarkY.Value) * imageHeight / imgH) + imageY;
            PicShow.Invalidate();
            isSetting = false;
        }

        /// <summary>
        /// The right-edge cut runs first and the floor of 2 second, so the floor wins when the two
        /// conflict.
        /// </summary>
        private void txtWaterMarkWidth_ValueChanged(object sender, EventArgs e)
        {
            if (isSetting) return;
            int imgW = ParamLists.swfInfo.FrameXmax;
            isSetting = true;
            if (Convert.ToInt32(txtWaterMarkX.Value) + Convert.ToInt32(txtWaterMarkWidth.Value) > (Convert.ToInt32(txtAreaWidth.Value) + Convert.ToInt32(txtAreaX.Value)))
                txtWaterMarkWidth.Value = Convert.ToInt32(txtAreaWidth.Value) + Convert.ToInt32(txtAreaX.Value) - Convert.ToInt32(txtWaterMarkX.Value);
            // The watermark's width never drops below 2 frame units; the height handler applies
            // the same floor.
            if (Convert.ToInt32(txtWaterMarkWidth.Value) < 2)
                txtWaterMarkWidth.Value = 2;
            // E.g. 80 units give 80·198/550 = 28 px.
            myLittleRectangle.Width = Convert.ToInt32(txtWaterMarkWidth.Value) * imageWidth / imgW;
            PicShow.Invalidate();
            isSetting = false;
        }

        /// <summary>
        /// Vertical twin of txtWaterMarkWidth_ValueChanged, measured against the crop box's bottom
        /// edge.
        /// </summary>
        private void txtWaterMarkHeight_ValueChanged(object sender, EventArgs e)
        {
            if (isSetting) return;
            isSetting = true;
            int imgH = ParamLists.swfInfo.FrameYmax;
            if (Convert.ToInt32(txtWaterMarkY.Value) + Convert.ToInt32(txtWaterMarkHeight.Value) > (Convert.ToInt32(txtAreaHeight.Value) + Convert.ToInt32(txtAreaY.Value)))
                txtWaterMarkHeight.Value = Convert.ToInt32(txtAreaHeight.Value) + Convert.ToInt32(txtAreaY.Value) - Convert.ToInt32(txtWaterMarkY.Value);
            if (Convert.ToInt32(txtWaterMarkHeight.Value) < 2)
                txtWaterMarkHeight.Value = 2;
            myLittleRectangle.Height = Convert.ToInt32(txtWaterMarkHeight.Value) * imageHeight / imgH;
            PicShow.Invalidate();
            isSetting = false;
        }

        /// <summary>
        /// Steps txtAreaX up by one through the field, so its ValueChanged handler clamps the value
        /// and moves the box. Nothing happens once the box touches the picture's right edge.
        /// </summary>
        private void CropXUp_Btn_Click(object sender, EventArgs e)
        {
            if (myRectangle.X + myRectangle.Width == (imageX + imageWidth))
                return;

            txtAreaX.UpButton();
            PicShow.Invalidate();
        }

        /// <summary>
        /// Steps down unless the box already sits on the picture's left edge.
        /// </summary>
        private void CropXDown_Btn_Click(object sender, EventArgs e)
        {
            if (myRectangle.X == imageX)
                return;
            txtAreaX.DownButton();
            PicShow.Invalidate();
        }

        /// <summary>
        /// Same as CropXUp_Btn_Click for the bottom edge and txtAreaY.
        /// </summary>
        private void CropYUp_Btn_Click(object sender, EventArgs e)
        {
            if (myRectangle.Y + myRectangle.Height == (imageY + imageHeight))
                return;
            txtAreaY.UpButton();
            PicShow.Invalidate();
        }

        /// <summary>
        /// Steps up the picture unless the box already sits on its top edge.
        /// </summary>
        private void CropYDown_Btn_Click(object sender, EventArgs e)
        {
            if (myRectangle.Y == imageY)
                return;
            txtAreaY.DownButton();
            PicShow.Invalidate();

        }

        /// <summary>
        /// Widening is refused once the box reaches the picture's right edge; otherwise
        /// txtAreaWidth_ValueChanged does the clamping.
        /// </summary>
        private void CropWUp_Btn_Click(object sender, EventArgs e)
        {
            if (myRectangle.X + myRectangle.Width == (imageX + imageWidth))
                return;
            txtAreaWidth.UpButton();
            PicShow.Invalidate();
        }

        private void CropWDown_Btn_Click(object sender, EventArgs e)
        {
            if (myRectangle.X == (imageX))
                return;
            txtAreaWidth.DownButton();
            PicShow.Invalidate();
        }

        /// <summary>
        /// Growing taller is refused once the box reaches the picture's bottom edge.
        /// </summary>
        private void CropHUp_Btn_Click(object sender, EventArgs e)
        {
            if (myRectangle.Y + myRectangle.Height == (imageY + imageHeight))
                return;
            txtAreaHeight.UpButton();
            PicShow.Invalidate();
        }

        private void CropHDown_Btn_Click(object sender, EventArgs e)
        {
            if (myRectangle.Y == imageY)
                return;
            txtAreaHeight.DownButton();
            PicShow.Invalidate();

        }

        /// <summary>
        /// Steps the watermark left unless it already touches the crop box's left edge; the
        /// ValueChanged handler still clamps.
        /// </summary>
        private void WaterXDown_btn_Click(object sender, EventArgs e)
        {
            if (myLittleRectangle.X == myRectangle.X)
                return;
            txtWaterMarkX.DownButton();
            PicShow.Invalidate();
        }

        /// <summary>
        /// Steps right unless the watermark already ends at the crop box's right edge.
        /// </summary>
        private void WaterX_Btn_Click(object sender, EventArgs e)
        {
            if (myLittleRectangle.X + myLittleRectangle.Width == myRectangle.X + myRectangle.Width)
                return;
            txtWaterMarkX.UpButton();
            PicShow.Invalidate();
        }

        /// <summary>
        /// Steps txtWaterMarkY up unless the watermark already reaches the crop box's bottom.
        /// </summary>
        private void WaterYUp_Btn_Click(object sender, EventArgs e)
        {
            if (myLittleRectangle.Y + myLittleRectangle.Height == myRectangle.Y + myRectangle.Height)
                return;
            txtWaterMarkY.UpButton();
            PicShow.Invalidate();
        }

        /// <summary>
        /// Steps txtWaterMarkY down unless the watermark already touches the crop box's top.
        /// </summary>
        private void WaterYDown_Btn_Click(object sender, EventArgs e)
        {
            if (myLittleRectangle.Y == myRectangle.Y)
                return;
            txtWaterMarkY.DownButton();
            PicShow.Invalidate();
        }

        private void WaterWUp_Btn_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(txtWaterMarkX.Text) + myLittleRectangle.Width == myRectangle.Width)
                return;
            txtWaterMarkWidth.UpButton();
            PicShow.Invalidate();
        }

        private void WaterWDown_Btn_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(txtWaterMarkX.Text) + myLittleRectangle.Width == myRectangle.Width)
                return;
            txtWaterMarkWidth.DownButton();
            PicShow.Invalidate();
        }

        private void WaterHUp_Btn_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(txtWaterMarkY.Text) + myLittleRectangle.Height == myRectangle.Height)
                return;
            txtWaterMarkHeight.UpButton();
            PicShow.Invalidate();
        }

        private void WaterHDown_Btn_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(txtWaterMarkY.Text) + myLittleRectangle.Height == myRectangle.Height)
                return;
            txtWaterMarkHeight.DownButton();
            PicShow.Invalidate();
        }

        private void AddText(TextBox txt)
        {
            if (!string.IsNullOrEmpty(txt.Text))
                txt.Text = Convert.ToString(Convert.ToInt32(txt.Text) + 1);
        }

        private void MinText(TextBox txt)
        {
            if (!string.IsNullOrEmpty(txt.Text))
                txt.Text = Convert.ToString(Convert.ToInt32(txt.Text) - 1);
        }

        /// <summary>
        /// Toggles the crop aspect lock. ButtonState doubles as the lock state ("Change" is locked,
        /// "Normal" or null unlocked), and after each change the button is handed to
        /// ElementObject.SetConSkinProChange.
        /// </summary>
        private void SuoDing_Btn_Click(object sender, EventArgs e)
        {
            // A null state counts as unlocked. Locking takes the current width-to-height ratio
            // from the text fields.
            if (SuoDing_Btn.ButtonState == "Normal" || SuoDing_Btn.ButtonState == null)
            {
                SuoDing_Btn.ButtonState = "Change";
                ElementObject xmlEle = new ElementObject();
                xmlEle.IsChange = true;
                xmlEle.ActiveFrm = this;
                xmlEle.SetConSkinProChange(SuoDing_Btn);
                myRectangle.IsRadioPaint = true;
                // Read from the fields' text: 400 and 300 give a ratio of 1.333 for myRectangle.
                myRectangle.RadioScaling = Convert.ToDouble(txtAreaWidth.Text) / Convert.ToDouble(txtAreaHeight.Text);
            }
            else
            {
                SuoDing_Btn.ButtonState = "Normal";
                ElementObject xmlEle = new ElementObject();
                xmlEle.IsChange = true;
                xmlEle.ActiveFrm = this;
                xmlEle.SetConSkinProChange(SuoDing_Btn);
                myRectangle.IsRadioPaint = false;
            }
        }
        /// <summary>
        /// 锁定水印
        /// </summary>
        private void SuoDingWater_Btn_Click(object sender, EventArgs e)
        {
            if (SuoDingWater_Btn.ButtonState == "Normal" || SuoDingWater_Btn.ButtonState == null)
            {
                SuoDingWater_Btn.ButtonState = "Change";
                ElementObject xmlEle = new ElementObject();
                xmlEle.IsChange = true;
                xmlEle.ActiveFrm = this;
                xmlEle.SetConSkinProChange(SuoDingWater_Btn);
                myLittleRectangle.IsRadioPaint = true;
                // The ratio is skipped only when the width field is empty.
                if (!string.IsNullOrEmpty(txtWaterMarkWidth.Text))
                    myLittleRectangle.RadioScaling = Convert.ToDouble(txtWaterMarkWidth.Text) / Convert.ToDouble(txtWaterMarkHeight.Text);
            }
            else
            {
                SuoDingWater_Btn.ButtonState = "Normal";
                ElementObject xmlEle = new ElementObject();
                xmlEle.IsChange = true;
                xmlEle.ActiveFrm = this;
                xmlEle.SetConSkinProChange(SuoDingWater_Btn);
                myLittleRectangle.IsRadioPaint = false;
            }
        }

        /// <summary>
        /// Interval is 1 ms, so the form shows on the first tick after WM_SIZE starts the timer.
        /// </summary>
        private void timerOpacity_Tick(object sender, EventArgs e)
        {
            this.Opacity = 1;
            // One-shot: the timer stops after its first tick.
            this.timerOpacity.Stop();
        }

        #region 计算区域
        private bool IsLittleRect()
        {
            bool flag = false;
            // The watermark takes the gesture when the pointer is inside both boxes (both cursors
            // show SizeAll) or on one of the watermark's edges or corners. Its handles therefore
            // win over the crop box's.
            if (myLittleRectangle.MyCursor == System.Windows.Forms.Cursors.SizeAll && myRectangle.MyCursor == System.Windows.Forms.Cursors.SizeAll)
            {
                flag = true;
            }
            if (myLittleRectangle.MyCursor == System.Windows.Forms.Cursors.SizeNWSE || myLittleRectangle.MyCursor == System.Windows.Forms.Cursors.SizeWE ||
                myLittleRectangle.MyCursor == System.Windows.Forms.Cursors.SizeNESW || myLittleRectangle.MyCursor == System.Windows.Forms.Cursors.SizeNS)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Resets the form cursor, which PicShow_MouseMove had set to a box's cursor.
        /// </summary>
        private void PicShow_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        #endregion
        /// <summary>
        /// Appends each name to the heading in 25-character lines, each ending in "\n\r". A
        /// 60-character path gives two full lines and a last one of 60 % 25 = 10 characters.
        /// </summary>
        private string GetMessageByError(List<string> list, string Message)
        {
            string rValue = Message;
            int length = 0;
            for (int i = 0; i < list.Count; i++)
            {
                // Names under 25 characters stay on one line; exactly 25 goes through the chunking
                // below and also gives one line.
                if (list[i].Length < 25)
                {
                    rValue += list[i] + "\n\r";
                }
                else
                {
                    // The remainder is cut from the end of the string, so it starts where the last
                    // full chunk stopped.
                    length = list[i].Length % 25;
                    if (length == 0)
                    {
                        // Exact multiples: 50 characters give two lines and no remainder line.
                        for (int j = 0; j < list[i].Length / 25; j++)
                        {
                            rValue += list[i].Substring(j * 25, 25) + "\n\r";
                        }
                    }
                    else
                    {
                        for (int j = 0; j < list[i].Length / 25; j++)
                        {
                            rValue += list[i].Substring(j * 25, 25) + "\n\r";
                        }
                        rValue += list[i].Substring(list[i].Length - length, length) + "\n\r";
                    }
                }
            }
            return rValue;
        }
        /// <summary>
        /// 判断文件是否图片格式;
        /// </summary>
        private bool IsPicture(String filePath)
        {
            // Declared outside the try so the finally can close it on every path.
            FileStream fs = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // Closing the reader also closes fs, and closing a FileStream again does no harm.
                BinaryReader r = new BinaryReader(fs);
                string bx = "";//二进制的内容
                byte buffer;
                byte[] b = new byte[2];
                /*
                 * png--89504E47
                 * gif--47494638
                 * jpg--FFD8FF
                 * tif--49492A00
                 * bmp--424D
                 * 非正常----0000
                 */
                buffer = r.ReadByte();
                // Only the first two bytes are read, and they are compared as concatenated decimal
                // strings. A file shorter than two bytes makes ReadByte throw, which the catch
                // turns into false; the finally closes the file then too.
                b[0] = buffer;
                bx = buffer.ToString();
                buffer = r.ReadByte();
                b[1] = buffer;
                bx += buffer.ToString();
                r.Close();
                fs.Close();

                // Only these four headers pass, so a file that the dialog filter offers can still
                // be rejected.
                if (bx == "255216" || bx == "7173" || bx == "6677" || bx == "13780") //jpg-255216 gif-7173 bmp-6677 png-13780
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }
        /// <summary>
        /// Shows pan_crop and hides pan_watermark; Crop_Load also calls it on every Load while
        /// btn_crop is visible.
        /// </summary>
        private void btn_crop_Click(object sender, EventArgs e)
        {
            pan_crop.Visible = true;
            pan_watermark.Visible = false;
            // The disabled tab button marks the panel that is showing.
            btn_crop.Enabled = false;
            btn_watermark.Enabled = true;
        }
        /// <summary>
        /// The opposite switch: shows the watermark panel and makes the crop tab clickable again.
        /// </summary>
        private void btn_watermark_Click(object sender, EventArgs e)
        {
            pan_crop.Visible = false;
            btn_crop.Enabled = true;
            pan_watermark.Visible = true;
            btn_watermark.Enabled = false;
        }

        #endregion

    }
}
