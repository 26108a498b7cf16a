/*
 * Settings page that shows localized app details and the build version, opens external web pages,
 * reveals a hidden diagnostics card after repeated taps, copies logs to the clipboard, and runs
 * update checks. The constructor sets the layout direction and then calls Localize, which fills
 * every label and finishes with ApplyUpdateState. The update button reads the same
 * UpdateChecker.HasUpdate flag as ApplyUpdateState and either starts the installer or runs a
 * check, then redraws the update state.
 */
using System.Reflection;
using Microsoft.UI.Xaml.Controls;
using DataPackage = Windows.ApplicationModel.DataTransfer.DataPackage;
using Clipboard = Windows.ApplicationModel.DataTransfer.Clipboard;
using System;
using Messages;

namespace Syviria
{
    public sealed partial class AboutSettingsPage : Page
    {
        /// <summary>
        /// Tap counter for this page instance; it is never reset, so after the fifth tap further
        /// taps change nothing.
        /// </summary>
        private int _infoIconTapCount;

        public AboutSettingsPage()
        {
            this.InitializeComponent();
            // Uses the settings window's shared direction so right-to-left languages lay this page
            // out the same way.
            this.FlowDirection = SettingsWindow.AppFlowDirection;
            Localize();
        }

        private void Localize()
        {
            var loc = LocalizationManager.Shared;
            PageTitle.Text = loc.Loc(MessageKey.AboutSettingsTitle, "About");
            AppInfoHeader.Text = loc.Loc(MessageKey.ApplicationInformationLabel, "Application Information");
            AppNameLabel.Text = loc.Loc(MessageKey.AppForWindows, "Syviria for Windows");

            // Keeps only the part before the first '+', so "1.4.2+abc123" becomes "1.4.2". A
            // version with no '+' is kept whole, and a missing attribute or value yields
            // "unknown".
            var version = Assembly.GetExecutingAssembly()
                .GetCustomAttribute<AssemblyInformationalVersionAttribute>()
                ?.InformationalVersion?.Split('+')[0] ?? "unknown";
            // Prefix and suffix are localized separately so a language can put words on either
            // side of the number; the suffix defaults to empty.
            VersionLabel.Text = loc.Loc(MessageKey.VersionNumberPrefix, "Version ") + version + loc.Loc(MessageKey.VersionNumberSuffix, "");

            LinksHeader.Text = loc.Loc(MessageKey.ImportantLinksHeader, "Important Links");
            TermsText.Text = loc.Loc(MessageKey.TermsOfUseText, "Terms of Use");
            PrivacyText.Text = loc.Loc(MessageKey.PrivacyPolicyText, "Privacy Policy");
            ContactText.Text = loc.Loc(MessageKey.ContactText, "Contact");

            CheckForUpdatesText.Text = loc.Loc(MessageKey.CheckForUpdatesLabel, "Check for Updates");

            // Must come after the update button text is set above, because in the update-available
            // case this call replaces that text.
            ApplyUpdateState();
        }

        private void TermsButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            App.AppendAction(ActionType.OpenedTermsOfUse);
            // The launch task is discarded, so the click neither waits for it nor reports its
            // result.
            _ = Windows.System.Launcher.LaunchUriAsync(new Uri("https://syviria.example/terms"));
        }

        private void PrivacyButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            App.AppendAction(ActionType.OpenedPrivacyPolicy);
            _ = Windows.System.Launcher.LaunchUriAsync(new Uri("https://syviria.example/privacy"));
        }

        private void ContactButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            App.AppendAction(ActionType.OpenedContact);
            _ = Windows.System.Launcher.LaunchUriAsync(new Uri("https://syviria.example/contact"));
        }

        private void InfoIcon_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            _infoIconTapCount++;
            // Shows the card on the fifth tap; once it is visible, this check skips any later
            // taps.
            if (_infoIconTapCount >= 5 && DiagnosticsCard.Visibility == Microsoft.UI.Xaml.Visibility.Collapsed)
            {
                DiagnosticsCard.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            }
        }

        /// <summary>
        /// Any exception from reading the logs or setting the clipboard is caught and its message
        /// is shown in the status label instead.
        /// </summary>
        private void CopyLogsButton_Click(object? sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            try
            {
                var logs = DebugLog.GetAll();
                var dataPackage = new DataPackage();
                dataPackage.SetText(logs);
                Clipboard.SetContent(dataPackage);
                CopyLogsStatusLabel.Text = "Logs copied to clipboard";
                CopyLogsStatusLabel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            }
            catch (Exception ex)
            {
                CopyLogsStatusLabel.Text = "Failed to copy: " + ex.Message;
                CopyLogsStatusLabel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            }
        }

        /// <summary>
        /// Switches the update area between two looks based on UpdateChecker.HasUpdate. The
        /// no-update branch leaves UpdateStatusLabel's text and visibility alone, so a status
        /// written by the click handler stays shown.
        /// </summary>
        private void ApplyUpdateState()
        {
            var loc = LocalizationManager.Shared;
            if (UpdateChecker.HasUpdate)
            {
                UpdateStatusLabel.Text = loc.Loc(MessageKey.AppUpdateNewVersionAvailable, "A new version of Syviria is available");
                UpdateStatusLabel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                UpdateStatusLabel.Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["AccentTextFillColorPrimaryBrush"];
                VersionLabel.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
                CheckForUpdatesText.Text = loc.Loc(MessageKey.AppUpdateTheApp, "Update Syviria");
                CheckForUpdatesIcon.Glyph = "\uE118";
                CheckForUpdatesButton.Style = (Microsoft.UI.Xaml.Style)Microsoft.UI.Xaml.Application.Current.Resources["AccentButtonStyle"];
            }
            else
            {
                UpdateStatusLabel.Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorSecondaryBrush"];
                VersionLabel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                CheckForUpdatesText.Text = loc.Loc(MessageKey.CheckForUpdatesLabel, "Check for Updates");
                CheckForUpdatesIcon.Glyph = "\uE117";
                // Clearing the local style lets the default button style apply again after the
                // accent style was set.
                CheckForUpdatesButton.ClearValue(Microsoft.UI.Xaml.FrameworkElement.StyleProperty);
            }
        }

        /// <summary>
        /// With an update pending, the button launches the installer. Otherwise it runs a check,
        /// and the button stays disabled until the check returns so clicks cannot start overlapping
        /// checks.
        /// </summary>
        private async void CheckForUpdatesButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            if (UpdateChecker.HasUpdate)
            {
                var launched = await UpdateChecker.LaunchInstallerAsync();
                if (!launched)
                {
                    // Only the status text changes here; the page stays in its update-available
                    // look.
                    UpdateStatusLabel.Text = UpdateChecker.StatusText(UpdateCheckOutcome.Failed);
                }
            }
            else
            {
                CheckForUpdatesButton.IsEnabled = false;
                UpdateStatusLabel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                UpdateStatusLabel.Text = LocalizationManager.Shared.Loc(MessageKey.CheckingForUpdatesLabel, "Checking for updates...");

                var outcome = await UpdateChecker.CheckAsync();
                // When an update is found, the following ApplyUpdateState call replaces this text
                // with the new-version message.
                UpdateStatusLabel.Text = UpdateChecker.StatusText(outcome);
                ApplyUpdateState();

                CheckForUpdatesButton.IsEnabled = true;
            }
        }
    }
}
