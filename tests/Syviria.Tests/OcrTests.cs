using App.Messages;
using SkiaSharp;
using Syviria.Core;
using Xunit;

namespace Syviria.Tests;

public class OcrTests
{
    private static readonly List<TesseractModelConfig> LatinConfigs =
    [
        new(ScriptIdentifier.Latin, OcrModelType.TesseractFast),
        new(ScriptIdentifier.Latin, OcrModelType.TesseractNormal),
    ];

    // The App's Latin processor over a tessdata folder; with languageData, the Latin language data is there.
    internal static OCRProcessor LatinProcessor(bool languageData)
    {
        var tessdata = Directory.CreateTempSubdirectory().FullName;
        foreach (var config in languageData ? LatinConfigs : [])
        {
            File.WriteAllBytes(Path.Combine(tessdata, config.Filename + ".traineddata"), []);
        }
        var ocrConfig = ConfigManager.Shared.OcrConfig;
        return ocrConfig != null ? new OCRProcessor(tessdata, LatinConfigs, ocrConfig) : new OCRProcessor(tessdata, LatinConfigs);
    }

    private static Dictionary<TextValidationRule, HashSet<string>> Triggers(string text) =>
        LatinProcessor(false).ExtractTriggers([new OCRRun("Latin TesseractFast", text, 10, null, ScriptIdentifier.Latin, 0.9f, false)]);

    private static Layout Read(OcrModelType model, string text, ScriptIdentifier script = ScriptIdentifier.Latin) =>
        new() { Orientation = model, Name = text, Visible = string.IsNullOrWhiteSpace(text), Categories = { script } };

    // A line of text as a screen capture shows it.
    internal static byte[] Capture(string text)
    {
        using var bitmap = new SKBitmap(640, 56);
        using (var canvas = new SKCanvas(bitmap))
        using (var font = new SKFont(SKTypeface.FromFamilyName("DejaVu Sans"), 26))
        using (var ink = new SKPaint { Color = SKColors.Black, IsAntialias = true })
        {
            canvas.Clear(SKColors.White);
            canvas.DrawText(text, 12, 37, font, ink);
        }
        using var png = bitmap.Encode(SKEncodedImageFormat.Png, 100);
        return png.ToArray();
    }

    [Theory]
    [InlineData("| Something happened", TextValidationRule.InvalidLineStart)]
    [InlineData("Something happened |", TextValidationRule.BadLineEnding)]
    [InlineData("Price b4d there", TextValidationRule.LetterNumberLetter)]
    [InlineData("Total $ twelve", TextValidationRule.ForbiddenLooseCharacter)]
    [InlineData("Sudden HeLLo there", TextValidationRule.WeirdCapitalization)]
    [InlineData("Cleaning vacuuum", TextValidationRule.ExcessiveVowels)]
    [InlineData("Keyboard\n.", TextValidationRule.DanglingPeriod)]
    public void OcrGarbageIsFlagged(string text, TextValidationRule rule)
    {
        Assert.NotEmpty(Triggers(text)[rule]);
    }

    [Fact]
    public void CleanTextPassesEveryRule()
    {
        Assert.All(Triggers("Reading helpers translate sentences quickly.\nSecond sentence follows."), kv => Assert.Empty(kv.Value));
    }

    [Fact]
    public void BestTextIsTheOneTheEnginesAgreeOn()
    {
        var fast = Read(OcrModelType.TesseractFast, "Reading helpers");
        // Layout differences do not count.
        Assert.Equal("Reading helpers", OCRProcessor.BestLocalOcrText([fast, Read(OcrModelType.TesseractNormal, "Reading  helpers\n")]));
        // Two readings that differ give nothing, unless RapidOCR agrees with one of them.
        var misread = Read(OcrModelType.TesseractNormal, "Reading helpors");
        Assert.Null(OCRProcessor.BestLocalOcrText([fast, misread]));
        Assert.Equal("Reading helpers", OCRProcessor.BestLocalOcrText([fast, misread, Read(OcrModelType.RapidOcr, "Reading helpers")]));
        // A model that ran out of time leaves no agreement; two empty readings agree on an empty capture.
        Assert.Null(OCRProcessor.BestLocalOcrText([fast, new Layout { Orientation = OcrModelType.TesseractNormal, Flagged = true }]));
        Assert.Equal("", OCRProcessor.BestLocalOcrText([Read(OcrModelType.TesseractFast, ""), Read(OcrModelType.TesseractNormal, "")]));
        // Of the Chinese models, the script whose two models agree wins.
        Assert.Equal("你好", OCRProcessor.BestLocalOcrText(
        [
            Read(OcrModelType.TesseractFast, "你好", ScriptIdentifier.SimplifiedChinese), Read(OcrModelType.TesseractNormal, "你好", ScriptIdentifier.SimplifiedChinese),
            Read(OcrModelType.TesseractFast, "你好", ScriptIdentifier.TraditionalChinese), Read(OcrModelType.TesseractNormal, "妳好", ScriptIdentifier.TraditionalChinese),
        ]));
    }
}
