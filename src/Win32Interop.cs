namespace Syviria;

/// <summary>
/// Win32 calls for window subclass procedures (comctl32 SetWindowSubclass).
/// </summary>
internal static class Win32Interop
{
    /// <summary>
    /// Passes a message the subclass procedure does not handle on to the next procedure
    /// in the window's subclass chain.
    /// </summary>
    public static nint CallWindowProc(nint hWnd, uint msg, nint wParam, nint lParam, nint idSubclass, nint dwRefData)
    {
        return WindowHelper.DefSubclassProc(hWnd, msg, wParam, lParam);
    }
}
