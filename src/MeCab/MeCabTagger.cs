using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Syviria.MeCab
{
    /// <summary>
    /// MeCab Tagger — the main entry point for morphological analysis.
    /// 
    /// Create a tagger by loading dictionaries from a directory (MeCabDic)
    /// and then use Parse() to analyze Japanese text.
    /// </summary>
    public class MeCabTagger
    {
        private readonly Lattice _lattice;
        private bool _initialized;

        /// <summary>
        /// Private constructor — use Create() factory methods.
        /// </summary>
        private MeCabTagger(Lattice lattice)
        {
            _lattice = lattice;
            _initialized = true;
        }

        /// <summary>
        /// Creates and initializes a MeCabTagger by loading dictionaries
        /// from the specified directory.
        /// </summary>
        /// <param name="dictionaryPath">Path to the MeCabDic directory</param>
        /// <returns>An initialized MeCabTagger</returns>
        public static MeCabTagger Create(string dictionaryPath)
        {
            string sysPath = Path.Combine(dictionaryPath, "sys.dic");
            string unkPath = Path.Combine(dictionaryPath, "unk.dic");
            string matrixPath = Path.Combine(dictionaryPath, "matrix.bin");
            string charPath = Path.Combine(dictionaryPath, "char.bin");

            if (!File.Exists(sysPath))
                throw new FileNotFoundException("sys.dic not found", sysPath);
            if (!File.Exists(unkPath))
                throw new FileNotFoundException("unk.dic not found", unkPath);
            if (!File.Exists(matrixPath))
                throw new FileNotFoundException("matrix.bin not found", matrixPath);
            if (!File.Exists(charPath))
                throw new FileNotFoundException("char.bin not found", charPath);

            var sysDict = MeCabDictionary.Load(sysPath);
            var unkDict = MeCabDictionary.Load(unkPath);
            var matrix = ConnectionMatrix.Load(matrixPath);
            var charProperty = CharProperty.Load(charPath);

            var lattice = new Lattice(sysDict, unkDict, matrix, charProperty);

            return new MeCabTagger(lattice);
        }

        /// <summary>
        /// Attempts to create a MeCabTagger from the default dictionary path
        /// relative to the application output directory.
        /// </summary>
        /// <returns>An initialized MeCabTagger, or null if dictionaries not found</returns>
        public static MeCabTagger? TryCreate()
        {
            // Try multiple locations where MeCabDic might be placed
            string? dictPath = FindDictionaryDirectory();
            if (dictPath == null)
                return null;

            try
            {
                return Create(dictPath);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses the given text and returns morphological analysis results.
        /// </summary>
        /// <param name="text">The input text to analyze</param>
        /// <returns>Array of MeCab nodes representing the morphological tokens</returns>
        public MeCabNode[] Parse(string text)
        {
            if (!_initialized || string.IsNullOrEmpty(text))
                return Array.Empty<MeCabNode>();

            return _lattice.Analyze(text);
        }

        /// <summary>
        /// Parses the given text and returns formatted token strings.
        /// </summary>
        /// <param name="text">The input text to analyze</param>
        /// <returns>Array of MeCab tokens with surface + feature data</returns>
        public MeCabToken[] Tokenize(string text)
        {
            var nodes = Parse(text);
            var tokens = new MeCabToken[nodes.Length];
            for (int i = 0; i < nodes.Length; i++)
            {
                var node = nodes[i];
                tokens[i] = new MeCabToken
                {
                    Surface = node.Surface,
                    Feature = node.Feature,
                    Id = (ushort)i,
                    RcAttr = node.RightContextId,
                    LcAttr = node.LeftContextId,
                    PosId = node.PosId,
                    CharType = node.CharType,
                    Stat = node.Type switch
                    {
                        3 => MeCabNodeType.Unknown,
                        1 => MeCabNodeType.BeginOfSentence,
                        2 => MeCabNodeType.EndOfSentence,
                        _ => MeCabNodeType.Normal
                    },
                    IsBest = true,
                    Alpha = 0,
                    Beta = 0,
                    Prob = 0,
                    WCost = node.WordCost,
                    Cost = node.Cost,
                };
            }
            return tokens;
        }

        /// <summary>
        /// Parses the text and returns a detailed string in the standard MeCab format.
        /// Each line is: [surface_form]\t[feature]
        /// </summary>
        /// <param name="text">The input text to analyze</param>
        /// <returns>MeCab-formatted analysis string</returns>
        public string ParseToString(string text)
        {
            var nodes = Parse(text);
            var sb = new StringBuilder();
            foreach (var node in nodes)
            {
                sb.AppendLine($"{node.Surface}\t{node.Feature}");
            }
            sb.AppendLine("EOS");
            return sb.ToString();
        }

        /// <summary>
        /// Generates a furigana table from the analyzed text.
        /// Each item contains the surface text and its reading (if available).
        /// This is particularly useful for adding ruby annotations above kanji.
        /// </summary>
        /// <param name="text">The input Japanese text</param>
        /// <returns>Array of furigana items with surface + reading pairs</returns>
        public FuriganaItem[] GetFurigana(string text)
        {
            var nodes = Parse(text);
            var result = new List<FuriganaItem>();

            foreach (var node in nodes)
            {
                if (node.HasReading && ContainsKanji(node.Surface))
                {
                    AddFuriganaForNode(node, result);
                }
                else
                {
                    result.Add(new FuriganaItem
                    {
                        Text = node.Surface,
                        Reading = null
                    });
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Adds furigana items for a single node, splitting kanji and kana segments
        /// and distributing the reading among the kanji segments.
        /// </summary>
        private static void AddFuriganaForNode(MeCabNode node, List<FuriganaItem> result)
        {
            string surface = node.Surface;
            string reading = KatakanaToHiragana(node.Reading);

            if (IsAllKanji(surface))
            {
                // Entire surface is kanji: whole reading applies
                result.Add(new FuriganaItem { Text = surface, Reading = reading });
                return;
            }

            // Split surface into runs of kanji and kana
            var segments = new List<(string Text, bool IsKanji)>();
            int i = 0;
            while (i < surface.Length)
            {
                bool kanji = IsKanjiChar(surface[i]);
                int start = i;
                while (i < surface.Length && IsKanjiChar(surface[i]) == kanji)
                    i++;
                segments.Add((surface.Substring(start, i - start), kanji));
            }

            // A single run: the whole reading applies only if it is kanji
            if (segments.Count == 1)
            {
                if (segments[0].IsKanji)
                    result.Add(new FuriganaItem { Text = segments[0].Text, Reading = reading });
                else
                    result.Add(new FuriganaItem { Text = segments[0].Text, Reading = null });
                return;
            }

            // Distribute reading among segments: kana runs consume reading
            // chars that match, kanji runs consume the remainder.
            int rPos = 0;
            int rEnd = reading.Length;

            // Trailing kana hint: strip the suffix of reading matching the last kana segment
            int trailingK = 0;
            if (!segments[segments.Count - 1].IsKanji)
            {
                string suffix = segments[segments.Count - 1].Text;
                if (reading.EndsWith(suffix, StringComparison.Ordinal))
                {
                    trailingK = suffix.Length;
                    rEnd = reading.Length - trailingK;
                }
            }

            // Leading kana hint: skip prefix matching first kana segment
            int leadingK = 0;
            if (!segments[0].IsKanji)
            {
                string prefix = segments[0].Text;
                if (reading.StartsWith(prefix, StringComparison.Ordinal))
                {
                    leadingK = prefix.Length;
                    rPos += leadingK;
                }
            }

            // Process segments
            for (int si = 0; si < segments.Count; si++)
            {
                var (segText, isKanji) = segments[si];

                if (si == 0 && leadingK > 0)
                {
                    result.Add(new FuriganaItem { Text = segText, Reading = null });
                    continue;
                }

                if (si == segments.Count - 1 && trailingK > 0)
                {
                    result.Add(new FuriganaItem { Text = segText, Reading = null });
                    continue;
                }

                if (!isKanji)
                {
                    // Kana/other run: match prefix in reading if possible
                    string kanaSeg = segText;
                    int idx = reading.IndexOf(kanaSeg, rPos, rEnd - rPos, StringComparison.Ordinal);
                    if (idx >= 0 && idx >= rPos)
                    {
                        rPos = idx + kanaSeg.Length;
                    }
                    result.Add(new FuriganaItem { Text = segText, Reading = null });
                }
                else
                {
                    // Kanji run: consume reading until next kana hint (or the end)
                    int endPos = rEnd;
                    if (si + 1 < segments.Count && !segments[si + 1].Item2)
                    {
                        string nextHint = segments[si + 1].Item1;
                        int hintIdx = reading.IndexOf(nextHint, rPos, rEnd - rPos, StringComparison.Ordinal);
                        if (hintIdx >= 0)
                            endPos = hintIdx;
                    }

                    string rd = rPos < endPos ? reading.Substring(rPos, endPos - rPos) : "";
                    rPos = endPos;

                    if (rd.Length > 0)
                        result.Add(new FuriganaItem { Text = segText, Reading = rd });
                    else
                        result.Add(new FuriganaItem { Text = segText, Reading = null });
                }
            }
        }

        /// <summary>
        /// Converts the Katakana reading to Hiragana for furigana display.
        /// The reading in the dictionary is in Katakana; furigana typically shows Hiragana.
        /// </summary>
        /// <param name="katakana">Katakana string</param>
        /// <returns>Hiragana string</returns>
        public static string KatakanaToHiragana(string katakana)
        {
            if (string.IsNullOrEmpty(katakana))
                return katakana;

            var sb = new StringBuilder(katakana.Length);
            foreach (char c in katakana)
            {
                if (c >= '\u30A1' && c <= '\u30F6')
                {
                    // Convert katakana to hiragana
                    sb.Append((char)(c - 0x60));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Converts the Hiragana reading to Katakana for display purposes.
        /// </summary>
        /// <param name="hiragana">Hiragana string</param>
        /// <returns>Katakana string</returns>
        public static string HiraganaToKatakana(string hiragana)
        {
            if (string.IsNullOrEmpty(hiragana))
                return hiragana;

            var sb = new StringBuilder(hiragana.Length);
            foreach (char c in hiragana)
            {
                if (c >= '\u3041' && c <= '\u3096')
                {
                    // Convert hiragana to katakana
                    sb.Append((char)(c + 0x60));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Checks if a character is a kanji (CJK Unified Ideographs).
        /// </summary>
        private static bool IsKanjiChar(char c)
        {
            return (c >= '\u4E00' && c <= '\u9FFF') ||  // 統合漢字
                   (c >= '\u3400' && c <= '\u4DBF') ||  // 拡張A
                   (c >= '\uF900' && c <= '\uFAFF');    // 互換漢字
        }

        /// <summary>
        /// Checks if a string contains any kanji characters.
        /// </summary>
        private static bool ContainsKanji(string text)
        {
            foreach (char c in text)
            {
                if (IsKanjiChar(c))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if a string consists only of kanji characters.
        /// </summary>
        private static bool IsAllKanji(string text)
        {
            foreach (char c in text)
            {
                if (!IsKanjiChar(c))
                    return false;
            }
            return text.Length > 0;
        }

        /// <summary>
        /// Finds the MeCab dictionary directory by checking known locations.
        /// </summary>
        private static string? FindDictionaryDirectory()
        {
            var candidatePaths = new List<string>();

            // Application output directory
            candidatePaths.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MeCabDic"));
            
            // Application start directory
            candidatePaths.Add(Path.Combine(AppContext.BaseDirectory, "MeCabDic"));
            
            // Package install location (for .appx packaged apps)
            try
            {
                string? pkgPath = Windows.ApplicationModel.Package.Current?.InstalledLocation?.Path;
                if (pkgPath != null)
                    candidatePaths.Add(Path.Combine(pkgPath, "MeCabDic"));
            }
            catch { }

            // Executable directory
            try
            {
                string? exeDir = Path.GetDirectoryName(Environment.ProcessPath);
                if (exeDir != null)
                    candidatePaths.Add(Path.Combine(exeDir, "MeCabDic"));
            }
            catch { }

            // Project source root (walk up from exe dir)
            try
            {
                string? exeDir = Path.GetDirectoryName(Environment.ProcessPath);
                for (int i = 0; i < 8 && exeDir != null; i++)
                {
                    string candidate = Path.Combine(exeDir, "MeCabDic");
                    if (!candidatePaths.Contains(candidate))
                        candidatePaths.Add(candidate);
                    exeDir = Path.GetDirectoryName(exeDir);
                }
            }
            catch { }

            foreach (var path in candidatePaths)
            {
                if (Directory.Exists(path) && File.Exists(Path.Combine(path, "sys.dic")))
                    return path;
            }

            return null;
        }
    }
}
