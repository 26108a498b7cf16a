using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Messages;
using App.Messages;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Syviria
{
    // The state, events and Win32 declarations the parts of StreamingWindow share.
    partial class StreamingWindow
    {
        // Raised when an analysis was saved to (or touched in) the database; the history window reloads.
        public static event EventHandler AnalysisSaved;
        public static event EventHandler AnalysisWindowShown;
        public static event EventHandler AnalysisWindowHidden;
        public static event EventHandler AnalysisWindowHiddenWithError;
        public static event Action<ScriptIdentifier> NonLatinScriptDetected;

        public event Action OnServerOcrEmpty;
        public event Action<string> OnSubmitResponseAsLoadingScreenshot;

        public bool IsWindowHidden => _isWindowHidden;
        public bool ClosedByHotkey { get; set; }
        public PopoverInteraction.Codes.CloseReason PopoverCloseMethod { get; set; }

        private readonly AnalysisService _analysisService;
        private readonly TTSService _ttsService;
        private CancellationTokenSource _ttsCancellationTokenSource;
        private bool _isPlayingAudio;
        private bool _isGuideSession;

        // The request on show and its languages.
        private ActivationMethod _activationMethod;
        private LanguageIdentifier _currentSourceLanguage;
        private LanguageIdentifier _detectedLanguageId;
        private int _requestRomanizationFingerprint;
        private string _latencyRequestId;
        private string _presetName;
        private string _ppBrowser;
        private DateTimeOffset _startTime;
        private bool _analysisRanACaptureProcess;
        private bool _serverOcrWasEmpty;
        private bool _analysisHadError;

        // Typewriter and pacing.
        private DispatcherTimer _typewriterTimer;
        private int _lastKnownResponseLength;
        private bool _typewriterComplete;
        private bool _streamingComplete;
        private bool _hasReceivedFirstToken;
        private bool _hasMetMinimumDelay = true;
        private int _minimumDelayMilliseconds;
        private DispatcherTimer _minimumDelayTimer;

        // Badges, hints and buttons.
        private bool _showingFurigana;
        private bool _showArabicBadge;
        private ArabicSplitMode _arabicSplitMode;
        private bool _showAccentOnResponseLanguage;
        private bool _hasShownArrowKeysHintThisSession;
        private TeachingTip _multilingualHintTip;
        private TeachingTip _arrowKeysHintTip;
        private Metadata2 _currentErrorUrlButton;
        private Action _messageButtonAction;
        private Action _secondaryButtonAction;
        private bool _isShowingMessage;
        private Flyout _copyHintFlyout;
        private DispatcherTimer _copyResetTimer;
        private bool _showColoredIconForCopy;
        private bool _isLogoHovered;

        // Metadata of the last finished analysis.
        private string _currentApiSource;
        private MetadataModelVariety _currentModelVariety;
        private string _currentRequestUuid;
        private string _currentCacheKey;
        private string _currentTokenosKey;
        private KeySource _currentKeySource;
        private ModelSource _currentLanguageDetectorSource;
        private LanguageDetectorModel _currentLanguageDetectorModel;
        private string _currentTriggerMethod;
        private int _currentReplacementDepth;
        private string _currentSegmentationMethod;
        private OCRSource? _currentOcrSource;
        private List<int> _currentEvaluationIndices;

        // Hiding: the window starts hidden and is only ever hidden, never closed.
        private bool _isWindowHidden = true;
        private DispatcherTimer _deactivateTimer;
        private DispatcherTimer _occlusionTimer;
        private DispatcherTimer _trailTailTimer;
        private bool _watchTrailTailAfterHide;

        // Hooks and the pointer trail since the window opened.
        private LowLevelKeyboardProc _proc;
        private LowLevelMouseProc _mouseProc;
        private bool _pointerMovedSinceShow;
        private int _pointerTravelSinceShow;
        private int _rejectedClickTravel;
        private int _mouseTrailNext;
        private int _mouseTrailCount;

        // A synthetic click at a parked pointer counts as an app's only this soon after the window opened,
        // and a second one this soon after the first is a hand.
        private const int PhantomPlausibleMs = 1500;
        private const int RepeatedRejectedClickMs = 1500;

        // dwExtraInfo of mouse messages that Windows synthesises from touch and pen (MI_WP_SIGNATURE).
        private const uint TouchOrPenSignature = 0xFF515700;
        private const uint TouchOrPenSignatureMask = 0xFFFFFF00;

        private const int WH_KEYBOARD_LL = 13;
        private const int WH_MOUSE_LL = 14;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WM_XBUTTONDOWN = 0x020B;
        private const int VK_CONTROL = 0x11;
        private const int VK_MENU = 0x12;
        private const int VK_LEFT = 0x25;
        private const int VK_UP = 0x26;
        private const int VK_RIGHT = 0x27;
        private const int VK_DOWN = 0x28;
        private const int VK_LWIN = 0x5B;
        private const int VK_RWIN = 0x5C;
        private const int VK_OEM_1 = 0xBA;
        private const int VK_OEM_PERIOD = 0xBE;
        private const int VK_OEM_2 = 0xBF;
        private const int VK_OEM_7 = 0xDE;
        private const uint GA_ROOT = 2;
        private const uint GW_OWNER = 4;
        private const int GWL_EXSTYLE = -20;
        private const nint IDC_ARROW = 32512;

        // Hides the window (it is never closed) and tells the listeners.
        public void HideWindow()
        {
            if (_isWindowHidden) return;
            DebugLog.Log($"[Hide] HideWindow — closedByHotkey={ClosedByHotkey}, {_showTimestamp.ElapsedMilliseconds}ms after it opened");
            _isWindowHidden = true;
            _deactivateTimer?.Stop();
            if (_isPlayingAudio) StopAudio();
            DismissMultilingualHint();
            DismissArrowKeysHint();
            AppWindow.Hide();

            // After a dismissal at a parked pointer, keep recording the trail 400ms longer for the log.
            if (_watchTrailTailAfterHide)
            {
                _watchTrailTailAfterHide = false;
                _trailTailTimer ??= new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(400) };
                _trailTailTimer.Stop();
                _trailTailTimer.Tick += new TrailTailHandler { Owner = this, what = "the zero-movement dismissal" }.OnTrailTailTick;
                _trailTailTimer.Start();
            }
            else
            {
                RemoveMouseHook();
            }

            HeartbeatManager.Shared.StreamingWindowHidden();
            _isShowingMessage = false;
            if (ClosedByHotkey && _activationMethod is ActivationMethod.AnalyzePreset or ActivationMethod.AnalyzePresetResume)
            {
                NotificationCenter.PostNotification("PresetAnalysisWindowClosed");
            }
            if (_analysisHadError)
            {
                _analysisHadError = false;
                AnalysisWindowHiddenWithError?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                AnalysisWindowHidden?.Invoke(this, EventArgs.Empty);
            }
        }

        // The next analysis shows no sooner than this after its request.
        public void SetMinimumDelay(int milliseconds)
        {
            _minimumDelayMilliseconds = milliseconds;
        }

        public void ClearAnalysisCache()
        {
            _analysisCache.Clear();
        }

        private void TrySwitchToNormalPaceAfterMinimumDelay()
        {
            new MinimumDelayHandler { Owner = this }.OnMinimumDelayElapsed(this, null);
        }

        // Caches the finished analysis and saves it to the database (see AnalysisDoneState).
        private void SaveAnalysisResult(string finalText, Envelope2 metadata)
        {
            new AnalysisDoneState { Window = this, finalText = finalText, metadata = metadata }.CompleteStreamAsync();
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern nint SetWindowsHookEx(int idHook, LowLevelKeyboardProc lpfn, nint hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern nint SetWindowsHookEx(int idHook, LowLevelMouseProc lpfn, nint hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnhookWindowsHookEx(nint hhk);

        [DllImport("user32.dll")]
        private static extern nint CallNextHookEx(nint hhk, int nCode, nint wParam, nint lParam);

        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int vKey);

        [DllImport("user32.dll")]
        private static extern nint GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(nint hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetWindowPos(nint hWnd, nint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(nint hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(nint hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        private static extern nint WindowFromPoint(POINT point);

        [DllImport("user32.dll")]
        private static extern nint GetAncestor(nint hwnd, uint gaFlags);

        [DllImport("user32.dll")]
        private static extern nint GetWindow(nint hWnd, uint uCmd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(nint hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(out POINT lpPoint);

        [DllImport("user32.dll")]
        private static extern nint SetCursor(nint hCursor);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern nint LoadCursor(nint hInstance, nint lpCursorName);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern nint GetWindowLongPtr(nint hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern nint SetWindowLongPtr(nint hWnd, int nIndex, nint dwNewLong);

        [DllImport("user32.dll")]
        private static extern nint MonitorFromPoint(POINT pt, uint dwFlags);

        [DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(nint hmonitor, int dpiType, out uint dpiX, out uint dpiY);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern nint GetModuleHandle(string lpModuleName);
    }
}
