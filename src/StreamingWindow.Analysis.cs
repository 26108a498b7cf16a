/*
 * Runs one analysis request for the streaming window and manages the language pickers and hints
 * around it. RequestAnalysis resets the window's per-request state and rebuilds the title from the
 * request text. A text-only request that matches a cached entry is rendered from the cache and
 * returns early. Any other request subscribes the window's handlers to _analysisService, awaits
 * RequestAnalysisAsync, and unsubscribes when it finishes. The handlers queue their work onto the
 * UI thread, stream text into the markdown view, and fill the source-language dropdown from
 * metadata. Choosing another response language runs the same cache-then-stream path for that
 * language.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;
using CommunityToolkit.WinUI.UI.Controls;
using Messages;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Syviria.Database;
using Windows.Foundation;
using VisualMargin = Microsoft.UI.Xaml.Thickness;

namespace Syviria;

public sealed partial class StreamingWindow : Window
{
    /// <summary>
    /// Starts an analysis of the given text, or of a capture when imageData is set. It has to run
    /// on the UI thread because it writes controls directly. When the request has to go to the
    /// service, the returned task finishes only after the service call returns, and the event
    /// handlers stay attached until then.
    /// </summary>
    public async Task RequestAnalysis(string text, ActivationMethod activation, LanguageIdentifier sourceLanguage, bool isSwitch, byte[]? imageData = null, List<global::App.Messages.Layout>? localOcrResults = null, string? presetName = null, string? ppBrowser = null, byte[]? topImageData = null, string? latencyRequestId = null)
    {
        // Stored before any early return so the cache path below can also finalize the latency
        // record for this request id.
        _latencyRequestId = latencyRequestId;
        PopoverCloseMethod = PopoverInteraction.Codes.CloseReason.Unknown;

        _serverOcrWasEmpty = false;
        // A capture request carries image bytes. Only text requests can use the cache, and only
        // text requests force the window to show.
        this._analysisRanACaptureProcess = imageData != null;
        // Show the window if not already visible
        if (imageData == null)
        {
            ShowMainWindow();
        }

        _activationMethod = activation;
        _presetName = presetName;
        _ppBrowser = ppBrowser;
        UpdateBottomMessage(activation);

        _detectedLanguageId = LanguageIdentifier.Unknown;
        _currentSourceLanguage = sourceLanguage;
        // The response language is the first saved response language. If that comes back as
        // Unknown, the app language is used instead.
        _currentResponseLanguage = PreferencesManager.Shared.SelectedResponseLanguages.FirstOrDefault();
        if (_currentResponseLanguage == LanguageIdentifier.Unknown)
        {
            _currentResponseLanguage = PreferencesManager.Shared.AppLanguage;
        }
        // Options from the previous request are dropped. Metadata or a cache hit refills them.
        _languageOptions.Clear();

        // Flattens line breaks and tabs into spaces. "\r\n" is replaced before "\r" and "\n", so
        // "a\r\nb\tc " becomes "a b c" and not "a  b c".
        var processedText = text.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ").Replace("\t", " ").Trim();
        _currentUnprocessedRequestText = processedText;

        // Only Chinese sources go through ProcessText. The processed form is the one used in the
        // cache key and sent to the service. The title keeps the flattened text.
        if (IsChineseLanguage(sourceLanguage))
        {
            _currentProcessedRequestText = ProcessText(processedText);
        }
        else
        {
            _currentProcessedRequestText = processedText;
        }

        // Set title
        TitleTextBlock.Text = processedText;
        _originalRequestText = processedText;
        _showingProcessedText = true;
        // Right-aligns the title when it contains any right-to-left character.
        TitleTextBlock.TextAlignment = App.ContainsRtlCharacter(processedText) ? TextAlignment.Right : TextAlignment.Left;

        if (sourceLanguage == LanguageIdentifier.Japanese)
        {
            UpdateFuriganaDisplay();
        }
        else
        {
            HideFuriganaTitle();
        }

        // Hide the Chinese vocabulary pill until the server has told us about the source.
        ChineseConversionBadge.Visibility = Visibility.Collapsed;

        // Reset button states
        ErrorActionButton.Visibility = Visibility.Collapsed;
        UpdateLaterButton.Visibility = Visibility.Collapsed;
        SecondaryActionButton.Visibility = Visibility.Collapsed;
        _currentErrorUrlButton = null;
        _secondaryButtonAction = null;


        // Resets the Arabic letter-splitting state so a badge from the previous request doesn't
        // carry over. It is turned on again only by language options from the cache or from
        // metadata.
        _arabicSplitMode = ArabicSplitMode.Normal;
        _originalArabicText = "";
        _showArabicBadge = false;
        ArabicSplitBadge.Visibility = Visibility.Collapsed;

        // Clear language dropdowns and hide until we know what response languages are possible
        SourceLanguageDropdown.Visibility = Visibility.Collapsed;
        SourceLanguageFlyout.Items.Clear();

        ResponseLanguageDropdown.Visibility = Visibility.Collapsed;
        ResponseLanguageFlyout.Items.Clear();

        LanguageArrow.Visibility = Visibility.Collapsed;

        // Attempt to use a cache if possible.
        var effectiveResponseLanguage = PreferencesManager.Shared.EnableMultilingualAnalysis
            ? _currentResponseLanguage
            : (PreferencesManager.Shared.AppLanguage == LanguageIdentifier.Unknown
                ? LanguageIdentifier.English
                : PreferencesManager.Shared.AppLanguage);

        // Don't use cache when the guide is open.
        var isGuideOpen = (Microsoft.UI.Xaml.Application.Current as App)?.IsGuideOpen == true;
        // Kept on the window for the rest of this request, because cache use is decided here.
        _isGuideSession = isGuideOpen;
        if (imageData == null && !isGuideOpen)
        {
            // The romanization fingerprint is part of the cache key, so results made with
            // different romanization settings are kept apart. It is also stored on the window for
            // later use with this request.
            _requestRomanizationFingerprint = PreferencesManager.Shared.RomanizationDisabledFingerprint();
            var cacheKey = new AnalysisCacheKey(_currentProcessedRequestText, sourceLanguage, effectiveResponseLanguage, _requestRomanizationFingerprint);
            var cached = _analysisCache.Get(cacheKey);

            if (cached != null)
            {
                // A cache hit never reaches the service, so the latency record is marked and
                // finalized here.
                if (_latencyRequestId != null) { App.SetClientLatencyField(_latencyRequestId, lat => lat.IsHovered = true); App.FinalizeClientLatency(_latencyRequestId); }

                // A pending minimum delay is used up here by setting it to 0. The cached result is
                // rendered only when a one-shot timer fires, and the loading animation runs until
                // then. For example, with 400 ms pending, the render happens about 400 ms later
                // and the next request starts with no delay.
                if (_minimumDelayMilliseconds > 0)
                {
                    var millis = _minimumDelayMilliseconds;
                    _minimumDelayMilliseconds = 0;
                    this._hasReceivedFirstToken = false;
                    StartLogoLoadingAnimation();

                    var minimumDelayTimer = new Microsoft.UI.Xaml.DispatcherTimer
                    {
                        Interval = TimeSpan.FromMilliseconds(millis)
                    };
                    minimumDelayTimer.Tick += (_, _) =>
                    {
                        minimumDelayTimer.Stop();
                        RenderCachedResult(cached.ResponseText);
                    };
                    minimumDelayTimer.Start();
                }
                else
                {
                    this._hasReceivedFirstToken = true;
                    this._hasMetMinimumDelay = true;
                    RenderCachedResult(cached.ResponseText);
                }
                // Set at once, even when the render is deferred by the timer above.
                _detectedLanguageId = cached.DetectedLanguage;
                // Populate dropdowns from cached languageOptions
                if (cached.LanguageOptions.Count > 0)
                {
                    // The first language option becomes the current source and the selected
                    // dropdown entry. This mirrors HandleMetadataReceived so that a cache hit and
                    // a live response build the same pickers.
                    _languageOptions = App.AddAnyAdditionalLanguageOptions(cached.LanguageOptions);
                    var first = _languageOptions.FirstOrDefault();
                    _currentSourceLanguage = first;
                    PopulateSourceLanguageDropdown(_languageOptions, first);
                    UpdateChineseConversionBadge();
                    if (!_showArabicBadge && PreferencesManager.Shared.AlwaysShowArabicLetterSplitter && IsArabicScriptLanguage(_currentSourceLanguage) && App.ContainsArabicCharacters(TitleTextBlock.Text))
                    {
                        _showArabicBadge = true;
                        _originalArabicText = TitleTextBlock.Text;
                        UpdateArabicSplitBadge();
                    }
                    UpdateFuriganaDisplay();
                }
                // Refreshing the cached row's last-used time runs after the result is already on
                // screen. Any exception is caught and ignored, so it can't affect what is shown.
                try
                {
                    var now = AnalysisDatabase.ToEpochNanos(DateTime.UtcNow);
                    await _database.Value.UpdateLastUsedTimestampAsync(cached.RequestId, now);
                    AnalysisSaved?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception ex) { }
                return;
            }
        }

        // Clear and prepare for new response
        MarkdownText = string.Empty;
        // Everything below runs only when the cache wasn't used. The buffers and completion flags
        // are cleared so the typewriter starts from empty text.
        MarkdownBlock.Text = string.Empty;
        _displayedText = "";
        _responseBuffer = "";
        _lastKnownResponseLength = 0;
        _typewriterComplete = false;
        _streamingComplete = false;

        // Cancel any prior minimum-delay timer and reset pacing state for the new request
        _minimumDelayTimer?.Stop();
        _minimumDelayTimer = null;
        if (_minimumDelayMilliseconds > 0)
        {
            this._hasMetMinimumDelay = false;
            _minimumDelayTimer = new Microsoft.UI.Xaml.DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(_minimumDelayMilliseconds)
            };
            // When the delay runs out, the met flag is set and the pacing switch is attempted.
            // HandleTextUpdate stops the loading animation only after this flag is true.
            _minimumDelayTimer.Tick += (_, _) =>
            {
                _minimumDelayTimer.Stop();
                _hasMetMinimumDelay = true;
                TrySwitchToNormalPaceAfterMinimumDelay();
            };
            _minimumDelayTimer.Start();
            // The delay is consumed, so it applies to this request only.
            _minimumDelayMilliseconds = 0;
        }
        else
        {
            this._hasMetMinimumDelay = true;
        }
        this._hasReceivedFirstToken = false;


        // Start the logo loading animation
        StartLogoLoadingAnimation();

        // Start typewriter timer
        StartTypewriterEffect();

        // A local function so the isSwitch value for this call reaches HandleMetadataReceived.
        // Subscribing and unsubscribing wrap the same method and the same target, so the -= in
        // finally removes the handler that was added.
        void OnMetadataReceived(Envelope2 metadata) => HandleMetadataReceived(metadata, isSwitch);

        // Subscribe to analysis events
        _analysisService.OnTextUpdate += new Action<string>(HandleTextUpdate);
        _analysisService.OnMetadataReceived += new Action<Envelope2>(OnMetadataReceived);
        _analysisService.OnOcrReceived += new Action<Envelope4>(HandleOcrReceived);
        _analysisService.OnError += new Action<string, string, Metadata2>(HandleAnalysisError);
        _analysisService.OnDone += new Action<string, Envelope2>(HandleAnalysisDone);

        // Request analysis from service
        try
        {
            // The isSwitch argument to the service is always false here. The caller's isSwitch
            // goes only to the metadata handler. With multilingual analysis off, null is passed in
            // place of a response language.
            await _analysisService.RequestAnalysisAsync(_currentProcessedRequestText, activation, sourceLanguage, /* isSwitch */ false, imageData, PreferencesManager.Shared.EnableMultilingualAnalysis ? _currentResponseLanguage : null, localOcrResults: localOcrResults, presetName: presetName, ppBrowser: ppBrowser, topImageData: topImageData, latencyRequestId: _latencyRequestId);
        }
        finally
        {
            // Unsubscribe after request completes
            _analysisService.OnTextUpdate -= new Action<string>(HandleTextUpdate);
            _analysisService.OnMetadataReceived -= new Action<Envelope2>(OnMetadataReceived);
            _analysisService.OnOcrReceived -= new Action<Envelope4>(HandleOcrReceived);
            _analysisService.OnError -= new Action<string, string, Metadata2>(HandleAnalysisError);
            _analysisService.OnDone -= new Action<string, Envelope2>(HandleAnalysisDone);
        }
    }

    /// <summary>
    /// Handles each streamed update, which may arrive off the UI thread, so the work is queued to
    /// the dispatcher. The value replaces MarkdownText as a whole, so each update carries the full
    /// response so far.
    /// </summary>
    private void HandleTextUpdate(string accumulatedText)
    {
        DispatcherQueue.TryEnqueue(() =>
        {
            // Don't replace the skeleton with empty text on reanalysis
            if (!_hasReceivedFirstToken && !string.IsNullOrEmpty(accumulatedText))
            {
                this._hasReceivedFirstToken = true;
                if (_hasMetMinimumDelay) { StopLogoLoadingAnimation(); }
            }

            MarkdownText = accumulatedText;
            HandleNewText(MarkdownText);
        });
    }

    /// <summary>
    /// Handles metadata as a switch. ResponseLanguageItem_Click subscribes this overload.
    /// </summary>
    private void HandleMetadataReceived(Envelope2 metadata)
    {
        // Overload for callers that don't carry isSwitch information.
        HandleMetadataReceived(metadata, isSwitch: true);
    }

    /// <summary>
    /// Applies response metadata on the UI thread. Kind is the detected language, Labels are the
    /// scripts in the source, and Tags are the candidate source languages.
    /// </summary>
    private void HandleMetadataReceived(Envelope2 metadata, bool isSwitch)
    {
        DispatcherQueue.TryEnqueue(() =>
        {
            _detectedLanguageId = metadata.Kind;
            App.NoteRecentSourceLanguage(metadata.Kind, isSwitch);

            // Track scripts seen this session.
            foreach (var s in metadata.Labels)
            {
                // Scripts are recorded and prefetched before the Unknown check below. That way
                // they are handled even when no language was detected.
                App.ScriptsUsedInSession.Add(s);
            }

            // Prefetch the Tesseract data for every script present in the source.
            var scriptTessFilenames = new List<string>();
            foreach (var s in metadata.Labels)
            {
                // Gathers the tessdata filenames for every script and sends them in one Prefetch
                // call. The call is skipped when there are none.
                scriptTessFilenames.AddRange(TessdataCacheManager.FilenamesForScript(s));
            }
            if (scriptTessFilenames.Count > 0)
            {
                TessdataCacheManager.Shared.Prefetch(scriptTessFilenames.ToArray());
            }

            // With no detected language, the source dropdown and badges stay hidden.
            if (_detectedLanguageId == LanguageIdentifier.Unknown)
            {
                return;
            }

            if (metadata.Tags.Count > 0)
            {
                _languageOptions = App.AddAnyAdditionalLanguageOptions(metadata.Tags);

                var first = _languageOptions.FirstOrDefault();
                // The dropdown is rebuilt when the merged list has entries or its first value
                // isn't Unknown. The badges below are updated either way.
                if (first != LanguageIdentifier.Unknown || _languageOptions.Count > 0)
                {
                    _currentSourceLanguage = first;
                    PopulateSourceLanguageDropdown(_languageOptions, first);
                }

                UpdateChineseConversionBadge();
                // The Arabic badge is turned on once per request. It needs the always-show
                // preference, an Arabic-script source, and Arabic letters in the title. The
                // current title is saved as the text to split.
                if (!_showArabicBadge && PreferencesManager.Shared.AlwaysShowArabicLetterSplitter && IsArabicScriptLanguage(_currentSourceLanguage) && App.ContainsArabicCharacters(TitleTextBlock.Text))
                {
                    _showArabicBadge = true;
                    _originalArabicText = TitleTextBlock.Text;
                    UpdateArabicSplitBadge();
                }

                // Update again to take into account the updated _detectedLanguageId
                UpdateFuriganaDisplay();
            }
        });
    }

    /// <summary>
    /// Rebuilds the source-language menu from scratch, with a check mark on the selected entry.
    /// During onboarding the menu lists only the selected language and has no "More..." entry.
    /// </summary>
    void PopulateSourceLanguageDropdown(List<LanguageIdentifier> languages, LanguageIdentifier selected)
    {
        SourceLanguageFlyout.Items.Clear();

        SourceLanguageText.Text = LocalizationManager.Shared.LocLanguage(selected, false, true);

        bool isOnboarding = !PreferencesManager.Shared.HasCompletedOnboarding;
        var orderedForRender = isOnboarding ? new List<LanguageIdentifier> { selected } : languages;

        foreach (var lang in orderedForRender)
        {
            var langName = LocalizationManager.Shared.LocLanguage(lang, false, false);
            var item = new MenuFlyoutItem
            {
                Text = lang == selected ? langName + "   ✓" : langName,
                Tag = lang
            };
            item.Click += SourceLanguageItem_Click;
            SourceLanguageFlyout.Items.Add(item);
        }

        if (!isOnboarding)
        {
            SourceLanguageFlyout.Items.Add(new MenuFlyoutSeparator());
            var moreItem = new MenuFlyoutItem
            {
                Text = LocalizationManager.Shared.Loc(MessageKey.MoreDropdown, "More...")
            };
            moreItem.Click += MoreLanguagesItem_Click;
            SourceLanguageFlyout.Items.Add(moreItem);
        }

        // Source visibility has to be set before UpdateResponseLanguageVisibility runs, because
        // the response picker is shown only next to a visible source picker.
        SourceLanguageDropdown.Visibility = Visibility.Visible;
        UpdateResponseLanguageVisibility();
    }

    /// <summary>
    /// Shows the arrow and the response dropdown only when multilingual analysis is on and the
    /// source dropdown is visible. The copy button's text label is shown only when multilingual
    /// analysis is off.
    /// </summary>
    void UpdateResponseLanguageVisibility()
    {
        if (PreferencesManager.Shared.EnableMultilingualAnalysis && SourceLanguageDropdown.Visibility == Visibility.Visible)
        {
            PopulateResponseLanguageDropdown(_responseLanguageOptions, _currentResponseLanguage);
            LanguageArrow.Visibility = Visibility.Visible;
            ResponseLanguageDropdown.Visibility = Visibility.Visible;
        }
        else
        {
            LanguageArrow.Visibility = Visibility.Collapsed;
            ResponseLanguageDropdown.Visibility = Visibility.Collapsed;
        }
        CopyButtonText.Visibility = PreferencesManager.Shared.EnableMultilingualAnalysis ? Visibility.Collapsed : Visibility.Visible;
    }

    /// <summary>
    /// Highlights the response-language picker and shows its hint. It also resets the saved
    /// arrow-key flags, so the arrow-key hint can appear again the next time a response language is
    /// chosen.
    /// </summary>
    public void EnableMultilingualAccentAndHint()
    {
        _showAccentOnResponseLanguage = true;
        ApplyResponseLanguageAccent();

        // Reset arrow teach-once flags so the hint can show again
        PreferencesManager.Shared.HasSeenLanguageArrowKeysHint = false;
        PreferencesManager.Shared.HasCycledLanguageWithArrows = false;
        _hasShownArrowKeysHintThisSession = false;

        ShowMultilingualHint();
    }

    void ApplyResponseLanguageAccent()
    {
        // Does nothing unless the accent flag is set, so the highlight appears only after
        // EnableMultilingualAccentAndHint.
        if (!_showAccentOnResponseLanguage) { return; }
        ResponseLanguageAccentBorder.Background = new SolidColorBrush(Windows.UI.Color.FromArgb(180, 65, 105, 225)); // Royal blue
        ResponseLanguageAccentBorder.BorderBrush = new SolidColorBrush(Windows.UI.Color.FromArgb(150, 65, 105, 225)); // Royal blue
        ResponseLanguageAccentBorder.BorderThickness = new VisualMargin(1.5);
    }

    void ClearResponseLanguageAccent()
    {
        // The flag is cleared as the highlight is removed. Later calls do nothing until the accent
        // is enabled again.
        if (!_showAccentOnResponseLanguage) { return; }
        _showAccentOnResponseLanguage = false;
        ResponseLanguageAccentBorder.Background = new SolidColorBrush(Colors.Transparent);
        ResponseLanguageAccentBorder.BorderBrush = new SolidColorBrush(Colors.Transparent);
        ResponseLanguageAccentBorder.BorderThickness = new VisualMargin(0);
    }

    /// <summary>
    /// Waits 500 ms before showing the tip, then closes any earlier multilingual tip so only one is
    /// open. The tip is shown only when the window content is a Panel, because it has to be added
    /// to the visual tree.
    /// </summary>
    async void ShowMultilingualHint()
    {
        await Task.Delay(500);
        DismissMultilingualHint();

        var teachingTip = new TeachingTip
        {
            Title = "",
            Subtitle = LocalizationManager.Shared.Loc(MessageKey.MultilingualAnalysisEnabledPopupMessage, "You can change the analysis to different languages."),
            Target = ResponseLanguageAccentBorder,
            PreferredPlacement = TeachingTipPlacementMode.BottomRight,
            IsLightDismissEnabled = true
        };

        var root = Content;
        if (root is Panel rootPanel)
        {
            _multilingualHintTip = teachingTip;

            rootPanel.Children.Add(teachingTip);

            // On close, the tip is taken out of the tree. The field is cleared only if it still
            // points to this tip, so a newer tip that replaced it is kept.
            teachingTip.Closed += (s, args) =>
            {
                rootPanel.Children.Remove(teachingTip);
                if (_multilingualHintTip == teachingTip)
                {
                    _multilingualHintTip = null;
                }

                // Queued so the check runs after the close has finished. If the pointer is inside
                // the accent border, the response menu is opened. For example, a border at
                // (100,20) sized 80x24 with the pointer at (150,30) passes all four bounds checks.
                DispatcherQueue.TryEnqueue(() =>
                {
                    var windowPosition = ResponseLanguageAccentBorder.TransformToVisual(null).TransformPoint(new Windows.Foundation.Point(0, 0));
                    var size = ResponseLanguageAccentBorder.ActualSize;
                    var cursorPosition = GetCursorPositionRelativeToWindow();

                    if (cursorPosition.X >= windowPosition.X && cursorPosition.X <= windowPosition.X + size.X &&
                        cursorPosition.Y >= windowPosition.Y && cursorPosition.Y <= windowPosition.Y + size.Y)
                    {
                        ResponseLanguageFlyout.ShowAt(ResponseLanguageDropdown);
                    }
                });
            };

            teachingTip.IsOpen = true;
        }
    }

    /// <summary>
    /// Closing the tip also fires its Closed handler, which removes it from the tree.
    /// </summary>
    void DismissMultilingualHint()
    {
        if (_multilingualHintTip != null && _multilingualHintTip.IsOpen)
        {
            _multilingualHintTip.IsOpen = false;
            _multilingualHintTip = null;
        }
    }

    /// <summary>
    /// Works like ShowMultilingualHint with a 300 ms delay. It first closes both tips, so the
    /// arrow-key hint never shows over the multilingual hint. Its Closed handler doesn't open the
    /// menu.
    /// </summary>
    async void ShowArrowKeysHint()
    {
        await Task.Delay(300);
        DismissMultilingualHint();
        DismissArrowKeysHint();
        var teachingTip = new TeachingTip
        {
            Title = "",
            Subtitle = "You can also change languages by pressing the ← and → keys.",
            Target = ResponseLanguageAccentBorder,
            PreferredPlacement = TeachingTipPlacementMode.BottomRight,
            IsLightDismissEnabled = true
        };

        var root = Content;
        if (root is Panel rootPanel)
        {
            _arrowKeysHintTip = teachingTip;

            rootPanel.Children.Add(teachingTip);

            teachingTip.Closed += (s, args) =>
            {
                rootPanel.Children.Remove(teachingTip);
                if (_arrowKeysHintTip == teachingTip)
                {
                    _arrowKeysHintTip = null;
                }
            };

            teachingTip.IsOpen = true;
        }
    }

    void DismissArrowKeysHint()
    {
        if (_arrowKeysHintTip != null && _arrowKeysHintTip.IsOpen)
        {
            _arrowKeysHintTip.IsOpen = false;
            _arrowKeysHintTip = null;
        }
    }

    /// <summary>
    /// Converts the Win32 screen cursor position, which is in physical pixels, into the window's
    /// own units. It subtracts the AppWindow position and divides by the rasterization scale. For
    /// example, cursor (1300,500), window (1000,300) and scale 1.5 give (200, 133.3).
    /// </summary>
    Point GetCursorPositionRelativeToWindow()
    {
        GetCursorPos(out POINT cursorPos);
        var windowPos = AppWindow.GetFromWindowId(Microsoft.UI.Win32Interop.GetWindowIdFromWindow(WinRT.Interop.WindowNative.GetWindowHandle(this))).Position;
        // Falls back to a scale of 1.0 when the content has no XamlRoot yet.
        var scale = this.Content.XamlRoot?.RasterizationScale ?? 1.0;
        return new Point((cursorPos.X - windowPos.X) / scale, (cursorPos.Y - windowPos.Y) / scale);
    }

    /// <summary>
    /// Turns multilingual analysis on and makes sure the picker has a second language to switch to.
    /// </summary>
    void EnsureMultilingualEnabled()
    {
        PreferencesManager.Shared.EnableMultilingualAnalysis = true;

        // Add default languages if only one is selected
        if (_responseLanguageOptions.Count < 2)
        {
            var userLanguage = PreferencesManager.Shared.AppLanguage;
            if (!_responseLanguageOptions.Contains(userLanguage))
            {
                _responseLanguageOptions.Insert(0, userLanguage);
            }
            var onboardingLanguage = PreferencesManager.Shared.LanguageSelectedInOnboarding;
            if (onboardingLanguage != LanguageIdentifier.Unknown && !_responseLanguageOptions.Contains(onboardingLanguage))
            {
                _responseLanguageOptions.Add(onboardingLanguage);
            }
            else if (!_responseLanguageOptions.Contains(LanguageIdentifier.English))
            {
                _responseLanguageOptions.Add(LanguageIdentifier.English);
            }
            else if (!_responseLanguageOptions.Contains(LanguageIdentifier.Spanish))
            {
                _responseLanguageOptions.Add(LanguageIdentifier.Spanish);
            }
            // Saves a copy, so later changes to the window's list don't change the saved
            // preference list.
            PreferencesManager.Shared.SelectedResponseLanguages = _responseLanguageOptions.ToList();
        }

        // Update UI to show the arrow and dropdown
        UpdateResponseLanguageVisibility();
    }

    /// <summary>
    /// Loads the response languages from preferences into a new list. If nothing is saved, the
    /// default is the app language followed by Spanish, with Spanish left out when the app language
    /// is already Spanish. The first entry becomes the current response language.
    /// </summary>
    void LoadResponseLanguageOptions()
    {
        var savedLanguages = PreferencesManager.Shared.SelectedResponseLanguages;
        if (savedLanguages != null && savedLanguages.Count > 0)
        {
            _responseLanguageOptions = savedLanguages.ToList();
        }
        else
        {
            // Default: user's preferred language + Spanish
            var userLanguage = PreferencesManager.Shared.AppLanguage;
            _responseLanguageOptions = new List<LanguageIdentifier> { userLanguage };
            if (userLanguage != LanguageIdentifier.Spanish)
            {
                _responseLanguageOptions.Add(LanguageIdentifier.Spanish);
            }
        }

        if (_responseLanguageOptions.Count > 0)
        {
            _currentResponseLanguage = _responseLanguageOptions[0];
        }
    }

    /// <summary>
    /// Rebuilds the response menu, with a check mark on the selected language. The last entry reads
    /// "Manage" when more than one language is listed and "More..." otherwise. Either label opens
    /// the language manager and clears the accent.
    /// </summary>
    void PopulateResponseLanguageDropdown(List<LanguageIdentifier> languages, LanguageIdentifier selected)
    {
        ResponseLanguageFlyout.Items.Clear();

        ResponseLanguageText.Text = LocalizationManager.Shared.LocLanguage(selected, false, true);

        foreach (var lang in languages)
        {
            var langName = LocalizationManager.Shared.LocLanguage(lang, false, false);
            var item = new MenuFlyoutItem
            {
                Text = lang == selected ? langName + "   ✓" : langName,
                Tag = lang
            };
            item.Click += ResponseLanguageItem_Click;
            ResponseLanguageFlyout.Items.Add(item);
        }

        ResponseLanguageFlyout.Items.Add(new MenuFlyoutSeparator());
        var manageItem = new MenuFlyoutItem
        {
            Text = languages.Count > 1 ? LocalizationManager.Shared.Loc(MessageKey.ManageDropdown, "Manage") : LocalizationManager.Shared.Loc(MessageKey.MoreDropdown, "More...")
        };
        manageItem.Click += (s, e) =>
        {
            ClearResponseLanguageAccent();
            ShowResponseLanguageManager();
        };
        ResponseLanguageFlyout.Items.Add(manageItem);

        ResponseLanguageDropdown.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Switches the response language and shows the analysis for it. A cached result is used when
    /// there is one; otherwise the current source is sent to the service again without any image.
    /// </summary>
    async void ResponseLanguageItem_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        ClearResponseLanguageAccent();
        DismissArrowKeysHint();
        if (sender is MenuFlyoutItem item && item.Tag is LanguageIdentifier newLanguage)
        {
            // Choosing the language that is already selected does nothing and records no action.
            if (newLanguage == _currentResponseLanguage) return;

            App.AppendAction(ActionType.ChangedResponseLanguage, 0, null, null, newLanguage, null, null);

            _currentResponseLanguage = newLanguage;

            // The arrow-key hint is shown at most once per session. It is skipped only when the
            // user has both cycled with the arrow keys and already seen the hint.
            if (!_hasShownArrowKeysHintThisSession)
            {
                if (!PreferencesManager.Shared.HasCycledLanguageWithArrows || !PreferencesManager.Shared.HasSeenLanguageArrowKeysHint)
                {
                    _hasShownArrowKeysHintThisSession = true;
                    PreferencesManager.Shared.HasSeenLanguageArrowKeysHint = true;
                    ShowArrowKeysHint();
                }
            }

            // Rebuilt so the check mark moves to the new language.
            PopulateResponseLanguageDropdown(_responseLanguageOptions, newLanguage);

            // Use a cached result if there is one
            _requestRomanizationFingerprint = PreferencesManager.Shared.RomanizationDisabledFingerprint();
            // The cache key is built like the one in RequestAnalysis, using the current source
            // language and the newly chosen response language.
            var cacheKey = new AnalysisCacheKey(_currentProcessedRequestText, _currentSourceLanguage, newLanguage, _requestRomanizationFingerprint);
            var cached = _analysisCache.Get(cacheKey);

            if (cached != null)
            {
                RenderCachedResult(cached.ResponseText);
                // Same last-used update as in RequestAnalysis. Failures are ignored after the
                // cached result has been rendered.
                try
                {
                    var now = AnalysisDatabase.ToEpochNanos(DateTime.UtcNow);
                    await _database.Value.UpdateLastUsedTimestampAsync(cached.RequestId, now);
                    AnalysisSaved?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception ex) { }
                return;
            }

            // Clear and prepare for new response
            MarkdownText = string.Empty;
            MarkdownBlock.Text = string.Empty;
            _displayedText = "";
            _responseBuffer = "";
            _lastKnownResponseLength = 0;
            _typewriterComplete = false;
            _streamingComplete = false;
            // No minimum delay is set up here. The loading animation stops on the first non-empty
            // text if the delay flag was already met.
            this._hasReceivedFirstToken = false;

            // Start the logo loading animation
            StartLogoLoadingAnimation();

            // Start typewriter timer
            StartTypewriterEffect();

            // Subscribe to analysis events
            _analysisService.OnTextUpdate += new Action<string>(HandleTextUpdate);
            // Uses the single-argument metadata overload, so metadata from a response-language
            // switch is recorded with isSwitch true.
            _analysisService.OnMetadataReceived += new Action<Envelope2>(HandleMetadataReceived);
            _analysisService.OnOcrReceived += new Action<Envelope4>(HandleOcrReceived);
            _analysisService.OnError += new Action<string, string, Metadata2>(HandleAnalysisError);
            _analysisService.OnDone += new Action<string, Envelope2>(HandleAnalysisDone);

            // Request new analysis with the new response language
            try
            {
                // Sends _originalRequestText, the flattened title text, together with the stored
                // activation method and the current source language. Only the response language
                // changes.
                await _analysisService.RequestAnalysisAsync(_originalRequestText, _activationMethod, _currentSourceLanguage, /* isSwitch */ false, null, newLanguage);
            }
            finally
            {
                // Unsubscribe after request completes
                _analysisService.OnTextUpdate -= new Action<string>(HandleTextUpdate);
                // The same delegate forms are removed in finally, so the handlers don't build up
                // across repeated language switches.
                _analysisService.OnMetadataReceived -= new Action<Envelope2>(HandleMetadataReceived);
                _analysisService.OnOcrReceived -= new Action<Envelope4>(HandleOcrReceived);
                _analysisService.OnError -= new Action<string, string, Metadata2>(HandleAnalysisError);
                _analysisService.OnDone -= new Action<string, Envelope2>(HandleAnalysisDone);
            }
        }
    }
}
