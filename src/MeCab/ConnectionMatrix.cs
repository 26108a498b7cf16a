using System;
using System.IO;

namespace Syviria.MeCab;

/// <summary>
/// Loads the connection-cost matrix from the binary matrix.bin format.
/// Header: left_size (2 bytes LE), right_size (2 bytes LE). Body is a tightly
/// packed signed-16-bit matrix indexed by (rightContextOfLeftNode + left_size * leftContextOfRightNode);
/// we keep it as a flat <see cref="short"/>[] for random access during Viterbi.
/// </summary>
internal class ConnectionMatrix
{
    private readonly short[] _matrix;
    private readonly int _leftSize;
    private readonly int _rightSize;

    private ConnectionMatrix(short[] matrix, int leftSize, int rightSize)
    {
        _matrix = matrix;
        _leftSize = leftSize;
        _rightSize = rightSize;
    }

    /// <summary>Load the binary connection matrix. Throws on missing or truncated file.</summary>
    public static ConnectionMatrix Load(string filePath)
    {
        byte[] data = File.ReadAllBytes(filePath);
        if (data.Length < 4)
            throw new InvalidDataException("Matrix file too small: " + filePath);

        ushort leftSize = BitConverter.ToUInt16(data, 0);
        ushort rightSize = BitConverter.ToUInt16(data, 2);

        // Example: left_size 3 and right_size 2 give 6 entries, so 4 + 12 = 16 bytes are required;
        // trailing bytes beyond that are ignored.
        int totalEntries = leftSize * rightSize;
        int expectedBytes = 4 + totalEntries * 2;
        if (data.Length < expectedBytes)
            throw new InvalidDataException(
                $"Matrix file truncated: expected {expectedBytes} bytes, got {data.Length}");

        var matrix = new short[totalEntries];
        // Copies raw bytes, so entries take the machine's byte order, the same as the BitConverter
        // reads of the header.
        Buffer.BlockCopy(data, 4, matrix, 0, totalEntries * 2);

        return new ConnectionMatrix(matrix, leftSize, rightSize);
    }

    /// <summary>
    /// Cost contribution of joining a left-context node (its right_context_id)
    /// with a right-context node (its left_context_id). Lower is better in the
    /// Viterbi search; an out-of-range pair costs 0.
    /// </summary>
    public int Cost(ushort rightContextOfLeftNode, ushort leftContextOfRightNode)
    {
        // Example: leftSize 3, right context 1 and left context 1 give index 1 + 3 * 1 = 4.
        int idx = rightContextOfLeftNode + _leftSize * leftContextOfRightNode;
        // Any pair whose index lands outside the matrix adds nothing to the path cost.
        if (idx < 0 || idx >= _matrix.Length) return 0;
        return _matrix[idx];
    }
}
