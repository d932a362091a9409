using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common.Design;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Placeholder declared for the build; the tooltip issue fills it.
    /// </summary>
    [ProvideProperty("RichToolTip", typeof(Control)), LicenseProvider(typeof(KWF1LicenseProvider)), Designer(typeof(KRichToolTipDesigner))]
    public class KRichToolTip : Component
    {
        public bool Enabled { get { throw new NotImplementedException(); } }
        public int ShowDelay { get { throw new NotImplementedException(); } }
        public int ShowDuration { get { throw new NotImplementedException(); } }
        public DropDownAnimationType AnimationType { get { throw new NotImplementedException(); } }
        public KRichToolTipStyle ToolTipStyle { get { throw new NotImplementedException(); } }
        public KRichToolTipItem GetRichToolTip(Control control) { throw new NotImplementedException(); }
        public void SetRichToolTip(Control control, KRichToolTipItem value) { throw new NotImplementedException(); }
    }
}
