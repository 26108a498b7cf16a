using System.Reflection;
using Microsoft.UI.Xaml.Controls;
using Xunit;

namespace Syviria.Tests;

public class StreamingWindowTests
{
    // The analysis window's typewriter: four characters a tick, the response not yet overflowing.
    private static StreamingWindow Typewriter() => TestWindows.Create<StreamingWindow>(
        ("_chunkSize", 4), ("_displayedText", ""), ("_responseBuffer", ""), ("_hasMetMinimumDelay", true),
        ("ContentScrollViewer", TestWindows.Element<ScrollViewer>()));

    // One tick; it ends drawing the markdown, for which this window has no element, so what it has shown by then is the answer.
    private static string Tick(StreamingWindow window)
    {
        try { TestWindows.Call(window, "TypewriterTimer_Tick", null, null); }
        catch (TargetInvocationException) { }
        return TestWindows.Get<string>(window, "_displayedText");
    }

    [Fact]
    public void TypewriterKeepsAnAsteriskPairWhole()
    {
        var window = Typewriter();
        TestWindows.Call(window, "HandleNewText", "a *cat");
        // The closing asterisk has not come: the opening one waits.
        Assert.Equal("a ", Tick(window));
        Assert.Equal("a ", Tick(window));
        // It has come: the chunk stretches to it.
        TestWindows.Call(window, "HandleNewText", "a *cat* sat");
        Assert.Equal("a *cat*", Tick(window));
        // Only the current line counts: the odd one on the line above does not hold the next back.
        TestWindows.Call(window, "HandleNewText", "a *cat* sat *\nno");
        Assert.Equal("a *cat* sat", Tick(window));
        Assert.Equal("a *cat* sat *\nn", Tick(window));
        // At the end of the stream a lone asterisk shows as it is.
        TestWindows.Call(window, "HandleNewText", "a *cat* sat *\nno *");
        TestWindows.Set(window, "_streamingComplete", true);
        Assert.Equal("a *cat* sat *\nno *", Tick(window));
    }

    [Fact]
    public void CopiedAnalysisIndentsEachSectionUnderItsHeading()
    {
        var window = TestWindows.Create<StreamingWindow>();
        string analysis = "# Pinyin\n- māo\n# Translation\n- cat\n# Word by Word Analysis\n## 猫\n- cat (noun)\n## 很\nvery\n# Notes\nA pet.";
        Assert.Equal(
            "猫\n\nPinyin\n    - māo\n\nTranslation\n    - cat\n\nWord by Word Analysis\n\n    猫\n        - cat (noun)\n\n    很\n        very\n\n    Notes\n        A pet.\n",
            TestWindows.Call(window, "FormatTextForCopy", "猫", analysis));
        // A heading without its dash line keeps the next line as it is.
        Assert.Equal("x\n\nRomaji\nneko\n", TestWindows.Call(window, "FormatTextForCopy", "x", "# Romaji\nneko"));
    }

    [Fact]
    public void FewHanCharactersWithoutKanaCouldBeChineseOrJapanese()
    {
        bool Ambiguous(string text) => (bool)TestWindows.Call<StreamingWindow>(null, "IsAmbiguousBetweenChineseAndJapanese", text)!;
        Assert.True(Ambiguous("日本"));
        Assert.True(Ambiguous("学生。"));
        Assert.False(Ambiguous("日本語です"));    // kana: Japanese
        Assert.False(Ambiguous("我们一起去学校")); // too long to be in doubt
        Assert.False(Ambiguous("ok 猫"));          // mostly not Han
    }

    [Fact]
    public void ArabicLettersSplitIntoJoinedThenIsolatedForms()
    {
        // As the badge cycles: the word's own letter forms kept with joiners, then the letters apart with their marks.
        var (contextual, _) = ArabicSplitter.SplitWithContextualFormsUsingJoiners(" سلام ", ArabicSplitter.DiacriticHandling.KeepAll,
            true, true, false, ArabicSplitter.Separator.Visible(' '));
        Assert.Equal("س\u200D \u200Dل\u200D \u200Dا م", TestWindows.Call<StreamingWindow>(null, "CleanSplitResult", contextual));

        string isolated = ArabicSplitter.SplitLetters("مُدَرِّسَة", ArabicSplitter.DiacriticHandling.RemoveVowelsKeepConsonantMarks, true, true, false);
        Assert.Equal("م \u200Cد \u200Cرّ \u200Cس \u200Cة", TestWindows.Call<StreamingWindow>(null, "AddSpacesBetweenArabicCharacters", isolated));
    }
}
