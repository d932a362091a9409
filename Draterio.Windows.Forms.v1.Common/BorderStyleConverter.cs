/*
 * Lets the designer expand a BorderStyle in the property grid and write it into generated code as
 * a call to its parameterless constructor. Conversion to string gives empty text.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;


namespace Draterio.Windows.Forms.v1.Common
{
    internal class BorderStyleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                ConstructorInfo ctor = typeof(BorderStyle).GetConstructor(new Type[] { });
                // Passing isComplete false tells the serializer that the constructor alone does
                // not rebuild the object, so the object's properties are written as separate
                // statements.
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, null, false);
            }
            else if (destType == typeof(string))
            {
                return "";
            }

            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
