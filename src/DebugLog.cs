using System.Diagnostics;

namespace Syviria;

/// <summary>
/// Diagnostic log: each line goes to the debugger output and to an in-memory buffer of the
/// most recent lines, which the About page copies to the clipboard.
/// </summary>
public static class DebugLog
{
    private const int MaxLines = 2000;
    private static readonly Queue<string> _lines = new();
    private static readonly object _lock = new();

    public static void Log(string message)
    {
        string line = $"{DateTime.Now:HH:mm:ss.fff} {message}";
        Debug.WriteLine(line);
        lock (_lock)
        {
            _lines.Enqueue(line);
            while (_lines.Count > MaxLines) _lines.Dequeue();
        }
    }

    public static string GetAll()
    {
        lock (_lock) return string.Join(Environment.NewLine, _lines);
    }
}
