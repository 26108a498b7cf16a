/*
 * Holds shared helpers for the guide window: static lookup data, small formatting and styling
 * utilities, handlers for the preset video, a delayed unlock of the source options, and item
 * templates built from XAML strings. Media player events and task continuations can arrive off the
 * UI thread, so the handlers that touch controls post their work through
 * DispatcherQueue.TryEnqueue. The video-ended handler runs a staged sequence: fade out, pause,
 * fade in the text, pause, fade in the button. Each step of that sequence waits on a timer or on a
 * storyboard's completion.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Messages;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.Media.Playback;

namespace Syviria
{
	public sealed partial class GuideWindow : Microsoft.UI.Xaml.Window
	{
		/// <summary>
		/// A public static field that is not readonly, so any code can change it at runtime, and
		/// the new value is seen by every window instance.
		/// </summary>
		public static float VerticalOffsetMultiplier = 0.5f;

		/// <summary>
		/// Both paths are built once, when the type is initialised, under the per-user local
		/// application data folder.
		/// </summary>
		private static readonly string[] _retiredCacheDirs = new string[] 
				{
					System.IO.Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
						"Syviria",
						"images"),
					System.IO.Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
						"Syviria",
						"audio")
				};

		/// <summary>
		/// Each listed language maps to two image names. A language missing from this table has no
		/// entry, so the indexer would throw KeyNotFoundException while TryGetValue returns false.
		/// </summary>
		private static readonly Dictionary<LanguageIdentifier, List<string>> _sampleImageNames = new()
				{
					{ LanguageIdentifier.English, new List<string> { "english1", "english2" } },
					{ LanguageIdentifier.Spanish, new List<string> { "spanish1", "spanish2" } },
					{ LanguageIdentifier.French, new List<string> { "french1", "french2" } },
					{ LanguageIdentifier.German, new List<string> { "german1", "german3" } },
					{ LanguageIdentifier.Italian, new List<string> { "italian1", "italian2" } },
					{ LanguageIdentifier.Portuguese, new List<string> { "portuguese1", "portuguese2" } },
					{ LanguageIdentifier.Japanese, new List<string> { "japanese1", "japanese2" } },
					{ LanguageIdentifier.Chinese, new List<string> { "chinese1", "chinese2" } },
					{ LanguageIdentifier.Korean, new List<string> { "korean1", "korean2" } },
					{ LanguageIdentifier.Hindi, new List<string> { "hindi1", "hindi2" } },
					{ LanguageIdentifier.Arabic, new List<string> { "arabic1", "arabic2" } },
					{ LanguageIdentifier.Dutch, new List<string> { "dutch1", "dutch2" } },
					{ LanguageIdentifier.Swedish, new List<string> { "swedish1", "swedish2" } },
					{ LanguageIdentifier.Norwegian, new List<string> { "norwegian1", "norwegian2" } },
					{ LanguageIdentifier.Russian, new List<string> { "russian1", "russian2" } },
					{ LanguageIdentifier.Cantonese, new List<string> { "cantonese1", "cantonese2" } },
					{ LanguageIdentifier.Punjabi, new List<string> { "punjabi1", "punjabi2" } },
					{ LanguageIdentifier.Thai, new List<string> { "thai1", "thai2" } },
					{ LanguageIdentifier.Vietnamese, new List<string> { "vietnamese1", "vietnamese2" } },
					{ LanguageIdentifier.Indonesian, new List<string> { "indonesian1", "indonesian2" } },
					{ LanguageIdentifier.Malay, new List<string> { "malay1", "malay2" } },
					{ LanguageIdentifier.Turkish, new List<string> { "turkish1", "turkish2" } },
					{ LanguageIdentifier.Urdu, new List<string> { "urdu1", "urdu2" } },
					{ LanguageIdentifier.Marathi, new List<string> { "marathi1", "marathi2" } },
					{ LanguageIdentifier.Swahili, new List<string> { "swahili1", "swahili2" } },
					{ LanguageIdentifier.Akan, new List<string> { "twi1", "twi2" } },
					{ LanguageIdentifier.Persian, new List<string> { "persian1", "persian2" } },
					{ LanguageIdentifier.Polish, new List<string> { "polish1", "polish2" } },
					{ LanguageIdentifier.Filipino, new List<string> { "filipino1", "filipino2" } },
					{ LanguageIdentifier.Finnish, new List<string> { "finnish1", "finnish2" } },
					{ LanguageIdentifier.Hungarian, new List<string> { "hungarian1", "hungarian2" } },
					{ LanguageIdentifier.Czech, new List<string> { "czech1", "czech2" } },
					{ LanguageIdentifier.Danish, new List<string> { "danish1", "danish2" } },
					{ LanguageIdentifier.Greek, new List<string> { "greek1", "greek2" } },
					{ LanguageIdentifier.Ukrainian, new List<string> { "ukrainian1", "ukrainian2" } },
					{ LanguageIdentifier.Romanian, new List<string> { "romanian1", "romanian2" } },
					{ LanguageIdentifier.Serbian, new List<string> { "serbian1", "serbian2" } },
					{ LanguageIdentifier.Bulgarian, new List<string> { "bulgarian1", "bulgarian2" } },
					{ LanguageIdentifier.Hebrew, new List<string> { "hebrew1", "hebrew2" } },
					{ LanguageIdentifier.Uzbek, new List<string> { "uzbek1", "uzbek2" } },
				};

		/// <summary>
		/// One Random instance is shared by all instances of the window, instead of a new one being
		/// created on each use.
		/// </summary>
		private static readonly Random _rng = new();

		/// <summary>
		/// Because timing is passed by ref, the write to ctorLast lands in the caller's variable.
		/// The stored value is the stopwatch's total elapsed milliseconds so far, not the time
		/// since the last step.
		/// </summary>
		private static void RecordStartupStep(string step, ref GuideWindow.ConstructionTiming timing)
		{
			long elapsedMilliseconds = timing.ctorSw.ElapsedMilliseconds;
			timing.ctorLast = elapsedMilliseconds;
		}

		/// <summary>
		/// The task argument is never inspected, so the analyze view is shown whether the task
		/// completed, faulted or was cancelled. Within the queued callback, the step is set to 1
		/// before ShowView runs.
		/// </summary>
		private void ShowAnalyzeViewWhenDone(Task _)
		{
			DispatcherQueue.TryEnqueue(() => { _currentStep = 1; ShowView("AnalyzeSelectedText"); });
		}

		internal static void SetBorderLabel(Border border, string label)
		{
			// If border is null, or its child is not a TextBlock, nothing happens.
			if (border?.Child is TextBlock tb)
				tb.Text = label;
		}

		/// <summary>
		/// Marks leftAlt as the selected option and rightAlt as unselected. To select the other
		/// option, call again with the two arguments swapped. A child that is not a TextBlock keeps
		/// its text style, but its background still changes.
		/// </summary>
		private static void ApplySelectedAltStyle(Border leftAlt, Border rightAlt, ref GuideWindow.BrushPalette palette)
		{
			leftAlt.Background = palette.blue;
			if (leftAlt.Child is TextBlock child)
			{
				child.Foreground = palette.whiteBrush;
				child.FontWeight = Microsoft.UI.Text.FontWeights.Bold;
				child.FontSize = 14.0;
			}
			rightAlt.Background = palette.gray;
			if (rightAlt.Child is TextBlock child2)
			{
				child2.Foreground = palette.defaultForeground;
				child2.FontWeight = Microsoft.UI.Text.FontWeights.Normal;
				child2.FontSize = 12.0;
			}
		}

		// ==================== VIDEO EVENT HANDLERS ====================
		private void OnPresetVideoFailed(MediaPlayer sender, MediaPlayerFailedEventArgs args)
		{
			// The player is collapsed first, then the fallback is shown, both inside one UI-thread
			// callback.
			DispatcherQueue.TryEnqueue(() =>
			{
				PresetVideoPlayer.Visibility = Visibility.Collapsed;
				ShowVideoFallback();
			});
		}

		private void OnPresetVideoEnded(MediaPlayer sender, object args)
		{
			// Timing from the video's end: a 500 ms fade-out, a 700 ms pause, then the text fade
			// starts. The button fade starts 1900 ms after that and lasts 500 ms, so the button is
			// fully visible about 3.6 s after the video ends.
			DispatcherQueue.TryEnqueue(async () =>
			{
				// Pause background audio
				_presetAudioPlayer?.Pause();

				_videoHasFinished = true;

				// Hide skip text now that the video has ended
				PresetSkipText.Visibility = Visibility.Collapsed;
				AppendAction(
					ActionType.OnboardingPresetVideoFinished);
				if (Application.Current is App curr)
				{
					curr.SetOnboardingPresetToIgnore();
				}
				// Fade out
				var fadeOut = new Storyboard();

				// The video container always fades from fully opaque.
				var videoFade = new DoubleAnimation
				{
					From = 1,
					To = 0,
					Duration = new Duration(TimeSpan.FromMilliseconds(500)),
					EasingFunction = new QuadraticEase
					{
						EasingMode = EasingMode.EaseInOut
					}
				};
				Storyboard.SetTarget(videoFade, PresetVideoContainer);
				Storyboard.SetTargetProperty(videoFade, "Opacity");
				fadeOut.Children.Add(videoFade);

				// The instruction fade starts from its current opacity, so there is no jump if it
				// was already partly faded.
				var instrFade = new DoubleAnimation
				{
					From = PresetInstructionBorder.Opacity,
					To = 0,
					Duration = new Duration(TimeSpan.FromMilliseconds(500)),
					EasingFunction = new QuadraticEase
					{
						EasingMode = EasingMode.EaseInOut
					}
				};
				Storyboard.SetTarget(instrFade, PresetInstructionBorder);
				Storyboard.SetTargetProperty(instrFade, "Opacity");
				fadeOut.Children.Add(instrFade);
				// Bridges the Storyboard.Completed event to an awaitable task. The controls below
				// are collapsed only after both fades have finished playing.
				var fadeOutTcs = new TaskCompletionSource<bool>();

				fadeOut.Completed += (s, e) => fadeOutTcs.SetResult(true);
				fadeOut.Begin();

				await fadeOutTcs.Task;

				PresetVideoContainer.Visibility = Visibility.Collapsed;

				PresetInstructionBorder.Visibility = Visibility.Collapsed;
				// Opacity is reset to 0 before the panel becomes visible, so the text and button
				// don't flash in before their fades.
				PresetCompletionText.Opacity = 0;
				ContinueFromPresetsButton.Opacity = 0;

				// Show completion panel (still hidden by opacity)
				PresetCompletionPanel.Visibility = Visibility.Visible;

				// Brief beat before text appears
				await Task.Delay(700);
				_showCompletionText = true;


				// Fade in only the text (closing tip animation)
				var tipFade = new Storyboard();

				var textFade = new DoubleAnimation
				{
					From = 0,
					To = 1,
					Duration = new Duration(TimeSpan.FromMilliseconds(500)),
					EasingFunction = new QuadraticEase
					{
						EasingMode = EasingMode.EaseOut
					}
				};
				Storyboard.SetTarget(textFade, PresetCompletionText);
				Storyboard.SetTargetProperty(textFade, "Opacity");
				tipFade.Children.Add(textFade);

				// This storyboard is not awaited. The 1900 ms delay that follows starts together
				// with it, covering the 500 ms fade and leaving about 1400 ms of fully shown text
				// before the button starts to appear.
				tipFade.Begin();

				// Wait for the tip to play out before revealing the button
				await Task.Delay(1900);

				// Fade in the button
				var btnFade = new Storyboard();

				var btnTextFade = new DoubleAnimation
				{
					From = 0,
					To = 1,
					Duration = new Duration(TimeSpan.FromMilliseconds(500)),
					EasingFunction = new QuadraticEase
					{
						EasingMode = EasingMode.EaseOut
					}
				};
				Storyboard.SetTarget(btnTextFade, ContinueFromPresetsButton);
				Storyboard.SetTargetProperty(btnTextFade, "Opacity");
				btnFade.Children.Add(btnTextFade);

				btnFade.Begin();
			});
		}

		/// <summary>
		/// The "0" format rounds each value to a whole number with no decimals, and the commas are
		/// literal, so they don't change with culture. Example: 10.4, 20.6, 300, 150.2 gives
		/// "10,21,300,150". The culture still decides things such as the minus sign.
		/// </summary>
		private static string FormatRectangle(double x, double y, double w, double h, ref GuideWindow.CultureFormat format)
		{
			return string.Format(format.cultureInfo, "{0:0},{1:0},{2:0},{3:0}", x, y, w, h);
		}

		/// <summary>
		/// Maps true to "1" and false to "0".
		/// </summary>
		internal static string ToBinaryString(bool v)
		{
			if (!v)
				return "0";
			return "1";
		}

		/// <summary>
		/// Hit testing on the source options panel is re-enabled only after the grace delay. The
		/// write is enqueued so it runs on the UI thread, whatever context the delay resumes on.
		/// </summary>
		private async Task EnableSourceOptionsAsync()
		{
			await Task.Delay(TipDismissGraceMs);
			DispatcherQueue.TryEnqueue(() =>
			{
				SourceOptionsPanel.IsHitTestVisible = true;
			});
		}

		/// <summary>
		/// Items shown with this template must expose IconGlyph, IconColor and DisplayName. A
		/// property the item lacks leaves that element empty without throwing.
		/// </summary>
		private const string SocialMediaItemTemplateXaml =
			"<DataTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" " +
			"xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">" +
			"<Border>" +
			"<StackPanel Orientation=\"Horizontal\">" +
			"<FontIcon Glyph=\"{Binding IconGlyph}\" Foreground=\"{Binding IconColor}\"/>" +
			"<TextBlock Text=\"{Binding DisplayName}\"/>" +
			"</StackPanel>" +
			"</Border>" +
			"</DataTemplate>";

		/// <summary>
		/// This template has no bindings. The two TextBlocks are named so that other code can find
		/// them by name and fill them in.
		/// </summary>
		private const string GuideLanguageItemTemplateXaml =
			"<DataTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" " +
			"xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">" +
			"<Border>" +
			"<StackPanel>" +
			"<TextBlock x:Name=\"EmojiTextBlock\"/>" +
			"<TextBlock x:Name=\"NameTextBlock\"/>" +
			"</StackPanel>" +
			"</Border>" +
			"</DataTemplate>";

		/// <summary>
		/// XamlReader.Load parses the string on every call and returns a new DataTemplate.
		/// Malformed XAML would throw here, at call time.
		/// </summary>
		internal static DataTemplate CreateSocialMediaItemTemplate()
		{
			return (DataTemplate)XamlReader.Load(SocialMediaItemTemplateXaml);
		}

		internal static DataTemplate CreateGuideLanguageItemTemplate()
		{
			return (DataTemplate)XamlReader.Load(GuideLanguageItemTemplateXaml);
		}

		/// <summary>
		/// Text defaults to an empty string, not null, so readers can use it without a null check.
		/// </summary>
		private class Subtitle
		{

			public double Start
			{
				get;
				set;
			}

			public double End
			{
				get;
				set;
			}

			public string Text
			{
				get;
				set;
			} = "";
		}
	}
}
