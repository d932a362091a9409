/*
 * Declares internal types shared across the library: a pair of text and image rectangles, and
 * enums for control, scrollbar, ribbon tab and button, and caption button states, along with the
 * drop-down shadow kind and the caption button type.
 */
using System.Drawing;
using Draterio.Windows.Forms.v1.Common;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    internal struct RelationItemsRectangles
    {
        public Rectangle TextRectangle;
        public Rectangle ImageRectangle;
    }

    /// <summary>
    /// Specifies wich settings are defined for eac compoenent.
    /// </summary>
    internal enum ControlStates
    {
        Default = 0,
        Pressed = 1,
        Hover = 2,
        Focus = 3,
        Disabled = 4,
        Flash = 5,
    }

    internal enum ScrollBarStates
    {
        Normal = 0,
        Hover = 1,
        Pressed = 2,
    }

    internal enum TextImageRelationItem
    {
        Image = 0,
        Text = 1,
    }

    internal enum RibbonTabCaptionState
    {
        Normal = 0,
        Hover = 1,
        Pressed = 2,
        PressedHover = 3,
    }

    internal enum RibbonButtonState
    {
        Normal = 0,
        Hover = 1,
        Pressed = 2,
    }

    /// <summary>
    /// DropDownContainer uses the menu window class for System and builds a separate painted shadow
    /// form only for Path; None gets neither.
    /// </summary>
    internal enum DropDownShadowType
    {
        None = 0,
        System = 1,
        Path = 2,
    }

    internal enum CaptionButtonState
    {
        Hover = 0,
        Pressed = 1,
    }

    internal enum CaptionButtonTypes
    {
        Minimize = 0,
        Maximize = 1,
        Close = 2,
    }
}
