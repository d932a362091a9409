/*
 * Drives a KRichToolTip attached to a button on a real, shown form, and checks its popup end to
 * end: the show delay and duration, closing on mouse leave, disabled and empty items, replacing an
 * item, the style's serialization state, painting per visual style and scheme, and right-to-left
 * layout. Tests raise mouse events through reflection with Raise. They pump the message loop with
 * PumpUntil so that anything driven by that loop can advance while they wait. Popup reads the
 * item's private popup control so a test can measure it, and PaintPopup shows that control, paints
 * it into a bitmap and hides it again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A KRichToolTip on a button of a shown form, as a program uses it.
    /// </summary>
    public class RichToolTipTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own form, button and tooltip, because xUnit builds a new instance of
        /// the class for every test and calls Dispose after it.
        /// </summary>
        private Form MyForm = new Form();
        private Button MyButton = new Button();
        private KRichToolTip MyToolTip = AboutScreen.CreateClosingAbout(() => new KRichToolTip());

        /// <summary>
        /// The form is shown at a fixed screen position so that the button has a handle and real
        /// screen coordinates. The child label gives tests a control inside the button for the
        /// pointer to move onto.
        /// </summary>
        public RichToolTipTests()
        {
            MyForm.StartPosition = FormStartPosition.Manual;
            MyForm.Location = new Point(300, 300);
            MyButton.Size = new Size(100, 30);
            MyButton.Controls.Add(new Label { Size = new Size(20, 10) });
            MyForm.Controls.Add(MyButton);
            MyForm.Show();
            // A 50 ms show delay keeps the waits in PumpUntil short.
            MyToolTip.ShowDelay = 50;
            // Moves the real cursor to screen point (5, 5), well away from the form at (300, 300),
            // so the pointer is not over the button while tests raise mouse events themselves.
            Cursor.Position = new Point(5, 5);
        }

        /// <summary>
        /// The tooltip is disposed before the form that holds the button it is attached to.
        /// </summary>
        public void Dispose()
        {
            MyToolTip.Dispose();
            MyForm.Dispose();
        }

        /// <summary>
        /// Attaches an item with header, middle and footer text and no images. The dividers
        /// argument sets both the header and the footer divider flag. Tests poll the returned
        /// item's IsToolTipShowing.
        /// </summary>
        private KRichToolTipItem SetItem(bool dividers)
        {
            KRichToolTipItem MyItem = new KRichToolTipItem("Header", null, "Middle text", null, "Footer", null, dividers, dividers);
            MyToolTip.SetRichToolTip(MyButton, MyItem);
            return MyItem;
        }

        /// <summary>
        /// Pumps in 5 ms steps until the condition holds or the time runs out, then returns the
        /// condition's final value. A false result therefore means it never became true in time.
        /// Assert.False(PumpUntil(shown, 300)) checks that nothing appears within 300 ms.
        /// </summary>
        private static bool PumpUntil(Func<bool> condition, int milliseconds)
        {
            DateTime MyEnd = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < MyEnd)
            {
                // Processes pending window messages on this thread, so message-driven work can run
                // while the test waits.
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return condition();
        }

        /// <summary>
        /// Calls a protected Control method such as OnMouseEnter through reflection, passing
        /// EventArgs.Empty. This fires the event without moving the real cursor.
        /// </summary>
        private static void Raise(Control control, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static Control Popup(KRichToolTipItem item)
        {
            // Reads the item's private MyToolTipControl field. The tests expect it to be null once
            // the tooltip has closed.
            return (Control)typeof(KRichToolTipItem).GetField("MyToolTipControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
        }

        [Fact]
        public void MouseEnter_ShowsAfterDelayAtMeasuredSize_ThenClosesAfterDuration()
        {
            // A 300 ms duration lets the first popup close by itself within the 2 s wait.
            MyToolTip.ShowDuration = 300;
            KRichToolTipItem MyItem = SetItem(false);
            Raise(MyButton, "OnMouseEnter");
            // The popup is still hidden right after the enter, because showing waits for
            // ShowDelay.
            Assert.False(MyItem.IsToolTipShowing);
            Assert.True(PumpUntil(() => MyItem.IsToolTipShowing, 2000));
            // Size with all three texts and no dividers, the baseline for the comparison below.
            Size MyPlainSize = Popup(MyItem).Size;
            Assert.True(PumpUntil(() => !MyItem.IsToolTipShowing, 2000));
            Assert.Null(Popup(MyItem));

            MyItem.HeaderDividerVisible = true;
            MyItem.FooterDividerVisible = true;
            MyItem.FooterText = string.Empty;
            // A longer duration keeps the second popup open through the measurement and the
            // child-enter check.
            MyToolTip.ShowDuration = 2000;
            Raise(MyButton, "OnMouseEnter");
            Assert.True(PumpUntil(() => MyItem.IsToolTipShowing, 2000));
            Size MyDividerSize = Popup(MyItem).Size;
            using (Graphics MyGraphics = MyButton.CreateGraphics())
            {
                TextStyle MyFooterStyle = (TextStyle)MyToolTip.ToolTipStyle.FooterTextStyle.Clone();
                MyFooterStyle.Text = "Footer";
                // The footer band is the measured height of "Footer" in the tooltip's footer
                // style, plus 4.
                int MyFooterBand = MyFooterStyle.MeasureString(MyGraphics, RightToLeft.No).ToSize().Height + 4;
                // The two dividers add 10 pixels in total, and emptying the footer removes its
                // band. With a 13 px footer text the band is 17, so a 100 px plain popup becomes
                // 100 + 10 - 17 = 93.
                Assert.Equal(MyPlainSize.Height + 10 - MyFooterBand, MyDividerSize.Height);
            }
            Assert.Equal(MyPlainSize.Width, MyDividerSize.Width);

            // The pointer moves on from the button onto a child of it while the tooltip shows.
            Raise(MyButton.Controls[0], "OnMouseEnter");
            // The tooltip must stay showing for 300 ms of pumping after the child is entered.
            Assert.False(PumpUntil(() => !MyItem.IsToolTipShowing, 300));
            // Hidden explicitly because the 2 s duration is still running.
            MyToolTip.Hide(MyButton);
        }

        [Fact]
        public void DropDown_FadesWithoutShadow_ClosesAndOpensAgain()
        {
            // The drop-down is opened and closed twice, to show that it reopens after an animated
            // close.
            DropDownContainer MyDropDown = new DropDownContainer(MyForm);
            MyDropDown.AnimationType = DropDownAnimationType.OnOpeningAndClosing;
            int MyClosed = 0;
            MyDropDown.DropDownClosed += delegate { MyClosed++; };
            for (int MyTime = 1; MyTime <= 2; MyTime++)
            {
                // Anchored to the button's child label at screen point (320, 340).
                MyDropDown.ShowDropDown(MyButton.Controls[0], new Point(320, 340), 255);
                Assert.True(PumpUntil(() => MyDropDown.IsOpened, 2000));
                MyDropDown.CloseDropDown();
                // DropDownClosed must fire once per close, so the counter equals the loop index
                // after each round. A failed reopen or a duplicate event breaks that count.
                Assert.True(PumpUntil(() => MyClosed == MyTime, 2000));
            }
            MyDropDown.Dispose();
        }

        [Fact]
        public void MouseLeaveOutsideControl_ClosesAndCleansUp()
        {
            KRichToolTipItem MyItem = SetItem(false);
            Raise(MyButton, "OnMouseEnter");
            Assert.True(PumpUntil(() => MyItem.IsToolTipShowing, 2000));
            Raise(MyButton, "OnMouseLeave");
            // Closing is checked right away, without pumping: the item is hidden and its popup
            // released before OnMouseLeave returns.
            Assert.False(MyItem.IsToolTipShowing);
            Assert.Null(Popup(MyItem));
        }

        [Fact]
        public void DisabledToolTipOrEmptyItem_ShowsNothing()
        {
            KRichToolTipItem MyItem = SetItem(false);
            MyToolTip.Enabled = false;
            Raise(MyButton, "OnMouseEnter");
            // While the tooltip is disabled, nothing shows within 300 ms.
            Assert.False(PumpUntil(() => MyItem.IsToolTipShowing, 300));

            MyToolTip.Enabled = true;
            // An item made with the parameterless constructor has no content, so it shows nothing
            // even when the tooltip is enabled.
            MyToolTip.SetRichToolTip(MyButton, new KRichToolTipItem());
            Raise(MyButton, "OnMouseEnter");
            Assert.False(PumpUntil(() => MyToolTip.GetRichToolTip(MyButton).IsToolTipShowing, 300));
        }

        [Fact]
        public void ShowAndHide_OpenAfterDelayAndClose()
        {
            KRichToolTipItem MyItem = SetItem(false);
            // Show at an explicit screen point still waits for the show delay, while Hide closes
            // the popup at once.
            MyToolTip.Show(MyButton, new Point(320, 340));
            Assert.False(MyItem.IsToolTipShowing);
            Assert.True(PumpUntil(() => MyItem.IsToolTipShowing, 2000));
            MyToolTip.Hide(MyButton);
            Assert.False(MyItem.IsToolTipShowing);
        }

        [Fact]
        public void ReplacingItem_DetachesTheOldOne()
        {
            KRichToolTipItem MyOldItem = SetItem(false);
            SetItem(false);
            Raise(MyButton, "OnMouseEnter");
            // Only the first item is polled. After a second item is set on the same button,
            // entering the button must not show the first item.
            Assert.False(PumpUntil(() => MyOldItem.IsToolTipShowing, 300));
        }

        [Fact]
        public void NewToolTipStyle_IsDefaultUntilItsSchemeChanges()
        {
            // A new tooltip reports nothing to serialize for its style until the style's
            // Office2007Scheme is changed.
            Assert.False(MyToolTip.ShouldSerializeToolTipStyle());
            MyToolTip.ToolTipStyle.Office2007Scheme = Office2007Schemes.ClassicBlue;
            Assert.True(MyToolTip.ShouldSerializeToolTipStyle());
        }

        /// <summary>
        /// Calls the item's OnPaint directly with a bitmap Graphics, the popup's client rectangle
        /// and the popup's outline path, so the pixels can be read back. The popup is hidden again
        /// before returning, so every call starts from a closed tooltip.
        /// </summary>
        private Bitmap PaintPopup(KRichToolTipItem item)
        {
            MyToolTip.Show(MyButton, new Point(320, 340));
            Assert.True(PumpUntil(() => item.IsToolTipShowing, 2000));
            Control MyPopup = Popup(item);
            Bitmap MyBitmap = new Bitmap(MyPopup.Width, MyPopup.Height);
            using (Graphics MyGraphics = Graphics.FromImage(MyBitmap))
                item.OnPaint(new PaintEventArgs(MyGraphics, MyPopup.ClientRectangle), MyPopup.ClientRectangle, ((KRichToolTipInternalControl)MyPopup).MyGraphicsPath);
            MyToolTip.Hide(MyButton);
            return MyBitmap;
        }

        private static void AssertNear(Color expected, Color actual)
        {
            // Colours match when the summed R, G and B differences stay under 30, and alpha is
            // ignored. For example, (200, 210, 220) against (210, 215, 230) differs by 10 + 5 + 10
            // = 25 and passes.
            Assert.True(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B) < 30, expected + " != " + actual);
        }

        [Fact]
        public void Popup_PaintsEachVisualStyleAndScheme()
        {
            KRichToolTipItem MyItem = SetItem(true);
            // With the middle text empty, only the header and footer remain, each with its
            // divider.
            MyItem.MiddleText = string.Empty;
            foreach (Office2007Schemes MyScheme in new Office2007Schemes[] { Office2007Schemes.ModernBlue, Office2007Schemes.ClassicSilver, Office2007Schemes.ModernBlack })
            {
                MyToolTip.ToolTipStyle.Office2007Scheme = MyScheme;
                // Picks the palette class the painted pixels are compared with, one per scheme
                // tested.
                IOffice2007Colors MyColors = MyScheme == Office2007Schemes.ModernBlue ? new Office2007BlueColors() : MyScheme == Office2007Schemes.ClassicSilver ? (IOffice2007Colors)new Office2007SilverColors() : new Office2007BlackColors();
                Bitmap MyBitmap = PaintPopup(MyItem);
                // Three pixels in from the bottom-right corner must carry the background
                // gradient's end colour. The left edge at mid-height must carry the border colour.
                AssertNear(MyColors.SuperTipBackgroundGradientEnd, MyBitmap.GetPixel(MyBitmap.Width - 3, MyBitmap.Height - 3));
                AssertNear(MyColors.SuperTipBorder, MyBitmap.GetPixel(0, MyBitmap.Height / 2));
            }
            MyToolTip.ToolTipStyle.VisualStyle = ControlVisualStyles.Office2003;
            Bitmap MyOffice2003 = PaintPopup(MyItem);
            // Scans the middle column from y = 2 to Height - 3 for the first pixel that is exactly
            // the Office2003 MenuBorder colour. First throws if no such pixel exists.
            int MyDividerY = Enumerable.Range(2, MyOffice2003.Height - 4).First(y => MyOffice2003.GetPixel(MyOffice2003.Width / 2, y).ToArgb() == Office2003Colors.MenuBorder.ToArgb());
            // That pixel must lie at or below y = 5 and no lower than half the height.
            Assert.InRange(MyDividerY, 5, MyOffice2003.Height / 2);

            MyToolTip.ToolTipStyle.VisualStyle = ControlVisualStyles.Custom;
            MyToolTip.ToolTipStyle.BackgroundStyle.SolidColor = Color.Red;
            Bitmap MyCustom = PaintPopup(MyItem);
            // With the Custom visual style, the same corner pixel is expected to be exactly the
            // red of BackgroundStyle.SolidColor.
            Assert.Equal(Color.Red.ToArgb(), MyCustom.GetPixel(MyCustom.Width - 3, MyCustom.Height - 3).ToArgb());
        }

        [Fact]
        public void RightToLeft_PutsImagesOnTheRight()
        {
            // A solid lime 16x16 image, a colour that is easy to find in the painted bitmap.
            Bitmap MyImage = new Bitmap(16, 16);
            using (Graphics MyGraphics = Graphics.FromImage(MyImage))
                MyGraphics.Clear(Color.Lime);
            KRichToolTipItem MyItem = new KRichToolTipItem("Header", MyImage, string.Empty, null, string.Empty, null, false, false);
            MyToolTip.SetRichToolTip(MyButton, MyItem);

            Bitmap MyLeftToRight = PaintPopup(MyItem);
            // The second paint follows the button's RightToLeft setting.
            MyButton.RightToLeft = RightToLeft.Yes;
            Bitmap MyRightToLeft = PaintPopup(MyItem);

            // Left to right, the image covers (8, 10). Right to left, it is gone from there and
            // appears 10 px in from the right edge.
            Assert.Equal(Color.Lime.ToArgb(), MyLeftToRight.GetPixel(8, 10).ToArgb());
            Assert.NotEqual(Color.Lime.ToArgb(), MyRightToLeft.GetPixel(8, 10).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), MyRightToLeft.GetPixel(MyRightToLeft.Width - 10, 10).ToArgb());

            // The footer is the widest band and has an image (a lime frame, clear inside): its text
            // stays clear of the right border and never lies under the image.
            Bitmap MyFrame = new Bitmap(16, 16);
            using (Graphics MyGraphics = Graphics.FromImage(MyFrame))
                MyGraphics.DrawRectangle(Pens.Lime, 0, 0, 15, 15);
            MyItem = new KRichToolTipItem("Hd", null, string.Empty, null, "Widest footer with image WWW", MyFrame, false, false);
            MyToolTip.SetRichToolTip(MyButton, MyItem);
            foreach (RightToLeft MyDirection in new RightToLeft[] { RightToLeft.No, RightToLeft.Yes })
            {
                MyButton.RightToLeft = MyDirection;
                Bitmap MyBitmap = PaintPopup(MyItem);
                // Every lime pixel belongs to the frame outline.
                Point[] MyFramePixels = (from x in Enumerable.Range(0, MyBitmap.Width) from y in Enumerable.Range(0, MyBitmap.Height) where MyBitmap.GetPixel(x, y).ToArgb() == Color.Lime.ToArgb() select new Point(x, y)).ToArray();
                // Dark pixels (R + G + B under 200) are counted as text ink. The scan covers the
                // 16 rows from the frame's top and x from 1 to Width - 2, and keeps the x of each
                // ink pixel. Ink inside the clear frame would show text drawn under the image.
                int[] MyText = (from x in Enumerable.Range(1, MyBitmap.Width - 2) from y in Enumerable.Range(MyFramePixels.Min(p => p.Y), 16) let c = MyBitmap.GetPixel(x, y) where c.R + c.G + c.B < 200 select x).ToArray();
                // Left to right, all ink lies right of the frame and left of Width - 2. Right to
                // left, all ink lies left of the frame.
                if (MyDirection == RightToLeft.No)
                    Assert.True(MyText.Min() > MyFramePixels.Max(p => p.X) && MyText.Max() < MyBitmap.Width - 2, MyText.Min() + " " + MyText.Max() + " " + MyFramePixels.Max(p => p.X) + " " + MyBitmap.Width);
                else
                    Assert.True(MyText.Max() < MyFramePixels.Min(p => p.X), MyText.Min() + " " + MyText.Max() + " " + MyFramePixels.Min(p => p.X) + " " + MyBitmap.Width);
            }
        }
    }
}
