using System.Net;
using System.Reflection;
using App.Messages;
using Messages;
using RapidOcrNet;
using Syviria.Core;
using Xunit;

namespace Syviria.Tests;

// The capture and preset jobs' rules that run here: the local OCR race, the display-setup check and the perfect
// preset's subtitle freshness. The selector, the overlay and the analysis window around them run only on Windows.
[Collection("Browser bridge")]
public class CaptureTests
{
    private const string Sentence = "Reading helpers translate sentences quickly.";

    private static readonly Lazy<RapidOcr> RapidLatin = new(() =>
    {
        var models = Path.Combine(AppContext.BaseDirectory, RapidOcr.ModelsFolderName, RapidOcr.ModelsVersion);
        var rapid = new RapidOcr();
        rapid.InitModels(Path.Combine(models, RapidOcr.DefaultDetModelPath), Path.Combine(models, RapidOcr.DefaultClsModelPath),
            Path.Combine(models, RapidOcr.DefaultRecModelPath), Path.Combine(models, RapidOcr.DefaultKeysFilePath));
        return rapid;
    });

    // The App as the capture job finds it after launch: its local engines and an empty hash cache.
    private static App AppWithEngines(bool latinProcessor)
    {
        var latin = latinProcessor ? OcrTests.LatinProcessor(languageData: true) : null;
        return TestWindows.Create<App>(
            ("_ocrProcessorSwapLock", new object()), ("_ocrHashCache", new Dictionary<string, string>()),
            ("_ocrHashOrder", new List<string>()), ("_latinOcrProcessor", latin), ("_rapidOcr", RapidLatin.Value));
    }

    private static Task<App.LocalOcrOutput> RunLocalOcr(App app, byte[] image) =>
        (Task<App.LocalOcrOutput>)TestWindows.Call(app, "RunLocalOcrAsync", image, App.ProbeRegion.Single)!;

    // Tesseract and RapidOCR reading the same line settle the race with it; the same capture again is answered
    // from the hash cache without a reading. RapidOCR alone settles nothing: the server reads the capture.
    [Fact]
    public async Task LocalOcrRaceSettlesOnAgreeingEnginesAndRemembersTheCapture()
    {
        // The models' first runs: the long deadline covers them.
        OCRProcessor.PromoteDeadline("first capture");
        var image = OcrTests.Capture(Sentence);
        var app = AppWithEngines(latinProcessor: true);

        App.PendingHashTextCacheHit = false;
        var read = await RunLocalOcr(app, image);
        Assert.Equal(Sentence, read.BestText);
        Assert.Contains(read.Results, r => r.Orientation is OcrModelType.TesseractFast or OcrModelType.TesseractNormal or OcrModelType.RapidOcr);
        Assert.False(App.PendingHashTextCacheHit);

        var again = await RunLocalOcr(app, image);
        Assert.Equal(Sentence, again.BestText);
        Assert.Empty(again.Results);
        Assert.True(App.PendingHashTextCacheHit);

        var rapidOnly = await RunLocalOcr(AppWithEngines(latinProcessor: false), image);
        Assert.Null(rapidOnly.BestText);
        Assert.Contains(rapidOnly.Results, r => r.Orientation == OcrModelType.RapidOcr && r.Name == Sentence);
    }

    // A capture the server had to read: the Tesseract reading that came after the deadline agrees with RapidOCR's
    // and with the server's text, so waiting would have done; the next captures wait the long deadline.
    [Fact]
    public async Task LateReadingThatMatchesTheServerLengthensTheDeadline()
    {
        OCRProcessor.DemoteDeadline("a capture the server had to read");
        var probe = Activator.CreateInstance(typeof(App).GetNestedType("DeadlineProbe", BindingFlags.NonPublic)!, App.ProbeRegion.Single)!;
        TestWindows.Call(probe, "Arm", new List<Layout>
        {
            new() { Orientation = OcrModelType.RapidOcr, Name = Sentence },
            new() { Orientation = OcrModelType.TesseractFast, Flagged = true, Categories = { ScriptIdentifier.Latin } },
        });
        lock (TestWindows.Get<object>(probe, "Gate"))
        {
            TestWindows.Get<List<Layout>>(probe, "LateLatin").Add(new Layout { Orientation = OcrModelType.TesseractFast, Name = Sentence, Categories = { ScriptIdentifier.Latin } });
        }

        App.ReportServerOcrText(Sentence);

        for (var waited = 0; OCRProcessor.SessionDeadlineMs != OCRProcessor.LongDeadlineMs; waited += 100)
        {
            Assert.True(waited < 10000, "the deadline was not lengthened");
            await Task.Delay(100);
        }
    }

    private static Detail Display(string name, long width, long height) =>
        new() { Title = name, Code = name + "-id", Summary = name + " monitor", CreatedTicks = width, UpdatedTicks = height };

    private static ItemList Setup(params Detail[] displays)
    {
        var setup = new ItemList();
        setup.Items.AddRange(displays);
        return setup;
    }

    private static bool Matches(ItemList preset, ItemList current) => (bool)TestWindows.Call<App>(null, "IsMatchingDisplayConfig", preset, current)!;

    // A preset fits the displays it was made on: as many, each found again by one of its names at its scaled size.
    [Fact]
    public void PresetMatchesTheDisplaySetupItWasMadeOn()
    {
        var made = Setup(Display(@"\\.\DISPLAY1", 2880, 1800), Display(@"\\.\DISPLAY2", 1920, 1080));

        Assert.True(Matches(made, Setup(Display(@"\\.\DISPLAY2", 1920, 1080), Display(@"\\.\DISPLAY1", 2880, 1800))));
        var renamed = Display(@"\\.\DISPLAY3", 1920, 1080);
        renamed.Code = @"\\.\DISPLAY2-id";
        Assert.True(Matches(made, Setup(Display(@"\\.\DISPLAY1", 2880, 1800), renamed)));
        Assert.True(Matches(new ItemList(), Setup(Display(@"\\.\DISPLAY1", 1920, 1080))));

        Assert.False(Matches(made, Setup(Display(@"\\.\DISPLAY1", 2880, 1800))));
        Assert.False(Matches(made, Setup(Display(@"\\.\DISPLAY1", 2880, 1800), Display(@"\\.\DISPLAY2", 2560, 1440))));
        Assert.False(Matches(made, Setup(Display(@"\\.\DISPLAY1", 2880, 1800), Display(@"\\.\DISPLAY4", 1920, 1080))));
    }

    // The preset manager renames a preset or turns its pausing off in the saved presets and has the App reload them:
    // Alt+. then analyses the selected preset as edited.
    [Fact]
    public void ReloadedPresetsKeepTheSelectionAsEdited()
    {
        var saved = new CapturePreset("Subtitles", 10, 20, 300, 40) { Id = 7 }.ToProto();
        var sections = PreferencesManager.Shared.Preferences.Sections;
        sections.Add(saved);
        try
        {
            var app = TestWindows.Create<App>(("_selectedPreset", CapturePreset.FromProto(saved)));
            saved.Name = "Lyrics";
            saved.Enabled = false;
            TestWindows.Call(app, "LoadPresetsFromPreferences");

            var selected = TestWindows.Get<CapturePreset>(app, "_selectedPreset");
            Assert.Equal(("Lyrics", false), (selected.Name, selected.EnableAutomaticPausing));
        }
        finally
        {
            sections.Remove(saved);
        }
    }

    // The extension's packets reach the App through the bridge.
    private static async Task PostPacket(string json) =>
        Assert.Equal(HttpStatusCode.OK, (await BrowserBridgeTests.Post(await BrowserBridgeTests.BridgeOrigin(), json)).StatusCode);

    private static bool Describes(App app, string browser) => (bool)TestWindows.Call(app, "SubtitleDescribesTheForegroundPage", browser)!;

    // A subtitle describes the foreground page while its packet is fresh; a page between two captions keeps
    // describing it for the longer gap. A browser that sent nothing describes nothing.
    [Fact]
    public async Task SubtitleDescribesTheForegroundPageWhileItsPacketIsFresh()
    {
        var app = TestWindows.Create<App>();
        Assert.False(Describes(app, "opera"));

        await PostPacket("""{"browser":"vivaldi","type":"update","subtitle":"Bonjour à tous","seq":1}""");
        await PostPacket("""{"browser":"brave","type":"update","subtitle":"","seq":1}""");
        Assert.True(Describes(app, "vivaldi"));
        Assert.True(Describes(app, "brave"));

        await Task.Delay(1700);
        Assert.False(Describes(app, "vivaldi"));
        Assert.True(Describes(app, "brave"));
    }
}
