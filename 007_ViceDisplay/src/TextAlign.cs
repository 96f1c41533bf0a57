/*
 * Vertical text placement choices; Center is 0, the enum default.
 */
namespace ViceDisplay
{
    public enum TextAlign
    {
        Center = 0,
        Top = 1,
        Bottom = 2,
    }
}
