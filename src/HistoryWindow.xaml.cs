/*
 * Shows a browsable history of saved analyses read from the local SQLite database: a language list
 * with per-language counts, a filtered list of analyses, statistics cards and a detail pane for
 * the selected analysis. Rows flow from LoadAnalysesFromDatabaseAsync into the full list
 * _allAnalyses and then through FilterAnalyses into the bound _analyses collection.
 * LoadLanguagesAsync, LoadStatistics and CreateStatisticsCards run afterwards because they read
 * the loaded rows and the chosen language. ShowAnalysisDetails rebuilds the whole detail pane,
 * including a logo button whose menu copies text, starts text to speech and opens settings or
 * feedback windows. When StreamingWindow.AnalysisSaved fires, everything is reloaded and the shown
 * analysis is kept by its Id, while arrow keys pressed outside the list and search box move the
 * selection.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Windowing;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Navigation;
using System.Threading;
using Windows.UI;
using Microsoft.UI.Dispatching;
using System.Text.RegularExpressions;
using Microsoft.UI.Xaml.Input;
using WinRT.Interop;
using Messages;

namespace Syviria;

public sealed partial class HistoryWindow : Window, INotifyPropertyChanged
{
    /// <summary>
    /// SQLite connection string built once in the constructor from the shared database path; each
    /// query opens its own short-lived connection with it.
    /// </summary>
    private readonly string _connectionString;
    /// <summary>
    /// Filtered analyses bound to AnalysesListView; FilterAnalyses rebuilds it from _allAnalyses on
    /// every search or language change, keeping the last-used order.
    /// </summary>
    private readonly ObservableCollection<AnalysisItem> _analyses = new();
    /// <summary>
    /// Language filter entries bound to LanguagesListView; after LoadLanguagesAsync the "All" entry
    /// (identifier -1) is always at index 0.
    /// </summary>
    private readonly ObservableCollection<LanguageItem> _languages = new();
    /// <summary>
    /// Every row read from the database, most recently used first; the unfiltered source for both
    /// filtering and statistics.
    /// </summary>
    private readonly List<AnalysisItem> _allAnalyses = new();
    /// <summary>
    /// The analysis currently rendered in the detail pane; the key handler and MoveSelection
    /// compare against it, and RefreshAnalysisListAsync uses its Id to restore the selection after
    /// a reload.
    /// </summary>
    private AnalysisItem? _selectedAnalysis;
    /// <summary>
    /// Chosen language filter; it stays null until a language is clicked, and an identifier of -1
    /// means no language filter.
    /// </summary>
    private LanguageItem? _selectedLanguage;
    private string _searchText = "";
    /// <summary>
    /// Set while code clears SearchBox, so SearchBox_TextChanged ignores that change instead of
    /// logging a search and refiltering.
    /// </summary>
    private bool _isUpdatingSearchBox = false;
    
    // TTS state
    private TTSService _ttsService;
    /// <summary>
    /// Token source for the most recent playback started from the menu; OnClosed cancels it.
    /// </summary>
    private CancellationTokenSource? _ttsCancellationTokenSource;
    /// <summary>
    /// True from the moment playback starts until it is stopped, finishes or fails; the logo
    /// button's hover, click and menu handlers check it so the pause icon stays visible during
    /// playback.
    /// </summary>
    private bool _isPlayingTTS = false;
    /// <summary>
    /// Restores the icons of the logo button in the current detail pane; set when playback starts
    /// and invoked from the service's finish and error callbacks.
    /// </summary>
    private Action? _restoreLogoIcon;
    /// <summary>
    /// Logo button of the most recently built detail pane, replaced on each ShowAnalysisDetails and
    /// used as the anchor for playback error flyouts.
    /// </summary>
    private Button? _currentLogoButton;
    
    // Statistics
    private int _totalTranslations = 0;
    /// <summary>
    /// Sum of WordsAnalyzed across the analyses of the chosen language; the learning time is
    /// derived from it.
    /// </summary>
    private int _totalWords = 0;
    private double _totalLearningTime = 0;
    
    // Statistics chart window (closes when another opens)
    private StatisticsChartWindow? _currentChartWindow;

    public event PropertyChangedEventHandler? PropertyChanged;

    public HistoryWindow()
    {
        // InitializeComponent must run first because the handlers and labels set up below use the
        // named XAML elements.
        this.InitializeComponent();
        WindowHelper.SuppressAltMenu(this);
        
        // Handle window-level key presses to forward keys to ListView when it's focused
        if (this.Content is UIElement rootElement)
        {
            // Registered with handledEventsToo set to true, so OnWindowKeyDown still runs for
            // arrow keys that the ListView or another control has already marked handled.
            rootElement.AddHandler(UIElement.KeyDownEvent, new Microsoft.UI.Xaml.Input.KeyEventHandler(OnWindowKeyDown), true);
        }
        
        // Initialize TTS service with DispatcherQueue
        _ttsService = new TTSService(this.DispatcherQueue);
        // The playback callbacks clear the playing flag at once but restore the icons through the
        // dispatcher queue, because that work touches elements of the detail pane.
        _ttsService.OnPlaybackFinished += () =>
        {
            _isPlayingTTS = false;
            this.DispatcherQueue.TryEnqueue(() =>
            {
                _restoreLogoIcon?.Invoke();
            });
        };
        // On error the icon is restored and, if a logo button exists, a flyout below it shows the
        // error body, or a generic message when the body is empty.
        _ttsService.OnError += (header, body, urlButton) =>
        {
            _isPlayingTTS = false;
            this.DispatcherQueue.TryEnqueue(() =>
            {
                _restoreLogoIcon?.Invoke();
                // Show error Flyout at logo button location
                if (_currentLogoButton != null)
                {
                    // '#' characters are removed so markdown heading marks from the body don't
                    // appear in the plain TextBlock.
                    string errorMessage = !string.IsNullOrEmpty(body) ? body.Replace("#", "").Trim() : "An error occurred with text to speech. Please try again.";
                    var flyout = new Flyout();
                    var textBlock = new TextBlock
                    {
                        Text = errorMessage,
                        FontSize = 13,
                        TextWrapping = TextWrapping.Wrap,
                        MaxWidth = 280
                    };
                    flyout.Content = textBlock;
                    flyout.Placement = FlyoutPlacementMode.Bottom;
                    flyout.ShowAt(_currentLogoButton);
                }
            });
        };
        
        // Set window icon from the Assets folder next to the executable
        string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "syviria_logo.ico");
        // The icon file is resolved against the executable's base directory, not the package URI
        // scheme used for the other images.
        AppWindow.SetIcon(iconPath);
        
        // Configure title bar
        if (AppWindowTitleBar.IsCustomizationSupported())
        {
            // The title bar is adjusted only where customization is supported; page content stays
            // out of the title bar, and the icon and system menu are hidden.
            var titleBar = AppWindow.TitleBar;
            titleBar.ExtendsContentIntoTitleBar = false;
            titleBar.IconShowOptions = IconShowOptions.HideIconAndSystemMenu;
        }
        
        // Maximize window
        if (AppWindow.Presenter is OverlappedPresenter presenter)
        {
            // The window opens maximized when its presenter is an overlapped one.
            presenter.Maximize();
        }

        // Use the same database path as App.cs
        string databasePath = Syviria.Database.AnalysisDatabase.GetDatabasePath();
        // The connection string is ready before the save-event subscription and the first load,
        // which is started without awaiting so the window appears while the queries run.
        _connectionString = $"Data Source={databasePath}";

        // Subscribe to analysis saved events
        StreamingWindow.AnalysisSaved += OnAnalysisSaved;
        
        // Unsubscribe when window closes
        this.Closed += OnClosed;

        // Apply localization
        LocalizeUI();

        // Now safe to load data
        _ = LoadDataAsync();
    }

    /// <summary>
    /// Fills the XAML-defined labels with localized strings, each with an English fallback, and
    /// mirrors the root grid's flow direction to the app-wide setting.
    /// </summary>
    private void LocalizeUI()
    {
        var locManager = LocalizationManager.Shared;
        StatisticsLabel.Text = locManager.Loc(MessageKey.Statistics, "Statistics");
        LanguagesLabel.Text = locManager.Loc(MessageKey.HistoryLanguagesLabel, "Languages");
        EmptyStateText.Text = locManager.Loc(MessageKey.SelectAnAnalysisToViewDetail, "Select an analysis to view details");
        SearchBox.PlaceholderText = locManager.Loc(MessageKey.HistorySearchLabel, "Search");
        NoMatchesText.Text = locManager.Loc(MessageKey.NoAnalysesFound, "No analyses found");

        if (this.Content is Grid rootGrid) rootGrid.FlowDirection = SettingsWindow.AppFlowDirection;
    }

    /// <summary>
    /// The two loads run in order because the "All" entry's count comes from _allAnalyses; each is
    /// caught on its own, so a failed analyses query still lets the language list, statistics and
    /// cards be built from whatever was loaded.
    /// </summary>
    private async Task LoadDataAsync()
    {
        try
        {
            await LoadAnalysesFromDatabaseAsync();
        }
        catch (Exception)
        {
            // Error loading analyses
        }
        
        try
        {
            await LoadLanguagesAsync();
        }
        catch (Exception)
        {
            // Error loading languages
        }
        
        // _selectedLanguage is still null at this point, so the first statistics and cards cover
        // all analyses.
        LoadStatistics();
        CreateStatisticsCards();
        
        // Select "All" in languages
        if (_languages.Count > 0)
        {
            // Selecting the "All" entry only highlights it; _selectedLanguage stays null until a
            // click, and the filters treat null the same as "All".
            LanguagesListView.SelectedItem = _languages.First();
        }
        
        // Select first analysis and show its details
        if (_analyses.Count > 0)
        {
            AnalysesListView.SelectedItem = _analyses.First();
            // Setting SelectedItem does not raise ItemClick, so the details are rendered
            // explicitly.
            ShowAnalysisDetails(_analyses.First());
        }
    }

    /// <summary>
    /// Replaces _allAnalyses with every saved analysis, ordered by last use with the most recent
    /// first, then refilters so the bound list reflects the current search and language.
    /// </summary>
    private async Task LoadAnalysesFromDatabaseAsync()
    {
        _allAnalyses.Clear();

        // Updated query to select all columns
        string query = @"
                SELECT id, text, analysis, timestamp, language, words_analyzed,
                       detected_language_identifier, search_text,
                       response_language_identifier, app_language
                FROM analyses
                ORDER BY last_used_timestamp_nanos DESC";

        using (var connection = new SqliteConnection(_connectionString))
        {
            await connection.OpenAsync();
            using (var command = new SqliteCommand(query, connection))
            using (var reader = await command.ExecuteReaderAsync())
            {
                while (await reader.ReadAsync())
                {
                    // Column 3 is timestamp (long)
                    long timestampTicks = reader.GetInt64(3);
                    // Convert nanoseconds to DateTime
                    var windowsEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // The stored value counts nanoseconds since the Unix epoch, and dividing by
                    // 100 gives .NET ticks of 100 ns each: 1,000,000,000 becomes 10,000,000 ticks,
                    // exactly one second. The result is converted to local time for display.
                    var timestamp = windowsEpoch.AddTicks(timestampTicks / 100).ToLocalTime();

                    // Columns are read by position, so the index passed to each getter must match
                    // the order of the SELECT list above.
                    var analysis = new AnalysisItem
                    {
                        Id = reader.GetInt32(0),
                        Text = reader.GetString(1),
                        Analysis = reader.GetString(2),
                        Timestamp = timestamp,
                        Language = reader.GetString(4),
                        WordsAnalyzed = reader.GetInt32(5),
                        // New columns
                        LanguageIdentifier = reader.GetInt32(6),
                        SearchText = reader.GetString(7),
                        ResponseLanguageIdentifier = reader.GetInt32(8),
                        AppLanguage = reader.GetInt32(9)
                    };
                    _allAnalyses.Add(analysis);
                }
            }
        }

        // Filter and display
        FilterAnalyses();
    }

    /// <summary>
    /// Rebuilds the language list with the "All" entry first, counting every loaded analysis, then
    /// one entry per detected language in descending order of count. It must run after
    /// LoadAnalysesFromDatabaseAsync, since the "All" count is taken from _allAnalyses.
    /// </summary>
    private async Task LoadLanguagesAsync()
    {
        _languages.Clear();

        var locManager = LocalizationManager.Shared;
        
        // Add "All" option at top
        int totalCount = _allAnalyses.Count;
        // -1 is the sentinel that FilterAnalyses, LoadStatistics and ShowStatisticsChart read as
        // no language filter.
        _languages.Add(new LanguageItem
        {
            Name = locManager.Loc(MessageKey.AllLanguagesFilter, "All"),
            Count = totalCount,
            LanguageIdentifier = -1 // Special ID for "All"
        });

        // Query to count analyses per language
        string query = @"
                    SELECT detected_language_identifier, COUNT(*) as count
                    FROM analyses
                    GROUP BY detected_language_identifier
                    ORDER BY count DESC";

        // Query failures are swallowed here, which leaves only the "All" entry; the list is still
        // bound below.
        try
        {
            using (var connection = new SqliteConnection(_connectionString))
            {
                await connection.OpenAsync();
                using (var command = new SqliteCommand(query, connection))
                using (var reader = await command.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        int languageIdentifier = reader.GetInt32(0);
                        var languageItem = new LanguageItem
                        {
                            Name = GetLanguageNameFromIdentifier(languageIdentifier),
                            Count = reader.GetInt32(1),
                            LanguageIdentifier = languageIdentifier
                        };
                        
                        _languages.Add(languageItem);
                    }
                }
            }
        }
        catch (Exception)
        {
            // Error loading languages
        }

        // Reassigned after every rebuild so the ListView shows the new entries.
        LanguagesListView.ItemsSource = _languages;
    }

    /// <summary>
    /// Recomputes the three totals for the chosen language only. The search text is not applied, so
    /// the cards follow the language filter even while a search narrows the list. For example,
    /// analyses of 10, 5 and 7 words give 3 analyses and 22 words.
    /// </summary>
    private void LoadStatistics()
    {
        // Calculate statistics from filtered analyses
        IEnumerable<AnalysisItem> analysesToCount = _allAnalyses;
        
        if (_selectedLanguage != null && _selectedLanguage.LanguageIdentifier != -1)
        {
            analysesToCount = analysesToCount.Where(a => a.LanguageIdentifier == _selectedLanguage.LanguageIdentifier);
        }
        
        var filteredAnalyses = analysesToCount.ToList();
        _totalTranslations = filteredAnalyses.Count;
        _totalWords = filteredAnalyses.Sum(a => a.WordsAnalyzed);
        // The learning time in seconds is derived from the word total alone by the database
        // helper, then formatted by FormatTime for its card.
        _totalLearningTime = Syviria.Database.AnalysisDatabase.LearningTimeSeconds(_totalWords);
    }

    /// <summary>
    /// Replaces the statistics panel with three cards built from the totals that LoadStatistics
    /// last computed, so it must be called after LoadStatistics.
    /// </summary>
    private void CreateStatisticsCards()
    {
        StatisticsPanel.Children.Clear();
        var locManager = LocalizationManager.Shared;

        // Learning Time Card
        string learningTimeLabel = locManager.Loc(MessageKey.LearningTime, "Learning Time");
        var learningTimeCard = CreateStatCard(learningTimeLabel, FormatTime(_totalLearningTime), 
            "schedule_green.svg", "bar_chart_green.svg", 
            Windows.UI.Color.FromArgb(255, 34, 197, 94), 
            StatType.LearningTime);
        StatisticsPanel.Children.Add(learningTimeCard);

        // Translations Card
        string translationsLabel = locManager.Loc(MessageKey.Analyses, "Analyses");
        var translationsCard = CreateStatCard(translationsLabel, _totalTranslations.ToString(), 
            "article_blue.svg", "bar_chart_blue.svg", 
            Windows.UI.Color.FromArgb(255, 59, 130, 246), 
            StatType.Translations);
        StatisticsPanel.Children.Add(translationsCard);

        // Words Analyzed Card
        string wordsAnalyzedLabel = locManager.Loc(MessageKey.WordsAnalyzed, "Words Analyzed");
        var wordsAnalyzedCard = CreateStatCard(wordsAnalyzedLabel, _totalWords.ToString(), 
            "match_case_purple.svg", "bar_chart_purple.svg", 
            Windows.UI.Color.FromArgb(255, 147, 51, 234), 
            StatType.WordsAnalyzed);
        StatisticsPanel.Children.Add(wordsAnalyzedCard);
    }

    /// <summary>
    /// Loads an SVG from the package's Assets/icons/material folder into a square Image of the
    /// given size.
    /// </summary>
    private Microsoft.UI.Xaml.Controls.Image CreateSvgIcon(string svgFileName, double size)
    {
        var image = new Microsoft.UI.Xaml.Controls.Image
        {
            Width = size,
            Height = size
        };

        var svgSource = new Microsoft.UI.Xaml.Media.Imaging.SvgImageSource(new Uri($"ms-appx:///Assets/icons/material/{svgFileName}"));
        image.Source = svgSource;

        return image;
    }

    /// <summary>
    /// Builds a clickable card with a left icon, a title above a value, and a faded chart icon, all
    /// tinted by accentColor; a click logs the chart action and opens the chart for statType.
    /// </summary>
    private Border CreateStatCard(string title, string value, string leftIconSvg, string rightIconSvg, Color accentColor, StatType statType)
    {
        // Create tinted background (accent color at low opacity)
        var tintedBackground = new SolidColorBrush(accentColor) { Opacity = 0.05 };
        
        // The resting background brush is kept so PointerExited can put the same instance back.
        // Hover raises the background opacity from 0.05 to 0.1, the border from 0.2 to 0.35 and
        // the chart icon from 0.5 to 0.8.
        var card = new Border
        {
            Background = tintedBackground,
            BorderBrush = new SolidColorBrush(accentColor) { Opacity = 0.2 },
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(8),
            Padding = new Thickness(10, 12, 10, 12),
            Margin = new Thickness(32, 0, 32, 4),
            HorizontalAlignment = HorizontalAlignment.Stretch
        };

        // The grid has three columns: an auto-sized icon, a star column so the text takes the
        // remaining width, and an auto-sized chart icon.
        var mainStackPanel = new Grid();
        mainStackPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        mainStackPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        mainStackPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        // Left: SVG icon with accent color
        var leftIcon = CreateSvgIcon(leftIconSvg, 20);
        leftIcon.VerticalAlignment = VerticalAlignment.Center;
        leftIcon.Margin = new Thickness(0, 0, 8, 0);
        Grid.SetColumn(leftIcon, 0);

        // Middle: Title and Value
        var textStackPanel = new StackPanel { Spacing = 0 };
        var titleTextBlock = new TextBlock
        {
            Text = title,
            Style = (Microsoft.UI.Xaml.Style)Application.Current.Resources["CaptionTextBlockStyle"],
            Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorSecondaryBrush"]
        };
        var valueTextBlock = new TextBlock
        {
            Text = value,
            Style = (Microsoft.UI.Xaml.Style)Application.Current.Resources["BodyStrongTextBlockStyle"],
            FontWeight = Microsoft.UI.Text.FontWeights.SemiBold,
            Margin = new Thickness(0, 1, 0, 0)
        };
        textStackPanel.Children.Add(titleTextBlock);
        textStackPanel.Children.Add(valueTextBlock);
        Grid.SetColumn(textStackPanel, 1);

        // Right: Chart icon (as a visual indicator that this shows a chart)
        var chartIcon = CreateSvgIcon(rightIconSvg, 14);
        chartIcon.VerticalAlignment = VerticalAlignment.Center;
        chartIcon.Margin = new Thickness(4, 0, 0, 0);
        chartIcon.Opacity = 0.5;
        Grid.SetColumn(chartIcon, 2);

        mainStackPanel.Children.Add(leftIcon);
        mainStackPanel.Children.Add(textStackPanel);
        mainStackPanel.Children.Add(chartIcon);
        card.Child = mainStackPanel;

        // Add click handler for chart
        card.PointerPressed += (s, e) =>
        {
            // Maps the card type to its logging action; the action is appended only when the
            // mapped value isn't zero, and the chart opens either way.
            var type = statType switch { StatType.LearningTime => ActionType.OpenedLearningTimeChart, StatType.Translations => ActionType.OpenedTranslationsChart, StatType.WordsAnalyzed => ActionType.OpenedWordsAnalyzedChart, _ => ActionType.ActionTypeUnknown };
            if (type != 0) App.AppendAction(type, 0, null, null, LanguageIdentifier.Unknown);
            ShowStatisticsChart(statType);
        };

        // Add hover effect - enhance background and border colors
        card.PointerEntered += (s, e) =>
        {
            card.Background = new SolidColorBrush(accentColor) { Opacity = 0.1 };
            card.BorderBrush = new SolidColorBrush(accentColor) { Opacity = 0.35 };
            chartIcon.Opacity = 0.8;
        };

        card.PointerExited += (s, e) =>
        {
            card.Background = tintedBackground;
            card.BorderBrush = new SolidColorBrush(accentColor) { Opacity = 0.2 };
            chartIcon.Opacity = 0.5;
        };

        return card;
    }

    /// <summary>
    /// Keeps at most one chart window open. The previous one is closed before a new one is created
    /// with this window as parent and the current language identifier, where -1 means all
    /// languages.
    /// </summary>
    private void ShowStatisticsChart(StatType statType)
    {
        // Close previous chart window if open
        _currentChartWindow?.Close();
        
        // Pass parent window and language filter
        int languageIdentifier = _selectedLanguage?.LanguageIdentifier ?? -1;
        _currentChartWindow = new StatisticsChartWindow(statType, languageIdentifier, this);
        // The sender check stops the Closed event of an earlier window from clearing the reference
        // to a newer one.
        _currentChartWindow.Closed += (s, e) =>
        {
            if (_currentChartWindow == s)
                _currentChartWindow = null;
        };
        _currentChartWindow.Activate();
    }

    /// <summary>
    /// Rebuilds _analyses from _allAnalyses. A non-blank search passes the query through
    /// GenerateSearchText, matches it case-insensitively within each item's SearchText, and ignores
    /// the language filter. Without a search, a chosen language other than "All" limits the list to
    /// analyses of that detected language.
    /// </summary>
    private void FilterAnalyses()
    {
        _analyses.Clear();

        IEnumerable<AnalysisItem> filtered = _allAnalyses;

        // If there is search text, ignore language filter (search across all languages)
        // Otherwise, apply language filter if a language is selected and it's not "All"
        if (!string.IsNullOrWhiteSpace(_searchText))
        {
            // GenerateSearchText is called inside the predicate, so it runs once per analysis for
            // the same query.
            filtered = filtered.Where(a =>
                a.SearchText.Contains(Syviria.Database.AnalysisDatabase.GenerateSearchText(_searchText), StringComparison.OrdinalIgnoreCase));
        }
        else if (_selectedLanguage != null && _selectedLanguage.LanguageIdentifier != -1)
        {
            filtered = filtered.Where(a => a.LanguageIdentifier == _selectedLanguage.LanguageIdentifier);
        }

        foreach (var analysis in filtered)
        {
            _analyses.Add(analysis);
        }

        // Re-bind ItemsSource to ensure ListView updates immediately
        AnalysesListView.ItemsSource = _analyses;

        // Show "no matches" state when search returns no results
        if (_analyses.Count == 0 && !string.IsNullOrWhiteSpace(_searchText))
        {
            // The no-matches panel appears only when a search returns nothing; an empty language
            // filter leaves the list visible but empty.
            NoMatchesPanel.Visibility = Visibility.Visible;
            AnalysesListView.Visibility = Visibility.Collapsed;
        }
        else
        {
            NoMatchesPanel.Visibility = Visibility.Collapsed;
            AnalysesListView.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Rebuilds the detail pane for one analysis: a selectable title, a row with the logo menu
    /// button, language, word count and date, then a divider and the analysis rendered as markdown.
    /// Any playback is stopped first because its pause icon and restore callback belong to the pane
    /// being replaced.
    /// </summary>
    private void ShowAnalysisDetails(AnalysisItem analysis)
    {
        // Stop playback when switching analyses
        if (_isPlayingTTS)
        {
            _ttsService.Stop();
            _isPlayingTTS = false;
        }

        _selectedAnalysis = analysis;
        AnalysisDetailPanel.Children.Clear();
        EmptyStatePanel.Visibility = Visibility.Collapsed;

        // Header Panel
        var headerPanel = new StackPanel { Margin = new Thickness(0, 0, 0, 20) };

        // Input text as title
        var titleTextBlock = new TextBlock
        {
            Text = analysis.Text,
            Style = (Microsoft.UI.Xaml.Style)Application.Current.Resources["TitleTextBlockStyle"],
            FontWeight = Microsoft.UI.Text.FontWeights.Bold,
            TextWrapping = TextWrapping.Wrap,
            IsTextSelectionEnabled = true,
            Margin = new Thickness(0, 0, 0, 8),
            TextAlignment = App.ContainsRtlCharacter(analysis.Text) ? TextAlignment.Right : TextAlignment.Left
        };

        // Add product logo row below the title
        var headerRow = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 16
        };

        // Create icon-only button
        var logoColorImage = new Microsoft.UI.Xaml.Controls.Image
        {
            Source = new Microsoft.UI.Xaml.Media.Imaging.BitmapImage(new Uri("ms-appx:///Assets/StoreLogo.png")),
            Width = 16,
            Height = 16,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Visibility = Visibility.Collapsed
        };

        // Three icons share one grid cell inside the button and are switched by Visibility: the
        // monochrome logo at rest, the colour logo on hover or while the menu is open, and the
        // pause icon during playback.
        var logoMonoImage = new Microsoft.UI.Xaml.Controls.BitmapIcon
        {
            UriSource = new Uri("ms-appx:///Assets/syviria_logo_template.png"),
            ShowAsMonochrome = true,
            Width = 16,
            Height = 16,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Visibility = Visibility.Visible
        };

        // Create pause icon (using Material Symbols pause path)
        var pauseIconPath = new Microsoft.UI.Xaml.Shapes.Path
        {
            Fill = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorPrimaryBrush"],
            Data = (Microsoft.UI.Xaml.Media.Geometry)Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(
                typeof(Microsoft.UI.Xaml.Media.Geometry),
                "M320 320h320v320H320V320ZM480 80q-83 0-156 31.5T197 197q-54 54-85.5 127T80 480q0 83 31.5 156T197 763q54 54 127 85.5T480 880q83 0 156-31.5T763 763q54-54 85.5-127T880 480q0-83-31.5-156T763 197q-54-54-127-85.5T480 80Zm0 80q134 0 227 93t93 227q0 134-93 227t-227 93q-134 0-227-93t-93-227q0-134 93-227t227-93Z"
            )
        };

        // The pause geometry is drawn in a 960-unit canvas, and the Viewbox scales it down to 16
        // pixels.
        var pauseCanvas = new Microsoft.UI.Xaml.Controls.Canvas
        {
            Width = 960,
            Height = 960
        };
        pauseCanvas.Children.Add(pauseIconPath);

        var logoPauseIcon = new Microsoft.UI.Xaml.Controls.Viewbox
        {
            Width = 16,
            Height = 16,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Visibility = Visibility.Collapsed,
            Child = pauseCanvas
        };

        // Show the monochrome logo again
        void RestoreDefaultLogoIcon()
        {
            // This local function captures this pane's three icons, so a callback kept in
            // _restoreLogoIcon still acts on the pane where playback started.
            logoPauseIcon.Visibility = Visibility.Collapsed;
            logoColorImage.Visibility = Visibility.Collapsed;
            logoMonoImage.Visibility = Visibility.Visible;
        }

        // Create MenuFlyout
        var logoMenuFlyout = new MenuFlyout
        {
            Placement = FlyoutPlacementMode.Bottom
        };

        // Localized menu items
        var locManager = LocalizationManager.Shared;

        var copyAnalysisItem = new MenuFlyoutItem
        {
            Text = locManager.Loc(MessageKey.CopyAnalysis, "Copy Analysis")
        };
        // Copies the input followed by a plain-text reworking of the analysis from
        // FormatTextForCopy; a blank analysis copies nothing, but the action is still logged.
        copyAnalysisItem.Click += (s, e) =>
        {
            // Track menu item click for copying the analysis
            App.AppendAction(ActionType.PressedCopyAnalysisHistoryDetailLogoBadge, 0, null, null, LanguageIdentifier.Unknown);
            if (!string.IsNullOrWhiteSpace(analysis.Analysis))
            {
                var copyText = FormatTextForCopy(analysis.Text, analysis.Analysis);
                var dataPackage = new Windows.ApplicationModel.DataTransfer.DataPackage();
                dataPackage.SetText(copyText);
                Windows.ApplicationModel.DataTransfer.Clipboard.SetContent(dataPackage);
            }
        };
        logoMenuFlyout.Items.Add(copyAnalysisItem);

        var copyInputTextItem = new MenuFlyoutItem
        {
            Text = locManager.Loc(MessageKey.CopyInputText, "Copy Input Text")
        };
        copyInputTextItem.Click += (s, e) =>
        {
            // Track menu item click for copying input text
            App.AppendAction(ActionType.PressedCopyInputTextHistoryDetailLogoBadge, 0, null, null, LanguageIdentifier.Unknown);
            // Blank input leaves the clipboard untouched.
            if (!string.IsNullOrWhiteSpace(analysis.Text))
            {
                var dataPackage = new Windows.ApplicationModel.DataTransfer.DataPackage();
                dataPackage.SetText(analysis.Text);
                Windows.ApplicationModel.DataTransfer.Clipboard.SetContent(dataPackage);
            }
        };
        logoMenuFlyout.Items.Add(copyInputTextItem);

        var ttsItem = new MenuFlyoutItem
        {
            Text = locManager.Loc(MessageKey.TextToSpeechItemText, "Text to Speech")
        };
        // Toggles playback. A click while playing stops it and restores the icon; otherwise the
        // handler swaps in the pause icon, stores the restore callback, and starts speech in the
        // analysis's detected language with a fresh token source.
        ttsItem.Click += async (s, e) =>
        {
            // Track menu item click for text to speech
            App.AppendAction(ActionType.PressedTextToSpeechHistoryDetailLogoBadge, 0, null, null, (LanguageIdentifier)analysis.LanguageIdentifier);
            if (_isPlayingTTS)
            {
                _ttsService.Stop();
                _isPlayingTTS = false;
                RestoreDefaultLogoIcon();
            }
            else
            {
                if (string.IsNullOrWhiteSpace(analysis.Text))
                {
                    // No text to read - do nothing
                    return;
                }

                try
                {
                    _isPlayingTTS = true;
                    // Stored for OnPlaybackFinished and OnError, which run outside this handler
                    // and need to restore this pane's icons.
                    _restoreLogoIcon = () =>
                    {
                        RestoreDefaultLogoIcon();
                    };
                    
                    logoColorImage.Visibility = Visibility.Collapsed;
                    logoMonoImage.Visibility = Visibility.Collapsed;
                    logoPauseIcon.Visibility = Visibility.Visible;

                    // A new token source is made for each playback; OnClosed cancels only the last
                    // one created.
                    _ttsCancellationTokenSource = new CancellationTokenSource();
                    
                    // Use the detected language of the analysis
                    var targetLanguage = (LanguageIdentifier)analysis.LanguageIdentifier;
                    
                    // Start TTS playback
                    await _ttsService.StartTTSAsync(analysis.Text, targetLanguage, ActivationMethod.Unknown, _ttsCancellationTokenSource.Token, false, false);
                }
                catch (OperationCanceledException)
                {
                    // User cancelled, clean up
                    _isPlayingTTS = false;
                    // Either failure clears the flag and shows the monochrome logo again; no error
                    // flyout is shown from this handler.
                    RestoreDefaultLogoIcon();
                }
                catch (Exception)
                {
                    // Error during text to speech
                    _isPlayingTTS = false;
                    RestoreDefaultLogoIcon();
                }
            }
        };
        logoMenuFlyout.Items.Add(ttsItem);

        var feedbackItem = new MenuFlyoutItem
        {
            Text = locManager.Loc(MessageKey.SendFeedbackLabel, "Send Feedback")
        };
        feedbackItem.Click += (s, e) =>
        {
            // Track menu item click for send feedback
            App.AppendAction(ActionType.PressedSendFeedbackHistoryDetailLogoBadge, 0, null, null, LanguageIdentifier.Unknown);
            // Each click opens a new settings window on its feedback page.
            var settingsWindow = new SettingsWindow("Feedback");
            settingsWindow.Activate();
        };
        logoMenuFlyout.Items.Add(feedbackItem);

        var settingsItem = new MenuFlyoutItem
        {
            Text = locManager.Loc(MessageKey.SettingsButtonText, "Settings")
        };
        settingsItem.Click += (s, e) =>
        {
            // Track menu item click for settings
            App.AppendAction(ActionType.OpenedSettingsHistoryDetailLogoBadge, 0, null, null, LanguageIdentifier.Unknown);
            // Open general settings window
            var settingsWindow = new SettingsWindow("General");
            settingsWindow.Activate();
        };
        logoMenuFlyout.Items.Add(settingsItem);

        var logoButton = new Button
        {
            Width = 28,
            Height = 28,
            Padding = new Thickness(0),
            Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.Transparent),
            BorderThickness = new Thickness(0),
            VerticalAlignment = VerticalAlignment.Center,
            Content = new Grid
            {
                Width = 28,
                Height = 28,
                Children =
                    {
                        logoColorImage,
                        logoMonoImage,
                        logoPauseIcon
                    }
            }
        };

        // Store reference for error flyout
        _currentLogoButton = logoButton;

        // Add hover and click handlers
        logoButton.Click += (s, e) =>
        {
            // Check if TTS is playing - if so, stop playback and restore icon
            if (_isPlayingTTS)
            {
                // Track icon click to stop TTS playback
                App.AppendAction(ActionType.PressedStopTtsButtonHistoryDetailLogoButton, 0, null, null, LanguageIdentifier.Unknown);
                // While playback runs, the button acts as a stop control and the menu does not
                // open.
                _ttsService.Stop();
                _isPlayingTTS = false;
                RestoreDefaultLogoIcon();
            }
            else
            {
                // Track icon click to show menu flyout
                App.AppendAction(ActionType.PressedHistoryDetailLogoBadge, 0, null, null, LanguageIdentifier.Unknown);
                // Show top-level context menu
                logoMenuFlyout.ShowAt(logoButton);
            }
        };

        logoButton.PointerEntered += (s, e) =>
        {
            // Don't change icon if TTS is playing
            if (_isPlayingTTS) return;
            
            logoColorImage.Visibility = Visibility.Visible;
            logoMonoImage.Visibility = Visibility.Collapsed;
        };

        logoButton.PointerExited += (s, e) =>
        {
            // Don't change icon if TTS is playing
            if (_isPlayingTTS) return;
            
            // While the menu is open the colour logo stays when the pointer leaves; the flyout's
            // Closed handler puts the monochrome logo back.
            if (!logoMenuFlyout.IsOpen)
            {
                logoColorImage.Visibility = Visibility.Collapsed;
                logoMonoImage.Visibility = Visibility.Visible;
            }
        };

        // Opening the menu forces the colour logo, matching the hover state, even when it was
        // opened without hovering.
        logoMenuFlyout.Opened += (s, e) =>
        {
            logoColorImage.Visibility = Visibility.Visible;
            logoMonoImage.Visibility = Visibility.Collapsed;
        };

        logoMenuFlyout.Closed += (s, e) =>
        {
            // Don't change icon if TTS is playing - keep it as pause
            if (_isPlayingTTS) return;
            
            logoColorImage.Visibility = Visibility.Collapsed;
            logoMonoImage.Visibility = Visibility.Visible;
        };

        // Language with SVG icon
        var langInfoPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 4,
            VerticalAlignment = VerticalAlignment.Center
        };
        langInfoPanel.Children.Add(CreateSvgIcon("language_gray.svg", 16));
        langInfoPanel.Children.Add(new TextBlock
        {
            Text = GetLanguageNameFromIdentifier(analysis.LanguageIdentifier),
            Style = (Microsoft.UI.Xaml.Style)Application.Current.Resources["CaptionTextBlockStyle"],
            VerticalAlignment = VerticalAlignment.Center
        });

        // Words analyzed with SVG icon
        var wordInfoPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 4,
            VerticalAlignment = VerticalAlignment.Center
        };
        wordInfoPanel.Children.Add(CreateSvgIcon("match_case_gray.svg", 18));
        string analysisWords = locManager.Loc(MessageKey.NumberOfWordsPrefix, "");
        // Chooses the plural form for the count in the app language; when the prefix resolves to
        // empty and the suffix to " words", a count of 12 shows as "12 words".
        string wordSuffix = locManager.GetPluralSuffix(analysis.WordsAnalyzed,
            PreferencesManager.Shared.AppLanguage,
            MessageKey.NumberOfWordsSingularSuffix, MessageKey.NumberOfWordsSuffix, MessageKey.NumberOfWordsDualSuffix, MessageKey.NumberOfWordsManySuffix, MessageKey.NumberOfWordsPaucalSuffix, " words");
        wordInfoPanel.Children.Add(new TextBlock
        {
            Text = $"{analysisWords}{analysis.WordsAnalyzed}{wordSuffix}",
            Style = (Microsoft.UI.Xaml.Style)Application.Current.Resources["CaptionTextBlockStyle"],
            VerticalAlignment = VerticalAlignment.Center
        });

        // Timestamp with SVG icon (local system time)
        var dateInfoPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 4,
            VerticalAlignment = VerticalAlignment.Center
        };
        dateInfoPanel.Children.Add(CreateSvgIcon("calendar_month_gray.svg", 16));
        // "f" is the current UI culture's full date with short time, applied to the local time
        // computed when the rows were loaded.
        dateInfoPanel.Children.Add(new TextBlock
        {
            Text = analysis.Timestamp.ToString("f", System.Globalization.CultureInfo.CurrentUICulture),
            Style = (Microsoft.UI.Xaml.Style)Application.Current.Resources["CaptionTextBlockStyle"],
            VerticalAlignment = VerticalAlignment.Center
        });

        headerRow.Children.Add(logoButton);
        headerRow.Children.Add(langInfoPanel);
        headerRow.Children.Add(wordInfoPanel);
        headerRow.Children.Add(dateInfoPanel);

        // The title is right-aligned when its text contains any right-to-left character,
        // independently of the markdown's flow direction.
        headerPanel.Children.Add(titleTextBlock);
        headerPanel.Children.Add(headerRow);

        // Divider
        var divider = new Border
        {
            Height = 1,
            Background = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["DividerStrokeColorDefaultBrush"],
            Margin = new Thickness(0, 12, 0, 20)
        };

        // Analysis Content (markdown)
        bool shouldApplyRTL = ConfigManager.Shared.Config.Layers.Contains((LanguageIdentifier)analysis.ResponseLanguageIdentifier);

        // Right-to-left flow is used when the response language is listed in the configuration's
        // Layers, and the markdown is first passed through cleanMarkdown.
        var analysisMarkdown = new CommunityToolkit.WinUI.UI.Controls.MarkdownTextBlock
        {
            Text = cleanMarkdown(analysis.Analysis),
            Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
            Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorPrimaryBrush"],
            FlowDirection = shouldApplyRTL ? FlowDirection.RightToLeft : FlowDirection.LeftToRight
        };

        // Add header, divider and analysis
        AnalysisDetailPanel.Children.Add(headerPanel);
        AnalysisDetailPanel.Children.Add(divider);
        AnalysisDetailPanel.Children.Add(analysisMarkdown);
    }

    /// <summary>
    /// Casts the stored integer to LanguageIdentifier and returns its localized name from the
    /// localization manager.
    /// </summary>
    private string GetLanguageNameFromIdentifier(int languageIdentifier)
    {
        // Find language by identifier
        var language = (LanguageIdentifier)languageIdentifier;
        var interfaceLanguage = PreferencesManager.Shared.AppLanguage;
        return LocalizationManager.Shared.LocLanguage(language);
    }

    /// <summary>
    /// Ignores languageCode and delegates to the identifier lookup.
    /// </summary>
    private string GetLanguageName(string languageCode, int languageIdentifier)
    {
        // Fallback to identifier-based lookup
        return GetLanguageNameFromIdentifier(languageIdentifier);
    }

    /// <summary>
    /// Formats a duration in seconds for the learning-time card in the app's interface language.
    /// </summary>
    private string FormatTime(double seconds)
    {
        return DurationFormatter.FormatSeconds(seconds, PreferencesManager.Shared.AppLanguage);
    }

    /// <summary>
    /// Cleans up markdown headings that use multiple # symbols (convert ## to #, ### to ##, etc.)
    /// Preserves list items but removes leading whitespace from them
    /// </summary>
    private string cleanMarkdown(string text)
    {
        // Null or empty input is returned unchanged.
        if (string.IsNullOrEmpty(text))
            return text;

        // Define replacements
        // We capture the part to keep in a group or just replace the whole match
        // Pattern 1: Remove whitespace before hyphens (preserve - formatting)
        // Pattern 2 & 3: Match headings with optional leading whitespace and replace with clean # format

        // Using a list of tuples for pattern and replacement
        // Note: For replacements using groups, we use $1
        var replacements = new[]
        {
            (Pattern: @"(\r?\n)\s+\-", Replacement: "$1-"),
            (Pattern: @"(^|\r?\n)\s*###\s", Replacement: "$1## "),
            (Pattern: @"(^|\r?\n)\s*##\s", Replacement: "$1# ")
        };

        string result = text;

        // The three passes run in sequence, each on the previous pass's output. The first removes
        // indentation before list hyphens; because \s also matches line breaks, "\n\n   - item"
        // collapses to "\n- item". The other two lower heading levels, accepting leading
        // whitespace and requiring a space after the hashes.
        foreach (var (pattern, replacement) in replacements)
        {
            try
            {
                var regex = new Regex(pattern, RegexOptions.Singleline);
                result = regex.Replace(result, replacement);
            }
            catch (Exception ex)
            {
                // Any exception while building or applying a pattern returns the original input,
                // discarding the earlier passes.
                Console.WriteLine($"Regex error: {ex.Message}");
                return text; // Return original if regex fails
            }
        }

        return result;
    }

    /// <summary>
    /// Applies a clicked language: it logs the choice and clears any search, since a search would
    /// override the language filter. It then refilters, recomputes statistics and cards, and shows
    /// either the first analysis or the empty state.
    /// </summary>
    private async void LanguagesListView_ItemClick(object sender, Microsoft.UI.Xaml.Controls.ItemClickEventArgs e)
    {
        if (e.ClickedItem is LanguageItem language)
        {
            App.AppendAction(ActionType.FilteredHistoryByLanguage, language.LanguageIdentifier, null, null, LanguageIdentifier.Unknown);
            _selectedLanguage = language;

            // Clear search when switching languages to show all results for the selected language
            if (!string.IsNullOrWhiteSpace(_searchText))
            {
                // The guard flag makes SearchBox_TextChanged skip this programmatic clear, so no
                // search is logged and the list isn't refiltered twice.
                _isUpdatingSearchBox = true;
                SearchBox.Text = "";
                _searchText = "";
                _isUpdatingSearchBox = false;
                // Wait a bit to ensure the UI updates before applying the filter
                await Task.Delay(50);
            }

            FilterAnalyses();
            LoadStatistics();
            CreateStatisticsCards();

            // Select first analysis
            if (_analyses.Count > 0)
            {
                AnalysesListView.SelectedItem = _analyses.First();
                ShowAnalysisDetails(_analyses.First());
            }
            else
            {
                // With no analyses for this language, the detail pane is cleared and the
                // placeholder is shown.
                AnalysisDetailPanel.Children.Clear();
                EmptyStatePanel.Visibility = Visibility.Visible;
            }
        }
    }

    private void AnalysesListView_ItemClick(object sender, Microsoft.UI.Xaml.Controls.ItemClickEventArgs e)
    {
        // Item clicks render the clicked analysis; list selection changes without a click are
        // handled in OnWindowKeyDown.
        if (e.ClickedItem is AnalysisItem analysis)
        {
            App.AppendAction(ActionType.SelectedAnalysis, 0, null, null, LanguageIdentifier.Unknown);
            ShowAnalysisDetails(analysis);
        }
    }

    /// <summary>
    /// Handles key down events for the ListView when it has focus or forwarded keys at window level
    /// Processes arrow keys for navigation without requiring focus on items
    /// </summary>
    private void OnWindowKeyDown(object sender, KeyRoutedEventArgs e)
    {
        // Only handle arrow keys at window level (for results navigation)
        if (e.Key != Windows.System.VirtualKey.Down && e.Key != Windows.System.VirtualKey.Up)
            return;

        // Focus is looked up in this window's XAML root; when nothing has focus, the key is left
        // alone.
        var focused = FocusManager.GetFocusedElement(this.Content?.XamlRoot) as DependencyObject;

        // Allow focused elements (search box, buttons, etc.) to receive navigation input
        if (focused == null || IsWithin(focused, SearchBox))
            return;

        // Preserve native behaviors within the list
        if (IsWithin(focused, AnalysesListView))
        {
            // Arrow keys inside the list are left to it, and the pane is re-rendered only when the
            // list's selected item differs from the analysis shown.
            if (AnalysesListView.SelectedItem is AnalysisItem selectedItem &&
                !(selectedItem == _selectedAnalysis))
            {
                ShowAnalysisDetails(selectedItem);
            }
            return;
        }

        // Otherwise, navigate analyses list directly
        if (MoveSelection(e.Key == Windows.System.VirtualKey.Down ? 1 : -1))
        {
            // The key is marked handled only when the selection actually moved, so keys at either
            // end of the list keep their default routing.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Moves the shown analysis by delta within the filtered list and reports whether it moved.
    /// With three items and the last one shown, +1 gives index 3, which is out of range, so it
    /// returns false. It also returns false when nothing is shown or the shown item is no longer in
    /// the filtered list.
    /// </summary>
    private bool MoveSelection(int delta)
    {
        if (_selectedAnalysis == null || _analyses.Count == 0)
            return false;

        int currentIndex = _analyses.IndexOf(_selectedAnalysis);
        if (currentIndex < 0)
            return false;

        int newIndex = currentIndex + delta;
        if (newIndex < 0 || newIndex >= _analyses.Count)
            return false;

        var newSelection = _analyses[newIndex];
        AnalysesListView.SelectedItem = newSelection;
        AnalysesListView.ScrollIntoView(newSelection);
        ShowAnalysisDetails(newSelection);
        return true;
    }

    /// <summary>
    /// Walks visual-tree parents upward from node; returns true if ancestor is node itself or any
    /// of its parents, and false for a null ancestor.
    /// </summary>
    private static bool IsWithin(DependencyObject node, DependencyObject? ancestor)
    {
        if (ancestor == null)
            return false;

        var current = node;
        while (current != null)
        {
            if (current == ancestor)
                return true;

            current = VisualTreeHelper.GetParent(current);
        }

        return false;
    }

    /// <summary>
    /// Ignores changes made by code while the guard is set; otherwise it logs the query text and
    /// refilters the list, leaving the statistics and the detail pane as they are.
    /// </summary>
    private void SearchBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        if (_isUpdatingSearchBox)
            return;

        App.AppendAction(ActionType.SearchHistory, 0L, sender.Text, null, LanguageIdentifier.Unknown);
        _searchText = sender.Text;
        FilterAnalyses();
    }

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Handler for the static save event; it only queues the refresh, so all reloading and UI
    /// changes run on this window's dispatcher queue.
    /// </summary>
    private void OnAnalysisSaved(object? sender, EventArgs e)
    {
        // Marshal back to UI thread and refresh the list there
        this.DispatcherQueue.TryEnqueue(async () =>
        {
            await RefreshAnalysisListAsync();
        });
    }

    /// <summary>
    /// Reloads analyses, languages and statistics, then reselects the previously shown analysis by
    /// Id, because reloading creates new item objects. If that analysis is gone, or none was shown,
    /// the first filtered analysis is displayed. Exceptions are swallowed.
    /// </summary>
    private async Task RefreshAnalysisListAsync()
    {
        try
        {
            // Store currently selected analysis ID
            var selectedAnalysisId = _selectedAnalysis?.Id;

            // Refresh data
            await LoadAnalysesFromDatabaseAsync();
            // _selectedLanguage still refers to an old LanguageItem after this rebuild, but
            // filtering compares only its identifier, so the language filter survives.
            await LoadLanguagesAsync();

            // Refresh statistics
            LoadStatistics();
            CreateStatisticsCards();

            // Try to restore selection
            if (selectedAnalysisId.HasValue)
            {
                var analysisToSelect = _analyses.FirstOrDefault(a => a.Id == selectedAnalysisId.Value);
                if (analysisToSelect != null)
                {
                    AnalysesListView.SelectedItem = analysisToSelect;
                    ShowAnalysisDetails(analysisToSelect);
                }
                else if (_analyses.Count > 0)
                {
                    // If selected item no longer exists, select the first one
                    AnalysesListView.SelectedItem = _analyses.First();
                    ShowAnalysisDetails(_analyses.First());
                }
            }
            else if (_analyses.Count > 0)
            {
                // No prior selection, select the first one
                AnalysesListView.SelectedItem = _analyses.First();
                ShowAnalysisDetails(_analyses.First());
            }
        }
        catch (Exception)
        {
            // Error refreshing analysis list
        }
    }

    /// <summary>
    /// Formats copied text for retrieval: keeps focused language items as-is, formats other items with 4 spaces + hyphens
    /// </summary>
    private string FormatTextForCopy(string inputText, string analysisText)
    {
        // Turns the markdown analysis into indented plain text below the input line. Headings lose
        // their '#' marks, list items get four spaces (or eight once the "Word by Word Analysis"
        // heading has been seen), and other lines are copied trimmed.
        var result = inputText + "\n";
        // Splitting on both line-ending styles lets analyses saved with either convention be
        // handled the same way.
        var lines = analysisText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

        int lineIndex = 0;
        bool foundWordByWordAnalysis = false;

        while (lineIndex < lines.Length)
        {
            var line = lines[lineIndex].Trim();

            // Blank lines are skipped, so all vertical spacing in the output comes from the
            // newline added before each heading.
            if (string.IsNullOrEmpty(line))
            {
                lineIndex++;
                continue;
            }

            // Check if this is a heading (starts with #)
            if (line.StartsWith("#"))
            {
                // Heading names are compared exactly and case-sensitively after the hashes and
                // surrounding spaces are removed.
                var headingText = line.TrimStart('#').Trim();

                // Keep Romaji, Pinyin, Jyutping, Translation as-is, with their items
                if (headingText == "Romaji" || headingText == "Pinyin" || headingText == "Jyutping")
                {
                    // For these headings, one following hyphen line is consumed and indented; if
                    // the next line isn't a list item, the index steps back so the main loop
                    // handles it.
                    result += "\n" + headingText + "\n";
                    // Add the next lines (items under this heading)
                    if (lineIndex + 1 < lines.Length)
                    {
                        lineIndex++;
                        var nextLine = lines[lineIndex].Trim();
                        if (nextLine.StartsWith("-"))
                        {
                            result += "    " + nextLine + "\n";
                        }
                        else
                        {
                            // Back up if this isn't a list item
                            lineIndex--;
                        }
                    }
                }
                else if (headingText == "Translation")
                {
                    // Translation heading + first item only (stop at Word by Word Analysis)
                    result += "\nTranslation\n";
                    // Only the first item is taken here, but later hyphen lines still reach the
                    // list-item branch below and are indented four spaces.
                    if (lineIndex + 1 < lines.Length)
                    {
                        lineIndex++;
                        var nextLine = lines[lineIndex].Trim();
                        if (nextLine.StartsWith("-"))
                        {
                            result += "    " + nextLine + "\n";
                        }
                        else
                        {
                            lineIndex--;
                        }
                    }
                }
                else if (headingText == "Word by Word Analysis")
                {
                    result += "\nWord by Word Analysis\n";
                    // From here on the flag stays set, so every later heading is treated as a
                    // sub-heading and every later list item gets eight spaces.
                    foundWordByWordAnalysis = true;
                }
                else if (foundWordByWordAnalysis)
                {
                    // Sub-headings within Word by Word Analysis get 4 spaces
                    result += "\n    " + headingText + "\n";
                    // Add items with 8 spaces
                    if (lineIndex + 1 < lines.Length)
                    {
                        // The next line is consumed and indented eight spaces whether or not it is
                        // a list item. For example, "### Hello" followed by "- greeting" yields
                        // "\n    Hello\n        - greeting\n".
                        lineIndex++;
                        var nextLine = lines[lineIndex].Trim();
                        if (nextLine.StartsWith("-"))
                        {
                            result += "        " + nextLine + "\n";
                        }
                        else
                        {
                            result += "        " + nextLine + "\n";
                        }
                    }
                }
                else
                {
                    result += "\n" + headingText + "\n";
                }
            }
            else if (line.StartsWith("-"))
            {
                // List items
                if (foundWordByWordAnalysis)
                {
                    result += "        " + line + "\n";
                }
                else
                {
                    result += "    " + line + "\n";
                }
            }
            else
            {
                result += line + "\n";
            }

            // Every branch ends here and advances past the current line; branches that consumed a
            // following line have already moved the index onto it.
            lineIndex++;
        }

        return result;
    }

    /// <summary>
    /// Stops any playback, cancels the last token source and unsubscribes from the static save
    /// event, which would otherwise keep referencing this closed window and keep refreshing it.
    /// </summary>
    private void OnClosed(object sender, WindowEventArgs args)
    {
        // Stop all TTS playback before closing
        _ttsService.Stop();
        _ttsCancellationTokenSource?.Cancel();
        
        // Unsubscribe from events
        StreamingWindow.AnalysisSaved -= OnAnalysisSaved;
    }
}
