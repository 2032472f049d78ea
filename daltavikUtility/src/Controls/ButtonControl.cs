using System.Drawing;

namespace daltavik.Controls
{
    /// <summary>
    /// A small button with a caption, drawn with a picture for each state and a second set of
    /// pictures for its "Change" state.
    /// </summary>
    public class ButtonControl : PaintedButton
    {
        public string ButtonState { get; set; }
        public string Caption { get; set; }
        public bool LabHint { get; set; }
        public Image MouDisabled { get; set; }
        public Image MouDisabledChange { get; set; }
        public Image MouMouseDown { get; set; }
        public Image MouMouseDownChange { get; set; }
        public Image MouMouseOn { get; set; }
        public Image MouMouseOnChange { get; set; }
        public Image MouNormal { get; set; }
        public Image MouNormalChange { get; set; }

        protected override string FaceText
        {
            get { return Caption; }
        }

        protected override Image StateImage()
        {
            bool change = ButtonState == "Change";
            Image image = !Enabled ? (change ? MouDisabledChange : MouDisabled)
                : IsDown ? (change ? MouMouseDownChange : MouMouseDown)
                : IsHover ? (change ? MouMouseOnChange : MouMouseOn) : null;
            return image ?? (change ? MouNormalChange : MouNormal);
        }
    }
}
