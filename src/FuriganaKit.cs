/*
 * Splits Japanese text into runs annotated with readings, and derives those readings from MeCab
 * analysis. Generator.GenerateFurigana tokenizes the text and takes the katakana reading from each
 * token that contains kanji. It converts that reading to hiragana and spreads it over single kanji
 * or the whole surface, building a surface-to-reading map. ParseText and ParseTextForWrapping then
 * scan the text against that map's keys, longest first, to produce TextElements. The first merges
 * unannotated characters into runs, while the second keeps each one separate so a wrapping panel
 * can break anywhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Syviria.MeCab;

namespace Syviria
{
    public static class FuriganaKit
    {
        /// <summary>
        /// Pairs a run of text with an optional reading; a null Furigana marks plain text, which
        /// ParseText relies on when merging characters.
        /// </summary>
        public class TextElement
        {
            public string Text { get; set; }
            public string Furigana { get; set; }

            public TextElement(string text, string furigana = null)
            {
                Text = text;
                Furigana = furigana;
            }

            public bool HasFurigana => Furigana != null;

            public override string ToString()
            {
                return HasFurigana ? $"{Text}({Furigana})" : Text;
            }
        }

        /// <summary>
        /// Greedy longest-match scan: at each index every map key is tried, longest first, and
        /// unmatched characters are appended to a preceding plain element. For example, "今日は" with
        /// the map {今日: きょう} yields [今日(きょう), は]. Empty text returns an empty list.
        /// </summary>
        public static List<TextElement> ParseText(string text, Dictionary<string, string> furiganaMap)
        {
            var elements = new List<TextElement>();
            int index = 0;

            // Sorting by descending length makes the first hit the longest match, so a
            // two-character key wins over its single-character keys; OrderByDescending is stable,
            // so keys of equal length keep the map's enumeration order.
            var sortedEntries = furiganaMap.Keys.OrderByDescending(k => k.Length).ToList();

            while (index < text.Length)
            {
                bool matched = false;

                // 优先匹配完整的词汇（如“綺麗”），以获得更好的阅读效果
                foreach (string key in sortedEntries)
                {
                    // The bounds check keeps Substring from throwing when a key is longer than the
                    // remaining text.
                    if (index + key.Length <= text.Length &&
                        text.Substring(index, key.Length) == key)
                    {
                        elements.Add(new TextElement(key, furiganaMap[key]));
                        index += key.Length;
                        matched = true;
                        break;
                    }
                }

                if (!matched)
                {
                    string currentChar = text.Substring(index, 1);

                    // Characters merge only into a plain element; after an annotated element a new
                    // plain element is started.
                    if (elements.Count > 0 && elements.Last().Furigana == null)
                    {
                        elements[elements.Count - 1] = new TextElement(
                            elements.Last().Text + currentChar,
                            null
                        );
                    }
                    else
                    {
                        elements.Add(new TextElement(currentChar, null));
                    }

                    index++;
                }
            }

            return elements;
        }




        /// <summary>
        /// Uses the same longest-match scan as ParseText, but every unmatched character becomes its
        /// own element. For example, "今日は雨" with {今日: きょう} yields [今日(きょう), は, 雨] rather than
        /// [今日(きょう), は雨].
        /// </summary>
        public static List<TextElement> ParseTextForWrapping(string text, Dictionary<string, string> furiganaMap)
        {
            var elements = new List<TextElement>();
            int index = 0;

            var sortedEntries = furiganaMap.Keys.OrderByDescending(k => k.Length).ToList();

            while (index < text.Length)
            {
                bool matched = false;

                foreach (string key in sortedEntries)
                {
                    if (index + key.Length <= text.Length &&
                        text.Substring(index, key.Length) == key)
                    {
                        elements.Add(new TextElement(key, furiganaMap[key]));
                        index += key.Length;
                        matched = true;
                        break;
                    }
                }

                if (!matched)
                {
                    // 关键：每个字符都是独立元素，允许任意位置换行
                    elements.Add(new TextElement(text.Substring(index, 1), null));
                    index++;
                }
            }

            return elements;
        }



        /// <summary>
        /// Newlines and tabs become spaces, runs of whitespace collapse to one space, and the ends
        /// are trimmed. Text of at least maxLength characters is cut to truncateAt characters plus
        /// "...". With the defaults, a 45-character string becomes 42 + 3 = 45 characters, and a
        /// 44-character string is returned unchanged. truncateAt must not exceed maxLength, or
        /// Substring throws.
        /// </summary>
        public static string ProcessTextForDisplay(string text, int maxLength = 45, int truncateAt = 42)
        {
            string cleaned = text.Replace('\n', ' ').Replace('\t', ' ');
            cleaned = Regex.Replace(cleaned, @"\s+", " ").Trim();

            if (cleaned.Length >= maxLength)
            {
                return cleaned.Substring(0, truncateAt) + "...";
            }

            return cleaned;
        }

        public static bool IsKanjiChar(char c)
        {
            // Covers the CJK Unified Ideographs and Extension A blocks; because it tests a single
            // UTF-16 char, ideographs outside the Basic Multilingual Plane are not counted.
            return (c >= 0x4E00 && c <= 0x9FFF) || (c >= 0x3400 && c <= 0x4DBF);
        }

        public static bool ContainsKanji(string text)
        {
            foreach (char c in text)
            {
                if (IsKanjiChar(c))
                    return true;
            }
            return false;
        }

        public static bool IsHiraganaChar(char c)
        {
            return c >= 0x3040 && c <= 0x309F;
        }

        public static bool IsOnlyHiragana(string text)
        {
            // Null or empty text returns false rather than being treated as all-hiragana.
            if (string.IsNullOrEmpty(text)) return false;
            foreach (char c in text)
            {
                if (!IsHiraganaChar(c))
                    return false;
            }
            return true;
        }

        public static bool IsKatakanaChar(char c)
        {
            // The katakana block includes the prolonged sound mark ー, so "ラーメン" counts as katakana
            // only.
            return c >= 0x30A0 && c <= 0x30FF;
        }

        public static bool IsOnlyKatakana(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            foreach (char c in text)
            {
                if (!IsKatakanaChar(c))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A single shared instance whose tagger is created lazily on first use.
        /// </summary>
        public class Generator
        {
            public static readonly Generator Shared = new Generator();

            /// <summary>
            /// Stays null when creation failed or returned null, in which case every
            /// GenerateFurigana call returns an empty map.
            /// </summary>
            private MeCabTagger _mecab;
            private bool _initAttempted = false;

            private Generator() { }

            private void EnsureInitialized()
            {
                // The flag is set before the attempt, so a failed creation is never retried.
                if (_initAttempted) return;
                _initAttempted = true;

                try
                {
                    _mecab = MeCabTagger.TryCreate();

                }
                catch (Exception)
                {
                    _mecab = null;
                }
            }

            /// <summary>
            /// Entries are written through the indexer, so a later token overwrites an earlier
            /// reading for the same key.
            /// </summary>
            public Dictionary<string, string> GenerateFurigana(string text)
            {
                EnsureInitialized();

                if (_mecab == null)
                {

                    return new Dictionary<string, string>();
                }

                var furiganaMap = new Dictionary<string, string>();

                // 使用 MeCab 的 Tokenize 方法进行分词
                var tokens = _mecab.Tokenize(text);

                foreach (var token in tokens)
                {
                    // 只处理普通节点（跳过文本开始和结束节点）
                    if (token.Stat == MeCabNodeType.BeginOfSentence ||
                        token.Stat == MeCabNodeType.EndOfSentence)
                        continue;

                    // 只处理包含汉字的token
                    if (!ContainsKanji(token.Surface))
                        continue;

                    // 提取读音信息
                    // IPADIC词典格式：品詞,品詞細分類1,品詞細分類2,品詞細分類3,活用型,活用形,原形,読み,発音
                    // 读音在第8个字段（索引为7）
                    var featureParts = token.Feature.Split(',');
                    // Tokens whose feature string has fewer than eight fields get no reading.
                    if (featureParts.Length >= 8)
                    {
                        string katakanaReading = featureParts[7];

                        // "*"表示未知读音
                        if (katakanaReading != "*")
                        {
                            // 将片假名转换为平假名
                            string hiraganaReading = MeCabTagger.KatakanaToHiragana(katakanaReading);

                            // 调用ProcessToken方法处理token
                            ProcessToken(token.Surface, hiraganaReading, furiganaMap);
                        }
                    }
                }

                return furiganaMap;
            }

            /// <summary>
            /// Dispatches on the surface's makeup. All-kanji surfaces are split per kanji, and any
            /// hiragana sends the surface to mixed handling. Anything else, such as kanji with
            /// katakana like "ヶ月", maps the whole surface to the whole reading.
            /// </summary>
            private static void ProcessToken(string surface, string reading, Dictionary<string, string> map)
            {
                string plainSurface = new string(surface.Where(c => IsKanjiChar(c)).ToArray());
                bool isMixed = surface.Any(c => IsHiraganaChar(c));

                if (!isMixed && plainSurface.Length == surface.Length)
                {
                    ProcessPureKanji(surface, reading, map);
                    return;
                }

                if (isMixed)
                {
                    ProcessMixedText(surface, reading, map);
                    return;
                }

                map[surface] = reading;
            }

            /// <summary>
            /// A single kanji takes the whole reading. For two kanji, a reading of four or more
            /// characters is halved: "京都" with "きょうと" gives 京→"きょ" and 都→"うと". Shorter readings go
            /// entirely to the first kanji, and the second gets no entry. For three or more kanji,
            /// each gets max(1, len/count) characters and the last takes the rest: "東京都" with
            /// "とうきょうと" gives "とう", "きょ", "うと".
            /// </summary>
            private static void ProcessPureKanji(string surface, string reading, Dictionary<string, string> map)
            {
                if (surface.Length == 1)
                {
                    map[surface] = reading;
                    return;
                }

                if (surface.Length == 2)
                {
                    string char1 = surface.Substring(0, 1);
                    string char2 = surface.Substring(1, 1);

                    if (reading.Length >= 4)
                    {
                        int mid = reading.Length / 2;
                        map[char1] = reading.Substring(0, mid);
                        map[char2] = reading.Substring(mid);
                    }
                    else
                    {
                        map[char1] = reading;
                    }
                    return;
                }

                int charsPerKanji = Math.Max(1, reading.Length / surface.Length);
                int readIndex = 0;
                for (int i = 0; i < surface.Length; i++)
                {
                    // Math.Min keeps Substring in range when the reading is shorter than the
                    // surface. For example, 3 kanji with a 2-character reading give slices "x",
                    // "y" and an empty string for the last kanji.
                    int endIndex = (i == surface.Length - 1) ? reading.Length : Math.Min(readIndex + charsPerKanji, reading.Length);
                    map[surface[i].ToString()] = reading.Substring(readIndex, endIndex - readIndex);
                    readIndex = endIndex;
                }
            }

            /// <summary>
            /// Removes the surface's hiragana, joined into one string, from the reading and assigns
            /// the remainder to every kanji. "食べる" with "たべる" removes "べる" and gives 食→"た". In
            /// "取り消す" with "とりけす", the joined hiragana "りす" does not occur, so both 取 and 消 receive
            /// "とりけす".
            /// </summary>
            private static void ProcessMixedText(string surface, string reading, Dictionary<string, string> map)
            {
                foreach (char c in surface)
                {
                    if (!IsKanjiChar(c))
                        continue;

                    string hiragana = new string(surface.Where(ch => IsHiraganaChar(ch)).ToArray());
                    string kanjiReading = reading.Replace(hiragana, "");

                    // An empty remainder adds no entry, which leaves any earlier reading for that
                    // kanji in place.
                    if (kanjiReading.Length > 0)
                    {
                        map[c.ToString()] = kanjiReading;
                    }
                }
            }

            private static Dictionary<string, string> FallbackFurigana(string text)
            {
                return new Dictionary<string, string>
                {
                    {"彼", "かの"},
                    {"女", "じょ"},
                    {"綺", "き"},
                    {"麗", "れい"},
                    {"花", "はな"},
                    {"見", "み"},
                    {"今", "きょ"},
                    {"日", "う"},
                    {"私", "わたし"},
                    {"時", "じ"}
                };
            }
        }
    }
}
