using Messages;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.IO;
using System.Linq;

namespace Syviria;

/// <summary>
/// The settings window: a navigation pane over the General, Advanced, Account, Feedback and About pages,
/// opening on the page it is given.
/// </summary>
public sealed partial class SettingsWindow : Window
{
    /// <summary>
    /// Whether the app language is written right to left (the config's list of such languages).
    /// </summary>
    public static bool IsRtl => ConfigManager.Shared.Config.Layers.Contains(PreferencesManager.Shared.AppLanguage);

    public static FlowDirection AppFlowDirection => IsRtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

    private string? _currentPage;

    public SettingsWindow(string initialPage)
    {
        this.InitializeComponent();
        WindowHelper.SuppressAltMenu(this);

        AppWindow.Resize(new Windows.Graphics.SizeInt32(1000, 760));
        AppWindow.SetIcon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "syviria_logo.ico"));
        SettingsNavigationView.FlowDirection = AppFlowDirection;

        Localize();

        App.AppendAction(ActionType.SettingsWindowLaunched);
        this.Closed += (s, e) => App.AppendAction(ActionType.SettingsWindowClosed);

        // Open on the page asked for (General for a name no item has)
        var item = SettingsNavigationView.MenuItems.OfType<NavigationViewItem>()
            .FirstOrDefault(i => (string)i.Tag == initialPage) ?? GeneralItem;
        SettingsNavigationView.SelectedItem = item;
        ShowPage((string)item.Tag);
    }

    private void Localize()
    {
        var loc = LocalizationManager.Shared;
        Title = loc.Loc(MessageKey.SettingsButtonText, "Settings");
        GeneralItem.Content = loc.Loc(MessageKey.GeneralSettingsTitle, "General");
        AdvancedItem.Content = loc.Loc(MessageKey.AdvancedSettingsTitle, "Advanced");
        AccountItem.Content = loc.Loc(MessageKey.AccountSettingsTitle, "Account");
        FeedbackItem.Content = loc.Loc(MessageKey.FeedbackSettingsTitle, "Feedback");
        AboutItem.Content = loc.Loc(MessageKey.AboutSettingsTitle, "About");
    }

    private void SettingsNavigationView_SelectionChanged(NavigationView sender, NavigationViewSelectionChangedEventArgs args)
    {
        if (args.SelectedItem is NavigationViewItem item)
        {
            ShowPage((string)item.Tag);
        }
    }

    /// <summary>
    /// Shows a fresh copy of the named page, so it reflects the current preferences.
    /// </summary>
    private void ShowPage(string page)
    {
        if (page == _currentPage) return;
        _currentPage = page;

        switch (page)
        {
            case "General":
                App.AppendAction(ActionType.OpenedGeneralSettings);
                SettingsNavigationView.Content = new GeneralSettingsPage();
                break;
            case "Advanced":
                App.AppendAction(ActionType.OpenedAdvancedSettings);
                SettingsNavigationView.Content = new AdvancedSettingsPage();
                break;
            case "Account":
                App.AppendAction(ActionType.OpenedAccountSettings);
                SettingsNavigationView.Content = new AccountSettingsPage();
                break;
            case "Feedback":
                App.AppendAction(ActionType.OpenedFeedback);
                SettingsNavigationView.Content = new FeedbackSettingsPage();
                break;
            case "About":
                App.AppendAction(ActionType.OpenedAbout);
                SettingsNavigationView.Content = new AboutSettingsPage();
                break;
        }
    }
}
