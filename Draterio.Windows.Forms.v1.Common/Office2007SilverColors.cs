/*
 * Supplies one fixed palette through the IOffice2007Colors properties. Each getter builds and
 * returns a Color on every call, and the class holds no fields or state, so every instance gives
 * identical results and callers may cache or re-read freely. Most values are literal RGB triples,
 * made fully opaque by the three-argument Color.FromArgb. A few are derived from another property
 * of this class, either through ControlPaint lightening or by returning it directly, so editing
 * the source property moves them too. Callers that see only the interface can take another
 * implementation in place of this one unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    public class Office2007SilverColors : IOffice2007Colors
    {
        #region IOffice2007Colors Members

        /// <summary>
        /// This is the base for three other members. The two corner colors apply
        /// ControlPaint.LightLight to it and the line color applies ControlPaint.Light, so changing
        /// this one triple also shifts those three on their next read.
        /// </summary>
        public Color Word2007BackgroundColor
        {
            get { return Color.FromArgb(156, 160, 167); }
        }

        public Color Word2007BackgroundLeftUpCornerColorBegin
        {
            // LightLight lightens more than Light, so for the same base the corner colors come out
            // paler than Word2007BackgroundLineColor. Begin and End are computed identically, so
            // they are always equal.
            get { return ControlPaint.LightLight(Word2007BackgroundColor); }
        }

        public Color Word2007BackgroundLeftUpCornerColorEnd
        {
            get { return ControlPaint.LightLight(Word2007BackgroundColor); }
        }

        public Color Word2007BackgroundLineColor
        {
            get { return ControlPaint.Light(Word2007BackgroundColor); }
        }

        public Color TabBackgroundUpColorEnd
        {
            // The tab background values are independent literals; none is derived from another, so
            // each can be edited on its own.
            get { return Color.FromArgb(225, 230, 238); }
        }

        public Color TabBackgroundDownColorBegin
        {
            get { return Color.FromArgb(213, 219, 231); }
        }

        public Color TabBackgroundDownColorEnd
        {
            get { return Color.FromArgb(249, 249, 249); }
        }

        public Color ScrollbarBackgroundColor
        {
            get { return Color.FromArgb(180, 183, 191); }
        }

        public Color ScrollbarBackgroundBorderColor
        {
            get { return Color.FromArgb(197, 198, 201); }
        }

        /// <summary>
        /// The inner border is lower than the scrollbar background in every channel: 153, 156, 162
        /// against 180, 183, 191.
        /// </summary>
        public Color ScrollbarBackgroundBorderInnerColor
        {
            get { return Color.FromArgb(153, 156, 162); }
        }

        public Color ScrollbarArrowColorFirst
        {
            // First and Second return the same triple as separate literals, so editing one leaves
            // the other unchanged.
            get { return Color.FromArgb(75, 79, 85); }
        }

        public Color ScrollbarArrowColorSecond
        {
            get { return Color.FromArgb(75, 79, 85); }
        }

        public Color ScrollbarButtonNormalColor
        {
            // Button colors come in Normal, Hover and Pressed pairs of fill and border. In each
            // pair the border is lower in every channel than the fill, for example Hover fill 169,
            // 219, 246 against border 60, 127, 177.
            get { return Color.FromArgb(193, 193, 197); }
        }

        public Color ScrollbarButtonNormalBorderColor
        {
            get { return Color.FromArgb(110, 111, 115); }
        }

        public Color ScrollbarButtonHoverColor
        {
            get { return Color.FromArgb(169, 219, 246); }
        }

        public Color ScrollbarButtonHoverBorderColor
        {
            get { return Color.FromArgb(60, 127, 177); }
        }

        public Color ScrollbarButtonPressedColor
        {
            get { return Color.FromArgb(111, 202, 240); }
        }

        public Color ScrollbarButtonPressedBorderColor
        {
            get { return Color.FromArgb(24, 89, 138); }
        }

        public Color GalleryColorUpFirst
        {
            get { return Color.FromArgb(219, 223, 228); }
        }

        public Color GalleryColorUpSecond
        {
            get { return Color.FromArgb(216, 221, 226); }
        }

        public Color GalleryColorDownFirst
        {
            get { return Color.FromArgb(180, 185, 194); }
        }

        public Color GalleryColorDownSecond
        {
            get { return Color.FromArgb(196, 202, 209); }
        }

        public Color GalleryColorBorderOut
        {
            get { return Color.FromArgb(169, 177, 184); }
        }

        public Color GalleryColorUpRightPixel
        {
            get { return Color.FromArgb(151, 158, 165); }
        }

        public Color GalleryColorUpLine
        {
            // This repeats CaptionActiveGradientUpEnd (202, 205, 209), but the two are independent
            // literals. Both must be edited if they are to stay matched.
            get { return Color.FromArgb(202, 205, 209); }
        }

        public Color GalleryColorDownLine
        {
            get { return Color.FromArgb(223, 226, 230); }
        }

        public Color GalleryColorRightUp
        {
            get { return Color.FromArgb(197, 201, 206); }
        }

        public Color GalleryColorLeftBottom
        {
            get { return Color.FromArgb(218, 221, 225); }
        }

        public Color GalleryColorArrowMain
        {
            get { return Color.FromArgb(112, 112, 112); }
        }

        public Color GalleryColorArrowShadow
        {
            // The arrow shadow is higher in every channel than GalleryColorArrowMain: 228, 230,
            // 232 against 112, 112, 112.
            get { return Color.FromArgb(228, 230, 232); }
        }

        public Color TabCaptionHoverColorFirst
        {
            get { return Color.FromArgb(211, 215, 223); }
        }

        public Color TabCaptionHoverColorSecond
        {
            get { return Color.FromArgb(231, 207, 152); }
        }

        public Color TabCaptionHoverColorBorderOut
        {
            // In the hover caption set the outer border is lower in every channel than the inner
            // border: 189, 190, 193 against 237, 239, 242.
            get { return Color.FromArgb(189, 190, 193); }
        }

        public Color TabCaptionHoverColorBorderIn
        {
            get { return Color.FromArgb(237, 239, 242); }
        }

        public Color TabCaptionPressedColorFirst
        {
            get { return Color.FromArgb(247, 247, 249); }
        }

        public Color TabCaptionPressedColorSecond
        {
            get { return Color.FromArgb(227, 231, 239); }
        }

        public Color TabCaptionPressedColorBorderOut
        {
            get { return Color.FromArgb(190, 190, 190); }
        }

        public Color TabCaptionPressedColorBorderIn
        {
            get { return Color.FromArgb(181, 249, 255); }
        }

        public Color ArrowLight
        {
            get { return Color.FromArgb(208, 212, 221); }
        }

        public Color ArrowDark
        {
            get { return Color.FromArgb(208, 212, 221); }
        }

        public Color ArrowDisabled
        {
            // ArrowDisabled, TextDisabled, ClassicArrowDisabled and ClassicTextDisabled all return
            // 167, 167, 167 as four separate literals. Unlike the text aliases below, changing one
            // does not change the others.
            get { return Color.FromArgb(167, 167, 167); }
        }

        public Color TextDisabled
        {
            get { return Color.FromArgb(167, 167, 167); }
        }

        public Color TextMenuStripItem
        {
            get { return Color.FromArgb(76, 83, 92); }
        }

        public Color TextStatusStripItem
        {
            // Returns TextMenuStripItem rather than its own literal, so status strip text follows
            // any edit to the menu strip text.
            get { return TextMenuStripItem; }
        }

        public Color TextContextMenuItem
        {
            // Same aliasing as TextStatusStripItem: context menu text always equals menu strip
            // text.
            get { return TextMenuStripItem; }
        }

        public Color SeparatorDark
        {
            get { return Color.FromArgb(154, 198, 255); }
        }

        public Color SeparatorLight
        {
            // This is numerically white but built by FromArgb, so == against Color.White is false:
            // System.Drawing Color equality also compares whether a color is a named known color.
            // Compare ToArgb() results to test the RGB value.
            get { return Color.FromArgb(255, 255, 255); }
        }

        public Color SeparatorMenuLight
        {
            get { return Color.FromArgb(245, 245, 245); }
        }

        public Color SeparatorMenuDark
        {
            // Matches the 197, 197, 197 border pen in ToolStripHeaderItem. That class builds its
            // own Color and does not read this property.
            get { return Color.FromArgb(197, 197, 197); }
        }

        public Color StatusStripGradientBegin
        {
            get { return Color.FromArgb(224, 227, 232); }
        }

        public Color StatusStripGradientEnd
        {
            get { return Color.FromArgb(191, 197, 201); }
        }

        public Color StatusStripBorderDark
        {
            // Repeats FormActiveBorderOut (114, 120, 128) as an independent literal.
            get { return Color.FromArgb(114, 120, 128); }
        }

        public Color StatusStripBorderLight
        {
            get { return Color.FromArgb(231, 232, 235); }
        }

        public Color GripDark
        {
            get { return Color.FromArgb(112, 118, 126); }
        }

        public Color GripLight
        {
            get { return Color.FromArgb(248, 248, 248); }
        }

        public Color ContextMenuBack
        {
            get { return Color.FromArgb(250, 250, 250); }
        }

        public Color ContextCheckBoxBorder
        {
            get { return Color.FromArgb(242, 149, 54); }
        }

        public Color ContextCheckBoxTick
        {
            get { return Color.FromArgb(66, 75, 138); }
        }

        public Color ImageMargin
        {
            get { return Color.FromArgb(233, 238, 238); }
        }

        public Color MenuBorder
        {
            // MenuBorder stands apart, while ClassicMenuBorder repeats ToolColorBorder (124, 124,
            // 148); each of these three is its own literal.
            get { return Color.FromArgb(134, 134, 134); }
        }

        public Color CheckBackground
        {
            get { return Color.FromArgb(255, 227, 149); }
        }

        public Color MenuToolBackground
        {
            get { return Color.FromArgb(208, 212, 221); }
        }

        public Color ToolStripBegin
        {
            get { return Color.FromArgb(243, 244, 250); }
        }

        public Color ToolStripEnd
        {
            get { return Color.FromArgb(180, 178, 206); }
        }

        public Color ToolStripMiddle
        {
            // Middle lies between Begin and End in every channel: red 218 sits between 243 and
            // 180, green 219 between 244 and 178, and blue 231 between 250 and 206.
            get { return Color.FromArgb(218, 219, 231); }
        }

        public Color ToolColorBorder
        {
            get { return Color.FromArgb(124, 124, 148); }
        }

        public Color ClassicArrowLight
        {
            // The classic arrow and text colors use the named Color.Black. Comparing them with ==
            // against Color.FromArgb(0, 0, 0) yields false even though the ARGB values match, so
            // compare ToArgb() when testing for black.
            get { return Color.Black; }
        }

        public Color ClassicArrowDark
        {
            get { return Color.Black; }
        }

        public Color ClassicArrowDisabled
        {
            get { return Color.FromArgb(167, 167, 167); }
        }

        public Color ClassicTextDisabled
        {
            get { return Color.FromArgb(167, 167, 167); }
        }

        public Color ClassicTextMenuStripItem
        {
            get { return Color.Black; }
        }

        public Color ClassicTextContextMenuItem
        {
            get { return Color.Black; }
        }

        public Color ClassicTextStatusStripItem
        {
            get { return Color.Black; }
        }

        public Color ClassicSeparatorMenuLight
        {
            get { return Color.FromArgb(253, 250, 255); }
        }

        public Color ClassicSeparatorMenuDark
        {
            get { return Color.FromArgb(110, 109, 143); }
        }

        public Color ClassicMenuBorder
        {
            get { return Color.FromArgb(124, 124, 148); }
        }

        public Color ClassicMenuBegin
        {
            get { return Color.FromArgb(232, 233, 241); }
        }

        public Color ClassicMenuEnd
        {
            get { return Color.FromArgb(186, 185, 205); }
        }

        public Color SuperTipBackgroundGradientStart
        {
            // Uses the named Color.White, while SeparatorLight builds white through FromArgb.
            // ToArgb() gives the same number for both, but == does not treat them as equal.
            get { return Color.White; }
        }

        public Color SuperTipBackgroundGradientEnd
        {
            get { return Color.FromArgb(228, 228, 240); }
        }

        public Color SuperTipBorder
        {
            get { return Color.FromArgb(118, 118, 118); }
        }

        public Color CaptionButtonHoverUpBegin
        {
            get { return Color.FromArgb(251, 251, 253); }
        }

        public Color CaptionButtonHoverUpEnd
        {
            get { return Color.FromArgb(239, 243, 249); }
        }

        public Color CaptionButtonHoverDownBegin
        {
            get { return Color.FromArgb(249, 250, 252); }
        }

        public Color CaptionButtonHoverDownEnd
        {
            get { return Color.FromArgb(219, 227, 239); }
        }

        public Color CaptionButtonHoverBorderOut
        {
            get { return Color.FromArgb(180, 190, 204); }
        }

        public Color CaptionButtonHoverBorderIn
        {
            get { return Color.White; }
        }

        public Color CaptionButtonPressedUpBegin
        {
            get { return Color.FromArgb(228, 231, 234); }
        }

        public Color CaptionButtonPressedUpEnd
        {
            get { return Color.FromArgb(163, 168, 174); }
        }

        public Color CaptionButtonPressedDownBegin
        {
            // The darkest of the pressed caption button fills: it is lower in every channel than
            // PressedUpBegin, PressedUpEnd and PressedDownEnd.
            get { return Color.FromArgb(125, 131, 140); }
        }

        public Color CaptionButtonPressedDownEnd
        {
            get { return Color.FromArgb(213, 226, 233); }
        }

        public Color CaptionButtonPressedBorderOut
        {
            get { return Color.FromArgb(149, 154, 160); }
        }

        public Color CaptionButtonPressedBorderIn
        {
            get { return Color.FromArgb(197, 200, 204); }
        }

        public Color CaptionActiveGradientUpBegin
        {
            // The Active and DeActive caption sets mirror each other member for member. Every
            // DeActive gradient, border and font value is higher in each channel than its Active
            // counterpart; for example UpBegin is 238, 239, 240 against 225, 226, 227.
            get { return Color.FromArgb(225, 226, 227); }
        }

        public Color CaptionActiveGradientUpEnd
        {
            get { return Color.FromArgb(202, 205, 209); }
        }

        public Color CaptionActiveGradientDownBegin
        {
            get { return Color.FromArgb(186, 193, 202); }
        }

        public Color CaptionActiveGradientDownEnd
        {
            get { return Color.FromArgb(233, 238, 247); }
        }

        public Color FormActiveBorderIn
        {
            get { return Color.FromArgb(222, 221, 222); }
        }

        public Color FormActiveBorderOut
        {
            get { return Color.FromArgb(114, 120, 128); }
        }

        public Color FormCaptionActiveFontColor
        {
            get { return Color.FromArgb(92, 98, 106); }
        }

        public Color CaptionDeActiveGradientUpBegin
        {
            get { return Color.FromArgb(238, 239, 240); }
        }

        public Color CaptionDeActiveGradientUpEnd
        {
            get { return Color.FromArgb(229, 230, 232); }
        }

        public Color CaptionDeActiveGradientDownBegin
        {
            get { return Color.FromArgb(221, 224, 229); }
        }

        public Color CaptionDeActiveGradientDownEnd
        {
            get { return Color.FromArgb(244, 247, 251); }
        }

        public Color FormDeActiveBorderIn
        {
            get { return Color.FromArgb(240, 240, 240); }
        }

        public Color FormDeActiveBorderOut
        {
            get { return Color.FromArgb(180, 185, 192); }
        }

        public Color FormCaptionDeActiveFontColor
        {
            // Higher in every channel than FormCaptionActiveFontColor: 138, 138, 138 against 92,
            // 98, 106.
            get { return Color.FromArgb(138, 138, 138); }
        }

        public Color PanelHeaderGradientBegin
        {
            // Panel header Begin and End are separate literals from the ribbon panel header pair
            // below; editing one pair does not affect the other.
            get { return Color.FromArgb(252, 253, 253); }
        }

        public Color PanelHeaderGradientEnd
        {
            get { return Color.FromArgb(218, 223, 230); }
        }

        public Color RibbonPanelHeaderGradientBegin
        {
            get { return Color.FromArgb(223, 227, 239); }
        }

        public Color RibbonPanelHeaderGradientEnd
        {
            get { return Color.FromArgb(195, 199, 209); }
        }

        public Color RibbonPanelBorderColor
        {
            // This is one step off MenuBorder (134, 134, 134) in every channel and is not derived
            // from it.
            get { return Color.FromArgb(133, 133, 133); }
        }

        #endregion
    }
}
