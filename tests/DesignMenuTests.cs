/*
 * Builds a designer on a shown form's panel and activates it with a Form root. It then creates
 * components through the designer host, so their component designers and quick access menus can be
 * driven by clicks and verbs. Every creation goes through AboutScreen.CreateClosingAbout because a
 * component's licence check may open the about screen. The tests click style presets and check the
 * tooltip's style and the undo engine. They also check the menu kept by a nested designer, and
 * load every string resource into a fresh tooltip as an XML preset.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Design;
using Draterio.Windows.Forms.v1.Common.Properties;
using Draterio.Windows.Forms.v1.DesignerLib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The design-time quick access menus and the style presets they apply.
    /// </summary>
    public class DesignMenuTests : IDisposable
    {
        private Form MyForm = new Form();
        /// <summary>
        /// The field initialiser runs before the constructor, so the designer already exists when
        /// the constructor gives it the design area and activates it.
        /// </summary>
        private DGLDesigner MyDesigner = AboutScreen.CreateClosingAbout(() => new DGLDesigner());

        public DesignMenuTests()
        {
            Panel MyPanel = new Panel();
            MyPanel.Dock = DockStyle.Fill;
            MyForm.Controls.Add(MyPanel);
            // The form is shown before the designer is activated on its panel, and Dispose undoes
            // this in reverse order: deactivate first, then dispose the form.
            MyForm.Show();
            MyDesigner.DesignAreaContainer = MyPanel;
            MyDesigner.Activate(typeof(Form));
        }

        public void Dispose()
        {
            MyDesigner.DeActivate();
            MyForm.Dispose();
        }

        private KBaseComponentDesigner CreateOnSurface(Type type)
        {
            IDesignerHost MyHost = MyDesigner.DesignerHost;
            // GetDesigner returns the designer the host made for the new component. The cast
            // throws InvalidCastException if that designer is not a KBaseComponentDesigner.
            return (KBaseComponentDesigner)MyHost.GetDesigner(AboutScreen.CreateClosingAbout(() => MyHost.CreateComponent(type)));
        }

        [Fact]
        public void ToolTipOnSurface_PresetFromStylesMenuAppliesAsOneUndoableChange()
        {
            KBaseComponentDesigner MyComponentDesigner = CreateOnSurface(typeof(KRichToolTip));
            Assert.IsType<KRichToolTipDesigner>(MyComponentDesigner);
            KRichToolTip MyToolTip = (KRichToolTip)MyComponentDesigner.Component;
            // Index 1 of the quick access menu is taken to be the Styles submenu, so reordering
            // that menu breaks this cast.
            ToolStripMenuItem MyStyles = (ToolStripMenuItem)MyComponentDesigner.MyQAMButton.MyQAMMenu.Items[1];
            // The expected order includes an item with empty text between the first entry and the
            // rest. The first entry carries its own submenu of six items, checked next.
            Assert.Equal(new string[] { "Office 2007", "", "System", "Office 2003", "Cool Blue", "Soft XP", "Burning Red", "Ice Blue", "Live Green" },
                MyStyles.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            Assert.Equal(6, ((ToolStripMenuItem)MyStyles.DropDownItems[0]).DropDownItems.Count);

            // First throws InvalidOperationException if no item has the given text, so a renamed
            // preset fails here rather than later.
            Func<string, ToolStripItem> MyItem = MyText => MyStyles.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == MyText);
            MyItem("Cool Blue").PerformClick();
            Assert.Equal(ControlVisualStyles.Custom, MyToolTip.ToolTipStyle.VisualStyle);
            Assert.Equal(Color.LightSteelBlue, MyToolTip.ToolTipStyle.BackgroundStyle.ColorTo);

            // Mono's undo engine restores only the values it recorded, so the style undone to is
            // one that sets the values the next preset changes.
            int MyUndoCount = MyDesigner.UndoEngine.UndoCount;
            MyItem("Office 2003").PerformClick();
            Assert.Equal(ControlVisualStyles.Office2003, MyToolTip.ToolTipStyle.VisualStyle);
            // A preset sets many properties, yet the count rises by exactly one, so its changes
            // must be grouped into a single undo unit.
            Assert.Equal(MyUndoCount + 1, MyDesigner.UndoEngine.UndoCount);

            // One undo must bring back both the visual style and the gradient end colour that Cool
            // Blue set.
            MyDesigner.InvokeMenuCommand(StandardCommands.Undo);
            Assert.Equal(ControlVisualStyles.Custom, MyToolTip.ToolTipStyle.VisualStyle);
            Assert.Equal(Color.LightSteelBlue, MyToolTip.ToolTipStyle.BackgroundStyle.ColorTo);
        }

        [Fact]
        public void DesignerOnSurface_KeepsOnlyTheHeaderOfItsMenu_AndTheVerbOpensIt()
        {
            // The designer component is itself placed on the surface of the test's designer, so
            // its own component designer is the one returned.
            KBaseComponentDesigner MyComponentDesigner = CreateOnSurface(typeof(DGLDesigner));
            Assert.IsType<Draterio.Windows.Forms.v1.DesignerLib.Design.DGLDesignerDesigner>(MyComponentDesigner);
            ContextMenuStrip MyMenu = MyComponentDesigner.MyQAMButton.MyQAMMenu;
            // Assert.Single fails if the menu holds anything besides the one header item.
            Assert.IsType<ToolStripHeaderItem>(Assert.Single(MyMenu.Items.Cast<ToolStripItem>()));

            // The first verb opens the menu, which is closed again so it does not stay open into
            // Dispose.
            MyComponentDesigner.Verbs[0].Invoke();
            Assert.True(MyMenu.Visible);
            MyMenu.Close();
        }

        [Fact]
        public void EveryPreset_AppliesOntoAFreshToolTip()
        {
            // Each static non-public string property of Resources is treated as a tooltip preset
            // in XML, and other resource types are skipped.
            foreach (PropertyInfo MyPreset in typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (MyPreset.PropertyType != typeof(string))
                    continue;
                KRichToolTip MyToolTip = AboutScreen.CreateClosingAbout(() => new KRichToolTip());
                XmlDocument MyDocument = new XmlDocument();
                MyDocument.LoadXml((string)MyPreset.GetValue(null, null));
                XmlSerializer.DeSerializeObjectFromXML(MyToolTip, MyDocument);

                // The preset name is the property name after the "KRichToolTip_" prefix, for
                // example KRichToolTip_CoolBlue gives "CoolBlue". A shorter property name makes
                // Substring throw.
                string MyName = MyPreset.Name.Substring("KRichToolTip_".Length);
                KRichToolTipStyle MyStyle = MyToolTip.ToolTipStyle;
                // Office2007 presets carry their scheme in the name, so Office2007ModernBlue must
                // load with Office2007Scheme equal to ModernBlue.
                if (MyName.StartsWith("Office2007"))
                    Assert.Equal(MyName, "Office2007" + MyStyle.Office2007Scheme);
                else
                    Assert.Equal(MyName == "Office2003" ? ControlVisualStyles.Office2003 : ControlVisualStyles.Custom, MyStyle.VisualStyle);
                // Only the Office2007ModernBlue preset may leave the style equal to its default,
                // and every other preset must change it.
                Assert.Equal(MyName == "Office2007ModernBlue", MyStyle.IsDefault);
                if (MyName == "CoolBlue")
                {
                    Assert.Equal(PaintTypes.LinearGradient, MyStyle.BackgroundStyle.PaintType);
                    Assert.Equal(Color.LightSteelBlue, MyStyle.BackgroundStyle.ColorTo);
                    Assert.Equal(Color.SteelBlue, MyStyle.BorderStyle.SolidColor);
                }
                // Each preset gets its own tooltip, which is disposed before the next one is
                // built.
                MyToolTip.Dispose();
            }
        }
    }
}
