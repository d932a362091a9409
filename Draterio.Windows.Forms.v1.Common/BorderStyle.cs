using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// The border drawn around a rectangle: its type, colour, smoothing and corner shapes. The
	/// outline lies on the rectangle's outermost pixels. A distance rectangle, where given, holds the
	/// margins (X left, Y top, Width right, Height bottom) between the rectangle and the border.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(BorderStyleConverter))]
	public class BorderStyle : RefreshableStyle, IDefault, IDisposable, ICloneable
	{
		#region Private Fields

		/// <summary>
		/// Radius of Round corners and leg of Chamfer corners, in pixels.
		/// </summary>
		private const int MyCornerSize = 5;

		private BorderTypes PBorderType = BorderTypes.Solid;
		private Color PSolidColor = Color.Gray;
		private SmoothingModes PSmoothingMode = SmoothingModes.Default;
		private BorderShape PBorderShape = new BorderShape();

		#endregion

		#region Constructors

		public BorderStyle()
		{
			PBorderShape.Parent = this;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// The new shape takes the corners before it gets its parent, whose 3D type would refuse
		/// rounded ones.
		/// </summary>
		public object Clone()
		{
			BorderStyle MyClone = (BorderStyle)CloneValues();
			MyClone.PBorderShape = new BorderShape();
			MyClone.PBorderShape.TopLeft = PBorderShape.TopLeft;
			MyClone.PBorderShape.TopRight = PBorderShape.TopRight;
			MyClone.PBorderShape.BottomLeft = PBorderShape.BottomLeft;
			MyClone.PBorderShape.BottomRight = PBorderShape.BottomRight;
			MyClone.PBorderShape.Parent = MyClone;
			return MyClone;
		}

		public void Dispose()
		{
		}

		internal void Paint(Graphics MyGraphics, Rectangle MyRectangle, bool MyOffice2003, Office2003BorderColors MyOffice2003BorderColor)
		{
			Paint(MyGraphics, MyRectangle, Rectangle.Empty, null, MyOffice2003, MyOffice2003BorderColor);
		}

		/// <summary>
		/// Draws the border inside the distance margins, whose ring is filled with MyTextureBrush
		/// (the owner's background) when one is given. Office 2003 takes the border colour from its
		/// palette instead of SolidColor.
		/// </summary>
		internal void Paint(Graphics MyGraphics, Rectangle MyRectangle, Rectangle MyDistance, TextureBrush MyTextureBrush, bool MyOffice2003, Office2003BorderColors MyOffice2003BorderColor)
		{
			if(MyTextureBrush != null && MyDistance != Rectangle.Empty)
			{
				using(Region MyRing = new Region(GetGraphicsPath(MyRectangle)))
				using(GraphicsPath MyInnerPath = GetGraphicsPath(MyRectangle, MyDistance))
				{
					MyRing.Exclude(MyInnerPath);
					MyGraphics.FillRegion(MyTextureBrush, MyRing);
				}
			}

			Rectangle MyBorderRectangle = Deflate(MyRectangle, MyDistance);
			Color MyColor = MyOffice2003 ? Office2003Colors.GetBorderColor(MyOffice2003BorderColor) : PSolidColor;
			System.Drawing.Drawing2D.SmoothingMode MyOldSmoothingMode = MyGraphics.SmoothingMode;
			if(PSmoothingMode == SmoothingModes.AntiAlias)
				MyGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			switch(PBorderType)
			{
				case BorderTypes.Solid:
				case BorderTypes.Dot:
				case BorderTypes.Dash:
				case BorderTypes.DoubleSolid:
					using(Pen MyPen = new Pen(MyColor))
					{
						if(PBorderType == BorderTypes.Dot)
							MyPen.DashStyle = DashStyle.Dot;
						else if(PBorderType == BorderTypes.Dash)
							MyPen.DashStyle = DashStyle.Dash;
						DrawOutline(MyGraphics, MyPen, MyBorderRectangle);
						if(PBorderType == BorderTypes.DoubleSolid)
							DrawOutline(MyGraphics, MyPen, Rectangle.Inflate(MyBorderRectangle, -2, -2));
					}
					break;
				case BorderTypes.Inner3D:
					ControlPaint.DrawBorder3D(MyGraphics, MyBorderRectangle, Border3DStyle.SunkenOuter);
					break;
				case BorderTypes.DoubleInner3D:
					ControlPaint.DrawBorder3D(MyGraphics, MyBorderRectangle, Border3DStyle.Sunken);
					break;
				case BorderTypes.Outer3D:
					ControlPaint.DrawBorder3D(MyGraphics, MyBorderRectangle, Border3DStyle.RaisedInner);
					break;
				case BorderTypes.DoubleOuter3D:
					ControlPaint.DrawBorder3D(MyGraphics, MyBorderRectangle, Border3DStyle.Raised);
					break;
			}
			MyGraphics.SmoothingMode = MyOldSmoothingMode;
		}

		/// <summary>
		/// The outline of the border; 3D types always give a rectangle.
		/// </summary>
		public GraphicsPath GetGraphicsPath(Rectangle MyRectangle)
		{
			GraphicsPath MyGraphicsPath = new GraphicsPath();
			int MyLeft = MyRectangle.Left, MyTop = MyRectangle.Top;
			int MyRight = MyRectangle.Right - 1, MyBottom = MyRectangle.Bottom - 1;
			bool MyRectangular = Is3D;
			AddCorner(MyGraphicsPath, MyRectangular ? BorderShapes.Rectangle : PBorderShape.TopLeft, MyLeft, MyTop, 1, 1, 180, MyRectangle);
			AddCorner(MyGraphicsPath, MyRectangular ? BorderShapes.Rectangle : PBorderShape.TopRight, MyRight, MyTop, -1, 1, 270, MyRectangle);
			AddCorner(MyGraphicsPath, MyRectangular ? BorderShapes.Rectangle : PBorderShape.BottomRight, MyRight, MyBottom, -1, -1, 0, MyRectangle);
			AddCorner(MyGraphicsPath, MyRectangular ? BorderShapes.Rectangle : PBorderShape.BottomLeft, MyLeft, MyBottom, 1, -1, 90, MyRectangle);
			MyGraphicsPath.CloseFigure();
			return MyGraphicsPath;
		}

		/// <summary>
		/// The outline of the border drawn inside the distance margins.
		/// </summary>
		public GraphicsPath GetGraphicsPath(Rectangle MyRectangle, Rectangle MyDistance)
		{
			return GetGraphicsPath(Deflate(MyRectangle, MyDistance));
		}

		/// <summary>
		/// The area inside the distance margins and the border's own width, where content goes.
		/// </summary>
		public Rectangle GetInnerRectangle(Rectangle MyRectangle, Rectangle MyDistance)
		{
			int MyWidth = BorderWidth;
			return Rectangle.Inflate(Deflate(MyRectangle, MyDistance), -MyWidth, -MyWidth);
		}

		#endregion

		#region Private Methods

		private static Rectangle Deflate(Rectangle MyRectangle, Rectangle MyDistance)
		{
			return new Rectangle(MyRectangle.Left + MyDistance.X, MyRectangle.Top + MyDistance.Y,
				MyRectangle.Width - MyDistance.X - MyDistance.Width, MyRectangle.Height - MyDistance.Y - MyDistance.Height);
		}

		private void DrawOutline(Graphics MyGraphics, Pen MyPen, Rectangle MyRectangle)
		{
			if(MyRectangle.Width <= 0 || MyRectangle.Height <= 0)
				return;
			using(GraphicsPath MyGraphicsPath = GetGraphicsPath(MyRectangle))
				MyGraphics.DrawPath(MyPen, MyGraphicsPath);
		}

		/// <summary>
		/// Adds one corner at (MyX, MyY); MyStepX and MyStepY point into the rectangle and
		/// MyStartAngle is where the corner's quarter arc begins.
		/// </summary>
		private static void AddCorner(GraphicsPath MyGraphicsPath, BorderShapes MyShape, int MyX, int MyY, int MyStepX, int MyStepY, float MyStartAngle, Rectangle MyRectangle)
		{
			int MySize = MyCornerSize;
			if(MyShape == BorderShapes.Circle)
				MySize = Math.Min(MyRectangle.Width, MyRectangle.Height) / 2;
			MySize = Math.Min(MySize, Math.Min(MyRectangle.Width, MyRectangle.Height) / 2);
			if(MyShape == BorderShapes.Rectangle || MySize < 1)
			{
				MyGraphicsPath.AddLine(MyX, MyY, MyX, MyY);
				return;
			}
			// The first point of each corner lies on the edge that comes before it, clockwise.
			bool MyVerticalFirst = MyStepX == MyStepY;
			Point MyFirst = MyVerticalFirst ? new Point(MyX, MyY + MyStepY * MySize) : new Point(MyX + MyStepX * MySize, MyY);
			Point MyLast = MyVerticalFirst ? new Point(MyX + MyStepX * MySize, MyY) : new Point(MyX, MyY + MyStepY * MySize);
			if(MyShape == BorderShapes.Chamfer)
				MyGraphicsPath.AddLine(MyFirst, MyLast);
			else
				MyGraphicsPath.AddArc(Math.Min(MyX, MyX + MyStepX * MySize * 2), Math.Min(MyY, MyY + MyStepY * MySize * 2), MySize * 2, MySize * 2, MyStartAngle, 90);
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return PBorderType == BorderTypes.Solid && PSolidColor == Color.Gray && PSmoothingMode == SmoothingModes.Default && PBorderShape.IsDefault;
			}
		}

		private bool Is3D
		{
			get
			{
				return PBorderType == BorderTypes.Inner3D || PBorderType == BorderTypes.DoubleInner3D || PBorderType == BorderTypes.Outer3D || PBorderType == BorderTypes.DoubleOuter3D;
			}
		}

		/// <summary>
		/// Pixels the border takes on each side.
		/// </summary>
		private int BorderWidth
		{
			get
			{
				switch(PBorderType)
				{
					case BorderTypes.Inherit:
					case BorderTypes.None:
						return 0;
					case BorderTypes.DoubleSolid:
						return 3;
					case BorderTypes.DoubleInner3D:
					case BorderTypes.DoubleOuter3D:
						return 2;
				}
				return 1;
			}
		}

		/// <summary>
		/// None and Inherit draw nothing.
		/// </summary>
		[Category("Appearance"), Description("Indicates the type of the border."), DefaultValue(BorderTypes.Solid)]
		public BorderTypes BorderType
		{
			get
			{
				return PBorderType;
			}
			set
			{
				PBorderType = value;
				DoRefresh();
			}
		}

		[Category("Appearance"), Description("Indicates the Color of a Solid, DoubleSolid, Dot or Dash border."), DefaultValue(typeof(Color), "Gray")]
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

		[Category("Appearance"), Description("Indicates the SmoothingMode used while the border is drawn."), DefaultValue(SmoothingModes.Default)]
		public SmoothingModes SmoothingMode
		{
			get
			{
				return PSmoothingMode;
			}
			set
			{
				PSmoothingMode = value;
				DoRefresh();
			}
		}

		[Category("Appearance"), Description("Indicates the shape of each corner of the border.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderShape BorderShape
		{
			get
			{
				return PBorderShape;
			}
		}

		public bool ShouldSerializeBorderShape()
		{
			return !PBorderShape.IsDefault;
		}

		#endregion
	}
}
