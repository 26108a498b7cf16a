/*
 * Shows the account settings page, with sign-in status, a sign-in or sign-out button and a count
 * of saved analyses. The constructor renders the current state and then listens for
 * App.AuthStateChanged, so sign-ins that finish elsewhere update the page. Signed-in status is
 * judged only by whether PreferencesManager holds a most recent email. The analysis count is read
 * directly from the SQLite database each time the page refreshes and again when the history
 * manager window closes.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Data.Common;
using Messages;

namespace Syviria
{
    public sealed partial class AccountSettingsPage : Page
    {
        public AccountSettingsPage()
        {
            this.InitializeComponent();
            this.FlowDirection = SettingsWindow.AppFlowDirection;
            Localize();
            UpdateAuthState();

            // The App event is static, so the handler is removed on Unloaded; otherwise the event
            // would keep this page alive and keep updating it after it is gone.
            App.AuthStateChanged += OnAuthStateChanged;
            this.Unloaded += (_, __) => App.AuthStateChanged -= OnAuthStateChanged;
        }

        private void OnAuthStateChanged()
        {
            // The event can be raised from any thread, and UI elements may only be touched on the
            // page's own dispatcher thread, so the refresh is queued there.
            this.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () => UpdateAuthState());
        }

        private void Localize()
        {
            var loc = LocalizationManager.Shared;
            PageTitle.Text = loc.Loc(MessageKey.AccountSettingsTitle, "Account");
            AuthHeader.Text = loc.Loc(MessageKey.AuthenticationHeader, "Authentication");
            HistoryHeader.Text = loc.Loc(MessageKey.History, "History");
            ManageHistoryButton.Content = loc.Loc(MessageKey.ManageHistoryButtonText, "Manage History");
        }

        /// <summary>
        /// Rebuilds the status dot, texts and button label from scratch, so it can be called again
        /// after any change.
        /// </summary>
        private void UpdateAuthState()
        {
            var loc = LocalizationManager.Shared;
            var email = PreferencesManager.Shared.MostRecentEmail;
            if (!string.IsNullOrEmpty(email))
            {
                StatusDot.Fill = new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(255, 76, 217, 100));
                StatusLabel.Text = loc.Loc(MessageKey.SignedInMessage, "Signed In");
                AuthDescription.Text = email;
                AuthButton.Content = loc.Loc(MessageKey.SignOutButtonText, "Sign Out");
            }
            else
            {
                StatusDot.Fill = new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(255, 255, 149, 0));
                StatusLabel.Text = loc.Loc(MessageKey.NotSignedInMessage, "Not Signed In");
                AuthDescription.Text = loc.Loc(MessageKey.NotSignedInLabel, "Continue learning with Syviria by signing in");
                AuthButton.Content = loc.Loc(MessageKey.SignInButtonText, "Sign In");
            }

            var count = GetTotalAnalysisCount();
            var suffix = loc.GetPluralSuffix(count, PreferencesManager.Shared.AppLanguage,
                MessageKey.AnalysesSavedSingularSuffix, MessageKey.AnalysesSavedSuffix, MessageKey.AnalysesSavedDualSuffix, MessageKey.AnalysesSavedManySuffix, MessageKey.AnalysesSavedPaucalSuffix,
                " analyses saved");
            // The count sits between a localized prefix and a plural suffix; with both keys
            // falling back to their defaults, a count of 3 reads "3 analyses saved".
            HistoryCountLabel.Text = loc.Loc(MessageKey.AnalysesSavedPrefix, "") + count + suffix;
        }

        private async void AuthButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            var prefs = PreferencesManager.Shared;
            if (!string.IsNullOrEmpty(prefs.MostRecentEmail))
            {
                // The token is read first because DeleteAuthToken removes it, and the backend
                // sign-out still needs it.
                var token = App.RetrieveAuthToken();
                App.AppendAction(ActionType.SignOutSettings);
                App.DeleteAuthToken();
                prefs.MostRecentEmail = "";
                prefs.MostRecentUserUuid = "";
                // Local state is cleared and the page refreshed before the backend call, so the
                // page shows signed out at once.
                UpdateAuthState();
                if (!string.IsNullOrEmpty(token))
                {
                    App.SignOutOnBackend(token);
                }
            }
            else
            {
                App.AppendAction(ActionType.SignInSettings);
                var lang = (int)prefs.LanguageSelectedInOnboarding;
                // The query carries the language chosen in onboarding as an integer, plus the
                // hotkey and device parameters appended as ready-made fragments.
                var url = ServerAddress.For($"https://syviria.example/auth/desktop-login?redirect_uri=syviria:/auth-callback&l={lang}{App.HotkeyQueryParams()}{OnboardingManager.AuthDeviceQueryParam()}");
                try
                {
                    await Windows.System.Launcher.LaunchUriAsync(new Uri(url));
                }
                catch (Exception)
                {
                    // Browser launch failed silently — ignore
                }
            }
        }

        private void ManageHistoryButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            App.AppendAction(ActionType.OpenedManageHistory);
            var window = new HistoryManagerWindow();
            window.Activate();
            // The handler is attached after Activate, and only the count label is refreshed when
            // the window closes, since history management can change the number of saved analyses.
            window.Closed += (_, _) =>
            {
                var count = GetTotalAnalysisCount();
                var loc = LocalizationManager.Shared;
                var suffix = loc.GetPluralSuffix(count, PreferencesManager.Shared.AppLanguage,
                    MessageKey.AnalysesSavedSingularSuffix, MessageKey.AnalysesSavedSuffix, MessageKey.AnalysesSavedDualSuffix, MessageKey.AnalysesSavedManySuffix, MessageKey.AnalysesSavedPaucalSuffix,
                    " analyses saved");
                HistoryCountLabel.Text = loc.Loc(MessageKey.AnalysesSavedPrefix, "") + count + suffix;
            };
        }

        /// <summary>
        /// Returns 0 whenever the query fails, for example if the database file or its analyses
        /// table does not exist yet.
        /// </summary>
        private int GetTotalAnalysisCount()
        {
            try
            {
                var dbPath = Database.AnalysisDatabase.GetDatabasePath();
                using var conn = new Microsoft.Data.Sqlite.SqliteConnection($"Data Source={dbPath}");
                conn.Open();
                using var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT COUNT(*) FROM analyses";
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch { return 0; }
        }
    }
}
