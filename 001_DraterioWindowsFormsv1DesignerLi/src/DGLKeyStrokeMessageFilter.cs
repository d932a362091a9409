using System;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    /// <summary>
    /// Placeholder declared for the build; the designer issue fills it.
    /// </summary>
    internal class DGLKeyStrokeMessageFilter : IMessageFilter
    {
        public DGLKeyStrokeMessageFilter(DGLDesignSurface surface) { throw new NotImplementedException(); }
        public bool PreFilterMessage(ref Message m) { throw new NotImplementedException(); }
    }
}
