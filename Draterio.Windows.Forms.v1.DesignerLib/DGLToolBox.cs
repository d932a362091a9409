/*
 * Acts as the designer's IToolboxService on top of a ListBox whose entries are DGLListBoxItems.
 * Service calls map onto list operations: adding wraps a ToolboxItem in a new entry, removing and
 * selecting find an entry by reference, and the selected tool is the SelectedIndex. Every category
 * argument is ignored, and the single category "General" is reported. Creator callbacks are not
 * kept. SetCursor changes only MyDesignView's cursor, and it does nothing while that field is
 * null.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    /// <summary>
    /// A list of DGLListBoxItems that serves as the toolbox of a DGLDesigner: the selected item is
    /// the tool the design surface creates on the next click or drag, which clears the selection.
    /// All items are in one category.
    /// </summary>
    public class DGLToolBox : ListBox, IToolboxService
    {
        /// <summary>
        /// The one category name. SelectedCategory returns it, and setting SelectedCategory has no
        /// effect.
        /// </summary>
        private const string MyCategory = "General";

        /// <summary>
        /// The design view, whose cursor shows whether a tool is selected.
        /// </summary>
        internal Control MyDesignView;

        public DGLToolBox()
        {
            // With OwnerDrawFixed, every row is drawn by OnDrawItem at one ItemHeight. A height of
            // 20 leaves a 2-pixel margin above and below the 16-pixel image: (20 - 16) / 2 = 2.
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 20;
        }

        #region Drawing
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when there is no row to paint, such as in an empty list. Then only the
            // background and the focus rectangle are drawn.
            if (e.Index >= 0)
            {
                DGLListBoxItem MyItem = Items[e.Index] as DGLListBoxItem;
                Rectangle MyTextBounds = e.Bounds;
                // When an entry has an image, its text starts 20 pixels in: 2 pixels of margin, 16
                // of image and 2 of gap. Entries without an image, and plain objects, are drawn
                // with text at the left edge.
                if (MyItem != null && MyItem.Image != null)
                {
                    e.Graphics.DrawImage(MyItem.Image, e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - 16) / 2, 16, 16);
                    MyTextBounds = new Rectangle(e.Bounds.X + 20, e.Bounds.Y, e.Bounds.Width - 20, e.Bounds.Height);
                }
                // ToString is used rather than DGLListBoxItem.Text, so any object in Items still
                // gets a label.
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font, MyTextBounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
        #endregion

        #region Items
        /// <summary>
        /// Gathers the items in list order. Objects that are not DGLListBoxItems are skipped.
        /// </summary>
        private ToolboxItemCollection GetToolboxItems()
        {
            ArrayList MyToolboxItems = new ArrayList();
            foreach (object MyItem in Items)
                if (MyItem is DGLListBoxItem)
                    MyToolboxItems.Add(((DGLListBoxItem)MyItem).ToolboxItem);
            return new ToolboxItemCollection((ToolboxItem[])MyToolboxItems.ToArray(typeof(ToolboxItem)));
        }

        /// <summary>
        /// ToolboxItem comparison here is by reference, and the first match wins. -1 means not
        /// found, which SetSelectedToolboxItem turns into no selection.
        /// </summary>
        private int IndexOf(ToolboxItem toolboxItem)
        {
            for (int i = 0; i < Items.Count; i++)
                if (Items[i] is DGLListBoxItem && ((DGLListBoxItem)Items[i]).ToolboxItem == toolboxItem)
                    return i;
            return -1;
        }

        private void AddToolboxItem(ToolboxItem toolboxItem)
        {
            // Label and image come from the ToolboxItem's DisplayName and Bitmap. Adding the same
            // item twice gives two entries.
            Items.Add(new DGLListBoxItem { ToolboxItem = toolboxItem, Text = toolboxItem.DisplayName, Image = toolboxItem.Bitmap });
        }

        private void RemoveToolboxItem(ToolboxItem toolboxItem)
        {
            // Only the first entry holding this item is removed.
            int MyIndex = IndexOf(toolboxItem);
            if (MyIndex >= 0)
                Items.RemoveAt(MyIndex);
        }

        private ToolboxItem GetSelectedToolboxItem()
        {
            // Null when nothing is selected or when the selected object is not a DGLListBoxItem.
            DGLListBoxItem MyItem = SelectedItem as DGLListBoxItem;
            return MyItem == null ? null : MyItem.ToolboxItem;
        }

        private ToolboxItem DeserializeToolboxItem(object serializedObject)
        {
            IDataObject MyDataObject = serializedObject as IDataObject;
            // Only an IDataObject holding data under the ToolboxItem type gives an item.
            // SerializeToolboxItem stores it under typeof(ToolboxItem).FullName, the format
            // GetData(Type) looks up, so a serialized item deserializes again. IsSupported and
            // IsToolboxItem rest on this test.
            return MyDataObject == null ? null : MyDataObject.GetData(typeof(ToolboxItem)) as ToolboxItem;
        }
        #endregion

        #region IToolboxService
        /// <summary>
        /// Category arguments in the members below are ignored, so every caller sees this one
        /// category.
        /// </summary>
        CategoryNameCollection IToolboxService.CategoryNames { get { return new CategoryNameCollection(new string[] { MyCategory }); } }
        string IToolboxService.SelectedCategory { get { return MyCategory; } set { } }
        void IToolboxService.AddCreator(ToolboxItemCreatorCallback creator, string format) { }
        void IToolboxService.AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { }
        void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) { AddToolboxItem(toolboxItem); }
        void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) { AddToolboxItem(toolboxItem); }
        void IToolboxService.AddToolboxItem(ToolboxItem toolboxItem) { AddToolboxItem(toolboxItem); }
        void IToolboxService.AddToolboxItem(ToolboxItem toolboxItem, string category) { AddToolboxItem(toolboxItem); }
        ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject) { return DeserializeToolboxItem(serializedObject); }
        ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject, IDesignerHost host) { return DeserializeToolboxItem(serializedObject); }
        ToolboxItem IToolboxService.GetSelectedToolboxItem() { return GetSelectedToolboxItem(); }
        ToolboxItem IToolboxService.GetSelectedToolboxItem(IDesignerHost host) { return GetSelectedToolboxItem(); }
        ToolboxItemCollection IToolboxService.GetToolboxItems() { return GetToolboxItems(); }
        ToolboxItemCollection IToolboxService.GetToolboxItems(string category) { return GetToolboxItems(); }
        ToolboxItemCollection IToolboxService.GetToolboxItems(IDesignerHost host) { return GetToolboxItems(); }
        ToolboxItemCollection IToolboxService.GetToolboxItems(string category, IDesignerHost host) { return GetToolboxItems(); }
        bool IToolboxService.IsSupported(object serializedObject, IDesignerHost host) { return DeserializeToolboxItem(serializedObject) != null; }
        bool IToolboxService.IsSupported(object serializedObject, ICollection filterAttributes) { return DeserializeToolboxItem(serializedObject) != null; }
        bool IToolboxService.IsToolboxItem(object serializedObject) { return DeserializeToolboxItem(serializedObject) != null; }
        bool IToolboxService.IsToolboxItem(object serializedObject, IDesignerHost host) { return DeserializeToolboxItem(serializedObject) != null; }
        void IToolboxService.Refresh() { Refresh(); }
        void IToolboxService.RemoveCreator(string format) { }
        void IToolboxService.RemoveCreator(string format, IDesignerHost host) { }
        void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem) { RemoveToolboxItem(toolboxItem); }
        void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem, string category) { RemoveToolboxItem(toolboxItem); }
        /// <summary>
        /// Clearing the selection after the designer uses a tool means each pick creates one
        /// component.
        /// </summary>
        void IToolboxService.SelectedToolboxItemUsed() { SelectedIndex = -1; }
        object IToolboxService.SerializeToolboxItem(ToolboxItem toolboxItem) { return new DataObject(typeof(ToolboxItem).FullName, toolboxItem); }
        /// <summary>
        /// An item that is not in the list gives -1, which clears the selection.
        /// </summary>
        void IToolboxService.SetSelectedToolboxItem(ToolboxItem toolboxItem) { SelectedIndex = IndexOf(toolboxItem); }

        bool IToolboxService.SetCursor()
        {
            if (MyDesignView == null)
                return false;
            // A cross cursor shows that a tool is armed. The return value tells the caller whether
            // a tool is selected; it is false when there is no design view.
            MyDesignView.Cursor = GetSelectedToolboxItem() == null ? Cursors.Default : Cursors.Cross;
            return GetSelectedToolboxItem() != null;
        }
        #endregion
    }
}
