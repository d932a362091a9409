/*
 * Exposes one read-only bool, IsDefault, for implementers to report.
 */
namespace Draterio.Windows.Forms.v1.Common
{
    public interface IDefault
    {
        bool IsDefault { get; }
    }
}
