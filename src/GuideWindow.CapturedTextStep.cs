/*
 * Runs the onboarding step that teaches the text-capture shortcut. Initialization resets the
 * step's controls, starts a staged fade-in of its header, subtitle and instructions, and starts a
 * 100 ms timer that polls for Alt and semicolon held together. When that pair is seen, or
 * NotifyCaptureHotkeyPressed is called directly, polling stops and the keyboard hint gives way to
 * drag instructions. A sample image is then loaded and an animated rectangle shows a drag over its
 * text region. Images come from the selected language, falling back to English, and each is
 * matched by file name to a configured frame whose Pitch, Speed, Roll and Yaw values give the
 * region; NotifyCaptureNoTextDetected restores the first instruction text after an empty capture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Messages;
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.Graphics;
using Windows.Storage.Streams;

namespace Syviria;

public sealed partial class GuideWindow : Window
{
	// --- Captured Text step ---
	private void InitializeCapturedTextStep()
	{
		BackFromCapturedTextButton.Visibility = Visibility.Collapsed;
		SkipCapturedTextButton.Visibility = Visibility.Collapsed;
		// Starting again at the first sample image means GetEffectiveImages,
		// LoadCaptureExampleImage and the drag demo all read index 0 until something advances it.
		_currentImageIndex = 0;
		_isShowingCapturedTextActionButtons = false;
		TryCaptureAnotherExampleButton.Content = LocalizationManager.Shared.Loc(MessageKey.TryAnotherExample, "Try Another Example");
		ContinueFromCapturedTextButton.Content = LocalizationManager.Shared.Loc(MessageKey.ContinueButtonText, "Continue");
		CaptureInstructionText.Visibility = Visibility.Collapsed;
		StyledCaptureInstructionPanel.Visibility = Visibility.Visible;
		StyledCaptureInstructionPanel.Opacity = 1.0;
		StyledCaptureInstructionPrefix.Text = LocalizationManager.Shared.Loc(MessageKey.PressToAnalyzeCapturedTextBeforeCommand, "Press");
		StyledCaptureInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressToAnalyzeCapturedTextAfterCommand, "to start capture");
		CapturedTextFeatureAnywhereText.Visibility = Visibility.Collapsed;
		CaptureActionButtonPanel.Visibility = Visibility.Collapsed;
		CaptureKeyboardVisualization.Visibility = Visibility.Visible;
		CapturedTextCommandTip.Visibility = Visibility.Visible;
		EnableScreenshotPermissionButton.Visibility = Visibility.Collapsed;
		ScreenshotPermissionSuccess.Visibility = Visibility.Collapsed;
		CaptureExampleImageContainer.Visibility = Visibility.Collapsed;
		CaptureInstructionBorder.Visibility = Visibility.Visible;

		// The entrance animation is started without awaiting it, so key monitoring begins at once,
		// even while the instructions are still at opacity 0.
		AnimateCapturedTextEntrance();
		StartMonitoringForAltSemicolon();
	}

	private async Task AnimateCapturedTextEntrance()
	{
		try
		{
			var analyzeIcon = AnalyzeCapturedTextView.FindName("AnalyzeCapturedTextIcon") as Image;
			var analyzeHeader = AnalyzeCapturedTextView.FindName("AnalyzeCapturedTextHeader") as TextBlock;
			var analyzeDivider = AnalyzeCapturedTextView.FindName("AnalyzeCapturedTextDivider") as Border;

			// The staged animation needs the header and subtitle. Without them the instruction
			// border and keyboard are simply shown at full opacity.
			if (analyzeHeader == null || CaptureSubtitleText == null)
			{
				// Fallback
				CaptureInstructionBorder.Opacity = 1;
				CaptureKeyboardVisualization.Opacity = 1;
				return;
			}

			// Set initial hidden states
			if (analyzeIcon != null) analyzeIcon.Opacity = 0;
			analyzeHeader.Opacity = 0;
			CaptureSubtitleText.Opacity = 0;
			if (analyzeDivider != null) analyzeDivider.Opacity = 0;
			
			CaptureInstructionBorder.Opacity = 0;
			CaptureKeyboardVisualization.Opacity = 0;
			CapturedTextCommandTip.Opacity = 0;

			// Timeline relative to this point: the header fades in over 0 to 2000 ms, the subtitle
			// and divider start at 3100 ms, and the content row starts at 5300 ms and ends near
			// 6100 ms.
			await Task.Delay(1200);

			var headerStoryboard = new Storyboard();
			if (analyzeIcon != null)
			{
				var iconFade = new DoubleAnimation { From = 0.0, To = 1.0, Duration = new Duration(TimeSpan.FromMilliseconds(800)), EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut } };
				Storyboard.SetTarget(iconFade, analyzeIcon);
				Storyboard.SetTargetProperty(iconFade, "Opacity");
				headerStoryboard.Children.Add(iconFade);
			}

			var textFade = new DoubleAnimation { From = 0.0, To = 1.0, Duration = new Duration(TimeSpan.FromMilliseconds(800)), EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut } };
			Storyboard.SetTarget(textFade, analyzeHeader);
			Storyboard.SetTargetProperty(textFade, "Opacity");
			headerStoryboard.Children.Add(textFade);

			headerStoryboard.Begin();

			// Then fade in the subtitle and the divider
			await Task.Delay(1900);

			var subtitleStoryboard = new Storyboard();
			// The subtitle stops at half opacity, unlike the other elements, which reach 1.0.
			var subtitleFade = new DoubleAnimation { From = 0.0, To = 0.5, Duration = new Duration(TimeSpan.FromMilliseconds(1200)), EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut } };
			Storyboard.SetTarget(subtitleFade, CaptureSubtitleText);
			Storyboard.SetTargetProperty(subtitleFade, "Opacity");
			subtitleStoryboard.Children.Add(subtitleFade);

			if (analyzeDivider != null)
			{
				var dividerFade = new DoubleAnimation { From = 0.0, To = 1.0, Duration = new Duration(TimeSpan.FromMilliseconds(1200)), EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut } };
				Storyboard.SetTarget(dividerFade, analyzeDivider);
				Storyboard.SetTargetProperty(dividerFade, "Opacity");
				subtitleStoryboard.Children.Add(dividerFade);
			}
			subtitleStoryboard.Begin();

			// Wait 2.2s before fading-in the content-row
			await Task.Delay(2200);

			var contentStoryboard = new Storyboard();
			var contentFade = new DoubleAnimation { From = 0.0, To = 1.0, Duration = new Duration(TimeSpan.FromMilliseconds(800)), EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut } };
			Storyboard.SetTarget(contentFade, CaptureInstructionBorder);
			Storyboard.SetTargetProperty(contentFade, "Opacity");
			contentStoryboard.Children.Add(contentFade);

			var kbFade = new DoubleAnimation { From = 0.0, To = 1.0, Duration = new Duration(TimeSpan.FromMilliseconds(800)), EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut } };
			Storyboard.SetTarget(kbFade, CaptureKeyboardVisualization);
			Storyboard.SetTargetProperty(kbFade, "Opacity");
			contentStoryboard.Children.Add(kbFade);

			var tipFade = new DoubleAnimation { From = 0.0, To = 1.0, Duration = new Duration(TimeSpan.FromMilliseconds(800)), EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut } };
			Storyboard.SetTarget(tipFade, CapturedTextCommandTip);
			Storyboard.SetTargetProperty(tipFade, "Opacity");
			contentStoryboard.Children.Add(tipFade);

			// The final opacity is set as a local value of 1 before Stop. Stop removes the
			// animation's hold on the property, so the value falls back to that local 1 and the
			// elements stay visible.
			contentStoryboard.Completed += (s, e) =>
			{
				CaptureInstructionBorder.Opacity = 1;
				CaptureKeyboardVisualization.Opacity = 1;
				CapturedTextCommandTip.Opacity = 1;
				contentStoryboard.Stop();
			};
			contentStoryboard.Begin();
		}
		catch (Exception)
		{
			// Any exception during the sequence leaves the three content elements fully visible,
			// so the step is never stuck invisible.
			CaptureInstructionBorder.Opacity = 1;
			CaptureKeyboardVisualization.Opacity = 1;
			CapturedTextCommandTip.Opacity = 1;
		}
	}

	public async void NotifyCaptureNoTextDetected()
	{
		// Only handled while in the captured text step with the analyze view visible.
		if (_currentStep != 2 || AnalyzeCapturedTextView.Visibility != Visibility.Visible) return;

		// The interaction is logged before any UI is restored, so it is recorded even if the later
		// view updates fail.
		AppendAction(ActionType.OnboardingCaptureEmptyOcr, 0, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null);

		// Restore normal empty state
		CaptureInstructionText.Visibility = Visibility.Collapsed;
		StyledCaptureInstructionPanel.Visibility = Visibility.Visible;
		StyledCaptureInstructionPanel.Opacity = 1.0;

		// Restore the original "Alt" key text in case it was overwritten with ";"
		var altBorder = StyledCaptureInstructionPanel.Children
			.OfType<Border>()
			.FirstOrDefault();
		if (altBorder?.Child is TextBlock altTb)
		{
			altTb.Text = "Alt";
		}

		StyledCaptureInstructionSuffix.Text = LocalizationManager.Shared.Loc(MessageKey.PressToAnalyzeCapturedTextAfterCommand, "to start capture");

		// Re-fade the instruction border back in if hidden
		if (CaptureInstructionBorder.Opacity < 1.0)
		{
			var fade = new Storyboard();
			var fadeIn = new DoubleAnimation
			{
				From = CaptureInstructionBorder.Opacity,
				To = 1.0,
				Duration = new Duration(TimeSpan.FromMilliseconds(400)),
				EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut },
			};
			Storyboard.SetTarget(fadeIn, CaptureInstructionBorder);
			Storyboard.SetTargetProperty(fadeIn, "Opacity");
			fade.Children.Add(fadeIn);
			fade.Begin();
		}
	}
	public async void NotifyCaptureHotkeyPressed()
	{
		// This uses the same guard as the no-text handler. Calls arriving outside step 2, or while
		// the analyze view is hidden, are ignored.
		if (_currentStep != 2 || AnalyzeCapturedTextView.Visibility != Visibility.Visible) return;

		AppendAction(ActionType.OnboardingCaptureShortcutPressed, 0, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null);

		// Stop monitoring since we got it
		_captureMonitoringTimer?.Stop();

		// Hide keyboard and command tip
		CaptureKeyboardVisualization.Visibility = Visibility.Collapsed;
		CapturedTextCommandTip.Visibility = Visibility.Collapsed;

		// Transition instruction text
		await AnimateCaptureTextTransition(LocalizationManager.Shared.Loc(MessageKey.ClickAndDragToCaptureTextInImage, "Click and drag to capture the text in the image"));

		// Show example image underneath
		if (CaptureExampleImageContainer.Visibility != Visibility.Visible || CaptureExampleImageContainer.Opacity < 1.0)
		{
			LoadCaptureExampleImage();
			await FadeInCaptureImage();
		}

		// Play drag demo animation on the example image
		PlayCaptureDragDemoAnimation();
	}

	/// <summary>
	/// Reads the frame matched to the current sample image, animates a rectangle and cursor growing
	/// over it, then fades the overlay out. _captureDragDemoActive is checked again after each
	/// wait, so clearing it during any wait ends the demo at the next check.
	/// </summary>
	private async Task PlayCaptureDragDemoAnimation()
	{
		var images = GetEffectiveImages();
		// An index past the end, including any index when both the language and the English lists
		// are empty, skips the demo.
		if (_currentImageIndex >= images.Count) return;

		var currentImagePath = images[_currentImageIndex];
		var imagePrefix = System.IO.Path.GetFileNameWithoutExtension(currentImagePath);
		var region = ConfigManager.Shared.Config.Frames.FirstOrDefault(r => r.Name == imagePrefix);
		if (region == null) return;

		// Wait a tiny bit for layout
		await Task.Delay(200);

		// Compute an exaggerated rect that includes some breathing room around the actual text
		const double regionPadding = 0.15;

		// expandedW and expandedH hold the right and bottom edges, not sizes. All four values are
		// clamped to between 0.01 and 0.99 of the image. Example: Pitch 0.3 and Roll 0.4 give left
		// max(0.15, 0.01) = 0.15 and right min(0.85, 0.99) = 0.85. Speed 0.05 gives top max(-0.10,
		// 0.01) = 0.01.
		double expandedX = Math.Max(region.Pitch - regionPadding, 0.01);
		double expandedY = Math.Max(region.Speed - regionPadding, 0.01);
		double expandedW = Math.Min(region.Pitch + region.Roll + regionPadding, 0.99);
		double expandedH = Math.Min(region.Speed + region.Yaw + regionPadding, 0.99);

		// Convert to pixel coordinates using the actual rendered image bounds
		double imageW = CaptureExampleImage.ActualWidth > 0 ? CaptureExampleImage.ActualWidth : CaptureExampleImageContainer.ActualWidth;
		double imageH = CaptureExampleImage.ActualHeight > 0 ? CaptureExampleImage.ActualHeight : CaptureExampleImageContainer.ActualHeight;

		// Skip when the layout has no size yet
		if (imageW <= 0 || imageH <= 0) return;

		// The edges are turned into pixels here. For an image 400 px wide, left 0.15 and right
		// 0.85 give regionX 60 and regionW (0.85 - 0.15) * 400 = 280.
		double regionX = expandedX * imageW;
		double regionY = expandedY * imageH;
		double regionW = (expandedW - expandedX) * imageW;
		double regionH = (expandedH - expandedY) * imageH;

		_captureDragDemoActive = true;

		// Start at top-left of region
		CaptureDragDemoRect.Width = 0;
		CaptureDragDemoRect.Height = 0;
		Canvas.SetLeft(CaptureDragDemoRect, regionX);
		Canvas.SetTop(CaptureDragDemoRect, regionY);
		Canvas.SetLeft(CaptureDragDemoCursor, regionX);
		Canvas.SetTop(CaptureDragDemoCursor, regionY);
		CaptureDragDemoOverlay.Width = imageW;
		CaptureDragDemoOverlay.Height = imageH;
		CaptureDragDemoOverlay.Visibility = Visibility.Visible;
		CaptureDragDemoOverlay.Opacity = 1.0;

		// Brief pause before starting the drag
		await Task.Delay(1000);

		if (!_captureDragDemoActive)
		{
			CaptureDragDemoOverlay.Visibility = Visibility.Collapsed;
			return;
		}

		// Animate drag from top-left to bottom-right (exaggerated rect)
		int durationMs = 2400;
		int frameMs = 16;
		// 2400 / 16 gives 150 frames. The loop runs i from 0 to 150 inclusive, 151 steps, so the
		// last step reaches t = 1 and the full size.
		int frames = durationMs / frameMs;

		for (int i = 0; i <= frames; i++)
		{
			if (!_captureDragDemoActive) break;

			double t = (double)i / frames;
			// Ease in-out
			double eased = t < 0.5 ? 2 * t * t : 1 - Math.Pow(-2 * t + 2, 2) / 2;

			double currentW = regionW * eased;
			double currentH = regionH * eased;

			// The size is kept at least 1 px, so the rectangle stays visible on the first frame,
			// where eased is 0.
			CaptureDragDemoRect.Width = Math.Max(currentW, 1);
			CaptureDragDemoRect.Height = Math.Max(currentH, 1);

			Canvas.SetLeft(CaptureDragDemoCursor, regionX + currentW);
			Canvas.SetTop(CaptureDragDemoCursor, regionY + currentH);

			await Task.Delay(frameMs);
		}

		if (_captureDragDemoActive)
		{
			// Pause briefly before fading
			await Task.Delay(400);

			if (_captureDragDemoActive)
			{
				// Fade out the overlay
				var fadeOut = new Storyboard();
				var fadeAnim = new DoubleAnimation
				{
					From = 1.0,
					To = 0.0,
					Duration = new Duration(TimeSpan.FromMilliseconds(300)),
					EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
				};
				Storyboard.SetTarget(fadeAnim, CaptureDragDemoOverlay);
				Storyboard.SetTargetProperty(fadeAnim, "Opacity");
				fadeOut.Children.Add(fadeAnim);

				// The fade's Completed event is wrapped in a task so the overlay is collapsed only
				// after the fade has finished.
				var fadeTcs = new TaskCompletionSource<bool>();
				fadeOut.Completed += (s, e) => fadeTcs.TrySetResult(true);
				fadeOut.Begin();
				await fadeTcs.Task;
			}
		}

		// Every path that reaches here collapses the overlay and clears the flag, whether the demo
		// finished or was stopped.
		CaptureDragDemoOverlay.Visibility = Visibility.Collapsed;
		_captureDragDemoActive = false;
	}

	private void StartMonitoringForAltSemicolon()
	{
		var timer = new DispatcherTimer();
		timer.Interval = TimeSpan.FromMilliseconds(100);
		timer.Tick += (sender, e) =>
		{
			// The high bit (0x8000) of GetAsyncKeyState means the key is down at the time of the
			// call. Because polling happens every 100 ms, a very short press can be missed.
			bool altDown = (GetAsyncKeyState(0x12) & 0x8000) != 0; // VK_MENU
			bool semicolonDown = (GetAsyncKeyState(0xBA) & 0x8000) != 0; // VK_OEM_1

			if (altDown && semicolonDown)
			{
				// If the keys are pressed outside step 2 or while the view is hidden, the timer
				// keeps ticking and is not stopped.
				if (_currentStep == 2 && AnalyzeCapturedTextView.Visibility == Visibility.Visible)
				{
					timer.Stop();
					// Directly invoke the capture hotkey handling
					NotifyCaptureHotkeyPressed();
				}
			}
		};
		timer.Start();
		// Storing the timer lets NotifyCaptureHotkeyPressed stop it when the shortcut is reported
		// by other means.
		_captureMonitoringTimer = timer;
	}

	/// <summary>
	/// Returns the selected language's sample images, or the English ones when that list is empty.
	/// _usingFallbackEnglishImages records which case applied on each call. If the English list is
	/// also empty, an empty list is returned.
	/// </summary>
	private List<string> GetEffectiveImages()
	{
		var images = GetSampleImages(_selectedLanguage);
		if (images.Count > 0)
		{
			_usingFallbackEnglishImages = false;
			return images;
		}

		_usingFallbackEnglishImages = true;
		return GetSampleImages(LanguageIdentifier.English);
	}

	private async void LoadCaptureExampleImage()
	{
		var images = GetEffectiveImages();
		if (_currentImageIndex >= images.Count) return;

		var path = images[_currentImageIndex];
		CaptureExampleImage.Source = new Microsoft.UI.Xaml.Media.Imaging.BitmapImage 
		{ 
			UriSource = new Uri(path, UriKind.Absolute) 
		};

		// Update text region overlay rectangles
		UpdateScreenTextRegions();

		var prefix = System.IO.Path.GetFileNameWithoutExtension(path);
		var region = ConfigManager.Shared.Config.Frames.FirstOrDefault(r => r.Name == prefix);
		if (region != null)
		{
			// The matched frame's Pitch, Speed, Roll and Yaw become the rectangle's x, y, width
			// and height, in the same order as the frame values.
			_selectedRect = new System.Drawing.RectangleF((float)region.Pitch, (float)region.Speed, (float)region.Roll, (float)region.Yaw);

			// Wait for image to layout before updating preview
			void handler(object sender, SizeChangedEventArgs e)
			{
				CaptureExampleImageContainer.SizeChanged -= handler;
				UpdateCaptureImageSelectionOverlay();
			}
			CaptureExampleImageContainer.SizeChanged += handler;
		}
		else
		{
			// With no matching frame, the selection is cleared to an empty rectangle.
			_selectedRect = System.Drawing.RectangleF.Empty;
			// Refresh the preview overlay so no stale highlighted rect remains
			UpdateCaptureImagePreview();
		}
	}
}
