using System.Runtime.InteropServices;

namespace Syviria;

/// <summary>
/// Converts Chinese text between Simplified (Hans) and Traditional (Hant) characters with the
/// system's own mapping (LCMapStringEx). Where the mapping fails, text stays as it is.
/// </summary>
public static class ChineseConverter
{
    private const uint LCMAP_SIMPLIFIED_CHINESE = 0x02000000;
    private const uint LCMAP_TRADITIONAL_CHINESE = 0x04000000;

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int LCMapStringEx(string lpLocaleName, uint dwMapFlags, string lpSrcStr, int cchSrc,
        [Out] char[]? lpDestStr, int cchDest, nint lpVersionInformation, nint lpReserved, nint sortHandle);

    /// <summary>Loads the mapping ahead of the first conversion.</summary>
    public static void Initialize()
    {
        HansToHant("汉");
    }

    public static string HansToHant(string text) => Map(text, LCMAP_TRADITIONAL_CHINESE);

    public static string HantToHans(string text) => Map(text, LCMAP_SIMPLIFIED_CHINESE);

    private static string Map(string text, uint flags)
    {
        if (string.IsNullOrEmpty(text)) return text;
        int length = LCMapStringEx("zh-CN", flags, text, text.Length, null, 0, 0, 0, 0);
        if (length <= 0) return text;
        var buffer = new char[length];
        length = LCMapStringEx("zh-CN", flags, text, text.Length, buffer, buffer.Length, 0, 0, 0);
        return length > 0 ? new string(buffer, 0, length) : text;
    }
}
