using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    /// <summary>
    /// The design surface behind DGLDesigner: besides the services of DesignSurface it holds a menu
    /// command service, a serialization service with the DGLUndoEngine that needs it, and the
    /// designer options, taken from the static S values when the surface is created.
    /// </summary>
    public class DGLDesignSurface : DesignSurface
    {
        public static Size SGridSize = new Size(8, 8);
        public static bool SShowGrid;
        public static bool SSnapToGrid;
        public static bool SUseSmartTags = true;
        public static bool SUseSnapLines = true;

        private MenuCommandService MyMenuCommandService;
        private DGLUndoEngine MyUndoEngine;
        private DGLDesignerOptionService MyDesignerOptionService = new DGLDesignerOptionService();

        #region Constructor
        public DGLDesignSurface(Type rootComponentType)
        {
            MyMenuCommandService = new MenuCommandService(ServiceContainer);
            ServiceContainer.AddService(typeof(IMenuCommandService), MyMenuCommandService);
            ServiceContainer.AddService(typeof(ComponentSerializationService), new CodeDomComponentSerializationService(ServiceContainer));
            MyUndoEngine = new DGLUndoEngine(ServiceContainer);
            ServiceContainer.AddService(typeof(UndoEngine), MyUndoEngine);
            SetDesignerOptionService(SGridSize, SShowGrid, SSnapToGrid, SUseSnapLines, SUseSmartTags);
            ServiceContainer.AddService(typeof(IDesignerOptionService), MyDesignerOptionService);
            // Loaded after the services are in place, so the designers find them when they start.
            BeginLoad(rootComponentType);
        }
        #endregion

        #region Properties
        public IDesignerHost DesignerHost { get { return (IDesignerHost)GetService(typeof(IDesignerHost)); } }
        public ISelectionService SelectionService { get { return (ISelectionService)GetService(typeof(ISelectionService)); } }
        public IComponentChangeService ComponentChangeService { get { return (IComponentChangeService)GetService(typeof(IComponentChangeService)); } }
        public IMenuCommandService MenuCommandService { get { return MyMenuCommandService; } }
        public DGLUndoEngine UndoEngine { get { return MyUndoEngine; } }
        #endregion

        #region Methods
        public void SetDesignerOptionService(Size gridSize, bool showGrid, bool snapToGrid, bool useSnapLines, bool useSmartTags)
        {
            DGLDesignerOptions MyOptions = MyDesignerOptionService.MyOptions;
            MyOptions.GridSize = gridSize;
            MyOptions.ShowGrid = showGrid;
            MyOptions.SnapToGrid = snapToGrid;
            MyOptions.UseSnapLines = useSnapLines;
            MyOptions.UseSmartTags = useSmartTags;
        }
        #endregion

        #region Designer options
        /// <summary>
        /// Offers the designer options on the page WindowsFormsDesigner\General, where the Windows
        /// Forms designers look them up.
        /// </summary>
        private class DGLDesignerOptionService : DesignerOptionService
        {
            internal DGLDesignerOptions MyOptions = new DGLDesignerOptions();

            protected override void PopulateOptionCollection(DesignerOptionCollection options)
            {
                if (options.Parent == null)
                    CreateOptionCollection(CreateOptionCollection(options, "WindowsFormsDesigner", null), "General", MyOptions);
            }
        }

        /// <summary>
        /// The values of the page WindowsFormsDesigner\General.
        /// </summary>
        private class DGLDesignerOptions
        {
            private Size PGridSize;
            private bool PShowGrid;
            private bool PSnapToGrid;
            private bool PUseSnapLines;
            private bool PUseSmartTags;

            public Size GridSize { get { return PGridSize; } set { PGridSize = value; } }
            public bool ShowGrid { get { return PShowGrid; } set { PShowGrid = value; } }
            /// <summary>
            /// The name Mono's designers read for ShowGrid.
            /// </summary>
            public bool DrawGrid { get { return PShowGrid; } }
            public bool SnapToGrid { get { return PSnapToGrid; } set { PSnapToGrid = value; } }
            public bool UseSnapLines { get { return PUseSnapLines; } set { PUseSnapLines = value; } }
            public bool UseSmartTags { get { return PUseSmartTags; } set { PUseSmartTags = value; } }
        }
        #endregion
    }
}
