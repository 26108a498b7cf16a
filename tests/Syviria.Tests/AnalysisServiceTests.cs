using Messages;
using Syviria.Database;
using Xunit;

namespace Syviria.Tests;

[Collection("Server setting")]
public class AnalysisServiceTests
{
    public AnalysisServiceTests(StandInServerFixture server) => server.UseServer();

    // The text's language is left to the server. The analysis window takes the language the server found, as its
    // metadata handler does, and saves the finished analysis to the history database.
    [Fact]
    public async Task SentenceStreamsMetadataThenGrowingTextThenDoneAndTheWindowSavesIt()
    {
        const string sentence = "The cat sat on the mat. It slept.";
        var service = new AnalysisService();
        var window = TestWindows.Create<StreamingWindow>(("_analysisService", service), ("_analysisCache", new AnalysisCache()),
            ("_database", new Lazy<AnalysisDatabase>(() => new AnalysisDatabase())), ("_languageOptions", new List<LanguageIdentifier>()),
            ("_originalRequestText", sentence), ("_currentProcessedRequestText", sentence));
        TestDispatcherQueue.Attach(window);
        var saved = new TaskCompletionSource();
        EventHandler onSaved = (_, _) => saved.TrySetResult();
        var events = new List<string>();
        var updates = new List<string>();
        string finalText = null;
        service.OnMetadataReceived += metadata => { events.Add("metadata"); TestWindows.Set(window, "_currentSourceLanguage", metadata.Tags[0]); };
        service.OnTextUpdate += text => { events.Add("text"); updates.Add(text); };
        service.OnDone += (text, metadata) => { events.Add("done"); finalText = text; TestWindows.Call(window, "HandleAnalysisDone", text, metadata); };
        service.OnError += (header, body, button) => events.Add($"error {header}: {body}");

        StreamingWindow.AnalysisSaved += onSaved;
        try
        {
            await service.RequestAnalysisAsync(sentence, ActivationMethod.Unknown, LanguageIdentifier.Unknown);
            await saved.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }
        finally
        {
            StreamingWindow.AnalysisSaved -= onSaved;
        }

        Assert.Equal("metadata", events[0]);
        Assert.Equal("done", events[^1]);
        Assert.All(events.Skip(1).SkipLast(1), e => Assert.Equal("text", e));
        Assert.True(updates.Count > 2);
        for (int i = 1; i < updates.Count; i++)
            Assert.StartsWith(updates[i - 1], updates[i]);
        Assert.Equal(updates[^1], finalText);
        Assert.Contains("slept", finalText);
        Assert.Contains(service.LastRequestId, new AnalysisDatabase().GetExistingRequestIds());
    }

    // The request carries the preferences kept for the server, a romanization switch among them.
    [Fact]
    public async Task RequestCarriesThePreferences()
    {
        using var server = new LocalServer(path => (200, Array.Empty<byte>()));
        Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, server.Origin);
        PreferencesManager.Shared.SetRomanizationEnabled(false, LanguageIdentifier.Japanese);
        try
        {
            await new AnalysisService().RequestAnalysisAsync("猫が寝た", ActivationMethod.Unknown, LanguageIdentifier.Japanese);
        }
        finally
        {
            PreferencesManager.Shared.SetRomanizationEnabled(true, LanguageIdentifier.Japanese);
        }

        var request = ProtoRecord.Parser.ParseFrom(server.LastBody);
        Assert.Equal(new[] { LanguageIdentifier.Japanese }, request.Details.Extras);
    }

    [Fact]
    public async Task ErrorAnswerRaisesOnErrorWithItsHeaderAndBody()
    {
        var service = new AnalysisService();
        var errors = new List<(string Header, string Body)>();
        bool done = false;
        service.OnError += (header, body, button) => errors.Add((header, body));
        service.OnDone += (text, metadata) => done = true;

        // The stand-in refuses a request with neither text nor image.
        await service.RequestAnalysisAsync("", ActivationMethod.Unknown, LanguageIdentifier.Unknown);

        Assert.Equal(("Nothing to Analyze", "The request holds no text and no image."), Assert.Single(errors));
        Assert.False(done);
        Assert.Equal(400, service.HttpStatusCode);
    }

    [Fact]
    public async Task CancellingStopsTheEvents()
    {
        var service = new AnalysisService();
        int updates = 0;
        bool doneOrError = false;
        service.OnTextUpdate += text => { updates++; service.CancelCurrentRequest(); };
        service.OnDone += (text, metadata) => doneOrError = true;
        service.OnError += (header, body, button) => doneOrError = true;

        await service.RequestAnalysisAsync("One two three four. Five six.", ActivationMethod.Unknown, LanguageIdentifier.Unknown);

        Assert.Equal(1, updates);
        Assert.False(doneOrError);
    }
}
