using System.Globalization;
using System.Text;

namespace Syviria;

/// <summary>
/// Splits Arabic-script words into their letters, either isolated or keeping the form each
/// letter has inside the word (joined to a visible separator with zero-width joiners).
/// </summary>
public static class ArabicSplitter
{
    public enum DiacriticHandling
    {
        KeepAll,
        // Drops the vowel marks (harakat, tanween, sukun, dagger alif) and keeps shadda, madda and hamza marks.
        RemoveVowelsKeepConsonantMarks
    }

    public sealed class Separator
    {
        public string Text { get; }

        private Separator(string text) { Text = text; }

        public static Separator Visible(char character) => new(character.ToString());
    }

    private const char Tatweel = '\u0640';
    private const char ZeroWidthNonJoiner = '\u200C';
    private const char ZeroWidthJoiner = '\u200D';

    // Letters that join only to the letter before them (alef, dal, reh, waw and their kin).
    private static readonly HashSet<char> RightJoining = new(
        "\u0622\u0623\u0624\u0625\u0627\u0629\u062F\u0630\u0631\u0632\u0648\u0671\u0672\u0673\u0675\u0676\u0677"
        + "\u0688\u0689\u068A\u068B\u068C\u068D\u068E\u068F\u0690\u0691\u0692\u0693\u0694\u0695\u0696\u0697\u0698\u0699"
        + "\u06C0\u06C3\u06C4\u06C5\u06C6\u06C7\u06C8\u06C9\u06CA\u06CB\u06CD\u06CF\u06D2\u06D3\u06D5\u06EE\u06EF");

    private const char Hamza = '\u0621';

    private readonly record struct Unit(string Text, bool IsLetter, bool JoinsBefore, bool JoinsAfter);

    /// <summary>The letters as isolated forms: a zero-width non-joiner keeps neighbours apart.</summary>
    public static string SplitLetters(string text, DiacriticHandling diacriticHandling, bool removeNo2Tatwil,
        bool removeExtendEnhancer, bool treatDigitsAsLetters)
    {
        var units = Units(text, diacriticHandling, removeNo2Tatwil, removeExtendEnhancer, treatDigitsAsLetters);
        var sb = new StringBuilder();
        for (int i = 0; i < units.Count; i++)
        {
            if (i > 0 && units[i - 1].IsLetter && units[i].IsLetter) sb.Append(ZeroWidthNonJoiner);
            sb.Append(units[i].Text);
        }
        return sb.ToString();
    }

    /// <summary>
    /// The letters of each word apart, with the separator between them. Where two letters join in
    /// the word, a zero-width joiner on each side of the separator keeps both in their joined form.
    /// Returns the text and the number of letters.
    /// </summary>
    public static (string Text, int LetterCount) SplitWithContextualFormsUsingJoiners(string text,
        DiacriticHandling diacriticHandling, bool removeNo2Tatwil, bool removeExtendEnhancer,
        bool treatDigitsAsLetters, Separator separator)
    {
        var units = Units(text, diacriticHandling, removeNo2Tatwil, removeExtendEnhancer, treatDigitsAsLetters);
        var sb = new StringBuilder();
        int letters = 0;
        for (int i = 0; i < units.Count; i++)
        {
            var unit = units[i];
            if (i > 0 && units[i - 1].IsLetter && unit.IsLetter)
            {
                bool joined = units[i - 1].JoinsAfter && unit.JoinsBefore;
                sb.Append(joined ? ZeroWidthJoiner + separator.Text + ZeroWidthJoiner : separator.Text);
            }
            if (unit.IsLetter) letters++;
            sb.Append(unit.Text);
        }
        return (sb.ToString(), letters);
    }

    // Each letter with the marks that follow it; every other character on its own.
    private static List<Unit> Units(string text, DiacriticHandling diacriticHandling, bool removeTatweel,
        bool removeJoiners, bool treatDigitsAsLetters)
    {
        var units = new List<Unit>();
        foreach (char c in text)
        {
            if (removeTatweel && c == Tatweel) continue;
            if (removeJoiners && (c == ZeroWidthJoiner || c == ZeroWidthNonJoiner)) continue;

            if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark && units.Count > 0)
            {
                if (diacriticHandling == DiacriticHandling.RemoveVowelsKeepConsonantMarks && IsVowelMark(c)) continue;
                var last = units[^1];
                units[^1] = last with { Text = last.Text + c };
                continue;
            }

            bool isArabicLetter = IsArabicLetter(c);
            bool isLetter = isArabicLetter || (treatDigitsAsLetters && char.IsDigit(c));
            bool joinsBefore = isArabicLetter && c != Hamza;
            bool joinsAfter = joinsBefore && !RightJoining.Contains(c);
            units.Add(new Unit(c.ToString(), isLetter, joinsBefore, joinsAfter));
        }
        return units;
    }

    private static bool IsArabicLetter(char c)
    {
        bool arabicBlock = (c >= '\u0620' && c <= '\u06FF') || (c >= '\u0750' && c <= '\u077F') || (c >= '\u08A0' && c <= '\u08FF');
        return arabicBlock && (char.IsLetter(c) || c == Tatweel);
    }

    private static bool IsVowelMark(char c)
    {
        return (c >= '\u064B' && c <= '\u0650') || c == '\u0652' || c == '\u0670';
    }
}
