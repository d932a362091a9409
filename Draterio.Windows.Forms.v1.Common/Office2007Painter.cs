using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Paints Office 2007 parts in the colours of a scheme, blue until another is set.
    /// </summary>
    internal class Office2007Painter
    {
        private IOffice2007Colors PColors = new Office2007BlueColors();

        public IOffice2007Colors Colors
        {
            get { return PColors; }
            set { PColors = value; }
        }

        /// <summary>
        /// Fills the path with the SuperTip gradient laid over MyRectangle at MyAngle degrees.
        /// </summary>
        public void DrawSuperTipBackgroundPath(Graphics MyGraphics, Rectangle MyRectangle, GraphicsPath MyGraphicsPath, float MyAngle)
        {
            if (MyRectangle.Width <= 0 || MyRectangle.Height <= 0)
                return;
            using (LinearGradientBrush MyBrush = new LinearGradientBrush(MyRectangle, PColors.SuperTipBackgroundGradientStart, PColors.SuperTipBackgroundGradientEnd, MyAngle))
                MyGraphics.FillPath(MyBrush, MyGraphicsPath);
        }
    }
}
