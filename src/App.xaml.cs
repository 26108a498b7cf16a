using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Text.Json;
using System.Text;
using UIAutomationClient;
using Microsoft.Data.Sqlite;
using System.Security.Cryptography;
using SkiaSharp;
using System.Collections.Concurrent;
using System.Globalization;
using System.Web;
using Sentry;
using Messages;
using App.Messages;

namespace Syviria
{
    public partial class App : Application
    {
        // WM_HOTKEY
        private const uint WmHotkey = 0x0312;

        private nint WndProc(nint hWnd, uint msg, nint wParam, nint lParam, nint idSubclass, nint dwRefData)
        {
            if (msg == WmHotkey)
            {
                // The hotkey's virtual key is in the high word of lParam.
                _lastKeyVk = (int)(((long)lParam >> 16) & 0xFFFF);
                _tapTapTimer.Restart();
                switch (wParam.ToInt32())
                {
                    case HOTKEY_ID_SELECTED_TEXT:
                        _ = HandleHotkeyAsync();
                        return IntPtr.Zero;
                    case HOTKEY_ID_CAPTURE:
                        _ = HandleCaptureHotkeyAsync();
                        return IntPtr.Zero;
                    case HOTKEY_ID_PRESET:
                        _ = HandlePresetHotkeyAsync();
                        return IntPtr.Zero;
                }
            }

            if (msg == WmHotkey && wParam.ToInt32() == HOTKEY_ID_CREATE_PRESET)
            {
                if (_presetNameWindow != null)
                {
                    _presetNameWindow.Close();
                    return IntPtr.Zero;
                }

                if (ShouldGuideInterceptHotkeys()
                    && (_guideWindow.CurrentGuideStep is 1 or 2 || _guideWindow.IsInPresetAnalyzePhase))
                {
                    _guideWindow.NotifyWrongShortcut("p");
                    return IntPtr.Zero;
                }

                ShowCreatePresetDialog(false, null, null);
                return IntPtr.Zero;
            }

            return Win32Interop.CallWindowProc(hWnd, msg, wParam, lParam, idSubclass, dwRefData);
        }

        // While Alt is still held, a Ctrl tap turns the eventual Alt release into a
        // modified shortcut, so the foreground app does not treat it as a lone Alt tap.
        private static void DefeatBareAltTap()
        {
            // 0x12 = Alt, 0x8000 = key is down right now
            if ((GetAsyncKeyState(0x12) & 0x8000) == 0)
            {
                DebugLog.Log("[SelectedText] Alt already released — too late to stop Chrome reading it as a bare tap");
                return;
            }

            // 0x11 = Ctrl, scancode 0x1d, 2 = key up
            keybd_event(0x11, 0x1d, 0, SyviriaInjectedTag);
            keybd_event(0x11, 0x1d, 2, SyviriaInjectedTag);
        }

        private async Task HandleHotkeyAsync()
        {
            DefeatBareAltTap();
            AppendAction(ActionType.AnalyzeSelectedTextHotkey);

            int selectionSequence = Interlocked.Increment(ref _hotkeySequence);

            // Allow execution if Syviria is foreground OR guide is waiting for first shortcut
            if (!PreferencesManager.Shared.HasCompletedOnboarding && !IsSyviriaForeground())
            {
                _window.DispatcherQueue.TryEnqueue(() => ShowCompleteGuideMessage());
                return;
            }

            if (ShouldGuideInterceptHotkeys() && _guideWindow.CurrentGuideStep is 2 or 3)
            {
                _guideWindow.NotifyWrongShortcut("apostrophe");
                return;
            }
            if (ShouldGuideInterceptHotkeys() && _guideWindow.CurrentGuideStep == 1)
            {
                AppendAction(ActionType.OnboardingSelectedTextShortcutPressed);
            }
            if (!PreferencesManager.Shared.HasCompletedOnboarding
                && (_guideWindow == null || _guideWindow.CurrentGuideStep != 1))
            {
                _window.DispatcherQueue.TryEnqueue(() => ShowCompleteGuideMessage());
                return;
            }

            var foregroundWindow = GetForegroundWindow();
            _ = GetWindowThreadProcessId(foregroundWindow, out uint targetProcessId);
            var syviriaProcessId = (uint)Process.GetCurrentProcess().Id;
            var isOwnProcess = foregroundWindow != IntPtr.Zero && targetProcessId == syviriaProcessId;

            // Guide step 1: read the guide's own selection directly.
            if (_guideWindow != null && _guideWindow.CurrentGuideStep == 1 && isOwnProcess)
            {
                var lang = _guideWindow.SelectedLanguage;
                var tcs = new TaskCompletionSource<string>();
                _window.DispatcherQueue.TryEnqueue(() => tcs.SetResult(_guideWindow?.GuideSelectedText));
                var guideText = await tcs.Task;
                if (!string.IsNullOrEmpty(guideText))
                {
                    _window.DispatcherQueue.TryEnqueue(async () =>
                    {
                        await ShowStreamingWindow(guideText, ActivationMethod.AnalyzeSelectedText, null, lang,
                            null, null, null, null, Random.Shared.Next(1500, 2201));
                    });
                }
                return;
            }

            var selectedText = await Task.Run(() => GetSelectedTextViaUIA());

            if (HasNoVisibleText(selectedText))
            {
                // Fallback for apps that don't expose the selection through UIA.
                // Sends Ctrl+C and reads the clipboard via Win32.
                DebugLog.Log($"[SelectedText] UIA found nothing — {DescribeCopyFocus()}");
                DebugLog.Log("[SelectedText] falling back to keybd_event Ctrl+C");
                selectedText = await Task.Run(() => GetSelectedTextViaKeybdEvent(() => CaptureSupersedes(
                    selectionSequence, out _)));
            }

            _window.DispatcherQueue.TryEnqueue(async () =>
            {
                if (!HasNoVisibleText(selectedText))
                {
                    await ShowStreamingWindow(selectedText, ActivationMethod.AnalyzeSelectedText);
                }
                else
                {
                    // A selection superseded by a capture is logged as suppressed and shows no message.
                    var suppressed = CaptureSupersedes(selectionSequence, out var suppressionReason);
                    AppendAction(ActionType.NoTextWasSelected, 0, suppressed ? "suppressed" : null);
                    if (suppressed)
                    {
                        return;
                    }

                    PresentNoTextSelectedMessage();
                }
            });
        }

        private void MarkCaptureBoundary(string edge)
        {
            var sequence = Interlocked.Increment(ref _hotkeySequence);
            Interlocked.Exchange(ref _lastCaptureSequence, sequence);
        }

        private bool CaptureSupersedes(int selectionSequence, out string reason)
        {
            var lastCapture = Volatile.Read(ref _lastCaptureSequence);
            if (lastCapture > selectionSequence)
            {
                reason = $"capture #{lastCapture} started after selection #{selectionSequence}";
                return true;
            }

            try
            {
                var selector = _selectorProcess;
                if (selector != null && !selector.HasExited)
                {
                    reason = "selector already on screen";
                    return true;
                }
            }
            catch
            {
            }

            reason = lastCapture == 0
                ? "no capture this session"
                : $"last capture #{lastCapture} predates it, selector not on screen";
            return false;
        }

        private static bool HasNoVisibleText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }

            foreach (var ch in text)
            {
                // U+00AD soft hyphen
                if (char.IsWhiteSpace(ch) || ch == '\u00AD')
                {
                    continue;
                }

                var category = char.GetUnicodeCategory(ch);
                if (category != UnicodeCategory.Format && category != UnicodeCategory.Control)
                {
                    return false;
                }
            }

            return true;
        }

        // U+FFFC marks embedded objects; drop it, keeping a space between words it separated.
        private static string StripEmbeddedObjectPlaceholders(string text)
        {
            if (text == null || text.IndexOf('\uFFFC') < 0)
            {
                return text;
            }

            var builder = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] != '\uFFFC')
                {
                    builder.Append(text[i]);
                    continue;
                }

                var wordBefore = builder.Length > 0 && !char.IsWhiteSpace(builder[builder.Length - 1]);
                var wordAfter = i + 1 < text.Length && text[i + 1] != '\uFFFC' && !char.IsWhiteSpace(text[i + 1]);
                if (wordBefore && wordAfter)
                {
                    builder.Append(' ');
                }
            }

            return builder.ToString();
        }

        private static string DescribeSelection(string text)
        {
            if (text == null)
            {
                return "null";
            }
            if (text.Length == 0)
            {
                return "empty";
            }

            var head = text.Length <= 60 ? text : text.Substring(0, 60);
            var builder = new StringBuilder();
            foreach (var ch in head)
            {
                if (ch == '\n')
                {
                    builder.Append("\\n");
                }
                else if (ch == '\r')
                {
                    builder.Append("\\r");
                }
                else if (ch == '\t')
                {
                    builder.Append("\\t");
                }
                else if (ch < ' ' || ch == '\u007F' || ch == '\uFFFC' || char.GetUnicodeCategory(ch) == UnicodeCategory.Format)
                {
                    builder.Append($"\\u{(int)ch:X4}");
                }
                else
                {
                    builder.Append(ch);
                }
            }

            if (text.Length > 60)
            {
                builder.Append('…');
            }

            return $"{text.Length} char(s) \"{builder}\"{(HasNoVisibleText(text) ? " [NOTHING VISIBLE]" : "")}";
        }

        private string DescribeCopyFocus()
        {
            string foreground;
            string focused;

            try
            {
                var hwnd = GetForegroundWindow();
                var className = new StringBuilder(WM_KEYDOWN_HOOK);
                GetClassName(hwnd, className, className.Capacity);
                GetWindowThreadProcessId(hwnd, out uint processId);
                string processName;
                try
                {
                    using (var process = Process.GetProcessById((int)processId))
                    {
                        processName = process.ProcessName;
                    }
                }
                catch
                {
                    processName = "?";
                }
                foreground = $"{processName} [{className}]";
            }
            catch
            {
                foreground = "?";
            }

            try
            {
                var element = (_uiAutomation ??= new CUIAutomationClass()).GetFocusedElement();
                if (element == null)
                {
                    focused = "(nothing focused)";
                }
                else
                {
                    var elementClass = "";
                    var elementName = "";
                    var controlType = 0;
                    try
                    {
                        elementClass = element.CurrentClassName ?? "";
                    }
                    catch
                    {
                    }
                    try
                    {
                        elementName = element.CurrentName ?? "";
                    }
                    catch
                    {
                    }
                    try
                    {
                        controlType = element.CurrentControlType;
                    }
                    catch
                    {
                    }

                    if (elementName.Length > 40)
                    {
                        elementName = elementName.Substring(0, 40) + "…";
                    }
                    focused = $"class=\"{elementClass}\" name=\"{elementName}\" controlType={controlType}";
                }
            }
            catch (Exception ex)
            {
                focused = "(focus unreadable: " + ex.Message + ")";
            }

            return "foreground=" + foreground + ", focused element " + focused;
        }

        private string GetSelectedTextViaUIA()
        {
            try
            {
                var uia = _uiAutomation ??= new CUIAutomationClass();
                for (int attempt = 0; attempt < 8; attempt++)
                {
                    var text = TryGetSelectionFromUIA(uia);
                    if (!HasNoVisibleText(text))
                    {
                        return text;
                    }
                    Thread.Sleep(15);
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        private string TryGetSelectionFromUIA(CUIAutomation uia)
        {
            try
            {
                if (uia.GetFocusedElement().GetCurrentPattern(UIA_TextPatternId) is IUIAutomationTextPattern pattern)
                {
                    var ranges = pattern.GetSelection();
                    if (ranges.Length > 0)
                    {
                        var text = StripEmbeddedObjectPlaceholders(ranges.GetElement(0).GetText(-1));
                        if (!string.IsNullOrWhiteSpace(text))
                        {
                            return text;
                        }
                    }
                }
            }
            catch
            {
            }

            // The selection may live on an ancestor of the focused element.
            try
            {
                var walker = uia.ControlViewWalker;
                var element = uia.GetFocusedElement();
                for (int depth = 0; depth < MaxUiaAncestorWalk; depth++)
                {
                    if (element == null)
                    {
                        break;
                    }

                    try
                    {
                        if (element.GetCurrentPattern(UIA_TextPatternId) is IUIAutomationTextPattern pattern)
                        {
                            var ranges = pattern.GetSelection();
                            if (ranges.Length > 0)
                            {
                                var text = StripEmbeddedObjectPlaceholders(ranges.GetElement(0).GetText(-1));
                                if (!string.IsNullOrWhiteSpace(text))
                                {
                                    DebugLog.Log($"[SelectedText] UIA found the selection {depth} ancestor(s) above the focused element");
                                    return text;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        element = walker.GetParentElement(element);
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        // SAFETY: the user's original clipboard text is put back after the copy.
        private string GetSelectedTextViaKeybdEvent(Func<bool> abortIf = null)
        {
            if (abortIf != null && abortIf())
            {
                return null;
            }

            var originalSequence = GetClipboardSequenceNumber();
            var oldClipboard = GetClipboardText();

            // Wait for a held Alt to be released before copying (0x12 = Alt).
            if ((GetAsyncKeyState(0x12) & 0x8000) != 0)
            {
                var altWait = Stopwatch.StartNew();
                while ((GetAsyncKeyState(0x12) & 0x8000) != 0 && altWait.ElapsedMilliseconds < AltReleaseWaitMs)
                {
                    if (abortIf != null && abortIf())
                    {
                        DebugLog.Log("[SelectedText] copy abandoned while waiting for Alt — capture took over");
                        return null;
                    }
                    Thread.Sleep(15);
                }

                DebugLog.Log((GetAsyncKeyState(0x12) & 0x8000) == 0
                    ? $"[SelectedText] Alt released after {altWait.ElapsedMilliseconds}ms — copying now"
                    : $"[SelectedText] Alt STILL held after {altWait.ElapsedMilliseconds}ms — giving up on waiting and " +
                      "copying anyway; a physically held Alt has never produced a successful copy");
            }

            var isTerminal = IsTerminalForeground(out _);
            var isEmbeddedTerminal = !isTerminal && IsEmbeddedTerminalFocused();
            var useShift = isTerminal;
            var delaysMs = new int[] { 40, 60, 80, 100, 120, 130, 140, 150 };
            var attempts = isTerminal || isEmbeddedTerminal ? 1 : delaysMs.Length;

            for (int attempt = 0; attempt < attempts; attempt++)
            {
                if (abortIf != null && abortIf())
                {
                    RestoreClipboard(oldClipboard, originalSequence);
                    return null;
                }

                DebugLog.Log($"[SelectedText] attempt {attempt + 1}: before SendCopy {DescribeModifiers()}");
                SendCopy(useShift);
                DebugLog.Log($"[SelectedText] attempt {attempt + 1}: after SendCopy  {DescribeModifiers()}");
                Thread.Sleep(delaysMs[attempt]);

                if (GetClipboardSequenceNumber() != originalSequence)
                {
                    var copied = GetClipboardText();
                    if (oldClipboard != null)
                    {
                        SetClipboardText(oldClipboard);
                    }
                    if (!HasNoVisibleText(copied))
                    {
                        DebugLog.Log($"[SelectedText] copy succeeded on attempt {attempt + 1}: {DescribeSelection(copied)}");
                        return copied;
                    }
                    return null;
                }
            }

            DebugLog.Log($"[SelectedText] clipboard never changed after {attempts} copy attempt(s) — {DescribeCopyFocus()}");
            return null;
        }

        private static string DescribeModifiers()
        {
            string State(int vk) => (GetAsyncKeyState(vk) & 0x8000) == 0 ? "up" : "down";

            return $"Alt={State(0x12)}(L={State(0xA4)} R={State(0xA5)}) Ctrl={State(0x11)} Shift={State(0x10)}";
        }

        // Releases every Alt, then sends Ctrl+C (Ctrl+Shift+C for terminals).
        private static void SendCopy(bool useShift)
        {
            keybd_event(0x12, 0x38, 2, UIntPtr.Zero);
            keybd_event(0xA4, 0x38, 2, UIntPtr.Zero);
            keybd_event(0xA5, 0x38, 2, UIntPtr.Zero);
            keybd_event(0x11, 0x1d, 0, UIntPtr.Zero);
            if (useShift)
            {
                keybd_event(0x10, 0x2a, 0, UIntPtr.Zero);
            }
            keybd_event(0x43, 0x2e, 0, UIntPtr.Zero);
            keybd_event(0x43, 0x2e, 2, UIntPtr.Zero);
            if (useShift)
            {
                keybd_event(0x10, 0x2a, 2, UIntPtr.Zero);
            }
            keybd_event(0x11, 0x1d, 2, UIntPtr.Zero);
        }

        private bool IsEmbeddedTerminalFocused()
        {
            try
            {
                var element = (_uiAutomation ??= new CUIAutomationClass()).GetFocusedElement();
                if (element == null)
                {
                    return false;
                }

                string className;
                try
                {
                    className = element.CurrentClassName ?? "";
                }
                catch
                {
                    return false;
                }

                foreach (var terminalClass in EmbeddedTerminalElementClasses)
                {
                    if (className.Equals(terminalClass, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        private static bool IsTerminalForeground(out string description)
        {
            description = "";
            try
            {
                var hwnd = GetForegroundWindow();
                if (hwnd == IntPtr.Zero)
                {
                    return false;
                }

                var classBuilder = new StringBuilder(WM_KEYDOWN_HOOK);
                GetClassName(hwnd, classBuilder, classBuilder.Capacity);
                var className = classBuilder.ToString();
                var processName = "";
                try
                {
                    GetWindowThreadProcessId(hwnd, out uint processId);
                    processName = Process.GetProcessById((int)processId).ProcessName;
                }
                catch
                {
                }

                description = processName + " [" + className + "]";

                foreach (var terminalClass in TerminalWindowClasses)
                {
                    if (className.Equals(terminalClass, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                foreach (var terminalProcess in TerminalProcessNames)
                {
                    if (processName.Equals(terminalProcess, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        private static void RestoreClipboard(string oldClipboard, uint originalSequence)
        {
            if (oldClipboard == null)
            {
                return;
            }
            if (GetClipboardSequenceNumber() == originalSequence)
            {
                return;
            }
            SetClipboardText(oldClipboard);
        }

        private static string GetClipboardText()
        {
            if (!OpenClipboard(IntPtr.Zero))
            {
                return null;
            }

            try
            {
                var handle = GetClipboardData(CF_UNICODETEXT);
                if (handle == IntPtr.Zero)
                {
                    return null;
                }

                var pointer = GlobalLock(handle);
                if (pointer == IntPtr.Zero)
                {
                    return null;
                }

                try
                {
                    return Marshal.PtrToStringUni(pointer);
                }
                finally
                {
                    GlobalUnlock(handle);
                }
            }
            finally
            {
                CloseClipboard();
            }
        }

        private static void SetClipboardText(string text)
        {
            if (!OpenClipboard(IntPtr.Zero))
            {
                return;
            }

            try
            {
                EmptyClipboard();
                var bytes = Encoding.Unicode.GetBytes(text + "\0");
                // 2 = GMEM_MOVEABLE
                var handle = GlobalAlloc(2, (nuint)bytes.Length);
                if (handle == IntPtr.Zero)
                {
                    return;
                }

                var pointer = GlobalLock(handle);
                if (pointer == IntPtr.Zero)
                {
                    return;
                }

                Marshal.Copy(bytes, 0, pointer, bytes.Length);
                GlobalUnlock(handle);
                SetClipboardData(CF_UNICODETEXT, handle);
            }
            finally
            {
                CloseClipboard();
            }
        }

        private static void ClearClipboard()
        {
            if (OpenClipboard(IntPtr.Zero))
            {
                EmptyClipboard();
                CloseClipboard();
            }
        }

        // Runs every local OCR engine at once; the first result set that settles
        // the race wins, otherwise Latin, then fallback results are weighed in turn.
        private async Task<LocalOcrOutput> RunLocalOcrAsync(byte[] imageBytes, ProbeRegion probeRegion = ProbeRegion.Single)
        {
            var request = new OcrRequestContext();
            request.imageBytes = imageBytes;
            request.Owner = this;
            request.allResults = new List<Layout>();

            if (OcrInitTask != null && !OcrInitTask.IsCompleted)
            {
                await OcrInitTask;
            }

            request.probe = new DeadlineProbe(probeRegion);
            var deadlineUsedMs = OCRProcessor.SessionDeadlineMs;

            try
            {
                var race = new OcrRaceState();
                race.Context = request;

                OCRProcessor latinProcessor;
                OCRProcessor fallbackProcessor;
                lock (_ocrProcessorSwapLock)
                {
                    latinProcessor = _latinOcrProcessor;
                    fallbackProcessor = _fallbackOcrProcessor;
                }

                race.landed = new ConcurrentQueue<(string, Layout)>();
                race.landedSignal = new SemaphoreSlim(0);

                var hashTask = Task.Run(() => request.ComputeImageHash());
                race.latinTask = latinProcessor?.ProcessOCRAsync(request.imageBytes, race.EnqueueLatinResult, request.AddLateLatinResult);
                race.fallbackTask = fallbackProcessor?.ProcessOCRAsync(request.imageBytes, race.EnqueueFallbackResult, request.AddLateFallbackResult);
                race.rapidOcrTask = _rapidOcr != null ? Task.Run(() => request.RunRapidOcrForImage()) : null;
                race.rapidOcrCjkTask = _rapidOcrCjk != null ? Task.Run(() => request.RunRapidOcrCjkForImage()) : null;

                var hash = await hashTask;
                if (hash != null && _ocrHashCache.TryGetValue(hash, out var cachedText))
                {
                    PendingHashTextCacheHit = true;
                    return new LocalOcrOutput { BestText = cachedText, Results = new List<Layout>() };
                }

                race.rapidTimeoutMs = 3200;
                if (race.rapidOcrTask != null)
                {
                    race.rapidOcrTask.ContinueWith(race.EnqueueRapidOcrTask, TaskScheduler.Default);
                }
                if (race.rapidOcrCjkTask != null)
                {
                    race.rapidOcrCjkTask.ContinueWith(race.EnqueueRapidOcrCjkTask, TaskScheduler.Default);
                }

                var raceState = new RaceState();
                raceState.raceLatin = new List<Layout>();
                raceState.raceFallback = new List<Layout>();
                raceState.raceRapid = new List<Layout>();
                raceState.winningSet = "";

                var pending = new List<Task>();
                if (race.latinTask != null)
                {
                    pending.Add(race.latinTask);
                }
                if (race.fallbackTask != null)
                {
                    pending.Add(race.fallbackTask);
                }
                if (race.rapidOcrTask != null)
                {
                    pending.Add(race.rapidOcrTask);
                }
                if (race.rapidOcrCjkTask != null)
                {
                    pending.Add(race.rapidOcrCjkTask);
                }

                var allDone = pending.Count > 0 ? Task.WhenAll(pending) : Task.CompletedTask;
                var raceCeiling = Task.Delay(race.rapidTimeoutMs);

                while (true)
                {
                    var next = race.landedSignal.WaitAsync();
                    var first = await Task.WhenAny(next, allDone, raceCeiling);

                    while (race.landed.TryDequeue(out var landed))
                    {
                        if (landed.Item1 == "latin")
                        {
                            raceState.raceLatin.Add(landed.Item2);
                        }
                        else if (landed.Item1 == "fallback")
                        {
                            raceState.raceFallback.Add(landed.Item2);
                        }
                        else
                        {
                            raceState.raceRapid.Add(landed.Item2);
                        }
                    }

                    var winner = ResolveRaceWinner(ref raceState);
                    if (!string.IsNullOrEmpty(winner))
                    {
                        var raceResults = new List<Layout>(raceState.raceLatin);
                        raceResults.AddRange(raceState.raceFallback);
                        raceResults.AddRange(raceState.raceRapid);
                        if (raceState.raceLatin.Count > 0)
                        {
                            LogLocalOcrResults("Latin", raceState.raceLatin);
                        }
                        if (raceState.raceFallback.Count > 0)
                        {
                            LogLocalOcrResults("Fallback", raceState.raceFallback);
                        }
                        if (raceState.raceRapid.Count > 0)
                        {
                            LogLocalOcrResults("Rapid", raceState.raceRapid);
                        }
                        CacheOcrResult(hash, winner);
                        return new LocalOcrOutput { BestText = winner, Results = raceResults };
                    }

                    if (first != next || race.CanFinishRace(ref raceState))
                    {
                        break;
                    }
                }

                race.rapidResult = null;
                race.rapidAwaited = false;
                race.rapidCjkResult = null;
                race.rapidCjkAwaited = false;

                string bestText;

                if (race.latinTask != null)
                {
                    var latinResults = await race.latinTask;
                    request.allResults.AddRange(latinResults);
                    LogLocalOcrResults("Latin", latinResults);
                    bestText = OCRProcessor.BestLocalOcrText(latinResults, null);

                    if (bestText == "")
                    {
                        var rapid = await race.AwaitRapidResult();
                        if (rapid != null)
                        {
                            bestText = OCRProcessor.BestLocalOcrText(new List<Layout>(latinResults) { rapid }, null);
                        }
                        if (bestText == "")
                        {
                            var rapidCjk = await race.AwaitRapidCjkResult();
                            if (rapidCjk != null)
                            {
                                var withCjk = new List<Layout>(latinResults);
                                if (rapid != null)
                                {
                                    withCjk.Add(rapid);
                                }
                                withCjk.Add(rapidCjk);
                                bestText = OCRProcessor.BestLocalOcrText(withCjk, null);
                            }
                        }
                    }
                    else if (bestText == null && race.rapidOcrTask != null && race.rapidOcrTask.IsCompleted)
                    {
                        var rapid = await race.AwaitRapidResult();
                        if (rapid != null)
                        {
                            bestText = OCRProcessor.BestLocalOcrText(new List<Layout>(latinResults) { rapid }, null);
                        }
                    }

                    if (bestText != null)
                    {
                        if (race.fallbackTask != null)
                        {
                            var lateFallback = await race.fallbackTask;
                            request.allResults.AddRange(lateFallback);
                            LogLocalOcrResults("Fallback", lateFallback);
                        }
                        CacheOcrResult(hash, bestText);
                        return new LocalOcrOutput { BestText = bestText, Results = request.allResults };
                    }
                }

                if (race.fallbackTask != null)
                {
                    var fallbackResults = await race.fallbackTask;
                    var crossCheck = new List<Layout>(request.allResults);
                    request.allResults.AddRange(fallbackResults);
                    LogLocalOcrResults("Fallback", fallbackResults);
                    bestText = OCRProcessor.BestLocalOcrText(fallbackResults, crossCheck);

                    if (bestText == "")
                    {
                        var rapid = await race.AwaitRapidResult();
                        if (rapid != null)
                        {
                            bestText = OCRProcessor.BestLocalOcrText(new List<Layout>(fallbackResults) { rapid }, crossCheck);
                        }
                        if (bestText == "")
                        {
                            var rapidCjk = await race.AwaitRapidCjkResult();
                            if (rapidCjk != null)
                            {
                                var withCjk = new List<Layout>(fallbackResults);
                                if (rapid != null)
                                {
                                    withCjk.Add(rapid);
                                }
                                withCjk.Add(rapidCjk);
                                bestText = OCRProcessor.BestLocalOcrText(withCjk, crossCheck);
                            }
                        }
                    }
                    else if (bestText == null && race.rapidOcrTask != null && race.rapidOcrTask.IsCompleted)
                    {
                        var rapid = await race.AwaitRapidResult();
                        if (rapid != null)
                        {
                            bestText = OCRProcessor.BestLocalOcrText(new List<Layout>(fallbackResults) { rapid }, crossCheck);
                        }
                    }

                    if (bestText == ""
                        && request.allResults.Any(r => !r.Flagged && !r.Visible && !string.IsNullOrWhiteSpace(r.Name)))
                    {
                        bestText = null;
                    }

                    if (bestText != null)
                    {
                        CacheOcrResult(hash, bestText);
                        return new LocalOcrOutput { BestText = bestText, Results = request.allResults };
                    }
                }

                if (!race.rapidAwaited)
                {
                    await race.AwaitRapidResult();
                }
                if (!race.rapidCjkAwaited)
                {
                    await race.AwaitRapidCjkResult();
                }
            }
            catch (Exception)
            {
            }

            if (deadlineUsedMs == 2000)
            {
                OCRProcessor.DemoteDeadline("local OCR still needed the server at the long deadline");
            }
            else
            {
                request.probe.Arm(request.allResults);
            }

            return new LocalOcrOutput { BestText = null, Results = request.allResults };
        }

        internal static void ReportServerOcrText(string serverText)
        {
            DeadlineProbe.ResolveSingle(serverText);
        }

        internal static void ReportServerOcrTextForHalves(string topText, string bottomText)
        {
            DeadlineProbe.ResolveDual(topText, bottomText);
        }
    }
}
