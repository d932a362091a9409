using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// How a background is filled: one colour, a gradient of two colours, a gradient that fades out,
	/// or nothing (Inherit leaves the parent's background showing).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PaintStyleConverter))]
	public class PaintStyle : RefreshableStyle, IDefault, IDisposable, ICloneable
	{
		#region Private Fields

		private PaintTypes PPaintType = PaintTypes.Solid;
		private Color PSolidColor = SystemColors.Control;
		private Color PColorFrom = Color.White;
		private Color PColorTo = SystemColors.Control;
		private float PGradientAngle = 90f;

		#endregion

		#region Public Methods

		public object Clone()
		{
			return CloneValues();
		}

		public void Dispose()
		{
		}

		public void Paint(Graphics MyGraphics, Rectangle MyRectangle)
		{
			Fill(MyGraphics, CreateBrush(MyRectangle), null, MyRectangle, true);
		}

		/// <summary>
		/// Fills the path, or with MyFillPath false strokes its outline with the same brush.
		/// MyRectangle sets the extent of the gradient.
		/// </summary>
		public void PaintPath(Graphics MyGraphics, GraphicsPath MyGraphicsPath, Rectangle MyRectangle, bool MyFillPath)
		{
			Fill(MyGraphics, CreateBrush(MyRectangle), MyGraphicsPath, MyRectangle, MyFillPath);
		}

		/// <summary>
		/// Paints with the Office 2003 colours of the scheme; hover and pressed use the button
		/// highlight colours. Only the gradient angle of this style is used.
		/// </summary>
		internal void PaintOffice2003(Graphics MyGraphics, Rectangle MyRectangle, Office2003Schemes MyScheme, ControlStates MyControlState)
		{
			Fill(MyGraphics, CreateOffice2003Brush(MyRectangle, MyScheme, MyControlState), null, MyRectangle, true);
		}

		internal void PaintOffice2003Path(Graphics MyGraphics, Rectangle MyRectangle, GraphicsPath MyGraphicsPath, Office2003Schemes MyScheme, ControlStates MyControlState, bool MyFillPath)
		{
			Fill(MyGraphics, CreateOffice2003Brush(MyRectangle, MyScheme, MyControlState), MyGraphicsPath, MyRectangle, MyFillPath);
		}

		/// <summary>
		/// Takes every setting of MyPaintStyle; the parent stays.
		/// </summary>
		internal void CopyFrom(PaintStyle MyPaintStyle)
		{
			PPaintType = MyPaintStyle.PPaintType;
			PSolidColor = MyPaintStyle.PSolidColor;
			PColorFrom = MyPaintStyle.PColorFrom;
			PColorTo = MyPaintStyle.PColorTo;
			PGradientAngle = MyPaintStyle.PGradientAngle;
			DoRefresh();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Null for Inherit or an empty rectangle: nothing is painted.
		/// </summary>
		private Brush CreateBrush(Rectangle MyRectangle)
		{
			if(MyRectangle.Width <= 0 || MyRectangle.Height <= 0)
				return null;
			switch(PPaintType)
			{
				case PaintTypes.Solid:
					return new SolidBrush(PSolidColor);
				case PaintTypes.LinearGradient:
					return new LinearGradientBrush(MyRectangle, PColorFrom, PColorTo, PGradientAngle);
				case PaintTypes.Transparent:
					return new LinearGradientBrush(MyRectangle, PColorFrom, Color.FromArgb(0, PColorTo), PGradientAngle);
			}
			return null;
		}

		private Brush CreateOffice2003Brush(Rectangle MyRectangle, Office2003Schemes MyScheme, ControlStates MyControlState)
		{
			if(MyRectangle.Width <= 0 || MyRectangle.Height <= 0)
				return null;
			Color MyBegin, MyEnd;
			switch(MyControlState)
			{
				case ControlStates.Hover:
					MyBegin = Office2003Colors.ButtonSelectedGradientBegin;
					MyEnd = Office2003Colors.ButtonSelectedGradientEnd;
					break;
				case ControlStates.Pressed:
					MyBegin = Office2003Colors.ButtonPressedGradientBegin;
					MyEnd = Office2003Colors.ButtonPressedGradientEnd;
					break;
				default:
					Office2003Colors.GetSchemeColors(MyScheme, out MyBegin, out MyEnd);
					break;
			}
			return new LinearGradientBrush(MyRectangle, MyBegin, MyEnd, PGradientAngle);
		}

		private static void Fill(Graphics MyGraphics, Brush MyBrush, GraphicsPath MyGraphicsPath, Rectangle MyRectangle, bool MyFillPath)
		{
			if(MyBrush == null)
				return;
			if(MyGraphicsPath == null)
				MyGraphics.FillRectangle(MyBrush, MyRectangle);
			else if(MyFillPath)
				MyGraphics.FillPath(MyBrush, MyGraphicsPath);
			else
			{
				using(Pen MyPen = new Pen(MyBrush))
					MyGraphics.DrawPath(MyPen, MyGraphicsPath);
			}
			MyBrush.Dispose();
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return PPaintType == PaintTypes.Solid && PSolidColor == SystemColors.Control && PColorFrom == Color.White &&
					PColorTo == SystemColors.Control && PGradientAngle == 90f;
			}
		}

		[Category("Appearance"), Description("Indicates how the area is painted."), DefaultValue(PaintTypes.Solid)]
		public PaintTypes PaintType
		{
			get
			{
				return PPaintType;
			}
			set
			{
				PPaintType = value;
				DoRefresh();
			}
		}

		[Category("Appearance"), Description("Indicates the Color used when PaintType is Solid.")]
		public Color SolidColor
		{
			get
			{
				return PSolidColor;
			}
			set
			{
				PSolidColor = value;
				DoRefresh();
			}
		}

		public bool ShouldSerializeSolidColor()
		{
			return PSolidColor != SystemColors.Control;
		}

		public void ResetSolidColor()
		{
			SolidColor = SystemColors.Control;
		}

		[Category("Appearance"), Description("Indicates the Color the gradient starts with."), DefaultValue(typeof(Color), "White")]
		public Color ColorFrom
		{
			get
			{
				return PColorFrom;
			}
			set
			{
				PColorFrom = value;
				DoRefresh();
			}
		}

		/// <summary>
		/// With PaintType Transparent the gradient fades out towards this colour.
		/// </summary>
		[Category("Appearance"), Description("Indicates the Color the gradient ends with.")]
		public Color ColorTo
		{
			get
			{
				return PColorTo;
			}
			set
			{
				PColorTo = value;
				DoRefresh();
			}
		}

		public bool ShouldSerializeColorTo()
		{
			return PColorTo != SystemColors.Control;
		}

		public void ResetColorTo()
		{
			ColorTo = SystemColors.Control;
		}

		/// <summary>
		/// In degrees clockwise from the x axis: 90 runs from top to bottom.
		/// </summary>
		[Category("Appearance"), Description("Indicates the angle of the gradient."), DefaultValue(90f)]
		public float GradientAngle
		{
			get
			{
				return PGradientAngle;
			}
			set
			{
				PGradientAngle = value;
				DoRefresh();
			}
		}

		#endregion
	}
}
