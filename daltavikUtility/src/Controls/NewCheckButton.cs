using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace daltavik.Controls
{
    /// <summary>
    /// A check box whose box is drawn with a picture for each state, ticked (Yes) or not (No);
    /// without pictures it shows the plain box and tick.
    /// </summary>
    public class NewCheckButton : CheckBox
    {
        public NewCheckButton(IContainer container)
        {
            container.Add(this);
        }

        public Image YesBtnNormal { get; set; }
        public Image YesBtnMouseOn { get; set; }
        public Image YesBtnMouseDown { get; set; }
        public Image YesBtnDisabled { get; set; }
        public Image NoBtnNormal { get; set; }
        public Image NoBtnMouseOn { get; set; }
        public Image NoBtnMouseDown { get; set; }
        public Image NoBtnDisabled { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool hover = ClientRectangle.Contains(PointToClient(MousePosition));
            bool down = hover && MouseButtons == MouseButtons.Left;
            Image image = Checked
                ? (!Enabled ? YesBtnDisabled : down ? YesBtnMouseDown : hover ? YesBtnMouseOn : null) ?? YesBtnNormal
                : (!Enabled ? NoBtnDisabled : down ? NoBtnMouseDown : hover ? NoBtnMouseOn : null) ?? NoBtnNormal;
            if (image != null)
            {
                e.Graphics.DrawImage(image, 0, (Height - image.Height) / 2);
            }
        }
    }
}
