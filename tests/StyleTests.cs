/*
 * Paints style objects into small bitmaps and checks chosen pixels, confirming each paint type,
 * border type, corner shape and right-to-left mirroring. It also checks default-state reporting,
 * deep cloning, change notification to a parent, binary serialization, and the image index and key
 * editors. Draw is the shared harness: a 20x20 bitmap cleared to white or transparent, then handed
 * to a painting delegate. DrawBorder puts a black BorderStyle on it. Counter acts as a parent that
 * counts refresh calls. Context is a minimal ITypeDescriptorContext that gives the UI type editors
 * only the instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Xunit;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Tests
{
    public class StyleTests
    {
        /// <summary>
        /// ARGB of the white that Draw clears to. A pixel still equal to it was not painted.
        /// </summary>
        private static readonly int White = Color.White.ToArgb();

        /// <summary>
        /// A 20x20 bitmap cleared to white (or transparent) and painted by MyPaint.
        /// </summary>
        private static Bitmap Draw(Action<Graphics> MyPaint, bool MyTransparent = false)
        {
            Bitmap MyBitmap = new Bitmap(20, 20);
            using (Graphics MyGraphics = Graphics.FromImage(MyBitmap))
            {
                // A transparent background lets a test read alpha, which a white one would hide.
                MyGraphics.Clear(MyTransparent ? Color.Transparent : Color.White);
                MyPaint(MyGraphics);
            }
            return MyBitmap;
        }

        /// <summary>
        /// Paints a black border of the given type over the whole bitmap with only the top-left
        /// corner shaped. The remaining Paint arguments are the same for every call.
        /// </summary>
        private static Bitmap DrawBorder(BorderTypes MyBorderType, BorderShapes MyTopLeft = BorderShapes.Rectangle)
        {
            BorderStyle MyBorderStyle = new BorderStyle();
            MyBorderStyle.SolidColor = Color.Black;
            MyBorderStyle.BorderShape.TopLeft = MyTopLeft;
            MyBorderStyle.BorderType = MyBorderType;
            return Draw(MyGraphics => MyBorderStyle.Paint(MyGraphics, new Rectangle(0, 0, 20, 20), false, Office2003BorderColors.MenuBorder));
        }

        /// <summary>
        /// Both DoRefresh overloads add one to Count, so a test can see how often a style passed a
        /// change up to its parent.
        /// </summary>
        private class Counter : IRefreshable
        {
            internal int Count;
            public void DoRefresh() { Count++; }
            public void DoRefresh(Rectangle MyRectangle) { Count++; }
        }

        /// <summary>
        /// Only Instance carries a value. Container, descriptor and services are null, and
        /// OnComponentChanging allows every change.
        /// </summary>
        private class Context : ITypeDescriptorContext
        {
            public object Instance { get; set; }
            public IContainer Container { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            public object GetService(Type MyType) { return null; }
        }

        [Fact]
        public void PaintTypes_PaintWhatTheySay()
        {
            PaintStyle MyPaintStyle = new PaintStyle();
            MyPaintStyle.SolidColor = Color.Red;
            MyPaintStyle.ColorFrom = Color.Blue;
            MyPaintStyle.ColorTo = Color.Lime;
            Rectangle MyRectangle = new Rectangle(0, 0, 20, 20);
            // With PaintType left at its default, the centre pixel is exactly SolidColor.
            Assert.Equal(Color.Red.ToArgb(), Draw(MyGraphics => MyPaintStyle.Paint(MyGraphics, MyRectangle)).GetPixel(10, 10).ToArgb());

            MyPaintStyle.PaintType = PaintTypes.LinearGradient;
            Bitmap MyGradient = Draw(MyGraphics => MyPaintStyle.Paint(MyGraphics, MyRectangle));
            // LinearGradient runs top to bottom here: the top row is near blue (ColorFrom) and the
            // bottom row near lime (ColorTo).
            Assert.True(MyGradient.GetPixel(10, 0).B > 230 && MyGradient.GetPixel(10, 19).G > 230 && MyGradient.GetPixel(10, 19).B < 25);

            MyPaintStyle.PaintType = PaintTypes.Transparent;
            // Transparent goes from opaque blue at the top to nearly clear at the bottom, which
            // the transparent background makes visible.
            Bitmap MyFade = Draw(MyGraphics => MyPaintStyle.Paint(MyGraphics, MyRectangle), true);
            Assert.True(MyFade.GetPixel(10, 0).A > 230 && MyFade.GetPixel(10, 0).B > 230 && MyFade.GetPixel(10, 19).A < 25);

            MyPaintStyle.PaintType = PaintTypes.Inherit;
            // Inherit paints nothing, so the white background remains.
            Assert.Equal(White, Draw(MyGraphics => MyPaintStyle.Paint(MyGraphics, MyRectangle)).GetPixel(10, 10).ToArgb());

            // A path is filled, or with false only its outline is drawn.
            MyPaintStyle.PaintType = PaintTypes.Solid;
            GraphicsPath MyPath = new GraphicsPath();
            MyPath.AddRectangle(new Rectangle(2, 2, 15, 15));
            Assert.Equal(Color.Red.ToArgb(), Draw(MyGraphics => MyPaintStyle.PaintPath(MyGraphics, MyPath, MyRectangle, true)).GetPixel(10, 10).ToArgb());
            Bitmap MyOutline = Draw(MyGraphics => MyPaintStyle.PaintPath(MyGraphics, MyPath, MyRectangle, false));
            Assert.Equal(White, MyOutline.GetPixel(10, 10).ToArgb());
            // The outline lies on the path rectangle's left edge at x = 2.
            Assert.Equal(Color.Red.ToArgb(), MyOutline.GetPixel(2, 10).ToArgb());
        }

        [Fact]
        public void BorderTypes_PaintWhatTheySay()
        {
            int MyBlack = Color.Black.ToArgb();
            Bitmap MySolid = DrawBorder(BorderTypes.Solid);
            // A solid border is one pixel wide: it reaches the left edge and the far corner (19,
            // 19), and x = 1 stays white.
            Assert.Equal(new[] { MyBlack, MyBlack, White }, new[] { MySolid.GetPixel(0, 10).ToArgb(), MySolid.GetPixel(19, 19).ToArgb(), MySolid.GetPixel(1, 10).ToArgb() });
            Bitmap MyDouble = DrawBorder(BorderTypes.DoubleSolid);
            // DoubleSolid draws two one-pixel lines with a gap between them: black at x 0 and 2,
            // white at 1 and 3.
            Assert.Equal(new[] { MyBlack, White, MyBlack, White }, new[] { 0, 1, 2, 3 }.Select(MyX => MyDouble.GetPixel(MyX, 10).ToArgb()));
            foreach (BorderTypes MyBorderType in new[] { BorderTypes.None, BorderTypes.Inherit })
                Assert.Equal(White, DrawBorder(MyBorderType).GetPixel(0, 10).ToArgb());

            // Dots and dashes leave gaps; dashes are longer.
            Func<Bitmap, int> MyInkOnTop = MyBitmap => Enumerable.Range(0, 20).Count(MyX => MyBitmap.GetPixel(MyX, 0).ToArgb() == MyBlack);
            // The number of black pixels along the top row: dots must ink fewer than dashes, and
            // dashes fewer than all 20.
            int MyDots = MyInkOnTop(DrawBorder(BorderTypes.Dot)), MyDashes = MyInkOnTop(DrawBorder(BorderTypes.Dash));
            Assert.True(MyDots > 0 && MyDots < MyDashes && MyDashes < 20, MyDots + " " + MyDashes);

            // Sunken borders are dark at the top left, raised ones light; the double ones take two pixels.
            Bitmap MyInner = DrawBorder(BorderTypes.Inner3D), MyOuter = DrawBorder(BorderTypes.Outer3D);
            // The 3D shading is mirrored: the left edge (x = 0) is darker on Inner3D and the right
            // edge (x = 19) is lighter.
            Assert.True(MyInner.GetPixel(0, 10).GetBrightness() < MyOuter.GetPixel(0, 10).GetBrightness());
            Assert.True(MyInner.GetPixel(19, 10).GetBrightness() > MyOuter.GetPixel(19, 10).GetBrightness());
            // True when the second pixel in from either side (x 1 or 18) is painted, which a
            // single 3D border must leave white.
            Func<Bitmap, bool> MySecondPixel = MyBitmap => MyBitmap.GetPixel(1, 10).ToArgb() != White || MyBitmap.GetPixel(18, 10).ToArgb() != White;
            Assert.Equal(new[] { false, true, true }, new[] { MyInner, DrawBorder(BorderTypes.DoubleInner3D), DrawBorder(BorderTypes.DoubleOuter3D) }.Select(MySecondPixel));

            // A round corner leaves the corner pixel out.
            Bitmap MyRound = DrawBorder(BorderTypes.Solid, BorderShapes.Round);
            // The round top-left corner leaves (0, 0) white, while the top edge at x = 10 and the
            // rectangular top-right corner are inked.
            Assert.Equal(new[] { White, MyBlack, MyBlack }, new[] { MyRound.GetPixel(0, 0).ToArgb(), MyRound.GetPixel(10, 0).ToArgb(), MyRound.GetPixel(19, 0).ToArgb() });
        }

        [Fact]
        public void BorderShape_KeepsRectanglesUnder3DTypes()
        {
            BorderStyle MyBorderStyle = new BorderStyle();
            MyBorderStyle.BorderShape.TopRight = BorderShapes.Round;
            MyBorderStyle.BorderType = BorderTypes.Outer3D;
            // While the type is Outer3D, the Chamfer assignment is refused and TopLeft stays
            // Rectangle.
            MyBorderStyle.BorderShape.TopLeft = BorderShapes.Chamfer;
            Assert.Equal(BorderShapes.Rectangle, MyBorderStyle.BorderShape.TopLeft);
            // (18, 1) sits in the top-right corner. It is inside the path under Outer3D, so the
            // Round set earlier does not shape that corner.
            Assert.True(MyBorderStyle.GetGraphicsPath(new Rectangle(0, 0, 20, 20)).IsVisible(18, 1));
            // Outer3D takes one pixel per side: 20x20 becomes (1, 1, 18, 18) when the margins are
            // empty.
            Assert.Equal(new Rectangle(1, 1, 18, 18), MyBorderStyle.GetInnerRectangle(new Rectangle(0, 0, 20, 20), Rectangle.Empty));

            // Away from 3D both corners may be shaped; margins move the border inwards.
            MyBorderStyle.BorderType = BorderTypes.DoubleSolid;
            MyBorderStyle.BorderShape.TopLeft = BorderShapes.Chamfer;
            Assert.Equal(BorderShapes.Chamfer, MyBorderStyle.BorderShape.TopLeft);
            // Away from 3D, the Round top-right corner now cuts (18, 1) out of the path.
            Assert.False(MyBorderStyle.GetGraphicsPath(new Rectangle(0, 0, 20, 20)).IsVisible(18, 1));
            // The margins are read as left 1, top 2, right 2, bottom 3, and DoubleSolid adds 3 per
            // side. Insets of 4, 5, 5 and 6 give X 4, Y 5, width 20 - 4 - 5 = 11 and height 20 - 5
            // - 6 = 9.
            Assert.Equal(new Rectangle(4, 5, 11, 9), MyBorderStyle.GetInnerRectangle(new Rectangle(0, 0, 20, 20), new Rectangle(1, 2, 2, 3)));
        }

        [Fact]
        public void TextAndImage_RightToLeftMirrorsTheAlignment()
        {
            TextStyle MyTextStyle = new TextStyle();
            MyTextStyle.Text = "IIII";
            MyTextStyle.Alignment = ContentAlignment.MiddleLeft;
            ForegroundImageStyle MyImageStyle = new ForegroundImageStyle();
            // With no image, RealImageSize is empty. After the 4x6 image is set it reports 4x6.
            Assert.Equal(Size.Empty, MyImageStyle.RealImageSize);
            Bitmap MyImage = new Bitmap(4, 6);
            using (Graphics MyGraphics = Graphics.FromImage(MyImage))
                MyGraphics.Clear(Color.Red);
            MyImageStyle.Image = MyImage;
            MyImageStyle.Alignment = ContentAlignment.TopLeft;
            Assert.Equal(new Size(4, 6), MyImageStyle.RealImageSize);
            using (Graphics MyGraphics = Graphics.FromImage(new Bitmap(1, 1)))
            {
                SizeF MySize = MyTextStyle.MeasureString(MyGraphics, RightToLeft.No);
                MyTextStyle.Text = "IIIIIIII";
                // The four-character text is taller than 5 px. The eight-character text, measured
                // right to left, is wider.
                Assert.True(MySize.Height > 5 && MyTextStyle.MeasureString(MyGraphics, RightToLeft.Yes).Width > MySize.Width);
            }
            MyTextStyle.Text = "II";
            foreach (RightToLeft MyRightToLeft in new[] { RightToLeft.No, RightToLeft.Yes })
            {
                // Two narrow characters, aligned MiddleLeft, in the band from y 8 to 19.
                Bitmap MyBitmap = Draw(MyGraphics => MyTextStyle.Paint(MyGraphics, new Rectangle(0, 8, 20, 12), MyRightToLeft));
                // Counts non-white pixels in columns MyFrom to MyTo - 1 over rows 8 to 19.
                Func<int, int, int> MyInk = (MyFrom, MyTo) => Enumerable.Range(MyFrom, MyTo - MyFrom).Sum(MyX => Enumerable.Range(8, 12).Count(MyY => MyBitmap.GetPixel(MyX, MyY).ToArgb() != White));
                // The right half holds more ink exactly when the direction is right to left, so
                // MiddleLeft is mirrored to the right.
                Assert.Equal(MyRightToLeft == RightToLeft.Yes, MyInk(10, 20) > MyInk(0, 10));
                Bitmap MyImageBitmap = Draw(MyGraphics => MyImageStyle.Paint(MyGraphics, new Rectangle(0, 0, 20, 20), MyRightToLeft), true);
                // The TopLeft image covers (0, 0) left to right. Right to left it moves away, and
                // that corner stays fully transparent.
                Assert.Equal(MyRightToLeft == RightToLeft.Yes, MyImageBitmap.GetPixel(0, 0).A == 0);
            }
        }

        [Fact]
        public void Styles_AreDefaultAsDeclaredCloneDeeplyAndPassChangesUp()
        {
            foreach (Type MyType in new[] { typeof(PaintStyle), typeof(BorderStyle), typeof(TextStyle), typeof(ForegroundImageStyle), typeof(BackgroundImageStyle), typeof(EditorButtonStateStyle) })
            {
                object MyStyle = Activator.CreateInstance(MyType);
                // Each new style reports IsDefault, and none of its properties asks to be
                // serialized.
                Assert.True(((IDefault)MyStyle).IsDefault, MyType.Name);
                foreach (PropertyDescriptor MyProperty in TypeDescriptor.GetProperties(MyStyle))
                    Assert.False(MyProperty.ShouldSerializeValue(MyStyle), MyType.Name + "." + MyProperty.Name);
            }

            EditorButtonStateStyle MyStateStyle = new EditorButtonStateStyle();
            Counter MyCounter = new Counter();
            MyStateStyle.Parent = MyCounter;
            MyStateStyle.BackgroundStyle.GradientAngle = 0;
            // A change to the nested BackgroundStyle reaches the parent as exactly one refresh.
            Assert.Equal(1, MyCounter.Count);
            Assert.False(MyStateStyle.IsDefault);

            EditorButtonStateStyle MyClone = (EditorButtonStateStyle)MyStateStyle.Clone();
            MyClone.BackgroundStyle.GradientAngle = 45;
            // The clone's BackgroundStyle is separate: changing it leaves the original's angle at
            // 0 and adds no refresh to the original's parent.
            Assert.Equal(0, MyStateStyle.BackgroundStyle.GradientAngle);
            Assert.Equal(1, MyCounter.Count);

            // Binary serialization (the designer's fallback) leaves the owner out.
            MemoryStream MyStream = new MemoryStream();
            new BinaryFormatter().Serialize(MyStream, MyStateStyle);
            MyStream.Position = 0;
            // After the round trip the angle is still 0, the value that made IsDefault false
            // above.
            Assert.Equal(0, ((EditorButtonStateStyle)new BinaryFormatter().Deserialize(MyStream)).BackgroundStyle.GradientAngle);
        }

        [Fact]
        public void ImageEditors_PaintTheImageTheIndexOrKeyPicks()
        {
            ImageList MyImageList = new ImageList();
            // Two 16x16 images keyed by colour name: index 0 is "Red" and index 1 is "Blue".
            foreach (Color MyColor in new[] { Color.Red, Color.Blue })
            {
                Bitmap MyImage = new Bitmap(16, 16);
                using (Graphics MyGraphics = Graphics.FromImage(MyImage))
                    MyGraphics.Clear(MyColor);
                MyImageList.Images.Add(MyColor.Name, MyImage);
            }
            ImageSource MySource = new ImageSource();
            MySource.ImageList = MyImageList;
            Context MyContext = new Context { Instance = MySource };
            // Gets the UITypeEditor declared for the named ImageSource property, checks that it
            // can paint values, paints the value into a 20x20 bitmap and returns the centre pixel.
            Func<string, object, Color> MyPaint = (MyProperty, MyValue) =>
            {
                UITypeEditor MyEditor = (UITypeEditor)TypeDescriptor.GetProperties(MySource)[MyProperty].GetEditor(typeof(UITypeEditor));
                Assert.True(MyEditor.GetPaintValueSupported(MyContext));
                return Draw(MyGraphics => MyEditor.PaintValue(new PaintValueEventArgs(MyContext, MyValue, MyGraphics, new Rectangle(0, 0, 20, 20)))).GetPixel(10, 10);
            };
            Assert.Equal(Color.Blue.ToArgb(), MyPaint("ImageIndex", 1).ToArgb());
            // Index 2 is past the two images, so nothing is painted.
            Assert.Equal(White, MyPaint("ImageIndex", 2).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), MyPaint("ImageKey", "Red").ToArgb());
            // An unknown key likewise leaves the background white.
            Assert.Equal(White, MyPaint("ImageKey", "Green").ToArgb());
        }
    }
}
