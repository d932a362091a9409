using System;
using System.Xml;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Placeholder declared for the build; the design-time menus issue fills it.
    /// </summary>
    internal static class XmlSerializer
    {
        internal static void DeSerializeObjectFromXML(object MyObject, XmlDocument MyXmlDocument) { throw new NotImplementedException(); }
    }
}
