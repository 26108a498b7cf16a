using System.Globalization;
using System.Runtime.CompilerServices;
using Messages;
using Syviria.Core;
using Xunit;

namespace Syviria.Tests;

public class GuideWindowTests
{
    // The guide's rules need no window on screen: an instance without its XAML is enough.
    private static GuideWindow GuideWithoutWindow() =>
        (GuideWindow)RuntimeHelpers.GetUninitializedObject(typeof(GuideWindow));

    [Theory]
    [InlineData(100, 880, 600, 80, true)]   // drawn across the subtitle bar
    [InlineData(300, 900, 100, 20, true)]   // inside it
    [InlineData(100, 850, 600, 50, false)]  // ends where the bar begins
    [InlineData(100, 600, 600, 80, false)]  // above it
    public void PresetMustCrossTheSubtitleBar(double x, double y, double w, double h, bool expected)
    {
        Assert.Equal(expected, GuideWindow.RectsIntersect(x, y, w, h, 90, 900, 600, 50));
        Assert.Equal(expected, GuideWindow.RectsIntersect(90, 900, 600, 50, x, y, w, h));
    }

    [Fact]
    public void FailedPresetNoteGivesReasonRectanglesAndChecksWhateverTheCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var preset = new CapturePreset("Subtitles", 10.4, 20, 300.6, 40);
            Assert.Equal("no_intersection preset=10,20,301,40 bar=90,900,600,50 min=60.2 checks=101",
                GuideWindow.BuildPresetValidationNote("no_intersection", preset, 90, 900, 600, 50, 60.2, true, false, true));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SampleImagesAreTheLanguagesPackagedPictures()
    {
        var images = GuideWindow.GetSampleImages(LanguageIdentifier.Akan);
        Assert.Equal(new[] { "ms-appx:///Assets/samples/twi1.jpg", "ms-appx:///Assets/samples/twi2.jpg" }, images);
        foreach (var image in images.Concat(GuideWindow.GetSampleImages(LanguageIdentifier.German)))
            Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, new Uri(image).AbsolutePath.TrimStart('/'))), image);
    }

    [Fact]
    public void LanguageWithoutSampleImagesFallsBackToEnglish()
    {
        var guide = GuideWithoutWindow(); // no language chosen yet
        Assert.Empty(GuideWindow.GetSampleImages(LanguageIdentifier.Icelandic));
        Assert.Equal(GuideWindow.GetSampleImages(LanguageIdentifier.English), guide.GetEffectiveImages());
        Assert.True(guide.UsingFallbackEnglishImages);
    }

    [Fact]
    public void SampleSentencesAreTheLanguagesTwoTextsInOrderSkippingBlanks()
    {
        var languages = ConfigManager.Shared.SupportedLanguages;
        var esperanto = new Document2 { Kind = LanguageIdentifier.Esperanto, Owner = "La suno brilas.", Footer = "Mi legas libron." };
        languages.Add(esperanto);
        try
        {
            var guide = GuideWithoutWindow();
            Assert.Equal(new[] { "La suno brilas.", "Mi legas libron." }, guide.GetSampleSentences(LanguageIdentifier.Esperanto));
            esperanto.Owner = "";
            Assert.Equal(new[] { "Mi legas libron." }, guide.GetSampleSentences(LanguageIdentifier.Esperanto));
            Assert.Empty(guide.GetSampleSentences(LanguageIdentifier.Klingon));
        }
        finally
        {
            languages.Remove(esperanto);
        }
    }

    [Fact]
    public void WithoutASavedStepTheGuideStartsAtWelcome()
    {
        // No settings store here: nothing saved, onboarding not completed.
        Assert.Equal(GuideWindow.OnboardingStep.Welcome, GuideWindow.GetCurrentStep());
    }
}
