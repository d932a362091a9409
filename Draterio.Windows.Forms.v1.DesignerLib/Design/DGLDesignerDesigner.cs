/*
 * Sets up the designer through its base class, then trims its quick-access menu.
 */
using System.ComponentModel;
using System.Windows.Forms;

using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Design;

namespace Draterio.Windows.Forms.v1.DesignerLib.Design
{
    class DGLDesignerDesigner : KBaseComponentDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            CustomizeQuickAccessMenu();
        }

        private void CustomizeQuickAccessMenu()
        {
            // Each removal shifts later items down, so three removals at index 1 drop the items
            // first at indexes 1 to 3; the menu needs at least four items.
            MyQAMButton.MyQAMMenu.Items.RemoveAt(1);
            MyQAMButton.MyQAMMenu.Items.RemoveAt(1);
            MyQAMButton.MyQAMMenu.Items.RemoveAt(1);
        }

    }
}
