using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// The Office 2003 palette, read from the professional colour table of Windows Forms.
    /// </summary>
    internal static class Office2003Colors
    {
        internal static Color MenuBorder { get { return ProfessionalColors.MenuBorder; } }
        internal static Color ToolStripEnd { get { return ProfessionalColors.ToolStripGradientEnd; } }
        internal static Color ButtonSelectedGradientBegin { get { return ProfessionalColors.ButtonSelectedGradientBegin; } }
        internal static Color ButtonSelectedGradientEnd { get { return ProfessionalColors.ButtonSelectedGradientEnd; } }
        internal static Color ButtonPressedGradientBegin { get { return ProfessionalColors.ButtonPressedGradientBegin; } }
        internal static Color ButtonPressedGradientEnd { get { return ProfessionalColors.ButtonPressedGradientEnd; } }

        internal static Color GetBorderColor(Office2003BorderColors MyBorderColor)
        {
            return MyBorderColor == Office2003BorderColors.MenuBorder ? MenuBorder : ToolStripEnd;
        }

        /// <summary>
        /// The two ends of the gradient that paints an area of the scheme; the Solid schemes give
        /// the same colour twice.
        /// </summary>
        internal static void GetSchemeColors(Office2003Schemes MyScheme, out Color MyBegin, out Color MyEnd)
        {
            switch (MyScheme)
            {
                case Office2003Schemes.ClientArea:
                    MyBegin = ProfessionalColors.ToolStripContentPanelGradientBegin;
                    MyEnd = ProfessionalColors.ToolStripContentPanelGradientEnd;
                    break;
                case Office2003Schemes.ToolBar:
                    MyBegin = ProfessionalColors.ToolStripPanelGradientBegin;
                    MyEnd = ProfessionalColors.ToolStripPanelGradientEnd;
                    break;
                case Office2003Schemes.TitleBar:
                    MyBegin = ProfessionalColors.OverflowButtonGradientBegin;
                    MyEnd = ProfessionalColors.OverflowButtonGradientEnd;
                    break;
                case Office2003Schemes.Divider:
                    MyBegin = ProfessionalColors.SeparatorLight;
                    MyEnd = ProfessionalColors.SeparatorDark;
                    break;
                case Office2003Schemes.SolidLight:
                    MyBegin = MyEnd = ProfessionalColors.ToolStripGradientBegin;
                    break;
                case Office2003Schemes.SolidMiddle:
                    MyBegin = MyEnd = ProfessionalColors.ToolStripGradientMiddle;
                    break;
                case Office2003Schemes.SolidDark:
                    MyBegin = MyEnd = ToolStripEnd;
                    break;
                default:
                    MyBegin = ProfessionalColors.ToolStripGradientBegin;
                    MyEnd = ToolStripEnd;
                    break;
            }
        }
    }
}
