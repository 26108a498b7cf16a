using Syviria.MeCab;
using Xunit;

namespace Syviria.Tests;

// Readings as `mecab` gives them on the same dictionary (Debian's mecab-ipadic-utf8).
public class FuriganaTests
{
    private static string Render(string text)
    {
        var map = FuriganaKit.Generator.Shared.GenerateFurigana(text);
        return string.Concat(FuriganaKit.ParseTextForWrapping(text, map));
    }

    [Fact]
    public void SentenceGetsReadingsOverItsKanji()
    {
        Assert.Equal("彼(かの)女(じょ)は綺(きれい)麗な花(はな)を見(み)た", Render("彼女は綺麗な花を見た"));
    }

    [Fact]
    public void SpacesAndUnknownCharactersAreSegmentedAsMeCabDoes()
    {
        // mecab: 日本 / 人 (ジン, suffix); a space between them is skipped, not a token.
        Assert.Equal("じん", FuriganaKit.Generator.Shared.GenerateFurigana("日本 人")["人"]);
        // mecab: 龘 / お金 (オカネ); an unknown kanji does not swallow the kana after it.
        Assert.Equal("かね", FuriganaKit.Generator.Shared.GenerateFurigana("龘お金")["金"]);
    }

    [Fact]
    public void KanaBetweenKanjiSplitsTheReading()
    {
        // mecab: 取り扱い トリアツカイ
        var items = MeCabTagger.TryCreate()!.GetFurigana("取り扱い");
        Assert.Equal("取(と)り扱(あつか)い", string.Concat(items));
    }
}
