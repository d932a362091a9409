/*
 * Shows the item as a popup after the pointer rests over its control, then lays it out and paints
 * it. AttachToControl hooks enter and leave handlers on ParentControl and on the children of
 * non-container controls. A mouse enter arms MyTimer with ShowDelay, and its tick calls Show,
 * which measures through CalculateToolTipSize, opens a DropDownContainer and re-arms the timer
 * with ShowDuration. The next tick, or a real mouse leave, calls Hide, and closing the popup runs
 * MyDropDown_DropDownClosed, which disposes the popup and resets the showing flag and the stored
 * location. OnPaint draws into rectangles and a style clone that only CalculateToolTipSize
 * produces, so layout must come before painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace Draterio.Windows.Forms.v1.Common
{
    public partial class KRichToolTipItem
    {
        #region PRIVATE METHODS.

        /// <summary>
        /// ParentControl must be set before this call; passing it to the recursive subscriber
        /// covers the control and the children it descends into.
        /// </summary>
        internal void AttachToControl()
        {
            SubscribeToMouseEnterLeave(ParentControl);
        }

        /// <summary>
        /// Removes the handlers from the same tree that AttachToControl walked, so ParentControl
        /// should not change between the two calls.
        /// </summary>
        internal void DetachFromControl()
        {
            UnSubscribeFromMouseEnterLeave(ParentControl);
        }

        /// <summary>
        /// Descends into child controls unless the control is a UserControl or reports the
        /// ContainerControl style, which is read through reflection because GetStyle is protected;
        /// UpDownBase children are always included. Child events reach the same handlers, so moving
        /// onto a child counts as entering the item.
        /// </summary>
        private void SubscribeToMouseEnterLeave(Control MyControl)
        {
            MyControl.MouseEnter += new EventHandler(ParentControl_MouseEnter);
            MyControl.MouseLeave += new EventHandler(ParentControl_MouseLeave);
            if (!(MyControl is UserControl) && (!Convert.ToBoolean(MyControl.GetType().GetMethod("GetStyle", System.Reflection.BindingFlags.NonPublic |
              System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.ExactBinding, null, new Type[1] { typeof(ControlStyles) }, null).Invoke(MyControl, new object[1] { ControlStyles.ContainerControl })) || MyControl is UpDownBase))
            {
                foreach (Control Con in MyControl.Controls)
                {
                    SubscribeToMouseEnterLeave(Con);
                }
            }
        }

        /// <summary>
        /// Mirrors SubscribeToMouseEnterLeave; a delegate built from the same method on the same
        /// instance matches the one added, so removal works even though a new delegate is created.
        /// </summary>
        private void UnSubscribeFromMouseEnterLeave(Control MyControl)
        {
            MyControl.MouseEnter -= new EventHandler(ParentControl_MouseEnter);
            MyControl.MouseLeave -= new EventHandler(ParentControl_MouseLeave);
            if (!(MyControl is UserControl) && (!Convert.ToBoolean(MyControl.GetType().GetMethod("GetStyle", System.Reflection.BindingFlags.NonPublic |
              System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.ExactBinding, null, new Type[1] { typeof(ControlStyles) }, null).Invoke(MyControl, new object[1] { ControlStyles.ContainerControl })) || MyControl is UpDownBase))
            {
                foreach (Control Con in MyControl.Controls)
                {
                    UnSubscribeFromMouseEnterLeave(Con);
                }
            }
        }
        private void ParentControl_MouseLeave(object sender, EventArgs e)
        {
            // Client coordinates let the leave be tested against the control's own bounds,
            // independent of where it sits on screen.
            Point p = ParentControl.PointToClient(Cursor.Position);

            // The edges are excluded from the inside test. For a 100x40 control, a cursor at
            // (50,20) counts as inside, so the leave is deferred, but (0,20) or (100,20) leaves at
            // once.
            if (p.X > 0 && p.X < ParentControl.Width && p.Y > 0 && p.Y < ParentControl.Height)
            {
                // A following MouseEnter from a child sets the flag back to true before the
                // deferred tick, so moving between children does not hide the tooltip.
                MyMouseEntered = false;
                MyMouseEnterTimer.Start();
            }
            else
                ProcessMouseLeave();
        }

        private void ParentControl_MouseEnter(object sender, System.EventArgs e)
        {
            // Set before the show check, so a pending deferred leave sees the pointer as back
            // inside even when the tooltip is already showing.
            MyMouseEntered = true;
            // Does nothing when the owning tooltip is off, the item has nothing to show or it
            // shows already (the pointer moved onto a child); otherwise the show delay starts.
            if (ParentRichToolTip.Enabled && !this.IsDefault && !PIsToolTipShowing)
            {
                // The show delay is read on each enter, so changes to ShowDelay take effect the
                // next time the pointer enters.
                MyTimer.Interval = ParentRichToolTip.ShowDelay;
                MyTimer.Start();
            }
        }

        /// <summary>
        /// Stops first so the deferred check runs only once per leave; the leave is handled only if
        /// no MouseEnter arrived in the meantime.
        /// </summary>
        private void MyMouseEnterTimer_Tick(object sender, EventArgs e)
        {
            MyMouseEnterTimer.Stop();
            if (!MyMouseEntered)
            {
                ProcessMouseLeave();
            }
        }

        /// <summary>
        /// When showing, the timer tick path does the hiding; otherwise only a pending show delay
        /// is cancelled, so a quick pass over the control shows nothing.
        /// </summary>
        private void ProcessMouseLeave()
        {
            MyMouseEntered = false;
            if (this.PIsToolTipShowing)
                MyTimer_Tick(this, EventArgs.Empty);
            else
                MyTimer.Stop();
        }

        /// <summary>
        /// Toggles between showing and hiding; stopping first keeps the timer from firing again
        /// until Show re-arms it with ShowDuration.
        /// </summary>
        private void MyTimer_Tick(object sender, EventArgs e)
        {
            MyTimer.Stop();

            if (!PIsToolTipShowing)
            {
                // Point.Empty means ShowWithDelay supplied no location, so the popup opens at the
                // current cursor; the stored value is cleared again when the popup closes.
                if (MyCursorLocation == Point.Empty)
                    MyCursorLocation = Cursor.Position;
                Show(MyCursorLocation);
            }
            else
                this.Hide();
        }

        /// <summary>
        /// Cleanup for every close path. It cancels a pending tick, unhooks and disposes the popup
        /// and its inner control, and resets the location and showing flag so the next enter can
        /// show again. It tolerates null fields because Hide may call it directly.
        /// </summary>
        private void MyDropDown_DropDownClosed(object sender, EventArgs e)
        {
            if (MyTimer.Enabled)
            {
                MyTimer.Stop();
            }
            if (MyDropDown != null)
            {
                MyDropDown.DropDownClosed -= new EventHandler(MyDropDown_DropDownClosed);
                MyDropDown.Dispose();
                MyDropDown = null;
            }
            if (MyToolTipControl != null)
            {
                MyToolTipControl.Dispose();
                MyToolTipControl = null;
            }
            MyCursorLocation = Point.Empty;
            PIsToolTipShowing = false;
        }

        /// <summary>
        /// Measures the three rows and returns the popup size. As a side effect it replaces
        /// MyClonedToolTipStyle and sets all eight section rectangles that OnPaint uses. Heights
        /// stack vertically, and the width is the widest of the header, middle and footer rows.
        /// </summary>
        private Size CalculateToolTipSize(Graphics MyGraphics)
        {
            int Width = 0;

            //creating a clone of my tooltip Style so I can set its properties and not change the original one.
            if (MyClonedToolTipStyle != null)
            {
                MyClonedToolTipStyle.Dispose();
            }
            // The previous clone is disposed before being replaced, so only one clone is held at a
            // time.
            MyClonedToolTipStyle = (KRichToolTipStyle)ParentRichToolTip.ToolTipStyle.Clone();

            //changing the properties of the cloned tooltipstyle to correct offsets
            MyClonedToolTipStyle.HeaderTextStyle.Text = this.PHeaderText;
            // The clone carries this item's content, so OnPaint can paint it through the shared
            // style settings without touching the tooltip's own style.
            MyClonedToolTipStyle.HeaderImageStyle.Image = this.PHeaderImage.GetImage();

            MyClonedToolTipStyle.MiddleTextStyle.Text = this.PMiddleText;
            MyClonedToolTipStyle.MiddleImageStyle.Image = this.PMiddleImage.GetImage();

            MyClonedToolTipStyle.FooterTextStyle.Text = this.PFooterText;
            MyClonedToolTipStyle.FooterImageStyle.Image = this.PFooterImage.GetImage();

            //cloning the bitmap of my Header,Middle & Footer ImageStyle so I can use the properties of my imagestyle.
            MyClonedToolTipStyle.HeaderImageStyle.RefreshBitmap();
            MyClonedToolTipStyle.MiddleImageStyle.RefreshBitmap();
            MyClonedToolTipStyle.FooterImageStyle.RefreshBitmap();

            // Width collects the header row's width; TempHeaderHeight becomes the taller of the
            // header image and header text.
            int TempHeaderHeight = 0;
            int TempMiddleWidth = 0;

            if (PHeaderImage.HasImage)
            {
                Width += MyClonedToolTipStyle.HeaderImageStyle.RealImageSize.Width;

                if (TempHeaderHeight < MyClonedToolTipStyle.HeaderImageStyle.RealImageSize.Height)
                    TempHeaderHeight = MyClonedToolTipStyle.HeaderImageStyle.RealImageSize.Height;
            }
            // Left as SizeF.Empty when there is no header text; the rectangle code below only
            // reads it when the text is non-empty.
            SizeF HeaderTextSize = SizeF.Empty;
            if (PHeaderText != string.Empty)
            {
                //Get the textstyle of the tooltip style and then
                //change its text and use this new object to measure the string.
                TextStyle TempHeaderTextStyle = (TextStyle)ParentRichToolTip.ToolTipStyle.HeaderTextStyle.Clone();
                TempHeaderTextStyle.Text = PHeaderText;
                HeaderTextSize = TempHeaderTextStyle.MeasureString(MyGraphics, this.ParentControl.RightToLeft);
                // One extra pixel before the size is truncated by ToSize, so a measured width of
                // 59.4 becomes 60.
                HeaderTextSize.Width += 1;
                if (HeaderTextSize.ToSize().Height > TempHeaderHeight)
                {
                    TempHeaderHeight = HeaderTextSize.ToSize().Height;
                }
                Width += HeaderTextSize.ToSize().Width;
                TempHeaderTextStyle.Dispose();

                if (PHeaderImage != null)
                {
                    Width += MyBorderSizeDifference;
                }
            }
            // Padding is added only when the header has content, so an empty header takes no
            // height. With a 16x16 image and text measured at 60x15, the header is 16+60+4 = 80
            // wide and 16+4 = 20 tall.
            if (TempHeaderHeight != 0)
            {
                TempHeaderHeight += MyBorderSizeDifference;
            }

            #region MIDDLE

            // The middle row is measured the same way, but in separate variables, so its width can
            // be indented and compared against the header.
            TempMiddleWidth = 0;
            int TempMiddleHeight = 0;

            if (PMiddleImage.HasImage)
            {
                TempMiddleWidth += MyClonedToolTipStyle.MiddleImageStyle.RealImageSize.Width;

                if (TempMiddleHeight < MyClonedToolTipStyle.MiddleImageStyle.RealImageSize.Height)
                    TempMiddleHeight = MyClonedToolTipStyle.MiddleImageStyle.RealImageSize.Height;
            }

            SizeF MiddleTextSize = SizeF.Empty;
            if (PMiddleText != string.Empty)
            {
                TextStyle TempMiddleTextStyle = (TextStyle)ParentRichToolTip.ToolTipStyle.MiddleTextStyle.Clone();
                TempMiddleTextStyle.Text = PMiddleText;
                MiddleTextSize = TempMiddleTextStyle.MeasureString(MyGraphics, this.ParentControl.RightToLeft);
                MiddleTextSize.Width += 1;
                if (MiddleTextSize.ToSize().Height > TempMiddleHeight)
                {
                    TempMiddleHeight = MiddleTextSize.ToSize().Height;
                }
                TempMiddleWidth += MiddleTextSize.ToSize().Width;
                TempMiddleTextStyle.Dispose();
                if (PMiddleImage != null)
                {
                    TempMiddleWidth += MyBorderSizeDifference;
                }
            }
            if (TempMiddleHeight != 0)
            {
                TempMiddleHeight += MyBorderSizeDifference;
            }
            // Indents the middle row by 16 pixels relative to the header and footer. For 100-pixel
            // text with no image, the width is 100+4+16 = 120.
            TempMiddleWidth += MyBorderSizeDifference * 4;
            #endregion


            #region FOOTER

            int TempFooterWidth = 0;
            int TempFooterHeight = 0;

            if (PFooterImage.HasImage)
            {
                TempFooterWidth += MyClonedToolTipStyle.FooterImageStyle.RealImageSize.Width;

                if (TempFooterHeight < MyClonedToolTipStyle.FooterImageStyle.RealImageSize.Height)
                    TempFooterHeight = MyClonedToolTipStyle.FooterImageStyle.RealImageSize.Height;
            }

            SizeF FooterTextSize = SizeF.Empty;
            if (PFooterText != string.Empty)
            {

                TextStyle TempFooterTextStyle = (TextStyle)ParentRichToolTip.ToolTipStyle.FooterTextStyle.Clone();
                TempFooterTextStyle.Text = PFooterText;
                FooterTextSize = TempFooterTextStyle.MeasureString(MyGraphics, this.ParentControl.RightToLeft);
                FooterTextSize.Width += 1;
                if (FooterTextSize.ToSize().Height > TempFooterHeight)
                {
                    TempFooterHeight = FooterTextSize.ToSize().Height;
                }
                TempFooterWidth += FooterTextSize.ToSize().Width;
                TempFooterTextStyle.Dispose();
                if (PFooterImage != null)
                    TempFooterWidth += MyBorderSizeDifference;
            }
            if (TempFooterHeight != 0)
            {
                TempFooterHeight += MyBorderSizeDifference;
            }
            #endregion

            // With no header and no footer the indent is removed again, so the 120 from the
            // example becomes 104.
            if (TempHeaderHeight == 0 && TempFooterHeight == 0)
            {
                TempMiddleWidth -= MyBorderSizeDifference * 4;
            }

            // The final Width is the widest of the three rows; the divider and right-to-left
            // positions below are measured from it.
            if (Width < TempMiddleWidth)
            {
                Width = TempMiddleWidth;
            }
            if (Width < TempFooterWidth)
            {
                Width = TempFooterWidth;
            }

            // Each visible divider adds 5 pixels of height between its neighbouring rows.
            int DividerHeight = 0, FooterDividerHeight = 0;
            if (PHeaderDividerVisible)
            {
                DividerHeight = 5;
            }

            if (PFooterDividerVisible)
            {
                FooterDividerHeight = 5;
            }

            // Right-to-left mirrors only the x positions, laying images and text out from the
            // right edge at Width; the y positions match the left-to-right branch.
            if (this.ParentControl.RightToLeft == RightToLeft.Yes)
            {
                if (this.PHeaderImage.HasImage)
                    MyHeaderImageRectangle = new Rectangle(Width - MyBorderSizeDifference - MyClonedToolTipStyle.HeaderImageStyle.RealImageSize.Width, MyBorderSizeDifference, MyClonedToolTipStyle.HeaderImageStyle.RealImageSize.Width, TempHeaderHeight - MyBorderSizeDifference);
                else
                    MyHeaderImageRectangle = Rectangle.Empty;

                if (PHeaderText != string.Empty)
                {
                    if (this.PHeaderImage != null)
                        MyHeaderTextRectangle = new Rectangle(Width - MyBorderSizeDifference - MyClonedToolTipStyle.HeaderImageStyle.RealImageSize.Width - HeaderTextSize.ToSize().Width, MyBorderSizeDifference, HeaderTextSize.ToSize().Width, TempHeaderHeight - MyBorderSizeDifference);
                    else
                        MyHeaderTextRectangle = new Rectangle(Width - MyBorderSizeDifference - HeaderTextSize.ToSize().Width, MyBorderSizeDifference, HeaderTextSize.ToSize().Width, TempHeaderHeight - MyBorderSizeDifference);
                }
                else
                    MyHeaderTextRectangle = Rectangle.Empty;

                if (PHeaderDividerVisible)
                    MyHeaderDividerRectangle = new Rectangle(MyBorderSizeDifference, TempHeaderHeight, Width, DividerHeight);
                else
                    MyHeaderDividerRectangle = Rectangle.Empty;


                // In right-to-left layout the middle row keeps its indent by sitting three padding
                // units in from the right edge instead of one.
                if (this.PMiddleImage.HasImage)
                    MyMiddleImageRectangle = new Rectangle(Width - MyBorderSizeDifference * 3 - MyClonedToolTipStyle.MiddleImageStyle.RealImageSize.Width, ((MyBorderSizeDifference) + TempHeaderHeight) + DividerHeight, MyClonedToolTipStyle.MiddleImageStyle.RealImageSize.Width, TempMiddleHeight - MyBorderSizeDifference);
                else
                    MyMiddleImageRectangle = Rectangle.Empty;

                if (PMiddleText != string.Empty)
                {
                    if (this.PMiddleImage != null)
                        MyMiddleTextRectangle = new Rectangle(Width - MyBorderSizeDifference * 3 - MyClonedToolTipStyle.MiddleImageStyle.RealImageSize.Width - MiddleTextSize.ToSize().Width, ((MyBorderSizeDifference) + TempHeaderHeight) + DividerHeight, MiddleTextSize.ToSize().Width + MyBorderSizeDifference * 2, TempMiddleHeight - MyBorderSizeDifference);
                    else
                        MyMiddleTextRectangle = new Rectangle(Width - MyBorderSizeDifference * 3 - MiddleTextSize.ToSize().Width, ((MyBorderSizeDifference) + TempHeaderHeight) + DividerHeight, MiddleTextSize.ToSize().Width, TempMiddleHeight - MyBorderSizeDifference);
                }
                else
                    MyMiddleTextRectangle = Rectangle.Empty;

                // The footer divider's top is 4 plus the header height, header divider and middle
                // height: 4+20+5+24 = 53 for a 20-pixel header, visible divider and 24-pixel
                // middle.
                if (PFooterDividerVisible)
                    MyFooterDividerRectangle = new Rectangle(MyBorderSizeDifference, ((MyBorderSizeDifference) + TempMiddleHeight) + TempHeaderHeight + DividerHeight, Width, FooterDividerHeight);
                else
                    MyFooterDividerRectangle = Rectangle.Empty;


                if (this.PFooterImage.HasImage)
                    MyFooterImageRectangle = new Rectangle(Width - MyBorderSizeDifference - MyClonedToolTipStyle.FooterImageStyle.RealImageSize.Width, ((MyBorderSizeDifference) + TempMiddleHeight) + TempHeaderHeight + DividerHeight + FooterDividerHeight, MyClonedToolTipStyle.FooterImageStyle.RealImageSize.Width, TempFooterHeight - MyBorderSizeDifference);
                else
                    MyFooterImageRectangle = Rectangle.Empty;

                if (PFooterText != string.Empty)
                {
                    if (this.PFooterImage != null)
                        MyFooterTextRectangle = new Rectangle(Width - MyBorderSizeDifference - MyClonedToolTipStyle.FooterImageStyle.RealImageSize.Width - FooterTextSize.ToSize().Width, ((MyBorderSizeDifference) + TempMiddleHeight) + TempHeaderHeight + DividerHeight + FooterDividerHeight, FooterTextSize.ToSize().Width, TempFooterHeight - MyBorderSizeDifference);
                    else
                        MyFooterTextRectangle = new Rectangle(Width - MyBorderSizeDifference - FooterTextSize.ToSize().Width, ((MyBorderSizeDifference) + TempMiddleHeight) + TempHeaderHeight + DividerHeight + FooterDividerHeight, FooterTextSize.ToSize().Width, TempFooterHeight - MyBorderSizeDifference);
                }
                else
                    MyFooterTextRectangle = Rectangle.Empty;
            }
            else
            {
                if (this.PHeaderImage.HasImage)
                    MyHeaderImageRectangle = new Rectangle(MyBorderSizeDifference, MyBorderSizeDifference, MyClonedToolTipStyle.HeaderImageStyle.RealImageSize.Width, TempHeaderHeight - MyBorderSizeDifference);
                else
                    MyHeaderImageRectangle = Rectangle.Empty;

                if (PHeaderText != string.Empty)
                {
                    if (this.PHeaderImage.HasImage)
                        MyHeaderTextRectangle = new Rectangle(MyBorderSizeDifference + MyClonedToolTipStyle.HeaderImageStyle.RealImageSize.Width, MyBorderSizeDifference, HeaderTextSize.ToSize().Width, TempHeaderHeight - MyBorderSizeDifference);
                    else
                        MyHeaderTextRectangle = new Rectangle(MyBorderSizeDifference, MyBorderSizeDifference, HeaderTextSize.ToSize().Width, TempHeaderHeight - MyBorderSizeDifference);
                }
                else
                    MyHeaderTextRectangle = Rectangle.Empty;


                if (PHeaderDividerVisible)
                    MyHeaderDividerRectangle = new Rectangle(MyBorderSizeDifference, TempHeaderHeight, Width, DividerHeight);
                else
                    MyHeaderDividerRectangle = Rectangle.Empty;


                // The left-to-right middle row starts at x = 4, or at 4+8 = 12 when a header or
                // footer is present, matching the indent added to its width.
                int ImagePosition = MyBorderSizeDifference;

                if (TempHeaderHeight != 0 || TempFooterHeight != 0)
                {
                    ImagePosition += MyBorderSizeDifference * 2;
                }

                if (this.PMiddleImage.HasImage)
                    MyMiddleImageRectangle = new Rectangle(ImagePosition, ((MyBorderSizeDifference) + TempHeaderHeight) + DividerHeight, MyClonedToolTipStyle.MiddleImageStyle.RealImageSize.Width, TempMiddleHeight - MyBorderSizeDifference);
                else
                    MyMiddleImageRectangle = Rectangle.Empty;

                if (PMiddleText != string.Empty)
                {
                    if (this.PMiddleImage.HasImage)
                        MyMiddleTextRectangle = new Rectangle(ImagePosition + MyClonedToolTipStyle.MiddleImageStyle.RealImageSize.Width, ((MyBorderSizeDifference) + TempHeaderHeight) + DividerHeight, MiddleTextSize.ToSize().Width, TempMiddleHeight - MyBorderSizeDifference);
                    else
                        MyMiddleTextRectangle = new Rectangle(ImagePosition, ((MyBorderSizeDifference) + TempHeaderHeight) + DividerHeight, MiddleTextSize.ToSize().Width, TempMiddleHeight - MyBorderSizeDifference);
                }
                else
                    MyMiddleTextRectangle = Rectangle.Empty;


                if (PFooterDividerVisible)
                    MyFooterDividerRectangle = new Rectangle(MyBorderSizeDifference, ((MyBorderSizeDifference) + TempMiddleHeight) + TempHeaderHeight + DividerHeight, Width, FooterDividerHeight);
                else
                    MyFooterDividerRectangle = Rectangle.Empty;

                if (this.PFooterImage.HasImage)
                    MyFooterImageRectangle = new Rectangle(MyBorderSizeDifference, ((MyBorderSizeDifference) + TempMiddleHeight) + TempHeaderHeight + DividerHeight + FooterDividerHeight, MyClonedToolTipStyle.FooterImageStyle.RealImageSize.Width, TempFooterHeight - MyBorderSizeDifference);
                else
                    MyFooterImageRectangle = Rectangle.Empty;

                if (PFooterText != string.Empty)
                {
                    if (this.PFooterImage.HasImage)
                        MyFooterTextRectangle = new Rectangle(MyBorderSizeDifference + MyClonedToolTipStyle.FooterImageStyle.RealImageSize.Width, ((MyBorderSizeDifference) + TempMiddleHeight) + TempHeaderHeight + DividerHeight + FooterDividerHeight, FooterTextSize.ToSize().Width, TempFooterHeight - MyBorderSizeDifference);
                    else
                        MyFooterTextRectangle = new Rectangle(MyBorderSizeDifference, ((MyBorderSizeDifference) + TempMiddleHeight) + TempHeaderHeight + DividerHeight + FooterDividerHeight, FooterTextSize.ToSize().Width, TempFooterHeight - MyBorderSizeDifference);
                }
                else
                    MyFooterTextRectangle = Rectangle.Empty;
            }

            // The size is the padded width and the sum of the row and divider heights plus bottom
            // padding. A 20-pixel header, a 5-pixel divider and a 24-pixel middle give
            // 20+24+0+5+0+4 = 53.
            return new Size(Width + MyBorderSizeDifference, TempHeaderHeight + TempMiddleHeight + TempFooterHeight + DividerHeight + FooterDividerHeight + MyBorderSizeDifference);
        }

        /// <summary>
        /// Paints the background by visual style, then the background image, the border, each
        /// section's text and image, and finally the divider lines. It reads MyClonedToolTipStyle
        /// and the section rectangles, so CalculateToolTipSize must already have run, as Show
        /// ensures.
        /// </summary>
        internal void OnPaint(PaintEventArgs e, Rectangle MyRectangle, GraphicsPath MyGraphicsPath)
        {
            switch (this.ParentRichToolTip.ToolTipStyle.VisualStyle)
            {
                case ControlVisualStyles.Office2007:

                    Office2007Painter Painter = new Office2007Painter();
                    // Only the black and silver schemes assign Colors here; other schemes leave
                    // Painter.Colors as it was when the painter was constructed.
                    switch (this.ParentRichToolTip.ToolTipStyle.Office2007Scheme)
                    {
                        case Office2007Schemes.ClassicBlack:
                        case Office2007Schemes.ModernBlack: Painter.Colors = new Office2007BlackColors(); break;
                        case Office2007Schemes.ClassicSilver:
                        case Office2007Schemes.ModernSilver: Painter.Colors = new Office2007SilverColors(); break;
                    }
                    // The border takes the painter's tooltip border colour, so it matches the
                    // Office 2007 background when BorderStyle.Paint runs below.
                    MyClonedToolTipStyle.BorderStyle.SolidColor = Painter.Colors.SuperTipBorder;
                    Painter.DrawSuperTipBackgroundPath(e.Graphics, MyRectangle, MyGraphicsPath, this.ParentRichToolTip.ToolTipStyle.BackgroundStyle.GradientAngle);
                    break;
                case ControlVisualStyles.Office2003:
                    MyClonedToolTipStyle.BackgroundStyle.PaintOffice2003Path(e.Graphics, MyRectangle, MyGraphicsPath, MyClonedToolTipStyle.Office2003Scheme, ControlStates.Default, true);
                    break;
                case ControlVisualStyles.Custom:
                    MyClonedToolTipStyle.BackgroundStyle.PaintPath(e.Graphics, MyGraphicsPath, MyRectangle, true);
                    break;
            }

            MyClonedToolTipStyle.BackgroundImageStyle.Paint(e.Graphics, MyRectangle, this.ParentControl.RightToLeft, e.ClipRectangle);
            MyClonedToolTipStyle.BorderStyle.Paint(e.Graphics, MyRectangle, (MyClonedToolTipStyle.VisualStyle == ControlVisualStyles.Office2003), Office2003BorderColors.MenuBorder);


            #region Header
            if (!MyHeaderTextRectangle.IsEmpty)
            {
                if (MyHeaderTextRectangle.IntersectsWith(MyHeaderTextRectangle))
                    MyClonedToolTipStyle.HeaderTextStyle.Paint(e.Graphics, MyHeaderTextRectangle, this.ParentControl.RightToLeft);
            }

            // Images are drawn only when their rectangle overlaps the clip area of this paint
            // pass.
            if (!MyHeaderImageRectangle.IsEmpty)
            {
                if (e.ClipRectangle.IntersectsWith(MyHeaderImageRectangle))
                    MyClonedToolTipStyle.HeaderImageStyle.Paint(e.Graphics, MyHeaderImageRectangle, this.ParentControl.RightToLeft);
            }
            #endregion

            #region Middle
            if (!MyMiddleTextRectangle.IsEmpty)
            {
                if (MyMiddleTextRectangle.IntersectsWith(MyMiddleTextRectangle))
                    MyClonedToolTipStyle.MiddleTextStyle.Paint(e.Graphics, MyMiddleTextRectangle, this.ParentControl.RightToLeft);
            }

            if (!MyMiddleImageRectangle.IsEmpty)
            {
                if (e.ClipRectangle.IntersectsWith(MyMiddleImageRectangle))
                    MyClonedToolTipStyle.MiddleImageStyle.Paint(e.Graphics, MyMiddleImageRectangle, this.ParentControl.RightToLeft);
            }
            #endregion

            #region Footer
            if (!MyFooterTextRectangle.IsEmpty)
            {
                if (MyFooterTextRectangle.IntersectsWith(MyFooterTextRectangle))
                    MyClonedToolTipStyle.FooterTextStyle.Paint(e.Graphics, MyFooterTextRectangle, this.ParentControl.RightToLeft);
            }

            if (!MyFooterImageRectangle.IsEmpty)
            {
                if (e.ClipRectangle.IntersectsWith(MyFooterImageRectangle))
                    MyClonedToolTipStyle.FooterImageStyle.Paint(e.Graphics, MyFooterImageRectangle, this.ParentControl.RightToLeft);
            }
            #endregion

            // Divider lines use the border colour, and the Office 2003 style overrides it with its
            // menu border colour.
            Pen BorderPen = new Pen(MyClonedToolTipStyle.BorderStyle.SolidColor);
            if (this.ParentRichToolTip.ToolTipStyle.VisualStyle == ControlVisualStyles.Office2003)
            {
                BorderPen.Color = Office2003Colors.MenuBorder;
            }
            if (MyHeaderDividerRectangle != Rectangle.Empty)
            {
                // The line runs horizontally through the divider's vertical middle, from Left to
                // an x equal to the rectangle's Width; a divider with top 20 and height 5 is drawn
                // at y = 22.
                e.Graphics.DrawLine(BorderPen, MyHeaderDividerRectangle.Left, MyHeaderDividerRectangle.Top + (MyHeaderDividerRectangle.Height / 2), MyHeaderDividerRectangle.Width, MyHeaderDividerRectangle.Top + (MyHeaderDividerRectangle.Height / 2));
            }
            if (MyFooterDividerRectangle != Rectangle.Empty)
            {
                e.Graphics.DrawLine(BorderPen, MyFooterDividerRectangle.Left, MyFooterDividerRectangle.Top + (MyFooterDividerRectangle.Height / 2), MyFooterDividerRectangle.Width, MyFooterDividerRectangle.Top + (MyFooterDividerRectangle.Height / 2));
            }
            BorderPen.Dispose();
        }


        /// <summary>
        /// Stores the location and then runs the normal enter logic, so the enabled, empty and
        /// already-showing checks and ShowDelay all apply. Passing Point.Empty falls back to the
        /// cursor position.
        /// </summary>
        internal void ShowWithDelay(Point MyLocation)
        {
            MyCursorLocation = MyLocation;
            this.ParentControl_MouseEnter(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds a fresh inner control and popup on each call; MyDropDown_DropDownClosed disposes
        /// both.
        /// </summary>
        internal void Show(Point MyLocation)
        {
            MyToolTipControl = new KRichToolTipInternalControl();
            MyToolTipControl.ParentToolTipItem = this;
            // Without a ParentControl the popup control itself stands in, so FindForm and
            // RightToLeft still have a target during layout.
            if (ParentControl == null)
                ParentControl = MyToolTipControl;

            Control MyParentControl = null;
            // The popup container is owned by the form that contains the control, or gets null
            // when there is none.
            if (ParentControl.FindForm() != null)
            {
                MyParentControl = ParentControl.FindForm();
            }


            // The graphics object is created from the popup control for text measurement only and
            // is disposed right after sizing.
            Graphics MyGraphics = MyToolTipControl.CreateGraphics();
            MyToolTipControl.Size = this.CalculateToolTipSize(MyGraphics);
            MyGraphics.Dispose();

            Rectangle MyRectangle = new Rectangle(Point.Empty, MyToolTipControl.Size);


            // The same border path serves as the painted outline and as the popup's shadow shape.
            MyToolTipControl.MyGraphicsPath = ParentRichToolTip.ToolTipStyle.BorderStyle.GetGraphicsPath(MyRectangle);
            MyDropDown = new DropDownContainer(MyParentControl);
            MyDropDown.DropDownClosed += new EventHandler(MyDropDown_DropDownClosed);
            MyDropDown.ShadowPath = MyToolTipControl.MyGraphicsPath;
            MyDropDown.ShadowType = DropDownShadowType.Path;

            MyDropDown.AnimationType = this.ParentRichToolTip.AnimationType;

            Point MyNewLocation = MyLocation;
            // Shifts the popup down by half the cursor height; a 32-pixel cursor moves it 16
            // pixels below the location.
            MyNewLocation.Offset(0, Cursor.Current.Size.Height / 2);
            MyDropDown.ShowDropDown(MyToolTipControl, MyNewLocation, 255);

            PIsToolTipShowing = true;

            // Re-arming the same timer means its next tick finds PIsToolTipShowing true and hides
            // the popup.
            MyTimer.Interval = ParentRichToolTip.ShowDuration;
            MyTimer.Start();
        }

        /// <summary>
        /// If an open popup is not already closing, the popup is asked to close and its
        /// DropDownClosed event does the cleanup. Otherwise cleanup runs directly, unless a close
        /// is already in progress.
        /// </summary>
        internal void Hide()
        {
            if (PIsToolTipShowing && MyDropDown != null && !MyDropDown.IsClosing)
                MyDropDown.CloseDropDown();
            else
            {
                if (MyDropDown != null)
                {
                    if (!MyDropDown.IsClosing)
                        MyDropDown_DropDownClosed(this, EventArgs.Empty);
                }
                else
                    MyDropDown_DropDownClosed(this, EventArgs.Empty);
            }
        }

        #endregion

    }
}
