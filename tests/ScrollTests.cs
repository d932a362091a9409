/*
 * Checks the range rules of KScrollProperties on a fresh KScrollableControlBase. It then scrolls a
 * shown control to confirm that Value moves the child controls and the painted vertical thumb.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Xunit;

namespace Tests
{
    public class ScrollTests
    {
        [Fact]
        public void ScrollProperties_ClampStepsAndRefuseValuesOutOfRange()
        {
            KScrollProperties MyScroll = new KScrollableControlBase().VerticalScroll;
            // Negative step sizes are clamped to 0 rather than refused, unlike the out-of-range
            // Value, Minimum and Maximum below.
            MyScroll.LargeChange = -5;
            MyScroll.SmallChange = -1;
            Assert.Equal(0, MyScroll.LargeChange);
            Assert.Equal(0, MyScroll.SmallChange);

            Assert.Throws<ArgumentOutOfRangeException>(() => MyScroll.Value = 101);
            Assert.Throws<ArgumentOutOfRangeException>(() => MyScroll.Value = -1);
            Assert.Throws<ArgumentOutOfRangeException>(() => MyScroll.Minimum = 150);
            Assert.Throws<ArgumentOutOfRangeException>(() => MyScroll.Maximum = -1);
            // After the refused assignments, Value is still 0.
            Assert.Equal(0, MyScroll.Value);
        }

        [Fact]
        public void Value_ScrollsTheContentAndMovesThePaintedThumb()
        {
            using (Form MyForm = new Form())
            {
                KScrollableControlBase MyControl = new KScrollableControlBase();
                MyControl.Size = new Size(100, 100);
                Label MyLabel = new Label();
                MyLabel.Location = new Point(10, 50);
                MyControl.Controls.Add(MyLabel);
                MyForm.Controls.Add(MyControl);
                MyForm.Show();
                MyControl.VerticalScroll.Visible = true;
                MyControl.HorizontalScroll.Visible = true;

                // Vertical 100 moves the label from y 50 to 50 - 100 = -50, and horizontal 5 moves
                // it from x 10 to 5.
                MyControl.VerticalScroll.Value = 100;
                MyControl.HorizontalScroll.Value = 5;
                Assert.Equal(new Point(5, -50), MyLabel.Location);
                Rectangle MyThumb = MyControl.MyVerticalThumbRectangle;
                // At Value 100 the thumb ends just above the horizontal scroll bar and at the
                // client's right edge.
                Assert.Equal(100 - SystemInformation.HorizontalScrollBarHeight, MyThumb.Bottom);
                Assert.Equal(MyControl.ClientSize.Width, MyThumb.Right);

                MyControl.VerticalScroll.Value = 0;
                Assert.Equal(new Point(5, 50), MyLabel.Location);
                Assert.Equal(0, MyControl.MyVerticalThumbRectangle.Top);

                // The thumb is drawn as a raised button on the track.
                Bitmap MyBitmap = new Bitmap(100, 100);
                MyControl.DrawToBitmap(MyBitmap, new Rectangle(0, 0, 100, 100));
                // MyThumb still holds the bottom position from Value = 100. After scrolling back
                // to 0, y = 5 falls on the thumb and the old middle falls on the track, so the two
                // pixels must differ.
                Assert.NotEqual(MyBitmap.GetPixel(MyThumb.Left + 5, 5), MyBitmap.GetPixel(MyThumb.Left + 5, MyThumb.Top + MyThumb.Height / 2));
            }
        }
    }
}
