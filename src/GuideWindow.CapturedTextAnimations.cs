/*
 * Runs the animated transitions of a guide window's text-capture step. It fades the keyboard hint
 * in, cross-fades the instruction between a plain text block and a styled shortcut panel, fades
 * the example image in and then refreshes its cached screen rectangle, and fades the step's
 * content out before the action buttons appear. Storyboard Completed events are wrapped in
 * TaskCompletionSource tasks so callers can await each fade before the next. ShowRegionOverlay
 * depends on the cached image rectangle being set and turns a configured frame's fractions into
 * pixels for an external overlay process. TryAnotherExample_Click moves to the next sample
 * sentence and replays the selection step's fade-in, demo and auto-select timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.IO;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using System.Linq;
using Messages;

namespace Syviria
{
    public sealed partial class GuideWindow : Window
    {
        /// <summary>
        /// Fades the keyboard visualization from transparent to opaque while scaling it from 95% to
        /// full size, all over 400 ms with an ease-out curve. Does nothing unless the element is
        /// already visible.
        /// </summary>
        void AnimateKeyboardFadeIn()
        {
            if (CaptureKeyboardVisualization.Visibility != Visibility.Visible)
                return;

            try
            {
                // Opacity is forced to 0 before the storyboard starts, so the element cannot show
                // at full opacity for a frame first.
                CaptureKeyboardVisualization.Opacity = 0;
                var animation = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
                };
                var storyboard = new Storyboard();
                storyboard.Children.Add(animation);
                Storyboard.SetTarget(animation, CaptureKeyboardVisualization);
                Storyboard.SetTargetProperty(animation, "Opacity");

                var scaleAnimX = new DoubleAnimation
                {
                    From = 0.95,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
                };
                var scaleAnimY = new DoubleAnimation
                {
                    From = 0.95,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
                };
                // Any existing render transform is replaced by a new ScaleTransform so the
                // ScaleX/ScaleY property paths below resolve. The centre origin makes the scale
                // grow from the middle instead of the top-left corner.
                CaptureKeyboardVisualization.RenderTransform = new ScaleTransform();
                CaptureKeyboardVisualization.RenderTransformOrigin = new Windows.Foundation.Point(0.5, 0.5);
                storyboard.Children.Add(scaleAnimX);
                storyboard.Children.Add(scaleAnimY);
                Storyboard.SetTarget(scaleAnimX, CaptureKeyboardVisualization);
                Storyboard.SetTarget(scaleAnimY, CaptureKeyboardVisualization);
                Storyboard.SetTargetProperty(scaleAnimX, "(UIElement.RenderTransform).(ScaleTransform.ScaleX)");
                Storyboard.SetTargetProperty(scaleAnimY, "(UIElement.RenderTransform).(ScaleTransform.ScaleY)");

                storyboard.Begin();
            }
            catch (Exception)
            {
                // If building or starting the storyboard throws, the element is made fully opaque
                // so it is not left invisible at the opacity of 0 set above.
                CaptureKeyboardVisualization.Opacity = 1;
            }
        }

        /// <summary>
        /// Cross-fades the capture instruction: 200 ms fade-out of whichever element is showing, a
        /// content swap, then a 200 ms fade-in. The method's task finishes once the fade-in starts,
        /// not when it ends.
        /// </summary>
        async Task AnimateCaptureTextTransition(string newText)
        {
            // The styled panel is used only for text containing the exact phrase "Press Alt + " or
            // "Press Ctrl + " followed by the semicolon key label, e.g. "Press Ctrl + ; to start
            // capture".
            bool showStyledShortcut = newText.Contains("Press Alt + " + App.SemicolonKeyLabel) || newText.Contains("Press Ctrl + " + App.SemicolonKeyLabel);
            // If the plain text block is not visible, the styled panel is taken to be the one on
            // screen and is faded out.
            var fadeOutElement = CaptureInstructionText.Visibility != Visibility.Visible ? (FrameworkElement)StyledCaptureInstructionPanel : CaptureInstructionText;
            var fadeInElement = showStyledShortcut ? (FrameworkElement)StyledCaptureInstructionPanel : CaptureInstructionText;

            // Skips the transition only when the plain text stays in place with unchanged text. A
            // styled-to-styled change always re-animates.
            if (fadeOutElement == fadeInElement && !showStyledShortcut && CaptureInstructionText.Text == newText)
            {
                return;
            }

            try
            {
                var fadeOutStoryboard = new Storyboard();
                var fadeOutAnimation = new DoubleAnimation
                {
                    From = 1,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromMilliseconds(200)),
                    EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseIn, Exponent = 4 }
                };
                Storyboard.SetTarget(fadeOutAnimation, fadeOutElement);
                Storyboard.SetTargetProperty(fadeOutAnimation, "Opacity");
                fadeOutStoryboard.Children.Add(fadeOutAnimation);

                // Turns the Completed event into an awaitable task, so the content swap waits for
                // the whole fade-out.
                var fadeOutCompleted = new TaskCompletionSource<bool>();
                fadeOutStoryboard.Completed += (s, e) => fadeOutCompleted.SetResult(true);
                fadeOutStoryboard.Begin();

                await fadeOutCompleted.Task;

                // Opacity is pinned to 0 before Stop removes the animation, so the element does
                // not jump back to the value it held before the fade.
                fadeOutElement.Opacity = 0;
                fadeOutStoryboard.Stop();
                fadeOutElement.Visibility = Visibility.Collapsed;

                if (showStyledShortcut)
                {
                    // The key name goes into the TextBlock inside the panel's first Border child.
                    // If there is no such Border or TextBlock, the label is left unchanged.
                    var innerContent = StyledCaptureInstructionPanel.Children.OfType<Border>().FirstOrDefault()?.Child as TextBlock;
                    if (innerContent != null)
                    {
                        // "Ctrl" is chosen whenever the text contains "Ctrl" anywhere; every other
                        // styled case shows "Alt".
                        innerContent.Text = newText.Contains("Ctrl") ? "Ctrl" : "Alt";
                    }
                    // The suffix message is picked by whether the instruction mentions "again to
                    // close" and is looked up by message key.
                    if (newText.Contains("again to close"))
                    {
                        StyledCaptureInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressAgainToCloseAnalysisWindowAfterCommand, "again to close the analysis");
                    }
                    else
                    {
                        StyledCaptureInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressToAnalyzeCapturedTextAfterCommand, "to start capture");
                    }
                    // The incoming element is set transparent before it becomes visible, so the
                    // fade-in starts from nothing.
                    fadeInElement.Opacity = 0;
                    StyledCaptureInstructionPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    CaptureInstructionText.Text = newText;
                    fadeInElement.Opacity = 0;
                    CaptureInstructionText.Visibility = Visibility.Visible;
                }

                var fadeInStoryboard = new Storyboard();
                var fadeInAnimation = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(200)),
                    EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseOut, Exponent = 4 }
                };
                Storyboard.SetTarget(fadeInAnimation, fadeInElement);
                Storyboard.SetTargetProperty(fadeInAnimation, "Opacity");
                fadeInStoryboard.Children.Add(fadeInAnimation);

                // This local is the one the Completed handler below uses to pin the end state.
                var capturedFadeInElement = fadeInElement;
                // This handler is not awaited. It pins opacity to 1 before Stop so the element
                // stays visible once the animation is removed.
                fadeInStoryboard.Completed += (s, e) =>
                {
                    capturedFadeInElement.Opacity = 1;
                    fadeInStoryboard.Stop();
                };

                fadeInStoryboard.Begin();
            }
            catch (Exception)
            {
                // Fallback if any animation step throws: jump straight to the final state, with
                // the right element visible at full opacity and the other collapsed.
                if (showStyledShortcut)
                {
                    CaptureInstructionText.Visibility = Visibility.Collapsed;
                    StyledCaptureInstructionPanel.Visibility = Visibility.Visible;
                    StyledCaptureInstructionPanel.Opacity = 1;
                    var innerContent = StyledCaptureInstructionPanel.Children.OfType<Border>().FirstOrDefault()?.Child as TextBlock;
                    if (innerContent != null)
                    {
                        innerContent.Text = newText.Contains("Ctrl") ? "Ctrl" : "Alt";
                    }
                }
                else
                {
                    StyledCaptureInstructionPanel.Visibility = Visibility.Collapsed;
                    CaptureInstructionText.Visibility = Visibility.Visible;
                    CaptureInstructionText.Text = newText;
                    CaptureInstructionText.Opacity = 1;
                }
            }
        }

        /// <summary>
        /// Fades the example image container in over 600 ms. Only after the fade ends does it
        /// refresh the cached image rectangle that ShowRegionOverlay reads.
        /// </summary>
        async Task FadeInCaptureImage()
        {
            CaptureExampleImageContainer.Opacity = 0;
            CaptureExampleImageContainer.Visibility = Visibility.Visible;

            var fadeInStoryboard = new Storyboard();
            var fadeInAnimation = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.FromMilliseconds(600)),
                EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseOut, Exponent = 3 }
            };
            Storyboard.SetTarget(fadeInAnimation, CaptureExampleImageContainer);
            Storyboard.SetTargetProperty(fadeInAnimation, "Opacity");
            fadeInStoryboard.Children.Add(fadeInAnimation);

            var fadeInCompleted = new TaskCompletionSource<bool>();
            fadeInStoryboard.Completed += (s, e) => fadeInCompleted.SetResult(true);
            fadeInStoryboard.Begin();

            await fadeInCompleted.Task;
            UpdateCachedImageScreenRect();
        }

        /// <summary>
        /// Converts the configured frame for the current image into screen pixels and launches an
        /// external overlay process with them.
        /// </summary>
        public void ShowRegionOverlay()
        {
            // Nothing can be placed until the cached image rectangle has a positive width and
            // height.
            if (_cachedImageW <= 0 || _cachedImageH <= 0)
                return;

            var imgList = GetEffectiveImages();
            if (_currentImageIndex >= imgList.Count) return;
            var imageName = Path.GetFileNameWithoutExtension(imgList[_currentImageIndex]);
            // The frame is matched by file name without extension, e.g. "step2.png" looks up the
            // frame named "step2".
            var region = ConfigManager.Shared.Config.Frames.FirstOrDefault(r => r.Name == imageName);
            if (region == null) return;

            double imgLeft = _cachedImageX, imgTop = _cachedImageY;
            double imgW = _cachedImageW, imgH = _cachedImageH;
            // Horizontal offset example: imgLeft 100, Pitch 0.25, imgW 800 gives rx = 100 + 200 =
            // 300. The int casts truncate any fraction.
            int rx = (int)(imgLeft + region.Pitch * imgW);
            // A Weight below 0.01 counts as 1.0. With imgTop 50, Speed 0.5 and imgH 400, Weight 0
            // gives ry 250, while Weight 0.5 gives ry 150.
            float effVScalePercentage = region.Weight < 0.01f ? 1.0f : region.Weight;
            int ry = (int)(imgTop + region.Speed * effVScalePercentage * imgH);
            int rw = (int)(region.Roll * imgW);
            int rh = (int)(region.Yaw * imgH);

            DebugLog.Log($"[Guide] ShowRegionOverlay: image=({imageName}) " +
                $"frame=({imgLeft:F0},{imgTop:F0},{imgW:F0},{imgH:F0}) " +
                $"region=({rx},{ry},{rw},{rh}) " +
                $"percentages=(h={region.Pitch:F4},v={region.Speed:F4},w={region.Roll:F4},h={region.Yaw:F4})");

            // Frames that come out with zero or negative size after truncation launch no overlay.
            if (rw <= 0 || rh <= 0)
                return;

            try
            {
                // Overlay.exe is looked up in the application's base directory and given x, y,
                // width and height as space-separated integers. The process is not waited on, and
                // a launch failure is only logged.
                string overlayExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Overlay.exe");
                Process.Start(new ProcessStartInfo
                {
                    FileName = overlayExe,
                    Arguments = $"{rx} {ry} {rw} {rh}",
                    UseShellExecute = false,
                    CreateNoWindow = true
                });
            }
            catch (Exception ex)
            {
                DebugLog.Log("[Guide] Failed to launch region overlay: " + ex.Message);
            }
        }

        /// <summary>
        /// Fades out whichever of the instruction border and example image are visible, together
        /// over 400 ms. Afterwards both are made transparent and collapsed, whether or not each one
        /// was animated.
        /// </summary>
        async Task FadeOutCapturedTextContent()
        {
            var fadeOutStoryboard = new Storyboard();
            var elementsToFade = new List<FrameworkElement>
            {
                CaptureInstructionBorder,
                CaptureExampleImageContainer
            };

            // Collapsed elements are left out, so they are not given a visible 1-to-0 fade.
            foreach (var element in elementsToFade.Where(e => e.Visibility == Visibility.Visible))
            {
                var fadeOutAnimation = new DoubleAnimation
                {
                    From = 1,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseIn, Exponent = 3 }
                };
                Storyboard.SetTarget(fadeOutAnimation, element);
                Storyboard.SetTargetProperty(fadeOutAnimation, "Opacity");
                fadeOutStoryboard.Children.Add(fadeOutAnimation);
            }

            var fadeOutCompleted = new TaskCompletionSource<bool>();
            fadeOutStoryboard.Completed += (s, e) => fadeOutCompleted.SetResult(true);
            fadeOutStoryboard.Begin();

            await fadeOutCompleted.Task;

            // Opacity is set before Stop so the elements do not flash back to full opacity once
            // the animations are removed.
            CaptureInstructionBorder.Opacity = 0;
            CaptureExampleImageContainer.Opacity = 0;
            fadeOutStoryboard.Stop();

            CaptureInstructionBorder.Visibility = Visibility.Collapsed;
            CaptureExampleImageContainer.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the flag for showing the action buttons, then picks which buttons to show from the
        /// position in the image list.
        /// </summary>
        async Task FadeInCaptureActionButtons()
        {
            _isShowingCapturedTextActionButtons = true;
            var imageList = GetEffectiveImages();
            // Only Continue is offered for an empty list or the last image. With 3 images, index 2
            // meets 2 >= 2, while index 1 shows the try-another button instead.
            bool showOnlyContinue = imageList.Count <= 0 || _currentImageIndex >= imageList.Count - 1;
            if (showOnlyContinue)
            {
                TryCaptureAnotherExampleButton.Visibility = Visibility.Collapsed;
                CapturedTextFeatureAnywhereText.Opacity = 0;
                ContinueFromCapturedTextButton.Opacity = 0;
                CapturedTextFeatureAnywhereText.Visibility = Visibility.Visible;
                ContinueFromCapturedTextButton.Visibility = Visibility.Visible;
                CaptureActionButtonPanel.Visibility = Visibility.Visible;
                // The delay starts right after the text's 500 ms fade begins, so the Continue
                // button starts fading in about 1.9 s after the text does.
                AnimateElementOpacity(CapturedTextFeatureAnywhereText, 0, 1, 500);
                await Task.Delay(1900);
                AnimateElementOpacity(ContinueFromCapturedTextButton, 0, 1, 500);
            }
            else
            {
                TryCaptureAnotherExampleButton.Opacity = 0;
                TryCaptureAnotherExampleButton.Visibility = Visibility.Visible;
                ContinueFromCapturedTextButton.Visibility = Visibility.Collapsed;
                CaptureActionButtonPanel.Visibility = Visibility.Visible;
                AnimateElementOpacity(TryCaptureAnotherExampleButton, 0, 1, 400);
            }
        }

        /// <summary>
        /// Shows the sample sentence at the current index. Past the end of the list it falls back
        /// to a "Sample text in" line with the localized language name.
        /// </summary>
        void UpdateSampleText()
        {
            var sentences = GetSampleSentences(_selectedLanguage);
            if (_currentSentenceIndex < sentences.Count)
            {
                SampleTextBox.Text = sentences[_currentSentenceIndex];
            }
            else
            {
                SampleTextBox.Text = "Sample text in " + LocalizationManager.Shared.LocLanguage(_selectedLanguage, false, false);
            }
        }

        /// <summary>
        /// Async void click handler that advances to the next sample sentence and rebuilds the
        /// selection step with a staggered fade-in.
        /// </summary>
        async void TryAnotherExample_Click(object sender, RoutedEventArgs e)
        {
            // The logged value equals the index after the increment below, i.e. the sentence about
            // to be shown.
            AppendAction(ActionType.TryAnotherExampleSelectedText, _currentSentenceIndex + 1);

            _currentSentenceIndex++;
            // Both flags are cleared so the selection demo and the analysis can run again for the
            // new sentence.
            _fullSelectionInstructionShown = false;
            _analysisShownForCurrentExample = false;
            var sentences = GetSampleSentences(_selectedLanguage);
            if (_currentSentenceIndex < sentences.Count)
            {
                SelectedTextFeatureAnywhereText.Visibility = Visibility.Collapsed;
                ActionButtonPanel.Visibility = Visibility.Collapsed;
                InstructionBorder.Visibility = Visibility.Visible;
                SampleTextBorder.Visibility = Visibility.Visible;

                // Both borders are made visible at opacity 0 so the storyboard below can fade them
                // in from nothing.
                InstructionBorder.Opacity = 0;
                SampleTextBorder.Opacity = 0;

                UpdateSampleText();

                InstructionText.Text = LocalizationManager.Shared.Loc(MessageKey.SelectTheTextBelow, "Select the text below");
                InstructionText.Visibility = Visibility.Visible;
                InstructionText.Opacity = 1;

                StyledInstructionPanel.Visibility = Visibility.Collapsed;
                StyledInstructionPanel.Opacity = 0;

                KeyboardVisualization.Visibility = Visibility.Collapsed;
                SelectedTextCommandTip.Visibility = Visibility.Collapsed;

                // Create fade in animation for Step 1 content with delay
                var fadeInStoryboard = new Storyboard();
                var instructionFadeIn = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseOut, Exponent = 3 }
                };
                Storyboard.SetTarget(instructionFadeIn, InstructionBorder);
                Storyboard.SetTargetProperty(instructionFadeIn, "Opacity");
                fadeInStoryboard.Children.Add(instructionFadeIn);

                // The sample box starts 100 ms after the instruction, so the pair finishes at 500
                // ms with a slight stagger.
                var sampleFadeIn = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    BeginTime = TimeSpan.FromMilliseconds(100),
                    EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseOut, Exponent = 3 }
                };
                Storyboard.SetTarget(sampleFadeIn, SampleTextBorder);
                Storyboard.SetTargetProperty(sampleFadeIn, "Opacity");
                fadeInStoryboard.Children.Add(sampleFadeIn);

                // Waits 2 s after the fade-in. The step is rechecked because the user may have
                // moved on during the wait. The auto-select timer starts whether or not the demo
                // played.
                fadeInStoryboard.Completed += async (s2, e2) =>
                {
                    await Task.Delay(2000);
                    if (_currentStep == 1 && !_fullSelectionInstructionShown)
                    {
                        await PlayTextSelectDemoAnimation();
                    }
                    StartAutoSelectTimer();
                };
                fadeInStoryboard.Begin();
            }
            else
            {
                // No more sentences, just keep continue button
                TryAnotherExampleButton.Visibility = Visibility.Collapsed;
                // Once the sentences run out, only Continue is offered and the index stays past
                // the end.
                ContinueFromSelectedTextButton.Visibility = Visibility.Visible;
            }
        }

    }
}
