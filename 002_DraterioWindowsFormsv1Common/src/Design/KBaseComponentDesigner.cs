using System;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common.Design
{
    /// <summary>
    /// Placeholder declared for the build; the design-time menus issue fills it.
    /// </summary>
    public class KBaseComponentDesigner : ComponentDesigner
    {
        internal QAMButton MyQAMButton;

        /// <summary>
        /// Placeholder declared for the build; the design-time menus issue fills it.
        /// </summary>
        internal class QAMButton
        {
            internal ContextMenuStrip MyQAMMenu;
            internal event ToolStripItemClickedEventHandler MenuItemClicked;
        }
    }
}
