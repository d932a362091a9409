/*
 * Extender component that attaches one rich tooltip item to each control and keeps the items in a
 * dictionary keyed by control. The designer reads and writes the RichToolTip extender property
 * through GetRichToolTip and SetRichToolTip. Setting an item hides and detaches any earlier one,
 * then links the new item to the control and to this component and attaches it. Show and Hide use
 * the same lookup, so they create an empty item for a control that had none. Construction runs the
 * licence check and parents the style, and Dispose hides and detaches every item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common.Design;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Gives each control one rich tooltip item (header, middle and footer text and images) that
    /// opens in a popup after ShowDelay and closes after ShowDuration or when the mouse leaves.
    /// </summary>
    [ProvideProperty("RichToolTip", typeof(Control)),
    LicenseProvider(typeof(KWF1LicenseProvider)), Designer(typeof(KRichToolTipDesigner))]
    public class KRichToolTip : Component, IExtenderProvider, IRefreshable
    {
        #region Fields
        /// <summary>
        /// These behaviour settings are plain stored values; their setters change nothing else and
        /// call no refresh.
        /// </summary>
        protected bool PEnabled = true;
        protected int PShowDelay = 500;
        protected int PShowDuration = 5000;
        protected DropDownAnimationType PAnimationType = DropDownAnimationType.None;
        protected KRichToolTipStyle PToolTipStyle = new KRichToolTipStyle();

        /// <summary>
        /// One item per control; an entry leaves only through SetRichToolTip, replaced or given
        /// null, or when Dispose clears the whole dictionary.
        /// </summary>
        private Dictionary<Control, KRichToolTipItem> MyItems = new Dictionary<Control, KRichToolTipItem>();
        #endregion

        #region Constructor and Dispose
        public KRichToolTip()
        {
            InitializeComponent();
        }

        public KRichToolTip(IContainer container)
        {
            // Joining the container first lets the container dispose this component along with the
            // others it holds.
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            KWF1LicenseProvider.CheckLicense(typeof(KRichToolTip), this);
            PToolTipStyle.Parent = this;
        }

        /// <summary>
        /// Closes any open tooltip and detaches every item from its control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The loop only hides and detaches items without changing the dictionary, which is
                // cleared after the loop ends.
                foreach (KeyValuePair<Control, KRichToolTipItem> MyPair in MyItems)
                {
                    MyPair.Value.Hide();
                    MyPair.Value.DetachFromControl();
                }
                MyItems.Clear();
                PToolTipStyle.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        [Category("Behavior"), Description("Indicates whether the tooltips are shown."), DefaultValue(true)]
        public bool Enabled
        {
            get { return PEnabled; }
            set { PEnabled = value; }
        }

        [Category("Behavior"), Description("Indicates the time in milliseconds the mouse must rest on a control before its tooltip opens."), DefaultValue(500)]
        public int ShowDelay
        {
            get { return PShowDelay; }
            set { PShowDelay = value; }
        }

        [Category("Behavior"), Description("Indicates the time in milliseconds a tooltip stays open."), DefaultValue(5000)]
        public int ShowDuration
        {
            get { return PShowDuration; }
            set { PShowDuration = value; }
        }

        [Category("Behavior"), Description("Indicates how the tooltip fades when it opens and closes."), DefaultValue(DropDownAnimationType.None)]
        public DropDownAnimationType AnimationType
        {
            get { return PAnimationType; }
            set { PAnimationType = value; }
        }

        [Category("Appearance"), Description("Indicates the Style of the tooltips."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KRichToolTipStyle ToolTipStyle
        {
            get { return PToolTipStyle; }
            set
            {
                // A new style takes this component as parent, as the first one does in
                // InitializeComponent.
                PToolTipStyle = value;
                PToolTipStyle.Parent = this;
            }
        }

        public bool ShouldSerializeToolTipStyle()
        {
            return !PToolTipStyle.IsDefault;
        }

        public void ResetToolTipStyle()
        {
            // Going through the setter parents the fresh style as well.
            this.ToolTipStyle = new KRichToolTipStyle();
        }
        #endregion

        #region Extender
        public bool CanExtend(object extendee)
        {
            // Any Control, forms included, can carry a rich tooltip.
            return extendee is Control;
        }

        /// <summary>
        /// A control without an item gets an empty one, so the property grid can edit it.
        /// </summary>
        [Category("Appearance"), Description("Indicates the rich tooltip of the control.")]
        public KRichToolTipItem GetRichToolTip(Control control)
        {
            // Because the item is created here on demand, just reading the property attaches an
            // empty item to the control.
            if (!MyItems.ContainsKey(control))
                SetRichToolTip(control, new KRichToolTipItem());
            return MyItems[control];
        }

        /// <summary>
        /// The old item leaves the control; a null value only removes it.
        /// </summary>
        public void SetRichToolTip(Control control, KRichToolTipItem value)
        {
            KRichToolTipItem MyOldItem;
            // The old item is hidden and detached first, so a control never has two attached
            // items; setting the same item again detaches and then reattaches it.
            if (MyItems.TryGetValue(control, out MyOldItem))
            {
                MyOldItem.Hide();
                MyOldItem.DetachFromControl();
                MyItems.Remove(control);
            }

            if (value != null)
            {
                // All three links are in place before AttachToControl runs.
                value.ParentControl = control;
                value.ParentRichToolTip = this;
                value.Parent = this;
                value.AttachToControl();
                MyItems.Add(control, value);
            }
        }

        public bool ShouldSerializeRichToolTip(Control control)
        {
            // An empty item is not written out, and unlike GetRichToolTip this check never creates
            // an item.
            return MyItems.ContainsKey(control) && !MyItems[control].IsDefault;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Opens the control's tooltip at the given screen location after ShowDelay.
        /// </summary>
        public void Show(Control control, Point location)
        {
            // A control with no item gets an empty one from GetRichToolTip before it is shown.
            GetRichToolTip(control).ShowWithDelay(location);
        }

        public void Hide(Control control)
        {
            GetRichToolTip(control).Hide();
        }

        /// <summary>
        /// Items and styles are read each time a tooltip opens, so a change needs no repaint here.
        /// </summary>
        public void DoRefresh()
        {
        }

        /// <summary>
        /// Behaves like DoRefresh(): the rectangle is not used.
        /// </summary>
        public void DoRefresh(Rectangle RefreshRactangle)
        {
        }
        #endregion
    }
}
