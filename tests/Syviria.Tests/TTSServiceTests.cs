using Messages;
using Xunit;

namespace Syviria.Tests;

// TTSService as far as it runs off Windows: its PCM path plays into WinmmShim's silent device.
[Collection("Server setting")]
public class TTSServiceTests
{
    private readonly StandInServerFixture _server;

    public TTSServiceTests(StandInServerFixture server) => _server = server;

    [Fact]
    public async Task AudioComesBackIsCachedAndThenServedFromTheCache()
    {
        const string text = "Guten Morgen";
        var cacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Syviria", "TTSCache");
        _server.UseServer();

        var tts = new TTSService(TestDispatcherQueue.Create());
        var errors = new List<string>();
        int started = 0;
        var finished = new SemaphoreSlim(0);
        tts.OnError += (header, body, button) => errors.Add($"{header}: {body}");
        tts.OnPlaybackStarted += () => started++;
        tts.OnPlaybackFinished += () => finished.Release();

        await tts.StartTTSAsync(text, LanguageIdentifier.German, ActivationMethod.Unknown, CancellationToken.None);
        Assert.True(await finished.WaitAsync(TimeSpan.FromSeconds(10)));
        Assert.Empty(errors);
        Assert.True(new FileInfo(Assert.Single(Directory.GetFiles(cacheFolder, "*.pcm"))).Length > 0);

        // The second request must not reach a server: point the program at a port where none listens.
        Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, "http://127.0.0.1:9");
        await tts.StartTTSAsync(text, LanguageIdentifier.German, ActivationMethod.Unknown, CancellationToken.None);
        Assert.True(await finished.WaitAsync(TimeSpan.FromSeconds(10)));
        Assert.Empty(errors);
        Assert.Equal(2, started);

        // Speech longer than the 30 s playback buffer (about 32 s here) streams in and replays from the cache whole.
        string longText = string.Join(" ", Enumerable.Repeat(text, 28));
        _server.UseServer();
        await tts.StartTTSAsync(longText, LanguageIdentifier.German, ActivationMethod.Unknown, CancellationToken.None);
        Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, "http://127.0.0.1:9");
        await tts.StartTTSAsync(longText, LanguageIdentifier.German, ActivationMethod.Unknown, CancellationToken.None);
        tts.Stop();
        Assert.Empty(errors);
        Assert.Equal(4, started);
    }
}
