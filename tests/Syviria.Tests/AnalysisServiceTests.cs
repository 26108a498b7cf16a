using Messages;
using Xunit;

namespace Syviria.Tests;

[Collection("Server setting")]
public class AnalysisServiceTests
{
    public AnalysisServiceTests(StandInServerFixture server) => server.UseServer();

    [Fact]
    public async Task SentenceStreamsMetadataThenGrowingTextThenDone()
    {
        var service = new AnalysisService();
        var events = new List<string>();
        var updates = new List<string>();
        string finalText = null;
        service.OnMetadataReceived += metadata => events.Add("metadata");
        service.OnTextUpdate += text => { events.Add("text"); updates.Add(text); };
        service.OnDone += (text, metadata) => { events.Add("done"); finalText = text; };
        service.OnError += (header, body, button) => events.Add($"error {header}: {body}");

        await service.RequestAnalysisAsync("The cat sat on the mat. It slept.", ActivationMethod.Unknown, LanguageIdentifier.Unknown);

        Assert.Equal("metadata", events[0]);
        Assert.Equal("done", events[^1]);
        Assert.All(events.Skip(1).SkipLast(1), e => Assert.Equal("text", e));
        Assert.True(updates.Count > 2);
        for (int i = 1; i < updates.Count; i++)
            Assert.StartsWith(updates[i - 1], updates[i]);
        Assert.Equal(updates[^1], finalText);
        Assert.Contains("slept", finalText);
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
