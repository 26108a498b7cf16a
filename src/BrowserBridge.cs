using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.InteropServices;
using Windows.Graphics.Imaging;
using Windows.Media.Ocr;
using Windows.Storage.Streams;
using Messages;

namespace Syviria;

/// <summary>
/// Receives subtitle data + video state from the browser extension
/// via HTTP POST on ports 8757-8762.
///
/// Each packet is tagged with the browser identity from its own
/// `browser` field.
///
/// Provides the subtitle of the first browser whose last packet is an
/// update carrying a subtitle, live or cached.
/// </summary>
public class BrowserBridge
{
    public static readonly BrowserBridge Shared = new();

    private static readonly Dictionary<string, BrowserType> BrowserNameMap = new(StringComparer.OrdinalIgnoreCase)
    {
        ["chrome"] = BrowserType.Chrome,
        ["edge"] = BrowserType.Edge,
        ["microsoft edge"] = BrowserType.Edge,
        ["brave"] = BrowserType.Brave,
        ["vivaldi"] = BrowserType.Vivaldi,
        ["opera"] = BrowserType.Opera,
        ["arc"] = BrowserType.Arc,
        ["firefox"] = BrowserType.Firefox,
    };

    // Browser process names → keys that the content script
    // reports as the `browser` field of its packets. Edge is the only
    // identity where the two spellings differ ("msedge" → "edge").
    private static readonly Dictionary<string, string> ProcessNameToBrowserKey = new(StringComparer.OrdinalIgnoreCase)
    {
        ["chrome"] = "chrome",
        ["msedge"] = "edge",
        ["firefox"] = "firefox",
        ["brave"] = "brave",
        ["vivaldi"] = "vivaldi",
        ["opera"] = "opera",
        ["arc"] = "arc",
    };

    private readonly object _lock = new();

    // Every browser that has sent an accepted packet, tagged from the
    // packet's browser field. Thread-safe via _lock.
    private readonly HashSet<BrowserType> _connectedBrowsers = new();

    /// <summary>
    /// Every browser that has sent an accepted packet since app launch.
    /// {Chrome} = only Chrome connected. {Chrome, Edge} = both.
    /// </summary>
    public HashSet<BrowserType> ConnectedBrowsers { get { lock (_lock) return new(_connectedBrowsers); } }

    // Last packet from each browser
    private readonly Dictionary<string, BrowserPacket> _browserPackets = new();

    // Last non-empty subtitle from each browser (never wiped by empty packets)
    private readonly Dictionary<string, string> _lastNonEmptySubtitles = new();

    // Last non-empty preset name from each browser (never wiped by stale empty presetName fields)
    private readonly Dictionary<string, string> _lastNonEmptyPresetNames = new();

    // Timestamp of last packet from each browser
    private readonly Dictionary<string, DateTime> _lastPacketAtUtc = new();

    // The freshest accept stamp and sender stamp applied per browser,
    // so a stale packet (reordered by two handler threads, or sent
    // late) can't overwrite a fresher one. Arrival.Seq orders accepts
    // and covers every packet; Seq is the sender's own submission
    // order and is immune to the one-way network delay.
    private readonly Dictionary<string, long> _lastAppliedSeq = new();
    private readonly Dictionary<string, long> _lastAppliedSendSeq = new();

    // Arrival stamps are taken at accept, before each connection's
    // handler task runs or even gets scheduled.
    private long _acceptSequence;

    // sentAt fallback ordering for packets without a usable seq.
    // Compared against the sender's own previous stamp in the sender's
    // own clock domain; a stamp further behind than the tolerance is
    // taken as a stepped sender clock rather than a stale packet.
    private const long ClockStepToleranceMs = 5000;
    private readonly Dictionary<string, long> _lastAppliedSentAt = new();

    private int _inFlightHandlers;

    private HttpListener? _listener;

    private BrowserBridge() { }

    public void StartServer()
    {
        _ = Task.Run(RunServerAsync);
    }

    private async Task RunServerAsync()
    {
        while (true)
        {
            var listener = BindFirstFreePort();
            if (listener == null)
            {
                // Every port in the range is occupied; periodic-retry forever.
                await Task.Delay(TimeSpan.FromMinutes(5));
                continue;
            }

            try
            {
                _listener = listener;

                while (true)
                {
                    try
                    {
                        var context = await listener.GetContextAsync();

                        // Stamp arrival order here, synchronously in
                        // accept order, and hand the handler to the
                        // thread pool.
                        var arrival = new Arrival(
                            Interlocked.Increment(ref _acceptSequence),
                            DateTime.UtcNow,
                            context.Request.RemoteEndPoint?.Port ?? 0,
                            Interlocked.Increment(ref _inFlightHandlers));
                        _ = Task.Run(() => HandleContextAsync(context, arrival));
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
                try { listener.Close(); } catch { }
                _listener = null;

                // 5-minute periodic retry on listen failure to survive
                // transient EADDRINUSE after crashes.
                await Task.Delay(TimeSpan.FromMinutes(5));
            }
        }
    }

    // Every port the bridge uses lives in this range.
    private static readonly ushort[] Ports = { 8757, 8758, 8759, 8760, 8761, 8762 };

    private static HttpListener? BindFirstFreePort()
    {
        foreach (var p in Ports)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{p}/");
            try
            {
                listener.Start();
                return listener;
            }
            catch
            {
                try { listener.Close(); } catch { }
                continue;
            }
        }
        return null;
    }

    private async Task HandleContextAsync(HttpListenerContext context, Arrival arrival)
    {
        try
        {
            await HandleContextCoreAsync(context, arrival);
        }
        finally
        {
            Interlocked.Decrement(ref _inFlightHandlers);
        }
    }

    private async Task HandleContextCoreAsync(HttpListenerContext context, Arrival arrival)
    {
        var request = context.Request;
        var response = context.Response;

        if (request.HttpMethod == "GET")
        {
            var path = (request.Url?.AbsolutePath ?? "/").Split('?')[0];
            if (path == "/status")
            {
                await WriteStatusAsync(response);
            }
            else
            {
                response.StatusCode = 404;
                response.ContentLength64 = 0;
                try { response.Close(); } catch { }
            }
            return;
        }

        // The extension's fetch() is cross-origin, so every POST
        // gets CORS headers.
        response.AddHeader("Access-Control-Allow-Origin", "*");
        response.AddHeader("Access-Control-Allow-Methods", "POST, OPTIONS");
        response.AddHeader("Access-Control-Allow-Headers", "Content-Type");

        if (request.HttpMethod == "OPTIONS")
        {
            response.StatusCode = 204;
            response.ContentLength64 = 0;
            try { response.Close(); } catch { }
            return;
        }

        int status;
        if (request.HttpMethod != "POST")
        {
            status = 405;
        }
        else
        {
            try
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
                {
                    body = await reader.ReadToEndAsync();
                }
                var packet = JsonSerializer.Deserialize<BrowserPacket>(body);
                if (packet != null)
                {
                    ProcessPacket(packet, arrival);
                    status = 200;
                }
                else
                {
                    status = 400;
                }
            }
            catch (Exception)
            {
                status = 400;
            }
        }

        try
        {
            response.StatusCode = status;
            response.ContentLength64 = 0;
            response.Close();
        }
        catch { }
    }

    // GET /status reports this listener's platform, hotkey labels and
    // the language selected in onboarding. p = 'w' covers every
    // Windows build. The field names are single letters to match the
    // browser extension; the nested object groups the four shortcut
    // keys together.
    private static async Task WriteStatusAsync(HttpListenerResponse response)
    {
        try
        {
            var payload = new StatusPayload
            {
                Platform = "w",
                Hotkeys = new StatusHotkeys
                {
                    Apostrophe = App.ApostropheKeyLabel,
                    Semicolon = App.SemicolonKeyLabel,
                    Period = App.PeriodKeyLabel,
                    PKey = App.PKeyLabel,
                },
                // The full language index selected in onboarding.
                Learning = (int)PreferencesManager.Shared.LanguageSelectedInOnboarding,
            };
            var bytes = JsonSerializer.SerializeToUtf8Bytes(payload);
            response.StatusCode = 200;
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            await response.OutputStream.WriteAsync(bytes);
        }
        catch (Exception)
        {
            try { response.StatusCode = 500; response.ContentLength64 = 0; } catch { }
        }
        finally
        {
            try { response.Close(); } catch { }
        }
    }

    private sealed class StatusPayload
    {
        [JsonPropertyName("p")] public string Platform { get; set; } = "w";
        [JsonPropertyName("h")] public StatusHotkeys Hotkeys { get; set; } = new();
        [JsonPropertyName("l")] public int Learning { get; set; }
    }

    private sealed class StatusHotkeys
    {
        [JsonPropertyName("a")] public string Apostrophe { get; set; } = "'";
        [JsonPropertyName("s")] public string Semicolon { get; set; } = ";";
        [JsonPropertyName("p")] public string Period { get; set; } = ".";
        [JsonPropertyName("k")] public string PKey { get; set; } = "P";
    }

    // A packet's place in time, captured at accept, synchronously in
    // accept order, before anything runs in its handler.
    private readonly record struct Arrival(long Seq, DateTime AtUtc, int RemotePort, int InFlight);

    private void ProcessPacket(BrowserPacket packet, Arrival arrival)
    {
        var browserKey = packet.Browser.ToLowerInvariant();

        var browserTag = BrowserNameMap.TryGetValue(browserKey, out var tagged) ? tagged : BrowserType.Chrome;

        lock (_lock)
        {
            _lastAppliedSeq.TryGetValue(browserKey, out var lastApplied);
            _lastAppliedSendSeq.TryGetValue(browserKey, out var lastAppliedSend);
            _lastAppliedSentAt.TryGetValue(browserKey, out var lastAppliedSentAt);

            // Accept order: a packet that arrived earlier carries a
            // smaller sequence. Strict `<`, not `<=`.
            var isStale = lastApplied != 0 && arrival.Seq < lastApplied;

            // Sender order. Once a sender Seq has been applied, the
            // monotone Seq decides alone, regardless of delay. Without
            // one, sentAt decides, with the clock-step split: a stamp
            // further behind than the tolerance is a stepped sender
            // clock, not a stale packet. Accept order is the last resort.
            var hasSeq = packet.Seq.HasValue;
            var useSeq = hasSeq && lastAppliedSend != 0;
            var seqStale = useSeq && packet.Seq!.Value < lastAppliedSend;
            var sentSkew = packet.SentAt is { } snt && lastAppliedSentAt != 0
                ? lastAppliedSentAt - snt : 0L;
            var clockStepped = sentSkew > ClockStepToleranceMs;
            var skewed = sentSkew > 0 && !clockStepped;
            var useSentAt = !useSeq && packet.SentAt is not null && lastAppliedSentAt != 0;

            if (useSeq ? seqStale : useSentAt ? skewed : isStale)
            {
                return;
            }
            _lastAppliedSeq[browserKey] = Math.Max(arrival.Seq, lastApplied);
            if (hasSeq)
                _lastAppliedSendSeq[browserKey] = Math.Max(packet.Seq!.Value, lastAppliedSend);
            if (packet.SentAt is not null)
                _lastAppliedSentAt[browserKey] = clockStepped
                    ? packet.SentAt.Value
                    : Math.Max(packet.SentAt.Value, lastAppliedSentAt);

            // Handle packet
            _connectedBrowsers.Add(browserTag);
            if (packet.PacketType == "session_ended") _lastNonEmptySubtitles.Remove(browserKey);
            if (!string.IsNullOrEmpty(packet.Subtitle)) _lastNonEmptySubtitles[browserKey] = packet.Subtitle;
            if (!string.IsNullOrEmpty(packet.PresetName)) _lastNonEmptyPresetNames[browserKey] = packet.PresetName;
            _browserPackets[browserKey] = packet;
            _lastPacketAtUtc[browserKey] = DateTime.UtcNow;
        }

        SetBrowserReceivedPref(browserKey);
    }

    private static void SetBrowserReceivedPref(string browserKey)
    {
        var prefs = PreferencesManager.Shared;
        // A packet from the extension: perfect presets are in use in this browser.
        var browser = BrowserFromName(browserKey);
        if (!prefs.HasEnabledPerfectPresets)
            prefs.HasEnabledPerfectPresets = true;
        if (!prefs.BrowsersWithPerfectPresetsEnabled.Contains(browser))
            prefs.BrowsersWithPerfectPresetsEnabled = prefs.BrowsersWithPerfectPresetsEnabled.Append(browser).ToList();
        switch (browserKey)
        {
            case "chrome":
                if (!prefs.HasReceivedChromePerfectPresetMessage)
                    prefs.HasReceivedChromePerfectPresetMessage = true;
                break;
            case "safari":
                if (!prefs.HasReceivedSafariPerfectPresetMessage)
                    prefs.HasReceivedSafariPerfectPresetMessage = true;
                break;
            case "edge":
            case "microsoft edge":
                if (!prefs.HasReceivedEdgePerfectPresetMessage)
                    prefs.HasReceivedEdgePerfectPresetMessage = true;
                break;
            case "firefox":
                if (!prefs.HasReceivedFirefoxPerfectPresetMessage)
                    prefs.HasReceivedFirefoxPerfectPresetMessage = true;
                break;
            case "brave":
                if (!prefs.HasReceivedBravePerfectPresetMessage)
                    prefs.HasReceivedBravePerfectPresetMessage = true;
                break;
            case "vivaldi":
                if (!prefs.HasReceivedVivaldiPerfectPresetMessage)
                    prefs.HasReceivedVivaldiPerfectPresetMessage = true;
                break;
            case "opera":
                if (!prefs.HasReceivedOperaPerfectPresetMessage)
                    prefs.HasReceivedOperaPerfectPresetMessage = true;
                break;
        }
    }

    public BrowserPacket? GetData(string browserKey)
    {
        lock (_lock)
        {
            return _browserPackets.TryGetValue(browserKey, out var pkt) ? pkt : null;
        }
    }

    public string? LastNonEmptySubtitle(string browserKey)
    {
        lock (_lock)
        {
            return _lastNonEmptySubtitles.TryGetValue(browserKey, out var s) ? s : null;
        }
    }

    public string? LastNonEmptyPresetName(string browserKey)
    {
        lock (_lock)
        {
            return _lastNonEmptyPresetNames.TryGetValue(browserKey, out var n) ? n : null;
        }
    }

    /// <summary>
    /// The packet key ("chrome"/"edge"/"brave"/…) for a browser
    /// process name, or null when the process isn't a known browser.
    /// </summary>
    public static string? BrowserKeyFromProcessName(string processName)
        => ProcessNameToBrowserKey.TryGetValue(processName, out var key) ? key : null;

    /// <summary>
    /// The browser type for a packet key, Chrome when unknown.
    /// </summary>
    public static BrowserType BrowserFromName(string name)
        => BrowserNameMap.TryGetValue(name, out var type) ? type : BrowserType.Chrome;

    /// <summary>
    /// Get the best subtitle text from the live packet set.
    /// </summary>
    public string? GetBestSubtitle()
        => GetBestSubtitleWithPresetName()?.Item1;

    /// <summary>
    /// Get best subtitle with preset name, as (text, presetName, browserKey).
    /// The first browser whose last packet is an update wins, with its
    /// live subtitle or else its cached one. When filterBrowserKey is set,
    /// only that browser's packets are considered.
    /// </summary>
    public (string, string, string)? GetBestSubtitleWithPresetName(string? filterBrowserKey = null)
    {
        // A session_ended packet clears that browser's cached subtitle
        // and is not an update, so that browser yields nothing until a
        // new update arrives; returning null then leaves the display to
        // the caller's waiting state.
        lock (_lock)
        {
            foreach (var (key, pkt) in _browserPackets)
            {
                _lastNonEmptySubtitles.TryGetValue(key, out var cached);
                var hasCache = !string.IsNullOrEmpty(cached);
                if (filterBrowserKey is not null && !string.Equals(key, filterBrowserKey, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (pkt.PacketType != "update")
                {
                    continue;
                }

                _lastNonEmptyPresetNames.TryGetValue(key, out var cachedPreset);
                var effectivePresetName = cachedPreset ?? "";
                var hasLiveText = !string.IsNullOrEmpty(pkt.Subtitle);
                if (hasLiveText)
                {
                    return (pkt.Subtitle!, effectivePresetName, key);
                }
                if (hasCache)
                {
                    return (cached!, effectivePresetName, key);
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Read the newest packet's video context (title + paused +
    /// staleness + empty subtitle) under the same lock ProcessPacket
    /// writes it under, so no caller sees half of one packet.
    /// </summary>
    public (string Title, bool? Paused, long AgeMs, bool Empty)? LastPacketContext(string? browserKey)
    {
        if (string.IsNullOrEmpty(browserKey)) return null;
        lock (_lock)
        {
            if (!_browserPackets.TryGetValue(browserKey, out var pkt)) return null;
            var age = _lastPacketAtUtc.TryGetValue(browserKey, out var ts)
                ? (long)(DateTime.UtcNow - ts).TotalMilliseconds
                : long.MaxValue;
            return (pkt.Title ?? "", pkt.Paused, age, string.IsNullOrEmpty(pkt.Subtitle));
        }
    }
}
