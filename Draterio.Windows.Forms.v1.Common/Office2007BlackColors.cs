using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Black colour scheme: dark strips with light text, light menus and ribbon. Every value is
    /// built on each get and no state is held. Context menu text stays black on the light menu.
    /// </summary>
    public class Office2007BlackColors : IOffice2007Colors
    {
        #region IOffice2007Colors Members

        public Color Word2007BackgroundColor { get { return Color.FromArgb(83, 83, 83); } }
        public Color Word2007BackgroundLeftUpCornerColorBegin { get { return ControlPaint.LightLight(Word2007BackgroundColor); } }
        public Color Word2007BackgroundLeftUpCornerColorEnd { get { return ControlPaint.LightLight(Word2007BackgroundColor); } }
        public Color Word2007BackgroundLineColor { get { return ControlPaint.Light(Word2007BackgroundColor); } }
        public Color ScrollbarBackgroundColor { get { return Color.FromArgb(225, 227, 230); } }
        public Color ScrollbarBackgroundBorderColor { get { return Color.FromArgb(198, 200, 204); } }
        public Color ScrollbarBackgroundBorderInnerColor { get { return Color.FromArgb(161, 165, 171); } }
        public Color ScrollbarArrowColorFirst { get { return Color.FromArgb(57, 57, 57); } }
        public Color ScrollbarArrowColorSecond { get { return Color.FromArgb(57, 57, 57); } }
        public Color ScrollbarButtonNormalColor { get { return Color.FromArgb(210, 212, 216); } }
        public Color ScrollbarButtonNormalBorderColor { get { return Color.FromArgb(120, 122, 127); } }
        public Color ScrollbarButtonHoverColor { get { return Color.FromArgb(255, 231, 160); } }
        public Color ScrollbarButtonHoverBorderColor { get { return Color.FromArgb(194, 169, 120); } }
        public Color ScrollbarButtonPressedColor { get { return Color.FromArgb(251, 140, 60); } }
        public Color ScrollbarButtonPressedBorderColor { get { return Color.FromArgb(142, 129, 101); } }
        public Color TabBackgroundUpColorEnd { get { return Color.FromArgb(200, 204, 211); } }
        public Color TabBackgroundDownColorBegin { get { return Color.FromArgb(179, 185, 195); } }
        public Color TabBackgroundDownColorEnd { get { return Color.FromArgb(220, 224, 230); } }
        public Color GalleryColorUpFirst { get { return Color.FromArgb(211, 214, 219); } }
        public Color GalleryColorUpSecond { get { return Color.FromArgb(204, 208, 214); } }
        public Color GalleryColorDownFirst { get { return Color.FromArgb(165, 171, 181); } }
        public Color GalleryColorDownSecond { get { return Color.FromArgb(184, 190, 199); } }
        public Color GalleryColorBorderOut { get { return Color.FromArgb(140, 145, 153); } }
        public Color GalleryColorUpRightPixel { get { return Color.FromArgb(120, 125, 133); } }
        public Color GalleryColorUpLine { get { return Color.FromArgb(190, 194, 200); } }
        public Color GalleryColorDownLine { get { return Color.FromArgb(214, 217, 222); } }
        public Color GalleryColorRightUp { get { return Color.FromArgb(182, 187, 194); } }
        public Color GalleryColorLeftBottom { get { return Color.FromArgb(207, 210, 215); } }
        public Color GalleryColorArrowMain { get { return Color.FromArgb(57, 57, 57); } }
        public Color GalleryColorArrowShadow { get { return Color.FromArgb(222, 224, 227); } }
        public Color TabCaptionHoverColorFirst { get { return Color.FromArgb(104, 104, 104); } }
        public Color TabCaptionHoverColorSecond { get { return Color.FromArgb(230, 200, 130); } }
        public Color TabCaptionHoverColorBorderOut { get { return Color.FromArgb(80, 80, 80); } }
        public Color TabCaptionHoverColorBorderIn { get { return Color.FromArgb(150, 150, 150); } }
        public Color TabCaptionPressedColorFirst { get { return Color.FromArgb(235, 235, 235); } }
        public Color TabCaptionPressedColorSecond { get { return Color.FromArgb(205, 208, 213); } }
        public Color TabCaptionPressedColorBorderOut { get { return Color.FromArgb(60, 60, 60); } }
        public Color TabCaptionPressedColorBorderIn { get { return Color.FromArgb(255, 255, 255); } }
        public Color ArrowLight { get { return Color.White; } }
        public Color ArrowDark { get { return Color.FromArgb(205, 205, 205); } }
        public Color ArrowDisabled { get { return Color.FromArgb(141, 141, 141); } }
        public Color TextDisabled { get { return Color.FromArgb(141, 141, 141); } }
        public Color TextMenuStripItem { get { return Color.White; } }
        public Color TextStatusStripItem { get { return TextMenuStripItem; } }
        public Color TextContextMenuItem { get { return Color.Black; } }
        public Color SeparatorDark { get { return Color.FromArgb(102, 102, 102); } }
        public Color SeparatorLight { get { return Color.FromArgb(176, 176, 176); } }
        public Color SeparatorMenuLight { get { return Color.FromArgb(245, 245, 245); } }
        public Color SeparatorMenuDark { get { return Color.FromArgb(197, 197, 197); } }
        public Color StatusStripGradientBegin { get { return Color.FromArgb(83, 83, 83); } }
        public Color StatusStripGradientEnd { get { return Color.FromArgb(40, 40, 40); } }
        public Color StatusStripBorderDark { get { return Color.FromArgb(20, 20, 20); } }
        public Color StatusStripBorderLight { get { return Color.FromArgb(115, 115, 115); } }
        public Color GripDark { get { return Color.FromArgb(40, 40, 40); } }
        public Color GripLight { get { return Color.FromArgb(145, 145, 145); } }
        public Color ContextMenuBack { get { return Color.FromArgb(250, 250, 250); } }
        public Color ContextCheckBoxBorder { get { return Color.FromArgb(242, 149, 54); } }
        public Color ContextCheckBoxTick { get { return Color.FromArgb(66, 75, 138); } }
        public Color ImageMargin { get { return Color.FromArgb(239, 239, 239); } }
        public Color MenuBorder { get { return Color.FromArgb(134, 134, 134); } }
        public Color CheckBackground { get { return Color.FromArgb(255, 227, 149); } }
        public Color MenuToolBackground { get { return Color.FromArgb(83, 83, 83); } }
        public Color ToolStripBegin { get { return Color.FromArgb(164, 164, 164); } }
        public Color ToolStripEnd { get { return Color.FromArgb(76, 76, 76); } }
        public Color ToolStripMiddle { get { return Color.FromArgb(130, 130, 130); } }
        public Color ToolColorBorder { get { return Color.FromArgb(60, 60, 60); } }
        public Color ClassicArrowLight { get { return Color.Black; } }
        public Color ClassicArrowDark { get { return Color.Black; } }
        public Color ClassicArrowDisabled { get { return Color.FromArgb(141, 141, 141); } }
        public Color ClassicTextDisabled { get { return Color.FromArgb(141, 141, 141); } }
        public Color ClassicTextMenuStripItem { get { return Color.Black; } }
        public Color ClassicTextStatusStripItem { get { return Color.Black; } }
        public Color ClassicTextContextMenuItem { get { return Color.Black; } }
        public Color ClassicSeparatorMenuLight { get { return Color.FromArgb(255, 255, 255); } }
        public Color ClassicSeparatorMenuDark { get { return Color.FromArgb(145, 145, 145); } }
        public Color ClassicMenuBorder { get { return Color.FromArgb(60, 60, 60); } }
        public Color ClassicMenuBegin { get { return Color.FromArgb(240, 240, 240); } }
        public Color ClassicMenuEnd { get { return Color.FromArgb(180, 180, 180); } }
        public Color SuperTipBackgroundGradientStart { get { return Color.White; } }
        public Color SuperTipBackgroundGradientEnd { get { return Color.FromArgb(218, 218, 218); } }
        public Color SuperTipBorder { get { return Color.FromArgb(118, 118, 118); } }
        public Color CaptionButtonHoverUpBegin { get { return Color.FromArgb(131, 131, 131); } }
        public Color CaptionButtonHoverUpEnd { get { return Color.FromArgb(102, 102, 102); } }
        public Color CaptionButtonHoverDownBegin { get { return Color.FromArgb(71, 71, 71); } }
        public Color CaptionButtonHoverDownEnd { get { return Color.FromArgb(115, 115, 115); } }
        public Color CaptionButtonHoverBorderOut { get { return Color.FromArgb(35, 35, 35); } }
        public Color CaptionButtonHoverBorderIn { get { return Color.FromArgb(170, 170, 170); } }
        public Color CaptionButtonPressedUpBegin { get { return Color.FromArgb(98, 98, 98); } }
        public Color CaptionButtonPressedUpEnd { get { return Color.FromArgb(70, 70, 70); } }
        public Color CaptionButtonPressedDownBegin { get { return Color.FromArgb(40, 40, 40); } }
        public Color CaptionButtonPressedDownEnd { get { return Color.FromArgb(80, 80, 80); } }
        public Color CaptionButtonPressedBorderOut { get { return Color.FromArgb(20, 20, 20); } }
        public Color CaptionButtonPressedBorderIn { get { return Color.FromArgb(110, 110, 110); } }
        public Color CaptionActiveGradientUpBegin { get { return Color.FromArgb(79, 79, 79); } }
        public Color CaptionActiveGradientUpEnd { get { return Color.FromArgb(58, 58, 58); } }
        public Color CaptionActiveGradientDownBegin { get { return Color.FromArgb(33, 33, 33); } }
        public Color CaptionActiveGradientDownEnd { get { return Color.FromArgb(52, 52, 52); } }
        public Color FormActiveBorderIn { get { return Color.FromArgb(70, 70, 70); } }
        public Color FormActiveBorderOut { get { return Color.FromArgb(25, 25, 25); } }
        public Color FormCaptionActiveFontColor { get { return Color.FromArgb(207, 220, 237); } }
        public Color CaptionDeActiveGradientUpBegin { get { return Color.FromArgb(110, 110, 110); } }
        public Color CaptionDeActiveGradientUpEnd { get { return Color.FromArgb(95, 95, 95); } }
        public Color CaptionDeActiveGradientDownBegin { get { return Color.FromArgb(80, 80, 80); } }
        public Color CaptionDeActiveGradientDownEnd { get { return Color.FromArgb(96, 96, 96); } }
        public Color FormDeActiveBorderIn { get { return Color.FromArgb(100, 100, 100); } }
        public Color FormDeActiveBorderOut { get { return Color.FromArgb(60, 60, 60); } }
        public Color FormCaptionDeActiveFontColor { get { return Color.FromArgb(170, 170, 170); } }
        public Color PanelHeaderGradientBegin { get { return Color.FromArgb(120, 120, 120); } }
        public Color PanelHeaderGradientEnd { get { return Color.FromArgb(75, 75, 75); } }
        public Color RibbonPanelHeaderGradientBegin { get { return Color.FromArgb(193, 198, 207); } }
        public Color RibbonPanelHeaderGradientEnd { get { return Color.FromArgb(172, 177, 186); } }
        public Color RibbonPanelBorderColor { get { return Color.FromArgb(110, 110, 110); } }

        #endregion
    }
}
