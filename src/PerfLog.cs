namespace Syviria;

/// <summary>
/// Timing and storage log, appended to perf.log in the app's local data folder
/// (%LOCALAPPDATA%\Syviria).
/// </summary>
public static class PerfLog
{
    private static readonly object _lock = new();

    private static string LogPath => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Syviria", "perf.log");

    public static void Log(string message)
    {
        try
        {
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogPath)!);
                File.AppendAllText(LogPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}{Environment.NewLine}");
            }
        }
        catch (Exception)
        {
            // Logging never fails the caller.
        }
    }
}
