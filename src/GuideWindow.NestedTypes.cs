/*
 * Holds the nested helper types and grid setup that drive the guide window's timed onboarding
 * steps. Each helper class carries its own state, such as the owning window, a cancellation source
 * or a delay, and the method that the window schedules with Task.Delay or posts to its
 * DispatcherQueue. This keeps the UI work on the window's thread. The language grid is bound to
 * the filtered language list and given an item template built at runtime from the XAML string.
 */
#region using

using Messages;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Shapes;
using System;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Media.Playback;
using TextBlock = Microsoft.UI.Xaml.Controls.TextBlock;

#endregion

namespace Syviria;

public sealed partial class GuideWindow
{
    /// <summary>
    /// Each item shows its Emoji above its Name, both read by binding from whatever objects
    /// FilteredLanguages holds.
    /// </summary>
    private const string LanguageItemTemplateXaml =
        "<DataTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">" +
        "<StackPanel>" +
        "<TextBlock Text=\"{Binding Emoji}\"/>" +
        "<TextBlock Text=\"{Binding Name}\"/>" +
        "</StackPanel>" +
        "</DataTemplate>";

    private void SetUpLanguageGrid()
    {
        LanguageGridView.ItemsSource = FilteredLanguages;
        // XamlReader.Load parses the string afresh on every call, so each call builds a new
        // template.
        LanguageGridView.ItemTemplate = (DataTemplate)XamlReader.Load(LanguageItemTemplateXaml);
    }

    private sealed class DelegateCache
    {
        public static Func<TransformUpdate, string> ItemTextSelector;
        public static Func<FrameworkElement, bool> ElementVisibilityTest;
        public static TypedEventHandler<MediaPlayer, object> MediaEndedHandler;
        public static Func<TextBlock, bool> IsTextBlockEmpty;
        public static Func<TextBlock, bool> TextBlockPredicate;
        public static Func<Rectangle, bool> IsRectangleVisible;
        public static readonly DelegateCache Instance = new DelegateCache();

        internal void OnMediaEnded(MediaPlayer sender, object args)
        {
        }
    }

    private sealed class AutoSelectContext
    {
        public CancellationTokenSource CancellationSource;
        public GuideWindow Owner;
        public DispatcherQueueHandler FocusHandler;

        /// <summary>
        /// If the token is cancelled during the 25 second wait, Task.Delay throws
        /// TaskCanceledException, which is caught below so that cancelling ends the wait quietly.
        /// </summary>
        internal async Task DelayAndStartAsync()
        {
            try
            {
                await Task.Delay(25000, CancellationSource.Token);
                // This covers a cancel that arrives after the delay has already finished.
                if (!CancellationSource.Token.IsCancellationRequested)
                {
                    // The handler is created once and reused on later runs, and the animation is
                    // queued onto the window's dispatcher thread.
                    Owner.DispatcherQueue.TryEnqueue(FocusHandler ??= new DispatcherQueueHandler(StartSelectionAnimation));
                }
            }
            catch (TaskCanceledException)
            {
            }
        }

        /// <summary>
        /// Does nothing if the full-selection instruction is already shown, there is no text box,
        /// or the user has already selected text.
        /// </summary>
        internal async void StartSelectionAnimation()
        {
            if (Owner._fullSelectionInstructionShown || Owner.SampleTextBox == null || !string.IsNullOrEmpty(Owner.SampleTextBox.SelectedText))
            {
                return;
            }

            AppendAction(ActionType.OnboardingAutoSelectTriggered, 0L, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null);
            Owner.SampleTextBox.Focus(FocusState.Programmatic);
            TextPointer selectionStart = Owner.SampleTextBox.ContentStart;
            // A null Text counts as length zero, so the loop below never runs.
            int textLength = Owner.SampleTextBox.Text?.Length ?? 0;

            // This grows the selection from the start by one offset every 30 ms. For example, ten
            // characters take about 300 ms in total.
            for (int offset = 1; offset <= textLength; offset++)
            {
                // This is checked each step so that the instruction appearing part way through
                // stops the animation.
                if (Owner._fullSelectionInstructionShown)
                {
                    break;
                }

                TextPointer start = selectionStart.GetPositionAtOffset(0, LogicalDirection.Forward);
                TextPointer end = selectionStart.GetPositionAtOffset(offset, LogicalDirection.Forward);
                // GetPositionAtOffset can return null, and that step is then skipped without
                // selecting anything.
                if (start != null && end != null)
                {
                    Owner.SampleTextBox.Select(start, end);
                }

                await Task.Delay(30);
            }
        }
    }

    private sealed class DelayedBorderAnimation
    {
        public int currentDelay;
        public Border currentBorder;
        public bool isLast;
        public GuideWindow Host;
        public DispatcherQueueHandler AnimateHandler;

        /// <summary>
        /// Waits currentDelay, then posts AnimateBorder to the UI thread. Instances with staggered
        /// delays reveal the borders one after another.
        /// </summary>
        internal async Task DelayAndAnimateAsync()
        {
            await Task.Delay(currentDelay);
            Host.DispatcherQueue.TryEnqueue(AnimateHandler ??= new DispatcherQueueHandler(AnimateBorder));
        }

        internal void AnimateBorder()
        {
            // Fades the border in from opacity 0 to 1 while sliding it up from 30 to 0, both over
            // 500.
            Host.AnimateElementOpacity(currentBorder, 0d, 1d, 500d);
            Host.AnimateTranslateY(currentBorder, 30d, 0d, 500d);
            if (isLast)
            {
                // Only the last border enables the source options, and it does so on the thread
                // pool without awaiting.
                Task.Run(new Func<Task>(Host.EnableSourceOptionsAsync));
            }
        }
    }

    private sealed class SourceVisibilityHandler
    {
        public string source;
        public GuideWindow Host;

        internal void UpdateOptionVisibility(object s, object e)
        {
            // The matching panel is faded in only if it is already visible. Either way, both
            // buttons below are made usable and faded in.
            if (source == "Social Media" && Host.SocialMediaGrid.Visibility == Visibility.Visible)
            {
                Host.AnimateElementOpacity(Host.SocialMediaGrid, 0d, 1d, 300d);
            }
            else if (source == "Other" && Host.OtherSourcePanel.Visibility == Visibility.Visible)
            {
                Host.AnimateElementOpacity(Host.OtherSourcePanel, 0d, 1d, 300d);
            }

            Host.ShowOtherOptionsButton.IsHitTestVisible = true;
            Host.AnimateElementOpacity(Host.ShowOtherOptionsButton, 0d, 1d, 300d);
            Host.ContinueFromDiscoveryButton.IsEnabled = true;
            Host.AnimateElementOpacity(Host.ContinueFromDiscoveryButton, 0d, 1d, 300d);
        }
    }

    private sealed class ConfirmDialogState
    {
        public MediaPlayer trayPlayer;

        internal void RestartTrayPlayback(MediaPlayer s, object e)
        {
            // This rewinds the player to zero before playing, so each call plays from the start.
            trayPlayer.PlaybackSession.Position = TimeSpan.Zero;
            trayPlayer.Play();
        }
    }
}
