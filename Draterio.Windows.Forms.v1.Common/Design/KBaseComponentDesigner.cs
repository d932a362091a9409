/*
 * Design-time base for the suite's components that offers one designer verb, which opens a context
 * menu at the mouse position. Initialize builds both the menu holder and the verb list, so Verbs
 * and the verb handler depend on it having run. The nested holder fills the menu with a header
 * naming the component, a Styles item, a separator and About. It shows the About dialog itself and
 * raises MenuItemClicked for every click, About included. Dispose releases the holder and clears
 * the field.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common.Properties;

namespace Draterio.Windows.Forms.v1.Common.Design
{
    /// <summary>
    /// Base designer of the suite's components: it gives each one a quick access menu, opened by
    /// a designer verb, that subclasses customise. The menu holds the component's name as a
    /// header, a Styles entry, a separator and About.
    /// </summary>
    public class KBaseComponentDesigner : ComponentDesigner
    {
        internal QAMButton MyQAMButton;
        private DesignerVerbCollection MyVerbs;

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // The menu is built here, once the component is known, because the header text comes
            // from the component's site name.
            MyQAMButton = new QAMButton(component);
            MyVerbs = new DesignerVerbCollection(new DesignerVerb[] { new DesignerVerb("Quick Access Menu...", new EventHandler(QuickAccessMenu_Verb)) });
        }

        public override DesignerVerbCollection Verbs
        {
            get { return MyVerbs; }
        }

        private void QuickAccessMenu_Verb(object sender, EventArgs e)
        {
            // Opens at the current screen position of the mouse, not next to the component.
            MyQAMButton.MyQAMMenu.Show(Control.MousePosition);
        }

        protected override void Dispose(bool disposing)
        {
            // The null check means a second Dispose call, or one after Initialize never ran, skips
            // the holder.
            if (disposing && MyQAMButton != null)
            {
                MyQAMButton.Dispose();
                MyQAMButton = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds the quick access menu and passes its clicks on through MenuItemClicked; About is
        /// answered here.
        /// </summary>
        internal class QAMButton : IDisposable
        {
            internal ContextMenuStrip MyQAMMenu = new ContextMenuStrip();
            internal event ToolStripItemClickedEventHandler MenuItemClicked;

            internal QAMButton(IComponent component)
            {
                ToolStripHeaderItem MyHeaderItem = new ToolStripHeaderItem();
                // A component without a site has no designer name, so its type name is shown
                // instead.
                MyHeaderItem.Text = (component.Site != null) ? component.Site.Name : component.GetType().Name;
                MyHeaderItem.Image = Resources.Style16;
                MyQAMMenu.Items.Add(MyHeaderItem);
                MyQAMMenu.Items.Add(new ToolStripMenuItem("Styles", Resources.Style16, null, "MnStyles"));
                MyQAMMenu.Items.Add(new ToolStripSeparator());
                MyQAMMenu.Items.Add(new ToolStripMenuItem("About...", null, null, "MnAbout"));
                MyQAMMenu.ItemClicked += new ToolStripItemClickedEventHandler(MyQAMMenu_ItemClicked);
            }

            private void MyQAMMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
            {
                // About is answered here, yet the click is still passed on below like any other
                // item.
                if (e.ClickedItem.Name == "MnAbout")
                {
                    FrmAbout MyFrmAbout = new FrmAbout();
                    MyFrmAbout.ShowDialog();
                    MyFrmAbout.Dispose();
                }
                if (MenuItemClicked != null)
                    MenuItemClicked(this, e);
            }

            public void Dispose()
            {
                MyQAMMenu.ItemClicked -= new ToolStripItemClickedEventHandler(MyQAMMenu_ItemClicked);
                MyQAMMenu.Dispose();
            }
        }
    }
}
