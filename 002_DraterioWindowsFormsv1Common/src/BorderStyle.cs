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
	[TypeConverter(typeof(BorderStyleConverter))]
	public class BorderStyle : IRefreshable, IDefault, IDisposable, ICloneable
	{
		internal IRefreshable Parent = null;
		public void DoRefresh() { throw new NotImplementedException(); }
		public void DoRefresh(Rectangle RefreshRactangle) { throw new NotImplementedException(); }
		[Browsable(false)]
		public bool IsDefault { get { throw new NotImplementedException(); } }
		public object Clone() { throw new NotImplementedException(); }
		public void Dispose() { }
		public BorderTypes BorderType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Color SolidColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public SmoothingModes SmoothingMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		internal void Paint(Graphics MyGraphics, Rectangle MyRectangle, bool MyOffice2003, Office2003BorderColors MyOffice2003BorderColor) { throw new NotImplementedException(); }
		internal void Paint(Graphics MyGraphics, Rectangle MyRectangle, Rectangle MyDistance, TextureBrush MyTextureBrush, bool MyOffice2003, Office2003BorderColors MyOffice2003BorderColor) { throw new NotImplementedException(); }
		public GraphicsPath GetGraphicsPath(Rectangle MyRectangle) { throw new NotImplementedException(); }
		public GraphicsPath GetGraphicsPath(Rectangle MyRectangle, Rectangle MyDistance) { throw new NotImplementedException(); }
		public Rectangle GetInnerRectangle(Rectangle MyRectangle, Rectangle MyDistance) { throw new NotImplementedException(); }
	}
}
