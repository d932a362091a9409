using System;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.Common.Properties
{
    /// <summary>
    /// Placeholder declared for the build; the design-time menus issue fills it.
    /// </summary>
    internal static class Resources
    {
        internal static string KRichToolTip_CoolBlue { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_SoftXP { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_BurningRed { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_IceBlue { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_LiveGreen { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_Office2003 { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_Office2007ModernBlue { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_Office2007ClassicBlue { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_Office2007ModernSilver { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_Office2007ClassicSilver { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_Office2007ModernBlack { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_Office2007ClassicBlack { get { throw new NotImplementedException(); } }
        internal static string KRichToolTip_System { get { throw new NotImplementedException(); } }
        internal static Bitmap Style16 { get { throw new NotImplementedException(); } }
        internal static Bitmap SingleStyle16 { get { throw new NotImplementedException(); } }
    }
}
