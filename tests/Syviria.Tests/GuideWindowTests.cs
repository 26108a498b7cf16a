using Messages;
using Syviria.Core;
using Xunit;

namespace Syviria.Tests;

public class GuideWindowTests
{
    private static List<string> SampleImages(LanguageIdentifier language) =>
        (List<string>)TestWindows.Call<GuideWindow>(null, "GetSampleImages", language)!;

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
