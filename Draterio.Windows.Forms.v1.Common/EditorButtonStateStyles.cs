/*
 * Groups the hover, disabled and pressed styles of an editor button. This object is the Parent of
 * each style, so a change in any of them travels through DoRefresh to this object's own Parent.
 * Each style is serialized only when it differs from its default, and Dispose disposes all three.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
#endregion

namespace Draterio.Windows.Forms.v1.Common
{
	[Serializable]	
	[TypeConverter(typeof(EditorButtonStateStylesConverter))]
	public class EditorButtonStateStyles : IRefreshable,IDisposable,IDefault
	{
		#region Private Fields
		private EditorButtonStateStyle PHoverStyle = new EditorButtonStateStyle();
		private EditorButtonStateStyle PDisabledStyle = new EditorButtonStateStyle();
		private EditorButtonStateStyle PPressedStyle = new EditorButtonStateStyle();
		internal IRefreshable Parent=null;	   

		#endregion
	
		#region Constructors

		public EditorButtonStateStyles()
		{
			// The Parent links are set here because field initializers cannot refer to this.
			this.PHoverStyle.Parent = this; 
			this.PDisabledStyle.Parent = this; 
			this.PPressedStyle.Parent = this; 
		}
		#endregion		

		#region Public Methods

		public void DoRefresh()
		{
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

		public void Dispose()
		{
			this.PHoverStyle.Dispose();
			this.PDisabledStyle.Dispose();
			this.PPressedStyle.Dispose();
		}

		#endregion
		
		#region Properties
		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				// Default only when all three state styles are default.
				return ((PHoverStyle.IsDefault)&&(PDisabledStyle.IsDefault)&&(PPressedStyle.IsDefault));
			}
		}
		[Description("Indicates the Style that will be applied when Hover.")]
		public EditorButtonStateStyle HoverStyle
		{
			get
			{
				return this.PHoverStyle;
			}
			set
			{
				// The value must not be null, since the next line dereferences it. The new style
				// is made a child of this object before the refresh.
				this.PHoverStyle = value;
				PHoverStyle.Parent=this;
				this.DoRefresh();
			}
		}
		/// <summary>
		/// The designer serializer finds this method by name. Returning false keeps an untouched
		/// HoverStyle out of the generated code.
		/// </summary>
		public bool ShouldSerializeHoverStyle() 
		{
			return !PHoverStyle.IsDefault;
		}


		[Description("Indicates the Style that will be applied when Disabled.")]
		public EditorButtonStateStyle DisabledStyle
		{
			get
			{
				return this.PDisabledStyle;
			}
			set
			{
				this.PDisabledStyle = value;
				PDisabledStyle.Parent=this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeDisabledStyle() 
		{
			return !PDisabledStyle.IsDefault;
		}

		[Description("Indicates the Style that will be applied when Pressed.")]
		public EditorButtonStateStyle PressedStyle
		{
			get
			{
				return this.PPressedStyle;
			}
			set
			{
				this.PPressedStyle = value;
				PPressedStyle.Parent=this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializePressedStyle() 
		{
			return !PPressedStyle.IsDefault;
		}
		#endregion
	}
}
