/*
 * Runs the General settings page: the app-language choice and the application information card
 * with its update button. The constructor must run in order: it sets the flow direction, localizes
 * labels (which also applies the known update state), builds the language dropdown, then moves the
 * information card above the language card if an update is already known. Picking a language, from
 * the dropdown or the searchable "More" flyout, logs the action, remembers a non-default pick,
 * moves the language to the front of the response languages, saves it and reopens the settings
 * window. The update button checks for updates, or launches the installer once an update is known.
 */
using Messages;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Syviria;

public sealed partial class GeneralSettingsPage : Page
{
    /// <summary>
    /// Languages always listed in the dropdown, in this order; any language outside this set counts
    /// as non-default and is remembered in LastSelectedLanguageNotInDefaultList when picked.
    /// </summary>
    private static readonly LanguageIdentifier[] DefaultLanguages = new[]
    {
        LanguageIdentifier.English,
        LanguageIdentifier.LatamSpanish,
        LanguageIdentifier.EuropeanSpanish,
        LanguageIdentifier.French,
        LanguageIdentifier.German,
        LanguageIdentifier.BrazilianPortuguese,
        LanguageIdentifier.EuropeanPortuguese,
        LanguageIdentifier.Japanese,
        LanguageIdentifier.Arabic,
        LanguageIdentifier.SimplifiedChinese,
        LanguageIdentifier.TraditionalChinese
    };

    private bool _isInitializing = true;

    public GeneralSettingsPage()
    {
        // Must come first, because every later step writes to named XAML elements.
        InitializeComponent();

        // Apply RTL flow direction if needed
        FlowDirection = SettingsWindow.AppFlowDirection;

        // Apply localizations
        Localize();

        // Populate language dropdown
        PopulateLanguageDropdown();

        // Load preferences
        LoadPreferences();

        // Reflect any banked update — promote the application group above Application Language
        PromoteAppInfoIfUpdateAvailable();

        _isInitializing = false;
    }

    // The layout ships Application Language first and Application Information second.
    // When an update is banked, hoist the group above Application Language so the
    // action / status row is not buried below the language dropdown.
    private void PromoteAppInfoIfUpdateAvailable()
    {
        // Without an update the layout keeps its shipped order.
        if (!UpdateChecker.HasUpdate) return;

        var children = SettingsStack.Children;
        int infoIdx = children.IndexOf(AppInfoCard);
        int langIdx = children.IndexOf(AppLanguageCard);
        // Nothing moves if either card is missing from the stack or the information card is
        // already earlier, so a second call changes nothing.
        if (infoIdx < 0 || langIdx < 0 || infoIdx < langIdx) return;

        // Removing first is safe because infoIdx > langIdx, so the language card's index is
        // unchanged; e.g. language at 0 and info at 1 gives info at 0 and language at 1.
        children.RemoveAt(infoIdx);
        children.Insert(langIdx, AppInfoCard);
    }

    private void Localize()
    {
        var loc = LocalizationManager.Shared;

        // Page header
        PageTitle.Text = loc.Loc(MessageKey.GeneralSettingsTitle, "General");

        // Language card
        AppLanguageHeader.Text = loc.Loc(MessageKey.AppLanguageSectionHeader, "App Language");
        AppLanguageDescription.Text = loc.Loc(MessageKey.ChooseYourPreferredLanguage, "Choose your preferred language");

        // App info card
        GeneralAppInfoHeader.Text = loc.Loc(MessageKey.ApplicationInformationLabel, "Application Information");
        GeneralAppNameLabel.Text = loc.Loc(MessageKey.AppForWindows, "Syviria for Windows");
        // Takes the informational version and drops build metadata after '+', e.g. "2.3.1+a1b2"
        // becomes "2.3.1", or uses "unknown" without the attribute; the localized prefix and
        // suffix let each language place the number.
        GeneralVersionLabel.Text = loc.Loc(MessageKey.VersionNumberPrefix, "Version ") + (Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+')[0] ?? "unknown") + loc.Loc(MessageKey.VersionNumberSuffix, "");

        // Check for updates (initial state)
        GeneralCheckForUpdatesText.Text = loc.Loc(MessageKey.CheckForUpdatesLabel, "Check for Updates");
        // Runs after the default button text is set so it can replace that text when an update is
        // known.
        ApplyUpdateState();
    }

    /// <summary>
    /// Language name plus its native name when that differs. Falls back to the
    /// enum name where no localized name exists.
    /// </summary>
    private string FormatLanguageWithNative(LanguageIdentifier langId)
    {
        var loc = LocalizationManager.Shared;

        // Falls back to the enum name so a button or item is never left blank.
        var displayName = loc.LocLanguage(langId);
        if (string.IsNullOrEmpty(displayName))
            displayName = langId.ToString();

        var nativeName = loc.LocLanguageNativeName(langId);
        // Example: a display name "French" with native name "Français" gives "French — Français",
        // while identical names give just the display name.
        return !string.IsNullOrEmpty(nativeName) && nativeName != displayName
            ? $"{displayName} — {nativeName}"
            : displayName;
    }

    private void PopulateLanguageDropdown()
    {
        var loc = LocalizationManager.Shared;
        var currentLang = PreferencesManager.Shared.AppLanguage;

        // Cleared so a rebuild does not append duplicate items.
        AppLanguageFlyout.Items.Clear();

        // Update the top-level button text
        AppLanguageButtonText.Text = FormatLanguageWithNative(currentLang);

        // Records whether the current language already got an item, so it is not pinned a second
        // time below.
        bool currentLanguageInDefaults = false;
        foreach (var lang in DefaultLanguages)
        {
            var itemText = FormatLanguageWithNative(lang);
            if (lang == currentLang)
            {
                // The check mark marks the current language.
                itemText += "   ✓";
                currentLanguageInDefaults = true;
            }

            var item = new MenuFlyoutItem
            {
                Text = itemText,
                Tag = lang
            };
            // The click handler reads the language back from Tag.
            item.Click += AppLanguageItem_Click;
            AppLanguageFlyout.Items.Add(item);
        }

        // Languages outside the defaults (the last one picked and the current one)
        // are listed directly under them.
        var pinnedLanguages = new HashSet<LanguageIdentifier>();
        // The last non-default pick is pinned unless it is Unknown or has since become a default;
        // the HashSet keeps one entry when it equals the current language.
        if (PreferencesManager.Shared.LastSelectedLanguageNotInDefaultList != LanguageIdentifier.Unknown &&
            !DefaultLanguages.Contains(PreferencesManager.Shared.LastSelectedLanguageNotInDefaultList))
        {
            pinnedLanguages.Add(PreferencesManager.Shared.LastSelectedLanguageNotInDefaultList);
        }
        if (!currentLanguageInDefaults && currentLang != LanguageIdentifier.Unknown)
        {
            pinnedLanguages.Add(currentLang);
        }

        foreach (var lang in pinnedLanguages)
        {
            var itemText = FormatLanguageWithNative(lang);
            if (lang == currentLang)
            {
                itemText += "   ✓";
            }

            var item = new MenuFlyoutItem
            {
                Text = itemText,
                Tag = lang
            };
            item.Click += AppLanguageItem_Click;
            AppLanguageFlyout.Items.Add(item);
        }

        // Add separator
        AppLanguageFlyout.Items.Add(new MenuFlyoutSeparator());

        // Add "More..." item
        var moreItem = new MenuFlyoutItem { Text = loc.Loc(MessageKey.MoreDropdown, "More...") };
        // Opens the searchable list of every app language.
        moreItem.Click += (s, e) => ShowMoreLanguagesPicker();
        AppLanguageFlyout.Items.Add(moreItem);
    }

    private void AppLanguageItem_Click(object sender, RoutedEventArgs e)
    {
        // Ignores clicks that carry no language.
        if (sender is not MenuFlyoutItem item || item.Tag is not LanguageIdentifier langId)
            return;

        // Re-picking the current language does nothing, so the window is not reopened.
        if (langId == PreferencesManager.Shared.AppLanguage)
            return;

        App.AppendAction(ActionType.ChangedAppLanguage, language: langId);

        // Remember languages outside the defaults so the dropdown can offer them back.
        if (!DefaultLanguages.Contains(langId))
            PreferencesManager.Shared.LastSelectedLanguageNotInDefaultList = langId;

        // The response list is reordered before the app language is saved, and the window is
        // reopened last so the page is rebuilt in the new language and flow direction.
        PromoteToResponseLanguage(langId);
        PreferencesManager.Shared.AppLanguage = langId;
        App.UpdatePreferredScriptLanguages(langId);

        App.ReopenGuideIfOpen();
        ReopenSettingsWindow("General");
    }

    /// <summary>
    /// Keeps the response-language list aligned with the app language: the new
    /// language goes to the front (or is added there), so translation defaults
    /// to responding in the language the app is now in.
    /// </summary>
    private static void PromoteToResponseLanguage(LanguageIdentifier langId)
    {
        // Captured only for the debug trace.
        var before = string.Join(", ", PreferencesManager.Shared.SelectedResponseLanguages);
        PreferencesManager.Shared.SelectedResponseLanguages = PreferencesManager.Shared.SelectedResponseLanguages.MoveOrAddToFront(langId);

        var after = string.Join(", ", PreferencesManager.Shared.SelectedResponseLanguages);
        System.Diagnostics.Debug.WriteLine($"[Settings] App language set to {langId}; response languages {before} -> {after}");
    }

    private void LoadPreferences()
    {
    }

    /// <summary>
    /// Builds a new flyout on each call: a search box over a scrollable list of every language
    /// flagged as an app language, anchored below the language dropdown.
    /// </summary>
    private void ShowMoreLanguagesPicker()
    {
        var loc = LocalizationManager.Shared;

        // Create a flyout with search box and language list
        var flyoutContent = new StackPanel { Spacing = 0, Width = 280 };

        // Search box
        var searchBox = new TextBox
        {
            PlaceholderText = loc.Loc(MessageKey.SearchLanguagesLabelText, "Search languages..."),
            Margin = new Thickness(12, 12, 12, 8)
        };
        flyoutContent.Children.Add(searchBox);

        // Divider
        var divider = new Border
        {
            Height = 1,
            Background = new SolidColorBrush(Windows.UI.Color.FromArgb(0x28, 0x80, 0x80, 0x80)),
            Margin = new Thickness(12, 0, 12, 0)
        };
        flyoutContent.Children.Add(divider);

        // Scrollable list
        var listPanel = new StackPanel { Spacing = 0, Margin = new Thickness(0, 6, 0, 6) };
        // Capping the height at 300 makes long lists scroll, and disabling horizontal scrolling
        // keeps the buttons at the 280-wide panel width.
        var scrollViewer = new ScrollViewer
        {
            Content = listPanel,
            MaxHeight = 300,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto
        };
        flyoutContent.Children.Add(scrollViewer);

        var flyout = new Flyout
        {
            Content = flyoutContent,
            Placement = FlyoutPlacementMode.BottomEdgeAlignedLeft
        };

        // Build language display names
        var allLanguages = ConfigManager.Shared.SupportedLanguages
            .Where(sl => sl.IsAppLanguage)
            .Select(sl =>
            {
                // Names are built as in FormatLanguageWithNative but without the enum-name
                // fallback; entries whose combined name is empty are dropped, and the rest are
                // ordered by Count, highest first, with ties by localized name.
                var displayName = loc.LocLanguage(sl.Kind);
                var nativeName = loc.LocLanguageNativeName(sl.Kind);
                var combined = !string.IsNullOrEmpty(nativeName) && nativeName != displayName ? $"{displayName} — {nativeName}" : displayName;
                // The native name becomes "" so the search's Contains check on it never meets
                // null.
                return new { Id = sl.Kind, Name = combined, LocalizedName = displayName, NativeName = nativeName ?? "", Popularity = sl.Count };
            })
            .Where(l => !string.IsNullOrEmpty(l.Name))
            .OrderByDescending(l => l.Popularity)
            .ThenBy(l => l.LocalizedName)
            .ToList();

        // Read once; any pick reopens the window, so it cannot go stale while the flyout is open.
        var currentLang = PreferencesManager.Shared.AppLanguage;

        // Populate list
        void PopulateList(string query)
        {
            // Each rebuild starts empty, so results never pile up.
            listPanel.Children.Clear();
            // An empty query keeps the popularity order; otherwise it matches the localized or
            // native name case-insensitively and re-sorts alphabetically, e.g. "fr" matches both
            // "French" and "Français".
            foreach (var lang in string.IsNullOrEmpty(query)
                ? allLanguages
                : allLanguages.Where(l =>
                    l.LocalizedName.Contains(query, StringComparison.OrdinalIgnoreCase) ||
                    l.NativeName.Contains(query, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(l => l.LocalizedName).ToList())
            {
                var isSelected = lang.Id == currentLang;
                var displayText = isSelected ? lang.Name + "   ✓" : lang.Name;

                var button = new Button
                {
                    Content = new TextBlock
                    {
                        Text = displayText,
                        FontSize = 14,
                        FontWeight = isSelected ? Microsoft.UI.Text.FontWeights.SemiBold : Microsoft.UI.Text.FontWeights.Normal
                    },
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    HorizontalContentAlignment = HorizontalAlignment.Left,
                    Padding = new Thickness(16, 6, 16, 6),
                    Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
                    BorderBrush = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
                    Tag = lang.Id
                };

                button.Click += (s, args) =>
                {
                    // The flyout is hidden before the window is reopened.
                    flyout.Hide();
                    if (s is Button btn && btn.Tag is LanguageIdentifier selectedLangId)
                    {
                        // Same steps as AppLanguageItem_Click, but without its current-language
                        // check, so clicking the checked entry still reopens the window.
                        App.AppendAction(ActionType.ChangedAppLanguage, language: selectedLangId);

                        // See note in AppLanguageItem_Click.
                        if (!DefaultLanguages.Contains(selectedLangId))
                            PreferencesManager.Shared.LastSelectedLanguageNotInDefaultList = selectedLangId;

                        PromoteToResponseLanguage(selectedLangId);
                        PreferencesManager.Shared.AppLanguage = selectedLangId;
                        App.UpdatePreferredScriptLanguages(selectedLangId);
                        App.ReopenGuideIfOpen();
                        ReopenSettingsWindow("General");
                    }
                };

                listPanel.Children.Add(button);
            }
        }

        PopulateList("");

        // Every keystroke rebuilds the list from allLanguages.
        searchBox.TextChanged += (s, args) => PopulateList(searchBox.Text);

        flyout.ShowAt(AppLanguageDropdown);
        // Focus is set once the box has loaded in the opened flyout.
        searchBox.Loaded += (s, args) => searchBox.Focus(FocusState.Programmatic);
    }

    // MARK: - Update status

    private void ApplyUpdateState()
    {
        var loc = LocalizationManager.Shared;

        // With an update known, the status line shows the notice in accent color, the version line
        // is hidden and the button becomes an accent "Update" action.
        if (UpdateChecker.HasUpdate)
        {
            GeneralUpdateStatusLabel.Text = loc.Loc(MessageKey.AppUpdateNewVersionAvailable, "A new version of Syviria is available");
            GeneralUpdateStatusLabel.Visibility = Visibility.Visible;
            GeneralUpdateStatusLabel.Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["AccentTextFillColorPrimaryBrush"];

            GeneralVersionLabel.Visibility = Visibility.Collapsed;

            GeneralCheckForUpdatesText.Text = loc.Loc(MessageKey.AppUpdateTheApp, "Update Syviria");
            GeneralCheckForUpdatesIcon.Glyph = "\uE118"; // Download

            GeneralCheckForUpdatesButton.Style = (Microsoft.UI.Xaml.Style)Application.Current.Resources["AccentButtonStyle"];
        }
        else
        {
            // The status text and visibility stay as they are, so the result of a check that just
            // ran remains visible; only its color is reset.
            GeneralUpdateStatusLabel.Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorSecondaryBrush"];

            GeneralVersionLabel.Visibility = Visibility.Visible;

            GeneralCheckForUpdatesText.Text = loc.Loc(MessageKey.CheckForUpdatesLabel, "Check for Updates");
            GeneralCheckForUpdatesIcon.Glyph = "\uE117"; // Sync

            // Clearing the local value returns the button to its default style rather than pinning
            // a specific one.
            GeneralCheckForUpdatesButton.ClearValue(FrameworkElement.StyleProperty);
        }
    }

    private async void GeneralCheckForUpdatesButton_Click(object sender, RoutedEventArgs e)
    {
        // Once an update is known, the button launches the installer; on failure only the status
        // text changes and the button stays an update action.
        if (UpdateChecker.HasUpdate)
        {
            if (!await UpdateChecker.LaunchInstallerAsync())
                GeneralUpdateStatusLabel.Text = UpdateChecker.StatusText(UpdateCheckOutcome.Failed);
            return;
        }

        // Disabled for the duration of the check so clicks cannot start overlapping checks.
        GeneralCheckForUpdatesButton.IsEnabled = false;
        GeneralUpdateStatusLabel.Visibility = Visibility.Visible;
        GeneralUpdateStatusLabel.Text = LocalizationManager.Shared.Loc(MessageKey.CheckingForUpdatesLabel, "Checking for updates...");

        var outcome = await UpdateChecker.CheckAsync();
        // The outcome text is set first; ApplyUpdateState then replaces it with the new-version
        // notice if an update was found, and keeps it otherwise.
        GeneralUpdateStatusLabel.Text = UpdateChecker.StatusText(outcome);
        ApplyUpdateState();

        GeneralCheckForUpdatesButton.IsEnabled = true;
    }

    private void ReopenSettingsWindow(string page)
    {
        // Reopening rebuilds the page, since labels and the dropdown are only built in the
        // constructor.
        App.ReopenSettingsWindow(page);
    }
}
