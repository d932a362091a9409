using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Placeholder declared for the build; the styles issue fills it.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ForegroundImageStyleConverter))]
	public class ForegroundImageStyle : IRefreshable, IDefault, IDisposable, ICloneable
	{
		internal IRefreshable Parent = null;
		public void DoRefresh() { throw new NotImplementedException(); }
		public void DoRefresh(Rectangle RefreshRactangle) { throw new NotImplementedException(); }
		[Browsable(false)]
		public bool IsDefault { get { throw new NotImplementedException(); } }
		public object Clone() { throw new NotImplementedException(); }
		public void Dispose() { }
		public Image Image { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public void RefreshBitmap() { throw new NotImplementedException(); }
		public Size RealImageSize { get { throw new NotImplementedException(); } }
		public void Paint(Graphics MyGraphics, Rectangle MyRectangle, RightToLeft MyRightToLeft) { throw new NotImplementedException(); }
	}
}
