using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Paints, in the property grid, the image that an ImageSource's ImageKey picks from its
	/// ImageList.
	/// </summary>
	internal class ImageKeyUITypeEditor : ImageIndexUITypeEditor
	{
		protected override Image GetImage(ImageList.ImageCollection MyImages, object MyValue)
		{
			string MyKey = (string)MyValue;
			return MyImages.ContainsKey(MyKey) ? MyImages[MyKey] : null;
		}
	}
}
