using System;
using System.Drawing.Design;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Placeholder declared for the build; the styles issue fills it.
	/// </summary>
	internal class ImageKeyUITypeEditor : UITypeEditor
	{
	}
}
