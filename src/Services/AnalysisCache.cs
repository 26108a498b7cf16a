using Messages;

namespace Syviria;

/// <summary>
/// What an analysis was asked for: the text, its source and response languages and the romanization settings.
/// </summary>
public readonly record struct AnalysisCacheKey(string Text, LanguageIdentifier SourceLanguage, LanguageIdentifier ResponseLanguage, int RomanizationFingerprint);

/// <summary>
/// A finished analysis, kept to show it again without asking the server.
/// </summary>
public record CachedAnalysisResult(string ResponseText, string OriginalText, LanguageIdentifier DetectedLanguage, List<LanguageIdentifier> LanguageOptions, LanguageIdentifier SourceLanguage, DateTime CachedAt, string RequestId);

/// <summary>
/// In-memory cache of finished analyses.
/// </summary>
public class AnalysisCache
{
    private readonly Dictionary<AnalysisCacheKey, CachedAnalysisResult> _entries = new();
    private readonly object _lock = new();

    public CachedAnalysisResult? Get(AnalysisCacheKey key)
    {
        lock (_lock)
        {
            return _entries.TryGetValue(key, out var result) ? result : null;
        }
    }

    public void Set(AnalysisCacheKey key, CachedAnalysisResult result)
    {
        lock (_lock)
        {
            _entries[key] = result;
        }
    }

    public void Clear()
    {
        lock (_lock)
        {
            _entries.Clear();
        }
    }
}
