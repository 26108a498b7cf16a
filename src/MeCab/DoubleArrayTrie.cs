using System;

namespace Syviria.MeCab;

/// <summary>
/// Double-array trie. Stores base/check pairs as packed 8-byte entries.
/// </summary>
internal class DoubleArrayTrie
{
    private readonly int[] _base;
    private readonly uint[] _check;
    private readonly int _size;

    /// <summary>
    /// Construct from a region of the dictionary file. Each entry is
    /// base (Int32 LE) + check (UInt32 LE), 8 bytes total.
    /// </summary>
    public DoubleArrayTrie(byte[] data, int offset, int sizeInBytes)
    {
        // Trailing bytes past a multiple of 8 are dropped; the region must lie inside data or
        // BitConverter throws.
        _size = sizeInBytes / 8;
        _base = new int[_size];
        _check = new uint[_size];
        for (int i = 0; i < _size; i++)
        {
            int p = offset + i * 8;
            _base[i] = BitConverter.ToInt32(data, p);
            _check[i] = BitConverter.ToUInt32(data, p + 4);
        }
    }

    /// <summary>
    /// Read BASE[index]. Returns -1 for an out-of-range index.
    /// </summary>
    internal int GetBase(int index) =>
        index < 0 || index >= _size ? -1 : _base[index];

    /// <summary>
    /// Read CHECK[index]. Returns uint.MaxValue for an out-of-range index.
    /// </summary>
    internal uint GetCheck(int index) =>
        index < 0 || index >= _size ? uint.MaxValue : _check[index];

    /// <summary>Array size accessor (number of int32/uint32 pairs).</summary>
    internal int Size => _size;

    /// <summary>
    /// Children of a node sit at BASE + byte + 1 and are valid only when CHECK equals the parent's
    /// BASE value; a node's stored value sits at index BASE with the same CHECK.
    /// </summary>
    public int CommonPrefixSearch(
        byte[] key,
        int keyOffset,
        int keyLength,
        (int Id, int Length)[] results,
        int maxResults)
    {
        int count = 0;
        int nodePos = 0;
        uint unit = (uint)_base[nodePos];

        uint cand;
        // Value stored at the root (empty key), if any.
        cand = unit;
        // Hits beyond maxResults are dropped but the walk continues; results must have room for
        // maxResults entries.
        if (cand < _size && _check[(int)cand] == unit && count < maxResults)
        {
            results[count] = (_base[(int)cand], 0);
            count++;
        }

        for (int i = 0; i < keyLength; i++)
        {
            byte b = key[keyOffset + i];
            cand = unit + b + 1;                  // child(b)

            // The walk stops at the first byte with no child, so only prefixes along one path are
            // reported.
            if (cand >= _size || _check[(int)cand] != unit)
                return count;

            nodePos = (int)cand;
            unit = (uint)_base[nodePos];

            cand = unit;                          // value at this node, if any
            if (cand < _size && _check[(int)cand] == unit && count < maxResults)
            {
                int val = _base[(int)cand];
                // Negative values encode leaves as -(value + 1).
                if (val < 0) val = -val - 1;
                // Length is in key bytes, not characters.
                results[count] = (val, i + 1);
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Exact-match lookup. Returns the trie value if <paramref name="key"/>
    /// matches a full entry, or -1 when the key cannot be found.
    /// </summary>
    public int ExactMatchSearch(byte[] key, int keyOffset, int keyLength)
    {
        // An empty key skips the loop and returns the value stored at the root, if any.
        uint unit = (uint)_base[0];
        for (int i = 0; i < keyLength; i++)
        {
            byte b = key[keyOffset + i];
            uint cand = unit + b + 1;

            if (cand >= _size || _check[(int)cand] != unit)
                return -1;

            unit = (uint)_base[(int)cand];
        }

        uint termCand = unit;
        if (termCand < _size && _check[(int)termCand] == unit)
        {
            int val = _base[(int)termCand];
            // Negative values encode leaves as -(value + 1).
            if (val < 0) val = -val - 1;
            return val;
        }

        return -1;
    }
}
