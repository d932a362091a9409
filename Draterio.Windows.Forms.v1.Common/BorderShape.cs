/*
 * Holds a shape for each of the four corners of a bordered control and passes every accepted
 * change up to an owning IRefreshable so the owner repaints. Each corner setter first asks
 * CheckParentState whether the new shape is allowed for the owner's border. A refused value is
 * dropped without a refresh. IsDefault reports whether all four corners are still Rectangle, which
 * matches the DefaultValue attributes on the corner properties.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace Draterio.Windows.Forms.v1.Common
{
	[Serializable]	
	[TypeConverter(typeof(BorderShapeConverter))]
	public class BorderShape : IRefreshable,IDefault
	{
		#region Private Fields
		private BorderShapes PTopLeft=BorderShapes.Rectangle;
		private BorderShapes PTopRight=BorderShapes.Rectangle;
		private BorderShapes PBottomLeft=BorderShapes.Rectangle;
		private BorderShapes PBottomRight=BorderShapes.Rectangle;
		/// <summary>
		/// Owner that receives refresh requests. While it is null the shape is detached, and both
		/// DoRefresh overloads do nothing.
		/// </summary>
		internal IRefreshable Parent=null;
		#endregion
	
		#region Private Methods
		
		#endregion

		#region Constructors

		public BorderShape(){}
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


		#endregion
		
		#region Properties
		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				// True only when all four corners equal Rectangle, so one non-rectangular corner
				// makes the whole object non-default.
				return ((PTopLeft==BorderShapes.Rectangle)&&(PTopRight==BorderShapes.Rectangle)
					&&(PBottomLeft==BorderShapes.Rectangle)&&(PBottomRight==BorderShapes.Rectangle));
			}
		}

		[DefaultValue(BorderShapes.Rectangle)] 
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("Indicates the shape of TopLeft corner of the control.")]
		public BorderShapes TopLeft
		{
			get
			{
				return PTopLeft;
			}
			set
			{
				// A refused shape leaves the old corner in place and skips the refresh, so the
				// property grid keeps showing the previous value.
				if(CheckParentState(value))
				{
					PTopLeft=value;
					this.DoRefresh();
				}
			}
		}

		[DefaultValue(BorderShapes.Rectangle)] 
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("Indicates the shape of TopRight corner of the control.")]
		public BorderShapes TopRight
		{
			get
			{
				return PTopRight;
			}
			set
			{
				if(CheckParentState(value))
				{
					PTopRight=value;
					this.DoRefresh();
				}
			}
		}

		[DefaultValue(BorderShapes.Rectangle)] 
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("Indicates the shape of BottomLeft corner of the control.")]
		public BorderShapes BottomLeft
		{
			get
			{
				return PBottomLeft;
			}
			set	
			{
				if(CheckParentState(value))
				{
					PBottomLeft=value;
					this.DoRefresh();
				}
			}
		}

		[DefaultValue(BorderShapes.Rectangle)] 
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("Indicates the shape of BottomRight corner of the control.")]
		public BorderShapes BottomRight
		{
			get
			{
				return PBottomRight;
			}
			set	
			{
				if(CheckParentState(value))
				{
					PBottomRight=value;
					this.DoRefresh();
				}
			}
		}

		private bool CheckParentState(BorderShapes MyBorderShape)
		{
			// Compares the owner's exact runtime type, so an owner derived from BorderStyle is not
			// checked. Rectangle is accepted for any owner.
			if ((Parent!=null)&&(Parent.GetType()==typeof(BorderStyle))&&(MyBorderShape!=BorderShapes.Rectangle))
			{
				// Non-rectangular corners are refused for the four 3D border types. For example,
				// setting TopLeft to any shape other than Rectangle while the owner's BorderType
				// is Inner3D returns false here.
				if((((BorderStyle)Parent).BorderType==BorderTypes.DoubleInner3D)||
					(((BorderStyle)Parent).BorderType==BorderTypes.DoubleOuter3D)||
					(((BorderStyle)Parent).BorderType==BorderTypes.Inner3D)||
					(((BorderStyle)Parent).BorderType==BorderTypes.Outer3D))
				{
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}
