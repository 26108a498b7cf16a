/*
 * Builds the advanced settings page: localized static labels, a combobox of three languages whose
 * selection rebuilds a panel of per-language toggle rows, a preset manager button and a
 * multilingual analysis switch. Toggle handlers log an action through App.AppendAction and write
 * the new state to PreferencesManager.Shared. They all share the _isInitializing flag. It is true
 * during construction, and the Chinese conversion handlers set it briefly, so that IsOn changes
 * made in code are neither logged nor saved. Rows are created in code and appended to
 * LanguageOptionsPanel, so each language switch clears that panel and the stored toggle references
 * before building new rows.
 */
using Messages;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;

namespace Syviria;

/// <summary>
/// Advanced settings page for high-level preferences, primarily concerning analyses
/// </summary>
public sealed partial class AdvancedSettingsPage : Page
{
    #region Private Properties
    
    /// <summary>
    /// Holds the language of each combobox item, in the same order as the items, because both are
    /// filled together in PopulateLanguageSpecificDropdown.
    /// </summary>
    private readonly List<LanguageIdentifier> _langSpecificIds = new();
    /// <summary>
    /// Points to the furigana switch only while the Japanese rows are shown; it is set to null
    /// whenever the panel is rebuilt.
    /// </summary>
    private ToggleSwitch? _furiganaToggle;
    /// <summary>
    /// Stays true until the constructor finishes, so switches set from stored preferences during
    /// setup, such as MultilingualToggle in Localize, skip their handlers' logging and saving.
    /// </summary>
    private bool _isInitializing = true;
    
    // Chinese conversion toggles
    private ToggleSwitch? _traditionalToSimplifiedToggle;
    /// <summary>
    /// Both conversion switches are kept as fields so that each one's handler can turn the other
    /// off, because the two conversions are mutually exclusive.
    /// </summary>
    private ToggleSwitch? _simplifiedToTraditionalToggle;
    
    // Letter splitter
    private ToggleSwitch? _arabicLetterSplitterToggle;

    #endregion

    #region Initialization

    /// <summary>
    /// The order matters: InitializeComponent creates the named XAML elements that Localize and
    /// PopulateLanguageSpecificDropdown use, and _isInitializing is cleared only after both have
    /// run.
    /// </summary>
    public AdvancedSettingsPage()
    {
        this.InitializeComponent();
        // Takes the flow direction from the settings window, so the page lays out right-to-left
        // whenever that window does.
        FlowDirection = SettingsWindow.AppFlowDirection;
        Localize();
        PopulateLanguageSpecificDropdown();
        _isInitializing = false;
    }

    /// <summary>
    /// Localizes UI strings with app UI language.
    /// </summary>
    private void Localize()
    {
        var loc = LocalizationManager.Shared;
        
        PageTitle.Text = loc.Loc(MessageKey.AdvancedSettingsTitle, "Advanced");
        LangSpecificHeader.Text = loc.Loc(MessageKey.LanguageSpecificSettingsHeader, "Language-Specific Settings");
        LangSpecificDescription.Text = loc.Loc(MessageKey.LanguageSpecificSettingsDescription, "Configure options for specific languages");
        PresetHeader.Text = loc.Loc(MessageKey.PresetManagementHeader, "Preset Management");
        ManagePresetsButton.Content = loc.Loc(MessageKey.ManagePresetsButtonLabel, "Manage Presets");
        
        MultilingualHeader.Text = loc.Loc(MessageKey.MultilingualAnalysisHeader, "Multilingual Analysis");
        MultilingualToggleLabel.Text = loc.Loc(MessageKey.EnableMultilingualAnalysis, "Enable Multilingual Analysis");
        MultilingualDescription.Text = loc.Loc(MessageKey.MultilingualAnalysisDescription, 
            "Allows for changing the analysis to be in different languages. Useful for learners who know multiple languages.");
        // Runs while _isInitializing is still true, so MultilingualToggle_Toggled returns at once
        // instead of logging or showing the onboarding message.
        MultilingualToggle.IsOn = PreferencesManager.Shared.EnableMultilingualAnalysis;
    }

    /// <summary>
    /// Populates the language combobox with the static list of supported languages.
    /// </summary>
    private void PopulateLanguageSpecificDropdown()
    {
        var loc = LocalizationManager.Shared;
        var options = new[]
        {
            LanguageIdentifier.Japanese,
            LanguageIdentifier.Chinese,
            LanguageIdentifier.Arabic
        };

        // Both collections are cleared so that a second call rebuilds the list instead of adding
        // the three languages again, and the list stays aligned with the items.
        _langSpecificIds.Clear();
        LanguageSpecificComboBox.Items.Clear();

        foreach (var lang in options)
        {
            // Falls back to the enum name, for example "Arabic", when localization returns null or
            // an empty string.
            var title = loc.LocLanguage(lang, includeFlagImoji: false);
            if (string.IsNullOrEmpty(title)) title = lang.ToString();
            
            _langSpecificIds.Add(lang);
            // The Tag carries the enum value that LanguageSpecificComboBox_SelectionChanged reads
            // back to choose which rows to build.
            LanguageSpecificComboBox.Items.Add(new ComboBoxItem 
            { 
                Content = title, 
                Tag = lang 
            });
        }

        // Preselects Japanese, the first option, so that a language is selected when the page
        // opens.
        LanguageSpecificComboBox.SelectedIndex = 0;
    }

    #endregion

    /// <summary>
    /// Called when the language combobox is changed.
    /// Sets the appropriate options according to the selected language.
    /// </summary>
    private void LanguageSpecificComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // The pattern match skips a null selection, such as after the items are cleared, and any
        // item whose Tag is not a LanguageIdentifier.
        if (LanguageSpecificComboBox.SelectedItem is ComboBoxItem selectedItem && 
            selectedItem.Tag is LanguageIdentifier langId)
        {
            // Logs the chosen language before the option rows are rebuilt for it.
            App.AppendAction(ActionType.SelectedLanguageSpecificSetting, language: langId);
            ShowLanguageOptions(langId);
        }
    }

    #region Private Methods

    /// <summary>
    /// Displays the toggles for the provided language.
    /// </summary>
    private void ShowLanguageOptions(LanguageIdentifier langId)
    {
        // Removes the previous language's rows. The toggle fields are then set to null so that no
        // field keeps a reference to a detached switch, which matters for the null checks in the
        // Chinese mutual-exclusion handlers.
        LanguageOptionsPanel.Children.Clear();
        
        // Clear toggle references
        _furiganaToggle = null;
        _traditionalToSimplifiedToggle = null;
        _simplifiedToTraditionalToggle = null;
        _arabicLetterSplitterToggle = null;

        var loc = LocalizationManager.Shared;

        // Languages that are not listed leave the panel empty. The variants such as Cantonese or
        // Persian share a builder with their group, although the combobox only offers the three
        // base languages.
        switch (langId)
        {
            case LanguageIdentifier.Japanese:
                BuildJapaneseOptions(loc);
                break;

            case LanguageIdentifier.Chinese:
            case LanguageIdentifier.TraditionalChinese:
            case LanguageIdentifier.Cantonese:
                BuildChineseOptions(loc);
                break;

            case LanguageIdentifier.Arabic:
            case LanguageIdentifier.Persian:
            case LanguageIdentifier.Urdu:
            case LanguageIdentifier.Pashto:
            case LanguageIdentifier.Uyghur:
            case LanguageIdentifier.Syriac:
                BuildArabicOptions(loc);
                break;
        }
    }

    /// <summary>
    /// Stages Japanese language toggles.
    /// </summary>
    private void BuildJapaneseOptions(LocalizationManager loc)
    {
        // Furigana toggle
        _furiganaToggle = CreateToggleRow(
            loc.Loc(MessageKey.ShowFuriganaMessage, "Show Furigana"),
            loc.Loc(MessageKey.FuriganaExplainer, "Display furigana (reading guides) above kanji characters"),
            PreferencesManager.Shared.EnableFurigana
        );
        // The handler is attached after the switch is created with its stored value, so only later
        // changes reach it.
        _furiganaToggle.Toggled += (s, e) =>
        {
            if (!_isInitializing)
            {
                // Logs the direction of the change and then saves it. Both steps are skipped while
                // _isInitializing is set.
                App.AppendAction(_furiganaToggle.IsOn ? ActionType.TurnedOnShowFuriganaSettings : ActionType.TurnedOffShowFuriganaSettings);
                PreferencesManager.Shared.EnableFurigana = _furiganaToggle.IsOn;
            }
        };

        // Romaji toggle
        CreateRomanizationToggle(
            loc.Loc(MessageKey.ShowRomajiLabel, "Show Romaji"),
            loc.Loc(MessageKey.ShowRomajiExplainer, "Display romaji in Japanese analyses"),
            LanguageIdentifier.Japanese
        );
    }

    /// <summary>
    /// Stages Chinese language toggles.
    /// </summary>
    private void BuildChineseOptions(LocalizationManager loc)
    {
        // Pinyin toggle
        CreateRomanizationToggle(
            loc.Loc(MessageKey.ShowPinyinLabel, "Show Pinyin"),
            loc.Loc(MessageKey.ShowPinyinExplainer, "Display pinyin in Chinese analyses"),
            LanguageIdentifier.Chinese
        );

        // Jyutping toggle
        CreateRomanizationToggle(
            loc.Loc(MessageKey.ShowJyutpingLabel, "Show Jyutping"),
            loc.Loc(MessageKey.ShowJyutpingExplainer, "Display jyutping in Cantonese analyses"),
            LanguageIdentifier.Cantonese
        );

        // Traditional to Simplified toggle
        _traditionalToSimplifiedToggle = CreateToggleRow(
            loc.Loc(MessageKey.ConvertTraditionalToSimplifiedLabel, "Convert Traditional Characters to Simplified"),
            null, // no description
            PreferencesManager.Shared.ConvertTraditionalChineseToSimplified
        );
        // When this handler is attached, _simplifiedToTraditionalToggle is still null; the null
        // check runs at toggle time, and by then both switches exist.
        _traditionalToSimplifiedToggle.Toggled += (s, e) =>
        {
            if (!_isInitializing)
            {
                App.AppendAction(_traditionalToSimplifiedToggle.IsOn 
                    ? ActionType.TurnedOnConvertTraditionalToSimplifiedSettings 
                    : ActionType.TurnedOffConvertTraditionalToSimplifiedSettings);
                // Mutually exclusive
                if (_traditionalToSimplifiedToggle.IsOn && _simplifiedToTraditionalToggle != null)
                {
                    // Raising the flag keeps the other switch's handler from running its logging
                    // and saving when that switch is turned off in code. Its preference is cleared
                    // directly instead. Example: Simplified→Traditional is on and the user turns
                    // Traditional→Simplified on. The other switch goes off silently, its
                    // preference becomes false, and then this preference becomes true.
                    _isInitializing = true;
                    _simplifiedToTraditionalToggle.IsOn = false;
                    PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional = false;
                    _isInitializing = false;
                }
                // Saved after the opposite conversion has been cleared, so both preferences are
                // never left true by this handler.
                PreferencesManager.Shared.ConvertTraditionalChineseToSimplified = _traditionalToSimplifiedToggle.IsOn;
            }
        };

        // Simplified to Traditional toggle
        _simplifiedToTraditionalToggle = CreateToggleRow(
            loc.Loc(MessageKey.ConvertSimplifiedToTraditionalLabel, "Convert Simplified Characters to Traditional"),
            null, // no description
            PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional
        );
        _simplifiedToTraditionalToggle.Toggled += (s, e) =>
        {
            if (!_isInitializing)
            {
                App.AppendAction(_simplifiedToTraditionalToggle.IsOn 
                    ? ActionType.TurnedOnConvertSimplifiedToTraditionalSettings 
                    : ActionType.TurnedOffConvertSimplifiedToTraditionalSettings);
                // Mutually exclusive
                if (_simplifiedToTraditionalToggle.IsOn && _traditionalToSimplifiedToggle != null)
                {
                    // Mirrors the Traditional→Simplified handler: the opposite switch is turned
                    // off with its handler suppressed, and its preference is cleared directly.
                    _isInitializing = true;
                    _traditionalToSimplifiedToggle.IsOn = false;
                    PreferencesManager.Shared.ConvertTraditionalChineseToSimplified = false;
                    _isInitializing = false;
                }
                // Saved last, after any opposite conversion has been switched off.
                PreferencesManager.Shared.ConvertSimplifiedChineseToTraditional = _simplifiedToTraditionalToggle.IsOn;
            }
        };
    }

    /// <summary>
    /// Stages Arabic language toggles.
    /// </summary>
    private void BuildArabicOptions(LocalizationManager loc)
    {
        // Romanization toggle
        CreateRomanizationToggle(
            loc.Loc(MessageKey.ShowArabicRomanizationLabel, "Show Romanization"),
            loc.Loc(MessageKey.ShowArabicRomanizationExplainer, "Display romanization for Arabic analyses"),
            LanguageIdentifier.Arabic
        );

        // Letter splitter toggle
        _arabicLetterSplitterToggle = CreateToggleRow(
            loc.Loc(MessageKey.AlwaysShowLetterSplitterLabel, "Always show letter splitter badge"),
            loc.Loc(MessageKey.LetterSplitterExplainer, "Display the letter splitter badge for Arabic text"),
            PreferencesManager.Shared.AlwaysShowArabicLetterSplitter
        );
        // The switch reads its initial state from AlwaysShowArabicLetterSplitter, and changes are
        // written back to the same preference.
        _arabicLetterSplitterToggle.Toggled += (s, e) =>
        {
            if (!_isInitializing)
            {
                App.AppendAction(_arabicLetterSplitterToggle.IsOn 
                    ? ActionType.TurnedOnAlwaysShowArabicSplitter 
                    : ActionType.TurnedOffAlwaysShowArabicSplitter);
                // Saved only when the change came from the user, because the handler body is
                // guarded by _isInitializing.
                PreferencesManager.Shared.AlwaysShowArabicLetterSplitter = _arabicLetterSplitterToggle.IsOn;
            }
        };
    }

    /// <summary>
    /// Stages a romanization toggle for a given language.
    /// </summary>
    private ToggleSwitch CreateRomanizationToggle(string title, string description, LanguageIdentifier language)
    {
        // Initial state comes from the per-language romanization preference. The lambda captures
        // the language, so the Jyutping row shown in the Chinese view saves under Cantonese, not
        // Chinese.
        var toggle = CreateToggleRow(title, description, PreferencesManager.Shared.IsRomanizationEnabled(language));
        toggle.Toggled += (s, e) =>
        {
            if (_isInitializing) return;
            
            bool isOn = toggle.IsOn;
            // The "settings" note and the language are passed with the action so that the log
            // records which language's romanization changed and where.
            App.AppendAction(isOn ? ActionType.EnabledRomanizationForLanguage : ActionType.DisabledRomanizationForLanguage, note: "settings", language: language);
            PreferencesManager.Shared.SetRomanizationEnabled(isOn, language);
        };
        return toggle;
    }

    /// <summary>
    /// Stages a generic toggle with title and optional description and adds it to the language options panel.
    /// </summary>
    private ToggleSwitch CreateToggleRow(string title, string? description, bool isOn)
    {
        // The row is a vertical stack holding a title and switch line with an optional description
        // line below it.
        var panel = new StackPanel { Spacing = 6 };

        var grid = new Grid();
        // The star column gives the title whatever width the auto-sized switch column leaves, so
        // long titles wrap instead of pushing the switch out.
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var titleText = new TextBlock
        {
            Text = title,
            FontSize = 18,
            FontWeight = Microsoft.UI.Text.FontWeights.Medium,
            VerticalAlignment = VerticalAlignment.Center,
            TextWrapping = TextWrapping.Wrap
        };
        Grid.SetColumn(titleText, 0);

        // IsOn is set here, before callers attach their Toggled handlers, so the stored value is
        // applied without running them. The negative top margin raises the switch to line up with
        // the title.
        var toggle = new ToggleSwitch
        {
            IsOn = isOn,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(0, -4, 0, 0)
        };
        Grid.SetColumn(toggle, 1);

        grid.Children.Add(titleText);
        grid.Children.Add(toggle);

        // The description block is always built but is added to the stack only when there is text.
        // Passing null, as the Chinese conversion rows do, gives a title-only row.
        var descriptionText = new TextBlock
        {
            Text = description,
            FontSize = 16,
            Foreground = (Brush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorSecondaryBrush"],
            TextWrapping = TextWrapping.Wrap
        };

        panel.Children.Add(grid);
        
        // Only add description if it's not null or empty
        if (!string.IsNullOrEmpty(description))
        {
            panel.Children.Add(descriptionText);
        }

        // Rows are appended, so the order of CreateToggleRow calls is the order rows appear in.
        LanguageOptionsPanel.Children.Add(panel);
        return toggle;
    }

    /// <summary>
    /// Shows the preset manager window.
    /// </summary>
    private void ManagePresetsButton_Click(object sender, RoutedEventArgs e)
    {
        App.AppendAction(ActionType.OpenedManagePresets);
        // Each click opens a new manager window, and each window gets its own Closed handler.
        var presetManagerWindow = new PresetManagerWindow();
        presetManagerWindow.Activate();
        // Listens through an event to make the main window use any changes to the list of presets.
        presetManagerWindow.Closed += (s, args) =>
        {
            // Runs when that window closes, reloading the presets from the saved preferences.
            App.ReloadPresetsFromPreferences();
        };
    }

    /// <summary>
    /// Toggles multilingual analysis and, when enabled, demonstrates it with a sample analysis.
    /// </summary>
    private async void MultilingualToggle_Toggled(object sender, RoutedEventArgs e)
    {
        // Ignores the change made by Localize during construction.
        if (_isInitializing) return;
        
        bool isOn = MultilingualToggle.IsOn;

        // Multilingual analysis requires the onboarding guide to be completed
        if (isOn && !PreferencesManager.Shared.HasCompletedOnboarding)
        {
            // Turns the switch back off and returns before anything is logged or
            // EnableMultilingualAnalysis is changed here.
            MultilingualToggle.IsOn = false; // Reset toggle
            if (App.Current is App app)
            {
                app.ShowCompleteGuideMessage();
            }
            return;
        }
        
        App.AppendAction(isOn ? ActionType.TurnedOnMultilingualAnalysisSettings : ActionType.TurnedOffMultilingualAnalysisSettings);
        // Saved before the sample analysis is requested, so the setting is stored before the
        // demonstration starts.
        PreferencesManager.Shared.EnableMultilingualAnalysis = isOn;

        if (isOn)
        {
            var loc = LocalizationManager.Shared;
            var appLang = PreferencesManager.Shared.AppLanguage;
            var onboardingLang = PreferencesManager.Shared.LanguageSelectedInOnboarding;
            
            // Pick a language that is neither the app's UI language nor the onboarding language
            string textToAnalyze;
            // Picks the first of French, Spanish, English, Italian that is neither the app
            // language nor the onboarding language. Example: app English and onboarding French
            // skip French and choose Spanish; app French and onboarding Spanish give English.
            if (appLang != LanguageIdentifier.French && onboardingLang != LanguageIdentifier.French)
            {
                // This Loc overload asks for the message in the given language, with the literal
                // as the fallback text.
                textToAnalyze = loc.Loc(LanguageIdentifier.French, MessageKey.YouveSuccessfullyEnabledMultilingualAnalysis, "Vous avez activé l'analyse multilingue avec succès.");
            }
            else if (appLang != LanguageIdentifier.Spanish && onboardingLang != LanguageIdentifier.Spanish)
            {
                textToAnalyze = loc.Loc(LanguageIdentifier.Spanish, MessageKey.YouveSuccessfullyEnabledMultilingualAnalysis, "Has habilitado correctamente el Análisis Multilingüe.");
            }
            else if (appLang != LanguageIdentifier.English && onboardingLang != LanguageIdentifier.English)
            {
                textToAnalyze = loc.Loc(LanguageIdentifier.English, MessageKey.YouveSuccessfullyEnabledMultilingualAnalysis, "You've successfully enabled Multilingual Analysis.");
            }
            else if (appLang != LanguageIdentifier.Italian && onboardingLang != LanguageIdentifier.Italian)
            {
                textToAnalyze = loc.Loc(LanguageIdentifier.Italian, MessageKey.YouveSuccessfullyEnabledMultilingualAnalysis, "Hai abilitato con successo l'Analisi Multilingue.");
            }
            else
            {
                // German is the final choice when every earlier candidate is excluded by one of
                // the two languages.
                textToAnalyze = loc.Loc(LanguageIdentifier.German, MessageKey.YouveSuccessfullyEnabledMultilingualAnalysis, "Du hast die mehrsprachige Analyse erfolgreich aktiviert.");
            }

            // Give a little time to the user to understand what just happened before the analysis starts
            await System.Threading.Tasks.Task.Delay(300);
            
            // Request an analysis of the sample text with an explanatory toast
            await App.RequestAnalysisFromSettings(textToAnalyze, enableMultilingualHint: true);
        }
        else
        {
            // Reset hint flag when disabling
            PreferencesManager.Shared.HasSeenLanguageArrowKeysHint = false;
        }
    }

    #endregion
}
