/*
 * Declares two enums: ArrowDirections numbers four directions 0 to 3, and RoundedStyle assigns
 * explicit, non-consecutive values.
 */
namespace Draterio.Windows.Forms.v1.Common
{
    internal enum ArrowDirections
    {
        Left = 0,
        Up = 1,
        Right = 2,
        Down = 3,
    }

    enum RoundedStyle
    {
        None = 0,
        VerySmall = 2,
        Small = 3,
        Normal = 10,
        Large = 20,
    }
}
