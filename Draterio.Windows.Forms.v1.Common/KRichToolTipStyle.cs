/*
 * Holds the full look of a rich tool tip: background paint, border, background image, and a text
 * style and an image style for each of the header, middle and footer parts, plus the visual style
 * and the Office color schemes. The constructor makes this object the Parent of all nine
 * sub-styles. A change inside any of them therefore reaches DoRefresh here and is forwarded to
 * this object's own Parent. Each sub-style setter makes the new value a child of this object, and
 * the ShouldSerialize methods keep default parts out of designer code.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;

#endregion

namespace Draterio.Windows.Forms.v1.Common
{
	[Serializable]		
	[TypeConverter(typeof(KRichToolTipStyleConverter))]  
	public class KRichToolTipStyle : IRefreshable,IDefault,IDisposable, ICloneable
	{
		#region Protected Fields
		
		#region General Appearance Fields
		/// <summary>
		/// Owner to notify on change. It is null for a detached or freshly cloned style, which
		/// makes DoRefresh a no-op.
		/// </summary>
		internal IRefreshable Parent=null;

		/// <summary>
		/// Every sub-style is created up front, so the getters never return null on a new instance.
		/// </summary>
		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected BorderStyle PBorderStyle = new BorderStyle();
		protected BackgroundImageStyle PBackgroundImageStyle = new BackgroundImageStyle();
		protected TextStyle PHeaderTextStyle = new TextStyle();
		protected ForegroundImageStyle PHeaderImageStyle = new ForegroundImageStyle();
		protected TextStyle PMiddleTextStyle = new TextStyle();
		protected ForegroundImageStyle PMiddleImageStyle = new ForegroundImageStyle();
		protected TextStyle PFooterTextStyle = new TextStyle();
		protected ForegroundImageStyle PFooterImageStyle = new ForegroundImageStyle();
		/// <summary>
		/// The starting values of the three enum fields are repeated in IsDefault and in the
		/// DefaultValue attributes below. Changing one means changing all three.
		/// </summary>
		protected ControlVisualStyles PVisualStyle=ControlVisualStyles.Office2007;	

		#endregion

		#region Schems

		protected Office2003Schemes POffice2003Scheme = Office2003Schemes.ButtonBar;
		protected Office2007Schemes POffice2007Scheme = Office2007Schemes.ModernBlue;

		#endregion	

		#endregion

		#region Constructors

		public KRichToolTipStyle()
		{
			// Setting Parent here links the sub-styles to this instance. Without it, their changes
			// would not reach the owner.
			this.PBackgroundStyle.Parent = this;
			this.PBorderStyle.Parent = this;
			this.PBackgroundImageStyle.Parent = this;
			this.PHeaderTextStyle.Parent = this;
			this.PHeaderImageStyle.Parent = this;
			this.PMiddleTextStyle.Parent = this;
			this.PMiddleImageStyle.Parent = this;
			this.PFooterTextStyle.Parent = this;
			this.PFooterImageStyle.Parent = this;
		}

		#endregion		
	
		#region Public Methods

		public void DoRefresh()
		{
			// Only forwards to the owner; nothing is repainted here, so a style with no Parent has
			// no visible effect.
			if(Parent!=null)
			{
				Parent.DoRefresh();			
			}
		}

		public void DoRefresh(Rectangle RefreshRactangle)
		{
			if(Parent!=null)
			{
				Parent.DoRefresh(RefreshRactangle);			
			}
		}

		#endregion
		
		#region Properties

		#region Generic

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				// Must agree with the field initializers and DefaultValue attributes, so a fresh
				// instance is default and is not serialized.
				return ( (this.PBackgroundStyle.IsDefault)
					  && (this.PBorderStyle.IsDefault)
					  && (this.PBackgroundImageStyle.IsDefault) 
					  && (PHeaderTextStyle.IsDefault)
					  && (PHeaderImageStyle.IsDefault)
					  && (PMiddleTextStyle.IsDefault) 
					  && (PMiddleImageStyle.IsDefault)
					  && (PFooterTextStyle.IsDefault) 
					  && (PFooterImageStyle.IsDefault)		 
					  && (POffice2003Scheme == Office2003Schemes.ButtonBar)
					  && (POffice2007Scheme == Office2007Schemes.ModernBlue)
					  && (PVisualStyle == ControlVisualStyles.Office2007));
			}
		}

		#region IDisposable

		public void Dispose()
		{
			// Disposes only the nine sub-styles. The enum fields hold nothing to release, and
			// Parent is not disposed.
			PBackgroundStyle.Dispose(); 
			PBorderStyle.Dispose(); 
			PBackgroundImageStyle.Dispose();
			PHeaderTextStyle.Dispose(); 
			PHeaderImageStyle.Dispose(); 
			PMiddleTextStyle.Dispose(); 
			PMiddleImageStyle.Dispose(); 
			PFooterTextStyle.Dispose(); 
			PFooterImageStyle.Dispose();
		}

		#endregion

		#endregion Generic
		#region ICloneable Members

		public object Clone()
		{
			// The new instance already has its own default sub-styles. They are replaced below by
			// clones of this object's parts.
			KRichToolTipStyle stl = new KRichToolTipStyle();
			// Assigning through the properties rather than the fields makes each setter set the
			// clone as Parent of the copied part. Their DoRefresh calls do nothing, because the
			// clone has no Parent yet.
			stl.BackgroundImageStyle = (BackgroundImageStyle)this.PBackgroundImageStyle.Clone();
			stl.BackgroundStyle = (PaintStyle)this.PBackgroundStyle.Clone();
			stl.BorderStyle = (BorderStyle)this.PBorderStyle.Clone();
			stl.HeaderTextStyle = (TextStyle)this.PHeaderTextStyle.Clone();
			stl.HeaderImageStyle = (ForegroundImageStyle)this.PHeaderImageStyle.Clone();
			stl.MiddleTextStyle = (TextStyle)this.PMiddleTextStyle.Clone();
			stl.MiddleImageStyle = (ForegroundImageStyle)this.PMiddleImageStyle.Clone();
			stl.FooterTextStyle = (TextStyle)this.PFooterTextStyle.Clone();
			stl.FooterImageStyle = (ForegroundImageStyle)this.PFooterImageStyle.Clone();
			stl.Office2003Scheme = this.POffice2003Scheme;
			stl.Office2007Scheme = this.POffice2007Scheme;
			stl.VisualStyle = this.PVisualStyle;
			// The clone is returned detached. The caller must set its Parent for changes to reach
			// a control.
			return stl;
		}

		#endregion


		#region Colors
		#region Background

		/// <summary>
		/// Content visibility makes the designer write the sub-style's properties into the existing
		/// instance instead of assigning a new one.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the BackgroundStyle of the control.")]
		public PaintStyle BackgroundStyle
		{
			get
			{
				return this.PBackgroundStyle;
			}
			set
			{
				// The value must not be null, since the following line dereferences it.
				this.PBackgroundStyle = value;
				this.PBackgroundStyle.Parent = this;
				this.DoRefresh();
			}
		}
		/// <summary>
		/// The designer finds this method by name. Together with Content visibility, it means
		/// BackgroundStyle is written only after one of its values has changed.
		/// </summary>
		public bool ShouldSerializeBackgroundStyle() 
		{
			return !(this.PBackgroundStyle.IsDefault);
		}

		#endregion

		#region Border

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the BorderStyle of the control.")]
		public BorderStyle BorderStyle
		{
			get
			{
				return this.PBorderStyle;
			}
			set
			{
				this.PBorderStyle = value;
				this.PBorderStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeBorderStyle() 
		{
			return !(this.PBorderStyle.IsDefault);
		}

		#endregion

		#region Background Image

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the BackgroundImageStyle of the control.")]
		public BackgroundImageStyle BackgroundImageStyle
		{
			get
			{
				return PBackgroundImageStyle;
			}
			set
			{
				this.PBackgroundImageStyle = value;
				this.PBackgroundImageStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeBackgroundImageStyle() 
		{
			return !(this.PBackgroundImageStyle.IsDefault);
		}

		#endregion		
		#region Header
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the TextStyle of the Header part.")] 
		public TextStyle HeaderTextStyle
		{
			get
			{
				return PHeaderTextStyle;
			}
			set
			{
				// Same order as the other sub-style setters: store the value, make this object its
				// Parent, then refresh.
				PHeaderTextStyle=value;
				PHeaderTextStyle.Parent=this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeHeaderTextStyle() 
		{
			return !(this.PHeaderTextStyle.IsDefault);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the ImageStyle of the Header part.")]
		public ForegroundImageStyle HeaderImageStyle
		{
			get
			{
				return PHeaderImageStyle;
			}
			set
			{
				PHeaderImageStyle=value;
				PHeaderImageStyle.Parent=this; 
				DoRefresh();
			}
		}
		public bool ShouldSerializeHeaderImageStyle() 
		{
			return !(this.PHeaderImageStyle.IsDefault);
		}
		
		#endregion
		#region Middle

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the TextStyle of the Middle part.")] 
		public TextStyle MiddleTextStyle
		{
			get
			{
				return PMiddleTextStyle;
			}
			set
			{
				PMiddleTextStyle=value;
				PMiddleTextStyle.Parent=this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeMiddleTextStyle() 
		{
			return !(this.PMiddleTextStyle.IsDefault);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the ImageStyle of the Middle part.")]
		public ForegroundImageStyle MiddleImageStyle
		{
			get
			{
				return PMiddleImageStyle;
			}
			set
			{
				PMiddleImageStyle=value;
				PMiddleImageStyle.Parent=this; 
				DoRefresh();
			}
		}
		public bool ShouldSerializeMiddleImageStyle() 
		{
			return !(this.PMiddleImageStyle.IsDefault);
		}

		#endregion
		#region Footer
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the TextStyle of the Footer part.")] 
		public TextStyle FooterTextStyle
		{
			get
			{
				return PFooterTextStyle;
			}
			set
			{
				PFooterTextStyle=value;
				PFooterTextStyle.Parent=this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeFooterTextStyle() 
		{
			return !(this.PFooterTextStyle.IsDefault);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the ImageStyle of the Footer part.")]
		public ForegroundImageStyle FooterImageStyle
		{
			get
			{
				return PFooterImageStyle;
			}
			set
			{
				PFooterImageStyle=value;
				PFooterImageStyle.Parent=this; 
				DoRefresh();
			}
		}
		public bool ShouldSerializeFooterImageStyle() 
		{
			return !(this.PFooterImageStyle.IsDefault);
		}

		#endregion
		#endregion

        #region Office2003

        [DefaultValue(Office2003Schemes.ButtonBar)]
		[Category("Appearance")]
		[Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]	
		public Office2003Schemes Office2003Scheme
		{
			get
			{
				return POffice2003Scheme;
			}
			set
			{
				// Refreshes on every assignment, even when the value is unchanged.
				POffice2003Scheme = value;
				DoRefresh();
			}
		} 

        #endregion
		#region Office2007

		[DefaultValue(Office2007Schemes.ModernBlue)]
		[Category("Appearance")]
		[Description("Indicates the Office2007 Scheme to be used to draw the RichToolTip.")]	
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
        #endregion
		#region Visual Style

		[DefaultValue(ControlVisualStyles.Office2007)]
		[Category("Appearance")]
		[Description("Indicates the VisualStyle of the Control.")]	
		public ControlVisualStyles VisualStyle
		{
			get
			{
				return PVisualStyle;
			}
			set
			{
				// Only stores the value and asks the owner to repaint. This class does not itself
				// choose between Office2003Scheme and Office2007Scheme.
				PVisualStyle = value;
				DoRefresh();
			}
		}
		#endregion

		#endregion

	}
}
