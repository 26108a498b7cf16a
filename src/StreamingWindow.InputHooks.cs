using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Tesseract;
using Syviria.Database;
using Windows.Data.Json;
using Windows.Foundation;
using Windows.Graphics;
using WinRT.Interop;
using Messages;

namespace Syviria;

public sealed partial class StreamingWindow : Window
{
    public string MarkdownText { get; set; } = "";

    private readonly Lazy<AnalysisDatabase> _database = new Lazy<AnalysisDatabase>(() => new AnalysisDatabase(), LazyThreadSafetyMode.ExecutionAndPublication);

    private string _originalRequestText = "";
    private readonly Stopwatch _showTimestamp = new Stopwatch();
    private readonly HashSet<int> _heldCloseKeys = new HashSet<int>();

    private LanguageIdentifier _currentResponseLanguage = LanguageIdentifier.English;
    private List<LanguageIdentifier> _languageOptions = new List<LanguageIdentifier>();

    // Multilingual response: the full list of languages the AI may respond in.
    // Empty until LoadResponseLanguageOptions runs.
    private List<LanguageIdentifier> _responseLanguageOptions = new List<LanguageIdentifier>();

    private string _currentUnprocessedRequestText = "";
    private string _currentProcessedRequestText = "";
    private bool _showingProcessedText = true;
    private string _originalArabicText = "";
    private readonly AnalysisCache _analysisCache = new AnalysisCache();
    // Typewriter effect
    private string _displayedText = "";
    private string _responseBuffer = "";
    private readonly int _chunkSize = 4;  // characters per tick
    private readonly TimeSpan _interval = TimeSpan.FromMilliseconds(20);

    // Global low-level mouse hook for "click outside" detection.
    // See InstallMouseHook / RemoveMouseHook.
    private nint _mouseHookID = IntPtr.Zero;

    private int _lastUserActionTick = Environment.TickCount;
    private int _lastPointerMoveTick = Environment.TickCount;
    private readonly MouseTrailEntry[] _mouseTrail = new MouseTrailEntry[240];
    private int _firstMoveTickAfterShow = -1;
    private int _lastTrailX = int.MinValue;
    private int _showTick = Environment.TickCount;
    private int _lastTrailY = int.MinValue;
    private nint _hookID = IntPtr.Zero;

    // A click refused as synthetic because the pointer was parked. It is reconsidered
    // for a short while: if the pointer travels right after it, a hand pressed the
    // button after all and the window hides.
    private int _rejectedClickPendingSince = -1;
    private int _lastRejectedClickTick = -1;


    public StreamingWindow()
        {
            var swTotal = Stopwatch.StartNew();
            
            InitializeComponent();
            DebugLog.Log($"[StreamingCtor] InitializeComponent: {swTotal.ElapsedMilliseconds}ms");

            SystemBackdrop = new DesktopAcrylicBackdrop();
            
            // Extend content into title bar area (removes gap above buttons)
            ExtendsContentIntoTitleBar = true;
            SetTitleBar(TitleBarArea);
            
            // Remove minimize and maximize buttons
            RemoveMinimizeAndMaximizeButtons();
            
            // Clear the title text
            Title = "";
            
            // Hide the app icon in title bar
            HideSystemIconInTitleBar();
            
            // Hide from taskbar
            HideFromTaskbar();
            
            // Handle window closing
            Closed += StreamingWindow_Closed;
            Activated += StreamingWindow_Activated;
            
            // Block alt from focusing the title bar menu bar while still allowing it through to the global hotkey
            WindowHelper.SuppressAltMenu(this);
            Content.PreviewKeyDown += (s, e) =>
            {
                if (e.Key == Windows.System.VirtualKey.Menu)
                    e.Handled = true;
            };
            
            // Set up keyboard hook
            _proc = HookCallback;
            _hookID = SetHook(_proc);
            
            // Create the database in the background
            Task.Run(() => _database.Value);
            
            // Load response language options
            LoadResponseLanguageOptions();
            
            // Analysis service
            _analysisService = new AnalysisService();
            _analysisService.OnCacheClearNeeded += () =>
            {
                _analysisCache.Clear();
            };
            
            // TTS service and its handlers.
            _ttsService = new TTSService(DispatcherQueue);
            _ttsService.OnPlaybackFinished += HandleTTSPlaybackFinished;
            _ttsService.OnError += HandleTTSError;
            _ttsService.OnCacheClearNeeded += () =>
            {
                _analysisCache.Clear();
            };
            
            // Initialize typewriter timer
            _typewriterTimer = new DispatcherTimer
            {
                Interval = _interval
            };
            _typewriterTimer.Tick += TypewriterTimer_Tick;
            
            // Initialize Chinese converter in background to avoid UI lag on first use
            Task.Run(() => ChineseConverter.Initialize());
            
            // Populate the logo menu
            PopulateLogoMenu();
            
            // Populate menu when it opens so it always reflects saved preferences
            LogoMenuFlyout.Opening += (s, e) => {
                // Any real menu opening means the user has seen the button
                if (!PreferencesManager.Shared.HasPressedVButton)
                {
                    PreferencesManager.Shared.HasPressedVButton = true;
                }
                // Once the menu has been opened, the colored copy hint is
                // dismissed and the copy icon reverts to the standard one.
                if (_showColoredIconForCopy)
                {
                    _showColoredIconForCopy = false;
                    _copyHintFlyout?.Hide();
                    UpdateCopyIcon(false);
                }
                PopulateLogoMenu();
            };
            
            // Dismiss the multilingual hint once the user has seen the source-language menu
            ResponseLanguageFlyout.Opening += (s, e) => DismissMultilingualHint();

            DebugLog.Log($"[StreamingCtor] ===== TOTAL: {swTotal.ElapsedMilliseconds}ms on the UI thread =====");
        }

    // Starts the typewriter effect
    private void StartTypewriterEffect()
    {
        _typewriterTimer?.Start();
    }
    
    // Typewriter tick - processes chunks from buffer
    private void TypewriterTimer_Tick(object sender, object e)
    {
        // Don't start until minimum delay has passed
        if (!_hasMetMinimumDelay)
        {
            return;
        }
        
        // Process a chunk from the buffer
        if (!string.IsNullOrEmpty(_responseBuffer))
        {
            // If the content already overflows, catch up faster
            int currentChunkSize = ContentScrollViewer.ScrollableHeight > 0
                ? _chunkSize * 2
                : _chunkSize;
            int chunkCount = Math.Min(currentChunkSize, _responseBuffer.Length);
            
            // Look ahead to see what we'd have after consuming this chunk
            string wouldBeDisplayed = _displayedText + _responseBuffer.Substring(0, chunkCount);
            
            // Find the current/last line in the would-be text
            int lastNewline = wouldBeDisplayed.LastIndexOf('\n');
            string currentLine = lastNewline >= 0
                ? wouldBeDisplayed.Substring(lastNewline + 1)
                : wouldBeDisplayed;
            
            // Count asterisks in the current line
            int asteriskCount = 0;
            foreach (char c in currentLine)
            {
                if (c == '*') asteriskCount++;
            }
            
            // If odd, we're mid-bold — extend to complete the pair
            if (asteriskCount % 2 != 0)
            {
                int closingAsterisk = chunkCount < _responseBuffer.Length
                    ? _responseBuffer.IndexOf('*', chunkCount)
                    : -1;
                if (closingAsterisk >= 0)
                {
                    chunkCount = closingAsterisk + 1;
                }
                else if (!_streamingComplete)
                {
                    // No closer in buffer yet — retract chunk to before opening '*'
                    int openingAsterisk = _responseBuffer.LastIndexOf('*', chunkCount - 1);
                    if (openingAsterisk >= 0)
                    {
                        chunkCount = openingAsterisk;
                    }
                }
            }
            
            string chunk = _responseBuffer.Substring(0, chunkCount);
            _displayedText += chunk;
            _responseBuffer = _responseBuffer.Substring(chunkCount);
            
            // RENDER FROM ACCUMULATED TEXT
            MarkdownBlock.Text = cleanMarkdown(_displayedText);
        }

        // Check if typewriter has finished displaying all buffered text
        if (_streamingComplete && string.IsNullOrEmpty(_responseBuffer)
            && _displayedText.Length >= _lastKnownResponseLength)
        {
            _typewriterComplete = true;
            _typewriterTimer?.Stop();
        }
    }
    
    // Renders pre-accumulated text directly without typewriter animation
    private void RenderCachedResult(string fullText)
    {
        _typewriterTimer?.Stop();
        _displayedText = "";
        _responseBuffer = "";
        _lastKnownResponseLength = 0;
        _typewriterComplete = false;
        MarkdownBlock.Text = "";
        MarkdownText = fullText;
        _streamingComplete = true;
        
        HandleNewText(fullText);
        
        StopLogoLoadingAnimation();
        StartTypewriterEffect();
    }
    
    private void HandleNewText(string fullText)
    {
        // Detect new response (text is shorter than what we last saw)
        // Happens when new request — reset typewriter state
        if (fullText.Length < _lastKnownResponseLength)
        {
            _displayedText = "";
            _responseBuffer = "";
            _lastKnownResponseLength = 0;
            _typewriterComplete = false;
            _streamingComplete = false;
        }

        int newLength = fullText.Length;
        if (newLength > _lastKnownResponseLength)
        {
            string newChunk = fullText.Substring(_lastKnownResponseLength);
            _responseBuffer += newChunk;
            _lastKnownResponseLength = newLength;
        }
    }

    // Set up keyboard hook
    private nint SetHook(LowLevelKeyboardProc proc)
    {
        using (Process curProcess = Process.GetCurrentProcess())
        using (ProcessModule curModule = curProcess.MainModule!)
        {
            return SetWindowsHookEx(WH_KEYBOARD_LL, proc, GetModuleHandle(curModule.ModuleName), 0);
        }
    }

    // ---------------------------------------------------
    // Mouse hook lifecycle
    // ---------------------------------------------------
    // Low-level mouse hook (WH_MOUSE_LL) that watches for clicks outside the window.
    // Removed on cleanup.
    private void InstallMouseHook()
    {
        if (_mouseHookID != IntPtr.Zero) return;  // already installed
        _mouseProc ??= MouseHookCallback;  // the native hook needs the managed delegate to stay alive
        using (Process curProcess = Process.GetCurrentProcess())
        using (ProcessModule curModule = curProcess.MainModule!)
        {
            _mouseHookID = SetWindowsHookEx(WH_MOUSE_LL, _mouseProc, GetModuleHandle(curModule.ModuleName), 0);
        }
    }

    private void RemoveMouseHook()
    {
        if (_mouseHookID == IntPtr.Zero) return;
        UnhookWindowsHookEx(_mouseHookID);
        _mouseHookID = IntPtr.Zero;
    }

    // A rejected click is overturned when the pointer travels at least 8px within 400ms of it.
    private void ReconsiderRejectedClick()
    {
        if (_rejectedClickPendingSince < 0) return;

        int elapsed = Environment.TickCount - _rejectedClickPendingSince;
        if (_isWindowHidden || elapsed > 400)
        {
            if (!_isWindowHidden)
                DebugLog.Log($"[Dismiss] rejected click stands — the pointer did not travel 8px within 400ms of it (noticed {elapsed}ms later), so nothing redeemed it");
            _rejectedClickPendingSince = -1;
            return;
        }

        int travel = _pointerTravelSinceShow - _rejectedClickTravel;
        if (travel < 8) return;

        _rejectedClickPendingSince = -1;
        DebugLog.Log($"[Dismiss] overturning the rejected click — pointer travelled {travel}px right after it, so a hand pressed that button after all; hiding now");
        DispatcherQueue.TryEnqueue(() =>
        {
            if (!_isWindowHidden)
                HideWindow();
        });
    }

    private void WatchTrailTail(string what = "the zero-movement dismissal")
    {
        if (_trailTailTimer is null)
            _trailTailTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(400) };
        // Stop first so a second call restarts the interval.
        _trailTailTimer.Stop();
        _trailTailTimer.Tick += TrailTailElapsed;
        _trailTailTimer.Start();

        void TrailTailElapsed(object? t, object o)
        {
            _trailTailTimer!.Tick -= TrailTailElapsed;  // restarting re-subscribes; without this the handler accumulates
            if (!_isWindowHidden
                && !(_watchTrailTailAfterHide && Environment.TickCount - _showTick > PhantomPlausibleMs))
                DebugLog.Log($"[Trail] the pointer kept moving for over 400ms after {what} was rejected — " + DescribeMouseTrail());
        }
    }

    private void RecordMouseTrail(int msg, nint lParam)
    {
        MSLLHOOKSTRUCT data = Marshal.PtrToStructure<MSLLHOOKSTRUCT>(lParam);
        if (_lastTrailX != int.MinValue)
        {
            int dx = data.pt.X - _lastTrailX, dy = data.pt.Y - _lastTrailY;
            _pointerTravelSinceShow += (int)Math.Sqrt((double)dx * dx + (double)dy * dy);
        }
        _lastTrailX = data.pt.X;
        _lastTrailY = data.pt.Y;
        _mouseTrail[_mouseTrailNext] = new MouseTrailEntry { Msg = msg, X = data.pt.X, Y = data.pt.Y, Flags = data.flags, Tick = Environment.TickCount };
        _mouseTrailNext = (_mouseTrailNext + 1) % _mouseTrail.Length;
        if (_mouseTrailCount < _mouseTrail.Length)
            _mouseTrailCount++;
    }

    // Oldest first, with the distance from the previous event.
    private string DescribeMouseTrail()
    {
        if (_mouseTrailCount == 0)
            return "no mouse events at all since the window opened";
        int now = Environment.TickCount;
        int first = (_mouseTrailNext - _mouseTrailCount + _mouseTrail.Length) % _mouseTrail.Length;
        var parts = new List<string>(_mouseTrailCount);
        int px = int.MinValue, py = 0;
        for (int n = 0; n < _mouseTrailCount; n++)
        {
            var e = _mouseTrail[(first + n) % _mouseTrail.Length];
            string kind = e.Msg switch
            {
                WM_MOUSEMOVE => "move",
                WM_LBUTTONDOWN => "LDOWN",
                WM_RBUTTONDOWN => "RDOWN",
                WM_MBUTTONDOWN => "MDOWN",
                WM_XBUTTONDOWN => "XDOWN",
                WM_MOUSEWHEEL => "wheel",
                _ => $"0x{e.Msg:X}",
            };
            string near = px == int.MinValue ? "" : $"+{(int)Math.Sqrt(Math.Pow(e.X - px, 2) + Math.Pow(e.Y - py, 2))}px";
            parts.Add($"-{now - e.Tick}ms {kind}({e.X},{e.Y}){near}{((e.Flags & 0x01) != 0 ? "i" : "")}");
            px = e.X; py = e.Y;
        }
        string firstMove = _firstMoveTickAfterShow < 0 ? "pointer never moved" : $"pointer first moved {_firstMoveTickAfterShow - _showTick}ms after the window opened";
        return $"{_mouseTrailCount} events, {_pointerTravelSinceShow}px travelled since the window opened, {firstMove}: " + string.Join(" | ", parts);
    }

    // Mouse hook callback: records the trail and hides the window on a click outside it
    private nint MouseHookCallback(int nCode, nint wParam, nint lParam)
    {
        if (nCode >= 0)
        {
            int msg = (int)wParam;
            if (msg == WM_MOUSEMOVE)
            {
                if (!_pointerMovedSinceShow)
                    _firstMoveTickAfterShow = Environment.TickCount;
                _pointerMovedSinceShow = true;
                _lastPointerMoveTick = Environment.TickCount;
            }
            RecordMouseTrail(msg, lParam);
            ReconsiderRejectedClick();

            bool isButtonDown = msg == WM_LBUTTONDOWN || msg == WM_RBUTTONDOWN
                             || msg == WM_MBUTTONDOWN || msg == WM_XBUTTONDOWN;
            if (isButtonDown || msg == WM_MOUSEWHEEL)
            {
                MSLLHOOKSTRUCT data = Marshal.PtrToStructure<MSLLHOOKSTRUCT>(lParam);
                bool fromAnApp = _analysisRanACaptureProcess && IsInjected(data) && !IsTouchOrPen(data)
                    && _pointerTravelSinceShow == 0 && Environment.TickCount - _showTick <= PhantomPlausibleMs;
                if (!fromAnApp)
                    _lastUserActionTick = Environment.TickCount;

                if (isButtonDown && !_isWindowHidden)
                {
                    bool outside = IsClickOutsideThisApp(data.pt);
                    bool altHeld = (GetAsyncKeyState(VK_MENU) & 0x8000) != 0;
                    bool hide = outside && !fromAnApp && !altHeld;

                    if (outside && fromAnApp)
                    {
                        int now = Environment.TickCount;
                        if (_lastRejectedClickTick >= 0 && now - _lastRejectedClickTick <= RepeatedRejectedClickMs)
                        {
                            int gap = now - _lastRejectedClickTick;
                            _lastRejectedClickTick = -1;
                            _rejectedClickPendingSince = -1;
                            DebugLog.Log($"[Dismiss] second rejected click {gap}ms after the first at a parked pointer — " + "the phantom does not knock twice, so this is a hand; hiding now");
                            DispatcherQueue.TryEnqueue(() =>
                            {
                                if (!_isWindowHidden)
                                    HideWindow();
                            });
                        }
                        else
                        {
                            _lastRejectedClickTick = now;
                            _rejectedClickPendingSince = now;
                            _rejectedClickTravel = _pointerTravelSinceShow;
                            WatchTrailTail("a click rejected as synthetic");
                        }
                    }

                    if (hide)
                    {
                        _watchTrailTailAfterHide = _pointerTravelSinceShow == 0;
                        DispatcherQueue.TryEnqueue(() =>
                        {
                            if (_isWindowHidden)
                                return;
                            HideWindow();
                        });
                    }
                }
            }
        }
        return CallNextHookEx(_mouseHookID, nCode, wParam, lParam);
    }

    // Resets the cursor to the arrow when it is over a window of this process
    private void ResetCursorIfOverUs()
    {
        if (!GetCursorPos(out POINT pt))
            return;
        nint hit = WindowFromPoint(pt);
        if (hit == IntPtr.Zero)
            return;
        GetWindowThreadProcessId(hit, out uint processId);
        if ((int)processId != Environment.ProcessId)
            return;
        SetCursor(LoadCursor(IntPtr.Zero, IDC_ARROW));
    }

    private static bool IsInjected(MSLLHOOKSTRUCT data) => (data.flags & 0x03) != 0;

    private static bool IsTouchOrPen(MSLLHOOKSTRUCT data)
    {
        return ((uint)data.dwExtraInfo.ToInt64() & TouchOrPenSignatureMask) == TouchOrPenSignature;
    }

    [System.Diagnostics.Conditional("DEBUG")]
    private void LogButtonDown(int msg, MSLLHOOKSTRUCT data, bool outside, bool fromAnApp, bool altHeld)
    {
        string kind = msg switch { WM_LBUTTONDOWN => "left", WM_RBUTTONDOWN => "right", WM_MBUTTONDOWN => "middle", _ => "x" };
        string origin = !IsInjected(data)
            ? "physical"
            : IsTouchOrPen(data)
                ? "touch/pen (injected, but a real contact)"
                : (data.flags & 0x02) != 0 ? "INJECTED by an app at lower integrity" : "INJECTED by an app";
        string verdict = !outside
            ? "inside, keeping"
            : altHeld
                ? "outside but ALT IS HELD — mid-hotkey, not a dismissal, keeping"
                : fromAnApp ? "outside but SYNTHETIC, keeping" : "OUTSIDE, hiding";
        int age = Environment.TickCount - (int)data.time;  // data.time is the moment OF THE EVENT
        string moved = _pointerMovedSinceShow ? $"pointer last moved {Environment.TickCount - _lastPointerMoveTick}ms ago" : "pointer PARKED since the window opened";
        string key = "last key " + App.DescribeLastKeyEvent() + ", Alt is " + ((GetAsyncKeyState(VK_MENU) & 0x8000) != 0 ? "DOWN" : "up") + " right now";
        DebugLog.Log($"[Dismiss] {kind} down at ({data.pt.X},{data.pt.Y}) — {verdict}; {origin}, flags=0x{data.flags:X}, extraInfo=0x{data.dwExtraInfo.ToInt64():X}, event {age}ms old, window up {_showTimestamp.ElapsedMilliseconds}ms, {moved}, {key}, landed on {DescribeWindow(WindowFromPoint(data.pt))}, whose top-level window is {DescribeWindow(GetAncestor(WindowFromPoint(data.pt), GA_ROOT))}");
        DebugLog.Log("[Trail] " + DescribeMouseTrail());
    }

    // True when the click landed on something other than this window's own visual tree.
    //
    // WindowFromPoint names the actual target directly: walk up from it to the
    // top-level window and its owners and compare those with ours.
    private bool IsClickOutsideThisApp(POINT pt)
    {
        IntPtr hit = WindowFromPoint(pt);
        if (hit == IntPtr.Zero)
            return !(GetWindowRect(WindowNative.GetWindowHandle(this), out RECT ownRect) && pt.X >= ownRect.Left && pt.X < ownRect.Right && pt.Y >= ownRect.Top && pt.Y < ownRect.Bottom);

        IntPtr ownWindow = WindowNative.GetWindowHandle(this);
        for (IntPtr w = GetAncestor(hit, GA_ROOT); w != IntPtr.Zero; w = GetWindow(w, GW_OWNER))
            if (w == ownWindow)
                return false;  // chained for owned windows: a click in a window owned by this one must not hide it
        return true;
    }
    // Keyboard hook callback
    private nint HookCallback(int nCode, nint wParam, nint lParam)
    {
       if (nCode >= 0)
            {
                if (wParam == WM_KEYDOWN || wParam == WM_SYSKEYDOWN)
                {
                    _lastUserActionTick = Environment.TickCount;
                }
            }

        // Track key releases to clean up held-key set so keys can fire again
        if (nCode >= 0)
        {
            if (wParam == WM_KEYUP || wParam == WM_SYSKEYUP)
            {
                int upVkCode = Marshal.ReadInt32(lParam);
                _heldCloseKeys.Remove(upVkCode);
            }
        } 

        // Alt with a close key (' ; .) hides the window, once per press; the key goes no further.
        if (nCode >= 0 && (wParam == WM_KEYDOWN || wParam == WM_SYSKEYDOWN) && !_isWindowHidden
            && (GetAsyncKeyState(VK_MENU) & 0x8000) != 0)
        {
            int closeVkCode = Marshal.ReadInt32(lParam);
            if ((closeVkCode == VK_OEM_7 || closeVkCode == VK_OEM_1 || closeVkCode == VK_OEM_PERIOD) && _heldCloseKeys.Add(closeVkCode))
            {
                ClosedByHotkey = true;
                DispatcherQueue.TryEnqueue(HideWindow);
                return 1;
            }
        }

        if (nCode >= 0 && wParam == WM_KEYDOWN)
        {
            int vkCode = Marshal.ReadInt32(lParam);
            
            bool isVisible = AppWindow.IsVisible;
            bool altDown = (GetAsyncKeyState(VK_MENU)   & 0x8000) != 0;
            bool ctrlDown = (GetAsyncKeyState(VK_CONTROL) & 0x8000) != 0;
            bool winDown = (GetAsyncKeyState(VK_LWIN)   & 0x8000) != 0
                        || (GetAsyncKeyState(VK_RWIN)   & 0x8000) != 0;
            
            // Allow close keys through any modifier hold
            if (isVisible && (altDown || ctrlDown || winDown))
            {
                if (vkCode == VK_OEM_PERIOD || vkCode == VK_OEM_2 
                    || vkCode == VK_OEM_1   || vkCode == VK_OEM_7)
                {
                    return CallNextHookEx(_hookID, nCode, wParam, lParam);
                }
            }

            // Up/down arrows scroll the response while Alt is not held.
            if (isVisible && !altDown && (vkCode == VK_UP || vkCode == VK_DOWN))
            {
                App.AppendAction(vkCode == VK_UP ? ActionType.ScrolledUpWithUpArrow : ActionType.ScrolledDownWithDownArrow);
                DispatcherQueue.TryEnqueue(() =>
                {
                    double y = ContentScrollViewer.VerticalOffset;
                    double step = 60;
                    if (vkCode == VK_UP)
                        ContentScrollViewer.ChangeView(null, Math.Max(0, y - step), null);
                    else
                        ContentScrollViewer.ChangeView(null, y + step, null);
                });
                return 1;
            }

            if (isVisible && !altDown && (vkCode == VK_LEFT || vkCode == VK_RIGHT))
            {
                App.AppendAction(vkCode == VK_LEFT ? ActionType.ChangedResponseLanguageWithLeftArrow : ActionType.ChangedResponseLanguageWithRightArrow);
                // Left/right cycle the response language.
                int direction = vkCode == VK_LEFT ? -1 : 1;
                DispatcherQueue.TryEnqueue(() =>
                {
                    if (!PreferencesManager.Shared.EnableMultilingualAnalysis)
                        EnsureMultilingualEnabled();
                    if (_responseLanguageOptions.Count > 1)
                        CycleResponseLanguage(direction);
                });
                return 1;
            }
        }

        // Pass through all other keys
        return CallNextHookEx(_hookID, nCode, wParam, lParam);
    }

    // Cleanup hook
    private void CleanupHook()
    {
        if (_hookID != IntPtr.Zero)
        {
            UnhookWindowsHookEx(_hookID);
            _hookID = IntPtr.Zero;
        }
        RemoveMouseHook();
    }

    // Clean up markdown formatting before rendering
    private string cleanMarkdown(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        
        var patterns = new[] {
            (@"(?m)^[ \t]+", ""),  // Line-start indentation
            (@"\n\s+-", "\n-"),  // indented dash after a line break
            (@"(\n[^\n-][^\n]*)\n-", "$1\n\n-"),  // item followed by "\n-": separate with blank line
            (@"^###\s", "## "),            // Start-of-doc ### → ##
            (@"\n###\s", "\n## "),         // Mid-doc ### → ##
            (@"(^|\n)\s*##\s", "$1# ")     // Line-start ## → #
        };
        
        string result = text;
        foreach (var (pattern, replacement) in patterns)
        {
            try
            {
                result = Regex.Replace(result, pattern, replacement);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Regex error: {ex.Message}");
                return text;
            }
        }
        
        return result;
    }

   
    public async Task RequestAnalysis(string text)
    {
        await RequestAnalysis(text, ActivationMethod.Unknown, LanguageIdentifier.Unknown, false);
    }

    // Show an error message in the window with the given header and body
    public void ShowError(string header, string body)
    {
        ShowMainWindow();
        StopLogoLoadingAnimation();
        
        // Set title to error header
        TitleTextBlock.Text = header;
        HideFuriganaTitle();
        
        // Set response content directly (no streaming)
        MarkdownText = body;
        _displayedText = body;
        _responseBuffer = "";
        _lastKnownResponseLength = body.Length;
        MarkdownBlock.Text = cleanMarkdown(body);
        _typewriterComplete = true;
        
        // Hide source language and response language pickers for error messages
        SourceLanguageDropdown.Visibility = Visibility.Collapsed;
        LanguageArrow.Visibility = Visibility.Collapsed;
        ResponseLanguageDropdown.Visibility = Visibility.Collapsed;
        
        // Hide error action button by default
        ErrorActionButton.Visibility = Visibility.Collapsed;
        UpdateLaterButton.Visibility = Visibility.Collapsed;
    }

    // Show a message card (used for update available notifications).
    // Reuses the error action button for the single orange action button.
    public void ShowMessage(string header, string body, string buttonText, Action buttonAction)
    {
        _isShowingMessage = true;
        ShowMainWindow();
        StopLogoLoadingAnimation();

        TitleTextBlock.Text = header;
        TitleTextBlock.TextAlignment = App.ContainsRtlCharacter(header) ? TextAlignment.Right : TextAlignment.Left;
        HideFuriganaTitle();

        MarkdownText = body;
        _displayedText = body;
        _responseBuffer = "";
        _lastKnownResponseLength = body.Length;
        MarkdownBlock.Text = cleanMarkdown(body);
        _typewriterComplete = true;

        SourceLanguageDropdown.Visibility = Visibility.Collapsed;
        LanguageArrow.Visibility = Visibility.Collapsed;
        ResponseLanguageDropdown.Visibility = Visibility.Collapsed;

        ErrorActionButtonText.Text = buttonText;
        // Place the arrow according to the text direction.
        ArrangeActionButtonArrow(SettingsWindow.IsRtl);
        ErrorActionButton.Visibility = Visibility.Visible;

        _messageButtonAction = buttonAction;
    }

    private void ArrangeActionButtonArrow(bool rtl)
    {
        ErrorActionButtonArrow.Visibility = Visibility.Visible;
        ErrorActionButtonUpdateIcon.Visibility = Visibility.Collapsed;
        ErrorActionButtonArrowIcon.Symbol = rtl ? Symbol.Back : Symbol.Forward;
        ErrorActionButtonPanel.Children.Clear();
        if (rtl)
        {
            ErrorActionButtonPanel.Children.Add(ErrorActionButtonArrow);
            ErrorActionButtonPanel.Children.Add(ErrorActionButtonText);
        }
        else
        {
            ErrorActionButtonPanel.Children.Add(ErrorActionButtonText);
            ErrorActionButtonPanel.Children.Add(ErrorActionButtonArrow);
        }
    }

    // Show a message with two answer buttons side by side (used for the one-time multilingual offer).
    // Shows the secondary button beside the orange action button.
    public void ShowMessageWithSecondaryButton(string header, string body, string primaryButtonText, Action primaryAction, string secondaryButtonText, Action? secondaryAction)
    {
        ShowMessage(header, body, primaryButtonText, primaryAction);
        SecondaryActionButtonText.Text = secondaryButtonText;
        SecondaryActionButton.Visibility = Visibility.Visible;
        _secondaryButtonAction = secondaryAction;
    }

    // OK / No_thanks click
    private void SecondaryActionButton_Click(object sender, RoutedEventArgs e)
    {
        if (_secondaryButtonAction != null)
        {
            var action = _secondaryButtonAction;
            _secondaryButtonAction = null;
            HideWindow();
            action();
        }
    }
}
