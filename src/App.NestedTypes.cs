/*
 * Supporting types and methods for the App class. Small context objects carry state into async
 * work: OCR requests, preset edits, monitor enumeration and reopening the guide window.
 * OcrRaceState collects results from several OCR tasks into one queue, signalled by a semaphore,
 * and decides when the race may end; its rapid-result awaiters each run once and append to the
 * request context's shared result list. ExchangeTokenAsync posts a protobuf sign-in request and,
 * on success, records the user, updates preferences, and then opens the guide window or a
 * get-started page in the browser.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using Microsoft.Windows.AppLifecycle;
using Windows.ApplicationModel;
using Windows.Media.Control;
using Messages;
using App.Messages;
namespace Syviria;

/// <summary>
/// Provides application-specific behavior to supplement the default Application class.
/// </summary>
public partial class App : Application {

  private sealed partial class CapturedImageContext {
    internal partial struct EmptyAsyncStateMachine : IAsyncStateMachine {
      /// <summary>
      /// Passes the boxed copy of this machine to the builder, so that later resumptions run on
      /// that copy.
      /// </summary>
      [DebuggerHidden]
      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
        Builder.SetStateMachine(stateMachine);
      }
    }

    /// <summary>
    /// Resumable body of an async void call that shows the streaming window for a captured image.
    /// State is -1 while running, 0 while suspended on the awaiter, and -2 once finished.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ShowStreamingStateMachine : IAsyncStateMachine {
      public int State;
      public AsyncVoidMethodBuilder Builder;
      public CapturedImageContext Context;
      private TaskAwaiter Awaiter;

      void IAsyncStateMachine.MoveNext() {
        int num = this.State;
        CapturedImageContext current = this.Context;

        try {
          TaskAwaiter awaiter;

          if (num != 0) {
            // On the first entry (State not 0), starts the window with empty text, the captured
            // image bytes and the local OCR results. Every other argument is unknown, null or
            // zero.
            awaiter = current.Host.ShowStreamingWindow("", ActivationMethod.AnalyzeCapturedText,
              current.imageBytes, LanguageIdentifier.Unknown,
              current.localOcrResult.Results, null, null, null, 0).GetAwaiter();

            if (!awaiter.IsCompleted) {
              num = (this.State = 0);
              this.Awaiter = awaiter;
              // The awaiter and State are stored before this call because the builder resumes a
              // copy of this struct, not the local variables.
              this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, CapturedImageContext.ShowStreamingStateMachine>(
                ref awaiter, ref this);
              return;
            }
          }
          else {
            awaiter = this.Awaiter;
            // Clears the stored awaiter on resumption, so the finished machine holds no reference
            // to the completed task.
            this.Awaiter = default;
            num = (this.State = -1);
          }
          // Rethrows any fault from the window task, which the catch below passes to the builder.
          awaiter.GetResult();
        }
        catch (Exception exception) {
          this.State = -2;
          this.Builder.SetException(exception);
          return;
        }
        this.State = -2;
        this.Builder.SetResult();
      }

      [DebuggerHidden]
      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
        this.Builder.SetStateMachine(stateMachine);
      }
    }
  }

  /// <summary>
  /// Per-request OCR data shared with background callbacks. The late-result adders lock probe.Gate,
  /// so concurrent writers to the LateLatin and LateFallback lists never interleave.
  /// </summary>
  private sealed class OcrRequestContext {
    public byte[] imageBytes;
    public DeadlineProbe probe;
    public App Owner;
    public List<Layout> allResults;

    internal string ComputeImageHash() => ComputeMd5Hash(this.imageBytes);
    internal void AddLateLatinResult(Layout r) { lock (this.probe.Gate) { this.probe.LateLatin.Add(r); } }
    internal void AddLateFallbackResult(Layout r) { lock (this.probe.Gate) { this.probe.LateFallback.Add(r); } }
    internal Layout RunRapidOcrForImage() => this.Owner.RunRapidOcr(this.imageBytes);
    internal Layout RunRapidOcrCjkForImage() => this.Owner.RunRapidOcrCjk(this.imageBytes);
  }

  /// <summary>
  /// Shared state for one OCR race. Each landed result is queued with a bucket tag, and the
  /// semaphore is released once per item, so each wait on it matches exactly one queue entry.
  /// </summary>
  private sealed class OcrRaceState {
    public ConcurrentQueue<(string Bucket, Layout Result)> landed;
    public SemaphoreSlim landedSignal;
    public Task<List<Layout>> latinTask;
    public Task<List<Layout>> fallbackTask;
    public Task<Layout> rapidOcrTask;
    public Task<Layout> rapidOcrCjkTask;
    public bool rapidAwaited;
    public Layout rapidResult;
    public int rapidTimeoutMs;
    public bool rapidCjkAwaited;
    public Layout rapidCjkResult;
    public OcrRequestContext Context;

    internal void EnqueueLanded(string bucket, Layout r) { this.landed.Enqueue((bucket, r)); this.landedSignal.Release(); }
    internal void EnqueueLatinResult(Layout r) => this.EnqueueLanded("latin", r);
    internal void EnqueueFallbackResult(Layout r) => this.EnqueueLanded("fallback", r);
    /// <summary>
    /// Only successfully completed tasks are queued; faulted or cancelled ones leave nothing. Both
    /// rapid variants use the same "rapid" bucket.
    /// </summary>
    internal void EnqueueRapidOcrTask(Task<Layout> t) { if (t.IsCompletedSuccessfully) this.EnqueueLanded("rapid", t.Result); }
    internal void EnqueueRapidOcrCjkTask(Task<Layout> t) { if (t.IsCompletedSuccessfully) this.EnqueueLanded("rapid", t.Result); }

    /// <summary>
    /// Returns false while the latin or fallback task is still running; a null task never blocks.
    /// Once both settle, the race may end when neither produced a settled result set. Otherwise it
    /// may end only when rapid results have landed and usable candidates exist.
    /// </summary>
    internal bool CanFinishRace(ref RaceState b) {
      if (this.latinTask is { IsCompleted: false }) return false;
      if (this.fallbackTask is { IsCompleted: false }) return false;
      if ((this.rapidOcrTask != null ? 1 : 0) + (this.rapidOcrCjkTask != null ? 1 : 0) - b.raceRapid.Count <= 0) return false;
      // A bucket counts as won only if its task was started and IsResultSetSettled accepts the
      // results collected for it.
      var latinWon = this.latinTask != null && IsResultSetSettled(b.raceLatin);
      var latinMicroWon = this.fallbackTask != null && IsResultSetSettled(b.raceFallback);
      if (!latinWon && !latinMicroWon) return true;
      if (b.raceRapid.Count > 0 && HasUsableRaceCandidates(ref b)) return true;
      return false;
    }

    /// <summary>
    /// Memoized, so the flag makes every later call return the cached value. The first call waits
    /// up to rapidTimeoutMs. On timeout or failure it substitutes a placeholder marked with the
    /// RapidOcr model type, with Count holding the timeout; for example, 1500 gives Count 1500. A
    /// null task yields null and adds nothing.
    /// </summary>
    internal async Task<Layout> AwaitRapidResult() {
      if (this.rapidAwaited) return this.rapidResult;
      this.rapidAwaited = true;
      if (this.rapidOcrTask == null) return null;
      // WhenAny does not cancel the loser, so a slow OCR task keeps running after the placeholder
      // is chosen.
      if (await Task.WhenAny(this.rapidOcrTask, Task.Delay(this.rapidTimeoutMs))
            == this.rapidOcrTask && this.rapidOcrTask.IsCompletedSuccessfully)
        this.rapidResult = this.rapidOcrTask.Result;
      else
        this.rapidResult = new Layout { Orientation = OcrModelType.RapidOcr, Flagged = true, Visible = true, Count = this.rapidTimeoutMs };
      // Whether real or placeholder, the result goes into the shared list once per race state.
      this.Context.allResults.Add(this.rapidResult);
      return this.rapidResult;
    }

    /// <summary>
    /// Same once-only wait as AwaitRapidResult, for the CJK task, with its own flag, cache and
    /// RapidOcrCjk placeholder.
    /// </summary>
    internal async Task<Layout> AwaitRapidCjkResult() {
      if (this.rapidCjkAwaited) return this.rapidCjkResult;
      this.rapidCjkAwaited = true;
      if (this.rapidOcrCjkTask == null) return null;
      if (await Task.WhenAny(this.rapidOcrCjkTask, Task.Delay(this.rapidTimeoutMs))
            == this.rapidOcrCjkTask && this.rapidOcrCjkTask.IsCompletedSuccessfully)
        this.rapidCjkResult = this.rapidOcrCjkTask.Result;
      else
        this.rapidCjkResult = new Layout { Orientation = OcrModelType.RapidOcrCjk, Flagged = true, Visible = true, Count = this.rapidTimeoutMs };
      this.Context.allResults.Add(this.rapidCjkResult);
      return this.rapidCjkResult;
    }
  }

  private sealed class EditPresetContext {
    public App Owner;
    public CapturePreset preset;

    /// <summary>
    /// Refreshes the presets menu, then starts Overlay.exe from the app folder with the rectangle
    /// passed as "x y width height", each value truncated to an int. For example, 10.7, 20, 300 and
    /// 150 become "10 20 300 150". Launch failures are ignored, so the popup still appears.
    /// </summary>
    internal void LaunchOverlayForPreset() {
      this.Owner.UpdatePresetsMenu();
      try {
        var overlayPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Overlay.exe");
        Process.Start(new ProcessStartInfo {
          FileName = overlayPath,
          Arguments = $"{(int)this.preset.RectX} {(int)this.preset.RectY} {(int)this.preset.RectWidth} {(int)this.preset.RectHeight}",
          UseShellExecute = false, CreateNoWindow = true,
        });
      } catch { }
      // The second rectangle's nullable values are read inside the try, so a missing one only
      // skips the second overlay.
      if (this.preset.HasSecondRect) {
        try {
          var overlayPath2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Overlay.exe");
          Process.Start(new ProcessStartInfo {
            FileName = overlayPath2,
            Arguments = $"{(int)this.preset.SecondRectX!.Value} {(int)this.preset.SecondRectY!.Value} {(int)this.preset.SecondRectWidth!.Value} {(int)this.preset.SecondRectHeight!.Value}",
            UseShellExecute = false, CreateNoWindow = true,
          });
        } catch { }
      }
      // The popup text wraps the preset name in a localized prefix and suffix, with fallback
      // defaults, and the popup is placed over the first rectangle.
      var hoveredText = Syviria.LocalizationManager.Shared.Loc(MessageKey.UpdatedPresetPrefix, "Updated \"")
        + this.preset.Name + Syviria.LocalizationManager.Shared.Loc(MessageKey.UpdatedPresetSuffix, "\" Preset");
      this.Owner.ShowTemporaryPopup(hoveredText, (int)this.preset.RectX, (int)this.preset.RectY,
        (int)this.preset.RectWidth, (int)this.preset.RectHeight);
    }
  }
  /// <summary>
  /// Collects monitor handles and bounds. The list must exist before enumeration starts, and
  /// returning true lets the Win32 enumeration continue to the next monitor.
  /// </summary>
  private sealed class MonitorCollector {
    public List<(IntPtr Monitor, RECT Bounds)> monitors;
    internal bool OnMonitorEnumerated(IntPtr hMonitor, IntPtr hdcMonitor, ref RECT lprcMonitor, IntPtr dwData) {
      this.monitors.Add((hMonitor, lprcMonitor));
      return true;
    }
  }
  private sealed class GuideReopenState {
    public App app;
    public Windows.Foundation.TypedEventHandler<object, WindowEventArgs> GuideWindowClosedHandler;
    internal void OpenGuideWindow() {
      // The field is cleared before the old window closes and before the new one is assigned, so
      // the old window's Closed handler, which nulls the field, cannot wipe out the new window.
      var oldGuideWindow = this.app._guideWindow;
      this.app._guideWindow = null;
      oldGuideWindow?.Close();
      this.app._guideWindow = new GuideWindow();
      // The handler is created once with ??= and then reused for every reopened window.
      this.app._guideWindow.Closed += this.GuideWindowClosedHandler ??= this.OnGuideWindowClosed;
      this.app._guideWindow.Activate();
    }
    internal void OnGuideWindowClosed(object sender, WindowEventArgs args) { this.app._guideWindow = null; }

  }

  /// <summary>
  /// Sends the temporary token together with the merged uids as a protobuf Lookup message.
  /// </summary>
  private async Task ExchangeTokenAsync(string temporaryToken) {
    var signInContext = new OnboardingContext();
    signInContext.Owner = this;
    try {
      var tokenUrl = ServerAddress.For("https://service.example/auth/token");
      var request = new Lookup { Key = temporaryToken };
      request.Values.AddRange(GetMergedUids());
      var content = new ByteArrayContent(request.ToByteArray());
      content.Headers.ContentType = new MediaTypeHeaderValue("application/x-protobuf");
      var response = await _authHttpClient.PostAsync(tokenUrl, content);
      // A non-success status returns silently, without recording a failed sign-in.
      if (!response.IsSuccessStatusCode) return;

      var profileBytes = await response.Content.ReadAsByteArrayAsync();
      signInContext.user = Document.Parser.ParseFrom(profileBytes);
      _hasValidToken = true;
      AppendAction(ActionType.SuccessfulSignIn, 0L, signInContext.user.Name, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
      SaveAuthToken(signInContext.user.Region);
      var preferences = PreferencesManager.Shared;
      preferences.MostRecentUserUuid = signInContext.user.Name;
      preferences.MostRecentEmail = signInContext.user.Owner;
      AuthStateChanged?.Invoke();
      // The uuid list is copied, extended and reassigned, and only when the uuid is absent, so no
      // duplicates build up.
      if (!preferences.UserUuids.Contains(signInContext.user.Name)) {
        var userUuids = preferences.UserUuids.ToList();
        userUuids.Add(signInContext.user.Name);
        preferences.UserUuids = userUuids;
      }
      SaveBackedUpUids(preferences.UserUuids);
      FlushOnbActions(true);
      if (!preferences.HasLinkedOnboarding) {
        // Linking runs in the background and is awaited for at most 5 seconds; if it takes longer,
        // sign-in goes on while linking continues.
        await Task.WhenAny(Task.Run(new Func<Task>(signInContext.LinkOnboardingAsync)), Task.Delay(5000));
      }

      try {
        // Asks to enable launch at startup only if it is currently disabled; any failure is
        // ignored.
        var startupTask = await StartupTask.GetAsync("SyviriaStartupTask");
        if (startupTask.State == StartupTaskState.Disabled) {
          await startupTask.RequestEnableAsync();
        }
      } catch {
      }

      // Runs on the first sign-in only. It merges the user's languages into the response
      // languages, mapping generic ones to regional variants (Spanish becomes LatamSpanish) and
      // skipping Unknown values, duplicates and families already present.
      if (!preferences.HasSignedIn) {
        if (signInContext.user.Items.Count > 0) {
          var responseLanguages = preferences.SelectedResponseLanguages.ToList();
          foreach (var language in signInContext.user.Items) {
            var mapped = language switch {
              LanguageIdentifier.Spanish => LanguageIdentifier.LatamSpanish,
              LanguageIdentifier.Portuguese => LanguageIdentifier.BrazilianPortuguese,
              LanguageIdentifier.Chinese => LanguageIdentifier.SimplifiedChinese,
              _ => language,
            };
            if (mapped != LanguageIdentifier.Unknown && !responseLanguages.Contains(mapped) && !LanguageFamilyAlreadyPresent(mapped, responseLanguages)) {
              responseLanguages.Add(mapped);
            }
          }
          preferences.SelectedResponseLanguages = responseLanguages;
        }
        preferences.HasSignedIn = true;
      }
      preferences.BackupPreferencesToVault();
      var database = new Syviria.Database.AnalysisDatabase();
      // The local analysis count is set before the history import starts, so the import sees it.
      signInContext.localCount = database.GetLocalAnalysisCount();
      _ = Task.Run(new Func<Task>(signInContext.ImportHistoryAsync));
      // Users who have not finished onboarding see the guide window. Others get the browser page
      // with optional query items; for example, onboarding language 3 and note "a b" give
      // "l=3&wl=a%20b".
      if (!preferences.HasCompletedOnboarding) {
        ShowGuideWindow();
      } else {
        var onboardingLanguage = preferences.LanguageSelectedInOnboarding;
        var queryItems = new List<string>();
        if (onboardingLanguage != LanguageIdentifier.Unknown) {
          queryItems.Add($"l={(int)onboardingLanguage}");
        }
        if (!string.IsNullOrEmpty(signInContext.user.Note)) {
          queryItems.Add("wl=" + Uri.EscapeDataString(signInContext.user.Note));
        }
        var deviceQueryItem = OnboardingManager.AuthDeviceQueryItem();
        if (!string.IsNullOrEmpty(deviceQueryItem)) {
          queryItems.Add(deviceQueryItem);
        }
        var getStartedUrl = queryItems.Count == 0
          ? "https://service.example/get-started"
          : "https://service.example/get-started?" + string.Join("&", queryItems);
        try {
          Process.Start(new ProcessStartInfo { FileName = getStartedUrl, UseShellExecute = true });
        } catch (Exception) {
        }
      }
    } catch (Exception ex) {
      // Any exception in the sequence, including a parse failure, is recorded with its message and
      // flushed at once.
      AppendAction(ActionType.SignInFailed, 0L, ex.Message, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
      FlushOnbActions(true);
    }
  }

  /// <summary>
  /// Joins the non-empty title, artist and album of the current media session with "|"; for
  /// example, "Song", "" and "Album" give "Song|Album". Returns null when there is no session,
  /// every part is empty, or any call throws.
  /// </summary>
  private static async Task<string> GetCurrentMediaTitleAsync() {
    try {
      var session = (await GlobalSystemMediaTransportControlsSessionManager.RequestAsync()).GetCurrentSession();
      if (session != null) {
        var properties = await session.TryGetMediaPropertiesAsync();
        var parts = new[] { properties.Title, properties.Artist, properties.AlbumTitle };
        var title = string.Join("|", parts.Where(p => !string.IsNullOrEmpty(p)));
        return string.IsNullOrEmpty(title) ? null : title;
      }
    } catch (Exception) {
    }
    return null;
  }

  [StructLayout(LayoutKind.Auto)]
  private partial struct HotkeyCaptureStateMachine : IAsyncStateMachine {
    /// <summary>
    /// Fields hold what a hotkey capture keeps across its awaits: the overlay process, the capture
    /// rectangle, text and image bytes, whether local OCR is needed, and the awaiter for each
    /// suspension point.
    /// </summary>
    public int State;
    public AsyncTaskMethodBuilder Builder;
    public App Owner;
    private CapturedImageContext Context;
    private string ImagePath;
    private Process OverlayProcess;
    private TaskAwaiter ProcessAwaiter;
    private string Text;
    private int captureLeft;
    private int captureTop;
    private int captureWidth;
    private int captureHeight;
    private TaskAwaiter<string> TextAwaiter;
    private bool requiresLocalOcr;
    private TaskAwaiter<byte[]> ImageBytesAwaiter;
    private TaskAwaiter<LocalOcrOutput> LocalOcrAwaiter;
  }
}
