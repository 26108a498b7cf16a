using Messages;
using Xunit;

namespace Syviria.Tests;

public class PreferencesManagerTests
{
    // A new PreferencesManager reads the pref table as the app does at its next start.
    private static PreferencesManager Restart() =>
        (PreferencesManager)Activator.CreateInstance(typeof(PreferencesManager), nonPublic: true)!;

    [Fact]
    public void ChangedPreferenceSurvivesARestartAndTheNewestRowWins()
    {
        var prefs = PreferencesManager.Shared;
        prefs.AppLanguage = LanguageIdentifier.Korean;
        prefs.EnableFurigana = false;
        prefs.SelectedResponseLanguages = new[] { LanguageIdentifier.French, LanguageIdentifier.German };
        prefs.AppLanguage = LanguageIdentifier.Japanese;

        var restarted = Restart();
        Assert.Equal(LanguageIdentifier.Japanese, restarted.AppLanguage);
        Assert.False(restarted.EnableFurigana);
        Assert.Equal(new[] { LanguageIdentifier.French, LanguageIdentifier.German }, restarted.SelectedResponseLanguages);
    }
}
