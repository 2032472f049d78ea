using System.Drawing;
using System.Windows.Forms;

namespace daltavik.Controls
{
    /// <summary>
    /// A button drawn with a picture for each state, and an icon beside its text.
    /// </summary>
    public class ImageButton : PaintedButton
    {
        public Image ButtonIcon { get; set; }

        /// <summary>
        /// null or "Normal", or "Change" for the other state of a toggle.
        /// </summary>
        public string ButtonState { get; set; }

        public DialogResult DialogResult { get; set; }
        public Image DisabledImage { get; set; }
        public Image DownImage { get; set; }
        public Image HoverImage { get; set; }
        public Image NormalImage { get; set; }
        public Image UpImage { get; set; }
        public bool ShowIcon { get; set; }

        protected override Image StateImage()
        {
            return (!Enabled ? DisabledImage : IsDown ? DownImage : IsHover ? HoverImage : null) ?? NormalImage ?? UpImage;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowIcon && ButtonIcon != null)
            {
                e.Graphics.DrawImage(ButtonIcon, 2, (Height - ButtonIcon.Height) / 2);
            }
        }

        /// <summary>
        /// As with a Button, a DialogResult other than None is given to the form.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            Form form = FindForm();
            if (DialogResult != DialogResult.None && form != null)
            {
                form.DialogResult = DialogResult;
            }
            base.OnClick(e);
        }
    }
}
