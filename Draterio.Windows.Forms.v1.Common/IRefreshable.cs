/*
 * Asks an implementer to refresh either fully or within a given rectangle.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.Common
{
    public interface IRefreshable
    {
        void DoRefresh();
        void DoRefresh(Rectangle RefreshRactangle);
    }
}
