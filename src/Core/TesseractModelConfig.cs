using App.Messages;

namespace Syviria
{
    /// <summary>One Tesseract model: a script's language data in its fast or its normal variant.</summary>
    public record TesseractModelConfig(ScriptIdentifier Script, OcrModelType ModelType)
    {
        /// <summary>The language data's name in the tessdata folder, without ".traineddata": the script's number,
        /// then x for the fast model and y for the normal one ("1x" and "1y" for Latin).</summary>
        public string Filename => $"{(int)Script}{(ModelType == OcrModelType.TesseractFast ? "x" : "y")}";

        public string DisplayName => $"{Script} {ModelType}";
    }
}
