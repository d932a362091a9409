/*
 * Declares four Flash overloads: none, amount and speed, a FlashParts value, or all three.
 */
namespace Draterio.Windows.Forms.v1.Common
{
    public interface IFlash
    {
        void Flash();
        void Flash(int flashAmount, int flashSpeed);
        void Flash(FlashParts flashPart);
        void Flash(int flashAmount, int flashSpeed, FlashParts flashPart);
    }
}
