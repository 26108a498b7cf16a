/*
 * Enumerates the nine commands a tray menu item can trigger, from analysis to quitting.
 */
namespace Syviria
{
    public enum TrayMenuAction
    {
        AnalyzeCapturedText,
        AnalyzeSelectedText,
        AnalyzePreset,
        CreatePreset,
        EditPreset,
        History,
        Settings,
        SyviriaGuide,
        Quit,
    }
}
