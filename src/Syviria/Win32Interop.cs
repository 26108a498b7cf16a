using System.Runtime.InteropServices;

namespace Syviria;

/// <summary>
/// Win32 calls for window subclass procedures (comctl32 SetWindowSubclass).
/// </summary>
internal static class Win32Interop
{
    [DllImport("comctl32.dll")]
    private static extern nint DefSubclassProc(nint hWnd, uint uMsg, nint wParam, nint lParam);

    /// <summary>
    /// Passes a message the subclass procedure does not handle on to the next procedure
    /// in the window's subclass chain.
    /// </summary>
    public static nint CallWindowProc(nint hWnd, uint msg, nint wParam, nint lParam, nint idSubclass, nint dwRefData)
    {
        return DefSubclassProc(hWnd, msg, wParam, lParam);
    }
}
