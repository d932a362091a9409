using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Placeholder declared for the build; the licensing issue fills it.
    /// </summary>
    internal class FrmLicenseInstall : Form
    {
        public License ShowDialog(string productName, Type controlType) { throw new NotImplementedException(); }
    }
}
