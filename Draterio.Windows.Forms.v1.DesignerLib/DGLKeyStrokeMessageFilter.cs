using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    /// <summary>
    /// Turns the key strokes sent to the design view into the designer's commands: Delete and
    /// Ctrl+C, X, V and A through the menu command service, Ctrl+Z and Ctrl+Y through the undo
    /// engine, and the arrow keys through the KeyMove commands where a designer registered them.
    /// A click on the surface brings the focus there.
    /// </summary>
    internal class DGLKeyStrokeMessageFilter : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_LBUTTONDOWN = 0x201;

        private static readonly Dictionary<Keys, CommandID> MyCommands = new Dictionary<Keys, CommandID>
        {
            { Keys.Delete, StandardCommands.Delete },
            { Keys.Control | Keys.C, StandardCommands.Copy },
            { Keys.Control | Keys.X, StandardCommands.Cut },
            { Keys.Control | Keys.V, StandardCommands.Paste },
            { Keys.Control | Keys.A, StandardCommands.SelectAll },
            { Keys.Left, MenuCommands.KeyMoveLeft },
            { Keys.Right, MenuCommands.KeyMoveRight },
            { Keys.Up, MenuCommands.KeyMoveUp },
            { Keys.Down, MenuCommands.KeyMoveDown }
        };

        private DGLDesignSurface MyDesignSurface;

        public DGLKeyStrokeMessageFilter(DGLDesignSurface surface)
        {
            MyDesignSurface = surface;
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_LBUTTONDOWN)
                return false;
            // The message goes to the focused window or to the one under the mouse: act only
            // where that is the view or inside it.
            Control MyView = (Control)MyDesignSurface.View;
            Control MyTarget = Control.FromChildHandle(m.HWnd);
            if (MyTarget == null || (MyTarget != MyView && !MyView.Contains(MyTarget)))
                return false;
            // Mono's designers keep a click from the control under the mouse, so a click here gives
            // the focus to the designed root, for the keys to come to the view.
            if (m.Msg == WM_LBUTTONDOWN)
            {
                if (!MyView.ContainsFocus)
                    ((Control)MyDesignSurface.DesignerHost.RootComponent).Focus();
                return false;
            }

            Keys MyKey = (Keys)(int)m.WParam | Control.ModifierKeys;
            CommandID MyCommand;
            if (MyKey == (Keys.Control | Keys.Z))
                MyDesignSurface.UndoEngine.Undo();
            else if (MyKey == (Keys.Control | Keys.Y))
                MyDesignSurface.UndoEngine.Redo();
            else
                return MyCommands.TryGetValue(MyKey, out MyCommand) && MyDesignSurface.MenuCommandService.GlobalInvoke(MyCommand);
            return true;
        }
    }
}
