namespace Syviria
{
    // A language as the language pickers list it (the anonymous type StreamingWindow's pickers were compiled with).
    internal sealed record LanguageEntry<TId, TName, TCount>(TId Id, TName Name, TCount Count);
}
