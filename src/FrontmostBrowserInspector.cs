using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Syviria;

/// <summary>
/// Reads the active tab's title of a browser's topmost window (the window title without the browser's own name),
/// so the perfect-preset checks can match it against the video sites they know.
/// </summary>
public sealed class FrontmostBrowserInspector
{
    private delegate bool EnumWindowsProc(nint hWnd, nint lParam);

    [DllImport("user32.dll")]
    private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, nint lParam);

    [DllImport("user32.dll")]
    private static extern bool IsWindowVisible(nint hWnd);

    [DllImport("user32.dll")]
    private static extern uint GetWindowThreadProcessId(nint hWnd, out uint lpdwProcessId);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetWindowText(nint hWnd, StringBuilder lpString, int nMaxCount);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetWindowTextLength(nint hWnd);

    // Process name → what the browser appends to the tab's title in its window title.
    private static readonly Dictionary<string, string> TitleSuffixes = new(StringComparer.OrdinalIgnoreCase)
    {
        ["chrome"] = " - Google Chrome",
        ["msedge"] = " - Microsoft\u200b Edge",
        ["firefox"] = " — Mozilla Firefox",
        ["brave"] = " - Brave",
        ["vivaldi"] = " - Vivaldi",
        ["opera"] = " - Opera",
        ["arc"] = "",
    };

    public static bool IsSupportedBrowser(string processName)
        => !string.IsNullOrEmpty(processName) && TitleSuffixes.ContainsKey(processName);

    /// <summary>
    /// The process name and active tab title of the browser's topmost visible window with a title, or null when
    /// the browser has none.
    /// </summary>
    public (string ProcessName, string Title)? TopmostBrowserActiveTabTitle(string browserProcessName)
    {
        if (!IsSupportedBrowser(browserProcessName))
        {
            return null;
        }

        var browserProcessIds = new HashSet<uint>();
        foreach (var process in Process.GetProcessesByName(browserProcessName))
        {
            browserProcessIds.Add((uint)process.Id);
            process.Dispose();
        }

        string windowTitle = null;
        // EnumWindows walks the top-level windows from the top of the z-order down.
        EnumWindows((hWnd, _) =>
        {
            GetWindowThreadProcessId(hWnd, out uint processId);
            if (!browserProcessIds.Contains(processId) || !IsWindowVisible(hWnd))
            {
                return true;
            }

            var length = GetWindowTextLength(hWnd);
            if (length <= 0)
            {
                return true;
            }

            var builder = new StringBuilder(length + 1);
            GetWindowText(hWnd, builder, builder.Capacity);
            windowTitle = builder.ToString();
            return false;
        }, 0);

        if (string.IsNullOrEmpty(windowTitle))
        {
            return null;
        }

        // A profile name may follow the browser's name; the tab's title is what comes before it.
        var suffix = TitleSuffixes[browserProcessName];
        var suffixAt = suffix.Length > 0 ? windowTitle.LastIndexOf(suffix, StringComparison.Ordinal) : -1;
        var title = suffixAt >= 0 ? windowTitle.Substring(0, suffixAt) : windowTitle;
        return (browserProcessName, title);
    }
}
