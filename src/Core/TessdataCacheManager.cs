using App.Messages;

namespace Syviria
{
    /// <summary>
    /// The OCR model files in %LOCALAPPDATA%/Syviria/tessdata: Tesseract language data (NAME.traineddata) and the
    /// RapidOCR models the App's engines read. Each file is downloaded once from Syviria's server; listeners hear
    /// of every finished download by its name.
    /// </summary>
    public class TessdataCacheManager
    {
        private const string DownloadBaseUrl = "https://downloads.syviria.example/tessdata/";

        /// <summary>The RapidOCR models the App's engines read from the cache.</summary>
        public static readonly string[] RapidOcrModelNames =
        [
            "ch_PP-OCRv5_mobile_det.onnx",
            "latin_PP-OCRv5_rec_mobile_infer.onnx",
            "ch_PP-OCRv5_rec_mobile.onnx",
        ];

        private static readonly HttpClient Http = new();
        private static readonly Lazy<TessdataCacheManager> _shared = new(() => new TessdataCacheManager());
        public static TessdataCacheManager Shared => _shared.Value;

        // Names downloaded or on their way; a failed download leaves it, so a later prefetch tries again.
        private readonly HashSet<string> _requested = [];

        public event EventHandler<string>? DownloadCompleted;

        public string CacheDirectoryPath { get; }

        private TessdataCacheManager()
        {
            CacheDirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Syviria", "tessdata");
            Directory.CreateDirectory(CacheDirectoryPath);
            Prefetch([.. FilenamesForScript(ScriptIdentifier.Latin), .. RapidOcrModelNames]);
        }

        public string PathFor(string filename) => Path.Combine(CacheDirectoryPath, filename);

        /// <summary>The language data a script's OCR processor loads (both Chinese scripts for any Chinese one).</summary>
        public static string[] FilenamesForScript(ScriptIdentifier script) => script switch
        {
            ScriptIdentifier.Unknown => [],
            ScriptIdentifier.GeneralChinese or ScriptIdentifier.SimplifiedChinese or ScriptIdentifier.TraditionalChinese =>
                [.. ModelFilenames(ScriptIdentifier.SimplifiedChinese), .. ModelFilenames(ScriptIdentifier.TraditionalChinese)],
            ScriptIdentifier.JapaneseLanguage => ModelFilenames(ScriptIdentifier.Japanese),
            _ => ModelFilenames(script),
        };

        private static string[] ModelFilenames(ScriptIdentifier script) =>
        [
            new TesseractModelConfig(script, OcrModelType.TesseractFast).Filename,
            new TesseractModelConfig(script, OcrModelType.TesseractNormal).Filename,
        ];

        /// <summary>Starts downloading each named file that is neither in the cache nor on its way.</summary>
        public void Prefetch(string[] filenames)
        {
            foreach (var filename in filenames)
            {
                var path = PathFor(StoredName(filename));
                lock (_requested)
                {
                    if (File.Exists(path) || !_requested.Add(filename))
                    {
                        continue;
                    }
                }
                _ = DownloadAsync(filename, path);
            }
        }

        // Language data is named without its extension.
        private static string StoredName(string filename) => Path.HasExtension(filename) ? filename : filename + ".traineddata";

        private async Task DownloadAsync(string filename, string path)
        {
            try
            {
                var bytes = await Http.GetByteArrayAsync(ServerAddress.For(DownloadBaseUrl + StoredName(filename)));
                var partial = path + ".part";
                await File.WriteAllBytesAsync(partial, bytes);
                File.Move(partial, path, overwrite: true);
                DownloadCompleted?.Invoke(this, filename);
            }
            catch (Exception ex)
            {
                DebugLog.Log($"[Tessdata] Download of {filename} failed: {ex.Message}");
                lock (_requested)
                {
                    _requested.Remove(filename);
                }
            }
        }
    }
}
