/*
 * Runs the opening animations and the text-selection step of the guide window.
 * InitializeSelectedTextStep resets the step's flags and starts AnimateSelectedTextEntrance
 * without awaiting it. That method reveals the header, subheader and content in stages, then plays
 * a simulated mouse selection over the sample text and starts the auto-select timer. The timer
 * loop, SampleTextBox_SelectionChanged and the demo coordinate through `_currentStep`,
 * `_fullSelectionInstructionShown`, `_analysisShownForCurrentExample` and two cancellation
 * sources, and each re-checks them after every await. Selecting text swaps the instruction for the
 * Alt-key prompt and shows the keyboard visualization; clearing the selection reverses this and
 * restarts the timer.
 */
using Messages;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Shapes;
using System;
using System.Threading.Tasks;
using Windows.UI;
using static Syviria.SettingsWindow;

namespace Syviria;

public sealed partial class GuideWindow
{
    /// <summary>
    /// Makes a language card fade in, grow from 80% to full size and slide 30 px in from the left,
    /// all over 800 ms. The scale and translate property paths expect the container's
    /// RenderTransform to already be a CompositeTransform, because the storyboard does not create
    /// one.
    /// </summary>
    private void AnimateLanguageCard(GridViewItem container)
    {
        var storyboard = new Storyboard();

        // One easing instance is shared by all four animations so they stay in step. An exponent
        // of 4 with EaseOut puts most of the motion in the first part of the 800 ms.
        var easing = new ExponentialEase
        {
            EasingMode = EasingMode.EaseOut,
            Exponent = 4
        };

        var fadeInAnimation = new DoubleAnimation
        {
            From = 0,
            To = 1,
            Duration = new Duration(TimeSpan.FromMilliseconds(800)),
            EasingFunction = easing
        };
        Storyboard.SetTarget(fadeInAnimation, container);
        Storyboard.SetTargetProperty(fadeInAnimation, "Opacity");
        storyboard.Children.Add(fadeInAnimation);

        var scaleXAnimation = new DoubleAnimation
        {
            From = 0.8,
            To = 1.0,
            Duration = new Duration(TimeSpan.FromMilliseconds(800)),
            EasingFunction = easing
        };
        Storyboard.SetTarget(scaleXAnimation, container);
        Storyboard.SetTargetProperty(scaleXAnimation, "(UIElement.RenderTransform).(CompositeTransform.ScaleX)");
        storyboard.Children.Add(scaleXAnimation);

        var scaleYAnimation = new DoubleAnimation
        {
            From = 0.8,
            To = 1.0,
            Duration = new Duration(TimeSpan.FromMilliseconds(800)),
            EasingFunction = easing
        };
        Storyboard.SetTarget(scaleYAnimation, container);
        Storyboard.SetTargetProperty(scaleYAnimation, "(UIElement.RenderTransform).(CompositeTransform.ScaleY)");
        storyboard.Children.Add(scaleYAnimation);

        var translateXAnimation = new DoubleAnimation
        {
            From = -30,
            To = 0,
            Duration = new Duration(TimeSpan.FromMilliseconds(800)),
            EasingFunction = easing
        };
        Storyboard.SetTarget(translateXAnimation, container);
        Storyboard.SetTargetProperty(translateXAnimation, "(UIElement.RenderTransform).(CompositeTransform.TranslateX)");
        storyboard.Children.Add(translateXAnimation);

        storyboard.Begin();
    }

    private void InitializeSelectedTextStep()
    {
        // Resets the sentence index and every step flag, so re-entering the step starts from the
        // first sentence with no prompt or analysis state left over.
        _currentSentenceIndex = 0;
        _fullSelectionInstructionShown = false;
        _analysisShownForCurrentExample = false;
        _fadingOutSelectedTextContent = false;
        
        UpdateSampleText();
        InstructionText.Text = LocalizationManager.Shared.Loc(MessageKey.SelectTheTextBelow, "Select the text below");
        InstructionText.Visibility = Visibility.Visible;
        InstructionText.Opacity = 1;
        
        // Hides the panels that later stages reveal, such as the Alt-key prompt and the keyboard
        // visualization, so only the plain instruction and the sample text remain.
        StyledInstructionPanel.Visibility = Visibility.Collapsed;
        SelectedTextFeatureAnywhereText.Visibility = Visibility.Collapsed;
        ActionButtonPanel.Visibility = Visibility.Collapsed;
        KeyboardVisualization.Visibility = Visibility.Collapsed;
        SelectedTextCommandTip.Visibility = Visibility.Collapsed;
        
        TryAnotherExampleButton.Content = LocalizationManager.Shared.Loc(MessageKey.TryAnotherExample, "Try Another Example");
        ContinueFromSelectedTextButton.Content = LocalizationManager.Shared.Loc(MessageKey.ContinueButtonText, "Continue");
        
        InstructionBorder.Visibility = Visibility.Visible;
        SampleTextBorder.Visibility = Visibility.Visible;

        // Not awaited; the entrance method catches its own exceptions and falls back to showing
        // the content.
        _ = AnimateSelectedTextEntrance();
    }

    /// <summary>
    /// Reveals the step on a fixed timeline. It waits 1200 ms, then fades in the icon and header
    /// over 800 ms. At 3100 ms it fades in the subheader and divider over 1200 ms, and at 5300 ms
    /// the instruction and sample borders over 800 ms. About 2000 ms after that fade ends, it plays
    /// the selection demo and starts the auto-select timer.
    /// </summary>
    private async Task AnimateSelectedTextEntrance()
    {
        try
        {
            var iconElement = AnalyzeSelectedTextView.FindName("AnalyzeSelectedTextIcon") as Image;
            var headerPanel = AnalyzeSelectedTextView.FindName("AnalyzeSelectedTextHeader") as TextBlock;
            var subheaderPanel = AnalyzeSelectedTextView.FindName("AnalyzeSelectedTextSubheader") as TextBlock;
            var dividerElement = AnalyzeSelectedTextView.FindName("AnalyzeSelectedTextDivider") as Border;
            
            // Without the header or subheader there is nothing to stage, so the content is shown
            // at once. The demo and the auto-select timer are then never started from here.
            if (headerPanel == null || subheaderPanel == null)
            {
                InstructionBorder.Opacity = 1;
                SampleTextBorder.Opacity = 1;
                return;
            }
            
            // Sets opacity to zero before the first delay so none of these elements is visible
            // while the delay runs.
            if (iconElement != null) { iconElement.Opacity = 0; }
            headerPanel.Opacity = 0;
            subheaderPanel.Opacity = 0;
            if (dividerElement != null) { dividerElement.Opacity = 0; }
            
            InstructionBorder.Opacity = 0;
            SampleTextBorder.Opacity = 0;
            
            await Task.Delay(1200);
            
            var headerStoryboard = new Storyboard();
            
            if (iconElement != null)
            {
                var iconFade = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(800)),
                    EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
                };
                Storyboard.SetTarget(iconFade, iconElement);
                Storyboard.SetTargetProperty(iconFade, "Opacity");
                headerStoryboard.Children.Add(iconFade);
            }
            
            var headerFade = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.FromMilliseconds(800)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(headerFade, headerPanel);
            Storyboard.SetTargetProperty(headerFade, "Opacity");
            headerStoryboard.Children.Add(headerFade);
            
            headerStoryboard.Begin();
            
            await Task.Delay(1900);
            
            var bodyStoryboard = new Storyboard();
            
            // The subheader ends at half opacity rather than 1, so it stays dimmer than the
            // header.
            var subheaderFade = new DoubleAnimation
            {
                From = 0,
                To = 0.5,
                Duration = new Duration(TimeSpan.FromMilliseconds(1200)),
                EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(subheaderFade, subheaderPanel);
            Storyboard.SetTargetProperty(subheaderFade, "Opacity");
            bodyStoryboard.Children.Add(subheaderFade);
            
            if (dividerElement != null)
            {
                var dividerFade = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(1200)),
                    EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
                };
                Storyboard.SetTarget(dividerFade, dividerElement);
                Storyboard.SetTargetProperty(dividerFade, "Opacity");
                bodyStoryboard.Children.Add(dividerFade);
            }
            
            bodyStoryboard.Begin();
            
            await Task.Delay(2200);
            
            var contentStoryboard = new Storyboard();
            
            var instructionFade = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.FromMilliseconds(800)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(instructionFade, InstructionBorder);
            Storyboard.SetTargetProperty(instructionFade, "Opacity");
            contentStoryboard.Children.Add(instructionFade);

            var sampleTextFade = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.FromMilliseconds(800)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(sampleTextFade, SampleTextBorder);
            Storyboard.SetTargetProperty(sampleTextFade, "Opacity");
            contentStoryboard.Children.Add(sampleTextFade);

            // Sets the final opacity as a local value before Stop(), because stopping a storyboard
            // returns animated properties to their base values. Setting them first keeps both
            // borders visible instead of letting them fall back to 0.
            contentStoryboard.Completed += async (s, e) =>
            {
                InstructionBorder.Opacity = 1;
                SampleTextBorder.Opacity = 1;
                
                contentStoryboard.Stop();

                await Task.Delay(2000);

                // Skips the demo if the step has changed or the user has already selected the
                // whole text during the wait.
                if (_currentStep == 1 && !_fullSelectionInstructionShown)
                {
                    await PlayTextSelectDemoAnimation();
                }

                // Starts the timer whether or not the demo ran.
                StartAutoSelectTimer();
            };
            
            contentStoryboard.Begin();
        }
        catch (Exception)
        {
            // On any failure both borders are forced visible, so the step is never left blank.
            InstructionBorder.Opacity = 1;
            SampleTextBorder.Opacity = 1;
        }
    }

    /// <summary>
    /// Plays a cursor-selection animation that slowly highlights the sample text,
    /// mimicking the user highlighting text with the mouse to teach them about selection.
    /// </summary>
    private async Task PlayTextSelectDemoAnimation()
    {
        try
        {
            // Falls back to fixed widths before layout has run. For example, a 600 px border and a
            // 560 px text box give an xOffset of 20, edges at 14 and 586, and a highlight width of
            // 572.
            double textBlockWidth = SampleTextBorder.ActualWidth > 0 ? SampleTextBorder.ActualWidth : 600;
            double textWidth = SampleTextBox.ActualWidth > 0 ? SampleTextBox.ActualWidth : textBlockWidth - 40;
            double xOffset = (textBlockWidth - textWidth) / 2.0;

            double leftEdge = xOffset - 6;
            double rightEdge = xOffset + textWidth + 6;
            double highlightWidth = rightEdge - leftEdge;

            // In right-to-left layouts the selection grows from the right edge toward the left.
            bool isRtl = IsRtl;
            double startX = isRtl ? rightEdge : leftEdge;

            double cursorWidth = 8.0;

            TextSelectDemoHighlight.Width = 0;
            Canvas.SetLeft(TextSelectDemoHighlight, isRtl ? rightEdge : leftEdge);
            // Centres the 8 px cursor on the start point by shifting it left by 4 px.
            Canvas.SetLeft(TextSelectDemoCursor, startX - cursorWidth / 2.0);
            TextSelectDemoOverlay.Visibility = Visibility.Visible;
            TextSelectDemoOverlay.Opacity = 1;

            await Task.Delay(1500);

            // The user may select text or leave the step during the 1500 ms pause, so the state is
            // checked again before the sweep starts.
            if (_currentStep != 1 || _fullSelectionInstructionShown)
            {
                TextSelectDemoOverlay.Visibility = Visibility.Collapsed;
                return;
            }

            const int durationMs = 2000;
            const int frameMs = 16;
            // 2000 / 16 gives 125 frames. The loop runs 126 times (i = 0..125), so the last frame
            // reaches t = 1 and the full width.
            int totalFrames = durationMs / frameMs;

            for (int i = 0; i <= totalFrames; i++)
            {
                if (_currentStep != 1 || _fullSelectionInstructionShown) { break; }

                double linearT = (double)i / totalFrames;
                // Quadratic ease-in-out. For example, t = 0.25 gives 0.125 and t = 0.75 gives 1 −
                // 0.5² / 2 = 0.875, so the sweep starts slowly, speeds up and then slows at the
                // end.
                double easedT = linearT < 0.5
                    ? 2 * linearT * linearT
                    : 1 - Math.Pow(-2 * linearT + 2, 2) / 2;

                double currentWidth = highlightWidth * easedT;
                // Keeps the width at 1 px or more, so the rectangle exists from the first frame,
                // when the eased width is 0.
                TextSelectDemoHighlight.Width = Math.Max(currentWidth, 1);

                // In RTL the left position moves left as the width grows, which keeps the right
                // edge fixed. In LTR the left edge is already fixed, so only the cursor moves.
                if (isRtl)
                {
                    Canvas.SetLeft(TextSelectDemoHighlight, rightEdge - currentWidth);
                    Canvas.SetLeft(TextSelectDemoCursor, rightEdge - currentWidth - cursorWidth / 2.0);
                }
                else
                {
                    Canvas.SetLeft(TextSelectDemoCursor, (leftEdge + currentWidth) - cursorWidth / 2.0);
                }

                await Task.Delay(frameMs);
            }

            // Fades the overlay out only when the sweep was not cut short. When it was
            // interrupted, the overlay is simply collapsed below.
            if (_currentStep == 1 && !_fullSelectionInstructionShown)
            {
                await Task.Delay(500);

                var fadeOut = new Storyboard();
                var overlayFade = new DoubleAnimation
                {
                    From = 1, To = 0,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
                };
                Storyboard.SetTarget(overlayFade, TextSelectDemoOverlay);
                Storyboard.SetTargetProperty(overlayFade, "Opacity");
                fadeOut.Children.Add(overlayFade);

                // Turns the storyboard's Completed event into an awaitable task, so the method
                // returns only after the fade has ended.
                var tcs = new TaskCompletionSource<bool>();
                fadeOut.Completed += (s, e) => tcs.SetResult(true);
                fadeOut.Begin();
                await tcs.Task;
            }
        }
        catch (Exception)
        {
        }
        // Runs whether the sweep finished, broke early or threw, so the overlay never stays over
        // the text box.
        TextSelectDemoOverlay.Visibility = Visibility.Collapsed;
    }

    private void StartAutoSelectTimer()
    {
        // Cancels any pending chain so only one auto-select sequence is active. The closure keeps
        // its own token in `cts`, so a later restart cannot change the checks made by this run.
        _autoSelectCts?.Cancel();
        _autoSelectCts = new System.Threading.CancellationTokenSource();
        var cts = _autoSelectCts;

        // The first wait runs on a thread-pool task. Everything that touches UI controls or step
        // state is sent back through DispatcherQueue.
        _ = Task.Run(async () =>
        {
            try
            {
                // Cancelling during this wait throws TaskCanceledException, which the catch below
                // ignores, and the chain simply ends.
                await Task.Delay(Guide.AutoSelectTimeout, cts.Token);

                if (!cts.Token.IsCancellationRequested)
                {
                    DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, async () =>
                    {
                        try
                        {
                            // Re-checks cancellation and step state on the UI thread, because the
                            // user may have acted while the timeout ran.
                            if (!cts.Token.IsCancellationRequested &&
                                _currentStep == 1 &&
                                !_analysisShownForCurrentExample &&
                                !_fullSelectionInstructionShown)
                            {
                                await Task.Delay(Guide.AutoSelectDelay);

                                if (!cts.Token.IsCancellationRequested &&
                                    _currentStep == 1 &&
                                    !_analysisShownForCurrentExample &&
                                    (SampleTextBox?.SelectedText ?? "").Length == 0)
                                {
                                    // Advances to the next sample sentence with wraparound. For
                                    // example, with 3 sentences, index 2 becomes 0.
                                    _currentSentenceIndex = (_currentSentenceIndex + 1) % GetSampleSentences(_selectedLanguage).Count;
                                    UpdateSampleText();
                                    
                                    await Task.Delay(300);
                                    
                                    // After a 300 ms pause that lets the new sentence show, it
                                    // checks once more and then asks the backend to select a
                                    // single word (WordLimit 1) in the sample text.
                                    if (!cts.Token.IsCancellationRequested &&
                                        _currentStep == 1 &&
                                        !_analysisShownForCurrentExample &&
                                        !_fullSelectionInstructionShown &&
                                        (SampleTextBox?.SelectedText ?? "").Length == 0)
                                    {
                                        ((App)Application.Current).PluginContext.Backend.OnAutomatedAction(new AutomatedAction
                                        {
                                            ActionType = AutomatedAction.Types.ActionType.SelectSpecifiedWords,
                                            WordLimit = 1
                                        });
                                        
                                        await Task.Delay(AnimationTimings.AutoAdvanceTimeout);
                                        
                                        // If the selection is still empty after the auto-advance
                                        // timeout, the cycle restarts. The restart cancels this
                                        // run's token and creates a fresh one, so the loop repeats
                                        // until a selection appears or the step changes.
                                        if (!cts.Token.IsCancellationRequested &&
                                            _currentStep == 1 &&
                                            (SampleTextBox?.SelectedText ?? "").Length == 0)
                                        {
                                            StartAutoSelectTimer();
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
            }
            catch (TaskCanceledException)
            {
            }
            catch (Exception)
            {
            }
        });
    }

    private async void SampleTextBox_PointerReleased(object sender, PointerRoutedEventArgs e)
    {
    }

    private async void SampleTextBox_SelectionChanged(object sender, RoutedEventArgs e)
    {
        // Once analysis has been shown for the current example, selection changes no longer affect
        // the instruction.
        if (_analysisShownForCurrentExample)
        {
            return;
        }

        string currentSelection = SampleTextBox?.SelectedText ?? "";
        
        // After the prompt for a full selection, further non-empty changes are ignored so the
        // prompt and keyboard are not animated again. An empty selection still passes through.
        if (_fullSelectionInstructionShown && currentSelection.Length > 0)
        {
            return;
        }

        // Any user selection change hides the demo overlay and stops both the pending debounce and
        // the auto-select chain.
        TextSelectDemoOverlay.Visibility = Visibility.Collapsed;

        _selectionChangedCts?.Cancel();
        _autoSelectCts?.Cancel();
        
        if (currentSelection.Length > 0)
        {
            string fullText = SampleTextBox?.Text ?? "";
            // Selecting the whole text, compared with surrounding whitespace trimmed, shows the
            // prompt at once without the 700 ms debounce. It also sets the flag that the
            // auto-select and demo checks read.
            if (currentSelection.Trim() == fullText.Trim())
            {
                _fullSelectionInstructionShown = true;
                await AnimateTextTransition($"Press Alt + {App.ApostropheKeyLabel} to analyze the selected text");
                await ShowKeyboardVisualizationWithAnimation();
                return;
            }
            
            // A partial selection is debounced for 700 ms, and a newer change cancels it through
            // the Cancel call above. The selection is read again afterwards, so a selection
            // cleared during the wait shows no prompt. This path does not set
            // `_fullSelectionInstructionShown`.
            _selectionChangedCts = new System.Threading.CancellationTokenSource();
            var cts = _selectionChangedCts;
            try
            {
                await Task.Delay(700, cts.Token);
                
                if (!cts.Token.IsCancellationRequested)
                {
                    string currentActualSelection = SampleTextBox?.SelectedText ?? "";
                    if (currentActualSelection.Length > 0)
                    {
                        await AnimateTextTransition($"Press Alt + {App.ApostropheKeyLabel} to analyze the selected text");
                        await ShowKeyboardVisualizationWithAnimation();
                    }
                }
            }
            catch (TaskCanceledException)
            {
            }
        }
        else
        {
            if (_analysisShownForCurrentExample)
            {
                return;
            }
            
            // Clearing the selection re-enables the full-selection prompt and records a
            // deselection action.
            _fullSelectionInstructionShown = false;
            
            AppendAction(ActionType.OnboardingTextDeselected, 0L, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null);
            
            // Reverts the prompt and keyboard only if they changed. If the instruction is already
            // the default and the panel is hidden, nothing is animated and the auto-select timer,
            // cancelled above, is not restarted.
            if (StyledInstructionPanel.Visibility == Visibility.Visible ||
                InstructionText.Text != LocalizationManager.Shared.Loc(MessageKey.SelectTheTextBelow, "Select the text below"))
            {
                var textTransitionTask = AnimateTextTransition(LocalizationManager.Shared.Loc(MessageKey.SelectTheTextBelow, "Select the text below"));
                var hideKeyboardTask = HideKeyboardVisualizationWithAnimation();

                await Task.WhenAll(textTransitionTask, hideKeyboardTask);

                // A selection may be made, for example by the automated selection, while the
                // revert animations run. In that case the prompt is shown again instead of
                // restarting the timer.
                bool selectionWasAutoPerformed = (SampleTextBox?.SelectedText ?? "").Length > 0;

                if (selectionWasAutoPerformed)
                {
                    _fullSelectionInstructionShown = true;
                    await AnimateTextTransition($"Press Alt + {App.ApostropheKeyLabel} to analyze the selected text");
                    await ShowKeyboardVisualizationWithAnimation();
                }
                else
                {
                    StartAutoSelectTimer();
                }
            }
        }
    }
}
