using Draterio.Windows.Forms.v1.Office2007;
using Draterio.Windows.Forms.v1.Office2003;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Lets a component share a style manager.
    /// </summary>
    public interface IStyleManager
    {
        KStyleManager StyleManager { get; set; }
    }
}
