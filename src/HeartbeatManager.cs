/*
 * Counts usage events in a protobuf ConfigRecord kept in memory and saves it as a base64 string
 * under a current-user registry key. It sends a report to a server at most once per 24 hours.
 * Counter methods change the record under _lock and call ScheduleFlush, which delays registry
 * writes by three seconds; FlushSync writes at once. Start schedules eligibility checks one minute
 * after launch and then hourly, and each analysis triggers a check too. A successful send zeroes
 * the per-period counters, stamps the send time, and starts a config download when the server
 * reports a newer version.
 */
using Messages;
using Windows.System.Profile;
using Google.Protobuf;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Syviria.Database;
using Windows.ApplicationModel;
using Microsoft.Win32;
using Windows.Security.Credentials;
namespace Syviria;

public sealed class HeartbeatManager
{
    /// <summary>
    /// This is the single shared instance. The private constructor loads the saved state when the
    /// instance is first used.
    /// </summary>
    public static readonly HeartbeatManager Shared = new();

    /// <summary>
    /// One client serves every send. A request that passes the 30-second timeout throws, and Fire's
    /// catch logs it as a failure.
    /// </summary>
    private static readonly HttpClient _httpClient = new() { Timeout = TimeSpan.FromSeconds(30) };

    private const string RegistrySubKey         = @"SOFTWARE\Syviria";
    private const string RegistryValueName      = "HeartbeatStateBlob";
    private const string OnboardingCompletedAtKey = "HeartbeatOnboardingCompletedAt";

    /// <summary>
    /// Each ScheduleFlush restarts this wait, so a burst of counter changes ends in a single
    /// registry write three seconds after the last change.
    /// </summary>
    private const int FlushDebounceMs                = 3_000;
    /// <summary>
    /// One open streaming window adds at most 300 seconds. For example, a window kept open for ten
    /// minutes still adds only 300.
    /// </summary>
    private const int StreamingSessionCapSeconds     = 300;
    private const int StreamingTickIntervalMs        = 30_000;

    /// <summary>
    /// This is 86,400 seconds, compared against the last successful send time in SecondLargeNumber.
    /// </summary>
    private const double MinSecondsBetweenFires = 24 * 60 * 60;
    private const int FirstFireDelayMs          = 60_000;
    private const int FireCheckIntervalMs       = 60 * 60 * 1_000;

    /// <summary>
    /// This is the one mutable record. Counter changes and writes happen under _lock, while
    /// eligibility checks and request building read a Clone.
    /// </summary>
    private ConfigRecord _live;
    private readonly object _lock = new();
    private Timer? _flushTimer;
    private Timer? _fireCheckTimer;
    /// <summary>
    /// This is null while no streaming window is open, and FlushStreamingActiveTime returns at once
    /// in that case.
    /// </summary>
    private DateTime? _streamingOpenedAt;
    /// <summary>
    /// These are the seconds of the current session already added to FourthNumber, so repeated
    /// flushes add only the new difference.
    /// </summary>
    private int _sessionFlushedSeconds = 0;
    private Timer? _streamingTickTimer;
    private bool _inFlight = false;
    /// <summary>
    /// The theme is read once in Start and reused in every request. It stays "dark" if that read
    /// fails.
    /// </summary>
    private string _cachedTheme = "dark";

    private HeartbeatManager()
    {
        // A missing or unreadable blob gives a fresh record. A zero FirstLargeNumber means the
        // first-run time was never stamped, so it is set and written at once instead of waiting
        // for the delay.
        _live = LoadBlob() ?? new ConfigRecord();
        if (_live.FirstLargeNumber == 0)
        {
            _live.FirstLargeNumber = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            WriteBlobToDisk();
        }
    }

    public void Start()
    {
        lock (_lock)
        {
            _live.ThirdNumber++;
            ScheduleFlush();
        }

        // Reading the application theme can throw; the empty catch keeps the cached default.
        try { _cachedTheme = Microsoft.UI.Xaml.Application.Current.RequestedTheme == Microsoft.UI.Xaml.ApplicationTheme.Dark ? "dark" : "light"; } catch { }

        // The first check runs 60 seconds after Start, and the timer then checks every hour. Each
        // check returns early unless 24 hours have passed since the last successful send.
        Task.Delay(FirstFireDelayMs).ContinueWith(_ => FireIfEligible());
        _fireCheckTimer = new Timer(_ => FireIfEligible(), null,
            FireCheckIntervalMs, FireCheckIntervalMs);
    }

    public void IncrementAnalyses()
    {
        // The streak compares local calendar dates as "yyyy-MM-dd" strings.
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        lock (_lock)
        {
            _live.FirstNumber++;
            UpdateStreakOnAnalyze(today);
            ScheduleFlush();
        }
        // The eligibility check runs off the caller's thread, so counting an analysis never waits
        // on the network.
        _ = Task.Run(() => FireIfEligible());
    }

    public void IncrementTTS()
    {
        lock (_lock)
        {
            _live.SecondNumber++;
            ScheduleFlush();
        }
    }

    public void StreamingWindowShown()
    {
        _streamingOpenedAt = DateTime.UtcNow;
        _sessionFlushedSeconds = 0;
        // The tick timer adds elapsed streaming time every 30 seconds while the window stays open.
        _streamingTickTimer = new Timer(_ => FlushStreamingActiveTime(), null,
            StreamingTickIntervalMs, StreamingTickIntervalMs);
    }

    public void StreamingWindowHidden()
    {
        // The order matters. Ticks stop first, then the final flush runs while _streamingOpenedAt
        // is still set, and only then is the session cleared; clearing first would drop the last
        // seconds.
        _streamingTickTimer?.Dispose();
        _streamingTickTimer = null;
        FlushStreamingActiveTime();
        _streamingOpenedAt = null;
        _sessionFlushedSeconds = 0;
    }

    /// <summary>
    /// Stamps the onboarding-complete time into HKCU so the heartbeat can report
    /// days-since-first-install.
    /// </summary>
    public void MarkOnboardingComplete()
    {
        try
        {
            // CreateSubKey opens the key or creates it. The value is written only when absent, so
            // the first completion time is kept.
            using var key = Registry.CurrentUser.CreateSubKey(RegistrySubKey);
            if (key.GetValue(OnboardingCompletedAtKey) == null)
                key.SetValue(OnboardingCompletedAtKey,
                    DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                    RegistryValueKind.QWord);
        }
        catch { }
    }

    /// <summary>
    /// Flush all pending state synchronously.
    /// </summary>
    public void FlushSync()
    {
        // Pending streaming seconds go into the record first, so the immediate write below
        // includes them.
        FlushStreamingActiveTime();

        lock (_lock)
        {
            // The pending delayed write is cancelled because the record is written right now.
            _flushTimer?.Dispose();
            _flushTimer = null;
            WriteBlobToDisk();
        }
    }

    private void FlushStreamingActiveTime()
    {
        if (!_streamingOpenedAt.HasValue) return;
        // For example, with a window opened 130 seconds ago and 60 already added, delta is 70 and
        // the flushed total becomes 130. Once the 300-second cap is reached, delta is 0 and
        // nothing changes.
        int totalElapsed = (int)Math.Round((DateTime.UtcNow - _streamingOpenedAt.Value).TotalSeconds);
        totalElapsed = Math.Min(totalElapsed, StreamingSessionCapSeconds);
        int delta = totalElapsed - _sessionFlushedSeconds;
        if (delta <= 0) return;
        _sessionFlushedSeconds = totalElapsed;
        lock (_lock)
        {
            _live.FourthNumber += delta;
            ScheduleFlush();
        }
    }

    private void UpdateStreakOnAnalyze(string today)
    {
        // A gap of 1 day adds to the streak and the same day leaves it as it is. Any other gap
        // resets it to 1, including an empty or unparseable Label (int.MaxValue) or a negative
        // gap.
        int gap = DayGap(_live.Label, today);
        if (gap == 0) { /* same day, no change */ }
        else if (gap == 1) _live.EighthNumber++;
        else _live.EighthNumber = 1;
        _live.Label = today;
    }

    private void ScheduleFlush()
    {
        // Callers hold _lock. Disposing the old timer restarts the three-second wait.
        _flushTimer?.Dispose();
        // This timer fires once because its period is Timeout.Infinite. The callback runs on the
        // thread pool, so it takes the lock itself.
        _flushTimer = new Timer(_ =>
        {
            lock (_lock) { WriteBlobToDisk(); }
        }, null, FlushDebounceMs, Timeout.Infinite);
    }

    private void WriteBlobToDisk()
    {
        try
        {
            // Any failure is swallowed, and the registry then keeps its earlier value.
            byte[] protoBytes = _live.ToByteArray();
            string base64 = Convert.ToBase64String(protoBytes);
            using var key = Registry.CurrentUser.CreateSubKey(RegistrySubKey);
            key?.SetValue(RegistryValueName, base64, RegistryValueKind.String);
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Returns null when the key or value is missing, the base64 is invalid or parsing fails, and
    /// the constructor then starts from a new record.
    /// </summary>
    private static ConfigRecord? LoadBlob()
    {
        try
        {
            using var key = Registry.CurrentUser.OpenSubKey(RegistrySubKey);
            string? base64 = key?.GetValue(RegistryValueName) as string;
            if (base64 == null) return null;
            byte[] protoBytes = Convert.FromBase64String(base64);
            return ConfigRecord.Parser.ParseFrom(protoBytes);
        }
        catch { return null; }
    }

    private void FireIfEligible()
    {
        // A send already in progress blocks a second one.
        if (_inFlight) return;

        ConfigRecord state;
        lock (_lock)
        {
            // The snapshot lets the time check read consistent values without holding the lock.
            state = _live.Clone();
        }

        var now = DateTimeOffset.UtcNow;
        long lastFire = state.SecondLargeNumber;
        // A zero last send time means nothing was ever sent, so it fires right away. For example,
        // with a last send at 1,000 and now at 50,000, elapsed is 49,000, below 86,400, so it
        // returns.
        if (lastFire > 0)
        {
            long elapsed = now.ToUnixTimeSeconds() - lastFire;
            if (elapsed < MinSecondsBetweenFires) return;
        }

        Fire(now);
    }

    private async void Fire(DateTimeOffset now)
    {
        _inFlight = true;
        try
        {
            // The counters and pending onboarding actions are saved before the request is built
            // from them.
            FlushSync();
            App.FlushOnbActions(true);

            Record2 request = AssembleRequest(now);
            byte[] body = request.ToByteArray();

            var httpRequest = new HttpRequestMessage(HttpMethod.Post, ServerAddress.For("https://app.example/v/h"));
            httpRequest.Content = new ByteArrayContent(body);
            httpRequest.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-protobuf");

            // The app's auth token comes first. The vault's onboarding token is used only when
            // there is none and onboarding is unfinished; otherwise no Authorization header is
            // sent.
            string? authToken = App.RetrieveAuthToken();
            if (!string.IsNullOrEmpty(authToken))
            {
                httpRequest.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
            }
            else if (!PreferencesManager.Shared.HasCompletedOnboarding)
            {
                string? onboardingToken = GetVaultValue("Syviria", "OnboardingToken");
                if (!string.IsNullOrEmpty(onboardingToken))
                {
                    httpRequest.Headers.Authorization = new AuthenticationHeaderValue("Bearer", onboardingToken);
                }
            }

            HttpResponseMessage response = await _httpClient.SendAsync(httpRequest);

            int statusCode = (int)response.StatusCode;
            // Only a 2xx status resets the counters. Every other status, including 429, and any
            // exception only log a failure, leaving the last send time unchanged so the next
            // hourly check tries again.
            if (statusCode >= 200 && statusCode < 300)
            {
                App.AppendAction(ActionType.HeartbeatSent, statusCode);
                byte[] respBytes = await response.Content.ReadAsByteArrayAsync();
                HandleSuccess(respBytes, now);
            }
            else if (statusCode == 429)
            {
                App.AppendAction(ActionType.HeartbeatFailed, 0L, $"HTTP {statusCode}");
            }
            else
            {
                App.AppendAction(ActionType.HeartbeatFailed, 0L, $"HTTP {statusCode}");
            }
        }
        catch (Exception ex)
        {
            App.AppendAction(ActionType.HeartbeatFailed, 0L, ex.Message);
        }
        finally
        {
            _inFlight = false;
        }
    }

    private Record2 AssembleRequest(DateTimeOffset now)
    {
        // Reset the streak once a day has been skipped, before snapshotting state.
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        // A gap of more than one day zeroes the streak and saves it at once. UpdateStreakOnAnalyze
        // then sets it back to 1 on the next analysis.
        lock (_lock)
        {
            int gap = DayGap(_live.Label, today);
            if (gap > 1) { _live.EighthNumber = 0; WriteBlobToDisk(); }
        }

        ConfigRecord state;
        lock (_lock)
        {
            // The snapshot is taken after the reset, so the request carries the reset streak.
            state = _live.Clone();
        }

        var prefs = PreferencesManager.Shared;
        // The version string drops anything after '+'. A build of 22000 or higher is labelled
        // "Windows 11". Weight is the working set in MiB (bytes / 1,048,576). Created is the
        // seconds since the last send, clamped at zero, or 0 if nothing was sent. Published is
        // true only before the first successful send, since SeventhNumber counts them.
        var request = new Record2
        {
            Alias              = prefs.AnonymousId ?? "",
            Email              = typeof(App).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+')[0] ?? "unknown",
            Location           = Environment.OSVersion.Version.Build >= 22000 ? "Windows 11" : "Windows 10",
            Website            = Environment.OSVersion.Version.ToString(),
            Biography          = System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString().ToLower(),
            Timestamp          = ConfigManager.Shared.Config?.Id ?? 0,
            Kind               = prefs.AppLanguage,
            Token              = _cachedTheme,
            Visible            = prefs.HasCompletedOnboarding,
            Enabled            = prefs.HasEnabledPerfectPresets,
            Mode               = prefs.DiscoverySource,
            Summary            = System.Globalization.CultureInfo.CurrentCulture.Name,
            Weight             = (float)(System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1048576.0),
            Width              = state.FirstNumber,
            Priority           = state.SecondNumber,
            Rank               = state.ThirdNumber,
            Offset             = state.FourthNumber,
            Depth              = state.FifthNumber,
            Count              = state.SixthNumber,
            Modified           = state.FirstLargeNumber,
            Published          = state.SeventhNumber == 0,
            Version            = state.SeventhNumber,
            Created            = state.SecondLargeNumber > 0
                                    ? Math.Max(0, now.ToUnixTimeSeconds() - state.SecondLargeNumber)
                                    : 0L,
            Generation         = state.EighthNumber,
            Flagged            = false,
        };

        try
        {
            // This blocks on .Result. Any failure leaves Active at its default.
            var startupTask = StartupTask.GetAsync("SyviriaStartupTask").AsTask().Result;
            request.Active = startupTask.State == StartupTaskState.Enabled;
        }
        catch { }

        try
        {
            using var key = Registry.CurrentUser.OpenSubKey(RegistrySubKey);
            var val = key?.GetValue(OnboardingCompletedAtKey);
            // Only a value read back as a long is used, which matches the QWord that
            // MarkOnboardingComplete writes.
            if (val is long unix) { request.Checksum = unix; }
        }
        catch { }

        request.Height = prefs.Presets?.Count ?? 0;

        try
        {
            // A database failure leaves Scale at its default.
            var dbHelper = new AnalysisDatabase();
            request.Scale = dbHelper.GetLocalAnalysisCount();
        }
        catch { }

        return request;
    }

    private void HandleSuccess(byte[] responseData, DateTimeOffset sentAt)
    {
        lock (_lock)
        {
            // The per-period counters are zeroed, while the first-run time, the streak and its
            // date are kept. The stored send time is the moment the attempt began, not when the
            // response arrived.
            _live.FirstNumber = 0; _live.SecondNumber = 0; _live.ThirdNumber = 0; _live.FourthNumber = 0; _live.FifthNumber = 0; _live.SixthNumber = 0;
            _live.SecondLargeNumber = sentAt.ToUnixTimeSeconds();
            _live.SeventhNumber++;
            // The write happens at once and the pending delayed write is cancelled, since the
            // record is already saved.
            WriteBlobToDisk();
            _flushTimer?.Dispose();
            _flushTimer = null;
        }

        try
        {
            // The server's reply is read as a LogEntry. A Version above the cached config Id
            // starts a download that is not awaited, and parse errors are ignored.
            var ack = LogEntry.Parser.ParseFrom(responseData);
            long latest = ack.Version;
            int cached  = ConfigManager.Shared.Config?.Id ?? 0;
            if (latest > cached)
                _ = ConfigManager.Shared.DownloadConfigAsync((int)latest);
        }
        catch (Exception)
        {
        }
    }

    private static string? GetVaultValue(string resource, string userName)
    {
        try
        {
            // Returns null when the credential is missing or any vault call throws.
            var vault = new PasswordVault();
            var credential = vault.Retrieve(resource, userName);
            credential.RetrievePassword();
            return credential.Password;
        }
        catch
        {
            return null;
        }
    }

    private static int DayGap(string fromDate, string toDate)
    {
        // Empty or unparseable dates give int.MaxValue, which callers treat as a skipped day.
        // Consecutive calendar days give 1.
        if (string.IsNullOrEmpty(fromDate)) return int.MaxValue;
        if (DateTime.TryParseExact(fromDate, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out var from) &&
            DateTime.TryParseExact(toDate, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out var to))
            return (int)(to - from).TotalDays;
        return int.MaxValue;
    }
}
