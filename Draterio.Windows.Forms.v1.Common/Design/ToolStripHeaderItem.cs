/*
 * Paints a menu item as a fixed-color header: a background fill, a bottom rule, the image at
 * natural size and the text beside it. Base painting is never called.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace Draterio.Windows.Forms.v1.Common.Design
{
    internal class ToolStripHeaderItem : ToolStripMenuItem
    {
        private Office2007BlueColors MyOffice2007Colors = new Office2007BlueColors();

        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush myBackGroundBrush = new SolidBrush(Color.FromArgb(221, 231, 238));
            e.Graphics.FillRectangle(myBackGroundBrush, new Rectangle(2, 0, this.Width - 3, this.Height - 2));
            myBackGroundBrush.Dispose();

            //Draw the border...
            Pen myBorderPen = new Pen(Color.FromArgb(197, 197, 197));
            // The fill covers rows 0 to Height-3, so this rule sits on the next row down. With
            // Height 24 it is row 22.
            e.Graphics.DrawLine(myBorderPen, 2, this.Height - 2, this.Width - 3, this.Height - 2);
            myBorderPen.Dispose();

            //Draw the image non scaled...
            e.Graphics.DrawImageUnscaled(this.Image, 4, 2);

            //Draw the string non scaled...
            SolidBrush myTextBrush = new SolidBrush(Color.FromArgb(21, 66, 139));
            // Text starts 4 pixels past the image's right edge: a 16-pixel image drawn at x 4 ends
            // at 20, so the text begins at 24. Image must be non-null here and above.
            e.Graphics.DrawString(this.Text, this.Font, myTextBrush, this.Image.Width + 8, 1);
            myTextBrush.Dispose();
        }
    }
}
