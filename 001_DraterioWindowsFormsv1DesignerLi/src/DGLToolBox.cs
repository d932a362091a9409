using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    /// <summary>
    /// Placeholder declared for the build; the designer issue fills it.
    /// </summary>
    public class DGLToolBox : ListBox, IToolboxService
    {
        internal Control MyDesignerRootComponent;

        CategoryNameCollection IToolboxService.CategoryNames { get { throw new NotImplementedException(); } }
        string IToolboxService.SelectedCategory { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        void IToolboxService.AddCreator(ToolboxItemCreatorCallback creator, string format) { throw new NotImplementedException(); }
        void IToolboxService.AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { throw new NotImplementedException(); }
        void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) { throw new NotImplementedException(); }
        void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) { throw new NotImplementedException(); }
        void IToolboxService.AddToolboxItem(ToolboxItem toolboxItem) { throw new NotImplementedException(); }
        void IToolboxService.AddToolboxItem(ToolboxItem toolboxItem, string category) { throw new NotImplementedException(); }
        ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject) { throw new NotImplementedException(); }
        ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject, IDesignerHost host) { throw new NotImplementedException(); }
        ToolboxItem IToolboxService.GetSelectedToolboxItem() { throw new NotImplementedException(); }
        ToolboxItem IToolboxService.GetSelectedToolboxItem(IDesignerHost host) { throw new NotImplementedException(); }
        ToolboxItemCollection IToolboxService.GetToolboxItems() { throw new NotImplementedException(); }
        ToolboxItemCollection IToolboxService.GetToolboxItems(string category) { throw new NotImplementedException(); }
        ToolboxItemCollection IToolboxService.GetToolboxItems(IDesignerHost host) { throw new NotImplementedException(); }
        ToolboxItemCollection IToolboxService.GetToolboxItems(string category, IDesignerHost host) { throw new NotImplementedException(); }
        bool IToolboxService.IsSupported(object serializedObject, IDesignerHost host) { throw new NotImplementedException(); }
        bool IToolboxService.IsSupported(object serializedObject, ICollection filterAttributes) { throw new NotImplementedException(); }
        bool IToolboxService.IsToolboxItem(object serializedObject) { throw new NotImplementedException(); }
        bool IToolboxService.IsToolboxItem(object serializedObject, IDesignerHost host) { throw new NotImplementedException(); }
        void IToolboxService.Refresh() { throw new NotImplementedException(); }
        void IToolboxService.RemoveCreator(string format) { throw new NotImplementedException(); }
        void IToolboxService.RemoveCreator(string format, IDesignerHost host) { throw new NotImplementedException(); }
        void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem) { throw new NotImplementedException(); }
        void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem, string category) { throw new NotImplementedException(); }
        void IToolboxService.SelectedToolboxItemUsed() { throw new NotImplementedException(); }
        object IToolboxService.SerializeToolboxItem(ToolboxItem toolboxItem) { throw new NotImplementedException(); }
        bool IToolboxService.SetCursor() { throw new NotImplementedException(); }
        void IToolboxService.SetSelectedToolboxItem(ToolboxItem toolboxItem) { throw new NotImplementedException(); }
    }
}
