/*
 * Runs the preset stage of an onboarding guide. It tracks media playback state and position, shows
 * timed subtitles over the video, rebuilds the instruction panel for the current
 * `_presetInstructionStep`, and reacts to notifications about the preset shortcut, the save
 * button, the database save and the analysis window closing. Playback callbacks can arrive off the
 * UI thread, so they update shared fields and queue UI work through `DispatcherQueue`. The step
 * moves from 0 (create) to 1 (drag an area) to 2 (analyze) to 3 (analysis open). Closing the
 * analysis window sets it back to 2 and resumes the video. Taps on the video either show a guide
 * tip or toggle playback, depending on the step and on whether the shortcut has been used.
 */
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using System;
using System.Linq;
using Microsoft.UI.Dispatching;
using System.Threading;
using Windows.Media.Playback;
using Messages;

namespace Syviria;

	public sealed partial class GuideWindow : Window
	{

		/// <summary>
		/// States other than `Playing` and `Paused`, such as buffering or opening, are ignored, so
		/// they never change the observed flag. `Interlocked.Exchange` swaps the flag atomically
		/// and returns the old value, so only a real transition triggers a UI refresh. For example,
		/// if the previous value was 0 and the new state is `Playing`, the exchange returns 0 and
		/// `changed` is true. `_isVideoPlaying` is still written on every call.
		/// </summary>
		private void ObservePlaybackState(MediaPlaybackState state)
		{
			if (state != MediaPlaybackState.Playing && state != MediaPlaybackState.Paused)
				return;

			var nowPlaying = state == MediaPlaybackState.Playing;
			var prev = Interlocked.Exchange(ref _observedPlaying, nowPlaying ? 1 : 0);
			var nowPlayingInt = nowPlaying ? 1 : 0;
			var changed = prev != nowPlayingInt;

			_isVideoPlaying = nowPlaying;

			if (!changed) return;

			DispatcherQueue.TryEnqueue(() =>
			{
				// Once playback has started, the resume tip no longer applies, so it is cleared
				// before the instruction is rebuilt.
				if (nowPlaying && _showingResumeTip)
					_showingResumeTip = false;
				UpdatePresetInstructionForCurrentState();
			});
		}

		/// <summary>
		/// Runs on every position tick of the playback session. The skip offer needs all of these
		/// at once: at least `SkipAfterPlaybackSeconds` played, the skip step not yet showing, the
		/// video not finished, guide step 3, and a preset already created (instruction step 2 or
		/// later).
		/// </summary>
		private void MediaPlayer_PositionChanged(MediaPlaybackSession sender, object args)
		{
			var currentTime = sender.Position.TotalSeconds;

			ObservePlaybackState(sender.PlaybackState);

			if (currentTime >= SkipAfterPlaybackSeconds && !_showSkipPresetStep && !_videoHasFinished && _currentStep == 3 && _presetInstructionStep >= 2)
			{
				DispatcherQueue.TryEnqueue(() => OfferSkipPresetStep("playback_15s"));
			}

			UpdateSubtitleForTime(currentTime);
		}

		private void UpdateSubtitleForTime(double currentTime)
		{
			// Picks the first cue whose half-open range [`Start`, `End`) contains the time. With
			// cues 0–4 and 4–8, a time of 4.0 selects the second cue.
			var subtitle = _subtitles.FirstOrDefault(s => currentTime >= s.Start && currentTime < s.End);

			if (subtitle != null)
			{
				// The display is queued only when the text changes, so repeated ticks inside one
				// cue do not redraw it.
				if (_currentSubtitle != subtitle.Text)
				{
					_currentSubtitle = subtitle.Text;
					DispatcherQueue.TryEnqueue(() => UpdateSubtitleDisplay());
				}
			}
			else
			{
				// Between cues the text is cleared once. Later ticks see it empty and queue
				// nothing.
				if (!string.IsNullOrEmpty(_currentSubtitle))
				{
					_currentSubtitle = "";
					DispatcherQueue.TryEnqueue(() => UpdateSubtitleDisplay());
				}
			}
		}

		private void UpdateSubtitleDisplay()
		{
			if (!string.IsNullOrEmpty(_currentSubtitle))
			{
				PresetSubtitleText.Text = _currentSubtitle;
				// Only the first subtitle shown gets a 500-pixel minimum width. After that the
				// minimum is 0, so the border sizes to its text.
				PresetSubtitleBorder.MinWidth = _isFirstSubtitle ? 500 : 0;
				PresetSubtitleOverlay.Visibility = Visibility.Visible;
				_isFirstSubtitle = false;
			}
			else
			{
				PresetSubtitleOverlay.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Rebuilds the instruction panel from scratch each time, because the children are cleared
		/// first. A step value outside 0–3 leaves the panel empty.
		/// </summary>
		private void UpdatePresetsInstructionStep()
		{
			_lastInstructionKey = null;
			DebugLog.Log($"[PresetFlow] UpdatePresetsInstructionStep: case {_presetInstructionStep}. {PresetStateDebug()}");
			var loc = LocalizationManager.Shared;
			PresetInstructionPanel.Children.Clear();

			switch (_presetInstructionStep)
			{
				case 0:
					// Step 0 reuses the existing `PresetCreateInstructionPanel` instead of
					// building new elements, and shows only the create-keyboard visualization.
					PresetInstructionPanel.Children.Add(PresetCreateInstructionPanel);
					PresetCreateKeyboardVisualization.Visibility = Visibility.Visible;
					PresetKeyboardVisualization.Visibility = Visibility.Collapsed;
					PresetCommandTip.Visibility = Visibility.Collapsed;
					break;

				case 1:
					// When `_showSelectAreaInstruction` is false, step 1 leaves the just-cleared
					// panel empty.
					if (_showSelectAreaInstruction)
					{
						var instructionText = new TextBlock
						{
							Text = loc.Loc(MessageKey.ClickAndDragToCreateAPresetForTheSubtitles, "Click and drag to create a preset for the subtitles"),
							FontSize = 18,
							FontWeight = Microsoft.UI.Text.FontWeights.Medium,
							HorizontalAlignment = HorizontalAlignment.Center
						};
						PresetInstructionPanel.Children.Add(instructionText);
					}
					break;

				case 2:
					// Step 2 builds the line "Press [Alt] + [period] to analyze the <name> area"
					// with blue key caps and the preset name in light blue. The "Press" prefix is
					// trimmed because the panel's `Spacing` already supplies the gap.
					PresetCreateKeyboardVisualization.Visibility = Visibility.Collapsed;
					var analyzeInstruction = new StackPanel { Spacing = 10 };

					var analyzeShortcutPanel = new StackPanel
					{
						Orientation = Orientation.Horizontal,
						HorizontalAlignment = HorizontalAlignment.Center,
						Spacing = 8
					};

					analyzeShortcutPanel.Children.Add(new TextBlock
					{
						Text = loc.Loc(MessageKey.PressToAnalyzePresetCommandPrefix, "Press ").TrimEnd(),
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Medium,
						VerticalAlignment = VerticalAlignment.Center
					});
					var altBorder = new Border
					{
						Background = new SolidColorBrush(ColorHelper.FromArgb(255, 0, 120, 212)),
						CornerRadius = new CornerRadius(6),
						Padding = new Thickness(12, 6, 12, 6)
					};
					altBorder.Child = new TextBlock
					{
						Text = "Alt",
						FontSize = 16,
						FontWeight = Microsoft.UI.Text.FontWeights.Bold,
						Foreground = new SolidColorBrush(Colors.White),
						VerticalAlignment = VerticalAlignment.Center
					};
					analyzeShortcutPanel.Children.Add(altBorder);

					analyzeShortcutPanel.Children.Add(new TextBlock
					{
						Text = "+",
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Medium,
						VerticalAlignment = VerticalAlignment.Center
					});
					var periodBorder = new Border
					{
						Background = new SolidColorBrush(ColorHelper.FromArgb(255, 0, 120, 212)),
						CornerRadius = new CornerRadius(6),
						Padding = new Thickness(12, 6, 12, 6)
					};
					periodBorder.Child = new TextBlock
					{
						Text = App.PeriodKeyLabel,
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Bold,
						Foreground = new SolidColorBrush(Colors.White),
						VerticalAlignment = VerticalAlignment.Center
					};
					analyzeShortcutPanel.Children.Add(periodBorder);

					analyzeShortcutPanel.Children.Add(new TextBlock
					{
						Text = loc.Loc(MessageKey.PressToAnalyzePresetAfterCommandPrefix, "to analyze the "),
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Medium,
						VerticalAlignment = VerticalAlignment.Center
					});
					analyzeShortcutPanel.Children.Add(new TextBlock
					{
						Text = _createdPresetName,
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Medium,
						Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 92, 171, 255)),
						VerticalAlignment = VerticalAlignment.Center
					});
					analyzeShortcutPanel.Children.Add(new TextBlock
					{
						Text = loc.Loc(MessageKey.PressToAnalyzePresetAfterNameSuffix, " area"),
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Medium,
						VerticalAlignment = VerticalAlignment.Center
					});

					analyzeInstruction.Children.Add(analyzeShortcutPanel);

					// The keyboard visualization and command tip are hidden once the user has
					// resumed the video or while the resume tip is showing.
					var showAnalyzeKeyboard = _hasResumedVideoOnce || _showingResumeTip;
					PresetKeyboardVisualization.Visibility = showAnalyzeKeyboard ? Visibility.Collapsed : Visibility.Visible;
					PresetCommandTip.Visibility = showAnalyzeKeyboard ? Visibility.Collapsed : Visibility.Visible;
					PresetInstructionPanel.Children.Add(analyzeInstruction);
					break;

				case 3:
					// Step 3 shows the same key caps in gray, and the text after them depends on
					// playback.
					var resumeInstruction = new StackPanel { Spacing = 10 };

					var resumeShortcutPanel = new StackPanel
					{
						Orientation = Orientation.Horizontal,
						HorizontalAlignment = HorizontalAlignment.Center,
						Spacing = 8
					};

					resumeShortcutPanel.Children.Add(new TextBlock
					{
						Text = loc.Loc(MessageKey.VideoPausedPressToAnalyzePresetCommandPrefix, "Press ").TrimEnd(),
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Medium,
						VerticalAlignment = VerticalAlignment.Center
					});
					var resumeAltKeyBorder = new Border
					{
						Background = new SolidColorBrush(Colors.Gray),
						CornerRadius = new CornerRadius(6),
						Padding = new Thickness(12, 6, 12, 6)
					};
					resumeAltKeyBorder.Child = new TextBlock
					{
						Text = "Alt",
						FontSize = 16,
						FontWeight = Microsoft.UI.Text.FontWeights.Bold,
						Foreground = new SolidColorBrush(Colors.White),
						VerticalAlignment = VerticalAlignment.Center
					};
					resumeShortcutPanel.Children.Add(resumeAltKeyBorder);

					resumeShortcutPanel.Children.Add(new TextBlock
					{
						Text = "+",
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Medium,
						VerticalAlignment = VerticalAlignment.Center
					});
					var resumePeriodKeyBorder = new Border
					{
						Background = new SolidColorBrush(Colors.Gray),
						CornerRadius = new CornerRadius(6),
						Padding = new Thickness(12, 6, 12, 6)
					};
					resumePeriodKeyBorder.Child = new TextBlock
					{
						Text = App.PeriodKeyLabel,
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Bold,
						Foreground = new SolidColorBrush(Colors.White),
						VerticalAlignment = VerticalAlignment.Center
					};
					resumeShortcutPanel.Children.Add(resumePeriodKeyBorder);

					// While playing, the text reads "to pause and analyze the <name> area". While
					// paused, it reads "to resume video" and omits the preset name.
					var resumePrefix = _isVideoPlaying
						? loc.Loc(MessageKey.VideoPlayingPressToAnalyzePresetAfterCommandPrefix, "to pause and analyze the ")
						: loc.Loc(MessageKey.VideoPausedPressToAnalyzePresetAfterCommandSuffix, "to resume video");

					resumeShortcutPanel.Children.Add(new TextBlock
					{
						Text = resumePrefix,
						FontSize = 18,
						FontWeight = Microsoft.UI.Text.FontWeights.Medium,
						VerticalAlignment = VerticalAlignment.Center
					});

					if (_isVideoPlaying)
					{
						resumeShortcutPanel.Children.Add(new TextBlock
						{
							Text = _createdPresetName,
							FontSize = 18,
							FontWeight = Microsoft.UI.Text.FontWeights.Medium,
							Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 92, 171, 255)),
							VerticalAlignment = VerticalAlignment.Center
						});
						resumeShortcutPanel.Children.Add(new TextBlock
						{
							Text = loc.Loc(MessageKey.VideoPlayingPressToAnalyzePresetAfterNameSuffix, " area"),
							FontSize = 18,
							FontWeight = Microsoft.UI.Text.FontWeights.Medium,
							VerticalAlignment = VerticalAlignment.Center
						});
					}

					resumeInstruction.Children.Add(resumeShortcutPanel);
					PresetKeyboardVisualization.Visibility = Visibility.Collapsed;
					PresetCommandTip.Visibility = Visibility.Collapsed;
					PresetInstructionPanel.Children.Add(resumeInstruction);
					break;
			}
		}

		/// <summary>
		/// Each observer does its quick bookkeeping on whatever thread posts the notification.
		/// Anything that touches controls is queued to the dispatcher.
		/// </summary>
		private void SetupPresetNotificationListeners()
		{
			NotificationCenter.AddObserver("PresetShortcutPressed", new Action(() =>
			{
				// Before a preset exists (steps 0 and 1), the shortcut is ignored and not
				// recorded.
				if (_presetInstructionStep < 2)
				{
					return;
				}
				AppendAction(ActionType.OnboardingPresetShortcutPressed);
				// The flag is captured before it is cleared on the next lines, because the branch
				// below needs the value it had when the key was pressed.
				var wasShowingResumeTip = _showingResumeTip;
				DebugLog.Log($"[PresetFlow] PresetShortcutPressed: wasShowingResumeTip={wasShowingResumeTip} {PresetStateDebug()}");
				_guideTipShowing = false;
				_showingResumeTip = false;

				// Pressing the shortcut while the resume tip is showing counts as resuming with
				// the hotkey. The current subtitle is recorded, and once two have been recorded
				// (and the video has not finished) the skip step is offered.
				if (wasShowingResumeTip)
				{
					DebugLog.Log("[PresetFlow] PresetShortcutPressed: wasShowingResumeTip, setting hasResumedVideoWithHotkey");
					_hasResumedVideoOnce = true;
					_analyzedSubtitles.Add(_currentSubtitle);
					if (_analyzedSubtitles.Count >= 2 && !_videoHasFinished)
					{
						DispatcherQueue.TryEnqueue(() => OfferSkipPresetStep("two_subtitles"));
					}
				}

				// At step 2 this is the first analysis. The fade-out of the keyboard visualization
				// and the margin change happen only while the video has never been resumed. A
				// playing video and its separate audio player are paused, then the step advances
				// to 3.
				if (_presetInstructionStep == 2)
				{
					_hasUsedPresetShortcut = true;
					_analyzedSubtitles.Add(_currentSubtitle);
					DispatcherQueue.TryEnqueue(async () =>
					{
						DebugLog.Log($"[PresetFlow] PresetShortcutPressed: first analysis at step 2. {PresetStateDebug()}");
						if (!_hasResumedVideoOnce)
						{
							await AnimatePresetKeyboardFadeOut();
							PresetInstructionBorder.Margin = new Thickness(0, 40, 0, 0);
						}
						if (_mediaPlayer != null && _mediaPlayer.PlaybackSession.PlaybackState == MediaPlaybackState.Playing)
						{
							_mediaPlayer.Pause();
							_presetAudioPlayer?.Pause();
							_isVideoPlaying = false;
						}
						_presetInstructionStep = 3;
						UpdatePresetInstructionForCurrentState();
					});
				}
				else if (_presetInstructionStep == 3)
				{
					// At step 3 a second press closes the analysis, so only the flag is set here.
					// The resume itself runs in the `PresetAnalysisWindowClosed` observer.
					_presetClosedByHotkey = true;
				}
			}));

			NotificationCenter.AddObserver("PresetSaveClicked", new Action(() =>
			{
				AppendAction(ActionType.OnboardingPressedCreatePresetSaveButton);
				DispatcherQueue.TryEnqueue(async () =>
				{
					// The save click matters only during steps 0 and 1. It forces step 1, hides
					// the error, the keyboard visualization and the subtitle indicator, blanks the
					// instruction, and then plays the drag demo.
					if (_presetInstructionStep == 0 || _presetInstructionStep == 1)
					{
						StopNudgeArrow();
						PresetValidationErrorBorder.Visibility = Visibility.Collapsed;
						PresetCreateKeyboardVisualization.Visibility = Visibility.Collapsed;
						_presetInstructionStep = 1;
						PresetInstructionBorder.Opacity = 0;
						PresetInstructionPanel.Children.Clear();

						_showSubtitleIndicator = false;
						SubtitleIndicatorRectangle.Visibility = Visibility.Collapsed;

						await PlayDragDemoAnimation();
					}
				});
			}));

			NotificationCenter.AddObserver("PresetSavedToDatabase", new Action(() =>
			{
				DispatcherQueue.TryEnqueue(() =>
				{
					// Validation runs only while the user is still picking the area (step 1). A
					// later save at other steps does nothing here.
					if (_presetInstructionStep == 1)
					{
						ValidatePresetSelection();
					}
				});
			}));

			// Preset analysis closed - resume video
			NotificationCenter.AddObserver("PresetAnalysisWindowClosed", new Action(() =>
			{
				// `_presetClosedByHotkey` is set immediately on the notification thread. The rest
				// runs on the UI thread: the step goes back to 2, the video and audio resume, and
				// the instruction is rebuilt.
				AppendAction(ActionType.OnboardingPresetAnalysisClosedByHotkey);
				DebugLog.Log($"[PresetFlow] PresetAnalysisWindowClosed: {PresetStateDebug()}");
				_presetClosedByHotkey = true;
				DispatcherQueue.TryEnqueue(() =>
				{
					_hasResumedVideoOnce = true;
					_showingResumeTip = false;
					_presetInstructionStep = 2;

					if (_mediaPlayer != null)
					{
						_mediaPlayer.Play();
						_presetAudioPlayer?.Play();
						_isVideoPlaying = true;
						// The "video started playing" action is appended only on the first start.
						if (!_hasStartedPlaying)
						{
							_hasStartedPlaying = true;
							AppendAction(ActionType.OnboardingPresetVideoStartedPlaying);
						}
					}

					// This is the same two-subtitle skip check as the shortcut path, so the offer
					// can also come after the analysis window closes.
					if (_analyzedSubtitles.Count >= 2 && !_videoHasFinished)
					{
						OfferSkipPresetStep("two_subtitles");
					}

					UpdatePresetInstructionForCurrentState();
					UpdateProgressBarVisibility();
				});
			}));
		}

		private void PresetVideoOverlay_PointerEntered(object sender, PointerRoutedEventArgs e)
		{
			_isHoveringVideo = true;
			UpdateProgressBarVisibility();
		}

		private void PresetVideoOverlay_PointerExited(object sender, PointerRoutedEventArgs e)
		{
			_isHoveringVideo = false;
			UpdateProgressBarVisibility();
		}

		private void UpdateProgressBarVisibility()
		{
			// The progress bar appears only while the pointer is over the video, the video is
			// paused, and it has started at least once. Both directions animate opacity over 200
			// ms.
			if (_isHoveringVideo && !_isVideoPlaying && _hasStartedPlaying)
			{
				PresetProgressBarOverlay.Visibility = Visibility.Visible;
				UpdateProgressBarFill();
				var fadeIn = new DoubleAnimation
				{
					To = 1,
					Duration = new Duration(TimeSpan.FromMilliseconds(200))
				};
				Storyboard.SetTarget(fadeIn, PresetProgressBarOverlay);
				Storyboard.SetTargetProperty(fadeIn, "Opacity");
				var storyboard = new Storyboard();
				storyboard.Children.Add(fadeIn);
				storyboard.Begin();
			}
			else
			{
				var fadeOut = new DoubleAnimation
				{
					To = 0,
					Duration = new Duration(TimeSpan.FromMilliseconds(200))
				};
				Storyboard.SetTarget(fadeOut, PresetProgressBarOverlay);
				Storyboard.SetTargetProperty(fadeOut, "Opacity");
				var storyboard = new Storyboard();
				storyboard.Children.Add(fadeOut);
				storyboard.Completed += (s, e) =>
				{
					// The bar collapses at the end of the fade-out only if the pointer has not
					// come back in the meantime. This way a quick re-enter is not hidden just as
					// its fade-in begins.
					if (!_isHoveringVideo)
					{
						PresetProgressBarOverlay.Visibility = Visibility.Collapsed;
					}
				};
				storyboard.Begin();
			}
		}

		/// <summary>
		/// The fill width is the parent `Grid` width times the played fraction. For example, 30 s
		/// of 120 s in a 400-pixel grid gives 100 pixels. A zero duration leaves the width
		/// unchanged, `Math.Min` caps the fraction at 1, and a parent that is not a `Grid` gives
		/// width 0.
		/// </summary>
		private void UpdateProgressBarFill()
		{
			if (_mediaPlayer == null || PresetProgressFill == null) return;

			var duration = _mediaPlayer.PlaybackSession.NaturalDuration.TotalSeconds;
			var position = _mediaPlayer.PlaybackSession.Position.TotalSeconds;

			if (duration > 0)
			{
				var progress = Math.Min(position / duration, 1.0);
				var parentWidth = (PresetProgressFill.Parent as Grid)?.ActualWidth ?? 0;
				PresetProgressFill.Width = parentWidth * progress;
			}
		}

		private void PresetVideoBottom_Tapped(object sender, TappedRoutedEventArgs e)
		{
			// A tap that only dismisses a showing tip does nothing more.
			if (ConsumeTapIfTipShowing()) return;

			// On the bottom strip, a paused video that has started before resumes directly,
			// without the step checks in `PresetVideo_Tapped`, unless the resume tip is showing.
			if (!_isVideoPlaying && _hasStartedPlaying && !_showingResumeTip)
			{
				ResumePresetVideoFromClick();
				return;
			}

			PresetVideo_Tapped(sender, e);
		}

		private void PresetVideo_Tapped(object sender, TappedRoutedEventArgs e)
		{
			var app = Application.Current as App;
			if (app == null) return;

			if (ConsumeTapIfTipShowing()) return;

			var loc = LocalizationManager.Shared;
			// The first matching condition wins, in the order no preset, no analysis, paused,
			// playing. For example, step 3 with the shortcut used and the video paused gives
			// "paused", which resumes the video.
			var tapState = _presetInstructionStep < 2 ? "no_preset" :
				!_hasUsedPresetShortcut ? "no_analysis" :
				!_isVideoPlaying ? "paused" :
				"playing";
			DebugLog.Log($"[PresetFlow] VideoTap: tapState={tapState} {PresetStateDebug()}");
			AppendAction(ActionType.OnboardingPresetVideoTapped, 0L, tapState);

			if (_presetInstructionStep < 2)
			{
				// The create-preset tip appears only after the create-keyboard visualization is
				// fully opaque, so taps during its fade-in are ignored.
				if (PresetCreateKeyboardVisualization.Opacity < 1) return;
				_guideTipShowing = true;
				// `_presetTipBlocksVideoResume` records which tip is up, "create" here and
				// "analyze" below.
				_presetTipBlocksVideoResume = "create";
				app.ShowGuideMessage(
					loc.Loc(MessageKey.OnboardingPresetCreatePresetFirstHeader, "Create a Preset"),
					App.SubstituteHotkeyLabels(loc.Loc(MessageKey.OnboardingPresetCreatePresetFirstBodyWindowsOrLinux, "## Press **Alt + P** to create a preset for the subtitle area first.")));
			}
			else if (!_hasUsedPresetShortcut)
			{
				_guideTipShowing = true;
				_presetTipBlocksVideoResume = "analyze";
				var areaName = _createdPresetName;
				// The message comes from two localized parts with the preset name inserted between
				// them, and hotkey labels are substituted in each part.
				var part1 = App.SubstituteHotkeyLabels(loc.Loc(MessageKey.OnboardingPresetAnalyzePresetBodyPrefixWindowsOrLinux, "## Press **Alt + .** to analyze the **"));
				var part2 = App.SubstituteHotkeyLabels(loc.Loc(MessageKey.OnboardingPresetAnalyzePresetBodySuffixWindowsOrLinux, "** area.\n## Then press **Alt + .** again to close the analysis and resume the video."));
				app.ShowGuideMessage(
					loc.Loc(MessageKey.OnboardingPresetAnalyzePresetHeader, "Analyze the Preset"),
					part1 + areaName + part2);
			}
			else if (!_isVideoPlaying)
			{
				DebugLog.Log($"[PresetFlow] VideoTap State 3: resuming video. {PresetStateDebug()}");
				ResumePresetVideoFromClick();
			}
			else
			{
				DebugLog.Log($"[PresetFlow] VideoTap State 4: pausing video. {PresetStateDebug()}");
				AppendAction(ActionType.OnboardingPresetVideoPausedByClick);
				// Both players are paused, because the audio plays separately from the video. The
				// instruction and progress bar are then refreshed to match the paused state.
				_mediaPlayer?.Pause();
				_presetAudioPlayer?.Pause();
				_isVideoPlaying = false;
				UpdatePresetInstructionForCurrentState();
				UpdateProgressBarVisibility();
			}
		}

		private void ShowPauseAndAnalyzeInstruction()
		{
			DebugLog.Log($"[PresetFlow] ShowPauseAndAnalyzeInstruction: {PresetStateDebug()}");
			var loc = LocalizationManager.Shared;
			var prefix = loc.Loc(MessageKey.VideoPlayingPressToAnalyzePresetAfterCommandPrefix, "to pause and analyze the ");
			var suffix = loc.Loc(MessageKey.VideoPlayingPressToAnalyzePresetAfterNameSuffix, " area");
			// This builds the playing-state text ("to pause and analyze the <name> area"). Unlike
			// the two helpers below, it passes `false` as the second argument.
			UpdatePresetInstruction(prefix + _createdPresetName + suffix, false);
		}

		private void ShowAnalyzeOnlyInstruction()
		{
			DebugLog.Log($"[PresetFlow] ShowAnalyzeOnlyInstruction: {PresetStateDebug()}");
			var loc = LocalizationManager.Shared;
			var prefix = loc.Loc(MessageKey.PressToAnalyzePresetAfterCommandPrefix, "to analyze the ");
			var suffix = loc.Loc(MessageKey.PressToAnalyzePresetAfterNameSuffix, " area");
			// This builds the step-2 text ("to analyze the <name> area") from the same keys used
			// by the step-2 panel.
			UpdatePresetInstruction(prefix + _createdPresetName + suffix, true);
		}

		private void ShowResumeVideoInstruction()
		{
			var loc = LocalizationManager.Shared;
			DebugLog.Log($"[PresetFlow] ShowResumeVideoInstruction: {(_hasStartedPlaying ? "resume" : "start")} {PresetStateDebug()}");
			// The text reads "to resume video" once playback has ever started, and "to start the
			// video" before that.
			var verb = _hasStartedPlaying
				? loc.Loc(MessageKey.VideoPausedPressToAnalyzePresetAfterCommandSuffix, "to resume video")
				: loc.Loc(MessageKey.PressToStartVideoSuffix, "to start the video");
			UpdatePresetInstruction(verb, true);
		}
	}
