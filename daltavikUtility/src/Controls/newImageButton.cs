using System.Drawing;

namespace daltavik.Controls
{
    /// <summary>
    /// A picture button that can be shown selected.
    /// </summary>
    public class newImageButton : PaintedButton
    {
        private bool selected;

        public Image DefaultImage { get; set; }
        public Image DisabledImage { get; set; }
        public Image MouseDownImage { get; set; }
        public Image MouseEnterImage { get; set; }
        public Image SelectedImage { get; set; }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                Invalidate();
            }
        }

        protected override bool IsMarked
        {
            get { return selected; }
        }

        protected override Image StateImage()
        {
            return (!Enabled ? DisabledImage : IsDown ? MouseDownImage : selected ? SelectedImage : IsHover ? MouseEnterImage : null) ?? DefaultImage;
        }
    }
}
