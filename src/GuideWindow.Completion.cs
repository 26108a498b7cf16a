/*
 * Completes onboarding when the final button is clicked. It logs completion actions, stores
 * onboarding durations and completion state in shared preferences, and calls the routines that
 * flush and stop pending onboarding actions. It then shows a modal dialog with a muted tray video
 * chosen by Windows build. After that dialog closes, it opens a login page in the browser and
 * closes the window. Completion is written before the dialog is awaited, so it is recorded before
 * any user response.
 */
using Messages;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Shapes;
using WinRT.Interop;
using Microsoft.UI.Input;
using System.Net.Http.Headers;
using Windows.System;
using Microsoft.Win32;
using Windows.UI.Core;
using Windows.Graphics;
using Windows.Media.Playback;
using Windows.Media.Core;
namespace Syviria;
public sealed partial class GuideWindow : global::Microsoft.UI.Xaml.Window
{
    private async void StartUsingSyviriaButton_Click(object sender, RoutedEventArgs e)
    {
        ConfirmDialogState dialogState = new ConfirmDialogState();
        // The button is disabled to block repeat clicks while the dialog and launch are awaited;
        // it is not re-enabled because the window closes at the end.
        if (sender is Button control)
        {
            control.IsEnabled = false;
        }

        AppendAction(ActionType.PressedStartUsingSyviria, 0L);
        AppendAction(ActionType.OnboardingCompleted, 0L);
        // A duration is stored only if its start time was set. For example, a start 90 seconds
        // before the click stores 90000.
        if (_onboardingOverallStartTime.HasValue)
        {
            PreferencesManager.Shared.TotalOnboardingDurationMs = (long)(DateTime.UtcNow - _onboardingOverallStartTime.Value).TotalMilliseconds;
        }

        // The features-overview duration is stored only when the click happens while the current
        // step is 5.
        if (_stepStartTime.HasValue && _currentStep == 5)
        {
            PreferencesManager.Shared.FeaturesOverviewDurationMs = (long)(DateTime.UtcNow - _stepStartTime.Value).TotalMilliseconds;
        }

        App.FlushOnbActions(false);
        App.CancelOnbFlushTimers();
        PreferencesManager.Shared.HasCompletedOnboarding = true;
        // The saved step is reset to 0 now that onboarding is marked complete.
        PreferencesManager.Shared.MostRecentOnboardingStep = 0;
        PreferencesManager.Shared.BackupPreferencesToVault();
        HeartbeatManager.Shared.MarkOnboardingComplete();
        LocalizationManager shared = LocalizationManager.Shared;
        string value = shared.Loc(MessageKey.AppCompleteOnboardingAlertHeader, "Syviria runs in the background");
        TextBlock textBlock = new TextBlock
        {
            Text = shared.Loc(MessageKey.PinAppIconWindowsMessage, "Pin the Syviria icon so you can easily view history or open settings."),
            TextWrapping = TextWrapping.Wrap
        };
        // Build 22000 or later selects the first clip with a 200-pixel player height; earlier
        // builds get the other clip with a 232-pixel height.
        bool flag = Environment.OSVersion.Version.Build >= 22000;
        string str = (flag ? "SyviriaTray.mp4" : "SyviriaTrayW10.mp4");
        dialogState.trayPlayer = new Windows.Media.Playback.MediaPlayer();
        dialogState.trayPlayer.Source = Windows.Media.Core.MediaSource.CreateFromUri(new Uri("ms-appx:///Assets/" + str));
        dialogState.trayPlayer.IsLoopingEnabled = false;
        dialogState.trayPlayer.IsMuted = true;
        dialogState.trayPlayer.AutoPlay = true;
        // Looping is off, so the end of playback is handled by the state object's handler instead.
        dialogState.trayPlayer.MediaEnded += dialogState.RestartTrayPlayback;
        Microsoft.UI.Xaml.Controls.MediaPlayerElement mediaPlayerElement = new Microsoft.UI.Xaml.Controls.MediaPlayerElement
        {
            Width = 360.0,
            Height = (flag ? 200 : 232),
            Stretch = Microsoft.UI.Xaml.Media.Stretch.UniformToFill,
            AreTransportControlsEnabled = false,
            Margin = new Thickness(0.0, 12.0, 0.0, 12.0)
        };
        mediaPlayerElement.SetMediaPlayer(dialogState.trayPlayer);
        TextBlock textBlock2 = new TextBlock
        {
            Text = shared.Loc(MessageKey.AppCompleteOnboardingAlertTopLabel, "When you want to do an analysis, use the appropriate keyboard shortcut."),
            TextWrapping = TextWrapping.Wrap
        };
        StackPanel stackPanel = new StackPanel
        {
            Spacing = 0.0
        };
        stackPanel.Children.Add(textBlock);
        stackPanel.Children.Add(mediaPlayerElement);
        stackPanel.Children.Add(textBlock2);
        // WinUI requires XamlRoot on a ContentDialog; it is taken from the window's content so the
        // dialog attaches to this window.
        ContentDialog contentDialog = new ContentDialog
        {
            Title = value,
            Content = stackPanel,
            CloseButtonText = shared.Loc(MessageKey.OkMessage, "OK"),
            XamlRoot = Content.XamlRoot
        };
        AppendAction(ActionType.OnboardingMenuBarAlertShown, 0L);
        await contentDialog.ShowAsync();
        AppendAction(ActionType.OnboardingMenuBarAlertDismissed, 0L);
        // The player is paused and disposed once the dialog closes, because nothing shows it after
        // that.
        dialogState.trayPlayer.Pause();
        dialogState.trayPlayer.Dispose();
        int language = (int)_selectedLanguage;
        bool hasValidToken = ((App)Microsoft.UI.Xaml.Application.Current).HasValidToken;
        // The query holds the selected language as an integer, adds s=1 only when a valid token
        // exists, and then appends the hotkey and device parameters.
        string uriString = ServerAddress.For($"https://app.example/auth/desktop-login?l={language}{(hasValidToken ? "&s=1" : "")}{App.HotkeyQueryParams()}{OnboardingManager.AuthDeviceQueryParam()}");
        await Launcher.LaunchUriAsync(new Uri(uriString));
        // The window closes only after the launch call has completed.
        Close();
    }

    /// <summary>
    /// Sequential layout keeps x before y in memory, matching a native two-integer point for
    /// interop.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct POINT
    {
        public int x;

        public int y;
    }
}
