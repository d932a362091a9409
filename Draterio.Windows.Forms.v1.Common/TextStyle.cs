using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// A text with the font, colour and alignment it is painted with. Right-to-left mirrors the
	/// horizontal alignment.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TextStyle : RefreshableStyle, IDefault, IDisposable, ICloneable
	{
		#region Private Fields

		private string PText = string.Empty;
		private Font PFont = Control.DefaultFont;
		private Color PForeColor = SystemColors.ControlText;
		private ContentAlignment PAlignment = ContentAlignment.MiddleCenter;

		#endregion

		#region Public Methods

		/// <summary>
		/// The font is shared, since a Font does not change.
		/// </summary>
		public object Clone()
		{
			return CloneValues();
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// The size the text takes on one line per line break, in the given graphics.
		/// </summary>
		public SizeF MeasureString(Graphics MyGraphics, RightToLeft MyRightToLeft)
		{
			using(StringFormat MyStringFormat = CreateStringFormat(MyRightToLeft))
				return MyGraphics.MeasureString(PText, PFont, PointF.Empty, MyStringFormat);
		}

		public void Paint(Graphics MyGraphics, Rectangle MyRectangle, RightToLeft MyRightToLeft)
		{
			if(PText.Length == 0)
				return;
			using(StringFormat MyStringFormat = CreateStringFormat(MyRightToLeft))
			using(SolidBrush MyBrush = new SolidBrush(PForeColor))
				MyGraphics.DrawString(PText, PFont, MyBrush, MyRectangle, MyStringFormat);
		}

		#endregion

		#region Private Methods

		private StringFormat CreateStringFormat(RightToLeft MyRightToLeft)
		{
			StringFormat MyStringFormat = new StringFormat();
			int MyColumn, MyRow;
			GetCell(PAlignment, MyRightToLeft, out MyColumn, out MyRow);
			MyStringFormat.Alignment = (StringAlignment)MyColumn;
			MyStringFormat.LineAlignment = (StringAlignment)MyRow;
			return MyStringFormat;
		}

		/// <summary>
		/// Column and row (0 near, 1 centre, 2 far) of an alignment; right-to-left swaps the
		/// columns.
		/// </summary>
		internal static void GetCell(ContentAlignment MyContentAlignment, RightToLeft MyRightToLeft, out int MyColumn, out int MyRow)
		{
			// One bit per cell: left 0x001, centre 0x002, right 0x004, moved four bits a row down.
			int MyAlignment = (int)MyContentAlignment;
			MyColumn = (MyAlignment & 0x111) != 0 ? 0 : (MyAlignment & 0x222) != 0 ? 1 : 2;
			MyRow = MyAlignment < 0x010 ? 0 : MyAlignment < 0x100 ? 1 : 2;
			if(MyRightToLeft == RightToLeft.Yes)
				MyColumn = 2 - MyColumn;
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return PText.Length == 0 && PFont.Equals(Control.DefaultFont) && PForeColor == SystemColors.ControlText && PAlignment == ContentAlignment.MiddleCenter;
			}
		}

		[Category("Appearance"), Description("Indicates the Text to be painted."), DefaultValue(""), Localizable(true)]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
		public string Text
		{
			get
			{
				return PText;
			}
			set
			{
				PText = value == null ? string.Empty : value;
				DoRefresh();
			}
		}

		[Category("Appearance"), Description("Indicates the Font of the text.")]
		public Font Font
		{
			get
			{
				return PFont;
			}
			set
			{
				PFont = value == null ? Control.DefaultFont : value;
				DoRefresh();
			}
		}

		public bool ShouldSerializeFont()
		{
			return !PFont.Equals(Control.DefaultFont);
		}

		public void ResetFont()
		{
			Font = Control.DefaultFont;
		}

		[Category("Appearance"), Description("Indicates the Color of the text.")]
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

		public bool ShouldSerializeForeColor()
		{
			return PForeColor != SystemColors.ControlText;
		}

		public void ResetForeColor()
		{
			ForeColor = SystemColors.ControlText;
		}

		[Category("Appearance"), Description("Indicates where the text lies in its area."), DefaultValue(ContentAlignment.MiddleCenter)]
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

		#endregion
	}
}
