using System;
using System.Linq;
using System.Threading.Tasks;
using Messages;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.Windows.Storage;
using Windows.Foundation;
using Windows.Media.Core;
using Windows.Media.Playback;
using Windows.UI;
using WinRT.Interop;

namespace Syviria;

/// <summary>
/// GuideWindow - Interactive onboarding tutorial for Syviria
/// </summary>
public sealed partial class GuideWindow : Window
{
    // Step index of the view currently shown (-1 for Welcome, which the window opens on), used for duration tracking
    private int _shownStep = -1;

    /// <summary>
    /// Get emoji flag for a language based on user's country
    /// </summary>
    private string GetLanguageEmoji(LanguageIdentifier language)
    {
        var userCountry = PreferencesManager.Shared.Country ?? "";

        return language switch
        {
            // Special cases based on user's country
            LanguageIdentifier.Spanish => userCountry switch
            {
                "MX" => "🇲🇽", // Mexico
                "AR" => "🇦🇷", // Argentina
                "CO" => "🇨🇴", // Colombia
                "CL" => "🇨🇱", // Chile
                "PE" => "🇵🇪", // Peru
                "VE" => "🇻🇪", // Venezuela
                "EC" => "🇪🇨", // Ecuador
                "GT" => "🇬🇹", // Guatemala
                "CU" => "🇨🇺", // Cuba
                "BO" => "🇧🇴", // Bolivia
                "DO" => "🇩🇴", // Dominican Republic
                "HN" => "🇭🇳", // Honduras
                "PY" => "🇵🇾", // Paraguay
                "SV" => "🇸🇻", // El Salvador
                "NI" => "🇳🇮", // Nicaragua
                "CR" => "🇨🇷", // Costa Rica
                "PA" => "🇵🇦", // Panama
                "UY" => "🇺🇾", // Uruguay
                _ => "🇪🇸" // Spain (default for Spanish)
            },
            LanguageIdentifier.French => "🇫🇷", // French
            LanguageIdentifier.Italian => "🇮🇹", // Italian
            LanguageIdentifier.Romanian => "🇷🇴", // Romanian
            LanguageIdentifier.Catalan => "🇪🇸", // Catalan (no flag exists)
            LanguageIdentifier.Galician => "🇪🇸", // Galician (no flag exists)
            LanguageIdentifier.Portuguese => userCountry switch
            {
                "PT" => "🇵🇹", // Portugal
                _ => "🇧🇷" // Brazil (default for Portuguese)
            },
            LanguageIdentifier.English => userCountry switch
            {
                "GB" => "🇬🇧", // United Kingdom
                _ => "🇺🇸" // United States (default for English)
            },
            LanguageIdentifier.Dutch => "🇳🇱", // Dutch
            LanguageIdentifier.German => "🇩🇪", // German
            LanguageIdentifier.Norwegian => "🇳🇴", // Norwegian
            LanguageIdentifier.Icelandic => "🇮🇸", // Icelandic
            LanguageIdentifier.Swedish => "🇸🇪", // Swedish
            LanguageIdentifier.Danish => "🇩🇰", // Danish
            LanguageIdentifier.Afrikaans => "🇿🇦", // Afrikaans
            LanguageIdentifier.Yiddish => "🇮🇱", // Yiddish
            LanguageIdentifier.Luxembourgish => "🇱🇺", // Luxembourgish
            LanguageIdentifier.Frisian => "🇳🇱", // Frisian
            // Eastern European & Slavic Languages
            LanguageIdentifier.Russian => "🇷🇺", // Russian
            LanguageIdentifier.Polish => "🇵🇱", // Polish
            LanguageIdentifier.Ukrainian => "🇺🇦", // Ukrainian
            LanguageIdentifier.Czech => "🇨🇿", // Czech
            LanguageIdentifier.Serbian => "🇷🇸", // Serbian
            LanguageIdentifier.Croatian => "🇭🇷", // Croatian
            LanguageIdentifier.Bulgarian => "🇧🇬", // Bulgarian
            LanguageIdentifier.Slovak => "🇸🇰", // Slovak
            LanguageIdentifier.Slovenian => "🇸🇮", // Slovenian
            LanguageIdentifier.Macedonian => "🇲🇰", // Macedonian
            LanguageIdentifier.Belarusian => "🇧🇾", // Belarusian
            LanguageIdentifier.Bosnian => "🇧🇦", // Bosnian (no emoji, use Bosnia flag)
            LanguageIdentifier.Montenegrin => "🇲🇪", // Montenegrin
            // East Asian Languages
            LanguageIdentifier.Chinese => "🇨🇳", // Chinese (Simplified/Traditional)
            LanguageIdentifier.Cantonese => "🇭🇰", // Cantonese
            LanguageIdentifier.Japanese => "🇯🇵", // Japanese
            LanguageIdentifier.Korean => "🇰🇷", // Korean
            LanguageIdentifier.Vietnamese => "🇻🇳", // Vietnamese
            LanguageIdentifier.Thai => "🇹🇭", // Thai
            LanguageIdentifier.Lao => "🇱🇦", // Lao
            LanguageIdentifier.Khmer => "🇰🇭", // Khmer (Cambodian)
            LanguageIdentifier.Burmese => "🇲🇲", // Burmese (Myanmar)
            // Southeast Asian Languages
            LanguageIdentifier.Indonesian => "🇮🇩", // Indonesian
            LanguageIdentifier.Javanese => "🇮🇩", // Javanese (same as Indonesian)
            LanguageIdentifier.Malay => "🇲🇾", // Malay
            LanguageIdentifier.Tagalog => "🇵🇭", // Tagalog (Philippines)
            LanguageIdentifier.Filipino => "🇵🇭", // Filipino
            // South Asian Languages
            LanguageIdentifier.Hindi => "🇮🇳", // Hindi
            LanguageIdentifier.Bengali => "🇧🇩", // Bengali
            LanguageIdentifier.Punjabi => "🇮🇳", // Punjabi
            LanguageIdentifier.Gujarati => "🇮🇳", // Gujarati
            LanguageIdentifier.Marathi => "🇮🇳", // Marathi
            LanguageIdentifier.Tamil => "🇮🇳", // Tamil
            LanguageIdentifier.Telugu => "🇮🇳", // Telugu
            LanguageIdentifier.Bhojpuri => "🇮🇳", // Bhojpuri
            LanguageIdentifier.Kannada => "🇮🇳", // Kannada
            LanguageIdentifier.Malayalam => "🇮🇳", // Malayalam
            LanguageIdentifier.Urdu => "🇵🇰", // Urdu
            LanguageIdentifier.Nepali => "🇳🇵", // Nepali
            LanguageIdentifier.Sinhalese => "🇱🇰", // Sinhala (Sri Lanka)
            LanguageIdentifier.Mongolian => "🇲🇳", // Mongolian
            // Central Asian Languages
            LanguageIdentifier.Kazakh => "🇰🇿", // Kazakh
            LanguageIdentifier.Uzbek => "🇺🇿", // Uzbek
            LanguageIdentifier.Uyghur => "🇨🇳", // Uyghur (China)
            LanguageIdentifier.Tibetan => "🇨🇳", // Tibetan
            LanguageIdentifier.Tajik => "🇹🇯", // Tajik
            LanguageIdentifier.Kyrgyz => "🇰🇬", // Kyrgyz
            LanguageIdentifier.Turkmen => "🇹🇲", // Turkmen
            // Middle Eastern Languages
            LanguageIdentifier.Arabic => "🇸🇦", // Arabic
            LanguageIdentifier.Hebrew => "🇮🇱", // Hebrew
            LanguageIdentifier.Persian => "🇮🇷", // Persian
            LanguageIdentifier.Turkish => "🇹🇷", // Turkish
            LanguageIdentifier.Kurdish => "🇮🇶", // Kurdish (Iraq)
            LanguageIdentifier.Pashto => "🇦🇫", // Pashto
            LanguageIdentifier.Dari => "🇦🇫", // Dari
            LanguageIdentifier.ModernStandardArabic => "🇸🇦", // Modern Standard Arabic
            // African Languages
            LanguageIdentifier.EgyptianArabic => "🇪🇬", // Egyptian Arabic
            LanguageIdentifier.LevantineArabic => "🇱🇧", // Levantine Arabic
            LanguageIdentifier.GulfArabic => "🇦🇪", // Gulf Arabic
            LanguageIdentifier.MaghrebiArabic => "🇲🇦", // Maghrebi Arabic
            LanguageIdentifier.Swahili => "🇹🇿", // Swahili
            LanguageIdentifier.Amharic => "🇪🇹", // Amharic
            LanguageIdentifier.Hausa => "🇳🇬", // Hausa
            LanguageIdentifier.Yoruba => "🇳🇬", // Yoruba
            LanguageIdentifier.Igbo => "🇳🇬", // Igbo
            LanguageIdentifier.Zulu => "🇿🇦", // Zulu
            LanguageIdentifier.Xhosa => "🇿🇦", // Xhosa
            LanguageIdentifier.Somali => "🇸🇴", // Somali
            LanguageIdentifier.Oromo => "🇪🇹", // Oromo
            LanguageIdentifier.Tigrinya => "🇪🇷", // Tigrinya
            LanguageIdentifier.Shona => "🇿🇼", // Shona
            LanguageIdentifier.Kinyarwanda => "🇷🇼", // Kinyarwanda
            LanguageIdentifier.Lingala => "🇨🇩", // Lingala
            LanguageIdentifier.Wolof => "🇸🇳", // Wolof
            LanguageIdentifier.Akan => "🇬🇭", // Akan
            LanguageIdentifier.Fulfulde => "🇳🇬", // Fulfulde
            LanguageIdentifier.Kikongo => "🇨🇩", // Kikongo
            LanguageIdentifier.Chichewa => "🇲🇼", // Chichewa
            LanguageIdentifier.Bemba => "🇿🇲", // Bemba
            LanguageIdentifier.Luganda => "🇺🇬", // Luganda
            LanguageIdentifier.Kirundi => "🇧🇮", // Kirundi
            LanguageIdentifier.Malagasy => "🇲🇬", // Malagasy
            LanguageIdentifier.Ewe => "🇬🇭", // Ewe
            // Southern European Languages
            LanguageIdentifier.Greek => "🇬🇷", // Greek
            LanguageIdentifier.Albanian => "🇦🇱", // Albanian
            LanguageIdentifier.Hungarian => "🇭🇺", // Hungarian
            LanguageIdentifier.Finnish => "🇫🇮", // Finnish
            LanguageIdentifier.Estonian => "🇪🇪", // Estonian
            LanguageIdentifier.Latvian => "🇱🇻", // Latvian
            LanguageIdentifier.Lithuanian => "🇱🇹", // Lithuanian
            LanguageIdentifier.Basque => "🇪🇸", // Basque
            LanguageIdentifier.Maltese => "🇲🇹", // Maltese
            // Other European Languages
            LanguageIdentifier.Irish => "🇮🇪", // Irish
            LanguageIdentifier.Welsh => "🏴\uDB40\uDC67\uDB40\uDC62\uDB40\uDC77\uDB40\uDC6C\uDB40\uDC73\uDB40\uDC7F", // Welsh flag
            LanguageIdentifier.ScottishGaelic => "🏴\uDB40\uDC67\uDB40\uDC62\uDB40\uDC73\uDB40\uDC63\uDB40\uDC74\uDB40\uDC7F", // Scottish flag
            // Pacific & Island Languages
            LanguageIdentifier.Breton => "🇫🇷", // Breton
            LanguageIdentifier.Hawaiian => "🇺🇸", // Hawaiian
            LanguageIdentifier.Maori => "🇳🇿", // Māori
            LanguageIdentifier.Samoan => "🇼🇸", // Samoan
            LanguageIdentifier.Tongan => "🇹🇴", // Tongan
            LanguageIdentifier.Fijian => "🇫🇯", // Fijian
            LanguageIdentifier.Tahitian => "🇵🇫", // Tahitian
            LanguageIdentifier.Quechua => "🇵🇪", // Quechua
            LanguageIdentifier.Guarani => "🇵🇾", // Guarani
            LanguageIdentifier.Navajo => "🇺🇸", // Navajo
            LanguageIdentifier.Cherokee => "🇺🇸", // Cherokee
            LanguageIdentifier.Inuktitut => "🇨🇦", // Inuktitut
            // Caucasus & Central European
            LanguageIdentifier.Georgian => "🇬🇪", // Georgian
            LanguageIdentifier.Armenian => "🇦🇲", // Armenian
            LanguageIdentifier.Azerbaijani => "🇦🇿", // Azerbaijani
            LanguageIdentifier.Chuvash => "🇷🇺", // Chuvash
            LanguageIdentifier.Tatar => "🇷🇺", // Tatar
            LanguageIdentifier.Bashkir => "🇷🇺", // Bashkir
            LanguageIdentifier.Sakha => "🇷🇺", // Sakha
            LanguageIdentifier.Tuvan => "🇷🇺", // Tuvan
            // Caribbean Languages
            LanguageIdentifier.HaitianCreole => "🇭🇹", // Haitian Creole
            _ => "🌐" // Default globe emoji
        };
    }

    /// <summary>
    /// Update progress indicators based on current step
    /// </summary>
    private void UpdateProgressIndicators()
    {
        var activeColor = new SolidColorBrush(Color.FromArgb(255, 0, 120, 212)); // #FF0078D4 - App accent color
        var inactiveColor = new SolidColorBrush(Color.FromArgb(255, 96, 96, 96)); // Gray

        // Check whether onboarding has been completed
        bool hasCompletedOnboarding = PreferencesManager.Shared.HasCompletedOnboarding;

        // Show/hide the fifth step dot based on onboarding status
        Step5Indicator.Visibility = hasCompletedOnboarding ? Visibility.Collapsed : Visibility.Visible;

        // Calculate active progress
        int currentStepForProgress = _currentStep;
        if (hasCompletedOnboarding && _currentStep >= 4)
        {
            currentStepForProgress = _currentStep - 1;
        }

        // Track visible indicator index for sequential numbering
        int visibleIndex = 0;
        for (int i = 0; i < _progressIndicators.Count; i++)
        {
            var indicator = _progressIndicators[i];

            // Only update visible indicators
            if (indicator.Visibility == Visibility.Visible)
            {
                // Light up indicators up to and including current step
                indicator.Background = (visibleIndex <= currentStepForProgress) ? activeColor : inactiveColor;
                visibleIndex++;
            }
        }
    }

    /// <summary>
    /// Show the specified view and hide others
    /// </summary>
    private void ShowView(string viewName)
    {
        // Flush any pending onboarding actions when transitioning between steps
        if (!PreferencesManager.Shared.HasCompletedOnboarding)
        {
            App.FlushOnbActions(false);
            App.RescheduleOnbFlushTimers();
        }

        // Maximize window when showing any view
        try
        {
            var appWindow = AppWindow.GetFromWindowId(Microsoft.UI.Win32Interop.GetWindowIdFromWindow(WindowNative.GetWindowHandle(this)));
            if (appWindow?.Presenter is OverlappedPresenter presenter)
            {
                // Maximize the window
                presenter.IsMaximizable = true;
                presenter.Maximize();
                presenter.IsMaximizable = false; // Hide maximize button

            }
        }
        catch (Exception ex)
        {
        }

        // Stop capture monitoring when leaving analyze captured step
        _captureMonitoringTimer?.Stop();
        _captureMonitoringTimer = null;

        // Stop media players when leaving Presets view
        if (PresetsView.Visibility == Visibility.Visible && viewName != "Presets")
        {
            CleanupPresetNotificationListeners();
            _mediaPlayer?.Pause();
            _mediaPlayer = null;
            _presetAudioPlayer?.Pause();
            _presetAudioPlayer = null;
        }

        // Hide all views
        WelcomeView.Visibility = Visibility.Collapsed;
        LanguageSelectionView.Visibility = Visibility.Collapsed;
        AnalyzeSelectedTextView.Visibility = Visibility.Collapsed;
        AnalyzeCapturedTextView.Visibility = Visibility.Collapsed;
        PresetsView.Visibility = Visibility.Collapsed;
        DiscoverySourceView.Visibility = Visibility.Collapsed;
        CompletionView.Visibility = Visibility.Collapsed;

        // Hide progress indicators on Welcome view
        ProgressIndicatorPanel.Visibility = viewName == "Welcome" ? Visibility.Collapsed : Visibility.Visible;

        // Record time spent on previous view (Welcome time is recorded by the Get Started handler)
        if (_stepStartTime.HasValue && _shownStep >= 0)
        {
            var durationMs = (long)(DateTime.UtcNow - _stepStartTime.Value).TotalMilliseconds;
            AppendAction(ActionType.OnboardingStepDuration, durationMs, $"step_{_shownStep}");
            if (!PreferencesManager.Shared.HasCompletedOnboarding)
            {
                switch (_shownStep)
                {
                    case 0: PreferencesManager.Shared.LanguageSelectionStepDurationMs = durationMs; break;
                    case 1: PreferencesManager.Shared.AstStepDurationMs = durationMs; break;
                    case 2: PreferencesManager.Shared.ActStepDurationMs = durationMs; break;
                    case 3: PreferencesManager.Shared.PresetsStepDurationMs = durationMs; break;
                    case 4: PreferencesManager.Shared.DiscoveryStepDurationMs = durationMs; break;
                    case 5: PreferencesManager.Shared.FeaturesOverviewDurationMs = durationMs; break;
                }
            }
        }
        _stepStartTime = DateTime.UtcNow;
        _shownStep = viewName == "Welcome" ? -1 : _currentStep;

        if (viewName == "LanguageSelection")
        {
            AppendAction(ActionType.OnboardingLanguageSelectionStart, 0);
        }

        // Record entering the new view
        ActionType enterAction = viewName switch
        {
            "Welcome" => ActionType.OnboardingWelcomeViewStart,
            "AnalyzeSelectedText" => ActionType.OnboardingAnalyzeSelectedTextViewStart,
            "AnalyzeCapturedText" => ActionType.OnboardingAnalyzeCapturedTextViewStart,
            "DiscoverySource" => ActionType.OnboardingDiscoveryViewStart,
            "Completion" => ActionType.OnboardingFeaturesOverviewStart,
            _ => ActionType.ActionTypeUnknown
        };
        if (enterAction != ActionType.ActionTypeUnknown)
        {
            AppendAction(enterAction, 0, null, null, _selectedLanguage);
        }

        // Show the selected view
        switch (viewName)
        {
            case "Welcome":
                WelcomeView.Visibility = Visibility.Visible;
                // Animate Welcome title when view appears
                AnimateWelcomeEntrance();
                break;
            case "LanguageSelection":
                LanguageSelectionView.Visibility = Visibility.Visible;
                LanguageGridView.SelectedItem = null; // Clear selection
                                                      // Animate language selection elements
                AnimateLanguageSelectionEntrance();
                break;
            case "AnalyzeSelectedText":
                AnalyzeSelectedTextView.Visibility = Visibility.Visible;
                InitializeSelectedTextStep();
                break;
            case "AnalyzeCapturedText":
                AnalyzeCapturedTextView.Visibility = Visibility.Visible;
                InitializeCapturedTextStep();
                break;
            case "Presets":
                PresetsView.Visibility = Visibility.Visible;
                InitializePresetsStep();
                break;
            case "DiscoverySource":
                DiscoverySourceView.Visibility = Visibility.Visible;
                InitializeDiscoverySourceStep();
                AnimateDiscoveryIntro();
                break;
            case "Completion":
                CompletionView.Visibility = Visibility.Visible;
                var loc = LocalizationManager.Shared;
                var lhTag = ConfigManager.Shared.SupportedLanguages
                    .FirstOrDefault(l => l.Kind == _selectedLanguage)?.Mode ?? MessageKey.MessageIdentifierUnknown;
                string enFallback = "Start Using Syviria";
                var locTagLast = loc.Loc(MessageKey.StartUsingApp, enFallback);
                StartUsingSyviriaText.Text = lhTag != MessageKey.MessageIdentifierUnknown ? loc.Loc(lhTag, locTagLast) : locTagLast;
                AnimateFeaturesOverview();
                break;
        }

        // Update progress indicators
        UpdateProgressIndicators();
    }

    /// <summary>
    /// Start button click handler
    /// </summary>
    private void GetStartedButton_Click(object sender, RoutedEventArgs e)
    {
        // Record time spent on welcome view
        if (_stepStartTime.HasValue && !PreferencesManager.Shared.HasCompletedOnboarding)
        {
            var welcomeDurationMs = (long)(DateTime.UtcNow - _stepStartTime.Value).TotalMilliseconds;
            PreferencesManager.Shared.WelcomeStepDurationMs = welcomeDurationMs;
            AppendAction(ActionType.OnboardingStepDuration, welcomeDurationMs, "step_welcome");
        }

        if (_resumptionStep.HasValue)
        {
            AppendAction(ActionType.PressContinueOnboarding, _resumptionStep.Value);
            _currentStep = _resumptionStep.Value;
            _resumptionStep = null;
            ShowViewForCurrentStep();
        }
        else
        {
            AppendAction(ActionType.PressGetStarted, 0);
            _currentStep = 0;
            ShowView("LanguageSelection");
        }
    }

    /// <summary>
    /// Back button click handler
    /// </summary>
    private void BackButton_Click(object sender, RoutedEventArgs e)
    {
        ActionType backAction = _currentStep switch
        {
            0 => ActionType.BackToWelcomeView,
            1 => ActionType.BackToLanguageSelection,
            2 => ActionType.BackToAnalyzeSelectedText,
            3 => ActionType.BackToAnalyzeCapturedText,
            4 => ActionType.BackToPresets,
            _ => ActionType.ActionTypeUnknown
        };
        if (backAction != ActionType.ActionTypeUnknown)
        {
            AppendAction(backAction, _currentStep, null, null, _selectedLanguage);
        }

        if (_currentStep > 0)
        {
            _currentStep--;
            ShowViewForCurrentStep();
        }
        else if (_currentStep == 0)
        {
            ShowView("Welcome");
        }
    }

    /// <summary>
    /// Skip button click handler
    /// </summary>
    private void SkipButton_Click(object sender, RoutedEventArgs e)
    {
        AppendAction(ActionType.PressContinueOnboarding, _currentStep);

        // Stop any playing videos (only on Presets step)
        if (_currentStep == 3)
        {
            DetachPresetPlayerEvents();
            _mediaPlayer?.Pause();
            _presetAudioPlayer?.Pause();
            try { _mediaPlayer?.Dispose(); } catch { }
            try { _presetAudioPlayer?.Dispose(); } catch { }
            _mediaPlayer = null;
            _presetAudioPlayer = null;
        }

        if (_currentStep < 5)
        {
            _currentStep++;
            ShowViewForCurrentStep();
        }
    }

    /// <summary>
    /// Skip text click handler for preset step
    /// </summary>
    private void PresetSkipText_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
    {
        string triggerLabel = _skipOfferedByTrigger ?? "";
        long videoTimeMs = PresetPlaybackMs();
        AppendAction(ActionType.OnboardingPresetSkipPressed, videoTimeMs, triggerLabel);

        // Mark that user skipped the preset video in preferences
        PreferencesManager.Shared.SkippedPresetVideo = true;
        if (_mediaPlayer != null)
        {
            PreferencesManager.Shared.SkippedPresetVideoMs = (long)_mediaPlayer.PlaybackSession.Position.TotalMilliseconds;
        }

        // Stop video and audio immediately before transitioning
        DetachPresetPlayerEvents();
        try
        {
            _mediaPlayer?.Pause();
            _presetAudioPlayer?.Pause();
            PresetVideoPlayer.SetMediaPlayer(null);
        }
        catch { }
        try { _mediaPlayer?.Dispose(); } catch { }
        try { _presetAudioPlayer?.Dispose(); } catch { }
        _mediaPlayer = null;
        _presetAudioPlayer = null;

        // After onboarding: skip to Completion
        if (PreferencesManager.Shared.HasCompletedOnboarding)
        {
            _currentStep = 5;
        }
        else
        {
            _currentStep++;
        }
        ShowViewForCurrentStep();
    }

    /// <summary>
    /// Show the view corresponding to current step
    /// </summary>
    private void ShowViewForCurrentStep()
    {
        // Track the most recent step reached during onboarding for resumption
        if (!PreferencesManager.Shared.HasCompletedOnboarding)
        {
            PreferencesManager.Shared.MostRecentOnboardingStep = _currentStep;
        }

        switch (_currentStep)
        {
            case 0:
                ShowView("LanguageSelection");
                break;
            case 1:
                ShowView("AnalyzeSelectedText");
                break;
            case 2:
                ShowView("AnalyzeCapturedText");
                break;
            case 3:
                ShowView("Presets");
                break;
            case 4:
                ShowView("DiscoverySource");
                break;
            case 5:
                ShowView("Completion");
                break;
        }
    }

    /// <summary>
    /// Language search box text changed
    /// </summary>
    private void LanguageSearchBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
        {
            AppendAction(ActionType.LanguageSearchInput, 0, sender.Text);
            string searchText = sender.Text.ToLower();
            _filteredLanguages.Clear();

            var filtered = string.IsNullOrEmpty(searchText)
                ? _languages
                : _languages.Where(l => LocalizationManager.Shared.LocLanguage(l).ToLower().Contains(searchText));

            foreach (var language in filtered)
            {
                _filteredLanguages.Add(new GuideLanguageItem
                {
                    LanguageId = language,
                    Name = LocalizationManager.Shared.LocLanguage(language),
                    Emoji = GetLanguageEmoji(language)
                });
            }
        }
    }

    /// <summary>
    /// Animate language selection header and cards when the view appears
    /// </summary>
    private async Task AnimateLanguageSelectionEntrance()
    {
        try
        {
            _languageCardsAnimated = false;
            LanguageGridView.IsHitTestVisible = false;

            // Prepare UI: Hide everything initially (Opacity 0)
            LanguageHeaderPanel.Opacity = 0;
            LanguageGridView.Opacity = 0;

            await Task.Delay(200);

            // 1. Animate Header (Fade In)
            var headerStoryboard = new Storyboard();
            var headerFadeIn = new DoubleAnimation
            {
                From = 0,
                To = 1,
                Duration = TimeSpan.FromMilliseconds(1200),
                EasingFunction = new ExponentialEase { EasingMode = Microsoft.UI.Xaml.Media.Animation.EasingMode.EaseOut, Exponent = 3 }
            };
            Storyboard.SetTarget(headerFadeIn, LanguageHeaderPanel);
            Storyboard.SetTargetProperty(headerFadeIn, "Opacity");
            headerStoryboard.Children.Add(headerFadeIn);

            var headerDone = new TaskCompletionSource<bool>();
            headerStoryboard.Completed += (s, e) => headerDone.SetResult(true);
            headerStoryboard.Begin();

            await headerDone.Task;

            // Ensure GridView container layout is realized before animating items
            LanguageGridView.UpdateLayout();

            // 2. Animate Cards (Waterfall style)

            // Setup initial state (Hidden)
            int itemCount = _filteredLanguages.Count;
            for (int i = 0; i < itemCount; i++)
            {
                var container = LanguageGridView.ContainerFromIndex(i) as GridViewItem;
                if (container != null)
                {
                    container.Opacity = 0;
                    container.RenderTransform = new CompositeTransform
                    {
                        ScaleX = 0.8,
                        ScaleY = 0.8,
                        TranslateX = -30
                    };
                    container.RenderTransformOrigin = new Windows.Foundation.Point(0.5, 0.5);
                }
            }

            // Show the GridView container (cards individually animate visibility)
            LanguageGridView.Opacity = 1;

            // Enable interaction after 20 items animated
            int enableAfter = Math.Min(20, itemCount);

            // Animate each card
            for (int i = 0; i < itemCount; i++)
            {
                var container = LanguageGridView.ContainerFromIndex(i) as GridViewItem;
                if (container != null)
                {
                    AnimateLanguageCard(container);
                    await Task.Delay(100);

                    if (i + 1 == enableAfter)
                    {
                        _languageCardsAnimated = true;
                        LanguageGridView.IsHitTestVisible = true;
                    }
                }
            }

            _languageCardsAnimated = true;
            LanguageGridView.IsHitTestVisible = true;
        }
        catch (Exception ex)
        {

            // Fallback
            LanguageHeaderPanel.Opacity = 1;
            LanguageGridView.Opacity = 1;
            _languageCardsAnimated = true;
            LanguageGridView.IsHitTestVisible = true;
        }
    }
}
