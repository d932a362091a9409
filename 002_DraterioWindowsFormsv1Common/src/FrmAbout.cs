using System;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Placeholder declared for the build; the licensing issue fills it.
    /// </summary>
    internal class FrmAbout : Form
    {
        public FrmAbout() { throw new NotImplementedException(); }
    }
}
