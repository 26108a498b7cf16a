using Messages;
using Syviria.Core;

namespace Syviria;

/// <summary>
/// UI strings in the app language. Translations come with the config (one entry per language
/// and message key); where the app language has none, the English text the caller passes is used.
/// Language names come from the config's supported-languages list.
/// </summary>
public sealed class LocalizationManager
{
    public static readonly LocalizationManager Shared = new();

    private readonly object _lock = new();
    private Snapshot? _indexedConfig;
    private Dictionary<(LanguageIdentifier, MessageKey), string> _translations = new();

    private LocalizationManager() { }

    public string Loc(MessageKey key, string english)
    {
        return Loc(PreferencesManager.Shared.AppLanguage, key, english);
    }

    /// <summary>
    /// The language's name: its English name, or its own name when it is the app language (then
    /// followed by the English name when includeEnglishNameTranslation is set), after its flag
    /// when includeFlagImoji is set. Empty for a language the config does not list.
    /// </summary>
    public string LocLanguage(LanguageIdentifier language, bool includeFlagImoji = false, bool includeEnglishNameTranslation = false)
    {
        var entry = ConfigManager.Shared.SupportedLanguages.FirstOrDefault(l => l.Kind == language);
        if (entry == null) return "";

        bool ownName = language == PreferencesManager.Shared.AppLanguage && !string.IsNullOrEmpty(entry.Subtitle);
        string name = ownName ? entry.Subtitle : entry.Title;
        if (includeEnglishNameTranslation && ownName && entry.Subtitle != entry.Title)
            name += $" ({entry.Title})";
        if (includeFlagImoji && !string.IsNullOrEmpty(entry.Summary))
            name = $"{entry.Summary} {name}";
        return name;
    }

    /// <summary>The language's name in its own language, or null when the config has none.</summary>
    public string? LocLanguageNativeName(LanguageIdentifier language)
    {
        var name = ConfigManager.Shared.SupportedLanguages.FirstOrDefault(l => l.Kind == language)?.Subtitle;
        return string.IsNullOrEmpty(name) ? null : name;
    }

    /// <summary>
    /// The suffix after a count, in the plural form the language uses for it: singular, dual
    /// (2 in Arabic, Hebrew, Slovenian), paucal and many (Slavic and Arabic counts), else plural.
    /// </summary>
    public string GetPluralSuffix(int count, LanguageIdentifier language, MessageKey singular, MessageKey plural,
        MessageKey dual, MessageKey many, MessageKey paucal, string englishPlural)
    {
        int lastDigit = count % 10, lastTwo = count % 100;
        bool eastSlavic = language is LanguageIdentifier.Russian or LanguageIdentifier.Ukrainian or LanguageIdentifier.Belarusian
            or LanguageIdentifier.Serbian or LanguageIdentifier.Croatian or LanguageIdentifier.Bosnian;
        bool czechSlovak = language is LanguageIdentifier.Czech or LanguageIdentifier.Slovak;
        bool slavic = eastSlavic || czechSlovak || language is LanguageIdentifier.Polish;
        bool arabic = language is LanguageIdentifier.Arabic or LanguageIdentifier.ModernStandardArabic or LanguageIdentifier.EgyptianArabic
            or LanguageIdentifier.LevantineArabic or LanguageIdentifier.GulfArabic or LanguageIdentifier.MaghrebiArabic;
        bool hasDual = arabic || language is LanguageIdentifier.Hebrew or LanguageIdentifier.Slovenian;

        MessageKey key;
        if (count == 1 || (eastSlavic && lastDigit == 1 && lastTwo != 11)) key = singular;
        else if (count == 2 && hasDual) key = dual;
        else if (czechSlovak ? count is >= 2 and <= 4 : slavic && lastDigit is >= 2 and <= 4 && lastTwo is < 12 or > 14) key = paucal;
        else if (slavic && !czechSlovak) key = many;
        else if (arabic && lastTwo is >= 3 and <= 10) key = paucal;
        else if (arabic && lastTwo >= 11) key = many;
        else key = plural;
        return Loc(language, key, englishPlural);
    }

    public string Loc(LanguageIdentifier language, MessageKey key, string english)
    {
        var config = ConfigManager.Shared.Config;
        lock (_lock)
        {
            if (!ReferenceEquals(config, _indexedConfig))
            {
                _translations = new();
                foreach (var entry in config.Patches)
                    _translations[(entry.Status, (MessageKey)entry.Count)] = entry.Label;
                _indexedConfig = config;
            }
            return _translations.TryGetValue((language, key), out var text) ? text : english;
        }
    }
}
