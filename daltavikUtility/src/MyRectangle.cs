using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace daltavik.Utility
{
    /// <summary>
    /// A box on a picture, in the picture box's pixels. It tells where the pointer is on it (the
    /// cursor), which gesture the held left button makes, and resizes itself by the grabbed edge
    /// or corner; the caller does the moving.
    /// </summary>
    public class MyRectangle
    {
        [Flags]
        private enum Handle
        {
            None = 0,
            Left = 1,
            Right = 2,
            Top = 4,
            Bottom = 8,
            Inside = 16
        }

        /// <summary>
        /// How far from an edge, in pixels, the pointer still grabs it.
        /// </summary>
        private const int Grip = 4;

        private Handle handle = Handle.None;

        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int MinWidth { get; set; }
        public int MinHeight { get; set; }

        /// <summary>
        /// While IsRadioPaint, resizing keeps width / height at RadioScaling.
        /// </summary>
        public bool IsRadioPaint { get; set; }
        public double RadioScaling { get; set; }

        /// <summary>
        /// Where a press began.
        /// </summary>
        public int DownPointX { get; set; }
        public int DownPointY { get; set; }

        public Cursor MyCursor { get; private set; } = Cursors.Default;
        public bool ChangeSizeMode { get; private set; }
        public bool MoveMode { get; private set; }

        public Rectangle Rect
        {
            get { return new Rectangle(X, Y, Width, Height); }
            set
            {
                X = value.X;
                Y = value.Y;
                Width = value.Width;
                Height = value.Height;
            }
        }

        public void Initialize(int x, int y, int width, int height)
        {
            Rect = new Rectangle(x, y, width, height);
            setAllModeFalse();
        }

        public bool Contains(int x, int y)
        {
            return Rect.Contains(x, y);
        }

        public void setAllModeFalse()
        {
            ChangeSizeMode = false;
            MoveMode = false;
            handle = Handle.None;
            MyCursor = Cursors.Default;
        }

        /// <summary>
        /// Without a button, finds the edge, corner or inside under the pointer and its cursor.
        /// With the left button held, the gesture starts from what the pointer was on when the
        /// button went down: MoveMode inside, ChangeSizeMode on an edge or corner, kept until the
        /// button is released.
        /// </summary>
        public void CheckMouseLocation(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                ChangeSizeMode = false;
                MoveMode = false;
                handle = HandleAt(e.X, e.Y);
                MyCursor = CursorOf(handle);
            }
            else if (!ChangeSizeMode && !MoveMode)
            {
                MoveMode = handle == Handle.Inside;
                ChangeSizeMode = handle != Handle.None && handle != Handle.Inside;
            }
        }

        /// <summary>
        /// Moves the grabbed edges to the pointer, inside bounds and not below MinWidth and
        /// MinHeight; the other edges stay. While IsRadioPaint the dragged side sets the size and
        /// the other follows RadioScaling, and a step that would leave the minimum is refused.
        /// </summary>
        public void ChangeSizeRadio(MouseEventArgs e, Rectangle bounds)
        {
            int left = X, top = Y, right = X + Width, bottom = Y + Height;
            if ((handle & Handle.Left) != 0)
                left = Math.Max(bounds.Left, Math.Min(e.X, right - MinWidth));
            if ((handle & Handle.Right) != 0)
                right = Math.Min(bounds.Right, Math.Max(e.X, left + MinWidth));
            if ((handle & Handle.Top) != 0)
                top = Math.Max(bounds.Top, Math.Min(e.Y, bottom - MinHeight));
            if ((handle & Handle.Bottom) != 0)
                bottom = Math.Min(bounds.Bottom, Math.Max(e.Y, top + MinHeight));
            int width = right - left, height = bottom - top;
            if (IsRadioPaint && RadioScaling > 0)
            {
                int roomWidth = (handle & Handle.Left) != 0 ? right - bounds.Left : bounds.Right - left;
                int roomHeight = (handle & Handle.Top) != 0 ? bottom - bounds.Top : bounds.Bottom - top;
                if ((handle & (Handle.Left | Handle.Right)) == 0)
                    width = (int)(height * RadioScaling);
                else
                    height = (int)(width / RadioScaling);
                if (width > roomWidth)
                {
                    width = roomWidth;
                    height = (int)(width / RadioScaling);
                }
                if (height > roomHeight)
                {
                    height = roomHeight;
                    width = (int)(height * RadioScaling);
                }
                if (width < MinWidth || height < MinHeight)
                    return;
            }
            X = (handle & Handle.Left) != 0 ? right - width : left;
            Y = (handle & Handle.Top) != 0 ? bottom - height : top;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Resizes a box held in pic's own pixels, which may grow up to the edges of pic's parent.
        /// </summary>
        public void ChangeLittleSize(MouseEventArgs e, PictureBox pic)
        {
            ChangeSizeRadio(e, new Rectangle(-pic.Left, -pic.Top, pic.Parent.ClientSize.Width, pic.Parent.ClientSize.Height));
        }

        /// <summary>
        /// Outlines the box with a handle on each corner and edge.
        /// </summary>
        public void Draw(PaintEventArgs e, Color color)
        {
            using (Pen pen = new Pen(color))
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.DrawRectangle(pen, Rect);
                foreach (int x in new int[] { X, X + Width / 2, X + Width })
                {
                    foreach (int y in new int[] { Y, Y + Height / 2, Y + Height })
                    {
                        e.Graphics.FillRectangle(brush, x - 2, y - 2, 5, 5);
                    }
                }
            }
        }

        /// <summary>
        /// Outlines the watermark's box with a dashed line.
        /// </summary>
        public void DrawLittle(PaintEventArgs e, Color color)
        {
            using (Pen pen = new Pen(color))
            {
                pen.DashStyle = DashStyle.Dash;
                e.Graphics.DrawRectangle(pen, Rect);
            }
        }

        private Handle HandleAt(int x, int y)
        {
            if (Width <= 0 || Height <= 0 || x < X - Grip || x > X + Width + Grip || y < Y - Grip || y > Y + Height + Grip)
                return Handle.None;
            Handle h = Handle.None;
            if (Math.Abs(x - X) <= Grip)
                h |= Handle.Left;
            else if (Math.Abs(x - X - Width) <= Grip)
                h |= Handle.Right;
            if (Math.Abs(y - Y) <= Grip)
                h |= Handle.Top;
            else if (Math.Abs(y - Y - Height) <= Grip)
                h |= Handle.Bottom;
            return h == Handle.None ? Handle.Inside : h;
        }

        private static Cursor CursorOf(Handle h)
        {
            switch (h)
            {
                case Handle.Left | Handle.Top:
                case Handle.Right | Handle.Bottom:
                    return Cursors.SizeNWSE;
                case Handle.Right | Handle.Top:
                case Handle.Left | Handle.Bottom:
                    return Cursors.SizeNESW;
                case Handle.Left:
                case Handle.Right:
                    return Cursors.SizeWE;
                case Handle.Top:
                case Handle.Bottom:
                    return Cursors.SizeNS;
                case Handle.Inside:
                    return Cursors.SizeAll;
                default:
                    return Cursors.Default;
            }
        }
    }
}
