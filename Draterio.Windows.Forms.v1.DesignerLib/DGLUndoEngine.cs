/*
 * Keeps designer undo history in two stacks of its own: the engine passes each finished change
 * unit to AddUndoUnit, Undo moves the top unit from the undo stack to the redo stack, and Redo
 * moves it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    public class DGLUndoEngine : UndoEngine
    {
        private Stack<UndoEngine.UndoUnit> MyUndoStack = new Stack<UndoEngine.UndoUnit>();
        private Stack<UndoEngine.UndoUnit> MyRedoStack = new Stack<UndoEngine.UndoUnit>();
        public DGLUndoEngine(IServiceProvider provider) : base(provider) { }
        public int UndoCount { get { return MyUndoStack.Count; } }
        public int RedoCount { get { return MyRedoStack.Count; } }

        /// <summary>
        /// Hides rather than overrides the base Undo, so only calls made through this type reach
        /// it; a unit whose Undo throws is already popped and drops out of both stacks.
        /// </summary>
        new public void Undo()
        {
            if (MyUndoStack.Count > 0)
            {
                try
                {
                    UndoUnit TmpUnit = MyUndoStack.Pop();
                    TmpUnit.Undo();
                    MyRedoStack.Push(TmpUnit);
                }
                catch { }
            }
        }

        public void Redo()
        {
            if (MyRedoStack.Count > 0)
            {
                try
                {
                    UndoUnit TmpUnit = MyRedoStack.Pop();
                    // Undo on a unit that was already undone reapplies its changes, so redo reuses
                    // the same call.
                    TmpUnit.Undo();
                    MyUndoStack.Push(TmpUnit);
                }
                catch { }
            }
        }

        protected override void AddUndoUnit(UndoUnit unit)
        {
            // A new change starts a new history: what was undone before it can no longer be redone.
            MyRedoStack.Clear();
            MyUndoStack.Push(unit);
        }

    }
}
