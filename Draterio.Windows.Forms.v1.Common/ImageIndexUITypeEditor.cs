using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Paints, in the property grid, the image that an ImageSource's ImageIndex picks from its
	/// ImageList.
	/// </summary>
	internal class ImageIndexUITypeEditor : UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			ImageSource MyImageSource = e.Context == null ? null : e.Context.Instance as ImageSource;
			if(MyImageSource == null || MyImageSource.ImageList == null || e.Value == null)
				return;
			Image MyImage = GetImage(MyImageSource.ImageList.Images, e.Value);
			if(MyImage != null)
				e.Graphics.DrawImage(MyImage, e.Bounds);
		}

		/// <summary>
		/// The image that the value picks, or null.
		/// </summary>
		protected virtual Image GetImage(ImageList.ImageCollection MyImages, object MyValue)
		{
			int MyIndex = (int)MyValue;
			return MyIndex > -1 && MyIndex < MyImages.Count ? MyImages[MyIndex] : null;
		}
	}
}
