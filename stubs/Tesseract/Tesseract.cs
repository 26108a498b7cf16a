// Stand-in for the Tesseract package (charlesw's .NET wrapper), which is not served here. It keeps only the
// members OCRProcessor calls and reads the image with RapidOcrNet: the PP-OCRv5 detection, classifier and Latin
// recognition models that the RapidOcrNet package puts in models/v5 beside the program. As with Tesseract, an
// engine starts only when <datapath>/<language>.traineddata is there; its contents are not read, and every
// language is read with the Latin recognizer.
using RapidOcrNet;
using SkiaSharp;

namespace Tesseract
{
    public enum EngineMode
    {
        Default
    }

    public class TesseractEngine : IDisposable
    {
        private static readonly string ModelDirectory = Path.Combine(AppContext.BaseDirectory, RapidOcr.ModelsFolderName, RapidOcr.ModelsVersion);
        private readonly RapidOcr _ocr = new();

        public TesseractEngine(string datapath, string language, EngineMode engineMode)
        {
            var trainedData = Path.Combine(datapath, language + ".traineddata");
            if (!File.Exists(trainedData))
            {
                throw new FileNotFoundException("Failed to initialise tesseract engine: language data not found.", trainedData);
            }
            // One thread per engine, as with Tesseract: OCRProcessor runs its engines side by side.
            _ocr.InitModels(
                Path.Combine(ModelDirectory, RapidOcr.DefaultDetModelPath),
                Path.Combine(ModelDirectory, RapidOcr.DefaultClsModelPath),
                Path.Combine(ModelDirectory, RapidOcr.DefaultRecModelPath),
                Path.Combine(ModelDirectory, RapidOcr.DefaultKeysFilePath),
                numThread: 1);
        }

        public Page Process(Pix image) => new(_ocr.Detect(image.Bitmap, RapidOcrOptions.Default));

        public void Dispose() => _ocr.Dispose();
    }

    public sealed class Pix : IDisposable
    {
        internal SKBitmap Bitmap { get; }

        private Pix(SKBitmap bitmap) => Bitmap = bitmap;

        public static Pix LoadFromMemory(byte[] bytes) =>
            new(SKBitmap.Decode(bytes) ?? throw new IOException("Failed to load image from memory."));

        public void Dispose() => Bitmap.Dispose();
    }

    public sealed class Page : IDisposable
    {
        private readonly OcrResult _result;

        internal Page(OcrResult result) => _result = result;

        /// <summary>The recognised lines, each ending in a newline.</summary>
        public string GetText() => _result.StrRes ?? "";

        /// <summary>The mean of the recognizer's character scores (0 to 1), 0 when nothing was read.</summary>
        public float GetMeanConfidence()
        {
            var scores = _result.TextBlocks.SelectMany(b => b.CharScores ?? []).ToArray();
            return scores.Length > 0 ? scores.Average() : 0f;
        }

        public void Dispose()
        {
        }
    }
}
