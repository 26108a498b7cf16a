using System.Net;
using System.Text;
using System.Text.Json;
using Messages;
using Xunit;

namespace Syviria.Tests;

// One bridge serves the whole test run: the tests that post to it take turns.
[Collection("Browser bridge")]
public class BrowserBridgeTests
{
    private static readonly HttpClient Http = new();

    // The bridge listens on the first free port of 8757-8762; find the one that answers.
    internal static async Task<string> BridgeOrigin()
    {
        BrowserBridge.Shared.StartServer();
        for (int attempt = 0; attempt < 50; attempt++)
        {
            for (int port = 8757; port <= 8762; port++)
            {
                try
                {
                    var answer = await Http.GetAsync($"http://127.0.0.1:{port}/none");
                    if (answer.StatusCode == HttpStatusCode.NotFound) return $"http://127.0.0.1:{port}";
                }
                catch (HttpRequestException) { }
            }
            await Task.Delay(100);
        }
        throw new InvalidOperationException("BrowserBridge did not start");
    }

    internal static Task<HttpResponseMessage> Post(string origin, string json) =>
        Http.PostAsync(origin + "/", new StringContent(json, Encoding.UTF8, "application/json"));

    [Fact]
    public async Task PostedSubtitleIsServedUntilTheSessionEnds()
    {
        string origin = await BridgeOrigin();

        var posted = await Post(origin, """{"browser":"firefox","type":"update","subtitle":"Bonjour à tous","presetName":"YouTube","seq":1}""");
        Assert.Equal(HttpStatusCode.OK, posted.StatusCode);
        Assert.Equal("Bonjour à tous", BrowserBridge.Shared.GetBestSubtitle());
        Assert.Equal(("Bonjour à tous", "YouTube", "firefox"), BrowserBridge.Shared.GetBestSubtitleWithPresetName("firefox"));
        Assert.Contains(BrowserType.Firefox, BrowserBridge.Shared.ConnectedBrowsers);
        Assert.True(PreferencesManager.Shared.HasReceivedFirefoxPerfectPresetMessage);
        Assert.True(PreferencesManager.Shared.HasEnabledPerfectPresets);
        Assert.Contains(BrowserType.Firefox, PreferencesManager.Shared.BrowsersWithPerfectPresetsEnabled);

        // An empty update keeps the last subtitle; a packet older than the last one applied is dropped.
        await Post(origin, """{"browser":"firefox","type":"update","subtitle":"","seq":2}""");
        await Post(origin, """{"browser":"firefox","type":"session_ended","seq":1}""");
        Assert.Equal("Bonjour à tous", BrowserBridge.Shared.GetBestSubtitleWithPresetName("firefox")?.Item1);

        // The end of the session forgets the subtitle: an empty update after it brings nothing back.
        await Post(origin, """{"browser":"firefox","type":"session_ended","seq":3}""");
        await Post(origin, """{"browser":"firefox","type":"update","subtitle":"","seq":4}""");
        Assert.Null(BrowserBridge.Shared.GetBestSubtitleWithPresetName("firefox"));
        Assert.Equal(HttpStatusCode.BadRequest, (await Post(origin, "not json")).StatusCode);

        using var status = JsonDocument.Parse(await Http.GetStringAsync(origin + "/status"));
        Assert.Equal("w", status.RootElement.GetProperty("p").GetString());
        Assert.Equal((int)PreferencesManager.Shared.LanguageSelectedInOnboarding, status.RootElement.GetProperty("l").GetInt32());
    }
}
