/*
 * Returns each KRichToolTip preset as the full text of an embedded XML resource, read again on
 * every get, and makes two 16 by 16 bitmaps. The preset properties differ only in the name they
 * hand to GetPreset, which builds the manifest resource name from this class's namespace.
 */
using System.Drawing;
using System.IO;

namespace Draterio.Windows.Forms.v1.Common.Properties
{
    /// <summary>
    /// The KRichToolTip style presets, XML files embedded beside this class, and the quick access
    /// menu images (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        internal static string KRichToolTip_CoolBlue { get { return GetPreset("KRichToolTip_CoolBlue"); } }
        internal static string KRichToolTip_SoftXP { get { return GetPreset("KRichToolTip_SoftXP"); } }
        internal static string KRichToolTip_BurningRed { get { return GetPreset("KRichToolTip_BurningRed"); } }
        internal static string KRichToolTip_IceBlue { get { return GetPreset("KRichToolTip_IceBlue"); } }
        internal static string KRichToolTip_LiveGreen { get { return GetPreset("KRichToolTip_LiveGreen"); } }
        internal static string KRichToolTip_Office2003 { get { return GetPreset("KRichToolTip_Office2003"); } }
        internal static string KRichToolTip_Office2007ModernBlue { get { return GetPreset("KRichToolTip_Office2007ModernBlue"); } }
        internal static string KRichToolTip_Office2007ClassicBlue { get { return GetPreset("KRichToolTip_Office2007ClassicBlue"); } }
        internal static string KRichToolTip_Office2007ModernSilver { get { return GetPreset("KRichToolTip_Office2007ModernSilver"); } }
        internal static string KRichToolTip_Office2007ClassicSilver { get { return GetPreset("KRichToolTip_Office2007ClassicSilver"); } }
        internal static string KRichToolTip_Office2007ModernBlack { get { return GetPreset("KRichToolTip_Office2007ModernBlack"); } }
        internal static string KRichToolTip_Office2007ClassicBlack { get { return GetPreset("KRichToolTip_Office2007ClassicBlack"); } }
        internal static string KRichToolTip_System { get { return GetPreset("KRichToolTip_System"); } }
        /// <summary>
        /// Each get makes a new Bitmap that the caller owns and should dispose. A new 32-bit ARGB
        /// bitmap starts with every pixel zero, so it is fully transparent.
        /// </summary>
        internal static Bitmap Style16 { get { return new Bitmap(16, 16); } }
        internal static Bitmap SingleStyle16 { get { return new Bitmap(16, 16); } }

        private static string GetPreset(string MyName)
        {
            // For KRichToolTip_CoolBlue the name is
            // Draterio.Windows.Forms.v1.Common.Properties.KRichToolTip_CoolBlue.xml. With no
            // resource of that name the stream is null, and the StreamReader constructor throws
            // ArgumentNullException.
            using (Stream MyStream = typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources).Namespace + "." + MyName + ".xml"))
            using (StreamReader MyReader = new StreamReader(MyStream))
                return MyReader.ReadToEnd();
        }
    }
}
