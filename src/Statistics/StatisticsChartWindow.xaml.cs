/*
 * Shows a window that charts one statistic (learning time, analysis count or words analyzed) from
 * the analyses table of the local SQLite database, optionally limited to one language. The
 * constructor sizes and places the window, then starts an async setup that localizes text, builds
 * the header, reads the oldest record date, picks which time-range buttons to show and loads data.
 * Loading fills the shared _dailyStats list with one entry per local calendar day, and the summary
 * total, the cumulative area chart and the daily bar chart all read that same list. Clicking a
 * range button changes _selectedTimeRangeButton and repeats the load, summary and drawing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Syviria.Database;
using Messages;
using Microsoft.Data.Sqlite;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.UI.Text;
using WinRT.Interop;
using Windows.UI;
using CommunityToolkit.WinUI.UI.Controls;

namespace Syviria
{
    public sealed partial class StatisticsChartWindow : Window
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr GetWindowLongPtr(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Sets the owner of the child window through the GWLP_HWNDPARENT slot. In Win32 an owned
        /// window stays in front of its owner and is hidden when the owner is minimized.
        /// </summary>
        private static void SetWindowOwner(IntPtr childHandle, IntPtr ownerHandle)
        {
            const int GWLP_HWNDPARENT = -8;
            SetWindowLongPtr(childHandle, GWLP_HWNDPARENT, ownerHandle);
        }

        /// <summary>
        /// Points at the database file returned by AnalysisDatabase.GetDatabasePath. Each query
        /// opens its own short-lived connection with this string.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// One entry per day in ascending date order. It is cleared and refilled on every load and
        /// may be swapped for a gap-filled list, so it is not readonly.
        /// </summary>
        private List<DailyStat> _dailyStats = new List<DailyStat>();
        private readonly StatType _statType;
        /// <summary>
        /// A value of -1 means every language. Any other value adds a detected_language_identifier
        /// filter to both queries and a language suffix to the title.
        /// </summary>
        private readonly int _languageIdentifier;
        /// <summary>
        /// Decides the query window in LoadDailyStatsFromDatabase by reference comparison with the
        /// four named buttons. It is null until InitializeUIAsync assigns AllTimeButton.
        /// </summary>
        private Button _selectedTimeRangeButton;
        /// <summary>
        /// Local date of the oldest analysis, or null when the table is empty, nothing matches the
        /// language, or the query failed. Null hides the Year button and makes All Time unfiltered.
        /// </summary>
        private DateTime? _oldestDataPoint;

        public StatisticsChartWindow(StatType statType, int languageIdentifier = -1, Window? parentWindow = null)
        {
            // Named XAML elements exist only after InitializeComponent, and later steps read and
            // change them.
            this.InitializeComponent();

            // Set window size to 60% width and 85% height, centered on parent or screen
            var displayArea = Microsoft.UI.Windowing.DisplayArea.Primary;
            // Sizes come from the primary display's work area, not from the parent's monitor. For
            // example, a 1920x1040 work area gives a 1152x884 window.
            var workArea = displayArea.WorkArea;
            const double widthPercent = 0.6;
            const double heightPercent = 0.85;
            int windowWidth = (int)(workArea.Width * widthPercent);
            int windowHeight = (int)(workArea.Height * heightPercent);

            // Make window modal to parent using Win32 API
            if (parentWindow is not null)
            {
                // Get window handles
                var parentHandle = WindowNative.GetWindowHandle(parentWindow);
                // Both handles must be read before SetWindowOwner, which needs the native handle
                // of each window.
                var childHandle = WindowNative.GetWindowHandle(this);

                // Set parent window ownership (modality)
                SetWindowOwner(childHandle, parentHandle);

                // Center on parent window
                var parentPosition = parentWindow.AppWindow.Position;
                var parentSize = parentWindow.AppWindow.Size;

                // Centers on the parent's rectangle. For example, a parent at (100, 50) sized
                // 1600x1000 with a 1152x884 window gives x = 100 + 224 = 324 and y = 50 + 58 =
                // 108.
                int x = parentPosition.X + (parentSize.Width - windowWidth) / 2;
                int y = parentPosition.Y + (parentSize.Height - windowHeight) / 2;

                // Adjust for screen bounds
                x = Math.Max(0, Math.Min(x, workArea.Width - windowWidth));
                // Clamps the position into [0, workArea size minus window size]. For example, a
                // computed x of 1900 with a 1920-wide work area and a 1152-wide window becomes
                // 768. A negative result becomes 0.
                y = Math.Max(0, Math.Min(y, workArea.Height - windowHeight));

                this.AppWindow.MoveAndResize(new Windows.Graphics.RectInt32(x, y, windowWidth, windowHeight));
            }
            else
            {
                // No parent, center on screen
                int x = (workArea.Width - windowWidth) / 2;
                int y = (workArea.Height - windowHeight) / 2;
                // Integer division centers the window in the work area. For example, (1920 - 1152)
                // / 2 = 384.
                this.AppWindow.MoveAndResize(new Windows.Graphics.RectInt32(x, y, windowWidth, windowHeight));
            }

            // Disable maximize and minimize buttons for modal behavior
            if (this.AppWindow.Presenter is OverlappedPresenter presenter)
            {
                // This applies only when the presenter is an OverlappedPresenter. Other presenter
                // kinds keep their default buttons.
                presenter.IsMaximizable = false;
                presenter.IsMinimizable = false;
            }

            if (AppWindowTitleBar.IsCustomizationSupported())
            {
                AppWindowTitleBar titleBar = this.AppWindow.TitleBar;
                // Content is drawn under the title bar area. Transparent caption button
                // backgrounds let the window's own header show through behind them.
                titleBar.ExtendsContentIntoTitleBar = true;
                titleBar.ButtonBackgroundColor = Microsoft.UI.Colors.Transparent;
                titleBar.ButtonInactiveBackgroundColor = Microsoft.UI.Colors.Transparent;
            }

            // These fields are assigned after window placement but before InitializeUIAsync
            // starts, because setup and loading read them.
            _statType = statType;
            _languageIdentifier = languageIdentifier;
            string dbPath = AnalysisDatabase.GetDatabasePath();
            _connectionString = $"Data Source={dbPath}";

            // The method is empty, so no schema work happens before the UI setup starts.
            InitializeDatabase();

            // Runs without awaiting. The constructor returns at the first await, and the rest of
            // the setup continues later on the calling thread's synchronization context.
            _ = InitializeUIAsync();
        }

        private async Task InitializeUIAsync()
        {
            // Setup resumes 100 ms after the constructor returns, so the named elements are
            // touched only after the window has begun to show.
            await Task.Delay(100);

            // Header text depends on localized strings and on _statType and _languageIdentifier,
            // which the constructor has already set.
            LocalizeUI();
            SetupHeader();

            // Force RTL layout if needed
            if (this.Content is Grid rootGrid)
            {
                // The root grid follows the app-wide direction so labels and buttons mirror for
                // right-to-left languages.
                rootGrid.FlowDirection = SettingsWindow.AppFlowDirection;
            }
            
            // Always LTR for the actual chart lines and data
            CumulativeChartCanvas.FlowDirection = FlowDirection.LeftToRight;
            // The canvases stay left-to-right and mirror their own drawing through the IsRtl
            // checks. Without this, mirroring would apply twice.
            DailyChartCanvas.FlowDirection = FlowDirection.LeftToRight;

            // Adjust header margins for RTL
            if (SettingsWindow.IsRtl)
            {
                if (HeaderIcon.Parent is StackPanel headerPanel)
                {
                    // The 80-pixel left margin keeps the header content clear of whatever occupies
                    // the left edge of the extended title bar in right-to-left layout.
                    headerPanel.Margin = new Thickness(80, 0, 0, 0);
                }
            }

            // This call must finish before the next two steps, because both
            // ConfigureTimeRangeButtons and the All Time branch of LoadDailyStatsFromDatabase read
            // _oldestDataPoint.
            await GetOldestDataPoint();
            ConfigureTimeRangeButtons();

            // All Time is the initial range. It is set before LoadDataAsync because the loader
            // maps the selected button to a day count.
            _selectedTimeRangeButton = AllTimeButton;
            UpdateTimeRangeButtonStyles();

            await LoadDataAsync();
        }

        private void LocalizeUI()
        {
            // Each Loc call is given an English fallback string for its key.
            var localization = LocalizationManager.Shared;

            WeekButton.Content = localization.Loc(MessageKey.Week, "Week");
            MonthButton.Content = localization.Loc(MessageKey.Month, "Month");
            YearButton.Content = localization.Loc(MessageKey.Year, "Year");
            AllTimeButton.Content = localization.Loc(MessageKey.AllTime, "All Time");

            TotalLabel.Text = localization.Loc(MessageKey.Total, "Total");
            CumulativeLabel.Text = localization.Loc(MessageKey.Cumulative, "Cumulative");
            DailyLabel.Text = localization.Loc(MessageKey.Daily, "Daily");

            InfoTooltip.Content = localization.Loc(MessageKey.LearningTimeDescription, "Estimated time spent reading analyses");
        }

        private void InitializeDatabase()
        {
            // Statistics derive exclusively from the master `analyses` ledger;
            // no schema work is needed at window-open time.
        }

        /// <summary>
        /// Returns early when the header elements are missing, which leaves the title and icon as
        /// declared in XAML.
        /// </summary>
        private void SetupHeader()
        {
            if (HeaderTitle == null || HeaderIcon == null)
                return;

            var loc = LocalizationManager.Shared;

            // Configure header based on statistics type
            (string title, string iconGlyph, Color color, string? iconFile) = _statType switch
            {
                StatType.LearningTime => (loc.Loc(MessageKey.LearningTime, "Learning Time"), "\uE121", Color.FromArgb(255, 76, 217, 100), null),
                StatType.Translations => (loc.Loc(MessageKey.Analyses, "Analyses"), "", Color.FromArgb(255, 94, 173, 255), "article_blue.svg"),
                StatType.WordsAnalyzed => (loc.Loc(MessageKey.WordsAnalyzed, "Words Analyzed"), "", Color.FromArgb(255, 175, 119, 255), "match_case_purple.svg"),
                _ => (loc.Loc(MessageKey.Statistics, "Statistics"), "\uE9D2", Microsoft.UI.Colors.Gray, null)
            };

            HeaderTitle.Text = title;

            if (iconFile != null)
            {
                // Use SVG icon — hide FontIcon, insert an Image element
                HeaderIcon.Visibility = Visibility.Collapsed;
                // Packaged assets resolve through the ms-appx scheme under Assets/icons/material.
                var svgSource = new SvgImageSource(new Uri($"ms-appx:///Assets/icons/material/{iconFile}"));
                var svgImage = new Image
                {
                    Width = 22,
                    Height = 22,
                    Source = svgSource
                };
                if (HeaderIcon.Parent is StackPanel headerPanel)
                {
                    int iconIndex = headerPanel.Children.IndexOf(HeaderIcon);
                    // Inserting at the FontIcon's own index places the 22x22 image where the
                    // collapsed glyph sat. This only happens when the icon's parent is a
                    // StackPanel.
                    headerPanel.Children.Insert(iconIndex, svgImage);
                }
            }
            else
            {
                // The glyph and tint apply only to the FontIcon path. SVG icons carry their own
                // colors.
                HeaderIcon.Glyph = iconGlyph;
                HeaderIcon.Foreground = new SolidColorBrush(color);
            }

            // Hide info icon
            if (InfoIcon != null)
            {
                // The info icon is collapsed for every statistic type, so the InfoTooltip text set
                // in LocalizeUI is not reachable through it.
                InfoIcon.Visibility = Visibility.Collapsed;
            }

            // Optionally add language name to title if languageIdentifier is provided, using app language
            if (_languageIdentifier != -1)
            {
                // The stored int is cast back to the LanguageIdentifier enum to get its localized
                // name without flag or English translation.
                var language = (LanguageIdentifier)_languageIdentifier;
                var currentSystemLanguage = PreferencesManager.Shared.AppLanguage;
                var languageName = LocalizationManager.Shared.LocLanguage(language, includeFlagImoji: false, includeEnglishNameTranslation: false);
                // The language name is appended after the localized title. For example, the title
                // becomes the localized "Analyses" followed by " - " and the language name.
                HeaderTitle.Text = $"{HeaderTitle.Text} - {languageName}";
            }
        }

        /// <summary>
        /// Order matters. The summary and charts read _dailyStats, so they must run after the
        /// awaited load has replaced it.
        /// </summary>
        private async Task LoadDataAsync()
        {
            await LoadDailyStatsFromDatabase();
            UpdateSummary();
            DrawCharts();
        }

        /// <summary>
        /// Reads the earliest local calendar date in analyses, optionally for one language, into
        /// _oldestDataPoint.
        /// </summary>
        private async Task GetOldestDataPoint()
        {
            try
            {
                using var connection = new SqliteConnection(_connectionString);
                await connection.OpenAsync();

                // The language filter is added only when a language is set, and the parameter is
                // bound under the same condition so both always match.
                string languageFilter = _languageIdentifier != -1
                    ? " WHERE detected_language_identifier = @languageIdentifier"
                    : "";

                // The timestamp is divided by 1,000,000,000 to get the seconds that 'unixepoch'
                // expects, so stored values are read as nanoseconds since the epoch. 'localtime'
                // makes the day boundary follow the local time zone.
                string query = $@"
                    SELECT MIN(DATE(timestamp / 1000000000, 'unixepoch', 'localtime')) as oldest_date
                    FROM analyses
                    {languageFilter}";

                using var command = new SqliteCommand(query, connection);
                if (_languageIdentifier != -1)
                {
                    command.Parameters.AddWithValue("@languageIdentifier", _languageIdentifier);
                }

                var result = await command.ExecuteScalarAsync();
                // MIN over no rows returns SQL NULL, which arrives as DBNull. In that case, and on
                // a parse failure, the field stays null.
                if (result != null && result != DBNull.Value && DateTime.TryParse(result.ToString(), System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime oldestDate))
                {
                    // SQLite DATE gives yyyy-MM-dd, which parses under the invariant culture to
                    // midnight of that day.
                    _oldestDataPoint = oldestDate;
                }
            }
            catch (Exception)
            {
                // Fail silently
            }
        }

        /// <summary>
        /// Shapes the button group so only its two outer ends are rounded. It also decides whether
        /// Year is shown, based on how far back data goes.
        /// </summary>
        private void ConfigureTimeRangeButtons()
        {
            bool isRtl = SettingsWindow.IsRtl;
            // In RTL, the "left" button of a group appears on the right
            var leftRounding = isRtl ? new CornerRadius(0, 4, 4, 0) : new CornerRadius(4, 0, 0, 4);
            // CornerRadius runs top-left, top-right, bottom-right, bottom-left. In left-to-right
            // layout Week rounds its left corners, and in right-to-left layout it rounds its right
            // corners, which sit on the outside edge after mirroring.
            var rightRounding = isRtl ? new CornerRadius(4, 0, 0, 4) : new CornerRadius(0, 4, 4, 0);

            WeekButton.CornerRadius = leftRounding;

            // With no known oldest date, Year is hidden and Month becomes a square middle button
            // between Week and All Time.
            if (!_oldestDataPoint.HasValue)
            {
                YearButton.Visibility = Visibility.Collapsed;
                MonthButton.CornerRadius = new CornerRadius(0);
                AllTimeButton.CornerRadius = rightRounding;
                return;
            }

            TimeSpan daySpan = DateTime.Today - _oldestDataPoint.Value;
            // Year is shown only when data is more than 30 days old. For example, oldest data from
            // 45 days ago shows Week, Month, Year and All Time. Data from 20 days ago shows only
            // three buttons.
            if (daySpan.TotalDays > 30)
            {
                YearButton.Visibility = Visibility.Visible;
                MonthButton.CornerRadius = new CornerRadius(0);
                YearButton.CornerRadius = new CornerRadius(0);
                AllTimeButton.CornerRadius = rightRounding;
            }
            else
            {
                YearButton.Visibility = Visibility.Collapsed;
                MonthButton.CornerRadius = new CornerRadius(0);
                AllTimeButton.CornerRadius = rightRounding;
            }
        }

        /// <summary>
        /// Runs one grouped query per load and turns each row into a DailyStat. For ranges with a
        /// bounded span, it pads every missing day with zeros so bars and points line up one-to-one
        /// with calendar days.
        /// </summary>
        private async Task LoadDailyStatsFromDatabase()
        {
            _dailyStats.Clear();

            try
            {
                // Determine days back based on selected time range button
                int days = -1; // -1 means all time
                // The selected button is compared by reference with the named buttons. A null or
                // unrecognized selection leaves days at -1, which means no date filter.
                if (_selectedTimeRangeButton == WeekButton)
                    days = 7;
                else if (_selectedTimeRangeButton == MonthButton)
                    days = 30;
                else if (_selectedTimeRangeButton == YearButton)
                    days = 365;
                else if (_selectedTimeRangeButton == AllTimeButton)
                {
                    if (_oldestDataPoint.HasValue)
                    {
                        TimeSpan daySpan = DateTime.Today - _oldestDataPoint.Value;
                        // All Time shrinks to the smallest window that holds every record. For
                        // example, oldest data 5 days back uses 7 days, 20 days back uses 30, and
                        // 100 days back uses no filter.
                        if (daySpan.TotalDays <= 7)
                            days = 7;
                        else if (daySpan.TotalDays <= 30)
                            days = 30;
                        else
                            days = -1;
                    }
                    else
                    {
                        days = -1;
                    }
                }

                using var connection = new SqliteConnection(_connectionString);
                await connection.OpenAsync();

                string query = "";
                var parameters = new List<ValueTuple<string, object>>();

                // Add date filter if needed
                if (days > 0)
                {
                    // The cutoff is inclusive and uses local dates. For example, days = 7 keeps
                    // today and the seven days before it. Only the integer day count is placed
                    // into the SQL text, while the language value is bound as a parameter.
                    query += $" WHERE DATE(timestamp / 1000000000, 'unixepoch', 'localtime') >= DATE('now', 'localtime', '-{days} days')";
                }

                // Add language filter if needed
                if (_languageIdentifier != -1)
                {
                    // The keyword depends on whether the date filter already added a WHERE, so the
                    // two filters can join in either combination.
                    query += query.Contains("WHERE") ? " AND" : " WHERE";
                    query += " detected_language_identifier = @languageIdentifier";
                    parameters.Add(("@languageIdentifier", _languageIdentifier));
                }

                // Rows are grouped by local calendar day and sorted ascending. COALESCE turns a
                // day whose words_analyzed values are all NULL into 0 instead of NULL, so GetInt32
                // on column 2 can read it.
                string fullQuery = $@"
                SELECT
                    DATE(timestamp / 1000000000, 'unixepoch', 'localtime') as date,
                    COUNT(*) as translation_count,
                    COALESCE(SUM(words_analyzed), 0) as total_words
                FROM analyses
                {query}
                GROUP BY DATE(timestamp / 1000000000, 'unixepoch', 'localtime')
                ORDER BY date ASC";

                using var command = new SqliteCommand(fullQuery, connection);

                // Add parameters
                foreach (var (paramName, paramValue) in parameters)
                {
                    command.Parameters.AddWithValue(paramName, paramValue);
                }

                using var reader = await command.ExecuteReaderAsync();
                while (await reader.ReadAsync())
                {
                    // Rows whose date text does not parse are skipped rather than stored.
                    if (DateTime.TryParse(reader.GetString(0), System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                    {
                        int translationCount = reader.GetInt32(1);
                        int wordsAnalyzed = reader.GetInt32(2);

                        // Learning time is not stored. It is derived from the day's word count
                        // through AnalysisDatabase.LearningTimeSeconds.
                        double learningTime = AnalysisDatabase.LearningTimeSeconds(wordsAnalyzed);

                        _dailyStats.Add(new DailyStat
                        {
                            Date = date,
                            TranslationCount = translationCount,
                            WordsAnalyzed = wordsAnalyzed,
                            LearningTime = learningTime
                        });
                    }
                }

                // Fill in missing dates for all time ranges with visible date span
                if (_dailyStats.Count > 0 && days > 0)
                {
                    // The loop runs from today minus days through today inclusive, so it yields
                    // days + 1 entries. For example, Week gives 8 entries, matching the SQL
                    // cutoff.
                    DateTime startDate = DateTime.Today.AddDays(-days);
                    DateTime endDate = DateTime.Today;
                    HashSet<DateTime> existingDates = _dailyStats.Select(s => s.Date.Date).ToHashSet();
                    
                    List<DailyStat> completeStats = new List<DailyStat>();
                    for (DateTime date = startDate; date <= endDate; date = date.AddDays(1))
                    {
                        if (existingDates.Contains(date))
                        {
                            // For dates present in the set, the existing DailyStat is copied over.
                            // Its LearningTime was already computed from the real word count.
                            completeStats.Add(_dailyStats.First(s => s.Date.Date == date));
                        }
                        else
                        {
                            completeStats.Add(new DailyStat
                            {
                                Date = date,
                                TranslationCount = 0,
                                WordsAnalyzed = 0,
                                LearningTime = 0
                            });
                        }
                    }
                    // The list is replaced rather than edited in place, and it keeps ascending
                    // order because the loop walks forward one day at a time.
                    _dailyStats = completeStats;
                }
            }
            catch (SqliteException)
            {
            }
            catch (Exception)
            {
                // Fail silently
            }
        }

        /// <summary>
        /// Sums the loaded range for the chosen statistic, so the total always matches the selected
        /// time range rather than all history.
        /// </summary>
        private void UpdateSummary()
        {
            if (TotalValueText == null)
                return;

            // Calculate totals based on statistics type from daily stats
            string totalStr;
            int totalValue;
            switch (_statType)
            {
                case StatType.LearningTime:
                    // Learning time is summed in seconds as a double and formatted as a duration.
                    // The count statistics are summed as ints.
                    double totalLearningTimeSeconds = _dailyStats.Sum(s => s.LearningTime);
                    totalStr = FormatTime(totalLearningTimeSeconds);
                    break;
                case StatType.Translations:
                    totalValue = _dailyStats.Sum(s => s.TranslationCount);
                    totalStr = totalValue.ToString();
                    break;
                case StatType.WordsAnalyzed:
                    totalValue = _dailyStats.Sum(s => s.WordsAnalyzed);
                    totalStr = totalValue.ToString();
                    break;
                default:
                    // An unrecognized statistic type shows "0" instead of a total.
                    totalStr = "0";
                    break;
            }

            // Display total value
            TotalValueText.Text = totalStr;
        }

        private void DrawCharts()
        {
            DrawCumulativeChart();
            DrawDailyChart();
        }

        /// <summary>
        /// Draws a filled area under the running total. The x axis spreads the entries evenly, and
        /// the y axis scales from 0 to the final sum.
        /// </summary>
        private void DrawCumulativeChart()
        {
            if (CumulativeChartCanvas == null)
                return;

            // The canvas is emptied on every draw, so reloading with a new range replaces the old
            // shapes instead of stacking on them.
            CumulativeChartCanvas.Children.Clear();

            if (_dailyStats.Count == 0)
                return;

            double width = CumulativeChartCanvas.ActualWidth;
            double height = CumulativeChartCanvas.ActualHeight;

            // If canvas not measured, hook Loaded and defer drawing
            if (width == 0 || height == 0)
            {
                CumulativeChartCanvas.Loaded += (s, e) =>
                {
                    DrawCumulativeChart();
                };
                return;
            }

            // Calculate cumulative totals
            List<(DateTime date, double cumulativeValue)> chartData = new List<(DateTime, double)>();
            double cumulative = 0;

            foreach (var stat in _dailyStats)
            {
                double currentValue = _statType switch
                {
                    StatType.LearningTime => stat.LearningTime,
                    StatType.Translations => stat.TranslationCount,
                    StatType.WordsAnalyzed => stat.WordsAnalyzed,
                    _ => 0
                };

                // Values are accumulated in list order, so the curve never goes down. For example,
                // daily values 2, 0, 3 give points 2, 2, 5.
                cumulative += currentValue;
                chartData.Add((stat.Date, cumulative));
            }

            // At least two points are needed, because the x step below divides by pointCount - 1.
            // A single-day range therefore draws no curve.
            if (chartData.Count < 2)
                return;

            // Find max value for scaling
            double maxValue = chartData.Max(d => d.cumulativeValue);
            // Because the totals never decrease, the maximum is the last point. Zero here means
            // every day was zero, and dividing by it for scaling would fail.
            if (maxValue == 0)
                return;

            // Chart margins: reserve space for labels
            bool cumIsRtl = SettingsWindow.IsRtl;
            // Right-to-left layout reserves 55 pixels on the left and 30 on the right, and
            // left-to-right layout reserves 30 on each side. DrawDailyChart and DrawChartGrid
            // repeat the same numbers, so all three must change together.
            double labelWidth = cumIsRtl ? 55 : 30;
            double rightLabelWidth = cumIsRtl ? 30 : 30;
            double topMargin = 30;
            double bottomMargin = 30;
            double chartWidth = width - labelWidth - rightLabelWidth;
            double chartHeight = height - topMargin - bottomMargin;

            // Get data color based on statistics type
            Color dataColor = _statType switch
            {
                StatType.LearningTime => Color.FromArgb(255, 76, 217, 100),
                StatType.Translations => Color.FromArgb(255, 94, 173, 255),
                StatType.WordsAnalyzed => Color.FromArgb(255, 175, 119, 255),
                _ => Microsoft.UI.Colors.Gray
            };

            // Create filled polygon from cumulative data
            var invertX = cumIsRtl;

            // The vertical gradient goes from alpha 80 at the top of the shape to alpha 10 at the
            // bottom, in the statistic's color.
            var gradientBrush = new LinearGradientBrush
            {
                StartPoint = new Windows.Foundation.Point(0, 0),
                EndPoint = new Windows.Foundation.Point(0, 1)
            };
            gradientBrush.GradientStops.Add(new GradientStop
            {
                Color = Color.FromArgb(80, dataColor.R, dataColor.G, dataColor.B),
                Offset = 0
            });
            gradientBrush.GradientStops.Add(new GradientStop
            {
                Color = Color.FromArgb(10, dataColor.R, dataColor.G, dataColor.B),
                Offset = 1
            });

            // Build polygon points: curve top + bottom edges
            var pointsList = new PointCollection();
            int pointCount = chartData.Count;

            // Start at bottom-left
            double leftX = invertX ? labelWidth + chartWidth : labelWidth;
            double rightX = invertX ? labelWidth : labelWidth + chartWidth;
            pointsList.Add(new Windows.Foundation.Point(leftX, height - bottomMargin));

            // Add all curve data points
            for (int i = 0; i < pointCount; i++)
            {
                // Points are spaced evenly by index. For example, on a 600x300 canvas in
                // left-to-right layout (chartWidth 540, chartHeight 240), entry 1 of values 2, 2,
                // 5 gets x = 30 + 270 = 300 and y = 270 - 0.4 x 240 = 174.
                double xPercent = (double)i / (pointCount - 1);
                double x = invertX ? labelWidth + chartWidth * (1 - xPercent) : labelWidth + chartWidth * xPercent;
                double yPercent = chartData[i].cumulativeValue / maxValue;
                double y = height - bottomMargin - (yPercent * chartHeight);

                pointsList.Add(new Windows.Foundation.Point(x, y));
            }

            // End at bottom-right
            pointsList.Add(new Windows.Foundation.Point(rightX, height - bottomMargin));

            // Because the polygon is closed, the stroke outlines the top curve and also the two
            // vertical edges and the baseline.
            var polygon = new Polygon
            {
                Points = pointsList,
                Fill = gradientBrush,
                Stroke = new SolidColorBrush(dataColor),
                StrokeThickness = 2
            };

            CumulativeChartCanvas.Children.Add(polygon);

            // Draw grid and labels
            DrawChartGrid(CumulativeChartCanvas, maxValue, chartData.Count);
        }

        /// <summary>
        /// Draws one bar per entry, scaled against the largest single day in the range.
        /// </summary>
        private void DrawDailyChart()
        {
            if (DailyChartCanvas == null)
                return;

            DailyChartCanvas.Children.Clear();

            if (_dailyStats.Count == 0)
                return;

            double width = DailyChartCanvas.ActualWidth;
            double height = DailyChartCanvas.ActualHeight;

            // If the canvas hasn't been measured yet, hook Loaded and defer drawing
            if (width == 0 || height == 0)
            {
                // As with the cumulative chart, drawing waits for the first layout pass when the
                // canvas has no size yet.
                DailyChartCanvas.Loaded += (s, e) =>
                {
                    DrawDailyChart();
                };
                return;
            }
            
            // Get daily values
            List<double> dailyValues = _dailyStats.Select(s => _statType switch
            {
                StatType.LearningTime => s.LearningTime,
                StatType.Translations => s.TranslationCount,
                StatType.WordsAnalyzed => s.WordsAnalyzed,
                _ => 0
            }).ToList();
            
            // When every value is zero, only the clear remains, so the canvas shows no bars and no
            // grid.
            double maxValue = dailyValues.Max();
            if (maxValue == 0)
                return;

            // Chart margins
            bool dailyIsRtl = SettingsWindow.IsRtl;
            double labelWidth = dailyIsRtl ? 55 : 30;
            double rightLabelWidth = dailyIsRtl ? 30 : 30;
            double topMargin = 30;
            double bottomMargin = 30;
            double chartWidth = width - labelWidth - rightLabelWidth;
            double chartHeight = height - topMargin - bottomMargin;

            // Draw bars with scaled widths based on available space
            double barSpacing = 3;
            // Each entry gets an equal slot, with 3 pixels of the slot left as a gap. For example,
            // chartWidth 540 and 8 days give a 67.5-pixel slot and a 64.5-pixel bar. Bars never
            // get narrower than 4 pixels, even when the slot is.
            double barWidth = chartWidth / dailyValues.Count;
            double actualBarWidth = Math.Max(4, barWidth - barSpacing);

            Color barColor = _statType switch
            {
                StatType.LearningTime => Color.FromArgb(255, 76, 217, 100),
                StatType.Translations => Color.FromArgb(255, 94, 173, 255),
                StatType.WordsAnalyzed => Color.FromArgb(255, 175, 119, 255),
                _ => Microsoft.UI.Colors.Gray
            };

            for (int i = 0; i < dailyValues.Count; i++)
            {
                double barHeight = (dailyValues[i] / maxValue) * chartHeight;
                // In left-to-right layout bar i starts at slot i from the left. In right-to-left
                // layout it is placed (i + 1) slots back from the right edge, so the first day is
                // rightmost. Half the gap is added to both to center the bar in its slot.
                double x = dailyIsRtl
                    ? labelWidth + chartWidth - (i + 1) * barWidth + barSpacing / 2
                    : labelWidth + i * barWidth + barSpacing / 2;
                // Canvas y grows downward, so the top of the bar is the baseline minus its height.
                double y = height - bottomMargin - barHeight;

                var bar = new Rectangle
                {
                    Width = actualBarWidth,
                    Height = barHeight,
                    Fill = new SolidColorBrush(barColor) { Opacity = 0.9 },
                    RadiusX = 2,
                    RadiusY = 2
                };

                Canvas.SetLeft(bar, x);
                Canvas.SetTop(bar, y);
                DailyChartCanvas.Children.Add(bar);
            }

            // Draw grid and labels
            DrawChartGrid(DailyChartCanvas, maxValue, dailyValues.Count);
        }

        /// <summary>
        /// Draws the shared axes, five value gridlines and a few date labels. The margins must
        /// match the calling chart's margins, and the date labels index _dailyStats, so they assume
        /// the chart was built from that list in the same order.
        /// </summary>
        private void DrawChartGrid(Canvas canvas, double maxValue, int dataPoints)
        {
            bool gridIsRtl = SettingsWindow.IsRtl;
            double width = canvas.ActualWidth;
            double height = canvas.ActualHeight;
            double labelWidth = gridIsRtl ? 55 : 30;
            double rightLabelWidth = gridIsRtl ? 30 : 30;
            double topMargin = 30;
            double bottomMargin = 30;
            double chartWidth = width - labelWidth - rightLabelWidth;
            double chartHeight = height - topMargin - bottomMargin;

            // Draw horizontal grid lines and Y-axis labels
            for (int i = 0; i <= 4; i++)
            {
                double yPercent = i / 4.0;
                double y = height - bottomMargin - (yPercent * chartHeight);

                // Horizontal grid line
                var line = new Line
                {
                    X1 = labelWidth,
                    Y1 = y,
                    X2 = width - rightLabelWidth,
                    Y2 = y,
                    Stroke = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["DividerStrokeColorDefaultBrush"],
                    StrokeThickness = 1,
                    StrokeDashArray = new DoubleCollection { 2, 4 }
                };
                canvas.Children.Add(line);

                // Y-axis label (horizontal text, positioned vertically as close as possible to grid line)
                double labelValue = maxValue * yPercent;
                var label = new TextBlock
                {
                    Text = _statType == StatType.LearningTime ? FormatTime(labelValue) : FormatNumber(labelValue),
                    FontSize = 11,
                    Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorSecondaryBrush"]
                };
                if (gridIsRtl)
                {
                    // In right-to-left layout the value labels go at x = 4, inside the wider left
                    // margin. Otherwise they start 12 pixels past the right edge of the chart
                    // area.
                    Canvas.SetLeft(label, 4);
                }
                else
                {
                    Canvas.SetLeft(label, width - rightLabelWidth + 12);
                }
                // The label is raised 8 pixels so its text sits roughly centered on the gridline.
                Canvas.SetTop(label, y - 8);
                canvas.Children.Add(label);
            }

            // The vertical axis is on the right edge of the chart area in right-to-left layout and
            // on the left edge otherwise.
            double axisX = gridIsRtl ? (width - rightLabelWidth) : labelWidth;

            // Y-axis vertical line on correct side
            var axisLine = new Line
            {
                X1 = axisX,
                Y1 = topMargin,
                X2 = axisX,
                Y2 = height - bottomMargin,
                Stroke = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["DividerStrokeColorDefaultBrush"],
                StrokeThickness = 1
            };
            canvas.Children.Add(axisLine);

            // X-axis horizontal line
            var xAxisLine = new Line
            {
                X1 = labelWidth,
                Y1 = height - bottomMargin,
                X2 = width - rightLabelWidth,
                Y2 = height - bottomMargin,
                Stroke = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["DividerStrokeColorDefaultBrush"],
                StrokeThickness = 1
            };
            canvas.Children.Add(xAxisLine);

            // X-axis date labels (show a few dates)
            if (_dailyStats.Count > 0 && dataPoints > 0)
            {
                // The label step is a quarter of the count, with a minimum of 1. For example, 8
                // points step by 2 (labels at 0, 2, 4, 6), 31 points step by 7 (0, 7, 14, 21, 28),
                // and 3 points label every entry.
                int labelCount = Math.Max(1, dataPoints / 4);
                for (int i = 0; i < dataPoints; i += labelCount)
                {
                    if (i < _dailyStats.Count)
                    {
                        // Labels use the same even spacing as the cumulative curve. A single point
                        // goes to the start edge, which avoids dividing by zero.
                        double xPercent = dataPoints > 1 ? (double)i / (dataPoints - 1) : 0;
                        double x = gridIsRtl
                            ? labelWidth + chartWidth * (1 - xPercent)
                            : labelWidth + chartWidth * xPercent;

                        var dateLabel = new TextBlock
                        {
                            Text = _dailyStats[i].Date.ToString("MMM d", CultureInfo.CurrentUICulture),
                            FontSize = 10,
                            Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorSecondaryBrush"]
                        };

                        // Each label is shifted left by 15 pixels so a short "MMM d" text centers
                        // roughly under its x position.
                        Canvas.SetLeft(dateLabel, x - 15);
                        Canvas.SetTop(dateLabel, height - bottomMargin + 12);
                        canvas.Children.Add(dateLabel);
                    }
                }
            }
        }

        /// <summary>
        /// Shortens values of 1000 or more to thousands with at most one decimal. For example, 1500
        /// becomes "1.5k" and 2000 becomes "2k". Smaller values are rounded to whole numbers, so
        /// 999.6 prints as "1000".
        /// </summary>
        private string FormatNumber(double value)
        {
            if (value >= 1000)
                return $"{value / 1000:0.#}k";
            return value.ToString("0");
        }

        private string FormatTime(double seconds)
        {
            // Durations are formatted for the app's chosen language, not the system culture.
            return DurationFormatter.FormatSeconds(seconds, PreferencesManager.Shared.AppLanguage);
        }

        /// <summary>
        /// Re-clicking the selected button does nothing. Otherwise the selection is recorded before
        /// the unawaited reload, because the loader reads it to choose the day count.
        /// </summary>
        private void TimeRangeButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button button && button != _selectedTimeRangeButton)
            {
                _selectedTimeRangeButton = button;
                UpdateTimeRangeButtonStyles();
                _ = LoadDataAsync();
            }
        }

        /// <summary>
        /// Every button is reset to the normal brushes first, and then only the selected one gets
        /// the tertiary fill and primary text. This way exactly one button appears highlighted
        /// after any change.
        /// </summary>
        private void UpdateTimeRangeButtonStyles()
        {
            var normalBg = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["SubtleFillColorSecondaryBrush"];
            var normalFg = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorSecondaryBrush"];

            WeekButton.Background = normalBg;
            WeekButton.Foreground = normalFg;
            MonthButton.Background = normalBg;
            MonthButton.Foreground = normalFg;
            YearButton.Background = normalBg;
            YearButton.Foreground = normalFg;
            AllTimeButton.Background = normalBg;
            AllTimeButton.Foreground = normalFg;

            if (_selectedTimeRangeButton != null)
            {
                _selectedTimeRangeButton.Background = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["SubtleFillColorTertiaryBrush"];
                _selectedTimeRangeButton.Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorPrimaryBrush"];
            }
        }
    }
}
