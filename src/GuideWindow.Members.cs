using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Messages;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Shapes;
using Windows.Media.Core;
using Windows.Media.Playback;
using WinRT.Interop;

namespace Syviria;

public sealed partial class GuideWindow
{
    // The preset step's video and the audio played along with it
    private const string PresetVideoUri = "ms-appx:///Assets/PresetVideo.mp4";
    private const string PresetAudioUri = "ms-appx:///Assets/PresetAudio.mp3";

    // The text region of the current capture example, as fractions of the image
    private System.Drawing.RectangleF _selectedRect;

    private struct ConstructionTiming
    {
        public Stopwatch ctorSw;
        public long ctorLast;
    }

    private struct BrushPalette
    {
        public Brush blue;
        public Brush gray;
        public Brush whiteBrush;
        public Brush defaultForeground;
    }

    private struct CultureFormat
    {
        public CultureInfo cultureInfo;
    }

    /// <summary>
    /// Fade an element's opacity; the final value stays once the animation ends.
    /// </summary>
    private void AnimateElementOpacity(UIElement element, double from, double to, double duration)
    {
        var storyboard = new Storyboard();
        var animation = new DoubleAnimation
        {
            From = from,
            To = to,
            Duration = new Duration(TimeSpan.FromMilliseconds(duration)),
            EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut }
        };
        Storyboard.SetTarget(animation, element);
        Storyboard.SetTargetProperty(animation, "Opacity");
        storyboard.Children.Add(animation);
        storyboard.Completed += (s, e) =>
        {
            element.Opacity = to;
            storyboard.Stop();
        };
        storyboard.Begin();
    }

    private static void ShuffleList<T>(IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = _rng.Next(i + 1);
            (list[i], list[j]) = (list[j], list[i]);
        }
    }

    /// <summary>
    /// A language was picked: it becomes the language the rest of the guide teaches with.
    /// </summary>
    private void LanguageGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Selection is cleared whenever the view is shown
        if (!_languageCardsAnimated || LanguageGridView.SelectedItem is not GuideLanguageItem item)
            return;

        _selectedLanguage = item.LanguageId;
        PreferencesManager.Shared.LanguageSelectedInOnboarding = item.LanguageId;
        AppendAction(ActionType.SelectedOnboardingLanguage, 0, null, null, item.LanguageId);

        _currentStep = 1;
        ShowViewForCurrentStep();
    }

    /// <summary>
    /// Selects the first wordLimit words of the sample text (the guide's automated selection).
    /// </summary>
    internal void SelectSampleWords(int wordLimit)
    {
        string text = SampleTextBox.Text ?? "";
        if (text.Length == 0 || wordLimit <= 0)
            return;

        // Offset just past the last word taken
        int end = 0;
        for (int words = 0; words < wordLimit && end < text.Length; words++)
        {
            while (end < text.Length && char.IsWhiteSpace(text[end])) end++;
            while (end < text.Length && !char.IsWhiteSpace(text[end])) end++;
        }

        AppendAction(ActionType.OnboardingAutoSelectTriggered, wordLimit);
        SampleTextBox.Focus(FocusState.Programmatic);
        TextPointer start = SampleTextBox.ContentStart;
        SampleTextBox.Select(start, start.GetPositionAtOffset(end, LogicalDirection.Forward));
    }

    // ==================== PRESETS ====================

    private void InitializePresetsStep()
    {
        AppendAction(ActionType.OnboardingPresetsViewStart, 0, null, null, _selectedLanguage);

        _presetInstructionStep = 0;
        _videoHasFinished = false;
        _showCompletionText = false;
        _isVideoPlaying = false;
        _hasStartedPlaying = false;
        _hasResumedVideoOnce = false;
        _hasUsedPresetShortcut = false;
        _showingResumeTip = false;
        _guideTipShowing = false;
        _presetTipBlocksVideoResume = null;
        _showSkipPresetStep = false;
        _presetValidationFailureCount = 0;
        _presetNameBeforeValidationFailure = "";
        _analyzedSubtitles.Clear();
        _isFirstSubtitle = true;
        _currentSubtitle = "";
        _observedPlaying = -1;
        _showSubtitleIndicator = false;

        PresetVideoContainer.Visibility = Visibility.Visible;
        PresetVideoPlayer.Visibility = Visibility.Visible;
        PresetInstructionBorder.Visibility = Visibility.Visible;
        PresetInstructionBorder.Opacity = 1;
        PresetInstructionBorder.Margin = new Thickness(0);
        PresetCompletionPanel.Visibility = Visibility.Collapsed;
        PresetValidationErrorBorder.Visibility = Visibility.Collapsed;
        PresetSkipText.Visibility = Visibility.Collapsed;
        PresetSubtitleOverlay.Visibility = Visibility.Collapsed;
        SubtitleIndicatorRectangle.Visibility = Visibility.Collapsed;
        ContinueFromPresetsButton.Content = LocalizationManager.Shared.Loc(MessageKey.ContinueButtonText, "Continue");
        UpdatePresetsInstructionStep();

        // Subtitles of the language being learned; the first one shows on the paused video
        _subtitles = GetSubtitleItems(_selectedLanguage);
        UpdateSubtitleForTime(0);

        _mediaPlayer = new MediaPlayer
        {
            Source = MediaSource.CreateFromUri(new Uri(PresetVideoUri)),
            AutoPlay = false
        };
        _mediaPlayer.MediaEnded += OnPresetVideoEnded;
        _mediaPlayer.MediaFailed += OnPresetVideoFailed;
        _mediaPlayer.PlaybackSession.PositionChanged += MediaPlayer_PositionChanged;
        _mediaPlayer.PlaybackSession.PlaybackStateChanged += MediaPlayer_PlaybackStateChanged;
        PresetVideoPlayer.SetMediaPlayer(_mediaPlayer);

        _presetAudioPlayer = new MediaPlayer
        {
            Source = MediaSource.CreateFromUri(new Uri(PresetAudioUri)),
            AutoPlay = false,
            IsLoopingEnabled = true
        };

        CleanupPresetNotificationListeners();
        SetupPresetNotificationListeners();
        _ = AnimatePresetsEntrance();
    }

    private void CleanupPresetNotificationListeners()
    {
        NotificationCenter.RemoveObserver("PresetShortcutPressed");
        NotificationCenter.RemoveObserver("PresetSaveClicked");
        NotificationCenter.RemoveObserver("PresetSavedToDatabase");
        NotificationCenter.RemoveObserver("PresetAnalysisWindowClosed");
    }

    /// <summary>
    /// The subtitle indicator's rectangle in physical screen pixels, as the selector reports presets.
    /// Its place at the bottom of the video is read from the container, so it holds while the indicator is collapsed.
    /// </summary>
    private (double x, double y, double width, double height) GetSubtitleIndicatorScreenRect()
    {
        try
        {
            if (PresetVideoContainer.ActualWidth <= 0 || PresetVideoContainer.ActualHeight <= 0)
                return (0, 0, 0, 0);

            double left = (PresetVideoContainer.ActualWidth - SubtitleIndicatorRectangle.Width) / 2;
            double top = PresetVideoContainer.ActualHeight - SubtitleIndicatorRectangle.Margin.Bottom - SubtitleIndicatorRectangle.Height;
            return ToScreenRect(PresetVideoContainer, left, top, SubtitleIndicatorRectangle.Width, SubtitleIndicatorRectangle.Height);
        }
        catch (Exception ex)
        {
            DebugLog.Log("[Guide] Failed to read the subtitle indicator's screen rect: " + ex.Message);
            return (0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Whether the region (physical screen pixels) takes in the subtitle shown on the video: it must reach the middle of its line.
    /// </summary>
    private bool ValidateSubtitlePresence(int x, int y, int width, int height)
    {
        if (PresetSubtitleOverlay.Visibility != Visibility.Visible || string.IsNullOrEmpty(PresetSubtitleText.Text)
            || PresetSubtitleText.ActualWidth <= 0)
            return false;

        try
        {
            var (textX, textY, textWidth, textHeight) = ToScreenRect(PresetSubtitleText, 0, 0, PresetSubtitleText.ActualWidth, PresetSubtitleText.ActualHeight);
            return RectsIntersect(x, y, width, height, textX, textY + textHeight / 2, textWidth, 1);
        }
        catch (Exception ex)
        {
            DebugLog.Log("[Guide] Failed to read the subtitle's screen rect: " + ex.Message);
            return false;
        }
    }

    // A rectangle in an element's own coordinates, in physical screen pixels
    private (double x, double y, double width, double height) ToScreenRect(UIElement element, double left, double top, double width, double height)
    {
        double scale = Content.XamlRoot?.RasterizationScale ?? 1;
        var origin = element.TransformToVisual(null).TransformPoint(new Windows.Foundation.Point(left, top));
        var screenPoint = new POINT { x = (int)(origin.X * scale), y = (int)(origin.Y * scale) };
        ClientToScreen(WindowNative.GetWindowHandle(this), ref screenPoint);
        return (screenPoint.x, screenPoint.y, width * scale, height * scale);
    }

    private static bool RectsIntersect(double ax, double ay, double aw, double ah, double bx, double by, double bw, double bh)
    {
        return ax < bx + bw && bx < ax + aw && ay < by + bh && by < ay + ah;
    }

    /// <summary>
    /// The note logged with a failed preset: the reason, both rectangles, the width asked for and the three checks (1 = passed).
    /// </summary>
    private static string BuildPresetValidationNote(string reason, CapturePreset preset, double sbX, double sbY, double sbWidth, double sbHeight,
        double minWidth, bool widthOk, bool intersects, bool hasText)
    {
        CultureFormat format;
        format.cultureInfo = CultureInfo.InvariantCulture;
        return reason
            + " preset=" + FormatRectangle(preset.RectX, preset.RectY, preset.RectWidth, preset.RectHeight, ref format)
            + " bar=" + FormatRectangle(sbX, sbY, sbWidth, sbHeight, ref format)
            + " min=" + minWidth.ToString("0.#", format.cultureInfo)
            + " checks=" + ToBinaryString(widthOk) + ToBinaryString(intersects) + ToBinaryString(hasText);
    }

    // ==================== DISCOVERY ====================

    private void InitializeDiscoverySourceStep()
    {
        _selectedSource = null;
        _selectedSourceButton = null;
        _selectedBorder = null;

        SourceOptionsPanel.Children.Clear();
        SourceOptionsPanel.IsHitTestVisible = false;
        SocialMediaGrid.Visibility = Visibility.Collapsed;
        OtherSourcePanel.Visibility = Visibility.Collapsed;
        ShowOtherOptionsButton.Opacity = 0;
        ShowOtherOptionsButton.IsHitTestVisible = false;
        ShowOtherOptionsButton.RenderTransform = new TranslateTransform();
        ContinueFromDiscoveryButton.Content = LocalizationManager.Shared.Loc(MessageKey.ContinueButtonText, "Continue");
        ContinueFromDiscoveryButton.Visibility = Visibility.Collapsed;
        ContinueFromDiscoveryButton.IsEnabled = false;
        ContinueFromDiscoveryButton.RenderTransform = new TranslateTransform();

        // Six sources shuffled + "Other" always last
        var sources = new List<string> { "Search Engine", "AI (ChatGPT, etc.)", "Website / Blog", "Friends / Family", "Podcast", "Social Media" };
        ShuffleList(sources);
        sources.Add("Other");

        var l = LocalizationManager.Shared;
        var displayNames = new Dictionary<string, string>
        {
            { "Search Engine",      l.Loc(MessageKey.SearchEngineOptionText, "Search Engine") },
            { "AI (ChatGPT, etc.)", l.Loc(MessageKey.AiOptionText, "AI (ChatGPT, etc.)") },
            { "Website / Blog",     l.Loc(MessageKey.WebsiteArticleBlogOptionText, "Website / Blog") },
            { "Friends / Family",   l.Loc(MessageKey.FriendsFamilyOptionText, "Friends / Family") },
            { "Podcast",            l.Loc(MessageKey.PodcastOptionText, "Podcast") },
            { "Social Media",       l.Loc(MessageKey.SocialMediaOptionText, "Social Media") },
            { "Other",              l.Loc(MessageKey.OtherOptionText, "Other") }
        };
        var glyphs = new Dictionary<string, string>
        {
            { "Search Engine", "\uE721" }, { "AI (ChatGPT, etc.)", "\uE99A" }, { "Website / Blog", "\uE774" },
            { "Friends / Family", "\uE716" }, { "Podcast", "\uE720" }, { "Social Media", "\uE8BD" }, { "Other", "\uE712" }
        };
        var enumMap = new Dictionary<string, DiscoverySource2>
        {
            { "Search Engine",      DiscoverySource2.SearchEngine },
            { "AI (ChatGPT, etc.)", DiscoverySource2.Ai },
            { "Website / Blog",     DiscoverySource2.NewsArticleBlog },
            { "Friends / Family",   DiscoverySource2.FriendsFamily },
            { "Podcast",            DiscoverySource2.Podcast },
            { "Social Media",       DiscoverySource2.SocialMedia },
            { "Other",              DiscoverySource2.OtherSource }
        };

        // Each tile: Border → Grid [icon circle | name | checkmark shown when selected]
        foreach (var source in sources)
        {
            var iconGrid = new Grid { Width = 36, Height = 36 };
            iconGrid.Children.Add(new Ellipse());
            iconGrid.Children.Add(new FontIcon { Glyph = glyphs[source], FontSize = 16 });

            var nameText = new TextBlock { Text = displayNames[source], FontSize = 16, VerticalAlignment = VerticalAlignment.Center };
            Grid.SetColumn(nameText, 1);

            var checkmark = new FontIcon
            {
                Glyph = "\uE73E",
                FontSize = 14,
                Foreground = new SolidColorBrush(Colors.White),
                VerticalAlignment = VerticalAlignment.Center,
                Visibility = Visibility.Collapsed
            };
            Grid.SetColumn(checkmark, 2);

            var grid = new Grid { ColumnSpacing = 12 };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.Children.Add(iconGrid);
            grid.Children.Add(nameText);
            grid.Children.Add(checkmark);

            var border = new Border
            {
                Child = grid,
                Padding = new Thickness(12),
                CornerRadius = new CornerRadius(8),
                BorderThickness = new Thickness(1),
                Tag = new SourceButtonData { Source = source, Checkmark = checkmark, DiscoverySourceEnum = enumMap[source] }
            };
            UpdateSourceBorderAppearance(border, isSelected: false);
            border.PointerPressed += SourceBorder_PointerPressed;
            SourceOptionsPanel.Children.Add(border);
        }
    }

    /// <summary>
    /// Header, then subheader, then the source tiles one after another; the tiles take clicks once the last is in.
    /// </summary>
    private async Task AnimateDiscoveryIntro()
    {
        DiscoveryHeaderText.Opacity = 0;
        DiscoverySubheaderText.Opacity = 0;
        var borders = SourceOptionsPanel.Children.OfType<Border>().ToList();
        foreach (var border in borders)
        {
            border.Opacity = 0;
            border.RenderTransform = new TranslateTransform { Y = 30 };
        }

        await Task.Delay(600);
        AnimateElementOpacity(DiscoveryHeaderText, 0, 1, 800);
        await Task.Delay(1200);
        AnimateElementOpacity(DiscoverySubheaderText, 0, 1, 800);
        await Task.Delay(1200);

        for (int i = 0; i < borders.Count; i++)
        {
            var animation = new DelayedBorderAnimation
            {
                currentDelay = i * 150,
                currentBorder = borders[i],
                isLast = i == borders.Count - 1,
                Host = this
            };
            _ = animation.DelayAndAnimateAsync();
        }
    }

    private void SocialMediaGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        foreach (var changed in e.AddedItems.Concat(e.RemovedItems))
        {
            if (SocialMediaGridView.ContainerFromItem(changed) is GridViewItem container)
                UpdateSocialMediaItemAppearance(container);
        }

        if (SocialMediaGridView.SelectedItem is not SocialMediaItem item)
            return;

        AppendAction(ActionType.SelectedDiscoverySource, 0, item.Name);
        PreferencesManager.Shared.SocialMediaPosition = SocialMediaGridView.SelectedIndex + 1;
        PreferencesManager.Shared.DiscoverySource = item.DiscoverySourceEnum;

        // "Other" asks which platform
        OtherSocialMediaPanel.Visibility = item.DiscoverySourceEnum == DiscoverySource2.OtherSocialMediaSource
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    private void SocialMediaGridView_ContainerContentChanging(ListViewBase sender, ContainerContentChangingEventArgs args)
    {
        if (!args.InRecycleQueue && args.ItemContainer is GridViewItem container)
            UpdateSocialMediaItemAppearance(container);
    }

    // Social media tiles take the colours of the discovery tiles
    private void UpdateSocialMediaItemAppearance(GridViewItem container)
    {
        container.Background = container.IsSelected
            ? GetSourceSelectedColor("Social Media")
            : GetIconBackgroundColor("Social Media");
    }

    // ==================== CAPTURED TEXT EXAMPLE ====================

    // The example image's place on screen, from which the text regions' screen rects are read
    private void UpdateScreenTextRegions()
    {
        UpdateCachedImageScreenRect();
    }

    // Once the example image is laid out: its screen rect and the highlight of its text region
    private void UpdateCaptureImageSelectionOverlay()
    {
        UpdateCachedImageScreenRect();
        UpdateCaptureImagePreview();
    }

    /// <summary>
    /// Highlights the text region (_selectedRect) over the example image as rendered; hidden without one.
    /// </summary>
    private void UpdateCaptureImagePreview()
    {
        double imageW = CaptureExampleImage.ActualWidth;
        double imageH = CaptureExampleImage.ActualHeight;
        if (_selectedRect.IsEmpty || imageW <= 0 || imageH <= 0)
        {
            CaptureSelectionOverlay.Visibility = Visibility.Collapsed;
            return;
        }

        CaptureSelectionOverlay.Width = imageW;
        CaptureSelectionOverlay.Height = imageH;
        Canvas.SetLeft(CaptureSelectionRect, _selectedRect.X * imageW);
        Canvas.SetTop(CaptureSelectionRect, _selectedRect.Y * imageH);
        CaptureSelectionRect.Width = _selectedRect.Width * imageW;
        CaptureSelectionRect.Height = _selectedRect.Height * imageH;
        CaptureSelectionOverlay.Visibility = Visibility.Visible;
    }
}
