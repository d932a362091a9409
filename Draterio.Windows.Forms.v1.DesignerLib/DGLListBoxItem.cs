/*
 * Holds the ToolboxItem that a DGLToolBox entry places on the design surface, together with the
 * text and image the list shows for it. DGLToolBox draws the image at 16 by 16 pixels and takes
 * the label from ToString, which returns Text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    /// <summary>
    /// One entry of the DGLToolBox: the ToolboxItem of a component type, with the text and image
    /// the list shows for it.
    /// </summary>
    [TypeConverter(typeof(DGLListBoxItemConverter))]
    public class DGLListBoxItem
    {
        protected ToolboxItem PToolboxItem;
        /// <summary>
        /// Starts empty rather than null, so ToString gives an empty label until Text is set.
        /// </summary>
        protected string PText = string.Empty;
        protected Image PImage;

        public DGLListBoxItem()
        {
        }

        /// <summary>
        /// A null default lets a property grid show an unset item in non-bold.
        /// </summary>
        [Description("Indicates the ToolboxItem that creates the component."), DefaultValue((string)null)]
        public ToolboxItem ToolboxItem
        {
            get { return PToolboxItem; }
            set { PToolboxItem = value; }
        }

        [Description("Indicates the Text shown for the item."), DefaultValue("")]
        public string Text
        {
            get { return PText; }
            set { PText = value; }
        }

        [Description("Indicates the Image shown for the item."), DefaultValue((string)null)]
        public Image Image
        {
            get { return PImage; }
            set { PImage = value; }
        }

        public override string ToString()
        {
            // DGLToolBox draws this string as the entry's label.
            return PText;
        }
    }
}
