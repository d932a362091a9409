/*
 * Stores the appearance settings of a button drawn inside an editor control and paints it in one
 * of several looks. Every property setter stores its value and then calls DoRefresh, which
 * forwards to the Parent IRefreshable. The four sub-style objects get this button as their Parent,
 * so their own changes travel the same route. Drawing reads MyControlState, MyButtonRectangle and
 * MyInnerRectangle, so these must be set before DrawStandardButton is called. That method picks a
 * system-themed or custom path by VisualStyle, applies the current state's overrides to cloned
 * styles, and on the custom path rebuilds MyGraphicsPath as the button outline.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;

namespace Draterio.Windows.Forms.v1.Common
{
	[Serializable, ToolboxItem(false), DesignTimeVisible(false)]
	public class EditorButtonBase : Component, IRefreshable, IDefault
	{
		#region Private Members

		#region Stored Values

		/// <summary>
		/// Has no initializer, so it starts at the enum's zero value; IsDefault compares it with
		/// SmoothingModes.Default.
		/// </summary>
		protected SmoothingModes PBorderSmoothingMode;
		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected ForegroundImageStyle PForegroundImageStyle = new ForegroundImageStyle();
		protected TextStyle PTextStyle = new TextStyle();
		protected EditorButtonStateStyles PStateStyles = new EditorButtonStateStyles();

		#endregion

		#region Default Values

		/// <summary>
		/// These starting values are repeated in IsDefault, in the DefaultValue attributes and in
		/// the ShouldSerialize and Reset methods; change them together or the designer will write
		/// or drop values wrongly.
		/// </summary>
		protected EditorButtonVisualStyles PVisualStyle = EditorButtonVisualStyles.Office2007;
		protected bool PEnableThemes = true;
		protected BorderTypes PBorderType = BorderTypes.Solid;
		protected Color PBorderColor = SystemColors.ActiveCaption;
		protected Office2003Schemes POffice2003Scheme = Office2003Schemes.ButtonBar;
		protected Office2007Schemes POffice2007Scheme = Office2007Schemes.ModernBlue;
		protected Cursor PCursor = Cursors.Default;

		#endregion

		#region Internal Values

		/// <summary>
		/// Receives every DoRefresh call; while it is null, changes are stored but nothing is
		/// repainted.
		/// </summary>
		internal IRefreshable Parent;
		/// <summary>
		/// Selects which PStateStyles overrides are applied while drawing; Default and Focus get no
		/// overrides.
		/// </summary>
		internal ControlStates MyControlState;
		/// <summary>
		/// Area the button occupies on the owner's drawing surface; all painting is placed relative
		/// to it.
		/// </summary>
		internal Rectangle MyButtonRectangle = Rectangle.Empty;
		/// <summary>
		/// Button outline in button-local coordinates with origin (0,0), replaced after each custom
		/// draw and empty until then.
		/// </summary>
		internal GraphicsPath MyGraphicsPath = new GraphicsPath();
		/// <summary>
		/// Passed on to BorderStyle as the distance rectangle when the inner path and the content
		/// area are computed.
		/// </summary>
		internal Rectangle MyInnerRectangle = Rectangle.Empty;
		/// <summary>
		/// Template border: drawing takes its Clone and sets BorderColor, BorderType and
		/// BorderSmoothingMode on that result.
		/// </summary>
		internal BorderStyle MyBorderStyle = new BorderStyle();

		#endregion

		#endregion

		#region Public Member Methods

		/// <summary>
		/// Makes this button the Parent of each initial sub-style so their changes reach DoRefresh.
		/// </summary>
		public EditorButtonBase()
		{
			PBackgroundStyle.Parent = this;
			PForegroundImageStyle.Parent = this;
			PTextStyle.Parent = this;
			PStateStyles.Parent = this;
		}

		/// <summary>
		/// The sub-styles, the outline path and the border template are released only when
		/// disposing is true; base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// If disposing is true, dispose all managed
			// and unmanaged resources.
			if (disposing)
			{
				// Release the managed resources you added in
				// this derived class here.
				PBackgroundStyle.Dispose();
				PForegroundImageStyle.Dispose();
				PTextStyle.Dispose();
				PStateStyles.Dispose();
				MyGraphicsPath.Dispose();
				MyBorderStyle.Dispose();
			}

			base.Dispose(disposing);
		}

		public void DoRefresh()
		{
			if(Parent != null)
				Parent.DoRefresh();
		}

		/// <summary>
		/// Same as DoRefresh() but hands the area to repaint on to Parent.
		/// </summary>
		public void DoRefresh(Rectangle RefreshRactangle)
		{
			if(Parent != null)
				Parent.DoRefresh(RefreshRactangle);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// True only when every sub-style reports IsDefault and each plain field still holds its
		/// declared starting value; Text is covered through PTextStyle.
		/// </summary>
		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return PBackgroundStyle.IsDefault && PForegroundImageStyle.IsDefault && PTextStyle.IsDefault && PStateStyles.IsDefault &&
					PVisualStyle == EditorButtonVisualStyles.Office2007 && PEnableThemes && PBorderType == BorderTypes.Solid && PBorderColor == SystemColors.ActiveCaption &&
					POffice2003Scheme == Office2003Schemes.ButtonBar && POffice2007Scheme == Office2007Schemes.ModernBlue && PCursor == Cursors.Default && PBorderSmoothingMode == SmoothingModes.Default;
			}
		}

		/// <summary>
		/// Kept in PTextStyle rather than in a field of its own, so assigning a new TextStyle also
		/// changes Text; this setter calls no DoRefresh itself.
		/// </summary>
		[Description("Indicates the Text of the button."), Category("Appearance"), Localizable(true), EditorAttribute(typeof(MultilineStringEditor), typeof(UITypeEditor)), DefaultValue("")]
		public string Text
		{
			get
			{
				return PTextStyle.Text;
			}
			set
			{
				PTextStyle.Text = value;
			}
		}

		[Description("Indicates the BackgroundStyle of the button."), Category("Appearance")]
		public PaintStyle BackgroundStyle
		{
			get
			{
				return PBackgroundStyle;
			}
			set
			{
				// The new object's Parent is pointed at this button so its later changes refresh
				// it; a null value throws NullReferenceException on that assignment, and the other
				// style setters below follow the same pattern.
				PBackgroundStyle = value;
				PBackgroundStyle.Parent = this;
				DoRefresh();
			}
		}

		/// <summary>
		/// Designer serialization hook: the style is written to code only when it differs from its
		/// defaults.
		/// </summary>
		public bool ShouldSerializeBackgroundStyle()
		{
			return !PBackgroundStyle.IsDefault;
		}

		[Description("Indicates the ForegroundImageStyle of the button."), Category("Appearance")]
		public ForegroundImageStyle ForegroundImageStyle
		{
			get
			{
				return PForegroundImageStyle;
			}
			set
			{
				PForegroundImageStyle = value;
				PForegroundImageStyle.Parent = this;
				DoRefresh();
			}
		}

		public bool ShouldSerializeForegroundImageStyle()
		{
			return !PForegroundImageStyle.IsDefault;
		}

		[Description("Indicates the TextStyle of the button."), Category("Appearance")]
		public TextStyle TextStyle
		{
			get
			{
				return PTextStyle;
			}
			set
			{
				PTextStyle = value;
				PTextStyle.Parent = this;
				DoRefresh();
			}
		}

		public bool ShouldSerializeTextStyle()
		{
			return !PTextStyle.IsDefault;
		}

		[Description("Indicates the type of the Border to be drawn around the button."), Category("Appearance"), DefaultValue(BorderTypes.Solid)]
		public BorderTypes BorderType
		{
			get
			{
				return PBorderType;
			}
			set
			{
				// None is ignored: the setter returns without storing or refreshing, so BorderType
				// can only move between the other values.
				if(value == BorderTypes.None)
					return;
				PBorderType = value;
				DoRefresh();
			}
		}

		[Description("Indicates the Visual Style of the button."), Category("Appearance"), DefaultValue(EditorButtonVisualStyles.Office2007)]
		public EditorButtonVisualStyles VisualStyle
		{
			get
			{
				return PVisualStyle;
			}
			set
			{
				PVisualStyle = value;
				DoRefresh();
			}
		}

		[Description("Causes the button to be drawn themed on supported environments."), Category("Appearance"), DefaultValue(true)]
		public bool EnableThemes
		{
			get
			{
				return PEnableThemes;
			}
			set
			{
				PEnableThemes = value;
				DoRefresh();
			}
		}

		[Description("Indicates the Color of the Border to be drawn."), Category("Appearance")]
		public Color BorderColor
		{
			get
			{
				return PBorderColor;
			}
			set
			{
				PBorderColor = value;
				DoRefresh();
			}
		}

		/// <summary>
		/// Pairs with ResetBorderColor in place of a DefaultValue attribute, since
		/// SystemColors.ActiveCaption is not a constant an attribute can hold.
		/// </summary>
		public bool ShouldSerializeBorderColor()
		{
			return !PBorderColor.Equals(SystemColors.ActiveCaption);
		}

		/// <summary>
		/// Goes through the property so the reset also triggers a refresh.
		/// </summary>
		public void ResetBorderColor()
		{
			this.BorderColor = SystemColors.ActiveCaption;
		}

		[Description("Indicates the StateStyles of the button."), Category("Appearance")]
		public EditorButtonStateStyles StateStyles
		{
			get
			{
				return PStateStyles;
			}
			set
			{
				PStateStyles = value;
				PStateStyles.Parent = this;
				DoRefresh();
			}
		}

		public bool ShouldSerializeStateStyles()
		{
			return !PStateStyles.IsDefault;
		}

		[Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003."), Category("Appearance"), DefaultValue(Office2003Schemes.ButtonBar)]
		public Office2003Schemes Office2003Scheme
		{
			get
			{
				return POffice2003Scheme;
			}
			set
			{
				POffice2003Scheme = value;
				DoRefresh();
			}
		}

		[Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2003."), Category("Appearance"), DefaultValue(Office2007Schemes.ModernBlue)]
		public Office2007Schemes Office2007Scheme
		{
			get
			{
				return POffice2007Scheme;
			}
			set
			{
				POffice2007Scheme = value;
				DoRefresh();
			}
		}

		[Description("The cursor that appears when mouse passes over the Button."), Category("Appearance")]
		public Cursor Cursor
		{
			get
			{
				return PCursor;
			}
			set
			{
				PCursor = value;
				DoRefresh();
			}
		}

		public bool ShouldSerializeCursor()
		{
			// Compared with Equals against Cursors.Default, so any other cursor is serialized.
			return !PCursor.Equals(Cursors.Default);
		}

		public void ResetCursor()
		{
			this.Cursor = Cursors.Default;
		}

		[Description("Indicates the SmoothingMode to be used while the border is being drawn."), Category("Appearance"), DefaultValue(SmoothingModes.Default)]
		public SmoothingModes BorderSmoothingMode
		{
			get
			{
				return PBorderSmoothingMode;
			}
			set
			{
				PBorderSmoothingMode = value;
				DoRefresh();
			}
		}

		#endregion

		#region Misc Methods

		/// <summary>
		/// Only System, Custom and Office2003 have a branch; for any other value, the Office2007
		/// default included, this method draws nothing.
		/// </summary>
		protected void DrawStandardButton(Graphics MyGraphics, RightToLeft MyRightToLeft)
		{
			switch(PVisualStyle)
			{
				case EditorButtonVisualStyles.System:
					DrawSystemStandardButton(MyGraphics, MyRightToLeft);
					break;

				case EditorButtonVisualStyles.Custom:
				case EditorButtonVisualStyles.Office2003:
					DrawStandardStandardButton(MyGraphics, MyRightToLeft);
					break;
			}
		}

		protected void DrawSystemStandardButton(Graphics MyGraphics, RightToLeft MyRightToLeft)
		{
			// Draw Style
			if(PEnableThemes && VisualStyleRenderer.IsSupported)
			{
				// Visual styles must also be enabled for this application's client area; with them
				// off the classic drawing is used even where themes are supported.
				if (Application.VisualStyleState == VisualStyleState.ClientAndNonClientAreasEnabled || Application.VisualStyleState == VisualStyleState.ClientAreaEnabled)
				{
					VisualStyleRenderer MyVisualStyleRenderer = null;
					// Focus maps to the Normal part like Default; only Hover, Pressed and Disabled
					// change the themed part.
					switch(MyControlState)
					{
						case ControlStates.Default:
							MyVisualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);
							break;
						case ControlStates.Disabled:
							MyVisualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Disabled);
							break;
						case ControlStates.Focus:
							MyVisualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);
							break;
						case ControlStates.Hover:
							MyVisualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Hot);
							break;
						case ControlStates.Pressed:
							MyVisualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Pressed);
							break;
					}

					MyVisualStyleRenderer.DrawBackground(MyGraphics, MyButtonRectangle);
				}
				else
				{
					// The classic face skips the two leftmost columns: a button at (10,0) sized
					// 18x20 gets a face at (12,0) sized 16x20, so its right edge stays at 28.
					Rectangle MyRectangle = new Rectangle(MyButtonRectangle.Left + 2, MyButtonRectangle.Top, MyButtonRectangle.Width - 2, MyButtonRectangle.Height);
					MyGraphics.FillRectangle(SystemBrushes.Control, MyRectangle);
					switch(MyControlState)
					{
						case ControlStates.Default:
						case ControlStates.Focus:
						case ControlStates.Hover:
							ControlPaint.DrawButton(MyGraphics, MyRectangle, ButtonState.Normal);
							break;
						case ControlStates.Disabled:
							ControlPaint.DrawButton(MyGraphics, MyRectangle, ButtonState.Inactive);
							break;
						case ControlStates.Pressed:
							ControlPaint.DrawButton(MyGraphics, MyRectangle, ButtonState.Pushed);
							break;
					}
				}
			}
			else
			{
				Rectangle MyRectangle = new Rectangle(MyButtonRectangle.Left + 2, MyButtonRectangle.Top, MyButtonRectangle.Width - 2, MyButtonRectangle.Height);
				MyGraphics.FillRectangle(SystemBrushes.Control, MyRectangle);
				switch(MyControlState)
				{
					case ControlStates.Default:
					case ControlStates.Focus:
					case ControlStates.Hover:
						ControlPaint.DrawButton(MyGraphics, MyRectangle, ButtonState.Normal);
						break;
					case ControlStates.Disabled:
						ControlPaint.DrawButton(MyGraphics, MyRectangle, ButtonState.Inactive);
						break;
					case ControlStates.Pressed:
						ControlPaint.DrawButton(MyGraphics, MyRectangle, ButtonState.Pushed);
						break;
				}
			}

			// Prepare For Data
			Rectangle MyDrawingRectangle = MyButtonRectangle;
			// Content is kept 3 pixels inside each edge: a 20x16 button at (0,0) paints image and
			// text in (3,3) sized 14x10.
			MyDrawingRectangle.Inflate(-3, -3);
			// The state updates below receive these Clone results rather than the stored style
			// fields.
			TextStyle MyTextStyle = (TextStyle) PTextStyle.Clone();
			ForegroundImageStyle MyForegroundImageStyle = (ForegroundImageStyle) PForegroundImageStyle.Clone();

			// Focus has no case, so it paints like Default without overrides.
			switch(MyControlState)
			{
				case ControlStates.Disabled:
					this.PStateStyles.DisabledStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
					this.PStateStyles.DisabledStyle.UpdateTextStyle(MyTextStyle);
					break;
				case ControlStates.Hover:
					this.PStateStyles.HoverStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
					this.PStateStyles.HoverStyle.UpdateTextStyle(MyTextStyle);
					break;
				case ControlStates.Pressed:
					this.PStateStyles.PressedStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
					this.PStateStyles.PressedStyle.UpdateTextStyle(MyTextStyle);
					break;
				case ControlStates.Default:
					break;
			}

			// The image is painted before the text, so text draws over it where they overlap.
			MyForegroundImageStyle.Paint(MyGraphics, MyDrawingRectangle, MyRightToLeft);
			MyTextStyle.Paint(MyGraphics, MyDrawingRectangle, MyRightToLeft);
		}

		/// <summary>
		/// Custom and Office2003 path: builds a border from the template plus the border
		/// properties, applies the state's overrides to all four cloned styles, paints background
		/// and border, then image and text inside the border's inner rectangle.
		/// </summary>
		private void DrawStandardStandardButton(Graphics MyGraphics, RightToLeft MyRightToLeft)
		{
			// Prepare For Data
			PaintStyle MyPaintStyle = (PaintStyle) PBackgroundStyle.Clone();
			BorderStyle MyBorderStyle = (BorderStyle) this.MyBorderStyle.Clone();
			MyBorderStyle.SolidColor = PBorderColor;
			MyBorderStyle.BorderType = PBorderType;
			MyBorderStyle.SmoothingMode = PBorderSmoothingMode;
			TextStyle MyTextStyle = (TextStyle) PTextStyle.Clone();
			ForegroundImageStyle MyForegroundImageStyle = (ForegroundImageStyle) PForegroundImageStyle.Clone();

			switch(MyControlState)
			{
				case ControlStates.Disabled:
					this.PStateStyles.DisabledStyle.UpdateBorderStyle(MyBorderStyle);
					// Only the Disabled state passes the extra true argument to the image and text
					// updates.
					this.PStateStyles.DisabledStyle.UpdateForegroundImageStyle(MyForegroundImageStyle, true);
					this.PStateStyles.DisabledStyle.UpdatePaintStyle(MyPaintStyle);
					this.PStateStyles.DisabledStyle.UpdateTextStyle(MyTextStyle, true);
					break;
				case ControlStates.Hover:
					this.PStateStyles.HoverStyle.UpdateBorderStyle(MyBorderStyle);
					this.PStateStyles.HoverStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
					this.PStateStyles.HoverStyle.UpdatePaintStyle(MyPaintStyle);
					this.PStateStyles.HoverStyle.UpdateTextStyle(MyTextStyle);
					break;
				case ControlStates.Pressed:
					this.PStateStyles.PressedStyle.UpdateBorderStyle(MyBorderStyle);
					this.PStateStyles.PressedStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
					this.PStateStyles.PressedStyle.UpdatePaintStyle(MyPaintStyle);
					this.PStateStyles.PressedStyle.UpdateTextStyle(MyTextStyle);
					break;
				case ControlStates.Default:
					break;
			}

			DrawStandardStandardButtonBackground(MyGraphics, this.MyButtonRectangle, this.MyInnerRectangle, MyBorderStyle, MyPaintStyle, this.MyControlState);
			MyForegroundImageStyle.Paint(MyGraphics, MyBorderStyle.GetInnerRectangle(this.MyButtonRectangle, this.MyInnerRectangle), MyRightToLeft);
			MyTextStyle.Paint(MyGraphics, MyBorderStyle.GetInnerRectangle(this.MyButtonRectangle, this.MyInnerRectangle), MyRightToLeft);
			// The old outline is disposed before being replaced; the new one uses origin (0,0), so
			// it describes the button in its own coordinates rather than the owner's.
			this.MyGraphicsPath.Dispose();
			this.MyGraphicsPath = MyBorderStyle.GetGraphicsPath(new Rectangle(0, 0, this.MyButtonRectangle.Width, this.MyButtonRectangle.Height));
		}

		/// <summary>
		/// Paints background and border off-screen and copies the result to MyDrawRectangle: the
		/// background goes into one bitmap, which becomes a TextureBrush that fills the inner path
		/// and paints the border into a second bitmap, and that bitmap is drawn unscaled.
		/// </summary>
		internal void DrawStandardStandardButtonBackground(Graphics MyGraphics, Rectangle MyDrawRectangle, Rectangle MyDistanceRectangle, BorderStyle MyDrawBorderStyle, PaintStyle MyDrawBackgroundStyle, ControlStates MyDrawControlState)
		{
			// One pixel larger than the rectangle in each direction so shapes reaching x = Width
			// or y = Height still fit: a 20x16 button gets 21x17 bitmaps.
			Bitmap MyBackgroundBitmap = new Bitmap(MyDrawRectangle.Width + 1, MyDrawRectangle.Height + 1);
			Bitmap MyResultBitmap = new Bitmap(MyDrawRectangle.Width + 1, MyDrawRectangle.Height + 1);

			Graphics MyBackgroundGraphics = Graphics.FromImage(MyBackgroundBitmap);
			Graphics MyResultGraphics = Graphics.FromImage(MyResultBitmap);

			// Built at origin (0,0) because all drawing here happens in bitmap coordinates;
			// MyDistanceRectangle is passed on unchanged.
			GraphicsPath InnerPath = MyDrawBorderStyle.GetGraphicsPath(new Rectangle(0, 0, MyDrawRectangle.Width, MyDrawRectangle.Height), MyDistanceRectangle);

			// Draw The Background
			if(PVisualStyle == EditorButtonVisualStyles.Office2003 && MyDrawBackgroundStyle.PaintType != PaintTypes.Transparent)
				MyDrawBackgroundStyle.PaintOffice2003(MyBackgroundGraphics, new Rectangle(0, 0, MyDrawRectangle.Width, MyDrawRectangle.Height), this.POffice2003Scheme, MyDrawControlState);
			else
				MyDrawBackgroundStyle.Paint(MyBackgroundGraphics, new Rectangle(0, 0, MyDrawRectangle.Width, MyDrawRectangle.Height));

			// The brush tiles the finished background from (0,0), so the fill and the border show
			// the background pixels at matching positions.
			TextureBrush MyTextureBrush = new TextureBrush(MyBackgroundBitmap);
			MyResultGraphics.FillPath(MyTextureBrush, InnerPath);
			MyDrawBorderStyle.Paint(MyResultGraphics, new Rectangle(0, 0, MyDrawRectangle.Width, MyDrawRectangle.Height), MyDistanceRectangle, MyTextureBrush, (PVisualStyle == EditorButtonVisualStyles.Office2003), Office2003BorderColors.ToolStripEnd);
			// Placing the bitmap at the rectangle's top-left converts from bitmap coordinates back
			// to the owner's.
			MyGraphics.DrawImageUnscaled(MyResultBitmap, MyDrawRectangle.Left, MyDrawRectangle.Top);

			InnerPath.Dispose();

			// The Graphics objects are released before the bitmaps they draw on.
			MyBackgroundGraphics.Dispose();
			MyResultGraphics.Dispose();

			MyBackgroundBitmap.Dispose();
			MyResultBitmap.Dispose();

			MyTextureBrush.Dispose();
		}

		#endregion
	}
}
