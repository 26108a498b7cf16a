/*
 * Runs several onboarding steps of the guide window: the screenshot-permission confirmation,
 * restarting the captured-text example, the staggered fade-in of the presets page, a scripted drag
 * demo over the preset video, and a delayed bouncing nudge arrow. Sequencing relies on Task.Delay
 * and on storyboards whose Completed events are turned into awaitable tasks. Continuations that
 * run off the UI thread are sent back through DispatcherQueue before they touch controls. Shared
 * fields such as _showDragDemo, _presetInstructionStep and the nudge timers decide whether a
 * running sequence goes on or stops early, and StartNudgeArrowTimer clears any earlier nudge
 * through StopNudgeArrow before it arms a new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Windows.Media.Core;
using Windows.Media.Playback;
using Windows.Storage;
using Microsoft.UI.Composition;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.Win32;
using WinRT.Interop;
using SkiaSharp;
using Windows.System;
using Windows.Graphics;
using IOPath = System.IO.Path;
using Microsoft.UI.Dispatching;
using Microsoft.Data.Sqlite;
using Messages;

namespace Syviria;

public sealed partial class GuideWindow : Window
{
    /// <summary>
    /// After one second the button is swapped for the success indicator, and three seconds after
    /// that the indicator is hidden again and the capture hint text is animated in.
    /// </summary>
    private void EnableScreenshotPermission_Click(object sender, RoutedEventArgs e)
    {
        // ContinueWith on Task.Delay runs on a pool thread, so every control change below is
        // queued onto the window's DispatcherQueue.
        Task.Delay(1000).ContinueWith(_ =>
        {
            DispatcherQueue.TryEnqueue(() =>
            {
                EnableScreenshotPermissionButton.Visibility = Visibility.Collapsed;
                ScreenshotPermissionSuccess.Visibility = Visibility.Visible;

                // The three-second wait starts only once the button has been hidden, so the
                // success indicator stays up for about three seconds. Nothing awaits this task.
                _ = Task.Delay(3000).ContinueWith(_ =>
                {
                    DispatcherQueue.TryEnqueue(async () =>
                    {
                        ScreenshotPermissionSuccess.Visibility = Visibility.Collapsed;
                        await AnimateCaptureTextTransition("Press Ctrl + ; to start capture");
                    });
                });
            });
        });
    }

    private async void TryCaptureAnotherExample_Click(object sender, RoutedEventArgs e)
    {
        // Cleared first, matching the action button panel that is collapsed a few lines below.
        _isShowingCapturedTextActionButtons = false;
        // The logged number is computed before the increment, so it equals the new index: index 0
        // logs 1 and then becomes 1.
        AppendAction(ActionType.TryAnotherExampleCapturedText, num: _currentImageIndex + 1);
        _currentImageIndex++;
        
        CapturedTextFeatureAnywhereText.Visibility = Visibility.Collapsed;
        CaptureActionButtonPanel.Visibility = Visibility.Collapsed;
        
        // Must follow the increment so the next example image is loaded rather than the one just
        // shown.
        LoadCaptureExampleImage();
        
        CaptureInstructionBorder.Visibility = Visibility.Visible;
        // Made visible at opacity 0 so the storyboard below fades them in from nothing, with no
        // one-frame flash at full opacity.
        CaptureInstructionBorder.Opacity = 0;
        CaptureExampleImageContainer.Visibility = Visibility.Visible;
        CaptureExampleImageContainer.Opacity = 0;
        
        CaptureInstructionText.Visibility = Visibility.Collapsed;
        StyledCaptureInstructionPanel.Visibility = Visibility.Visible;
        StyledCaptureInstructionPanel.Opacity = 1;
        
        // The first Border child of the styled panel holds the key caption. If there is no such
        // child, the caption keeps its current text.
        if (StyledCaptureInstructionPanel.Children
            .OfType<Border>()
            .FirstOrDefault()?.Child is TextBlock prefixTextBlock)
        {
            prefixTextBlock.Text = "Alt";
        }
        
        StyledCaptureInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressToAnalyzeCapturedTextAfterCommand, "to start capture");
        
        var storyboard = new Storyboard();
        
        var fadeInAnimation = new DoubleAnimation
        {
            From = 0,
            To = 1,
            Duration = new Duration(TimeSpan.FromMilliseconds(600)),
            EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseOut, Exponent = 3 }
        };
        // Both animations share the same duration and easing, so the border and the image fade in
        // together.
        Storyboard.SetTarget(fadeInAnimation, CaptureInstructionBorder);
        Storyboard.SetTargetProperty(fadeInAnimation, "Opacity");
        storyboard.Children.Add(fadeInAnimation);
        
        var imageFadeInAnimation = new DoubleAnimation
        {
            From = 0,
            To = 1,
            Duration = new Duration(TimeSpan.FromMilliseconds(600)),
            EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseOut, Exponent = 3 }
        };
        Storyboard.SetTarget(imageFadeInAnimation, CaptureExampleImageContainer);
        Storyboard.SetTargetProperty(imageFadeInAnimation, "Opacity");
        storyboard.Children.Add(imageFadeInAnimation);
        
        // The TaskCompletionSource turns the storyboard's Completed event into something the
        // method can await.
        var fadeInCompleted = new TaskCompletionSource<bool>();
        storyboard.Completed += (s, e) => fadeInCompleted.SetResult(true);
        
        storyboard.Begin();
        
        
        await fadeInCompleted.Task;
        
        // The image's screen rectangle is cached only after the fade-in ends, when layout and
        // opacity are final. Shortcut monitoring starts last, so it is not active during the
        // animation.
        UpdateCachedImageScreenRect();
        
        StartMonitoringForAltSemicolon();
    }

    private void ShowVideoFallback()
    {
    }

    /// <summary>
    /// Fades the presets page in stages. It waits 800 ms, fades in the header, then the subheader
    /// 1400 ms later, the video 1800 ms after that, and finally the instruction panel and keyboard
    /// 2300 ms later, about 6.3 s in all. The method returns as soon as the last storyboard begins,
    /// not when it finishes.
    /// </summary>
    private async Task AnimatePresetsEntrance()
    {
        try
        {
            var headerElement = PresetsView.FindName("PresetsHeader") as TextBlock;
            var subheaderElement = PresetsView.FindName("PresetsSubheader") as TextBlock;

            // If either text block cannot be found by name, the three named elements are shown at
            // once and no animation runs.
            if (headerElement == null || subheaderElement == null)
            {
                PresetVideoContainer.Opacity = 1;
                PresetCreateInstructionPanel.Opacity = 1;
                PresetCreateKeyboardVisualization.Opacity = 1;
                return;
            }

            // Every element is zeroed up front so none of them shows before its turn.
            headerElement.Opacity = 0;
            subheaderElement.Opacity = 0;
            PresetVideoContainer.Opacity = 0;
            PresetCreateInstructionPanel.Opacity = 0;
            PresetCreateKeyboardVisualization.Opacity = 0;

            await Task.Delay(800);

            var headerStoryboard = new Storyboard();
            var headerFadeIn = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.FromMilliseconds(800)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(headerFadeIn, headerElement);
            Storyboard.SetTargetProperty(headerFadeIn, "Opacity");
            headerStoryboard.Children.Add(headerFadeIn);
            headerStoryboard.Begin();

            // Each delay is counted from the previous Begin, so it overlaps that element's 800 ms
            // fade. For example, the subheader starts 600 ms after the header has finished.
            await Task.Delay(1400);

            var subheaderStoryboard = new Storyboard();
            var subheaderFadeIn = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.FromMilliseconds(800)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(subheaderFadeIn, subheaderElement);
            Storyboard.SetTargetProperty(subheaderFadeIn, "Opacity");
            subheaderStoryboard.Children.Add(subheaderFadeIn);
            subheaderStoryboard.Begin();

            await Task.Delay(1800);

                var videoStoryboard = new Storyboard();
            var videoFadeIn = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.FromMilliseconds(800)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(videoFadeIn, PresetVideoContainer);
            Storyboard.SetTargetProperty(videoFadeIn, "Opacity");
            videoStoryboard.Children.Add(videoFadeIn);
            videoStoryboard.Begin();

            await Task.Delay(2300);

            var contentStoryboard = new Storyboard();
            var instructionFadeIn = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.FromMilliseconds(800)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(instructionFadeIn, PresetCreateInstructionPanel);
            Storyboard.SetTargetProperty(instructionFadeIn, "Opacity");
            contentStoryboard.Children.Add(instructionFadeIn);

            var keyboardFadeIn = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.FromMilliseconds(800)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(keyboardFadeIn, PresetCreateKeyboardVisualization);
            Storyboard.SetTargetProperty(keyboardFadeIn, "Opacity");
            contentStoryboard.Children.Add(keyboardFadeIn);
            contentStoryboard.Begin();
        }
        catch (Exception)
        {
            // On any failure the three named elements are forced fully visible. The header and
            // subheader are not reset and may stay at whatever opacity they reached.
            PresetVideoContainer.Opacity = 1;
            PresetCreateInstructionPanel.Opacity = 1;
            PresetCreateKeyboardVisualization.Opacity = 1;
        }
    }

    /// <summary>
    /// Draws a rectangle that grows from its top-left corner, with a cursor image riding its
    /// bottom-right corner, over the preset video. It then fades the overlay out and, if the user
    /// is still on instruction step 1, shows the subtitle indicator and fades in the select-area
    /// tip.
    /// </summary>
    private async Task PlayDragDemoAnimation()
    {
        _showDragDemo = true;
        AppendAction(ActionType.OnboardingPresetDragDemoShown);
        _showSelectAreaInstruction = false; // Hide text while demo plays
        try
        {
            var arrowUri = new Uri("ms-appx:///Assets/cursor.png");
            var arrowSource = new Microsoft.UI.Xaml.Media.Imaging.BitmapImage(arrowUri);
            DragDemoCursor.Source = arrowSource;

            // Fallback sizes are used when layout has not yet measured the container.
            double videoW = PresetVideoContainer.ActualWidth > 0 ? PresetVideoContainer.ActualWidth : 748;
            double videoH = PresetVideoContainer.ActualHeight > 0 ? PresetVideoContainer.ActualHeight : 421;

            double demoWidth = 600;
            double demoHeight = 110;
            // The demo box is centred horizontally and vertically centred 55 px above the bottom.
            // For a 748 by 421 container, startX = 74, subtitleCenterY = 366 and startY = 311.
            double startX = (videoW - demoWidth) / 2;
            double subtitleCenterY = videoH - 30 - 25;
            double startY = subtitleCenterY - (demoHeight / 2);

            DragDemoRect.Width = 0;
            DragDemoRect.Height = 0;
            Microsoft.UI.Xaml.Controls.Canvas.SetLeft(DragDemoRect, startX);
            Microsoft.UI.Xaml.Controls.Canvas.SetTop(DragDemoRect, startY);

            Microsoft.UI.Xaml.Controls.Canvas.SetLeft(DragDemoCursor, startX);
            Microsoft.UI.Xaml.Controls.Canvas.SetTop(DragDemoCursor, startY);

            DragDemoOverlay.Visibility = Visibility.Visible;
            DragDemoOverlay.Opacity = 1;

            int totalDuration = 2400;
            int frameMs = 16;
            // 2400 / 16 gives 150 frames, and the loop runs 151 times so that the last frame
            // reaches t = 1.
            int frames = totalDuration / frameMs;
            for (int i = 0; i <= frames; i++)
            {
                // Clearing _showDragDemo elsewhere stops the loop at the next frame and also skips
                // the fade-out and the completion log.
                if (!_showDragDemo) break;

                double t = (double)i / frames;
                // Quadratic ease-in-out: t = 0.25 gives 0.125, t = 0.5 gives 0.5 from both
                // branches, and t = 0.75 gives 1 - 0.25 / 2 = 0.875.
                double eased = t < 0.5
                    ? 2 * t * t
                    : 1 - Math.Pow(-2 * t + 2, 2) / 2;

                double currentW = demoWidth * eased;
                double currentH = demoHeight * eased;

                // The size is clamped to at least 1 so that the first frame, where eased is 0,
                // still sets a nonzero size.
                DragDemoRect.Width = Math.Max(currentW, 1);
                DragDemoRect.Height = Math.Max(currentH, 1);

                Microsoft.UI.Xaml.Controls.Canvas.SetLeft(DragDemoCursor, startX + currentW);
                Microsoft.UI.Xaml.Controls.Canvas.SetTop(DragDemoCursor, startY + currentH);

                // Frame pacing depends on Task.Delay resolution, so the grow phase takes at least
                // 2.4 s and often longer.
                await Task.Delay(frameMs);
            }

            // Only a demo that was not cancelled pauses 400 ms, fades out over 300 ms and logs
            // completion.
            if (_showDragDemo)
            {
                await Task.Delay(400);
                var overlayFadeOut = new Storyboard();
                var overlayFadeAnim = new DoubleAnimation
                {
                    From = 1, To = 0,
                    Duration = new Duration(TimeSpan.FromMilliseconds(300)),
                    EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
                };
                Storyboard.SetTarget(overlayFadeAnim, DragDemoOverlay);
                Storyboard.SetTargetProperty(overlayFadeAnim, "Opacity");
                overlayFadeOut.Children.Add(overlayFadeAnim);
                var fadeTcs = new TaskCompletionSource<bool>();
                overlayFadeOut.Completed += (s, e) => fadeTcs.SetResult(true);
                overlayFadeOut.Begin();
                await fadeTcs.Task;
                AppendAction(ActionType.OnboardingPresetDragDemoCompleted);
            }
        }
        catch (Exception)
        {
        }

        // Runs after completion, cancellation or a swallowed exception alike, so the overlay is
        // hidden and the flag is cleared in every case.
        DragDemoOverlay.Visibility = Visibility.Collapsed;
        _showDragDemo = false;

        // If the user has moved past step 1 or a validation error is showing, the instruction
        // border is restored and the subtitle indicator is skipped.
        if (_presetInstructionStep != 1 || PresetValidationErrorBorder.Visibility == Visibility.Visible)
        {
            PresetInstructionBorder.Opacity = 1;
            return;
        }

        _showSubtitleIndicator = true;
        SubtitleIndicatorRectangle.Visibility = Visibility.Visible;

        await Task.Delay(500);
        // The step is checked again because it may change during the 500 ms wait.
        if (_presetInstructionStep != 1) return;

        // The flag cleared at the start of the method is turned back on before
        // UpdatePresetsInstructionStep runs. The tip fade-in is not awaited.
        _showSelectAreaInstruction = true;
        UpdatePresetsInstructionStep();
        var tipFadeIn = new Storyboard();
        var tipFadeInAnim = new DoubleAnimation
        {
            From = 0, To = 1,
            Duration = new Duration(TimeSpan.FromMilliseconds(300)),
            EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseInOut }
        };
        Storyboard.SetTarget(tipFadeInAnim, PresetInstructionBorder);
        Storyboard.SetTargetProperty(tipFadeInAnim, "Opacity");
        tipFadeIn.Children.Add(tipFadeInAnim);
        tipFadeIn.Begin();

    }

    /// <summary>
    /// Arms a one-shot 10 s timer. If the validation error is still visible when it fires, an arrow
    /// icon is added under the instructions and a 16 ms repeating timer bobs it up and down.
    /// Calling StopNudgeArrow first prevents duplicate timers or icons when this is called again.
    /// </summary>
    private void StartNudgeArrowTimer()
    {
        StopNudgeArrow();

        _nudgeDelayTimer = DispatcherQueue.CreateTimer();
        _nudgeDelayTimer.Interval = TimeSpan.FromSeconds(10);
        _nudgeDelayTimer.IsRepeating = false;
        _nudgeDelayTimer.Tick += (_, _) =>
        {
            // If the error has gone by then, nothing is shown, and since the delay timer does not
            // repeat, there is no later retry.
            if (PresetValidationErrorBorder.Visibility != Visibility.Visible) return;

            _nudgeArrowTransform = new TranslateTransform();

            _nudgeArrowIcon = new FontIcon
            {
                Glyph = "\uE70E",
                FontSize = 20,
                Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 120, 212)),
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin = new Thickness(0, 4, 0, 0),
                RenderTransform = _nudgeArrowTransform
            };
            PresetInstructionPanel.Children.Add(_nudgeArrowIcon);
            AppendAction(ActionType.OnboardingPresetCreateButtonNudgeShown);

            _nudgeArrowTimer = DispatcherQueue.CreateTimer();
            _nudgeArrowTimer.Interval = TimeSpan.FromMilliseconds(16);
            _nudgeArrowTimer.IsRepeating = true;
            // The phase comes from elapsed wall-clock time rather than a tick count, so late ticks
            // do not slow the motion.
            var startTime = DateTime.UtcNow;

            _nudgeArrowTimer.Tick += (_, _) =>
            {
                double elapsed = (DateTime.UtcNow - startTime).TotalMilliseconds;
                // The period is 1200 ms and the amplitude is 5 px: at 300 ms the phase is π/2 and
                // Y = 5, and at 900 ms Y = -5.
                double phase = (elapsed % 1200) / 1200.0 * 2 * Math.PI;
                _nudgeArrowTransform.Y = Math.Sin(phase) * 5;
            };
            _nudgeArrowTimer.Start();
        };
        _nudgeDelayTimer.Start();
    }

    /// <summary>
    /// Each piece is checked for null, so calling this when nothing is running does nothing.
    /// Nulling the fields lets the next StartNudgeArrowTimer begin from a clean state.
    /// </summary>
    private void StopNudgeArrow()
    {
        if (_nudgeDelayTimer != null)
        {
            _nudgeDelayTimer.Stop();
            _nudgeDelayTimer = null;
        }
        if (_nudgeArrowTimer != null)
        {
            _nudgeArrowTimer.Stop();
            _nudgeArrowTimer = null;
        }
        if (_nudgeArrowIcon != null)
        {
            // Removal is skipped if the icon has already left the panel.
            if (PresetInstructionPanel.Children.Contains(_nudgeArrowIcon))
                PresetInstructionPanel.Children.Remove(_nudgeArrowIcon);
            _nudgeArrowIcon = null;
            _nudgeArrowTransform = null;
        }
    }

        /// <summary>
        /// Unsubscribes both playback handlers from the current player's session. It returns early
        /// when there is no player and swallows any exception raised while reaching the session.
        /// </summary>
        private void DetachPresetPlayerEvents()
    {
        if (_mediaPlayer == null) return;
        try
        {
            _mediaPlayer.PlaybackSession.PositionChanged -= MediaPlayer_PositionChanged;
            _mediaPlayer.PlaybackSession.PlaybackStateChanged -= MediaPlayer_PlaybackStateChanged;
        }
        catch { }
    }

    private void MediaPlayer_PlaybackStateChanged(MediaPlaybackSession sender, object args)
    {
        // Only forwards the session's current state, and ObservePlaybackState decides what to do
        // with it.
        ObservePlaybackState(sender.PlaybackState);
    }
}
