/*
 * StreamingWindow shows a title either as plain text or as a panel of segments with readings above
 * them, and connects its named markup elements to fields and to click and pointer handlers by
 * numeric id. ShowFuriganaTitle builds that panel from FuriganaKit output and swaps it in for
 * TitleTextBlock, recording the swap in _showingFurigana so HideFuriganaTitle undoes it only once.
 * Small nested classes hold a back-reference to the window so that timer ticks, delayed cached
 * renders and picker clicks can reach its private state. The LanguageSelector keeps an ordered
 * list of chosen response languages whose first entry is the primary one; each edit is saved
 * immediately and applied to the window when the flyout closes.
 */
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Collections.Generic;
using System.Linq;
using Syviria.Database;
using Messages;
using App.Messages;
namespace Syviria
{
    public sealed partial class StreamingWindow : Window, IComponentConnector
    {
        /// <summary>
        /// Replaces the title with furigana-annotated segments. FuriganaKit produces reading
        /// mappings for the text and splits it into elements that each carry Text, HasFurigana and
        /// Furigana. The panel is rebuilt from scratch on every call, so calling it twice with
        /// different text leaves only the second title showing.
        /// </summary>
        private void ShowFuriganaTitle(string text)
        {
            var generator = global::Syviria.FuriganaKit.Generator.Shared;
            var mappings = generator.GenerateFurigana(text);
            var elements = global::Syviria.FuriganaKit.ParseTextForWrapping(text, mappings);

            // Clears the panel first, or a second call would append its segments after the ones
            // from the first.
            FuriganaTitlePanel.Children.Clear();

            // Both sizes are used again below: the reading size also sets the top padding of plain
            // segments, so changing it moves both kinds of segment together.
            double titleFontSize = 28.0;
            double furiganaFontSize = 12.5; // roughly 45% of title

            foreach (var el in elements)
            {
                // A segment with a reading becomes a vertical stack with the reading on top and
                // the base text below, so the pair moves as one child of the panel.
                if (el.HasFurigana)
                {
                    var subStack = new StackPanel
                    {
                        Orientation = Microsoft.UI.Xaml.Controls.Orientation.Vertical,
                        Spacing = 0
                    };
                    // Stretch plus centered text keeps the reading centered over the base text
                    // whether the reading or the base is the wider of the two.
                    var furiganaBox = new TextBlock
                    {
                        Text = el.Furigana,
                        FontSize = furiganaFontSize,
                        Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 170, 170, 170)),
                        HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Stretch,
                        TextAlignment = TextAlignment.Center
                    };
                    var baseBox = new TextBlock
                    {
                        Text = el.Text,
                        FontSize = titleFontSize,
                        HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Stretch,
                        TextAlignment = TextAlignment.Center
                    };
                    // Adding order decides the layout: the reading is added first, so it sits
                    // above the base text.
                    subStack.Children.Add(furiganaBox);
                    subStack.Children.Add(baseBox);
                    FuriganaTitlePanel.Children.Add(subStack);
                }
                else
                {
                    // Add top padding to roughly center the no-furigana text with the kanji
                    var textBlock = new TextBlock
                    {
                        Text = el.Text,
                        FontSize = titleFontSize,
                        Padding = new Microsoft.UI.Xaml.Thickness(0, furiganaFontSize + 2, 0, 0)
                    };
                    // Padding for a plain segment is 12.5 + 2 = 14.5 pixels at the top, which is
                    // about the height the reading line takes above annotated segments.
                    FuriganaTitlePanel.Children.Add(textBlock);
                }
            }

            // Only one of the two title views is visible at a time; the flag lets
            // HideFuriganaTitle know there is something to undo.
            TitleTextBlock.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            FuriganaTitlePanel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            _showingFurigana = true;
        }

        /// <summary>
        /// Restores the plain title. It does nothing when the furigana panel is not showing, so it
        /// can be called freely before any title has been set.
        /// </summary>
        private void HideFuriganaTitle()
        {
            if (_showingFurigana)
            {
                FuriganaTitlePanel.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
                TitleTextBlock.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                // The segments are removed after the panel is collapsed, so the next
                // ShowFuriganaTitle starts from an empty panel.
                FuriganaTitlePanel.Children.Clear();
                _showingFurigana = false;
            }
        }
        /// <summary>
        /// These are the special insert-after handles of the Win32 SetWindowPos call: -1 places a
        /// window above all non-topmost windows, and -2 places it above the non-topmost ones while
        /// removing the topmost state.
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        /// <summary>
        /// Loads the window markup from the packaged ms-appx resource. The _contentLoaded guard
        /// makes a second call a no-op instead of loading the markup again.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;
            var uri = new Uri("ms-appx:///StreamingWindow.xaml");
            Application.LoadComponent(this, uri, ComponentResourceLocation.Application);
        }

        /// <summary>
        /// Stores each named element from the markup in its field, chosen by connection id, and
        /// attaches event handlers where an element needs one. An id with no case, such as 1, is
        /// ignored without error. These fields stay null until their element has been connected, so
        /// code that reads them must run after loading.
        /// </summary>
        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 2:
                    RootGrid = ((global::Microsoft.UI.Xaml.Controls.Grid)(target));
                    break;
                case 3:
                    TitleBarArea = ((global::Microsoft.UI.Xaml.Controls.Grid)(target));
                    break;
                case 4:
                    ContentScrollViewer = ((global::Microsoft.UI.Xaml.Controls.ScrollViewer)(target));
                    break;
                case 5:
                    BottomMessageText = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 6:
                    MarkdownBlock = ((global::CommunityToolkit.WinUI.UI.Controls.MarkdownTextBlock)(target));
                    break;
                // Each button case both stores the field and subscribes its Click handler;
                // connecting the same id twice would subscribe the handler twice.
                case 7:
                    {
                        ErrorActionButton = ((global::Microsoft.UI.Xaml.Controls.Button)(target));
                        ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)ErrorActionButton).Click += this.ErrorActionButton_Click;
                    }
                    break;
                case 8:
                    {
                        UpdateLaterButton = ((global::Microsoft.UI.Xaml.Controls.Button)(target));
                        ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)UpdateLaterButton).Click += this.UpdateLaterButton_Click;
                    }
                    break;
                case 9:
                    {
                        SecondaryActionButton = ((global::Microsoft.UI.Xaml.Controls.Button)(target));
                        ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)SecondaryActionButton).Click += this.SecondaryActionButton_Click;
                    }
                    break;
                case 10:
                    SecondaryActionButtonText = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 11:
                    UpdateLaterButtonText = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 12:
                    ErrorActionButtonPanel = ((global::Microsoft.UI.Xaml.Controls.StackPanel)(target));
                    break;
                case 13:
                    ErrorActionButtonText = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 14:
                    ErrorActionButtonArrow = ((global::Microsoft.UI.Xaml.Controls.Viewbox)(target));
                    break;
                case 15:
                    ErrorActionButtonUpdateIcon = ((global::Microsoft.UI.Xaml.Controls.Image)(target));
                    break;
                case 16:
                    ErrorActionButtonArrowIcon = ((global::Microsoft.UI.Xaml.Controls.SymbolIcon)(target));
                    break;
                // The two badge buttons, 17 and 18, get their own click handlers; their text parts
                // arrive separately at ids 27 to 30.
                case 17:
                    {
                        ChineseConversionBadge = ((global::Microsoft.UI.Xaml.Controls.Button)(target));
                        ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)ChineseConversionBadge).Click += this.ChineseConversionBadge_Click;
                    }
                    break;
                case 18:
                    {
                        ArabicSplitBadge = ((global::Microsoft.UI.Xaml.Controls.Button)(target));
                        ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)ArabicSplitBadge).Click += this.ArabicSplitBadge_Click;
                    }
                    break;
                case 19:
                    SourceLanguageDropdown = ((global::Microsoft.UI.Xaml.Controls.DropDownButton)(target));
                    break;
                case 20:
                    LanguageArrow = ((global::Microsoft.UI.Xaml.Controls.Viewbox)(target));
                    break;
                case 21:
                    ResponseLanguageAccentBorder = ((global::Microsoft.UI.Xaml.Controls.Border)(target));
                    break;
                case 22:
                    ResponseLanguageDropdown = ((global::Microsoft.UI.Xaml.Controls.DropDownButton)(target));
                    break;
                case 23:
                    ResponseLanguageText = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 24:
                    ResponseLanguageFlyout = ((global::Microsoft.UI.Xaml.Controls.MenuFlyout)(target));
                    break;
                case 25:
                    SourceLanguageText = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 26:
                    SourceLanguageFlyout = ((global::Microsoft.UI.Xaml.Controls.MenuFlyout)(target));
                    break;
                case 27:
                    ArabicSplitBadgeText = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 28:
                    ConversionBadgeLeft = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 29:
                    ConversionBadgeArrow = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 30:
                    ConversionBadgeRight = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 31:
                    LogoButtonContainer = ((global::Microsoft.UI.Xaml.Controls.Grid)(target));
                    break;
                case 32:
                    {
                        SpeakerButton = ((global::Microsoft.UI.Xaml.Controls.Button)(target));
                        ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)SpeakerButton).Click += this.SpeakerButton_Click;
                    }
                    break;
                case 33:
                    {
                        CopyButton = ((global::Microsoft.UI.Xaml.Controls.Button)(target));
                        ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)CopyButton).Click += this.CopyButton_Click;
                    }
                    break;
                case 34:
                    CopyIcon = ((global::Microsoft.UI.Xaml.Controls.SymbolIcon)(target));
                    break;
                case 35:
                    CopyButtonText = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                case 36:
                    SpeakerIcon = ((global::Microsoft.UI.Xaml.Controls.SymbolIcon)(target));
                    break;
                case 37:
                    StopCircleIcon = ((global::Microsoft.UI.Xaml.Controls.Viewbox)(target));
                    break;
                // The logo button gets hover handlers for pointer enter and exit rather than a
                // Click handler; its menu flyout is connected separately at id 39.
                case 38:
                    {
                        LogoButton = ((global::Microsoft.UI.Xaml.Controls.Button)(target));
                        ((global::Microsoft.UI.Xaml.UIElement)LogoButton).PointerEntered += this.LogoButton_PointerEntered;
                        ((global::Microsoft.UI.Xaml.UIElement)LogoButton).PointerExited += this.LogoButton_PointerExited;
                    }
                    break;
                case 39:
                    LogoMenuFlyout = ((global::Microsoft.UI.Xaml.Controls.MenuFlyout)(target));
                    break;
                case 40:
                    LogoImage = ((global::Microsoft.UI.Xaml.Controls.Image)(target));
                    break;
                case 41:
                    LogoMonochrome = ((global::Microsoft.UI.Xaml.Controls.BitmapIcon)(target));
                    break;
                case 42:
                    LogoRingContainer = ((global::Microsoft.UI.Xaml.Controls.Grid)(target));
                    break;
                case 43:
                    LogoRingRotation = ((global::Microsoft.UI.Xaml.Media.RotateTransform)(target));
                    break;
                case 44:
                    LogoRingStoryboard = ((global::Microsoft.UI.Xaml.Media.Animation.Storyboard)(target));
                    break;
                case 45:
                    TitleTextBlock = ((global::Microsoft.UI.Xaml.Controls.TextBlock)(target));
                    break;
                // FuriganaTitlePanel is the panel that ShowFuriganaTitle fills and
                // HideFuriganaTitle empties.
                case 46:
                    FuriganaTitlePanel = ((global::Syviria.FuriganaWrapPanel)(target));
                    break;
            }
            // Set after every call, whatever the id, so a later InitializeComponent will not load
            // the markup again.
            _contentLoaded = true;
        }

        /// <summary>
        /// Returns null for every id and target, so no element is given a separate binding
        /// connector.
        /// </summary>
        public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
        {
            return null;
        }

        /// <summary>
        /// Five language ids grouped as Chinese variants; a HashSet makes each membership test a
        /// hash lookup rather than a list scan.
        /// </summary>
        private static readonly HashSet<LanguageIdentifier> ChineseLanguages = new HashSet<LanguageIdentifier> { LanguageIdentifier.Chinese, LanguageIdentifier.Cantonese, LanguageIdentifier.Min, LanguageIdentifier.SimplifiedChinese, LanguageIdentifier.TraditionalChinese };
        /// <summary>
        /// Ten language ids grouped by their use of Arabic script.
        /// </summary>
        private static readonly HashSet<LanguageIdentifier> ArabicScriptLanguages = new HashSet<LanguageIdentifier>
        {
            LanguageIdentifier.Arabic, LanguageIdentifier.Persian, LanguageIdentifier.Urdu,
            LanguageIdentifier.Sindhi, LanguageIdentifier.Pashto, LanguageIdentifier.Uyghur,
            LanguageIdentifier.Balochi, LanguageIdentifier.Kashmiri, LanguageIdentifier.Saraiki, LanguageIdentifier.Kurdish
        };

        /// <summary>
        /// Holds static delegate fields together with one shared Instance whose instance methods
        /// are small projections and setters over language entries and latency records. The static
        /// fields begin as null until something assigns them.
        /// </summary>
        private sealed class DelegateCache
        {
            public static KeyEventHandler KeyDownHandler;
            public static Func<AnalysisDatabase> CreateDatabase;
            public static Action<PopoverInteraction> ResetLatency;
            public static Func<Document2, bool> IsLanguageSelectable;
            public static Func<LanguageEntry<LanguageIdentifier, string, int>, bool> MatchesLanguageFilter;
            public static Func<LanguageEntry<LanguageIdentifier, string, int>, int> SelectLanguageId;
            public static Func<LanguageEntry<LanguageIdentifier, string, int>, string> SelectLanguageKey;
            public static Func<LanguageEntry<LanguageIdentifier, string, int>, string> SelectLanguageName;
            public static Func<Document2, bool> IsLanguageAvailable;
            public static Func<Document2, LanguageEntry<LanguageIdentifier, string, int>> ToLanguageItem;
            public static Func<LanguageEntry<LanguageIdentifier, string, int>, int> SelectLanguageSortId;
            public static Func<LanguageEntry<LanguageIdentifier, string, int>, string> SelectLanguageLabel;
            public static Func<LanguageEntry<LanguageIdentifier, string, int>, string> SelectLanguageTag;
            public static Action<PopoverInteraction, long> SetFirstTokenLatency;
            public static Action<PopoverInteraction, long> SetFirstRenderLatency;
            public static Func<ScriptIdentifier, bool> IsScriptFlagSet;
            public static Func<ScriptIdentifier, bool> IsScriptFlagEnabled;
            public static Action<PopoverInteraction, long> SetTotalLatency;
            public static RoutedEventHandler OnLanguageToggleClick;
            public static RoutedEventHandler OnLanguageRemoveClick;
            public static RoutedEventHandler OnLanguageAddClick;
            public static RoutedEventHandler OnLanguageFlyoutClick;
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Both this method and GetLanguageLabel return the entry's Name unchanged.
            /// </summary>
            internal string GetLanguageName(LanguageEntry<LanguageIdentifier, string, int> l) => l.Name;

            internal string GetLanguageLabel(LanguageEntry<LanguageIdentifier, string, int> l) => l.Name;

            internal void SetFirstTokenTime(PopoverInteraction lat, long ms) => lat.SessionId = ms;

            /// <summary>
            /// Writes the given millisecond value into LastInteractionMs on the latency record.
            /// </summary>
            internal void SetDurationTime(PopoverInteraction lat, long ms) => lat.LastInteractionMs = ms;

            /// <summary>
            /// Returns true for every ScriptIdentifier except its default value; HasScriptFlagSet
            /// below applies the same test.
            /// </summary>
            internal bool HasScriptFlag(ScriptIdentifier s) => s != default(ScriptIdentifier);

            internal bool HasScriptFlagSet(ScriptIdentifier s) => s != default(ScriptIdentifier);

            /// <summary>
            /// Writes the given millisecond value into DurationMs on the latency record.
            /// </summary>
            internal void SetTotalTime(PopoverInteraction lat, long ms) => lat.DurationMs = ms;
        }

        /// <summary>
        /// One-shot tick handler for the window's shared trail timer. On its first tick it detaches
        /// itself and stops the timer, logs the mouse-trail description under the label in what,
        /// and removes the mouse hook if the window is hidden by then.
        /// </summary>
        private sealed class TrailTailHandler
        {
            public StreamingWindow Owner;
            public string what;

            internal void OnTrailTailTick(object sender, object e)
            {
                // Unsubscribing before stopping keeps handlers from piling up when the same timer
                // is started again with a new handler instance.
                Owner._trailTailTimer.Tick -= OnTrailTailTick;
                Owner._trailTailTimer.Stop();
                DebugLog.Log("[Trail+] 400ms after " + what + ": " + Owner.DescribeMouseTrail());
                if (Owner._isWindowHidden)
                    Owner.RemoveMouseHook();
            }
        }

        /// <summary>
        /// Carries the window and an isSwitch flag into callbacks: the minimum-delay timer tick and
        /// the arrival of metadata.
        /// </summary>
        private sealed class MinimumDelayHandler
        {
            public StreamingWindow Owner;
            public bool isSwitch;

            /// <summary>
            /// Marks the minimum delay as met and discards the timer. The logo loading animation is
            /// stopped here only when the first token has also arrived; if it has not, this tick
            /// leaves the animation running.
            /// </summary>
            internal void OnMinimumDelayElapsed(object s, object e)
            {
                Owner._hasMetMinimumDelay = true;
                // Null-conditional because the timer field may already have been cleared by the
                // time this tick runs.
                Owner._minimumDelayTimer?.Stop();
                Owner._minimumDelayTimer = null;
                if (Owner._hasReceivedFirstToken)
                    Owner.StopLogoLoadingAnimation();
            }

            /// <summary>
            /// Forwards metadata to the window together with the isSwitch value captured when this
            /// handler was created.
            /// </summary>
            internal void OnMetadataReceived(Envelope2 metadata)
            {
                Owner.HandleMetadataReceived(metadata, isSwitch);
            }
        }

        /// <summary>
        /// Holds a cached analysis result and the timer that delays showing it. The window is
        /// reached through Parent.Owner rather than directly.
        /// </summary>
        private sealed class CacheContext
        {
            public CachedAnalysisResult cached;
            public DispatcherTimer delayTimer;
            public MinimumDelayHandler Parent;

            /// <summary>
            /// On the delay tick it stops its timer and sets both the minimum-delay and first-token
            /// flags, so the window state matches a finished stream, then renders the cached
            /// response text.
            /// </summary>
            internal void OnDelayElapsed(object s, object e)
            {
                delayTimer.Stop();
                var owner = Parent.Owner;
                owner._hasMetMinimumDelay = true;
                owner._hasReceivedFirstToken = true;
                owner.RenderCachedResult(cached.ResponseText);
            }
        }

        /// <summary>
        /// State for the response-language picker flyout. The selected list is ordered and its
        /// first entry is the primary language; allLanguages is the full list, and searchBox holds
        /// the text used to filter it.
        /// </summary>
        private sealed class LanguageSelector
        {
            public LocalizationManager loc;
            public StackPanel selectedSection;
            public Border selectedSeparator;
            public List<LanguageIdentifier> selected;
            public StackPanel availableList;
            public List<LanguageEntry<LanguageIdentifier, string, int>> allLanguages;
            public TextBox searchBox;
            public StreamingWindow Owner;
            public Flyout flyout;

            /// <summary>
            /// Builds a picker entry from the item's Kind, its localized display name and its
            /// Count.
            /// </summary>
            internal LanguageEntry<LanguageIdentifier, string, int> ToLanguageItem(Document2 sl)
            {
                return new LanguageEntry<LanguageIdentifier, string, int>(sl.Kind, loc.LocLanguage(sl.Kind, true, false), sl.Count);
            }

            /// <summary>
            /// Transparent background and border leave only the icon visible on the button.
            /// </summary>
            private static Button CreateIconButton(Image icon)
            {
                return new Button
                {
                    Content = icon,
                    Background = new SolidColorBrush(Colors.Transparent),
                    BorderBrush = new SolidColorBrush(Colors.Transparent),
                    Padding = new Thickness(4, 2, 4, 2)
                };
            }

            /// <summary>
            /// Loads an SVG asset from a packaged URI at a fixed 18 by 18 size.
            /// </summary>
            private static Image CreateIcon(string uri)
            {
                return new Image { Source = new SvgImageSource(new Uri(uri)), Width = 18, Height = 18 };
            }

            /// <summary>
            /// Rebuilds one row per selected language in list order. Each row is a three-column
            /// grid: star button, name that fills the remaining width, and delete button. For
            /// selected = [A, B], row 0 shows a filled star that is disabled, while row 1 shows an
            /// outline star whose click moves B to the top. The separator is shown only when at
            /// least one language is selected.
            /// </summary>
            internal void RefreshSelectedSection()
            {
                selectedSection.Children.Clear();
                selectedSeparator.Visibility = selected.Count > 0 ? Visibility.Visible : Visibility.Collapsed;

                for (int index = 0; index < selected.Count; index++)
                {
                    // A fresh remove handler is made for each row, so every delete button captures
                    // its own language instead of the last one in the loop.
                    var removeHandler = new LanguageRemoveHandler { Parent = this };
                    var lang = selected[index];
                    var displayName = loc.LocLanguage(lang, true, false);

                    var row = new Grid { Margin = new Thickness(12, 4, 12, 4) };
                    row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                    // The first language is the primary one; its star is filled and cannot be clicked.
                    var starIcon = CreateIcon("ms-appx:///Assets/icons/material/" + (index == 0 ? "star_grey" : "star_outline_grey") + ".svg");
                    var starButton = CreateIconButton(starIcon);
                    starButton.IsEnabled = index != 0;
                    if (index != 0)
                    {
                        // The select handler is given this row's language and is linked to the
                        // row's remove handler, which refers back to this selector.
                        var selectHandler = new LanguageSelectHandler { ParentState = removeHandler, capturedLang = lang };
                        starButton.Click += selectHandler.MoveLanguageToTop;
                    }
                    Grid.SetColumn(starButton, 0);
                    row.Children.Add(starButton);

                    var nameText = new TextBlock
                    {
                        Text = displayName,
                        FontSize = 14,
                        FontWeight = FontWeights.SemiBold,
                        VerticalAlignment = VerticalAlignment.Center,
                        Margin = new Thickness(8, 0, 0, 0)
                    };
                    Grid.SetColumn(nameText, 1);
                    row.Children.Add(nameText);

                    var deleteButton = CreateIconButton(CreateIcon("ms-appx:///Assets/icons/material/delete_grey.svg"));
                    removeHandler.capturedLangDel = lang;
                    deleteButton.Click += removeHandler.OnRemoveClicked;
                    Grid.SetColumn(deleteButton, 2);
                    row.Children.Add(deleteButton);

                    selectedSection.Children.Add(row);
                }
            }

            /// <summary>
            /// Rebuilds the list of languages to choose from. With a null or empty query, the
            /// entries appear in their stored order. With text, only entries for which MatchesQuery
            /// returns true are kept, and they are sorted by Name.
            /// </summary>
            internal void RefreshAvailableList(string query)
            {
                var filter = new LanguageFilterClosure { ParentPicker = this, query = query };
                availableList.Children.Clear();

                var languages = string.IsNullOrEmpty(filter.query)
                    ? allLanguages
                    : allLanguages.Where(filter.MatchesQuery).OrderBy(l => l.Name).ToList();

                foreach (var entry in languages)
                {
                    // Already-selected languages show a check icon and get no click handler, so
                    // clicking them does nothing; the others show an add icon.
                    bool isSelected = selected.Contains(entry.Id);

                    var content = new Grid { Margin = new Thickness(12, 2, 12, 2) };
                    content.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    content.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                    var nameText = new TextBlock { Text = entry.Name, FontSize = 14, VerticalAlignment = VerticalAlignment.Center };
                    Grid.SetColumn(nameText, 0);
                    content.Children.Add(nameText);

                    var stateIcon = CreateIcon(isSelected
                        ? "ms-appx:///Assets/icons/material/check_grey.svg"
                        : "ms-appx:///Assets/icons/material/add_circle_grey.svg");
                    stateIcon.VerticalAlignment = VerticalAlignment.Center;
                    Grid.SetColumn(stateIcon, 1);
                    content.Children.Add(stateIcon);

                    var rowButton = new Button
                    {
                        Content = content,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Stretch,
                        Background = new SolidColorBrush(Colors.Transparent),
                        BorderBrush = new SolidColorBrush(Colors.Transparent),
                        Padding = new Thickness(4, 4, 4, 4),
                        Tag = entry.Id
                    };
                    if (!isSelected)
                    {
                        // The chooser receives the filter closure, the row's id and its icon, so a
                        // click can add the language and update that icon.
                        var chooser = new LanguageChooseClosure { ParentFilter = filter, capturedId = entry.Id, capturedIcon = stateIcon };
                        rowButton.Click += chooser.OnLanguageChosen;
                    }
                    availableList.Children.Add(rowButton);
                }
            }

            /// <summary>
            /// Saves the selection, then rebuilds both sections, keeping whatever is typed in the
            /// search box.
            /// </summary>
            internal void SaveAndRefresh()
            {
                // ToList stores a new list, so later edits to selected do not change the list
                // object that was saved.
                PreferencesManager.Shared.SelectedResponseLanguages = selected.ToList();
                RefreshSelectedSection();
                RefreshAvailableList(searchBox.Text);
            }

            /// <summary>
            /// Refilters on every text change using the current search box text.
            /// </summary>
            internal void OnSearchTextChanged(object s, TextChangedEventArgs e)
            {
                RefreshAvailableList(searchBox.Text);
            }

            /// <summary>
            /// Saves the selection and hands the window its own copy. When at least one language is
            /// chosen, the first becomes primary and the dropdown is refilled. A new analysis
            /// starts only if the primary language actually changed. With an empty selection, the
            /// empty list is still saved, but the dropdown and current response language are left
            /// as they were.
            /// </summary>
            internal void ApplySelection()
            {
                PreferencesManager.Shared.SelectedResponseLanguages = selected.ToList();
                Owner._responseLanguageOptions = selected.ToList();
                if (selected.Count > 0)
                {
                    var primary = selected[0];
                    Owner.PopulateResponseLanguageDropdown(Owner._responseLanguageOptions, primary);
                    if (primary != Owner._currentResponseLanguage)
                    {
                        Owner._currentResponseLanguage = primary;
                        Owner.ReAnalyzeWithResponseLanguage(primary);
                    }
                }
            }

            /// <summary>
            /// Only hides the flyout; the selection is applied by OnFlyoutClosed, so a choice is
            /// applied however the flyout closes.
            /// </summary>
            internal void OnDoneClicked(object s, RoutedEventArgs e)
            {
                flyout.Hide();
            }

            internal void OnFlyoutClosed(object s, object e)
            {
                ApplySelection();
            }

            /// <summary>
            /// Focuses the search box so the user can type a filter straight away after the flyout
            /// opens.
            /// </summary>
            internal void OnFlyoutOpened(object s, RoutedEventArgs e)
            {
                searchBox.Focus(FocusState.Programmatic);
            }
        }

        /// <summary>
        /// Delete-button handler for one selected row, bound to that row's language.
        /// </summary>
        private sealed class LanguageRemoveHandler
        {
            public LanguageIdentifier capturedLangDel;
            public LanguageSelector Parent;

            /// <summary>
            /// List.Remove drops the first matching entry and does nothing if the language is
            /// absent. If the removed language was the primary, the next one moves to index 0 and
            /// becomes primary when the section is rebuilt.
            /// </summary>
            internal void OnRemoveClicked(object s, RoutedEventArgs e)
            {
                Parent.selected.Remove(capturedLangDel);
                Parent.SaveAndRefresh();
            }
        }
    }
}
