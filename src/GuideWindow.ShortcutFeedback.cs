/*
 * Exposes the guide window's state through read-only properties, maps a user's screen selection
 * onto a sample image region, and plays wrong-key feedback on the on-screen keyboard pictures.
 * UpdateCachedImageScreenRect must run after the capture example image is laid out, because
 * CheckGuideImageRegionMatch reads only that cached rectangle and gives up while it is zero.
 * NotifyWrongShortcut and NotifyWrongAltKey queue their work on the window's DispatcherQueue. The
 * queued methods pick a keyboard from _currentStep and _presetInstructionStep, recolor keys, shake
 * the grid, and start a 1.5 second revert timer kept in a field so a later press can cancel it.
 * The remaining helpers read subtitles, sample sentences and sample image paths from
 * ConfigManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Messages;
using WinRT.Interop;

namespace Syviria
{
    #region Guide Window

    public sealed partial class GuideWindow : Window
    {
        /// <summary>
        /// Forwards every argument unchanged to App.AppendAction, so code in this class can log
        /// actions without naming App.
        /// </summary>
        private static void AppendAction(ActionType actionType, long num = 0, string note = null, IEnumerable<string> notes = null, LanguageIdentifier language = LanguageIdentifier.Unknown, IEnumerable<LanguageIdentifier> languages = null, IEnumerable<long> nums = null, ActivationMethod activationMethod = ActivationMethod.Unknown, string requestId = null) => App.AppendAction(actionType, num, note, notes, language, languages, nums, activationMethod, requestId);

        public bool UsingFallbackEnglishImages => _usingFallbackEnglishImages;
        /// <summary>
        /// Covers all of step 3, but only until the preset video has finished.
        /// </summary>
        public bool IsInPresetsStep => _currentStep == 3 && !_videoHasFinished;
        /// <summary>True during the preset creation sub-phase (step 3, instruction step 0-1).</summary>
        public bool IsInPresetCreationPhase => _currentStep == 3 && _presetInstructionStep < 2;
        /// <summary>True during the preset analyze sub-phase (step 3, instruction step 2+).</summary>
        public bool IsInPresetAnalyzePhase => _currentStep == 3 && _presetInstructionStep >= 2;
        public bool IsInCapturedTextStep => _currentStep == 2;
        public bool IsGuideTipShowing { get => _guideTipShowing; set => _guideTipShowing = value; }
        /// <summary>
        /// Single source of truth for whether the preset video should NOT auto-resume,
        /// and if it shouldn't, why. Null = resume allowed; non-null = the exact reason.
        /// </summary>
        public string PresetTipBlocksVideoResume { get => _presetTipBlocksVideoResume; set => _presetTipBlocksVideoResume = value; }

        /// <summary>
        /// True when the capture action buttons (copy/pin/explain/new capture) are
        /// visible on the capture step.
        /// </summary>
        public bool IsShowingCapturedTextActionButtons => _currentStep == 2 && _isShowingCapturedTextActionButtons;
        public string? CurrentSubtitle => _currentSubtitle;
        public LanguageIdentifier SelectedLanguage => _selectedLanguage;
        public int CurrentGuideStep => _currentStep;
        public int CurrentImageIndex => _currentImageIndex;
        public int CurrentSentenceIndex => _currentSentenceIndex;
        /// <summary>
        /// Null when SampleTextBox has not been created.
        /// </summary>
        public string? GuideSelectedText => SampleTextBox?.SelectedText;
        /// <summary>True only when the video is actually rendering, not merely during the transient "Loading..." phase.</summary>
        public bool IsVideoPlaying => _isVideoPlaying;
        public bool HasStartedPlaying => _hasStartedPlaying;

        /// <summary>
        /// Navigate directly to the Step 2 UI to analyze the user's manually selected text.
        /// </summary>
        public void NavigateToAnalyzeSelectedTextStep(LanguageIdentifier language)
        {
            // Unknown keeps the language already chosen instead of clearing it.
            if (language != LanguageIdentifier.Unknown)
            {
                _selectedLanguage = language;
            }
            // Step index 1 is the one both wrong-key animations map to KeyboardVisualization, so
            // key feedback after this call targets that keyboard.
            _currentStep = 1;
            ShowView("AnalyzeSelectedText");
        }

        /// <summary>
        /// Check if the user's manually-selected screen region matches one of the pre-analyzed
        /// sample images shown on the guide's capture example.
        /// </summary>
        public string? CheckGuideImageRegionMatch(int selX, int selY, int selW, int selH)
        {
            DebugLog.Log($"[Guide] CheckGuideImageRegionMatch called: sel=({selX},{selY},{selW},{selH})");
            // A selection with zero or negative width or height can never cover a region.
            if (selW <= 0 || selH <= 0) return null;

            // The fallback images are the English set, so the lookup must use English to get the
            // same file names that are on screen.
            var language = _usingFallbackEnglishImages ? LanguageIdentifier.English : _selectedLanguage;
            int imageIndex = _currentImageIndex;
            var images = GetSampleImages(language);
            DebugLog.Log($"[Guide] Language={language}, imageIndex={imageIndex}, images.Count={images.Count}, fallback={_usingFallbackEnglishImages}");
            // Also covers a language with no configured images, since GetSampleImages then returns
            // an empty list.
            if (imageIndex >= images.Count) return null;

            // Config frames are keyed by the bare file name, so the asset URI is stripped of
            // folder and extension before the lookup.
            string imageName = System.IO.Path.GetFileNameWithoutExtension(images[imageIndex]);
            var regions = ConfigManager.Shared.Config.Frames;
            DebugLog.Log($"[Guide] Looking up \"{imageName}\" in {regions.Count} config regions");
            // The first frame with a matching name wins; any later duplicates are ignored.
            var region = regions.FirstOrDefault(r => r.Name == imageName);
            if (region == null)
            {
                DebugLog.Log("[Guide] No region found. Available: " + string.Join(", ", regions.Select(r => r.Name).Take(10)));
                return null;
            }
            // A frame without a Tag has nothing to report, so it counts as no match.
            if (string.IsNullOrEmpty(region.Tag)) return null;

            double imageX = _cachedImageX;
            double imageY = _cachedImageY;
            double imageW = _cachedImageW;
            double imageH = _cachedImageH;
            DebugLog.Log($"[Guide] Cached image rect: ({imageX:F0},{imageY:F0},{imageW:F0},{imageH:F0})");
            // UpdateCachedImageScreenRect leaves all four values at zero when the image is hidden,
            // not laid out, or the transform failed.
            if (imageW <= 0 || imageH <= 0)
            {
                DebugLog.Log("[Guide] Cached image rect is empty — image not rendered yet");
                return null;
            }

            // Pitch, Speed, Roll and Yaw are multiplied by the image size, so they act as
            // fractions of it. Example: imageX 100, imageW 400, Pitch 0.25 gives expectedX 200,
            // and Roll 0.5 gives expectedW 200.
            double expectedX = imageX + region.Pitch * imageW;
            // A Weight below 0.01 is treated as 1, so an unset Weight leaves the Y offset
            // unscaled. Weight scales only the Y offset, never the height.
            float yScale = region.Weight < 0.01f ? 1f : region.Weight;
            double expectedY = imageY + region.Speed * yScale * imageH;
            double expectedW = region.Roll * imageW;
            double expectedH = region.Yaw * imageH;
            DebugLog.Log($"[Guide] Expected region: ({expectedX:F0},{expectedY:F0},{expectedW:F0},{expectedH:F0})");
            DebugLog.Log($"[Guide] Selection:       ({selX},{selY},{selW},{selH})");

            // These four values are the intersection of the selection and the expected rectangle,
            // both in screen pixels.
            double left = Math.Max(selX, expectedX);
            double top = Math.Max(selY, expectedY);
            double right = Math.Min(selX + selW, expectedX + expectedW);
            double bottom = Math.Min(selY + selH, expectedY + expectedH);
            // An empty or inverted intersection means the rectangles do not overlap.
            if (right <= left || bottom <= top)
            {
                DebugLog.Log("[Guide] No intersection between selection and expected region");
                return null;
            }

            double intersectionArea = (right - left) * (bottom - top);
            double expectedArea = expectedW * expectedH;
            // Guards the division below when Roll or Yaw is zero.
            if (expectedArea <= 0) return null;

            // Coverage is measured against the expected region, not the selection, so a selection
            // larger than the region still matches. Example: region 200x100 = 20000, overlap
            // 190x100 = 19000, coverage 0.95, Tag returned.
            double coverage = intersectionArea / expectedArea;
            DebugLog.Log($"[Guide] Region coverage: {coverage * 100:F1}%");
            // The negated comparison also rejects NaN. A coverage of exactly 0.9 fails.
            if (!(coverage > 0.9)) return null;
            return region.Tag;
        }

        /// <summary>
        /// Cache the on-screen rectangle (physical pixels) of the capture example image.
        /// </summary>
        public void UpdateCachedImageScreenRect()
        {
            try
            {
                // Zeroing the cache when the image is absent, hidden or unmeasured makes
                // CheckGuideImageRegionMatch return null instead of using an old rectangle.
                if (CaptureExampleImage == null || CaptureExampleImageContainer.Visibility != Visibility.Visible
                    || CaptureExampleImage.ActualWidth <= 0 || CaptureExampleImage.ActualHeight <= 0)
                {
                    _cachedImageX = _cachedImageY = _cachedImageW = _cachedImageH = 0;
                    return;
                }

                // RasterizationScale converts layout units to physical pixels and falls back to 1
                // without a XamlRoot. Example: scale 1.5 and ActualWidth 200 gives a cached width
                // of 300.
                double scale = Content.XamlRoot?.RasterizationScale ?? 1;
                // Transforming to a null visual gives the image's top-left corner relative to the
                // window content.
                var topLeft = CaptureExampleImage.TransformToVisual(null).TransformPoint(new Windows.Foundation.Point(0, 0));
                nint hwnd = WindowNative.GetWindowHandle(this);
                var screenPoint = new POINT { x = (int)(topLeft.X * scale), y = (int)(topLeft.Y * scale) };
                // ClientToScreen rewrites the point in place from client-area pixels to screen
                // pixels, which is the space the selection coordinates are compared in.
                ClientToScreen(hwnd, ref screenPoint);
                _cachedImageX = screenPoint.x;
                _cachedImageY = screenPoint.y;
                _cachedImageW = CaptureExampleImage.ActualWidth * scale;
                _cachedImageH = CaptureExampleImage.ActualHeight * scale;
                DebugLog.Log($"[Guide] Updated cached image rect: ({_cachedImageX:F0},{_cachedImageY:F0},{_cachedImageW:F0},{_cachedImageH:F0}) scale={scale}");
            }
            catch (Exception ex)
            {
                // On any failure the cache is zeroed, so region matching fails instead of using a
                // partly updated rectangle.
                DebugLog.Log("[Guide] Failed to update cached image rect: " + ex.Message);
                _cachedImageX = _cachedImageY = _cachedImageW = _cachedImageH = 0;
            }
        }

        /// <summary>
        /// Called when a shortcut keydown doesn't match the expected key.
        /// </summary>
        public void NotifyWrongShortcut(string wrongKey)
        {
            // The return value of TryEnqueue is ignored, so a press that cannot be queued shows no
            // feedback.
            DispatcherQueue.TryEnqueue(() => ApplyWrongShortcutAnimation(wrongKey));
        }

        private void ApplyWrongShortcutAnimation(string wrongKey)
        {
            Grid? activeKeyboard = null;
            Border? greenKey = null;
            Border? redKey = null;

            // Each branch names the key the current step expects (green) and looks up the pressed
            // key (red) by name under that step's keyboard grid. A key name the switch does not
            // know leaves redKey null, so only the expected key dims and the keyboard shakes.
            if (_currentStep == 1)
            {
                activeKeyboard = KeyboardVisualization;
                greenKey = ApostropheKey;
                redKey = wrongKey switch
                {
                    "semicolon" => FindNamedBorder(KeyboardVisualization, "SemicolonKeyAST"),
                    "period"    => FindNamedBorder(KeyboardVisualization, "PeriodKeyAST"),
                    "p"         => FindNamedBorder(KeyboardVisualization, "PKeyAST"),
                    _           => null,
                };
            }
            else if (_currentStep == 2)
            {
                activeKeyboard = CaptureKeyboardVisualization;
                greenKey = SemicolonKey;
                redKey = wrongKey switch
                {
                    "apostrophe" => FindNamedBorder(CaptureKeyboardVisualization, "ApostropheKeyACT"),
                    "period"     => FindNamedBorder(CaptureKeyboardVisualization, "PeriodKeyACT"),
                    "p"          => FindNamedBorder(CaptureKeyboardVisualization, "PKeyACT"),
                    _            => null,
                };
            }
            else if (_currentStep == 3 && _presetInstructionStep < 2)
            {
                activeKeyboard = PresetCreateKeyboardVisualization;
                greenKey = PKeyCreate;
                redKey = wrongKey switch
                {
                    "apostrophe" => ApostropheKeyCreate,
                    "semicolon"  => SemicolonKeyCreate,
                    "period"     => PeriodKeyCreate,
                    _            => null,
                };
            }
            else if (_currentStep == 3 && _presetInstructionStep >= 2)
            {
                activeKeyboard = PresetKeyboardVisualization;
                greenKey = PresetPeriodKey;
                redKey = wrongKey switch
                {
                    "apostrophe" => FindNamedBorder(PresetKeyboardVisualization, "ApostropheKeyPreset"),
                    "semicolon"  => FindNamedBorder(PresetKeyboardVisualization, "SemicolonKeyPreset"),
                    "p"          => FindNamedBorder(PresetKeyboardVisualization, "PKeyPreset"),
                    _            => null,
                };
            }

            // No step matched, or that keyboard is hidden, so there is nothing visible to animate.
            if (activeKeyboard == null || activeKeyboard.Visibility != Visibility.Visible) return;

            // If a revert timer is already running, cancel it and immediately revert
            // keys from the PREVIOUS wrong press before applying the new animation.
            if (_wrongShortcutRevertTimer != null)
            {
                _wrongShortcutRevertTimer.Stop();
                _wrongShortcutRevertTimer = null;

                // Revert the previous press's keys synchronously so the new press
                // starts with a clean state (avoids stuck red or two red keys stacking).
                if (_prevWrongKeyBorder != null)
                    _prevWrongKeyBorder.Background = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["SubtleFillColorSecondaryBrush"];
                if (_prevCorrectKeyBorder != null)
                {
                    _prevCorrectKeyBorder.Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 120, 212));
                    if (_prevCorrectKeyBorder.Child is Microsoft.UI.Xaml.Controls.TextBlock pt)
                        pt.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.White);
                }
            }

            // The expected key is dimmed to the plain gray key look while the wrong key shows, so
            // only the red key stands out.
            if (greenKey != null)
            {
                greenKey.Background = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["SubtleFillColorSecondaryBrush"];
                if (greenKey.Child is Microsoft.UI.Xaml.Controls.TextBlock greenTb)
                    greenTb.Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorPrimaryBrush"];
            }
            if (redKey != null)
            {
                // Red with ARGB 255, 220, 38, 38 marks the pressed key, the same red the alt key
                // feedback uses.
                redKey.Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(255, 220, 38, 38));
            }

            // Ensure a TranslateTransform exists for the shake on this specific keyboard
            var shakeTransform = activeKeyboard.RenderTransform as Microsoft.UI.Xaml.Media.TranslateTransform;
            // The shake needs a TranslateTransform. Any other RenderTransform already on the grid
            // is replaced by a new one.
            if (shakeTransform == null)
            {
                shakeTransform = new Microsoft.UI.Xaml.Media.TranslateTransform();
                activeKeyboard.RenderTransform = shakeTransform;
            }

            // The offsets in pixels shrink and alternate in sign. With a 65 ms tick, seven offsets
            // plus the final reset tick run for about 520 ms before the timer stops itself.
            double[] shakeOffsets = { 10, -8, 6, -4, 2, -1, 0 };
            int shakeIndex = 0;
            // Each press starts its own shake timer. It is not kept in a field, so only the color
            // revert, not the shake, is cancelled by a later press.
            var shakeTimer = DispatcherQueue.CreateTimer();
            shakeTimer.Interval = TimeSpan.FromMilliseconds(65);
            shakeTimer.IsRepeating = true;
            // The tick handler closes over this transform, so it keeps moving the keyboard it
            // started on even if RenderTransform changes later.
            var capturedTransform = shakeTransform;
            shakeTimer.Tick += (s, e) =>
            {
                if (shakeIndex < shakeOffsets.Length)
                {
                    capturedTransform.X = shakeOffsets[shakeIndex];
                    shakeIndex++;
                }
                else
                {
                    capturedTransform.X = 0;
                    shakeTimer.Stop();
                }
            };
            shakeTimer.Start();

            // The keys are recorded in fields so both the timer below and the next wrong press can
            // restore them.
            _prevCorrectKeyBorder = greenKey;
            _prevWrongKeyBorder = redKey;
            _wrongShortcutRevertTimer = DispatcherQueue.CreateTimer();
            _wrongShortcutRevertTimer.Interval = TimeSpan.FromMilliseconds(1500);
            _wrongShortcutRevertTimer.IsRepeating = false;
            _wrongShortcutRevertTimer.Tick += (s, e) =>
            {
                // The revert puts the wrong key back to gray and the expected key back to blue (0,
                // 120, 212) with white text, which this code uses as the expected key's resting
                // look.
                if (_prevWrongKeyBorder != null)
                    _prevWrongKeyBorder.Background = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["SubtleFillColorSecondaryBrush"];

                if (_prevCorrectKeyBorder != null)
                {
                    _prevCorrectKeyBorder.Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 120, 212));
                    if (_prevCorrectKeyBorder.Child is Microsoft.UI.Xaml.Controls.TextBlock tb)
                        tb.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.White);
                }

                // Clearing the fields tells the next press there is no pending revert to cancel.
                _wrongShortcutRevertTimer = null;
                _prevCorrectKeyBorder = null;
                _prevWrongKeyBorder = null;
            };
            _wrongShortcutRevertTimer.Start();
        }

        public void NotifyWrongAltKey()
        {
            // The action is logged at once, before the animation is queued.
            AppendAction(ActionType.WrongAltKeyPressed);
            DispatcherQueue.TryEnqueue(() => ApplyWrongAltKeyAnimation());
        }

        private void ApplyWrongAltKeyAnimation()
        {
            // Determine the active keyboard and the paired left/right alt keys
            Microsoft.UI.Xaml.Controls.Border? wrongAltKey = null;   // the right alt key (red)
            Microsoft.UI.Xaml.Controls.Border? correctAltKey = null; // the left alt key (blue)
            Microsoft.UI.Xaml.Controls.Grid? activeKeyboard = null;

            if (_currentStep == 1)
            {
                activeKeyboard = KeyboardVisualization;
                wrongAltKey = RightAltKeyAST;
                correctAltKey = LeftAltKeyAST;
            }
            else if (_currentStep == 2)
            {
                activeKeyboard = CaptureKeyboardVisualization;
                wrongAltKey = RightAltKeyACT;
                correctAltKey = LeftAltKeyACT;
            }
            else if (_currentStep == 3 && _presetInstructionStep < 2)
            {
                activeKeyboard = PresetCreateKeyboardVisualization;
                wrongAltKey = RightAltKeyCreate;
                correctAltKey = LeftAltKeyCreate;
            }
            else if (_currentStep == 3 && _presetInstructionStep >= 2)
            {
                activeKeyboard = PresetKeyboardVisualization;
                wrongAltKey = RightAltKeyPreset;
                correctAltKey = LeftAltKeyPreset;
            }

            // Both alt keys are required because the animation always restyles them as a pair.
            if (activeKeyboard == null || activeKeyboard.Visibility != Visibility.Visible || wrongAltKey == null || correctAltKey == null)
                return;

            var blue = new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 120, 212));
            var red = new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(255, 220, 38, 38));
            var gray = Microsoft.UI.Xaml.Application.Current.Resources["SubtleFillColorSecondaryBrush"] as Microsoft.UI.Xaml.Media.Brush;
            var whiteBrush = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.White);
            var defaultForeground = Microsoft.UI.Xaml.Application.Current.Resources["TextFillColorPrimaryBrush"] as Microsoft.UI.Xaml.Media.Brush;

            // Cancel any previous alt animation before applying new one
            if (_wrongAltRevertTimer != null)
            {
                _wrongAltRevertTimer.Stop();
                _wrongAltRevertTimer = null;
            }

            // Wrong alt → red (bold white text), correct alt → gray (subtle, normal text)
            wrongAltKey.Background = red;
            if (wrongAltKey.Child is TextBlock wrongText)
            {
                wrongText.Foreground = whiteBrush;
                wrongText.FontWeight = Microsoft.UI.Text.FontWeights.Bold;
                // Size 14 bold white is the highlighted style. The revert gives that style back to
                // the left alt key, and size 12 normal to the right one.
                wrongText.FontSize = 14;
            }

            correctAltKey.Background = gray;
            if (correctAltKey.Child is TextBlock correctText)
            {
                correctText.Foreground = defaultForeground;
                correctText.FontWeight = Microsoft.UI.Text.FontWeights.Normal;
                correctText.FontSize = 12;
            }

            // Shake animation — same pattern as wrong shortcut
            var shakeTransform = activeKeyboard.RenderTransform as Microsoft.UI.Xaml.Media.TranslateTransform;
            if (shakeTransform == null)
            {
                shakeTransform = new Microsoft.UI.Xaml.Media.TranslateTransform();
                activeKeyboard.RenderTransform = shakeTransform;
            }

            // Same decaying shake as the wrong shortcut: about 520 ms in steps of 65 ms, ending at
            // offset 0.
            double[] shakeOffsets = { 10, -8, 6, -4, 2, -1, 0 };
            int shakeIndex = 0;
            var shakeTimer = DispatcherQueue.CreateTimer();
            shakeTimer.Interval = TimeSpan.FromMilliseconds(65);
            shakeTimer.IsRepeating = true;
            var capturedTransform = shakeTransform;
            shakeTimer.Tick += (s, e) =>
            {
                if (shakeIndex < shakeOffsets.Length)
                {
                    capturedTransform.X = shakeOffsets[shakeIndex];
                    shakeIndex++;
                }
                else
                {
                    capturedTransform.X = 0;
                    shakeTimer.Stop();
                }
            };
            shakeTimer.Start();

            // The keys are captured in locals, so the revert restores the keys that were styled
            // even if the step changes before it fires.
            var capturedLeftAlt = correctAltKey;
            var capturedRightAlt = wrongAltKey;
            _wrongAltRevertTimer = DispatcherQueue.CreateTimer();
            _wrongAltRevertTimer.Interval = TimeSpan.FromMilliseconds(1500);
            _wrongAltRevertTimer.IsRepeating = false;
            _wrongAltRevertTimer.Tick += (s, e) =>
            {
                // Revert wrong alt to default gray
                capturedRightAlt.Background = gray;
                if (capturedRightAlt.Child is TextBlock rt)
                {
                    rt.Foreground = defaultForeground;
                    rt.FontWeight = Microsoft.UI.Text.FontWeights.Normal;
                    rt.FontSize = 12;
                }
                // Revert correct alt to blue bold white
                capturedLeftAlt.Background = blue;
                if (capturedLeftAlt.Child is TextBlock lt)
                {
                    lt.Foreground = whiteBrush;
                    lt.FontWeight = Microsoft.UI.Text.FontWeights.Bold;
                    lt.FontSize = 14;
                }
                // Clearing the field lets the next press know no revert is pending.
                _wrongAltRevertTimer = null;
            };
            _wrongAltRevertTimer.Start();
        }

        /// <summary>
        /// Recursively search the visual tree under the given parent for a Border with the specified name.
        /// </summary>
        private Microsoft.UI.Xaml.Controls.Border? FindNamedBorder(Microsoft.UI.Xaml.Controls.Grid parent, string name)
        {
            // Accepts only a Grid as root, though the search below works on any DependencyObject.
            return FindNamedBorderRecursive(parent, name);
        }

        private Microsoft.UI.Xaml.Controls.Border? FindNamedBorderRecursive(Microsoft.UI.Xaml.DependencyObject parent, string name)
        {
            // Depth-first, pre-order search of the visual tree. The first Border whose Name
            // matches is returned, and null if none is found.
            int childCount = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childCount; i++)
            {
                var child = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChild(parent, i);
                if (child is Microsoft.UI.Xaml.Controls.Border border && border.Name == name)
                    return border;
                var found = FindNamedBorderRecursive(child, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Get subtitle items for a language from the config.
        /// </summary>
        private List<Subtitle> GetSubtitleItems(LanguageIdentifier language)
        {
            // A missing language or one with no entries gives an empty list instead of null.
            var langItem = ConfigManager.Shared.SupportedLanguages.FirstOrDefault(l => l.Kind == language);
            if (langItem == null || langItem.Entries.Count == 0)
                return new List<Subtitle>();

            var items = new List<Subtitle>();
            double startTime = 0;
            foreach (var item in langItem.Entries)
            {
                // Each entry's Weight is used as that subtitle's end time and the next one's
                // start, so subtitles run back to back from 0. Example: weights 2.5 and 5 give
                // spans 0 to 2.5 and 2.5 to 5.
                items.Add(new Subtitle { Start = startTime, End = item.Weight, Text = item.Label });
                startTime = item.Weight;
            }
            return items;
        }

        /// <summary>
        /// Get sample sentences for a language from config.
        /// </summary>
        private List<string> GetSampleSentences(LanguageIdentifier language)
        {
            // Owner and Footer supply up to two sentences in that order. Empty values are skipped,
            // so the list may hold zero, one or two items.
            var langItem = ConfigManager.Shared.SupportedLanguages.FirstOrDefault(l => l.Kind == language);
            if (langItem == null) return new List<string>();

            var sentences = new List<string>();
            if (!string.IsNullOrEmpty(langItem.Owner))
                sentences.Add(langItem.Owner);
            if (!string.IsNullOrEmpty(langItem.Footer))
                sentences.Add(langItem.Footer);
            return sentences;
        }

        private static void RemoveRetiredCaches()
        {
            // Each listed directory is deleted recursively if it exists. Any failure is swallowed
            // so the remaining directories are still tried.
            foreach (var dir in _retiredCacheDirs)
            {
                try
                {
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
                }
                catch { }
            }
        }

        private static List<string> GetSampleImages(LanguageIdentifier language)
        {
            // A language without configured names yields an empty list, which makes
            // CheckGuideImageRegionMatch return null.
            if (_sampleImageNames.TryGetValue(language, out var names))
            {
                return names.Select(SampleImageFileName).ToList();
            }
            return new List<string>();
        }

        /// <summary>
        /// Builds a packaged-app asset URI, and the .jpg extension is always appended to the base
        /// name.
        /// </summary>
        private static string SampleImageFileName(string baseName) => "ms-appx:///Assets/samples/" + baseName + ".jpg";

        public ObservableCollection<GuideLanguageItem> FilteredLanguages => _filteredLanguages;
    }

    #endregion
}
