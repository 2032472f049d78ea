/*
 * A borderless notice window that shows one of three step pictures at a time and cycles through
 * them until the user picks one or presses OK. The timer, the step buttons and SetControlVisible
 * all share CurrStep: the tick handler moves it forward every 30 ticks, a button click stops the
 * timer and sets it from the button's Tag, and SetControlVisible shows the matching panel and
 * highlights the matching button. OK stops the timer, closes the form and stores the checkbox
 * choice in ParamLists.IsShowConvertMessage. Pressing the left mouse button on the background or
 * on MainImage drags the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using daltavik.Utility.XSwfPlayerforWin;
using daltavik.Utitlity.Win32Api;
using daltavik.Utility;
using daltavik.Controls;

namespace daltavik.client
{
	public class ShowConvertMsg : Form
	{
		/// <summary>
		/// Only stores a value; OK_Btn_Click reads Showagain_CheckBox.Checked, not this property.
		/// </summary>
		public bool IsChecked
		{
			get
			{
				return this._isChecked;
			}
			set
			{
				this._isChecked = value;
			}
		}

		public bool ShowCheckBox
		{
			get
			{
				return this._showCheckBox;
			}
			set
			{
				this._showCheckBox = value;
			}
		}

		/// <summary>
		/// pic_main_MouseDown checks this before dragging, so setting it to false keeps the window
		/// in place.
		/// </summary>
		public bool CanMove
		{
			get
			{
				return this._canMove;
			}
			set
			{
				this._canMove = value;
			}
		}

		private bool _canMove = true;

		public ShowConvertMsg()
		{
			this.InitializeComponent();
			// Takes icon index 0 from the running executable, so the window shows the
			// application's own icon.
			base.Icon = Icon.FromHandle(ParamLists.ExtractIcon(0, Application.ExecutablePath, 0));
			base.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			base.SetStyle(ControlStyles.DoubleBuffer, true);
			base.SetStyle(ControlStyles.UserPaint, true);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			Fun fun = new Fun();
			fun.SetRangFrm(this);
			ElementObject elementObject = new ElementObject();
			elementObject.CurrLangStr = "en_us";
			elementObject.ActiveFrm = this;
			fun.ChangLang(this, "");
			// Transparent backgrounds show their parent, so these controls are moved onto
			// MainImage to draw over its picture instead of the form.
			this.Title_Lab.Parent = this.MainImage;
			this.Step1_Button.Parent = this.MainImage;
			this.Step2_Button.Parent = this.MainImage;
			this.Step3_Button.Parent = this.MainImage;
			this.Step1_Pan.Parent = this.MainImage;
			this.Step2_Pan.Parent = this.MainImage;
			this.Step3_Pan.Parent = this.MainImage;
			this.Step1_Pan.SetDoubleBuffered(true);
			this.Step2_Pan.SetDoubleBuffered(true);
			this.Step3_Pan.SetDoubleBuffered(true);
			this.Showagain_CheckBox.Parent = this.MainImage;
			// Shows the starting CurrStep of 1 alone.
			this.SetControlVisible(this.CurrStep);
		}

		/// <summary>
		/// Choosing a step stops the timer, so automatic cycling ends for good once the user picks
		/// one. Clicking the step already shown does nothing. Each button's Tag must hold "1", "2"
		/// or "3" for int.Parse.
		/// </summary>
		private void Step_Button_Click(object sender, EventArgs e)
		{
			newImageButton stepButton = sender as newImageButton;
			// Compares the text of both values, so a Tag of "2" matches a CurrStep of 2 without
			// parsing.
			if (stepButton.Tag.ToString() != this.CurrStep.ToString())
			{
				this.timerStep.Stop();
				this.CurrStep = int.Parse(stepButton.Tag.ToString());
				this.SetControlVisible(this.CurrStep);
				return;
			}
		}

		private void SetControlVisible(int Step)
		{
			if (base.InvokeRequired)
			{
				// The call made on the UI thread receives the current CurrStep, not the Step
				// argument passed in.
				base.Invoke(new Action<int>(this.SetControlVisible), new object[]
				{
					this.CurrStep
				});
				return;
			}
			// Any step outside 1 to 3 leaves the panels and buttons as they are.
			switch (Step)
			{
			case 1:
				this.Step1_Pan.Visible = true;
				this.Step3_Pan.Visible = false;
				this.Step2_Pan.Visible = false;
				this.Step1_Button.Selected = true;
				this.Step2_Button.Selected = false;
				this.Step3_Button.Selected = false;
				return;
			case 2:
				this.Step2_Pan.Visible = true;
				this.Step3_Pan.Visible = false;
				this.Step1_Pan.Visible = false;
				this.Step2_Button.Selected = true;
				this.Step1_Button.Selected = false;
				this.Step3_Button.Selected = false;
				return;
			case 3:
				this.Step3_Pan.Visible = true;
				this.Step1_Pan.Visible = false;
				this.Step2_Pan.Visible = false;
				this.Step3_Button.Selected = true;
				this.Step1_Button.Selected = false;
				this.Step2_Button.Selected = false;
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// The form has no border, so this lets it be dragged by its background or by MainImage.
		/// Capture is released first so the system move can take the mouse.
		/// </summary>
		private void pic_main_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.CanMove && e.Button == MouseButtons.Left)
			{
				NativeMethods.ReleaseCapture();
				// Sending this system command hands the drag to Windows' own window-move loop,
				// which then follows the mouse.
				NativeMethods.SendMessage(base.TopLevelControl.Handle, WindowsMessage.WM_SYSCOMMAND, 61458, 0);
			}
		}

		private void OK_Btn_Click(object sender, EventArgs e)
		{
			// Stopping first keeps any further tick from switching panels while the form closes.
			this.timerStep.Stop();
			base.Close();
			// Ticking the box turns the notice off for later conversions.
			ParamLists.IsShowConvertMessage = !this.Showagain_CheckBox.Checked;
		}

		/// <summary>
		/// Without an Interval set in InitializeComponent, the WinForms timer ticks every 100 ms,
		/// so 30 ticks is about 3 s per step. CurrStep wraps from 3 back to 1.
		/// </summary>
		private void timerStep_Tick(object sender, EventArgs e)
		{
			this.count++;
			if (this.count >= 30)
			{
				// Example: with CurrStep 3, the 30th tick makes it 4, which wraps to 1, so step 1
				// is shown.
				this.CurrStep++;
				if (this.CurrStep > 3)
				{
					this.CurrStep = 1;
				}
				this.SetControlVisible(this.CurrStep);
				// Resetting count only after a switch gives each step a full 30 ticks.
				this.count = 0;
			}
		}

		private void ShowConvertMsg_Load(object sender, EventArgs e)
		{
			// Starting here rather than in the constructor makes cycling begin only once the form
			// loads.
			this.timerStep.Start();
		}

		protected override void Dispose(bool disposing)
		{
			// components owns timerStep and Showagain_CheckBox, so disposing it also releases the
			// timer.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.Title_Lab = new Label();
			this.MainImage = new PictureBox();
			this.OK_Btn = new ImageButton();
			this.Showagain_CheckBox = new NewCheckButton(this.components);
			this.Step2_Button = new newImageButton();
			this.Step3_Button = new newImageButton();
			this.Step1_Button = new newImageButton();
			this.timerStep = new Timer(this.components);
			this.Step1_Pan = new PictureBox();
			this.Step2_Pan = new PictureBox();
			this.Step3_Pan = new PictureBox();
			((ISupportInitialize)this.MainImage).BeginInit();
			((ISupportInitialize)this.OK_Btn).BeginInit();
			((ISupportInitialize)this.Step1_Pan).BeginInit();
			((ISupportInitialize)this.Step2_Pan).BeginInit();
			((ISupportInitialize)this.Step3_Pan).BeginInit();
			base.SuspendLayout();
			this.Title_Lab.AutoSize = true;
			this.Title_Lab.BackColor = Color.Transparent;
			this.Title_Lab.Location = new Point(13, 13);
			this.Title_Lab.Name = "Title_Lab";
			this.Title_Lab.Size = new Size(71, 12);
			this.Title_Lab.TabIndex = 3;
			this.Title_Lab.Text = "Information";
			this.MainImage.BackColor = SystemColors.Control;
			this.MainImage.Location = new Point(175, 8);
			this.MainImage.Name = "MainImage";
			this.MainImage.Size = new Size(145, 47);
			this.MainImage.TabIndex = 9;
			this.MainImage.TabStop = false;
			this.MainImage.MouseDown += new MouseEventHandler(this.pic_main_MouseDown);
			this.OK_Btn.BackColor = Color.Transparent;
			this.OK_Btn.ButtonIcon = null;
			this.OK_Btn.ButtonState = null;
			this.OK_Btn.DialogResult = DialogResult.None;
			this.OK_Btn.DisabledImage = null;
			this.OK_Btn.DownImage = null;
			this.OK_Btn.HoverImage = null;
			this.OK_Btn.Location = new Point(307, 242);
			this.OK_Btn.Name = "OK_Btn";
			this.OK_Btn.NormalImage = null;
			this.OK_Btn.ShowIcon = false;
			this.OK_Btn.Size = new Size(73, 31);
			this.OK_Btn.TabIndex = 11;
			this.OK_Btn.TabStop = false;
			this.OK_Btn.Text = "OK";
			this.OK_Btn.UpImage = null;
			this.OK_Btn.Click += new EventHandler(this.OK_Btn_Click);
			this.Showagain_CheckBox.AutoSize = true;
			this.Showagain_CheckBox.BackColor = Color.Transparent;
			this.Showagain_CheckBox.FlatStyle = FlatStyle.Flat;
			this.Showagain_CheckBox.Location = new Point(15, 241);
			this.Showagain_CheckBox.Name = "Showagain_CheckBox";
			this.Showagain_CheckBox.NoBtnDisabled = null;
			this.Showagain_CheckBox.NoBtnMouseDown = null;
			this.Showagain_CheckBox.NoBtnMouseOn = null;
			this.Showagain_CheckBox.NoBtnNormal = null;
			this.Showagain_CheckBox.Size = new Size(213, 16);
			this.Showagain_CheckBox.TabIndex = 10;
			this.Showagain_CheckBox.Text = "Don't show me this message again";
			this.Showagain_CheckBox.UseVisualStyleBackColor = false;
			this.Showagain_CheckBox.YesBtnDisabled = null;
			this.Showagain_CheckBox.YesBtnMouseDown = null;
			this.Showagain_CheckBox.YesBtnMouseOn = null;
			this.Showagain_CheckBox.YesBtnNormal = null;
			this.Step2_Button.BackColor = SystemColors.ActiveCaptionText;
			this.Step2_Button.DefaultImage = null;
			this.Step2_Button.DisabledImage = null;
			this.Step2_Button.Location = new Point(134, 195);
			this.Step2_Button.MouseDownImage = null;
			this.Step2_Button.MouseEnterImage = null;
			this.Step2_Button.Name = "Step2_Button";
			this.Step2_Button.Selected = false;
			this.Step2_Button.SelectedImage = null;
			this.Step2_Button.Size = new Size(70, 30);
			this.Step2_Button.TabIndex = 8;
			this.Step2_Button.Tag = "2";
			this.Step2_Button.Click += new EventHandler(this.Step_Button_Click);
			this.Step3_Button.BackColor = SystemColors.ActiveCaptionText;
			this.Step3_Button.DefaultImage = null;
			this.Step3_Button.DisabledImage = null;
			this.Step3_Button.Location = new Point(210, 195);
			this.Step3_Button.MouseDownImage = null;
			this.Step3_Button.MouseEnterImage = null;
			this.Step3_Button.Name = "Step3_Button";
			this.Step3_Button.Selected = false;
			this.Step3_Button.SelectedImage = null;
			this.Step3_Button.Size = new Size(70, 30);
			this.Step3_Button.TabIndex = 7;
			this.Step3_Button.Tag = "3";
			this.Step3_Button.Click += new EventHandler(this.Step_Button_Click);
			this.Step1_Button.BackColor = SystemColors.ActiveCaptionText;
			this.Step1_Button.DefaultImage = null;
			this.Step1_Button.DisabledImage = null;
			this.Step1_Button.Location = new Point(58, 195);
			this.Step1_Button.MouseDownImage = null;
			this.Step1_Button.MouseEnterImage = null;
			this.Step1_Button.Name = "Step1_Button";
			this.Step1_Button.Selected = false;
			this.Step1_Button.SelectedImage = null;
			this.Step1_Button.Size = new Size(70, 30);
			this.Step1_Button.TabIndex = 6;
			this.Step1_Button.Tag = "1";
			this.Step1_Button.Click += new EventHandler(this.Step_Button_Click);
			this.timerStep.Tick += new EventHandler(this.timerStep_Tick);
			this.Step1_Pan.BackColor = Color.Transparent;
			this.Step1_Pan.Location = new Point(28, 58);
			this.Step1_Pan.Name = "Step1_Pan";
			this.Step1_Pan.Size = new Size(100, 94);
			this.Step1_Pan.TabIndex = 12;
			this.Step1_Pan.TabStop = false;
			this.Step2_Pan.BackColor = Color.Transparent;
			this.Step2_Pan.Location = new Point(134, 61);
			this.Step2_Pan.Name = "Step2_Pan";
			this.Step2_Pan.Size = new Size(100, 94);
			this.Step2_Pan.TabIndex = 12;
			this.Step2_Pan.TabStop = false;
			this.Step3_Pan.BackColor = Color.Transparent;
			this.Step3_Pan.Location = new Point(252, 58);
			this.Step3_Pan.Name = "Step3_Pan";
			this.Step3_Pan.Size = new Size(100, 94);
			this.Step3_Pan.TabIndex = 12;
			this.Step3_Pan.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(452, 296);
			base.Controls.Add(this.Step3_Pan);
			base.Controls.Add(this.Step2_Pan);
			base.Controls.Add(this.Step1_Pan);
			base.Controls.Add(this.OK_Btn);
			base.Controls.Add(this.Showagain_CheckBox);
			base.Controls.Add(this.MainImage);
			base.Controls.Add(this.Step2_Button);
			base.Controls.Add(this.Step3_Button);
			base.Controls.Add(this.Step1_Button);
			base.Controls.Add(this.Title_Lab);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "ShowConvertMsg";
			this.Text = "ShowConvertMsg";
			base.Load += new EventHandler(this.ShowConvertMsg_Load);
			base.MouseDown += new MouseEventHandler(this.pic_main_MouseDown);
			((ISupportInitialize)this.MainImage).EndInit();
			((ISupportInitialize)this.OK_Btn).EndInit();
			((ISupportInitialize)this.Step1_Pan).EndInit();
			((ISupportInitialize)this.Step2_Pan).EndInit();
			((ISupportInitialize)this.Step3_Pan).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private bool _isChecked;

		private bool _showCheckBox;

		/// <summary>
		/// Starts at 1 and stays within 1 to 3, because both the tick wrap and the button Tags keep
		/// it there.
		/// </summary>
		private int CurrStep = 1;

		/// <summary>
		/// Counts ticks since the last step change; only timerStep_Tick changes it.
		/// </summary>
		private int count;

		private IContainer components;

		private Label Title_Lab;

		private newImageButton Step1_Button;

		private newImageButton Step3_Button;

		private newImageButton Step2_Button;

		private PictureBox MainImage;

		private NewCheckButton Showagain_CheckBox;

		private ImageButton OK_Btn;

		private Timer timerStep;

		private PictureBox Step1_Pan;

		private PictureBox Step2_Pan;

		private PictureBox Step3_Pan;
	}
}
