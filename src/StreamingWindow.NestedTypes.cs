/*
 * Holds the nested helpers for the streaming window: Win32-shaped delegates and structs for
 * low-level input hooks, small classes that carry captured state for language-picker handlers, and
 * the code that finishes an analysis stream. When an item in the source-language dropdown is
 * clicked, the window switches language, updates its badges, and then either renders a cached
 * result or starts a new streaming request, with service handlers attached only while that request
 * runs. AnalysisDoneState runs once streaming ends: it stamps latency, sets the final text, caches
 * the result and saves it to the database. The error action button either runs a one-shot pending
 * action or opens a URL, adding query parameters to auth links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.System;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Syviria.Database;
using Messages;
using App.Messages;

namespace Syviria {

    public sealed partial class StreamingWindow : Microsoft.UI.Xaml.Window
    {
        /// <summary>
        /// Title display mode for the Arabic split badge; when the language changes away from
        /// Arabic script, any mode other than Normal causes _originalArabicText to be written back
        /// into the title.
        /// </summary>
        private enum ArabicSplitMode
        {
            Normal,
            Contextual,
            Isolated
        }

        /// <summary>
        /// Shape matches the Win32 low-level keyboard hook callback: hook code plus pointer-sized
        /// wParam and lParam, returning a pointer-sized result.
        /// </summary>
        private delegate nint LowLevelKeyboardProc(int nCode, nint wParam, nint lParam);

        private delegate nint LowLevelMouseProc(int nCode, nint wParam, nint lParam);

        /// <summary>
        /// Mirrors the Win32 MSLLHOOKSTRUCT that a low-level mouse hook's lParam points to, so
        /// field order and types must stay as declared for marshaling to line up.
        /// </summary>
        private struct MSLLHOOKSTRUCT
        {
            public POINT pt;
            public uint mouseData;
            public uint flags;
            public uint time;
            public nint dwExtraInfo;
        }

        /// <summary>
        /// One recorded mouse message: the message code, screen position, hook flags and a tick
        /// value.
        /// </summary>
        private struct MouseTrailEntry
        {
            public int Msg;
            public int X;
            public int Y;
            public uint Flags;
            public int Tick;
        }

        /// <summary>
        /// Mirrors the Win32 POINT layout; two 32-bit ints in X, Y order.
        /// </summary>
        private struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Mirrors the Win32 RECT layout; field order Left, Top, Right, Bottom must be kept for
        /// interop.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Captures one language for a per-button click handler and reaches the selection list
        /// through ParentState.Parent.
        /// </summary>
        private sealed class LanguageSelectHandler
        {
            public LanguageIdentifier capturedLang;
            public StreamingWindow.LanguageRemoveHandler ParentState;

            internal void MoveLanguageToTop(object s, RoutedEventArgs e)
            {
                // Removing before inserting at index 0 moves the language to the front instead of
                // listing it twice; SaveAndRefresh then persists and redraws.
                ParentState.Parent.selected.Remove(this.capturedLang);
                ParentState.Parent.selected.Insert(0, this.capturedLang);
                ParentState.Parent.SaveAndRefresh();
            }
        }

        private sealed class LanguageFilterClosure
        {
            public string query;
            public StreamingWindow.LanguageSelector ParentPicker;

            /// <summary>
            /// Case-insensitive ordinal substring match, so "span" matches "Spanish", and an empty
            /// query matches every name.
            /// </summary>
            internal bool MatchesQuery(LanguageEntry<LanguageIdentifier, string, int> l)
            {
                return l.Name.Contains(this.query, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class LanguageChooseClosure
        {
            public LanguageIdentifier capturedId;
            public Image capturedIcon;
            public StreamingWindow.LanguageFilterClosure ParentFilter;

            /// <summary>
            /// Adds the captured language only when absent, so the selection never holds
            /// duplicates, then marks the item checked, stores the selection in preferences and
            /// redraws the selected section.
            /// </summary>
            internal void OnLanguageChosen(object s, RoutedEventArgs e)
            {
                if (!this.ParentFilter.ParentPicker.selected.Contains(capturedId))
                {
                    this.ParentFilter.ParentPicker.selected.Add(capturedId);
                }
                this.capturedIcon.Source = new SvgImageSource(new Uri("ms-appx:///Assets/icons/material/check_grey.svg"));
                PreferencesManager.Shared.SelectedResponseLanguages = this.ParentFilter.ParentPicker.selected.ToList();
                this.ParentFilter.ParentPicker.RefreshSelectedSection();
            }
        }

        /// <summary>
        /// State shared by the source-language flyout: the full language list, the panel the
        /// buttons go into, the search box, and the window whose source language is changed.
        /// </summary>
        private sealed class LanguageDropdownController
        {
            public StackPanel listPanel;
            public List<LanguageEntry<LanguageIdentifier, string, int>> allLanguages;
            public StreamingWindow Owner;
            public Flyout flyout;
            public TextBox searchBox;
            public RoutedEventHandler ItemClickHandler;

            /// <summary>
            /// Rebuilds the button list for a query: a null or empty query shows allLanguages in
            /// its given order, otherwise only matching names are shown, sorted by name; for
            /// example "ar" keeps both "Arabic" and "Bulgarian".
            /// </summary>
            internal void PopulateLanguageList(string query)
            {
                StreamingWindow.SearchLanguageClosure search = new StreamingWindow.SearchLanguageClosure();
                search.query = query;
                // Clearing first means the panel shows only buttons for the current query, not
                // those from earlier keystrokes.
                this.listPanel.Children.Clear();
                var filtered = string.IsNullOrEmpty(search.query) ? allLanguages :
                    allLanguages.Where(search.MatchesSearch).OrderBy(l => l.Name).ToList();
                foreach (var lang in filtered)
                {
                    // The current source language is shown semibold with a trailing check mark so
                    // the user can see what is active.
                    bool isCurrent = lang.Id == this.Owner._currentSourceLanguage;
                    string displayName = isCurrent ? lang.Name + "   ✓" : lang.Name;

                    // Tag carries the language id that OnLanguageButtonClick reads back, so the
                    // displayed text never needs parsing.
                    var btn = new Button
                    {
                        Content = new TextBlock { Text = displayName, FontSize = 14, FontWeight = isCurrent ? FontWeights.SemiBold : FontWeights.Normal },
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Left,
                        Padding = new Thickness(16, 6, 16, 6),
                        Background = new SolidColorBrush(Colors.Transparent),
                        BorderBrush = new SolidColorBrush(Colors.Transparent),
                        Tag = lang.Id
                    };
                    // The handler delegate is created on first use and the same instance is
                    // attached to every button.
                    btn.Click += ItemClickHandler ?? (ItemClickHandler = new RoutedEventHandler(OnLanguageButtonClick));

                    listPanel.Children.Add(btn);
                }
            }

            /// <summary>
            /// Switches the window's source language and then either shows a cached analysis or
            /// streams a new one; the flyout is hidden first whatever is clicked.
            /// </summary>
            internal async void OnLanguageButtonClick(object s, RoutedEventArgs args)
            {
                this.flyout.Hide();

                if (s is Button btn && btn.Tag is LanguageIdentifier selectedId)
                {
                    // Choosing the language already in use does nothing more, so no request is
                    // sent again.
                    if (selectedId == this.Owner._currentSourceLanguage)
                        return;

                    this.Owner._currentSourceLanguage = selectedId;
                    this.Owner.UpdatePreferredScriptLanguage(selectedId);

                    // Get current source text
                    if (StreamingWindow.IsChineseLanguage(selectedId))
                    {
                        // Chinese → derive from unprocessed source
                        Owner._currentProcessedRequestText = StreamingWindow.ProcessText(this.Owner._currentUnprocessedRequestText);
                    }
                    else
                    {
                        // Other languages use the raw request text unchanged; only Chinese goes
                        // through ProcessText.
                        this.Owner._currentProcessedRequestText = this.Owner._currentUnprocessedRequestText;
                    }
                    // This text is both the cache key's text and the text sent in a new request,
                    // so both agree with what is shown.
                    string query = this.Owner._currentProcessedRequestText;

                    this.Owner._showingProcessedText = true;
                    this.Owner.PopulateSourceLanguageDropdown(this.Owner._languageOptions, selectedId);
                    this.Owner.UpdateChineseConversionBadge();

                    // Custom language logic: Arabic
                    if (StreamingWindow.IsArabicScriptLanguage(selectedId) && App.ContainsArabicCharacters(Owner.TitleTextBlock.Text))
                    {
                        // The original title is captured only on first activation, so moving
                        // between Arabic-script languages keeps the true original rather than text
                        // that has already been split.
                        if (!this.Owner._showArabicBadge)
                        {
                            Owner._showArabicBadge = true;
                            this.Owner._originalArabicText = this.Owner.TitleTextBlock.Text;
                        }
                        this.Owner.UpdateArabicSplitBadge();
                    }
                    else
                    {
                        if (this.Owner._showArabicBadge)
                        {
                            // The title is restored only if a split mode changed it and an
                            // original was saved; an empty saved value would otherwise wipe the
                            // title.
                            if (Owner._arabicSplitMode != ArabicSplitMode.Normal && !string.IsNullOrEmpty(Owner._originalArabicText))
                            {
                                this.Owner.TitleTextBlock.Text = this.Owner._originalArabicText;
                            }
                            // Resets all Arabic badge state together so the next Arabic selection
                            // starts in Normal mode with a fresh capture.
                            this.Owner._showArabicBadge = false;
                            this.Owner._arabicSplitMode = ArabicSplitMode.Normal;
                            this.Owner._originalArabicText = "";
                            this.Owner.ArabicSplitBadge.Visibility = Visibility.Collapsed;
                        }
                    }

                    // Furigana/Pinyin badge for source language
                    this.Owner.UpdateFuriganaDisplay();

                    // Cache check
                    LanguageIdentifier responseId = PreferencesManager.Shared.EnableMultilingualAnalysis ? Owner._currentResponseLanguage : PreferencesManager.Shared.AppLanguage != LanguageIdentifier.Unknown ? PreferencesManager.Shared.AppLanguage : LanguageIdentifier.English;
                    // The romanization fingerprint is part of the cache key, so changing
                    // romanization settings does not return a result built under the old settings.
                    this.Owner._requestRomanizationFingerprint = PreferencesManager.Shared.RomanizationDisabledFingerprint();
                    // The key is text, source language, response language and fingerprint;
                    // CompleteStreamAsync builds the same key with the same response-language
                    // fallback, so results stored there are found here.
                    AnalysisCacheKey cacheKey = new AnalysisCacheKey(query, selectedId, responseId, this.Owner._requestRomanizationFingerprint);
                    var cached = this.Owner._analysisCache.Get(cacheKey);
                    
                    // On a hit the cached text is rendered with no network request; touching the
                    // last-used timestamp is best effort, and any error is swallowed.
                    if (cached != null)
                    {
                        this.Owner.RenderCachedResult(cached.ResponseText);
                        try
                        {
                            // The database stores times as nanoseconds since the Unix epoch.
                            long now = AnalysisDatabase.ToEpochNanos(DateTime.UtcNow);
                            await Owner._database.Value.UpdateLastUsedTimestampAsync(cached.RequestId, now);
                            StreamingWindow.AnalysisSaved?.Invoke(this.Owner, EventArgs.Empty);
                        }
                        catch { }
                        return;
                    }
                    
                    // Miss
                    this.Owner.MarkdownText = string.Empty;
                    // On a miss every piece of streaming and typewriter state is cleared before
                    // the animations start, so no text or completion flags carry over from the
                    // last response.
                    this.Owner.MarkdownBlock.Text = string.Empty;
                    this.Owner._displayedText = "";
                    this.Owner._responseBuffer = "";
                    this.Owner._lastKnownResponseLength = 0;
                    this.Owner._typewriterComplete = false;
                    this.Owner._streamingComplete = false;
                    this.Owner._hasReceivedFirstToken = false;
                    this.Owner.StartLogoLoadingAnimation();
                    this.Owner.StartTypewriterEffect();
                    
                    // Handlers are attached before the request so the earliest tokens are not
                    // missed; the finally block detaches them even when the request throws.
                    this.Owner._analysisService.OnTextUpdate += new Action<string>(this.Owner.HandleTextUpdate);
                    this.Owner._analysisService.OnMetadataReceived += new Action<Envelope2>(this.Owner.HandleMetadataReceived);
                    this.Owner._analysisService.OnOcrReceived += new Action<Envelope4>(this.Owner.HandleOcrReceived);
                    this.Owner._analysisService.OnError += new Action<string, string, Metadata2>(this.Owner.HandleAnalysisError);
                    this.Owner._analysisService.OnDone += new Action<string, Envelope2?>(this.Owner.HandleAnalysisDone);
                    try
                    {
                        // A response-language override is passed only in multilingual mode;
                        // otherwise null is sent, while the cache key still uses the
                        // app-language-or-English fallback.
                        LanguageIdentifier? responseLanguageOverride = PreferencesManager.Shared.EnableMultilingualAnalysis ? Owner._currentResponseLanguage : null;
                        await Owner._analysisService.RequestAnalysisAsync(
                            query, this.Owner._activationMethod, selectedId, false, null, responseLanguageOverride);
                    }
                    finally
                    {
                        // Removing a new delegate works because delegates compare equal when their
                        // target and method match, so this detaches the handler added above.
                        this.Owner._analysisService.OnTextUpdate -= new Action<string>(this.Owner.HandleTextUpdate);
                        this.Owner._analysisService.OnMetadataReceived -= new Action<Envelope2>(this.Owner.HandleMetadataReceived);
                        this.Owner._analysisService.OnOcrReceived -= new Action<Envelope4>(this.Owner.HandleOcrReceived);
                        this.Owner._analysisService.OnError -= new Action<string, string, Metadata2>(this.Owner.HandleAnalysisError);
                        this.Owner._analysisService.OnDone -= new Action<string, Envelope2?>(this.Owner.HandleAnalysisDone);
                    }
                }
            }

            internal void OnSearchTextChanged(object s, TextChangedEventArgs args)
            {
                // Each text change rebuilds the list from the full language set, so deleting
                // characters widens the results again.
                this.PopulateLanguageList(this.searchBox.Text);
            }

            internal void FocusSearchBox(object s, RoutedEventArgs args)
            {
                // Moves keyboard focus into the search box so typing filters at once.
                this.searchBox.Focus(FocusState.Programmatic);
            }
        }

        private sealed class SearchLanguageClosure
        {
            public string query;

            /// <summary>
            /// Same case-insensitive substring test as LanguageFilterClosure, used by
            /// PopulateLanguageList.
            /// </summary>
            internal bool MatchesSearch(LanguageEntry<LanguageIdentifier, string, int> l)
            {
                return l.Name.Contains(this.query, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Carries the window, the final text and the metadata from a finished stream into
        /// CompleteStreamAsync.
        /// </summary>
        private sealed class AnalysisDoneState
        {
            public StreamingWindow Window;
            public string finalText;
            public Envelope2 metadata;
            public Action<PopoverInteraction> LatencyStamp;

            /// <summary>
            /// Runs in order: mark streaming done, stamp latency, apply final text, cache, save to
            /// the database, then finalize latency, so the last latency stamp covers the database
            /// write.
            /// </summary>
            internal async void CompleteStreamAsync()
            {
                // Set first so that anything watching for completion during the awaits below
                // already sees the stream as done.
                this.Window._streamingComplete = true;

                // TTFT + E2E finalization
                if (this.Window._latencyRequestId != null)
                {
                    // The network-done time is stamped only when the service recorded one.
                    if (this.Window._analysisService.NetworkResponseDoneAt.HasValue)
                    {
                        App.StampClientLatencyAt(this.Window._latencyRequestId, this.Window._analysisService.NetworkResponseDoneAt.Value,
                            (lat, ms) => lat.SessionId = ms);
                    }
                    // The StampStreamStats delegate is created once and reused for later
                    // completions.
                    App.SetClientLatencyField(this.Window._latencyRequestId, LatencyStamp ?? (LatencyStamp = new Action<PopoverInteraction>(StampStreamStats)));
                    App.StampClientLatency(this.Window._latencyRequestId, (lat, ms) => lat.LastInteractionMs = ms);
                }

                // Ensure final text is set (in case StreamComplete had additional text)
                if (!string.IsNullOrEmpty(finalText))
                {
                    // A non-empty finalText replaces whatever was built from streamed tokens; an
                    // empty one leaves the streamed text as it is.
                    this.Window.MarkdownText = this.finalText;
                    this.Window.HandleNewText(this.Window.MarkdownText);
                }
                
                // Cache the result for future use
                if (!string.IsNullOrEmpty(this.Window.MarkdownText) && !string.IsNullOrEmpty(this.Window._originalRequestText) && this.Window._originalRequestText.Length <= 1000)
                {
                    // Caching needs a non-empty response and a non-empty original of at most 1000
                    // characters, so a 1001-character request is never cached; the response
                    // language falls back from app language to English exactly as in the lookup.
                    LanguageIdentifier capturedResponseLang = PreferencesManager.Shared.EnableMultilingualAnalysis ? this.Window._currentResponseLanguage : PreferencesManager.Shared.AppLanguage != LanguageIdentifier.Unknown ? PreferencesManager.Shared.AppLanguage : LanguageIdentifier.English;
                    // Built from the processed text and current source language, matching the key
                    // OnLanguageButtonClick looks up.
                    AnalysisCacheKey cacheKey = new AnalysisCacheKey(this.Window._currentProcessedRequestText, this.Window._currentSourceLanguage, capturedResponseLang, this.Window._requestRomanizationFingerprint);
                    // Metadata's language override takes precedence over header-detected language
                    LanguageIdentifier cachedDetectedLang = this.metadata?.Kind ?? this.Window._detectedLanguageId;
                    // With no metadata the cached source is Unknown.
                    LanguageIdentifier cachedSource = this.metadata?.Priority ?? LanguageIdentifier.Unknown;
                    var cachedResult = new CachedAnalysisResult(
                        this.Window.MarkdownText,
                        this.Window._originalRequestText,
                        cachedDetectedLang,
                        new List<LanguageIdentifier>(this.Window._languageOptions),
                        cachedSource,
                        DateTime.UtcNow,
                        $"{this.Window._analysisService.LastRequestId}"
                    );
                    // Stores the entry, with a copy of the language options, under the key built
                    // above.
                    this.Window._analysisCache.Set(cacheKey, cachedResult);
                }
                
                // Save analysis to DB (for My Analyses) - errors are non-fatal
                try
                {
                    // Metadata's language override takes precedence over header-detected language
                    LanguageIdentifier detectedLangId = this.metadata?.Kind ?? this.Window._detectedLanguageId;
                    // The save is skipped only when both the detected and the chosen source
                    // language are Unknown.
                    if (detectedLangId != LanguageIdentifier.Unknown || this.Window._currentSourceLanguage != LanguageIdentifier.Unknown)
                    {
                        // Falls back to the literal "Unknown" when metadata is missing.
                        string languageName = this.metadata?.Name ?? "Unknown";
                        
                        int wordsAnalyzed = AnalysisDatabase.CountWordsAnalyzed(Window._originalRequestText, Window.MarkdownText);
                        int learningTimeSeconds = AnalysisDatabase.LearningTimeSeconds(wordsAnalyzed);
                        long serverTimestamp = Window._analysisService.ServerTimestampNanos;
                        // A positive server timestamp is preferred; zero or less falls back to the
                        // local clock in epoch nanoseconds.
                        long timestampForSave = serverTimestamp > 0 ? serverTimestamp : AnalysisDatabase.ToEpochNanos(DateTime.UtcNow);
                        
                        // The script argument is metadata.Status when known, else the first known
                        // entry in Labels, else Unknown; with null metadata it is Unknown.
                        await Window._database.Value.SaveAnalysisAsync(
                            Window._originalRequestText,
                            Window.MarkdownText,
                            timestampForSave,
                            languageName,
                            AnalysisDatabase.GenerateSearchText(Window._originalRequestText),
                            wordsAnalyzed,
                            learningTimeSeconds,
                            (int)detectedLangId,
                            Window._analysisService.LastRequestId ?? "",
                            (int)Window._currentSourceLanguage,
                            (int)Window._currentResponseLanguage,
                            detectedLangId == LanguageIdentifier.Unknown,
                            (int)(metadata?.Status != null && metadata.Status != ScriptIdentifier.Unknown ? metadata.Status : (metadata?.Labels.FirstOrDefault(s => s != ScriptIdentifier.Unknown) ?? ScriptIdentifier.Unknown)),
                            PreferencesManager.Shared.MostRecentUserUuid ?? "",
                            (int)PreferencesManager.Shared.AppLanguage
                        );
                        // Counted only after the save call returns, so a failed save does not
                        // increment it.
                        HeartbeatManager.Shared.IncrementAnalyses();
                       
                       // Derives the script in the same order as the save above: Status first,
                       // then the first known label.
                       ScriptIdentifier scriptRid = metadata?.Status ?? ScriptIdentifier.Unknown;
                       if (scriptRid == ScriptIdentifier.Unknown && metadata?.Labels.Count > 0)
                       {
                           scriptRid = metadata.Labels.FirstOrDefault(s => s != ScriptIdentifier.Unknown);
                       }
                       // The event fires only for a known script other than Latin.
                       if (scriptRid != ScriptIdentifier.Unknown && scriptRid != ScriptIdentifier.Latin)
                       {
                           NonLatinScriptDetected?.Invoke(scriptRid);
                       }
                       // Raised only when the save path was taken; a skipped or failed save raises
                       // nothing.
                       AnalysisSaved?.Invoke(Window, EventArgs.Empty);
                    }
                }
                catch (Exception)
                {
                    // Non-fatal: stats save failure shouldn't block UI
                }

                // Client-side latency: DB write + E2E finalization
                if (this.Window._latencyRequestId != null)
                {
                    // Last stamp and finalize come after the database work, so the total duration
                    // includes it.
                    App.StampClientLatency(this.Window._latencyRequestId, (lat, ms) => lat.DurationMs = ms);
                    App.FinalizeClientLatency(this.Window._latencyRequestId);
                }
            }

            internal void StampStreamStats(PopoverInteraction lat)
            {
                // Records chunk count, total bytes and HTTP status in the Width, Height and
                // Attempts fields of the latency record.
                lat.Width = Window._analysisService.StreamChunkCount;
                lat.Height = Window._analysisService.TotalBytesReceived;
                lat.Attempts = Window._analysisService.HttpStatusCode;
            }
        }

        /// <summary>
        /// Handles clicks in priority order: a pending one-shot action first, then a locked URL
        /// button, then an ordinary URL.
        /// </summary>
        private async void ErrorActionButton_Click(object sender, RoutedEventArgs e)
        {
            if (_messageButtonAction != null)
            {
                // The action is cleared before the window hides and the action runs, so a second
                // click cannot run it again.
                Action action = _messageButtonAction;
                _messageButtonAction = null;
                HideWindow();
                action.Invoke();
                return;
            }

            if (_currentErrorUrlButton == null)
                return;

            // In the locked case the button's own URL is opened when present, otherwise a fixed
            // installer address, and the breadcrumb is the constant "appUpdateAvailable".
            if (_currentErrorUrlButton.IsLocked)
            {
                App.AppendAction(ActionType.UrlButtonPressed, 0L, "appUpdateAvailable");
                if (!string.IsNullOrEmpty(_currentErrorUrlButton.Owner))
                {
                    await Launcher.LaunchUriAsync(new Uri(_currentErrorUrlButton.Owner));
                }
                else
                {
                    await Launcher.LaunchUriAsync(new Uri(ServerAddress.For("https://downloads.syviria.example/Syviria.appinstaller")));
                }
                HideWindow();
                return;
            }

            // Web Auth: manual breadcrumb (auto-append would leak session id)
            if (!string.IsNullOrEmpty(_currentErrorUrlButton.Owner))
            {
                string syviriaUrl = _currentErrorUrlButton.Owner;
                // Everything before the first '?' is logged, so query values stay out of the
                // breadcrumb; for example "a/auth/b?s=1" logs "a/auth/b".
                string host = syviriaUrl.Split('?')[0]; // host-only for breadcrumb
                App.AppendAction(ActionType.UrlButtonPressed, 0L, host);

                // Web Auth: append the onboarding language when the link lacks one.
                if (syviriaUrl.Contains("/auth/") && !syviriaUrl.Contains("l="))
                {
                    var auth_language = PreferencesManager.Shared.LanguageSelectedInOnboarding;
                    if (auth_language != LanguageIdentifier.Unknown)
                    {
                        // Picks '&' when a query already exists and '?' otherwise; with language
                        // value 5, "a/auth/b" becomes "a/auth/b?l=5".
                        syviriaUrl = syviriaUrl + (syviriaUrl.Contains("?") ? "&" : "?") + $"l={(int)auth_language}";
                    }
                }

                // Web Auth: append hotkey query params.
                if (syviriaUrl.Contains("/auth/") && !syviriaUrl.Contains("hka="))
                {
                    var hotkeys = App.HotkeyQueryParams();
                    // The returned string is treated as starting with a one-character separator:
                    // it is appended as is after an existing query, or with its first character
                    // replaced by '?'.
                    syviriaUrl += syviriaUrl.Contains("?") ? hotkeys : "?" + hotkeys.Substring(1);
                }

                // Web Auth: append device profile query param.
                if (syviriaUrl.Contains("/auth/") && !syviriaUrl.Contains("d="))
                {
                    var device = OnboardingManager.AuthDeviceQueryParam();
                    // An empty device parameter is skipped, so no bare '?' is appended.
                    if (device.Length > 0)
                    {
                        syviriaUrl += syviriaUrl.Contains("?") ? device : "?" + device.Substring(1);
                    }
                }

                // The window hides only after the launch call returns.
                await Launcher.LaunchUriAsync(new Uri(syviriaUrl));
                HideWindow();
            }
        }
    }
}
