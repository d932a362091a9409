namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Overall visual style chosen for a control.
    /// </summary>
    public enum ControlVisualStyles
    {
        Custom = 0,
        Office2003 = 1,
        Office2007 = 2,
    }

    /// <summary>
    /// PaintTypes enumeration.
    /// Defines how to paint the border or backgroud of a stylable component.
    /// </summary>
    public enum PaintTypes
    {
        /// <summary>
        /// The component will inherit the value of PaintTypes from the parent component.
        /// </summary>
        Inherit = 0,

        /// <summary>
        /// The component will be painted using a solid color.
        /// </summary>
        Solid = 1,

        /// <summary>
        /// The component will be painted using a LinearGradient of two colors (ColorFrom, ColorTo).
        /// </summary>
        LinearGradient = 2,

        /// <summary>
        /// The component will be painted using a LinearGradient of two colors (ColorFrom, ColorTo) that will fade transparently at certain area.
        /// </summary>
        Transparent = 3,
    }


    /// <summary>
    /// BorderTypes enumeration.
    /// Defines the border of a stylable component.
    /// </summary>
    public enum BorderTypes
    {
        /// <summary>
        /// The component will inherit the value of BorderType from the parent component.
        /// </summary>
        Inherit = 0,

        /// <summary>
        /// The component will not have border.
        /// </summary>
        None = 1,

        /// <summary>
        /// The component will have a solid border defined by this BorderStyle.
        /// </summary>
        Solid = 2,

        /// <summary>
        /// The component will have a double solid border defined by BorderWidth (-/-).
        /// </summary>
        DoubleSolid = 3,

        /// <summary>
        /// The component will have a 3D inner border.
        /// </summary>
        Inner3D = 4,

        /// <summary>
        /// The component will have a double 3D inner border.
        /// </summary>
        DoubleInner3D = 5,

        /// <summary>
        /// The component will have a 3D outside border.
        /// </summary>
        Outer3D = 6,

        /// <summary>
        /// The component will have a double 3D outside border.
        /// </summary>
        DoubleOuter3D = 7,

        /// <summary>
        /// Dotted border line.
        /// </summary>
        Dot = 8,

        /// <summary>
        /// Dashed border line.
        /// </summary>
        Dash = 9,
    }

    /// <summary>
    /// BorderShapes enumeration.
    /// Defines the shape of the border of a stylable component.
    /// </summary>
    public enum BorderShapes
    {
        /// <summary>
        /// The component will have and standard rectangular border.
        /// </summary>
        Rectangle = 0,

        /// <summary>
        /// The component will have and circular border.
        /// </summary>
        Circle = 1,

        /// <summary>
        /// The component will have a border with round corners defined by the CornerRadius Property.
        /// </summary>
        Round = 2,

        /// <summary>
        /// The component will have a border with angular chamfered corners defined by the CornerRadius Property.
        /// </summary>
        Chamfer = 3,
    }

    /// <summary>
    /// BorderPaintTypes enumeration.
    /// Defines how the border of a stylable component will be painted.
    /// </summary>
    public enum BorderPaintTypes
    {
        /// <summary>
        /// The component will  inherit the value of BorderPaintType from the parent component.
        /// </summary>
        Inherit = 0,

        /// <summary>
        /// The component will have a solid border painted with the BorderColorFrom property.
        /// </summary>
        Solid = 1,

        /// <summary>
        /// The component will have a border painted with a gradient defined by the BorderColorFrom and BorderColorTo properties.
        /// </summary>
        LinearGradient = 2,
    }

    /// <summary>
    /// DropShadowTypes enumeration.
    /// Defines how the drop shadow of a stylable component will be painted.
    /// </summary>
    public enum TextTypes
    {
        /// <summary>
        /// The style is inherited from the value of the parent object.
        /// </summary>
        Default = 0,

        /// <summary>
        /// This drop shadow type will draw a drop shadow for the text.
        /// </summary>
        DropShadow = 1,

        /// <summary>
        /// This drop shadow type will draw a block of colors behind the text.
        /// </summary>
        BlockShadow = 2,

        /// <summary>
        /// This drop shadow type will draw a glow agin the text.
        /// </summary>
        Glow = 3,
    }

    /// <summary>
    /// Extra effect drawn on an image.
    /// </summary>
    public enum ImageEffect
    {
        None = 0,
        Mirror = 1,
        Fade = 2,
    }

    /// <summary>
    /// NullsAllow enumeration.
    /// Defines if the DbValue will allow Nulls.
    /// </summary>
    public enum NullTypes
    {
        /// <summary>
        /// Does not allow nulls.
        /// </summary>
        NoNulls = 0,

        /// <summary>
        /// Allows nulls.
        /// </summary>
        AllowNull = 1,

        /// <summary>
        /// Allow nulls defined by the database.
        /// </summary>
        AllowDBNull = 2,
    }

    /// <summary>
    /// It specifies Transparency type and mode.
    /// </summary>
    public enum TransparencyTypes
    {
        /// <summary>
        /// Default transparency. It mantains a transparent area (See TransparencyMode);
        /// </summary>
        Default = 0,

        /// <summary>
        /// SolidBackColor. Transparent areas inside the control will be replaced by the BackColor property of the parent object.
        /// </summary>
        SolidBackColor = 1,
    }

    /// <summary>
    /// How the transparency color key is applied. It is internal and sits beside TransparencyTypes.
    /// </summary>
    enum TransparencyMode
    {
        ColorKeyTransparent = 0,
        ColorKeyOpaque = 1,
    }
    /// <summary>
    /// SmoothingModes enumeration.
    /// Specifies the quality of graphics output.
    /// </summary>
    public enum SmoothingModes
    {
        /// <summary>
        /// Default smoothing mode.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Use antialiasing drawing.
        /// </summary>
        AntiAlias = 1,
    }

    /// <summary>
    /// Selects which Office 2007 background to paint.
    /// </summary>
    internal enum Office2007BackgroundItem
    {
        /// <summary>
        /// Defines the standard background for the form.
        /// </summary>
        Container = 0,

        /// <summary>
        /// Defines de background used for panel headers.
        /// </summary>
        PanelHeader = 1,
    }

    internal enum GalleryUpDownElement
    {
        /// <summary>
        /// Upper up Down Element.
        /// </summary>
        Up = 0,
        /// <summary>
        /// Down up Down Element.
        /// </summary>
        Down = 1,
        /// <summary>
        /// Expanded element.
        /// </summary>
        Expanded = 2,
    }

    internal enum GalleryUpDownState
    {
        /// <summary>
        /// Control state in normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Control state is hover
        /// </summary>
        Hover = 1,
        /// <summary>
        /// Control is pressed.
        /// </summary>
        Pressed = 2,
        /// <summary>
        /// Contro is disabled.
        /// </summary>
        Disabled = 3,
    }


    /// <summary>
    /// Selection state of a gallery item. SelectedHover combines selected and hover.
    /// </summary>
    internal enum GallerySelectionSate
    {
        Normal = 0,
        Hover = 1,
        Selected = 2,
        SelectedHover = 3,
        Pressed = 4,
    }


    public enum EditorButtonVisualStyles
    {
        /// <summary>
        /// That visual style is defined by the user.
        /// </summary>
        Custom = 0,
        /// <summary>
        /// This style is inherited by the General style of the Form or System component.
        /// </summary>
        System = 1,
        /// <summary>
        /// This is the style you will find in the Microsoft Office 2003 suite (XP style).
        /// </summary>
        Office2003 = 2,
        /// <summary>
        /// This is the style used in the Microsoft Office 2007 suite.
        /// </summary>
        Office2007 = 3,
    }


    /// <summary>
    /// Direction of the different components
    /// </summary>
    internal enum Direction
    {
        /// <summary>
        /// Horizontal direction.
        /// </summary>
        Horizontal = 0,
        /// <summary>
        /// Vertical direction.
        /// </summary>
        Vertical = 1,
    }

    /// <summary>
    /// Scroll types
    /// </summary>
    public enum ScrollingType
    {
        /// <summary>
        /// Component is vertically scrollable
        /// </summary>
        Vertical = 0,
        /// <summary>
        /// Component is horizontally scrollable
        /// </summary>
        Horizontal = 1,

        /// <summary>
        /// Both is true.
        /// </summary>
        Both = 2,
    }


    /// <summary>
    /// How an image fills its area.
    /// </summary>
    public enum SizeMode
    {
        Normal = 0,
        Stretch = 1,
        Tile = 2,
    }


    /// <summary>
    /// Orientation of a scrollbar.
    /// </summary>
    internal enum ScrollbarDirection
    {
        Horizontal = 0,
        Vertical = 1,
    }

    /// <summary>
    /// Arrow button of a scrollbar. Up and Down serve vertical bars, Left and Right serve
    /// horizontal bars.
    /// </summary>
    internal enum ScrollbarButton
    {
        Up = 0,
        Down = 1,
        Right = 2,
        Left = 3,
    }

    /// <summary>
    /// What a scrollbar interaction did. The values are ordered from decrements, through thumb
    /// tracking, to increments.
    /// </summary>
    public enum ScrollBarAction
    {
        None = 0,
        SmallDecrement = 1,
        LargeDecrement = 2,
        ThumbTrack = 3,
        LargeIncrement = 4,
        SmallIncrement = 5,
    }

    public enum ScrollBarVisualStyles
    {
        System = 0,
        Office2007 = 1,
    }

    /// <summary>
    /// Whether a style comes from the parent or from the component itself.
    /// </summary>
    public enum StyleSources
    {
        Parent = 0,
        Local = 1,
    }

    public enum ToolStripRendererStyle
    {
        Modern = 0,
        Classic = 1,
    }

    /// <summary>
    /// Area whose Office 2003 colors are used.
    /// </summary>
    public enum Office2003Schemes
    {
        ClientArea = 0,
        ToolBar = 1,
        TitleBar = 2,
        Divider = 3,
        ButtonBar = 4,
        SolidLight = 5,
        SolidMiddle = 6,
        SolidDark = 7,
    }

    /// <summary>
    /// Each Office 2007 color has a Classic and a Modern variant.
    /// </summary>
    public enum Office2007Schemes
    {
        ClassicBlue = 0,
        ModernBlue = 1,
        ClassicSilver = 2,
        ModernSilver = 3,
        ClassicBlack = 4,
        ModernBlack = 5,
    }

    public enum Office2007ColorTheme
    {
        Silver = 0,
        Blue = 1,
        Black = 2,
    }

    internal enum Office2007BorderColors
    {
        ClassicMenuBorder = 0,
        RibbonPanelBorder = 1,
    }

    internal enum Office2003BorderColors
    {
        MenuBorder = 0,
        ToolStripEnd = 1,
    }

    public enum FormClientAreaDefinitions
    {
        Automatic = 0,
        Manual = 1,
    }

    /// <summary>
    /// Part of a control that flashes. Default lets the control choose.
    /// </summary>
    public enum FlashParts
    {
        Default = 0,
        Header = 1,
        Footer = 2,
        Caption = 3,
        EditBox = 4,
    }

}
