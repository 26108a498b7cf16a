/*
 * Lists, searches and deletes the saved text analyses kept in the local SQLite database, in a
 * fixed-size window that cannot be minimized or maximized. The constructor binds the list view to
 * an observable collection, and LoadTranslations fills it from a background query, then applies
 * the result on the UI thread while keeping the rows that were checked. Deleting checked rows, or
 * clearing a time range from the flyout menu, needs a confirmation dialog. It then removes rows
 * locally, clears the app's analysis cache, sends a protobuf delete request to the server without
 * waiting for it, and reloads the list. Most user steps are also recorded as action envelopes in
 * the shared preferences.
 */
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Dispatching;
using Microsoft.Data.Sqlite;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using Messages;
using Google.Protobuf;
using Syviria.Database;
using Windows.Foundation;
using Syviria;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Syviria
{
    public sealed partial class HistoryManagerWindow : Window
    {
        /// <summary>
        /// Records one user action as an Envelope appended to the preference blocks. SequenceNumber
        /// holds wall-clock Unix milliseconds and Revision holds App.ElapsedMillis. Offset is set
        /// only when num is non-zero and Name only when note is non-null, so zero and null mean
        /// "absent". Any exception is swallowed, so tracking can never break the UI action that
        /// called it.
        /// </summary>
        private static void TrackAction(ActionType actionType, long num = 0, string note = null)
        {
            try
            {
                var entry = new Envelope
                {
                    Kind = actionType,
                    SequenceNumber = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                    Revision = App.ElapsedMillis
                };
                if (num != 0) entry.Offset = num;
                if (note != null) entry.Name = note;
                PreferencesManager.Shared.Preferences.Blocks.Add(entry);
            }
            catch { }
        }
        /// <summary>
        /// Backs HistoryListView. Rows are cleared and added only inside the dispatcher callback in
        /// LoadTranslations. Selection lives on each record's IsSelected flag, so every count in
        /// this window is computed from this collection.
        /// </summary>
        private ObservableCollection<HistoryRecord> _records = new();

        public HistoryManagerWindow()
        {
            this.InitializeComponent();
            WindowHelper.SuppressAltMenu(this);

            // Converts the WinUI window to its HWND and then to a WindowId, because AppWindow
            // sizing, icon, presenter and title-bar APIs work only through AppWindow.
            var hwnd = WinRT.Interop.WindowNative.GetWindowHandle(this);
            var windowId = Microsoft.UI.Win32Interop.GetWindowIdFromWindow(hwnd);
            var appWindow = AppWindow.GetFromWindowId(windowId);
            // The 1700 x 1100 size is repeated as literals in CenterWindow, so both places must
            // change together.
            appWindow.Resize(new Windows.Graphics.SizeInt32(1700, 1100));
            CenterWindow(appWindow);
            appWindow.SetIcon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "syviria_logo.ico"));

            // The presenter is an OverlappedPresenter for a normal window; the null check skips
            // this step for any other presenter kind.
            var presenter = appWindow.Presenter as OverlappedPresenter;
            if (presenter != null)
            {
                presenter.IsMinimizable = false;
                presenter.IsMaximizable = false;
            }
            if (AppWindowTitleBar.IsCustomizationSupported())
            {
                var titleBar = appWindow.TitleBar;
                titleBar.ExtendsContentIntoTitleBar = true;
                titleBar.PreferredHeightOption = TitleBarHeightOption.Standard;
                // A drag rectangle 10000 pixels wide by 42 tall makes the whole top strip
                // draggable at any realistic window width.
                titleBar.SetDragRectangles(new[] { new Windows.Graphics.RectInt32(0, 0, 10000, 42) });
            }
            this.ExtendsContentIntoTitleBar = true;
            this.SetTitleBar(null);

            // Applies the app-wide flow direction, such as right-to-left, to the root element so
            // the whole layout mirrors.
            if (this.Content is FrameworkElement fe) fe.FlowDirection = SettingsWindow.AppFlowDirection;

            Localize();
            BuildClearHistoryMenu();
            // ItemsSource is bound before the first load, so the background query's results appear
            // as soon as the dispatcher adds them.
            HistoryListView.ItemsSource = _records;

            LoadTranslations();

            TrackAction(ActionType.OpenedManageHistory);
            HistoryListView.Focus(FocusState.Programmatic);

            // AnalysisSaved is a static event, so it is removed when the window closes. Otherwise
            // the handler would keep this closed window alive and keep reloading it.
            AnalysisDatabase.AnalysisSaved += OnAnalysisSaved;
            this.Closed += (s, e) => AnalysisDatabase.AnalysisSaved -= OnAnalysisSaved;
        }

        /// <summary>
        /// Centres the window on the display nearest to it, using the work area, which excludes the
        /// taskbar. For a 2560 x 1440 work area at (0,0), x = (2560 - 1700) / 2 = 430 and y = (1440
        /// - 1100) / 2 = 170. If no display area is returned, the window stays where it is.
        /// </summary>
        private void CenterWindow(AppWindow appWindow)
        {
            var displayArea = DisplayArea.GetFromWindowId(appWindow.Id, DisplayAreaFallback.Nearest);
            if (displayArea != null)
            {
                var workArea = displayArea.WorkArea;
                var x = (workArea.Width - 1700) / 2 + workArea.X;
                var y = (workArea.Height - 1100) / 2 + workArea.Y;
                appWindow.Move(new Windows.Graphics.PointInt32(x, y));
            }
        }

        /// <summary>
        /// Fills each fixed label from the localization manager, falling back to the English
        /// literal when a key has no translation.
        /// </summary>
        private void Localize()
        {
            var loc = LocalizationManager.Shared;
            TitleLabel.Text = loc.Loc(MessageKey.ManageHistoryButtonText, "Manage History");
            SearchBox.PlaceholderText = loc.Loc(MessageKey.SearchHintLabel, "Search...");
            TextHeader.Text = loc.Loc(MessageKey.TextField, "Text");
            LanguageHeader.Text = loc.Loc(MessageKey.LanguageField, "Language");
            WordsHeader.Text = loc.Loc(MessageKey.WordsAnalyzed, "Words Analyzed");
            DateHeader.Text = loc.Loc(MessageKey.HistoryDate, "Date");
            DeleteSelectedText.Text = loc.Loc(MessageKey.DeleteSelectedButtonText, "Delete Selected");
            ClearHistoryText.Text = loc.Loc(MessageKey.ClearHistoryHintLabel, "Clear History...");
            DoneButton.Content = loc.Loc(MessageKey.DoneMessage, "Done");
            this.Title = loc.Loc(MessageKey.ManageHistoryButtonText, "Manage History");
        }

        /// <summary>
        /// Rebuilds the "Clear History" flyout with one entry per time range. Each row pairs a
        /// local window in hours with the matching server TimePeriod, the three tracked actions and
        /// the confirmation message key. Hours are whole-day multiples: 24 = one day, 168 = 7 × 24,
        /// 720 = 30 × 24, 8760 = 365 × 24. The value -1 is the sentinel that ClearHistory treats as
        /// "delete everything".
        /// </summary>
        private void BuildClearHistoryMenu()
        {
            var loc = LocalizationManager.Shared;

            // Clearing first means a repeated call replaces the entries instead of duplicating
            // them.
            ClearHistoryFlyout.Items.Clear();

            var items = new[]
            {
                (Title: loc.Loc(MessageKey.PastHour, "Past Hour"), Hours: 1, ServerPeriod: QueryRequest.TimeRanges.TimePeriod.PastHour, PressAction: ActionType.PressedClearPastHour, DeleteAction: ActionType.ClearedPastHour, CancelAction: ActionType.CanceledClearPastHour, ConfirmMsgId: MessageKey.ClearHistoryPastHour),
                (Title: loc.Loc(MessageKey.PastDay, "Past Day"), Hours: 24, ServerPeriod: QueryRequest.TimeRanges.TimePeriod.PastDay, PressAction: ActionType.PressedClearPastDay, DeleteAction: ActionType.ClearedPastDay, CancelAction: ActionType.CanceledClearPastDay, ConfirmMsgId: MessageKey.ClearHistoryPastDay),
                (Title: loc.Loc(MessageKey.PastWeek, "Past Week"), Hours: 168, ServerPeriod: QueryRequest.TimeRanges.TimePeriod.PastWeek, PressAction: ActionType.PressedClearPastWeek, DeleteAction: ActionType.ClearedPastWeek, CancelAction: ActionType.CanceledClearPastWeek, ConfirmMsgId: MessageKey.ClearHistoryPastWeek),
                (Title: loc.Loc(MessageKey.PastMonth, "Past Month"), Hours: 720, ServerPeriod: QueryRequest.TimeRanges.TimePeriod.PastMonth, PressAction: ActionType.PressedClearPastMonth, DeleteAction: ActionType.ClearedPastMonth, CancelAction: ActionType.CanceledClearPastMonth, ConfirmMsgId: MessageKey.ClearHistoryPastMonth),
                (Title: loc.Loc(MessageKey.PastYear, "Past Year"), Hours: 8760, ServerPeriod: QueryRequest.TimeRanges.TimePeriod.PastYear, PressAction: ActionType.PressedClearPastYear, DeleteAction: ActionType.ClearedPastYear, CancelAction: ActionType.CanceledClearPastYear, ConfirmMsgId: MessageKey.ClearHistoryPastYear),
                (Title: loc.Loc(MessageKey.AllTime, "All Time"), Hours: -1, ServerPeriod: QueryRequest.TimeRanges.TimePeriod.AllTime, PressAction: ActionType.PressedClearPastAllTime, DeleteAction: ActionType.ClearedPastAllTime, CancelAction: ActionType.CanceledClearPastAllTime, ConfirmMsgId: MessageKey.ClearHistoryPastAllTime)
            };

            foreach (var item in items)
            {
                var menuItem = new MenuFlyoutItem { Text = item.Title };
                // Each item's values are copied into locals so every click handler closes over its
                // own range's settings.
                int capturedHours = item.Hours;
                QueryRequest.TimeRanges.TimePeriod capturedServerPeriod = item.ServerPeriod;
                ActionType capturedPressAction = item.PressAction;
                ActionType capturedDeleteAction = item.DeleteAction;
                ActionType capturedCancelAction = item.CancelAction;
                MessageKey capturedConfirmMsgId = item.ConfirmMsgId;
                menuItem.Click += async (s, e) =>
                {
                    TrackAction(capturedPressAction);
                    await ConfirmAndClearHistory(capturedHours, capturedServerPeriod, capturedDeleteAction, capturedCancelAction, capturedConfirmMsgId);
                };
                ClearHistoryFlyout.Items.Add(menuItem);
            }
        }

        /// <summary>
        /// Reloads the list, filtered by searchText or, if that is null, by the search box text.
        /// The query runs on a thread-pool task and the collection is updated back on the
        /// dispatcher. A failure anywhere in the database work is swallowed, and the rows read
        /// before the failure are still shown. A failure before any row is read leaves an empty
        /// list.
        /// </summary>
        private void LoadTranslations(string searchText = null)
        {
            // The search text is read here, before Task.Run, because XAML controls may only be
            // touched from the UI thread.
            var capturedSearch = searchText ?? SearchBox?.Text ?? "";

            Task.Run(() =>
            {
                var records = new List<HistoryRecord>();
                string dbPath = AnalysisDatabase.GetDatabasePath();
                try
                {
                    using var conn = new SqliteConnection($"Data Source={dbPath}");
                    conn.Open();

                    var pragma = conn.CreateCommand();
                    // Keeps LIKE case-insensitive on this connection, so the search matches
                    // regardless of letter case.
                    pragma.CommandText = "PRAGMA case_sensitive_like = OFF";
                    pragma.ExecuteNonQuery();

                    // The timestamp column is in nanoseconds and dividing by 1e9 yields seconds.
                    // "WHERE 1=1" lets the optional search clause be appended with a plain " AND
                    // ..." either way.
                    var sb = new System.Text.StringBuilder(@"
                        SELECT id, text, language, detected_language_identifier,
                               timestamp/1000000000.0 AS ts_seconds, words_analyzed,
                               COALESCE(rid, '') AS rid
                        FROM analyses
                        WHERE 1=1");

                    string searchPattern = null;
                    if (!string.IsNullOrEmpty(capturedSearch))
                    {
                        // The text is normalized the same way the stored search_text column is
                        // produced, then LIKE wildcards are escaped. Backslash is doubled first,
                        // so the backslashes added before % and _ are not doubled again. For
                        // example, a normalized "a_b" becomes "a\_b" and the pattern "%a\_b%",
                        // which matches a literal underscore rather than any single character.
                        string normalizedSearch = AnalysisDatabase.GenerateSearchText(capturedSearch).Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
                        searchPattern = "%" + normalizedSearch + "%";
                        sb.Append(" AND search_text LIKE @search ESCAPE '\\'");
                    }

                    // Shows the most recently used analyses first, with creation time as the
                    // tie-breaker.
                    sb.Append(" ORDER BY last_used_timestamp_nanos DESC, timestamp DESC");

                    var q = conn.CreateCommand();
                    q.CommandText = sb.ToString();
                    // The pattern is bound as a parameter rather than spliced into the SQL.
                    if (searchPattern != null)
                        q.Parameters.AddWithValue("@search", searchPattern);

                    using var reader = q.ExecuteReader();
                    while (reader.Read())
                    {
                        // Columns are read by ordinal and must stay in the SELECT list order. Id,
                        // detected language, seconds and word count are read without a null check.
                        int id = reader.GetInt32(0);
                        string text = reader.IsDBNull(1) ? "" : reader.GetString(1);
                        string lang = reader.IsDBNull(2) ? "" : reader.GetString(2);
                        int detectedLang = reader.GetInt32(3);
                        double timestampDouble = reader.GetDouble(4);
                        int wordsAnalyzed = reader.GetInt32(5);
                        string requestId = reader.IsDBNull(6) ? "" : reader.GetString(6);
                        // The fractional seconds are truncated before conversion. For example,
                        // 1700000000.75 becomes 1700000000 and is then shown in local time.
                        DateTime dateTime = DateTimeOffset.FromUnixTimeSeconds((long)timestampDouble).LocalDateTime;

                        records.Add(new HistoryRecord
                        {
                            Id = id,
                            Text = text,
                            LanguageName = GetLanguageNameFromIdentifier(detectedLang),
                            LanguageIdentifier = detectedLang,
                            WordsAnalyzed = wordsAnalyzed,
                            Timestamp = dateTime,
                            DateString = dateTime.ToString("g", System.Globalization.CultureInfo.CurrentUICulture),
                            RequestId = requestId
                        });
                    }
                }
                catch (Exception) { }

                DispatcherQueue.TryEnqueue(() =>
                {
                    // Runs on the UI thread. The ids of checked rows are saved before clearing and
                    // reapplied to the fresh records, so a reload keeps the selection. Checked
                    // rows missing from the new result drop out of the selection.
                    var selectedIds = new HashSet<int>(_records.Where(r => r.IsSelected).Select(r => r.Id));
                    _records.Clear();
                    foreach (var r in records)
                    {
                        r.IsSelected = selectedIds.Contains(r.Id);
                        _records.Add(r);
                    }
                    UpdateSelectionLabel();
                });
            });
        }

        /// <summary>
        /// Sets the status text and enables Delete Selected only when at least one row is checked.
        /// With search text, the label shows in order: "no results" when the list is empty, a
        /// result count when nothing is checked, and otherwise the checked count. Without search
        /// text, it is empty when nothing is checked and otherwise shows the checked count.
        /// </summary>
        private void UpdateSelectionLabel()
        {
            var loc = LocalizationManager.Shared;
            int count = _records.Count(r => r.IsSelected);
            string searchText = SearchBox?.Text ?? "";
            if (!string.IsNullOrEmpty(searchText))
            {
                if (_records.Count == 0)
                    SelectionLabel.Text = loc.Loc(MessageKey.NoResultsFoundForQueryPrefix, "No results found for \"") + searchText + loc.Loc(MessageKey.NoResultsFoundForQuerySuffix, "\"");
                else if (count == 0)
                {
                    var appLang = PreferencesManager.Shared.AppLanguage;
                    if (_records.Count == 1)
                        SelectionLabel.Text = loc.Loc(MessageKey.OneResultFound, "1 result found");
                    else
                    {
                        // Exactly one result was handled just above, so the same key serves both
                        // the singular and plural slots. GetPluralSuffix chooses among singular,
                        // plural, dual, many and paucal suffixes for the app language.
                        string suffix = loc.GetPluralSuffix(_records.Count, appLang, MessageKey.MultipleResultsFoundSuffix, MessageKey.MultipleResultsFoundSuffix, MessageKey.MultipleResultsFoundDualSuffix, MessageKey.MultipleResultsFoundManySuffix, MessageKey.MultipleResultsFoundPaucalSuffix, " results found");
                        SelectionLabel.Text = loc.Loc(MessageKey.MultipleResultsFoundPrefix, "") + _records.Count + suffix;
                    }
                }
                else
                {
                    var appLang = PreferencesManager.Shared.AppLanguage;
                    string suffix = loc.GetPluralSuffix(count, appLang, MessageKey.AnalysesSelectedSingularSuffix, MessageKey.AnalysesSelectedPluralSuffix, MessageKey.AnalysesSelectedDualSuffix, MessageKey.AnalysesSelectedManySuffix, MessageKey.AnalysesSelectedPaucalSuffix, " analyses selected");
                    SelectionLabel.Text = loc.Loc(MessageKey.AnalysesSelectedPluralPrefix, "") + count + suffix;
                }
            }
            else if (count == 0)
                SelectionLabel.Text = "";
            else
            {
                var appLang = PreferencesManager.Shared.AppLanguage;
                string suffix = loc.GetPluralSuffix(count, appLang, MessageKey.AnalysesSelectedSingularSuffix, MessageKey.AnalysesSelectedPluralSuffix, MessageKey.AnalysesSelectedDualSuffix, MessageKey.AnalysesSelectedManySuffix, MessageKey.AnalysesSelectedPaucalSuffix, " analyses selected");
                SelectionLabel.Text = loc.Loc(MessageKey.AnalysesSelectedPluralPrefix, "") + count + suffix;
            }

            DeleteSelectedButton.IsEnabled = count > 0;
        }

        /// <summary>
        /// The event may be raised off the UI thread, so the reload is queued on this window's
        /// dispatcher.
        /// </summary>
        private void OnAnalysisSaved(object sender, EventArgs e)
        {
            DispatcherQueue.TryEnqueue(() => LoadTranslations());
        }

        /// <summary>
        /// Every text change records an action and starts a new background reload.
        /// </summary>
        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TrackAction(ActionType.SearchHistoryFromManager);
            LoadTranslations();
        }

        /// <summary>
        /// Clicking anywhere on a row toggles its checkbox state; the label is refreshed because
        /// the count changed.
        /// </summary>
        private void HistoryListView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.ClickedItem is HistoryRecord record)
            {
                record.IsSelected = !record.IsSelected;
                UpdateSelectionLabel();
            }
        }

        private void CheckBox_Changed(object sender, RoutedEventArgs e)
        {
            UpdateSelectionLabel();
        }

        /// <summary>
        /// Takes a snapshot of the checked rows, so the later delete acts on exactly what the
        /// dialog described even if a reload happens while it is open. The early return for an
        /// empty snapshot means DeleteAnalysesByIds always receives at least one id.
        /// </summary>
        private async void DeleteSelectedButton_Click(object sender, RoutedEventArgs e)
        {
            var selected = _records.Where(r => r.IsSelected).ToList();
            if (selected.Count == 0) return;

            TrackAction(ActionType.PressedDeleteSelectedAnalyses);

            var loc = LocalizationManager.Shared;
            var dialog = new ContentDialog
            {
                XamlRoot = this.Content.XamlRoot,
                Title = selected.Count > 1 ? loc.Loc(MessageKey.DeleteAnalysesHeaderPlural, "Delete Selected Analyses?") : loc.Loc(MessageKey.DeleteAnalysesHeaderSingular, "Delete Selected Analysis?"),
                Content = selected.Count > 1
                    ? loc.Loc(MessageKey.DeleteSelectedAnalysesBodyPluralPrefix, "Are you sure you want to delete ") + selected.Count + loc.GetPluralSuffix(selected.Count, PreferencesManager.Shared.AppLanguage, MessageKey.DeleteSelectedAnalysesBodyPluralSuffix, MessageKey.DeleteSelectedAnalysesBodyPluralSuffix, MessageKey.DeleteSelectedAnalysesBodyDualSuffix, MessageKey.DeleteSelectedAnalysesBodyManySuffix, MessageKey.DeleteSelectedAnalysesBodyPaucalSuffix, " analyses? This action cannot be undone.")
                    : loc.Loc(MessageKey.DeleteSelectedAnalysesBodySingular, "Are you sure you want to delete the selected analysis? This action cannot be undone."),
                PrimaryButtonText = loc.Loc(MessageKey.DeleteText, "Delete"),
                CloseButtonText = loc.Loc(MessageKey.CancelText, "Cancel"),
                DefaultButton = ContentDialogButton.Primary
            };

            var result = await dialog.ShowAsync();
            if (result == ContentDialogResult.Primary)
            {
                // The deleted row count travels in the envelope's Offset field.
                TrackAction(ActionType.DeletedSelectedAnalyses, selected.Count);
                var idsToDelete = selected.Select(r => r.Id).ToList();
                // Only rows with a server request id can be deleted remotely. Local-only rows are
                // removed from the database and not sent.
                var requestIds = selected.Where(r => !string.IsNullOrEmpty(r.RequestId)).Select(r => r.RequestId).ToList();

                // The local delete and cache clear finish first. The server request is started
                // without awaiting, so the reload does not wait on the network.
                DeleteAnalysesByIds(idsToDelete);
                App.ClearAnalysisCache();
                if (requestIds.Count > 0)
                    _ = SendDeleteHistoryRequestAsync(requestIds, QueryRequest.TimeRanges.TimePeriod.Unspecified);

                LoadTranslations();
            }
            else
            {
                TrackAction(ActionType.CanceledDeleteSelectedAnalyses, selected.Count);
            }
        }

        /// <summary>
        /// Shows the confirmation for one flyout range. On Clear, it deletes matching local rows,
        /// clears the cache, asks the server to clear the same period, and reloads. On Cancel, it
        /// records only the cancel action.
        /// </summary>
        private async Task ConfirmAndClearHistory(int hoursAgo, QueryRequest.TimeRanges.TimePeriod serverTimePeriod, ActionType deleteAction, ActionType cancelAction, MessageKey confirmMsgId)
        {
            var loc = LocalizationManager.Shared;
            // Maps the range's message key to its localized text with an English fallback. The
            // default arm covers any key outside the six ranges.
            string message = confirmMsgId switch
            {
                MessageKey.ClearHistoryPastHour => loc.Loc(MessageKey.ClearHistoryPastHour, "Are you sure you want to clear all analyses from the past hour? This action cannot be undone."),
                MessageKey.ClearHistoryPastDay => loc.Loc(MessageKey.ClearHistoryPastDay, "Are you sure you want to clear all analyses from the past day? This action cannot be undone."),
                MessageKey.ClearHistoryPastWeek => loc.Loc(MessageKey.ClearHistoryPastWeek, "Are you sure you want to clear all analyses from the past week? This action cannot be undone."),
                MessageKey.ClearHistoryPastMonth => loc.Loc(MessageKey.ClearHistoryPastMonth, "Are you sure you want to clear all analyses from the past month? This action cannot be undone."),
                MessageKey.ClearHistoryPastYear => loc.Loc(MessageKey.ClearHistoryPastYear, "Are you sure you want to clear all analyses from the past year? This action cannot be undone."),
                MessageKey.ClearHistoryPastAllTime => loc.Loc(MessageKey.ClearHistoryPastAllTime, "Are you sure you want to clear all analyses? This action cannot be undone."),
                _ => "Are you sure?"
            };

            var dialog = new ContentDialog
            {
                XamlRoot = this.Content.XamlRoot,
                Title = loc.Loc(MessageKey.ClearHistoryConfirmationHeader, "Clear History?"),
                Content = message,
                PrimaryButtonText = loc.Loc(MessageKey.ClearButtonText, "Clear"),
                CloseButtonText = loc.Loc(MessageKey.CancelText, "Cancel"),
                DefaultButton = ContentDialogButton.Primary
            };

            var result = await dialog.ShowAsync();
            if (result == ContentDialogResult.Primary)
            {
                TrackAction(deleteAction);
                ClearHistory(hoursAgo);
                App.ClearAnalysisCache();
                // An empty id list makes SendDeleteHistoryRequestAsync send the period instead of
                // labels.
                _ = SendDeleteHistoryRequestAsync(new List<string>(), serverTimePeriod);
                LoadTranslations();
            }
            else
            {
                TrackAction(cancelAction);
            }
        }

        private void DoneButton_Click(object sender, RoutedEventArgs e)
        {
            TrackAction(ActionType.DoneWithManageHistory);
            Close();
        }

        /// <summary>
        /// Deletes rows whose ids are joined into the IN list. The values are ints, so the text
        /// holds only digits, minus signs and commas. For example, ids 3, 7 and 12 give "IN
        /// (3,7,12)". Errors are swallowed.
        /// </summary>
        private void DeleteAnalysesByIds(List<int> ids)
        {
            try
            {
                string dbPath = AnalysisDatabase.GetDatabasePath();
                using var conn = new SqliteConnection($"Data Source={dbPath}");
                conn.Open();
                var idList = string.Join(",", ids);
                var cmd = conn.CreateCommand();
                cmd.CommandText = $"DELETE FROM analyses WHERE id IN ({idList})";
                cmd.ExecuteNonQuery();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A value of -1 removes every row. Otherwise, the cutoff is computed in nanoseconds to
        /// match the timestamp column. For hoursAgo = 1, the cutoff is the current Unix
        /// milliseconds minus 3,600,000, multiplied by 1,000,000. Rows stamped at or after that
        /// instant are deleted.
        /// </summary>
        private void ClearHistory(int hoursAgo)
        {
            try
            {
                string dbPath = AnalysisDatabase.GetDatabasePath();
                using var conn = new SqliteConnection($"Data Source={dbPath}");
                conn.Open();
                var cmd = conn.CreateCommand();
                if (hoursAgo == -1)
                    cmd.CommandText = "DELETE FROM analyses";
                else
                {
                    DateTimeOffset cutoff = DateTimeOffset.UtcNow.AddHours(-hoursAgo);
                    long cut = cutoff.ToUnixTimeMilliseconds() * 1_000_000;
                    cmd.CommandText = $"DELETE FROM analyses WHERE timestamp >= {cut}";
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds a QueryRequest that carries either the request ids as labels or, when the list is
        /// empty, the time period, never both. It posts the request as binary protobuf with a
        /// bearer token when one is available. The response is not inspected, and any failure is
        /// swallowed, so the local delete stands whatever the server does.
        /// </summary>
        private async Task SendDeleteHistoryRequestAsync(List<string> requestIds, QueryRequest.TimeRanges.TimePeriod timePeriod)
        {
            try
            {
                var request = new QueryRequest();
                if (requestIds.Count > 0)
                    request.Labels.AddRange(requestIds);
                else
                    request.Period = timePeriod;

                var data = request.ToByteArray();
                // A fresh HttpClient is created and disposed for each call.
                using var client = new HttpClient();
                var httpRequest = new HttpRequestMessage(HttpMethod.Post, ServerAddress.For("https://history.example/delete-history"));
                httpRequest.Content = new ByteArrayContent(data);
                httpRequest.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-protobuf");
                string authToken = App.RetrieveAuthToken();
                if (!string.IsNullOrEmpty(authToken))
                    httpRequest.Headers.TryAddWithoutValidation("Authorization", "Bearer " + authToken);
                await client.SendAsync(httpRequest);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Casts the stored integer to LanguageIdentifier and returns the localized display name
        /// from LocLanguage.
        /// </summary>
        private string GetLanguageNameFromIdentifier(int languageIdentifier)
        {
            LanguageIdentifier targetLang = (LanguageIdentifier)languageIdentifier;
            LanguageIdentifier appLang = PreferencesManager.Shared.AppLanguage;
            return LocalizationManager.Shared.LocLanguage(targetLang);
        }
    }
}
