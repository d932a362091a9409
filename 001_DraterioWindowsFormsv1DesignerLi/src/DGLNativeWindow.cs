using System;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    /// <summary>
    /// Placeholder declared for the build; the designer issue fills it.
    /// </summary>
    internal class DGLNativeWindow : NativeWindow
    {
        internal Control MyControl;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDoubleClick;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        public DGLNativeWindow(Control control) { throw new NotImplementedException(); }
    }
}
