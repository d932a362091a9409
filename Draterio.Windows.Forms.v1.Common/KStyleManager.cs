using System.ComponentModel;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Component type that licensed components refer to; it holds no members yet.
    /// </summary>
    public class KStyleManager : Component
    {
    }
}
