/*
 * Runs the onboarding step in which the user draws a capture preset over a sample video's subtitle
 * area and then learns the hotkey that analyzes it. ValidatePresetSelection checks a new preset's
 * rectangle against the on-screen subtitle indicator, and NotifyPresetCaptureEmpty handles a
 * capture that came back empty; both raise the same failure counter. Below three failures they
 * show an error with a Try Again button that restarts selection; at three they build the preset
 * from the indicator rectangle themselves. Success or auto-correct moves _presetInstructionStep to
 * 2 and shows the overlay. From then on, playback and tip flags feed
 * UpdatePresetInstructionForCurrentState, which rebuilds the hint only when a derived key changes.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Shapes;
using System;
using System.Threading.Tasks;
using Windows.Graphics;
using Windows.Media.Playback;
using Windows.Storage;
using Microsoft.UI;
using Messages;

namespace Syviria
{
    public sealed partial class GuideWindow
    {
        /// <summary>
        /// Chooses which hint to show after a preset exists and swaps the panels to match; safe to
        /// call repeatedly, since unchanged state returns early.
        /// </summary>
        private void UpdatePresetInstructionForCurrentState()
        {
            // Step 2 is only set once a preset has been accepted or auto-corrected, so earlier
            // steps have no analyze or resume hint to show.
            if (_presetInstructionStep < 2) return;

            // The key folds every input that changes the hint into one string. For example, with
            // step 2, a first resume done, the video playing and a preset named Movie, the key is
            // "pause+analyze:Movie". Because the name is part of the key, a different preset name
            // forces a rebuild.
            string newKey = (_presetInstructionStep == 3 || _showingResumeTip)
                ? $"resume:{_hasStartedPlaying}"
                : !_hasResumedVideoOnce
                    ? "keyboard"
                    : _isVideoPlaying ? $"pause+analyze:{_createdPresetName}" : $"analyze:{_createdPresetName}";

            // A matching key means the panel already shows this hint, so the children are not torn
            // down and rebuilt on every state poke.
            if (newKey == _lastInstructionKey) return;
            _lastInstructionKey = newKey;

            // This condition mirrors the first branch of the key, so the resume hint and its key
            // always agree.
            if (_presetInstructionStep == 3 || _showingResumeTip)
            {
                PresetKeyboardVisualization.Visibility = Visibility.Collapsed;
                PresetCommandTip.Visibility = Visibility.Collapsed;
                ShowResumeVideoInstruction();
                return;
            }

            // Before the first resume the keyboard visualization is left as it is. The "keyboard"
            // key is still stored, so the first resume produces a different key and triggers a
            // rebuild.
            if (!_hasResumedVideoOnce && !_showingResumeTip) return;

            PresetKeyboardVisualization.Visibility = Visibility.Collapsed;
            PresetCommandTip.Visibility = Visibility.Collapsed;

            if (_isVideoPlaying)
                ShowPauseAndAnalyzeInstruction();
            else
                ShowAnalyzeOnlyInstruction();
        }

        /// <summary>
        /// Returns true when a tap should only dismiss a tip. That holds while a guide tip is
        /// showing, or within TipDismissGraceMs after the last dismissal, so a quick second tap
        /// does not also control the video.
        /// </summary>
        private bool ConsumeTapIfTipShowing()
        {
            // TickCount is an int that wraps, but the int subtraction still yields the elapsed
            // milliseconds across a wrap. The comparison is inclusive: a tap exactly
            // TipDismissGraceMs after dismissal is still swallowed.
            bool withinGrace = Environment.TickCount - _lastTipDismissedTick <= TipDismissGraceMs;
            if (!_guideTipShowing && !withinGrace)
                return false;

            DebugLog.Log($"[PresetFlow] VideoTap: dismissing guide tip (grace={withinGrace}). {PresetStateDebug()}");
            // This also runs when the tap was swallowed only by the grace window, which restamps
            // the dismissal time. A run of taps, each within the grace period of the previous one,
            // therefore keeps being consumed.
            NotePresetTipDismissed();
            return true;
        }

        /// <summary>
        /// Clears the tip flags and records the time that opens the grace window checked by
        /// ConsumeTapIfTipShowing.
        /// </summary>
        private void NotePresetTipDismissed()
        {
            _guideTipShowing = false;
            _presetTipBlocksVideoResume = null;
            _lastTipDismissedTick = Environment.TickCount;
        }

        /// <summary>
        /// Starts the video and its separate audio player together. The null-conditional calls skip
        /// a missing player, but the playing flags are set either way.
        /// </summary>
        private void ResumePresetVideoFromClick()
        {
            _mediaPlayer?.Play();
            _presetAudioPlayer?.Play();
            _isVideoPlaying = true;
            _showingResumeTip = false;
            _hasResumedVideoOnce = true;

            // The started-playing event fires only on the first resume, because nothing here
            // clears _hasStartedPlaying. The resumed-by-click event fires on every call.
            if (!_hasStartedPlaying)
            {
                _hasStartedPlaying = true;
                AppendAction(ActionType.OnboardingPresetVideoStartedPlaying); // Preset video started
            }

            AppendAction(ActionType.OnboardingPresetVideoResumedByClick); // Preset video resumed

            // The flags are set before these calls, so the hint key sees isPlaying=true and picks
            // the pause+analyze hint.
            UpdateProgressBarVisibility();
            UpdatePresetInstructionForCurrentState();
        }

        /// <summary>
        /// Returns the current position in whole milliseconds, truncated (12345.9 ms becomes
        /// 12345), or 0 when no media player exists.
        /// </summary>
        private long PresetPlaybackMs()
        {
            if (_mediaPlayer is not null)
            {
                return (long)_mediaPlayer.PlaybackSession.Position.TotalMilliseconds;
            }
            return 0;
        }

        /// <summary>
        /// Reveals the skip link under the progress bar, once, and logs which trigger
        /// offered it together with the current playback position.
        /// </summary>
        private void OfferSkipPresetStep(string trigger)
        {
            // One-shot guard: later triggers are ignored, so _skipOfferedByTrigger and the logged
            // action keep the first trigger.
            if (_showSkipPresetStep) return;
            _showSkipPresetStep = true;
            _skipOfferedByTrigger = trigger;
            DebugLog.Log($"[PresetFlow] Skip offered by {trigger}. {PresetStateDebug()}");
            AppendAction(ActionType.OnboardingPresetSkipShown, PresetPlaybackMs(), trigger);
            PresetSkipText.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Single-line snapshot of every flag that drives the preset flow, appended to the flow's
        /// log entries.
        /// </summary>
        private string PresetStateDebug() =>
            $"step={_presetInstructionStep} hasUsed={_hasUsedPresetShortcut} hasResumed={_hasResumedVideoOnce} hasStarted={_hasStartedPlaying} isPlaying={_isVideoPlaying} showingResume={_showingResumeTip} guideTip={_guideTipShowing} presetClosed={_presetClosedByHotkey}";

        /// <summary>
        /// Rebuilds the instruction row as the prefix text, an Alt key cap, "+", the period key
        /// cap, then the suffix with the preset name in light blue. useBlueKeys selects both the
        /// blue key colour and the paused-video prefix message.
        /// </summary>
        private void UpdatePresetInstruction(string suffixText, bool useBlueKeys = false)
        {
            PresetInstructionPanel.Children.Clear();

            var keyBackground = useBlueKeys
                ? new SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 95, 204))
                : new SolidColorBrush(Windows.UI.Color.FromArgb(255, 96, 96, 96));

            var pressPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Center,
                Spacing = 8
            };

            // The prefix is trimmed because the StackPanel's Spacing of 8 already separates each
            // piece. A trailing space would widen the gap before the Alt key.
            string pressText = useBlueKeys
                ? LocalizationManager.Shared.Loc(MessageKey.VideoPausedPressToAnalyzePresetCommandPrefix, "Press ")
                : LocalizationManager.Shared.Loc(MessageKey.VideoPlayingPressToAnalyzePresetCommandPrefix, "Press ");
            pressPanel.Children.Add(new TextBlock
            {
                Text = pressText.TrimEnd(),
                FontSize = 18,
                FontWeight = Microsoft.UI.Text.FontWeights.Medium,
                VerticalAlignment = VerticalAlignment.Center
            });

            var altBox = new Border { Background = keyBackground, CornerRadius = new CornerRadius(6), Padding = new Thickness(12, 6, 12, 6) };
            altBox.Child = new TextBlock { Text = "Alt", FontSize = 16, FontWeight = Microsoft.UI.Text.FontWeights.Bold, Foreground = new SolidColorBrush(Colors.White), VerticalAlignment = VerticalAlignment.Center };
            pressPanel.Children.Add(altBox);

            pressPanel.Children.Add(new TextBlock { Text = "+", FontSize = 18, FontWeight = Microsoft.UI.Text.FontWeights.Medium, VerticalAlignment = VerticalAlignment.Center });

            var periodBox = new Border { Background = keyBackground, CornerRadius = new CornerRadius(6), Padding = new Thickness(12, 6, 12, 6) };
            periodBox.Child = new TextBlock { Text = App.PeriodKeyLabel, FontSize = 18, FontWeight = Microsoft.UI.Text.FontWeights.Bold, Foreground = new SolidColorBrush(Colors.White), VerticalAlignment = VerticalAlignment.Center };
            pressPanel.Children.Add(periodBox);

            // Highlight the preset name within the suffix text
            if (suffixText.Contains(_createdPresetName))
            {
                // Example: the suffix " to analyze Movie now" with the name "Movie" gives the
                // parts " to analyze " and " now". These go on either side of the highlighted
                // name.
                string[] parts = suffixText.Split(_createdPresetName);
                if (!string.IsNullOrEmpty(parts[0]))
                {
                    pressPanel.Children.Add(new TextBlock
                    {
                        Text = parts[0],
                        FontSize = 18,
                        FontWeight = Microsoft.UI.Text.FontWeights.Medium,
                        VerticalAlignment = VerticalAlignment.Center
                    });
                }
                pressPanel.Children.Add(new TextBlock
                {
                    Text = _createdPresetName,
                    FontSize = 18,
                    FontWeight = Microsoft.UI.Text.FontWeights.Medium,
                    Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 92, 171, 255)),
                    VerticalAlignment = VerticalAlignment.Center
                });
                // A name at the very end of the suffix leaves an empty second part, which is
                // skipped so no empty TextBlock takes up spacing.
                if (parts.Length > 1 && !string.IsNullOrEmpty(parts[1]))
                {
                    pressPanel.Children.Add(new TextBlock
                    {
                        Text = parts[1],
                        FontSize = 18,
                        FontWeight = Microsoft.UI.Text.FontWeights.Medium,
                        VerticalAlignment = VerticalAlignment.Center
                    });
                }
            }
            else
            {
                pressPanel.Children.Add(new TextBlock { Text = suffixText, FontSize = 18, FontWeight = Microsoft.UI.Text.FontWeights.Medium, VerticalAlignment = VerticalAlignment.Center });
            }
            PresetInstructionPanel.Children.Add(pressPanel);
        }

        /// <summary>
        /// Fades the keyboard hint out over 400 ms with an exponential ease-out (exponent 4), so
        /// most of the fade happens early. It returns at once if the hint is not visible.
        /// </summary>
        private async Task AnimatePresetKeyboardFadeOut()
        {
            if (PresetKeyboardVisualization.Visibility != Visibility.Visible) return;
            try
            {
                var storyboard = new Microsoft.UI.Xaml.Media.Animation.Storyboard();
                var fadeAnim = new Microsoft.UI.Xaml.Media.Animation.DoubleAnimation
                {
                    From = 1.0,
                    To = 0.0,
                    Duration = new Microsoft.UI.Xaml.Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new Microsoft.UI.Xaml.Media.Animation.ExponentialEase
                    {
                        EasingMode = Microsoft.UI.Xaml.Media.Animation.EasingMode.EaseOut,
                        Exponent = 4
                    }
                };
                // The target and property are set in code because this storyboard is built at
                // runtime rather than declared in XAML.
                Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(fadeAnim, PresetKeyboardVisualization);
                Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(fadeAnim, "Opacity");
                storyboard.Children.Add(fadeAnim);

                // The Completed event is bridged to a Task so callers can await the end of the
                // fade before continuing.
                var animationCompleted = new TaskCompletionSource<bool>();
                storyboard.Completed += (s, e) => animationCompleted.SetResult(true);
                storyboard.Begin();
                await animationCompleted.Task;

                // Collapsing after the fade removes the hint from layout; at opacity 0 it would
                // still take up space. The command tip is hidden at the same time.
                PresetKeyboardVisualization.Visibility = Visibility.Collapsed;
                PresetCommandTip.Visibility = Visibility.Collapsed;
            }
            catch (Exception)
            {
                // Setup or animation errors still end with both elements collapsed, so the UI
                // reaches the same final state.
                PresetKeyboardVisualization.Visibility = Visibility.Collapsed;
                PresetCommandTip.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Acts only while the guide is on step 3 and the preset flow is in selection (step 1).
        /// Calls at any other time are ignored.
        /// </summary>
        public void NotifyPresetCaptureEmpty(string presetName)
        {
            if (_currentStep != 3 || _presetInstructionStep != 1) return;

            // The drag demo is hidden and the instruction border is restored to full opacity,
            // undoing what the Try Again handler did when it started a new selection.
            _showDragDemo = false;
            DragDemoOverlay.Visibility = Visibility.Collapsed;
            PresetInstructionBorder.Opacity = 1;

            var app = Application.Current as App;
            if (app == null) return;

            // First failure: store the user's preset name for potential reuse
            if (string.IsNullOrEmpty(_presetNameBeforeValidationFailure))
                _presetNameBeforeValidationFailure = presetName;

            // This counter is shared with ValidatePresetSelection, so empty captures and failed
            // validations add up toward the same auto-correct threshold of three.
            _presetValidationFailureCount++;
            DebugLog.Log($"[Guide] Preset capture empty (attempt {_presetValidationFailureCount})");

            if (_presetValidationFailureCount >= 3)
            {
                // Auto-correct: create preset with correct values
                AppendAction(ActionType.OnboardingPresetAutoCorrect, _presetValidationFailureCount);
                // Worked example: an indicator at (100, 800, 600, 50) gives a capture of X 100, Y
                // 805 (down 10% of the height), W 600 and H 70 (40% taller). The int casts
                // truncate fractions.
                var (sbX, sbY, sbWidth, sbHeight) = GetSubtitleIndicatorScreenRect();
                int correctCapX = (int)sbX;
                int correctCapY = (int)(sbY + sbHeight * 0.1);
                int correctCapW = (int)sbWidth;
                int correctCapH = (int)(sbHeight + sbHeight * 0.4);

                // The preset is recreated under the name stored at the first failure. The stored
                // name is then cleared, so the next failure series starts fresh.
                app.CreatePresetDirectly(_presetNameBeforeValidationFailure, correctCapX, correctCapY, correctCapW, correctCapH);
                _createdPresetName = _presetNameBeforeValidationFailure;
                _presetNameBeforeValidationFailure = "";

                PresetValidationErrorBorder.Visibility = Visibility.Collapsed;

                // Proceed to video widget
                var preset = app.GetMostRecentPreset();
                // The overlay appears only if the app returns a preset; the step still advances to
                // 2 either way.
                if (preset != null) ShowPresetOverlayAndPopup(app, preset);

                _showSubtitleIndicator = false;
                SubtitleIndicatorRectangle.Visibility = Visibility.Collapsed;
                // Moving to step 2 before UpdatePresetsInstructionStep lets that call render the
                // post-creation instructions.
                _presetInstructionStep = 2;
                UpdatePresetsInstructionStep();
            }
            else
            {
                // Show error with "Try Again" button
                _showSubtitleIndicator = false;
                SubtitleIndicatorRectangle.Visibility = Visibility.Collapsed;
                PresetValidationErrorBorder.Visibility = Visibility.Visible;
                PresetCreateKeyboardVisualization.Visibility = Visibility.Collapsed;
                PresetKeyboardVisualization.Visibility = Visibility.Collapsed;
                PresetCommandTip.Visibility = Visibility.Collapsed;
                PresetInstructionPanel.Children.Clear();

                // Add back "Try Again" button
                var retryButton = new Button
                {
                    Content = LocalizationManager.Shared.Loc(MessageKey.TryAgain, "Try Again"),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Padding = new Thickness(24, 12, 24, 12),
                    FontSize = 18,
                    FontWeight = Microsoft.UI.Text.FontWeights.SemiBold,
                    Background = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 120, 212)),
                    Foreground = new SolidColorBrush(Colors.White),
                    CornerRadius = new CornerRadius(8)
                };
                // Try Again resets to selection step 1 and hides the instruction border during the
                // demo. Selection starts before the demo animation, so both run together, and the
                // handler waits for both to finish.
                retryButton.Click += async (s, e) =>
                {
                    StopNudgeArrow();
                    PresetValidationErrorBorder.Visibility = Visibility.Collapsed;
                    _presetInstructionStep = 1;
                    _showSubtitleIndicator = false;
                    SubtitleIndicatorRectangle.Visibility = Visibility.Collapsed;
                    _showSelectAreaInstruction = false;
                    PresetInstructionPanel.Children.Clear();
                    PresetInstructionBorder.Opacity = 0;
                    var selectorTask = app.CreatePresetAsync(_presetNameBeforeValidationFailure);
                    await PlayDragDemoAnimation();
                    await selectorTask;
                };
                PresetInstructionPanel.Children.Add(retryButton);
                // The nudge arrow timer runs until the retry button is clicked, where
                // StopNudgeArrow ends it.
                StartNudgeArrowTimer();
            }
        }

        /// <summary>
        /// Accepts the most recent preset only if it is wide enough, overlaps the subtitle
        /// indicator and contains text. Otherwise the preset is deleted and the user retries or, at
        /// the third failure, gets an auto-corrected preset.
        /// </summary>
        private void ValidatePresetSelection()
        {
            var app = Application.Current as App;
            if (app == null) return;

            _showDragDemo = false;
            DragDemoOverlay.Visibility = Visibility.Collapsed;
            PresetInstructionBorder.Opacity = 1;

            var preset = app.GetMostRecentPreset();
            if (preset == null)
            {
                DebugLog.Log("[PresetValidation] No preset found from GetMostRecentPreset()");
                return;
            }

            // Minimum capture width, in the same units as the preset rectangle it is compared
            // with.
            double captureTargetMinWidth = 60.2;
            // Diagnostic logging: identify per-monitor DPI / scaling mismatches
            try
            {
                // Display enumeration is diagnostic only. Any exception is caught and logged, so a
                // failure here never stops validation.
                foreach (var scr in System.Windows.Forms.Screen.AllScreens)
                {
                    DebugLog.Log($"[PresetValidation] Display: {scr.DeviceName} bounds={scr.Bounds} workArea={scr.WorkingArea} primary={scr.Primary} bpp={scr.BitsPerPixel}");
                }
                double guideScale = Content.XamlRoot?.RasterizationScale ?? 1.0;
                DebugLog.Log($"[PresetValidation] GuideWindow scale={guideScale:F2}");
            }
            catch (Exception ex) { DebugLog.Log("[PresetValidation] Display info error: " + ex.Message); }

            var (sbX, sbY, sbWidth, sbHeight) = GetSubtitleIndicatorScreenRect();
            DebugLog.Log($"[PresetValidation] SubtitleIndicator screenRect=({sbX},{sbY},{sbWidth},{sbHeight})");
            try { DebugLog.Log($"[PresetValidation] PresetVideoContainer size=({PresetVideoContainer.ActualWidth}x{PresetVideoContainer.ActualHeight})"); DebugLog.Log($"[PresetValidation] PresetVideoPlayer size=({PresetVideoPlayer.ActualWidth}x{PresetVideoPlayer.ActualHeight})"); } catch { }
            // A zero-width indicator rectangle always fails the intersection check, so validation
            // cannot pass against an indicator that has no size.
            bool widthOk = preset.RectWidth >= captureTargetMinWidth;
            bool intersects = sbWidth > 0 && RectsIntersect(preset.RectX, preset.RectY, preset.RectWidth, preset.RectHeight, sbX, sbY, sbWidth, sbHeight);
            DebugLog.Log($"[PresetValidation] Preset rect=({preset.RectX},{preset.RectY},{preset.RectWidth},{preset.RectHeight})");
            DebugLog.Log($"[PresetValidation] Width check: {preset.RectWidth} >= {captureTargetMinWidth}? {widthOk}");
            DebugLog.Log($"[PresetValidation] Intersects subtitle bar? {intersects}");

            // The text check takes the preset rectangle truncated to whole pixels.
            bool hasText = ValidateSubtitlePresence(
                (int)preset.RectX, (int)preset.RectY,
                (int)preset.RectWidth, (int)preset.RectHeight);
            DebugLog.Log($"[PresetValidation] hasText={hasText}, widthOk={widthOk}, intersects={intersects}, PASS={widthOk && intersects && hasText}");

            DebugLog.Log($"[Guide] Preset validation: width={preset.RectWidth} (>={captureTargetMinWidth}? {widthOk}), intersects={intersects}, hasText={hasText}");
            DebugLog.Log($"[Guide] Preset: ({preset.RectX},{preset.RectY},{preset.RectWidth},{preset.RectHeight}), SubtitleBar: ({sbX},{sbY},{sbWidth},{sbHeight})");

            if (!widthOk || !intersects || !hasText)
            {
                // Validation failed
                _presetValidationFailureCount++;
                DebugLog.Log($"[PresetValidation] FAILED attempt {_presetValidationFailureCount}: widthOk={widthOk} intersects={intersects} hasText={hasText}");
                DebugLog.Log($"[Guide] Preset validation failed (attempt {_presetValidationFailureCount})");

                // Log which individual check(s) failed so the issue report is precise.
                string reason = !widthOk ? "width_too_small"
                    : !intersects ? "no_intersection"
                    : "no_text";
                // The reason names only the first failing check, in the order width, intersection,
                // text. All three flags still go into the note, and the preset's width and height
                // are attached as numbers.
                AppendAction(ActionType.OnboardingPresetValidationFailed, 0,
                    BuildPresetValidationNote(
                        reason,
                        preset,
                        sbX, sbY, sbWidth, sbHeight,
                        captureTargetMinWidth,
                        widthOk,
                        intersects,
                        hasText),
                    null,
                    LanguageIdentifier.Unknown,
                    null,
                    new long[] { (long)preset.RectWidth, (long)preset.RectHeight });

                // Store old name and delete the incorrect preset
                if (string.IsNullOrEmpty(_presetNameBeforeValidationFailure))
                    _presetNameBeforeValidationFailure = preset.Name;
                // The rejected preset is deleted on every failure. Retry and auto-correct both
                // reuse the name saved from the first failure.
                app.DeletePresetById(preset.Id);

                if (_presetValidationFailureCount >= 3)
                {
                    DebugLog.Log($"[Guide] Auto-correcting preset after {_presetValidationFailureCount} failures");
                    AppendAction(ActionType.OnboardingPresetAutoCorrect, _presetValidationFailureCount);
                    // The same 10% downward shift and 40% extra height as
                    // NotifyPresetCaptureEmpty. For example, an indicator height of 50 gives Y
                    // plus 5 and a height of 70.
                    var (correctCapX, correctCapY, correctCapW, correctCapH) = GetSubtitleIndicatorScreenRect();

                    int correctCapXAdj = (int)correctCapX;
                    int correctCapYAdj = (int)(correctCapY + correctCapH * 0.1);
                    int correctCapWAdj = (int)correctCapW;
                    int correctCapHAdj = (int)(correctCapH + correctCapH * 0.4);

                    app.CreatePresetDirectly(_presetNameBeforeValidationFailure, correctCapXAdj, correctCapYAdj, correctCapWAdj, correctCapHAdj);
                    _createdPresetName = _presetNameBeforeValidationFailure;
                    _presetNameBeforeValidationFailure = "";

                    PresetValidationErrorBorder.Visibility = Visibility.Collapsed;

                    // The corrected preset is fetched back from the app rather than built locally,
                    // so the overlay shows what was actually stored.
                    var correctedPreset = app.GetMostRecentPreset();
                    if (correctedPreset != null) ShowPresetOverlayAndPopup(app, correctedPreset);

                    _showSubtitleIndicator = false;
                    SubtitleIndicatorRectangle.Visibility = Visibility.Collapsed;
                    _presetInstructionStep = 2;
                    UpdatePresetsInstructionStep();
                }
                else
                {
                // Show error with "Try Again" button
                _showSubtitleIndicator = false;
                SubtitleIndicatorRectangle.Visibility = Visibility.Collapsed;
                // The failure UI hides every keyboard and command hint and replaces the
                // instruction panel's contents with a single retry button.
                PresetValidationErrorBorder.Visibility = Visibility.Visible;
                PresetCreateKeyboardVisualization.Visibility = Visibility.Collapsed;
                PresetKeyboardVisualization.Visibility = Visibility.Collapsed;
                PresetCommandTip.Visibility = Visibility.Collapsed;
                PresetInstructionPanel.Children.Clear();

                // Re-add the "Try Again" button
                var retryButton = new Button
                {
                    Content = LocalizationManager.Shared.Loc(MessageKey.TryAgain, "Try Again"),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Padding = new Thickness(48, 20, 48, 20),
                    FontSize = 22,
                    FontWeight = Microsoft.UI.Text.FontWeights.SemiBold,
                    Background = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 120, 212)),
                    Foreground = new SolidColorBrush(Colors.White),
                    CornerRadius = new CornerRadius(8)
                };
                // Same retry sequence as for an empty capture: reset to step 1, start the
                // selector, play the drag demo, then wait for both.
                retryButton.Click += async (s, e) =>
                {
                    StopNudgeArrow();
                    PresetValidationErrorBorder.Visibility = Visibility.Collapsed;
                    _presetInstructionStep = 1;
                    _showSubtitleIndicator = false;
                    SubtitleIndicatorRectangle.Visibility = Visibility.Collapsed;
                    _showSelectAreaInstruction = false;
                    PresetInstructionPanel.Children.Clear();
                    PresetInstructionBorder.Opacity = 0;
                    var selectorTask = app.CreatePresetAsync(_presetNameBeforeValidationFailure);
                    await PlayDragDemoAnimation();
                    await selectorTask;
                };
                PresetInstructionPanel.Children.Add(retryButton);
                StartNudgeArrowTimer();
                }
            }
            else
            {
                // Validation passed
                AppendAction(ActionType.OnboardingPresetValidationSucceeded, _presetValidationFailureCount); // Preset validation passed
                // On success the name comes from the preset itself, not from the stored
                // pre-failure name.
                _createdPresetName = preset.Name;

                // Clear error
                PresetValidationErrorBorder.Visibility = Visibility.Collapsed;

                _showSubtitleIndicator = false;
                SubtitleIndicatorRectangle.Visibility = Visibility.Collapsed;

                ShowPresetOverlayAndPopup(app, preset);

                // Step 2 is set before the instruction update, mirroring the auto-correct path.
                _presetInstructionStep = 2;
                UpdatePresetsInstructionStep();
            }
        }

        /// <summary>
        /// Logs the flow state and then asks the app to show the overlay for this preset, passing
        /// false as the second argument.
        /// </summary>
        private void ShowPresetOverlayAndPopup(App app, CapturePreset preset)
        {
            DebugLog.Log($"[PresetFlow] ShowPresetOverlayAndPopup for \"{preset.Name}\". {PresetStateDebug()}");
            app.ShowOverlayForPreset(preset, false);
        }
    }
}
