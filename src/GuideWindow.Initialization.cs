/*
 * Sets up the onboarding guide window and reacts when the analysis window appears during the
 * guide's hands-on steps. The constructor runs a fixed sequence: XAML load, Alt-key suppression,
 * start logging, localization, a one-second hotkey-label poll, the language list, resume detection
 * from saved preferences, event hookup and native window setup. It times each phase through
 * RecordStartupStep. InitializeWindow styles the native title bar, locks and maximizes the window,
 * and attaches focus and close handlers that log progress and release the timer and media players.
 * OnAnalysisWindowShown listens to a static StreamingWindow event, picks a branch from
 * _currentStep and the preset flags, and registers one-shot hide handlers that move the current
 * step forward or reset it, while _handlingAnalysisWindowShown keeps one show handled at a time.
 */
using System.Diagnostics;
using System.Collections.ObjectModel;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.IO;
using Microsoft.UI.Xaml.Input;
using Messages;
using WinRT.Interop;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI;

namespace Syviria;

/// <summary>
/// Guide window - onboarding flow for new users
/// </summary>
public sealed partial class GuideWindow : Window
{
    private string _currentSubtitle = "";
    private List<Subtitle> _subtitles = new();
    private string _presetNameBeforeValidationFailure = "";
    private string _createdPresetName = "New Preset 1";

    private int _lastTipDismissedTick = -100000;

    private HashSet<string> _analyzedSubtitles = new(); // Track which subtitles have been analyzed
    private int _observedPlaying = -1;
    private bool _isFirstSubtitle = true;           // Track whether we're on the first preset analysis example

    public GuideWindow()
    {
        // A local struct passed by ref to RecordStartupStep after each phase, so each call can
        // measure the time since the previous one; both fields are assigned before the first ref
        // call.
        ConstructionTiming timing;
        timing.ctorLast = 0; // Stopwatch ticks at the previous startup step
        timing.ctorSw = Stopwatch.StartNew();

        InitializeComponent();
        RecordStartupStep("InitializeComponent (XAML parse + tree build)", ref timing);

        // Suppress the window's native menu bar - without this, Alt+comma gets eaten
        // by the WinAppSDK accelerator system instead of reaching our GlobalHotkeyManager
        WindowHelper.SuppressAltMenu(this);

        // Register Alt key handlers on Content to prevent accelerator/menu activation during analysis steps
        Content.KeyDown += (s, e) =>
        {
            // Alt (VirtualKey.Menu) is swallowed only while _currentStep is 1 to 3, the steps
            // whose instructions use Alt hotkeys; on other steps the key passes through untouched.
            if (e.Key == Windows.System.VirtualKey.Menu && _currentStep >= 1 && _currentStep <= 3)
            {
                e.Handled = true;
            }
        };

        // The tunnelling Preview handlers mark Alt handled before any child sees it, and the
        // bubbling handlers catch what reaches Content; press and release are both covered, so
        // neither half of the keystroke leaks to menu or accelerator handling.
        Content.PreviewKeyDown += (s, e) =>
        {
            if (e.Key == Windows.System.VirtualKey.Menu && _currentStep >= 1 && _currentStep <= 3)
            {
                e.Handled = true;
                // With AltGr the right Alt comes as Ctrl+Alt, which the Alt-only hotkeys do not take.
                if (App.HasAltGr && e.KeyStatus.IsExtendedKey && !e.KeyStatus.WasKeyDown)
                {
                    // IsExtendedKey singles out the right-hand Alt, and !WasKeyDown ignores
                    // auto-repeat, so the notice fires once per physical press rather than once
                    // per repeat.
                    NotifyWrongAltKey();
                }
            }
        };
        
        Content.KeyUp += (s, e) =>
        {
            if (e.Key == Windows.System.VirtualKey.Menu && _currentStep >= 1 && _currentStep <= 3)
            {
                e.Handled = true;
            }
        };

        Content.PreviewKeyUp += (s, e) =>
        {
            if (e.Key == Windows.System.VirtualKey.Menu && _currentStep >= 1 && _currentStep <= 3)
            {
                e.Handled = true;
            }
        };

        RecordStartupStep("key event subscriptions", ref timing);

        // Log onboarding start with first step
        AppendAction(ActionType.OnboardingStarted);

        // Track onboarding overall time if not already tracked
        if (_onboardingOverallStartTime == null)
        {
            // The null checks keep an existing start time instead of restarting it, so the
            // measured durations are not shortened.
            _onboardingOverallStartTime = DateTime.UtcNow;
        }

        // Track initial step time
        if (_stepStartTime == null)
        {
            _stepStartTime = DateTime.UtcNow;
        }

        // Runs before the resume check below, which overwrites the GetStartedButton text; running
        // LocalizeUI later would put "Get Started" back on a resumed session.
        LocalizeUI();
        RecordStartupStep("LocalizeUI (localize every string in the guide)", ref timing);

        // Created from the window's DispatcherQueue, so Tick runs on the UI thread and may touch
        // controls directly; the Closed handler stops it.
        _layoutPollTimer = DispatcherQueue.CreateTimer();
        _layoutPollTimer.Interval = TimeSpan.FromSeconds(1);
        _layoutPollTimer.IsRepeating = true;
        _layoutPollTimer.Tick += (s, e) =>
        {
            // Only when the app-level check reports a keyboard layout change are this window's
            // labels rebuilt, so an unchanged layout costs one cheap check per second.
            if (App.RefreshHotkeyLabelsIfLayoutChanged())
            {
                RefreshHotkeyLabels();
            }
        };
        _layoutPollTimer.Start();

        // The title string stays empty; the visible title area is the AppTitleBar element passed
        // to SetTitleBar in InitializeWindow.
        Title = "";

        // Initialize language list
        _languages = new List<LanguageIdentifier>
        {
            LanguageIdentifier.English, LanguageIdentifier.Spanish, LanguageIdentifier.French,
            LanguageIdentifier.German, LanguageIdentifier.Italian, LanguageIdentifier.Japanese,
            LanguageIdentifier.Chinese, LanguageIdentifier.Korean, LanguageIdentifier.Portuguese,
            LanguageIdentifier.Hindi, LanguageIdentifier.Arabic, LanguageIdentifier.Dutch,
            LanguageIdentifier.Swedish, LanguageIdentifier.Norwegian, LanguageIdentifier.Russian,
            LanguageIdentifier.Cantonese, LanguageIdentifier.Punjabi, LanguageIdentifier.Thai,
            LanguageIdentifier.Vietnamese, LanguageIdentifier.Indonesian, LanguageIdentifier.Malay,
            LanguageIdentifier.Turkish, LanguageIdentifier.Urdu, LanguageIdentifier.Marathi,
            LanguageIdentifier.Swahili, LanguageIdentifier.Akan, LanguageIdentifier.Czech,
            LanguageIdentifier.Polish, LanguageIdentifier.Filipino, LanguageIdentifier.Finnish,
            LanguageIdentifier.Hungarian, LanguageIdentifier.Persian, LanguageIdentifier.Danish,
            LanguageIdentifier.Greek, LanguageIdentifier.Ukrainian, LanguageIdentifier.Romanian,
            LanguageIdentifier.Bulgarian, LanguageIdentifier.Serbian, LanguageIdentifier.Hebrew,
            LanguageIdentifier.Uzbek,
        };

        // Initialize filtered languages
        _filteredLanguages = new ObservableCollection<GuideLanguageItem>();
        // Builds one item per language, 40 in all, in list order: a name localized into the
        // current app language plus an emoji. The collection is observable, so any bound control
        // picks up later additions and removals.
        foreach (var langId in _languages)
        {
            var item = new GuideLanguageItem
            {
                LanguageId = langId,
                Name = LocalizationManager.Shared.LocLanguage(langId),
                Emoji = GetLanguageEmoji(langId)
            };
            _filteredLanguages.Add(item);
        }
        // The interpolated count makes the label read "build 40 language items ..." for this list.
        RecordStartupStep($"build {_languages.Count} language items (LocLanguage + emoji each)", ref timing);

        // Progress indicators
        _progressIndicators = new List<Border>
        {
            Step1Indicator, Step2Indicator, Step3Indicator,
            Step4Indicator, Step5Indicator, Step6Indicator
        };

        // Check if resuming onboarding (language already selected but not completed)
        if (!PreferencesManager.Shared.HasCompletedOnboarding
            && PreferencesManager.Shared.LanguageSelectedInOnboarding != default(LanguageIdentifier))
        {
            // Resumption needs all three: onboarding not completed, a saved language other than
            // the enum default, and a saved step above 0. For example, saved step 3 with Spanish
            // sets _resumptionStep to 3 and _selectedLanguage to Spanish, and the button reads
            // "Continue"; a saved step of 0 leaves the welcome screen as is.
            var savedStep = PreferencesManager.Shared.MostRecentOnboardingStep;
            if (savedStep > 0)
            {
                _resumptionStep = savedStep;
                _selectedLanguage = PreferencesManager.Shared.LanguageSelectedInOnboarding;
                DebugLog.Log($"[Guide] Resuming onboarding from step {savedStep}, language={_selectedLanguage}");
                // Change "Get Started" button to "Continue"
                var continueText = LocalizationManager.Shared.Loc(MessageKey.ContinueButtonText, "Continue");
                GetStartedButton.Content = continueText;
            }
        }

        // Subscribe to analysis window shown event
        StreamingWindow.AnalysisWindowShown += OnAnalysisWindowShown;
        // The subscription is to a static event, and it is removed again in the Closed handler.
        RecordStartupStep("resume check + event subscription", ref timing);

        // Sweep the caches of retired features in the background.
        _ = Task.Run(RemoveRetiredCaches);

        // Native window setup happens after the content and its event handlers are in place; the
        // welcome animation starts only after that.
        InitializeWindow();
        RecordStartupStep("InitializeWindow (title bar, icon, sizing, maximize)", ref timing);
        AnimateWelcomeEntrance();
    }

    /// <summary>
    /// Gets the AppWindow for this WinUI Window by going from the HWND to a WindowId and then to
    /// the AppWindow; every title bar and presenter setting below goes through that object.
    /// </summary>
    private void InitializeWindow()
    {
        var hWnd = WinRT.Interop.WindowNative.GetWindowHandle(this);
        var windowId = Microsoft.UI.Win32Interop.GetWindowIdFromWindow(hWnd);
        var appWindow = AppWindow.GetFromWindowId(windowId);

        // Set icon
        appWindow.SetIcon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "syviria_logo.ico"));

        // Configure title bar to use extended content (so title bar doesn't take up vertical space)
        SetTitleBar(AppTitleBar);
        // TitleBar can be null, so all colour settings are skipped together in that case;
        // SetTitleBar above is called either way.
        if (appWindow.TitleBar != null)
        {
            appWindow.TitleBar.ExtendsContentIntoTitleBar = true;
            appWindow.TitleBar.PreferredHeightOption = TitleBarHeightOption.Standard;
            
            // Set transparent backgrounds for all button states
            appWindow.TitleBar.ButtonBackgroundColor = Colors.Transparent;
            // Alpha 30 and 50 out of 255 give white at about 12% and 20% opacity, a faint
            // highlight for hover and a slightly stronger one for press over the transparent base.
            appWindow.TitleBar.ButtonHoverBackgroundColor = Windows.UI.Color.FromArgb(30, 255, 255, 255);
            appWindow.TitleBar.ButtonPressedBackgroundColor = Windows.UI.Color.FromArgb(50, 255, 255, 255);
            appWindow.TitleBar.ButtonInactiveBackgroundColor = Colors.Transparent;
            
            // Set button foreground colors
            var buttonForeground = Colors.White;
            appWindow.TitleBar.ButtonForegroundColor = buttonForeground;
            appWindow.TitleBar.ButtonHoverForegroundColor = buttonForeground;
            appWindow.TitleBar.ButtonPressedForegroundColor = buttonForeground;
            // Inactive caption buttons and text use a mid grey (150, 150, 150) at full opacity
            // instead of white, so an unfocused window looks dimmed.
            appWindow.TitleBar.ButtonInactiveForegroundColor = Windows.UI.Color.FromArgb(255, 150, 150, 150);
            
            // Set overall title bar colors
            appWindow.TitleBar.BackgroundColor = Colors.Transparent;
            appWindow.TitleBar.ForegroundColor = buttonForeground;
            appWindow.TitleBar.InactiveBackgroundColor = Colors.Transparent;
            appWindow.TitleBar.InactiveForegroundColor = Windows.UI.Color.FromArgb(255, 150, 150, 150);
        }

        // The cast yields null when the window's presenter is not an OverlappedPresenter, and then
        // the lock and maximize steps are skipped.
        var presenter = appWindow.Presenter as OverlappedPresenter;
        if (presenter != null)
        {
            // The user cannot minimize, maximize or resize the window; the code itself then
            // maximizes it.
            presenter.IsMinimizable = false;
            presenter.IsMaximizable = false;
            presenter.IsResizable = false;
            presenter.Maximize();
        }

        // Track window focus changes to log focus loss and resumption (only while onboarding)
        Activated += (sender, args) =>
        {
            // Any activation state other than Deactivated counts as regaining focus.
            // OnboardingResumed is logged only after a logged loss of focus, so the first
            // activation at startup logs nothing.
            if (args.WindowActivationState != WindowActivationState.Deactivated)
            {
                if (_wasDeactivated && !PreferencesManager.Shared.HasCompletedOnboarding)
                    AppendAction(ActionType.OnboardingResumed, _currentStep);
                _wasDeactivated = false;
                return;
            }

            // Losing focus logs the current step and sets _wasDeactivated, which pairs this event
            // with the next activation. For example, leaving on step 2 logs a loss with 2, and
            // returning logs a resume with 2 and clears the flag.
            if (!PreferencesManager.Shared.HasCompletedOnboarding)
                AppendAction(ActionType.OnboardingAppLostFocus, _currentStep);
            _wasDeactivated = true;
        };

        // Handle window closed event
        Closed += (sender, args) =>
        {
            // Log window closed (only if user hasn't completed onboarding)
            if (!PreferencesManager.Shared.HasCompletedOnboarding)
                AppendAction(ActionType.OnboardingWindowClosedIncomplete, _currentStep);

            // Log step duration for current step
            if (_stepStartTime != null)
            {
                // Elapsed milliseconds for the step shown at close, tagged like "step_2";
                // _stepStartTime is then cleared so the same step is not logged twice.
                var stepDuration = (long)(DateTime.UtcNow - _stepStartTime!.Value).TotalMilliseconds;
                AppendAction(ActionType.OnboardingStepDuration, stepDuration, "step_" + _currentStep);
                _stepStartTime = null;
            }

            // Unsubscribe from events
            StreamingWindow.AnalysisWindowShown -= OnAnalysisWindowShown;
            StreamingWindow.AnalysisWindowHidden -= null;
            StreamingWindow.AnalysisWindowHiddenWithError -= null;

            // The poll timer is stopped so it no longer ticks against a closed window.
            _layoutPollTimer?.Stop();

            // Detach preset player from event handlers
            DetachPresetPlayerEvents();

            // Release the media player from the preset video element
            try { PresetVideoPlayer.SetMediaPlayer(null); } catch { }

            // Stop audio player on window close
            _mediaPlayer?.Pause();
            // Each player is paused, disposed and then set to null, so any later null-conditional
            // calls on these fields do nothing.
            _mediaPlayer?.Dispose();
            _mediaPlayer = null;

            // Stop preset audio player on window close
            _presetAudioPlayer?.Pause();
            _presetAudioPlayer?.Dispose();
            _presetAudioPlayer = null;
            // The playing flag is reset together with the players it describes.
            _isVideoPlaying = false;
        };
    }

    /// <summary>
    /// Applies text direction and icon glyphs from the app-language settings, then fills every
    /// static string of each step with LocalizationManager.Loc, passing each message key with an
    /// English default string. It also decides the command-tip text from the keyboard's AltGr
    /// status.
    /// </summary>
    private void LocalizeUI()
    {
        // RTL: derived from the saved app-language preference (SSOT) - no window-title gating.
        if (Content is FrameworkElement fe)
        {
            // FlowDirection set on the root content is inherited by descendants, so one assignment
            // mirrors the whole guide for right-to-left languages.
            fe.FlowDirection = SettingsWindow.AppFlowDirection;
        }

        // Keep keyboard visualizations LTR regardless of RTL setting
        KeyboardVisualization.FlowDirection = FlowDirection.LeftToRight;
        // The four keyboard visualizations are reset to left-to-right after the root change, so
        // their key order is not mirrored.
        CaptureKeyboardVisualization.FlowDirection = FlowDirection.LeftToRight;
        PresetCreateKeyboardVisualization.FlowDirection = FlowDirection.LeftToRight;
        PresetKeyboardVisualization.FlowDirection = FlowDirection.LeftToRight;

        // RTL icons for back/skip navigation arrows
        if (SettingsWindow.IsRtl)
        {
            // Only the glyphs change under RTL; the buttons keep their positions and handlers.
            var backIcon = "\uE72A";   // Back → Forward
            var skipIcon = "\uE72B";   // Skip → Back
            BackFromLanguageIcon.Glyph = backIcon;
            BackFromSelectedTextIcon.Glyph = backIcon;
            BackFromCapturedTextIcon.Glyph = backIcon;
            BackFromPresetsIcon.Glyph = backIcon;
            BackFromDiscoveryIcon.Glyph = backIcon;
            SkipFromLanguageIcon.Glyph = skipIcon;
            SkipFromSelectedTextIcon.Glyph = skipIcon;
            SkipFromCapturedTextIcon.Glyph = skipIcon;
            SkipFromDiscoveryIcon.Glyph = skipIcon;
            ShowOtherOptionsIcon.Glyph = backIcon;
        }

        var l = LocalizationManager.Shared;

        // Welcome
        WelcomeText.Text = l.Loc(MessageKey.WelcomeToApp, "Welcome to Syviria");
        // In a resumed session the constructor replaces this "Get Started" text with "Continue"
        // after this method has run.
        GetStartedButton.Content = l.Loc(MessageKey.GetStarted, "Get Started");

        // Language selection - localize header and search placeholder
        IAmLearningText.Text = l.Loc(MessageKey.IAmLearning, "I am learning ...");
        // Add space between emoji and text
        LanguageSearchBox.PlaceholderText = "     " + l.Loc(MessageKey.SearchLanguagesLabelText, "Search languages...");

        // Back/Skip buttons
        BackFromLanguageText.Text = l.Loc(MessageKey.BackButtonText, "Back");
        BackFromSelectedText.Text = l.Loc(MessageKey.BackButtonText, "Back");
        BackFromCapturedText.Text = l.Loc(MessageKey.BackButtonText, "Back");
        BackFromPresetsText.Text = l.Loc(MessageKey.BackButtonText, "Back");
        BackFromDiscoveryText.Text = l.Loc(MessageKey.BackButtonText, "Back");

        // Hide all skip buttons - do not use them during onboarding
        SkipLanguageButton.Visibility = Visibility.Collapsed;
        SkipSelectedTextButton.Visibility = Visibility.Collapsed;
        SkipCapturedTextButton.Visibility = Visibility.Collapsed;
        SkipDiscoveryButton.Visibility = Visibility.Collapsed;

        // Hide the back buttons of every step except the selected text step
        BackFromLanguageButton.Visibility = Visibility.Collapsed;
        BackFromCapturedTextButton.Visibility = Visibility.Collapsed;
        BackFromPresetsButton.Visibility = Visibility.Collapsed;
        BackFromDiscoveryButton.Visibility = Visibility.Collapsed;

        // Selected Text Step - localize headers
        AnalyzeSelectedTextHeader.Text = l.Loc(MessageKey.AnalyzeSelectedTextFeatureName, "Analyze Selected Text");
        AnalyzeSelectedTextSubheader.Text = l.Loc(MessageKey.LearnFromAnyText, "Learn from any text");
        InstructionText.Text = l.Loc(MessageKey.SelectTheTextBelow, "Select the text below");
        var pressToAnalyze = l.Loc(MessageKey.PressToAnalyzeSelectedTextBeforeCommand, "Press");
        DebugLog.Log($"[Localize] PressToAnalyzeSelectedTextBeforeCommand = '{pressToAnalyze}' (appLang={PreferencesManager.Shared.AppLanguage}, configVer={ConfigManager.Shared.CurrentVersion})");
        StyledInstructionPrefix.Text = pressToAnalyze;
        StyledInstructionSuffix.Text = l.Loc(MessageKey.PressToAnalyzeSelectedTextAfterCommand, "to analyze the selected text");

        // Captured Text Step - localize headers
        AnalyzeCapturedTextHeader.Text = l.Loc(MessageKey.AnalyzeCapturedTextFeatureName, "Analyze Captured Text");
        CaptureSubtitleText.Text = l.Loc(MessageKey.LearnFromAnythingOnYourScreen, "Learn from anything on your screen");
        EnableScreenshotPermissionButton.Content = l.Loc(MessageKey.EnableScreenshotPermission, "Enable Screenshot Permission");
        ScreenshotPermissionSuccessText.Text = l.Loc(MessageKey.ScreenshotPermissionSuccessfullyEnabled, "Screenshot Permission Successfully Enabled");
        StyledCaptureInstructionPrefix.Text = l.Loc(MessageKey.PressToAnalyzeCapturedTextBeforeCommand, "Press");
        StyledCaptureInstructionSuffix.Text = l.Loc(MessageKey.PressToAnalyzeCapturedTextAfterCommand, "to start capture");
        // On AltGr keyboards the right-Alt tip is hidden on all three steps. This matches the key
        // handler, which warns when right Alt is pressed on such layouts; elsewhere all three tips
        // share one localized string.
        if (App.HasAltGr)
        {
            SelectedTextCommandTip.Visibility = Visibility.Collapsed;
            CapturedTextCommandTip.Visibility = Visibility.Collapsed;
            PresetCommandTip.Visibility = Visibility.Collapsed;
        }
        else
        {
            var altTip = l.Loc(MessageKey.OnboardingCommandTipWindowsLinux, "Tip: Use the right Alt key — it's closer and more comfortable with one hand");
            SelectedTextCommandTip.Text = altTip;
            CapturedTextCommandTip.Text = altTip;
            PresetCommandTip.Text = altTip;
        }

        // Update keyboard visualizer with real platform labels
        UpdateKeyboardVisualizerLabels();

        // Presets Step - localize headers
        PresetsHeader.Text = l.Loc(MessageKey.PresetsOnboardingName, "Presets");
        PresetsSubheader.Text = l.Loc(MessageKey.PresetsOnboardingSubtext, "Learn from any video");
        // TrimEnd removes the trailing space from the prefix, so a default of "Press " becomes
        // "Press".
        PresetCreatePressText.Text = l.Loc(MessageKey.OnboardingPresetCreatePresetPrefixWindowsOrLinux, "Press ").TrimEnd();
        PresetCreateSuffixText.Text = l.Loc(MessageKey.OnboardingPresetCreatePresetSuffixWindowsOrLinux, "to create a preset");
        PresetValidationErrorText.Text = l.Loc(MessageKey.OnboardingPresetSelectedAreaDidNotCoverSubtitles, "Selected area did not cover subtitles.");

        // Discovery Step - localize headers
        DiscoveryHeaderText.Text = l.Loc(MessageKey.HowDidYouHearAboutApp, "How did you hear about Syviria?");
        DiscoverySubheaderText.Text = l.Loc(MessageKey.WedLoveToKnowHowYouHeardAboutUs, "We'd love to know how you discovered us");
        WhichSocialMediaText.Text = l.Loc(MessageKey.WhichSocialMediaOption, "Which social media platform?");
        PleaseSpecifyDiscoveryText.Text = l.Loc(MessageKey.PleaseSpecifyHowYouDiscoveredApp, "Please specify how you discovered Syviria (optional):");
        OtherSourceTextBox.PlaceholderText = l.Loc(MessageKey.TypeHereLabel, "Type here...");
        OtherSocialMediaTextBox.PlaceholderText = l.Loc(MessageKey.PleaseSpecifySocialMediaPlatform, "Please specify which platform...");
        ShowOtherOptionsText.Text = l.Loc(MessageKey.ShowOtherOptions, "Show other options");

        // Completion Step - localize headers
        AllSetText.Text = l.Loc(MessageKey.YoureAllSet, "You're all set!");
        FeaturesOverviewText.Text = l.Loc(MessageKey.FeaturesOverview, "Features Overview");

        // TILES - localize feature tile headers and subheaders
        // Tile 1: Analyze Selected Text
        CompletionASTTitle.Text = l.Loc(MessageKey.AnalyzeSelectedTextFeatureName, "Analyze Selected Text");
        CompletionASTSubtitle.Text = l.Loc(MessageKey.AnalyzeSelectedTextDescription, "Learn from any text");

        // Tile 2: Analyze Captured Text
        CompletionACTTitle.Text = l.Loc(MessageKey.AnalyzeCapturedTextFeatureName, "Analyze Captured Text");
        CompletionACTSubtitle.Text = l.Loc(MessageKey.AnalyzeCapturedTextDescription, "Learn from anything on your screen");

        // Tile 3: Presets
        CompletionPresetsTitle.Text = l.Loc(MessageKey.PresetsOnboardingName, "Presets");
        CompletionPresetsSubtitle.Text = l.Loc(MessageKey.PresetsDescription, "Learn from any video");

        // START USING SYVIRIA and bottom text
        var langInfo = ConfigManager.Shared.SupportedLanguages.FirstOrDefault(lang => lang.Kind == _selectedLanguage);
        // FirstOrDefault returns null when no supported language matches _selectedLanguage, and
        // langKey then becomes MessageIdentifierUnknown.
        var langKey = langInfo?.Mode ?? MessageKey.MessageIdentifierUnknown;
        var startUsingSyviriaStr = l.Loc(MessageKey.StartUsingApp, "Start Using Syviria");
        // A matching language's Mode key localizes the button text with the generic string as its
        // fallback. The generic string is used directly only when langKey equals
        // default(MessageKey). _selectedLanguage is read as it stands when LocalizeUI runs.
        StartUsingSyviriaText.Text = langKey != default(MessageKey)
            ? l.Loc(langKey, startUsingSyviriaStr)
            : startUsingSyviriaStr;

        // Bottom text for tiles 1 and 2
        var anywhereStr = l.Loc(MessageKey.YouCanUseThisFeatureAnywhereMessage, "You can use this feature on any website, browser, or application.");
        // One string serves the bottom text of both the selected-text and captured-text tiles.
        SelectedTextFeatureAnywhereText.Text = anywhereStr;
        CapturedTextFeatureAnywhereText.Text = anywhereStr;

        PresetCompletionText.Text = l.Loc(MessageKey.YouCanUsePresetsAnywhere, "You can use Presets with any video.");
    }

    /// <summary>
    /// Runs on each AnalysisWindowShown event and picks one branch: step 1 selected text, step 2
    /// captured text, step 3 preset analysis, step 3 with the guide tip showing, or none. The step
    /// 1 and step 2 branches and the preset branch keep _handlingAnalysisWindowShown set until
    /// their hide handler runs, so repeat shows in between are ignored. The tip branch and the
    /// fall-through branch clear the flag at once.
    /// </summary>
    private void OnAnalysisWindowShown(object? sender, EventArgs e)
    {
        DebugLog.Log($"[PresetFlow] OnAnalysisWindowShown: currentStep={_currentStep} handlingShown={_handlingAnalysisWindowShown} {PresetStateDebug()}");
        // Guard against re-entrance: only handle once per analysis window show
        if (_handlingAnalysisWindowShown)
            return;
        // Set before any branch is chosen; every branch either clears the flag right away or
        // leaves that to a hide handler it registers.
        _handlingAnalysisWindowShown = true;

        // Step 1: Analyze Selected Text
        if (_currentStep == 1 && AnalyzeSelectedTextView.Visibility == Visibility.Visible)
        {
            // Start timer to fade out back button after 5 seconds
            DispatcherQueue.TryEnqueue(async () =>
            {
                // Wait 5 seconds, then fade out back button
                _ = Task.Run(async () =>
                {
                    // This delay runs on a thread-pool task that is not awaited, so the
                    // instruction change below goes ahead at once. Touching the button afterwards
                    // requires enqueueing back onto the UI thread.
                    await Task.Delay(5000);
                    DispatcherQueue.TryEnqueue(() =>
                    {
                        // Opacity 0 hides the button, and IsHitTestVisible false stops the
                        // now-invisible button from still taking clicks.
                        BackFromSelectedTextButton.Opacity = 0;
                        BackFromSelectedTextButton.IsHitTestVisible = false;
                    });
                });

                // The keyboard hint fades out before the instruction changes to the close prompt,
                // and each await finishes before the next starts.
                _analysisShownForCurrentExample = true;
                await HideKeyboardVisualizationWithAnimation();
                await AnimateTextTransition($"Press Alt + {App.ApostropheKeyLabel} again to close the analysis");

                // Both handler variables are declared as null first, so each lambda can
                // unsubscribe itself and its partner. Whichever fires first removes both, so each
                // show triggers exactly one of the two paths.
                System.EventHandler? hiddenHandler = null;
                System.EventHandler? errorHiddenHandler = null;
                hiddenHandler = async (s, args) =>
                {
                    StreamingWindow.AnalysisWindowHidden -= hiddenHandler;
                    StreamingWindow.AnalysisWindowHiddenWithError -= errorHiddenHandler;
                    _handlingAnalysisWindowShown = false;
                    // The flag is true for the whole fade-out, the 500 ms pause and the fade-in of
                    // the action buttons, and it is cleared only after the buttons are showing.
                    _fadingOutSelectedTextContent = true;
                    await FadeOutSelectedTextContent();
                    await Task.Delay(500);
                    await FadeInActionButtons();
                    _fadingOutSelectedTextContent = false;
                };
                // An error close does not advance the step: it restores the analyze instruction
                // and the keyboard hint so the user can try again.
                errorHiddenHandler = (s, args) =>
                {
                    StreamingWindow.AnalysisWindowHidden -= hiddenHandler;
                    StreamingWindow.AnalysisWindowHiddenWithError -= errorHiddenHandler;
                    _handlingAnalysisWindowShown = false;
                    DispatcherQueue.TryEnqueue(async () =>
                    {
                        _fullSelectionInstructionShown = true;
                        await AnimateTextTransition($"Press Alt + {App.ApostropheKeyLabel} to analyze the selected text");
                        await ShowKeyboardVisualizationWithAnimation();
                    });
                };
                StreamingWindow.AnalysisWindowHidden += hiddenHandler;
                StreamingWindow.AnalysisWindowHiddenWithError += errorHiddenHandler;
            });
        }
        // Step 2: Analyze Captured Text
        else if (_currentStep == 2 && AnalyzeCapturedTextView.Visibility == Visibility.Visible)
        {
            // The drag demo overlay is cancelled as soon as a real analysis appears, before the
            // instruction text changes.
            _captureDragDemoActive = false;
            CaptureDragDemoOverlay.Visibility = Visibility.Collapsed;

            DispatcherQueue.TryEnqueue(async () =>
            {
                await AnimateCaptureTextTransition($"Press Alt + {App.SemicolonKeyLabel} again to close the analysis");

                System.EventHandler? hiddenHandler = null;
                System.EventHandler? errorHiddenHandler = null;
                // A normal close fades out the captured-text content, pauses 300 ms, then shows
                // the capture action buttons; the pause is shorter than the 500 ms used on step 1.
                hiddenHandler = (s, args) =>
                {
                    StreamingWindow.AnalysisWindowHidden -= hiddenHandler;
                    StreamingWindow.AnalysisWindowHiddenWithError -= errorHiddenHandler;
                    _handlingAnalysisWindowShown = false;
                    DispatcherQueue.TryEnqueue(async () =>
                    {
                        await FadeOutCapturedTextContent();
                        await Task.Delay(300);
                        await FadeInCaptureActionButtons();
                    });
                };
                // An error close puts the step back in its pre-capture state: the styled "Press …
                // to start capture" panel and the example image are visible, and the keyboard hint
                // and tip are hidden.
                errorHiddenHandler = (s, args) =>
                {
                    StreamingWindow.AnalysisWindowHidden -= hiddenHandler;
                    StreamingWindow.AnalysisWindowHiddenWithError -= errorHiddenHandler;
                    _handlingAnalysisWindowShown = false;
                    DispatcherQueue.TryEnqueue(async () =>
                    {
                        CaptureInstructionText.Visibility = Visibility.Collapsed;
                        StyledCaptureInstructionPanel.Visibility = Visibility.Visible;
                        StyledCaptureInstructionPanel.Opacity = 1;
                        StyledCaptureInstructionPrefix.Text = LocalizationManager.Shared.Loc(MessageKey.PressToAnalyzeCapturedTextBeforeCommand, "Press");
                        StyledCaptureInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressToAnalyzeCapturedTextAfterCommand, "to start capture");
                        CaptureKeyboardVisualization.Visibility = Visibility.Collapsed;
                        CapturedTextCommandTip.Visibility = Visibility.Collapsed;
                        CaptureExampleImageContainer.Visibility = Visibility.Visible;
                        CaptureExampleImageContainer.Opacity = 1;
                    });
                };
                // The pair is registered after the instruction transition has finished, inside the
                // enqueued callback.
                StreamingWindow.AnalysisWindowHidden += hiddenHandler;
                StreamingWindow.AnalysisWindowHiddenWithError += errorHiddenHandler;
            });
        }
        // Step 3: Preset analysis window shown — track close for the "switch to Guide" tip.
        else if (_currentStep == 3
                 && _presetInstructionStep >= 2
                 && _hasUsedPresetShortcut
                 && !_showingResumeTip
                 && !_guideTipShowing)
        {
            // Reached only once the preset instructions are at stage 2 or later, the user has used
            // the preset shortcut, and neither the resume tip nor the guide tip is showing.
            DebugLog.Log("[PresetFlow] OnAnalysisWindowShown: REGISTERING hidden handler. " + PresetStateDebug());
            AppendAction(ActionType.OnboardingPresetAnalysisPopoverShown);

            System.EventHandler? hiddenHandler = null;
            // One handler is attached to both the normal and the error hide event and removes
            // itself from both on its first call, so a hide of either kind leaves no handler
            // attached.
            hiddenHandler = (s, args) =>
            {
                StreamingWindow.AnalysisWindowHidden -= hiddenHandler;
                StreamingWindow.AnalysisWindowHiddenWithError -= hiddenHandler;
                _handlingAnalysisWindowShown = false;
                // The close was driven by the analysis hotkey — not the user
                // clicking the ✕ button. Only the latter earns the guide tip.
                if (_presetClosedByHotkey)
                {
                    // A close flagged as hotkey-driven clears the flag and ends here, with no tip
                    // and no instruction change.
                    DebugLog.Log("[PresetFlow] AnalysisWindowHidden: hotkey path, skipping");
                    _presetClosedByHotkey = false;
                    return;
                }

                DispatcherQueue.TryEnqueue(async () =>
                {
                    DebugLog.Log("[PresetFlow] AnalysisWindowHidden: closed by click. " + PresetStateDebug());
                    AppendAction(ActionType.OnboardingPresetAnalysisClosedByClick);

                    // The resume tip is considered only if the video was paused at the moment of
                    // the click. The instruction is then forced back to stage 2 and redrawn.
                    _showingResumeTip = !_isVideoPlaying;
                    _presetInstructionStep = 2;
                    UpdatePresetInstructionForCurrentState();

                    // Wait 800ms — if Syviria is still in foreground, the video hasn't
                    // been resumed and the user wants to use the Guide instead
                    await Task.Delay(800);
                    // GetForegroundWindow and GetWindowThreadProcessId find the process that owns
                    // the foreground window; a match with this process means the user stayed in
                    // the app instead of returning to the video. A zero handle or a failed call
                    // leaves the result false.
                    var isSyviriaFg = false;
                    try
                    {
                        var fg = GetForegroundWindow();
                        if (fg != IntPtr.Zero)
                        {
                            GetWindowThreadProcessId(fg, out var pid);
                            isSyviriaFg = (int)pid == Process.GetCurrentProcess().Id;
                        }
                    }
                    catch { }
                    DebugLog.Log($"[PresetFlow] After 800ms: isSyviriaFg={isSyviriaFg} {PresetStateDebug()}");
                    // Every condition is checked again after the 800 ms wait. For example, if the
                    // user resumes playback during the wait, _isVideoPlaying becomes true and no
                    // tip is shown; leaving step 3 or a finished video also blocks it.
                    if (_showingResumeTip && !_isVideoPlaying && !_videoHasFinished && _currentStep == 3 && isSyviriaFg)
                    {
                        if (Application.Current is App app)
                        {
                            AppendAction(ActionType.OnboardingPresetResumeTipShown);

                            var l = LocalizationManager.Shared;
                            _guideTipShowing = true;
                            // _guideTipShowing is set before the message appears, so the next
                            // AnalysisWindowShown takes the tip branch. _hasStartedPlaying selects
                            // the "Resume the Video" wording over "Start the Video".
                            if (_hasStartedPlaying)
                            {
                                app.ShowGuideMessage(
                                    l.Loc(MessageKey.OnboardingPresetResumeVideoHeader, "Resume the Video"),
                                    App.SubstituteHotkeyLabels(l.Loc(MessageKey.OnboardingPresetResumeVideoAndCloseBodyWindowsOrLinux, "## Press **Alt + .** to resume the video and close this analysis window.")));
                            }
                            else
                            {
                                app.ShowGuideMessage(
                                    l.Loc(MessageKey.OnboardingPresetStartVideoHeader, "Start the Video"),
                                    App.SubstituteHotkeyLabels(l.Loc(MessageKey.OnboardingPresetStartVideoBodyWindowsOrLinux, "## Press **Alt + .** to start playing the video.")));
                            }
                        }
                    }
                });
            };

            StreamingWindow.AnalysisWindowHidden += hiddenHandler;
            // Also fire on error close so window reopen doesn't leak stale handler
            StreamingWindow.AnalysisWindowHiddenWithError += hiddenHandler;
            // Cleared after subscribing, so the handler only sees a hotkey flag set after this
            // show.
            _presetClosedByHotkey = false;
        }
        else if (_currentStep == 3 && _guideTipShowing)
        {
            // The guide tip is showing: note its dismissal when the analysis window closes
            _handlingAnalysisWindowShown = false;
            // Nothing here waits on an animation, so the guard was already released above; this
            // handler only records the tip's dismissal on the next hide of either kind and then
            // removes itself from both events.
            System.EventHandler? tipDismissHandler = null;
            tipDismissHandler = (s, args) =>
            {
                StreamingWindow.AnalysisWindowHiddenWithError -= tipDismissHandler;
                StreamingWindow.AnalysisWindowHidden -= tipDismissHandler;
                DispatcherQueue.TryEnqueue(() =>
                {
                    DebugLog.Log("[PresetFlow] Tip dismissed: " + PresetStateDebug());
                    NotePresetTipDismissed();
                    // If the dismissed tip was the resume tip, the preset instruction moves on:
                    // the tip state is cleared, _hasResumedVideoOnce is set and the instruction is
                    // redrawn.
                    if (_showingResumeTip)
                    {
                        _showingResumeTip = false;
                        _hasResumedVideoOnce = true;
                        UpdatePresetInstructionForCurrentState();
                    }
                });
            };
            StreamingWindow.AnalysisWindowHiddenWithError += tipDismissHandler;
            StreamingWindow.AnalysisWindowHidden += tipDismissHandler;
        }
        else
        {
            // No branch matched and no handler was registered, so the guard must be released here;
            // otherwise every later show would return at the check above.
            _handlingAnalysisWindowShown = false;
        }
    }
}
