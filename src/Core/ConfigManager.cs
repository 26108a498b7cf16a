using Messages;
using App.Messages;

namespace Syviria.Core;

/// <summary>
/// The app config (languages, guide regions, perfect-preset rules, OCR plausibility lists,
/// translations). A default ships beside the program (Config/DefaultConfig.pb); when the
/// heartbeat reports a newer version, it is downloaded, kept in %LOCALAPPDATA%\Syviria\config.pb
/// and used from then on, also at the next start.
/// </summary>
public sealed class ConfigManager
{
    public static readonly ConfigManager Shared = new();

    private static readonly HttpClient _httpClient = new() { Timeout = TimeSpan.FromSeconds(30) };

    private static string DefaultConfigPath => Path.Combine(AppContext.BaseDirectory, "Config", "DefaultConfig.pb");

    public static string DownloadedConfigPath => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Syviria", "config.pb");

    public Snapshot Config { get; private set; }

    private ConfigManager()
    {
        var shipped = ReadConfig(DefaultConfigPath) ?? new Snapshot();
        var downloaded = ReadConfig(DownloadedConfigPath);
        Config = downloaded != null && downloaded.Id >= shipped.Id ? downloaded : shipped;
    }

    public int CurrentVersion => Config.Id;

    public IList<Document2> SupportedLanguages => Config.Zones;

    public LabelSet? OcrConfig => Config.Origin;

    public IList<QueryRequest2> PerfectPresetQueries => Config.Items;

    public IList<TextValidationRule> IgnoredTriggerTypes => Config.Categories;

    /// <summary>
    /// Fetches config version from the server; it is stored and used from then on.
    /// </summary>
    public async Task DownloadConfigAsync(int version)
    {
        try
        {
            byte[] bytes = await _httpClient.GetByteArrayAsync(ServerAddress.For($"https://app.example/v/c?v={version}"));
            var downloaded = Snapshot.Parser.ParseFrom(bytes);

            Directory.CreateDirectory(Path.GetDirectoryName(DownloadedConfigPath)!);
            await File.WriteAllBytesAsync(DownloadedConfigPath, bytes);
            Config = downloaded;
            DebugLog.Log($"[Config] Now on version {downloaded.Id}");
        }
        catch (Exception ex)
        {
            DebugLog.Log($"[Config] Download of version {version} failed: {ex.Message}");
        }
    }

    private static Snapshot? ReadConfig(string path)
    {
        try
        {
            return File.Exists(path) ? Snapshot.Parser.ParseFrom(File.ReadAllBytes(path)) : null;
        }
        catch (Exception ex)
        {
            DebugLog.Log($"[Config] Unreadable config {path}: {ex.Message}");
            return null;
        }
    }
}
