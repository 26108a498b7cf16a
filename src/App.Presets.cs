/*
 * Manages capture presets: it shows the overlay and popups for a preset, creates, loads, saves and
 * deletes presets, and checks whether the frontmost browser tab is covered by a Perfect Preset
 * query. Presets live in the shared _presets list, and _selectedPreset marks the current one.
 * Every change goes through SavePresetsToPreferences, which rewrites the stored sections, and then
 * through UpdatePresetsMenu on the UI dispatcher. Creating a preset may first route through the
 * nudge check, which can show a dialog and postpone creation until the user picks a button. Popups
 * run on their own short-lived STA threads, each with its own message loop, so they never block
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Timers;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.Windows.AppLifecycle;
using Microsoft.Win32;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using RapidOcrNet;
using System.Diagnostics;
using Tesseract;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Xml.Linq;
using SkiaSharp;
using System.Net.WebSockets;
using System.Text;
using Windows.UI;
using Messages;
using App.Messages;


namespace Syviria
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Win32 import that fills a MONITORINFOEX for a monitor handle; GetScreenSetup uses it to
        /// read each monitor's bounds, device name and flags.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFOEX lpmi);

        /// <summary>
        /// Launches the overlay executable over the preset's rectangle, shows a blue popup naming
        /// the preset and, unless a guide window is open, shows a later hint about the analyze
        /// hotkey. Any exception is swallowed, so a missing overlay executable only means nothing
        /// appears.
        /// </summary>
        public void ShowOverlayForPreset(CapturePreset preset, bool showFollowUpMessage = true)
        {
            try
            {
                var overlayPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Overlay.exe");

                // Coordinates are cast to int and passed as four space-separated arguments in the
                // order x, y, width and height; the overlay process is not waited on.
                var overlayProcess = Process.Start(new ProcessStartInfo
                {
                    FileName = overlayPath,
                    Arguments = $"{(int)preset.RectX} {(int)preset.RectY} {(int)preset.RectWidth} {(int)preset.RectHeight}",
                    UseShellExecute = false,
                    CreateNoWindow = true
                });
                DebugLog.Log($"[Overlay] started pid={overlayProcess?.Id.ToString() ?? "?"} for preset \"{preset.Name}\" " +
                             $"rect=({(int)preset.RectX},{(int)preset.RectY},{(int)preset.RectWidth}x{(int)preset.RectHeight}) " +
                             $"followUp={showFollowUpMessage} guideOpen={_guideWindow != null}");
                // Process.Start can return null, so exit tracking is only set up when a process
                // object came back.
                if (overlayProcess != null)
                {
                    var overlayStarted = Stopwatch.StartNew();
                    try
                    {
                        // EnableRaisingEvents must be set before the Exited handler can fire;
                        // setting it can throw if the process has already gone, and that only
                        // costs the log line.
                        overlayProcess.EnableRaisingEvents = true;
                        overlayProcess.Exited += (s, e) =>
                            DebugLog.Log($"[Overlay] exited after {overlayStarted.ElapsedMilliseconds}ms, " +
                                         $"streamingWindow={(_streamingWindow == null ? "null" : _streamingWindow.IsWindowHidden ? "hidden" : "SHOWING")}");
                    }
                    catch (Exception ex)
                    {
                        DebugLog.Log($"[Overlay] could not watch for exit: {ex.Message}");
                    }
                }

                var selectedPrefix = LocalizationManager.Shared.Loc(
                    MessageKey.SelectedPresetPrefix,
                    "Selected \"");
                var selectedSuffix = LocalizationManager.Shared.Loc(
                    MessageKey.SelectedPresetSuffix,
                    "\" Preset");
                // Both parts come from localization, so the surrounding text and quotes can differ
                // per language, but the preset name always sits between them.
                var message = selectedPrefix + preset.Name + selectedSuffix;

                ShowTemporaryPopup(message, (int)preset.RectX, (int)preset.RectY, (int)preset.RectWidth, (int)preset.RectHeight);

                // The hint is skipped while the guide window is open, so it does not compete with
                // the guide's own instructions.
                if (showFollowUpMessage && _guideWindow == null)
                {
                    // The rectangle is copied into locals so the thread captures plain values
                    // rather than the preset object.
                    var rectX = (int)preset.RectX; var rectY = (int)preset.RectY;
                    var rectW = (int)preset.RectWidth; var rectH = (int)preset.RectHeight;
                    var followUpThread = new System.Threading.Thread(() =>
                    {
                        // A 4600 ms wait puts the black hint well after the blue popup, whose
                        // thread waits 500 ms and then shows it for 3000 ms.
                        System.Threading.Thread.Sleep(1400 + 3000 + 200);
                        var dlg = new TemporaryPopup(SubstituteHotkeyLabels(LocalizationManager.Shared.Loc(
                            MessageKey.PressAltPeriodToAnalyzeThePresetOrLinux,
                            "Press Alt + . to Analyze the Preset")),
                            rectX, rectY, rectW, rectH, PopupStyle.Black, durationMs: 3000);
                        dlg.Show();
                        // Application.Run blocks this thread in a message loop until the popup
                        // closes; marking the thread as background keeps it from holding the
                        // process open.
                        System.Windows.Forms.Application.Run(dlg);
                    });
                    followUpThread.SetApartmentState(System.Threading.ApartmentState.STA);
                    followUpThread.IsBackground = true;
                    followUpThread.Start();
                }
            }
            catch (Exception)
            {
                // Silently fail to prevent affecting the main app
            }
        }

        /// <summary>
        /// Shows a blue popup beside the given rectangle on a dedicated STA thread, so the caller
        /// returns at once.
        /// </summary>
        private void ShowTemporaryPopup(string message, int rectX, int rectY, int rectWidth, int rectHeight)
        {
            var popupThread = new System.Threading.Thread(() =>
            {
                // DPI awareness is set on this thread before any window is created, so the popup
                // is placed and sized in the same physical pixels as the rectangle.
                TemporaryPopup.EnablePerMonitorDpiAwareness();
                // Wait for the overlay to be visible before showing the popup
                System.Threading.Thread.Sleep(500);

                var popup = new TemporaryPopup(message, rectX, rectY, rectWidth, rectHeight, PopupStyle.Blue, durationMs: 3000);
                DebugLog.Log($"[Popup] blue popup showing: \"{message}\"");
                popup.Show();
                System.Windows.Forms.Application.Run(popup);
                DebugLog.Log($"[Popup] blue popup closed: \"{message}\", " +
                             $"streamingWindow={(_streamingWindow == null ? "null" : _streamingWindow.IsWindowHidden ? "hidden" : "SHOWING")}");
            });
            popupThread.SetApartmentState(System.Threading.ApartmentState.STA);
            popupThread.IsBackground = true;
            popupThread.Start();
        }

        // Same as ShowTemporaryPopup but uses the black popup style.
        // rectWidth/rectHeight <= 1 means there is no capturing rectangle, so the popup is shown without waiting.
        private void ShowTemporaryPopupBlack(string message, int rectX, int rectY, int rectWidth, int rectHeight)
        {
            var delayMs = (rectWidth <= 1 && rectHeight <= 1) ? 0 : 500; // Wait for Overlay.exe to appear first
            var popupThread = new System.Threading.Thread(() =>
            {
                TemporaryPopup.EnablePerMonitorDpiAwareness();
                if (delayMs > 0)
                {
                    System.Threading.Thread.Sleep(delayMs);
                }

                var popup = new TemporaryPopup(message, rectX, rectY, rectWidth, rectHeight, PopupStyle.Black, durationMs: 3000);
                popup.Show();
                System.Windows.Forms.Application.Run(popup);
            });
            popupThread.SetApartmentState(System.Threading.ApartmentState.STA);
            popupThread.IsBackground = true;
            popupThread.Start();
        }

        /// <summary>
        /// Records a no-text action, tells the guide window if it is waiting on the captured-text
        /// step, and shows a "No Text Detected" popup, with the overlay only when a real rectangle
        /// exists.
        /// </summary>
        private void HandleNoTextDetected(int rectX, int rectY, int rectWidth, int rectHeight)
        {
            // The long array stores the rectangle as width, height, x, y, in that order.
            AppendAction(ActionType.NoTextDetectedCapturedText, 0, null, null, LanguageIdentifier.Unknown, null, new long[] { rectWidth, rectHeight, rectX, rectY }, ActivationMethod.Unknown, null, null);

            if (_guideWindow != null && _guideWindow.IsInCapturedTextStep)
            {
                // The guide window belongs to the UI thread, so the notification is queued on the
                // main window's dispatcher, and it null-checks again in case the guide closed in
                // between.
                _window.DispatcherQueue.TryEnqueue(() =>
                {
                    _guideWindow?.NotifyCaptureNoTextDetected();
                });
            }

            var message = LocalizationManager.Shared.Loc(
                    MessageKey.NoTextDetected,
                    "No Text Detected");

            // If there's an actual rect (capturing from preset), highlight it with the overlay. Otherwise, just show the message.
            if (rectWidth > 1 && rectHeight > 1)
            {
                // For a 400x100 rectangle the overlay starts; for a 0x0 rectangle it is skipped
                // and only the black popup appears.
                try
                {
                    var overlayPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Overlay.exe");
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = overlayPath,
                        Arguments = $"{rectX} {rectY} {rectWidth} {rectHeight}",
                        UseShellExecute = false,
                        CreateNoWindow = true
                    });
                }
                catch (Exception)
                {
                    // Silently fail if overlay can't be shown
                }
            }

            // The popup is shown whether or not the overlay started.
            ShowTemporaryPopupBlack(message, rectX, rectY, rectWidth, rectHeight);
        }

        /// <summary>
        /// Refreshes the tray menu from the current list and selection; the null-conditional makes
        /// this a no-op when the tray menu window does not exist.
        /// </summary>
        private void UpdatePresetsMenu()
        {
            // Called when presets are added/removed/changed
            _trayMenuWindow?.UpdatePresets(_presets, _selectedPreset);
        }

        /// <summary>
        /// Opens the preset name window, first offering the Perfect Preset nudge when the frontmost
        /// tab matches. If the nudge is shown, the method returns at once, and the nudge's
        /// secondary button calls this method again with the nudge skipped and the bypass lists
        /// filled.
        /// </summary>
        public async Task ShowCreatePresetDialog(bool skipPerfectPresetNudge = false, List<int>? bypassIds = null, List<string>? bypassPpNames = null)
        {
            if (!skipPerfectPresetNudge && CheckFrontmostBrowserForPerfectPreset() is QueryRequest2 matchedTabPreset)
            {
                // The bypass lists carry the matched query's Limit and, when available, the best
                // subtitle's preset name through to CreatePresetAsync on the re-entry.
                var bypassIdsList = new List<int> { matchedTabPreset.Limit };
                var bypassNamesList = new List<string>();
                var ppResult = BrowserBridge.Shared.GetBestSubtitleWithPresetName(null);
                if (ppResult != null && !string.IsNullOrEmpty(ppResult.Value.Item2))
                    bypassNamesList.Add(ppResult.Value.Item2);
                // ShowPerfectPresetNudgeIfApplicable runs the browser check again on its own, so
                // the nudge can still be skipped if the tab changed between the two checks.
                if (ShowPerfectPresetNudgeIfApplicable(() => _ = ShowCreatePresetDialog(skipPerfectPresetNudge: true, bypassIds: bypassIdsList, bypassPpNames: bypassNamesList)))
                {
                    return; // Waiting for user response
                }
            }

            // Everything that creates windows runs on the UI dispatcher, because this method can
            // be called from other threads.
            _window.DispatcherQueue.TryEnqueue(() =>
            {
                var prefix = LocalizationManager.Shared.Loc(
                    MessageKey.DefaultNewPresetNamePrefix,
                    "New Preset ");
                var suffix = LocalizationManager.Shared.Loc(
                    MessageKey.DefaultNewPresetNameSuffix,
                    "");

                // Parse existing preset numbers
                var existingNumbers = _presets
                    .Where(p => p.Name.StartsWith(prefix) && p.Name.EndsWith(suffix))
                    .Select(p =>
                    {
                        // Takes the text between prefix and suffix. With prefix "New Preset " and
                        // an empty suffix, "New Preset 12" yields "12", while "New Preset A" fails
                        // to parse and is dropped.
                        var numberPart = p.Name.Substring(prefix.Length, p.Name.Length - prefix.Length - suffix.Length);
                        return int.TryParse(numberPart, out var num) ? num : (int?)null;
                    })
                    .Where(n => n.HasValue)
                    .Select(n => n!.Value)
                    .ToList();
                // With existing "New Preset 1" and "New Preset 3", the maximum is 3, so "New
                // Preset 4" is proposed; gaps are not refilled.
                var nextNumber = existingNumbers.Count > 0 ? existingNumbers.Max() + 1 : 1;
                var proposedName = $"{prefix}{nextNumber}{suffix}";

                // Make sure the name is unique
                while (_presets.Any(p => p.Name == proposedName))
                {
                    // The loop guards against a name already being taken, for example a preset
                    // whose name only looked numbered through a different prefix and suffix.
                    nextNumber++;
                    proposedName = $"{prefix}{nextNumber}{suffix}";
                }

                var nameWindow = new PresetNameWindow(proposedName);
                // The window is kept in _presetNameWindow while open, and the Closed handler
                // clears it so the field never points at a closed window.
                _presetNameWindow = nameWindow;
                nameWindow.Closed += (s, e) => _presetNameWindow = null;
                nameWindow.Activate();
                // Activate alone may not bring the window forward, so it is also forced to the
                // foreground by its native handle.
                SetForegroundWindow(WinRT.Interop.WindowNative.GetWindowHandle(nameWindow));

                nameWindow.PresetCreated += async (sender, presetName) =>
                {
                    // Foreground means the foreground window belongs to this process, checked by
                    // comparing its process id with the current process id.
                    var hwnd = GetForegroundWindow();
                    GetWindowThreadProcessId(hwnd, out uint pid);
                    bool isForeground = hwnd != IntPtr.Zero && (int)pid == Process.GetCurrentProcess().Id;

                    // During the onboarding preset-creation phase, creation waits 4200 ms, but
                    // only while the app is in front, before the preset is created.
                    if (_guideWindow != null && _guideWindow.IsInPresetCreationPhase && !PreferencesManager.Shared.HasCompletedOnboarding && isForeground)
                    {
                        await Task.Delay(4200);
                    }

                    await CreatePresetAsync(presetName, bypassIds, bypassPpNames);
                };
            });
        }

        /// <summary>
        /// Rebuilds _presets from the stored sections and re-resolves the selection by Id, so
        /// _selectedPreset points into the new list rather than at a stale object.
        /// </summary>
        private void LoadPresetsFromPreferences()
        {
            _presets = new List<CapturePreset>();

            foreach (var protoPreset in PreferencesManager.Shared.Preferences.Sections)
            {
                _presets.Add(CapturePreset.FromProto(protoPreset));
            }

            // Validate selected preset still exists
            if (_selectedPreset != null)
            {
                // If the selected preset's Id is gone, this leaves the selection null, and the
                // step below picks a replacement.
                _selectedPreset = _presets.FirstOrDefault(p => p.Id == _selectedPreset.Id);
            }

            // Select most recently selected preset, or first one
            if (_selectedPreset == null && _presets.Count > 0)
            {
                // Picks the preset with the latest LastSelectedAt; if none has one, it picks the
                // first preset in stored order. An empty list leaves the selection null.
                _selectedPreset = _presets.Where(p => p.LastSelectedAt != null)
                                         .OrderByDescending(p => p.LastSelectedAt)
                                         .FirstOrDefault() ?? _presets.First();
            }
        }

        /// <summary>
        /// Rewrites the stored section list to mirror _presets exactly, in the same order, then
        /// saves it; a preset removed from the list disappears from storage here.
        /// </summary>
        private void SavePresetsToPreferences()
        {
            PreferencesManager.Shared.Preferences.Sections.Clear();
            foreach (var preset in _presets)
            {
                PreferencesManager.Shared.Preferences.Sections.Add(preset.ToProto());
            }
            PreferencesManager.Shared.SavePreferences();
        }

        /// <summary>
        /// Static entry for code without an App reference. It reloads the list only and does not
        /// refresh the tray menu.
        /// </summary>
        public static void ReloadPresetsFromPreferences()
        {
            if (Application.Current is App app)
            {
                app.LoadPresetsFromPreferences();
            }
        }
        /// <summary>
        /// Most recent means highest Id, not latest LastSelectedAt; this returns null when there
        /// are no presets.
        /// </summary>
        public CapturePreset? GetMostRecentPreset()
        {
            return _presets.OrderByDescending(p => p.Id).FirstOrDefault();
        }

        /// <summary>
        /// Removes the preset with that Id, saves, and refreshes the menu; an unknown Id changes
        /// nothing and does not save.
        /// </summary>
        public void DeletePresetById(long presetId)
        {
            var preset = _presets.FirstOrDefault(p => p.Id == presetId);
            if (preset != null)
            {
                _presets.Remove(preset);
                if (_selectedPreset?.Id == presetId)
                {
                    // A deleted selected preset leaves no selection; no other preset is picked
                    // here.
                    _selectedPreset = null;
                }
                SavePresetsToPreferences();
                _window.DispatcherQueue.TryEnqueue(() => UpdatePresetsMenu());
            }
        }

        /// <summary>
        /// Creates a preset at the given rectangle, records the current monitor layout with it,
        /// replaces any preset with the same name, and makes it the selected one.
        /// </summary>
        public void CreatePresetDirectly(string name, int x, int y, int w, int h)
        {
            var preset = new CapturePreset(name, x, y, w, h);
            preset.LastSelectedAt = DateTime.Now;
            // The stored display configuration is what IsMatchingDisplayConfig later compares
            // against the live layout.
            preset.DisplayConfig = GetScreenSetup();

            // Remove any existing preset with the same name
            _presets.RemoveAll(p => p.Name == name);

            // Assign a unique ID
            preset.Id = _presets.Count > 0 ? _presets.Max(p => p.Id) + 1 : 1;

            _presets.Add(preset);
            SavePresetsToPreferences();
            _selectedPreset = preset;

            _window.DispatcherQueue.TryEnqueue(() => UpdatePresetsMenu());
        }

        public CapturePreset? GetSelectedPreset()
        {
            return _selectedPreset;
        }

        /// <summary>
        /// Maps a process name to a BrowserType without regard to case; any name not listed gives
        /// BrowserUnknown, which the nudge check treats as no match.
        /// </summary>
        private static BrowserType ProcessNameToBrowser(string processName)
        {
            return processName.ToLowerInvariant() switch
            {
                "chrome" => BrowserType.Chrome,
                "msedge" => BrowserType.Edge,
                "firefox" => BrowserType.Firefox,
                "brave" => BrowserType.Brave,
                "vivaldi" => BrowserType.Vivaldi,
                "opera" => BrowserType.Opera,
                "arc" => BrowserType.Arc,
                _ => BrowserType.BrowserUnknown
            };
        }

        /// <summary>
        /// Decides whether the last subtitle packet from the bridge still describes the page in
        /// front. The packet must be recent enough, and if it carries a title, the foreground
        /// window title must start with it.
        /// </summary>
        private bool SubtitleDescribesTheForegroundPage(string? frontmostBrowserKey)
        {
            var packet = BrowserBridge.Shared.LastPacketContext(frontmostBrowserKey);
            if (packet == null) return false;

            // A page stating its own intent (captions) keeps describing the tab while the
            // captions are between phrases — but only within the gap the page openly gives.
            long tolerance = packet.Value.Item4 ? CaptionGapToleranceMs : SubtitleFreshnessMs;
            if (packet.Value.Item3 > tolerance)
            {
                return false;
            }

            var lastTitle = packet.Value.Item1;
            if (string.IsNullOrWhiteSpace(lastTitle))
            {
                // A packet without a title cannot be checked against the window, so a fresh one is
                // accepted on age alone.
                return true;
            }

            // OS-read window title prefix match.
            var windowTitle = ForegroundWindowTitle();
            // The comparison is an ordinal prefix match, because the window title can add text
            // after the page's own title.
            if (windowTitle == null || !windowTitle.StartsWith(lastTitle, StringComparison.Ordinal))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the foreground window's title through Win32, returning null when there is no
        /// foreground window, the title is empty, or the read fails.
        /// </summary>
        private static string? ForegroundWindowTitle()
        {
            var hwnd = GetForegroundWindow();
            if (hwnd == IntPtr.Zero) return null;
            var len = GetWindowTextLength(hwnd);
            if (len <= 0) return null;
            // The buffer has one extra slot for the terminating null that GetWindowText writes.
            var sb = new System.Text.StringBuilder(len + 1);
            if (GetWindowText(hwnd, sb, sb.Capacity) <= 0) return null;
            return sb.ToString();
        }

        /// <summary>
        /// Finds which Perfect Preset query, if any, matches the active tab title of the frontmost
        /// supported browser. It returns the first match in configured query order, or null.
        /// </summary>
        private QueryRequest2? CheckFrontmostBrowserForPerfectPreset()
        {
            string? browserProcessName = null;

            // Failures while inspecting the foreground process, such as it exiting before
            // GetProcessById, are ignored, and the code falls back to the last recorded non-app
            // process.
            try
            {
                var hwnd = GetForegroundWindow();
                if (hwnd != IntPtr.Zero)
                {
                    GetWindowThreadProcessId(hwnd, out uint pid);
                    if (pid != 0)
                    {
                        var proc = Process.GetProcessById((int)pid);
                        var currentPid = (uint)Process.GetCurrentProcess().Id;
                        // The app's own windows are excluded so that, when the app is in front,
                        // the browser the user last used is checked instead.
                        if (pid != currentPid && FrontmostBrowserInspector.IsSupportedBrowser(proc.ProcessName))
                        {
                            browserProcessName = proc.ProcessName;
                        }
                    }
                }
            }
            catch { }

            if (string.IsNullOrEmpty(browserProcessName))
            {
                browserProcessName = _lastNonSyviriaForegroundProcess;
            }

            if (string.IsNullOrEmpty(browserProcessName) || !FrontmostBrowserInspector.IsSupportedBrowser(browserProcessName))
            {
                return null;
            }

            if (_browserInspector.TopmostBrowserActiveTabTitle(browserProcessName) is not { } result)
            {
                return null;
            }

            var browserType = ProcessNameToBrowser(result.ProcessName);
            if (browserType == BrowserType.BrowserUnknown)
            {
                return null;
            }
            // The browser type must also be enabled in the configured Badges list; otherwise no
            // nudge is offered for it.
            if (!ConfigManager.Shared.Config.Badges.Contains(browserType))
            {
                return null;
            }


            // The speaker symbol some tab titles carry is removed before matching, so ends-with
            // and starts-with checks see the bare title.
            var trimmedTitle = result.Title.Replace("🔊", "").Trim(); // Remove audio indicator if present
            var isEdge = result.ProcessName.Equals("msedge", StringComparison.OrdinalIgnoreCase);

            foreach (var query in ConfigManager.Shared.PerfectPresetQueries)
            {
                // An exclusion found anywhere in the title skips only this query, and that is
                // logged; later queries are still tried.
                var mediaHostMark = query.Exclusions
                    .FirstOrDefault(ex => !string.IsNullOrEmpty(ex) && trimmedTitle.Contains(ex, StringComparison.Ordinal));
                if (mediaHostMark != null)
                {
                    AppendAction(ActionType.PerfectPresetNudgeExcluded,
                        0, mediaHostMark, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
                    continue;
                }

                foreach (var mark in query.Sources)
                {
                    // Source marks must end the title, except for the msedge process, where they
                    // may appear anywhere, because its window titles can carry extra text around
                    // the tab title.
                    var matches = isEdge
                        ? trimmedTitle.Contains(mark, StringComparison.Ordinal)
                        : trimmedTitle.EndsWith(mark, StringComparison.Ordinal);

                    if (matches)
                    {
                        return query;
                    }
                }

                foreach (var mark in query.Targets)
                {
                    // Target marks must start the title, with the same anywhere-match for msedge.
                    // For example, a title ending in a listed source mark returns this query
                    // before any targets are tried.
                    var matches = isEdge
                        ? trimmedTitle.Contains(mark, StringComparison.Ordinal)
                        : trimmedTitle.StartsWith(mark, StringComparison.Ordinal);

                    if (matches)
                    {
                        return query;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false when no query matches. Otherwise it logs the nudge, queues a dialog on the
        /// UI thread and returns true, so the caller can stop and wait for the user; continueAction
        /// runs only from the secondary button.
        /// </summary>
        private bool ShowPerfectPresetNudgeIfApplicable(Action continueAction, string? secondaryButtonTextOverride = null)
        {
            var matchedPreset = CheckFrontmostBrowserForPerfectPreset();
            if (matchedPreset == null)
            {
                return false;
            }

            AppendAction(ActionType.PerfectPresetNudgeShown,
                0, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);

            _window.DispatcherQueue.TryEnqueue(() =>
            {
                // The streaming window is created lazily and kept in _streamingWindow for later
                // use.
                if (_streamingWindow == null) _streamingWindow = new StreamingWindow();

                var titleDefault = LocalizationManager.Shared.Loc(
                    MessageKey.PerfectPresetsSupportsDefault, "Perfect Presets supports this Video");
                // The matched query's Phase is used as a localization key, with the generic title
                // as its fallback.
                var title = LocalizationManager.Shared.Loc(matchedPreset.Phase, titleDefault);
                var subtitle = LocalizationManager.Shared.Loc(
                    MessageKey.PerfectPresetDescription,
                    "## Perfect Presets can be used to instantly analyze this video's subtitles");
                // A query with Limit 2 gets the captions wording instead of the subtitles wording.
                if (matchedPreset.Limit == 2)
                {
                    subtitle = LocalizationManager.Shared.Loc(
                        MessageKey.PerfectPresetYoutubeDescription,
                        "## Perfect Presets can be used to instantly analyze this video's captions");
                }
                // The subtitle result is read once, when the dialog is built; both the primary
                // button's label and its action depend on it.
                var subtitleResult = BrowserBridge.Shared.GetBestSubtitle();
                var primaryButtonText = subtitleResult != null
                    ? LocalizationManager.Shared.Loc(
                        MessageKey.AnalyzeCurrentSubtitles, "Analyze Current Subtitles")
                    : LocalizationManager.Shared.Loc(
                        MessageKey.UsePerfectPresets, "Use Perfect Presets");
                var secondaryButtonText = secondaryButtonTextOverride ?? LocalizationManager.Shared.Loc(
                    MessageKey.ContinueWithNormalPreset, "Continue with Normal Preset");

                Action primaryOnClick = () =>
                {
                    if (subtitleResult != null)
                    {
                        // Analyzing the subtitles directly clears the selected preset and sets the
                        // follow-up flag before the streaming window opens.
                        _selectedPreset = null;
                        _showAnalyzeSubtitlesFollowUp = true;
                        var ppResult = BrowserBridge.Shared.GetBestSubtitleWithPresetName(null);
                        if (ppResult != null)
                        {
                            _window!.DispatcherQueue.TryEnqueue(async () =>
                            {
                                await ShowStreamingWindow(
                                    ppResult.Value.Item1,
                                    ActivationMethod.AnalyzePerfectPreset,
                                    null,
                                    LanguageIdentifier.Unknown,
                                    null,
                                    ppResult.Value.Item2,
                                    ppResult.Value.Item3,
                                    null,
                                    0);
                            });
                        }
                    }
                    else
                    {
                        // With no usable subtitle, the button opens a help page in the default
                        // browser, chosen by whether an extension is already connected and whether
                        // the last browser is the system's default handler.
                        var extensionJustToldUs = BrowserBridge.Shared.ConnectedBrowsers.Count > 0;
                        bool isAlternative = false;
                        try
                        {
                            if (!string.IsNullOrEmpty(_lastNonSyviriaForegroundProcess))
                            {
                                // Reads the current user's default http handler ProgId from the
                                // registry; any failure here leaves isAlternative false.
                                var progId = Registry.GetValue(
                                    @"HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice",
                                    "ProgId", null) as string;

                                if (!string.IsNullOrEmpty(progId))
                                {
                                    var processName = _lastNonSyviriaForegroundProcess.ToLowerInvariant();
                                    var isChromiumChrome = processName == "chrome" && progId.StartsWith("ChromeHTML", StringComparison.OrdinalIgnoreCase);
                                    var isChromiumEdge = processName == "msedge" && progId.StartsWith("MSEdge", StringComparison.OrdinalIgnoreCase);
                                    var isChromiumFirefox = processName == "firefox" && progId.StartsWith("FirefoxURL", StringComparison.OrdinalIgnoreCase);
                                    var isChromiumBrave = processName == "brave" && progId.StartsWith("BraveHTML", StringComparison.OrdinalIgnoreCase);
                                    var isChromiumVivaldi = processName == "vivaldi" && progId.StartsWith("VivaldiHTM", StringComparison.OrdinalIgnoreCase);
                                    var isChromiumOpera = processName == "opera" && progId.StartsWith("OperaStable", StringComparison.OrdinalIgnoreCase);

                                    // isAlternative is true when the last foreground browser does
                                    // not match the default handler's ProgId prefix. For example,
                                    // a last process named brave with a ChromeHTML handler counts
                                    // as alternative.
                                    isAlternative = !(isChromiumChrome || isChromiumEdge || isChromiumFirefox || isChromiumBrave || isChromiumVivaldi || isChromiumOpera);
                                }
                            }
                        }
                        catch { }

                        var browserForUninstalledComponent = !string.IsNullOrEmpty(_lastNonSyviriaForegroundProcess)
                            ? ProcessNameToBrowser(_lastNonSyviriaForegroundProcess)
                            : BrowserType.BrowserUnknown;

                        // A connected extension or a non-default browser leads to one page;
                        // otherwise a browser-specific page is used for one browser type, and a
                        // general page for the rest.
                        var targetUrl = (extensionJustToldUs || isAlternative)
                            ? "https://presets.example/use-perfect-presets"
                            : browserForUninstalledComponent == BrowserType.Firefox
                                ? "https://presets.example/perfect-presets-firefox"
                                : "https://presets.example/perfect-presets";

                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(targetUrl) { UseShellExecute = true });
                    }
                };

                // The secondary button hands control back to the caller's continuation, for
                // example ShowCreatePresetDialog with the nudge skipped.
                Action secondaryOnClick = () => continueAction();

                _streamingWindow.ShowMessageWithSecondaryButton(
                    title,
                    subtitle,
                    primaryButtonText,
                    primaryOnClick,
                    secondaryButtonText,
                    secondaryOnClick);
            });

            return true;
        }

        /// <summary>
        /// Looks up a display's adapter string and device ID by its device name, falling back to
        /// the device name itself for any field that is empty or when the lookup fails.
        /// </summary>
        private static (string name, string deviceId) GetMonitorInfo(string deviceName)
        {
            var displayDevice = new DISPLAY_DEVICE { cb = Marshal.SizeOf<DISPLAY_DEVICE>() };

            if (EnumDisplayDevices(deviceName, 0, ref displayDevice, 1))
            {
                var name = !string.IsNullOrEmpty(displayDevice.DeviceString) ? displayDevice.DeviceString : deviceName;
                var deviceId = !string.IsNullOrEmpty(displayDevice.DeviceID) ? displayDevice.DeviceID : deviceName;
                return (name, deviceId);
            }

            return (deviceName, deviceName);
        }

        /// <summary>
        /// Snapshots every monitor into an ItemList of Detail entries, holding each monitor's
        /// bounds, primary flag, DPI scale and scaled size, for storing with a preset and later
        /// comparison.
        /// </summary>
        private static ItemList GetScreenSetup()
        {
            var monitors = new List<(nint handle, RECT rect)>();

            // The callback only collects handles and rectangles; monitor details are read
            // afterwards from the collected list.
            EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero, (IntPtr hMonitor, IntPtr hdc, ref RECT lprcMonitor, IntPtr dwData) =>
            {
                monitors.Add((hMonitor, lprcMonitor));
                return true;
            }, IntPtr.Zero);

            var screenSetup = new ItemList();

            foreach (var (monitorHandle, _) in monitors)
            {
                var monitorInfo = new MONITORINFOEX { cbSize = Marshal.SizeOf<MONITORINFOEX>() };
                if (GetMonitorInfo(monitorHandle, ref monitorInfo))
                {
                    var display = new Detail();
                    var (friendlyName, deviceId) = GetMonitorInfo(monitorInfo.szDevice);

                    display.Title = monitorInfo.szDevice;
                    display.Code = deviceId;
                    // The Detail fields are reused as they stand: ExpiresTicks and ViewCount hold
                    // left and top, and LikeCount and ShareCount hold width and height in the
                    // coordinates the monitor info reports.
                    display.ExpiresTicks = monitorInfo.rcMonitor.Left;
                    display.ViewCount = monitorInfo.rcMonitor.Top;
                    display.LikeCount = monitorInfo.rcMonitor.Right - monitorInfo.rcMonitor.Left;
                    display.ShareCount = monitorInfo.rcMonitor.Bottom - monitorInfo.rcMonitor.Top;
                    // Bit 1 of dwFlags is the Win32 primary-monitor flag.
                    display.IsVerified = (monitorInfo.dwFlags & 1) != 0;

                    // Get per-monitor DPI scale factor returns value in units of 96 DPI
                    uint dpiX = 96, dpiY = 96;
                    // Type 0 asks for the effective DPI; if the call throws, both values stay 96
                    // and the scale is 1.0.
                    try { GetDpiForMonitor(monitorHandle, 0, out dpiX, out dpiY); }
                    catch { }
                    var scaleFactor = dpiX / 96.0;
                    display.Score = scaleFactor;
                    // Scaled size is size times dpiX/96. At 144 DPI, a width of 1920 gives a scale
                    // of 1.5 and a CreatedTicks of 2880; the vertical value also uses dpiX.
                    display.CreatedTicks = (long)(display.LikeCount * scaleFactor);
                    display.UpdatedTicks = (long)(display.ShareCount * scaleFactor);

                    display.Summary = friendlyName;
                    // IsActive is set only for a primary monitor whose device name contains
                    // "DISPLAY1".
                    display.IsActive = display.IsVerified && monitorInfo.szDevice.Contains("DISPLAY1");

                    screenSetup.Items.Add(display);
                }
            }

            return screenSetup;
        }

        /// <summary>
        /// Decides whether a preset's stored monitor layout matches the live one;
        /// IsMatchingDisplayConfig only compares, and what a mismatch means is up to the caller.
        /// </summary>
        private static bool IsMatchingDisplayConfig(ItemList presetConfig, ItemList currentConfig)
        {
            // If either preset or current config is empty, allow match
            if (presetConfig.Items.Count == 0 || currentConfig.Items.Count == 0)
            {
                return true;
            }

            // Number of monitors must match
            if (presetConfig.Items.Count != currentConfig.Items.Count)
            {
                // The counts must match; for example, a preset saved with two monitors never
                // matches a single-monitor layout.
                return false;
            }

            // Check if all monitors in preset config have a match in current config
            int matchCount = 0;
            foreach (var presetDisplay in presetConfig.Items)
            {
                foreach (var currentDisplay in currentConfig.Items)
                {
                    // Match if id, name, or deviceId match (at least one identifier)
                    bool idMatches = presetDisplay.Title == currentDisplay.Title ||
                                     presetDisplay.Summary == currentDisplay.Summary ||
                                     presetDisplay.Code == currentDisplay.Code;

                    // Resolution is compared on the DPI-scaled sizes, so the same panel at a
                    // different scale setting counts as a different resolution.
                    bool resolutionMatches = (presetDisplay.CreatedTicks == currentDisplay.CreatedTicks) &&
                                             (presetDisplay.UpdatedTicks == currentDisplay.UpdatedTicks);

                    if (idMatches && resolutionMatches)
                    {
                        matchCount++;
                        // The break counts each preset display at most once, but one live display
                        // may satisfy several preset displays.
                        break;
                    }
                }
            }

            // All preset displays must have found a partner; with three stored and two matched,
            // the result is false.
            return matchCount == presetConfig.Items.Count;
        }
        /// <summary>
        /// Static helper that clears the streaming window's analysis cache if the window exists; it
        /// does nothing otherwise.
        /// </summary>
        public static void ClearAnalysisCache()
        {
            if (Application.Current is App app)
            {
                app._streamingWindow?.ClearAnalysisCache();
            }
        }

        /// <summary>
        /// Rebuilds the affected OCR processor each time a language data download finishes. The
        /// handler first waits for any running OCR initialization, so the rebuild does not race it,
        /// and it swallows every exception.
        /// </summary>
        private void SubscribeToTessdataDownloads()
        {
            TessdataCacheManager.Shared.DownloadCompleted += async (s, filename) =>
            {
                try
                {
                    var ocrTask = OcrInitTask;
                    if (ocrTask != null && !ocrTask.IsCompleted) await ocrTask;

                    // Rebuild just the processor the downloaded language affects
                    if (Array.IndexOf(TessdataCacheManager.RapidOcrModelNames, filename) >= 0)
                    {
                        // A RapidOcr model file rebuilds both the Latin and CJK RapidOcr
                        // processors.
                        BuildRapidOcrLatin();
                        BuildRapidOcrCjk();
                    }
                    else if (filename == "1x" || filename == "1y")
                    {
                        // The two named files rebuild only the Latin processor.
                        RebuildLatinOcrProcessor();
                    }
                    else
                    {
                        // Any other file rebuilds the fallback processor for the session's
                        // fallback script, and nothing happens while that script is Unknown.
                        var script = SessionFallbackScript;
                        if (script != ScriptIdentifier.Unknown)
                        {
                            UpdateFallbackOcrProcessor(script);
                        }
                    }
                }
                catch (Exception)
                {
                }
            };
        }
    }
}
