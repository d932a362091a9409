using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// An image painted at its own size, aligned in its area; right-to-left mirrors the horizontal
	/// alignment. It paints from a bitmap made by RefreshBitmap, greyed when a disabled state asks
	/// for it.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ForegroundImageStyleConverter))]
	public class ForegroundImageStyle : RefreshableStyle, IDefault, IDisposable, ICloneable
	{
		#region Private Fields

		private Image PImage = null;
		private ContentAlignment PAlignment = ContentAlignment.MiddleCenter;
		/// <summary>
		/// Set on a clone for the disabled state; the bitmap is then made grey.
		/// </summary>
		internal bool MyGrayed = false;
		[NonSerialized]
		private Bitmap MyBitmap = null;

		#endregion

		#region Public Methods

		/// <summary>
		/// The image is shared; the clone makes its own bitmap.
		/// </summary>
		public object Clone()
		{
			ForegroundImageStyle MyClone = (ForegroundImageStyle)CloneValues();
			MyClone.MyBitmap = null;
			return MyClone;
		}

		public void Dispose()
		{
			if(MyBitmap != null)
			{
				MyBitmap.Dispose();
				MyBitmap = null;
			}
		}

		/// <summary>
		/// Makes again the bitmap that is painted, from Image.
		/// </summary>
		public void RefreshBitmap()
		{
			Dispose();
			if(PImage == null)
				return;
			MyBitmap = new Bitmap(PImage.Width, PImage.Height);
			using(Graphics MyGraphics = Graphics.FromImage(MyBitmap))
			using(ImageAttributes MyImageAttributes = new ImageAttributes())
			{
				if(MyGrayed)
				{
					// Luminance in every colour channel and half the opacity.
					MyImageAttributes.SetColorMatrix(new ColorMatrix(new float[][] {
						new float[] { 0.3f, 0.3f, 0.3f, 0, 0 }, new float[] { 0.59f, 0.59f, 0.59f, 0, 0 }, new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
						new float[] { 0, 0, 0, 0.5f, 0 }, new float[] { 0, 0, 0, 0, 1 } }));
				}
				MyGraphics.DrawImage(PImage, new Rectangle(Point.Empty, PImage.Size), 0, 0, PImage.Width, PImage.Height, GraphicsUnit.Pixel, MyImageAttributes);
			}
		}

		/// <summary>
		/// Paints the image at its size, aligned in MyRectangle and clipped to it.
		/// </summary>
		public void Paint(Graphics MyGraphics, Rectangle MyRectangle, RightToLeft MyRightToLeft)
		{
			if(PImage == null)
				return;
			if(MyBitmap == null)
				RefreshBitmap();
			int MyColumn, MyRow;
			TextStyle.GetCell(PAlignment, MyRightToLeft, out MyColumn, out MyRow);
			Point MyLocation = new Point(MyRectangle.Left + (MyRectangle.Width - MyBitmap.Width) * MyColumn / 2,
				MyRectangle.Top + (MyRectangle.Height - MyBitmap.Height) * MyRow / 2);
			Region MyOldClip = MyGraphics.Clip;
			MyGraphics.SetClip(MyRectangle, CombineMode.Intersect);
			MyGraphics.DrawImage(MyBitmap, new Rectangle(MyLocation, MyBitmap.Size));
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
				return PImage == null && PAlignment == ContentAlignment.MiddleCenter;
			}
		}

		[Category("Appearance"), Description("Indicates the Image to be painted."), DefaultValue(null)]
		public Image Image
		{
			get
			{
				return PImage;
			}
			set
			{
				PImage = value;
				RefreshBitmap();
				DoRefresh();
			}
		}

		[Category("Appearance"), Description("Indicates where the image lies in its area."), DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment Alignment
		{
			get
			{
				return PAlignment;
			}
			set
			{
				PAlignment = value;
				DoRefresh();
			}
		}

		/// <summary>
		/// The size the image is painted at; empty without an image.
		/// </summary>
		[Browsable(false)]
		public Size RealImageSize
		{
			get
			{
				return PImage == null ? Size.Empty : PImage.Size;
			}
		}

		#endregion
	}
}
