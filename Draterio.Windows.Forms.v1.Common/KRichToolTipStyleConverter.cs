namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Serializes KRichToolTipStyle as a parameterless constructor call and shows "" in the property grid.
	/// </summary>
	internal class KRichToolTipStyleConverter : StyleObjectConverter<KRichToolTipStyle>
	{
	}
}
