/*
 * Holds one tooltip entry, made of header, middle and footer text and images plus two divider
 * flags, along with the state needed to show it as a popup. That state is two timers, a popup
 * container, a cloned style, and layout rectangles that are filled in before painting. Both
 * constructors store the content first and then call InitializeComponent, which links the three
 * images back to this item and hooks the timer ticks to handlers in the functions part of the
 * class. Refresh requests go on to Parent when it is set. IsDefault reports whether the item has
 * anything to show, and Dispose releases the style clone and the timers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;

namespace Draterio.Windows.Forms.v1.Common
{
    [TypeConverter(typeof(KRichToolTipItemConverter))]
    [Serializable]
    public partial class KRichToolTipItem : IRefreshable, IDefault, IDisposable
    {
        #region MEMBERS
        #region PROTECTED MEMBERS.

        /// <summary>
        /// The three image holders start out non-null, so HasImage and GetImage can be called
        /// without null checks until a setter replaces them.
        /// </summary>
        protected ImageSource PHeaderImage = new ImageSource();
        protected ImageSource PMiddleImage = new ImageSource();
        protected ImageSource PFooterImage = new ImageSource();
        protected string PHeaderText = string.Empty;
        protected string PMiddleText = string.Empty;
        protected string PFooterText = string.Empty;
        protected bool PEnabled = true;
        protected bool PHeaderDividerVisible;
        protected bool PFooterDividerVisible;
        protected bool PIsToolTipShowing;
        #endregion

        #region INTERNAL MEMBERS
        /// <summary>
        /// Receives the forwarded DoRefresh calls; while it is null, refresh requests are silently
        /// dropped.
        /// </summary>
        internal IRefreshable Parent;
        /// <summary>
        /// The control whose mouse enter and leave events drive showing and hiding; Show falls back
        /// to the popup's own control when it is null.
        /// </summary>
        internal Control ParentControl;
        internal KRichToolTip ParentRichToolTip;
        #endregion

        #region PRIVATE MEMBERS.

        private KRichToolTipInternalControl MyToolTipControl;

        /// <summary>
        /// Serves two purposes: it is armed with ShowDelay on mouse enter and with ShowDuration
        /// after Show, and each tick either shows or hides depending on PIsToolTipShowing.
        /// </summary>
        private Timer MyTimer = new Timer();
        /// <summary>
        /// Deferred leave check, started when MouseLeave fires while the cursor is still inside
        /// ParentControl, as happens when it moves onto a child control.
        /// </summary>
        private Timer MyMouseEnterTimer = new Timer();
        private DropDownContainer MyDropDown;

        private Rectangle MyHeaderImageRectangle = Rectangle.Empty;
        private Rectangle MyHeaderTextRectangle = Rectangle.Empty;
        private Rectangle MyHeaderDividerRectangle = Rectangle.Empty;

        private Rectangle MyMiddleImageRectangle = Rectangle.Empty;
        private Rectangle MyMiddleTextRectangle = Rectangle.Empty;

        private Rectangle MyFooterImageRectangle = Rectangle.Empty;
        private Rectangle MyFooterTextRectangle = Rectangle.Empty;
        private Rectangle MyFooterDividerRectangle = Rectangle.Empty;

        private Point MyCursorLocation = Point.Empty;

        /// <summary>
        /// Padding unit used throughout the layout in CalculateToolTipSize, both around sections
        /// and between an image and its text.
        /// </summary>
        private int MyBorderSizeDifference = 4;

        /// <summary>
        /// Rebuilt on every CalculateToolTipSize call and painted from in OnPaint; it stays null
        /// until the item has been shown once.
        /// </summary>
        private KRichToolTipStyle MyClonedToolTipStyle = null;

        /// <summary>
        /// Set by every MouseEnter on the control or its children and cleared on leave;
        /// MyMouseEnterTimer_Tick reads it to decide whether a leave was real.
        /// </summary>
        private bool MyMouseEntered = false;
        #endregion
        #endregion

        #region CONSTRACTURES
        public KRichToolTipItem()
        {
            InitializeComponent();
        }

        public KRichToolTipItem(string headerText, Image headerImage, string middleText, Image middleImage, string footerText, Image footerImage,
                  bool headerDividerVisible, bool footerDividerVisible)
        {
            this.PHeaderText = headerText;
            this.PHeaderImage.Image = headerImage;
            this.PMiddleText = middleText;
            this.PMiddleImage.Image = middleImage;
            this.PFooterText = footerText;
            this.PFooterImage.Image = footerImage;
            this.PHeaderDividerVisible = headerDividerVisible;
            this.PFooterDividerVisible = footerDividerVisible;

            InitializeComponent();
        }

        /// <summary>
        /// Must run after the content fields are assigned; adding the tick handlers again would
        /// make each tick run twice.
        /// </summary>
        private void InitializeComponent()
        {
            PFooterImage.Parent = this;
            PHeaderImage.Parent = this;
            PMiddleImage.Parent = this;
            MyTimer.Tick += new EventHandler(MyTimer_Tick);
            MyMouseEnterTimer.Tick += new EventHandler(MyMouseEnterTimer_Tick);
        }
        #endregion

        #region PUBLIC METHODS.

        public void DoRefresh()
        {
            if (this.Parent != null)
                Parent.DoRefresh();
        }
        public void DoRefresh(Rectangle RefreshRactangle)
        {
            if (this.Parent != null)
                Parent.DoRefresh(RefreshRactangle);
        }

        #endregion
        #region PUBLIC PROPERTIES.
        [Browsable(false)]
        public bool IsDefault
        {
            get
            {
                // True only when all six text and image slots are empty and Enabled is still true;
                // an item holding just a FooterText of "x" is not default.
                // ParentControl_MouseEnter skips default items.
                return !PHeaderImage.HasImage && PHeaderText == string.Empty && !PMiddleImage.HasImage && PMiddleText == string.Empty &&
                  !PFooterImage.HasImage && PFooterText == string.Empty && PEnabled;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the style clone made for sizing and painting and the timers; any open popup is
        /// not released here.
        /// </summary>
        public void Dispose()
        {
            // The clone is null if the item was never shown, because only CalculateToolTipSize
            // creates it.
            if (MyClonedToolTipStyle != null)
                MyClonedToolTipStyle.Dispose();
            MyTimer.Dispose();
            MyMouseEnterTimer.Dispose();
        }

        #endregion

    }
}
