/*
 * Builds a DGLDesigner beside a shown form whose panel is the design area and whose property grid
 * shows the selection. Each test activates the designer with a Form root, works on it, and checks
 * the effects: raised events, the grid, undo and redo counts, saved output or designer options.
 * Mouse and key input goes through Post, which posts real window messages through Mono's internal
 * window system and pumps them, so the designer's own message handling runs. Handlers append to
 * MyEvents in the order events arrive, so whole sequences can be asserted. Dispose deactivates and
 * disposes the designer before disposing the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Draterio.Windows.Forms.v1.DesignerLib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DGLDesigner as a program uses it: a shown form whose panel is the design area, with a
    /// property grid beside it.
    /// </summary>
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// These are window message ids. For the mouse messages, lParam packs y into the high 16
        /// bits and x into the low 16 bits, so 40 &lt;&lt; 16 | 30 is the point (30, 40).
        /// </summary>
        private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201;
        private const int WM_LBUTTONUP = 0x202, WM_LBUTTONDBLCLK = 0x203, WM_MOUSELEAVE = 0x2A3;

        private Form MyForm = new Form();
        private Panel MyArea = new Panel();
        private PropertyGrid MyGrid = new PropertyGrid();
        private DGLDesigner MyDesigner;
        /// <summary>
        /// Shared log that the event handlers of each test write to, compared in order at the end.
        /// </summary>
        private List<string> MyEvents = new List<string>();

        public DesignerTests()
        {
            MyForm.Size = new Size(800, 600);
            MyArea.Dock = DockStyle.Fill;
            MyGrid.Dock = DockStyle.Right;
            MyForm.Controls.Add(MyArea);
            MyForm.Controls.Add(MyGrid);
            MyForm.Show();
            // The designer is created after the form is shown, and through CreateClosingAbout
            // because its construction may open the about screen.
            MyDesigner = AboutScreen.CreateClosingAbout(() => new DGLDesigner());
            MyDesigner.DesignAreaContainer = MyArea;
            MyDesigner.PropertyGrid = MyGrid;
        }

        public void Dispose()
        {
            MyDesigner.DeActivate();
            MyDesigner.Dispose();
            MyForm.Dispose();
        }

        /// <summary>
        /// Posts a window message to a window through Mono's window system, and pumps it through.
        /// </summary>
        private static void Post(IntPtr handle, int message, int wParam = 0, int lParam = 0)
        {
            // XplatUI and Msg are internal types of the Windows Forms assembly, found by name. If
            // XplatUI is absent, GetType returns null and the next line throws
            // NullReferenceException.
            Type MyXplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            // The PostMessage overload is picked by its exact parameter list: a handle, the
            // internal Msg type and two pointer-sized values.
            MethodInfo MyPost = MyXplatUI.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null,
                new Type[] { typeof(IntPtr), typeof(Control).Assembly.GetType("System.Windows.Forms.Msg"), typeof(IntPtr), typeof(IntPtr) }, null);
            MyPost.Invoke(null, new object[] { handle, message, (IntPtr)wParam, (IntPtr)lParam });
            // DoEvents handles the posted message before Post returns, so an assertion right after
            // a Post sees its effect.
            Application.DoEvents();
        }

        private Form Activate()
        {
            // Activate returns the root component, which is a Form because that is the root type
            // asked for. Pumping messages lets the newly shown view finish its pending work before
            // the test goes on.
            Form MyRoot = (Form)MyDesigner.Activate(typeof(Form));
            Application.DoEvents();
            return MyRoot;
        }

        private Button AddButton(Form root, string text)
        {
            // Creating through the designer host sites and names the button (button1, button2,
            // ...), and adding it to the root's controls puts it on the surface.
            Button MyButton = (Button)MyDesigner.DesignerHost.CreateComponent(typeof(Button));
            MyButton.Text = text;
            root.Controls.Add(MyButton);
            return MyButton;
        }

        [Fact]
        public void Activate_ShowsViewAndRoot_DeActivateRemovesThem()
        {
            // With no design area container, Activate throws NullReferenceException. The container
            // is set back straight after so the rest of the test can activate.
            Assert.Throws<NullReferenceException>(() => { MyDesigner.DesignAreaContainer = null; MyDesigner.Activate(typeof(Form)); });
            MyDesigner.DesignAreaContainer = MyArea;

            Form MyRoot = Activate();
            Assert.True(MyDesigner.Active);
            // The design view is the single control Activate adds to the area, and it is what
            // DeActivate and Dispose remove again.
            Assert.Single(MyArea.Controls);
            Assert.True(MyRoot.Visible);
            // Activation puts the root into the property grid as its selected object.
            Assert.Same(MyRoot, MyGrid.SelectedObject);

            MyDesigner.DeActivate();
            Assert.False(MyDesigner.Active);
            Assert.Empty(MyArea.Controls);

            // Dispose on an active designer must also deactivate it and empty the design area.
            Activate();
            MyDesigner.Dispose();
            Assert.False(MyDesigner.Active);
            Assert.Empty(MyArea.Controls);
        }

        [Fact]
        public void ToolBox_PickedToolIsCreatedOnClick_AndSelectionCleared()
        {
            DGLToolBox MyToolBox = new DGLToolBox();
            MyToolBox.Items.Add(new DGLListBoxItem { ToolboxItem = new ToolboxItem(typeof(Button)), Text = "Button" });
            MyForm.Controls.Add(MyToolBox);
            MyDesigner.ToolBox = MyToolBox;
            Form MyRoot = Activate();
            // The handlers are attached after activation, so the log holds only the events of the
            // toolbox click.
            MyDesigner.ComponentAdding += (sender, e) => MyEvents.Add("adding " + e.Component.GetType().Name);
            MyDesigner.ComponentAdded += (sender, e) => MyEvents.Add("added " + e.Component.GetType().Name);

            // Selecting toolbox index 0 arms the Button tool. The left button down with wParam 1
            // and up at (30, 40) on the root then create the button.
            MyToolBox.SelectedIndex = 0;
            Post(MyRoot.Handle, WM_LBUTTONDOWN, 1, 40 << 16 | 30);
            Post(MyRoot.Handle, WM_LBUTTONUP, 0, 40 << 16 | 30);

            Assert.Equal(new[] { "adding Button", "added Button" }, MyEvents);
            Assert.IsType<Button>(MyRoot.Controls[0]);
            // Once the tool has been used, the toolbox selection is reset to -1.
            Assert.Equal(-1, MyToolBox.SelectedIndex);
        }

        [Fact]
        public void Selection_ShowsInPropertyGrid_AndRaisesEvents()
        {
            Form MyRoot = Activate();
            Button MyButton = AddButton(MyRoot, "one");
            MyDesigner.SelectionChanging += delegate { MyEvents.Add("changing"); };
            MyDesigner.SelectionChanged += delegate { MyEvents.Add("changed"); };

            MyDesigner.SelectionService.SetSelectedComponents(new object[] { MyButton });

            Assert.Equal(new object[] { MyButton }, MyGrid.SelectedObjects);
            Assert.Equal(new[] { "changing", "changed" }, MyEvents);
        }

        [Fact]
        public void SaveAndLoad_EachTarget_RebuildsControls_WithoutDroppedProperty()
        {
            string MyFile = Path.GetTempFileName();
            // The handler sets Serialize to false only for properties named Tag, so the Tag value
            // "dropped" must be missing from every save target.
            MyDesigner.SerializeProperty += (sender, e) => e.Serialize = e.Descriptor.Name != "Tag";
            // Each save target is paired with a load from the same data. The loads run later,
            // after all four saves have captured the same design.
            List<Func<Component>> MyLoads = new List<Func<Component>>();

            AddButton(Activate(), "saved").Tag = "dropped";
            MyDesigner.Save(MyFile);
            MyLoads.Add(() => MyDesigner.Load(MyFile));
            StringBuilder MyText = new StringBuilder();
            using (XmlWriter MyWriter = XmlWriter.Create(MyText))
                MyDesigner.Save(MyWriter);
            MyLoads.Add(() => MyDesigner.Load(XmlReader.Create(new StringReader(MyText.ToString()))));
            StringWriter MyTextWriter = new StringWriter();
            MyDesigner.Save(MyTextWriter);
            MyLoads.Add(() => MyDesigner.Load(new StringReader(MyTextWriter.ToString())));
            MemoryStream MyStream = new MemoryStream();
            MyDesigner.Save(MyStream);
            // ToArray copies the saved bytes into a new stream that starts at position 0, whatever
            // position MyStream was left at by the save.
            MyLoads.Add(() => MyDesigner.Load(new MemoryStream(MyStream.ToArray())));

            Assert.Contains("saved", File.ReadAllText(MyFile));
            Assert.DoesNotContain("dropped", File.ReadAllText(MyFile));
            foreach (Func<Component> MyLoad in MyLoads)
            {
                // Each load goes into a freshly activated root; Load returns that active root and
                // rebuilds its single button into it.
                Form MyRoot = Activate();
                Assert.Same(MyRoot, MyLoad());
                Assert.Equal("saved", Assert.IsType<Button>(Assert.Single(MyRoot.Controls)).Text);
                Assert.Null(MyRoot.Controls[0].Tag);
            }

            // Once deactivated, Load builds and returns a new detached Form holding the saved
            // button.
            MyDesigner.DeActivate();
            Form MyDetached = Assert.IsType<Form>(MyDesigner.Load(MyFile));
            Assert.Equal("saved", Assert.IsType<Button>(Assert.Single(MyDetached.Controls)).Text);
            File.Delete(MyFile);
        }

        /// <summary>
        /// Counts how often a design file has it built; it fits no place in a design.
        /// </summary>
        [Serializable]
        public class NotADesignPart
        {
            /// <summary>
            /// Built is raised both by the constructor and by the deserialisation callback, so
            /// building an instance by either route shows up in the count.
            /// </summary>
            public static int Built;

            public NotADesignPart() { Built++; }

            /// <summary>
            /// BinaryFormatter does not run the constructor when it rebuilds an object, so this
            /// callback is what counts that route.
            /// </summary>
            [OnDeserialized]
            private void Deserialized(StreamingContext context) { Built++; }
        }

        [Fact]
        public void Load_KeepsListItemTypes_BuildsOnlyTypesThatFitTheirPlace()
        {
            Form MyRoot = Activate();
            ListBox MyList = (ListBox)MyDesigner.DesignerHost.CreateComponent(typeof(ListBox));
            // The list holds an int and a string, so a load that turns 1 into "1" fails the
            // comparison after reload.
            MyList.Items.AddRange(new object[] { 1, "two" });
            MyRoot.Controls.Add(MyList);
            // A 3 by 2 background image and a 24 by 24 icon are saved so their sizes can be
            // checked after reload.
            MyRoot.BackgroundImage = new Bitmap(3, 2);
            MyRoot.Icon = Icon.FromHandle(new Bitmap(24, 24).GetHicon());
            StringWriter MyText = new StringWriter();
            MyDesigner.Save(MyText);
            MyRoot = Activate();
            Assert.Same(MyRoot, MyDesigner.Load(new StringReader(MyText.ToString())));
            Assert.Equal(new object[] { 1, "two" }, ((ListBox)Assert.Single(MyRoot.Controls)).Items.Cast<object>());
            Assert.Equal(new Size(3, 2), MyRoot.BackgroundImage.Size);
            Assert.Equal(new Size(24, 24), MyRoot.Icon.Size);

            MemoryStream MyBinary = new MemoryStream();
            new BinaryFormatter().Serialize(MyBinary, new NotADesignPart());
            // MyChange reloads the saved XML, sets the attribute that the XPath selects, and
            // returns the edited document. A path that matches nothing makes SelectSingleNode
            // return null, and the assignment then throws.
            Func<string, string, string> MyChange = (path, value) =>
            {
                XmlDocument MyDocument = new XmlDocument();
                MyDocument.LoadXml(MyText.ToString());
                MyDocument.SelectSingleNode(path).Value = value;
                return MyDocument.OuterXml;
            };
            // Three edited files: one swaps the list box's type, one replaces the background image
            // value, and one swaps the root object's type, each with the unrelated class.
            string MyControlFile = MyChange("//Object[contains(@Type,'ListBox')]/@Type", typeof(NotADesignPart).AssemblyQualifiedName);
            string MyImageFile = MyChange("//Property[@Name='BackgroundImage']/@Value", Convert.ToBase64String(MyBinary.ToArray()));
            string MyRootFile = MyChange("/DGLDesigner/Object/@Type", typeof(NotADesignPart).AssemblyQualifiedName);
            // Building MyBinary above ran the constructor once, so the counter is reset here and
            // only the loads below can raise it.
            NotADesignPart.Built = 0;

            MyRoot = Activate();
            // A control whose type does not fit its place is skipped: the load still returns the
            // root, but with no controls.
            Assert.Same(MyRoot, MyDesigner.Load(new StringReader(MyControlFile)));
            Assert.Empty(MyRoot.Controls);
            Activate();
            // An image value that is not an image makes the whole load give null.
            Assert.Null(MyDesigner.Load(new StringReader(MyImageFile)));
            MyDesigner.DeActivate();
            // With no active root, a root type that does not fit also gives null.
            Assert.Null(MyDesigner.Load(new StringReader(MyRootFile)));
            // None of the three loads built a NotADesignPart, neither by constructor nor by
            // deserialisation.
            Assert.Equal(0, NotADesignPart.Built);
        }

        [Fact]
        public void Load_NotXml_GivesNull()
        {
            string MyFile = Path.GetTempFileName();
            // A file that is not XML makes Load give null instead of throwing.
            File.WriteAllText(MyFile, "not xml");
            Activate();
            Assert.Null(MyDesigner.Load(MyFile));
            File.Delete(MyFile);
        }

        [Fact]
        public void UndoTwiceRedoOnce_LeavesFirstChange()
        {
            Form MyRoot = Activate();
            // The text is set through its PropertyDescriptor, and with two such calls the undo
            // engine counts two units.
            PropertyDescriptor MyText = TypeDescriptor.GetProperties(MyRoot)["Text"];
            MyText.SetValue(MyRoot, "first");
            MyText.SetValue(MyRoot, "second");
            Assert.Equal(2, MyDesigner.UndoEngine.UndoCount);

            MyDesigner.InvokeMenuCommand(StandardCommands.Undo);
            MyDesigner.InvokeMenuCommand(StandardCommands.Undo);
            // After two undos the root's text is back to its starting value, "form1".
            Assert.Equal("form1", MyRoot.Text);
            MyDesigner.InvokeMenuCommand(StandardCommands.Redo);

            Assert.Equal("first", MyRoot.Text);
            // Two undos followed by one redo leave one unit on each stack.
            Assert.Equal(1, MyDesigner.UndoEngine.UndoCount);
            Assert.Equal(1, MyDesigner.UndoEngine.RedoCount);
        }

        [Fact]
        public void NewChangeAfterUndo_EmptiesRedo()
        {
            Form MyRoot = Activate();
            PropertyDescriptor MyText = TypeDescriptor.GetProperties(MyRoot)["Text"];
            MyText.SetValue(MyRoot, "first");
            MyDesigner.InvokeMenuCommand(StandardCommands.Undo);
            // A new change made after an undo empties the redo stack, so the Redo below changes
            // nothing.
            MyText.SetValue(MyRoot, "other");

            MyDesigner.InvokeMenuCommand(StandardCommands.Redo);

            Assert.Equal("other", MyRoot.Text);
            Assert.Equal(0, MyDesigner.UndoEngine.RedoCount);
        }

        [Fact]
        public void Delete_ByCommandAndByKey_RemovesSelectedControl_OtherKeysReachHandlers()
        {
            Form MyRoot = Activate();
            // The design view is the only control in the area after activation.
            Control MyView = MyArea.Controls[0];
            MyDesigner.KeyDown += (sender, e) => MyEvents.Add("down " + e.KeyCode);
            MyDesigner.KeyUp += (sender, e) => MyEvents.Add("up " + e.KeyCode);

            // The Delete menu command removes whatever is selected, here the button just added.
            MyDesigner.SelectionService.SetSelectedComponents(new object[] { AddButton(MyRoot, "one") });
            MyDesigner.InvokeMenuCommand(StandardCommands.Delete);
            Assert.Empty(MyRoot.Controls);

            Button MyButton = AddButton(MyRoot, "two");
            // Focus is moved to the grid first, so the click on the button must bring focus back
            // to the design view.
            MyGrid.Focus();
            // 2 << 16 | 3 is the point (3, 2) in the button's client coordinates.
            Post(MyButton.Handle, WM_LBUTTONDOWN, 1, 2 << 16 | 3);
            Post(MyButton.Handle, WM_LBUTTONUP, 0, 2 << 16 | 3);
            Assert.True(MyView.ContainsFocus);
            // The Delete key posted to the root removes the button that the click selected.
            Post(MyRoot.Handle, WM_KEYDOWN, (int)Keys.Delete);
            Assert.Empty(MyRoot.Controls);

            Post(MyView.Handle, WM_KEYDOWN, (int)Keys.F2);
            Post(MyView.Handle, WM_KEYUP, (int)Keys.F2);
            // The log holds only F2. The Delete key press was taken by the designer and not raised
            // through KeyDown, while other keys still reach the handlers.
            Assert.Equal(new[] { "down F2", "up F2" }, MyEvents);
        }

        [Fact]
        public void MouseEvents_RaisedForRootAndAddedControl_NotForRemovedOne()
        {
            Form MyRoot = Activate();
            // Handlers for MouseDown, MouseUp, MouseMove and MouseDoubleClick are attached by name
            // through reflection. Each logs its own name, the sender's site name and the point.
            // GetEvent returns null for a missing event, which would throw here.
            foreach (string MyName in new[] { "Down", "Up", "Move", "DoubleClick" })
                typeof(DGLDesigner).GetEvent("Mouse" + MyName).AddEventHandler(MyDesigner,
                    new MouseEventHandler((sender, e) => MyEvents.Add(MyName + " " + ((Control)sender).Site.Name + " " + e.X + "," + e.Y)));
            MyDesigner.MouseEnter += (sender, e) => MyEvents.Add("Enter " + ((Control)sender).Site.Name);
            MyDesigner.MouseLeave += (sender, e) => MyEvents.Add("Leave " + ((Control)sender).Site.Name);

            // Every message is posted at 6 << 16 | 5, the point (5, 6). The expected log shows the
            // first move raising Enter before Move, and the double-click message raising
            // DoubleClick rather than Down.
            foreach (int MyMessage in new[] { WM_MOUSEMOVE, WM_LBUTTONDOWN, WM_LBUTTONUP, WM_LBUTTONDBLCLK, WM_LBUTTONUP, WM_MOUSELEAVE })
                Post(MyRoot.Handle, MyMessage, 0, 6 << 16 | 5);
            Button MyButton = AddButton(MyRoot, "one");
            Post(MyButton.Handle, WM_LBUTTONDOWN, 1, 2 << 16 | 3);
            Post(MyButton.Handle, WM_LBUTTONUP, 0, 2 << 16 | 3);
            IntPtr MyButtonHandle = MyButton.Handle;
            // The old handle is kept before removal, so a click posted to it afterwards must log
            // nothing.
            MyRoot.Controls.Remove(MyButton);
            Post(MyButtonHandle, WM_LBUTTONDOWN, 1, 2 << 16 | 3);

            // The mouse handling must leave no designer transaction open.
            Assert.False(MyDesigner.DesignerHost.InTransaction);
            Assert.Equal(new[] { "Enter form1", "Move form1 5,6", "Down form1 5,6", "Up form1 5,6", "DoubleClick form1 5,6", "Up form1 5,6",
                "Leave form1", "Down button1 3,2", "Up button1 3,2" }, MyEvents);
        }

        [Fact]
        public void DesignerOptions_SetBeforeOrAfterActivate_ReachOptionService()
        {
            // Options set before activation are kept and handed to the option service when
            // Activate runs. ShowGrid also appears as DrawGrid.
            MyDesigner.GridSize = new Size(4, 5);
            MyDesigner.ShowGrid = true;
            Activate();
            IDesignerOptionService MyOptions = (IDesignerOptionService)MyDesigner.DesignerHost.GetService(typeof(IDesignerOptionService));
            Assert.Equal(new Size(4, 5), MyOptions.GetOptionValue("WindowsFormsDesigner\\General", "GridSize"));
            Assert.Equal(true, MyOptions.GetOptionValue("WindowsFormsDesigner\\General", "ShowGrid"));
            Assert.Equal(true, MyOptions.GetOptionValue("WindowsFormsDesigner\\General", "DrawGrid"));

            // After activation, each option setter writes straight through to the option service.
            MyDesigner.SnapToGrid = true;
            MyDesigner.UseSnapLines = false;
            MyDesigner.UseSmartTags = false;

            Assert.Equal(true, MyOptions.GetOptionValue("WindowsFormsDesigner\\General", "SnapToGrid"));
            Assert.Equal(false, MyOptions.GetOptionValue("WindowsFormsDesigner\\General", "UseSnapLines"));
            Assert.Equal(false, MyOptions.GetOptionValue("WindowsFormsDesigner\\General", "UseSmartTags"));
        }
    }
}
