using System.Drawing;
using System.Windows.Forms;

namespace daltavik.Controls
{
    /// <summary>
    /// The label of the project's forms.
    /// </summary>
    public class DRMLabel : Label
    {
    }

    /// <summary>
    /// A text box with a border of its own colour.
    /// </summary>
    public class newTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        public Color BorderColor { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    ControlPaint.DrawBorder(g, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
                }
            }
        }
    }
}
