namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Serializes ImageSource as a parameterless constructor call and shows "" in the property grid.
	/// </summary>
	internal class ImageSourceConverter : StyleObjectConverter<ImageSource>
	{
	}
}
