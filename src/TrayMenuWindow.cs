/*
 * Shows a borderless acrylic popup menu near the tray, hidden from the taskbar, that turns clicks
 * into events for its owner. The constructor styles the window, hooks up the buttons and fills in
 * localized labels. The caller then fills the preset submenu with UpdatePresets, sizes and places
 * the window with PositionNearTray, and shows it with ActivateAndFocus. Most items raise an event
 * and then close the window. Pressing Escape closes it, and so does losing focus for 200 ms
 * without getting it back.
 */
using System.Runtime.InteropServices;
using Windows.Graphics;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.System;
using WinRT.Interop;
using Messages;

namespace Syviria;

public sealed partial class TrayMenuWindow : Window
{
    // P/Invoke to set tool window style (prevents taskbar appearance)
    [DllImport("user32.dll", SetLastError = true)]
    private static extern nint GetWindowLongPtr(nint hWnd, int nIndex);

    /// <summary>
    /// Used with GetWindowLongPtr to add one extended-style bit while keeping the bits already set.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    private static extern nint SetWindowLongPtr(nint hWnd, int nIndex, nint dwNewLong);

    /// <summary>
    /// GWL_EXSTYLE selects the extended-style value, and WS_EX_TOOLWINDOW is the bit that keeps the
    /// window off the taskbar.
    /// </summary>
    private const int GWL_EXSTYLE = -20;
    private const int WS_EX_TOOLWINDOW = 0x00000080;

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool SetForegroundWindow(nint hWnd);

    /// <summary>
    /// Each event fires before Close is called, so subscribers run while the window is still open.
    /// </summary>
    public event Action<TrayMenuAction>? MenuItemClicked;
    public event Action<CapturePreset>? PresetSelected;
    public event Action? NoPresetsClicked;
    public event Action? ShowRegionOverlayClicked;

    /// <summary>
    /// Reset to collapsed by every UpdatePresets call and flipped by TogglePresetSubmenu.
    /// </summary>
    private bool _presetsExpanded;
    /// <summary>
    /// Decides whether Select Preset opens the submenu or raises NoPresetsClicked.
    /// </summary>
    private bool _hasPresets;
    /// <summary>
    /// Only one pending auto-close timer exists at a time, because a new deactivation stops the old
    /// one before replacing it.
    /// </summary>
    private DispatcherTimer? _deactivateTimer;
    /// <summary>
    /// Set by the Closed handler so the timer tick does not close an already closed window.
    /// </summary>
    private bool _isClosed;
    /// <summary>
    /// Physical pixels; PositionNearTray recomputes it and never lets it drop below 360.
    /// </summary>
    private int _menuWidth = 360;

    public TrayMenuWindow()
    {
        InitializeComponent();

        SystemBackdrop = new DesktopAcrylicBackdrop();
        ExtendsContentIntoTitleBar = true;
        Title = "";

        ConfigureWindow();
        WireUpButtons();
        LocalizeMenu();

        Activated += TrayMenuWindow_Activated;
        Closed += (_, _) => _isClosed = true;
    }

    private void LocalizeMenu()
    {
        // Follows the app's flow direction so right-to-left languages mirror the whole menu.
        RootGrid.FlowDirection = SettingsWindow.AppFlowDirection;

        var loc = LocalizationManager.Shared;
        // Each label uses the localized message if there is one, otherwise the English fallback
        // shown.
        AnalyzeCapturedText.Text = loc.Loc(MessageKey.AnalyzeCapturedTextFeatureName, "Analyze Captured Text");
        AnalyzeSelectedText.Text = loc.Loc(MessageKey.AnalyzeSelectedTextFeatureName, "Analyze Selected Text");
        AnalyzePresetText.Text = loc.Loc(MessageKey.AnalyzePresetFeatureName, "Analyze Preset");
        CreatePresetText.Text = loc.Loc(MessageKey.CreatePresetButtonText, "Create Preset");

        // Shortcut hints are not localized: each is "Alt+" followed by the key label that App
        // provides.
        AnalyzeCapturedShortcut.Text = "Alt+" + App.SemicolonKeyLabel;
        AnalyzeSelectedShortcut.Text = "Alt+" + App.ApostropheKeyLabel;
        AnalyzePresetShortcut.Text = "Alt+" + App.PeriodKeyLabel;
        CreatePresetShortcut.Text = "Alt+" + App.PKeyLabel;

        SelectPresetText.Text = loc.Loc(MessageKey.SelectPresetButtonText, "Select Preset");
        HistoryText.Text = loc.Loc(MessageKey.History, "History");
        SettingsText.Text = loc.Loc(MessageKey.SettingsButtonText, "Settings");
        GuideText.Text = loc.Loc(MessageKey.AppGuide, "Syviria Guide");
        QuitText.Text = loc.Loc(MessageKey.Quit, "Quit");
    }

    private void ConfigureWindow()
    {
        var appWindow = AppWindow;
        // With no AppWindow, the presenter, title bar and tool-window changes are all skipped.
        if (appWindow is null) return;

        if (appWindow.Presenter is OverlappedPresenter presenter)
        {
            presenter.IsMinimizable = false;
            presenter.IsMaximizable = false;
            presenter.IsResizable = false;
            presenter.SetBorderAndTitleBar(false, false);
            // Presenter changes are applied again through SetPresenter.
            appWindow.SetPresenter(presenter);
        }

        // Remove icon from title bar
        if (appWindow.TitleBar is not null)
        {
            appWindow.TitleBar.IconShowOptions = IconShowOptions.HideIconAndSystemMenu;
        }

        var hwnd = WindowNative.GetWindowHandle(this);

        // Set tool window style to hide from taskbar
        var style = GetWindowLongPtr(hwnd, GWL_EXSTYLE).ToInt64();
        // The OR adds the tool-window bit without clearing any other extended style.
        SetWindowLongPtr(hwnd, GWL_EXSTYLE, new nint(style | WS_EX_TOOLWINDOW));
    }

    private void WireUpButtons()
    {
        // Every item button raises MenuItemClicked with its own action and then closes the menu.
        AnalyzeCapturedButton.Click += (_, _) =>
        {
            MenuItemClicked?.Invoke(TrayMenuAction.AnalyzeCapturedText);
            Close();
        };
        AnalyzeSelectedButton.Click += (_, _) =>
        {
            MenuItemClicked?.Invoke(TrayMenuAction.AnalyzeSelectedText);
            Close();
        };
        AnalyzePresetButton.Click += (_, _) =>
        {
            MenuItemClicked?.Invoke(TrayMenuAction.AnalyzePreset);
            Close();
        };
        CreatePresetButton.Click += (_, _) =>
        {
            MenuItemClicked?.Invoke(TrayMenuAction.CreatePreset);
            Close();
        };
        EditPresetButton.Click += (_, _) =>
        {
            MenuItemClicked?.Invoke(TrayMenuAction.EditPreset);
            Close();
        };
        HistoryButton.Click += (_, _) =>
        {
            MenuItemClicked?.Invoke(TrayMenuAction.History);
            Close();
        };
        SettingsButton.Click += (_, _) =>
        {
            MenuItemClicked?.Invoke(TrayMenuAction.Settings);
            Close();
        };
        GuideButton.Click += (_, _) =>
        {
            MenuItemClicked?.Invoke(TrayMenuAction.SyviriaGuide);
            Close();
        };
        QuitButton.Click += (_, _) =>
        {
            MenuItemClicked?.Invoke(TrayMenuAction.Quit);
            Close();
        };

        // Both buttons stay collapsed, and nothing in this class makes them visible again.
        VerticalOffsetButton.Visibility = Visibility.Collapsed;
        ShowRegionOverlayButton.Visibility = Visibility.Collapsed;

        // With presets, the button only expands or collapses the submenu and the menu stays open.
        // Without presets, it reports that and closes.
        SelectPresetButton.Click += (_, _) =>
        {
            if (_hasPresets)
            {
                TogglePresetSubmenu();
            }
            else
            {
                NoPresetsClicked?.Invoke();
                Close();
            }
        };

        // Escape closes the menu only when the key event reaches RootGrid.
        RootGrid.KeyDown += (_, e) =>
        {
            if (e.Key == VirtualKey.Escape)
                Close();
        };
    }

    private void TogglePresetSubmenu()
    {
        _presetsExpanded = !_presetsExpanded;
        PresetSubMenuScroller.Visibility = _presetsExpanded ? Visibility.Visible : Visibility.Collapsed;
        // The chevron turns 90 degrees while the submenu is open.
        ChevronRotation.Angle = _presetsExpanded ? 90 : 0;
    }

    public void UpdatePresets(List<CapturePreset> presets, CapturePreset? selectedPreset)
    {
        // Clearing first keeps repeated calls from stacking duplicate preset buttons, and the
        // submenu always starts collapsed.
        PresetSubMenuPanel.Children.Clear();
        _hasPresets = presets.Count > 0;
        SelectPresetChevron.Visibility = _hasPresets ? Visibility.Visible : Visibility.Collapsed;
        PresetSubMenuScroller.Visibility = Visibility.Collapsed;
        _presetsExpanded = false;

        var loc = LocalizationManager.Shared;

        AnalyzePresetText.Text = loc.Loc(MessageKey.AnalyzePresetFeatureName, "Analyze Preset");

        if (selectedPreset is not null)
        {
            var prefix = loc.Loc(MessageKey.EditSelectedPresetPrefix, "Edit \"");
            var suffix = loc.Loc(MessageKey.EditSelectedPresetSuffix, "\" Preset");
            // With the English fallbacks and a preset named Invoice, the label reads: Edit
            // "Invoice" Preset.
            EditPresetText.Text = prefix + selectedPreset.Name + suffix;
            EditPresetButton.Visibility = Visibility.Visible;
        }
        else
        {
            EditPresetButton.Visibility = Visibility.Collapsed;
        }

        // With an empty list, the submenu stays empty and the chevron stays hidden.
        if (presets.Count == 0)
        {
            return;
        }

        // Descending on a bool puts the selected preset first, then the rest from most recently
        // selected down. Presets never selected count as DateTime.MinValue and sort last. Example:
        // selected B, A picked at 10:00, C never picked gives B, A, C.
        var sorted = presets
            .OrderByDescending(p => p.Id == selectedPreset?.Id)
            .ThenByDescending(p => p.LastSelectedAt ?? DateTime.MinValue)
            .ToList();

        foreach (var preset in sorted)
        {
            var currentPreset = preset;
            // Matching is by Id, so a different object with the selected Id still shows the check
            // mark.
            var isSelected = selectedPreset?.Id == currentPreset.Id;

            var itemGrid = new Grid();
            // A fixed 28-pixel column holds the check icon and the name takes the remaining width.
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var checkIcon = new Image
            {
                Width = 18,
                Height = 18,
                VerticalAlignment = VerticalAlignment.Center,
                Visibility = isSelected ? Visibility.Visible : Visibility.Collapsed,
                Source = new SvgImageSource(new Uri("ms-appx:///Assets/icons/material/check_box_grey.svg"))
            };
            Grid.SetColumn(checkIcon, 0);
            itemGrid.Children.Add(checkIcon);

            var presetText = new TextBlock
            {
                Text = currentPreset.Name,
                FontSize = 13,
                Foreground = (Brush)Application.Current.Resources["TextFillColorPrimaryBrush"],
                VerticalAlignment = VerticalAlignment.Center
            };
            Grid.SetColumn(presetText, 1);
            itemGrid.Children.Add(presetText);

            var button = new Button
            {
                Style = (Style)RootGrid.Resources["TrayMenuPresetStyle"],
                Content = itemGrid
            };
            // Each submenu button captures its own preset, reports it, and then closes the menu.
            button.Click += (_, _) =>
            {
                PresetSelected?.Invoke(currentPreset);
                Close();
            };
            PresetSubMenuPanel.Children.Add(button);
        }
    }

    public void PositionNearTray(int cursorX, int cursorY)
    {
        var appWindow = AppWindow;
        if (appWindow is null) return;

        // Uses the display under the cursor, or the nearest one if the point is on none.
        var displayArea = DisplayArea.GetFromPoint(
            new PointInt32(cursorX, cursorY), DisplayAreaFallback.Nearest);
        var workArea = displayArea.WorkArea;

        // Move offscreen to get actual size after layout
        appWindow.MoveAndResize(new RectInt32(-2000, -2000, 1000, 800));
        RootGrid.UpdateLayout();

        // Falls back to 1.0 before a XamlRoot exists. Multiplying DIPs by this scale gives the
        // physical pixels that MoveAndResize expects.
        var scale = RootGrid.XamlRoot?.RasterizationScale ?? 1.0;

        // Measure to get actual content size
        RootGrid.Measure(new Windows.Foundation.Size(1000, double.PositiveInfinity));
        var desiredHeight = RootGrid.DesiredSize.Height;
        // Example: 300 DIP of content at scale 1.5 gives 450 pixels. Anything under 200 pixels is
        // raised to 200.
        var menuHeight = Math.Max((int)Math.Ceiling(desiredHeight * scale), 200);

        // Measure desired width from visible button content.
        var buttons = new[]
        {
            AnalyzeCapturedButton, AnalyzeSelectedButton, AnalyzePresetButton,
            CreatePresetButton, SelectPresetButton, EditPresetButton,
            HistoryButton, SettingsButton, GuideButton,
            QuitButton
        };

        double maxContentWidth = 0;
        foreach (var button in buttons)
        {
            // Hidden buttons, such as Edit with no selected preset, do not count toward the width.
            if (button.Visibility == Visibility.Collapsed) continue;
            button.Measure(new Windows.Foundation.Size(double.PositiveInfinity, double.PositiveInfinity));
            if (button.DesiredSize.Width > maxContentWidth)
                maxContentWidth = button.DesiredSize.Width;
        }

        // Extra horizontal padding around the widest button.
        const double menuContentWidthDip = 8 + 20;
        var menuContentWidth = maxContentWidth + menuContentWidthDip;
        _menuWidth = Math.Max((int)Math.Ceiling(menuContentWidth * scale), 360);

        // The menu is centred horizontally on the cursor, and its bottom sits on the bottom edge
        // of the work area.
        var menuX = cursorX - _menuWidth / 2;
        var menuY = workArea.Y + workArea.Height - menuHeight;

        if (menuX < workArea.X)
            menuX = workArea.X + 4;
        // This check runs after the left-edge check, so a menu wider than the work area ends up
        // aligned by its right edge.
        if (menuX + _menuWidth > workArea.X + workArea.Width)
            menuX = workArea.X + workArea.Width - _menuWidth - 4;

        // A menu taller than the work area starts 4 pixels below the top and may run past the
        // bottom.
        if (menuY < workArea.Y) menuY = workArea.Y + 4;

        appWindow.MoveAndResize(new RectInt32(menuX, menuY, _menuWidth, menuHeight));
    }

    private void TrayMenuWindow_Activated(object sender, WindowActivatedEventArgs args)
    {
        // The 200 ms delay lets a quick reactivation, which stops the timer below, keep the menu
        // open.
        if (args.WindowActivationState == WindowActivationState.Deactivated)
        {
            _deactivateTimer?.Stop();
            _deactivateTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
            _deactivateTimer.Tick += (_, _) =>
            {
                _deactivateTimer?.Stop();
                if (!_isClosed)
                {
                    Close();
                }
            };
            _deactivateTimer.Start();
        }
        else
        {
            _deactivateTimer?.Stop();
        }
    }

    public void ActivateAndFocus()
    {
        // Activate alone may not bring the window to the front when it opens from the tray, so
        // SetForegroundWindow is also called on its handle.
        Activate();

        var hwnd = WindowNative.GetWindowHandle(this);
        SetForegroundWindow(hwnd);
    }
}
