using System;
using System.IO;
using System.Text;

namespace Syviria.MeCab;

/// <summary>
/// Bit-packed unsigned 32-bit entry of the character property section.
/// Each entry holds five fields: category bitmask, default category id,
/// length, group flag and invoke flag.
/// </summary>
internal struct CharInfo
{
    /// <summary>
    /// Flags below are read by FromRawBits: bits 0..17 give a mask, so an entry may belong to
    /// several categories at once.
    /// </summary>
    public uint Type;          // bits 0..17: category bitmask
    public int  DefaultType;   // bits 18..25: default category id
    public int  Length;        // bits 26..29: max group/levels
    public bool Group;         // bit 30: invoke group
    public bool Invoke;        // bit 31: invoke per-char

    /// <summary>
    /// Example: raw 0x4C000005 gives Type 5, DefaultType 0, Length 3, Group true, Invoke false.
    /// </summary>
    public static CharInfo FromRawBits(uint raw) => new CharInfo
    {
        Type        = raw & 0x3FFFFu,
        DefaultType = (int)((raw >> 18) & 0xFFu),
        Length      = (int)((raw >> 26) & 0x0Fu),
        Group       = (raw & (1u << 30)) != 0,
        Invoke      = (raw & (1u << 31)) != 0,
    };

    /// <summary>
    /// True when the two category masks share at least one bit, not only when they are equal.
    /// </summary>
    public bool IsKindOf(CharInfo other) => (Type & other.Type) != 0;
}

/// <summary>
/// Loader and lookup table for the binary character property section.
///
/// File layout:
///   [ u32 LE: n_categories ]
///   [ n_categories × 32 byte ascii category names ]
///   [ 0xFFFF × u32 LE: bit-packed CharInfo for code points U+0000..U+FFFE ]
/// </summary>
internal class CharProperty
{
    private readonly string[] _categoryNames;
    private readonly CharInfo[] _charMap;

    private CharProperty(string[] categoryNames, CharInfo[] charMap)
    {
        _categoryNames = categoryNames;
        _charMap = charMap;
    }

    /// <summary>Load a binary char.def-style section from disk.</summary>
    public static CharProperty Load(string filePath)
    {
        byte[] data = File.ReadAllBytes(filePath);
        int offset = 0;

        uint nCategories = BitConverter.ToUInt32(data, offset);
        offset += 4;

        const int CATEGORY_NAME_SIZE = 32;
        var names = new string[(int)nCategories];
        // Each name slot is always 32 bytes wide: the name ends at the first NUL or at the slot
        // end, and offset moves a full slot either way.
        for (int i = 0; i < (int)nCategories; i++)
        {
            int start = offset;
            int p = start;
            while (p < start + CATEGORY_NAME_SIZE && data[p] != 0) p++;
            names[i] = Encoding.ASCII.GetString(data, start, p - start);
            offset += CATEGORY_NAME_SIZE;
        }

        // Entries cover U+0000..U+FFFE only, so a section with two categories is 4 + 64 + 262140
        // bytes.
        const int UCS2_ARRAY_SIZE = 0xFFFF;
        var map = new CharInfo[UCS2_ARRAY_SIZE];
        for (int cp = 0; cp < UCS2_ARRAY_SIZE; cp++)
        {
            uint raw = BitConverter.ToUInt32(data, offset);
            map[cp] = CharInfo.FromRawBits(raw);
            offset += 4;
        }

        return new CharProperty(names, map);
    }

    public CharInfo GetCharInfo(char c)
    {
        int idx = c;
        // U+FFFF indexes one past the table and takes this fallback, returning the entry of
        // U+0000.
        if (idx >= 0 && idx < _charMap.Length) return _charMap[idx];
        // Out-of-range → fall back to slot 0.
        return _charMap.Length > 0 ? _charMap[0] : default;
    }

    /// <summary>
    /// Ids outside the table yield the literal "DEFAULT", not the name at any index.
    /// </summary>
    public string GetCategoryName(int categoryId) =>
        categoryId >= 0 && categoryId < _categoryNames.Length
            ? _categoryNames[categoryId]
            : "DEFAULT";

    public int CategoryCount => _categoryNames.Length;
    /// <summary>
    /// Returns the stored array itself, so writes by callers change later GetCategoryName results.
    /// </summary>
    public string[] CategoryNames => _categoryNames;
}
