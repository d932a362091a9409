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
	[TypeConverter(typeof(EditorButtonStateStyleConverter))]
	public class EditorButtonStateStyle : IRefreshable, IDefault, IDisposable, ICloneable
	{
		internal IRefreshable Parent = null;
		public void DoRefresh() { throw new NotImplementedException(); }
		public void DoRefresh(Rectangle RefreshRactangle) { throw new NotImplementedException(); }
		[Browsable(false)]
		public bool IsDefault { get { throw new NotImplementedException(); } }
		public object Clone() { throw new NotImplementedException(); }
		public void Dispose() { }
		internal void UpdateBorderStyle(BorderStyle MyBorderStyle) { throw new NotImplementedException(); }
		internal void UpdatePaintStyle(PaintStyle MyPaintStyle) { throw new NotImplementedException(); }
		internal void UpdateTextStyle(TextStyle MyTextStyle) { throw new NotImplementedException(); }
		internal void UpdateTextStyle(TextStyle MyTextStyle, bool MyDisabled) { throw new NotImplementedException(); }
		internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle) { throw new NotImplementedException(); }
		internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle, bool MyDisabled) { throw new NotImplementedException(); }
	}
}
