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
	public class BackgroundImageStyle : IRefreshable, IDefault, IDisposable, ICloneable
	{
		internal IRefreshable Parent = null;
		public void DoRefresh() { throw new NotImplementedException(); }
		public void DoRefresh(Rectangle RefreshRactangle) { throw new NotImplementedException(); }
		[Browsable(false)]
		public bool IsDefault { get { throw new NotImplementedException(); } }
		public object Clone() { throw new NotImplementedException(); }
		public void Dispose() { }
		public void Paint(Graphics MyGraphics, Rectangle MyRectangle, RightToLeft MyRightToLeft, Rectangle MyClipRectangle) { throw new NotImplementedException(); }
	}
}
