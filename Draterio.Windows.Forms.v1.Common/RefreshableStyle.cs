using System;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Base of the style objects: the owner that repaints, and DoRefresh, which passes a change up
	/// to it. The owner may be a component that cannot be serialized, so it is left out.
	/// </summary>
	[Serializable]
	public abstract class RefreshableStyle : IRefreshable
	{
		[NonSerialized]
		internal IRefreshable Parent = null;

		public void DoRefresh()
		{
			if(Parent != null)
				Parent.DoRefresh();
		}

		public void DoRefresh(Rectangle RefreshRactangle)
		{
			if(Parent != null)
				Parent.DoRefresh(RefreshRactangle);
		}

		/// <summary>
		/// A copy of every field without the owner; a style that holds other styles copies them
		/// itself.
		/// </summary>
		protected RefreshableStyle CloneValues()
		{
			RefreshableStyle MyClone = (RefreshableStyle)MemberwiseClone();
			MyClone.Parent = null;
			return MyClone;
		}
	}
}
