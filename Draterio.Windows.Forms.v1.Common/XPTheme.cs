/*
 * Declares internal enums with fixed numeric values and no logic. XPAppProperties, XPDrawBgOpts,
 * XPEdgeFlags and XPEdges carry [Flags], so their members combine with OR, and several members are
 * themselves such combinations; the other enums hold single values.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Draterio.Windows.Forms.v1.Common
{
    [Flags]
    internal enum XPAppProperties
    {
        AllowNonClient = 1, 
        AllowControls = 2, 
        AllowWebContent = 4
    }

    internal enum XPBackgroundType
    {
        ImageFile = 0, 
        BorderFill = 1, 
        None = 2
    }

    /// <summary>
    /// The values run consecutively from 2201 to 2213, one per member.
    /// </summary>
    internal enum XPBoolProperty
    {
        Transparent = 2201, 
        AutoSize = 2202, 
        BorderOnly = 2203, 
        Composited = 2204, 
        BackgroundFill = 2205, 
        GlyphTransparent = 2206, 
        GlyphOnly = 2207, 
        AlwaysShowSizingBar = 2208, 
        MirrorImage = 2209, 
        UniformSizing = 2210, 
        IntegralSizing = 2211, 
        SourceGrow = 2212, 
        SourceShrink = 2213
    }

    
    internal enum XPBorderType
    {
        Rect = 0, 
        RoundRect = 1, 
        Ellipse = 2
    }

    internal enum XPContentAlignment
    {
        Left = 0,
        Center = 1, 
        Right = 2
    }

    /// <summary>
    /// This enum is not marked [Flags], yet EnableTab (6) equals Enable (2) OR UseTabTexture (4).
    /// </summary>
    internal enum XPDialogTexture
    {
        Enable = 2, 
        EnableTab = 6, 
        Disable = 1, 
        UseTabTexture = 4
    }

    [Flags]
    internal enum XPDrawBgOpts
    {
        ClipRect = 1, 
        DrawSolid = 2, 
        OmitBorder = 4, 
        OmitContent = 8, 
        MirrorDC = 0x20
    }

    /// <summary>
    /// Bit flags; combine them with OR. A diagonal end is Diagonal plus the two sides it ends at,
    /// for example DiagonalEndTopLeft is Diagonal, Top and Left.
    /// </summary>
    [Flags]
    internal enum XPEdgeFlags
    {
        Adjust = 0x2000, 
        Bottom = 8, 
        BottomLeft = 9, 
        BottomRight = 0xc, 
        Diagonal = 0x10, 
        DiagonalEndBottomLeft = 0x19, 
        DiagonalEndBottomRight = 0x1c, 
        DiagonalEndTopLeft = 0x13, 
        DiagonalEndTopRight = 0x16, 
        Flat = 0x4000, 
        Left = 1, 
        Middle = 0x800, 
        Mono = 0x8000, 
        /// <summary>
        /// Rect (15) is Left 1, Top 2, Right 4 and Bottom 8 together; TopLeft 3 and BottomRight 12
        /// follow the same rule.
        /// </summary>
        Rect = 15, 
        Right = 4, 
        Soft = 0x1000, 
        Top = 2, 
        TopLeft = 3, 
        TopRight = 6
    }

    [Flags]
    internal enum XPEdges
    {
        RaisedOuter = 1, 
        SunkenOuter = 2, 
        RaisedInner = 4, 
        SunkenInner = 8, 
        /// <summary>
        /// Bump 9 is RaisedOuter 1 with SunkenInner 8, and Etched 6 is SunkenOuter 2 with
        /// RaisedInner 4. Raised 5 joins the two raised bits and Sunken 10 the two sunken bits.
        /// </summary>
        Bump = 9, 
        Etched = 6, 
        Raised = 5, 
        Sunken = 10
    }
}
