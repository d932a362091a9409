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
	[TypeConverter(typeof(PaintStyleConverter))]
	public class PaintStyle : IRefreshable, IDefault, IDisposable, ICloneable
	{
		internal IRefreshable Parent = null;
		public void DoRefresh() { throw new NotImplementedException(); }
		public void DoRefresh(Rectangle RefreshRactangle) { throw new NotImplementedException(); }
		[Browsable(false)]
		public bool IsDefault { get { throw new NotImplementedException(); } }
		public object Clone() { throw new NotImplementedException(); }
		public void Dispose() { }
		public PaintTypes PaintType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public float GradientAngle { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public void Paint(Graphics MyGraphics, Rectangle MyRectangle) { throw new NotImplementedException(); }
		public void PaintPath(Graphics MyGraphics, GraphicsPath MyGraphicsPath, Rectangle MyRectangle, bool MyFillPath) { throw new NotImplementedException(); }
		internal void PaintOffice2003(Graphics MyGraphics, Rectangle MyRectangle, Office2003Schemes MyScheme, ControlStates MyControlState) { throw new NotImplementedException(); }
		internal void PaintOffice2003Path(Graphics MyGraphics, Rectangle MyRectangle, GraphicsPath MyGraphicsPath, Office2003Schemes MyScheme, ControlStates MyControlState, bool MyFillPath) { throw new NotImplementedException(); }
	}
}
