using System;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    /// <summary>
    /// Listens to the window messages of a control on the design surface and raises its mouse
    /// events, which the control's designer keeps from the control's own events.
    /// </summary>
    internal class DGLNativeWindow : NativeWindow
    {
        private const int WM_MOUSEMOVE = 0x200;
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_MBUTTONDBLCLK = 0x209;
        private const int WM_MOUSELEAVE = 0x2A3;

        internal Control MyControl;
        private bool MyMouseInside;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDoubleClick;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        public DGLNativeWindow(Control control)
        {
            MyControl = control;
            AssignHandle(control.Handle);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSELEAVE && MyMouseInside)
            {
                MyMouseInside = false;
                if (MouseLeave != null)
                    MouseLeave(MyControl, EventArgs.Empty);
            }
            else if (m.Msg >= WM_MOUSEMOVE && m.Msg <= WM_MBUTTONDBLCLK)
                OnMouseMessage(m);

            // On Windows this window took the control's place and hands the message on; on Mono
            // every window on a handle receives its messages and the control's own one answers.
            if (NativeWindow.FromHandle(m.HWnd) == this)
                base.WndProc(ref m);
        }

        private void OnMouseMessage(Message m)
        {
            int MyLParam = m.LParam.ToInt32();
            Point MyLocation = new Point((short)(MyLParam & 0xFFFF), (short)(MyLParam >> 16));

            if (m.Msg == WM_MOUSEMOVE)
            {
                if (!MyMouseInside)
                {
                    MyMouseInside = true;
                    if (MouseEnter != null)
                        MouseEnter(MyControl, EventArgs.Empty);
                }
                if (MouseMove != null)
                    MouseMove(MyControl, new MouseEventArgs(Control.MouseButtons, 0, MyLocation.X, MyLocation.Y, 0));
                return;
            }

            // From WM_LBUTTONDOWN on, the messages go down, up, double click for the left, the
            // right and the middle button in turn.
            int MyKind = (m.Msg - WM_LBUTTONDOWN) % 3;
            MouseButtons MyButton = new MouseButtons[] { MouseButtons.Left, MouseButtons.Right, MouseButtons.Middle }[(m.Msg - WM_LBUTTONDOWN) / 3];
            MouseEventArgs e = new MouseEventArgs(MyButton, MyKind == 2 ? 2 : 1, MyLocation.X, MyLocation.Y, 0);
            MouseEventHandler MyHandler = new MouseEventHandler[] { MouseDown, MouseUp, MouseDoubleClick }[MyKind];
            if (MyHandler != null)
                MyHandler(MyControl, e);
        }
    }
}
