using App.Messages;
using Messages;
using Syviria.Core;
using Xunit;

namespace Syviria.Tests;

// The App's helpers on text and languages: they run here, the App around them only on Windows.
public class AppTests
{
    private static string Strip(string text) => (string)TestWindows.Call<App>(null, "StripEmbeddedObjectPlaceholders", text)!;
    private static bool NoVisibleText(string text) => (bool)TestWindows.Call<App>(null, "HasNoVisibleText", text)!;
    private static LanguageIdentifier Match(string tag, Dictionary<string, LanguageIdentifier> codes) =>
        (LanguageIdentifier)TestWindows.Call<App>(null, "TryMatchLanguageCode", tag, codes)!;
    private static bool FamilyPresent(LanguageIdentifier language, List<LanguageIdentifier> existing) =>
        (bool)TestWindows.Call<App>(null, "LanguageFamilyAlreadyPresent", language, existing)!;

    // Alt+': UI Automation's selection loses the marks of embedded objects (a run of them between two words
    // leaves one space), and a selection of only invisible characters counts as none, so the copy fallback runs.
    [Fact]
    public void SelectedTextDropsEmbeddedObjectMarksAndSeesNothingInInvisibleCharacters()
    {
        Assert.Equal("Tokyo Osaka", Strip("Tokyo\uFFFC\uFFFCOsaka"));
        Assert.Equal("Tokyo ", Strip("Tokyo \uFFFC"));
        Assert.Equal("東京", Strip("\uFFFC東京\uFFFC"));

        Assert.True(NoVisibleText("\u200B\u00AD \r\n\u2060"));
        Assert.True(NoVisibleText(null));
        Assert.False(NoVisibleText("\u200Bx"));
    }

    // Text in Han characters only: the config's indicator strings tell Chinese from Japanese; without one,
    // a short text is the preferred ambiguous language and a long one the preferred Chinese.
    [Fact]
    public void HanTextIsChineseOrJapaneseByTheConfigIndicatorStrings()
    {
        var config = ConfigManager.Shared.Config;
        var prefs = PreferencesManager.Shared;
        var (chinese, ambiguous) = (prefs.PreferredChineseScriptLanguage, prefs.PreferredChineseJapaneseAmbiguousLanguage);
        config.Tags.Add("们");
        config.Aliases.Add("駅");
        prefs.PreferredChineseScriptLanguage = LanguageIdentifier.SimplifiedChinese;
        prefs.PreferredChineseJapaneseAmbiguousLanguage = LanguageIdentifier.Japanese;
        try
        {
            Assert.Equal(LanguageIdentifier.SimplifiedChinese, App.DetectSourceLanguageStatic("我们"));
            Assert.Equal(LanguageIdentifier.Japanese, App.DetectSourceLanguageStatic("東京駅前広場"));
            Assert.Equal(LanguageIdentifier.Japanese, App.DetectSourceLanguageStatic("東京"));
            Assert.Equal(LanguageIdentifier.SimplifiedChinese, App.DetectSourceLanguageStatic("北京天安门广场"));
        }
        finally
        {
            config.Tags.Remove("们");
            config.Aliases.Remove("駅");
            prefs.PreferredChineseScriptLanguage = chinese;
            prefs.PreferredChineseJapaneseAmbiguousLanguage = ambiguous;
        }
    }

    // The OS's language tags match a config language by the whole tag or its shortened parents; a second
    // Spanish or Portuguese is the family already there.
    [Fact]
    public void LocaleTagsMatchByThemselvesOrTheirParentTag()
    {
        var codes = new Dictionary<string, LanguageIdentifier>(StringComparer.OrdinalIgnoreCase)
        {
            ["zh"] = LanguageIdentifier.Chinese, ["zh-HK"] = LanguageIdentifier.Cantonese, ["pt"] = LanguageIdentifier.Portuguese
        };

        Assert.Equal(LanguageIdentifier.Cantonese, Match("ZH-hk", codes));
        Assert.Equal(LanguageIdentifier.Chinese, Match("zh-Hant-TW", codes));
        Assert.Equal(LanguageIdentifier.Portuguese, Match("pt-BR", codes));
        Assert.Equal(LanguageIdentifier.Unknown, Match("tlh", codes));

        Assert.True(FamilyPresent(LanguageIdentifier.EuropeanSpanish, new() { LanguageIdentifier.LatamSpanish }));
        Assert.False(FamilyPresent(LanguageIdentifier.Portuguese, new() { LanguageIdentifier.Spanish }));
    }

    // Recently analysed languages outside the default Latin ones join the server's source-language options
    // when they share a script with them; a detected language keeps its place, a switched-to one comes first.
    [Fact]
    public void RecentSourceLanguagesJoinTheOptionsOfTheirScript()
    {
        var zones = ConfigManager.Shared.Config.Zones;
        var scripts = new Dictionary<LanguageIdentifier, ScriptIdentifier>
        {
            [LanguageIdentifier.English] = ScriptIdentifier.Latin,
            [LanguageIdentifier.Russian] = ScriptIdentifier.Cyrillic,
            [LanguageIdentifier.Ukrainian] = ScriptIdentifier.Cyrillic,
            [LanguageIdentifier.Bulgarian] = ScriptIdentifier.Cyrillic,
            [LanguageIdentifier.Japanese] = ScriptIdentifier.Japanese
        };
        var entries = zones.Where(z => scripts.ContainsKey(z.Kind)).ToList();
        entries.ForEach(z => z.Categories.Add(scripts[z.Kind]));
        try
        {
            App.NoteRecentSourceLanguage(LanguageIdentifier.English, true);
            App.NoteRecentSourceLanguage(LanguageIdentifier.Ukrainian, false);
            App.NoteRecentSourceLanguage(LanguageIdentifier.Japanese, false);
            App.NoteRecentSourceLanguage(LanguageIdentifier.Bulgarian, false);
            App.NoteRecentSourceLanguage(LanguageIdentifier.Ukrainian, false);

            Assert.Equal(new[] { LanguageIdentifier.Russian, LanguageIdentifier.Bulgarian, LanguageIdentifier.Ukrainian },
                App.AddAnyAdditionalLanguageOptions(new[] { LanguageIdentifier.Russian }));
            Assert.Equal(new[] { LanguageIdentifier.English },
                App.AddAnyAdditionalLanguageOptions(new[] { LanguageIdentifier.English }));

            App.NoteRecentSourceLanguage(LanguageIdentifier.Ukrainian, true);
            Assert.Equal(new[] { LanguageIdentifier.Russian, LanguageIdentifier.Ukrainian, LanguageIdentifier.Bulgarian },
                App.AddAnyAdditionalLanguageOptions(new[] { LanguageIdentifier.Russian }));
        }
        finally
        {
            entries.ForEach(z => z.Categories.Remove(scripts[z.Kind]));
        }
    }
}

// The launch while onboarding runs: the onboarding token from the stand-in, which the analyses then carry.
[Collection("Server setting")]
public class AppLaunchTests(StandInServerFixture server)
{
    [Fact]
    public async Task OnboardingTokenIsObtainedOnceAndAnalysesCarryIt()
    {
        server.UseServer();
        PreferencesManager.Shared.OnboardingToken = "";
        server.Requests.Clear();
        TestWindows.PreferLanguages("en-US"); // the token request names them

        await OnboardingManager.EnsureHasTokenAsync();
        await OnboardingManager.EnsureHasTokenAsync();
        await new AnalysisService().RequestAnalysisAsync("Hello there.", ActivationMethod.Unknown, LanguageIdentifier.Unknown);

        string token = PreferencesManager.Shared.OnboardingToken;
        Assert.Single(server.Requests, r => r.Path == "/onboarding/challenge");
        Assert.Contains(("/analyze", $"Bearer {token}"), server.Requests);
        Assert.NotEmpty(token);
    }
}
