using System.ComponentModel;
using System.Globalization;
using System.Xml;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Sets an object's properties from XML in the layout DGLDesigner saves: an Object element
    /// holding one Property element (Name, Value) per property, and an Object inside the Property
    /// for a nested style object.
    /// </summary>
    internal static class XmlSerializer
    {
        /// <summary>
        /// Reads the first Object element of the document onto the object.
        /// </summary>
        internal static void DeSerializeObjectFromXML(object MyObject, XmlDocument MyXmlDocument)
        {
            DeSerializeClassFromXml(MyObject, (XmlElement)MyXmlDocument.SelectSingleNode("//Object"), new CultureInfo("tr-TR", false));
        }

        private static void DeSerializeClassFromXml(object MyObject, XmlElement MyXmlElement, CultureInfo MyCultureInfo)
        {
            foreach (XmlNode MyNode in MyXmlElement.SelectNodes("Property"))
            {
                XmlElement MyPropertyElement = (XmlElement)MyNode;
                PropertyDescriptor MyPropertyDescriptor = TypeDescriptor.GetProperties(MyObject)[MyPropertyElement.GetAttribute("Name")];
                if (MyPropertyDescriptor == null)
                    continue;

                XmlElement MyChildElement = (XmlElement)MyPropertyElement.SelectSingleNode("Object");
                if (MyChildElement != null)
                    DeSerializeClassFromXml(MyPropertyDescriptor.GetValue(MyObject), MyChildElement, MyCultureInfo);
                else if (MyPropertyElement.HasAttribute("Value"))
                    MyPropertyDescriptor.SetValue(MyObject, MyPropertyDescriptor.Converter.ConvertFromString(null, MyCultureInfo, MyPropertyElement.GetAttribute("Value")));
            }
        }
    }
}
