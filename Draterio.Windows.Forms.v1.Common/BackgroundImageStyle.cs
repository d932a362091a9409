/*
 * Paints one image behind content inside a rectangle, drawing only where it meets a clip
 * rectangle. Paint picks the leading corner from the right-to-left setting and narrows the
 * Graphics clip to the overlap. It then draws the image at its size, stretched or tiled according
 * to SizeMode, and puts the caller's clip back. Setting Image or SizeMode calls DoRefresh, and
 * Clone leaves the image shared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// An image painted behind the content: at its size from the leading corner (the top-right one
	/// right-to-left), stretched over the area, or tiled from the leading corner.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BackgroundImageStyle : RefreshableStyle, IDefault, IDisposable, ICloneable
	{
		#region Private Fields

		private Image PImage = null;
		private SizeMode PSizeMode = SizeMode.Normal;

		#endregion

		#region Public Methods

		/// <summary>
		/// The image is shared.
		/// </summary>
		public object Clone()
		{
			return CloneValues();
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Paints the image in MyRectangle, only where it meets MyClipRectangle.
		/// </summary>
		public void Paint(Graphics MyGraphics, Rectangle MyRectangle, RightToLeft MyRightToLeft, Rectangle MyClipRectangle)
		{
			if(PImage == null)
				return;
			// The overlap is what gets drawn; an empty overlap means nothing is visible, so
			// painting stops before the clip is touched.
			Rectangle MyArea = Rectangle.Intersect(MyRectangle, MyClipRectangle);
			if(MyArea.Width <= 0 || MyArea.Height <= 0)
				return;
			// Right-to-left puts the image's right edge on the rectangle's right edge; a 200-wide
			// rectangle at X=10 with a 50-wide image gives X=210-50=160.
			Point MyOrigin = new Point(MyRightToLeft == RightToLeft.Yes ? MyRectangle.Right - PImage.Width : MyRectangle.Left, MyRectangle.Top);
			Region MyOldClip = MyGraphics.Clip;
			// Intersect keeps any clip the caller already set, so the image stays inside both.
			MyGraphics.SetClip(MyArea, CombineMode.Intersect);
			switch(PSizeMode)
			{
				case SizeMode.Stretch:
					// Stretch scales to the whole rectangle, not the overlap, so the visible part
					// stays in place whatever the clip is.
					MyGraphics.DrawImage(PImage, MyRectangle);
					break;
				case SizeMode.Tile:
					using(TextureBrush MyBrush = new TextureBrush(PImage, WrapMode.Tile))
					{
						// Shifting the brush makes the tiles start at the leading corner instead
						// of at the surface origin.
						MyBrush.TranslateTransform(MyOrigin.X, MyOrigin.Y);
						MyGraphics.FillRectangle(MyBrush, MyArea);
					}
					break;
				default:
					MyGraphics.DrawImage(PImage, new Rectangle(MyOrigin, PImage.Size));
					break;
			}
			MyGraphics.Clip = MyOldClip;
			MyOldClip.Dispose();
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				// Counts as default only while both settings still have their initial values.
				return PImage == null && PSizeMode == SizeMode.Normal;
			}
		}

		[Category("Appearance"), Description("Indicates the Image painted behind the content."), DefaultValue(null)]
		public Image Image
		{
			get
			{
				return PImage;
			}
			set
			{
				PImage = value;
				DoRefresh();
			}
		}

		[Category("Appearance"), Description("Indicates how the image fills the area."), DefaultValue(SizeMode.Normal)]
		public SizeMode SizeMode
		{
			get
			{
				return PSizeMode;
			}
			set
			{
				PSizeMode = value;
				DoRefresh();
			}
		}

		#endregion
	}
}
