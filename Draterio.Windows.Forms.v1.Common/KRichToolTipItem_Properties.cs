/*
 * Exposes the item's content and flags as designer-visible properties backed by the protected
 * fields. The image and text setters only store the value; the layout reads them the next time
 * Show measures the popup. The two divider flags also call DoRefresh, which goes on to Parent when
 * one is set. The ShouldSerialize methods keep image sources out of designer code when they hold
 * no image, and IsToolTipShowing reports the flag that Show sets and the close handler clears.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace Draterio.Windows.Forms.v1.Common
{
    public partial class KRichToolTipItem
    {
        #region PUBLIC PROPERTIES

        #region HeaderImage
        [Category("Appearance")]
        [Description("Indicates the Image of Header part.")]
        public ImageSource HeaderImage
        {
            get
            {
                return PHeaderImage;
            }
            set
            {
                // The new ImageSource is stored as given; the Parent link to this item is set only
                // by InitializeComponent during construction.
                PHeaderImage = value;
            }
        }

        /// <summary>
        /// The designer writes HeaderImage only when it holds an image, so an empty image source
        /// leaves no generated code.
        /// </summary>
        public bool ShouldSerializeHeaderImage()
        {
            return this.PHeaderImage.HasImage;
        }

        #endregion

        #region MiddleImage
        [Category("Appearance")]
        [Description("Indicates the Image of Middle part.")]

        public ImageSource MiddleImage
        {
            get
            {
                return PMiddleImage;
            }
            set
            {
                PMiddleImage = value;
            }
        }

        /// <summary>
        /// Same rule as ShouldSerializeHeaderImage, applied to the middle image.
        /// </summary>
        public bool ShouldSerializeMiddleImage()
        {
            return this.PMiddleImage.HasImage;
        }
        #endregion

        #region FooterImage
        [Category("Appearance")]
        [Description("Indicates the Image of Footer part.")]
        public ImageSource FooterImage
        {
            get
            {
                return PFooterImage;
            }
            set
            {
                PFooterImage = value;
            }
        }

        /// <summary>
        /// Same rule as ShouldSerializeHeaderImage, applied to the footer image.
        /// </summary>
        public bool ShouldSerializeFooterImage()
        {
            return this.PFooterImage.HasImage;
        }
        #endregion

        #region HeaderText
        [DefaultValue("")]
        [Category("Appearance")]
        [Description("Indicates the Text of Header part.")]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        public string HeaderText
        {
            get
            {
                return PHeaderText;
            }
            set
            {
                // A changed header text appears the next time the popup is shown, because
                // CalculateToolTipSize copies the fields into a new style clone on each Show.
                PHeaderText = value;
            }
        }

        #endregion

        #region MiddleText
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        [DefaultValue("")]
        [Description("Indicates the Text of Middle part.")]
        [Category("Appearance")]
        public string MiddleText
        {
            get
            {
                return PMiddleText;
            }
            set
            {
                // Non-empty middle text takes part in IsDefault, so setting it lets mouse enter
                // start the show delay.
                PMiddleText = value;
            }
        }
        #endregion

        #region FooterText
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        [Category("Appearance")]
        [Description("Indicates the Text of Footer part.")]
        [DefaultValue("")]
        public string FooterText
        {
            get
            {
                return PFooterText;
            }
            set
            {
                PFooterText = value;
            }
        }
        #endregion

        #region Enabled
        /// <summary>
        /// Enabled counts toward IsDefault; an enabled item with no text or images is treated as
        /// default.
        /// </summary>
        [Description("Indicates whether the ToolTip is Enabled or not.")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool Enabled
        {
            get
            {
                return PEnabled;
            }
            set
            {
                PEnabled = value;
            }
        }
        #endregion

        #region HeaderDividerVisible
        [Description("Indicates whether divider of Header should be visible.")]
        [DefaultValue(false)]
        [Category("Appearance")]
        public bool HeaderDividerVisible
        {
            get
            {
                return PHeaderDividerVisible;
            }
            set
            {
                PHeaderDividerVisible = value;
                // Forwards a repaint request to Parent; it does nothing when no parent is set.
                DoRefresh();
            }
        }
        #endregion

        #region FooterDividerVisible
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Indicates whether divider of Footer should be visible.")]
        public bool FooterDividerVisible
        {
            get
            {
                return PFooterDividerVisible;
            }
            set
            {
                PFooterDividerVisible = value;
                // Same forwarding as HeaderDividerVisible; the popup's layout picks up the flag
                // only at the next Show.
                DoRefresh();
            }
        }
        #endregion

        #region IsToolTipShowing
        [Browsable(false)]
        [Description("Indicates whether the current KRichToolTip item is showing or not.")]
        public bool IsToolTipShowing
        {
            // True from the end of Show until MyDropDown_DropDownClosed runs.
            get
            {
                return PIsToolTipShowing;
            }
        }
        #endregion
        #endregion
    }
}
