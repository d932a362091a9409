namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Serializes EditorButtonStateStyles as a parameterless constructor call and shows "" in the property grid.
	/// </summary>
	internal class EditorButtonStateStylesConverter : StyleObjectConverter<EditorButtonStateStyles>
	{
	}
}
