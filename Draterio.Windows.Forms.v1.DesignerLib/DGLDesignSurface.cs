using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.IO;
using System.Reflection;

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
            // The undo engine keeps its changes by the names of the components, which the
            // designer host takes from the name creation service.
            ServiceContainer.AddService(typeof(INameCreationService), new DGLNameCreationService());
            ServiceContainer.AddService(typeof(ComponentSerializationService), new CodeDomComponentSerializationService(ServiceContainer));
            MyUndoEngine = new DGLUndoEngine(ServiceContainer);
            // Off while the root loads: loading is no change to undo. DGLDesigner turns it on.
            MyUndoEngine.Enabled = false;
            ServiceContainer.AddService(typeof(UndoEngine), MyUndoEngine);
            ServiceContainer.AddService(typeof(IEventBindingService), new DGLEventBindingService(ServiceContainer));
            // Undo reads back type names such as the enums and colours of a change.
            ServiceContainer.AddService(typeof(ITypeResolutionService), new DGLTypeResolutionService());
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

        #region Name creation
        /// <summary>
        /// Names a new component after its type with the first free number, as button1, button2.
        /// </summary>
        private class DGLNameCreationService : INameCreationService
        {
            public string CreateName(IContainer container, Type dataType)
            {
                string MyName = char.ToLower(dataType.Name[0]) + dataType.Name.Substring(1);
                int MyNumber = 1;
                while (container != null && container.Components[MyName + MyNumber] != null)
                    MyNumber++;
                return MyName + MyNumber;
            }

            public bool IsValidName(string name)
            {
                return CodeGenerator.IsValidLanguageIndependentIdentifier(name);
            }

            public void ValidateName(string name)
            {
                if (!IsValidName(name))
                    throw new ArgumentException("'" + name + "' is not a valid component name.");
            }
        }
        #endregion

        #region Event binding
        /// <summary>
        /// Binds no events, as the surface has no code behind it. Mono's designers open a
        /// transaction on a double click and close it only when this service is there; left open,
        /// it would hold every later change out of the undo history.
        /// </summary>
        private class DGLEventBindingService : EventBindingService
        {
            public DGLEventBindingService(IServiceProvider provider) : base(provider) { }
            protected override string CreateUniqueMethodName(IComponent component, EventDescriptor e) { return null; }
            protected override ICollection GetCompatibleMethods(EventDescriptor e) { return new string[0]; }
            protected override bool ShowCode() { return false; }
            protected override bool ShowCode(int lineNumber) { return false; }
            protected override bool ShowCode(IComponent component, EventDescriptor e, string methodName) { return false; }
        }
        #endregion

        #region Type resolution
        /// <summary>
        /// Finds types and assemblies among those loaded in the program.
        /// </summary>
        private class DGLTypeResolutionService : ITypeResolutionService
        {
            public Assembly GetAssembly(AssemblyName name) { return GetAssembly(name, false); }

            public Assembly GetAssembly(AssemblyName name, bool throwOnError)
            {
                foreach (Assembly MyAssembly in AppDomain.CurrentDomain.GetAssemblies())
                    if (MyAssembly.GetName().Name == name.Name)
                        return MyAssembly;
                if (throwOnError)
                    throw new FileNotFoundException(name.FullName);
                return null;
            }

            public string GetPathOfAssembly(AssemblyName name)
            {
                Assembly MyAssembly = GetAssembly(name);
                return MyAssembly == null ? null : MyAssembly.Location;
            }

            public Type GetType(string name) { return GetType(name, false, false); }

            public Type GetType(string name, bool throwOnError) { return GetType(name, throwOnError, false); }

            public Type GetType(string name, bool throwOnError, bool ignoreCase)
            {
                Type MyType = Type.GetType(name, false, ignoreCase);
                foreach (Assembly MyAssembly in AppDomain.CurrentDomain.GetAssemblies())
                    if (MyType == null)
                        MyType = MyAssembly.GetType(name, false, ignoreCase);
                if (MyType == null && throwOnError)
                    throw new TypeLoadException(name);
                return MyType;
            }

            public void ReferenceAssembly(AssemblyName name) { }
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
