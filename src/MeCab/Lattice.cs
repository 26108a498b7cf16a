using System;
using System.Collections.Generic;
using System.Text;

namespace Syviria.MeCab;

/// <summary>
/// Viterbi tokenizer: builds a lattice (BOS → at each character boundary: known +
/// unknown words → EOS), runs forward Viterbi to compute the best cost per node,
/// then returns the best path.
/// </summary>
/// <remarks>
/// Trie-search offsets and node positions are UTF-8 byte offsets.
/// </remarks>
internal class Lattice
{
    private readonly MeCabDictionary _sysDic;
    private readonly MeCabDictionary _unkDic;
    private readonly ConnectionMatrix _matrix;
    private readonly CharProperty _charProperty;

    private readonly Dictionary<string, int> _unkLookup;

    // Scratch buffers reused for trie searches and token decoding.
    private readonly (int Id, int Length)[] _searchBuffer = new (int, int)[512];
    private readonly MeCabDictionary.Token[] _tokenBuffer = new MeCabDictionary.Token[256];

    /// <summary>
    /// Constructs a lattice referring to the given dictionaries and connection matrix.
    /// Unknown-word lookups are pre-indexed by character category name so adding
    /// unknown candidates per character is O(1) in the lattice construction loop.
    /// </summary>
    public Lattice(
        MeCabDictionary sysDic,
        MeCabDictionary unkDic,
        ConnectionMatrix matrix,
        CharProperty charProperty)
    {
        _sysDic = sysDic;
        _unkDic = unkDic;
        _matrix = matrix;
        _charProperty = charProperty;

        _unkLookup = new Dictionary<string, int>();
        for (int i = 0; i < charProperty.CategoryCount; i++)
        {
            string name = charProperty.CategoryNames[i];
            byte[] nameBytes = Encoding.UTF8.GetBytes(name);
            int trieVal = unkDic.Trie.ExactMatchSearch(nameBytes, 0, nameBytes.Length);
            if (trieVal >= 0) _unkLookup[name] = trieVal;
        }
    }

    /// <summary>
    /// Tokenize <paramref name="text"/> via Viterbi and return the best path as
    /// an array of nodes (BOS/EOS excluded). Each node carries its left/right
    /// context IDs, word cost, and total cumulative cost from the Viterbi forward
    /// pass.
    /// </summary>
    public MeCabNode[] Analyze(string text)
    {
        if (string.IsNullOrEmpty(text)) return Array.Empty<MeCabNode>();

        byte[] utf8 = Encoding.UTF8.GetBytes(text);
        int len = utf8.Length;

        var charAtByte = new char[len];
        var charLenAtByte = new int[len];
        var isCharBoundary = new bool[len];
        int c = 0;
        int b = 0;
        while (b < len)
        {
            int cLen = Utf8CharLen(utf8[b]);
            char ch = c < text.Length ? text[c] : '\0';
            isCharBoundary[b] = true;
            for (int k = 0; k < cLen && b + k < len; k++)
            {
                charAtByte[b + k] = ch;
                charLenAtByte[b + k] = cLen;
            }
            b += cLen;
            // A 4-byte UTF-8 sequence is a surrogate pair (two UTF-16 chars).
            c += cLen == 4 ? 2 : 1;
        }

        // beginNodes[i] / endNodes[i]: nodes starting/ending at byte i.
        var beginNodes = new List<MeCabNode>?[len + 1];
        var endNodes = new List<MeCabNode>?[len + 1];
        for (int i = 0; i <= len; i++)
        {
            beginNodes[i] = new List<MeCabNode>();
            endNodes[i] = new List<MeCabNode>();
        }

        var bos = new MeCabNode
        {
            Surface = "",
            Feature = "BOS/EOS,*,*,*,*,*,*,*,*",
            LeftContextId = 0, RightContextId = 0,
            WordCost = 0, Cost = 0,
            Type = (int)MeCabNodeType.Bos,
            StartPosition = 0, ByteLength = 0,
        };
        endNodes[0]!.Add(bos);

        for (int pos = 0; pos < len; pos++)
        {
            // Skip non-boundary positions (inside a multibyte char) and dead paths.
            if (!isCharBoundary[pos] || endNodes[pos]!.Count == 0) continue;

            // As MeCab does, skip the spaces before a word: its nodes start after them
            // but connect to the nodes that end here.
            var leftNodes = endNodes[pos]!;
            int start = pos;
            var space = _charProperty.GetCharInfo(' ');
            while (start < len && space.IsKindOf(_charProperty.GetCharInfo(charAtByte[start])))
                start += charLenAtByte[start];
            if (start == len) continue;

            bool sysHit = false;

            int trieCount = _sysDic.Trie.CommonPrefixSearch(
                utf8, start, len - start, _searchBuffer, _searchBuffer.Length);
            for (int i = 0; i < trieCount; i++)
            {
                var (trieVal, matchLen) = _searchBuffer[i];
                if (matchLen == 0) continue;
                int tokenCount = _sysDic.GetTokens(trieVal, _tokenBuffer);
                string surface = Encoding.UTF8.GetString(utf8, start, matchLen);
                for (int j = 0; j < tokenCount; j++)
                {
                    ref var token = ref _tokenBuffer[j];
                    var node = new MeCabNode
                    {
                        Surface = surface,
                        Feature = _sysDic.GetFeature(token.FeatureOffset),
                        LeftContextId = token.LeftContextId,
                        RightContextId = token.RightContextId,
                        PosId = token.PosId,
                        CharType = 0,
                        WordCost = token.WordCost,
                        Type = (int)MeCabNodeType.Normal,
                        StartPosition = start,
                        ByteLength = matchLen,
                    };
                    ConnectNode(node, leftNodes);
                    beginNodes[start]!.Add(node);
                    endNodes[start + matchLen]!.Add(node);
                    sysHit = true;
                }
            }

            var charInfo = _charProperty.GetCharInfo(charAtByte[start]);
            if (charInfo.Invoke || !sysHit)
                AddUnknownNodes(text, utf8, start, len, charInfo, charAtByte, charLenAtByte, isCharBoundary, beginNodes, endNodes, leftNodes, (byte)charInfo.DefaultType);
        }

        var eos = new MeCabNode
        {
            Surface = "",
            Feature = "BOS/EOS,*,*,*,*,*,*,*,*",
            LeftContextId = 0, RightContextId = 0,
            WordCost = 0,
            Type = (int)MeCabNodeType.Eos,
            StartPosition = len, ByteLength = 0,
        };
        // Trailing spaces end no node: EOS follows the last position that some node ends at.
        int last = len;
        while (endNodes[last]!.Count == 0) last--;
        ConnectNode(eos, endNodes[last]!);

        return BacktrackBestPath(eos);
    }

    // ─────────── Unknown-word processing ───────────

    private void AddUnknownNodes(
        string text,
        byte[] utf8,
        int pos,
        int len,
        CharInfo charInfo,
        char[] charAtByte,
        int[] charLenAtByte,
        bool[] isCharBoundary,
        List<MeCabNode>?[] beginNodes,
        List<MeCabNode>?[] endNodes,
        List<MeCabNode> leftNodes,
        byte charType = 0)
    {
        // Resolve the category name to a unk.dic trie value via the precomputed
        // lookup table keyed by category name.
        string categoryName = _charProperty.GetCategoryName(charInfo.DefaultType);
        if (!_unkLookup.TryGetValue(categoryName, out int unkTrieValue))
            return; // No unk.dic entry for this category.

        // Walk the entry list: for each surface form (group / progressive / single),
        // emit one Viterbi node per available token (= left/right context pair).
        int unkTokenCount = _unkDic.GetTokens(unkTrieValue, _tokenBuffer);

        int firstChar = charLenAtByte[pos];
        bool groupEmitted = false;
        bool progressiveEmitted = false;

        // (a) Group runs: contiguous chars whose char-class bits intersect.
        if (charInfo.Group)
        {
            int end = pos + firstChar;
            var prevInfo = charInfo;
            while (end < len)
            {
                // Continue group only at the start byte of the next char.
                if (!isCharBoundary[end]) { end++; continue; }
                var ch = charAtByte[end];
                var nextInfo = _charProperty.GetCharInfo(ch);
                if (!nextInfo.IsKindOf(prevInfo)) break;
                prevInfo = nextInfo;
                end += charLenAtByte[end];
            }
            string surface = Encoding.UTF8.GetString(utf8, pos, end - pos);
            for (int i = 0; i < unkTokenCount; i++)
            {
                ref var token = ref _tokenBuffer[i];
                var node = new MeCabNode
                {
                    Surface = surface,
                    Feature = _unkDic.GetFeature(token.FeatureOffset),
                    LeftContextId = token.LeftContextId,
                    RightContextId = token.RightContextId,
                    PosId = token.PosId,
                    CharType = charType,
                    WordCost = token.WordCost,
                    Type = (int)MeCabNodeType.Unknown,
                    StartPosition = pos,
                    ByteLength = end - pos,
                };
                ConnectNode(node, leftNodes);
                beginNodes[pos]!.Add(node);
                endNodes[end]!.Add(node);
            }
            groupEmitted = true;
        }

        // (b) Progressive lengths: 1..Length chars starting at `pos`.
        if (charInfo.Length > 0)
        {
            int end = pos;
            int levels = charInfo.Length;
            for (int i = 0; i < levels && end < len; i++)
            {
                // Grow the run only by characters of the first one's class.
                if (i > 0 && !charInfo.IsKindOf(_charProperty.GetCharInfo(charAtByte[end]))) break;
                end += charLenAtByte[end];
                string surface = Encoding.UTF8.GetString(utf8, pos, end - pos);
                for (int j = 0; j < unkTokenCount; j++)
                {
                    ref var token = ref _tokenBuffer[j];
                    var node = new MeCabNode
                    {
                        Surface = surface,
                        Feature = _unkDic.GetFeature(token.FeatureOffset),
                        LeftContextId = token.LeftContextId,
                        RightContextId = token.RightContextId,
                        PosId = token.PosId,
             CharType = charType,
                        WordCost = token.WordCost,
                        Type = (int)MeCabNodeType.Unknown,
                        StartPosition = pos,
                        ByteLength = end - pos,
                    };
                    ConnectNode(node, leftNodes);
                    beginNodes[pos]!.Add(node);
                    endNodes[end]!.Add(node);
                }
            }
            progressiveEmitted = true;
        }

        // (c) Single-character fallback: when neither group nor progressive
        // candidates were emitted, add a one-character candidate so the
        // lattice can advance.
        if (!groupEmitted && !progressiveEmitted)
        {
            string surface = Encoding.UTF8.GetString(utf8, pos, firstChar);
            for (int j = 0; j < unkTokenCount; j++)
            {
                ref var token = ref _tokenBuffer[j];
                var node = new MeCabNode
                {
                    Surface = surface,
                    Feature = _unkDic.GetFeature(token.FeatureOffset),
                    LeftContextId = token.LeftContextId,
                    RightContextId = token.RightContextId,
                    PosId = token.PosId,
                    CharType = charType,
                    WordCost = token.WordCost,
                    Type = (int)MeCabNodeType.Unknown,
                    StartPosition = pos,
                    ByteLength = firstChar,
                };
                ConnectNode(node, leftNodes);
                beginNodes[pos]!.Add(node);
                endNodes[pos + firstChar]!.Add(node);
            }
        }
    }

    // ─────────── Viterbi ───────────

    /// <summary>
    /// Set <paramref name="rNode"/>'s Cost/Previous to the lowest-cost predecessor
    /// drawn from <paramref name="leftNodes"/>.
    /// </summary>
    private void ConnectNode(MeCabNode rNode, List<MeCabNode> leftNodes)
    {
        int bestCost = int.MaxValue;
        MeCabNode? bestNode = null;

        for (int i = 0; i < leftNodes.Count; i++)
        {
            var lNode = leftNodes[i];
            int conn = _matrix.Cost(lNode.RightContextId, rNode.LeftContextId);
            int cost = lNode.Cost + conn + rNode.WordCost;
            if (cost < bestCost)
            {
                bestCost = cost;
                bestNode = lNode;
            }
        }

        rNode.Cost = bestCost;
        rNode.Previous = bestNode;
    }

    /// <summary>Walk the Previous chain back from EOS to BOS and return the path in order (BOS excluded).</summary>
    private static MeCabNode[] BacktrackBestPath(MeCabNode eos)
    {
        var path = new List<MeCabNode>();
        var node = eos.Previous;
        while (node != null && node.Type != (int)MeCabNodeType.Bos)
        {
            path.Add(node);
            node = node.Previous;
        }
        path.Reverse();
        return path.ToArray();
    }

    private static int Utf8CharLen(byte firstByte)
    {
        if ((firstByte & 0x80) == 0) return 1;
        if ((firstByte & 0xE0) == 0xC0) return 2;
        if ((firstByte & 0xF0) == 0xE0) return 3;
        if ((firstByte & 0xF8) == 0xF0) return 4;
        return 1; // Invalid → treat as one byte
    }
}
