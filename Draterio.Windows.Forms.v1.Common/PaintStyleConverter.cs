/*
 * Lets the designer show PaintStyle as an expandable node and write it into generated code as a
 * call to its parameterless constructor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Draterio.Windows.Forms.v1.Common
{
	internal class PaintStyleConverter : ExpandableObjectConverter
	{
		#region Member Methods

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if(destType == typeof(InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			if(destType == typeof(InstanceDescriptor))
			{
				ConstructorInfo MyConstructor = typeof(PaintStyle).GetConstructor(Type.EmptyTypes);
				// isComplete is false, so the serializer still writes each property after
				// construction.
				return new InstanceDescriptor(MyConstructor, null, false);
			}

			if (destType == typeof(string))
			{
				// Empty text leaves the grid row blank; the details appear in the expanded child
				// properties.
				return "";
			}

			return base.ConvertTo(context, culture, value, destType);
		}

		#endregion
	}
}
