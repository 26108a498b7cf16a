/*
 * Handles the onboarding guide window's button clicks, taps and pointer presses, and runs the
 * short storyboard animations they trigger. ShowOtherOptions_Click slides and fades the continue
 * button out, and its Completed handler restores every source option and hides the extra panels.
 * AnimateContinueButtonUp is the reverse, bringing the button back. ContinueButton_Click logs the
 * step and advances the shared _currentStep before ShowViewForCurrentStep redraws. The pointer
 * handlers share GetTextBounds and ClearTextSelection to drop a sample-text selection when a press
 * lands outside the estimated text area.
 */
using System.Linq;
using System.Threading.Tasks;
using Messages;
using Microsoft.UI.Input;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.Foundation;
using Shapes = Microsoft.UI.Xaml.Shapes;

namespace Syviria
{
    public sealed partial class GuideWindow : Window
    {
        // Animate a UIElement's Y TranslateTransform.
        private void AnimateTranslateY(FrameworkElement element, double from, double to, double duration)
        {
            // A new Storyboard is built per call and nothing keeps a reference to it, so
            // overlapping calls on the same element each start their own animation.
            var sb = new Storyboard();
            var animY = new DoubleAnimation
            {
                From = from,
                To = to,
                Duration = new Duration(System.TimeSpan.FromMilliseconds(duration)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseInOut }
            };
            // The target is the transform object, not the element, because "Y" lives on
            // TranslateTransform; every caller here first checks that RenderTransform is a
            // TranslateTransform.
            Storyboard.SetTarget(animY, element.RenderTransform);
            Storyboard.SetTargetProperty(animY, "Y");
            sb.Children.Add(animY);
            sb.Begin();
        }

        // Show the continue button and fade it in
        private void AnimateContinueButtonUp()
        {
            // The button must be Visible to render, and opacity is forced to 0 first so it does
            // not flash at full opacity before the fade starts.
            ContinueFromDiscoveryButton.Visibility = Visibility.Visible;
            ContinueFromDiscoveryButton.Opacity = 0.0;
            // Reads the current offset so the slide starts from wherever the button sits now; it
            // falls back to 0 when the transform is not a TranslateTransform, and the slide below
            // is then skipped.
            var currentY = (ContinueFromDiscoveryButton.RenderTransform as TranslateTransform)?.Y ?? 0;
            var sb = new Storyboard();
            var animOpacity = new DoubleAnimation
            {
                From = 0.0,
                To = 1.0,
                Duration = new Duration(System.TimeSpan.FromMilliseconds(400)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(animOpacity, ContinueFromDiscoveryButton);
            Storyboard.SetTargetProperty(animOpacity, "Opacity");

            sb.Children.Add(animOpacity);
            sb.Begin();
            if (ContinueFromDiscoveryButton.RenderTransform is TranslateTransform)
            {
                AnimateTranslateY(ContinueFromDiscoveryButton, currentY, 0, 400);
            }
        }

        private void ShowOtherOptions_Click(object sender, RoutedEventArgs e)
        {
            AppendAction(ActionType.PressedShowOtherOptions, 0, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null);

            // Clearing all three selection fields means no source counts as chosen while the full
            // option list is shown again.
            _selectedSource = null;
            _selectedSourceButton = null;
            _selectedBorder = null;
            // Opacity 0 plus disabled hit testing hides the button without changing layout, so it
            // keeps its slot and cannot be pressed again mid-animation.
            ShowOtherOptionsButton.Opacity = 0;
            ShowOtherOptionsButton.IsHitTestVisible = false;

            var sb = new Storyboard();

            // Animate the continue button downward
            var animContinueY = new DoubleAnimation
            {
                From = 0.0,
                To = 100.0,
                Duration = new Duration(System.TimeSpan.FromMilliseconds(300)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseIn }
            };
            Storyboard.SetTarget(animContinueY, ContinueFromDiscoveryButton.RenderTransform);
            Storyboard.SetTargetProperty(animContinueY, "Y");

            // Animate continue button opacity
            var animContinueOpacity = new DoubleAnimation
            {
                From = 1.0,
                To = 0.0,
                Duration = new Duration(System.TimeSpan.FromMilliseconds(300))
            };
            Storyboard.SetTarget(animContinueOpacity, ContinueFromDiscoveryButton);
            Storyboard.SetTargetProperty(animContinueOpacity, "Opacity");
            // The resets run only after the 300 ms dismiss finishes, so the continue button is
            // gone before the options spring back.
            sb.Completed += (s, args) =>
            {
                ContinueFromDiscoveryButton.Visibility = Visibility.Collapsed;
                // Each option border is set unselected, made clickable again, slid back to Y 0 and
                // faded to opacity 1 over 400 ms.
                foreach (var border in SourceOptionsPanel.Children.OfType<Border>())
                {
                    UpdateSourceBorderAppearance(border, false);
                    border.IsHitTestVisible = true;

                    // Reset positions (spring back)
                    if (border.RenderTransform is TranslateTransform translateBorder)
                    {
                        AnimateTranslateY(border, translateBorder.Y, 0, 400);
                    }

                    AnimateElementOpacity(border, border.Opacity, 1.0, 400);
                }

                if (ShowOtherOptionsButton.RenderTransform is TranslateTransform showOtherTranslate2)
                {
                    AnimateTranslateY(ShowOtherOptionsButton, showOtherTranslate2.Y, 0, 400);
                }

                // If social media panel was shown, reset it to original position (0)
                if (OtherSocialMediaPanel.Visibility == Visibility.Visible
                    && OtherSocialMediaPanel.RenderTransform is TranslateTransform otherTranslate)
                {
                    AnimateTranslateY(OtherSocialMediaPanel, otherTranslate.Y, 0, 400);
                }

                // The grid is hidden at once but its opacity is set back to 1, so a later reveal
                // does not start invisible.
                SocialMediaGrid.Visibility = Visibility.Collapsed;
                SocialMediaGrid.Opacity = 1.0;

                // Reset panel transform so offset is not retained from earlier steps.
                if (SocialMediaGrid.RenderTransform is TranslateTransform currentTranslate)
                {
                    // A fresh TranslateTransform drops any leftover offset instantly rather than
                    // animating it, and no storyboard targets the new object.
                    SocialMediaGrid.RenderTransform = new TranslateTransform { Y = 0 };
                }

                OtherSourcePanel.Visibility = Visibility.Collapsed;
                OtherSourcePanel.Opacity = 1.0;
                if (OtherSourcePanel.RenderTransform is TranslateTransform otherSourcePanelTranslate)
                {
                    OtherSourcePanel.RenderTransform = new TranslateTransform { Y = 0 };
                }
            };

            // Both animations share one storyboard, so Completed fires once, after both 300 ms
            // animations end.
            sb.Children.Add(animContinueY);
            sb.Children.Add(animContinueOpacity);
            sb.Begin();
        }

        private void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            // At step 3 a preset-specific event is logged in addition to the generic one below,
            // because step 3 falls to the default case of the switch.
            if (_currentStep == 3)
            {
                AppendAction(ActionType.OnboardingPresetContinuePressed, 0, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null);
            }

            // The step number is logged with the event, for example step 2 logs ContinueToPresets
            // with value 2.
            AppendAction(_currentStep switch
            {
                1 => ActionType.ContinueToAnalyzeCapturedText,
                2 => ActionType.ContinueToPresets,
                4 => ActionType.ContinueFromDiscoveryToFeaturesOverview,
                _ => ActionType.PressContinueOnboarding
            }, _currentStep, null, null, _selectedLanguage, null, null, ActivationMethod.Unknown, null);

            // If the user has already completed onboarding, skip ahead.
            if (_currentStep == 3 && PreferencesManager.Shared.HasCompletedOnboarding)
            {
                // A returning user goes from step 3 straight to step 5, for example 3 + 2 = 5, so
                // step 4 is never shown; everyone else moves from 3 to 4.
                _currentStep += 2; // Skip discovery page as well
            }
            else
            {
                _currentStep++;
            }

            // This must run after the increment so the view matches the new step.
            ShowViewForCurrentStep();
        }

        private void AnalyzeSelectedTextView_Tapped(object sender, TappedRoutedEventArgs e)
        {
            // Deselect text unless the analysis is shown or the content is fading out.
            if (!_analysisShownForCurrentExample && !_fadingOutSelectedTextContent)
            {
                ClearTextSelection();
            }
        }

        private void SampleTextBox_PointerPressed(object sender, PointerRoutedEventArgs e)
        {
            // Deselect text if the user clicks outside of the text.
            var point = e.GetCurrentPoint(SampleTextBox);
            var textBounds = GetTextBounds();

            // When the bounds are null because the text is empty, the press is treated as inside
            // and only marked handled.
            if (textBounds.HasValue && !textBounds.Value.Contains(point.Position))
            {
                ClearTextSelection();
            }
            else
            {
                // Marking the press handled keeps it from bubbling to ancestor handlers, so a
                // press on the text does not clear its own selection.
                e.Handled = true;
            }
        }

        private void SampleTextBorder_PointerPressed(object sender, PointerRoutedEventArgs e)
        {
            // Deselect text if the user clicks outside of the text.
            ClearTextSelection();
            // Stops the press from routing further up once the selection is cleared.
            e.Handled = true;
        }

        private Rect? GetTextBounds()
        {
            if (SampleTextBox == null || string.IsNullOrEmpty(SampleTextBox.Text))
            {
                return null;
            }

            // Approximate text bounds based on text length and font size.
            var textWidth = SampleTextBox.Text.Length * SampleTextBox.FontSize * 0.6;
            var textHeight = SampleTextBox.FontSize * 1.5;
            var containerWidth = SampleTextBox.ActualWidth;
            var containerHeight = SampleTextBox.ActualHeight;
            var x = (containerWidth - textWidth) / 2;
            var y = (containerHeight - textHeight) / 2;
            return new Rect(x, y, textWidth, textHeight);
        }

        /// <summary>
        /// async void, so callers continue before the prompt and keyboard animations finish and
        /// cannot await them.
        /// </summary>
        private async void ClearTextSelection()
        {
            // Does nothing when nothing is selected, so repeated presses do not replay the prompt
            // animation.
            if (SampleTextBox != null && !string.IsNullOrEmpty(SampleTextBox.SelectedText))
            {
                // This is a hacky way to deselect text in a TextBlock.
                // We are creating a temporary button, focusing it to steal focus,
                // which will deselect any text, then removing the button.
                // Toggling IsTextSelectionEnabled is another way to clear the selection.
                var button = new Button { Width = 0, Height = 0, Opacity = 0 };
                // The button must be in the visual tree to take focus, and it is removed right
                // after the focus move.
                AnalyzeSelectedTextView.Children.Add(button);
                button.Focus(FocusState.Programmatic);
                AnalyzeSelectedTextView.Children.Remove(button);
                SampleTextBox.IsTextSelectionEnabled = false;
                SampleTextBox.IsTextSelectionEnabled = true;

                // Show the selection prompt and hide keyboard visualization simultaneously
                var textTask = AnimateTextTransition(LocalizationManager.Shared.Loc(MessageKey.SelectTheTextBelow, "Select the text below"));
                var keyboardTask = HideKeyboardVisualizationWithAnimation();

                // Waits for both animations, so the method's remaining work ends only when the
                // slower one is done.
                await Task.WhenAll(textTask, keyboardTask);
            }
        }
    }
}
