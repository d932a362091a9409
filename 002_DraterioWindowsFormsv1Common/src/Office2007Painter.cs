using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Placeholder declared for the build; the styles issue fills it.
    /// </summary>
    internal class Office2007Painter
    {
        public IOffice2007Colors Colors { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public void DrawSuperTipBackgroundPath(Graphics MyGraphics, Rectangle MyRectangle, GraphicsPath MyGraphicsPath, float MyAngle) { throw new NotImplementedException(); }
    }
}
