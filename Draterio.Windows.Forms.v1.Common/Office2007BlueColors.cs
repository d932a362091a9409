/*
 * Supplies the blue scheme of IOffice2007Colors as fixed opaque RGB values, and it is the scheme
 * Office2007Painter starts with until its Colors property is set. Three Word values are computed
 * through ControlPaint from Word2007BackgroundColor. The status strip and context menu text
 * colours return TextMenuStripItem. Every other value is its own literal, so colours that match
 * elsewhere in the list must each be changed by hand.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Blue colour scheme. Every value is built on each get and no state is held, so instances
    /// are interchangeable. The Word background corners and line derive from the background colour.
    /// </summary>
    public class Office2007BlueColors : IOffice2007Colors
    {
        #region IOffice2007Colors Members

        /// <summary>
        /// Color.FromArgb with three arguments sets alpha to 255, so this and each literal colour
        /// in the class is fully opaque. The three Word properties after it are derived from this
        /// value, so changing it moves them as well.
        /// </summary>
        public Color Word2007BackgroundColor { get { return Color.FromArgb(171, 199, 236); } }
        /// <summary>
        /// ControlPaint.LightLight lightens the background far towards white. Begin and End make
        /// the same call on the same colour, so a gradient from one to the other paints a single
        /// flat tint.
        /// </summary>
        public Color Word2007BackgroundLeftUpCornerColorBegin { get { return ControlPaint.LightLight(Word2007BackgroundColor); } }
        public Color Word2007BackgroundLeftUpCornerColorEnd { get { return ControlPaint.LightLight(Word2007BackgroundColor); } }
        /// <summary>
        /// ControlPaint.Light gives a tint lighter than the background but darker than the
        /// LightLight corner colours above.
        /// </summary>
        public Color Word2007BackgroundLineColor { get { return ControlPaint.Light(Word2007BackgroundColor); } }
        public Color ScrollbarBackgroundColor { get { return Color.FromArgb(227, 237, 250); } }
        public Color ScrollbarBackgroundBorderColor { get { return Color.FromArgb(215, 228, 244); } }
        public Color ScrollbarBackgroundBorderInnerColor { get { return Color.FromArgb(187, 206, 230); } }
        /// <summary>
        /// Both arrow colours are the same value, so an arrow drawn from First and Second shows as
        /// one colour.
        /// </summary>
        public Color ScrollbarArrowColorFirst { get { return Color.FromArgb(77, 109, 150); } }
        public Color ScrollbarArrowColorSecond { get { return Color.FromArgb(77, 109, 150); } }
        public Color ScrollbarButtonNormalColor { get { return Color.FromArgb(201, 219, 243); } }
        public Color ScrollbarButtonNormalBorderColor { get { return Color.FromArgb(155, 183, 224); } }
        /// <summary>
        /// The hover border matches CaptionButtonHoverBorderOut, and the pressed colours below
        /// repeat CaptionButtonPressedUpEnd and CaptionButtonPressedBorderOut. They are separate
        /// literals, so a retint of the caption buttons must be repeated here to keep the scrollbar
        /// buttons in step.
        /// </summary>
        public Color ScrollbarButtonHoverColor { get { return Color.FromArgb(255, 231, 160); } }
        public Color ScrollbarButtonHoverBorderColor { get { return Color.FromArgb(194, 169, 120); } }
        public Color ScrollbarButtonPressedColor { get { return Color.FromArgb(251, 140, 60); } }
        public Color ScrollbarButtonPressedBorderColor { get { return Color.FromArgb(142, 129, 101); } }
        public Color TabBackgroundUpColorEnd { get { return Color.FromArgb(219, 230, 244); } }
        /// <summary>
        /// The same RGB as GalleryColorUpLine, and TabBackgroundDownColorEnd repeats
        /// TabCaptionPressedColorSecond; each is its own literal.
        /// </summary>
        public Color TabBackgroundDownColorBegin { get { return Color.FromArgb(199, 216, 237); } }
        public Color TabBackgroundDownColorEnd { get { return Color.FromArgb(231, 242, 255); } }
        public Color GalleryColorUpFirst { get { return Color.FromArgb(215, 229, 247); } }
        public Color GalleryColorUpSecond { get { return Color.FromArgb(205, 222, 244); } }
        public Color GalleryColorDownFirst { get { return Color.FromArgb(178, 203, 236); } }
        public Color GalleryColorDownSecond { get { return Color.FromArgb(194, 214, 241); } }
        public Color GalleryColorBorderOut { get { return Color.FromArgb(153, 187, 232); } }
        public Color GalleryColorUpRightPixel { get { return Color.FromArgb(132, 165, 210); } }
        public Color GalleryColorUpLine { get { return Color.FromArgb(199, 216, 237); } }
        public Color GalleryColorDownLine { get { return Color.FromArgb(220, 232, 247); } }
        public Color GalleryColorRightUp { get { return Color.FromArgb(190, 210, 236); } }
        public Color GalleryColorLeftBottom { get { return Color.FromArgb(212, 226, 245); } }
        public Color GalleryColorArrowMain { get { return Color.FromArgb(86, 102, 124); } }
        public Color GalleryColorArrowShadow { get { return Color.FromArgb(234, 242, 252); } }
        public Color TabCaptionHoverColorFirst { get { return Color.FromArgb(219, 232, 252); } }
        public Color TabCaptionHoverColorSecond { get { return Color.FromArgb(255, 214, 118); } }
        public Color TabCaptionHoverColorBorderOut { get { return Color.FromArgb(183, 203, 230); } }
        public Color TabCaptionHoverColorBorderIn { get { return Color.FromArgb(237, 243, 251); } }
        /// <summary>
        /// PressedColorFirst and PressedColorBorderIn are white given through FromArgb. Color
        /// equality compares the known-colour state as well as ARGB, so these are not == to
        /// Color.White, though they paint the same.
        /// </summary>
        public Color TabCaptionPressedColorFirst { get { return Color.FromArgb(255, 255, 255); } }
        public Color TabCaptionPressedColorSecond { get { return Color.FromArgb(231, 242, 255); } }
        public Color TabCaptionPressedColorBorderOut { get { return Color.FromArgb(141, 178, 227); } }
        public Color TabCaptionPressedColorBorderIn { get { return Color.FromArgb(255, 255, 255); } }
        /// <summary>
        /// ArrowDark has the same RGB as TextMenuStripItem but is its own literal, so changing the
        /// menu text colour leaves the arrows as they are.
        /// </summary>
        public Color ArrowLight { get { return Color.FromArgb(234, 242, 249); } }
        public Color ArrowDark { get { return Color.FromArgb(21, 66, 139); } }
        /// <summary>
        /// ArrowDisabled, TextDisabled and both Classic disabled colours share one grey, each as a
        /// separate literal.
        /// </summary>
        public Color ArrowDisabled { get { return Color.FromArgb(167, 167, 167); } }
        public Color TextDisabled { get { return Color.FromArgb(167, 167, 167); } }
        public Color TextMenuStripItem { get { return Color.FromArgb(21, 66, 139); } }
        /// <summary>
        /// Returns TextMenuStripItem, as does TextContextMenuItem, so that one value sets all three
        /// text colours; the Classic text colours are separate literals.
        /// </summary>
        public Color TextStatusStripItem { get { return TextMenuStripItem; } }
        public Color TextContextMenuItem { get { return TextMenuStripItem; } }
        /// <summary>
        /// SeparatorDark has the RGB of ClassicSeparatorMenuDark; the two SeparatorMenu values are
        /// greys with equal red, green and blue.
        /// </summary>
        public Color SeparatorDark { get { return Color.FromArgb(154, 198, 255); } }
        public Color SeparatorLight { get { return Color.FromArgb(255, 255, 255); } }
        public Color SeparatorMenuLight { get { return Color.FromArgb(245, 245, 245); } }
        public Color SeparatorMenuDark { get { return Color.FromArgb(197, 197, 197); } }
        /// <summary>
        /// The status strip gradient begins with the RGB of GalleryColorUpFirst.
        /// </summary>
        public Color StatusStripGradientBegin { get { return Color.FromArgb(215, 229, 247); } }
        public Color StatusStripGradientEnd { get { return Color.FromArgb(172, 201, 238); } }
        public Color StatusStripBorderDark { get { return Color.FromArgb(86, 125, 176); } }
        public Color StatusStripBorderLight { get { return Color.FromArgb(255, 255, 255); } }
        /// <summary>
        /// GripDark, ToolColorBorder and ClassicMenuBorder share one RGB in three literals.
        /// </summary>
        public Color GripDark { get { return Color.FromArgb(111, 157, 217); } }
        public Color GripLight { get { return Color.FromArgb(255, 255, 255); } }
        public Color ContextMenuBack { get { return Color.FromArgb(250, 250, 250); } }
        public Color ContextCheckBoxBorder { get { return Color.FromArgb(242, 149, 54); } }
        public Color ContextCheckBoxTick { get { return Color.FromArgb(66, 75, 138); } }
        public Color ImageMargin { get { return Color.FromArgb(233, 238, 238); } }
        public Color MenuBorder { get { return Color.FromArgb(134, 134, 134); } }
        public Color CheckBackground { get { return Color.FromArgb(255, 227, 149); } }
        /// <summary>
        /// MenuToolBackground has the RGB of FormActiveBorderIn.
        /// </summary>
        public Color MenuToolBackground { get { return Color.FromArgb(191, 219, 255); } }
        /// <summary>
        /// ToolStripBegin and ToolStripEnd repeat ClassicMenuBegin and ClassicMenuEnd; the begin
        /// value also equals PanelHeaderGradientBegin and CaptionActiveGradientDownEnd.
        /// </summary>
        public Color ToolStripBegin { get { return Color.FromArgb(227, 239, 255); } }
        public Color ToolStripEnd { get { return Color.FromArgb(152, 186, 230); } }
        public Color ToolStripMiddle { get { return Color.FromArgb(222, 236, 255); } }
        public Color ToolColorBorder { get { return Color.FromArgb(111, 157, 217); } }
        /// <summary>
        /// The Classic arrow and text colours use the known colour Color.Black, so they are not ==
        /// to a black built with FromArgb, though they paint the same.
        /// </summary>
        public Color ClassicArrowLight { get { return Color.Black; } }
        public Color ClassicArrowDark { get { return Color.Black; } }
        public Color ClassicArrowDisabled { get { return Color.FromArgb(167, 167, 167); } }
        public Color ClassicTextDisabled { get { return Color.FromArgb(167, 167, 167); } }
        public Color ClassicTextMenuStripItem { get { return Color.Black; } }
        public Color ClassicTextStatusStripItem { get { return Color.Black; } }
        public Color ClassicTextContextMenuItem { get { return Color.Black; } }
        public Color ClassicSeparatorMenuLight { get { return Color.FromArgb(255, 255, 255); } }
        public Color ClassicSeparatorMenuDark { get { return Color.FromArgb(154, 198, 255); } }
        public Color ClassicMenuBorder { get { return Color.FromArgb(111, 157, 217); } }
        public Color ClassicMenuBegin { get { return Color.FromArgb(227, 239, 255); } }
        public Color ClassicMenuEnd { get { return Color.FromArgb(152, 186, 230); } }
        /// <summary>
        /// Office2007Painter.DrawSuperTipBackgroundPath fills a SuperTip path with a linear
        /// gradient from this start to the end colour below, at the angle it is passed.
        /// </summary>
        public Color SuperTipBackgroundGradientStart { get { return Color.White; } }
        public Color SuperTipBackgroundGradientEnd { get { return Color.FromArgb(201, 217, 239); } }
        public Color SuperTipBorder { get { return Color.FromArgb(118, 118, 118); } }
        /// <summary>
        /// The hover fill is an upper and a lower gradient, each with a Begin and End, plus an
        /// outer and an inner border; the pressed set below keeps the same layout.
        /// </summary>
        public Color CaptionButtonHoverUpBegin { get { return Color.FromArgb(255, 255, 222); } }
        public Color CaptionButtonHoverUpEnd { get { return Color.FromArgb(255, 231, 172); } }
        public Color CaptionButtonHoverDownBegin { get { return Color.FromArgb(255, 215, 120); } }
        public Color CaptionButtonHoverDownEnd { get { return Color.FromArgb(255, 234, 160); } }
        public Color CaptionButtonHoverBorderOut { get { return Color.FromArgb(194, 169, 120); } }
        public Color CaptionButtonHoverBorderIn { get { return Color.FromArgb(255, 255, 247); } }
        public Color CaptionButtonPressedUpBegin { get { return Color.FromArgb(248, 181, 106); } }
        public Color CaptionButtonPressedUpEnd { get { return Color.FromArgb(251, 140, 60); } }
        public Color CaptionButtonPressedDownBegin { get { return Color.FromArgb(250, 120, 40); } }
        public Color CaptionButtonPressedDownEnd { get { return Color.FromArgb(255, 208, 134); } }
        public Color CaptionButtonPressedBorderOut { get { return Color.FromArgb(142, 129, 101); } }
        public Color CaptionButtonPressedBorderIn { get { return Color.FromArgb(255, 209, 145); } }
        /// <summary>
        /// The active caption uses two gradients, Up and Down, each from Begin to End;
        /// CaptionActiveGradientDownEnd has the RGB of ToolStripBegin.
        /// </summary>
        public Color CaptionActiveGradientUpBegin { get { return Color.FromArgb(227, 235, 246); } }
        public Color CaptionActiveGradientUpEnd { get { return Color.FromArgb(218, 233, 250); } }
        public Color CaptionActiveGradientDownBegin { get { return Color.FromArgb(202, 222, 247); } }
        public Color CaptionActiveGradientDownEnd { get { return Color.FromArgb(227, 239, 255); } }
        public Color FormActiveBorderIn { get { return Color.FromArgb(191, 219, 255); } }
        public Color FormActiveBorderOut { get { return Color.FromArgb(59, 90, 130); } }
        public Color FormCaptionActiveFontColor { get { return Color.FromArgb(62, 106, 170); } }
        /// <summary>
        /// The deactivated caption and form border values mirror the active ones property for
        /// property, each as a literal of its own.
        /// </summary>
        public Color CaptionDeActiveGradientUpBegin { get { return Color.FromArgb(235, 241, 250); } }
        public Color CaptionDeActiveGradientUpEnd { get { return Color.FromArgb(228, 236, 247); } }
        public Color CaptionDeActiveGradientDownBegin { get { return Color.FromArgb(220, 231, 245); } }
        public Color CaptionDeActiveGradientDownEnd { get { return Color.FromArgb(235, 243, 253); } }
        public Color FormDeActiveBorderIn { get { return Color.FromArgb(215, 227, 242); } }
        public Color FormDeActiveBorderOut { get { return Color.FromArgb(192, 211, 235); } }
        public Color FormCaptionDeActiveFontColor { get { return Color.FromArgb(106, 128, 168); } }
        /// <summary>
        /// PanelHeaderGradientBegin has the RGB of ToolStripBegin, and RibbonPanelBorderColor
        /// repeats TabCaptionPressedColorBorderOut.
        /// </summary>
        public Color PanelHeaderGradientBegin { get { return Color.FromArgb(227, 239, 255); } }
        public Color PanelHeaderGradientEnd { get { return Color.FromArgb(175, 210, 255); } }
        public Color RibbonPanelHeaderGradientBegin { get { return Color.FromArgb(194, 216, 241); } }
        public Color RibbonPanelHeaderGradientEnd { get { return Color.FromArgb(193, 211, 236); } }
        public Color RibbonPanelBorderColor { get { return Color.FromArgb(141, 178, 227); } }

        #endregion
    }
}
