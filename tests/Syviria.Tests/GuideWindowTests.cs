using System.Globalization;
using Messages;
using Syviria.Core;
using Xunit;

namespace Syviria.Tests;

public class GuideWindowTests
{
    private static List<string> SampleImages(LanguageIdentifier language) =>
        (List<string>)TestWindows.Call<GuideWindow>(null, "GetSampleImages", language)!;

    [Theory]
    [InlineData(100, 880, 600, 80, true)]   // drawn across the subtitle bar
    [InlineData(300, 900, 100, 20, true)]   // inside it
    [InlineData(100, 850, 600, 50, false)]  // ends where the bar begins
    [InlineData(100, 600, 600, 80, false)]  // above it
    public void PresetMustCrossTheSubtitleBar(double x, double y, double w, double h, bool expected)
    {
        bool Intersect(params object[] rects) => (bool)TestWindows.Call<GuideWindow>(null, "RectsIntersect", rects)!;
        Assert.Equal(expected, Intersect(x, y, w, h, 90.0, 900.0, 600.0, 50.0));
        Assert.Equal(expected, Intersect(90.0, 900.0, 600.0, 50.0, x, y, w, h));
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
                TestWindows.Call<GuideWindow>(null, "BuildPresetValidationNote", "no_intersection", preset, 90.0, 900.0, 600.0, 50.0, 60.2, true, false, true));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SampleImagesAreTheLanguagesPackagedPictures()
    {
        var images = SampleImages(LanguageIdentifier.Akan);
        Assert.Equal(new[] { "ms-appx:///Assets/samples/twi1.jpg", "ms-appx:///Assets/samples/twi2.jpg" }, images);
        foreach (var image in images.Concat(SampleImages(LanguageIdentifier.German)))
            Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, new Uri(image).AbsolutePath.TrimStart('/'))), image);
    }

    [Fact]
    public void LanguageWithoutSampleImagesFallsBackToEnglish()
    {
        var guide = TestWindows.Create<GuideWindow>(); // no language chosen yet
        Assert.Empty(SampleImages(LanguageIdentifier.Icelandic));
        Assert.Equal(SampleImages(LanguageIdentifier.English), (List<string>)TestWindows.Call(guide, "GetEffectiveImages")!);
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
            var guide = TestWindows.Create<GuideWindow>();
            List<string> Sentences(LanguageIdentifier language) => (List<string>)TestWindows.Call(guide, "GetSampleSentences", language)!;
            Assert.Equal(new[] { "La suno brilas.", "Mi legas libron." }, Sentences(LanguageIdentifier.Esperanto));
            esperanto.Owner = "";
            Assert.Equal(new[] { "Mi legas libron." }, Sentences(LanguageIdentifier.Esperanto));
            Assert.Empty(Sentences(LanguageIdentifier.Klingon));
        }
        finally
        {
            languages.Remove(esperanto);
        }
    }
}
