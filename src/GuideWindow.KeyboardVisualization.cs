using Microsoft.UI.Composition;
using Microsoft.UI.Composition.SystemBackdrops;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using System.Collections.Generic;
using Microsoft.UI.Xaml.Interop;
using System;
using Windows.UI.ViewManagement;
using Windows.System;
using System.Linq;
using Windows.Media.Core;
using System.Threading.Tasks;
using Windows.Storage.Pickers;
using Microsoft.UI;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Microsoft.UI.Xaml.Media;
using WinRT.Interop;
using Microsoft.UI.Xaml.Input;
using Windows.Storage.Streams;
using Windows.UI;
using Messages;

namespace Syviria
{
    public sealed partial class GuideWindow : Window
    {
        private async Task AnimateTextTransition(string newText)
        {
            // Check if we're showing the analysis shortcut message with AST/ACT
            bool showStyledShortcut = newText.Contains("Press Alt + " + App.ApostropheKeyLabel);

            // If we're already displaying this text, don't animate
            if (!showStyledShortcut && InstructionText.Visibility == Visibility.Visible && InstructionText.Text == newText)
            {
                return;
            }
            
            // If we're trying to show styled shortcut but it's already visible with same content
            if (showStyledShortcut && StyledInstructionPanel.Visibility == Visibility.Visible)
            {
                // Compare the current suffix with the suffix the new text calls for.
                string currentSuffix = StyledInstructionSuffix.Text;
                bool newIsClose = newText.Contains("again to close");
                string expectedSuffix = newIsClose ? "again to close the analysis" : "to analyze the selected text";
                if (currentSuffix == expectedSuffix) {
                    return;
                }
                // Otherwise, the messages differ and we need to update
            }

            try 
            {
                // Reset cancellation flag
                _instructionAnimationCancelled = false;
                
                // First fade out any existing text
                var fadeOutStoryboard = new Storyboard();

                var fadeOut = new DoubleAnimation
                {
                    From = InstructionBorder.Opacity,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromMilliseconds(300)),
                    EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseIn }
                };
                
                // Set target properties
                Storyboard.SetTarget(fadeOut, InstructionBorder);
                Storyboard.SetTargetProperty(fadeOut, "Opacity");
                
                // Add to storyboard
                fadeOutStoryboard.Children.Add(fadeOut);
                
                // Create completion task
                var fadeOutCompleted = new TaskCompletionSource<bool>();
                fadeOutStoryboard.Completed += (s, e) => fadeOutCompleted.SetResult(true);
                
                // Start animation
                fadeOutStoryboard.Begin();
                
                // Wait for animation to complete
                await fadeOutCompleted.Task;

                // Force opacity to 0
                InstructionBorder.Opacity = 0;
                fadeOutStoryboard.Stop();
                
                // If showing styled shortcut, hide the regular text
                if (showStyledShortcut)
                {
                    InstructionText.Visibility = Visibility.Collapsed;
                    InstructionText.Opacity = 1;
                    // Use StyledInstructionSuffix to set the message
                    if (newText.Contains("again to close"))
                    {
                        StyledInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressAgainToCloseAnalysisWindowAfterCommand, "again to close the analysis");
                    }
                    else
                    {
                        StyledInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressToAnalyzeSelectedTextAfterCommand, "to analyze the selected text");
                    }
                    // Force update the visibility state for styled panel
                    StyledInstructionPanel.Visibility = Visibility.Visible;
                    StyledInstructionPanel.Opacity = 1;
                }
                // Otherwise, show the plain text if no analysis is shown for the current example
                else if (!_analysisShownForCurrentExample)
                {
                    StyledInstructionPanel.Visibility = Visibility.Collapsed;
                    StyledInstructionPanel.Opacity = 1;
                    InstructionText.Text = newText;
                    // make sure instruction text is visible now that we have content
                    InstructionText.Visibility = Visibility.Visible;
                    InstructionText.Opacity = 1;
                }
                
                // Make sure we wait slightly before starting the fade-in
                await Task.Delay(250);

                // If a new animation was requested during our delay, abort this sequence.
                if (_instructionAnimationCancelled)
                {
                    return;
                }

                // Set explicit initial state
                InstructionBorder.Opacity = 0;
                
                // Create fade in storyboard with simpler approach
                _activeInstructionStoryboard?.Stop();
                var fadeInStoryboard = new Storyboard();
                _activeInstructionStoryboard = fadeInStoryboard;
                
                var fadeIn = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
                };
                
                // Set target properties
                Storyboard.SetTarget(fadeIn, InstructionBorder);
                Storyboard.SetTargetProperty(fadeIn, "Opacity");
                
                // Add to storyboard
                fadeInStoryboard.Children.Add(fadeIn);
                
                // Create completion task
                var fadeInCompleted = new TaskCompletionSource<bool>();
                fadeInStoryboard.Completed += (s, e) => 
                {
                    // Ensure final state is fully visible
                    InstructionBorder.Opacity = 1;
                    fadeInStoryboard.Stop();
                    _activeInstructionStoryboard = null;
                    fadeInCompleted.SetResult(true);
                };
                
                // Start animation
                fadeInStoryboard.Begin();
                
                // Wait for completion
                await fadeInCompleted.Task;
            } 
            catch (Exception)
            {
                // Ensure visibility even if animation fails
                InstructionBorder.Opacity = 1;
                if (showStyledShortcut)
                {
                    // Set proper text for styled shortcut
                    InstructionText.Visibility = Visibility.Collapsed;
                    StyledInstructionPanel.Visibility = Visibility.Visible;
                    // Update to use styled instruction suffix
                    if (newText.Contains("again to close"))
                    {
                        StyledInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressAgainToCloseAnalysisWindowAfterCommand, "again to close the analysis");
                    }
                    else
                    {
                        StyledInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressToAnalyzeSelectedTextAfterCommand, "to analyze the selected text");
                    }
                }
                else if (!_analysisShownForCurrentExample)
                {
                    StyledInstructionPanel.Visibility = Visibility.Collapsed;
                    InstructionText.Visibility = Visibility.Visible;
                    InstructionText.Text = newText;
                }
            }
        }
        
        private async Task FadeOutSelectedTextContent()
        {
            _instructionAnimationCancelled = true;
            // Hide and clear the plain instruction text.
            InstructionText.Visibility = Visibility.Collapsed;
            InstructionText.Text = "";
            InstructionText.Opacity = 0;
            if (_activeInstructionStoryboard != null)
            {
                double current = InstructionBorder.Opacity;
                _activeInstructionStoryboard.Stop();
                _activeInstructionStoryboard = null;
                // Keep the container's current opacity after stopping the running animation.
                InstructionBorder.Opacity = current;
            }
            // Create main storyboard for all animations
            var fadeOutStoryboard = new Storyboard();
            
            // Animate instruction container
            var elements = new List<FrameworkElement> { InstructionBorder, SampleTextBorder };
            
            foreach (var element in elements)
            {
                // Create and configure fade out animation
                var opacityAnimation = new DoubleAnimation
                {
                    From = element.Opacity,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromMilliseconds(700)),
                    EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseInOut }
                };
                
                // Set target properties
                Storyboard.SetTarget(opacityAnimation, element);
                Storyboard.SetTargetProperty(opacityAnimation, "Opacity");
                
                // Add to main storyboard
                fadeOutStoryboard.Children.Add(opacityAnimation);
            }
            
            // Create task completion source to wait for animation to finish
            var fadeOutCompleted = new TaskCompletionSource<bool>();
            
            // Register completion handler
            fadeOutStoryboard.Completed += (s, e) => 
            {
                fadeOutCompleted.SetResult(true);
            };
            
            // Start the animation
            fadeOutStoryboard.Begin();
            
            // Wait for animation to complete
            await fadeOutCompleted.Task;
            
            // Hide elements and clean up
            InstructionBorder.Opacity = 0;
            SampleTextBorder.Opacity = 0;
            
            // Stop the storyboard
            fadeOutStoryboard.Stop();
            
            // Finally collapse the elements
            InstructionBorder.Visibility = Visibility.Collapsed;
            SampleTextBorder.Visibility = Visibility.Collapsed;
        }

        // Public method to refresh hotkey labels and tooltips after manual scaling changes
        public void RefreshHotkeyLabels()
        {
            UpdateKeyboardVisualizerLabels();

            if (App.HasAltGr)
            {
                SelectedTextCommandTip.Visibility = Visibility.Collapsed;
                CapturedTextCommandTip.Visibility = Visibility.Collapsed;
                PresetCommandTip.Visibility = Visibility.Collapsed;
            }
            else
            {
                string tip = LocalizationManager.Shared.Loc(MessageKey.OnboardingCommandTipWindowsLinux, "Tip: Use the right Alt key — it's closer and more comfortable with one hand");
                SelectedTextCommandTip.Text = tip;
                SelectedTextCommandTip.Visibility = Visibility.Visible;
                CapturedTextCommandTip.Text = tip;
                CapturedTextCommandTip.Visibility = Visibility.Visible;
                PresetCommandTip.Text = tip;
                PresetCommandTip.Visibility = Visibility.Visible;
            }
        }
        
        // Update all dynamic key labels based on current configuration
        private void UpdateKeyboardVisualizerLabels()
        {
            // Update P key labels
            SetBorderLabel(PKeyAST, App.PKeyLabel);
            SetBorderLabel(SemicolonKeyAST, App.SemicolonKeyLabel);
            SetBorderLabel(ApostropheKey, App.ApostropheKeyLabel);
            SetBorderLabel(PeriodKeyAST, App.PeriodKeyLabel);
            
            // Update ACT keys
            SetBorderLabel(PKeyACT, App.PKeyLabel);
            SetBorderLabel(SemicolonKey, App.SemicolonKeyLabel);
            SetBorderLabel(ApostropheKeyACT, App.ApostropheKeyLabel);
            SetBorderLabel(PeriodKeyACT, App.PeriodKeyLabel);
            
            // Update Create keys
            SetBorderLabel(PKeyCreate, App.PKeyLabel);
            SetBorderLabel(SemicolonKeyCreate, App.SemicolonKeyLabel);
            SetBorderLabel(ApostropheKeyCreate, App.ApostropheKeyLabel);
            SetBorderLabel(PeriodKeyCreate, App.PeriodKeyLabel);
            
            // Update Preset keys
            SetBorderLabel(PKeyPreset, App.PKeyLabel);
            SetBorderLabel(SemicolonKeyPreset, App.SemicolonKeyLabel);
            SetBorderLabel(ApostropheKeyPreset, App.ApostropheKeyLabel);
            SetBorderLabel(PresetPeriodKey, App.PeriodKeyLabel);
            
            // Update analysis shortcut instruction with current apostrophe key
            var analysisKeyCap = StyledInstructionPanel.Children
                .OfType<Border>()
                .Skip(1) // Skip Alt key border
                .FirstOrDefault();
            
            SetBorderLabel(analysisKeyCap, App.ApostropheKeyLabel);
            
            var captureInstructionKeyCap = StyledCaptureInstructionPanel.Children
                .OfType<Border>()
                .Skip(1) // Skip Alt key border
                .FirstOrDefault();

            SetBorderLabel(captureInstructionKeyCap, App.SemicolonKeyLabel);

            var presetInstructionKeyCap = PresetCreateInstructionPanel.Children
                .OfType<Border>()
                .Skip(1) // Skip Alt key border
                .FirstOrDefault();

            SetBorderLabel(presetInstructionKeyCap, App.PKeyLabel);
            
            // Update Alt key labels in the AST and ACT sections based on detected AltGr
            if (App.HasAltGr)
            {
                // Define colors once for all methods
                BrushPalette palette;
                palette.blue = new SolidColorBrush(Color.FromArgb(255, 0, 120, 212));
                palette.gray = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["SubtleFillColorSecondaryBrush"];
                palette.whiteBrush = new SolidColorBrush(Microsoft.UI.Colors.White);
                palette.defaultForeground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorPrimaryBrush"];
                
                // AST section
                ApplySelectedAltStyle(LeftAltKeyAST, RightAltKeyAST, ref palette);

                // ACT section
                ApplySelectedAltStyle(LeftAltKeyACT, RightAltKeyACT, ref palette);

                // Create section
                ApplySelectedAltStyle(LeftAltKeyCreate, RightAltKeyCreate, ref palette);

                // Preset section
                ApplySelectedAltStyle(LeftAltKeyPreset, RightAltKeyPreset, ref palette);
            }
        }

        // Animation methods
        private async Task ShowKeyboardVisualizationWithAnimation()
        {
            // If already visible, no need to animate
            if (KeyboardVisualization.Visibility == Visibility.Visible)
            {
                return;
            }

            // Show the Alt+Shortcut tip container immediately when animation begins
            SelectedTextCommandTip.Visibility = Visibility.Visible;

            try
            {
                // Prepare for animation: make visible but fully transparent
                KeyboardVisualization.Opacity = 0;
                KeyboardVisualization.Visibility = Visibility.Visible;
                
                // Set initial position for subtle slide up effect
                var translateTransform = new Microsoft.UI.Xaml.Media.TranslateTransform();
                translateTransform.Y = 15; // Start lower
                KeyboardVisualization.RenderTransform = translateTransform;

                // Brief delay to allow layout to update
                await Task.Delay(250);
                
                // Create main storyboard for all animations
                var storyboard = new Storyboard();
                
                // 1. Create fade-in animation with easing
                var fadeInAnimation = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(500)), // Slightly slower for smoother appearance
                    EasingFunction = new PowerEase { EasingMode = EasingMode.EaseOut, Power = 2 }
                };
                
                // 2. Create subtle slide-up animation 
                var slideUpAnimation = new DoubleAnimation
                {
                    From = 15, // Start 15px lower down
                    To = 0, // Move to original position
                    Duration = new Duration(TimeSpan.FromMilliseconds(500)), // Match fade duration for synchronized effect
                    EasingFunction = new PowerEase { EasingMode = EasingMode.EaseOut, Power = 2 }
                };
                
                // 3. Set targets for both animations
                Storyboard.SetTarget(fadeInAnimation, KeyboardVisualization);
                Storyboard.SetTargetProperty(fadeInAnimation, "Opacity");
                storyboard.Children.Add(fadeInAnimation);
                
                Storyboard.SetTarget(slideUpAnimation, translateTransform);
                Storyboard.SetTargetProperty(slideUpAnimation, "Y");
                storyboard.Children.Add(slideUpAnimation);
                
                // Create task completion source
                var animationCompleted = new TaskCompletionSource<bool>();
                
                // Register completion handler
                storyboard.Completed += (s, e) =>
                {
                    animationCompleted.SetResult(true);
                };
                
                // Start the animation
                storyboard.Begin();
                
                // Wait for animation to complete
                await animationCompleted.Task;
            }
            catch (Exception)
            {
                // Ensure visibility even if animation fails
                KeyboardVisualization.Visibility = Visibility.Visible;
                KeyboardVisualization.Opacity = 1;
            }
        }

        private async Task HideKeyboardVisualizationWithAnimation()
        {
            // If already hidden, no need to animate
            if (KeyboardVisualization.Visibility != Visibility.Visible)
            {
                return;
            }
            
            // Hide the Alt+Shortcut tip container when animation begins
            SelectedTextCommandTip.Visibility = Visibility.Collapsed;

            try
            {
                // Create storyboard for fade out animation
                var storyboard = new Storyboard();
                
                // Create fade-out animation with easing
                var fadeOutAnimation = new DoubleAnimation
                {
                    From = 1,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseIn, Exponent = 4 }
                };
                
                // Set animation targets
                Storyboard.SetTarget(fadeOutAnimation, KeyboardVisualization);
                Storyboard.SetTargetProperty(fadeOutAnimation, "Opacity");
                
                // Add animation to storyboard
                storyboard.Children.Add(fadeOutAnimation);
                
                // Create task completion source
                var animationCompleted = new TaskCompletionSource<bool>();
                
                // Register completion handler
                storyboard.Completed += (s, e) => 
                {
                    animationCompleted.SetResult(true);
                };
                
                // Start the animation
                storyboard.Begin();
                
                // Wait for animation to complete
                await animationCompleted.Task;
                
                // Hide element and clean up
                KeyboardVisualization.Opacity = 0;
                
                // Stop the storyboard
                storyboard.Stop();
                
                // Finally collapse the element
                KeyboardVisualization.Visibility = Visibility.Collapsed;
            }
            catch (Exception)
            {
                // Ensure invisibility even if animation fails
                KeyboardVisualization.Opacity = 0;
                KeyboardVisualization.Visibility = Visibility.Collapsed;
            }
        }

        private async Task FadeInActionButtons()
        {
            // Check if this is the last sentence in the sequence
            var sampleSentences = GetSampleSentences(_selectedLanguage);
            bool isLastSentence = _currentSentenceIndex >= (sampleSentences.Count > 0 ? sampleSentences.Count - 1 : 0);

            if (isLastSentence)
            {
                // Last sentence: hide "Try another" and show the "Continue" text and button

                // Hide the "Try another" button
                TryAnotherExampleButton.Visibility = Visibility.Collapsed;
                
                // Set up the "Continue" buttons
                SelectedTextFeatureAnywhereText.Opacity = 0; // Hide initially (for fade-in effect)
                ContinueFromSelectedTextButton.Opacity = 0;  // Hide initially (for fade-in effect)
                
                // Make both buttons visible at the start to prevent jumping
                SelectedTextFeatureAnywhereText.Visibility = Visibility.Visible;
                ContinueFromSelectedTextButton.Visibility = Visibility.Visible;
                
                // Ensure the panel is visible
                ActionButtonPanel.Visibility = Visibility.Visible;

                // Animate the text first, then the button
                AnimateElementOpacity(SelectedTextFeatureAnywhereText, 0, 1, 500);
                await Task.Delay(1900); // Wait for the text to be fully visible
                AnimateElementOpacity(ContinueFromSelectedTextButton, 0, 1, 500);
            }
            else
            {
                // Not the last sentence: Only show the "Try another" button
                TryAnotherExampleButton.Opacity = 0;   // Hide initially (for fade-in effect)
                TryAnotherExampleButton.Visibility = Visibility.Visible;
                
                // Hide the Continue button temporarily
                ContinueFromSelectedTextButton.Visibility = Visibility.Collapsed;
                
                // Ensure the panel is visible
                ActionButtonPanel.Visibility = Visibility.Visible;
                
                // Animate only the "Try another" button
                AnimateElementOpacity(TryAnotherExampleButton, 0, 1, 400);
            }
        }
    }
}
