/*
 * Declares read-only Color properties that a color scheme implementation supplies, grouped by name
 * into backgrounds, scrollbar, tab, gallery, arrow, text, separator, strip, menu, super tooltip,
 * caption button, form caption and panel header colors. The interface holds no logic. Every member
 * is a getter, so the implementer fixes the values and consumers cannot set them.
 */
using System.Drawing;

namespace Draterio.Windows.Forms.v1.Common
{
    public interface IOffice2007Colors
    {
        /// <summary>
        /// Four colors named for the Word2007 background: a base color, a begin and end pair for
        /// the upper left corner, and a line color.
        /// </summary>
        Color Word2007BackgroundColor { get; }
        Color Word2007BackgroundLeftUpCornerColorBegin { get; }
        Color Word2007BackgroundLeftUpCornerColorEnd { get; }
        Color Word2007BackgroundLineColor { get; }

        /// <summary>
        /// Background fill with an outer and an inner border color for the scrollbar track.
        /// </summary>
        Color ScrollbarBackgroundColor { get; }
        Color ScrollbarBackgroundBorderColor { get; }
        Color ScrollbarBackgroundBorderInnerColor { get; }

        Color ScrollbarArrowColorFirst { get; }
        Color ScrollbarArrowColorSecond { get; }

        /// <summary>
        /// The normal, hover and pressed states each come as a fill color and a border color, so an
        /// implementer supplies six values.
        /// </summary>
        Color ScrollbarButtonNormalColor { get; }
        Color ScrollbarButtonNormalBorderColor { get; }
        Color ScrollbarButtonHoverColor { get; }
        Color ScrollbarButtonHoverBorderColor { get; }
        Color ScrollbarButtonPressedColor { get; }
        Color ScrollbarButtonPressedBorderColor { get; }

        Color TabBackgroundUpColorEnd { get; }
        Color TabBackgroundDownColorBegin { get; }
        Color TabBackgroundDownColorEnd { get; }

        /// <summary>
        /// Twelve gallery colors: two upper and two lower fill colors, an outer border, and
        /// separate colors for single pixels, lines, corners and the arrow with its shadow.
        /// </summary>
        Color GalleryColorUpFirst { get; }
        Color GalleryColorUpSecond { get; }
        Color GalleryColorDownFirst { get; }
        Color GalleryColorDownSecond { get; }
        Color GalleryColorBorderOut { get; }
        Color GalleryColorUpRightPixel { get; }
        Color GalleryColorUpLine { get; }
        Color GalleryColorDownLine { get; }
        Color GalleryColorRightUp { get; }
        Color GalleryColorLeftBottom { get; }
        Color GalleryColorArrowMain { get; }
        Color GalleryColorArrowShadow { get; }

        /// <summary>
        /// Hover and pressed each provide two fill colors plus an outer and an inner border color,
        /// member for member.
        /// </summary>
        Color TabCaptionHoverColorFirst { get; }
        Color TabCaptionHoverColorSecond { get; }
        Color TabCaptionHoverColorBorderOut { get; }
        Color TabCaptionHoverColorBorderIn { get; }
        Color TabCaptionPressedColorFirst { get; }
        Color TabCaptionPressedColorSecond { get; }
        Color TabCaptionPressedColorBorderOut { get; }
        Color TabCaptionPressedColorBorderIn { get; }

        /// <summary>
        /// Arrow and disabled-text colors shared by several elements; Classic counterparts follow
        /// further down.
        /// </summary>
        Color ArrowLight { get; }
        Color ArrowDark { get; }
        Color ArrowDisabled { get; }
        Color TextDisabled { get; }

        Color TextMenuStripItem { get; }
        Color TextStatusStripItem { get; }
        Color TextContextMenuItem { get; }

        /// <summary>
        /// Separator, status strip, grip and context menu colors; the status strip has both a
        /// gradient pair and a dark and light border pair.
        /// </summary>
        Color SeparatorDark { get; }
        Color SeparatorLight { get; }
        Color SeparatorMenuLight { get; }
        Color SeparatorMenuDark { get; }
        Color StatusStripGradientBegin { get; }
        Color StatusStripGradientEnd { get; }
        Color StatusStripBorderDark { get; }
        Color StatusStripBorderLight { get; }
        Color GripDark { get; }
        Color GripLight { get; }
        Color ContextMenuBack { get; }
        Color ContextCheckBoxBorder { get; }
        Color ContextCheckBoxTick { get; }

        /// <summary>
        /// Menu and tool strip colors, including a three-color tool strip gradient of begin, middle
        /// and end.
        /// </summary>
        Color ImageMargin { get; }
        Color MenuBorder { get; }
        Color CheckBackground { get; }
        Color MenuToolBackground { get; }
        Color ToolStripBegin { get; }
        Color ToolStripEnd { get; }
        Color ToolStripMiddle { get; }
        Color ToolColorBorder { get; }

        //Classic color scheme
        Color ClassicArrowLight { get; }
        /// <summary>
        /// All of these except ClassicMenuBegin and ClassicMenuEnd have a counterpart above with
        /// the same name without the Classic prefix.
        /// </summary>
        Color ClassicArrowDark { get; }
        Color ClassicArrowDisabled { get; }
        Color ClassicTextDisabled { get; }

        Color ClassicTextMenuStripItem { get; }
        Color ClassicTextStatusStripItem { get; }
        Color ClassicTextContextMenuItem { get; }

        Color ClassicSeparatorMenuLight { get; }
        Color ClassicSeparatorMenuDark { get; }
        Color ClassicMenuBorder { get; }
        Color ClassicMenuBegin { get; }
        Color ClassicMenuEnd { get; }

        //Supertooltips
        Color SuperTipBackgroundGradientStart { get; }
        /// <summary>
        /// A gradient start and end plus a border color for super tooltips.
        /// </summary>
        Color SuperTipBackgroundGradientEnd { get; }
        Color SuperTipBorder { get; }

        //Caption button
        Color CaptionButtonHoverUpBegin { get; }
        /// <summary>
        /// Hover and pressed each split into an upper and a lower gradient with begin and end
        /// colors, plus an outer and an inner border, six values per state.
        /// </summary>
        Color CaptionButtonHoverUpEnd { get; }
        Color CaptionButtonHoverDownBegin { get; }
        Color CaptionButtonHoverDownEnd { get; }
        Color CaptionButtonHoverBorderOut { get; }
        Color CaptionButtonHoverBorderIn { get; }
        Color CaptionButtonPressedUpBegin { get; }
        Color CaptionButtonPressedUpEnd { get; }
        Color CaptionButtonPressedDownBegin { get; }
        Color CaptionButtonPressedDownEnd { get; }
        Color CaptionButtonPressedBorderOut { get; }
        Color CaptionButtonPressedBorderIn { get; }

        //Form activation and deactivation
        Color CaptionActiveGradientUpBegin { get; }
        /// <summary>
        /// The Active and DeActive sets match member for member: four caption gradient colors, an
        /// inner and outer form border, and a caption font color, so both must be supplied.
        /// </summary>
        Color CaptionActiveGradientUpEnd { get; }
        Color CaptionActiveGradientDownBegin { get; }
        Color CaptionActiveGradientDownEnd { get; }
        Color FormActiveBorderIn { get; }
        Color FormActiveBorderOut { get; }
        Color FormCaptionActiveFontColor { get; }

        Color CaptionDeActiveGradientUpBegin { get; }
        Color CaptionDeActiveGradientUpEnd { get; }
        Color CaptionDeActiveGradientDownBegin { get; }
        Color CaptionDeActiveGradientDownEnd { get; }
        Color FormDeActiveBorderIn { get; }
        Color FormDeActiveBorderOut { get; }
        Color FormCaptionDeActiveFontColor { get; }

        //Panel header
        Color PanelHeaderGradientBegin { get; }
        /// <summary>
        /// Plain panel headers and ribbon panel headers each take a begin and end gradient pair;
        /// only the ribbon panel adds a border color.
        /// </summary>
        Color PanelHeaderGradientEnd { get; }
        Color RibbonPanelHeaderGradientBegin { get; }
        Color RibbonPanelHeaderGradientEnd { get; }
        Color RibbonPanelBorderColor { get; }                

    }
}
