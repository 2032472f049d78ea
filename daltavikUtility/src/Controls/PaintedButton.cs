/*
 * Base of the picture buttons: the mouse overrides keep IsHover and IsDown current and repaint,
 * and OnPaint then draws the subclass's StateImage picture, a plain face and border when there is
 * neither picture nor BackgroundImage, and finally FaceText. Subclasses supply StateImage and may
 * change FaceText or IsMarked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace daltavik.Controls
{
    /// <summary>
    /// Base of the project's picture buttons: tracks hover and press and draws the state's
    /// picture, or a plain face and border where the designer gave none, with the text on top.
    /// </summary>
    public abstract class PaintedButton : PictureBox
    {
        /// <summary>
        /// Written only by the mouse overrides below; subclasses read them when choosing a picture.
        /// </summary>
        protected bool IsHover;
        protected bool IsDown;

        /// <summary>
        /// The picture for the current state, or null.
        /// </summary>
        protected abstract Image StateImage();

        /// <summary>
        /// Drawn with the selected look, as a disabled button is.
        /// </summary>
        protected virtual bool IsMarked
        {
            get { return false; }
        }

        protected virtual string FaceText
        {
            get { return Text; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            IsHover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            IsHover = false;
            // Leaving also drops the pressed look, so a press dragged off the button is drawn as
            // normal.
            IsDown = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button counts as a press; a right press clears IsDown.
            IsDown = e.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            IsDown = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image image = StateImage();
            // One pixel smaller than the control because DrawRectangle covers width + 1 pixels: an
            // 80 x 24 control gets a 79 x 23 outline that ends on its last column and row.
            Rectangle face = new Rectangle(0, 0, Width - 1, Height - 1);
            if (image != null)
            {
                e.Graphics.DrawImage(image, ClientRectangle);
            }
            else if (BackgroundImage == null)
            {
                // A disabled or marked button uses the Window face and Highlight border; otherwise
                // pressed wins over hover.
                bool marked = !Enabled || IsMarked;
                Color back = marked ? SystemColors.Window : IsDown ? SystemColors.ControlDark : IsHover ? SystemColors.ControlLight : SystemColors.Control;
                using (SolidBrush brush = new SolidBrush(back))
                using (Pen pen = new Pen(marked ? SystemColors.Highlight : SystemColors.ControlDarkDark))
                {
                    e.Graphics.FillRectangle(brush, face);
                    e.Graphics.DrawRectangle(pen, face);
                }
            }
            // Drawn after the picture or face, so the text sits on top, grey while disabled.
            TextRenderer.DrawText(e.Graphics, FaceText, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            // Called last, so the base painting and any Paint handlers draw above this.
            base.OnPaint(e);
        }
    }
}
