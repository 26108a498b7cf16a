/*
 * Declares the interop imports, onboarding step enumeration and per-window state for a partial
 * WinUI window that walks a user through onboarding. GetCurrentStep is static, so the saved
 * position can be read without a window instance. It prefers an explicitly stored step number and
 * falls back to a stored completion flag. The instance fields hold the state of each step:
 * language selection, discovery source choice, video and preset audio playback, debounce tokens,
 * wrong-key feedback timers, nudge arrow animation and timing of steps.
 */
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Windows.Media.Core;
using Windows.Media.Playback;
using Windows.Storage;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.ApplicationModel.DataTransfer;
using Windows.System;
using Windows.UI.Core;
using WinRT.Interop;
using Microsoft.UI.Windowing;
using Messages;

namespace Syviria
{
    public sealed partial class GuideWindow : Microsoft.UI.Xaml.Window
    {
        #region Win32 Imports

        /// <summary>
        /// Returns the handle of the window the user is currently working in. Paired with
        /// GetWindowThreadProcessId, it can tell which process owns that window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Converts a point from the window's client coordinates to screen coordinates by
        /// overwriting the POINT passed by reference. It returns false on failure.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        /// <summary>
        /// The most significant bit of the result is set while the key is physically down, so a
        /// negative short means pressed at the time of the call.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int vKey);

        #endregion

        #region Onboarding Step Enum

        /// <summary>
        /// Values run contiguously from 0 to 8. GetCurrentStep validates a stored number by
        /// checking it against Welcome and Done, so new members must stay inside that range or the
        /// bounds check must change.
        /// </summary>
        public enum OnboardingStep
        {
            Welcome = 0,
            Language = 1,
            AnalyzeSelectedText = 2,
            AnalyzeCapturedText = 3,
            UsingPresets = 4,
            Customization = 5,
            HearAboutUs = 6,
            Completion = 7,
            Done = 8
        }

        /// <summary>
        /// Example: a stored 3 returns AnalyzeCapturedText. A missing value reads as the default
        /// -1, and a stored 12 is also out of range, so both fall through to the completion flag.
        /// That flag gives Done when true and Welcome otherwise, so a corrupt step number never
        /// reaches the cast.
        /// </summary>
        public static OnboardingStep GetCurrentStep()
        {
            int savedStep = ApplicationSettingsHelper.ReadValue(ApplicationSettingsHelper.GuideCurrentStepKey, -1);

            if (savedStep >= (int)OnboardingStep.Welcome && savedStep <= (int)OnboardingStep.Done)
            {
                return (OnboardingStep)savedStep;
            }

            bool onboardingCompleted = ApplicationSettingsHelper.ReadValue(ApplicationSettingsHelper.GuideOnboardingCompletedKey, false);
            return onboardingCompleted ? OnboardingStep.Done : OnboardingStep.Welcome;
        }

        #endregion

        #region Instance Fields

        /// <summary>
        /// Held as a plain int rather than the enum, so comparisons elsewhere need a cast to
        /// OnboardingStep.
        /// </summary>
        private int _currentStep = (int)Syviria.GuideWindow.OnboardingStep.Welcome;
        private int _currentSentenceIndex = 0;
        private int _currentImageIndex = 0;

        // Language selection fields
        private readonly List<LanguageIdentifier> _languages;
        /// <summary>
        /// Being observable, adds and removes raise change notifications that a bound list control
        /// can react to without being reset.
        /// </summary>
        private readonly ObservableCollection<GuideLanguageItem> _filteredLanguages;
        private LanguageIdentifier _selectedLanguage;
        private bool _languageCardsAnimated = false;

        // Discovery source fields
        private string _selectedSource = null;
        private Button _selectedSourceButton = null;

        public bool HasActiveOnboarding { get; private set; }

        private Microsoft.UI.Xaml.Controls.Border _selectedBorder = null;

        // Video playback
        private MediaPlayer _mediaPlayer;
        private readonly List<Microsoft.UI.Xaml.Controls.Border> _progressIndicators;

        // Selection changed debounce
        private System.Threading.CancellationTokenSource _selectionChangedCts;
        /// <summary>
        /// Cancelling a CancellationTokenSource signals every token issued from it. A fresh source
        /// is needed for later work, because a cancelled one stays cancelled.
        /// </summary>
        private System.Threading.CancellationTokenSource _autoSelectCts;

        // Full selection instruction tracking
        private bool _fullSelectionInstructionShown = false;
        private Storyboard _activeInstructionStoryboard = null;
        private bool _instructionAnimationCancelled = false;
        private bool _fadingOutSelectedTextContent = false;
        private bool _analysisShownForCurrentExample = false;

        // Capture monitoring
        private DispatcherTimer _captureMonitoringTimer;

        // Wrong key reverts
        private Microsoft.UI.Dispatching.DispatcherQueueTimer _wrongShortcutRevertTimer = null;
        private Microsoft.UI.Dispatching.DispatcherQueueTimer _layoutPollTimer = null;
        private Microsoft.UI.Xaml.Controls.Border _prevWrongKeyBorder = null;
        private Microsoft.UI.Xaml.Controls.Border _prevCorrectKeyBorder = null;

        // Cached image position
        private double _cachedImageX, _cachedImageY, _cachedImageW, _cachedImageH;

        // Presets - instruction typing
        private int _presetInstructionStep = 0;
        private bool _showSubtitleIndicator = false;

        // Presets
        private Windows.Media.Playback.MediaPlayer _presetAudioPlayer;
        private bool _usingFallbackEnglishImages = false;

        private bool _videoHasFinished = false;
        private bool _showCompletionText = false;
        private bool _isVideoPlaying = false;
        private bool _hasStartedPlaying = false;
        private bool _hasResumedVideoOnce = false;
        private int _presetValidationFailureCount = 0;
        /// <summary>
        /// Marked volatile so every read sees the latest write, even when the flag is set and read
        /// on different threads.
        /// </summary>
        private volatile bool _isShowingCapturedTextActionButtons = false;
        private bool _handlingAnalysisWindowShown = false;
        private bool _presetClosedByHotkey = false;
        private bool _showingResumeTip = false;
        private bool _guideTipShowing = false;
        private bool _showSkipPresetStep = false;
        private string _skipOfferedByTrigger = null;
        private string _presetTipBlocksVideoResume = null;
        private const int TipDismissGraceMs = 500;
        private Microsoft.UI.Dispatching.DispatcherQueueTimer _nudgeArrowTimer = null;
        private Microsoft.UI.Dispatching.DispatcherQueueTimer _nudgeDelayTimer = null;
        private Microsoft.UI.Xaml.Controls.FontIcon _nudgeArrowIcon = null;
        private Microsoft.UI.Xaml.Media.TranslateTransform _nudgeArrowTransform = null;
        private Microsoft.UI.Dispatching.DispatcherQueueTimer _wrongAltRevertTimer = null;
        /// <summary>
        /// Nullable, so "no value" stays distinct from 0, which is the Welcome step.
        /// </summary>
        private int? _resumptionStep = null;
        /// <summary>
        /// Null until a time is recorded, which keeps an unset start apart from any real DateTime.
        /// </summary>
        private DateTime? _stepStartTime = null;
        private DateTime? _onboardingOverallStartTime = null;
        private bool _wasDeactivated = false;

        // Drag demos
        private bool _showDragDemo = false;
        private bool _showSelectAreaInstruction;
        private bool _captureDragDemoActive = false;

        // Hover tracking
        private bool _isHoveringVideo = false;
        private string _lastInstructionKey = null;
        private bool _hasUsedPresetShortcut = false;

        /// <summary>
        /// Measured in seconds of playback, as a double so it compares directly with fractional
        /// positions.
        /// </summary>
        private const double SkipAfterPlaybackSeconds = 15.0;

        #endregion

    }
}
