/*
 * Builds a window that hosts a DGLDesigner: a DGLToolBox filled with four control types, a
 * PropertyGrid, a panel for the design area, a help button with a KRichToolTip, and a menu. The
 * menu's Undo, Redo and Delete entries go through the designer's menu commands, and Save and Load
 * use layout.xml. The constructor hands the panel, grid and toolbox to the designer before calling
 * Activate with the Form type.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.DesignerLib;

namespace Example
{
    /// <summary>
    /// A small form designer: toolbox on the left, design area in the middle, property grid on the
    /// right, and a button below that carries a rich tooltip.
    /// </summary>
    public class MainForm : Form
    {
        private DGLDesigner MyDesigner = new DGLDesigner();
        /// <summary>
        /// The base directory is used so that Save and Load reach the same file whatever the
        /// working directory.
        /// </summary>
        private string MyLayoutFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "layout.xml");

        public MainForm()
        {
            Text = "DesignerLib example";
            Size = new Size(1000, 650);

            DGLToolBox MyToolBox = new DGLToolBox();
            MyToolBox.Dock = DockStyle.Left;
            MyToolBox.Width = 150;
            // These items get no Image, so DGLToolBox draws them as text only, labelled with the
            // type name.
            foreach (Type MyType in new Type[] { typeof(Button), typeof(Label), typeof(TextBox), typeof(Panel) })
                MyToolBox.Items.Add(new DGLListBoxItem { ToolboxItem = new ToolboxItem(MyType), Text = MyType.Name });

            PropertyGrid MyPropertyGrid = new PropertyGrid();
            MyPropertyGrid.Dock = DockStyle.Right;
            MyPropertyGrid.Width = 260;

            Panel MyDesignArea = new Panel();
            MyDesignArea.Dock = DockStyle.Fill;

            Button MyHelpButton = new Button();
            MyHelpButton.Text = "Help";
            MyHelpButton.Dock = DockStyle.Bottom;
            KRichToolTip MyToolTip = new KRichToolTip();
            MyToolTip.SetRichToolTip(MyHelpButton, new KRichToolTipItem("Designer", null, "Pick a tool on the left and click on the form to add it.", null, "Save and Load use layout.xml.", null, true, true));

            MenuStrip MyMenu = new MenuStrip();
            MyMenu.Items.Add("Undo", null, delegate { MyDesigner.InvokeMenuCommand(StandardCommands.Undo); });
            MyMenu.Items.Add("Redo", null, delegate { MyDesigner.InvokeMenuCommand(StandardCommands.Redo); });
            MyMenu.Items.Add("Delete", null, delegate { MyDesigner.InvokeMenuCommand(StandardCommands.Delete); });
            MyMenu.Items.Add("Save", null, delegate { MyDesigner.Save(MyLayoutFile); });
            // Load repeats the start-up Activate before reading the file. A null result from Load
            // is reported to the user.
            MyMenu.Items.Add("Load", null, delegate { MyDesigner.Activate(typeof(Form)); if (MyDesigner.Load(MyLayoutFile) == null) MessageBox.Show("layout.xml could not be loaded."); });

            // Docking is laid out from the last added control back to the first. The menu, help
            // button, grid and toolbox therefore claim their edges first, and the Fill panel added
            // here takes what remains.
            Controls.Add(MyDesignArea);
            Controls.Add(MyToolBox);
            Controls.Add(MyPropertyGrid);
            Controls.Add(MyHelpButton);
            Controls.Add(MyMenu);
            // Registers the strip as the form's main menu.
            MainMenuStrip = MyMenu;

            MyDesigner.DesignAreaContainer = MyDesignArea;
            MyDesigner.PropertyGrid = MyPropertyGrid;
            MyDesigner.ToolBox = MyToolBox;
            // Called only after DesignAreaContainer, PropertyGrid and ToolBox are assigned.
            MyDesigner.Activate(typeof(Form));
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for features such as the clipboard and
        /// drag and drop.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
