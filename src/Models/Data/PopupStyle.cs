/*
 * Defines the two color styles a popup can be shown in.
 */
namespace Syviria
{
    public enum PopupStyle
    {
        Blue,
        Black,
    }
}
