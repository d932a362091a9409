/*
 * Hosts a form-design surface inside a component that a form configures through properties:
 * container control, property grid, toolbox and grid options. Activate builds the surface for a
 * root component type, docks its view and wires selection, component-change, key and per-control
 * mouse events to private handlers that re-raise them as this component's own events. DeActivate
 * removes that wiring and disposes the surface. Save turns the root component's properties into an
 * XML tree through TypeDescriptor, and Load applies such a tree to the live root or to a newly
 * built instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.DesignerLib.Design;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    [ToolboxBitmap(typeof(DGLDesigner), "DGLDesigner.ico"), LicenseProvider(typeof(KWF1LicenseProvider)), Designer(typeof(DGLDesignerDesigner))]
    public class DGLDesigner : Component, ISupportInitialize
    {
        //Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The live surface, null while the designer is inactive. Active, UndoEngine,
        /// SelectionService and UpdateDesignerOption test it for null, but DesignerHost and every
        /// Save overload dereference it directly, so those need Activate to have run first.
        /// </summary>
        protected DGLDesignSurface PDesignSurface;
        /// <summary>
        /// Optional. Activate fills it with the root component and
        /// SelectionService_SelectionChanged refills it with the current selection; when it is null
        /// both steps are skipped.
        /// </summary>
        protected PropertyGrid PPropertyGrid;
        /// <summary>
        /// Activate throws unless this is set, then adds the surface view to its Controls and docks
        /// it to fill. DeActivate dereferences it again to take the view out, so it should stay set
        /// while a surface is active.
        /// </summary>
        protected Control PDesignAreaContainer;
        /// <summary>
        /// Registered in the designer host as IToolboxService by Activate, and again by the ToolBox
        /// setter whenever a surface is live.
        /// </summary>
        protected IToolboxService PToolBox;
        /// <summary>
        /// Grid and snap options. Activate copies them into static fields of DGLDesignSurface
        /// before it builds the surface, and UpdateDesignerOption hands all five to a live surface
        /// whenever one of them changes.
        /// </summary>
        protected Size PGridSize = new Size(8, 8);
        protected bool PShowGrid = false;
        protected bool PSnapToGrid = false;
        protected bool PUseSnapLines = true;
        protected bool PUseSmartTags = true;
        protected bool PActive = true;
        /// <summary>
        /// Created for each surface in Activate and registered application-wide; DeActivate
        /// unregisters it and sets it back to null.
        /// </summary>
        private DGLKeyStrokeMessageFilter MyDGLKeyStrokeMessageFilter;
        /// <summary>
        /// One DGLNativeWindow per watched control: the root control from Activate, plus one for
        /// each control later added directly to the root. Each wrapper relays its mouse events to
        /// the handlers at the end of this class.
        /// </summary>
        private List<DGLNativeWindow> MyNativeWindows = new List<DGLNativeWindow>();
        /// <summary>
        /// True between BeginInit and EndInit. While it is set, the property setters only store
        /// their values, so designer-generated initialization doesn't push options or services to a
        /// surface part way through.
        /// </summary>
        protected bool Initializing = false;

        /// <summary>
        /// The control whose properties are being written at the moment. It is handed to
        /// SerializeProperty handlers as the parent, and SerializeClassToXml saves and restores it
        /// around each nested object.
        /// </summary>
        private Control MyCurrentParent;

        #region Constructor and Dispose
        public DGLDesigner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container ties its disposal to the container's disposal; the
        /// license check in InitializeComponent runs after that.
        /// </summary>
        public DGLDesigner(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// DeActivate runs first so the view, message filter, native-window hooks and surface are
        /// released before the components container is disposed. When finalizing (disposing false)
        /// nothing here is touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DeActivate();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code

        // This method is required by Windows Forms design support. 
        // Modifying the contents of this method using the code editor is not 
        // supported.
        private void InitializeComponent()
        {
            Draterio.Windows.Forms.v1.Common.KWF1LicenseProvider.CheckLicense(typeof(Draterio.Windows.Forms.v1.DesignerLib.DGLDesigner), this);
            this.components = new System.ComponentModel.Container();
        }

        public void BeginInit()
        {
            Initializing = true;
        }

        /// <summary>
        /// OnFinishingInitialization runs while Initializing is still true, so an override can
        /// assign properties without each setter pushing options to the surface. Nothing pushes
        /// them afterward either; Activate applies the stored values when it builds a surface.
        /// </summary>
        public void EndInit()
        {
            OnFinishingInitialization();
            Initializing = false;
        }

        /// <summary>
        /// Empty hook for derived classes, called once by EndInit.
        /// </summary>
        protected virtual void OnFinishingInitialization()
        {
        }
        #endregion

        #region Properties and Events

        #region Events

        #region Serialization Event
        /// <summary>
        /// Raised by SerializeClassToXml once for each property it considers writing, with the
        /// property's current value, its descriptor and the control being serialized. The property
        /// goes into the XML only if e.Serialize is true once the handlers have returned.
        /// </summary>
        public delegate void SerializePropertyEventHandler(object sender, DGLSerializePropertyEventArgs e);
        private SerializePropertyEventHandler SerializePropertyEvent;
        [Category("Designer"), Description("Occurs when a property is being serialized where you can decide it should or not.")]
        public event SerializePropertyEventHandler SerializeProperty
        {
            add
            {
                SerializePropertyEvent += value;
            }
            remove
            {
                SerializePropertyEvent -= value;
            }
        }
        #endregion
        #region SelectionChanging
        /// <summary>
        /// Each event in this region stores its handlers in its own private delegate field. The
        /// matching handler in the Event Handlers region raises that field, so subscribers hear
        /// nothing while no surface is active.
        /// </summary>
        private EventHandler SelectionChangingEvent;
        [Category("Designer"), Description("Occurs when the Selected components on DesignSurface is about to change.")]
        public event EventHandler SelectionChanging
        {
            add
            {
                SelectionChangingEvent += value;
            }
            remove
            {
                SelectionChangingEvent -= value;
            }
        }
        #endregion
        #region SelectionChanged
        private EventHandler SelectionChangedEvent;
        [Category("Designer"), Description("Occurs when the Selected components on DesignSurface has changed.")]
        public event EventHandler SelectionChanged
        {
            add
            {
                SelectionChangedEvent += value;
            }
            remove
            {
                SelectionChangedEvent -= value;
            }
        }
        #endregion

        #region ComponentAdded
        /// <summary>
        /// The component-change events below are relayed from the live surface's
        /// ComponentChangeService. The service's sender and event args are passed through
        /// unchanged.
        /// </summary>
        private ComponentEventHandler ComponentAddedEvent;
        [Category("Designer"), Description("Occurs when a new Component has been added to the DesignSurface.")]
        public event ComponentEventHandler ComponentAdded
        {
            add
            {
                ComponentAddedEvent += value;
            }
            remove
            {
                ComponentAddedEvent -= value;
            }
        }
        #endregion
        #region ComponentAdding
        private ComponentEventHandler ComponentAddingEvent;
        [Category("Designer"), Description("Occurs when a new Component is about to be added to the DesignSurface.")]
        public event ComponentEventHandler ComponentAdding
        {
            add
            {
                ComponentAddingEvent += value;
            }
            remove
            {
                ComponentAddingEvent -= value;
            }
        }
        #endregion
        #region ComponentChanged
        private ComponentChangedEventHandler ComponentChangedEvent;
        [Category("Designer"), Description("Occurs when a Component has been changed.")]
        public event ComponentChangedEventHandler ComponentChanged
        {
            add
            {
                ComponentChangedEvent += value;
            }
            remove
            {
                ComponentChangedEvent -= value;
            }
        }
        #endregion
        #region ComponentChanging
        private ComponentChangingEventHandler ComponentChangingEvent;
        [Category("Designer"), Description("Occurs when a Component is about to be changing.")]
        public event ComponentChangingEventHandler ComponentChanging
        {
            add
            {
                ComponentChangingEvent += value;
            }
            remove
            {
                ComponentChangingEvent -= value;
            }
        }
        #endregion
        #region ComponentRemoved
        private ComponentEventHandler ComponentRemovedEvent;
        [Category("Designer"), Description("Occurs when a Component is removed from the DesignSurface.")]
        public event ComponentEventHandler ComponentRemoved
        {
            add
            {
                ComponentRemovedEvent += value;
            }
            remove
            {
                ComponentRemovedEvent -= value;
            }
        }
        #endregion
        #region ComponentRemoving
        private ComponentEventHandler ComponentRemovingEvent;
        [Category("Designer"), Description("Occurs when a Component is about to be removed from the DesignSurface.")]
        public event ComponentEventHandler ComponentRemoving
        {
            add
            {
                ComponentRemovingEvent += value;
            }
            remove
            {
                ComponentRemovingEvent -= value;
            }
        }
        #endregion
        #region ComponentRename
        private ComponentRenameEventHandler ComponentRenameEvent;
        [Category("Designer"), Description("Occurs when a Component name is changed.")]
        public event ComponentRenameEventHandler ComponentRename
        {
            add
            {
                ComponentRenameEvent += value;
            }
            remove
            {
                ComponentRenameEvent -= value;
            }
        }
        #endregion
        #region MouseDown
        /// <summary>
        /// The mouse events come from the DGLNativeWindow wrappers rather than the view, and the
        /// wrapper that saw the message is passed on as sender. Only the root control and its
        /// direct children are watched.
        /// </summary>
        private MouseEventHandler MouseDownEvent;
        [Category("Designer"), Description("Occurs when a Mouse button is Down on DesignSurface.")]
        public event MouseEventHandler MouseDown
        {
            add
            {
                MouseDownEvent += value;
            }
            remove
            {
                MouseDownEvent -= value;
            }
        }
        #endregion
        #region MouseMove
        private MouseEventHandler MouseMoveEvent;
        [Category("Designer"), Description("Occurs when a Mouse moves on DesignSurface.")]
        public event MouseEventHandler MouseMove
        {
            add
            {
                MouseMoveEvent += value;
            }
            remove
            {
                MouseMoveEvent -= value;
            }
        }
        #endregion
        #region MouseUp
        private MouseEventHandler MouseUpEvent;
        [Category("Designer"), Description("Occurs when a Mouse button is Up on DesignSurface.")]
        public event MouseEventHandler MouseUp
        {
            add
            {
                MouseUpEvent += value;
            }
            remove
            {
                MouseUpEvent -= value;
            }
        }
        #endregion
        #region MouseDoubleClick
        private MouseEventHandler MouseDoubleClickEvent;
        [Category("Designer"), Description("Occurs when a Mouse button double clicked on DesignSurface.")]
        public event MouseEventHandler MouseDoubleClick
        {
            add
            {
                MouseDoubleClickEvent += value;
            }
            remove
            {
                MouseDoubleClickEvent -= value;
            }
        }
        #endregion
        #region KeyDown Event
        /// <summary>
        /// The key events are raised from the surface view's own KeyDown and KeyUp, and this
        /// component, not the view, is passed on as sender.
        /// </summary>
        private KeyEventHandler KeyDownEvent;
        [Category("Designer"), Description("Occurs when a key is down on DesignSurface.")]
        public event KeyEventHandler KeyDown
        {
            add
            {
                KeyDownEvent += value;
            }
            remove
            {
                KeyDownEvent -= value;
            }
        }
        #endregion
        #region KeyUp Event
        private KeyEventHandler KeyUpEvent;
        [Category("Designer"), Description("Occurs when a key is up on DesignSurface.")]
        public event KeyEventHandler KeyUp
        {
            add
            {
                KeyUpEvent += value;
            }
            remove
            {
                KeyUpEvent -= value;
            }
        }
        #endregion
        #region MouseEnter
        private EventHandler MouseEnterEvent;
        [Category("Designer"), Description("Occurs when mouse enters to the DesignSurface.")]
        public event EventHandler MouseEnter
        {
            add
            {
                MouseEnterEvent += value;
            }
            remove
            {
                MouseEnterEvent -= value;
            }
        }
        #endregion
        #region MouseLeave
        private EventHandler MouseLeaveEvent;
        [Category("Designer"), Description("Occurs when mouse leaves from the DesignSurface.")]
        public event EventHandler MouseLeave
        {
            add
            {
                MouseLeaveEvent += value;
            }
            remove
            {
                MouseLeaveEvent -= value;
            }
        }
        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// Plain stored reference; a change takes effect at the next Activate or selection change,
        /// not at once.
        /// </summary>
        [Category("Designer"), Description("Indicates the PropertyGrid control to show the selected component properties."), DefaultValue((string)null)]
        public PropertyGrid PropertyGrid { get { return PPropertyGrid; } set { PPropertyGrid = value; } }

        /// <summary>
        /// Read by Activate and DeActivate; replacing it while a surface is active leaves the view
        /// in the old container, and DeActivate then looks for the view in the new one.
        /// </summary>
        [Category("Designer"), Description("Indicates the Container control where the design area should be shown."), DefaultValue((string)null)]
        public Control DesignAreaContainer { get { return PDesignAreaContainer; } set { PDesignAreaContainer = value; } }

        [Category("Designer"), Description("Indicates the Toolbox control where the components will be picked from."), DefaultValue((string)null)]
        public IToolboxService ToolBox
        {
            get
            {
                return PToolBox;
            }
            set
            {
                PToolBox = value;

                // On a live surface the old toolbox registration is removed before the new one is
                // added, so AddService doesn't meet an existing registration for the same service
                // type. During initialization only the field changes, and Activate registers it
                // later.
                if ((!Initializing) && (PDesignSurface != null))
                {
                    PDesignSurface.DesignerHost.RemoveService(typeof(IToolboxService));
                    PDesignSurface.DesignerHost.AddService(typeof(IToolboxService), PToolBox);
                }
            }
        }

        /// <summary>
        /// Passes straight through to the surface, so reading it while inactive throws
        /// NullReferenceException.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDesignerHost DesignerHost { get { return PDesignSurface.DesignerHost; } }

        /// <summary>
        /// Size has no constant form for DefaultValue, so the ShouldSerializeGridSize and
        /// ResetGridSize pair below takes that role for the designer.
        /// </summary>
        [Category("Designer"), Description("Indicates the size of the grid shown in DesignSurface.")]
        public Size GridSize
        {
            get
            {
                return PGridSize;
            }
            set
            {
                PGridSize = value;

                if (!Initializing)
                    UpdateDesignerOption();
            }
        }

        /// <summary>
        /// Only a size other than 8 by 8 is written into designer code. For example 10 by 8 is
        /// written, while 8 by 8 is left out and restored by ResetGridSize.
        /// </summary>
        public bool ShouldSerializeGridSize()
        {
            return ((this.PGridSize.Width != 8) || (this.PGridSize.Height != 8));
        }

        /// <summary>
        /// Assigns through the property rather than the field, so a live surface receives the
        /// default too, except during initialization.
        /// </summary>
        public void ResetGridSize()
        {
            this.GridSize = new Size(8, 8);
        }

        [Category("Designer"), Description("Indicates whether a grid should be shown in DesignSurface."), DefaultValue(false)]
        public bool ShowGrid
        {
            get
            {
                return PShowGrid;
            }
            set
            {
                PShowGrid = value;

                if (!Initializing)
                    UpdateDesignerOption();
            }
        }

        [Category("Designer"), Description("Indicates whether controls in DesignSurface should snap to grid."), DefaultValue(false)]
        public bool SnapToGrid
        {
            get
            {
                return PSnapToGrid;
            }
            set
            {
                PSnapToGrid = value;

                if (!Initializing)
                    UpdateDesignerOption();
            }
        }

        [Category("Designer"), Description("Indicates whether SnapLines should be used in DesignSurface."), DefaultValue(true)]
        public bool UseSnapLines
        {
            get
            {
                return PUseSnapLines;
            }
            set
            {
                PUseSnapLines = value;

                if (!Initializing)
                    UpdateDesignerOption();
            }
        }

        [Category("Designer"), Description("Indicates whether SmartTags should be used in DesignSurface."), DefaultValue(true)]
        public bool UseSmartTags
        {
            get
            {
                return PUseSmartTags;
            }
            set
            {
                PUseSmartTags = value;

                if (!Initializing)
                    UpdateDesignerOption();
            }
        }

        /// <summary>
        /// Tracks only whether a surface object exists, not the PActive field.
        /// </summary>
        [Category("Designer"), Browsable(false), Description("Gets whether DesignSurface is active.")]
        public bool Active { get { return (PDesignSurface != null); } }

        /// <summary>
        /// Null while inactive, so callers such as InvokeMenuCommand check it before calling Undo
        /// or Redo.
        /// </summary>
        [Category("Designer"), Browsable(false), Description("Gets the UndoEngine associated with the active DesignSurface for Undo/Redo operations.")]
        public DGLUndoEngine UndoEngine
        {
            get
            {
                if (PDesignSurface != null)
                    return PDesignSurface.UndoEngine;
                return null;
            }
        }

        [Category("Designer"), Browsable(false), Description("Gets the Selection associated with the active DesignSurface which you can adjust selections.")]
        public ISelectionService SelectionService
        {
            get
            {
                if (PDesignSurface != null)
                    return PDesignSurface.SelectionService;
                return null;
            }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Builds a fresh surface whose root is created from rootComponentType, and returns that
        /// root. Any surface from an earlier call is torn down first, so calling it twice replaces
        /// the design rather than stacking a second one.
        /// </summary>
        public Component Activate(Type rootComponentType)
        {
            // This check comes before DeActivate, so a missing container leaves any existing
            // surface untouched.
            if (PDesignAreaContainer == null)
                throw new NullReferenceException("DesignAreaContainer should be set before activating the designer!");

            DeActivate();

            // The options are assigned to static fields of DGLDesignSurface before its constructor
            // runs, and UpdateDesignerOption gives the same values to the instance below.
            DGLDesignSurface.SGridSize = PGridSize;
            DGLDesignSurface.SShowGrid = PShowGrid;
            DGLDesignSurface.SSnapToGrid = PSnapToGrid;
            DGLDesignSurface.SUseSmartTags = PUseSmartTags;
            DGLDesignSurface.SUseSnapLines = PUseSnapLines;
            PDesignSurface = new DGLDesignSurface(rootComponentType);
            // The view must be a Control to be hosted; docking to fill makes it follow the
            // container's size.
            Control MyView = (Control)PDesignSurface.View;
            PDesignAreaContainer.Controls.Add(MyView);
            MyView.Dock = DockStyle.Fill;

            if (PToolBox != null)
            {
                // A DGLToolBox is given the view as well, in addition to being registered as the
                // service.
                if (PToolBox is DGLToolBox)
                    ((DGLToolBox)PToolBox).MyDesignView = MyView;
                PDesignSurface.DesignerHost.RemoveService(typeof(IToolboxService));
                PDesignSurface.DesignerHost.AddService(typeof(IToolboxService), PToolBox);
            }

            UpdateDesignerOption();

            // Every subscription made here has a matching removal in DeActivate, which must stay
            // in step with this list or handlers would stay attached to a disposed surface.
            PDesignSurface.SelectionService.SelectionChanging += SelectionService_SelectionChanging;
            PDesignSurface.SelectionService.SelectionChanged += SelectionService_SelectionChanged;
            PDesignSurface.ComponentChangeService.ComponentAdded += ComponentChangeService_ComponentAdded;
            PDesignSurface.ComponentChangeService.ComponentAdding += ComponentChangeService_ComponentAdding;
            PDesignSurface.ComponentChangeService.ComponentChanged += ComponentChangeService_ComponentChanged;
            PDesignSurface.ComponentChangeService.ComponentChanging += ComponentChangeService_ComponentChanging;
            PDesignSurface.ComponentChangeService.ComponentRemoved += ComponentChangeService_ComponentRemoved;
            PDesignSurface.ComponentChangeService.ComponentRemoving += ComponentChangeService_ComponentRemoving;
            PDesignSurface.ComponentChangeService.ComponentRename += ComponentChangeService_ComponentRename;

            // Only the root's direct ControlAdded and ControlRemoved are hooked.
            // DGLDesigner_ControlAdded therefore wraps only controls placed straight on the root,
            // including those added later by Load.
            if (PDesignSurface.DesignerHost.RootComponent is Control)
            {
                ((Control)PDesignSurface.DesignerHost.RootComponent).ControlAdded += DGLDesigner_ControlAdded;
                ((Control)PDesignSurface.DesignerHost.RootComponent).ControlRemoved += DGLDesigner_ControlRemoved;
            }

            // The grid starts by showing the root component; selection changes replace it
            // afterward.
            if (PPropertyGrid != null)
                PPropertyGrid.SelectedObjects = new object[] { PDesignSurface.DesignerHost.RootComponent };

            // Undo recording is switched on only after the wiring is done.
            // DeSerializeObjectFromXML turns it off and back on around a load.
            PDesignSurface.UndoEngine.Enabled = true;

            // Unlike the check above, this cast has no test, so activation completes only when the
            // root component is a Control.
            DGLNativeWindow MyDGLNativeWindow = new DGLNativeWindow((Control)PDesignSurface.DesignerHost.RootComponent);

            // Keys are taken from the view, while mouse input is taken from the design-time
            // controls through their native-window wrappers.
            MyView.KeyDown += MyView_KeyDown;
            MyView.KeyUp += MyView_KeyUp;

            MyDGLNativeWindow.MouseDoubleClick += new MouseEventHandler(MyDGLNativeWindow_MouseDoubleClick);
            MyDGLNativeWindow.MouseDown += new MouseEventHandler(MyDGLNativeWindow_MouseDown);
            MyDGLNativeWindow.MouseMove += new MouseEventHandler(MyDGLNativeWindow_MouseMove);
            MyDGLNativeWindow.MouseUp += new MouseEventHandler(MyDGLNativeWindow_MouseUp);
            MyDGLNativeWindow.MouseEnter += new EventHandler(MyDGLNativeWindow_MouseEnter);
            MyDGLNativeWindow.MouseLeave += new EventHandler(MyDGLNativeWindow_MouseLeave);

            // The root's wrapper goes into the same list as the child wrappers, so DeActivate
            // releases them all in one loop.
            MyNativeWindows.Add(MyDGLNativeWindow);

            // The filter is registered with the whole application and would keep receiving
            // messages after the surface is gone unless DeActivate removes it.
            MyDGLKeyStrokeMessageFilter = new DGLKeyStrokeMessageFilter(PDesignSurface);
            Application.AddMessageFilter(MyDGLKeyStrokeMessageFilter);

            return (Component)PDesignSurface.DesignerHost.RootComponent;
        }

        /// <summary>
        /// Does nothing while inactive. Otherwise it takes the view out of the container, removes
        /// the subscriptions made by Activate, releases every native-window wrapper, removes the
        /// message filter and toolbox service, then disposes and forgets the surface, which is not
        /// reused.
        /// </summary>
        public void DeActivate()
        {
            if (PDesignSurface != null)
            {
                Control MyView = (Control)PDesignSurface.View;

                // The Contains check lets this run when the view has already been taken out of the
                // container.
                if (PDesignAreaContainer.Controls.Contains(MyView))
                    PDesignAreaContainer.Controls.Remove(MyView);

                PDesignSurface.SelectionService.SelectionChanging -= SelectionService_SelectionChanging;
                PDesignSurface.SelectionService.SelectionChanged -= SelectionService_SelectionChanged;
                PDesignSurface.ComponentChangeService.ComponentAdded -= ComponentChangeService_ComponentAdded;
                PDesignSurface.ComponentChangeService.ComponentAdding -= ComponentChangeService_ComponentAdding;
                PDesignSurface.ComponentChangeService.ComponentChanged -= ComponentChangeService_ComponentChanged;
                PDesignSurface.ComponentChangeService.ComponentChanging -= ComponentChangeService_ComponentChanging;
                PDesignSurface.ComponentChangeService.ComponentRemoved -= ComponentChangeService_ComponentRemoved;
                PDesignSurface.ComponentChangeService.ComponentRemoving -= ComponentChangeService_ComponentRemoving;
                PDesignSurface.ComponentChangeService.ComponentRename -= ComponentChangeService_ComponentRename;

                if (PDesignSurface.DesignerHost.RootComponent is Control)
                {
                    ((Control)PDesignSurface.DesignerHost.RootComponent).ControlAdded -= DGLDesigner_ControlAdded;
                    ((Control)PDesignSurface.DesignerHost.RootComponent).ControlRemoved -= DGLDesigner_ControlRemoved;
                }

                // Each new MouseEventHandler built here equals the one added earlier, because
                // delegate equality compares target and method, so the removals find their
                // matches. The list is cleared only after the loop, since removing items during
                // foreach would break the enumeration.
                foreach (DGLNativeWindow MyDGLNativeWindow in MyNativeWindows)
                {
                    MyDGLNativeWindow.MouseDoubleClick -= new MouseEventHandler(MyDGLNativeWindow_MouseDoubleClick);
                    MyDGLNativeWindow.MouseDown -= new MouseEventHandler(MyDGLNativeWindow_MouseDown);
                    MyDGLNativeWindow.MouseMove -= new MouseEventHandler(MyDGLNativeWindow_MouseMove);
                    MyDGLNativeWindow.MouseUp -= new MouseEventHandler(MyDGLNativeWindow_MouseUp);
                    MyDGLNativeWindow.MouseEnter -= new EventHandler(MyDGLNativeWindow_MouseEnter);
                    MyDGLNativeWindow.MouseLeave -= new EventHandler(MyDGLNativeWindow_MouseLeave);
                    MyDGLNativeWindow.ReleaseHandle();
                }

                MyNativeWindows.Clear();

                MyView.KeyDown -= MyView_KeyDown;
                MyView.KeyUp -= MyView_KeyUp;

                // The filter is removed only once; setting it to null makes a second pass skip
                // this.
                if (MyDGLKeyStrokeMessageFilter != null)
                {
                    Application.RemoveMessageFilter(MyDGLKeyStrokeMessageFilter);
                    MyDGLKeyStrokeMessageFilter = null;
                }

                // The toolbox registration is removed before disposal; the next Activate registers
                // the toolbox again on the new surface.
                PDesignSurface.DesignerHost.RemoveService(typeof(IToolboxService));
                PDesignSurface.Dispose();
                PDesignSurface = null;
            }
        }

        /// <summary>
        /// While inactive this does nothing; the stored values reach the next surface through
        /// Activate instead.
        /// </summary>
        private void UpdateDesignerOption()
        {
            if (PDesignSurface != null)
                PDesignSurface.SetDesignerOptionService(PGridSize, PShowGrid, PSnapToGrid, PUseSnapLines, PUseSmartTags);
        }

        /// <summary>
        /// Every Load overload returns null on any failure, whether an unreadable file, malformed
        /// XML, an unknown or unfitting type, or a failed conversion, because the catch swallows
        /// the exception. With an active surface, properties applied before the failure stay on the
        /// root even though null is returned.
        /// </summary>
        public Component Load(string fileName)
        {
            Component MyObject = null;

            try
            {
                XmlDocument MyXmlDocument = new XmlDocument();
                // Without a resolver the document doesn't fetch external DTDs or entities named in
                // the file.
                MyXmlDocument.XmlResolver = null;
                MyXmlDocument.Load(fileName);
                MyObject = DeSerializeObjectFromXML(MyXmlDocument);
            }
            catch
            {
                MyObject = null;
            }

            return MyObject;
        }

        /// <summary>
        /// Here the document reads through the caller's reader, so the reader's own settings decide
        /// how external references are treated.
        /// </summary>
        public Component Load(XmlReader xmlReader)
        {
            Component MyObject = null;

            try
            {
                XmlDocument MyXmlDocument = new XmlDocument();
                MyXmlDocument.Load(xmlReader);
                MyObject = DeSerializeObjectFromXML(MyXmlDocument);
            }
            catch
            {
                MyObject = null;
            }

            return MyObject;
        }

        /// <summary>
        /// Same path as the file overload, reading from a text reader.
        /// </summary>
        public Component Load(TextReader textReader)
        {
            Component MyObject = null;

            try
            {
                XmlDocument MyXmlDocument = new XmlDocument();
                MyXmlDocument.XmlResolver = null;
                MyXmlDocument.Load(textReader);
                MyObject = DeSerializeObjectFromXML(MyXmlDocument);
            }
            catch
            {
                MyObject = null;
            }

            return MyObject;
        }

        /// <summary>
        /// Same path as the file overload, reading from a stream.
        /// </summary>
        public Component Load(Stream stream)
        {
            Component MyObject = null;

            try
            {
                XmlDocument MyXmlDocument = new XmlDocument();
                MyXmlDocument.XmlResolver = null;
                MyXmlDocument.Load(stream);
                MyObject = DeSerializeObjectFromXML(MyXmlDocument);
            }
            catch
            {
                MyObject = null;
            }

            return MyObject;
        }

        /// <summary>
        /// Each Save overload serializes the live root component into a new document and writes it
        /// out, so a surface must be active. The document holds the XML declaration first and the
        /// DGLDesigner element second, the layout DeSerializeObjectFromXML expects.
        /// </summary>
        public void Save(string fileName)
        {
            XmlDocument MyXmlDocument = new XmlDocument();
            SerializeObjectToXml(PDesignSurface.DesignerHost.RootComponent, MyXmlDocument, true);
            MyXmlDocument.Save(fileName);
        }

        public void Save(XmlWriter xmlWriter)
        {
            XmlDocument MyXmlDocument = new XmlDocument();
            SerializeObjectToXml(PDesignSurface.DesignerHost.RootComponent, MyXmlDocument, true);
            MyXmlDocument.Save(xmlWriter);
        }

        public void Save(TextWriter textWriter)
        {
            XmlDocument MyXmlDocument = new XmlDocument();
            SerializeObjectToXml(PDesignSurface.DesignerHost.RootComponent, MyXmlDocument, true);
            MyXmlDocument.Save(textWriter);
        }

        public void Save(Stream stream)
        {
            XmlDocument MyXmlDocument = new XmlDocument();
            SerializeObjectToXml(PDesignSurface.DesignerHost.RootComponent, MyXmlDocument, true);
            MyXmlDocument.Save(stream);
        }

        /// <summary>
        /// Does nothing while inactive. Undo and Redo are recognised by command ID alone, whatever
        /// the command's Guid, and routed to the undo engine. Every other command goes to the
        /// surface's menu command service when it has one.
        /// </summary>
        public void InvokeMenuCommand(CommandID command)
        {
            if (PDesignSurface != null)
            {
                if (command.ID == StandardCommands.Undo.ID)
                {
                    if (UndoEngine != null)
                        UndoEngine.Undo();
                }
                else if (command.ID == StandardCommands.Redo.ID)
                {
                    if (UndoEngine != null)
                        UndoEngine.Redo();
                }
                else
                {
                    // GlobalInvoke runs whatever handler the menu command service holds for that
                    // command.
                    IMenuCommandService menuCommandService = PDesignSurface.MenuCommandService;
                    if (menuCommandService != null)
                        menuCommandService.GlobalInvoke(command);
                }
            }
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Writes the declaration, then a DGLDesigner element with Version 1.0 that wraps one
        /// Object element for the root. The declaration is appended first so the root element lands
        /// at child index 1 of the document.
        /// </summary>
        private void SerializeObjectToXml(object MyObject, XmlDocument MyXmlDocument, bool FilterProperties)
        {
            MyXmlDocument.AppendChild(MyXmlDocument.CreateXmlDeclaration("1.0", "UTF-8", "yes"));

            // One culture, with user overrides turned off, is created per save and passed down to
            // every converter call. DeSerializeClassFromXml builds the same culture, and both
            // sides must keep matching, or culture-formatted values such as decimal numbers would
            // read back wrongly.
            CultureInfo MyCultureInfo = new CultureInfo("tr-TR", false);

            XmlElement MyXmlElement = MyXmlDocument.CreateElement("DGLDesigner");
            XmlAttribute MyXmlAttribute = MyXmlDocument.CreateAttribute("Version");
            MyXmlAttribute.Value = "1.0";
            MyXmlElement.Attributes.Append(MyXmlAttribute);

            MyXmlElement.AppendChild(SerializeClassToXml(MyObject, MyXmlDocument, FilterProperties, MyCultureInfo));

            MyXmlDocument.AppendChild(MyXmlElement);
        }

        /// <summary>
        /// Produces an Object element whose Type attribute holds the assembly-qualified type name,
        /// with one child per property that is written. MyCurrentParent becomes this object while
        /// its properties are visited if it is a control, and is put back before returning. For a
        /// form holding a button, the form's own properties see the form as parent, the button's
        /// properties see the button, and the form is parent again afterward.
        /// </summary>
        private XmlElement SerializeClassToXml(object MyClass, XmlDocument MyXmlDocument, bool FilterProperties, CultureInfo MyCultureInfo)
        {
            Control MyOldParent = MyCurrentParent;
            if (MyClass is Control)
                MyCurrentParent = (Control)MyClass;
            XmlElement MyXmlElement = MyXmlDocument.CreateElement("Object");
            XmlAttribute MyXmlAttribute = MyXmlDocument.CreateAttribute("Type");
            MyXmlAttribute.Value = MyClass.GetType().AssemblyQualifiedName;
            MyXmlElement.Attributes.Append(MyXmlAttribute);

            bool Serialized;
            // Properties come from TypeDescriptor, so they are the same descriptors a property
            // grid shows for the object.
            foreach (PropertyDescriptor MyPropertyDescriptor in TypeDescriptor.GetProperties(MyClass))
            {
                Serialized = false;
                // A property is considered when its value differs from its default according to
                // ShouldSerializeValue, or when its type implements IList, so collections are
                // looked at even when they report nothing to write. GetInterface matches the name
                // case-insensitively.
                if (MyPropertyDescriptor.ShouldSerializeValue(MyClass) || (MyPropertyDescriptor.PropertyType.GetInterface("IList", true) != null))
                    Serialized = true;

                if (Serialized)
                {
                    // Any exception from reading, converting or nesting one property is swallowed,
                    // which drops that property and lets the remaining ones still be written.
                    try
                    {
                        // The value is read here only to hand it to handlers;
                        // SerializePropertyToXml reads it again.
                        DGLSerializePropertyEventArgs e = new DGLSerializePropertyEventArgs(MyPropertyDescriptor.GetValue(MyClass), MyPropertyDescriptor, MyCurrentParent);
                        if (SerializePropertyEvent != null)
                            SerializePropertyEvent(this, e);
                        // With no handlers attached, e.Serialize keeps whatever the event args
                        // start with.
                        if (e.Serialize)
                        {
                            XmlElement MyChildXmlElement = SerializePropertyToXml(MyClass, MyPropertyDescriptor, MyXmlDocument, FilterProperties, MyCultureInfo);

                            if (MyChildXmlElement != null)
                                MyXmlElement.AppendChild(MyChildXmlElement);
                        }
                    }
                    catch
                    { }
                }
            }

            // Restoring the previous parent matters for recursion: a nested control would
            // otherwise stay as parent for the remaining properties of its container.
            MyCurrentParent = MyOldParent;
            return MyXmlElement;
        }

        /// <summary>
        /// Returns a Property element, or null when nothing is to be written, which is the case for
        /// hidden properties, a null Content value, an empty list or a Content value that isn't a
        /// list. When the descriptor has no DesignerSerializationVisibilityAttribute, the attribute
        /// collection's indexer supplies the default attribute, whose visibility is Visible.
        /// </summary>
        private XmlElement SerializePropertyToXml(object MyObject, PropertyDescriptor MyPropertyDescriptor, XmlDocument MyXmlDocument, bool FilterProperties, CultureInfo MyCultureInfo)
        {
            DesignerSerializationVisibilityAttribute MyDesignerSerializationVisibilityAttribute = (DesignerSerializationVisibilityAttribute)MyPropertyDescriptor.Attributes[typeof(DesignerSerializationVisibilityAttribute)];
            DesignerSerializationVisibility MyVisibility = MyDesignerSerializationVisibilityAttribute.Visibility;

            // A Content property holding a single object rather than a list is demoted to Visible,
            // and then written as a nested Object by the branch further down.
            if (MyVisibility == DesignerSerializationVisibility.Content)
            {
                object MyValue = MyPropertyDescriptor.GetValue(MyObject);
                if (MyValue != null && !(MyValue is IList))
                    MyVisibility = DesignerSerializationVisibility.Visible;
            }

            if (MyVisibility != DesignerSerializationVisibility.Hidden)
            {
                switch (MyVisibility)
                {
                    case DesignerSerializationVisibility.Visible:
                        {
                            XmlElement MyXmlElement = MyXmlDocument.CreateElement("Property");
                            XmlAttribute MyXmlAttribute = MyXmlDocument.CreateAttribute("Name");
                            MyXmlAttribute.Value = MyPropertyDescriptor.Name;

                            MyXmlElement.Attributes.Append(MyXmlAttribute);

                            // First encoding: any type whose converter reads from a string is
                            // stored as a converted string in Value, for example a Point or a
                            // Color.
                            if (MyPropertyDescriptor.Converter.CanConvertFrom(typeof(string)))
                            {
                                MyXmlAttribute = MyXmlDocument.CreateAttribute("Value");
                                MyXmlAttribute.Value = MyPropertyDescriptor.Converter.ConvertToString(null, MyCultureInfo, MyPropertyDescriptor.GetValue(MyObject));

                                MyXmlElement.Attributes.Append(MyXmlAttribute);
                            }
                            else if (MyPropertyDescriptor.PropertyType.GetProperties().Length > 0 && MyPropertyDescriptor.SerializationVisibility == DesignerSerializationVisibility.Content && MyPropertyDescriptor.PropertyType != typeof(Image))
                            {
                                // Second encoding: a non-Image type with public properties whose
                                // descriptor is marked Content becomes a nested Object element; a
                                // null value is written as the "(none)" marker instead.
                                if (MyPropertyDescriptor.GetValue(MyObject) == null)
                                {
                                    MyXmlAttribute = MyXmlDocument.CreateAttribute("Value");
                                    MyXmlAttribute.Value = "(none)";

                                    MyXmlElement.Attributes.Append(MyXmlAttribute);
                                }
                                else
                                    MyXmlElement.AppendChild(SerializeClassToXml(MyPropertyDescriptor.GetValue(MyObject), MyXmlDocument, FilterProperties, MyCultureInfo));
                            }
                            else
                            {
                                // Third encoding: anything else is written with BinaryFormatter as
                                // base64 text, or as "(none)" when it is null. The reading side
                                // decodes it with DGLPropertyTypeBinder.
                                MyXmlAttribute = MyXmlDocument.CreateAttribute("Value");
                                MemoryStream stream = new MemoryStream();
                                if (MyPropertyDescriptor.GetValue(MyObject) != null)
                                {
                                    BinaryFormatter formatter = new BinaryFormatter();
                                    formatter.Serialize(stream, MyPropertyDescriptor.GetValue(MyObject));

                                    byte[] buffer = stream.GetBuffer();
                                    MyXmlAttribute.Value = Convert.ToBase64String(buffer);
                                }
                                else
                                    MyXmlAttribute.Value = "(none)";

                                MyXmlElement.Attributes.Append(MyXmlAttribute);

                                stream.Dispose();
                            }

                            return MyXmlElement;
                        }
                    // Only a non-empty list gets an element here; an empty or null list returns
                    // null and leaves no trace in the file.
                    case DesignerSerializationVisibility.Content:
                        {
                            object obj = MyPropertyDescriptor.GetValue(MyObject);

                            if (obj != null)
                            {
                                if (obj is IList)
                                {
                                    if (((IList)obj).Count > 0)
                                    {
                                        XmlElement MyXmlElement = MyXmlDocument.CreateElement("Property");
                                        XmlAttribute MyXmlAttribute = MyXmlDocument.CreateAttribute("Name");
                                        MyXmlAttribute.Value = MyPropertyDescriptor.Name;
                                        MyXmlElement.Attributes.Append(MyXmlAttribute);

                                        // Each item carries its own type name, so a list may mix
                                        // types. A null item throws at GetType, and the catch in
                                        // SerializeClassToXml then drops the whole list property.
                                        foreach (object MyObjItem in (IList)obj)
                                        {
                                            // Items whose converter reads from a string become
                                            // Item elements with Type and Value; all others, such
                                            // as child controls, become full nested Object
                                            // elements.
                                            TypeConverter converter = TypeDescriptor.GetConverter(MyObjItem.GetType());
                                            if (converter.CanConvertFrom(typeof(string)))
                                            {
                                                XmlElement MyChildXmlElement = MyXmlDocument.CreateElement("Item");
                                                XmlAttribute MyChildXmlAttribute = MyXmlDocument.CreateAttribute("Type");
                                                MyChildXmlAttribute.Value = MyObjItem.GetType().AssemblyQualifiedName;
                                                MyChildXmlElement.Attributes.Append(MyChildXmlAttribute);

                                                MyChildXmlAttribute = MyXmlDocument.CreateAttribute("Value");
                                                MyChildXmlAttribute.Value = converter.ConvertToString(null, MyCultureInfo, MyObjItem);
                                                MyChildXmlElement.Attributes.Append(MyChildXmlAttribute);

                                                MyXmlElement.AppendChild(MyChildXmlElement);
                                            }
                                            else
                                                MyXmlElement.AppendChild(SerializeClassToXml(MyObjItem, MyXmlDocument, FilterProperties, MyCultureInfo));
                                        }

                                        return MyXmlElement;
                                    }
                                }
                            }
                            break;
                        }
                }
            }

            return null;
        }

        /// <summary>
        /// Expects index 0 of the document to be the declaration and index 1 the DGLDesigner
        /// element, the layout Save writes. A document without a declaration has no index 1, so
        /// reading its Name throws and the Load caller returns null. Undo recording is off for the
        /// whole load and is switched back on in finally, even when the load throws.
        /// </summary>
        private Component DeSerializeObjectFromXML(XmlDocument MyXmlDocument)
        {
            Component MyComponent = null;
            if (PDesignSurface != null)
                PDesignSurface.UndoEngine.Enabled = false;
            try
            {
                if (MyXmlDocument.HasChildNodes)
                {
                    if (MyXmlDocument.ChildNodes[1].Name == "DGLDesigner")
                    {
                        // With a live surface, the file's root type is not consulted. Its
                        // properties are applied by name onto the root the surface already has,
                        // and that same root is returned.
                        if (PDesignSurface != null)
                        {
                            DeSerializeClassFromXml(PDesignSurface.DesignerHost.RootComponent, (XmlElement)MyXmlDocument.ChildNodes[1].FirstChild);
                            MyComponent = (Component)PDesignSurface.DesignerHost.RootComponent;
                        }
                        else
                        {
                            // With no surface, the root type named in the file is built only if
                            // GetFittingType accepts it as a Component. Otherwise the null type
                            // makes CreateInstance throw and Load returns null.
                            MyComponent = (Component)Activator.CreateInstance(GetFittingType(MyXmlDocument.ChildNodes[1].FirstChild.Attributes["Type"].Value, typeof(Component)));
                            DeSerializeClassFromXml(MyComponent, (XmlElement)MyXmlDocument.ChildNodes[1].FirstChild);
                        }
                    }
                }
            }
            finally
            {
                if (PDesignSurface != null)
                    PDesignSurface.UndoEngine.Enabled = true;
            }

            return MyComponent;
        }

        /// <summary>
        /// Overload that applies an element to an existing object by handing it straight to
        /// DeSerializeClassFromXml.
        /// </summary>
        private void DeSerializeObjectFromXML(object MyObject, XmlElement MyXmlElement)
        {
            DeSerializeClassFromXml(MyObject, MyXmlElement);
        }

        /// <summary>
        /// Walks the child elements of an Object element in file order, and each must carry a Name
        /// attribute. A name the object's type doesn't have returns no descriptor and is skipped,
        /// so files listing properties a type lacks still load.
        /// </summary>
        private void DeSerializeClassFromXml(object MyClass, XmlElement MyXmlElement)
        {
            CultureInfo MyCultureInfo = new CultureInfo("tr-TR", false);

            if (MyXmlElement.HasChildNodes)
            {
                PropertyDescriptor MyPropertyDescriptor;
                // The element casts expect only elements between the properties. Save writes none
                // of anything else, and whitespace-only text is dropped by the default XmlDocument
                // load.
                XmlElement MyChildXmlElement = (XmlElement)MyXmlElement.FirstChild;
                do
                {
                    // Properties are looked up afresh for every element, so the descriptors always
                    // belong to the object's runtime type.
                    MyPropertyDescriptor = TypeDescriptor.GetProperties(MyClass)[MyChildXmlElement.Attributes["Name"].Value];
                    if (MyPropertyDescriptor != null)
                        DeSerializePropertyFromXml(MyClass, MyCultureInfo, MyPropertyDescriptor, MyChildXmlElement);

                    MyChildXmlElement = (XmlElement)MyChildXmlElement.NextSibling;
                } while (MyChildXmlElement != null);
            }
        }

        /// <summary>
        /// Reverses SerializePropertyToXml. The visibility decides the branch, and within Visible
        /// the same three encodings are told apart by converter, nested element and Value text.
        /// </summary>
        private void DeSerializePropertyFromXml(object MyObject, CultureInfo MyCultureInfo, PropertyDescriptor MyPropertyDescriptor, XmlElement MyXmlElement)
        {
            DesignerSerializationVisibilityAttribute MyDesignerSerializationVisibilityAttribute = (DesignerSerializationVisibilityAttribute)MyPropertyDescriptor.Attributes[typeof(DesignerSerializationVisibilityAttribute)];
            DesignerSerializationVisibility MyVisibility = MyDesignerSerializationVisibilityAttribute.Visibility;

            // Mirrors the demotion on the writing side: a Content property whose current value
            // isn't a list but whose element has children is read as a nested object.
            if (MyVisibility == DesignerSerializationVisibility.Content && MyXmlElement.HasChildNodes && !(MyPropertyDescriptor.GetValue(MyObject) is IList))
                MyVisibility = DesignerSerializationVisibility.Visible;

            switch (MyVisibility)
            {
                case DesignerSerializationVisibility.Visible:
                    if (MyPropertyDescriptor.Converter.CanConvertFrom(typeof(string)))
                    {
                        // An empty or "(none)" value resets the property to its default rather
                        // than converting. For example a string property saved while null is
                        // written as an empty Value and comes back reset.
                        if (MyXmlElement.Attributes["Value"].Value.Trim() == "" || MyXmlElement.Attributes["Value"].Value.Trim() == "(none)")
                            MyPropertyDescriptor.ResetValue(MyObject);
                        else
                            MyPropertyDescriptor.SetValue(MyObject, MyPropertyDescriptor.Converter.ConvertFromString(null, MyCultureInfo, MyXmlElement.Attributes["Value"].Value));
                    }
                    else
                    {
                        // A nested Object element is applied to the object the getter returns, in
                        // place, and the property itself is never assigned. The Image check keeps
                        // images on the binary path, matching the writing side.
                        if (MyPropertyDescriptor.PropertyType.GetProperties().Length > 0)
                        {
                            if (MyPropertyDescriptor.SerializationVisibility == DesignerSerializationVisibility.Content || MyXmlElement.ChildNodes.Count > 0)
                            {
                                if (MyPropertyDescriptor.PropertyType != typeof(Image))
                                {
                                    DeSerializeClassFromXml(MyPropertyDescriptor.GetValue(MyObject), (XmlElement)MyXmlElement.FirstChild);
                                    return;
                                }
                            }
                        }

                        // "(none)" writes null, an empty Value leaves the property as it is, and
                        // anything else is base64 decoded for the formatter.
                        if (MyXmlElement.Attributes["Value"].Value == "(none)")
                            MyPropertyDescriptor.SetValue(MyObject, null);
                        else if (MyXmlElement.Attributes["Value"].Value != "")
                        {
                            MemoryStream stream = new MemoryStream(Convert.FromBase64String(MyXmlElement.Attributes["Value"].Value));
                            BinaryFormatter formatter = new BinaryFormatter();
                            // The binder limits what the formatter may build to the property's
                            // type and the value types allowed by DGLPropertyTypeBinder. Anything
                            // else makes Deserialize throw, which ends the whole load in Load's
                            // catch.
                            formatter.Binder = new DGLPropertyTypeBinder(MyPropertyDescriptor.PropertyType);
                            MyPropertyDescriptor.SetValue(MyObject, formatter.Deserialize(stream));
                        }
                    }
                    break;
                // A list property is rebuilt from its child elements; an element with no children
                // leaves the current list as it is.
                case DesignerSerializationVisibility.Content:
                    if (MyXmlElement.HasChildNodes)
                    {
                        object obj = MyPropertyDescriptor.GetValue(MyObject);
                        if (obj is IList)
                        {
                            // A control collection is not cleared, so controls it already holds
                            // stay and the loaded ones are added after them; every other list is
                            // emptied first.
                            if (!(obj is Control.ControlCollection))
                                ((IList)obj).Clear();
                            // The item type comes from the list's int indexer, or from IList's own
                            // indexer, which is object, when there is none. For a control
                            // collection that is Control, so only Control-derived types named in
                            // the file are built; for an ArrayList any resolvable type fits.
                            Type MyItemType = (obj.GetType().GetProperty("Item", new Type[] { typeof(int) }) ?? typeof(IList).GetProperty("Item")).PropertyType;
                            foreach (XmlElement MyChildXmlElement in MyXmlElement.ChildNodes)
                            {
                                // Item elements go through the item type's string converter, while
                                // Object elements are built as full objects below.
                                if (MyChildXmlElement.Name == "Item")
                                    ((IList)obj).Add(TypeDescriptor.GetConverter(GetFittingType(MyChildXmlElement.Attributes["Type"].Value, MyItemType)).ConvertFromString(null, MyCultureInfo, MyChildXmlElement.Attributes["Value"].Value));
                                else
                                {
                                    object childObj = null;
                                    if (PDesignSurface != null)
                                    {
                                        try
                                        {
                                            // On a live surface the child is created through the
                                            // designer host, so it is sited and, where the file
                                            // has a Name property, takes that name. Any failure
                                            // here falls back to plain construction.
                                            if (MyChildXmlElement.SelectSingleNode("Property[@Name='Name']") != null)
                                                childObj = PDesignSurface.DesignerHost.CreateComponent(GetFittingType(MyChildXmlElement.Attributes["Type"].Value, MyItemType), MyChildXmlElement.SelectSingleNode("Property[@Name='Name']").Attributes["Value"].Value);
                                            else
                                                childObj = PDesignSurface.DesignerHost.CreateComponent(GetFittingType(MyChildXmlElement.Attributes["Type"].Value, MyItemType));
                                        }
                                        catch
                                        {
                                            childObj = null;
                                        }
                                    }

                                    // Without a surface, or after a failed host creation, the
                                    // object is built with its public parameterless constructor
                                    // and is not sited. If that fails too, the element is skipped.
                                    if (childObj == null)
                                    {
                                        try
                                        {
                                            childObj = Activator.CreateInstance(GetFittingType(MyChildXmlElement.Attributes["Type"].Value, MyItemType));
                                        }
                                        catch
                                        {
                                            childObj = null;
                                        }
                                    }

                                    // The child's properties are applied before it joins the list,
                                    // so it enters the list already configured; adding to a root
                                    // control's collection also fires DGLDesigner_ControlAdded.
                                    if (childObj != null)
                                    {
                                        DeSerializeClassFromXml(childObj, MyChildXmlElement);
                                        ((IList)obj).Add(childObj);
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Gives the type that a design file names only where it fits the place it is read into,
        /// so that a file can't have a type of any other kind built; null where it doesn't fit.
        /// </summary>
        private static Type GetFittingType(string typeName, Type placeType)
        {
            // An unresolvable name gives a null type and so a null result. For example, a name
            // that resolves to FileInfo, read for a Control slot, also gives null because FileInfo
            // is not a Control.
            Type MyType = Type.GetType(typeName);
            return MyType != null && placeType.IsAssignableFrom(MyType) ? MyType : null;
        }

        /// <summary>
        /// Lets the binary formatter build only a value of the property's type, and the structures
        /// of that type's assembly that such a value holds (the Size inside an Icon).
        /// </summary>
        private class DGLPropertyTypeBinder : SerializationBinder
        {
            private Type MyPropertyType;

            public DGLPropertyTypeBinder(Type propertyType)
            {
                MyPropertyType = propertyType;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The type is resolved with throwing turned on, so a name that doesn't resolve
                // stops deserialization with an exception.
                Type MyType = Type.GetType(typeName + ", " + assemblyName, true);
                // A type passes if it can be assigned to the property's type, or if it is a value
                // type from the same assembly as the property's type; anything else throws
                // SerializationException.
                if (MyPropertyType.IsAssignableFrom(MyType) || (MyType.IsValueType && MyType.Assembly == MyPropertyType.Assembly))
                    return MyType;
                throw new SerializationException(typeName + " is not a " + MyPropertyType.Name + ".");
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// The property grid gets every selected component at once and shows the properties they
        /// share. It is refreshed before subscribers are told, so they already see the new
        /// selection in it.
        /// </summary>
        private void SelectionService_SelectionChanged(object sender, EventArgs e)
        {
            if (PPropertyGrid != null)
            {
                // The array is sized from SelectionCount and filled from the selected-components
                // collection that the same service reports.
                object[] MyObject = new object[PDesignSurface.SelectionService.SelectionCount];
                PDesignSurface.SelectionService.GetSelectedComponents().CopyTo(MyObject, 0);

                PPropertyGrid.SelectedObjects = MyObject;
            }

            if (SelectionChangedEvent != null)
                SelectionChangedEvent(sender, e);
        }

        /// <summary>
        /// The selection and component-change relays below pass on the service's sender and args
        /// unchanged.
        /// </summary>
        private void SelectionService_SelectionChanging(object sender, EventArgs e)
        {
            if (SelectionChangingEvent != null)
                SelectionChangingEvent(sender, e);
        }

        private void ComponentChangeService_ComponentRename(object sender, ComponentRenameEventArgs e)
        {
            if (ComponentRenameEvent != null)
                ComponentRenameEvent(sender, e);
        }

        private void ComponentChangeService_ComponentRemoving(object sender, ComponentEventArgs e)
        {
            if (ComponentRemovingEvent != null)
                ComponentRemovingEvent(sender, e);
        }

        private void ComponentChangeService_ComponentRemoved(object sender, ComponentEventArgs e)
        {
            if (ComponentRemovedEvent != null)
                ComponentRemovedEvent(sender, e);
        }

        private void ComponentChangeService_ComponentChanging(object sender, ComponentChangingEventArgs e)
        {
            if (ComponentChangingEvent != null)
                ComponentChangingEvent(sender, e);
        }

        private void ComponentChangeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            if (ComponentChangedEvent != null)
                ComponentChangedEvent(sender, e);
        }

        private void ComponentChangeService_ComponentAdding(object sender, ComponentEventArgs e)
        {
            if (ComponentAddingEvent != null)
                ComponentAddingEvent(sender, e);
        }

        private void ComponentChangeService_ComponentAdded(object sender, ComponentEventArgs e)
        {
            if (ComponentAddedEvent != null)
                ComponentAddedEvent(sender, e);
        }

        /// <summary>
        /// The mouse relays pass on the DGLNativeWindow wrapper that raised the event as the
        /// sender.
        /// </summary>
        private void MyDGLNativeWindow_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseUpEvent != null)
                MouseUpEvent(sender, e);
        }

        private void MyDGLNativeWindow_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMoveEvent != null)
                MouseMoveEvent(sender, e);
        }

        private void MyDGLNativeWindow_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDownEvent != null)
                MouseDownEvent(sender, e);
        }

        private void MyDGLNativeWindow_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (MouseDoubleClickEvent != null)
                MouseDoubleClickEvent(sender, e);
        }

        /// <summary>
        /// Unlike the other relays, the key relays replace the view with this component as the
        /// sender.
        /// </summary>
        private void MyView_KeyUp(object sender, KeyEventArgs e)
        {
            if (KeyUpEvent != null)
                KeyUpEvent(this, e);
        }

        private void MyView_KeyDown(object sender, KeyEventArgs e)
        {
            if (KeyDownEvent != null)
                KeyDownEvent(this, e);
        }

        private void MyDGLNativeWindow_MouseLeave(object sender, EventArgs e)
        {
            if (MouseLeaveEvent != null)
                MouseLeaveEvent(sender, e);
        }

        private void MyDGLNativeWindow_MouseEnter(object sender, EventArgs e)
        {
            if (MouseEnterEvent != null)
                MouseEnterEvent(sender, e);
        }

        /// <summary>
        /// Unhooks and releases the wrapper of a control removed from the root, so the list holds
        /// no wrapper for a control that has left the root.
        /// </summary>
        private void DGLDesigner_ControlRemoved(object sender, ControlEventArgs e)
        {
            foreach (DGLNativeWindow MyDGLNativeWindow in MyNativeWindows)
                if (e.Control == MyDGLNativeWindow.MyControl)
                {
                    MyDGLNativeWindow.MouseDoubleClick -= new MouseEventHandler(MyDGLNativeWindow_MouseDoubleClick);
                    MyDGLNativeWindow.MouseDown -= new MouseEventHandler(MyDGLNativeWindow_MouseDown);
                    MyDGLNativeWindow.MouseMove -= new MouseEventHandler(MyDGLNativeWindow_MouseMove);
                    MyDGLNativeWindow.MouseUp -= new MouseEventHandler(MyDGLNativeWindow_MouseUp);
                    MyDGLNativeWindow.MouseEnter -= new EventHandler(MyDGLNativeWindow_MouseEnter);
                    MyDGLNativeWindow.MouseLeave -= new EventHandler(MyDGLNativeWindow_MouseLeave);
                    MyDGLNativeWindow.ReleaseHandle();
                    // The list is changed inside the foreach, so the loop must stop at once;
                    // carrying on would make the enumerator throw.
                    MyNativeWindows.Remove(MyDGLNativeWindow);
                    break;
                }
        }

        /// <summary>
        /// Wraps a control added directly to the root and relays its mouse events from then on.
        /// Controls nested inside it get no wrapper, because only the root's ControlAdded is
        /// subscribed.
        /// </summary>
        private void DGLDesigner_ControlAdded(object sender, ControlEventArgs e)
        {
            // Each addition makes a new wrapper. DeActivate and DGLDesigner_ControlRemoved are
            // where wrappers are released and dropped from the list.
            DGLNativeWindow MyDGLNativeWindow = new DGLNativeWindow(e.Control);

            MyDGLNativeWindow.MouseDoubleClick += new MouseEventHandler(MyDGLNativeWindow_MouseDoubleClick);
            MyDGLNativeWindow.MouseDown += new MouseEventHandler(MyDGLNativeWindow_MouseDown);
            MyDGLNativeWindow.MouseMove += new MouseEventHandler(MyDGLNativeWindow_MouseMove);
            MyDGLNativeWindow.MouseUp += new MouseEventHandler(MyDGLNativeWindow_MouseUp);
            MyDGLNativeWindow.MouseEnter += new EventHandler(MyDGLNativeWindow_MouseEnter);
            MyDGLNativeWindow.MouseLeave += new EventHandler(MyDGLNativeWindow_MouseLeave);
            MyNativeWindows.Add(MyDGLNativeWindow);
        }

        #endregion
    }
}
