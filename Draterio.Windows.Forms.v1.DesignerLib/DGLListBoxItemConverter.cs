/*
 * Lets the Windows Forms designer serialize a DGLListBoxItem as a call to its parameterless
 * constructor, and shows the item in the property grid as an expandable node with empty text.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms.Design;
using Draterio.Windows.Forms.v1;

namespace Draterio.Windows.Forms.v1.DesignerLib {
#region DGLListBoxItemConverter
internal class DGLListBoxItemConverter : ExpandableObjectConverter {
  public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) {
    if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) return true;

    return base.CanConvertTo(context, destType);
  }

  public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType) {
    if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
      ConstructorInfo ci = typeof(DGLListBoxItem).GetConstructor(new Type[] { });
      // Passing false for completeness tells the code serializer that the constructor call alone
      // does not rebuild the item, so it also writes out the item's property values.
      return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, null, false);
    }
    else if (destType == typeof(string)) { return ""; } 

    return base.ConvertTo(context, culture, value, destType);
  }
}
#endregion

}
