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
    }
}
