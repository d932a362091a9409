using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// The control the tooltip popup shows; the item paints it. Magenta is the popup's
    /// transparency key, so the corners outside the border path stay see-through.
    /// </summary>
    internal class KRichToolTipInternalControl : Control
    {
        internal KRichToolTipItem ParentToolTipItem;
        internal GraphicsPath MyGraphicsPath;

        public KRichToolTipInternalControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            BackColor = Color.Magenta;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ParentToolTipItem.OnPaint(e, ClientRectangle, MyGraphicsPath);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && MyGraphicsPath != null)
                MyGraphicsPath.Dispose();
            base.Dispose(disposing);
        }
    }
}
