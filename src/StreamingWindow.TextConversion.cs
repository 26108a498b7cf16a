/*
 * Drives the script-related display modes of the streaming analysis window and the logo menu that
 * switches them. The Arabic split cycle rewrites the title between contextual letters with
 * joiners, isolated letters and the original text, while a badge shows the source language's
 * native name in the same mode. Logo-menu items and badge clicks log an action through
 * App.AppendAction, flip a preference in PreferencesManager.Shared, and then rerun analysis. Each
 * rerun first tries the analysis cache, keyed by text, source language, response language and
 * romanization fingerprint; on a miss it resets the streaming fields and subscribes to the
 * analysis service's events only while the request runs. For Chinese conversion the window keeps
 * an unprocessed request text and a processed form, and _showingProcessedText picks which one is
 * titled and analyzed, after which the conversion badge and furigana title are recomputed from
 * those fields.
 */
using Messages;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Threading.Tasks;
using Syviria.Database;

namespace Syviria
{
    public sealed partial class StreamingWindow : Window
    {
        /// <summary>
        /// Moves the title through three modes in a fixed cycle, Contextual → Isolated → Normal →
        /// Contextual, always working from _originalArabicText rather than from the current title,
        /// so repeated splitting never splits already split text. The first call enters Contextual
        /// directly and turns the badge on. This method never turns it off again.
        /// </summary>
        private void HandleArabicSplitCycle()
        {
            // The badge flag doubles as "cycle has started": until it is set, _arabicSplitMode is
            // not trusted and the title is taken as the source text.
            if (_showArabicBadge is false)
            {
                // Initial state: contextual forms joined with connectors
                _originalArabicText = TitleTextBlock.Text;
                // Setting the flag before UpdateArabicSplitBadge runs is required, because that
                // method collapses the badge whenever the flag is false.
                _showArabicBadge = true;
                _arabicSplitMode = ArabicSplitMode.Contextual;
                // The contextual form keeps all diacritics and joins letters with a visible space
                // separator; the second tuple element is discarded.
                var (contextualWithConnectors, _) = ArabicSplitter.SplitWithContextualFormsUsingJoiners(
                    text: _originalArabicText,
                    diacriticHandling: ArabicSplitter.DiacriticHandling.KeepAll,
                    removeNo2Tatwil: true,
                    removeExtendEnhancer: true,
                    treatDigitsAsLetters: false,
                    separator: ArabicSplitter.Separator.Visible(' '));
                // Early return skips the switch below, so the first click lands on Contextual
                // rather than advancing past it.
                TitleTextBlock.Text = CleanSplitResult(contextualWithConnectors);
                UpdateArabicSplitBadge();
                return;
            }

            switch (_arabicSplitMode)
            {
                // Isolated mode drops vowel marks but keeps consonant marks, unlike Contextual,
                // which keeps every diacritic.
                case ArabicSplitMode.Contextual:
                    // Transition to isolated letter forms
                    var isolated = ArabicSplitter.SplitLetters(
                        text: _originalArabicText,
                        diacriticHandling: ArabicSplitter.DiacriticHandling.RemoveVowelsKeepConsonantMarks,
                        removeNo2Tatwil: true,
                        removeExtendEnhancer: true,
                        treatDigitsAsLetters: false);
                    TitleTextBlock.Text = AddSpacesBetweenArabicCharacters(isolated);
                    _arabicSplitMode = ArabicSplitMode.Isolated;
                    break;

                // Normal restores the saved text unchanged, so no splitter call is needed.
                case ArabicSplitMode.Isolated:
                    // Transition back to normal
                    TitleTextBlock.Text = _originalArabicText;
                    _arabicSplitMode = ArabicSplitMode.Normal;
                    break;

                // Same splitter call and options as the first-entry branch, so re-entering
                // Contextual from Normal gives the same title as the first click.
                case ArabicSplitMode.Normal:
                    // Transition to contextual forms joined with connectors
                    var (contextual, _) = ArabicSplitter.SplitWithContextualFormsUsingJoiners(
                        text: _originalArabicText,
                        diacriticHandling: ArabicSplitter.DiacriticHandling.KeepAll,
                        removeNo2Tatwil: true,
                        removeExtendEnhancer: true,
                        treatDigitsAsLetters: false,
                        separator: ArabicSplitter.Separator.Visible(' '));
                    TitleTextBlock.Text = CleanSplitResult(contextual);
                    _arabicSplitMode = ArabicSplitMode.Contextual;
                    break;
            }

            // Refreshes the badge after every mode change so its native-name sample always matches
            // the title's mode.
            UpdateArabicSplitBadge();
        }

        // ----- Arabic script helpers -----

        private static string GetArabicScriptNativeName(LanguageIdentifier lang)
        {
            // Any language not listed, including non-Arabic-script ones, falls back to the Arabic
            // entry, so the badge always has a name to split.
            return lang switch
            {
                LanguageIdentifier.Arabic => "عربية",
                LanguageIdentifier.Persian => "فارسی",
                LanguageIdentifier.Urdu => "اردو",
                LanguageIdentifier.Sindhi => "سنڌي",
                LanguageIdentifier.Pashto => "پښتو",
                LanguageIdentifier.Uyghur => "ئۇيغۇرچه",
                LanguageIdentifier.Balochi => "بلوچی",
                LanguageIdentifier.Kashmiri => "کٲشُر",
                LanguageIdentifier.Saraiki => "سرائیکی",
                LanguageIdentifier.Kurdish => "کوردی",
                _ => "عربية"
            };
        }

        // ----- Bottom bar / badges -----

        private void UpdateBottomMessage(ActivationMethod activation)
        {
            // Each activation method maps to a localized close-hint with an English fallback, and
            // the result passes through App.SubstituteHotkeyLabels; any other activation yields an
            // empty message.
            BottomMessageText.Text = App.SubstituteHotkeyLabels(activation switch
            {
                ActivationMethod.AnalyzeSelectedText => LocalizationManager.Shared.Loc(MessageKey.AnalyzeSelectedTextBottomMessageWindowsOrLinux, "Press Alt + ' to close"),
                ActivationMethod.AnalyzeCapturedText => LocalizationManager.Shared.Loc(MessageKey.AnalyzeCapturedTextBottomMessageWindowsOrLinux, "Press Alt + ; to close"),
                ActivationMethod.AnalyzePreset or ActivationMethod.AnalyzePresetResume => LocalizationManager.Shared.Loc(MessageKey.AnalyzePresetBottomMessageWindowsOrLinux, "Press Alt + . to close and resume video"),
                _ => ""
            });
        }

        /// <summary>
        /// Renders the language's native name in the same split mode as the title so the badge
        /// previews what the cycle is doing; Normal and any unlisted mode show the name unchanged.
        /// </summary>
        private void UpdateArabicSplitBadge()
        {
            if (_showArabicBadge)
            {
                string badgeText;
                // The badge follows _currentSourceLanguage, not the text itself, so its sample
                // script comes from the detected language.
                var lang = _currentSourceLanguage;
                string nativeName = GetArabicScriptNativeName(lang);
                switch (_arabicSplitMode)
                {
                    // Uses the exact splitter options of HandleArabicSplitCycle's Contextual
                    // branch, keeping the badge and title consistent.
                    case ArabicSplitMode.Contextual:
                        var (contextualWithConnectors, _) = ArabicSplitter.SplitWithContextualFormsUsingJoiners(
                            text: nativeName,
                            diacriticHandling: ArabicSplitter.DiacriticHandling.KeepAll,
                            removeNo2Tatwil: true,
                            removeExtendEnhancer: true,
                            treatDigitsAsLetters: false,
                            separator: ArabicSplitter.Separator.Visible(' '));
                        badgeText = CleanSplitResult(contextualWithConnectors);
                        break;
                    // Mirrors the Isolated branch of the cycle: vowels removed, consonant marks
                    // kept, then spaced.
                    case ArabicSplitMode.Isolated:
                        var isolated = ArabicSplitter.SplitLetters(
                            text: nativeName,
                            diacriticHandling: ArabicSplitter.DiacriticHandling.RemoveVowelsKeepConsonantMarks,
                            removeNo2Tatwil: true,
                            removeExtendEnhancer: true,
                            treatDigitsAsLetters: false);
                        badgeText = AddSpacesBetweenArabicCharacters(isolated);
                        break;
                    default:
                        badgeText = nativeName;
                        break;
                }

                // The text is set before the badge is made visible so it never appears with stale
                // content.
                ArabicSplitBadgeText.Text = badgeText;
                ArabicSplitBadge.Visibility = Visibility.Visible;
            }
            else
            {
                // Collapsed rather than hidden, so the badge takes no layout space before the
                // cycle starts.
                ArabicSplitBadge.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Clicking the badge logs the action and then advances the same cycle as the logo-menu
        /// split item.
        /// </summary>
        private void ArabicSplitBadge_Click(object sender, RoutedEventArgs e)
        {
            App.AppendAction(ActionType.ArabicSplitBadgeClicked, 0, null, null, default, null, null, default, null);
            HandleArabicSplitCycle();
        }

        // ----- Logo menu -----

        private void PopulateLogoMenu()
        {
            // Rebuilds the whole menu from scratch; labels and check marks reflect preference
            // values read at build time and are not updated by the click handlers.
            LogoMenuFlyout.Items.Clear();

            // Copy Analysis is always the first item and is added before any early return, so it
            // is present even on error or before onboarding.
            var copyAnalysisItem = new MenuFlyoutItem
            {
                Text = LocalizationManager.Shared.Loc(MessageKey.CopyAnalysis, "Copy Analysis"),
            };
            copyAnalysisItem.Click += (s, e) =>
            {
                App.AppendAction(ActionType.CopyAnalysisLogoBadge, 0, null, null, default, null, null, default, null);
                // Whitespace-only or empty analysis copies nothing and leaves the clipboard
                // untouched; otherwise the original request text and the analysis are combined by
                // FormatTextForCopy.
                if (!string.IsNullOrWhiteSpace(MarkdownText))
                {
                    var combinedContent = FormatTextForCopy(_originalRequestText, MarkdownText);
                    var dataPackage = new Windows.ApplicationModel.DataTransfer.DataPackage();
                    dataPackage.SetText(combinedContent);
                    Windows.ApplicationModel.DataTransfer.Clipboard.SetContent(dataPackage);
                }
            };
            LogoMenuFlyout.Items.Add(copyAnalysisItem);

            // When an error URL button is showing, the menu stops here and holds only the copy
            // item.
            if (_currentErrorUrlButton is not null)
            {
                return;
            }

            // Multilingual analysis toggle — between Copy Analysis and romanization
            if (!PreferencesManager.Shared.HasCompletedOnboarding)
            {
                // Until onboarding is complete the menu also stops after the copy item, hiding
                // every toggle and window item below.
                return;
            }

            // The check mark suffix shows the current state; this label is plain text and is not
            // localized.
            var multilingualItem = new MenuFlyoutItem
            {
                Text = PreferencesManager.Shared.EnableMultilingualAnalysis ? "Multilingual Analysis   ✓" : "Multilingual Analysis"
            };
            // The logged action is chosen from the state before the toggle, so turning on logs the
            // "turned on" action.
            multilingualItem.Click += (s, e) =>
            {
                App.AppendAction(
                    PreferencesManager.Shared.EnableMultilingualAnalysis ? ActionType.TurnedOffMultilingualAnalysisLogoBadge : ActionType.TurnedOnMultilingualAnalysisLogoBadge,
                    0, null, null, default, null, null, default, null);
                PreferencesManager.Shared.EnableMultilingualAnalysis = !PreferencesManager.Shared.EnableMultilingualAnalysis;
                UpdateResponseLanguageVisibility();

                // Only enabling resets the arrow-key hint flags, both persisted and per-session,
                // so the hint is shown again each time multilingual analysis is switched on.
                if (PreferencesManager.Shared.EnableMultilingualAnalysis)
                {
                    _showAccentOnResponseLanguage = true;
                    ApplyResponseLanguageAccent();
                    PreferencesManager.Shared.HasSeenLanguageArrowKeysHint = false;
                    PreferencesManager.Shared.HasCycledLanguageWithArrows = false;
                    _hasShownArrowKeysHintThisSession = false;
                    ShowMultilingualHint();
                }
            };
            LogoMenuFlyout.Items.Add(multilingualItem);

            // Config or its Kinds may be null; the checks below then skip the romanization and
            // romaji items.
            var supportedLanguages = ConfigManager.Shared.Config?.Kinds;

            // Japanese is excluded here because it gets its own romaji item further down, behind
            // the same Kinds check.
            if (supportedLanguages != null && _currentSourceLanguage != LanguageIdentifier.Japanese &&
                supportedLanguages.Contains(_currentSourceLanguage))
            {
                // Chinese and Cantonese variants choose Pinyin and Jyutping labels; any other
                // supported language gets the generic romanization label keys.
                bool isChinese = _currentSourceLanguage is LanguageIdentifier.Chinese or LanguageIdentifier.Mandarin
                    or LanguageIdentifier.SimplifiedChinese or LanguageIdentifier.TraditionalChinese;
                bool isCantonese = _currentSourceLanguage is LanguageIdentifier.Cantonese
                    or LanguageIdentifier.TraditionalCantonese or LanguageIdentifier.SimplifiedCantonese;
                MessageKey loctextOn;
                MessageKey loctextOff;
                string logoMenuTextOn;
                string logoMenuTextOff;
                if (isChinese)
                {
                    loctextOn = MessageKey.ShowPinyinEnabled;
                    loctextOff = MessageKey.ShowPinyinLabel;
                    logoMenuTextOn = "Show Pinyin   ✓";
                    logoMenuTextOff = "Show Pinyin";
                }
                else if (isCantonese)
                {
                    loctextOn = MessageKey.ShowJyutpingEnabled;
                    loctextOff = MessageKey.ShowJyutpingLabel;
                    logoMenuTextOn = "Show Jyutping   ✓";
                    logoMenuTextOff = "Show Jyutping";
                }
                else
                {
                    loctextOn = MessageKey.ShowArabicRomanizationEnabled;
                    loctextOff = MessageKey.ShowArabicRomanizationLabel;
                    logoMenuTextOn = "Show Romanization   ✓";
                    logoMenuTextOff = "Show Romanization";
                }

                // Capturing the language in a local makes the handler toggle the language the menu
                // was built for, even if _currentSourceLanguage changes before the click.
                var language = _currentSourceLanguage;
                var romanizationItem = new MenuFlyoutItem
                {
                    Text = PreferencesManager.Shared.IsRomanizationEnabled(language)
                        ? LocalizationManager.Shared.Loc(loctextOn, logoMenuTextOn)
                        : LocalizationManager.Shared.Loc(loctextOff, logoMenuTextOff)
                };
                romanizationItem.Click += (s, e) => ToggleRomanizationFromLogoMenu(language);
                LogoMenuFlyout.Items.Add(romanizationItem);
            }

            // Both conversion items are offered for any Chinese language; at most one shows a
            // check, because each handler turns the other preference off when enabling its own.
            if (IsChineseLanguage(_currentSourceLanguage))
            {
                var tradToSimpItem = new MenuFlyoutItem
                {
                    Text = PreferencesManager.Shared.ConvertTraditionalChineseToSimplified
                        ? "Traditional → Simplified   ✓"
                        : "Traditional → Simplified"
                };
                tradToSimpItem.Click += ChineseConversion_TradToSimp_Click;
                LogoMenuFlyout.Items.Add(tradToSimpItem);

                var simpToTradItem = new MenuFlyoutItem
                {
                    Text = PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional
                        ? "Simplified → Traditional   ✓"
                        : "Simplified → Traditional"
                };
                simpToTradItem.Click += ChineseConversion_SimpToTrad_Click;
                LogoMenuFlyout.Items.Add(simpToTradItem);
            }

            // Checks the saved original when a split has started, since the split title no longer
            // matches the source; _originalArabicText must be non-null here.
            if (App.ContainsArabicCharacters(_originalArabicText.Length > 0 ? _originalArabicText : TitleTextBlock.Text))
            {
                // The label names the language for the listed Arabic-script languages and falls
                // back to "Split Arabic Letters" for the rest.
                var menuText = _currentSourceLanguage switch
                {
                    LanguageIdentifier.Urdu => "Split Urdu Letters",
                    LanguageIdentifier.Persian => "Split Persian Letters",
                    LanguageIdentifier.Uyghur => "Split Uyghur Letters",
                    LanguageIdentifier.Sindhi => "Split Sindhi Letters",
                    LanguageIdentifier.Pashto => "Split Pashto Letters",
                    LanguageIdentifier.Balochi => "Split Balochi Letters",
                    LanguageIdentifier.Saraiki => "Split Saraiki Letters",
                    LanguageIdentifier.Kurdish => "Split Kurdish Letters",
                    _ => "Split Arabic Letters"
                };
                var splitArabicLettersItem = new MenuFlyoutItem { Text = menuText };
                // Behaves exactly like clicking the badge: logs the same action and advances the
                // split cycle.
                splitArabicLettersItem.Click += (s, e) =>
                {
                    App.AppendAction(ActionType.ArabicSplitBadgeClicked, 0, null, null, default, null, null, default, null);
                    HandleArabicSplitCycle();
                };
                LogoMenuFlyout.Items.Add(splitArabicLettersItem);
            }

            // Add furigana toggle for Japanese text
            if (_currentSourceLanguage == LanguageIdentifier.Japanese)
            {
                // Furigana is offered for any Japanese source; whether it actually shows is
                // decided by UpdateFuriganaDisplay.
                var furiganaItem = new MenuFlyoutItem
                {
                    Text = PreferencesManager.Shared.EnableFurigana
                        ? LocalizationManager.Shared.Loc(MessageKey.ShowFuriganaEnabled, "Show Furigana   ✓")
                        : LocalizationManager.Shared.Loc(MessageKey.ShowFuriganaMessage, "Show Furigana"),
                };
                furiganaItem.Click += (s, e) =>
                {
                    App.AppendAction(
                        PreferencesManager.Shared.EnableFurigana ? ActionType.TurnedOffShowFuriganaLogoBadge : ActionType.TurnedOnShowFuriganaLogoBadge,
                        0, null, null, default, null, null, default, null);
                    PreferencesManager.Shared.EnableFurigana = !PreferencesManager.Shared.EnableFurigana;
                    UpdateFuriganaDisplay();
                };
                LogoMenuFlyout.Items.Add(furiganaItem);

                // A null Kinds counts as not supported, so the romaji item is omitted.
                if (supportedLanguages?.Contains(LanguageIdentifier.Japanese) ?? false)
                {
                    var romajiItem = new MenuFlyoutItem
                    {
                        Text = PreferencesManager.Shared.IsRomanizationEnabled(LanguageIdentifier.Japanese)
                            ? LocalizationManager.Shared.Loc(MessageKey.ShowRomajiEnabled, "Show Romaji   ✓")
                            : LocalizationManager.Shared.Loc(MessageKey.ShowRomajiLabel, "Show Romaji")
                    };
                    romajiItem.Click += (s, e) => ToggleRomanizationFromLogoMenu(LanguageIdentifier.Japanese);
                    LogoMenuFlyout.Items.Add(romajiItem);
                }
            }

            // Feedback before History/Settings
            var feedbackItem = new MenuFlyoutItem
            {
                Text = LocalizationManager.Shared.Loc(MessageKey.SendFeedbackLabel, "Send Feedback")
            };
            // Feedback and Settings open the same window type with different page names.
            feedbackItem.Click += (s, e) =>
            {
                App.AppendAction(ActionType.SendFeedbackLogoBadge, 0, null, null, default, null, null, default, null);
                var feedbackWindow = new SettingsWindow("Feedback");
                feedbackWindow.Activate();
            };
            LogoMenuFlyout.Items.Add(feedbackItem);
            // The separator divides the text-related toggles from the window-opening items below
            // it.
            LogoMenuFlyout.Items.Add(new MenuFlyoutSeparator());

            // History
            var historyItem = new MenuFlyoutItem
            {
                Text = LocalizationManager.Shared.Loc(MessageKey.History, "History")
            };
            historyItem.Click += (s, e) =>
            {
                App.AppendAction(ActionType.OpenedHistoryLogoBadge, 0, null, null, default, null, null, default, null);
                var historyWindow = new HistoryWindow();
                historyWindow.Activate();
            };
            LogoMenuFlyout.Items.Add(historyItem);

            // Settings
            var settingsItem = new MenuFlyoutItem
            {
                Text = LocalizationManager.Shared.Loc(MessageKey.SettingsButtonText, "Settings")
            };
            settingsItem.Click += (s, e) =>
            {
                App.AppendAction(ActionType.OpenedSettingsLogoBadge, 0, null, null, default, null, null, default, null);
                SettingsWindow settingsWindow = new SettingsWindow("General");
                settingsWindow.Activate();
            };
            LogoMenuFlyout.Items.Add(settingsItem);

            // User Guide
            var guideItem = new MenuFlyoutItem
            {
                Text = LocalizationManager.Shared.Loc(MessageKey.AppGuide, "Syviria Guide")
            };
            guideItem.Click += (s, e) =>
            {
                App.AppendAction(ActionType.OpenedSyviriaGuideLogoBadge, 0, null, null, default, null, null, default, null);
                var guideWindow = new GuideWindow();
                guideWindow.Activate();
            };
            LogoMenuFlyout.Items.Add(guideItem);
        }

        // ----- Romanization toggle -----

        private async void ToggleRomanizationFromLogoMenu(LanguageIdentifier language)
        {
            // Logs with a "logo-button" source tag and the language, then stores the flipped value
            // before re-analysis so the new fingerprint is used in the cache key.
            var currentEnabled = PreferencesManager.Shared.IsRomanizationEnabled(language);
            App.AppendAction(
                currentEnabled ? ActionType.DisabledRomanizationForLanguage : ActionType.EnabledRomanizationForLanguage,
                0, "logo-button", null, language, null, null, default, null);
            PreferencesManager.Shared.SetRomanizationEnabled(!currentEnabled, language);

            // Uses the processed text only when it is being shown and is non-empty; otherwise the
            // unprocessed request text is analyzed.
            string textToAnalyze = _showingProcessedText && !string.IsNullOrEmpty(_currentProcessedRequestText)
                ? _currentProcessedRequestText
                : _currentUnprocessedRequestText;

            // With no request text yet, only the preference changes and nothing is re-analyzed.
            if (string.IsNullOrEmpty(textToAnalyze))
            {
                return;
            }

            await ReAnalyzeWithText(textToAnalyze);
        }

        // ----- Chinese conversion toggles (Traditional↔Simplified) -----

        private async void ChineseConversion_TradToSimp_Click(object sender, RoutedEventArgs e)
        {
            // Enabling this direction turns the opposite one off, keeping the two preferences
            // mutually exclusive.
            bool currentEnabled = PreferencesManager.Shared.ConvertTraditionalChineseToSimplified;
            App.AppendAction(
                currentEnabled ? ActionType.TurnedOffConvertTraditionalToSimplifiedLogoBadge : ActionType.TurnedOnConvertTraditionalToSimplifiedLogoBadge,
                0, null, null, default, null, null, default, null);
            PreferencesManager.Shared.ConvertTraditionalChineseToSimplified = !currentEnabled;
            // The processed view is forced on in both branches; when disabling,
            // ReAnalyzeWithUnprocessedText makes the processed text equal the unprocessed one, so
            // the flag then changes nothing visible.
            _showingProcessedText = true;
            if (PreferencesManager.Shared.ConvertTraditionalChineseToSimplified)
            {
                PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional = false;
                await ReAnalyzeWithProcessedText();
            }
            else
            {
                await ReAnalyzeWithUnprocessedText();
            }
            // The badge is recomputed only after the re-analysis call returns, because its
            // visibility depends on the processed text updated there.
            UpdateChineseConversionBadge();
        }

        /// <summary>
        /// Mirror of the Traditional-to-Simplified handler with the two preferences swapped.
        /// </summary>
        private async void ChineseConversion_SimpToTrad_Click(object sender, RoutedEventArgs e)
        {
            bool currentEnabled = PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional;
            App.AppendAction(
                currentEnabled ? ActionType.TurnedOffConvertSimplifiedToTraditionalLogoBadge : ActionType.TurnedOnConvertSimplifiedToTraditionalLogoBadge,
                0, null, null, default, null, null, default, null);
            PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional = !currentEnabled;
            _showingProcessedText = true;
            if (PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional)
            {
                PreferencesManager.Shared.ConvertTraditionalChineseToSimplified = false;
                await ReAnalyzeWithProcessedText();
            }
            else
            {
                await ReAnalyzeWithUnprocessedText();
            }
            UpdateChineseConversionBadge();
        }

        /// <summary>
        /// Recomputes the processed text from the unprocessed request with the current conversion
        /// preferences, shows it and re-analyzes it.
        /// </summary>
        private async Task ReAnalyzeWithProcessedText()
        {
            if (string.IsNullOrEmpty(_currentUnprocessedRequestText))
            {
                return;
            }

            // If processing yields the same text already stored, for example with no convertible
            // characters, the title and analysis are left as they are.
            string processedText = ProcessText(_currentUnprocessedRequestText);
            if (processedText == _currentProcessedRequestText)
            {
                return;
            }

            // The processed text is stored before re-analysis so the badge and later toggles
            // compare against the new value.
            _currentProcessedRequestText = processedText;
            TitleTextBlock.Text = processedText;
            UpdateFuriganaDisplay();

            await ReAnalyzeWithText(processedText);
        }

        /// <summary>
        /// Turns conversion off by making the processed text equal the unprocessed one; if they
        /// already match, nothing is re-analyzed.
        /// </summary>
        private async Task ReAnalyzeWithUnprocessedText()
        {
            if (string.IsNullOrEmpty(_currentUnprocessedRequestText) ||
                _currentUnprocessedRequestText == _currentProcessedRequestText)
            {
                return;
            }

            // After this assignment hasDifferentProcessedText in UpdateChineseConversionBadge is
            // false, so the badge collapses.
            _currentProcessedRequestText = _currentUnprocessedRequestText;
            TitleTextBlock.Text = _currentUnprocessedRequestText;
            UpdateFuriganaDisplay();

            await ReAnalyzeWithText(_currentUnprocessedRequestText);
        }

        /// <summary>
        /// Either renders a cached analysis or starts a streaming request for the given text.
        /// </summary>
        private async Task ReAnalyzeWithText(string text)
        {
            // The cache key uses a concrete response language: the chosen one in multilingual
            // mode, otherwise the app language, or English when that is Unknown. The service
            // itself gets null outside multilingual mode.
            var responseLanguage = PreferencesManager.Shared.EnableMultilingualAnalysis
                ? _currentResponseLanguage
                : PreferencesManager.Shared.AppLanguage != LanguageIdentifier.Unknown
                    ? PreferencesManager.Shared.AppLanguage
                    : LanguageIdentifier.English;

            // The fingerprint is stored in the field as well as the key, so it reflects the
            // romanization preferences at the time of this request.
            _requestRomanizationFingerprint = PreferencesManager.Shared.RomanizationDisabledFingerprint();
            var romanizationDisabledFingerprint = _requestRomanizationFingerprint;
            var cacheKey = new AnalysisCacheKey(text, _currentSourceLanguage, responseLanguage, romanizationDisabledFingerprint);

            // On a cache hit the result is shown immediately and the stored row's last-used time
            // is set to the current UTC time in epoch nanoseconds; database errors are swallowed
            // so they cannot affect the displayed result.
            if (_analysisCache.Get(cacheKey) is { } cachedResult)
            {
                RenderCachedResult(cachedResult.ResponseText);
                try
                {
                    var currentTimestamp = AnalysisDatabase.ToEpochNanos(DateTime.UtcNow);
                    await _database.Value.UpdateLastUsedTimestampAsync(cachedResult.RequestId, currentTimestamp);
                    AnalysisSaved?.Invoke(this, EventArgs.Empty);
                }
                catch { }
                return;
            }

            // Clearing every streaming field before subscribing ensures the first new token starts
            // a fresh display instead of appending to the previous analysis.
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

            // Handlers are attached only for this request and removed in finally, so repeated
            // re-analyses do not stack subscriptions and handle each event more than once.
            _analysisService.OnTextUpdate += HandleTextUpdate;
            _analysisService.OnMetadataReceived += HandleMetadataReceived;
            _analysisService.OnOcrReceived += HandleOcrReceived;
            _analysisService.OnError += HandleAnalysisError;
            _analysisService.OnDone += HandleAnalysisDone;

            try
            {
                await _analysisService.RequestAnalysisAsync(
                    capturedText: text,
                    activationMethod: _activationMethod,
                    captureMethod: _currentSourceLanguage,
                    isFromRetry: false,
                    triggeringProcess: null,
                    responseLanguage: PreferencesManager.Shared.EnableMultilingualAnalysis ? _currentResponseLanguage : null);
            }
            finally
            {
                // Runs even when the request throws, keeping each subscription paired with exactly
                // one removal.
                _analysisService.OnTextUpdate -= HandleTextUpdate;
                _analysisService.OnMetadataReceived -= HandleMetadataReceived;
                _analysisService.OnOcrReceived -= HandleOcrReceived;
                _analysisService.OnError -= HandleAnalysisError;
                _analysisService.OnDone -= HandleAnalysisDone;
            }
        }

        /// <summary>
        /// Shows the conversion badge only when a conversion preference is on, the source is
        /// Chinese, and the processed text differs from a non-empty unprocessed text.
        /// </summary>
        private void UpdateChineseConversionBadge()
        {
            bool isChineseConversionEnabled = PreferencesManager.Shared.ConvertTraditionalChineseToSimplified ||
                                              PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional;
            bool isChineseLang = IsChineseLanguage(_currentSourceLanguage);
            bool hasDifferentProcessedText = !string.IsNullOrEmpty(_currentUnprocessedRequestText) &&
                                              _currentProcessedRequestText != _currentUnprocessedRequestText;

            if (isChineseConversionEnabled && isChineseLang && hasDifferentProcessedText)
            {
                // The two characters swap sides with the conversion direction, so the left one
                // stands for the source form and the right one for the result.
                if (PreferencesManager.Shared.ConvertTraditionalChineseToSimplified)
                {
                    ConversionBadgeLeft.Text = "\u5b78";
                    ConversionBadgeRight.Text = "学";
                }
                else
                {
                    ConversionBadgeLeft.Text = "学";
                    ConversionBadgeRight.Text = "\u5b78";
                }

                // When the processed text is showing, both characters use the theme's primary text
                // brush and the arrow uses ARGB (255, 74, 158, 234); otherwise all three use grey
                // (255, 128, 128, 128).
                var accentBrush = (SolidColorBrush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorPrimaryBrush"];
                var secondaryBrush = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 128, 128, 128));
                var whiteBrush = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 74, 158, 234));
                var blueBrush = secondaryBrush;

                ConversionBadgeLeft.Foreground = _showingProcessedText ? accentBrush : secondaryBrush;
                ConversionBadgeArrow.Foreground = _showingProcessedText ? whiteBrush : blueBrush;
                ConversionBadgeRight.Foreground = _showingProcessedText ? accentBrush : secondaryBrush;

                ChineseConversionBadge.Visibility = Visibility.Visible;
            }
            else
            {
                ChineseConversionBadge.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Switches between the processed and unprocessed texts and re-analyzes whichever is now
        /// shown, using the same cache-then-stream path as ReAnalyzeWithText.
        /// </summary>
        private async void ChineseConversionBadge_Click(object sender, RoutedEventArgs e)
        {
            App.AppendAction(ActionType.ChineseConversionBadgeClicked, 0, null, null, default, null, null, default, null);
            // The texts are assumed non-null here, which holds once the badge is visible because
            // it requires a non-empty unprocessed text.
            _showingProcessedText = !_showingProcessedText;
            string textToAnalyze;
            if (_showingProcessedText)
            {
                textToAnalyze = _currentProcessedRequestText!;
                TitleTextBlock.Text = _currentProcessedRequestText;
            }
            else
            {
                textToAnalyze = _currentUnprocessedRequestText!;
                TitleTextBlock.Text = _currentUnprocessedRequestText;
            }
            // Badge colors and furigana are refreshed before the request starts, so they update
            // immediately even if the analysis takes time.
            UpdateChineseConversionBadge();
            UpdateFuriganaDisplay();

            // Same response-language fallback as ReAnalyzeWithText; the cache key and the service
            // call must agree with it for cached results to match.
            var responseLanguage = PreferencesManager.Shared.EnableMultilingualAnalysis
                ? _currentResponseLanguage
                : PreferencesManager.Shared.AppLanguage != LanguageIdentifier.Unknown
                    ? PreferencesManager.Shared.AppLanguage
                    : LanguageIdentifier.English;

            _requestRomanizationFingerprint = PreferencesManager.Shared.RomanizationDisabledFingerprint();

            var cacheKey = new AnalysisCacheKey(textToAnalyze, _currentSourceLanguage, responseLanguage, _requestRomanizationFingerprint);

            // Cache hit: render at once, refresh the stored last-used time, and return without
            // starting a request.
            if (_analysisCache.Get(cacheKey) is { } cachedResult)
            {
                RenderCachedResult(cachedResult.ResponseText);
                try
                {
                    var currentTimestamp = AnalysisDatabase.ToEpochNanos(DateTime.UtcNow);
                    await _database.Value.UpdateLastUsedTimestampAsync(cachedResult.RequestId, currentTimestamp);
                    AnalysisSaved?.Invoke(this, EventArgs.Empty);
                }
                catch { }
                return;
            }

            // Cache miss: reset the streaming state so the new analysis is typed from an empty
            // display.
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

            // Subscriptions last only for this request and are removed in the finally block below.
            _analysisService.OnTextUpdate += HandleTextUpdate;
            _analysisService.OnMetadataReceived += HandleMetadataReceived;
            _analysisService.OnOcrReceived += HandleOcrReceived;
            _analysisService.OnError += HandleAnalysisError;
            _analysisService.OnDone += HandleAnalysisDone;

            try
            {
                await _analysisService.RequestAnalysisAsync(
                    capturedText: textToAnalyze,
                    activationMethod: _activationMethod,
                    captureMethod: _currentSourceLanguage,
                    isFromRetry: false,
                    triggeringProcess: null,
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

        /// <summary>
        /// Decides whether the title shows furigana; called after every title change in this file.
        /// </summary>
        private void UpdateFuriganaDisplay()
        {
            // Prefers the unprocessed request text, so furigana is computed from the original
            // request even when a converted form is titled.
            string textForFurigana = !string.IsNullOrEmpty(_currentUnprocessedRequestText)
                ? _currentUnprocessedRequestText
                : TitleTextBlock.Text;

            // All four conditions must hold: a Japanese source, at least one kanji, fewer than 42
            // characters, and the preference on. A 10-character title with kanji shows furigana,
            // while a 42-character one is hidden.
            if (_currentSourceLanguage == LanguageIdentifier.Japanese &&
                FuriganaKit.ContainsKanji(textForFurigana) && textForFurigana.Length < 42 &&
                PreferencesManager.Shared.EnableFurigana)
            {
                ShowFuriganaTitle(textForFurigana);
            }
            else
            {
                HideFuriganaTitle();
            }
        }
    }
}
