/*
 * Sets up and swaps the app's OCR engines, opens its secondary windows, sends user feedback, and
 * works out languages from the OS locale. Tesseract processors are built outside
 * `_ocrProcessorSwapLock`, put into their fields inside it, and the replaced one is disposed
 * afterwards; RapidOCR instances for Latin and CJK are built only when their model files exist.
 * The window helpers queue work on `_window`'s dispatcher, reuse one instance per window field,
 * and clear that field when the window closes. Locale detection maps codes from `config.Zones` to
 * languages and matches the user's preferred language tags by dropping trailing subtags.
 * `ResolveRaceWinner` merges competing OCR result sets and picks text from them.
 */
using Syviria.Database;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.Windows.AppLifecycle;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using RapidOcrNet;
using System.Runtime.InteropServices;
using System.Text.Json;
using Windows.Foundation;
using WinRT.Interop;
using NAudio.Wave;
using Concentus.Structs;
using SkiaSharp;
using Google.Protobuf;
using Windows.System.UserProfile;
using Messages;
using App.Messages;

namespace Syviria
{
    public partial class App : Application
    {
        private static ItemList _currentDisplayConfig = new ItemList();

        /// <summary>
        /// The label properties start as the literal key characters, and their setters are private,
        /// so only this partial class can replace them.
        /// </summary>
        public static string ApostropheKeyLabel { get; private set; } = "'";
        public static string SemicolonKeyLabel  { get; private set; } = ";";
        public static string PeriodKeyLabel     { get; private set; } = ".";
        public static string PKeyLabel          { get; private set; } = "P";
        public static bool   HasAltGr           { get; private set; } = false;

        private static List<LanguageIdentifier> _recentSourceLanguages = new();

        /// <summary>
        /// The backing field is an int read with `Volatile.Read`, so a value written on another
        /// thread is seen without taking a lock; it is then cast to the enum.
        /// </summary>
        private ScriptIdentifier SessionFallbackScript =>
            (ScriptIdentifier)Volatile.Read(ref _sessionFallbackScript);

        /// <summary>
        /// Starts at -1, which is outside the range of Windows virtual-key codes, and is volatile
        /// so reads on any thread see the latest write.
        /// </summary>
        private static volatile int _lastKeyVk = -1;

        public static readonly List<Envelope> Actions = new();

        /// <summary>
        /// Latin is seeded in, so it counts as used in the session before any capture has run.
        /// </summary>
        public static readonly HashSet<ScriptIdentifier> ScriptsUsedInSession = new() { ScriptIdentifier.Latin };
        /// <summary>
        /// Starts running when the class's static fields are initialized and is never restarted
        /// here.
        /// </summary>
        private static readonly Stopwatch _elapsedStopwatch = Stopwatch.StartNew();
        private static readonly List<CancellationTokenSource> _onbFlushTimers = [];
        private static string _lastAnalyzedTextForRepeat = "";

        public static List<string> BackedUpUids { get; private set; } = new();

        private static readonly object _authTokenCacheLock = new object();

        /// <summary>
        /// One client is shared across calls, and requests give up after 30 seconds instead of
        /// HttpClient's default of 100.
        /// </summary>
        private static readonly HttpClient _authHttpClient = new() { Timeout = TimeSpan.FromSeconds(30) };

        private static readonly Stopwatch _tapTapTimer = Stopwatch.StartNew();
        private static readonly nuint SyviriaInjectedTag = 1448234066u;
        private static readonly string[] EmbeddedTerminalElementClasses = { "xterm-helper-textarea" };
        private static readonly string[] TerminalWindowClasses =
        {
            "ConsoleWindowClass", "CASCADIA_HOSTING_WINDOW_CLASS", "PseudoConsoleWindow", "VirtualConsoleClass",
            "mintty", "PuTTY", "Alacritty", "org.wezfurlong.wezterm"
        };
        /// <summary>
        /// The process names carry no ".exe" suffix, the form that `Process.ProcessName` returns.
        /// </summary>
        private static readonly string[] TerminalProcessNames =
        {
            "WindowsTerminal", "wt", "OpenConsole", "conhost", "cmd", "powershell", "pwsh", "mintty", "ConEmu",
            "ConEmu64", "Cmder", "alacritty", "wezterm-gui", "wezterm", "putty", "kitty", "Hyper", "Tabby", "FluentTerminal"
        };

        /// <summary>
        /// Used by `LanguageFamilyAlreadyPresent`, so locale detection keeps only the first
        /// regional variant of Spanish, and likewise of Portuguese.
        /// </summary>
        private static readonly HashSet<LanguageIdentifier> SpanishFamily = new()
        {
            LanguageIdentifier.Spanish, LanguageIdentifier.EuropeanSpanish, LanguageIdentifier.LatamSpanish
        };
        private static readonly HashSet<LanguageIdentifier> PortugueseFamily = new()
        {
            LanguageIdentifier.Portuguese, LanguageIdentifier.EuropeanPortuguese, LanguageIdentifier.BrazilianPortuguese
        };

        /// <summary>
        /// Builds a `DeviceRecord`, serializes it with protobuf's `ToByteArray`, and POSTs it as
        /// application/x-protobuf. A bearer token is attached only when `GetBestAvailableToken`
        /// returns a non-empty string. The response is never inspected and every exception is
        /// caught, so awaiting this never throws and the caller cannot tell whether the feedback
        /// arrived.
        /// </summary>
        internal static async Task SendFeedbackAsync(string feedbackText, string screen = "settings")
        {
            try
            {
                // This client is created for this one call and is disposed when the try block
                // exits.
                using var httpClient = new HttpClient();
                var url = ServerAddress.For("https://syviria.example/feedback");
                var request = new HttpRequestMessage(HttpMethod.Post, url);
                var token = OnboardingManager.GetBestAvailableToken();
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.TryAddWithoutValidation("Authorization", $"Bearer {token}");
                }
                var config = ConfigManager.Shared.Config;
                var clientLanguage = PreferencesManager.Shared.AppLanguage;
                var clientFirstLanguage = PreferencesManager.Shared.LanguageSelectedInOnboarding;
                // Cuts the build metadata off the informational version, for example
                // "1.4.2+abc123" becomes "1.4.2". The null-conditional chain falls through to
                // "unknown" when the attribute or its value is missing.
                var clientVersion = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+')[0] ?? "unknown";
                // Builds at or above 22000 are reported as Windows 11. For example, 22631 gives
                // "Windows 11" and 19045 gives "Windows 10".
                var clientPlatform = Environment.OSVersion.Version.Build >= 22000 ? "Windows 11" : "Windows 10";
                var osVersion = Environment.OSVersion.Version.ToString();
                var deviceModel = AnalysisService.GetDeviceModel();
                // Lowercased enum name, for example X64 becomes "x64" and Arm64 becomes "arm64".
                var architecture = RuntimeInformation.OSArchitecture.ToString().ToLower();
                var anonymousId = PreferencesManager.Shared.AnonymousId ?? "";
                // Falls back to 0 when no config is loaded.
                var tier = config?.Id ?? 0;
                // The record's field names do not describe what they carry here. Id holds the
                // feedback text, Comment the screen, Severity and Status the app and onboarding
                // languages, Host the client version, Region the platform, Version the OS version,
                // Label the device model, Owner the architecture, Timestamp the config Id, and
                // Address the anonymous id.
                var feedbackRequest = new DeviceRecord {
                    Id = feedbackText,
                    Comment = screen,
                    Severity = clientLanguage,
                    Status = clientFirstLanguage,
                    Host = clientVersion,
                    Region = clientPlatform,
                    Version = osVersion,
                    Label = deviceModel,
                    Owner = architecture,
                    Timestamp = tier,
                    Address = anonymousId,
                    IsEnabled = PreferencesManager.Shared.HasCompletedOnboarding,
                    IsLocal = PreferencesManager.Shared.AccessibilityApiEnabled
                };
                var content = new ByteArrayContent(feedbackRequest.ToByteArray());
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-protobuf");
                request.Content = content;
                // `EnsureSuccessStatusCode` is not called, so an error status is simply ignored;
                // only transport failures throw, and the catch below absorbs them.
                await httpClient.SendAsync(request);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Waits for the streaming window to be shown first. The multilingual hint is applied only
        /// if `_streamingWindow` still exists once that await completes.
        /// </summary>
        internal static async Task RequestAnalysisFromSettings(string text, bool enableMultilingualHint = false)
        {
            var app = (App)Current;
            await app.ShowStreamingWindow(text);
            if (enableMultilingualHint && app._streamingWindow != null) {
                app._streamingWindow.EnableMultilingualAccentAndHint();
            }
        }

        /// <summary>
        /// Always closes any open settings window and creates a new one on `initialPage`, unlike
        /// `ShowSettingsWindow`, which reuses the open one. Nothing is queued on the dispatcher
        /// here, so it must be called on the UI thread, as WinUI windows require.
        /// </summary>
        internal static void ReopenSettingsWindow(string initialPage)
        {
            var app = (App)Current;
            app._settingsWindow?.Close();
            app._settingsWindow = new SettingsWindow(initialPage) { };
            // Clearing the field on Closed lets the next open build a fresh window instead of
            // touching a closed one.
            app._settingsWindow.Closed += (sender, args) =>
            {
                app._settingsWindow = null;
            };
            app._settingsWindow.Activate();
        }

        /// <summary>
        /// Runs four stages in order: the Tesseract Latin processor, RapidOCR Latin, RapidOCR CJK,
        /// and then a database-driven prefetch. Each stage catches its own exceptions, so a failure
        /// in one still lets the later stages run. A failed Latin build leaves `_latinOcrProcessor`
        /// as it was.
        /// </summary>
        private void InitializeOcrProcessors()
        {
            var sw = Stopwatch.StartNew(); long ocrLast = 0;
            // Each call records the stopwatch reading at the end of a stage in `ocrLast`.
            void OcrMark(string step) { var t = sw.ElapsedMilliseconds; ocrLast = t; }
            var tessDataPath = OCRProcessor.GetDefaultTessdataPath();
            OcrMark("GetDefaultTessdataPath (TessdataCacheManager ctor: mkdir, prefetch tessdata + RapidOCR models)");
            var ocrConfig = ConfigManager.Shared.OcrConfig;
            // Latin gets two model configs, a fast one and a normal one, and both are passed to
            // the same processor.
            var latinConfigs = new List<TesseractModelConfig>
            {
                new TesseractModelConfig(ScriptIdentifier.Latin, OcrModelType.TesseractFast),
                new TesseractModelConfig(ScriptIdentifier.Latin, OcrModelType.TesseractNormal)
            };
            try
            {
                // The OCR config overload is used only when one is loaded; otherwise the
                // two-argument constructor applies its own settings.
                OCRProcessor newLatinProcessor = ocrConfig != null ? new OCRProcessor(tessDataPath, latinConfigs, ocrConfig)
                                                                   : new OCRProcessor(tessDataPath, latinConfigs);
                // The field is set under `_ocrProcessorSwapLock`, the same lock the rebuild and
                // fallback paths use, so anyone holding that lock sees one consistent processor.
                lock (_ocrProcessorSwapLock) { _latinOcrProcessor = newLatinProcessor; }
            }
            catch (Exception)
            {
            }
            OcrMark("Tesseract Latin processor (loads 1x/1y traineddata)");

            // Build the RapidOCR Latin instance
            BuildRapidOcrLatin();
            OcrMark("RapidOCR Latin InitModels (3 ONNX models)");

            // Initialize CJK RapidOCR instance
            InitializeRapidOcrCjk();
            OcrMark("RapidOCR CJK InitModels (3 ONNX models)");

            // Prefetch traineddata for the most recent non-Latin script and
            // load up to five recently-used source languages.
            try
            {
                var db = new AnalysisDatabase();
                // Unknown means no non-Latin script has been recorded. In that case nothing is
                // prefetched, and in every case only the data files are fetched and no processor
                // is built.
                var nonLatinScript = db.GetMostRecentNonLatinScript();
                if (nonLatinScript != ScriptIdentifier.Unknown)
                {
                    var filenames = TessdataCacheManager.FilenamesForScript(nonLatinScript);
                    TessdataCacheManager.Shared.Prefetch(filenames);
                }
                var recent = db.GetRecentSourceLanguages(RecentSourceLanguageRowLimit, 5, DefaultLatinLanguages());
                // The merge is queued on the UI dispatcher, so this method changes
                // `_recentSourceLanguages` only on that thread. It keeps the existing order, skips
                // duplicates and stops at five. For example, existing [English, French] with
                // recent [French, German, Italian, Dutch, Polish] adds German, Italian and Dutch,
                // then breaks before Polish.
                _window.DispatcherQueue.TryEnqueue(() =>
                {
                    foreach (var lang in recent)
                    {
                        if (_recentSourceLanguages.Count >= 5) break;
                        if (!_recentSourceLanguages.Contains(lang))
                        {
                            _recentSourceLanguages.Add(lang);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Covers failures in both the database query and the prefetch. The OCR processors
                // built above are unaffected.
                Debug.WriteLine($"Failed to load recently-used source languages: {ex.Message}");
            }
            OcrMark("fallback traineddata prefetch (DB query, no processor built)");
        }

        /// <summary>
        /// Checks the identifier against each config list independently, with no else branches, so
        /// an identifier found in several lists updates several preferences. `Config` is
        /// dereferenced without a null check, so it must already be loaded. For example, an
        /// identifier in `config.Colors` sets both the Chinese-script preference and the
        /// Chinese/Japanese ambiguity preference.
        /// </summary>
        internal static void UpdatePreferredScriptLanguages(LanguageIdentifier identifier)
        {
            var config = ConfigManager.Shared.Config;
            var prefs = PreferencesManager.Shared;
            if (config.Colors.Contains(identifier))
            {
                prefs.PreferredChineseScriptLanguage = identifier;
                prefs.PreferredChineseJapaneseAmbiguousLanguage = identifier;
            }
            // Runs after the `Colors` check, so Japanese always wins the ambiguity preference even
            // if it also appears in `Colors`.
            if (identifier == LanguageIdentifier.Japanese)
            {
                prefs.PreferredChineseJapaneseAmbiguousLanguage = LanguageIdentifier.Japanese;
            }
            if (config.Palettes.Contains(identifier))
            {
                prefs.PreferredArabicScriptLanguage = identifier;
            }
            if (config.Shades.Contains(identifier))
            {
                prefs.PreferredDevanagariScriptLanguage = identifier;
            }
            if (config.Tones.Contains(identifier))
            {
                prefs.PreferredCyrillicScriptLanguage = identifier;
            }
            if (config.Hues.Contains(identifier))
            {
                prefs.PreferredHebrewScriptLanguage = identifier;
            }
            if (config.Stages.Contains(identifier))
            {
                prefs.PreferredEthiopicScriptLanguage = identifier;
            }
            if (config.Phases.Contains(identifier))
            {
                prefs.PreferredKannadaScriptLanguage = identifier;
            }
            if (config.Steps.Contains(identifier))
            {
                prefs.PreferredGujaratiScriptLanguage = identifier;
            }
            if (config.Rungs.Contains(identifier))
            {
                prefs.PreferredCanadianAboriginalScriptLanguage = identifier;
            }
            if (config.Gates.Contains(identifier))
            {
                prefs.PreferredGeorgianScriptLanguage = identifier;
            }
            if (config.Locks.Contains(identifier))
            {
                prefs.PreferredMyanmarScriptLanguage = identifier;
            }
            if (config.Wires.Contains(identifier))
            {
                prefs.PreferredTibetanScriptLanguage = identifier;
            }
            if (config.Variants.Contains(identifier))
            {
                prefs.PreferredBengaliScriptLanguage = identifier;
            }
            if (config.Pins.Contains(identifier))
            {
                prefs.PreferredOriyaScriptLanguage = identifier;
            }
        }

        /// <summary>
        /// A property rather than a field, so the path is asked of the cache manager on each
        /// access. The dictionary path beside it is fixed once, under the app's bundled models/v5
        /// folder.
        /// </summary>
        private static string RapidOcrCjkRecPath => TessdataCacheManager.Shared.PathFor("ch_PP-OCRv5_rec_mobile.onnx");
        private static readonly string _rapidOcrCjkDictPath = Path.Combine(AppContext.BaseDirectory, "models", "v5", "ppocrv5_dict.txt");

        /// <summary>
        /// The detection and recognition models come from the cache manager, while the orientation
        /// classifier and dictionary come from the bundled models/v5 folder. If either cached model
        /// is missing, it returns and leaves `_rapidOcr` unchanged. The bundled files are not
        /// checked here, so a problem with them surfaces as an `InitModels` exception, which is
        /// caught.
        /// </summary>
        private void BuildRapidOcrLatin()
        {
            try
            {
                var tessCache = TessdataCacheManager.Shared;
                var defaultModelDir = Path.Combine(AppContext.BaseDirectory, "models", "v5");
                var detModelPath = tessCache.PathFor("ch_PP-OCRv5_mobile_det.onnx");
                var recModelPath = tessCache.PathFor("latin_PP-OCRv5_rec_mobile_infer.onnx");
                var clsModelPath = Path.Combine(defaultModelDir, "ch_PP-LCNet_x0_25_textline_ori_cls_mobile.onnx");
                var dictPath = Path.Combine(defaultModelDir, "ppocrv5_latin_dict.txt");
                if (!File.Exists(detModelPath) || !File.Exists(recModelPath))
                {
                    return;
                }
                // Built in a local and stored in the field only after `InitModels` returns, so a
                // failed init does not replace an existing instance.
                var rapidOcr = new RapidOcrNet.RapidOcr();
                rapidOcr.InitModels(detModelPath, clsModelPath, recModelPath, dictPath);
                _rapidOcr = rapidOcr;
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"RapidOCR Latin init failed: {ex.Message}");
            }
        }

        /// <summary>
        /// Forwards to `BuildRapidOcrCjk`.
        /// </summary>
        private void InitializeRapidOcrCjk() => BuildRapidOcrCjk();

        /// <summary>
        /// Shares the detection and classifier models with the Latin build but uses the CJK
        /// recognizer and the ppocrv5 dictionary. It returns quietly when the cached detection or
        /// recognition model is absent.
        /// </summary>
        private void BuildRapidOcrCjk()
        {
            try
            {
                var defaultModelDir = Path.Combine(AppContext.BaseDirectory, "models", "v5");
                var detModelPath = TessdataCacheManager.Shared.PathFor("ch_PP-OCRv5_mobile_det.onnx");
                var clsModelPath = Path.Combine(defaultModelDir, "ch_PP-LCNet_x0_25_textline_ori_cls_mobile.onnx");
                if (!File.Exists(detModelPath) || !File.Exists(RapidOcrCjkRecPath))
                {
                    return;
                }
                _rapidOcrCjk = new RapidOcrNet.RapidOcr();
                // The action is appended only when `InitModels` returns without throwing.
                _rapidOcrCjk.InitModels(detModelPath, clsModelPath, RapidOcrCjkRecPath, _rapidOcrCjkDictPath);
                // Log once the CJK processor is live.
                AppendAction(ActionType.RapidocrCjkInitialized);
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"RapidOCR CJK init failed: {ex.Message}");
            }
        }

        /// <summary>
        /// The new processor is built before the lock is taken, so a slow model load never blocks
        /// readers of `_latinOcrProcessor`. The swap happens inside the lock, and the old processor
        /// is disposed afterwards. If construction throws, the previous processor stays in place.
        /// </summary>
        private void RebuildLatinOcrProcessor()
        {
            var tessDataPath = OCRProcessor.GetDefaultTessdataPath();
            var ocrConfig = ConfigManager.Shared.OcrConfig;
            var latinConfigs = new List<TesseractModelConfig>
            {
                new TesseractModelConfig(ScriptIdentifier.Latin, OcrModelType.TesseractFast),
                new TesseractModelConfig(ScriptIdentifier.Latin, OcrModelType.TesseractNormal)
            };
            try
            {
                var newProcessor = ocrConfig != null ? new OCRProcessor(tessDataPath, latinConfigs, ocrConfig)
                                                     : new OCRProcessor(tessDataPath, latinConfigs);
                OCRProcessor? oldProcessor;
                lock (_ocrProcessorSwapLock) { oldProcessor = _latinOcrProcessor; _latinOcrProcessor = newProcessor; }
                // Disposal happens outside the lock so the lock is held only for the reference
                // swap.
                oldProcessor?.Dispose();
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"Rebuild Latin OCR processor failed: {ex.Message}");
            }
        }

        /// <summary>
        /// Keeps one Tesseract fallback processor for the current non-Latin script and rebuilds it
        /// only when needed. A fully loaded processor is kept when the new script is in the same
        /// Chinese or Japanese family, or is the same script. For example, with SimplifiedChinese
        /// fully loaded, a request for TraditionalChinese returns without any work.
        /// </summary>
        internal void UpdateFallbackOcrProcessor(ScriptIdentifier scriptId)
        {
            // Latin has its own processor, and Unknown names no models, so neither one replaces
            // the fallback.
            if (scriptId == ScriptIdentifier.Unknown || scriptId == ScriptIdentifier.Latin) return;

            // Collapse the Japanese language subscript to its canonical parent.
            var effectiveId = scriptId == ScriptIdentifier.JapaneseLanguage ? ScriptIdentifier.Japanese : scriptId;

            // Any Chinese script is served by one union fallback covering simplified and traditional,
            // so switching between Chinese variants doesn't rebuild the Tesseract processor.
            var newIsChinese = effectiveId == ScriptIdentifier.GeneralChinese || effectiveId == ScriptIdentifier.SimplifiedChinese || effectiveId == ScriptIdentifier.TraditionalChinese;
            var currentIsChinese = _currentFallbackOcrScript == ScriptIdentifier.GeneralChinese || _currentFallbackOcrScript == ScriptIdentifier.SimplifiedChinese || _currentFallbackOcrScript == ScriptIdentifier.TraditionalChinese;
            var newIsJapanese = effectiveId == ScriptIdentifier.Japanese;
            var currentIsJapanese = _currentFallbackOcrScript == ScriptIdentifier.Japanese || _currentFallbackOcrScript == ScriptIdentifier.JapaneseLanguage;

            // Check if current fallback processor is already fully loaded for the target script family.
            OCRProcessor? currentProcessor;
            lock (_ocrProcessorSwapLock) { currentProcessor = _fallbackOcrProcessor; }
            // The early returns apply only to a fully loaded processor; a processor for the same
            // script that is not fully loaded is rebuilt.
            var fullyLoaded = currentProcessor != null && currentProcessor.IsFullyLoaded;
            if (fullyLoaded)
            {
                if (newIsChinese && currentIsChinese) return;
                if (newIsJapanese && currentIsJapanese) return;
                if (effectiveId == _currentFallbackOcrScript) return;
            }

            var tessDataPath = OCRProcessor.GetDefaultTessdataPath();
            var ocrConfig = ConfigManager.Shared.OcrConfig;
            try
            {
                List<TesseractModelConfig> fallbackConfigs;
                if (newIsChinese)
                {
                    // Both Chinese variants get a fast and a normal model, four configs in all, so
                    // one processor serves every Chinese script.
                    fallbackConfigs = new List<TesseractModelConfig>
                    {
                        new TesseractModelConfig(ScriptIdentifier.SimplifiedChinese, OcrModelType.TesseractFast),
                        new TesseractModelConfig(ScriptIdentifier.SimplifiedChinese, OcrModelType.TesseractNormal),
                        new TesseractModelConfig(ScriptIdentifier.TraditionalChinese, OcrModelType.TesseractFast),
                        new TesseractModelConfig(ScriptIdentifier.TraditionalChinese, OcrModelType.TesseractNormal)
                    };
                }
                else
                {
                    fallbackConfigs = new List<TesseractModelConfig>
                    {
                        new TesseractModelConfig(effectiveId, OcrModelType.TesseractFast),
                        new TesseractModelConfig(effectiveId, OcrModelType.TesseractNormal)
                    };
                }
                var newProcessor = ocrConfig != null ? new OCRProcessor(tessDataPath, fallbackConfigs, ocrConfig)
                                                     : new OCRProcessor(tessDataPath, fallbackConfigs);
                OCRProcessor? oldProcessor;
                lock (_ocrProcessorSwapLock)
                {
                    oldProcessor = _fallbackOcrProcessor;
                    _fallbackOcrProcessor = newProcessor;
                    // The raw `scriptId` is stored, not `effectiveId`, which is why
                    // `currentIsJapanese` tests both JapaneseLanguage and Japanese.
                    _currentFallbackOcrScript = scriptId;
                }
                oldProcessor?.Dispose();
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"Update fallback OCR processor failed: {ex.Message}");
            }
        }

        // May be called from non-UI threads — must marshal to UI.
        private void ShowHistoryWindow()
        {
            // Keeps a single history window: an open one is just activated again, and the Closed
            // handler clears the field so the next call builds a new one.
            _window.DispatcherQueue.TryEnqueue(() =>
            {
                if (_historyWindow == null)
                {
                    _historyWindow = new HistoryWindow();
                    _historyWindow.Closed += (sender, args) => { _historyWindow = null; };
                }
                _historyWindow.Activate();
            });
        }

        // May be called from a non-UI thread — must marshal to UI.
        private void ShowSettingsWindow()
        {
            _window.DispatcherQueue.TryEnqueue(() =>
            {
                // Record that settings was opened while the guide is still running.
                if (_guideWindow != null && !PreferencesManager.Shared.HasCompletedOnboarding)
                {
                    AppendAction(ActionType.OnboardingSettingsOpenedDuringGuide);
                }

                // A window created here opens on the "General" page; an existing window keeps
                // whatever page it shows.
                if (_settingsWindow == null)
                {
                    _settingsWindow = new SettingsWindow("General");
                    _settingsWindow.Closed += (sender, args) => { _settingsWindow = null; };
                }
                _settingsWindow.Activate();
            });
        }

        private void ShowGuideWindow()
        {
            _window.DispatcherQueue.TryEnqueue(() =>
            {
                if (_guideWindow == null)
                {
                    _guideWindow = new GuideWindow();
                    _guideWindow.Closed += (sender, args) => { _guideWindow = null; };
                }
                _guideWindow.Activate();
                // After `Activate`, the window's HWND from `WindowNative` is passed to
                // `SetForegroundWindow` to ask that the guide come to the front.
                SetForegroundWindow(WindowNative.GetWindowHandle(_guideWindow));
            });
        }

        /// <summary>
        /// Acts only when a guide window is already open. `Current as App` gives null when the
        /// application object is not an `App`, and in that case nothing is queued.
        /// `OpenGuideWindow` is queued through the captured state object.
        /// </summary>
        public static void ReopenGuideIfOpen()
        {
            var state = new GuideReopenState();
            state.app = Current as App;
            if (state.app != null && state.app._guideWindow != null)
            {
                state.app._window.DispatcherQueue.TryEnqueue(state.OpenGuideWindow);
            }
        }

        // May be called from a background thread — marshals to UI.
        public void ShowCompleteGuideMessage()
        {
            // Logged on the calling thread before queuing, so the action is recorded even if the
            // dispatcher never runs the queued work.
            AppendAction(ActionType.ShowedCompleteGuideMessage);
            _window.DispatcherQueue.TryEnqueue(() =>
            {
                if (_streamingWindow == null)
                {
                    _streamingWindow = new StreamingWindow();
                    _streamingWindow.Closed += (sender, args) => { _streamingWindow = null; };
                }

                var title = LocalizationManager.Shared.Loc(MessageKey.PleaseCompleteTutorialHeader, "Please Complete Tutorial");
                var message = LocalizationManager.Shared.Loc(MessageKey.PleaseCompleteTutorialBody, "## Please complete the tutorial before using Syviria");
                var buttonText = LocalizationManager.Shared.Loc(MessageKey.ContinueWithGuide, "Continue with Guide");

                // The button closes any settings window and then calls `ShowGuideWindow`, which
                // queues the guide on the dispatcher again.
                _streamingWindow.ShowMessage(title, message, buttonText, () =>
                {
                    AppendAction(ActionType.PressedContinueWithGuideButton);
                    _settingsWindow?.Close();
                    ShowGuideWindow();
                });
            });
        }

        // Shown when no text was selected, with a button to start the analyze-selected-text guide.
        private void ShowNoTextSelectedWithExample()
        {
            // Both the action and the message run on the UI thread. `PresentNoTextSelectedMessage`
            // does not marshal itself, so any other caller must already be on that thread.
            _window.DispatcherQueue.TryEnqueue(() =>
            {
                AppendAction(ActionType.NoTextWasSelected);
                PresentNoTextSelectedMessage();
            });
        }

        private void PresentNoTextSelectedMessage()
        {
            if (_streamingWindow == null)
            {
                _streamingWindow = new StreamingWindow();
                _streamingWindow.Closed += (sender, args) => { _streamingWindow = null; };
            }

            var title = LocalizationManager.Shared.Loc(MessageKey.NoTextWasSelectedHeader, "No text was selected");
            // Only the body, whether localized or the fallback that names Alt + ', goes through
            // `SubstituteHotkeyLabels`; the title and button text do not.
            var message = SubstituteHotkeyLabels(
                LocalizationManager.Shared.Loc(
                    MessageKey.NoTextWasSelectedBodyWindowsOrLinux,
                    "## Please first select text then press\n## **Alt + '**"));
            var buttonText = LocalizationManager.Shared.Loc(MessageKey.TryWithAnExample, "Try With an Example");
            _streamingWindow.ShowMessage(title, message, buttonText, () =>
            {
                AppendAction(ActionType.OpenedAnalyzeSelectedTextGuide);
                OpenGuideToAnalyzeSelectedText();
            });
        }

        /// <summary>
        /// Steps 1 to 3 inclusive count as exercise steps, so step 0 or 4 returns false, as does
        /// having no guide window.
        /// </summary>
        private bool IsGuideOnExerciseStep()
        {
            if (_guideWindow == null) return false;
            var step = _guideWindow.CurrentGuideStep;
            return step >= 1 && step <= 3;
        }

        /// <summary>
        /// A zero handle means there is no foreground window. The owning process counts as this app
        /// when it is this process or one of three named companion processes. `GetProcessById`
        /// throws if the process has exited, and the catch turns that into false.
        /// </summary>
        private bool IsSyviriaForeground()
        {
            var fg = GetForegroundWindow();
            if (fg == IntPtr.Zero) return false;
            GetWindowThreadProcessId(fg, out uint pid);
            var myPid = (uint)Process.GetCurrentProcess().Id;
            if (pid == myPid) return true;
            try
            {
                var procName = Process.GetProcessById((int)pid).ProcessName;
                return procName == "Overlay" || procName == "Selector" || procName == "EditPreset";
            }
            catch { return false; }
        }

        // Navigate the guide to the Analyze Selected Text step without closing anything — marshals to UI.
        private void OpenGuideToAnalyzeSelectedText()
        {
            _window.DispatcherQueue.TryEnqueue(() =>
            {
                if (_guideWindow == null)
                {
                    _guideWindow = new GuideWindow();
                    _guideWindow.Closed += (sender, args) => { _guideWindow = null; };
                }
                var language = PreferencesManager.Shared.LanguageSelectedInOnboarding;
                if (language == LanguageIdentifier.Unknown)
                {
                    // With no onboarding language, it picks a language different from the app
                    // language: English normally, Spanish when the app is in English. For example,
                    // French gives English, and English gives Spanish.
                    language = PreferencesManager.Shared.AppLanguage != LanguageIdentifier.English ? LanguageIdentifier.English : LanguageIdentifier.Spanish;
                }
                _guideWindow.NavigateToAnalyzeSelectedTextStep(language);
                _guideWindow.Activate();
            });
        }

        /// <summary>
        /// Only the Spanish and Portuguese families are grouped. For example, EuropeanSpanish
        /// against [LatamSpanish] returns true. Any other language returns false, so the caller
        /// filters only exact duplicates for those.
        /// </summary>
        private static bool LanguageFamilyAlreadyPresent(LanguageIdentifier lang, List<LanguageIdentifier> existing)
        {
            if (SpanishFamily.Contains(lang))
            {
                return existing.Any(e => SpanishFamily.Contains(e));
            }
            if (PortugueseFamily.Contains(lang))
            {
                return existing.Any(e => PortugueseFamily.Contains(e));
            }
            return false;
        }

        /// <summary>
        /// Returns an empty list and Unknown when no config or no Zones are loaded. An exception
        /// partway through keeps whatever was collected before it. The primary is the first matched
        /// user language whose zone is marked as an app language.
        /// </summary>
        private static (List<LanguageIdentifier>, LanguageIdentifier) DetectLanguagesFromLocale()
        {
            var detected = new List<LanguageIdentifier>();
            var primary = LanguageIdentifier.Unknown;
            try
            {
                var config = ConfigManager.Shared.Config;
                if (config == null || config.Zones.Count == 0)
                {
                    return (detected, primary);
                }
                // Codes match case-insensitively, and the first zone that lists a code keeps it.
                var codeToId = new Dictionary<string, LanguageIdentifier>(StringComparer.OrdinalIgnoreCase);
                var primaryCandidates = new HashSet<LanguageIdentifier>();
                foreach (var entry in config.Zones)
                {
                    if (entry.IsAppLanguage)
                    {
                        primaryCandidates.Add(entry.Kind);
                    }
                    foreach (var code in entry.Tags)
                    {
                        if (!codeToId.ContainsKey(code))
                        {
                            codeToId[code] = entry.Kind;
                        }
                    }
                }
                // `GlobalizationPreferences.Languages` lists the user's languages in preference
                // order, so earlier tags both come first in `detected` and win the primary slot.
                foreach (var tag in GlobalizationPreferences.Languages)
                {
                    var lang = TryMatchLanguageCode(tag, codeToId);
                    if (lang != LanguageIdentifier.Unknown)
                    {
                        if (!detected.Contains(lang) && !LanguageFamilyAlreadyPresent(lang, detected))
                        {
                            detected.Add(lang);
                        }
                        // The primary can be set from a language that was not added to `detected`
                        // because its family was already there.
                        if (primary == LanguageIdentifier.Unknown && primaryCandidates.Contains(lang))
                        {
                            primary = lang;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return (detected, primary);
        }

        /// <summary>
        /// Tries the full tag first, then drops one trailing subtag at a time. For example,
        /// "zh-Hant-TW" tries "zh-Hant-TW", then "zh-Hant", then "zh". Because the loop requires a
        /// dash index above 0, a leading dash never yields an empty candidate.
        /// </summary>
        private static LanguageIdentifier TryMatchLanguageCode(string langTag, Dictionary<string, LanguageIdentifier> codeToId)
        {
            if (codeToId.TryGetValue(langTag, out var exact))
            {
                return exact;
            }
            var candidate = langTag;
            int dash;
            while ((dash = candidate.LastIndexOf('-')) > 0)
            {
                candidate = candidate.Substring(0, dash);
                if (codeToId.TryGetValue(candidate, out var match))
                {
                    return match;
                }
            }
            return LanguageIdentifier.Unknown;
        }

        private void RelayCompleteGuideMessage() => ShowCompleteGuideMessage();

        /// <summary>
        /// The null-conditional means nothing happens when no guide window is open; the same holds
        /// for the no-text handler below.
        /// </summary>
        private void HandleCaptureHotkeyPressed() => _guideWindow?.NotifyCaptureHotkeyPressed();

        private void RelayCompleteGuideMessageOnStartup() => ShowCompleteGuideMessage();

        private void HandleCaptureNoTextDetected() => _guideWindow?.NotifyCaptureNoTextDetected();

        /// <summary>
        /// Tries the Latin results combined with the RapidOCR results first, then the fallback
        /// results combined with RapidOCR, passing the Latin results as the second argument. It
        /// stops at the first combination that yields non-empty text and records that combination's
        /// name in `winningSet`. It returns null when neither yields text. The state is taken by
        /// ref so the `winningSet` write reaches the caller's race value.
        /// </summary>
        private static string ResolveRaceWinner(ref RaceState race)
        {
            if (race.raceLatin.Count > 0 || race.raceRapid.Count > 0)
            {
                // `ToList` makes a new list, so `AddRange` does not change `race.raceLatin`
                // itself.
                var latinAndRapid = race.raceLatin.ToList();
                latinAndRapid.AddRange(race.raceRapid);
                var text = OCRProcessor.BestLocalOcrText(latinAndRapid, null);
                if (!string.IsNullOrEmpty(text))
                {
                    race.winningSet = "latin∪rapid";
                    return text;
                }
            }
            // RapidOCR results take part in both passes, so this second pass also runs when only
            // RapidOCR produced results.
            if (race.raceFallback.Count > 0 || race.raceRapid.Count > 0)
            {
                var fallbackAndRapid = race.raceFallback.ToList();
                fallbackAndRapid.AddRange(race.raceRapid);
                var text = OCRProcessor.BestLocalOcrText(fallbackAndRapid, race.raceLatin);
                if (!string.IsNullOrEmpty(text))
                {
                    race.winningSet = "fallback∪rapid";
                    return text;
                }
            }
            return null;
        }
    }
}
