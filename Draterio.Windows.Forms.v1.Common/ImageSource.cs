/*
 * Describes where a control gets an image: either an Image set directly, or an ImageList together
 * with an index or key that picks from it. GetImage resolves these in a fixed order. HasImage
 * repeats the same checks without fetching, so the two must change together. Every setter calls
 * DoRefresh, which forwards to the owning Parent when one is attached.
 */
#region Using directives

using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Design;

#endregion

namespace Draterio.Windows.Forms.v1.Common
{
	[Serializable()]	
	[TypeConverter(typeof(ImageSourceConverter))]
	public class ImageSource : IRefreshable,IDefault
	{
		#region Private Fields
		private Image PImage=null;
		private ImageList PImageList=null;
		/// <summary>
		/// -1 means no index is chosen. IsDefault and the DefaultValue attribute both expect this
		/// value.
		/// </summary>
		private int PImageIndex=-1;
		private string PImageKey=string.Empty;
		internal IRefreshable Parent=null;
		#endregion

		#region Private Methods
		#endregion
	
		#region Constructors
		
		public ImageSource()
		{}
		
		public ImageSource(Image image)
		{
			this.PImage=image;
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

		#endregion
		
		#region Properties
		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				// A null ImageKey is not equal to string.Empty, so it makes the object
				// non-default.
				return ((PImage==null)&&(PImageList==null)&&(PImageIndex==-1)&&(PImageKey==string.Empty));
			}
		}

		[DefaultValue(null)]
		[Description("Indicates the Image to be used to draw.")]		
		public Image Image
		{
			get
			{
				return this.PImage;
			}
			set
			{
				this.PImage = value;
				this.DoRefresh();
			}
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(null)]
		[Description("Indicates the ImageList to be used to pick the Image.")]
		public ImageList ImageList
		{
			get 
			{
				return this.PImageList;
			}

			set
			{
				this.PImageList = value;
				this.DoRefresh();
			}
		}

		[DefaultValue(-1)]
		[Description("Indicates the Index of the Image to be picked up from the ImageList.")]
		[TypeConverterAttribute(typeof(System.Windows.Forms.ImageIndexConverter))]
		[Editor(typeof(ImageIndexUITypeEditor), typeof(UITypeEditor))]
		public int ImageIndex
		{
			get 
			{
				return this.PImageIndex;
			}

			set
			{
				this.PImageIndex = value;
				this.DoRefresh();
			}
		}

		[DefaultValue("")]
		[Description("Indicates the Key of the Image to be picked up from the ImageList.")]
		[TypeConverterAttribute(typeof(System.Windows.Forms.ImageKeyConverter))]
		[Editor(typeof(ImageKeyUITypeEditor), typeof(UITypeEditor))]
		public string ImageKey
		{
			get 
			{
				return this.PImageKey;
			}

			set
			{
				this.PImageKey = value;
				this.DoRefresh();
			}
		}

		internal Image GetImage()
		{
			// A directly set Image wins even when an ImageList is also set.
			if(PImage!=null)
			{
				return PImage;
			}
			else
			{
				if(PImageList!=null) 
				{
					// The index is used only when it lies inside the list. For example, ImageIndex
					// 5 with three images skips to the key lookup instead of throwing.
					if((PImageIndex>-1)&&(PImageList.Images.Count>PImageIndex))
					{
						return PImageList.Images[PImageIndex];
					}
					else
					{
						// Also reached when the index is -1, so the key is the fallback whenever
						// there is no usable index.
						if(PImageList.Images.ContainsKey(PImageKey))
						{
							return PImageList.Images[PImageKey];
						}
						else
						{
							return null;
						}
					}
				}
				else
				{
					return null;
				}
			}
		}

		internal bool HasImage
		{
			get
			{
				if(PImage!=null)
				{
					return true;
				}
				else
				{
					if(PImageList!=null)
					{
						// Same checks, in the same order, as GetImage, so both answer from the
						// same source.
						if((PImageIndex>-1)&&(PImageList.Images.Count>PImageIndex))
						{
							return true;
						}
						else
						{
							if(PImageList.Images.ContainsKey(PImageKey))
							{
								return true;
							}
							else
							{
								return false;
							}
						}
					}
					else
					{
						return false;
					}
				}
			}
		}

		#endregion
	}
}
