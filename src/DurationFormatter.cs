using Messages;

namespace Syviria;

/// <summary>
/// Short learning-time labels ("45s", "12m", "1.5h") with the app language's unit prefix and suffix.
/// </summary>
public static class DurationFormatter
{
    public static string FormatSeconds(double seconds, LanguageIdentifier language)
    {
        var loc = LocalizationManager.Shared;
        if (seconds < 60)
        {
            return loc.Loc(language, MessageKey.SecondsAbbreviationPrefix, "") + Math.Round(seconds).ToString("0")
                 + loc.Loc(language, MessageKey.SecondsAbbreviationSuffix, "s");
        }
        if (seconds < 3600)
        {
            return loc.Loc(language, MessageKey.MinutesAbbreviationPrefix, "") + Math.Round(seconds / 60).ToString("0")
                 + loc.Loc(language, MessageKey.MinutesAbbreviationSuffix, "m");
        }
        return loc.Loc(language, MessageKey.HoursAbbreviationPrefix, "") + (seconds / 3600).ToString("0.#")
             + loc.Loc(language, MessageKey.HoursAbbreviationSuffix, "h");
    }
}
