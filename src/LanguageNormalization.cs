using Messages;

namespace Syviria;

/// <summary>
/// Regional variants (which the response and speech pickers offer) stand for their base
/// language wherever a language is the source of a text.
/// </summary>
public static class LanguageNormalization
{
    private static readonly Dictionary<LanguageIdentifier, LanguageIdentifier> SourceLanguageOf = new()
    {
        [LanguageIdentifier.UnitedStatesEnglish] = LanguageIdentifier.English,
        [LanguageIdentifier.UnitedKingdomEnglish] = LanguageIdentifier.English,
        [LanguageIdentifier.EuropeanSpanish] = LanguageIdentifier.Spanish,
        [LanguageIdentifier.LatamSpanish] = LanguageIdentifier.Spanish,
        [LanguageIdentifier.BrazilianPortuguese] = LanguageIdentifier.Portuguese,
        [LanguageIdentifier.EuropeanPortuguese] = LanguageIdentifier.Portuguese,
    };

    public static LanguageIdentifier AsSourceLanguage(LanguageIdentifier language)
    {
        return SourceLanguageOf.TryGetValue(language, out var source) ? source : language;
    }

    /// <summary>The variants' numbers, comma-separated, for a SQL IN (...) list.</summary>
    public static string SqlVariantList => string.Join(",", SourceLanguageOf.Keys.Select(l => (int)l));

    /// <summary>A SQL expression giving the source language of the language number in column.</summary>
    public static string SqlNormalize(string column)
    {
        var cases = SourceLanguageOf.Select(kv => $"WHEN {(int)kv.Key} THEN {(int)kv.Value}");
        return $"CASE {column} {string.Join(" ", cases)} ELSE {column} END";
    }
}
