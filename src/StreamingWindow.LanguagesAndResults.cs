/*
 * Handles the streaming window's language choices and what comes back from analysis requests. A
 * response-language flyout lets the user keep at most two response languages, and arrow-key
 * cycling steps through them. A source-language picker sends every choice through one click
 * handler, which either shows a cached result or starts a new streamed request. Each request
 * subscribes the window's stream handlers just before the awaited call and removes them in a
 * finally block. Those handlers queue their work onto the UI thread, then update the title and
 * source language, show errors or action buttons, or record metadata and save the finished result.
 */
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Input;
using Microsoft.UI.Text;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Syviria.Database;
using Messages;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text.Json;
using Windows.Graphics;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;
using Windows.System;
using Windows.UI;
using WinRT.Interop;

namespace Syviria
{
    public sealed partial class StreamingWindow : Window
    {
        /// <summary>
        /// Builds a new flyout on each call. Changes are made to a working list and are only
        /// written back when Done is pressed. New picks go to the front, and once two languages are
        /// held the last one is dropped.
        /// </summary>
        private void ShowResponseLanguageManager()
        {
            var loc = LocalizationManager.Shared;
            var selectedHeader = loc.Loc(MessageKey.SelectedLanguages, "Selected Languages");
            var doneText = loc.Loc(MessageKey.DoneMessage, "Done");
            var searchPlaceholder = loc.Loc(MessageKey.SearchLanguagesLabelText, "Search languages...");

            // Keeps response-capable languages whose localized name is not empty, sorted by Count
            // descending, then by name. For example, counts 50, 50 and 10 put the two 50s first in
            // alphabetical order.
            var allLanguages = ConfigManager.Shared.SupportedLanguages
                .Where(sl => sl.IsResponseLanguage)
                .Select(sl => new { sl.Kind, Name = loc.LocLanguage(sl.Kind), Popularity = sl.Count })
                .Where(l => !string.IsNullOrEmpty(l.Name))
                .OrderByDescending(l => l.Popularity)
                .ThenBy(l => l.Name)
                .ToList();

            // A working copy, so closing the flyout without pressing Done leaves
            // _responseLanguageOptions as it was.
            var selected = new List<LanguageIdentifier>(_responseLanguageOptions);

            var outerPanel = new StackPanel { Spacing = 0, Width = 300 };

            // Header with Done button
            var headerText = new TextBlock { Text = selectedHeader, FontSize = 14, FontWeight = FontWeights.SemiBold, VerticalAlignment = VerticalAlignment.Center };
            // The star column takes the remaining width for the header, so the auto-sized Done
            // button sits against the right edge.
            var donePanelGrid = new Grid();
            donePanelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            donePanelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(headerText, 0);
            var doneButton = new Button
            {
                Content = new TextBlock { Text = doneText, FontSize = 14, Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 100, 160, 255)) },
                Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
                BorderBrush = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
                Padding = new Thickness(8, 4, 8, 4)
            };
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(doneButton, 1);
            donePanelGrid.Children.Add(headerText);
            donePanelGrid.Children.Add(doneButton);
            donePanelGrid.Margin = new Thickness(12, 10, 12, 10);
            outerPanel.Children.Add(donePanelGrid);
            // A one-pixel white rule at alpha 40 of 255, so it shows as a faint line on a dark
            // background.
            outerPanel.Children.Add(new Border { Height = 1, Background = new SolidColorBrush(Windows.UI.Color.FromArgb(40, 255, 255, 255)) });

            // Selected tags section
            var selectedSection = new StackPanel { Spacing = 0, Margin = new Thickness(0, 4, 0, 4) };
            // Kept as a variable because RefreshSelectedSection clears and refills it after every
            // selection change.
            outerPanel.Children.Add(selectedSection);
            var selectedSeparator = new Border { Height = 1, Background = new SolidColorBrush(Windows.UI.Color.FromArgb(40, 255, 255, 255)) };
            outerPanel.Children.Add(selectedSeparator);

            // Search box
            var searchBox = new TextBox
            {
                PlaceholderText = searchPlaceholder,
                Margin = new Thickness(12, 8, 12, 8)
            };
            outerPanel.Children.Add(searchBox);
            outerPanel.Children.Add(new Border { Height = 1, Background = new SolidColorBrush(Windows.UI.Color.FromArgb(40, 255, 255, 255)), Margin = new Thickness(12, 0, 12, 0) });

            // Available languages list
            var availableListPanel = new StackPanel { Spacing = 0, Margin = new Thickness(0, 6, 0, 6) };
            // The list grows to 250 pixels and then scrolls vertically. Horizontal scrolling is
            // off, so rows stay within the 300-pixel panel width.
            var available = new ScrollViewer
            {
                Content = availableListPanel,
                MaxHeight = 250,
                HorizontalScrollBarVisibility = Microsoft.UI.Xaml.Controls.ScrollBarVisibility.Disabled,
                VerticalScrollBarVisibility = Microsoft.UI.Xaml.Controls.ScrollBarVisibility.Auto
            };
            outerPanel.Children.Add(available);

            // Opens below the anchor with the right edges lined up, because the flyout is shown at
            // ResponseLanguageDropdown.
            var flyout = new Flyout
            {
                Content = outerPanel,
                Placement = FlyoutPlacementMode.BottomEdgeAlignedRight
            };

            // Rebuilds every row from scratch, one name per row, in list order, which puts the
            // most recent pick first. Long names are cut off with an ellipsis.
            void RefreshSelectedSection()
            {
                selectedSection.Children.Clear();
                foreach (var lang in selected.ToList())
                {
                    var langName = loc.LocLanguage(lang);

                    var nameBlock = new TextBlock
                    {
                        Text = langName,
                        FontSize = 14,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        Margin = new Thickness(12, 6, 12, 6)
                    };

                    var grid = new Grid();
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    Microsoft.UI.Xaml.Controls.Grid.SetColumn(nameBlock, 0);
                    grid.Children.Add(nameBlock);

                    selectedSection.Children.Add(grid);
                }
            }

            // Rebuilds the available buttons. Languages already selected are skipped, as are names
            // that do not contain the filter when case is ignored. An empty filter lists every
            // unselected language.
            void RefreshAvailableList(string filter = "")
            {
                availableListPanel.Children.Clear();
                foreach (var lang in allLanguages)
                {
                    if (selected.Contains(lang.Kind)) continue;
                    if (!string.IsNullOrEmpty(filter) &&
                        !lang.Name.Contains(filter, StringComparison.OrdinalIgnoreCase))
                        continue;

                    var button = new Button
                    {
                        Content = new TextBlock { Text = lang.Name, FontSize = 14 },
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Left,
                        Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
                        BorderBrush = new SolidColorBrush(Windows.UI.Color.FromArgb(100, 255, 255, 255)),
                        Padding = new Thickness(12, 6, 12, 6),
                        Tag = lang.Name
                    };

                    // The handler captures this loop's lang, so each button adds its own language.
                    button.Click += (s, e) =>
                    {
                        if (!selected.Contains(lang.Kind))
                        {
                            // Enforces the two-language cap. With [French, German] selected,
                            // clicking Spanish removes German and inserts Spanish at the front,
                            // giving [Spanish, French]. Both views are then rebuilt, keeping the
                            // current search text as the filter.
                            if (selected.Count >= 2)
                                selected.RemoveAt(selected.Count - 1);
                            selected.Insert(0, lang.Kind);
                            RefreshSelectedSection();
                            RefreshAvailableList(searchBox.Text);
                        }
                    };

                    availableListPanel.Children.Add(button);
                }
            }

            // Initial state
            RefreshSelectedSection();
            // The first fill uses an empty filter, so every unselected language is listed.
            RefreshAvailableList();

            // Text change handler
            searchBox.TextChanged += (s, e) => RefreshAvailableList(searchBox.Text);

            // Done button persists changes
            doneButton.Click += (s, e) =>
            {
                // Commits a copy, so later edits in another flyout cannot change the stored
                // options by reference.
                _responseLanguageOptions = new List<LanguageIdentifier>(selected);

                // If the current response language was dropped, the first entry (the newest pick)
                // becomes current and the result is re-analyzed. An empty selection leaves the
                // current language as it is.
                if (_responseLanguageOptions.Count > 0 && !_responseLanguageOptions.Contains(_currentResponseLanguage))
                {
                    _currentResponseLanguage = _responseLanguageOptions[0];
                    PopulateResponseLanguageDropdown(_responseLanguageOptions, _currentResponseLanguage);
                    ReAnalyzeWithResponseLanguage(_currentResponseLanguage);
                }

                // Refreshes the dropdown on every commit, so a reordered list with an unchanged
                // current language still shows up.
                PopulateResponseLanguageDropdown(_responseLanguageOptions, _currentResponseLanguage);
                // Saves the selection to preferences as its own list, apart from the window's
                // field.
                PreferencesManager.Shared.SelectedResponseLanguages = selected.ToList();
                flyout.Hide();
            };

            // Search on open
            flyout.Closed += (s, e) => { };
            // Anchors to the response dropdown; the BottomEdgeAlignedRight placement is measured
            // against it.
            flyout.ShowAt(ResponseLanguageDropdown);
            // Focus waits for Loaded, because the box only joins the live tree once the flyout
            // opens. SelectAll then highlights any text already typed.
            searchBox.Loaded += (s, e) => { searchBox.Focus(FocusState.Programmatic); searchBox.SelectAll(); };
        }

        /// <summary>
        /// Builds a cache key from the processed text, source language, given response language and
        /// romanization fingerprint. The fingerprint is read first, so the key matches current
        /// preferences. A cache hit renders at once. A miss clears the streaming state and awaits a
        /// new request while the stream handlers are attached.
        /// </summary>
        private async void ReAnalyzeWithResponseLanguage(LanguageIdentifier responseLanguage)
        {
            // Check cache first
            _requestRomanizationFingerprint = PreferencesManager.Shared.RomanizationDisabledFingerprint();
            var cacheKey = new AnalysisCacheKey(_currentProcessedRequestText, _currentSourceLanguage, responseLanguage, _requestRomanizationFingerprint);
            var cached = _analysisCache.Get(cacheKey);

            if (cached != null)
            {
                // Show cached result immediately
                RenderCachedResult(cached.ResponseText);

                // Update last_used timestamp
                try
                {
                    // The database stores last-used times as nanoseconds since the epoch, taken
                    // from UTC now.
                    var epochNanos = Syviria.Database.AnalysisDatabase.ToEpochNanos(DateTime.UtcNow);
                    await _database.Value.UpdateLastUsedTimestampAsync(cached.RequestId, epochNanos);
                    // Raised only after the timestamp write succeeds. Any exception here is
                    // swallowed, so the cached result stays on screen either way.
                    AnalysisSaved?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception) { }

                return;
            }

            // Cache miss - do actual analysis
            // Clear previous analysis result immediately
            MarkdownText = string.Empty;
            // Clears the text, buffers and completion flags before the animations start. This way
            // the typewriter and HandleAnalysisDone see a blank state for the new request.
            MarkdownBlock.Text = string.Empty;
            _displayedText = "";
            _responseBuffer = "";
            _lastKnownResponseLength = 0;
            _typewriterComplete = false;
            _streamingComplete = false;
            _hasReceivedFirstToken = false;
            StartLogoLoadingAnimation();
            StartTypewriterEffect();

            // Subscribe to streaming events
            _analysisService.OnTextUpdate += HandleTextUpdate;
            // The handlers stay attached only while the request below is being awaited.
            _analysisService.OnMetadataReceived += HandleMetadataReceived;
            _analysisService.OnOcrReceived += HandleOcrReceived;
            _analysisService.OnError += HandleAnalysisError;
            _analysisService.OnDone += HandleAnalysisDone;

            try
            {
                // Awaits the whole streamed response. The subscribed handlers fire while this
                // await is pending.
                await _analysisService.RequestAnalysisAsync(_originalRequestText, _activationMethod, _currentSourceLanguage, responseLanguage: responseLanguage, ppBrowser: _ppBrowser, presetName: _presetName);
            }
            finally
            {
                // Runs even if the request throws, so handlers are never left attached. Without
                // it, a later request would fire each handler once more per earlier call.
                _analysisService.OnTextUpdate -= HandleTextUpdate;
                _analysisService.OnMetadataReceived -= HandleMetadataReceived;
                _analysisService.OnOcrReceived -= HandleOcrReceived;
                _analysisService.OnError -= HandleAnalysisError;
                _analysisService.OnDone -= HandleAnalysisDone;
            }
        }

        /// <summary>
        /// Moves through the response options with wraparound, where a negative direction means
        /// left. For example, with 2 options at index 1 and direction +1, the index is (1+1+2)%2=0.
        /// At index 0 with direction -1 it is (0-1+2)%2=1.
        /// </summary>
        private void CycleResponseLanguage(int direction)
        {
            if (_responseLanguageOptions.Count == 0) return;
            // The hint is dismissed and the preference flag is set before the early return below.
            // So pressing an arrow with only one option still counts as cycling.
            DismissArrowKeysHint();

            if (!PreferencesManager.Shared.HasCycledLanguageWithArrows)
                PreferencesManager.Shared.HasCycledLanguageWithArrows = true;

            int currentIndex = _responseLanguageOptions.IndexOf(_currentResponseLanguage);
            // If the current language is not in the list, stepping starts from the first entry.
            if (currentIndex < 0) currentIndex = 0;
            int nextIndex = (currentIndex + direction + _responseLanguageOptions.Count) % _responseLanguageOptions.Count;
            var nextLang = _responseLanguageOptions[nextIndex];
            // With a single option the next index is the same one, so no request is made.
            if (nextLang == _currentResponseLanguage) return;

            _currentResponseLanguage = nextLang;
            // The direction is recorded as the activation method, which the next
            // ReAnalyzeWithResponseLanguage sends with its request.
            _activationMethod = (direction < 0) ? ActivationMethod.LeftCycle : ActivationMethod.RightCycle;
            PopulateResponseLanguageDropdown(_responseLanguageOptions, nextLang);
            ReAnalyzeWithResponseLanguage(nextLang);
        }

        /// <summary>
        /// Serves both real menu items and the synthetic MenuFlyoutItem built by the picker. Either
        /// way, the Tag must hold a LanguageIdentifier. Choosing the language that is already
        /// current does nothing.
        /// </summary>
        private async void SourceLanguageItem_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuFlyoutItem item)
            {
                if (item.Tag is LanguageIdentifier sl)
                {
                var selectedLanguage = sl;
                if (selectedLanguage != _currentSourceLanguage)
                {
                    // Logs the change before any state is updated.
                    App.AppendAction(ActionType.ChangeSourceLanguage, 0L, null, null, selectedLanguage, null, null, ActivationMethod.Unknown, null, null);
                    _currentSourceLanguage = selectedLanguage;
                    UpdatePreferredScriptLanguage(selectedLanguage);
                    // Only Chinese languages go through ProcessText for script conversion. Any
                    // other language uses the unprocessed text unchanged.
                    if (IsChineseLanguage(selectedLanguage))
                        _currentProcessedRequestText = ProcessText(_currentUnprocessedRequestText);
                    else
                        _currentProcessedRequestText = _currentUnprocessedRequestText;
                    var newRequestText = _currentProcessedRequestText;
                    // The title now refers to the processed text.
                    _showingProcessedText = true;

                    PopulateSourceLanguageDropdown(_languageOptions, selectedLanguage);
                    UpdateChineseConversionBadge();

                    // Show Arabic split badge only for Arabic script languages that contain Arabic/Farsi chars
                    if (IsArabicScriptLanguage(selectedLanguage) && App.ContainsArabicCharacters(TitleTextBlock.Text))
                    {
                        // The original title is saved only when the badge first appears. This
                        // keeps a split title from overwriting the text that is restored later.
                        if (!_showArabicBadge)
                        {
                            _showArabicBadge = true;
                            _originalArabicText = TitleTextBlock.Text;
                        }
                        UpdateArabicSplitBadge();
                    }
                    else if (_showArabicBadge)
                    {
                        // Restores the unsplit title only when a split mode is active and a saved
                        // copy exists. The badge state is then reset to Normal.
                        if (_arabicSplitMode != ArabicSplitMode.Normal && !string.IsNullOrEmpty(_originalArabicText))
                        {
                            TitleTextBlock.Text = _originalArabicText;
                        }
                        _showArabicBadge = false;
                        _arabicSplitMode = ArabicSplitMode.Normal;
                        _originalArabicText = "";
                        ArabicSplitBadge.Visibility = Visibility.Collapsed;
                    }

                    // Refreshed after the source language changes, so furigana display follows the
                    // new language.
                    UpdateFuriganaDisplay();

                    // Picks the response language for the cache key. With multilingual analysis
                    // on, it is the current response language. Otherwise it is the app language,
                    // or English when that is Unknown.
                    var responseLang = PreferencesManager.Shared.EnableMultilingualAnalysis
                        ? _currentResponseLanguage
                        : (PreferencesManager.Shared.AppLanguage != LanguageIdentifier.Unknown
                            ? PreferencesManager.Shared.AppLanguage
                            : LanguageIdentifier.English);
                    _requestRomanizationFingerprint = PreferencesManager.Shared.RomanizationDisabledFingerprint();
                    var cacheKey = new AnalysisCacheKey(newRequestText, selectedLanguage, responseLang, _requestRomanizationFingerprint);
                    // Same cache lookup as in ReAnalyzeWithResponseLanguage, but keyed on the new
                    // text and language.
                    var cached = _analysisCache.Get(cacheKey);

                    if (cached != null)
                    {
                        RenderCachedResult(cached.ResponseText);
                        try
                        {
                            var epochNanos = Syviria.Database.AnalysisDatabase.ToEpochNanos(DateTime.UtcNow);
                            await _database.Value.UpdateLastUsedTimestampAsync(cached.RequestId, epochNanos);
                            AnalysisSaved?.Invoke(this, EventArgs.Empty);
                        }
                        catch (Exception) { }

                        // A cache hit ends here, so no request is sent.
                        return;
                    }

                    // Same reset as on a cache miss in ReAnalyzeWithResponseLanguage, so the new
                    // stream starts from empty text.
                    MarkdownText = string.Empty;
                    MarkdownBlock.Text = string.Empty;
                    _displayedText = "";
                    _responseBuffer = "";
                    _lastKnownResponseLength = 0;
                    _typewriterComplete = false;
                    _streamingComplete = false;
                    _hasReceivedFirstToken = false;
                    StartLogoLoadingAnimation();
                    StartTypewriterEffect();
                    _analysisService.OnTextUpdate += HandleTextUpdate;
                    _analysisService.OnMetadataReceived += HandleMetadataReceived;
                    _analysisService.OnOcrReceived += HandleOcrReceived;
                    _analysisService.OnError += HandleAnalysisError;
                    _analysisService.OnDone += HandleAnalysisDone;
                    try
                    {
                        // With multilingual analysis off, the request passes null as the response
                        // language rather than the fallback used in the cache key.
                        await _analysisService.RequestAnalysisAsync(
                            newRequestText,
                            _activationMethod,
                            selectedLanguage,
                                                                responseLanguage: PreferencesManager.Shared.EnableMultilingualAnalysis ? _currentResponseLanguage : null);
                    }
                    finally
                    {
                        _analysisService.OnTextUpdate -= HandleTextUpdate;
                        _analysisService.OnMetadataReceived -= HandleMetadataReceived;
                        _analysisService.OnOcrReceived -= HandleOcrReceived;
                        _analysisService.OnError -= HandleAnalysisError;
                        _analysisService.OnDone -= HandleAnalysisDone;
                    }
                }
            }
            }
        }

        /// <summary>
        /// Only opens the picker.
        /// </summary>
        private void MoreLanguagesItem_Click(object sender, RoutedEventArgs e)
        {
            ShowMoreLanguagesPicker();
        }

        /// <summary>
        /// Lists source-capable languages sorted by Count, then by name. Unlike the response
        /// manager, it keeps entries with empty names. Picking one sends it through
        /// SourceLanguageItem_Click and closes the flyout.
        /// </summary>
        private void ShowMoreLanguagesPicker()
        {
            var loc = LocalizationManager.Shared;
            var allLanguages = ConfigManager.Shared.SupportedLanguages
                .Where(sl => sl.IsSourceLanguage)
                .Select(sl => new { sl.Kind, Name = loc.LocLanguage(sl.Kind), Popularity = sl.Count })
                .OrderByDescending(l => l.Popularity)
                .ThenBy(l => l.Name)
                .ToList();

            var searchPlaceholder = loc.Loc(MessageKey.SearchLanguagesLabelText, "Search languages...");

            var outerPanel = new StackPanel { Spacing = 0 };

            // Search box
            var searchBox = new TextBox
            {
                PlaceholderText = searchPlaceholder,
                Margin = new Thickness(12, 12, 12, 8),
                MinWidth = 260
            };
            outerPanel.Children.Add(searchBox);
            var separator = new Border
            {
                Height = 1,
                Background = new SolidColorBrush(Windows.UI.Color.FromArgb(60, 255, 255, 255)),
                Margin = new Thickness(12, 0, 12, 0)
            };
            outerPanel.Children.Add(separator);

            // Scrollable list
            var listPanel = new StackPanel { Spacing = 0, Margin = new Thickness(0, 6, 0, 6) };
            // The list scrolls past 350 pixels, and its minimum width is a little wider than the
            // search box's.
            var scrollViewer = new ScrollViewer
            {
                Content = listPanel,
                MaxHeight = 350,
                MinWidth = 280,
                HorizontalScrollBarVisibility = Microsoft.UI.Xaml.Controls.ScrollBarVisibility.Disabled,
                VerticalScrollBarVisibility = Microsoft.UI.Xaml.Controls.ScrollBarVisibility.Auto
            };
            outerPanel.Children.Add(scrollViewer);

            // Centered below SourceLanguageDropdown, where it is shown.
            var flyout = new Flyout
            {
                Content = outerPanel,
                Placement = FlyoutPlacementMode.Bottom
            };

            // Rebuilds the buttons from the full list each time, keeping names that contain the
            // filter when case is ignored.
            void PopulateLanguageList(string filter)
            {
                listPanel.Children.Clear();
                foreach (var lang in allLanguages)
                {
                    if (!string.IsNullOrEmpty(filter) &&
                        !lang.Name.Contains(filter, StringComparison.OrdinalIgnoreCase))
                        continue;

                    var btn = new Button
                    {
                        Content = new TextBlock { Text = lang.Name, FontSize = 14 },
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Left,
                        Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
                        BorderBrush = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
                        Padding = new Thickness(12, 6, 12, 6)
                    };

                    // A per-button copy used by the click closure.
                    var capturedLang = lang;
                    btn.Click += (s, e) =>
                    {
                        // A synthetic MenuFlyoutItem with the language in Tag lets the one
                        // source-change path handle this pick. The flyout closes whether or not
                        // the language changed.
                        if (capturedLang.Kind != _currentSourceLanguage)
                        {
                            SourceLanguageItem_Click(
                                new MenuFlyoutItem
                                {
                                    Tag = capturedLang.Kind,
                                    Text = capturedLang.Name
                                },
                                new RoutedEventArgs());
                        }
                        flyout.Hide();
                    };
                    listPanel.Children.Add(btn);
                }
            }

            // Starts with every source language shown.
            PopulateLanguageList("");

            searchBox.TextChanged += (s, e) => PopulateLanguageList(searchBox.Text);
            // Anchored to the source dropdown, which the Bottom placement centers under.
            flyout.ShowAt(SourceLanguageDropdown);
            // Focus waits until the box is loaded inside the open flyout.
            searchBox.Loaded += (s, e) => { searchBox.Focus(FocusState.Programmatic); searchBox.SelectAll(); };
        }

        /// <summary>
        /// Fires from the analysis service. All the work is queued on the window's DispatcherQueue,
        /// because it touches UI elements and window fields.
        /// </summary>
        private void HandleOcrReceived(Envelope4 ocrResponse)
        {
            // Marshal to UI thread
            DispatcherQueue.TryEnqueue(() =>
            {
                // When Trailer is present, OCR text is reported as two halves: Trailer.Name on the
                // left, and Header?.Name on the right, which may be null. Otherwise the whole
                // Label is reported.
                if (ocrResponse.Trailer != null)
                {
                    var leftText = ocrResponse.Trailer.Name;
                    var rightText = ocrResponse.Header?.Name;
                    App.ReportServerOcrTextForHalves(leftText, rightText);
                }
                else
                {
                    App.ReportServerOcrText(ocrResponse.Label);
                }

                // CRLF is replaced before single CR and LF, so each Windows line break becomes one
                // space. For example, "a\r\nb\tc " becomes "a b c".
                if (!string.IsNullOrWhiteSpace(ocrResponse.Label))
                {
                    // Sanitize text: normalize all line separators and trim
                    var sourceText = ocrResponse.Label
                        .Replace("\r\n", " ")
                        .Replace("\n", " ")
                        .Replace("\r", " ")
                        .Replace("\t", " ")
                        .Trim();

                    // Store sanitized text
                    _originalRequestText = sourceText;
                    // The original and unprocessed text both start as the cleaned server text.
                    _currentUnprocessedRequestText = sourceText;

                    // Detect source language on server text
                    var detected = App.DetectSourceLanguageStatic(sourceText);
                    // The detected language replaces whatever source language was set before.
                    _currentSourceLanguage = detected;

                    // Apply script conversion if enabled
                    bool applyConversion = (PreferencesManager.Shared.ConvertTraditionalChineseToSimplified ||
                                           PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional)
                                           && IsChineseLanguage(detected);
                    // Converts only when one of the two Chinese conversion preferences is on and
                    // the detected language is Chinese.
                    var processedText = applyConversion ? ProcessText(sourceText) : sourceText;
                    _currentProcessedRequestText = processedText;

                    TitleTextBlock.Text = processedText;
                    ShowMainWindow();
                    UpdateChineseConversionBadge();
                    // Furigana is refreshed only for Japanese text.
                    if (detected == LanguageIdentifier.Japanese)
                    {
                        UpdateFuriganaDisplay();
                    }

                    // If processed text differs, re-analyze
                    if (applyConversion && processedText != sourceText)
                    {
                        // The running request is cancelled and restarted only if conversion
                        // changed the text, because the first request used the unconverted text.
                        _analysisService.CancelCurrentRequest();
                        ReAnalyzeWithText(processedText);
                    }
                }
                else
                {
                    // Empty OCR hides the window and sets _serverOcrWasEmpty. HandleAnalysisError
                    // checks that flag and then only stops the animation.
                    HideWindow();
                    _serverOcrWasEmpty = true;
                    OnServerOcrEmpty?.Invoke();
                }
            });
        }

        /// <summary>
        /// Queued on the UI thread. Shows the server's header and body, falling back to localized
        /// defaults when either is empty. It can also show an action button taken from urlButton.
        /// </summary>
        private void HandleAnalysisError(string header, string body, Metadata2? urlButton)
        {
            DispatcherQueue.TryEnqueue(() =>
            {
                // Treat this gracefully: stop animation, keep client result, don't show error.
                if (_serverOcrWasEmpty)
                {
                    StopLogoLoadingAnimation();
                    return;
                }

                // Set before the display changes, so other code can tell this response ended in an
                // error.
                _analysisHadError = true;
                StopLogoLoadingAnimation();
                ShowMainWindow();

                var displayHeader = !string.IsNullOrEmpty(header) ? header : LocalizationManager.Shared.Loc(MessageKey.DefaultErrorHeader, "Error");
                var displayBody = !string.IsNullOrEmpty(body) ? body : LocalizationManager.Shared.Loc(MessageKey.DefaultErrorBody, "An error occurred. Please try again.");

                TitleTextBlock.Text = displayHeader;
                HideFuriganaTitle();
                MarkdownText = displayBody;
                _displayedText = displayBody;
                _responseBuffer = "";
                // The display fields are filled as though the typewriter has already finished.
                // MarkdownText and _displayedText keep the raw body, while the block shows the
                // cleanMarkdown form.
                _lastKnownResponseLength = displayBody.Length;
                MarkdownBlock.Text = cleanMarkdown(displayBody);
                _typewriterComplete = true;

                // Hide language dropdowns and language arrow
                SourceLanguageDropdown.Visibility = Visibility.Collapsed;
                // Hidden because an error has no language pair to change.
                LanguageArrow.Visibility = Visibility.Collapsed;
                ResponseLanguageDropdown.Visibility = Visibility.Collapsed;

                // Handle URL button
                _currentErrorUrlButton = urlButton;
                // An IsLocked button is drawn as an update button, with the update icon instead of
                // the arrow. IsPublic puts the icon before the text; otherwise it goes after.
                if (urlButton != null && urlButton.IsLocked)
                {
                    var buttonText = !string.IsNullOrEmpty(urlButton.Title) ? urlButton.Title : LocalizationManager.Shared.Loc(MessageKey.CheckForUpdatesLabel, "Check for Updates");
                    ErrorActionButtonText.Text = buttonText;
                    ErrorActionButtonArrow.Visibility = Visibility.Collapsed;
                    ErrorActionButtonUpdateIcon.Visibility = Visibility.Visible;
                    ErrorActionButtonPanel.Children.Clear();
                    if (urlButton.IsPublic)
                    {
                        ErrorActionButtonPanel.Children.Add(ErrorActionButtonUpdateIcon);
                        ErrorActionButtonPanel.Children.Add(ErrorActionButtonText);
                    }
                    else
                    {
                        ErrorActionButtonPanel.Children.Add(ErrorActionButtonText);
                        ErrorActionButtonPanel.Children.Add(ErrorActionButtonUpdateIcon);
                    }
                    ErrorActionButton.Visibility = Visibility.Visible;

                    // Logged with a fixed label rather than the button's URL.
                    App.AppendAction(ActionType.UrlButtonShown, 0L, "appUpdateAvailable", null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);

                    // Show "Update later" only if allowed
                    if (!urlButton.IsArchived)
                    {
                        // Update later is offered only when IsArchived is false.
                        UpdateLaterButtonText.Text = LocalizationManager.Shared.Loc(MessageKey.AppUpdateLater, "Update later");
                        UpdateLaterButton.Visibility = Visibility.Visible;
                    }
                }
                else if (urlButton != null && !string.IsNullOrEmpty(urlButton.Title) && !string.IsNullOrEmpty(urlButton.Owner))
                {
                    // A plain link button needs both a title and an Owner value. IsPublic decides
                    // the arrow placement.
                    ErrorActionButtonText.Text = urlButton.Title;
                    ArrangeActionButtonArrow(urlButton.IsPublic);
                    ErrorActionButton.Visibility = Visibility.Visible;
                    // The query string is removed before logging, so "path?token=1" is recorded as
                    // "path".
                    var urlWithoutQuery = urlButton.Owner.Split('?')[0];
                    App.AppendAction(ActionType.UrlButtonShown, 0L, urlWithoutQuery, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
                }
                else
                {
                    // Without a usable button, both action buttons are hidden.
                    ErrorActionButton.Visibility = Visibility.Collapsed;
                    UpdateLaterButton.Visibility = Visibility.Collapsed;
                }
            });
        }

        /// <summary>
        /// Logs the choice and hides the window. It then asks App to replay the last analyze
        /// request, if there was one.
        /// </summary>
        private void UpdateLaterButton_Click(object sender, RoutedEventArgs e)
        {
            App.AppendAction(ActionType.UrlButtonPressed, 0L, "maybeLater", null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
            HideWindow();

            // Replay last analyze request after "Update later"
            var lastRequest = _analysisService.LastAnalyzeRequest;
            if (lastRequest != null)
            {
                // Stays null when the current application is not App, and then nothing is
                // replayed.
                var app = Microsoft.UI.Xaml.Application.Current as App;
                if (app != null)
                {
                    app.ReplayAnalyzeRequest(lastRequest);
                }
            }
        }

        /// <summary>
        /// Queued on the UI thread. Hands the final text to the typewriter path, then either shows
        /// an error or records metadata. Successful results are also submitted and saved.
        /// </summary>
        private void HandleAnalysisDone(string finalText, Envelope2? metadata)
        {
            // Marshal to UI thread
            DispatcherQueue.TryEnqueue(() =>
            {
                // Skip if user changed source language while request was in-flight
                if (_analysisService.LastAnalyzeRequest.Kind != LanguageIdentifier.Unknown && _analysisService.LastAnalyzeRequest.Kind != _currentSourceLanguage)
                {
                    // Drops results for a source language that is no longer current. A request
                    // whose Kind is Unknown skips this check.
                    return;
                }

                // Only mark as complete when typewriter has finished displaying all text
                // Don't override _displayedText here - it's managed by the typewriter effect
                // Setting it directly would cause characters to jump instead of gradually reveal
                HandleNewText(finalText);

                // A final text beginning with "Error: " is an error. The remainder becomes the
                // body, so "Error: timeout" shows "timeout".
                if (finalText.StartsWith("Error: ", StringComparison.Ordinal))
                {
                    _analysisHadError = true;
                    StopLogoLoadingAnimation();
                    ShowError(LocalizationManager.Shared.Loc(MessageKey.DefaultErrorHeader, "Error"), finalText.Substring("Error: ".Length));
                }
                else
                {
                    // Set only on the success path, so an error result is never marked as a
                    // finished stream.
                    _streamingComplete = true;
                    // Store final metadata if it was received late (don't overwrite - use explicit null check)
                    if (metadata != null)
                    {
                        // Strings that are null fall back to "Unknown" or "". Enum values that are
                        // not defined fall back to their default, so bad server values cannot
                        // enter the window's state.
                        _currentApiSource = metadata.ApiSource ?? "Unknown";
                        _currentModelVariety = Enum.IsDefined(typeof(MetadataModelVariety), metadata.ModelVariety) ? metadata.ModelVariety : default;
                        _currentRequestUuid = metadata.RequestUuid ?? "";
                        _currentCacheKey = metadata.CacheKey;
                        _currentTokenosKey = metadata.TokenosKey ?? "";
                        _currentKeySource = Enum.IsDefined(typeof(KeySource), metadata.KeySource) ? metadata.KeySource : default;

                        // An undefined detector source becomes LannodorOnDeviceAI. With that
                        // source, LanguageDetectorTopHan is stored as LanguageDetectorZhHant.
                        _currentLanguageDetectorSource = Enum.IsDefined(typeof(ModelSource), metadata.LanguageDetectorSource) ? metadata.LanguageDetectorSource : ModelSource.LannodorOnDeviceAI;
                        _currentLanguageDetectorModel = (_currentLanguageDetectorSource == ModelSource.LannodorOnDeviceAI && metadata.LanguageDetectorModel == LanguageDetectorModel.LanguageDetectorTopHan)
                            ? LanguageDetectorModel.LanguageDetectorZhHant
                            : metadata.LanguageDetectorModel;
                        // Stores the enum's name as text, or "" when the value is not defined.
                        _currentTriggerMethod = Enum.IsDefined(typeof(TriggerMethod), metadata.TriggerMethod) ? metadata.TriggerMethod.ToString() : "";
                        _currentReplacementDepth = metadata.ReplacementDepth;
                        // Only LanguageForInitialSegment is kept as text; every other method is
                        // stored as null.
                        _currentSegmentationMethod = metadata.SegmentationMethod == Envelope2.Types.SegmentationMethod.LanguageForInitialSegment ? "LanguageForInitialSegment" : null;
                        // The OCR source is kept only when the field is present and defined;
                        // otherwise it is null.
                        _currentOcrSource = (metadata.HasOcrSource && Enum.IsDefined(typeof(OCRSource), metadata.OcrSource)) ? metadata.OcrSource : null;
                        // Copied into a list; a null source stays null.
                        _currentEvaluationIndices = metadata.EvaluationIndices?.ToList();
                    }

                    // Submit the complete response as a loading screenshot for Google Lens
                    if (!string.IsNullOrWhiteSpace(finalText) && !finalText.StartsWith("Error: ", StringComparison.Ordinal))
                    {
                        // A timestamp is added only when the preference is on. For Korean, the
                        // Korean-specific preference must also be on, and _startTime must have
                        // been set.
                        var isKorean = _currentSourceLanguage == LanguageIdentifier.Korean;
                        var showTimestamp = PreferencesManager.Shared.LensSubmissionTimestamps && (!isKorean || PreferencesManager.Shared.GoogleLensForKoreanEnabled);
                        var timestampStr = showTimestamp && _startTime != default
                            ? " | " + _startTime.LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss")
                            : "";
                        var presetStr = PreferencesManager.Shared.ShowPresetInTextLens && !string.IsNullOrEmpty(_presetName)
                            ? " | Preset:" + _presetName
                            : "";
                        // Built as the original text, an em dash, the final text, then any
                        // suffixes. For example, "abc", "xyz" and preset "P" without a timestamp
                        // give "abc — xyz | Preset:P".
                        OnSubmitResponseAsLoadingScreenshot?.Invoke(_originalRequestText + " — " + finalText + timestampStr + presetStr);
                    }

                    // Save analysis result to database
                    SaveAnalysisResult(finalText, metadata);

                    // Add action to buffer
                    if (!finalText.StartsWith("Error: ", StringComparison.Ordinal))
                    {
                        // Logs the response with the original request text, for successful results
                        // only.
                        App.AppendAction(ActionType.AnalysisResponseDone, 0, _originalRequestText, new[] { finalText }, default, null, null, default, null, null);
                    }
                }
            });
        }
    }
}
