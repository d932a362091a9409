using System;
using System.ComponentModel.Design;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    /// <summary>
    /// Placeholder declared for the build; the designer issue fills it.
    /// </summary>
    public class DGLDesignSurface : DesignSurface
    {
        public static Size SGridSize;
        public static bool SShowGrid;
        public static bool SSnapToGrid;
        public static bool SUseSmartTags;
        public static bool SUseSnapLines;

        public DGLDesignSurface(Type rootComponentType) { throw new NotImplementedException(); }
        public IDesignerHost DesignerHost { get { throw new NotImplementedException(); } }
        public ISelectionService SelectionService { get { throw new NotImplementedException(); } }
        public IComponentChangeService ComponentChangeService { get { throw new NotImplementedException(); } }
        public IMenuCommandService MenuCommandService { get { throw new NotImplementedException(); } }
        public DGLUndoEngine UndoEngine { get { throw new NotImplementedException(); } }
        public void SetDesignerOptionService(Size gridSize, bool showGrid, bool snapToGrid, bool useSnapLines, bool useSmartTags) { throw new NotImplementedException(); }
    }
}
