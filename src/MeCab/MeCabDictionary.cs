using System;
using System.IO;

namespace Syviria.MeCab;

/// <summary>
/// Compiled-dictionary loader for the binary sys.dic layout: a fixed 72-byte
/// header, a double-array trie, the token table indexed by trie value, and a
/// blob of NUL-terminated UTF-8 feature strings.
/// </summary>
internal class MeCabDictionary
{
    private const uint DictionaryMagicId = 0xEF719FB7; // -277770377
    private const uint DicVersion = 102;

    private DoubleArrayTrie? _trie;
    private byte[]? _tokenData;
    private byte[]? _featureData;

    public uint Type { get; private set; }
    public uint LexSize { get; private set; }
    public uint LeftSize { get; private set; }
    public uint RightSize { get; private set; }
    public string Charset { get; private set; } = "";

    public static MeCabDictionary Load(string filePath)
    {
        var dic = new MeCabDictionary();

        byte[] data = File.ReadAllBytes(filePath);
        // The header is always 72 bytes; the sections follow it in order: trie, token table,
        // feature blob.
        if (data.Length < 72) // HEADER_SIZE
            throw new InvalidDataException("Dictionary file too small: " + filePath);

        uint magicId = BitConverter.ToUInt32(data, 0);
        uint dicVersion = BitConverter.ToUInt32(data, 4);
        dic.Type = BitConverter.ToUInt32(data, 8);
        dic.LexSize = BitConverter.ToUInt32(data, 12);
        dic.LeftSize = BitConverter.ToUInt32(data, 16);
        dic.RightSize = BitConverter.ToUInt32(data, 20);
        uint trieSize = BitConverter.ToUInt32(data, 24);
        uint transitionsSize = BitConverter.ToUInt32(data, 28);
        uint featureSize = BitConverter.ToUInt32(data, 32);
        // Charset occupies bytes 40..71 and ends at the first NUL or at the header end.
        var csStart = 40;
        var csEnd = csStart;
        while (csEnd < 72 && data[csEnd] != 0) csEnd++;
        dic.Charset = System.Text.Encoding.ASCII.GetString(data, csStart, csEnd - csStart);

        int offset = 72; // skip header
        // Trie (double array)
        dic._trie = new DoubleArrayTrie(data, offset, (int)trieSize);
        offset += (int)trieSize;

        // Token table
        dic._tokenData = new byte[(int)transitionsSize];
        Array.Copy(data, offset, dic._tokenData, 0, (int)transitionsSize);
        offset += (int)transitionsSize;

        // Feature strings
        dic._featureData = new byte[(int)featureSize];
        Array.Copy(data, offset, dic._featureData, 0, (int)featureSize);

        return dic;
    }

    /// <summary>
    /// Decode the tokens stored at a given trie value into <paramref name="buffer"/>.
    /// value = (token_index &lt;&lt; 8) | token_count.
    /// Returns the number of tokens written.
    /// </summary>
    public int GetTokens(int trieValue, Token[] buffer)
    {
        // Example: 0x1203 gives token index 18 and 3 tokens, starting at byte 18 * 16 = 288.
        int tokenIndex = trieValue >> 8;
        int count = trieValue & 0xFF;
        // Tokens beyond the buffer length are silently dropped, so the return value may be less
        // than the stored count.
        if (count > buffer.Length) count = buffer.Length;
        for (int i = 0; i < count; i++)
        {
            // Only the first 12 bytes of each 16-byte row are read.
            int p = (tokenIndex + i) * 16; // TOKEN_SIZE = 16
            buffer[i] = new Token
            {
                LeftContextId = BitConverter.ToUInt16(_tokenData!, p + 0),
                RightContextId = BitConverter.ToUInt16(_tokenData!, p + 2),
                PosId = BitConverter.ToUInt16(_tokenData!, p + 4),
                WordCost = BitConverter.ToInt16(_tokenData!, p + 6),
                FeatureOffset = BitConverter.ToUInt32(_tokenData!, p + 8),
            };
        }
        return count;
    }

    /// <summary>Read a NUL-terminated UTF-8 feature string at the given byte offset.</summary>
    public string GetFeature(uint offset)
    {
        // An offset past the blob returns an empty string; a string without a terminator runs to
        // the blob end.
        if (offset >= (uint)_featureData!.Length) return "";
        int end = (int)offset;
        while (end < _featureData.Length && _featureData[end] != 0) end++;
        return System.Text.Encoding.UTF8.GetString(_featureData, (int)offset, end - (int)offset);
    }

    public DoubleArrayTrie Trie => _trie!;

    /// <summary>
    /// Per-token row decoded from the token table, stored with a sixteen-byte
    /// stride: left_id, right_id, pos_id (each UInt16), word_cost (Int16, signed),
    /// then the feature-string offset (UInt32).
    /// </summary>
    internal struct Token
    {
        public ushort LeftContextId;
        public ushort RightContextId;
        public ushort PosId;
        public short WordCost;
        public uint FeatureOffset;
    }
}
