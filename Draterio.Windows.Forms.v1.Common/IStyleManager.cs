
/*
 * Exposes a settable KStyleManager so callers can read or replace a component's manager.
 */
namespace Draterio.Windows.Forms.v1.Common
{
    public interface IStyleManager
    {
        KStyleManager StyleManager { get; set; }
    }
}
