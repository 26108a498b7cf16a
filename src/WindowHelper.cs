using System.Runtime.InteropServices;
using Microsoft.UI.Xaml;
using WinRT.Interop;

namespace Syviria;

internal static class WindowHelper
{
    // Keyboard messages that WinUI may route through the system menu
    private const uint WM_SYSKEYDOWN = 0x0104;
    private const uint WM_SYSKEYUP = 0x0105;
    private const uint WM_SYSCOMMAND = 0x0112;

    // VK_MENU (Alt key) virtual key code
    private const int VK_MENU = 0x12;

    // SC_KEYMENU system command — triggered by Alt keyboard shortcuts
    private const int SC_KEYMENU = 0xF100;

    [DllImport("comctl32.dll")]
    private static extern bool SetWindowSubclass(
        nint hWnd,
        SubclassProcDelegate pfnSubclass,
        nuint uIdSubclass,
        nuint dwRefData);

    [DllImport("comctl32.dll")]
    internal static extern nint DefSubclassProc(
        nint hWnd,
        uint uMsg,
        nint wParam,
        nint lParam);

    private delegate nint SubclassProcDelegate(
        nint hWnd, uint uMsg, nint wParam, nint lParam,
        nuint uIdSubclass, nuint dwRefData);

    private static nint SubclassCallback(
        nint hWnd, uint uMsg, nint wParam, nint lParam,
        nuint uIdSubclass, nuint dwRefData)
    {
        // Suppress the Alt key transitions
        if (uMsg == WM_SYSKEYDOWN && wParam == VK_MENU)
            return nint.Zero;
        if (uMsg == WM_SYSKEYUP && wParam == VK_MENU)
            return nint.Zero;

        // Suppress keyboard shortcuts that trigger the system menu with Alt
        if (uMsg == WM_SYSCOMMAND && (wParam & 0xFFF0) == SC_KEYMENU)
            return nint.Zero;

        return DefSubclassProc(hWnd, uMsg, wParam, lParam);
    }

    /// <summary>
    /// Suppresses the system menu activation that happens
    /// when the Alt key is pressed in the window.
    /// </summary>
    public static void SuppressAltMenu(Window window)
    {
        var hwnd = WindowNative.GetWindowHandle(window);
        SetWindowSubclass(hwnd, _sharedSubclassProc, 0, 0);
    }

    // Static delegate reference to prevent garbage collection
    private static readonly SubclassProcDelegate _sharedSubclassProc = SubclassCallback;
}
