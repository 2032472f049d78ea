/*
 * Checks how a selection box reacts to the pointer and how a slider maps pointer position to a
 * value. Each box test feeds MyRectangle a button-up location through CheckMouseLocation, then a
 * left-button event, and only then calls ChangeSizeRadio, so the order of calls matters. Each test
 * builds its own objects, so no state is shared between tests.
 */
using System.Drawing;
using System.Windows.Forms;
using daltavik.Controls;
using daltavik.Utility;
using Xunit;

namespace daltavik.Tests
{
    public class UtilityTests
    {
        private static MouseEventArgs At(MouseButtons button, int x, int y)
        {
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        [Fact]
        public void PointerOverTheBoxTellsItsHandleAndAnEmptyBoxHasNone()
        {
            MyRectangle box = new MyRectangle();
            box.Initialize(10, 10, 100, 50);
            MyRectangle empty = new MyRectangle();
            empty.Initialize(10, 10, 0, 0);
            // The box spans x 10 to 110 and y 10 to 60, so these points are its centre, top-left
            // corner, top-right corner, 2 pixels inside the left edge, 2 pixels inside the bottom
            // edge, and outside it.
            int[][] points = { new[] { 50, 30 }, new[] { 10, 10 }, new[] { 110, 10 }, new[] { 12, 30 }, new[] { 50, 58 }, new[] { 200, 30 } };
            Cursor[] cursors = { Cursors.SizeAll, Cursors.SizeNWSE, Cursors.SizeNESW, Cursors.SizeWE, Cursors.SizeNS, Cursors.Default };
            for (int i = 0; i < points.Length; i++)
            {
                box.CheckMouseLocation(At(MouseButtons.None, points[i][0], points[i][1]));
                Assert.Equal(cursors[i], box.MyCursor);
            }
            // A zero-size box gives no handle, even at its own corner.
            empty.CheckMouseLocation(At(MouseButtons.None, 10, 10));
            Assert.Equal(Cursors.Default, empty.MyCursor);
        }

        [Fact]
        public void GestureComesFromWhereTheButtonWentDownAndLastsUntilRelease()
        {
            MyRectangle box = new MyRectangle();
            box.Initialize(10, 10, 100, 50);
            box.CheckMouseLocation(At(MouseButtons.None, 50, 30));
            // The press lands on the right edge, but the last button-up position was the centre,
            // so the box expects a move.
            box.CheckMouseLocation(At(MouseButtons.Left, 110, 30));
            Assert.True(box.MoveMode);
            Assert.False(box.ChangeSizeMode);

            box.CheckMouseLocation(At(MouseButtons.None, 110, 30));
            box.CheckMouseLocation(At(MouseButtons.Left, 50, 30));
            Assert.False(box.MoveMode);
            Assert.True(box.ChangeSizeMode);

            // The last button-up position is outside the box, so the next press starts no gesture.
            box.CheckMouseLocation(At(MouseButtons.None, 300, 300));
            box.CheckMouseLocation(At(MouseButtons.Left, 50, 30));
            Assert.False(box.MoveMode || box.ChangeSizeMode);
        }

        [Fact]
        public void ResizeStaysInsideTheBoundsAndAboveTheMinimum()
        {
            MyRectangle box = new MyRectangle();
            box.Initialize(10, 10, 100, 50);
            box.MinWidth = 20;
            box.MinHeight = 10;
            box.CheckMouseLocation(At(MouseButtons.None, 110, 60));
            box.CheckMouseLocation(At(MouseButtons.Left, 110, 60));
            // Dragging the bottom-right corner past the 200 by 100 bounds stops at 200 - 10 = 190
            // wide and 100 - 10 = 90 high.
            box.ChangeSizeRadio(At(MouseButtons.Left, 500, 500), new Rectangle(0, 0, 200, 100));
            Assert.Equal(new Rectangle(10, 10, 190, 90), box.Rect);
            // Dragging the corner back to the origin stops at the minimum of 20 by 10.
            box.ChangeSizeRadio(At(MouseButtons.Left, 0, 0), new Rectangle(0, 0, 200, 100));
            Assert.Equal(new Rectangle(10, 10, 20, 10), box.Rect);

            box.Initialize(10, 10, 100, 50);
            box.CheckMouseLocation(At(MouseButtons.None, 10, 30));
            box.CheckMouseLocation(At(MouseButtons.Left, 10, 30));
            // The left edge stops at 0 and the right edge stays at 110, so the width becomes 110
            // and the height stays 50.
            box.ChangeSizeRadio(At(MouseButtons.Left, -40, 0), new Rectangle(0, 0, 200, 100));
            Assert.Equal(new Rectangle(0, 10, 110, 50), box.Rect);
        }

        [Fact]
        public void LockedRatioIsKeptAndBoundedByTheRoomLeft()
        {
            MyRectangle box = new MyRectangle();
            box.Initialize(10, 10, 100, 50);
            box.IsRadioPaint = true;
            box.RadioScaling = 2;
            box.CheckMouseLocation(At(MouseButtons.None, 110, 30));
            box.CheckMouseLocation(At(MouseButtons.Left, 110, 30));
            // With ratio 2, a width of 70 - 10 = 60 gives a height of 60 / 2 = 30.
            box.ChangeSizeRadio(At(MouseButtons.Left, 70, 30), new Rectangle(0, 0, 300, 100));
            Assert.Equal(new Rectangle(10, 10, 60, 30), box.Rect);
            // A width of 280 would need a height of 140, but only 100 - 10 = 90 is left, so the
            // height is 90 and the width is 180.
            box.ChangeSizeRadio(At(MouseButtons.Left, 290, 30), new Rectangle(0, 0, 300, 100));
            Assert.Equal(new Rectangle(10, 10, 180, 90), box.Rect);
        }

        [Fact]
        public void SliderFollowsTheMouseWithinItsRangeAndReportsEachChange()
        {
            PlayProgressBar bar = new PlayProgressBar();
            bar.MaxValue = 255;
            bar.ElementOffset_X = 10;
            bar.ProgressWidth = 68;
            bar.CanChangeProgressByMouse = true;
            bar.AlwayChangeValue = true;
            int changes = 0;
            bar.ValueChanged += delegate { changes++; };

            // The track starts at x 10 and is 68 wide, so x 44 is 34 / 68 of the range, and 255 *
            // 0.5 is truncated to 127.
            Ui.Mouse(bar, "OnMouseDown", MouseButtons.Left, 44, 9);
            Assert.Equal(127, bar.Value);
            Ui.Mouse(bar, "OnMouseMove", MouseButtons.Left, 200, 9);
            Assert.Equal(255, bar.Value);
            Ui.Mouse(bar, "OnMouseUp", MouseButtons.Left, 200, 9);
            // After the button is released, a move with no button pressed leaves the value
            // unchanged.
            Ui.Mouse(bar, "OnMouseMove", MouseButtons.None, 10, 9);
            Assert.Equal(255, bar.Value);
            // Only the press and the drag raise ValueChanged; the release and the later idle move
            // do not.
            Assert.Equal(2, changes);
        }
    }
}
