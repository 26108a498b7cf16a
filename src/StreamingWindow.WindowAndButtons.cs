using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using WinRT.Interop;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.ApplicationModel.DataTransfer;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using Debug = System.Diagnostics.Debug;
using System.Runtime.CompilerServices;
using Windows.Storage;
using System.Drawing;
using Windows.UI.Popups;
using NAudio.Wave;
using System.Text;
using Messages;

namespace Syviria
{
    public sealed partial class StreamingWindow : Window
    {
        // =============================================
        // BEHAVIOR 1 — SHOW the window
        // =============================================

        private void ShowMainWindow()
        {
            ClosedByHotkey = false;
            _serverOcrWasEmpty = false;
            _showTimestamp.Restart();
            _lastUserActionTick = Environment.TickCount;
            _pointerMovedSinceShow = false;
            _lastPointerMoveTick = Environment.TickCount;
            _mouseTrailNext = 0;
            _mouseTrailCount = 0;
            _pointerTravelSinceShow = 0;
            _rejectedClickPendingSince = -1;
            _lastRejectedClickTick = -1;
            _firstMoveTickAfterShow = -1;
            _showTick = Environment.TickCount;
            _lastTrailX = int.MinValue;
            _lastTrailY = int.MinValue;
            StartOcclusionWatch();

            // Treat the close keys as already HELD, so a repeated keydown can't flood a toggle.
            _heldCloseKeys.Clear();
            _heldCloseKeys.Add(VK_OEM_PERIOD);
            _heldCloseKeys.Add(VK_OEM_1); // semicolon
            _heldCloseKeys.Add(VK_OEM_7); // quote

            // Position immediately; this is corrected below once the pointer position is current.
            PositionWindowTopRight(0, 0, 0.02);

            nint hWnd = WindowNative.GetWindowHandle(this);
            DebugLog.Log($"[Show] ShowMainWindow — hiddenFlag={_isWindowHidden} " +
                         $"osVisible={IsWindowVisible(hWnd)} " +
                         $"foreground={DescribeWindow(GetForegroundWindow())}");

            // If we were hidden via Close(), restore the window via Show(false)
            if (_isWindowHidden)
            {
                AppWindow.Show(activateWindow: false);
                _isWindowHidden = false;
            }
            else if (!IsWindowVisible(hWnd))
            {
                DebugLog.Log("[Show] hiddenFlag was false but the window is not visible — showing it anyway");
                AppWindow.Show(activateWindow: false);
            }

            SetWindowPos(WindowNative.GetWindowHandle(this),
                HWND_TOPMOST, 0, 0, 0, 0,
                0x0001 | 0x0002 | 0x0010); // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE

            // Re-position AFTER the move + paint have had time to be processed, so the
            // screenshot and the window's hit-test match for the hotkey case too.
            DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Low, () =>
            {
                PositionWindowTopRight(0, 0, 0.02);
                ResetCursorIfOverUs();
            });
            ResetCursorIfOverUs();
            InstallMouseHook();

            // Only send notification if analysis is not showing (i.e., this is show, not reanalysis)
            if (!_isShowingMessage)
            {
                AnalysisWindowShown?.Invoke(this, EventArgs.Empty);
                HeartbeatManager.Shared.StreamingWindowShown();
            }
        }

        private void StreamingWindow_Activated(object sender, WindowActivatedEventArgs args)
        {
            DebugLog.Log($"[Activation] {args.WindowActivationState}, hiddenFlag={_isWindowHidden}, " +
                         $"foreground={DescribeWindow(GetForegroundWindow())}");

            if (args.WindowActivationState != WindowActivationState.Deactivated || _isWindowHidden)
            {
                _deactivateTimer?.Stop();
                return;
            }

            // Alt held on its own does not dismiss the window; Alt+Tab and Alt+Esc go on
            // to the dismiss check.
            bool altHeld = (GetAsyncKeyState(VK_MENU) & 0x8000) != 0;
            bool tabHeld = (GetAsyncKeyState(0x09) & 0x8000) != 0;  // VK_TAB
            bool escHeld = (GetAsyncKeyState(0x1B) & 0x8000) != 0;  // VK_ESCAPE
            if (altHeld && !tabHeld && !escHeld) {
                return;
            }

            DebugLog.Log($"[Dismiss] deactivated; foreground is now {DescribeWindow(GetForegroundWindow())}, " +
                         $"{Environment.TickCount - _lastUserActionTick}ms since the last user action");

            // Allow a little longer during the early onboarding steps before deciding
            // that a focus loss should hide the window.
            bool needsExtraGrace = !PreferencesManager.Shared.HasCompletedOnboarding &&
                                    Application.Current is App app && app.GuideStep <= 2;
            var timer = EnsureDeactivateTimer();
            timer.Interval = TimeSpan.FromMilliseconds(needsExtraGrace ? 800 : 500);
            timer.Start();
        }

        private DispatcherTimer EnsureDeactivateTimer()
        {
            if (_deactivateTimer == null)
            {
                _deactivateTimer = new DispatcherTimer();
                _deactivateTimer.Tick += (s, e) =>
                {
                    _deactivateTimer.Stop();
                    HideIfFocusLossWasTheReader();
                };
            }
            _deactivateTimer.Stop();
            return _deactivateTimer;
        }

        /// <summary>
        /// Hide only when OUR window genuinely lost focus and the reader is what did it.
        /// </summary>
        private void HideIfFocusLossWasTheReader()
        {
            if (_isWindowHidden) return;

            nint us = WindowNative.GetWindowHandle(this);
            nint foreground = GetForegroundWindow();

            // Foreground is us again → the deactivation was only transient. Nothing to do.
            if (foreground == us)
            {
                DebugLog.Log("[Dismiss] keeping window — it is foreground again");
                return;
            }

            // Another of our own windows (Settings, OCR correction) → we are fine.
            if (foreground != IntPtr.Zero)
            {
                GetWindowThreadProcessId(foreground, out uint pid);
                if ((int)pid == Environment.ProcessId)
                {
                    DebugLog.Log($"[Dismiss] keeping window — focus went to one of our own windows: {DescribeWindow(foreground)}");
                    return;
                }
            }

            // Another app took focus with no recent key or click behind it → it took focus
            // by itself, so stay open.
            int msSinceUserAction = Environment.TickCount - _lastUserActionTick;
            if (msSinceUserAction > 400)
            {
                DebugLog.Log($"[Dismiss] keeping window — {DescribeWindow(foreground)} took focus with no user action behind it " +
                             $"({msSinceUserAction}ms since the last key or click)");
                return;
            }

            // Another app took focus right after a key or click → the reader has moved on.
            DebugLog.Log($"[Dismiss] hiding — focus lost to {DescribeWindow(foreground)}, " +
                         $"{msSinceUserAction}ms after a user action");
            HideWindow();
        }

        // Whether the window is still on top where it was shown. Pointer loss, focus moves and
        // upward motion are handled elsewhere, but none of those fire when a different window is
        // dropped ON TOP while the pointer stays put and the window keeps focus, so this is sampled.
        private string? _lastOcclusionDescription;

        /// <summary>
        /// What is over the centre of the window, so a window that is open but behind
        /// something else shows up in the log.
        /// </summary>
        private string DescribeWhatIsOverMe()
        {
            nint ours = WindowNative.GetWindowHandle(this);
            if (!GetWindowRect(ours, out RECT rect)) return "could not read the window rect";

            // The centre of the window is where the text is.
            nint atCentre = GetAncestor(WindowFromPoint(new POINT { X = (rect.Left + rect.Right) / 2,
                                                                      Y = (rect.Top + rect.Bottom) / 2 }), GA_ROOT);
            if (atCentre != ours) return "COVERED at its centre by " + DescribeWindow(atCentre);
            return "on top";
        }

        private void StartOcclusionWatch()
        {
            _lastOcclusionDescription = null;
            if (_occlusionTimer == null)
            {
                _occlusionTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(250) };
                _occlusionTimer.Tick += (s, e) =>
                {
                    if (_isWindowHidden) { _occlusionTimer.Stop(); return; }
                    string now = DescribeWhatIsOverMe();
                    if (now != _lastOcclusionDescription)
                    {
                        // Logged on CHANGE, not every tick.
                        DebugLog.Log($"[ZOrder] {now} ({_showTimestamp.ElapsedMilliseconds}ms after it opened)");
                        _lastOcclusionDescription = now;
                    }
                };
            }
            _occlusionTimer.Start();
        }

        private static string DescribeWindow(nint hwnd)
        {
            if (hwnd == IntPtr.Zero) return "(no foreground window)";
            var cls = new StringBuilder(256);
            GetClassName(hwnd, cls, cls.Capacity);
            string process;
            try
            {
                GetWindowThreadProcessId(hwnd, out uint pid);
                using var p = System.Diagnostics.Process.GetProcessById((int)pid);
                process = p.ProcessName;
            }
            catch { process = "?"; }
            return $"{process} [{cls}] 0x{hwnd.ToInt64():X}";
        }

        private void StreamingWindow_Closed(object sender, WindowEventArgs args)
        {
            // Prevent the actual close - just hide the window
            args.Handled = true;
            HideWindow();
            CleanupHook();
            _typewriterTimer?.Stop();
        }

        private void HideFromTaskbar()
        {
            // Set WS_EX_TOOLWINDOW to hide from taskbar
            nint windowHandle = WindowNative.GetWindowHandle(this);
            long exStyle = GetWindowLongPtr(windowHandle, GWL_EXSTYLE).ToInt64();
            SetWindowLongPtr(windowHandle, GWL_EXSTYLE, new IntPtr(exStyle | 0x80L)); // WS_EX_TOOLWINDOW
        }

        private void HideSystemIconInTitleBar()
        {
            var appWindow = AppWindow;
            if (appWindow == null) return;

            // Set the window icon to the logo
            string iconPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "syviria_logo.ico");
            appWindow.SetIcon(iconPath);

            // Configure title bar
            var titleBar = appWindow.TitleBar;
            if (titleBar != null)
            {
                // Hide the icon and system menu in the title bar
                titleBar.IconShowOptions = IconShowOptions.HideIconAndSystemMenu;
            }
        }

        private void RemoveMinimizeAndMaximizeButtons()
        {
            var appWindow = AppWindow;
            if (appWindow == null) return;

            var overlappedPresenter = appWindow.Presenter as OverlappedPresenter;
            if (overlappedPresenter != null)
            {
                overlappedPresenter.IsMinimizable = false;
                overlappedPresenter.IsMaximizable = false;
                overlappedPresenter.IsResizable = false;
                overlappedPresenter.SetBorderAndTitleBar(hasBorder: true, hasTitleBar: false);
                appWindow.SetPresenter(overlappedPresenter);
            }
        }

        private void PositionWindowTopRight(int desiredWidth, int desiredHeight, double offsetRatio)
        {
            if (AppWindow == null) return;

            GetCursorPos(out POINT cursorPos);
            DisplayArea? displayArea = DisplayArea.GetFromPoint(
                new Windows.Graphics.PointInt32 { X = cursorPos.X, Y = cursorPos.Y },
                DisplayAreaFallback.Primary);

            if (displayArea == null) return;

            // Get actual DPI scaling for the display under the cursor
            IntPtr hMonitor = MonitorFromPoint(cursorPos, 2); // MONITOR_DEFAULTTONEAREST
            uint dpiX = 96;
            try { GetDpiForMonitor(hMonitor, 0, out dpiX, out _); } catch { }
            double scale = dpiX / 96.0;

            // Window size in DIPs, scaled to the physical pixels that SetWindowPos takes.
            var workArea = displayArea.WorkArea;
            int windowWidth = (int)(479 * scale);
            int windowHeight = (int)(683 * scale);
            if (windowHeight > workArea.Height * 0.90)
                windowHeight = (int)(workArea.Height * 0.90);

            int hOffset = (int)(50 * scale);

            int posX = workArea.X + workArea.Width - windowWidth - hOffset;
            int posY = workArea.Y + (int)(30 * scale);

            // Move the native window directly.
            SetWindowPos(WindowNative.GetWindowHandle(this), IntPtr.Zero,
                         posX, posY, windowWidth, windowHeight,
                         0x0010 | 0x0040); // SWP_NOACTIVATE | SWP_SHOWWINDOW
        }

        // =============================================
        // Audio playback
        // =============================================

        private async void SpeakerButton_Click(object sender, RoutedEventArgs e)
        {
            App.AppendAction(ActionType.PressedTextToSpeechButton, 0L, null, null, _detectedLanguageId, null, null, ActivationMethod.Unknown, null, null);
            if (sender is not Microsoft.UI.Xaml.Controls.Button button) return;

            if (_isPlayingAudio)
            {
                StopAudio();
                return;
            }

            // Use titleTextBlock text for URL error, otherwise use original request text
            string? ttsText = _currentErrorUrlButton != null ? TitleTextBlock.Text : _originalRequestText;

            if (string.IsNullOrWhiteSpace(ttsText))
                return;

            try
            {
                _isPlayingAudio = true;
                ShowStopCircleIcon(true);

                // Language not detected yet
                if (_detectedLanguageId == LanguageIdentifier.Unknown)
                {
                    // Wait for language detection to complete (with timeout)
                    for (int i = 0; i < 10; i++)
                    {
                        await Task.Delay(100);
                        if (_detectedLanguageId != LanguageIdentifier.Unknown)
                            break;
                    }
                }

                _ttsCancellationTokenSource = new CancellationTokenSource();
                await SynthesizeAndPlay(ttsText, _ttsCancellationTokenSource.Token, skipCache: _currentErrorUrlButton != null);
            }
            catch (OperationCanceledException)
            {
                _isPlayingAudio = false;
                ShowStopCircleIcon(false);
            }
            catch (Exception)
            {
                _isPlayingAudio = false;
                ShowStopCircleIcon(false);
            }
        }

        private async Task SynthesizeAndPlay(string text, CancellationToken cancellationToken, bool skipCache = false)
        {
            HeartbeatManager.Shared.IncrementTTS();
            await _ttsService.StartTTSAsync(text, _detectedLanguageId, _activationMethod, cancellationToken, skipCache, _isGuideSession);
        }

        // =============================================
        // Copy button
        // =============================================

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            App.AppendAction(ActionType.PressedCopyButton, 0L, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
            // Use titleTextBlock text for URL error, otherwise use original request text
            string? inputTextToCopy = _currentErrorUrlButton != null ? TitleTextBlock.Text : _originalRequestText;
            if (!string.IsNullOrWhiteSpace(inputTextToCopy))
            {
                var dataPackage = new DataPackage();
                dataPackage.SetText(inputTextToCopy);
                Clipboard.SetContent(dataPackage);

                // Stop any existing timer
                _copyResetTimer?.Stop();

                // Show copy hint flyout if user has completed onboarding and hasn't pressed V yet
                if (PreferencesManager.Shared.HasCompletedOnboarding && !PreferencesManager.Shared.HasPressedVButton)
                {
                    UpdateCopyIcon(true);
                    PreferencesManager.Shared.HasPressedCopyButton = true;
                    _showColoredIconForCopy = true;

                    // Show colored logo
                    ShowColoredLogoForCopyHint();

                    // Show copy hint flyout with the copied text
                    ShowCopyHintFlyout(inputTextToCopy);
                }
                else
                {
                    // Show "Copied!" for 2 seconds
                    UpdateCopyIcon(true);
                    _copyResetTimer = new DispatcherTimer
                    {
                        Interval = TimeSpan.FromSeconds(2)
                    };
                    _copyResetTimer.Tick += (s, args) =>
                    {
                        _copyResetTimer.Stop();
                        UpdateCopyIcon(false);
                    };
                    _copyResetTimer.Start();
                }
            }
        }

        // =============================================
        // Flyout methods
        // =============================================

        private void ShowCopyHintFlyout(string copiedText)
        {
            _copyHintFlyout?.Hide();

            var loc = LocalizationManager.Shared;
            string part1 = loc.Loc(MessageKey.FirstCopyButtonUsePrefix, "Copied \n\n\"");
            string part2 = loc.Loc(MessageKey.FirstCopyButtonUseSuffix, "\"\n\nPress the \"V\" button to copy the full analysis.");

            var textBlock = new TextBlock
            {
                TextWrapping = TextWrapping.Wrap,
                MaxWidth = 250,
                FontSize = 13
            };
            textBlock.Inlines.Add(new Microsoft.UI.Xaml.Documents.Run { Text = part1 });
            textBlock.Inlines.Add(new Microsoft.UI.Xaml.Documents.Run { Text = copiedText });
            textBlock.Inlines.Add(new Microsoft.UI.Xaml.Documents.Run { Text = part2, FontWeight = Microsoft.UI.Text.FontWeights.Bold });

            _copyHintFlyout = new Flyout
            {
                Content = textBlock,
                Placement = Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode.Bottom
            };

            _copyHintFlyout.Closed += (s, e) =>
            {
                _showColoredIconForCopy = false;
                if (!_isLogoHovered && LogoRingContainer.Visibility == Visibility.Collapsed && _hasReceivedFirstToken)
                {
                    LogoImage.Visibility = Visibility.Collapsed;
                    LogoMonochrome.Visibility = Visibility.Visible;
                }
                UpdateCopyIcon(false);
            };

            _copyHintFlyout.ShowAt(CopyButton);
        }

        private void ShowColoredLogoForCopyHint()
        {
            LogoImage.Visibility = Visibility.Visible;
            LogoMonochrome.Visibility = Visibility.Collapsed;
        }

        private void ShowStopCircleIcon(bool showStop)
        {
            SpeakerIcon.Visibility = showStop ? Visibility.Collapsed : Visibility.Visible;
            StopCircleIcon.Visibility = showStop ? Visibility.Visible : Visibility.Collapsed;
        }

        private void StopAudio()
        {
            try
            {
                _ttsCancellationTokenSource?.Cancel();
                _ttsService.Stop();
                _isPlayingAudio = false;
                ShowStopCircleIcon(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called when TTS playback finishes
        /// </summary>
        private void HandleTTSPlaybackFinished()
        {
            DispatcherQueue.TryEnqueue(() =>
            {
                _isPlayingAudio = false;
                ShowStopCircleIcon(false);
            });
        }


        /// <summary>
        /// Called when TTS error occurs
        /// </summary>
        private void HandleTTSError(string header, string body, Metadata2? urlButton)
        {
            DispatcherQueue.TryEnqueue(() =>
                {
                    _isPlayingAudio = false;
                    ShowStopCircleIcon(false);

                    string errorMessage = !string.IsNullOrEmpty(body)
                        ? body.Replace("#", "").Trim()
                        : "An error occurred with text to speech. Please try again.";

                    var flyout = new Flyout();
                    var textBlock = new Microsoft.UI.Xaml.Controls.TextBlock
                    {
                        Text = errorMessage,
                        FontSize = 13,
                        TextWrapping = Microsoft.UI.Xaml.TextWrapping.Wrap,
                        MaxWidth = 280
                    };
                    flyout.Content = textBlock;
                    flyout.Placement = Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode.Bottom;
                    flyout.ShowAt(SpeakerButton);
                });
        }

        private void UpdateCopyIcon(bool showCopied)
        {
            try
            {
                CopyIcon.Symbol = showCopied ? Symbol.Accept : Symbol.Copy;
                CopyButtonText.Text = showCopied ? LocalizationManager.Shared.Loc(MessageKey.CopiedText, "Copied") : LocalizationManager.Shared.Loc(MessageKey.CopyButtonText, "Copy");
                CopyButtonText.Visibility = PreferencesManager.Shared.EnableMultilingualAnalysis ? Visibility.Collapsed : Visibility.Visible;
            }
            catch { }
        }

        // =============================================
        // Logo loading animation methods
        // =============================================

        private void StartLogoLoadingAnimation()
        {
            // Show colored logo image initially
            LogoImage.Visibility = Visibility.Visible;
            LogoMonochrome.Visibility = Visibility.Collapsed;
            LogoRingContainer.Visibility = Visibility.Visible;
            LogoRingStoryboard.Begin();
        }

        private void StopLogoLoadingAnimation()
        {
            LogoRingStoryboard.Stop();
            LogoRingContainer.Visibility = Visibility.Collapsed;
            _hasReceivedFirstToken = true;

            // After first token arrives, show colored logo only on hover
            // or while the copy hint is showing
            if (_isLogoHovered || _showColoredIconForCopy)
            {
                LogoImage.Visibility = Visibility.Visible;
                LogoMonochrome.Visibility = Visibility.Collapsed;
            }
            else
            {
                LogoImage.Visibility = Visibility.Collapsed;
                LogoMonochrome.Visibility = Visibility.Visible;
            }

            // Populate logo menu after first token
            PopulateLogoMenu();
        }

        private void LogoButton_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            _isLogoHovered = true;
            // Only show colored logo if loading animation is not active
            if (LogoRingContainer.Visibility == Visibility.Collapsed)
            {
                LogoImage.Visibility = Visibility.Visible;
                LogoMonochrome.Visibility = Visibility.Collapsed;
            }
        }

        private void LogoButton_PointerExited(object sender, PointerRoutedEventArgs e)
        {
            _isLogoHovered = false;
            // Only hide colored logo after first token arrives and when not showing copy hint flyout
            if (LogoRingContainer.Visibility == Visibility.Collapsed && _hasReceivedFirstToken && !_showColoredIconForCopy)
            {
                LogoImage.Visibility = Visibility.Collapsed;
                LogoMonochrome.Visibility = Visibility.Visible;
            }
        }

        private string FormatTextForCopy(string inputText, string analysisText)
        {
            string copyText = inputText + "\n";

            var lines = analysisText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            int i = 0;
            bool inWordByWord = false;

            while (i < lines.Length)
            {
                string line = lines[i].Trim();
                if (string.IsNullOrEmpty(line)) { i++; continue; }

                if (line.StartsWith("#"))
                {
                    string content = line.TrimStart('#').Trim();

                    if (content == "Romaji" || content == "Pinyin" || content == "Jyutping")
                    {
                        copyText += "\n" + content + "\n";
                        if (i + 1 < lines.Length)
                        {
                            i++;
                            string nextLine = lines[i].Trim();
                            if (nextLine.StartsWith("-"))
                            {
                                copyText += "    " + nextLine + "\n";
                            }
                            else { i--; }
                        }
                    }
                    else if (content == "Translation")
                    {
                        copyText += "\nTranslation\n";
                        if (i + 1 < lines.Length)
                        {
                            i++;
                            string nextLine = lines[i].Trim();
                            if (nextLine.StartsWith("-"))
                            {
                                copyText += "    " + nextLine + "\n";
                            }
                            else { i--; }
                        }
                    }
                    else if (content == "Word by Word Analysis")
                    {
                        copyText += "\nWord by Word Analysis\n";
                        inWordByWord = true;
                    }
                    else
                    {
                        if (inWordByWord)
                        {
                            copyText += "\n    " + content + "\n";
                            if (i + 1 < lines.Length)
                            {
                                i++;
                                string nextLine = lines[i].Trim();
                                if (nextLine.StartsWith("-"))
                                {
                                    copyText += "        " + nextLine + "\n";
                                }
                                else
                                {
                                    copyText += "        " + nextLine + "\n";
                                }
                            }
                        }
                        else
                        {
                            copyText += "\n" + content + "\n";
                        }
                    }
                }
                else if (line.StartsWith("-"))
                {
                    if (inWordByWord)
                    {
                        copyText += "        " + line + "\n";
                    }
                    else
                    {
                        copyText += "    " + line + "\n";
                    }
                }
                else
                {
                    copyText += line + "\n";
                }

                i++;
            }

            return copyText;
        }

        private static bool IsChineseLanguage(LanguageIdentifier lang)
        {
            return ChineseLanguages.Contains(lang);
        }

        private static string ProcessText(string text)
        {
            if (PreferencesManager.Shared.ConvertTraditionalChineseToSimplified)
            {
                return ChineseConverter.HantToHans(text);
            }
            else if (PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional)
            {
                return ChineseConverter.HansToHant(text);
            }
            return text;
        }

        private static bool IsArabicScriptLanguage(LanguageIdentifier lang)
        {
            return ArabicScriptLanguages.Contains(lang);
        }

        private void UpdatePreferredScriptLanguage(LanguageIdentifier language)
        {
            language = LanguageNormalization.AsSourceLanguage(language);
            var preferences = PreferencesManager.Shared;
            var config = ConfigManager.Shared.Config;

            // Record the language chosen for a text the script cannot settle between Chinese and Japanese.
            if (IsAmbiguousBetweenChineseAndJapanese(_originalRequestText))
            {
                preferences.PreferredChineseJapaneseAmbiguousLanguage = language;
            }

            // Update Chinese script preference if this is a Chinese language
            if (config.Colors.Contains(language) && preferences.PreferredChineseScriptLanguage != language)
            {
                preferences.PreferredChineseScriptLanguage = language;
            }

            // Update Arabic script preference if this is an Arabic script language
            if (config.Palettes.Contains(language) && preferences.PreferredArabicScriptLanguage != language)
            {
                preferences.PreferredArabicScriptLanguage = language;
            }

            // Update Devanagari script preference if this is a Devanagari script language
            if (config.Shades.Contains(language) && preferences.PreferredDevanagariScriptLanguage != language)
            {
                preferences.PreferredDevanagariScriptLanguage = language;
            }

            // Update Cyrillic script preference if this is a Cyrillic script language
            if (config.Tones.Contains(language) && preferences.PreferredCyrillicScriptLanguage != language)
            {
                preferences.PreferredCyrillicScriptLanguage = language;
            }

            // Update Hebrew script preference if this is a Hebrew script language
            if (config.Hues.Contains(language) && preferences.PreferredHebrewScriptLanguage != language)
            {
                preferences.PreferredHebrewScriptLanguage = language;
            }

            // Update Bengali script preference if this is a Bengali script language
            if (config.Variants.Contains(language) && preferences.PreferredBengaliScriptLanguage != language)
            {
                preferences.PreferredBengaliScriptLanguage = language;
            }

            // Update Ethiopic script preference if this is an Ethiopic script language
            if (config.Stages.Contains(language) && preferences.PreferredEthiopicScriptLanguage != language)
            {
                preferences.PreferredEthiopicScriptLanguage = language;
            }

            // Update Kannada script preference if this is a Kannada script language
            if (config.Phases.Contains(language) && preferences.PreferredKannadaScriptLanguage != language)
            {
                preferences.PreferredKannadaScriptLanguage = language;
            }

            // Update Gujarati script preference if this is a Gujarati script language
            if (config.Steps.Contains(language) && preferences.PreferredGujaratiScriptLanguage != language)
            {
                preferences.PreferredGujaratiScriptLanguage = language;
            }

            // Update Canadian Aboriginal script preference if this is a Canadian Aboriginal script language
            if (config.Rungs.Contains(language) && preferences.PreferredCanadianAboriginalScriptLanguage != language)
            {
                preferences.PreferredCanadianAboriginalScriptLanguage = language;
            }

            // Update Georgian script preference if this is a Georgian script language
            if (config.Gates.Contains(language) && preferences.PreferredGeorgianScriptLanguage != language)
            {
                preferences.PreferredGeorgianScriptLanguage = language;
            }

            // Update Myanmar script preference if this is a Myanmar script language
            if (config.Locks.Contains(language) && preferences.PreferredMyanmarScriptLanguage != language)
            {
                preferences.PreferredMyanmarScriptLanguage = language;
            }

            // Update Oriya script preference if this is an Oriya script language
            if (config.Pins.Contains(language) && preferences.PreferredOriyaScriptLanguage != language)
            {
                preferences.PreferredOriyaScriptLanguage = language;
            }

            // Update Tibetan script preference if this is a Tibetan script language
            if (config.Wires.Contains(language) && preferences.PreferredTibetanScriptLanguage != language)
            {
                preferences.PreferredTibetanScriptLanguage = language;
            }
        }

        private static bool IsAmbiguousBetweenChineseAndJapanese(string text)
        {
            int hanCount = 0;
            int totalChars = 0;

            foreach (char c in text)
            {
                int code = c;

                // Check for strong Japanese indicators (Kana characters)
                // Hiragana: U+3040 - U+309F
                // Katakana: U+30A0 - U+30FF
                // Katakana Phonetic Extensions: U+31F0 - U+31FF
                // Halfwidth Katakana: U+FF65 - U+FF9F
                if ((code >= 0x3040 && code <= 0x309F) ||
                    (code >= 0x30A0 && code <= 0x30FF) ||
                    (code >= 0x31F0 && code <= 0x31FF) ||
                    (code >= 0xFF65 && code <= 0xFF9F))
                {
                    // If we find Kana, it's definitely Japanese, not ambiguous with Chinese
                    return false;
                }

                if (char.IsWhiteSpace(c) || char.IsPunctuation(c)) continue;

                totalChars++;

                // Check Han characters (CJK Unified Ideographs)
                if ((code >= 0x4E00 && code <= 0x9FFF) ||
                    (code >= 0x3400 && code <= 0x4DBF) ||
                    (code >= 0xF900 && code <= 0xFAFF))
                {
                    hanCount++;
                }
            }

            // Return true if we have Han characters and they make up a significant portion
            // but the text is relatively short (likely Chinese or Japanese, not a mixed document)
            return hanCount >= 1 && hanCount <= 5 && totalChars < 6 && hanCount > totalChars / 2;
        }

        private static bool HasConsecutiveArabicLetters(string text)
        {
            int consecutiveArabicLetters = 0;
            foreach (char c in text)
            {
                int code = c;
                bool isArabicLetter = (code >= 0x0621 && code <= 0x064A) || // Arabic letters
                                      (code >= 0x0750 && code <= 0x077F) || // Arabic Supplement
                                      (code == 0x0671) || // Alef Wasla
                                      (code >= 0x0674 && code <= 0x06D3) || // Extended Arabic letters
                                      (code >= 0x06FA && code <= 0x06FF) ||
                                      (code >= 0x08A0 && code <= 0x08C8); // Arabic Extended-A
                if (isArabicLetter)
                {
                    consecutiveArabicLetters++;
                    if (consecutiveArabicLetters >= 2)
                    {
                        return true;
                    }
                }
                else
                {
                    consecutiveArabicLetters = 0;
                }
            }
            return false;
        }

        private static string AddSpacesBetweenArabicCharacters(string text)
        {
            var codePoints = new System.Collections.Generic.List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (char.IsHighSurrogate(text[i]) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    codePoints.Add(char.ConvertToUtf32(text[i], text[i + 1]));
                    i++;
                }
                else
                {
                    codePoints.Add(text[i]);
                }
            }

            var result = new StringBuilder();
            for (int i = 0; i < codePoints.Count; i++)
            {
                int cp = codePoints[i];
                result.Append(cp > 0xFFFF ? char.ConvertFromUtf32(cp) : ((char)cp).ToString());

                // If this is an Arabic code point and NOT the last character, check if we should add a space
                if (IsArabicCodePoint(cp) && i < codePoints.Count - 1)
                {
                    // Look ahead to see if there's more Arabic content (skipping transparent characters)
                    bool hasMoreArabicContent = false;
                    for (int j = i + 1; j < codePoints.Count; j++)
                    {
                        int nextCp = codePoints[j];
                        if (nextCp == 0x200C || nextCp == 0x200D) // ZWNJ and ZWJ
                        {
                            continue; // Skip transparent characters
                        }
                        if (IsArabicCodePoint(nextCp) && System.Globalization.CharUnicodeInfo.GetUnicodeCategory(nextCp) != System.Globalization.UnicodeCategory.NonSpacingMark) // a mark stays on its letter
                        {
                            hasMoreArabicContent = true;
                        }
                        break; // Found the next non-transparent character
                    }
                    if (hasMoreArabicContent)
                    {
                        result.Append(' ');
                    }
                }
            }
            return result.ToString();
        }

        private static bool IsArabicCodePoint(int v)
        {
            return (v >= 0x0600 && v <= 0x06FF) || // Arabic
                   (v >= 0x0750 && v <= 0x077F) || // Arabic Supplement
                   (v >= 0x0870 && v <= 0x089F) || // Arabic Extended-B
                   (v >= 0x08A0 && v <= 0x08FF) || // Arabic Extended-A
                   (v >= 0x0FB50 && v <= 0x0FDFF) || // Arabic Presentation Forms-A
                   (v >= 0x0FE70 && v <= 0x0FEFF); // Arabic Presentation Forms-B
        }

        private static string CleanSplitResult(string text)
        {
            string trimmedText = text.Trim(new[] { (char)0x200C, (char)0x20, (char)0x09, (char)0x0A });
            while (trimmedText.Contains("  "))
            {
                trimmedText = trimmedText.Replace("  ", " ");
            }
            return trimmedText;
        }
    }
}
