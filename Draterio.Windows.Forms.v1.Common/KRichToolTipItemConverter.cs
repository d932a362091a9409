using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Lets the designer serialize KRichToolTipItem as a call to its eight-argument constructor
	/// carrying all of its values, and shows an empty string in the property grid.
	/// </summary>
	internal class KRichToolTipItemConverter: StyleObjectConverter<KRichToolTipItem>
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, 
			object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				KRichToolTipItem MyItem = (KRichToolTipItem)value;
				ConstructorInfo ctor = typeof(KRichToolTipItem).GetConstructor(new Type[] { typeof(string), typeof(Image), typeof(string), typeof(Image),
					typeof(string), typeof(Image), typeof(bool), typeof(bool) });
				// The true flag marks the descriptor as complete: the constructor carries every value.
				return new InstanceDescriptor(ctor, new object[] { MyItem.HeaderText, MyItem.HeaderImage.Image, MyItem.MiddleText, MyItem.MiddleImage.Image,
					MyItem.FooterText, MyItem.FooterImage.Image, MyItem.HeaderDividerVisible, MyItem.FooterDividerVisible }, true);
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
