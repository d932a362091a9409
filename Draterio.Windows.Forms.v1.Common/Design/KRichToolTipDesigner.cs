/*
 * Design-time companion for a rich tool tip component: it adds style presets to the quick access
 * menu and applies the chosen preset as one undoable step. Initialize builds the extra menu items
 * and subscribes to item clicks. Submenu clicks are routed through the same handler, which picks a
 * preset XML string from resources by the clicked item's Name. ApplyItemStyle parses that XML and
 * loads it onto the component inside a designer transaction, between change notifications.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Xml;

using Draterio.Windows.Forms.v1.Common.Properties;
#endregion

namespace Draterio.Windows.Forms.v1.Common.Design

{
	public class KRichToolTipDesigner : KBaseComponentDesigner
	{
		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			// Runs after base initialization because it reads MyQAMButton and its menu, which must
			// exist by this point.
			this.CustomizeQuickAccessMenu();
			MyQAMButton.MenuItemClicked += new ToolStripItemClickedEventHandler(MyQAMButton_MenuItemClicked);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Removing a newly built delegate still unsubscribes, because delegates compare
				// equal when their target and method match.
				MyQAMButton.MenuItemClicked -= new ToolStripItemClickedEventHandler(MyQAMButton_MenuItemClicked);
			}
			base.Dispose(disposing);
		}

		private void MyQAMButton_MenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Each case label must equal a Name given in CustomizeQuickAccessMenu. A name with no
			// matching case, such as that of the "MnOffice2007Style" parent item, does nothing.
			switch(e.ClickedItem.Name)
			{
				case("MnCoolBlueStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_CoolBlue);
					break;
				case("MnSoftXPStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_SoftXP);
					break;
				case("MnBurningRedStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_BurningRed);
					break;
				case("MnIceBlueStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_IceBlue);
					break;
				case("MnLiveGreenStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_LiveGreen);
					break;
				case("MnOffice2003Style"):
					this.ApplyItemStyle(Resources.KRichToolTip_Office2003);
					break;
				case("MnOffice2007ModernBlueStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_Office2007ModernBlue);
					break;
				case("MnOffice2007ClassicBlueStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_Office2007ClassicBlue);
					break;
				case("MnOffice2007ModernSilverStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_Office2007ModernSilver);
					break;
				case("MnOffice2007ClassicSilverStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_Office2007ClassicSilver);
					break;
				case("MnOffice2007ModernBlackStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_Office2007ModernBlack);
					break;
				case("MnOffice2007ClassicBlackStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_Office2007ClassicBlack);
					break;
				case("MnSystemStyle"):
					this.ApplyItemStyle(Resources.KRichToolTip_System);
					break;
			}
		}

		private void QAMSubMenuHandler(object sender, EventArgs e)
		{
			// Submenu items get this method as their Click handler. Wrapping the clicked item in
			// ToolStripItemClickedEventArgs lets them reuse the Name-based dispatch above.
			this.MyQAMButton_MenuItemClicked(sender, new ToolStripItemClickedEventArgs((ToolStripItem)sender));
		}

		private void CustomizeQuickAccessMenu()
		{
			// Assumes the second item of the quick access menu is the Styles entry and is a
			// ToolStripMenuItem. Any other item type at that position makes this cast throw.
			ToolStripMenuItem MyStylesMenuItem = (ToolStripMenuItem)MyQAMButton.MyQAMMenu.Items[1];
			// Grouping item for the six Office 2007 variants. It gets no click handler, so only
			// its children apply styles.
			ToolStripMenuItem MyOffice2007MenuItem = new ToolStripMenuItem("Office 2007", Resources.Style16, null,"MnOffice2007Style");
			MyOffice2007MenuItem.DropDownItems.Add(new ToolStripMenuItem("Modern Blue", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnOffice2007ModernBlueStyle"));
			MyOffice2007MenuItem.DropDownItems.Add(new ToolStripMenuItem("Classic Blue", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnOffice2007ClassicBlueStyle"));
			MyOffice2007MenuItem.DropDownItems.Add(new ToolStripMenuItem("Modern Silver", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnOffice2007ModernSilverStyle"));
			MyOffice2007MenuItem.DropDownItems.Add(new ToolStripMenuItem("Classic Silver", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnOffice2007ClassicSilverStyle"));
			MyOffice2007MenuItem.DropDownItems.Add(new ToolStripMenuItem("Modern Black", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnOffice2007ModernBlackStyle"));
			MyOffice2007MenuItem.DropDownItems.Add(new ToolStripMenuItem("Classic Black", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnOffice2007ClassicBlackStyle"));
			MyStylesMenuItem.DropDownItems.Add(MyOffice2007MenuItem);
			MyStylesMenuItem.DropDownItems.Add(new ToolStripSeparator());
			MyStylesMenuItem.DropDownItems.Add(new ToolStripMenuItem("System", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnSystemStyle"));
			MyStylesMenuItem.DropDownItems.Add(new ToolStripMenuItem("Office 2003", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnOffice2003Style"));
			MyStylesMenuItem.DropDownItems.Add(new ToolStripMenuItem("Cool Blue", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnCoolBlueStyle"));
			MyStylesMenuItem.DropDownItems.Add(new ToolStripMenuItem("Soft XP", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnSoftXPStyle"));
			MyStylesMenuItem.DropDownItems.Add(new ToolStripMenuItem("Burning Red", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnBurningRedStyle"));
			MyStylesMenuItem.DropDownItems.Add(new ToolStripMenuItem("Ice Blue", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnIceBlueStyle"));
			MyStylesMenuItem.DropDownItems.Add(new ToolStripMenuItem("Live Green", Resources.SingleStyle16, this.QAMSubMenuHandler, "MnLiveGreenStyle"));
		}

		private void ApplyItemStyle(string styleXml)
		{
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			// Putting the notifications and the load in one transaction lets the designer undo the
			// whole preset as a single step.
			DesignerTransaction trans = host.CreateTransaction("Apply Style");

			// Change notifications name ToolTipStyle, the property the presets rewrite, so the undo
			// engine records it.
			MemberDescriptor MyToolTipStyleDescriptor = TypeDescriptor.GetProperties(Component)["ToolTipStyle"];

		    RaiseComponentChanging(MyToolTipStyleDescriptor);

			// The whole preset is parsed before any property is written, so malformed XML makes
			// LoadXml throw before the component changes.
			XmlDocument MyXmlDocument = new XmlDocument();
			MyXmlDocument.LoadXml(styleXml);
								
		    // The interface is looked up by name, ignoring case. When it is present, BeginInit and
		    // EndInit wrap the load so the component can hold off on work until all values are
		    // set.
		    if (Component.GetType().GetInterface("ISupportInitialize",true) != null)
		    {
				((ISupportInitialize)(Component)).BeginInit();
    		}
			XmlSerializer.DeSerializeObjectFromXML(Component,MyXmlDocument);
			if (Component.GetType().GetInterface("ISupportInitialize",true) != null)
			{
				((ISupportInitialize)(Component)).EndInit();
			}
			
					
		    // Old and new values are passed as null, so only the descriptor tells listeners which
		    // property changed.
		    base.RaiseComponentChanged(MyToolTipStyleDescriptor,null,null);

			trans.Commit();
		}
		
	}
}
