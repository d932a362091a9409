using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Lets the designer serialize a style object of type T as a parameterless constructor call
	/// and shows an empty string in the property grid.
	/// </summary>
	internal class StyleObjectConverter<T> : ExpandableObjectConverter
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
				ConstructorInfo ctor = typeof(T).GetConstructor(Type.EmptyTypes);
				// The false flag makes the serializer also write each property after construction.
				return new InstanceDescriptor(ctor, null,false);
			}

			if (destType == typeof(string))
			{
				return(""); //string.Empty
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
