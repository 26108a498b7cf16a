/*
 * Shows every stored preset in a list the code builds itself, can put a "Perfect Presets" row at
 * the top, and lets the user select, rename, delete and toggle auto pause/play for presets.
 * _records holds the state for each row. Each row Grid and its controls carry their PresetRecord
 * in Tag, so handlers get the record back from the sender. Each edit changes
 * PreferencesManager.Shared.Preferences.Sections, saves, calls App.ReloadPresetsFromPreferences,
 * and then updates only the affected row instead of rebuilding the list. Each user action is also
 * logged as an Envelope through TrackAction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Text;
using Windows.Graphics;
using Microsoft.UI;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Shapes;
using Messages;

namespace Syviria;

public sealed partial class PresetManagerWindow : Window
{
    /// <summary>
    /// Rows in display order, with the Perfect Presets row first when present. The selection
    /// counts, the Delete and Rename buttons, and the bulk actions all read IsSelected from here.
    /// </summary>
    private ObservableCollection<PresetRecord> _records = new();
    /// <summary>
    /// Id of the Perfect Presets row. Rows are matched by Id, so this value identifies that row in
    /// FindRowGridForRecord and RemoveRowForRecord.
    /// </summary>
    private const long PerfectPresetsId = -1;

    /// <summary>
    /// Appends an action record to Preferences.Blocks without saving it. SequenceNumber is
    /// wall-clock Unix milliseconds and Revision is App.ElapsedMillis.
    /// </summary>
    private static void TrackAction(ActionType actionType, long num = 0, string? note = null)
    {
        // Any exception is swallowed so that logging can never stop the UI action that called it.
        try
        {
            var action = new Envelope
            {
                Kind = actionType,
                SequenceNumber = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                Revision = App.ElapsedMillis
            };
            // A zero count and a null note leave Offset and Name unset, so a count of 0 is stored
            // the same as no count.
            if (num != 0) action.Offset = num;
            if (note != null) action.Name = note;
            PreferencesManager.Shared.Preferences.Blocks.Add(action);
        }
        catch { }
    }

    public PresetManagerWindow()
    {
        this.InitializeComponent();
        WindowHelper.SuppressAltMenu(this);

        // The WinUI Window does not expose AppWindow directly, so it is reached through the native
        // window handle and its WindowId.
        var hWnd = WinRT.Interop.WindowNative.GetWindowHandle(this);
        var windowId = Microsoft.UI.Win32Interop.GetWindowIdFromWindow(hWnd);
        var appWindow = Microsoft.UI.Windowing.AppWindow.GetFromWindowId(windowId);

        // The size must match the 1200x800 that CenterWindow assumes, or centering will be off.
        appWindow.Resize(new SizeInt32(1200, 800));
        CenterWindow(appWindow);
        appWindow.SetIcon(System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", "syviria_logo.ico"));

        // Only an OverlappedPresenter has these switches, so other presenters keep their default
        // buttons.
        if (appWindow.Presenter is OverlappedPresenter presenter)
        {
            presenter.IsMinimizable = false;
            presenter.IsMaximizable = false;
        }

        if (AppWindowTitleBar.IsCustomizationSupported())
        {
            var titleBar = appWindow.TitleBar;
            // With content drawn under the title bar, the window would have no drag area without
            // the rectangle below. It spans the top 42 pixels, and its 10000 width covers any
            // realistic window width.
            titleBar.ExtendsContentIntoTitleBar = true;
            titleBar.PreferredHeightOption = TitleBarHeightOption.Standard;

            // Set drag region to cover the top area
            var dragRects = new[] { new RectInt32(0, 0, 10000, 42) };
            titleBar.SetDragRectangles(dragRects);
        }

        // Extend content into title bar (minimal chrome, no title text)
        this.ExtendsContentIntoTitleBar = true;
        // Passing null leaves no XAML element as the title bar, so dragging relies on the
        // AppWindow drag rectangle set above.
        this.SetTitleBar(null);

        if (this.Content is FrameworkElement root)
        {
            // Mirrors the layout to the app-wide direction, for example for right-to-left
            // languages.
            root.FlowDirection = SettingsWindow.AppFlowDirection;
        }

        Localize();
        // LoadPresets then calls UpdateSelectionLabel, which sets SelectionLabel again from the
        // selection count that Localize just set.
        LoadPresets();
        TrackAction(ActionType.OpenedManagePresets);
    }

    /// <summary>
    /// Centers a 1200x800 window in the work area of the nearest display. For a 1920x1040 work area
    /// at (0,0): x = (1920-1200)/2 = 360 and y = (1040-800)/2 = 120. A work area smaller than the
    /// window gives a negative offset from its origin.
    /// </summary>
    private void CenterWindow(AppWindow appWindow)
    {
        var displayArea = DisplayArea.GetFromWindowId(appWindow.Id, DisplayAreaFallback.Nearest);
        // If no display area is returned, the window keeps the position it already has.
        if (displayArea != null)
        {
            var workArea = displayArea.WorkArea;
            var x = (workArea.Width - 1200) / 2 + workArea.X;
            var y = (workArea.Height - 800) / 2 + workArea.Y;
            appWindow.Move(new PointInt32(x, y));
        }
    }

    /// <summary>
    /// Sets the static labels through the localization manager. The second argument is the English
    /// text used as fallback.
    /// </summary>
    private void Localize()
    {
        var loc = LocalizationManager.Shared;
        TitleLabel.Text = loc.Loc(MessageKey.ManagePresetsButtonLabel, "Manage Presets");
        SelectionLabel.Text = loc.Loc(MessageKey.SelectPresetsToManage, "Select presets to manage");
        NameHeader.Text = loc.Loc(MessageKey.PresetNameLabel, "Preset Name");
        PausingHeader.Text = loc.Loc(MessageKey.AutoPausePlay, "Auto Pause/Play");
        DeleteText.Text = loc.Loc(MessageKey.DeleteText, "Delete");
        RenameText.Text = loc.Loc(MessageKey.RenameText, "Rename");
        DoneButton.Content = loc.Loc(MessageKey.DoneMessage, "Done");
        Title = loc.Loc(MessageKey.ManagePresetsButtonLabel, "Manage Presets");
    }

    /// <summary>
    /// Rebuilds _records from preferences and redraws the list. Because the IDs of selected rows
    /// are taken first, checked rows stay checked across a reload as long as their preset still
    /// exists.
    /// </summary>
    private void LoadPresets()
    {
        // Save previous selection
        var previouslySelected = new HashSet<long>(_records.Where(r => r.IsSelected).Select(r => r.Id));

        _records.Clear();

        // The Perfect Presets row is added only when that feature is enabled. Its pause state
        // comes from a separate preference, not from a Section.
        if (PreferencesManager.Shared.HasEnabledPerfectPresets)
        {
            _records.Add(new PresetRecord
            {
                Id = PerfectPresetsId,
                Name = LocalizationManager.Shared.Loc(MessageKey.PerfectPresetsMessage, "Perfect Presets"),
                EnableAutomaticPausing = PreferencesManager.Shared.EnablePerfectPresetsPausePlay,
                IsPerfectPresets = true
            });
        }

        // Newest Timestamp first; OrderByDescending keeps the stored order for equal timestamps.
        foreach (var preset in PreferencesManager.Shared.Preferences.Sections.OrderByDescending(p => p.Timestamp))
        {
            _records.Add(new PresetRecord
            {
                Id = preset.Id,
                Name = preset.Name,
                EnableAutomaticPausing = preset.Enabled,
                IsPerfectPresets = false,
                IsSelected = previouslySelected.Contains(preset.Id)
            });
        }

        RebuildListView();
        UpdateSelectionLabel();
    }

    /// <summary>
    /// Builds ListView items from the current _records. Each row is a Grid containing:
    /// [CheckBox][Name TextBlock][Rename Button][Delete Button][Pausing Button]
    /// </summary>
    private void RebuildListView()
    {
        // Every row is recreated, so the controls from the previous build and their handlers are
        // dropped with the old items.
        PresetListView.Items.Clear();

        foreach (var record in _records)
        {
            var grid = new Grid
            {
                Padding = new Thickness(8),
            };

            // Column layout: 0 checkbox, 1 name, 2 rename, 3 delete, 4 pause toggle. FindNameBlock
            // looks for column 1 and FindPauseButton for column 4, so moving a control to another
            // column breaks those lookups.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto, MinWidth = 180 });

            // Store record reference in Tag
            grid.Tag = record;

            // Checkbox
            var chk = new CheckBox
            {
                IsChecked = record.IsSelected,
                IsEnabled = !record.IsPerfectPresets,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                MinWidth = 0,
                Tag = record
            };
            // The same handler serves both events and reads the final IsChecked value.
            chk.Checked += CheckBox_Changed;
            chk.Unchecked += CheckBox_Changed;
            Grid.SetColumn(chk, 0);
            grid.Children.Add(chk);

            // Name text
            var nameText = new TextBlock
            {
                Text = record.Name,
                FontSize = 15,
                FontWeight = record.IsPerfectPresets ? FontWeights.SemiBold : FontWeights.Normal,
                VerticalAlignment = VerticalAlignment.Center,
                TextTrimming = TextTrimming.CharacterEllipsis,
                Margin = new Thickness(4, 0, 8, 0)
            };
            Grid.SetColumn(nameText, 1);
            grid.Children.Add(nameText);

            // Rename button
            if (!record.IsPerfectPresets)
            {
                var renameIcon = new Microsoft.UI.Xaml.Controls.Image
                {
                    Source = new SvgImageSource(new Uri("ms-appx:///Assets/icons/material/edit_grey.svg")),
                    Width = 18, Height = 18
                };
                var renameBtn = new Button
                {
                    Content = renameIcon,
                    Background = new SolidColorBrush(Windows.UI.Color.FromArgb(0, 0, 0, 0)),
                    BorderBrush = new SolidColorBrush(Windows.UI.Color.FromArgb(0, 0, 0, 0)),
                    Padding = new Thickness(6),
                    MinWidth = 0,
                    MinHeight = 0,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Tag = record
                };
                renameBtn.Click += InlineRenameButton_Click;
                Grid.SetColumn(renameBtn, 2);
                grid.Children.Add(renameBtn);
            }

            if (!record.IsPerfectPresets)
            {
                var deleteIcon = new Microsoft.UI.Xaml.Controls.Image
                {
                    Source = new SvgImageSource(new Uri("ms-appx:///Assets/icons/material/delete_grey.svg")),
                    Width = 18, Height = 18
                };
                var deleteBtn = new Button
                {
                    Content = deleteIcon,
                    Background = new SolidColorBrush(Windows.UI.Color.FromArgb(0, 0, 0, 0)),
                    BorderBrush = new SolidColorBrush(Windows.UI.Color.FromArgb(0, 0, 0, 0)),
                    Padding = new Thickness(6),
                    MinWidth = 0,
                    MinHeight = 0,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Tag = record
                };
                deleteBtn.Click += InlineDeleteButton_Click;
                Grid.SetColumn(deleteBtn, 3);
                grid.Children.Add(deleteBtn);
            }

            // Pausing button
            var loc = LocalizationManager.Shared;
            // The caption shows the current state, and PausingButton_Click rewrites it after each
            // toggle.
            var pauseBtn = new Button
            {
                Content = record.EnableAutomaticPausing
                    ? loc.Loc(MessageKey.EnabledText, "Enabled")
                    : loc.Loc(MessageKey.DisabledText, "Disabled"),
                FontSize = 13,
                Padding = new Thickness(12, 4, 12, 4),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Tag = record
            };
            pauseBtn.Click += PausingButton_Click;
            Grid.SetColumn(pauseBtn, 4);
            grid.Children.Add(pauseBtn);

            PresetListView.Items.Add(grid);
        }
    }

    /// <summary>
    /// Counts selected rows other than Perfect Presets and updates the label and the bulk buttons.
    /// For 3 selected rows in English: "" + 3 + " presets selected".
    /// </summary>
    private void UpdateSelectionLabel()
    {
        var loc = LocalizationManager.Shared;
        var selectedCount = _records.Count(r => r.IsSelected && !r.IsPerfectPresets);
        if (selectedCount == 0)
        {
            SelectionLabel.Text = loc.Loc(MessageKey.SelectPresetsToManage, "Select presets to manage");
        }
        else
        {
            // The suffix is chosen by count and app language from keys for the dual, many and
            // paucal forms. For count 1, the separate singular message below is used instead.
            var pluralSuffix = loc.GetPluralSuffix(selectedCount, PreferencesManager.Shared.AppLanguage,
                MessageKey.MultiplePresetsSelectedSuffix, MessageKey.MultiplePresetsSelectedSuffix,
                MessageKey.MultiplePresetsSelectedDualSuffix, MessageKey.MultiplePresetsSelectedManySuffix,
                MessageKey.MultiplePresetsSelectedPaucalSuffix, " presets selected");
            SelectionLabel.Text = selectedCount == 1
                ? loc.Loc(MessageKey.OnePresetSelected, "1 preset selected")
                : loc.Loc(MessageKey.MultiplePresetsSelectedPrefix, "") + selectedCount + pluralSuffix;
        }

        // Delete handles any number of selected rows, but Rename only one.
        DeleteButton.IsEnabled = selectedCount > 0;
        RenameButton.IsEnabled = selectedCount == 1;
    }

    /// <summary>
    /// Finds a row by record Id rather than by reference, so a record object that was replaced
    /// still finds its row. Returns null when no row matches.
    /// </summary>
    private Grid FindRowGridForRecord(PresetRecord record)
    {
        foreach (var child in PresetListView.Items)
        {
            if (child is Grid grid && grid.Tag is PresetRecord r && r.Id == record.Id)
                return grid;
        }
        return null;
    }

    private TextBlock FindNameBlock(Grid rowGrid)
    {
        foreach (var child in rowGrid.Children)
        {
            if (child is TextBlock tb && Grid.GetColumn((FrameworkElement)child) == 1)
                return tb;
        }
        return null;
    }

    private Button FindPauseButton(Grid rowGrid)
    {
        foreach (var child in rowGrid.Children)
        {
            if (child is Button btn && Grid.GetColumn((FrameworkElement)child) == 4)
                return btn;
        }
        return null;
    }

    /// <summary>
    /// Scans backwards and removes only the first match from the end, then removes the record from
    /// _records by reference.
    /// </summary>
    private void RemoveRowForRecord(PresetRecord record)
    {
        // Find and remove the row from ListView
        for (int i = PresetListView.Items.Count - 1; i >= 0; i--)
        {
            if (PresetListView.Items[i] is Grid grid && grid.Tag is PresetRecord r && r.Id == record.Id)
            {
                PresetListView.Items.RemoveAt(i);
                break;
            }
        }
        // Remove from records
        _records.Remove(record);
    }

    // MARK: - Event Handlers

    private void PresetListView_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Toggle selection when clicking a row
        if (e.ClickedItem is Grid grid && grid.Tag is PresetRecord record && !record.IsPerfectPresets)
        {
            // Setting IsChecked below raises Checked or Unchecked, so CheckBox_Changed runs too.
            // It writes the same IsSelected value and refreshes the label again.
            record.IsSelected = !record.IsSelected;
            // Update the checkbox visual
            foreach (var child in grid.Children)
            {
                if (child is CheckBox chk)
                {
                    chk.IsChecked = record.IsSelected;
                    break;
                }
            }
            UpdateSelectionLabel();
        }
    }

    private void CheckBox_Changed(object sender, RoutedEventArgs e)
    {
        if (sender is CheckBox chk && chk.Tag is PresetRecord record)
        {
            // A null (indeterminate) IsChecked counts as not selected.
            record.IsSelected = chk.IsChecked == true;
            UpdateSelectionLabel();
        }
    }

    /// <summary>
    /// Flips the row's auto pause/play state and stores it where that row's state lives.
    /// </summary>
    private void PausingButton_Click(object sender, RoutedEventArgs e)
    {
        if (sender is Button btn && btn.Tag is PresetRecord record)
        {
            record.EnableAutomaticPausing = !record.EnableAutomaticPausing;
            TrackAction(record.EnableAutomaticPausing ? ActionType.TurnedOnAutoPausePlay : ActionType.TurnedOffAutoPausePlay);

            if (record.IsPerfectPresets)
            {
                // The Perfect Presets state is a single preference property, so no Section is
                // searched and no save or reload is made here.
                PreferencesManager.Shared.EnablePerfectPresetsPausePlay = record.EnableAutomaticPausing;
            }
            else
            {
                foreach (var preset in PreferencesManager.Shared.Preferences.Sections)
                {
                    if (preset.Id == record.Id)
                    {
                        preset.Enabled = record.EnableAutomaticPausing;
                        break;
                    }
                }
                // The save and reload are needed so running code sees the new Enabled value;
                // changing only the in-memory Section would not show up there.
                PreferencesManager.Shared.SavePreferences();
                App.ReloadPresetsFromPreferences();
            }

            var loc = LocalizationManager.Shared;
            btn.Content = record.EnableAutomaticPausing
                ? loc.Loc(MessageKey.EnabledText, "Enabled")
                : loc.Loc(MessageKey.DisabledText, "Disabled");
        }
    }

    private async void DeleteButton_Click(object sender, RoutedEventArgs e)
    {
        // The selection is copied before the dialog is awaited, so the delete uses the rows that
        // were selected when the button was clicked.
        var selected = _records.Where(r => r.IsSelected && !r.IsPerfectPresets).ToList();
        if (selected.Count == 0) return;

        // Passes the number of presets as the count.
        TrackAction(ActionType.ShownDeletePresetsAlert, selected.Count);

        var loc = LocalizationManager.Shared;
        var isMultiple = selected.Count > 1;
        var dialog = new ContentDialog
        {
            XamlRoot = Content.XamlRoot,
            Title = isMultiple
                ? loc.Loc(MessageKey.DeleteSelectedPresetsHeaderPlural, "Delete Selected Presets?")
                : loc.Loc(MessageKey.DeleteSelectedPresetsHeaderSingular, "Delete Selected Preset?"),
            Content = isMultiple
                ? loc.Loc(MessageKey.DeleteSelectedPresetsBodyPluralPrefix, "Are you sure you want to delete ") + selected.Count + loc.GetPluralSuffix(selected.Count, PreferencesManager.Shared.AppLanguage,
                    MessageKey.DeleteSelectedPresetsBodyPluralSuffix, MessageKey.DeleteSelectedPresetsBodyPluralSuffix,
                    MessageKey.DeleteSelectedPresetsBodyDualSuffix, MessageKey.DeleteSelectedPresetsBodyManySuffix,
                    MessageKey.DeleteSelectedPresetsBodyPaucalSuffix, " presets? This action cannot be undone.")
                : loc.Loc(MessageKey.DeleteSelectedPresetsBodySingular, "Are you sure you want to delete the selected preset? This action cannot be undone."),
            PrimaryButtonText = loc.Loc(MessageKey.DeleteText, "Delete"),
            CloseButtonText = loc.Loc(MessageKey.CancelText, "Cancel"),
            DefaultButton = ContentDialogButton.Primary,
        };

        // Both ContentDialogs set XamlRoot from this window's content, since in a desktop WinUI
        // window a dialog has no root of its own.
        var result = await dialog.ShowAsync();

        if (result == ContentDialogResult.Primary)
        {
            TrackAction(ActionType.DeletedPresets, selected.Count);
            var selectedIds = new HashSet<long>(selected.Select(r => r.Id));
            var presets = PreferencesManager.Shared.Preferences.Sections;
            // Goes backwards so RemoveAt does not shift the indices still to be checked. Each
            // Section whose Id is in the set is removed, including duplicates.
            for (int i = presets.Count - 1; i >= 0; i--)
            {
                if (selectedIds.Contains(presets[i].Id))
                    presets.RemoveAt(i);
            }
            PreferencesManager.Shared.SavePreferences();
            App.ReloadPresetsFromPreferences();
            // The list rows are removed only after the preferences are saved.
            foreach (var record in selected)
                RemoveRowForRecord(record);
            // The deleted rows were selected, so this clears the count and turns the bulk buttons
            // off.
            UpdateSelectionLabel();
        }
        else
        {
            TrackAction(ActionType.CanceledDeletePresets, selected.Count);
        }
    }

    private async void RenameButton_Click(object sender, RoutedEventArgs e)
    {
        var selected = _records.Where(r => r.IsSelected && !r.IsPerfectPresets).ToList();
        // The Rename button is enabled only for exactly one selection; this check covers any other
        // state when it is clicked.
        if (selected.Count != 1) return;
        var record = selected[0];

        TrackAction(ActionType.ShownRenamePresetAlert);
        var newName = await ShowRenameDialog(record.Name);
        // Null covers Cancel, an empty name and an unchanged name, so all three are logged as a
        // canceled rename.
        if (newName != null)
        {
            TrackAction(ActionType.RenamedPresetFromManager);
            // Update in Preferences
            foreach (var preset in PreferencesManager.Shared.Preferences.Sections)
            {
                if (preset.Id == record.Id)
                {
                    preset.Name = newName;
                    break;
                }
            }
            PreferencesManager.Shared.SavePreferences();
            App.ReloadPresetsFromPreferences();

            // Update the name TextBlock in the row
            record.Name = newName;
            // Only the name TextBlock is patched, so the other rows and checkboxes keep their
            // state without a rebuild.
            var rowGrid = FindRowGridForRecord(record);
            if (rowGrid != null)
            {
                var nameBlock = FindNameBlock(rowGrid);
                if (nameBlock != null) nameBlock.Text = newName;
            }
        }
        else
        {
            TrackAction(ActionType.CanceledRenamePreset);
        }
    }

    /// <summary>
    /// Works like RenameButton_Click, but takes the record from the row's button, so it renames
    /// that row whatever the selection is.
    /// </summary>
    private async void InlineRenameButton_Click(object sender, RoutedEventArgs e)
    {
        if (sender is not Button btn || btn.Tag is not PresetRecord record) return;
        TrackAction(ActionType.ShownRenamePresetAlert);
        var newName = await ShowRenameDialog(record.Name);
        if (newName != null)
        {
            TrackAction(ActionType.RenamedPresetFromManager);
            // Update in Preferences
            foreach (var preset in PreferencesManager.Shared.Preferences.Sections)
            {
                if (preset.Id == record.Id)
                {
                    preset.Name = newName;
                    break;
                }
            }
            PreferencesManager.Shared.SavePreferences();
            App.ReloadPresetsFromPreferences();

            // Update the name TextBlock in the row
            record.Name = newName;
            var rowGrid = FindRowGridForRecord(record);
            if (rowGrid != null)
            {
                var nameBlock = FindNameBlock(rowGrid);
                if (nameBlock != null) nameBlock.Text = newName;
            }
        }
        else
        {
            TrackAction(ActionType.CanceledRenamePreset);
        }
    }

    /// <summary>
    /// Deletes only the row whose button was clicked, even if other rows are checked. The dialog
    /// always uses the singular texts.
    /// </summary>
    private async void InlineDeleteButton_Click(object sender, RoutedEventArgs e)
    {
        if (sender is not Button btn || btn.Tag is not PresetRecord record) return;
        TrackAction(ActionType.ShownDeletePresetsAlert, 1);

        var loc = LocalizationManager.Shared;
        var dialog = new ContentDialog
        {
            XamlRoot = Content.XamlRoot,
            Title = loc.Loc(MessageKey.DeleteSelectedPresetsHeaderSingular, "Delete Selected Preset?"),
            Content = loc.Loc(MessageKey.DeleteSelectedPresetsBodySingular, "Are you sure you want to delete the selected preset? This action cannot be undone."),
            PrimaryButtonText = loc.Loc(MessageKey.DeleteText, "Delete"),
            CloseButtonText = loc.Loc(MessageKey.CancelText, "Cancel"),
            DefaultButton = ContentDialogButton.Primary,
        };

        var result = await dialog.ShowAsync();

        if (result == ContentDialogResult.Primary)
        {
            TrackAction(ActionType.DeletedPresets, 1);
            var presets = PreferencesManager.Shared.Preferences.Sections;
            for (int i = presets.Count - 1; i >= 0; i--)
            {
                // Stops at the first match from the end, so any other Section with the same Id
                // stays.
                if (presets[i].Id == record.Id) { presets.RemoveAt(i); break; }
            }
            PreferencesManager.Shared.SavePreferences();
            App.ReloadPresetsFromPreferences();
            RemoveRowForRecord(record);
            // The deleted row may have been selected, so the count and buttons are refreshed.
            UpdateSelectionLabel();
        }
        else
        {
            TrackAction(ActionType.CanceledDeletePresets, 1);
        }
    }

    /// <summary>
    /// Shows a text box filled with the current name and returns the trimmed new name, or null. For
    /// current "Focus", an entry of "  Focus " trims to "Focus", equals the current name, and
    /// returns null.
    /// </summary>
    private async Task<string> ShowRenameDialog(string currentName)
    {
        var loc = LocalizationManager.Shared;
        var textBox = new TextBox { Text = currentName, FontSize = 16 };
        // Selecting all the text first lets typing replace the old name at once.
        textBox.SelectAll();

        var dialog = new ContentDialog
        {
            XamlRoot = Content.XamlRoot,
            Title = loc.Loc(MessageKey.RenamePreset, "Rename Preset"),
            Content = new StackPanel
            {
                Spacing = 12,
                Children =
                {
                    new TextBlock
                    {
                        Text = loc.Loc(MessageKey.EnterNewName, "Enter a new name for the preset"),
                        FontSize = 15,
                        Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"]
                    },
                    textBox
                }
            },
            PrimaryButtonText = loc.Loc(MessageKey.RenameText, "Rename"),
            CloseButtonText = loc.Loc(MessageKey.CancelText, "Cancel"),
            DefaultButton = ContentDialogButton.Primary,
        };

        var result = await dialog.ShowAsync();
        if (result == ContentDialogResult.Primary)
        {
            string newName = textBox.Text?.Trim();
            // Empty, whitespace-only or unchanged names fall through to null, the same result as
            // Cancel.
            if (!string.IsNullOrEmpty(newName) && newName != currentName)
                return newName;
        }
        return null;
    }

    private void DoneButton_Click(object sender, RoutedEventArgs e)
    {
        // Logs the action before the window closes.
        TrackAction(ActionType.DoneWithManagePresets);
        Close();
    }
}
