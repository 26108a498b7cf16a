/*
 * Runs the guide window's staged entrance animations and its discovery-source question. The
 * welcome and features screens first hide or offset their elements, then reveal them one by one
 * after timed delays, passing each element to opacity, translate or scale helpers. On the
 * discovery screen, pressing a source tile logs the choice and stores its position and enum in
 * shared preferences. It then restyles the tile and runs a storyboard that fades the other tiles,
 * slides the chosen one to the top and reveals a follow-up panel and the continue controls.
 * Choosing social media rebuilds a shuffled platform list in a grid view, and the selected source
 * and border are kept in instance fields across presses.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.ApplicationModel;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.System;
using Windows.UI;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Foundation;
using Messages;

#nullable enable

namespace Syviria
{
    public sealed partial class GuideWindow : Microsoft.UI.Xaml.Window
    {
        ///* 📖 # Welcome animation ==============================================================
        private async Task AnimateWelcomeEntrance()
        {
         
            // Everything starts transparent and the button ignores clicks, so nothing shows or
            // reacts before its turn; hit testing is restored only at the very end.
            WelcomeLogo.Opacity = 0;
            WelcomeText.Opacity = 0;
            GetStartedButton.Opacity = 0;
            GetStartedButton.IsHitTestVisible = false;


            // The logo and button get a ScaleTransform centred at (0.5, 0.5) because
            // AnimateScaleTransform does nothing unless the element's RenderTransform is already a
            // ScaleTransform; the 0.8 and 0.9 starting scales match the from values passed later.
            var logoScale = new ScaleTransform { ScaleX = 0.8, ScaleY = 0.8 };
            WelcomeLogo.RenderTransform = logoScale;
            WelcomeLogo.RenderTransformOrigin = new Windows.Foundation.Point(0.5, 0.5);


            // The 20 offset matches the from value handed to AnimateTranslateY below, so the text
            // sits where its animation begins and does not jump.
            WelcomeText.RenderTransform = new TranslateTransform { Y = 20 };


            var buttonScale = new ScaleTransform { ScaleX = 0.9, ScaleY = 0.9 };
            GetStartedButton.RenderTransform = buttonScale;
            GetStartedButton.RenderTransformOrigin = new Windows.Foundation.Point(0.5, 0.5);


            // The button takes its layout slot now but stays unseen at opacity 0 until its fade
            // runs.
            GetStartedButton.Visibility = Visibility.Visible;


            // Wait 2.5 seconds before starting logo animation
            await Task.Delay(2500);
            // Delays add up: the logo starts at 2.5 s, the text at 5.3 s and the button at 8.1 s
            // after this method begins, because each step awaits only the delay and not the
            // previous animation.
            AnimateElementOpacity(WelcomeLogo, 0, 1, 800);
            AnimateScaleTransform(WelcomeLogo, 0.8, 1, 800);


            // Wait 2.8 seconds before Syviria text animation
            await Task.Delay(2800);
            AnimateElementOpacity(WelcomeText, 0, 1, 800);
            AnimateTranslateY(WelcomeText, 20, 0, 800);


            // Wait 2.8 seconds before Get Started button animation
            await Task.Delay(2800);
            // The 600 ms fade ends at about 8.7 s, and the following 1.1 s wait enables clicks at
            // about 9.2 s, leaving half a second of margin.
            AnimateElementOpacity(GetStartedButton, 0, 1, 600);
            AnimateScaleTransform(GetStartedButton, 0.9, 1, 600);
        

            // Wait an extra 1.1 seconds to ensure button is fully animated
            await Task.Delay(1100);


            // Re-enable button click after everything is fully appeared
            GetStartedButton.IsHitTestVisible = true;
        }


        /// <summary>
        /// Scales both axes together from from to to over duration milliseconds with a cubic
        /// ease-out, animating the element's existing ScaleTransform rather than the element
        /// itself.
        /// </summary>
        private void AnimateScaleTransform(FrameworkElement element, double from, double to, double duration)
        {
            // Silently returns when the transform is missing or of another type, so callers must
            // install a ScaleTransform first, as AnimateWelcomeEntrance does.
            if (element.RenderTransform is not ScaleTransform scaleTransform)
                return;


            var storyboard = new Storyboard();


            // Animate ScaleX
            var scaleXAnimation = new DoubleAnimation
            {
                From = from,
                To = to,
                Duration = new Duration(TimeSpan.FromMilliseconds(duration)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(scaleXAnimation, scaleTransform);
            Storyboard.SetTargetProperty(scaleXAnimation, "ScaleX");


            // Animate ScaleY
            var scaleYAnimation = new DoubleAnimation
            {
                From = from,
                To = to,
                Duration = new Duration(TimeSpan.FromMilliseconds(duration)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
            };
            Storyboard.SetTarget(scaleYAnimation, scaleTransform);
            Storyboard.SetTargetProperty(scaleYAnimation, "ScaleY");


            storyboard.Children.Add(scaleXAnimation);
            storyboard.Children.Add(scaleYAnimation);
            // Both animations share one storyboard, so X and Y start together and stay in step.
            storyboard.Begin();
        }


        ///* 📖 # Features animation ==============================================================
        private async Task AnimateFeaturesOverview()
        {
            // Small delay to ensure elements are fully laid out
            await Task.Delay(50);


            // Set initial transforms on text elements and cards (but NOT checkmark)
            if (AllSetText != null)
            {
                // Each offset must equal the from value passed to AnimateTranslateY later: 20 for
                // the two text blocks and 30 for the cards. Opacity is not set here; every later
                // fade passes 0 as its start value, and the null checks let the sequence skip any
                // element that is absent.
                AllSetText.RenderTransform = new TranslateTransform { Y = 20 };
            }


            if (FeaturesOverviewText != null)
            {
                FeaturesOverviewText.RenderTransform = new TranslateTransform { Y = 20 };
            }


            if (AnalyzeSelectedTextCard != null)
            {
                AnalyzeSelectedTextCard.RenderTransform = new TranslateTransform { Y = 30 };
            }


            if (AnalyzeCapturedTextCard != null)
            {
                AnalyzeCapturedTextCard.RenderTransform = new TranslateTransform { Y = 30 };
            }


            if (PresetsCard != null)
            {
                PresetsCard.RenderTransform = new TranslateTransform { Y = 30 };
            }


            // Initial delay
            await Task.Delay(1000);


            // Animate checkmark icon (fade in first)
            if (CheckmarkIcon != null)
            {
                // Reveal times add up from the start: checkmark at about 1.05 s, AllSetText at
                // 2.55 s, FeaturesOverviewText at 4.55 s, the three cards at 6.55 s, 10.55 s and
                // 14.55 s, and the button at 18.55 s.
                AnimateElementOpacity(CheckmarkIcon, 0, 1, 800);
            }


            await Task.Delay(1500);


            // Animate AllSetText with upward motion
            if (AllSetText != null)
            {
                AnimateElementOpacity(AllSetText, 0, 1, 800);
                AnimateTranslateY(AllSetText, 20, 0, 800);
            }


            await Task.Delay(2000);


            // Animate FeaturesOverviewText with upward motion
            if (FeaturesOverviewText != null)
            {
                AnimateElementOpacity(FeaturesOverviewText, 0, 1, 800);
                AnimateTranslateY(FeaturesOverviewText, 20, 0, 800);
            }


            await Task.Delay(2000);


            // Animate analyze selected text card with upward motion
            if (AnalyzeSelectedTextCard != null)
            {
                AnimateElementOpacity(AnalyzeSelectedTextCard, 0, 1, 800);
                AnimateTranslateY(AnalyzeSelectedTextCard, 30, 0, 800);
            }


            await Task.Delay(4000);


            // Animate analyze captured text card with upward motion
            if (AnalyzeCapturedTextCard != null)
            {
                AnimateElementOpacity(AnalyzeCapturedTextCard, 0, 1, 800);
                AnimateTranslateY(AnalyzeCapturedTextCard, 30, 0, 800);
            }


            await Task.Delay(4000);


            // Animate presets card with upward motion
            if (PresetsCard != null)
            {
                AnimateElementOpacity(PresetsCard, 0, 1, 800);
                AnimateTranslateY(PresetsCard, 30, 0, 800);
            }


            await Task.Delay(4000);


            // Animate Start Using Syviria button (fade in only)
            if (StartUsingSyviriaButton != null)
            {
                AnimateElementOpacity(StartUsingSyviriaButton, 0, 1, 600);
            }
        }


        /// <summary>
        /// Depth-first, pre-order search of the visual tree. Each child is tested before its own
        /// descendants, and the first match in that order is returned; the result is null when
        /// nothing matches or parent is null.
        /// </summary>
        private T? FindVisualChild<T>(DependencyObject parent, Func<T, bool> predicate) where T : DependencyObject
        {
            if (parent == null) return null;


            var childCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);


                // The predicate runs only on nodes that are already of type T; other nodes are
                // searched through but never tested.
                if (child is T typedChild && predicate(typedChild))
                {
                    return typedChild;
                }


                var foundChild = FindVisualChild(child, predicate);
                if (foundChild != null)
                {
                    return foundChild;
                }
            }


            return null;
        }

        ///* 📖 # Discovery animation ==============================================================
        private SolidColorBrush GetIconBackgroundColor(string source)
        {
            // Keys must match the tile's Source text exactly, and any unmatched string falls back
            // to the same gray as "Other". A new brush is created on every call.
            return source switch
            {
                "Search Engine" => new SolidColorBrush(Windows.UI.Color.FromArgb(38, 34, 197, 94)), // green 15%
                "AI (ChatGPT, etc.)" => new SolidColorBrush(Windows.UI.Color.FromArgb(38, 99, 102, 241)), // indigo 15%
                "Website / Blog" => new SolidColorBrush(Windows.UI.Color.FromArgb(38, 251, 146, 60)), // orange 15%
                "Friends / Family" => new SolidColorBrush(Windows.UI.Color.FromArgb(38, 59, 130, 246)), // blue 15%
                "Podcast" => new SolidColorBrush(Windows.UI.Color.FromArgb(38, 239, 68, 68)), // red 15%
                "Social Media" => new SolidColorBrush(Windows.UI.Color.FromArgb(38, 147, 51, 234)), // purple 15%
                "Other" => new SolidColorBrush(Windows.UI.Color.FromArgb(38, 107, 114, 128)), // gray 15%
                _ => new SolidColorBrush(Windows.UI.Color.FromArgb(38, 107, 114, 128))
            };
        }

        /// <summary>
        /// Expects the sender to be a Border whose Tag is SourceButtonData; anything else is
        /// ignored before any logging or saving happens.
        /// </summary>
        private void SourceBorder_PointerPressed(object sender, PointerRoutedEventArgs e)
        {
            if (sender is not Border border) return;
            if (border.Tag is not SourceButtonData buttonData) return;

            string source = buttonData.Source;
            // The choice is logged and saved on every press, even when the same tile is pressed
            // again and the check further down skips the animation.
            AppendAction(ActionType.SelectedDiscoverySource, 0, source, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null);

            // Save discovery tile position (1-based: 1 = first tile at top, higher = further down)
            int positionIndex = SourceOptionsPanel.Children.IndexOf(border);
            // IndexOf is zero-based and returns -1 when the border is not a direct child of the
            // panel, and the guard skips saving in that case. Example: the third tile has index 2
            // and is stored as 3.
            if (positionIndex >= 0)
                PreferencesManager.Shared.DiscoveryPosition = positionIndex + 1;

            // Save enum directly to preferences — no string round-trip
            PreferencesManager.Shared.DiscoverySource = buttonData.DiscoverySourceEnum;

            // Repeat presses on the tile that is already selected stop here, so the selection
            // storyboard does not run a second time.
            if (_selectedSource == source && _selectedBorder == border)
                return;

            _selectedSource = source;
            _selectedSourceButton = null;
            _selectedBorder = border;
            AnimateSelectionNoLayoutChange(border, source);
        }

        /// <summary>
        /// Keeps the panel layout fixed: unselected tiles fade to zero opacity but keep their
        /// slots, and the chosen tile moves only by render transform. The follow-up panel and
        /// buttons are drawn shifted up so they appear under it, then fade in when the storyboard
        /// completes.
        /// </summary>
        private void AnimateSelectionNoLayoutChange(Border selectedBorder, string source)
        {
            // Instantly update selected border's color (no layout change, no animation needed)
            UpdateSourceBorderAppearance(selectedBorder, isSelected: true);

            // IndexOf gives -1 if the border is not in the panel; the top-offset loop below then
            // adds nothing and the tile does not move.
            int selectedIndex = SourceOptionsPanel.Children.IndexOf(selectedBorder);

            // ── Step 1: Accurate shift distance = sum of ActualHeight of every other border ──
            double shiftUp = 0;
            // Only Border children are counted. Example: seven tiles 56 high with spacing 8 give
            // shiftUp = 6 × (56 + 8) = 384.
            foreach (var child in SourceOptionsPanel.Children)
            {
                if (child is Border b && b != selectedBorder)
                    shiftUp += b.ActualHeight + SourceOptionsPanel.Spacing;
            }

            // ── Step 2: Show target panel shifted up, transparent — visible only through deselecting borders ──
            if (source == "Social Media")
            {
                SocialMediaGrid.Visibility = Visibility.Visible;
                SocialMediaGrid.Opacity = 0;
                // The other tiles stay in layout while transparent, so moving the panel up by
                // shiftUp cancels the height they occupy; this offset is set once and only the
                // panel's opacity is animated later.
                SocialMediaGrid.RenderTransform = new TranslateTransform { Y = -shiftUp };
                InitializeSocialMediaOptions();
            }
            else if (source == "Other")
            {
                OtherSourcePanel.Visibility = Visibility.Visible;
                OtherSourcePanel.Opacity = 0;
                OtherSourcePanel.RenderTransform = new TranslateTransform { Y = -shiftUp };
            }
            else
            {
                // AI, Friends/Family, Search Engine, Website/Blog, Podcast — both panels hidden
                SocialMediaGrid.Visibility = Visibility.Collapsed;
                OtherSourcePanel.Visibility = Visibility.Collapsed;
            }

            // Pre-position trailing items so they start where the selected border currently is
            ShowOtherOptionsButton.RenderTransform = new TranslateTransform { Y = -shiftUp };
            // Hit testing for this button is switched on in the Completed handler below.
            ShowOtherOptionsButton.Opacity = 0;

            ContinueFromDiscoveryButton.RenderTransform = new TranslateTransform { Y = -shiftUp };
            // Visibility, opacity and, later, IsEnabled are set in that order, so the button is in
            // layout, stays unseen during the storyboard and is enabled only once its fade-in
            // starts.
            ContinueFromDiscoveryButton.Visibility = Visibility.Visible;
            ContinueFromDiscoveryButton.Opacity = 0;

            // ── Step 3: Orchestrate — deselecting borders fade out, target panel fades in ──
            var orchestration = new Storyboard();

            foreach (var child in SourceOptionsPanel.Children)
            {
                if (child is Border b && b != selectedBorder)
                {
                    // Faded tiles also stop taking pointer input, so a transparent tile cannot be
                    // pressed while its slot is still in place.
                    b.IsHitTestVisible = false;
                    var fade = new DoubleAnimation { From = 1, To = 0, Duration = new Duration(TimeSpan.FromMilliseconds(300)) };
                    Storyboard.SetTarget(fade, b);
                    Storyboard.SetTargetProperty(fade, "Opacity");
                    orchestration.Children.Add(fade);
                }
            }

            // Compute rendered Y of the selected border by summing heights of all borders above it
            double selectedRenderedTop = 0;
            // Same sum as shiftUp, but only over tiles before the selected one. Example: with
            // 56-high tiles and spacing 8, index 3 gives 3 × 64 = 192, so the tile slides up 192
            // to reach the top.
            for (int i = 0; i < selectedIndex; i++)
                if (SourceOptionsPanel.Children[i] is Border b)
                    selectedRenderedTop += b.ActualHeight + SourceOptionsPanel.Spacing;

            // Slide selected border up to the top of the panel
            if (selectedRenderedTop > 0)
            {
                // A fresh TranslateTransform starting at 0 replaces any earlier transform; the
                // first tile has a top of 0 and skips this block, keeping its current transform.
                selectedBorder.RenderTransform = new TranslateTransform();
                var selectedSlide = new DoubleAnimation
                {
                    From = 0,
                    To = -selectedRenderedTop,
                    Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                    EasingFunction = new CubicEase { EasingMode = EasingMode.EaseInOut }
                };
                // The animation targets the transform object assigned above, so that assignment
                // must come first.
                Storyboard.SetTarget(selectedSlide, selectedBorder.RenderTransform);
                Storyboard.SetTargetProperty(selectedSlide, "Y");
                orchestration.Children.Add(selectedSlide);
            }

            // The reveal waits for both the 300 ms fades and the 400 ms slide, so the follow-up
            // controls appear only after the tiles have settled.
            orchestration.Completed += (s, e) =>
            {
                // A panel fades in only if it is still visible when the storyboard ends; a
                // collapsed panel is left alone.
                if (source == "Social Media" && SocialMediaGrid.Visibility == Visibility.Visible)
                    AnimateElementOpacity(SocialMediaGrid, 0, 1, 300);
                else if (source == "Other" && OtherSourcePanel.Visibility == Visibility.Visible)
                    AnimateElementOpacity(OtherSourcePanel, 0, 1, 300);

                ShowOtherOptionsButton.IsHitTestVisible = true;
                AnimateElementOpacity(ShowOtherOptionsButton, 0, 1, 300);

                // The continue button is enabled as its fade begins, not when the fade finishes.
                ContinueFromDiscoveryButton.IsEnabled = true;
                AnimateElementOpacity(ContinueFromDiscoveryButton, 0, 1, 300);
            };

            orchestration.Begin();
        }

        /// <summary>
        /// Restyles a tile for its selected or unselected state. It assumes the tile's child is a
        /// Grid that holds a TextBlock and, as its first child, a Grid whose first child is the
        /// icon Ellipse, and it returns without changes when the child, the Tag or the TextBlock is
        /// missing.
        /// </summary>
        private void UpdateSourceBorderAppearance(Border border, bool isSelected)
        {
            if (border.Child is not Grid grid) return;
            if (border.Tag is not SourceButtonData buttonData) return;
            string source = buttonData.Source;

            var textBlock = grid.Children.OfType<TextBlock>().FirstOrDefault();
            if (textBlock == null) return;

            if (isSelected)
            {
                border.Background = GetSourceSelectedColor(source);
                border.BorderBrush = GetSourceSelectedColor(source);
                textBlock.Foreground = new SolidColorBrush(Microsoft.UI.Colors.White);

                // The outer grid holds the TextBlock found above, so Children[0] exists; the
                // pattern skips the fill if that child is not a Grid or its first child is not an
                // Ellipse.
                if ((grid.Children[0] as Grid)?.Children[0] is Microsoft.UI.Xaml.Shapes.Ellipse selectedEllipse)
                    selectedEllipse.Fill = GetSourceSelectedColor(source);

                // Tiles with both an icon image and a white icon path switch to the white SVG;
                // otherwise a checkmark is shown instead, if the tile has one.
                if (buttonData.IconImage != null && !string.IsNullOrEmpty(buttonData.WhiteIconPath))
                    buttonData.IconImage.Source = new Microsoft.UI.Xaml.Media.Imaging.SvgImageSource(new Uri($"ms-appx:///{buttonData.WhiteIconPath}"));
                else if (buttonData.Checkmark != null)
                    buttonData.Checkmark.Visibility = Visibility.Visible;
            }
            else
            {
                // An alpha of 13 out of 255 gives a faint gray at about 5 percent opacity, paired
                // with a transparent border.
                border.Background = new SolidColorBrush(Windows.UI.Color.FromArgb(13, 128, 128, 128));
                border.BorderBrush = new SolidColorBrush(Microsoft.UI.Colors.Transparent);
                // Text colour follows the app's requested theme: white for dark, black otherwise.
                textBlock.Foreground = Application.Current.RequestedTheme == ApplicationTheme.Dark
                    ? new SolidColorBrush(Microsoft.UI.Colors.White)
                    : new SolidColorBrush(Microsoft.UI.Colors.Black);

                if ((grid.Children[0] as Grid)?.Children[0] is Microsoft.UI.Xaml.Shapes.Ellipse unselectedEllipse)
                    unselectedEllipse.Fill = GetIconBackgroundColor(source);

                if (buttonData.IconImage != null && !string.IsNullOrEmpty(buttonData.ColoredIconPath))
                    buttonData.IconImage.Source = new Microsoft.UI.Xaml.Media.Imaging.SvgImageSource(new Uri($"ms-appx:///{buttonData.ColoredIconPath}"));
                else if (buttonData.Checkmark != null)
                    buttonData.Checkmark.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Each call builds a new brush, so the background, border and ellipse fill of a selected
        /// tile each get their own instance.
        /// </summary>
        private SolidColorBrush GetSourceSelectedColor(string source)
        {
            // All discovery sources use the same app blue/indigo selection color
            return new SolidColorBrush(Windows.UI.Color.FromArgb(255, 59, 130, 246));
        }

        /// <summary>
        /// Rebuilds the social media grid from seven shuffled platforms plus "Other" last, each
        /// mapped to a localized label and a DiscoverySource2 value. The handlers are detached
        /// during the swap and attached again afterwards.
        /// </summary>
        private void InitializeSocialMediaOptions()
        {
            // Unsubscribe before resetting to prevent mid-flight events during init
            if (SocialMediaGridView.ItemsSource != null)
            {
                // The detach runs only when items were already set, that is on a repeat call, and
                // the earlier selection is cleared first.
                SocialMediaGridView.SelectedItem = null;
                SocialMediaGridView.SelectionChanged -= SocialMediaGridView_SelectionChanged;
                SocialMediaGridView.ContainerContentChanging -= SocialMediaGridView_ContainerContentChanging;
            }

            // Hide Other SM panel if visible
            OtherSocialMediaPanel.Visibility = Visibility.Collapsed;
            // The free-text box for another platform is emptied and hidden, so a reopened list
            // starts without an earlier entry.
            OtherSocialMediaTextBox.Text = "";

            // Build 7 display items shuffled + "Other" always at position 8
            var platformNames = new List<string> { "YouTube", "Instagram", "TikTok", "X (Twitter)", "Reddit", "Facebook", "Pinterest" };
            // platformNames is used again after this call, so the shuffle works on the list
            // itself; "Other" is added afterwards, so it always stays last.
            ShuffleList(platformNames);
            platformNames.Add("Other");

            // Map each platform name to its localized display name
            var platformDisplayNames = new Dictionary<string, string>
            {
                { "YouTube",   LocalizationManager.Shared.Loc(MessageKey.YoutubeOptionText,  "YouTube") },
                { "Instagram", LocalizationManager.Shared.Loc(MessageKey.InstagramOptionText,"Instagram") },
                { "TikTok",    LocalizationManager.Shared.Loc(MessageKey.TiktokOptionText,   "TikTok") },
                { "X (Twitter)", LocalizationManager.Shared.Loc(MessageKey.XTwitterOptionText, "X (Twitter)") },
                { "Reddit",    LocalizationManager.Shared.Loc(MessageKey.RedditOptionText,   "Reddit") },
                { "Facebook",  LocalizationManager.Shared.Loc(MessageKey.FacebookOptionText, "Facebook") },
                { "Pinterest", LocalizationManager.Shared.Loc(MessageKey.PinterestOptionText,"Pinterest") },
                { "Other",     LocalizationManager.Shared.Loc(MessageKey.OtherOptionText,    "Other") }
            };

            // The keys here and in the display-name map mirror platformNames, so the
            // GetValueOrDefault fallbacks below (the raw name and DiscoverySourceUnknown) apply
            // only if a name is added to the list but not to the maps.
            var smEnumMap = new Dictionary<string, DiscoverySource2>
            {
                { "YouTube",    DiscoverySource2.Youtube },
                { "Instagram",  DiscoverySource2.Instagram },
                { "TikTok",     DiscoverySource2.Tiktok },
                { "X (Twitter)",DiscoverySource2.XTwitter },
                { "Reddit",     DiscoverySource2.Reddit },
                { "Facebook",   DiscoverySource2.Facebook },
                { "Pinterest",  DiscoverySource2.Pinterest },
                { "Other",      DiscoverySource2.OtherSocialMediaSource }
            };

            // Each item carries the internal name, the label shown to the user and the enum value
            // that is saved.
            var displayItems = platformNames
                .Select(p => new SocialMediaItem
                {
                    Name = p,
                    DisplayName = platformDisplayNames.GetValueOrDefault(p, p),
                    DiscoverySourceEnum = smEnumMap.GetValueOrDefault(p, DiscoverySource2.DiscoverySourceUnknown)
                })
                .ToList();

            // Replaces the whole item set, so each call shows a freshly shuffled order.
            SocialMediaGridView.ItemsSource = displayItems;

            // Re-subscribe after setting items — visual updates now happen only on explicit
            // click or keyboard navigation, never as side-effects of bulk item registration
            SocialMediaGridView.SelectionChanged += SocialMediaGridView_SelectionChanged;
            // Attached last, so both handlers react only to later changes; a repeat call detaches
            // them first, which keeps one subscription for each handler.
            SocialMediaGridView.ContainerContentChanging += SocialMediaGridView_ContainerContentChanging;
        }
    }
}
