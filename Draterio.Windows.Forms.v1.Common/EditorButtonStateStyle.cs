/*
 * Holds the overrides that one state of an editor button applies on top of the button's own
 * styles. Each Update method takes one of the button's styles and writes into it only the settings
 * that differ from their empty defaults here. A disabled state also gets grey text or a grey image
 * where no override is set. Clone gives the copy its own background style, parented to the copy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// What one state of an editor button paints differently. A setting left at its default (an
	/// empty colour, a null image, BorderType Inherit, a default BackgroundStyle) keeps the
	/// button's own.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(EditorButtonStateStyleConverter))]
	public class EditorButtonStateStyle : RefreshableStyle, IDefault, IDisposable, ICloneable
	{
		#region Private Fields

		private PaintStyle PBackgroundStyle = new PaintStyle();
		private BorderTypes PBorderType = BorderTypes.Inherit;
		private Color PBorderColor = Color.Empty;
		private Color PForeColor = Color.Empty;
		private Image PImage = null;

		#endregion

		#region Constructors

		public EditorButtonStateStyle()
		{
			PBackgroundStyle.Parent = this;
		}

		#endregion

		#region Public Methods

		public object Clone()
		{
			EditorButtonStateStyle MyClone = (EditorButtonStateStyle)CloneValues();
			// The background style is cloned, not shared, so editing the copy's background leaves
			// this one unchanged; the copy becomes its parent.
			MyClone.PBackgroundStyle = (PaintStyle)PBackgroundStyle.Clone();
			MyClone.PBackgroundStyle.Parent = MyClone;
			return MyClone;
		}

		public void Dispose()
		{
			PBackgroundStyle.Dispose();
		}

		internal void UpdateBorderStyle(BorderStyle MyBorderStyle)
		{
			// Inherit and an empty colour mean no override: BorderType Dash with an empty
			// BorderColor changes only the type and keeps the button's colour.
			if(PBorderType != BorderTypes.Inherit)
				MyBorderStyle.BorderType = PBorderType;
			if(!PBorderColor.IsEmpty)
				MyBorderStyle.SolidColor = PBorderColor;
		}

		internal void UpdatePaintStyle(PaintStyle MyPaintStyle)
		{
			// The background is handed over through CopyFrom as a whole once any of its settings
			// differs from its default, not one setting at a time.
			if(!PBackgroundStyle.IsDefault)
				MyPaintStyle.CopyFrom(PBackgroundStyle);
		}

		internal void UpdateTextStyle(TextStyle MyTextStyle)
		{
			UpdateTextStyle(MyTextStyle, false);
		}

		/// <summary>
		/// With MyDisabled, a text whose colour this state does not set is painted in GrayText.
		/// </summary>
		internal void UpdateTextStyle(TextStyle MyTextStyle, bool MyDisabled)
		{
			// A set ForeColor wins even when disabled; GrayText is used only when this state
			// leaves the colour empty.
			if(!PForeColor.IsEmpty)
				MyTextStyle.ForeColor = PForeColor;
			else if(MyDisabled)
				MyTextStyle.ForeColor = SystemColors.GrayText;
		}

		internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle)
		{
			UpdateForegroundImageStyle(MyForegroundImageStyle, false);
		}

		/// <summary>
		/// With MyDisabled, an image that this state does not set is painted grey.
		/// </summary>
		internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle, bool MyDisabled)
		{
			// A state image replaces the button's and is not greyed here; only when no image is
			// set does a disabled state grey the button's current one.
			if(PImage != null)
				MyForegroundImageStyle.Image = PImage;
			else if(MyDisabled)
			{
				// The flag alone changes nothing on screen until RefreshBitmap rebuilds the
				// painted bitmap, which is why both steps are needed.
				MyForegroundImageStyle.MyGrayed = true;
				MyForegroundImageStyle.RefreshBitmap();
			}
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				// Every override must be at its empty value, and the background style must report
				// its own IsDefault, for the state to count as default.
				return PBackgroundStyle.IsDefault && PBorderType == BorderTypes.Inherit && PBorderColor.IsEmpty && PForeColor.IsEmpty && PImage == null;
			}
		}

		[Category("Appearance"), Description("Indicates the BackgroundStyle of the state; a default one keeps the button's.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintStyle BackgroundStyle
		{
			get
			{
				return PBackgroundStyle;
			}
		}

		/// <summary>
		/// BackgroundStyle is read-only and serialized by content, so the designer asks here
		/// whether to write it at all.
		/// </summary>
		public bool ShouldSerializeBackgroundStyle()
		{
			return !PBackgroundStyle.IsDefault;
		}

		[Category("Appearance"), Description("Indicates the type of the border in the state; Inherit keeps the button's."), DefaultValue(BorderTypes.Inherit)]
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

		[Category("Appearance"), Description("Indicates the Color of the border in the state; empty keeps the button's."), DefaultValue(typeof(Color), "")]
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

		[Category("Appearance"), Description("Indicates the Color of the text in the state; empty keeps the button's."), DefaultValue(typeof(Color), "")]
		public Color ForeColor
		{
			get
			{
				return PForeColor;
			}
			set
			{
				PForeColor = value;
				DoRefresh();
			}
		}

		[Category("Appearance"), Description("Indicates the Image of the state; none keeps the button's."), DefaultValue(null)]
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

		#endregion
	}
}
