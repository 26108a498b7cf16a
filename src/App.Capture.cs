using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using SkiaSharp;
using Windows.Media.Control;
using Messages;
using App.Messages;

namespace Syviria
{
    // Screen capture (Alt+;), presets (Alt+P creates, Alt+. analyses) and the local OCR they run.
    public partial class App : Application
    {
        // --- Capture ---------------------------------------------------------

        private Process _selectorProcess;
        private int _hotkeySequence;
        private int _lastCaptureSequence;
        private (int, int, int, int) _lastCapturedRect;

        // --- Presets ---------------------------------------------------------

        private List<CapturePreset> _presets = new();
        private CapturePreset _selectedPreset;
        private long? _onboardingPresetIdToIgnore;
        private bool _isPresetAnalysisInProgress;
        private bool _showAnalyzeSubtitlesFollowUp;
        private string _lastNonSyviriaForegroundProcess;
        private string _pausedMediaIdentifier;
        private DateTime? _mediaPausedAt;
        private readonly FrontmostBrowserInspector _browserInspector = new();
        private WinEventDelegate _foregroundChangedHandler;

        // A subtitle packet older than this no longer describes the page; a page between captions keeps the longer gap.
        private const int SubtitleFreshnessMs = 1500;
        private const int CaptionGapToleranceMs = 8000;

        // --- Local OCR -------------------------------------------------------

        private OCRProcessor _latinOcrProcessor;
        private OCRProcessor _fallbackOcrProcessor;
        private ScriptIdentifier _currentFallbackOcrScript = ScriptIdentifier.Unknown;
        private int _sessionFallbackScript;
        private readonly object _ocrProcessorSwapLock = new();
        private RapidOcrNet.RapidOcr _rapidOcr;
        private RapidOcrNet.RapidOcr _rapidOcrCjk;
        private readonly Dictionary<string, string> _ocrHashCache = new();
        private readonly List<string> _ocrHashOrder = new();
        private const int OcrHashCacheMaxSize = 50;
        internal static bool PendingHashTextCacheHit;
        internal Task OcrInitTask;

        // How long a held Alt is waited for; late OCR readings are graded within the same time.
        private const int AltReleaseWaitMs = 5000;

        internal enum ProbeRegion
        {
            Single,
            Top,
            Bottom
        }

        // The result sets that have landed in the race, by engine family.
        private struct RaceState
        {
            public List<Layout> raceLatin;
            public List<Layout> raceFallback;
            public List<Layout> raceRapid;
            public string winningSet;
        }

        internal sealed class LocalOcrOutput
        {
            public string BestText { get; init; }
            public List<Layout> Results { get; init; }
        }

        private sealed partial class CapturedImageContext
        {
            public App Host;
            public byte[] imageBytes;
            public LocalOcrOutput localOcrResult;

            // Shows the capture in the analysis window, the server reading its text.
            internal void ShowStreaming()
            {
                var stateMachine = new ShowStreamingStateMachine
                {
                    Builder = AsyncVoidMethodBuilder.Create(),
                    Context = this,
                    State = -1
                };
                stateMachine.Builder.Start(ref stateMachine);
            }

            internal partial struct EmptyAsyncStateMachine
            {
                public int State;
                public AsyncVoidMethodBuilder Builder;

                void IAsyncStateMachine.MoveNext()
                {
                    this.State = -2;
                    this.Builder.SetResult();
                }
            }
        }

        // Alt+; and the tray's "analyse captured text": the user drags a region with the selector, the capture is read
        // by the local engines and shown in the analysis window.
        private Task HandleCaptureHotkeyAsync()
        {
            AppendAction(ActionType.AnalyzeCapturedTextHotkey);
            MarkCaptureBoundary("start");

            if (!PreferencesManager.Shared.HasCompletedOnboarding && !IsSyviriaForeground())
            {
                _window.DispatcherQueue.TryEnqueue(RelayCompleteGuideMessage);
                return Task.CompletedTask;
            }

            if (ShouldGuideInterceptHotkeys() && _guideWindow.CurrentGuideStep is 1 or 3)
            {
                _guideWindow.NotifyWrongShortcut("semicolon");
                return Task.CompletedTask;
            }
            if (ShouldGuideInterceptHotkeys() && _guideWindow.CurrentGuideStep == 2)
            {
                _window.DispatcherQueue.TryEnqueue(HandleCaptureHotkeyPressed);
            }
            if (!PreferencesManager.Shared.HasCompletedOnboarding
                && (_guideWindow == null || _guideWindow.CurrentGuideStep != 2))
            {
                _window.DispatcherQueue.TryEnqueue(RelayCompleteGuideMessage);
                return Task.CompletedTask;
            }

            // The analysis window closes itself on its hotkey; a selector on screen already takes the drag.
            if (_streamingWindow != null && !_streamingWindow.IsWindowHidden)
            {
                return Task.CompletedTask;
            }
            try
            {
                if (_selectorProcess != null && !_selectorProcess.HasExited)
                {
                    return Task.CompletedTask;
                }
            }
            catch
            {
            }

            var stateMachine = new HotkeyCaptureStateMachine
            {
                Builder = AsyncTaskMethodBuilder.Create(),
                Owner = this,
                State = -1
            };
            stateMachine.Builder.Start(ref stateMachine);
            return stateMachine.Builder.Task;
        }

        private partial struct HotkeyCaptureStateMachine
        {
            void IAsyncStateMachine.MoveNext()
            {
                int num = this.State;
                App owner = this.Owner;

                try
                {
                    if (num == -1)
                    {
                        var selectorPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "selector", "Selector.exe");
                        if (!File.Exists(selectorPath))
                        {
                            this.State = -2;
                            this.Builder.SetResult();
                            return;
                        }

                        this.Context = new CapturedImageContext { Host = owner };
                        this.ImagePath = Path.Combine(Path.GetTempPath(), $"syviria_capture_{DateTime.Now:yyyyMMdd_HHmmss_fff}.png");
                        this.OverlayProcess = StartSelector(selectorPath, this.ImagePath, null);
                        owner._selectorProcess = this.OverlayProcess;

                        var awaiter = this.OverlayProcess.StandardOutput.ReadToEndAsync().GetAwaiter();
                        this.TextAwaiter = awaiter;
                        if (!awaiter.IsCompleted)
                        {
                            this.State = 0;
                            this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                        num = 0;
                    }

                    if (num == 0)
                    {
                        this.Text = this.TextAwaiter.GetResult();
                        this.TextAwaiter = default;

                        var awaiter = this.OverlayProcess.WaitForExitAsync().GetAwaiter();
                        this.ProcessAwaiter = awaiter;
                        if (!awaiter.IsCompleted)
                        {
                            this.State = 1;
                            this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                        num = 1;
                    }

                    if (num == 1)
                    {
                        this.ProcessAwaiter.GetResult();
                        this.ProcessAwaiter = default;
                        owner.MarkCaptureBoundary("end");
                        owner._selectorProcess = null;
                        this.OverlayProcess.Dispose();

                        var selection = ParseSelection(this.Text);
                        if (selection == null || !selection.success || selection.width <= 1 || selection.height <= 1
                            || !File.Exists(this.ImagePath))
                        {
                            owner.HandleCaptureSelectionFailed(selection);
                            this.State = -2;
                            this.Builder.SetResult();
                            return;
                        }

                        this.captureLeft = selection.x;
                        this.captureTop = selection.y;
                        this.captureWidth = selection.width;
                        this.captureHeight = selection.height;
                        owner._lastCapturedRect = (this.captureLeft, this.captureTop, this.captureWidth, this.captureHeight);
                        AppendAction(ActionType.CapturedRect, 0, null, null, LanguageIdentifier.Unknown, null,
                            new long[] { this.captureWidth, this.captureHeight, this.captureLeft, this.captureTop });

                        var awaiter = File.ReadAllBytesAsync(this.ImagePath).GetAwaiter();
                        this.ImageBytesAwaiter = awaiter;
                        if (!awaiter.IsCompleted)
                        {
                            this.State = 2;
                            this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                        num = 2;
                    }

                    if (num == 2)
                    {
                        this.Context.imageBytes = this.ImageBytesAwaiter.GetResult();
                        this.ImageBytesAwaiter = default;
                        TryDeleteFile(this.ImagePath);

                        // Local OCR runs once the engines were set up at launch; otherwise the server reads the capture alone.
                        this.requiresLocalOcr = owner.OcrInitTask != null;
                        if (!this.requiresLocalOcr)
                        {
                            this.Context.localOcrResult = new LocalOcrOutput { BestText = null, Results = new List<Layout>() };
                            num = 3;
                        }
                        else
                        {
                            var awaiter = owner.RunLocalOcrAsync(this.Context.imageBytes).GetAwaiter();
                            this.LocalOcrAwaiter = awaiter;
                            if (!awaiter.IsCompleted)
                            {
                                this.State = 3;
                                this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                                return;
                            }
                            num = 3;
                        }
                    }

                    if (this.requiresLocalOcr)
                    {
                        this.Context.localOcrResult = this.LocalOcrAwaiter.GetResult();
                        this.LocalOcrAwaiter = default;
                    }

                    var context = this.Context;
                    var bestText = context.localOcrResult.BestText;
                    if (!string.IsNullOrEmpty(bestText))
                    {
                        owner._window.DispatcherQueue.TryEnqueue(async () =>
                        {
                            await owner.ShowStreamingWindow(bestText, ActivationMethod.AnalyzeCapturedText, context.imageBytes,
                                LanguageIdentifier.Unknown, context.localOcrResult.Results, null, null, null, 0);
                        });
                    }
                    else
                    {
                        owner._window.DispatcherQueue.TryEnqueue(context.ShowStreaming);
                    }
                }
                catch (Exception exception)
                {
                    this.State = -2;
                    this.Builder.SetException(exception);
                    return;
                }

                this.State = -2;
                this.Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.Builder.SetStateMachine(stateMachine);
            }
        }

        // The drag was cancelled or too small to read: the guide's capture step shows its instruction again.
        private void HandleCaptureSelectionFailed(SelectionData selection)
        {
            if (_guideWindow == null || !_guideWindow.IsInCapturedTextStep)
            {
                return;
            }

            AppendAction(selection != null && selection.success
                ? ActionType.OnboardingCaptureZeroSizeSelection
                : ActionType.OnboardingCaptureSelectionFailed);
            _window.DispatcherQueue.TryEnqueue(HandleCaptureNoTextDetected);
        }

        // Selector.exe imagePath [x,y,w,h]: without a region the user drags one; the answer is SelectionData's JSON.
        private static Process StartSelector(string selectorPath, string imagePath, string regionArgument)
        {
            return Process.Start(new ProcessStartInfo
            {
                FileName = selectorPath,
                Arguments = regionArgument == null ? $"\"{imagePath}\"" : $"\"{imagePath}\" {regionArgument}",
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            });
        }

        private async Task<SelectionData> RunSelectorAsync(string selectorPath, string imagePath, string regionArgument)
        {
            try
            {
                using var process = StartSelector(selectorPath, imagePath, regionArgument);
                if (regionArgument == null)
                {
                    _selectorProcess = process;
                }

                var output = await process.StandardOutput.ReadToEndAsync();
                await process.WaitForExitAsync();
                return ParseSelection(output);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static SelectionData ParseSelection(string output)
        {
            try
            {
                return string.IsNullOrWhiteSpace(output) ? null : JsonSerializer.Deserialize<SelectionData>(output);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void TryDeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch
            {
            }
        }

        private static void ReadImageDimensions(byte[] imageData, out int width, out int height)
        {
            var info = SKBitmap.DecodeBounds(imageData);
            width = info.Width;
            height = info.Height;
        }

        // --- Presets ---------------------------------------------------------

        private async Task CaptureSingleRectPresetAsync(string selectorPath, string tempPath, string timestamp)
        {
            var preset = _selectedPreset;
            var imagePath = Path.Combine(tempPath, $"syviria_preset_{timestamp}.png");
            var selection = await RunSelectorAsync(selectorPath, imagePath, preset.GetRegionArgument());
            if (selection == null || !selection.success || !File.Exists(imagePath))
            {
                ShowPresetAreaNotVisible();
                return;
            }

            var imageBytes = await File.ReadAllBytesAsync(imagePath);
            TryDeleteFile(imagePath);
            var localOcr = await RunLocalOcrAsync(imageBytes);

            _window.DispatcherQueue.TryEnqueue(async () =>
            {
                await ShowStreamingWindow(localOcr.BestText ?? "", ActivationMethod.AnalyzePreset, imageBytes, LanguageIdentifier.Unknown,
                    localOcr.Results, preset.Name, null, null, 0);
            });
        }

        // Both rectangles are captured; the upper one goes as the top image, each read by the local engines on its own.
        private async Task CaptureDualRectPresetAsync(string selectorPath, string tempPath, string timestamp)
        {
            var preset = _selectedPreset;
            var firstPath = Path.Combine(tempPath, $"syviria_preset_{timestamp}_1.png");
            var secondPath = Path.Combine(tempPath, $"syviria_preset_{timestamp}_2.png");
            var secondRegion = $"{(int)preset.SecondRectX!.Value},{(int)preset.SecondRectY!.Value},{(int)preset.SecondRectWidth!.Value},{(int)preset.SecondRectHeight!.Value}";

            var first = await RunSelectorAsync(selectorPath, firstPath, preset.GetRegionArgument());
            var second = await RunSelectorAsync(selectorPath, secondPath, secondRegion);
            if (first == null || !first.success || second == null || !second.success || !File.Exists(firstPath) || !File.Exists(secondPath))
            {
                ShowPresetAreaNotVisible();
                return;
            }

            var firstBytes = await File.ReadAllBytesAsync(firstPath);
            var secondBytes = await File.ReadAllBytesAsync(secondPath);
            TryDeleteFile(firstPath);
            TryDeleteFile(secondPath);

            var firstIsTop = preset.RectY <= preset.SecondRectY.Value;
            var topBytes = firstIsTop ? firstBytes : secondBytes;
            var bottomBytes = firstIsTop ? secondBytes : firstBytes;
            var topOcr = await RunLocalOcrAsync(topBytes, ProbeRegion.Top);
            var bottomOcr = await RunLocalOcrAsync(bottomBytes, ProbeRegion.Bottom);

            // The local text is sent only when both halves were read; otherwise the server reads both.
            var text = !string.IsNullOrEmpty(topOcr.BestText) && !string.IsNullOrEmpty(bottomOcr.BestText)
                ? topOcr.BestText + "\n" + bottomOcr.BestText
                : "";
            var results = new List<Layout>(topOcr.Results);
            results.AddRange(bottomOcr.Results);

            _window.DispatcherQueue.TryEnqueue(async () =>
            {
                await ShowStreamingWindow(text, ActivationMethod.AnalyzePreset, bottomBytes, LanguageIdentifier.Unknown,
                    results, preset.Name, null, topBytes, 0);
            });
        }

        private void ShowPresetAreaNotVisible()
        {
            AppendAction(ActionType.PresetAreaNotVisible);
            _window.DispatcherQueue.TryEnqueue(() =>
            {
                if (_streamingWindow == null)
                {
                    _streamingWindow = new StreamingWindow();
                }

                string header = LocalizationManager.Shared.Loc(MessageKey.PresetAreaNotVisibleHeader, "The Preset's Area Is Not Visible");
                string body = LocalizationManager.Shared.Loc(MessageKey.PresetAreaNotVisibleBody, "## Press the button below to create a new preset.");
                string buttonText = LocalizationManager.Shared.Loc(MessageKey.CreatePresetButtonText, "Create Preset");
                _streamingWindow.ShowMessage(header, body, buttonText, () => _ = ShowCreatePresetDialog(false, null, null));
            });
        }

        // The region the user drags for a new or edited preset: Ran is false without the selector, and the selection
        // is null unless a region was dragged.
        private async Task<(bool Ran, SelectionData Selection)> DragPresetRegionAsync(string purpose)
        {
            var selectorPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "selector", "Selector.exe");
            if (!File.Exists(selectorPath))
            {
                return (false, null);
            }

            var imagePath = Path.Combine(Path.GetTempPath(), $"syviria_{purpose}_preset_{DateTime.Now:yyyyMMdd_HHmmss_fff}.png");
            var selection = await RunSelectorAsync(selectorPath, imagePath, null);
            TryDeleteFile(imagePath);
            return (true, selection != null && selection.success && selection.width > 1 && selection.height > 1 ? selection : null);
        }

        // PresetNameWindow's name, then the region the user drags: saved as the selected preset.
        internal async Task CreatePresetAsync(string presetName, List<int> bypassIds = null, List<string> bypassPpNames = null)
        {
            var (ran, selection) = await DragPresetRegionAsync("new");
            if (!ran)
            {
                return;
            }
            if (selection == null)
            {
                _window.DispatcherQueue.TryEnqueue(() => _guideWindow?.NotifyPresetCaptureEmpty(presetName));
                return;
            }

            AppendAction(ActionType.CapturedRectForPreset, 0, presetName, null, LanguageIdentifier.Unknown, null,
                new long[] { selection.width, selection.height, selection.x, selection.y });
            CreatePresetDirectly(presetName, selection.x, selection.y, selection.width, selection.height);
            var preset = _selectedPreset;
            if (bypassIds != null || bypassPpNames != null)
            {
                // The perfect presets the user chose to bypass for this one: by site (ids) and by the extension's preset name.
                preset.DisplayConfig.Numbers.AddRange(bypassIds ?? new List<int>());
                preset.BypassPpNames = bypassPpNames ?? new List<string>();
                SavePresetsToPreferences();
            }

            AppendAction(ActionType.NewOrUpdatedPreset, preset.Id, preset.Name);
            NotificationCenter.PostNotification("PresetSavedToDatabase");

            // The guide shows the new preset itself once it has checked it.
            if (_guideWindow == null || !_guideWindow.IsInPresetCreationPhase)
            {
                ShowOverlayForPreset(preset);
            }
        }

        // The tray's "edit preset": the user drags the selected preset's region again.
        private async Task EditSelectedPresetAsync()
        {
            var preset = _selectedPreset;
            if (preset == null)
            {
                return;
            }
            var (_, selection) = await DragPresetRegionAsync("edit");
            if (selection == null)
            {
                return;
            }

            preset.RectX = selection.x;
            preset.RectY = selection.y;
            preset.RectWidth = selection.width;
            preset.RectHeight = selection.height;
            var bypassIds = preset.DisplayConfig?.Numbers;
            preset.DisplayConfig = GetScreenSetup();
            if (bypassIds != null)
            {
                preset.DisplayConfig.Numbers.AddRange(bypassIds);
            }
            SavePresetsToPreferences();
            AppendAction(ActionType.ChangedRectFromEditPreset, preset.Id, preset.Name);

            var context = new EditPresetContext { Owner = this, preset = preset };
            _window.DispatcherQueue.TryEnqueue(context.LaunchOverlayForPreset);
        }

        // The tray's preset list: the chosen preset becomes the one Alt+. analyses.
        private void SelectPreset(CapturePreset preset)
        {
            _selectedPreset = _presets.Find(p => p.Id == preset.Id) ?? preset;
            _selectedPreset.LastSelectedAt = DateTime.Now;
            SavePresetsToPreferences();
            AppendAction(ActionType.SelectedPresetFromSubmenu, _selectedPreset.Id, _selectedPreset.Name);
            UpdatePresetsMenu();
            ShowOverlayForPreset(_selectedPreset);
        }

        // The preset made in the guide's presets step fits only the guide's video: Alt+. leaves it aside afterwards.
        internal void SetOnboardingPresetToIgnore()
        {
            _onboardingPresetIdToIgnore = GetMostRecentPreset()?.Id;
        }

        // --- Media -----------------------------------------------------------

        private static async Task<bool> IsMediaPlayingAsync()
        {
            try
            {
                var session = (await GlobalSystemMediaTransportControlsSessionManager.RequestAsync()).GetCurrentSession();
                return session != null
                    && session.GetPlaybackInfo().PlaybackStatus == GlobalSystemMediaTransportControlsSessionPlaybackStatus.Playing;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // After a preset analysis the video it paused (or that was paused for it) plays again when the window closes.
        private async void ResumeMediaAfterAnalysis(object sender, EventArgs e)
        {
            if (!_mediaPausedAt.HasValue)
            {
                return;
            }

            if (await ShouldResumeMediaAsync() && !await IsMediaPlayingAsync())
            {
                // VK_MEDIA_PLAY_PAUSE, key down then key up (extended key)
                keybd_event(0xB3, 0, 1u, UIntPtr.Zero);
                keybd_event(0xB3, 0, 3u, UIntPtr.Zero);
            }
            _pausedMediaIdentifier = null;
            _mediaPausedAt = null;
        }

        // The subtitles analysed from the perfect-preset nudge's "Analyze Current Subtitles": when their window closes,
        // a popup tells the hotkey that analyses them.
        private void ShowAnalyzeSubtitlesFollowUp(object sender, EventArgs e)
        {
            if (!_showAnalyzeSubtitlesFollowUp)
            {
                return;
            }

            _showAnalyzeSubtitlesFollowUp = false;
            AppendAction(ActionType.AnalyzeCurrentSubtitlesFollowUpShown);
            GetCursorPos(out POINT cursor);
            ShowTemporaryPopupBlack(SubstituteHotkeyLabels(LocalizationManager.Shared.Loc(
                MessageKey.AnalyzeCurrentSubtitlesFollowUpWindowsOrLinux, "Press Alt + . to Analyze Current Subtitles")), cursor.X, cursor.Y, 1, 1);
        }

        // --- Watchers started at launch ---------------------------------------

        private delegate void WinEventDelegate(nint hWinEventHook, uint eventType, nint hwnd, int idObject, int idChild, uint dwEventThread, uint dwmsEventTime);

        [DllImport("user32.dll")]
        private static extern nint SetWinEventHook(uint eventMin, uint eventMax, nint hmodWinEventProc, WinEventDelegate lpfnWinEventProc, uint idProcess, uint idThread, uint dwFlags);

        // EVENT_SYSTEM_FOREGROUND, WINEVENT_OUTOFCONTEXT
        private const uint EventSystemForeground = 0x0003;
        private const uint WinEventOutOfContext = 0x0000;

        // Called on the UI thread at launch: keeps the last foreground process that is not Syviria or one of its helpers
        // (the perfect-preset checks read it when Syviria has the focus), resumes media when an analysis closes, and
        // builds the fallback OCR processor for the non-Latin script an analysis found.
        private void StartCaptureWatchers()
        {
            _foregroundChangedHandler = (hook, eventType, hwnd, idObject, idChild, thread, time) =>
            {
                try
                {
                    GetWindowThreadProcessId(hwnd, out uint processId);
                    if (processId == 0 || processId == (uint)Environment.ProcessId)
                    {
                        return;
                    }

                    using var process = Process.GetProcessById((int)processId);
                    if (process.ProcessName is not ("Overlay" or "Selector"))
                    {
                        _lastNonSyviriaForegroundProcess = process.ProcessName;
                    }
                }
                catch
                {
                }
            };
            SetWinEventHook(EventSystemForeground, EventSystemForeground, 0, _foregroundChangedHandler, 0, 0, WinEventOutOfContext);

            StreamingWindow.AnalysisWindowHidden += ResumeMediaAfterAnalysis;
            StreamingWindow.AnalysisWindowHiddenWithError += ResumeMediaAfterAnalysis;
            StreamingWindow.AnalysisWindowHidden += ShowAnalyzeSubtitlesFollowUp;
            StreamingWindow.AnalysisWindowHiddenWithError += ShowAnalyzeSubtitlesFollowUp;
            StreamingWindow.NonLatinScriptDetected += script =>
            {
                Volatile.Write(ref _sessionFallbackScript, (int)script);
                _ = Task.Run(() => UpdateFallbackOcrProcessor(script));
            };
        }

        // --- Win32 -------------------------------------------------------------

        private delegate bool MonitorEnumProc(nint hMonitor, nint hdcMonitor, ref RECT lprcMonitor, nint dwData);

        [DllImport("user32.dll")]
        private static extern bool EnumDisplayMonitors(nint hdc, nint lprcClip, MonitorEnumProc lpfnEnum, nint dwData);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);

        [DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(nint hmonitor, int dpiType, out uint dpiX, out uint dpiY);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(nint hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowTextLength(nint hWnd);

        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(out POINT lpPoint);

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct MONITORINFOEX
        {
            public int cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public uint dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szDevice;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DISPLAY_DEVICE
        {
            public int cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;
            public uint StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        }
    }
}
