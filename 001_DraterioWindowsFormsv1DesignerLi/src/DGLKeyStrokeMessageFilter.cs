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
    /// </summary>
    internal class DGLKeyStrokeMessageFilter : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;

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
            if (m.Msg != WM_KEYDOWN)
                return false;
            // The key goes to the focused window: act only while that is the view or inside it.
            Control MyView = (Control)MyDesignSurface.View;
            Control MyTarget = Control.FromChildHandle(m.HWnd);
            if (MyTarget == null || (MyTarget != MyView && !MyView.Contains(MyTarget)))
                return false;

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
