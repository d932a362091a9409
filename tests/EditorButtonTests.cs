/*
 * Paints an EditorButtonBase subclass into a bitmap once per control state and reads pixels at
 * fixed points. The border corner is at (0, 0), the background near the top middle at (30, 3) or
 * (30, 1), the image near the left at y 12, and the text is searched for in the right half.
 * CreateButton gives every test the same button: blue text "WW" aligned right, a 6 by 6 red image
 * aligned left and a lime hover fore colour. Each test then sets only the style parts it checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Xunit;

namespace Tests
{
    public class EditorButtonTests
    {
        /// <summary>
        /// Stands where an editor stands: it places the button, sets its state and draws it.
        /// </summary>
        internal class TestButton : EditorButtonBase
        {
            /// <summary>
            /// Draw sets the protected layout and state fields that the base class drawing reads,
            /// then calls DrawStandardButton with left-to-right layout.
            /// </summary>
            internal Bitmap Draw(ControlStates MyState)
            {
                MyButtonRectangle = new Rectangle(0, 0, 60, 24);
                MyInnerRectangle = Rectangle.Empty;
                MyControlState = MyState;
                // The bitmap is 61 by 25, one pixel more each way than the 60 by 24 button
                // rectangle. It is cleared to white, so any unpainted pixel reads as white.
                Bitmap MyBitmap = new Bitmap(61, 25);
                using (Graphics MyGraphics = Graphics.FromImage(MyBitmap))
                {
                    MyGraphics.Clear(Color.White);
                    DrawStandardButton(MyGraphics, RightToLeft.No);
                }
                return MyBitmap;
            }
        }

        private static TestButton CreateButton(EditorButtonVisualStyles MyVisualStyle)
        {
            TestButton MyButton = new TestButton();
            MyButton.VisualStyle = MyVisualStyle;
            MyButton.Text = "WW";
            MyButton.TextStyle.ForeColor = Color.Blue;
            MyButton.TextStyle.Alignment = ContentAlignment.MiddleRight;
            // The red image is 6 by 6. The pixels the tests read at (3, 12) and (5, 12) are
            // expected to fall inside it once it is aligned middle left.
            Bitmap MyImage = new Bitmap(6, 6);
            using (Graphics MyGraphics = Graphics.FromImage(MyImage))
                MyGraphics.Clear(Color.Red);
            MyButton.ForegroundImageStyle.Image = MyImage;
            MyButton.ForegroundImageStyle.Alignment = ContentAlignment.MiddleLeft;
            MyButton.StateStyles.HoverStyle.ForeColor = Color.Lime;
            return MyButton;
        }

        /// <summary>
        /// Whether the text area (right half) holds a pixel of about this colour.
        /// </summary>
        private static bool TextHas(Bitmap MyBitmap, Func<Color, bool> MyTest)
        {
            // TextHas scans x 32 to 57 and y 3 to 20, inside the border on the right half where
            // the right-aligned text lands, and returns on the first match.
            for (int MyX = 32; MyX < 58; MyX++)
                for (int MyY = 3; MyY < 21; MyY++)
                    if (MyTest(MyBitmap.GetPixel(MyX, MyY)))
                        return true;
            return false;
        }

        /// <summary>
        /// Near the top of a gradient, a pixel is a step or two from its first colour.
        /// </summary>
        private static void AssertNear(Color MyExpected, Color MyActual)
        {
            // The three channel differences are summed and must stay under 40. For example, yellow
            // (255, 255, 0) against (250, 245, 10) gives 5 + 10 + 10 = 25 and passes.
            Assert.True(Math.Abs(MyExpected.R - MyActual.R) + Math.Abs(MyExpected.G - MyActual.G) + Math.Abs(MyExpected.B - MyActual.B) < 40, MyExpected + " " + MyActual);
        }

        /// <summary>
        /// Loose colour tests, since anti-aliased text pixels are seldom exactly blue or lime.
        /// </summary>
        private static bool IsBlue(Color MyColor) { return MyColor.B > 200 && MyColor.R < 80 && MyColor.G < 80; }
        private static bool IsLime(Color MyColor) { return MyColor.G > 200 && MyColor.R < 80 && MyColor.B < 80; }

        [Fact]
        public void Custom_PaintsEachStateWithItsStateStyle()
        {
            TestButton MyButton = CreateButton(EditorButtonVisualStyles.Custom);
            MyButton.BackgroundStyle.SolidColor = Color.White;
            MyButton.BorderColor = Color.Black;
            MyButton.StateStyles.HoverStyle.BackgroundStyle.SolidColor = Color.Yellow;
            MyButton.StateStyles.PressedStyle.BorderColor = Color.Blue;
            MyButton.StateStyles.PressedStyle.BorderType = BorderTypes.DoubleSolid;

            // Default state: black border corner, white background, red image and blue text.
            Bitmap MyDefault = MyButton.Draw(ControlStates.Default);
            Assert.Equal(Color.Black.ToArgb(), MyDefault.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), MyDefault.GetPixel(30, 3).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), MyDefault.GetPixel(3, 12).ToArgb());
            Assert.True(TextHas(MyDefault, IsBlue));

            // Hover takes both its background and its fore colour from HoverStyle.
            Bitmap MyHover = MyButton.Draw(ControlStates.Hover);
            Assert.Equal(Color.Yellow.ToArgb(), MyHover.GetPixel(30, 3).ToArgb());
            Assert.True(TextHas(MyHover, IsLime));

            // The pressed style's double blue border shows at (0, 0) and again at (2, 2). It sets
            // no background, so the background stays white.
            Bitmap MyPressed = MyButton.Draw(ControlStates.Pressed);
            Assert.Equal(Color.Blue.ToArgb(), MyPressed.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), MyPressed.GetPixel(2, 2).ToArgb());
            Assert.Equal(Color.White.ToArgb(), MyPressed.GetPixel(30, 3).ToArgb());

            // Disabled sets nothing, so the image turns grey and the text GrayText.
            Bitmap MyDisabled = MyButton.Draw(ControlStates.Disabled);
            Color MyImagePixel = MyDisabled.GetPixel(5, 12);
            // Equal channels below 255 mean the red image was drawn as grey.
            Assert.True(MyImagePixel.R == MyImagePixel.G && MyImagePixel.G == MyImagePixel.B && MyImagePixel.R < 255, MyImagePixel.ToString());
            Assert.False(TextHas(MyDisabled, IsBlue));
            // The text is still drawn, only not in blue.
            Assert.True(TextHas(MyDisabled, MyColor => MyColor.ToArgb() != Color.White.ToArgb()));
            // The source image keeps its red pixel, so the grey image was a drawn copy.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)MyButton.ForegroundImageStyle.Image).GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void Office2003_PaintsTheSchemeAndTheButtonHighlights()
        {
            TestButton MyButton = CreateButton(EditorButtonVisualStyles.Office2003);
            // The hover background is set to yellow, yet the hover check below expects the
            // scheme's selected gradient, so the scheme wins over this colour.
            MyButton.StateStyles.HoverStyle.BackgroundStyle.SolidColor = Color.Yellow;

            Bitmap MyDefault = MyButton.Draw(ControlStates.Default);
            // The border corner must equal the scheme's gradient end colour exactly, while top-row
            // pixels are only checked as near.
            Assert.Equal(ProfessionalColors.ToolStripGradientEnd.ToArgb(), MyDefault.GetPixel(0, 0).ToArgb());
            AssertNear(ProfessionalColors.ToolStripGradientBegin, MyDefault.GetPixel(30, 1));
            AssertNear(ProfessionalColors.ButtonSelectedGradientBegin, MyButton.Draw(ControlStates.Hover).GetPixel(30, 1));
            AssertNear(ProfessionalColors.ButtonPressedGradientBegin, MyButton.Draw(ControlStates.Pressed).GetPixel(30, 1));
            // The disabled state falls back to the default gradient.
            AssertNear(ProfessionalColors.ToolStripGradientBegin, MyButton.Draw(ControlStates.Disabled).GetPixel(30, 1));
            // The hover fore colour still applies under the scheme.
            Assert.True(TextHas(MyButton.Draw(ControlStates.Hover), IsLime));

            // A Transparent background is painted by the style itself, not by the scheme.
            MyButton.BackgroundStyle.PaintType = PaintTypes.Transparent;
            MyButton.BackgroundStyle.ColorFrom = Color.Yellow;
            AssertNear(Color.Yellow, MyButton.Draw(ControlStates.Default).GetPixel(30, 1));
        }

        [Fact]
        public void System_DrawsTheSystemButtonForEachState()
        {
            TestButton MyButton = CreateButton(EditorButtonVisualStyles.System);
            // Themes are turned off before the button is drawn in the system style.
            MyButton.EnableThemes = false;
            MyButton.StateStyles.DisabledStyle.ForeColor = Color.Red;
            Bitmap MyDefault = MyButton.Draw(ControlStates.Default);
            Bitmap MyPressed = MyButton.Draw(ControlStates.Pressed);
            // The default drawing must leave (1, 12) white and paint (30, 6), and the pressed
            // drawing must differ from the default at (2, 0).
            Assert.Equal(Color.White.ToArgb(), MyDefault.GetPixel(1, 12).ToArgb());
            Assert.NotEqual(Color.White.ToArgb(), MyDefault.GetPixel(30, 6).ToArgb());
            Assert.NotEqual(MyDefault.GetPixel(2, 0), MyPressed.GetPixel(2, 0));
            Assert.True(TextHas(MyDefault, IsBlue));
            Assert.True(TextHas(MyButton.Draw(ControlStates.Hover), IsLime));
            // The disabled style's red fore colour is used for the text, checked with an inline
            // redness test.
            Assert.True(TextHas(MyButton.Draw(ControlStates.Disabled), MyColor => MyColor.R > 200 && MyColor.G < 80 && MyColor.B < 80));
        }
    }
}
