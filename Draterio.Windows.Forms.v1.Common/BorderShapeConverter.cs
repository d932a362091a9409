namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Serializes BorderShape as a parameterless constructor call and shows "" in the property grid.
	/// </summary>
	internal class BorderShapeConverter : StyleObjectConverter<BorderShape>
	{
	}
}
