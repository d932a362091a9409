using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Placeholder declared for the build; the tooltip issue fills it.
    /// </summary>
    internal class KRichToolTipInternalControl : Control
    {
        internal KRichToolTipItem ParentToolTipItem;
        internal GraphicsPath MyGraphicsPath;
    }
}
