using System.Xml;
using System.IO;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// This interface allows stylable components to save / load its properties to / from a xml file.
    /// </summary>
    public interface IXMLSerializable
    {
        /// <summary>
        /// Loads the options and settings from a text file.
        /// </summary>
        void LoadStyle(string fileName);

        /// <summary>
        /// Loads the options and settings from an XmlReader.
        /// </summary>
        void LoadStyle(XmlReader xmlReader);

        /// <summary>
        /// Loads the options and settings from a TextReader.
        /// </summary>
        void LoadStyle(TextReader textReader);

        /// <summary>
        /// Loads the options and settings from a Stream.
        /// </summary>
        void LoadStyle(Stream stream);

        /// <summary>
        /// Saves the options and settings to a text file.
        /// </summary>
        void SaveStyle(string fileName);

        /// <summary>
        /// Saves the options and settings to a Xml Writer.
        /// </summary>
        void SaveStyle(XmlWriter xmlWriter);

        /// <summary>
        /// Saves the options and settings to a TextWriter.
        /// </summary>
        void SaveStyle(TextWriter textWriter);

        /// <summary>
        /// Saves the options and settings to a Stream.
        /// </summary>
        void SaveStyle(Stream stream);
    }
}
