namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Where a theme property was found; the values follow the native PROPERTYORIGIN order.
    /// </summary>
    internal enum XPPropertyOrigin
    {
        State = 0,
        Part = 1,
        Class = 2,
        Global = 3,
        NotFound = 4,
    }
}
