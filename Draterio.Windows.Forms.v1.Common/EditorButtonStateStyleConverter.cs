/*
 * Type converter for EditorButtonStateStyle: it shows the style as an expandable node in the
 * property grid and has the code serializer create it through its parameterless constructor.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Security;

using System.Windows.Forms;

#endregion

namespace Draterio.Windows.Forms.v1.Common

{
	internal class EditorButtonStateStyleConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, 
			object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				ConstructorInfo ctor = typeof(EditorButtonStateStyle).GetConstructor(Type.EmptyTypes);
				// With isComplete set to false, the descriptor only creates the instance, and the
				// serializer still writes the object's properties separately.
				return new InstanceDescriptor(ctor, null,false);
			}

			if (destType == typeof(string))
			{
				// An empty string leaves the collapsed node's text blank in the grid.
				return(""); //string.Empty
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
