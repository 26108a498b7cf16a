/*
 * Defines the keys for user-facing text as one int-backed enum, and each member carries a
 * Google.Protobuf OriginalNameAttribute with its schema name. One value has three spellings. The
 * integer is what binary protobuf messages carry and what C# code compares. The attribute string
 * is what Google.Protobuf's JSON formatter writes and its parser reads. The C# member name is what
 * ToString and Enum.Parse use. Numbers do not follow declaration order, and several runs in the
 * thousands are declared beside the low-numbered keys they belong with, so changing a number or an
 * attribute string changes what other programs decode.
 */
namespace Messages {

  #region Enums
  /// <summary>
  /// The enum's underlying type is int, so a MessageKey variable can hold a number that no member
  /// names. A cast such as (MessageKey)219 compiles and runs, and Google.Protobuf keeps an
  /// unrecognized number from a binary message as that raw integer instead of failing. For such
  /// values Enum.IsDefined returns false, and a switch over this type needs a default branch to
  /// handle them. default(MessageKey), and a message field that was never set, both read as the
  /// member at 0.
  /// </summary>
  public enum MessageKey {
    /// <summary>
    /// Default
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MESSAGE_IDENTIFIER_UNKNOWN")]
    MessageIdentifierUnknown = 0,
    /// <summary>
    /// Popup onboarding - "Welcome to Syviria"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WELCOME_TO_SYVIRIA")]
    WelcomeToApp = 1,
    /// <summary>
    /// In JSON this value appears as the attribute string "GET_STARTED", ToString() gives
    /// "GetStarted", and the binary form holds 2. Enum.Parse matches only C# member names, so
    /// passing it the attribute string fails; text read from JSON needs the protobuf parser or a
    /// lookup on this attribute. Renaming a C# member changes only source code, but editing an
    /// attribute string or a number changes what other programs see.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("GET_STARTED")]
    GetStarted = 2,
    /// <summary>
    /// Popup onboarding - "I am learning..."
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("I_AM_LEARNING")]
    IAmLearning = 3,
    /// <summary>
    /// Onboarding - "Enter a language to start learning"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SEARCH_LANGUAGES_LABEL_TEXT")]
    SearchLanguagesLabelText = 4,
    /// <summary>
    /// Onboarding - Back
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("BACK_BUTTON_TEXT")]
    BackButtonText = 5,
    /// <summary>
    /// Onboarding - "Analyze selected text"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_SELECTED_TEXT_FEATURE_NAME")]
    AnalyzeSelectedTextFeatureName = 6,
    /// <summary>
    /// Onboarding - "Learn from any text on your computer"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_FROM_ANY_TEXT")]
    LearnFromAnyText = 7,
    /// <summary>
    /// Onboarding - "Select the text below"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SELECT_THE_TEXT_BELOW")]
    SelectTheTextBelow = 8,
    /// <summary>
    /// Onboarding - "Press"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_ANALYZE_SELECTED_TEXT_BEFORE_COMMAND")]
    PressToAnalyzeSelectedTextBeforeCommand = 9,
    /// <summary>
    /// Onboarding - "to analyze the selected text"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_ANALYZE_SELECTED_TEXT_AFTER_COMMAND")]
    PressToAnalyzeSelectedTextAfterCommand = 10,
    /// <summary>
    /// Onboarding - "Press again to close the analysis window" (1st part)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_AGAIN_TO_CLOSE_ANALYSIS_WINDOW_BEFORE_COMMAND")]
    PressAgainToCloseAnalysisWindowBeforeCommand = 11,
    /// <summary>
    /// Onboarding - "Press again to close the analysis window" (2nd part)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_AGAIN_TO_CLOSE_ANALYSIS_WINDOW_AFTER_COMMAND")]
    PressAgainToCloseAnalysisWindowAfterCommand = 12,
    /// <summary>
    /// Onboarding - "Try another example"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TRY_ANOTHER_EXAMPLE")]
    TryAnotherExample = 13,
    /// <summary>
    /// Onboarding - "You can use this feature anywhere!"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("YOU_CAN_USE_THIS_FEATURE_ANYWHERE_MESSAGE")]
    YouCanUseThisFeatureAnywhereMessage = 14,
    /// <summary>
    /// Onboarding - "Analyze captured text"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_CAPTURED_TEXT_FEATURE_NAME")]
    AnalyzeCapturedTextFeatureName = 15,
    /// <summary>
    /// Onboarding - "Learn from anything on your screen"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_FROM_ANYTHING_ON_YOUR_SCREEN")]
    LearnFromAnythingOnYourScreen = 16,
    /// <summary>
    /// Onboarding - "Press"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_ANALYZE_CAPTURED_TEXT_BEFORE_COMMAND")]
    PressToAnalyzeCapturedTextBeforeCommand = 17,
    /// <summary>
    /// Onboarding - "to analyze the captured text"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_ANALYZE_CAPTURED_TEXT_AFTER_COMMAND")]
    PressToAnalyzeCapturedTextAfterCommand = 18,
    /// <summary>
    /// Onboarding - "click and drag to capture the text below"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLICK_AND_DRAG_TO_CAPTURE_TEXT_IN_IMAGE")]
    ClickAndDragToCaptureTextInImage = 19,
    /// <summary>
    /// Onboarding - "Continue"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONTINUE_BUTTON_TEXT")]
    ContinueButtonText = 20,
    /// <summary>
    /// Onboarding - "Presets"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_ONBOARDING_NAME")]
    PresetsOnboardingName = 21,
    /// <summary>
    /// Onboarding - "Create Preset"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CREATE_PRESET")]
    CreatePreset = 22,
    /// <summary>
    /// Onboarding - "Analyze."
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_PRESET_FEATURE_NAME")]
    AnalyzePresetFeatureName = 23,
    /// <summary>
    /// Onboarding - "Please select "
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_SELECTED_PRESET_PREFIX")]
    AnalyzeSelectedPresetPrefix = 24,
    /// <summary>
    /// Onboarding - " and you can use it anywhere"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_SELECTED_PRESET_SUFFIX")]
    AnalyzeSelectedPresetSuffix = 25,
    /// <summary>
    /// Onboarding - "Please select "
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EDIT_SELECTED_PRESET_PREFIX")]
    EditSelectedPresetPrefix = 26,
    /// <summary>
    /// Onboarding - " to edit it."
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EDIT_SELECTED_PRESET_SUFFIX")]
    EditSelectedPresetSuffix = 27,
    /// <summary>
    /// Onboarding - Presets are pre-saved areas of your screen.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_ONBOARDING_SUBTEXT")]
    PresetsOnboardingSubtext = 28,
    /// <summary>
    /// Onboarding - Create Preset (button text)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CREATE_PRESET_BUTTON_TEXT")]
    CreatePresetButtonText = 29,
    /// <summary>
    /// Onboarding - Preset Name
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESET_NAME_LABEL")]
    PresetNameLabel = 30,
    /// <summary>
    /// Onboarding - SAVE
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SAVE_BUTTON_TEXT")]
    SaveButtonText = 31,
    /// <summary>
    /// Onboarding - Default new preset name prefix
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DEFAULT_NEW_PRESET_NAME_PREFIX")]
    DefaultNewPresetNamePrefix = 32,
    /// <summary>
    /// Onboarding - Default new preset name suffix
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DEFAULT_NEW_PRESET_NAME_SUFFIX")]
    DefaultNewPresetNameSuffix = 33,
    /// <summary>
    /// Onboarding - "Select the subtitle area in the video to create a preset and analyze"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SELECT_THE_SUBTITLE_AREA_IN_THE_VIDEO")]
    SelectTheSubtitleAreaInTheVideo = 34,
    /// <summary>
    /// Onboarding - "Click and drag to create a preset for the subtitles below:"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLICK_AND_DRAG_TO_CREATE_A_PRESET_FOR_THE_SUBTITLES")]
    ClickAndDragToCreateAPresetForTheSubtitles = 35,
    /// <summary>
    /// Onboarding - "You can now use this preset anywhere. Press "
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_ANALYZE_PRESET_COMMAND_PREFIX")]
    PressToAnalyzePresetCommandPrefix = 36,
    /// <summary>
    /// Onboarding - "to analyze the preset." (1st part)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_ANALYZE_PRESET_AFTER_COMMAND_PREFIX")]
    PressToAnalyzePresetAfterCommandPrefix = 37,
    /// <summary>
    /// Onboarding - "to analyze the preset.'" (2nd part)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_ANALYZE_PRESET_AFTER_NAME_SUFFIX")]
    PressToAnalyzePresetAfterNameSuffix = 38,
    /// <summary>
    /// Onboarding - " to resume the video" (1st part)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_RESUME_VIDEO_PREFIX")]
    PressToResumeVideoPrefix = 39,
    /// <summary>
    /// Onboarding - " to resume the video" (2nd part)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_RESUME_VIDEO_SUFFIX")]
    PressToResumeVideoSuffix = 40,
    /// <summary>
    /// Onboarding - "Press "
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("VIDEO_PLAYING_PRESS_TO_ANALYZE_PRESET_COMMAND_PREFIX")]
    VideoPlayingPressToAnalyzePresetCommandPrefix = 41,
    /// <summary>
    /// Onboarding - "to analyze the preset again" (1st part)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("VIDEO_PLAYING_PRESS_TO_ANALYZE_PRESET_AFTER_COMMAND_PREFIX")]
    VideoPlayingPressToAnalyzePresetAfterCommandPrefix = 42,
    /// <summary>
    /// Onboarding - "to analyze the preset again" (2nd part)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("VIDEO_PLAYING_PRESS_TO_ANALYZE_PRESET_AFTER_NAME_SUFFIX")]
    VideoPlayingPressToAnalyzePresetAfterNameSuffix = 43,
    /// <summary>
    /// Onboarding - "Press "
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("VIDEO_PAUSED_PRESS_TO_ANALYZE_PRESET_COMMAND_PREFIX")]
    VideoPausedPressToAnalyzePresetCommandPrefix = 4100,
    /// <summary>
    /// Onboarding - " to analyze the preset"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("VIDEO_PAUSED_PRESS_TO_ANALYZE_PRESET_AFTER_COMMAND_SUFFIX")]
    VideoPausedPressToAnalyzePresetAfterCommandSuffix = 4101,
    /// <summary>
    /// Onboarding - "How did you hear about Syviria?"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("HOW_DID_YOU_HEAR_ABOUT_SYVIRIA")]
    HowDidYouHearAboutApp = 44,
    /// <summary>
    /// Onboarding - "Friends & Family"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("FRIENDS_FAMILY_OPTION_TEXT")]
    FriendsFamilyOptionText = 45,
    /// <summary>
    /// Onboarding - "AI"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("AI_OPTION_TEXT")]
    AiOptionText = 46,
    /// <summary>
    /// Onboarding - "Search Engine"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SEARCH_ENGINE_OPTION_TEXT")]
    SearchEngineOptionText = 47,
    /// <summary>
    /// Onboarding - "Website, Article or Blog"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEBSITE_ARTICLE_BLOG_OPTION_TEXT")]
    WebsiteArticleBlogOptionText = 48,
    /// <summary>
    /// Onboarding - "Social Media"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SOCIAL_MEDIA_OPTION_TEXT")]
    SocialMediaOptionText = 49,
    /// <summary>
    /// Onboarding - "Podcast"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PODCAST_OPTION_TEXT")]
    PodcastOptionText = 50,
    /// <summary>
    /// Onboarding - "Other"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("OTHER_OPTION_TEXT")]
    OtherOptionText = 51,
    /// <summary>
    /// Onboarding - "Instagram"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("INSTAGRAM_OPTION_TEXT")]
    InstagramOptionText = 52,
    /// <summary>
    /// Onboarding - "TikTok"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TIKTOK_OPTION_TEXT")]
    TiktokOptionText = 53,
    /// <summary>
    /// Onboarding - "X / Twitter"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("X_TWITTER_OPTION_TEXT")]
    XTwitterOptionText = 54,
    /// <summary>
    /// Onboarding - "Reddit"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("REDDIT_OPTION_TEXT")]
    RedditOptionText = 55,
    /// <summary>
    /// Onboarding - "Facebook"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("FACEBOOK_OPTION_TEXT")]
    FacebookOptionText = 56,
    /// <summary>
    /// Onboarding - "Pinterest"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PINTEREST_OPTION_TEXT")]
    PinterestOptionText = 57,
    /// <summary>
    /// Onboarding - "Other Social Media"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("OTHER_SOCIAL_MEDIA_OPTION_TEXT")]
    OtherSocialMediaOptionText = 58,
    /// <summary>
    /// Onboarding - "Which platform?"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WHICH_SOCIAL_MEDIA_OPTION")]
    WhichSocialMediaOption = 59,
    /// <summary>
    /// Onboarding - Show other options
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_OTHER_OPTIONS")]
    ShowOtherOptions = 60,
    /// <summary>
    /// Onboarding - "Please specify which social media platform"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PLEASE_SPECIFY_SOCIAL_MEDIA_PLATFORM")]
    PleaseSpecifySocialMediaPlatform = 61,
    /// <summary>
    /// Onboarding - "Type here"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TYPE_HERE_LABEL")]
    TypeHereLabel = 62,
    /// <summary>
    /// Onboarding - "You're all set!"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("YOURE_ALL_SET")]
    YoureAllSet = 63,
    /// <summary>
    /// Onboarding - "Features Overview:"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("FEATURES_OVERVIEW")]
    FeaturesOverview = 64,
    /// <summary>
    /// Onboarding - "Start using Syviria!"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("START_USING_SYVIRIA")]
    StartUsingApp = 65,
    /// <summary>
    /// Settings - Features - "Analyze selected text - Press Command + Period while selecting text to analyze text in any language."
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_SELECTED_TEXT_DESCRIPTION")]
    AnalyzeSelectedTextDescription = 66,
    /// <summary>
    /// Settings - Features - "Analyze captured text - Press Command + Period to capture text in images from anywhere on your screen."
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_CAPTURED_TEXT_DESCRIPTION")]
    AnalyzeCapturedTextDescription = 67,
    /// <summary>
    /// Settings - Features - "Presets- Save custom areas to capture text even from fullscreen videos and images."
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_DESCRIPTION")]
    PresetsDescription = 68,
    /// <summary>
    /// Settings - Bottom Navigation - "History"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("HISTORY")]
    History = 69,
    /// <summary>
    /// Settings - Bottom Navigation - "Syviria Guide"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_GUIDE")]
    AppGuide = 70,
    /// <summary>
    /// Settings - Bottom Navigation - "Sign/In/Up"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SIGN_IN_OR_SIGN_UP")]
    SignInOrSignUp = 71,
    /// <summary>
    /// Settings - Bottom Navigation - "Quit"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("QUIT")]
    Quit = 72,
    /// <summary>
    /// Settings - History - "Learning time"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARNING_TIME")]
    LearningTime = 73,
    /// <summary>
    /// Settings - History - "Translations"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TRANSLATIONS")]
    Translations = 74,
    /// <summary>
    /// Settings - History - "Words analyzed"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WORDS_ANALYZED")]
    WordsAnalyzed = 75,
    /// <summary>
    /// Settings - History - "Search"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("HISTORY_SEARCH_LABEL")]
    HistorySearchLabel = 76,
    /// <summary>
    /// Settings - History - "Statistics" (the tab name on the left)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("STATISTICS")]
    Statistics = 77,
    /// <summary>
    /// Settings - History - "Week"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEEK")]
    Week = 78,
    /// <summary>
    /// Settings - History - "Month"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MONTH")]
    Month = 79,
    /// <summary>
    /// Settings - History - "Year"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("YEAR")]
    Year = 80,
    /// <summary>
    /// Settings - History - "All time"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ALL_TIME")]
    AllTime = 81,
    /// <summary>
    /// Settings - History - "Total"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TOTAL")]
    Total = 82,
    /// <summary>
    /// Settings - History - "Cumulative"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CUMULATIVE")]
    Cumulative = 83,
    /// <summary>
    /// Settings - History - "Daily"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DAILY")]
    Daily = 84,
    /// <summary>
    /// Onboarding - "Enable Screenshot Permission"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLE_SCREENSHOT_PERMISSION_BUTTON_TEXT")]
    EnableScreenshotPermissionButtonText = 85,
    /// <summary>
    /// Onboarding - "Thank you for updating your screenshot permission. Restart Syviria if the platform asks again!"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SCREENSHOT_PERMISSION_SUCCESSFULLY_ENABLED")]
    ScreenshotPermissionSuccessfullyEnabled = 86,
    /// <summary>
    /// Onboarding - "loading video"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LOADING_VIDEO")]
    LoadingVideo = 87,
    /// <summary>
    /// Onboarding - "YouTube"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("YOUTUBE_OPTION_TEXT")]
    YoutubeOptionText = 88,
    /// <summary>
    /// Onboarding - "We'd love to know how you heard about us!"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WED_LOVE_TO_KNOW_HOW_YOU_HEARD_ABOUT_US")]
    WedLoveToKnowHowYouHeardAboutUs = 89,
    /// <summary>
    /// Onboarding - "Please specify how you discovered Syviria"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PLEASE_SPECIFY_HOW_YOU_DISCOVERED_SYVIRIA")]
    PleaseSpecifyHowYouDiscoveredApp = 90,
    /// <summary>
    /// Onboarding - "Please select a preset for "
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SELECT_PRESET_BUTTON_TEXT")]
    SelectPresetButtonText = 91,
    /// <summary>
    /// Settings - dropdown - Settings
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SETTINGS_BUTTON_TEXT")]
    SettingsButtonText = 92,
    /// <summary>
    /// Settings - History - "Languages"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("HISTORY_LANGUAGES_LABEL")]
    HistoryLanguagesLabel = 93,
    /// <summary>
    /// Settings - History - learning time chart description
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARNING_TIME_DESCRIPTION")]
    LearningTimeDescription = 94,
    /// <summary>
    /// Settings - History - "Loading analyses"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LOADING_ANALYSES_MESSAGE")]
    LoadingAnalysesMessage = 95,
    /// <summary>
    /// Settings - History - "Select an analysis to view detail"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SELECT_AN_ANALYSIS_TO_VIEW_DETAIL")]
    SelectAnAnalysisToViewDetail = 96,
    /// <summary>
    /// Settings - History - "Words analyzed over time"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("Y_AXIS_WORDS_ANALYZED_LABEL")]
    YAxisWordsAnalyzedLabel = 97,
    /// <summary>
    /// Settings - History - "Learning time over time"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("Y_AXIS_LEARNING_TIME_LABEL")]
    YAxisLearningTimeLabel = 98,
    /// <summary>
    /// Settings - History - "Date"
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("HISTORY_DATE")]
    HistoryDate = 99,
    /// <summary>
    /// Settings - History
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SECONDS_ABBREVIATION_PREFIX")]
    SecondsAbbreviationPrefix = 4200,
    /// <summary>
    /// Goes with SecondsAbbreviationPrefix at 4200 just above. This six-key run covers 4200 to 4205
    /// and is declared between HistoryDate (99) and GeneralSettingsTitle (100). Declaration order
    /// sets no value, and Enum.GetValues returns members sorted by value, so code that walks the
    /// enum meets these six after the 1000-range keys rather than next to the history keys.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SECONDS_ABBREVIATION_SUFFIX")]
    SecondsAbbreviationSuffix = 4201,
    /// <summary>
    /// Minutes take the next even/odd pair, 4202 and 4203, after seconds at 4200 and 4201. Another
    /// unit in this pattern would land on 4206 and 4207. No member uses any number from 4206
    /// through 4299, and the next block starts at 4300.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MINUTES_ABBREVIATION_PREFIX")]
    MinutesAbbreviationPrefix = 4202,
    /// <summary>
    /// On the binary wire 4203 is a two-byte varint. Since 4203 is 32 × 128 + 107, the first byte
    /// is 107 with the continuation bit set (0xEB) and the second is 0x20. Every value in this enum
    /// from 128 through 16383 takes two bytes in this way, and values 0 through 127 take one.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MINUTES_ABBREVIATION_SUFFIX")]
    MinutesAbbreviationSuffix = 4203,
    /// <summary>
    /// Hours take 4204 and 4205 and close the run. The prefix and suffix are separate keys, so code
    /// that uses both halves must name both members, and changing one number leaves its partner
    /// where it was.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("HOURS_ABBREVIATION_PREFIX")]
    HoursAbbreviationPrefix = 4204,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("HOURS_ABBREVIATION_SUFFIX")]
    HoursAbbreviationSuffix = 4205,
    /// <summary>
    /// General Settings 
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("GENERAL_SETTINGS_TITLE")]
    GeneralSettingsTitle = 100,
    /// <summary>
    /// The summary above GeneralSettingsTitle documents only member 100, because an XML doc comment
    /// attaches to the single member that follows it. Members 101 through 105 therefore have no
    /// documentation of their own, even though their numbers continue from 100 without a gap.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("APP_LANGUAGE_SECTION_HEADER")]
    AppLanguageSectionHeader = 101,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CHOOSE_YOUR_PREFERRED_LANGUAGE")]
    ChooseYourPreferredLanguage = 102,
    /// <summary>
    /// MultilingualAnalysisHeader, EnableMultilingualAnalysis and MultilingualAnalysisDescription
    /// take 103 to 105. Other keys with the same stem are far away: MultilingualAnalysisEnabled at
    /// 276, YouveSuccessfullyEnabledMultilingualAnalysis at 343 and
    /// MultilingualAnalysisEnabledPopupMessage at 423. A search by number range will not gather
    /// them all.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTILINGUAL_ANALYSIS_HEADER")]
    MultilingualAnalysisHeader = 103,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLE_MULTILINGUAL_ANALYSIS")]
    EnableMultilingualAnalysis = 104,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTILINGUAL_ANALYSIS_DESCRIPTION")]
    MultilingualAnalysisDescription = 105,
    /// <summary>
    /// Advanced Settings 
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ADVANCED_SETTINGS_TITLE")]
    AdvancedSettingsTitle = 106,
    /// <summary>
    /// LanguageSpecificSettingsHeader and its description take 107 and 108, and
    /// SelectLanguageHintText takes 109. None of these three has extra forms in the plural-category
    /// blocks at 4300 and above.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LANGUAGE_SPECIFIC_SETTINGS_HEADER")]
    LanguageSpecificSettingsHeader = 107,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LANGUAGE_SPECIFIC_SETTINGS_DESCRIPTION")]
    LanguageSpecificSettingsDescription = 108,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SELECT_LANGUAGE_HINT_TEXT")]
    SelectLanguageHintText = 109,
    /// <summary>
    /// PresetManagementHeader, PresetManagementDescription and ManagePresetsButtonLabel take 110 to
    /// 112. The keys under the Management popup summary start much later, at 169, so this label and
    /// those keys are not numbered together.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESET_MANAGEMENT_HEADER")]
    PresetManagementHeader = 110,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESET_MANAGEMENT_DESCRIPTION")]
    PresetManagementDescription = 111,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MANAGE_PRESETS_BUTTON_LABEL")]
    ManagePresetsButtonLabel = 112,
    /// <summary>
    /// Account Settings 
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ACCOUNT_SETTINGS_TITLE")]
    AccountSettingsTitle = 113,
    /// <summary>
    /// AuthenticationHeader at 114 starts the account keys after AccountSettingsTitle at 113. The
    /// account run has no gaps through 122, and 123 already belongs to FeedbackSettingsTitle, so a
    /// new account key must take a number from somewhere else.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("AUTHENTICATION_HEADER")]
    AuthenticationHeader = 114,
    /// <summary>
    /// SignedInMessage (115), NotSignedInMessage (116) and NotSignedInLabel (117) are separate
    /// keys. SignInButtonText is at 159 and SignInOrSignUp at 71, so sign-in wording is spread over
    /// three number ranges.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SIGNED_IN_MESSAGE")]
    SignedInMessage = 115,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NOT_SIGNED_IN_MESSAGE")]
    NotSignedInMessage = 116,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NOT_SIGNED_IN_LABEL")]
    NotSignedInLabel = 117,
    /// <summary>
    /// SignOutButtonText at 118 is the only sign-out key in the low range. The web dropdown has its
    /// own log-out key at 614, and changing either one leaves the other as it is.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SIGN_OUT_BUTTON_TEXT")]
    SignOutButtonText = 118,
    /// <summary>
    /// HistorySectionHeader (119) and ManageHistoryButtonText (120) belong to the account keys.
    /// Other members whose names start with History sit elsewhere: History at 69,
    /// HistorySearchLabel at 76 and HistoryLanguagesLabel at 93.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("HISTORY_SECTION_HEADER")]
    HistorySectionHeader = 119,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MANAGE_HISTORY_BUTTON_TEXT")]
    ManageHistoryButtonText = 120,
    /// <summary>
    /// AnalysesSavedPrefix (121), together with AnalysesSavedSuffix at 122, is the first of the
    /// count families that the plural-category blocks extend. Its extra suffix forms are
    /// AnalysesSavedDualSuffix 4300, AnalysesSavedManySuffix 4301, AnalysesSavedPaucalSuffix 4400
    /// and AnalysesSavedSingularSuffix 4410. All of them share this one prefix.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SAVED_PREFIX")]
    AnalysesSavedPrefix = 121,
    /// <summary>
    /// This family has only suffix forms added. No second prefix member exists for saved analyses,
    /// so every count form pairs with 121.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SAVED_SUFFIX")]
    AnalysesSavedSuffix = 122,
    /// <summary>
    /// Feedback Settings 
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("FEEDBACK_SETTINGS_TITLE")]
    FeedbackSettingsTitle = 123,
    /// <summary>
    /// Feedback keys fill 123 to 130 with no gaps. In order they are a title, a label, a prompt, a
    /// submit button, a success header/body pair at 127/128 and an empty-submission header/body
    /// pair at 129/130.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SEND_FEEDBACK_LABEL")]
    SendFeedbackLabel = 124,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHARE_YOUR_THOUGHTS_ETC")]
    ShareYourThoughtsEtc = 125,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUBMIT_FEEDBACK_BUTTON_TEXT")]
    SubmitFeedbackButtonText = 126,
    /// <summary>
    /// SuccessfulSubmitHeader at 127 is the largest value that fits in a one-byte varint. Its body
    /// at 128 is the first value that needs two bytes.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFUL_SUBMIT_HEADER")]
    SuccessfulSubmitHeader = 127,
    /// <summary>
    /// 128 is encoded as 0x80 0x01: the first byte holds seven zero bits with the continuation bit
    /// set, and the second holds 1 for the next multiple of 128. The header and body of this pair
    /// therefore differ in encoded size by one byte.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFUL_SUBMIT_BODY")]
    SuccessfulSubmitBody = 128,
    /// <summary>
    /// EmptyFeedbackSubmissionHeader and Body (129, 130) follow the success pair as a second
    /// header/body pair. They have no numeric link to the generic DefaultErrorHeader and
    /// DefaultErrorBody at 347/348.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMPTY_FEEDBACK_SUBMISSION_HEADER")]
    EmptyFeedbackSubmissionHeader = 129,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMPTY_FEEDBACK_SUBMISSION_BODY")]
    EmptyFeedbackSubmissionBody = 130,
    /// <summary>
    /// About Settings 
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ABOUT_SETTINGS_TITLE")]
    AboutSettingsTitle = 131,
    /// <summary>
    /// ApplicationInformationLabel at 132 follows AboutSettingsTitle at 131. The about keys run
    /// from 131 to 140, except that the Linux platform key is 1340 and not part of this run.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("APPLICATION_INFORMATION_LABEL")]
    ApplicationInformationLabel = 132,
    /// <summary>
    /// AppForMacOs (133) and AppForWindows (134) are adjacent. Where a C# name here says App, its
    /// attribute string uses a different word, and JSON carries the attribute spelling, not the
    /// member name.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_FOR_MAC_OS")]
    AppForMacOs = 133,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_FOR_WINDOWS")]
    AppForWindows = 134,
    /// <summary>
    /// AppForLinux is 1340, and 135 belongs to VersionNumberPrefix below. Although it is declared
    /// between 134 and 135, Enum.GetValues lists it after the 1000-range values. On the wire it
    /// takes two bytes, 0xBC 0x0A: 1340 is 10 × 128 + 60, and 60 with the continuation bit set is
    /// 0xBC.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_FOR_LINUX")]
    AppForLinux = 1340,
    /// <summary>
    /// VersionNumberPrefix (135) and VersionNumberSuffix (136) are two halves held as separate
    /// keys. They have no dual, many or paucal forms in the 4300s.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("VERSION_NUMBER_PREFIX")]
    VersionNumberPrefix = 135,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("VERSION_NUMBER_SUFFIX")]
    VersionNumberSuffix = 136,
    /// <summary>
    /// ImportantLinksHeader at 137 heads the link labels at 138 to 140. The web footer has its own
    /// privacy, terms and contact keys at 525 to 527, so the desktop and web link keys share no
    /// numbers.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("IMPORTANT_LINKS_HEADER")]
    ImportantLinksHeader = 137,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TERMS_OF_USE_TEXT")]
    TermsOfUseText = 138,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRIVACY_POLICY_TEXT")]
    PrivacyPolicyText = 139,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONTACT_TEXT")]
    ContactText = 140,
    /// <summary>
    /// Features Settings 
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TEXT_TO_SPEECH_ACCENT")]
    TextToSpeechAccent = 141,
    /// <summary>
    /// The Features Settings summary above 141 documents only TextToSpeechAccent. Accent-related
    /// keys are spread from 141 to 155: EnglishAccentMessage at 142 with two region labels at 143
    /// and 144, ArabicAccentMessage at 151, TextToSpeechDialect at 154 and PortugueseAccentMessage
    /// at 155.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENGLISH_ACCENT_MESSAGE")]
    EnglishAccentMessage = 142,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("UNITED_STATES_LABEL")]
    UnitedStatesLabel = 143,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("UNITED_KINGDOM")]
    UnitedKingdom = 144,
    /// <summary>
    /// ShowFuriganaMessage and FuriganaExplainer take 145 and 146, and the toggle key
    /// ShowFuriganaEnabled is at 264. The romanization settings at 4637 to 4648 keep label,
    /// explainer and enabled keys in one block, but furigana's three keys are split over two
    /// ranges.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_FURIGANA_MESSAGE")]
    ShowFuriganaMessage = 145,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("FURIGANA_EXPLAINER")]
    FuriganaExplainer = 146,
    /// <summary>
    /// Script-conversion keys are two label/explainer pairs at 147 to 150, with
    /// traditional-to-simplified first. Their enabled/disabled toggles are 217/218 and 220/221, and
    /// no member uses 219, which lies between those pairs.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONVERT_TRADITIONAL_TO_SIMPLIFIED_LABEL")]
    ConvertTraditionalToSimplifiedLabel = 147,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONVERT_TRADITIONAL_TO_SIMPLIFIED_EXPLAINER")]
    ConvertTraditionalToSimplifiedExplainer = 148,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONVERT_SIMPLIFIED_TO_TRADITIONAL_LABEL")]
    ConvertSimplifiedToTraditionalLabel = 149,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONVERT_SIMPLIFIED_TO_TRADITIONAL_EXPLAINER")]
    ConvertSimplifiedToTraditionalExplainer = 150,
    /// <summary>
    /// ArabicAccentMessage at 151 sits among the feature keys, not next to EnglishAccentMessage at
    /// 142.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ARABIC_ACCENT_MESSAGE")]
    ArabicAccentMessage = 151,
    /// <summary>
    /// AlwaysShowLetterSplitterLabel (152) and LetterSplitterExplainer (153) form one
    /// label/explainer pair. The per-language letter-splitting keys come later, at 223 to 232.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ALWAYS_SHOW_LETTER_SPLITTER_LABEL")]
    AlwaysShowLetterSplitterLabel = 152,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LETTER_SPLITTER_EXPLAINER")]
    LetterSplitterExplainer = 153,
    /// <summary>
    /// TextToSpeechDialect (154) and PortugueseAccentMessage (155) come near the end of the feature
    /// keys. OkMessage at 156 follows, and the Common summary starts at 157.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TEXT_TO_SPEECH_DIALECT")]
    TextToSpeechDialect = 154,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PORTUGUESE_ACCENT_MESSAGE")]
    PortugueseAccentMessage = 155,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("OK_MESSAGE")]
    OkMessage = 156,
    /// <summary>
    /// Common 
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUBMITTING_MESSAGE")]
    SubmittingMessage = 157,
    /// <summary>
    /// Common keys run from 157 to 168 with two exceptions declared among the 160s:
    /// DeleteSelectedPresetsHeaderSingular is 1650 and DeleteSelectedPresetsBodyPluralSuffix is
    /// 1670.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DONE_MESSAGE")]
    DoneMessage = 158,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SIGN_IN_BUTTON_TEXT")]
    SignInButtonText = 159,
    /// <summary>
    /// AutoPausePlay is 160, followed by EnabledText and DisabledText at 161 and 162. These general
    /// enabled/disabled words are separate from feature-specific pairs such as 217/218 and 259/260.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("AUTO_PAUSE_PLAY")]
    AutoPausePlay = 160,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_TEXT")]
    EnabledText = 161,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_TEXT")]
    DisabledText = 162,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_TEXT")]
    DeleteText = 163,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("RENAME_TEXT")]
    RenameText = 164,
    /// <summary>
    /// DeleteSelectedPresetsHeaderSingular is 1650, while its plural is 165 in the low run. Code
    /// that picks singular or plural must name each member, because no arithmetic on 165 gives
    /// 1650. In binary, 1650 is 12 × 128 + 114 and is encoded as 0xF2 0x0C.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_PRESETS_HEADER_SINGULAR")]
    DeleteSelectedPresetsHeaderSingular = 1650,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_PRESETS_HEADER_PLURAL")]
    DeleteSelectedPresetsHeaderPlural = 165,
    /// <summary>
    /// The preset-deletion body family has three keys: BodySingular at 166, BodyPluralPrefix at 167
    /// and BodyPluralSuffix at 1670. Its extra forms are DeleteSelectedPresetsBodyDualSuffix 4304,
    /// ManySuffix 4305 and PaucalSuffix 4402, and all of them are suffixes, as 1670 is.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_PRESETS_BODY_SINGULAR")]
    DeleteSelectedPresetsBodySingular = 166,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_PRESETS_BODY_PLURAL_PREFIX")]
    DeleteSelectedPresetsBodyPluralPrefix = 167,
    /// <summary>
    /// 1670 repeats the digits of 167 with a trailing zero, as 1650 does with 165, and the same
    /// shape appears at 1840, 1850, 1860 and 1870. These are all distinct values, so 167 and 1670
    /// never collide.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_PRESETS_BODY_PLURAL_SUFFIX")]
    DeleteSelectedPresetsBodyPluralSuffix = 1670,
    /// <summary>
    /// CancelText at 168 is the last member before the Management popup summary. The next number,
    /// 169, starts that group, so every number from 157 to 170 is taken.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CANCEL_TEXT")]
    CancelText = 168,
    /// <summary>
    /// Management popup
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("RENAME_PRESET")]
    RenamePreset = 169,
    /// <summary>
    /// EnterNewName at 170 follows RenamePreset at 169. The next declared members jump to 184 and
    /// 185, then 1860 and 1870, and only then return to 171, so declaration order and value order
    /// differ throughout this group.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENTER_NEW_NAME")]
    EnterNewName = 170,
    /// <summary>
    /// The preset-selection count family has four keys: PresetsSelectedSingularPrefix 184,
    /// PluralPrefix 185, SingularSuffix 1860 and PluralSuffix 1870. Its extra forms are
    /// PresetsSelectedDualSuffix 4306, ManySuffix 4307 and PaucalSuffix 4403. Unlike the
    /// deletion-body families, it has both a singular prefix and a singular suffix.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_SELECTED_SINGULAR_PREFIX")]
    PresetsSelectedSingularPrefix = 184,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_SELECTED_PLURAL_PREFIX")]
    PresetsSelectedPluralPrefix = 185,
    /// <summary>
    /// PresetsSelectedSingularSuffix is 1860, while AnalysesSelectedSingularSuffix is 186. The
    /// preset family keeps its prefixes in the low run and its suffixes in the thousands, and the
    /// analyses family does the reverse. A lookup by value must use the exact member, because 186
    /// and 1860 belong to different families.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_SELECTED_SINGULAR_SUFFIX")]
    PresetsSelectedSingularSuffix = 1860,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_SELECTED_PLURAL_SUFFIX")]
    PresetsSelectedPluralSuffix = 1870,
    /// <summary>
    /// TextField (171) and LanguageField (172) resume the low run after the preset-selection keys.
    /// Together with 173 to 175 they fill the numbers between 170 and 176.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TEXT_FIELD")]
    TextField = 171,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LANGUAGE_FIELD")]
    LanguageField = 172,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_BUTTON_TEXT")]
    DeleteSelectedButtonText = 173,
    /// <summary>
    /// SearchHintLabel (174) and ClearHistoryHintLabel (175) are hint labels. HistorySearchLabel at
    /// 76 is a separate member, so two search labels exist with different numbers.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SEARCH_HINT_LABEL")]
    SearchHintLabel = 174,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLEAR_HISTORY_HINT_LABEL")]
    ClearHistoryHintLabel = 175,
    /// <summary>
    /// PastHour through PastYear take 176 to 180. The clear-history keys for the same spans are 13
    /// higher: 176 + 13 = 189 (ClearHistoryPastHour) up to 180 + 13 = 193 (ClearHistoryPastYear).
    /// The all-time span breaks this pattern: ClearHistoryPastAllTime is 194, and the history
    /// filter key AllTime is 81.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PAST_HOUR")]
    PastHour = 176,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PAST_DAY")]
    PastDay = 177,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PAST_WEEK")]
    PastWeek = 178,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PAST_MONTH")]
    PastMonth = 179,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PAST_YEAR")]
    PastYear = 180,
    /// <summary>
    /// DeleteAnalysesHeaderSingular and Plural are 1800 and 1801, declared after PastYear at 180.
    /// Unlike the preset header pair at 1650/165, both halves here are in the thousands and
    /// consecutive.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_ANALYSES_HEADER_SINGULAR")]
    DeleteAnalysesHeaderSingular = 1800,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_ANALYSES_HEADER_PLURAL")]
    DeleteAnalysesHeaderPlural = 1801,
    /// <summary>
    /// The analyses-deletion body family is BodySingular 181, BodyPluralPrefix 182 and
    /// BodyPluralSuffix 183. Its extra forms are DeleteSelectedAnalysesBodyDualSuffix 4308,
    /// ManySuffix 4309 and PaucalSuffix 4404.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_ANALYSES_BODY_SINGULAR")]
    DeleteSelectedAnalysesBodySingular = 181,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_ANALYSES_BODY_PLURAL_PREFIX")]
    DeleteSelectedAnalysesBodyPluralPrefix = 182,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_ANALYSES_BODY_PLURAL_SUFFIX")]
    DeleteSelectedAnalysesBodyPluralSuffix = 183,
    /// <summary>
    /// AnalysesSelectedSingularPrefix is 1840 and PluralPrefix is 1850, while the two suffixes
    /// below are 186 and 187. This family's extra forms are AnalysesSelectedDualSuffix 4310,
    /// ManySuffix 4311 and PaucalSuffix 4405.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SELECTED_SINGULAR_PREFIX")]
    AnalysesSelectedSingularPrefix = 1840,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SELECTED_PLURAL_PREFIX")]
    AnalysesSelectedPluralPrefix = 1850,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SELECTED_SINGULAR_SUFFIX")]
    AnalysesSelectedSingularSuffix = 186,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SELECTED_PLURAL_SUFFIX")]
    AnalysesSelectedPluralSuffix = 187,
    /// <summary>
    /// ClearHistoryConfirmationHeader at 188 comes before the span keys at 189 to 194 and
    /// ClearButtonText at 195. The span keys sit 13 above PastHour through PastYear.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLEAR_HISTORY_CONFIRMATION_HEADER")]
    ClearHistoryConfirmationHeader = 188,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLEAR_HISTORY_PAST_HOUR")]
    ClearHistoryPastHour = 189,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLEAR_HISTORY_PAST_DAY")]
    ClearHistoryPastDay = 190,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLEAR_HISTORY_PAST_WEEK")]
    ClearHistoryPastWeek = 191,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLEAR_HISTORY_PAST_MONTH")]
    ClearHistoryPastMonth = 192,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLEAR_HISTORY_PAST_YEAR")]
    ClearHistoryPastYear = 193,
    /// <summary>
    /// ClearHistoryPastAllTime at 194 has no Past counterpart in 176 to 180. The closest match by
    /// name is the history filter key AllTime at 81.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLEAR_HISTORY_PAST_ALL_TIME")]
    ClearHistoryPastAllTime = 194,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLEAR_BUTTON_TEXT")]
    ClearButtonText = 195,
    /// <summary>
    /// NoResultsFoundForQueryPrefix (196) and Suffix (197) are the two halves named for a query.
    /// The result-count keys at 207 to 209 are a separate family.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_RESULTS_FOUND_FOR_QUERY_PREFIX")]
    NoResultsFoundForQueryPrefix = 196,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_RESULTS_FOUND_FOR_QUERY_SUFFIX")]
    NoResultsFoundForQuerySuffix = 197,
    /// <summary>
    /// SelectPresetsToManage is 205, and no member uses 198 through 204. A binary message carrying
    /// one of those numbers parses into a MessageKey that holds the raw number, Enum.IsDefined
    /// reports false for it, and JSON output writes the number instead of a name.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SELECT_PRESETS_TO_MANAGE")]
    SelectPresetsToManage = 205,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_MESSAGE")]
    PerfectPresetsMessage = 206,
    /// <summary>
    /// OneResultFound (207) is named for a single result and has no prefix/suffix split. The
    /// multiple-result keys are 208/209, and their extra forms are MultipleResultsFoundDualSuffix
    /// 4312, ManySuffix 4313 and PaucalSuffix 4406.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONE_RESULT_FOUND")]
    OneResultFound = 207,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_RESULTS_FOUND_PREFIX")]
    MultipleResultsFoundPrefix = 208,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_RESULTS_FOUND_SUFFIX")]
    MultipleResultsFoundSuffix = 209,
    /// <summary>
    /// OnePresetSelected (210) and MultiplePresetsSelectedPrefix/Suffix (211/212) form a second
    /// preset-count family beside PresetsSelected (184, 185, 1860, 1870). Each family has its own
    /// extra forms, 4314/4315/4407 here and 4306/4307/4403 there, so editing one family leaves the
    /// other unchanged.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONE_PRESET_SELECTED")]
    OnePresetSelected = 210,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_PRESETS_SELECTED_PREFIX")]
    MultiplePresetsSelectedPrefix = 211,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_PRESETS_SELECTED_SUFFIX")]
    MultiplePresetsSelectedSuffix = 212,
    /// <summary>
    /// DeletePresetPrefix (213) and Suffix (214) are two halves, and DeletePresetConfirmation at
    /// 215 closes the management keys before the analysis-results group starts at 216.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_PRESET_PREFIX")]
    DeletePresetPrefix = 213,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_PRESET_SUFFIX")]
    DeletePresetSuffix = 214,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_PRESET_CONFIRMATION")]
    DeletePresetConfirmation = 215,
    /// <summary>
    /// Analysis results and language change
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("COPY_ANALYSIS")]
    CopyAnalysis = 216,
    /// <summary>
    /// The script-conversion toggles are 217, 218, 220 and 221, with no member at 219. Each
    /// enabled/disabled pair matches a label/explainer pair at 147 to 150.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TRADITIONAL_TO_SIMPLIFIED_ENABLED")]
    TraditionalToSimplifiedEnabled = 217,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TRADITIONAL_TO_SIMPLIFIED_DISABLED")]
    TraditionalToSimplifiedDisabled = 218,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SIMPLIFIED_TO_TRADITIONAL_ENABLED")]
    SimplifiedToTraditionalEnabled = 220,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SIMPLIFIED_TO_TRADITIONAL_DISABLED")]
    SimplifiedToTraditionalDisabled = 221,
    /// <summary>
    /// The letter-splitting keys for ten languages form one block from 223 to 232, and no member
    /// uses 222. CopyButtonText takes 233, so a new language would need a number outside this
    /// block.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_ARABIC_LETTERS")]
    SplitArabicLetters = 223,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_PERSIAN_LETTERS")]
    SplitPersianLetters = 224,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_URDU_LETTERS")]
    SplitUrduLetters = 225,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_SINDHI_LETTERS")]
    SplitSindhiLetters = 226,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_PASHTO_LETTERS")]
    SplitPashtoLetters = 227,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_UYGHUR_LETTERS")]
    SplitUyghurLetters = 228,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_BALOCHI_LETTERS")]
    SplitBalochiLetters = 229,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_KASHMIRI_LETTERS")]
    SplitKashmiriLetters = 230,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_SARAIKI_LETTERS")]
    SplitSaraikiLetters = 231,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SPLIT_KURDISH_LETTERS")]
    SplitKurdishLetters = 232,
    /// <summary>
    /// CopyButtonText (233) and CopiedText (234) form a before/after pair. CopyAnalysis at 216 and
    /// CopyInputText at 257 are separate copy keys.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("COPY_BUTTON_TEXT")]
    CopyButtonText = 233,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("COPIED_TEXT")]
    CopiedText = 234,
    /// <summary>
    /// MoreDropdown (235) and ManageDropdown (236) are menu labels. SelectedLanguages (237) and
    /// ResponseLanguages (265) are two language-list keys with unrelated numbers.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MORE_DROPDOWN")]
    MoreDropdown = 235,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MANAGE_DROPDOWN")]
    ManageDropdown = 236,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SELECTED_LANGUAGES")]
    SelectedLanguages = 237,
    /// <summary>
    /// The three bottom-message keys take 238 to 240. Their WindowsOrLinux variants are 413, 414
    /// and 415, each 175 higher.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_SELECTED_TEXT_BOTTOM_MESSAGE")]
    AnalyzeSelectedTextBottomMessage = 238,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_CAPTURED_TEXT_BOTTOM_MESSAGE")]
    AnalyzeCapturedTextBottomMessage = 239,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_PRESET_BOTTOM_MESSAGE")]
    AnalyzePresetBottomMessage = 240,
    /// <summary>
    /// The two permission groups have the same shape: EnableScreenshotPermission 241,
    /// ScreenshotPermissionRequired 242 and ScreenshotPermissionExplanationHeader 243, then the
    /// accessibility trio at 244 to 246. Related keys sit elsewhere:
    /// EnableScreenshotPermissionButtonText at 85, ScreenshotPermissionSuccessfullyEnabled at 86
    /// and the accessibility success pair at 334/335.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLE_SCREENSHOT_PERMISSION")]
    EnableScreenshotPermission = 241,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SCREENSHOT_PERMISSION_REQUIRED")]
    ScreenshotPermissionRequired = 242,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SCREENSHOT_PERMISSION_EXPLANATION_HEADER")]
    ScreenshotPermissionExplanationHeader = 243,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLE_ACCESSIBILITY_PERMISSION")]
    EnableAccessibilityPermission = 244,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ACCESSIBILITY_PERMISSION_REQUIRED")]
    AccessibilityPermissionRequired = 245,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ACCESSIBILITY_PERMISSION_EXPLANATION_HEADER")]
    AccessibilityPermissionExplanationHeader = 246,
    /// <summary>
    /// Perfect-preset setup keys fill 247 to 256. SuccessfullyEnabledPerfectPresetsMarkdown at 256
    /// has a WindowsOrLinux variant at 417, and the per-browser success keys are at 403 to 409.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLE_PERFECT_PRESETS")]
    EnablePerfectPresets = 247,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONE_MORE_STEP_PERFECT_PRESETS")]
    OneMoreStepPerfectPresets = 248,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MORE_INFO_ON_PERFECT_PRESETS")]
    MoreInfoOnPerfectPresets = 249,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MORE_INFO_TITLE")]
    MoreInfoTitle = 250,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MORE_INFO_MARKDOWN")]
    MoreInfoMarkdown = 251,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONTINUE_WITH_NORMAL_PRESET")]
    ContinueWithNormalPreset = 252,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONTINUE_WITH_GUIDE")]
    ContinueWithGuide = 253,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_CURRENT_SUBTITLES")]
    AnalyzeCurrentSubtitles = 254,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS")]
    SuccessfullyEnabledPerfectPresets = 255,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS_MARKDOWN")]
    SuccessfullyEnabledPerfectPresetsMarkdown = 256,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("COPY_INPUT_TEXT")]
    CopyInputText = 257,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TEXT_TO_SPEECH_ITEM_TEXT")]
    TextToSpeechItemText = 258,
    /// <summary>
    /// UsePerfectPresetsEnabled (259) and UsePerfectPresetsDisabled (260) form a toggle pair. No
    /// member uses 261, and StopSpeech follows at 262.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("USE_PERFECT_PRESETS_ENABLED")]
    UsePerfectPresetsEnabled = 259,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("USE_PERFECT_PRESETS_DISABLED")]
    UsePerfectPresetsDisabled = 260,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("STOP_SPEECH")]
    StopSpeech = 262,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MENU_TEXT")]
    MenuText = 263,
    /// <summary>
    /// ShowFuriganaEnabled at 264 is the toggle key for the furigana label and explainer at 145 and
    /// 146. ResponseLanguages at 265 is the last key before the error-dialog group that starts at
    /// 266.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_FURIGANA_ENABLED")]
    ShowFuriganaEnabled = 264,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("RESPONSE_LANGUAGES")]
    ResponseLanguages = 265,
    /// <summary>
    /// Screenshot and analysis error dialogs
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_TEXT_WAS_SELECTED_HEADER")]
    NoTextWasSelectedHeader = 266,
    /// <summary>
    /// Error dialogs are header/body pairs at consecutive numbers: NoTextWasSelected 266/267,
    /// PresetAreaNotVisible 268/269 and NoPresetSelected 270/271. NoTextWasSelectedBody has a
    /// WindowsOrLinux variant at 416, but its header has none.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_TEXT_WAS_SELECTED_BODY")]
    NoTextWasSelectedBody = 267,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESET_AREA_NOT_VISIBLE_HEADER")]
    PresetAreaNotVisibleHeader = 268,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESET_AREA_NOT_VISIBLE_BODY")]
    PresetAreaNotVisibleBody = 269,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_PRESET_SELECTED_HEADER")]
    NoPresetSelectedHeader = 270,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_PRESET_SELECTED_BODY")]
    NoPresetSelectedBody = 271,
    /// <summary>
    /// SelectedPresetPrefix (272) and Suffix (273) are two halves at consecutive numbers, and
    /// UpdatedPresetPrefix and Suffix at 278/279 follow the same prefix-then-suffix order.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SELECTED_PRESET_PREFIX")]
    SelectedPresetPrefix = 272,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SELECTED_PRESET_SUFFIX")]
    SelectedPresetSuffix = 273,
    /// <summary>
    /// PerfectPresetsDisabledForThisVideoSite (274) comes before EnabledForThisVideoSite (275),
    /// which reverses the enabled-first order of pairs such as 259/260. Code must pick the member
    /// by name and not assume the lower number means enabled.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_DISABLED_FOR_THIS_VIDEO_SITE")]
    PerfectPresetsDisabledForThisVideoSite = 274,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_ENABLED_FOR_THIS_VIDEO_SITE")]
    PerfectPresetsEnabledForThisVideoSite = 275,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTILINGUAL_ANALYSIS_ENABLED")]
    MultilingualAnalysisEnabled = 276,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("FINISH_ENABLING_PERFECT_PRESETS")]
    FinishEnablingPerfectPresets = 277,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("UPDATED_PRESET_PREFIX")]
    UpdatedPresetPrefix = 278,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("UPDATED_PRESET_SUFFIX")]
    UpdatedPresetSuffix = 279,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EDIT_PRESET_WINDOW_TITLE")]
    EditPresetWindowTitle = 280,
    /// <summary>
    /// AddSecondArea (281) and RemoveSecondArea (282) form an add/remove pair among the preset
    /// editor keys that start at EditPresetWindowTitle (280).
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ADD_SECOND_AREA")]
    AddSecondArea = 281,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("REMOVE_SECOND_AREA")]
    RemoveSecondArea = 282,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NAME_FIELD")]
    NameField = 283,
    /// <summary>
    /// AllLanguagesFilter (284) and AllLanguagesText (285) are separate keys, even though their
    /// names differ only at the end.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ALL_LANGUAGES_FILTER")]
    AllLanguagesFilter = 284,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ALL_LANGUAGES_TEXT")]
    AllLanguagesText = 285,
    /// <summary>
    /// NumberOfWordsPrefix (286) and Suffix (287) are the second count family that the
    /// plural-category blocks extend: NumberOfWordsDualSuffix 4302, ManySuffix 4303, PaucalSuffix
    /// 4401 and SingularSuffix 4411. Only this family and the saved-analyses family at 121/122 have
    /// a SingularSuffix form.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NUMBER_OF_WORDS_PREFIX")]
    NumberOfWordsPrefix = 286,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NUMBER_OF_WORDS_SUFFIX")]
    NumberOfWordsSuffix = 287,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DEFAULT_TEXT_TO_SPEECH_ERROR_MARKDOWN")]
    DefaultTextToSpeechErrorMarkdown = 288,
    /// <summary>
    /// ChangeLanguagesWithArrowsHint (289) and the FirstCopyButtonUse prefix/suffix (290/291) come
    /// before the analysis-error keys.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CHANGE_LANGUAGES_WITH_ARROWS_HINT")]
    ChangeLanguagesWithArrowsHint = 289,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("FIRST_COPY_BUTTON_USE_PREFIX")]
    FirstCopyButtonUsePrefix = 290,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("FIRST_COPY_BUTTON_USE_SUFFIX")]
    FirstCopyButtonUseSuffix = 291,
    /// <summary>
    /// AnalysisErrorHeader (292) has two body keys: a general one at 293 and one named for internet
    /// errors at 294. InternetNotConnectedHeader and Body at 340/341 are a separate pair.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSIS_ERROR_HEADER")]
    AnalysisErrorHeader = 292,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSIS_ERROR_MARKDOWN_BODY")]
    AnalysisErrorMarkdownBody = 293,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSIS_INTERNET_ERROR_MARKDOWN_BODY")]
    AnalysisInternetErrorMarkdownBody = 294,
    /// <summary>
    /// Messages for resume banner
    /// Enabled
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_NETFLIX")]
    EnabledPerfectPresetForNetflix = 295,
    /// <summary>
    /// Disabled
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_NETFLIX")]
    DisabledPerfectPresetForNetflix = 296,
    /// <summary>
    /// Supports only
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_NETFLIX")]
    PerfectPresetsSupportsNetflix = 297,
    /// <summary>
    /// The streaming-service keys come in triples of enabled, disabled and supports, starting at
    /// 295. For the service at position n, counting from 0, enabled is 295 + 3n, disabled is 296 +
    /// 3n and supports is 297 + 3n. This triple is n = 1, giving 298, 299 and 300. The run ends
    /// with the default triple at n = 11: 295 + 33 = 328, then 329 and 330.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_DISNEY_PLUS")]
    EnabledPerfectPresetForDisneyPlus = 298,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_DISNEY_PLUS")]
    DisabledPerfectPresetForDisneyPlus = 299,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_DISNEY_PLUS")]
    PerfectPresetsSupportsDisneyPlus = 300,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_YOUTUBE")]
    EnabledPerfectPresetForYoutube = 301,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_YOUTUBE")]
    DisabledPerfectPresetForYoutube = 302,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_YOUTUBE")]
    PerfectPresetsSupportsYoutube = 303,
    /// <summary>
    /// This is position 3 in the service triples: 295 + 9 = 304 enabled, 305 disabled and 306
    /// supports. Every number from 295 to 330 is taken, so inserting a service between existing
    /// ones would break the 3n spacing.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_HBO_MAX")]
    EnabledPerfectPresetForHboMax = 304,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_HBO_MAX")]
    DisabledPerfectPresetForHboMax = 305,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_HBO_MAX")]
    PerfectPresetsSupportsHboMax = 306,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_HULU")]
    EnabledPerfectPresetForHulu = 307,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_HULU")]
    DisabledPerfectPresetForHulu = 308,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_HULU")]
    PerfectPresetsSupportsHulu = 309,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_PRIME_VIDEO")]
    EnabledPerfectPresetForPrimeVideo = 310,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_PRIME_VIDEO")]
    DisabledPerfectPresetForPrimeVideo = 311,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_PRIME_VIDEO")]
    PerfectPresetsSupportsPrimeVideo = 312,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_APPLE_TV")]
    EnabledPerfectPresetForAppleTv = 313,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_APPLE_TV")]
    DisabledPerfectPresetForAppleTv = 314,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_APPLE_TV")]
    PerfectPresetsSupportsAppleTv = 315,
    /// <summary>
    /// This is position 7: 295 + 21 = 316, followed by 317 and 318. The summaries above 295 to 297
    /// document only those three members, so the numeric pattern, not a comment, shows the role of
    /// each member in later triples.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_MGM_PLUS")]
    EnabledPerfectPresetForMgmPlus = 316,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_MGM_PLUS")]
    DisabledPerfectPresetForMgmPlus = 317,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_MGM_PLUS")]
    PerfectPresetsSupportsMgmPlus = 318,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_PEACOCK")]
    EnabledPerfectPresetForPeacock = 319,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_PEACOCK")]
    DisabledPerfectPresetForPeacock = 320,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_PEACOCK")]
    PerfectPresetsSupportsPeacock = 321,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_PARAMOUNT_PLUS")]
    EnabledPerfectPresetForParamountPlus = 322,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_PARAMOUNT_PLUS")]
    DisabledPerfectPresetForParamountPlus = 323,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_PARAMOUNT_PLUS")]
    PerfectPresetsSupportsParamountPlus = 324,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_FOR_VIMEO")]
    EnabledPerfectPresetForVimeo = 325,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_FOR_VIMEO")]
    DisabledPerfectPresetForVimeo = 326,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_VIMEO")]
    PerfectPresetsSupportsVimeo = 327,
    /// <summary>
    /// The default triple at 328 to 330 closes the service run. Member 331 starts the onboarding
    /// and settings keys, so a new triple cannot follow this one without leaving the 300s.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ENABLED_PERFECT_PRESET_DEFAULT")]
    EnabledPerfectPresetDefault = 328,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DISABLED_PERFECT_PRESET_DEFAULT")]
    DisabledPerfectPresetDefault = 329,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESETS_SUPPORTS_DEFAULT")]
    PerfectPresetsSupportsDefault = 330,
    /// <summary>
    /// Onboarding and Settings
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESET_INSTRUCTION")]
    PerfectPresetInstruction = 331,
    /// <summary>
    /// PerfectPresetDescription is 332. The member declared next is 3320, which repeats the digits
    /// with a trailing zero but is a distinct value. On the wire 3320 takes two bytes: 3320 is 25 ×
    /// 128 + 120, encoded as 0xF8 0x19.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESET_DESCRIPTION")]
    PerfectPresetDescription = 332,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESET_YOUTUBE_DESCRIPTION")]
    PerfectPresetYoutubeDescription = 3320,
    /// <summary>
    /// TryWithAnExample at 333 resumes the low run after 3320. TryAnotherExample at 13 is a
    /// different key with a similar name.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TRY_WITH_AN_EXAMPLE")]
    TryWithAnExample = 333,
    /// <summary>
    /// AccessibilityPermission
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_ACCESSIBILITY_HEADER")]
    SuccessfullyEnabledAccessibilityHeader = 334,
    /// <summary>
    /// SuccessfullyEnabledAccessibilityHeader (334) and Body (335) go with the accessibility
    /// permission keys at 244 to 246 by name, but not by number.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_ACCESSIBILITY_BODY")]
    SuccessfullyEnabledAccessibilityBody = 335,
    /// <summary>
    /// Overview Settings
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_COMMAND_PERIOD_TO_ANALYZE_THE_PRESET")]
    PressCommandPeriodToAnalyzeThePreset = 336,
    /// <summary>
    /// YouCanUsePresetsAnywhere (337) follows PressCommandPeriodToAnalyzeThePreset (336). The
    /// WindowsOrLinux counterpart of 336 is PressAltPeriodToAnalyzeThePresetOrLinux at 419.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("YOU_CAN_USE_PRESETS_ANYWHERE")]
    YouCanUsePresetsAnywhere = 337,
    /// <summary>
    /// History
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_ANALYSES_FOUND")]
    NoAnalysesFound = 338,
    /// <summary>
    /// NoSubtitlesDetected (339) is one below InternetNotConnectedHeader (340), and its body is
    /// 3400, not 340. Code must not assume a header's body is the next number: 339 + 1 is the
    /// internet header, not this body.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_SUBTITLES_DETECTED")]
    NoSubtitlesDetected = 339,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_SUBTITLES_DETECTED_BODY")]
    NoSubtitlesDetectedBody = 3400,
    /// <summary>
    /// InternetNotConnectedHeader (340) and Body (341) are the general connection pair.
    /// AnalysisInternetErrorMarkdownBody at 294 is a separate internet-error body that goes with
    /// AnalysisErrorHeader at 292.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("INTERNET_NOT_CONNECTED_HEADER")]
    InternetNotConnectedHeader = 340,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("INTERNET_NOT_CONNECTED_BODY")]
    InternetNotConnectedBody = 341,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_TEXT_DETECTED")]
    NoTextDetected = 342,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("YOUVE_SUCCESSFULLY_ENABLED_MULTILINGUAL_ANALYSIS")]
    YouveSuccessfullyEnabledMultilingualAnalysis = 343,
    /// <summary>
    /// NoExistingPresetsHeader (344) and Body (345) are consecutive. AboutApp takes 346, and the
    /// generic DefaultErrorHeader and Body follow at 347/348.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_EXISTING_PRESETS_HEADER")]
    NoExistingPresetsHeader = 344,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_EXISTING_PRESETS_BODY")]
    NoExistingPresetsBody = 345,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ABOUT_SYVIRIA")]
    AboutApp = 346,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DEFAULT_ERROR_HEADER")]
    DefaultErrorHeader = 347,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DEFAULT_ERROR_BODY")]
    DefaultErrorBody = 348,
    /// <summary>
    /// PresetDisplayMismatchHeader (349) and Body (350) come before the ContinueWithSelectedPreset
    /// keys: a Default form at 351 next to a Prefix/Suffix pair at 352/353.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESET_DISPLAY_MISMATCH_HEADER")]
    PresetDisplayMismatchHeader = 349,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESET_DISPLAY_MISMATCH_BODY")]
    PresetDisplayMismatchBody = 350,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONTINUE_WITH_SELECTED_PRESET_DEFAULT")]
    ContinueWithSelectedPresetDefault = 351,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONTINUE_WITH_SELECTED_PRESET_PREFIX")]
    ContinueWithSelectedPresetPrefix = 352,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONTINUE_WITH_SELECTED_PRESET_SUFFIX")]
    ContinueWithSelectedPresetSuffix = 353,
    /// <summary>
    /// The Learn...WithApp keys run from 354 to 397, one per language: 44 keys with no gaps,
    /// followed by TryAgain at 398. The web language CTA keys at 4614 to 4633 cover a smaller set
    /// in a different order, so the two lists cannot be matched by adding an offset.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_ENGLISH_WITH_SYVIRIA")]
    LearnEnglishWithApp = 354,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_SPANISH_WITH_SYVIRIA")]
    LearnSpanishWithApp = 355,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_FRENCH_WITH_SYVIRIA")]
    LearnFrenchWithApp = 356,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_GERMAN_WITH_SYVIRIA")]
    LearnGermanWithApp = 357,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_ITALIAN_WITH_SYVIRIA")]
    LearnItalianWithApp = 358,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_JAPANESE_WITH_SYVIRIA")]
    LearnJapaneseWithApp = 359,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_CHINESE_WITH_SYVIRIA")]
    LearnChineseWithApp = 360,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_KOREAN_WITH_SYVIRIA")]
    LearnKoreanWithApp = 361,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_PORTUGUESE_WITH_SYVIRIA")]
    LearnPortugueseWithApp = 362,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_HINDI_WITH_SYVIRIA")]
    LearnHindiWithApp = 363,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_ARABIC_WITH_SYVIRIA")]
    LearnArabicWithApp = 364,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_DUTCH_WITH_SYVIRIA")]
    LearnDutchWithApp = 365,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_SWEDISH_WITH_SYVIRIA")]
    LearnSwedishWithApp = 366,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_NORWEGIAN_WITH_SYVIRIA")]
    LearnNorwegianWithApp = 367,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_RUSSIAN_WITH_SYVIRIA")]
    LearnRussianWithApp = 368,
    /// <summary>
    /// LearnCantoneseWithApp at 369 sits between the Russian key (368) and the Punjabi key (370).
    /// The run is not in alphabetical order, so code that needs the keys sorted by language name
    /// has to sort them itself.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_CANTONESE_WITH_SYVIRIA")]
    LearnCantoneseWithApp = 369,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_PUNJABI_WITH_SYVIRIA")]
    LearnPunjabiWithApp = 370,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_THAI_WITH_SYVIRIA")]
    LearnThaiWithApp = 371,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_VIETNAMESE_WITH_SYVIRIA")]
    LearnVietnameseWithApp = 372,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_INDONESIAN_WITH_SYVIRIA")]
    LearnIndonesianWithApp = 373,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_MALAY_WITH_SYVIRIA")]
    LearnMalayWithApp = 374,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_TURKISH_WITH_SYVIRIA")]
    LearnTurkishWithApp = 375,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_URDU_WITH_SYVIRIA")]
    LearnUrduWithApp = 376,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_MARATHI_WITH_SYVIRIA")]
    LearnMarathiWithApp = 377,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_SWAHILI_WITH_SYVIRIA")]
    LearnSwahiliWithApp = 378,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_AKAN_WITH_SYVIRIA")]
    LearnAkanWithApp = 379,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_PERSIAN_WITH_SYVIRIA")]
    LearnPersianWithApp = 380,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_POLISH_WITH_SYVIRIA")]
    LearnPolishWithApp = 381,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_FILIPINO_WITH_SYVIRIA")]
    LearnFilipinoWithApp = 382,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_FINNISH_WITH_SYVIRIA")]
    LearnFinnishWithApp = 383,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_HUNGARIAN_WITH_SYVIRIA")]
    LearnHungarianWithApp = 384,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_CZECH_WITH_SYVIRIA")]
    LearnCzechWithApp = 385,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_DANISH_WITH_SYVIRIA")]
    LearnDanishWithApp = 386,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_GREEK_WITH_SYVIRIA")]
    LearnGreekWithApp = 387,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_UKRAINIAN_WITH_SYVIRIA")]
    LearnUkrainianWithApp = 388,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_ROMANIAN_WITH_SYVIRIA")]
    LearnRomanianWithApp = 389,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_BULGARIAN_WITH_SYVIRIA")]
    LearnBulgarianWithApp = 390,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_SERBIAN_WITH_SYVIRIA")]
    LearnSerbianWithApp = 391,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_HEBREW_WITH_SYVIRIA")]
    LearnHebrewWithApp = 392,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_UZBEK_WITH_SYVIRIA")]
    LearnUzbekWithApp = 393,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_CROATION_WITH_SYVIRIA")]
    LearnCroatianWithApp = 394,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_YORUBA_WITH_SYVIRIA")]
    LearnYorubaWithApp = 395,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_AMHARIC_WITH_SYVIRIA")]
    LearnAmharicWithApp = 396,
    /// <summary>
    /// LearnZuluWithApp at 397 ends the language run: 354 + 43 = 397, which accounts for all 44
    /// keys.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LEARN_ZULU_WITH_SYVIRIA")]
    LearnZuluWithApp = 397,
    /// <summary>
    /// TryAgain (398), NoCaptionsDetectedHeaderYoutube (399) with its body at 400, and Analyses at
    /// 401 close this block. Analyses is a plain noun key, separate from WordsAnalyzed (75) and
    /// WebSettingsAnalyses (594).
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("TRY_AGAIN")]
    TryAgain = 398,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_CAPTIONS_DETECTED_HEADER_YOUTUBE")]
    NoCaptionsDetectedHeaderYoutube = 399,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_CAPTIONS_DETECTED_YOUTUBE_BODY")]
    NoCaptionsDetectedYoutubeBody = 400,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES")]
    Analyses = 401,
    /// <summary>
    /// Settings
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("LOADING_MORE")]
    LoadingMore = 402,
    /// <summary>
    /// The per-browser success keys are seven consecutive values from 403 to 409, after LoadingMore
    /// at 402. Each one is a whole key, not a prefix or suffix, and
    /// SuccessfullyEnabledPerfectPresets at 255 is the general key with the same stem.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS_FOR_CHROME")]
    SuccessfullyEnabledPerfectPresetsForChrome = 403,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS_FOR_SAFARI")]
    SuccessfullyEnabledPerfectPresetsForSafari = 404,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS_FOR_EDGE")]
    SuccessfullyEnabledPerfectPresetsForEdge = 405,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS_FOR_FIREFOX")]
    SuccessfullyEnabledPerfectPresetsForFirefox = 406,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS_FOR_BRAVE")]
    SuccessfullyEnabledPerfectPresetsForBrave = 407,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS_FOR_VIVALDI")]
    SuccessfullyEnabledPerfectPresetsForVivaldi = 408,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS_FOR_OPERA")]
    SuccessfullyEnabledPerfectPresetsForOpera = 409,
    /// <summary>
    /// UseNormalPreset (410) and UsePerfectPresets (411) are named for the two preset choices.
    /// AnalyzeCurrentSubtilesFollowUp at 412 has a WindowsOrLinux counterpart at 420.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("USE_NORMAL_PRESET")]
    UseNormalPreset = 410,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("USE_PERFECT_PRESETS")]
    UsePerfectPresets = 411,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_CURRENT_SUBTILES_FOLLOW_UP")]
    AnalyzeCurrentSubtilesFollowUp = 412,
    /// <summary>
    /// Each WindowsOrLinux variant from 413 to 420 matches an earlier key: 238, 239, 240, 267, 256,
    /// 331, 336 and 412, in that order. The offsets differ (413 − 238 = 175, 416 − 267 = 149, 420 −
    /// 412 = 8), so a variant must be chosen by member name, not by adding a constant.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_SELECTED_TEXT_BOTTOM_MESSAGE_WINDOWS_OR_LINUX")]
    AnalyzeSelectedTextBottomMessageWindowsOrLinux = 413,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_CAPTURED_TEXT_BOTTOM_MESSAGE_WINDOWS_OR_LINUX")]
    AnalyzeCapturedTextBottomMessageWindowsOrLinux = 414,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_PRESET_BOTTOM_MESSAGE_WINDOWS_OR_LINUX")]
    AnalyzePresetBottomMessageWindowsOrLinux = 415,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NO_TEXT_WAS_SELECTED_BODY_WINDOWS_OR_LINUX")]
    NoTextWasSelectedBodyWindowsOrLinux = 416,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SUCCESSFULLY_ENABLED_PERFECT_PRESETS_MARKDOWN_WINDOWS_OR_LINUX")]
    SuccessfullyEnabledPerfectPresetsMarkdownWindowsOrLinux = 417,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PERFECT_PRESET_INSTRUCTION_WINDOWS_OR_LINUX")]
    PerfectPresetInstructionWindowsOrLinux = 418,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_ALT_PERIOD_TO_ANALYZE_THE_PRESET_OR_LINUX")]
    PressAltPeriodToAnalyzeThePresetOrLinux = 419,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYZE_CURRENT_SUBTITLES_FOLLOW_UP_WINDOWS_OR_LINUX")]
    AnalyzeCurrentSubtitlesFollowUpWindowsOrLinux = 420,
    /// <summary>
    /// PleaseCompleteTutorialHeader (421) and Body (422) form a header/body pair.
    /// MultilingualAnalysisEnabledPopupMessage (423) and AppCompleteOnboardingAlertHeader (424)
    /// follow as single keys.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PLEASE_COMPLETE_TUTORIAL_HEADER")]
    PleaseCompleteTutorialHeader = 421,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PLEASE_COMPLETE_TUTORIAL_BODY")]
    PleaseCompleteTutorialBody = 422,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTILINGUAL_ANALYSIS_ENABLED_POPUP_MESSAGE")]
    MultilingualAnalysisEnabledPopupMessage = 423,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_COMPLETE_ONBOARDING_ALERT_HEADER")]
    AppCompleteOnboardingAlertHeader = 424,
    /// <summary>
    /// Windows/Linux complete onboarding
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_COMPLETE_ONBOARDING_ALERT_TOP_LABEL")]
    AppCompleteOnboardingAlertTopLabel = 425,
    /// <summary>
    /// The complete-onboarding alert has a header at 424 and top and bottom labels at 425/426. The
    /// declarations then jump to 4607 for the shortcut keys, and PinAppIconWindowsMessage resumes
    /// the low run at 427.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_COMPLETE_ONBOARDING_ALERT_BOTTOM_LABEL")]
    AppCompleteOnboardingAlertBottomLabel = 426,
    /// <summary>
    /// AppReviewShortcutsButton through AppShortcutsAlertPresetLine take 4607 to 4611: a button, a
    /// header, then one line each for selected text, captured text and presets. 4606 belongs to
    /// WebNewhomeEnjoyHeading and 4612 to WebDemoDownloadLinkSentTo, so this block has no free
    /// number on either side.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_REVIEW_SHORTCUTS_BUTTON")]
    AppReviewShortcutsButton = 4607,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_SHORTCUTS_ALERT_HEADER")]
    AppShortcutsAlertHeader = 4608,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_SHORTCUTS_ALERT_SELECTED_TEXT_LINE")]
    AppShortcutsAlertSelectedTextLine = 4609,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_SHORTCUTS_ALERT_CAPTURED_TEXT_LINE")]
    AppShortcutsAlertCapturedTextLine = 4610,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_SHORTCUTS_ALERT_PRESET_LINE")]
    AppShortcutsAlertPresetLine = 4611,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PIN_SYVIRIA_ICON_WINDOWS_MESSAGE")]
    PinAppIconWindowsMessage = 427,
    /// <summary>
    /// OnboardingCommandTipMac (428) and OnboardingCommandTipWindowsLinux (429) are platform
    /// variants at adjacent numbers, unlike the 413 to 420 variants, whose originals are far away.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_COMMAND_TIP_MAC")]
    OnboardingCommandTipMac = 428,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_COMMAND_TIP_WINDOWS_LINUX")]
    OnboardingCommandTipWindowsLinux = 429,
    /// <summary>
    /// CheckForUpdatesLabel is 430, but the other update-check labels (CheckingForUpdatesLabel,
    /// UpdateAvailableLabel, UpToDateLabel and UpdateCheckFailedLabel) are 437 to 440, after the
    /// same-language keys at 431 to 436.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CHECK_FOR_UPDATES_LABEL")]
    CheckForUpdatesLabel = 430,
    /// <summary>
    /// The same-language confirmation keys are a body at 431, ChooseDifferentLanguage at 432, a
    /// ContinueWithLanguage prefix/suffix at 433/434 and a title prefix/suffix at 435/436. Each
    /// prefix has its suffix at the next number.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SAME_LANGUAGE_CONFIRMATION_BODY")]
    SameLanguageConfirmationBody = 431,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CHOOSE_DIFFERENT_LANGUAGE")]
    ChooseDifferentLanguage = 432,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONTINUE_WITH_LANGUAGE_PREFIX")]
    ContinueWithLanguagePrefix = 433,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CONTINUE_WITH_LANGUAGE_SUFFIX")]
    ContinueWithLanguageSuffix = 434,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SAME_LANGUAGE_CONFIRMATION_TITLE_PREFIX")]
    SameLanguageConfirmationTitlePrefix = 435,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SAME_LANGUAGE_CONFIRMATION_TITLE_SUFFIX")]
    SameLanguageConfirmationTitleSuffix = 436,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CHECKING_FOR_UPDATES_LABEL")]
    CheckingForUpdatesLabel = 437,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("UPDATE_AVAILABLE_LABEL")]
    UpdateAvailableLabel = 438,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("UP_TO_DATE_LABEL")]
    UpToDateLabel = 439,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("UPDATE_CHECK_FAILED_LABEL")]
    UpdateCheckFailedLabel = 440,
    /// <summary>
    /// ClickAndDragToHighlightTextBelow at 441 is the last desktop key in the low run. Web keys
    /// start at 500, and no member uses any number from 442 to 499.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("CLICK_AND_DRAG_TO_HIGHLIGHT_TEXT_BELOW")]
    ClickAndDragToHighlightTextBelow = 441,
    /// <summary>
    /// Web UI - Home page hero (landing version)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_HERO_HEADING")]
    WebHomeHeroHeading = 500,
    /// <summary>
    /// The web home hero keys take 500 to 502, and the summary above 500 documents only that
    /// member. The newer home hero keys are at 4586 (heading), 4613 (subhead) and 4655 (download
    /// subline).
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_HERO_SUBTITLE")]
    WebHomeHeroSubtitle = 501,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_HERO_ANY_LANGUAGE")]
    WebHomeHeroAnyLanguage = 502,
    /// <summary>
    /// Web - Download options (home hero + install modal)
    /// Download buttons
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DOWNLOAD_FOR_MACOS")]
    WebDownloadForMacos = 503,
    /// <summary>
    /// The download buttons take 503 to 505 in the order macOS, Windows, Linux. This is the same
    /// order as the desktop platform keys at 133, 134 and 1340 and the wrong-OS keys at 840 to 845.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DOWNLOAD_FOR_WINDOWS")]
    WebDownloadForWindows = 504,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DOWNLOAD_FOR_LINUX")]
    WebDownloadForLinux = 505,
    /// <summary>
    /// Web UI - Home page immersive section
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_IMMERSIVE_HEADING")]
    WebHomeImmersiveHeading = 506,
    /// <summary>
    /// The home page section keys pair a heading or title with a description: immersive 506/507,
    /// versatile 508/509, natural 510/511 and authentic 512/513. WebHomeImmersiveConnector, which
    /// carries the immersive name, is at 837.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_IMMERSIVE_SUBHEADING")]
    WebHomeImmersiveSubheading = 507,
    /// <summary>
    /// Web UI - Home page versatile section
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_VERSATILE_TITLE")]
    WebHomeVersatileTitle = 508,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_VERSATILE_DESC")]
    WebHomeVersatileDesc = 509,
    /// <summary>
    /// Web UI - Home page natural section
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_NATURAL_TITLE")]
    WebHomeNaturalTitle = 510,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_NATURAL_DESC")]
    WebHomeNaturalDesc = 511,
    /// <summary>
    /// Web UI - Home page authentic section
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_AUTHENTIC_TITLE")]
    WebHomeAuthenticTitle = 512,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_AUTHENTIC_DESC")]
    WebHomeAuthenticDesc = 513,
    /// <summary>
    /// Web UI - Home page feature reels
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_FEATURE_AST_HEADING")]
    WebHomeFeatureAstHeading = 514,
    /// <summary>
    /// The feature reel keys fill 514 to 519 as heading/description pairs, in the order AST, ACT,
    /// presets. The get-started page has its own AST and ACT descriptions at 663/664 and 672/673,
    /// each split into a main part and a suffix.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_FEATURE_AST_DESC")]
    WebHomeFeatureAstDesc = 515,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_FEATURE_ACT_HEADING")]
    WebHomeFeatureActHeading = 516,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_FEATURE_ACT_DESC")]
    WebHomeFeatureActDesc = 517,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_FEATURE_PRESETS_HEADING")]
    WebHomeFeaturePresetsHeading = 518,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_FEATURE_PRESETS_DESC")]
    WebHomeFeaturePresetsDesc = 519,
    /// <summary>
    /// Web UI - Home page CTA
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_CTA_HEADING_PREFIX")]
    WebHomeCtaHeadingPrefix = 520,
    /// <summary>
    /// The home CTA heading is split three ways: prefix 520, highlight 521 and suffix 522, with a
    /// subtitle at 523. The new home CTA uses the same split at 4598 to 4600, and the no-language
    /// get-started heading uses it again at 751 to 753.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_CTA_HEADING_HIGHLIGHT")]
    WebHomeCtaHeadingHighlight = 521,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_CTA_HEADING_SUFFIX")]
    WebHomeCtaHeadingSuffix = 522,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_CTA_SUBTITLE")]
    WebHomeCtaSubtitle = 523,
    /// <summary>
    /// Web UI - Home page new CTA ("you can copy...")
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_CTA_HEADING_PREFIX")]
    WebNewhomeCtaHeadingPrefix = 4598,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_CTA_HEADING_HIGHLIGHT")]
    WebNewhomeCtaHeadingHighlight = 4599,
    /// <summary>
    /// WebNewhomeCtaHeadingSuffix at 4600 completes the new CTA triple. WebNewhomeWatchDemo (4601)
    /// and WebNewhomeClosingSuffix (4602) follow, and 4603 to 4605 are install-modal and demo keys
    /// declared much further down.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_CTA_HEADING_SUFFIX")]
    WebNewhomeCtaHeadingSuffix = 4600,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_WATCH_DEMO")]
    WebNewhomeWatchDemo = 4601,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_CLOSING_SUFFIX")]
    WebNewhomeClosingSuffix = 4602,
    /// <summary>
    /// WebNewhomeEnjoyHeading is 4606. It is declared with the new home CTA keys, but by value it
    /// comes right after 4605, a demo key declared elsewhere, and Enum.GetValues lists it just
    /// before the shortcut keys at 4607.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_ENJOY_HEADING")]
    WebNewhomeEnjoyHeading = 4606,
    /// <summary>
    /// Web UI - Footer
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_FOOTER_ALL_RIGHTS")]
    WebFooterAllRights = 524,
    /// <summary>
    /// The footer keys take 524 to 527. The privacy, terms and contact entries have the same roles
    /// as the desktop link keys at 138 to 140 but are separate members.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_FOOTER_PRIVACY")]
    WebFooterPrivacy = 525,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_FOOTER_TERMS")]
    WebFooterTerms = 526,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_FOOTER_CONTACT")]
    WebFooterContact = 527,
    /// <summary>
    /// Web UI - OS modal
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_OS_MODAL_RELEASE_PREFIX")]
    WebOsModalReleasePrefix = 528,
    /// <summary>
    /// The OS modal keys fill 528 to 532: a release prefix and a release date, a notify button and
    /// two sign-in choices. Its title prefix/suffix is at 720/721 and its coming-soon line at 1903.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_OS_MODAL_RELEASE_DATE")]
    WebOsModalReleaseDate = 529,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_OS_MODAL_NOTIFY")]
    WebOsModalNotify = 530,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_OS_MODAL_SIGN_IN_GOOGLE")]
    WebOsModalSignInGoogle = 531,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_OS_MODAL_SIGN_IN_APPLE")]
    WebOsModalSignInApple = 532,
    /// <summary>
    /// Web UI - Navigation
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NAV_FEATURES")]
    WebNavFeatures = 540,
    /// <summary>
    /// The navigation keys take 540 to 543, and no member uses any number from 533 to 539.
    /// WebNavContact (542) is distinct from WebFooterContact (527) and ContactText (140).
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NAV_PRICING")]
    WebNavPricing = 541,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NAV_CONTACT")]
    WebNavContact = 542,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NAV_LOGIN")]
    WebNavLogin = 543,
    /// <summary>
    /// Web UI - Pricing page
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_MONTHLY")]
    WebPricingMonthly = 550,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_ANNUAL")]
    WebPricingAnnual = 551,
    /// <summary>
    /// The pricing keys fill 550 to 564 with no gaps: period toggles, then the hobby tier (title,
    /// free, forever, description), then the pro tier (title, per-month, description), then shared
    /// feature and button labels.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_HOBBY_TITLE")]
    WebPricingHobbyTitle = 552,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_FREE")]
    WebPricingFree = 553,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_FOREVER")]
    WebPricingForever = 554,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_HOBBY_DESC")]
    WebPricingHobbyDesc = 555,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_PRO_TITLE")]
    WebPricingProTitle = 556,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_PER_MONTH")]
    WebPricingPerMonth = 557,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_PRO_DESC")]
    WebPricingProDesc = 558,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_ACCESS_ALL")]
    WebPricingAccessAll = 559,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_FREE_TO_USE")]
    WebPricingFreeToUse = 560,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_UNLIMITED")]
    WebPricingUnlimited = 561,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_DOWNLOAD_FREE")]
    WebPricingDownloadFree = 562,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_CURRENT_PLAN")]
    WebPricingCurrentPlan = 563,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PRICING_UPGRADE")]
    WebPricingUpgrade = 564,
    /// <summary>
    /// Web UI - Contact page
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_HEADING")]
    WebContactHeading = 570,
    /// <summary>
    /// The contact page keys take 570 to 581: a heading, a subtitle, an email label, a copy
    /// description with its copy and copied states, one opener per email service, and a generic
    /// opener at 581.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_SUBTITLE")]
    WebContactSubtitle = 571,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_EMAIL_US")]
    WebContactEmailUs = 572,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_CLICK_TO_COPY_DESC")]
    WebContactClickToCopyDesc = 573,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_CLICK_TO_COPY")]
    WebContactClickToCopy = 574,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_COPIED")]
    WebContactCopied = 575,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_OPEN_GMAIL")]
    WebContactOpenGmail = 576,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_OPEN_OUTLOOK")]
    WebContactOpenOutlook = 577,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_OPEN_YAHOO")]
    WebContactOpenYahoo = 578,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_OPEN_ICLOUD")]
    WebContactOpenIcloud = 579,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_OPEN_PROTONMAIL")]
    WebContactOpenProtonmail = 580,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_CONTACT_OPEN_EMAIL_PROVIDER")]
    WebContactOpenEmailProvider = 581,
    /// <summary>
    /// Web UI - Settings page
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_HEADING")]
    WebSettingsHeading = 590,
    /// <summary>
    /// The web settings keys fill 590 to 609 with no gaps, continue at 640 to 648 and 654 to 659,
    /// and resume at 4503 to 4514. Within that last range, 4505 and 4506 are declared further down.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_UNLIMITED_USAGE")]
    WebSettingsUnlimitedUsage = 591,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_FREE_TIER")]
    WebSettingsFreeTier = 592,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_USAGE")]
    WebSettingsUsage = 593,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_ANALYSES")]
    WebSettingsAnalyses = 594,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_WORDS_ANALYZED")]
    WebSettingsWordsAnalyzed = 595,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_ACCOUNT_INFO")]
    WebSettingsAccountInfo = 596,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_NAME")]
    WebSettingsName = 597,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_EMAIL")]
    WebSettingsEmail = 598,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_BILLING")]
    WebSettingsBilling = 599,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_ACCOUNT_TYPE")]
    WebSettingsAccountType = 600,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_BILLING_CYCLE")]
    WebSettingsBillingCycle = 601,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_ACCESS_UNTIL")]
    WebSettingsAccessUntil = 602,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_NEXT_INVOICE")]
    WebSettingsNextInvoice = 603,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_CANCEL_SUB")]
    WebSettingsCancelSub = 604,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_RENEW_SUB")]
    WebSettingsRenewSub = 605,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_KEEP_SUB")]
    WebSettingsKeepSub = 606,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_CANCEL_REASON")]
    WebSettingsCancelReason = 607,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_CANCEL_INFO")]
    WebSettingsCancelInfo = 608,
    /// <summary>
    /// WebSettingsCancelledInfoPrefix is 609, and its suffix, WebSettingsCancelledInfoSuffix, is
    /// 4500 near the end of the declarations. The two halves are 3891 apart, so a prefix's suffix
    /// cannot be found by adding one.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_CANCELLED_INFO_PREFIX")]
    WebSettingsCancelledInfoPrefix = 609,
    /// <summary>
    /// Web UI - User dropdown
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DROPDOWN_PRO_PLAN")]
    WebDropdownProPlan = 610,
    /// <summary>
    /// The dropdown keys take 610 to 614. WebDropdownUpgrade (612) and WebPricingUpgrade (564) are
    /// separate keys for the same word.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DROPDOWN_HOBBY_PLAN")]
    WebDropdownHobbyPlan = 611,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DROPDOWN_UPGRADE")]
    WebDropdownUpgrade = 612,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DROPDOWN_ACCOUNT_SETTINGS")]
    WebDropdownAccountSettings = 613,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DROPDOWN_LOG_OUT")]
    WebDropdownLogOut = 614,
    /// <summary>
    /// Web UI - Login page
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_SIGN_IN")]
    WebLoginSignIn = 620,
    /// <summary>
    /// The login keys fill 620 to 629 in order. WebLoginSignUp (629) and WebSignupCreate (630) are
    /// adjacent numbers, even though their names place them on different pages.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_EMAIL")]
    WebLoginEmail = 621,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_CONTINUE")]
    WebLoginContinue = 622,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_WELCOME_BACK")]
    WebLoginWelcomeBack = 623,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_PASSWORD")]
    WebLoginPassword = 624,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_FORGOT_PASSWORD")]
    WebLoginForgotPassword = 625,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_SIGN_IN_BTN")]
    WebLoginSignInBtn = 626,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_OR_CONTINUE")]
    WebLoginOrContinue = 627,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_NO_ACCOUNT")]
    WebLoginNoAccount = 628,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LOGIN_SIGN_UP")]
    WebLoginSignUp = 629,
    /// <summary>
    /// Web UI - Signup page
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SIGNUP_CREATE")]
    WebSignupCreate = 630,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SIGNUP_CONTINUE_GOOGLE")]
    WebSignupContinueGoogle = 631,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SIGNUP_CONTINUE_APPLE")]
    WebSignupContinueApple = 632,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SIGNUP_HAS_ACCOUNT")]
    WebSignupHasAccount = 633,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SIGNUP_LOG_IN")]
    WebSignupLogIn = 634,
    /// <summary>
    /// WebSignupAgreePrefix is 635. Its suffix, WebSignupAgreeSuffix at 4502, is the last member
    /// declared in the enum.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SIGNUP_AGREE_PREFIX")]
    WebSignupAgreePrefix = 635,
    /// <summary>
    /// Web UI - Settings page continued
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_OPTIONAL")]
    WebSettingsOptional = 640,
    /// <summary>
    /// WebSettingsSubCancelledPrefix at 641 pairs with WebSettingsSubCancelledSuffix at 4501, and
    /// WebSettingsSubRenewed at 642 has no split. With 609/4500 and 635/4502, each suffix from 4500
    /// to 4502 pairs with a prefix in the 600s.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_SUB_CANCELLED_PREFIX")]
    WebSettingsSubCancelledPrefix = 641,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_SUB_RENEWED")]
    WebSettingsSubRenewed = 642,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_MANAGE_BILLING")]
    WebSettingsManageBilling = 643,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_PAYMENT_METHOD")]
    WebSettingsPaymentMethod = 644,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_INVOICE_HISTORY")]
    WebSettingsInvoiceHistory = 645,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_INV_DATE")]
    WebSettingsInvDate = 646,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_INV_AMOUNT")]
    WebSettingsInvAmount = 647,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_INV_STATUS")]
    WebSettingsInvStatus = 648,
    /// <summary>
    /// WebSettingsInvPaid is 654 and InvUnpaid is 655, after InvStatus at 648. No member uses 649,
    /// and 650 to 653 belong to the payment keys declared further down.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_INV_PAID")]
    WebSettingsInvPaid = 654,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_INV_UNPAID")]
    WebSettingsInvUnpaid = 655,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_INV_VIEW")]
    WebSettingsInvView = 656,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_INV_PAY")]
    WebSettingsInvPay = 657,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_UPDATE")]
    WebSettingsUpdate = 658,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_UPDATE_PAYMENT")]
    WebSettingsUpdatePayment = 659,
    /// <summary>
    /// WebSettingsCancelAction (4503) and WebSettingsLoadMore (4504) continue the settings keys in
    /// the 4500s. The unpaid-banner and pay-now keys (4505, 4506) are declared later, and the
    /// account-deletion keys resume at 4507.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_CANCEL_ACTION")]
    WebSettingsCancelAction = 4503,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_LOAD_MORE")]
    WebSettingsLoadMore = 4504,
    /// <summary>
    /// The account-deletion keys fill 4507 to 4514 in one run. It begins with a section label and a
    /// delete-account button, and ends with WebSettingsDeleteCancelFirst at 4514.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_ACCOUNT_DELETION")]
    WebSettingsAccountDeletion = 4507,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_DELETE_ACCOUNT")]
    WebSettingsDeleteAccount = 4508,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_DELETE_ACCOUNT_HEADER")]
    WebSettingsDeleteAccountHeader = 4509,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_DELETE_PERMANENT")]
    WebSettingsDeletePermanent = 4510,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_I_UNDERSTAND")]
    WebSettingsIUnderstand = 4511,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_DELETE_CONFIRM")]
    WebSettingsDeleteConfirm = 4512,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_DELETE")]
    WebSettingsDelete = 4513,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_DELETE_CANCEL_FIRST")]
    WebSettingsDeleteCancelFirst = 4514,
    /// <summary>
    /// The error-page keys are 4515 to 4517 for 404 and 4518 to 4520 for 500, each with a heading,
    /// a body and a go-home link. The 404 and 500 in the names are HTTP status codes, not enum
    /// values.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_404_HEADING")]
    Web404Heading = 4515,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_404_BODY")]
    Web404Body = 4516,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_404_GO_HOME")]
    Web404GoHome = 4517,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_500_HEADING")]
    Web500Heading = 4518,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_500_BODY")]
    Web500Body = 4519,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_500_GO_HOME")]
    Web500GoHome = 4520,
    /// <summary>
    /// WebMobileComingSoonInline (4521) starts a run of web demo and email keys that ends at 4532.
    /// The mobile and demo install captions are separate keys at 4531 and 4532.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_MOBILE_COMING_SOON_INLINE")]
    WebMobileComingSoonInline = 4521,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DEMO_SHARE_TEXT")]
    WebDemoShareText = 4522,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DEMO_EMAIL_CAPTURE_CTA")]
    WebDemoEmailCaptureCta = 4523,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DEMO_EMAIL_INPUT_PLACEHOLDER")]
    WebDemoEmailInputPlaceholder = 4524,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DEMO_EMAIL_SUBMIT")]
    WebDemoEmailSubmit = 4525,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DEMO_EMAIL_SENT")]
    WebDemoEmailSent = 4526,
    /// <summary>
    /// AppTagline at 4527 falls inside the web demo run. Like the other members whose C# names say
    /// App, its attribute string uses a different word, and JSON uses that string.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SYVIRIA_TAGLINE")]
    AppTagline = 4527,
    /// <summary>
    /// EmailDemoInstallThanks, Instructions and Cta take 4528 to 4530. The other email keys are at
    /// 846 to 874, so email keys are split across two number ranges.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_DEMO_INSTALL_THANKS")]
    EmailDemoInstallThanks = 4528,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_DEMO_INSTALL_INSTRUCTIONS")]
    EmailDemoInstallInstructions = 4529,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_DEMO_INSTALL_CTA")]
    EmailDemoInstallCta = 4530,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_MOBILE_INSTALL_CAPTION")]
    WebMobileInstallCaption = 4531,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DEMO_INSTALL_CAPTION")]
    WebDemoInstallCaption = 4532,
    /// <summary>
    /// The start-learning page keys begin at 4533 and fill 4533 to 4566; 4597 and 4653/4654 are
    /// declared in the same stretch. The learn-from prefix is 4534, and its suffix is 4561, 27
    /// higher.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PAGE_TITLE")]
    WebStartLearningPageTitle = 4533,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_LEARN_FROM_PREFIX")]
    WebStartLearningLearnFromPrefix = 4534,
    /// <summary>
    /// WebStartLearningClosingPrefix (4535) and ClosingSuffix (4536) are adjacent, unlike the
    /// learn-from pair at 4534/4561.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CLOSING_PREFIX")]
    WebStartLearningClosingPrefix = 4535,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CLOSING_SUFFIX")]
    WebStartLearningClosingSuffix = 4536,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_COMING_SOON")]
    WebStartLearningComingSoon = 4537,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_FALLBACK")]
    WebStartLearningFallback = 4538,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_OPEN_CONTENT")]
    WebStartLearningOpenContent = 4539,
    /// <summary>
    /// The content category keys fill 4540 to 4547, one per category, in the order lyrics, series,
    /// manga, anime, manhua, manhwa, movies, comics.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CATEGORY_LYRICS")]
    WebStartLearningCategoryLyrics = 4540,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CATEGORY_SERIES")]
    WebStartLearningCategorySeries = 4541,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CATEGORY_MANGA")]
    WebStartLearningCategoryManga = 4542,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CATEGORY_ANIME")]
    WebStartLearningCategoryAnime = 4543,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CATEGORY_MANHUA")]
    WebStartLearningCategoryManhua = 4544,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CATEGORY_MANHWA")]
    WebStartLearningCategoryManhwa = 4545,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CATEGORY_MOVIES")]
    WebStartLearningCategoryMovies = 4546,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_CATEGORY_COMICS")]
    WebStartLearningCategoryComics = 4547,
    /// <summary>
    /// The per-feature instruction keys follow: ACT at 4548 to 4551, presets at 4552 to 4556 and
    /// AST at 4557 to 4560. Two more presets-setup keys come after the learn-from suffix at 4561,
    /// at 4562 and 4563.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_ACT_INTRO")]
    WebStartLearningActIntro = 4548,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_ACT_HOTKEY_PROMPT")]
    WebStartLearningActHotkeyPrompt = 4549,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_ACT_AFTER_HOTKEY")]
    WebStartLearningActAfterHotkey = 4550,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_ACT_OUTCOME")]
    WebStartLearningActOutcome = 4551,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PRESETS_INTRO")]
    WebStartLearningPresetsIntro = 4552,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PRESETS_SETUP")]
    WebStartLearningPresetsSetup = 4553,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PRESETS_HOTKEY_PROMPT")]
    WebStartLearningPresetsHotkeyPrompt = 4554,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PRESETS_HOTKEY_SUFFIX")]
    WebStartLearningPresetsHotkeySuffix = 4555,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PRESETS_AGAIN_SUFFIX")]
    WebStartLearningPresetsAgainSuffix = 4556,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_AST_INTRO")]
    WebStartLearningAstIntro = 4557,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_AST_SELECT")]
    WebStartLearningAstSelect = 4558,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_AST_THEN_PRESS")]
    WebStartLearningAstThenPress = 4559,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_AST_OUTCOME")]
    WebStartLearningAstOutcome = 4560,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_LEARN_FROM_SUFFIX")]
    WebStartLearningLearnFromSuffix = 4561,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PRESETS_SETUP_AFTER_HOTKEY")]
    WebStartLearningPresetsSetupAfterHotkey = 4562,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PRESETS_SETUP_HOTKEY_SUFFIX")]
    WebStartLearningPresetsSetupHotkeySuffix = 4563,
    /// <summary>
    /// The hint keys take 4564 to 4566. WebStartLearningMangaRtlHint is 4597; it is declared here,
    /// but its number sits among the new home keys, between 4596 and 4598.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_HINT_DANMAKU")]
    WebStartLearningHintDanmaku = 4564,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_HINT_TIP_HEADER")]
    WebStartLearningHintTipHeader = 4565,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_HINT_DANMAKU_INTRO")]
    WebStartLearningHintDanmakuIntro = 4566,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_MANGA_RTL_HINT")]
    WebStartLearningMangaRtlHint = 4597,
    /// <summary>
    /// WebStartLearningPickerTitle and Placeholder are 4653 and 4654, and
    /// WebNewhomeHeroDownloadSubline is 4655, the highest value in the enum. They are declared
    /// here, well before the last member.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PICKER_TITLE")]
    WebStartLearningPickerTitle = 4653,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_START_LEARNING_PICKER_PLACEHOLDER")]
    WebStartLearningPickerPlaceholder = 4654,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_HERO_DOWNLOAD_SUBLINE")]
    WebNewhomeHeroDownloadSubline = 4655,
    /// <summary>
    /// The install modal keys fill 4567 to 4578: a title, a subtitle prefix, a manual-download
    /// link, three step labels, then title/description pairs for open, install and launch.
    /// WebInstallModalOpenDescWindows at 4603 is the Windows variant of the open description at
    /// 4574.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_TITLE")]
    WebInstallModalTitle = 4567,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_SUBTITLE_PREFIX")]
    WebInstallModalSubtitlePrefix = 4568,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_DOWNLOAD_MANUALLY")]
    WebInstallModalDownloadManually = 4569,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_STEP1")]
    WebInstallModalStep1 = 4570,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_STEP2")]
    WebInstallModalStep2 = 4571,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_STEP3")]
    WebInstallModalStep3 = 4572,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_OPEN_TITLE")]
    WebInstallModalOpenTitle = 4573,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_OPEN_DESC")]
    WebInstallModalOpenDesc = 4574,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_INSTALL_TITLE")]
    WebInstallModalInstallTitle = 4575,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_INSTALL_DESC")]
    WebInstallModalInstallDesc = 4576,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_LAUNCH_TITLE")]
    WebInstallModalLaunchTitle = 4577,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_LAUNCH_DESC")]
    WebInstallModalLaunchDesc = 4578,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_INSTALL_MODAL_OPEN_DESC_WINDOWS")]
    WebInstallModalOpenDescWindows = 4603,
    /// <summary>
    /// WebDemoRotateTitle (4604) and Subtitle (4605) fill the numbers between the Windows open
    /// description (4603) and WebNewhomeEnjoyHeading (4606). WebDemoDownloadLinkSentTo at 4612
    /// comes right after the shortcut keys at 4607 to 4611.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DEMO_ROTATE_TITLE")]
    WebDemoRotateTitle = 4604,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DEMO_ROTATE_SUBTITLE")]
    WebDemoRotateSubtitle = 4605,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DEMO_DOWNLOAD_LINK_SENT_TO")]
    WebDemoDownloadLinkSentTo = 4612,
    /// <summary>
    /// The move-to-applications keys take 4579 to 4585: a title, a body, confirm and decline
    /// buttons, an error title, and an error body split into a prefix (4584) and a suffix (4585).
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MOVE_TO_APPLICATIONS_TITLE")]
    MoveToApplicationsTitle = 4579,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MOVE_TO_APPLICATIONS_BODY")]
    MoveToApplicationsBody = 4580,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MOVE_TO_APPLICATIONS_CONFIRM_BUTTON")]
    MoveToApplicationsConfirmButton = 4581,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MOVE_TO_APPLICATIONS_DECLINE_BUTTON")]
    MoveToApplicationsDeclineButton = 4582,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MOVE_TO_APPLICATIONS_ERROR_TITLE")]
    MoveToApplicationsErrorTitle = 4583,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MOVE_TO_APPLICATIONS_ERROR_BODY_PREFIX")]
    MoveToApplicationsErrorBodyPrefix = 4584,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MOVE_TO_APPLICATIONS_ERROR_BODY_SUFFIX")]
    MoveToApplicationsErrorBodySuffix = 4585,
    /// <summary>
    /// WebNewhomeHeroHeading is 4586, and its subhead is 4613. The content subhead and pill keys
    /// that come next by value (4587 to 4596) are declared further down.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_HERO_HEADING")]
    WebNewhomeHeroHeading = 4586,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_HERO_SUBHEAD")]
    WebNewhomeHeroSubhead = 4613,
    /// <summary>
    /// The language CTA keys fill 4614 to 4633, twenty in a row starting with Japanese. Only three
    /// languages have a tagline, at 4634 to 4636.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_JAPANESE_CTA")]
    WebLearnJapaneseCta = 4614,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_ENGLISH_CTA")]
    WebLearnEnglishCta = 4615,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_SPANISH_CTA")]
    WebLearnSpanishCta = 4616,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_FRENCH_CTA")]
    WebLearnFrenchCta = 4617,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_PORTUGUESE_CTA")]
    WebLearnPortugueseCta = 4618,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_GERMAN_CTA")]
    WebLearnGermanCta = 4619,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_HINDI_CTA")]
    WebLearnHindiCta = 4620,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_ITALIAN_CTA")]
    WebLearnItalianCta = 4621,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_KOREAN_CTA")]
    WebLearnKoreanCta = 4622,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_CHINESE_CTA")]
    WebLearnChineseCta = 4623,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_ARABIC_CTA")]
    WebLearnArabicCta = 4624,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_DUTCH_CTA")]
    WebLearnDutchCta = 4625,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_INDONESIAN_CTA")]
    WebLearnIndonesianCta = 4626,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_CANTONESE_CTA")]
    WebLearnCantoneseCta = 4627,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_VIETNAMESE_CTA")]
    WebLearnVietnameseCta = 4628,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_SWEDISH_CTA")]
    WebLearnSwedishCta = 4629,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_RUSSIAN_CTA")]
    WebLearnRussianCta = 4630,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_NORWEGIAN_CTA")]
    WebLearnNorwegianCta = 4631,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_DANISH_CTA")]
    WebLearnDanishCta = 4632,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_FINNISH_CTA")]
    WebLearnFinnishCta = 4633,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_JAPANESE_TAGLINE")]
    WebLearnJapaneseTagline = 4634,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_FRENCH_TAGLINE")]
    WebLearnFrenchTagline = 4635,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_LEARN_SPANISH_TAGLINE")]
    WebLearnSpanishTagline = 4636,
    /// <summary>
    /// The romanization settings follow a fixed layout. For script k (romaji 0, pinyin 1, jyutping
    /// 2, Arabic 3), the label is 4637 + 2k, the explainer is 4638 + 2k and the enabled key is 4645
    /// + k. For jyutping, k = 2 gives 4641, 4642 and 4647.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_ROMAJI_LABEL")]
    ShowRomajiLabel = 4637,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_ROMAJI_EXPLAINER")]
    ShowRomajiExplainer = 4638,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_PINYIN_LABEL")]
    ShowPinyinLabel = 4639,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_PINYIN_EXPLAINER")]
    ShowPinyinExplainer = 4640,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_JYUTPING_LABEL")]
    ShowJyutpingLabel = 4641,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_JYUTPING_EXPLAINER")]
    ShowJyutpingExplainer = 4642,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_ARABIC_ROMANIZATION_LABEL")]
    ShowArabicRomanizationLabel = 4643,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_ARABIC_ROMANIZATION_EXPLAINER")]
    ShowArabicRomanizationExplainer = 4644,
    /// <summary>
    /// The four enabled keys, 4645 to 4648, come after the label/explainer pairs. Furigana's
    /// enabled key is at 264, outside this block.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_ROMAJI_ENABLED")]
    ShowRomajiEnabled = 4645,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_PINYIN_ENABLED")]
    ShowPinyinEnabled = 4646,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_JYUTPING_ENABLED")]
    ShowJyutpingEnabled = 4647,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("SHOW_ARABIC_ROMANIZATION_ENABLED")]
    ShowArabicRomanizationEnabled = 4648,
    /// <summary>
    /// The meta description keys for four web pages take 4649 to 4652. The page title keys for the
    /// same pages are in 820 to 835.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_META_DESC_PRICING")]
    WebMetaDescPricing = 4649,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_META_DESC_CONTACT")]
    WebMetaDescContact = 4650,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_META_DESC_PRIVACY")]
    WebMetaDescPrivacy = 4651,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_META_DESC_TERMS")]
    WebMetaDescTerms = 4652,
    /// <summary>
    /// The new home content keys fill 4587 to 4596: a subhead, seven pill labels (4588 to 4594),
    /// and an end-card title and replay button.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_CONTENT_SUBHEAD")]
    WebNewhomeContentSubhead = 4587,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_PILL_MUSIC")]
    WebNewhomePillMusic = 4588,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_PILL_SOCIAL")]
    WebNewhomePillSocial = 4589,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_PILL_NEWS")]
    WebNewhomePillNews = 4590,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_PILL_ANIME")]
    WebNewhomePillAnime = 4591,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_PILL_GAMES")]
    WebNewhomePillGames = 4592,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_PILL_ANY_TEXT")]
    WebNewhomePillAnyText = 4593,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_PILL_ANY_VIDEO")]
    WebNewhomePillAnyVideo = 4594,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_ENDCARD_TITLE")]
    WebNewhomeEndcardTitle = 4595,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NEWHOME_ENDCARD_REPLAY")]
    WebNewhomeEndcardReplay = 4596,
    /// <summary>
    /// WebSettingsUnpaidBanner (4505) and WebSettingsPayNow (4506) fill the gap between 4504 and
    /// 4507 in the web settings run.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_UNPAID_BANNER")]
    WebSettingsUnpaidBanner = 4505,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_PAY_NOW")]
    WebSettingsPayNow = 4506,
    /// <summary>
    /// The payment-success keys take 650 to 653, between InvStatus (648) and InvPaid (654), with no
    /// member at 649. They are declared after the 4500s.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PAYMENT_WELCOME_PRO")]
    WebPaymentWelcomePro = 650,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PAYMENT_COMMITMENT")]
    WebPaymentCommitment = 651,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PAYMENT_WITH_LIMITS")]
    WebPaymentWithLimits = 652,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PAYMENT_GO_FURTHER")]
    WebPaymentGoFurther = 653,
    /// <summary>
    /// The get-started page keys fill 660 to 688 with no gaps: a two-part headline, a subtitle,
    /// then for each feature a description and a suffix followed by example labels.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_HEADLINE_TOP")]
    WebGetStartedHeadlineTop = 660,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_HEADLINE_BOTTOM")]
    WebGetStartedHeadlineBottom = 661,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_SUBTITLE")]
    WebGetStartedSubtitle = 662,
    /// <summary>
    /// WebGetStartedAstDesc (663) with its suffix (664), and WebGetStartedActDesc (672) with its
    /// suffix (673), each split a description in two. The presets description at 681/682 uses
    /// Prefix/Suffix names instead.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_AST_DESC")]
    WebGetStartedAstDesc = 663,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_AST_DESC_SUFFIX")]
    WebGetStartedAstDescSuffix = 664,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_EXAMPLE_USE_CASES")]
    WebGetStartedExampleUseCases = 665,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_WEBSITES")]
    WebGetStartedWebsites = 666,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_SOCIAL_MEDIA")]
    WebGetStartedSocialMedia = 667,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_LYRICS")]
    WebGetStartedLyrics = 668,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_ARTICLES")]
    WebGetStartedArticles = 669,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_EBOOKS")]
    WebGetStartedEbooks = 670,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_ANYTHING")]
    WebGetStartedAnything = 671,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_ACT_DESC")]
    WebGetStartedActDesc = 672,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_ACT_DESC_SUFFIX")]
    WebGetStartedActDescSuffix = 673,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_TEXT_IN_IMAGES")]
    WebGetStartedTextInImages = 674,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_NON_SELECTABLE")]
    WebGetStartedNonSelectable = 675,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_PHOTOS")]
    WebGetStartedPhotos = 676,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_APPS")]
    WebGetStartedApps = 677,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_COMICS")]
    WebGetStartedComics = 678,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_MANGA")]
    WebGetStartedManga = 679,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_PRESETS")]
    WebGetStartedPresets = 680,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_PRESETS_DESC_PREFIX")]
    WebGetStartedPresetsDescPrefix = 681,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_PRESETS_DESC_SUFFIX")]
    WebGetStartedPresetsDescSuffix = 682,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_VIDEO_SUBTITLES")]
    WebGetStartedVideoSubtitles = 683,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_GAMES")]
    WebGetStartedGames = 684,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_YOURE_READY")]
    WebGetStartedYoureReady = 685,
    /// <summary>
    /// WebGetStartedFindSomethingPrefix (686) and Suffix (687) split one line, and
    /// WebGetStartedImReady at 688 ends the page's keys.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_FIND_SOMETHING_PREFIX")]
    WebGetStartedFindSomethingPrefix = 686,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_FIND_SOMETHING_SUFFIX")]
    WebGetStartedFindSomethingSuffix = 687,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_IM_READY")]
    WebGetStartedImReady = 688,
    /// <summary>
    /// The perfect-presets-enabled page keys take 700 to 710. Step 3 is split:
    /// WebPpEnabledStep3Desc is 706, and WebPpEnabledStep3Press and PressSuffix are 709/710, after
    /// the services title and description at 707/708.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_HEADING")]
    WebPpEnabledHeading = 700,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_HOW_TO_USE")]
    WebPpEnabledHowToUse = 701,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_STEP1_TITLE")]
    WebPpEnabledStep1Title = 702,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_STEP1_DESC")]
    WebPpEnabledStep1Desc = 703,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_STEP2_TITLE")]
    WebPpEnabledStep2Title = 704,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_STEP2_DESC")]
    WebPpEnabledStep2Desc = 705,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_STEP3_DESC")]
    WebPpEnabledStep3Desc = 706,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_SERVICES_TITLE")]
    WebPpEnabledServicesTitle = 707,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_SERVICES_DESC")]
    WebPpEnabledServicesDesc = 708,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_STEP3_PRESS")]
    WebPpEnabledStep3Press = 709,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_PP_ENABLED_STEP3_PRESS_SUFFIX")]
    WebPpEnabledStep3PressSuffix = 710,
    /// <summary>
    /// Chrome store listing
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("STORE_LISTING_CHROME_DESCRIPTION")]
    StoreListingChromeDescription = 888,
    /// <summary>
    /// ExtensionName (889) and ExtensionDescription (890) follow the store listing description at
    /// 888. The extension popup keys then fill 891 to 906.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_NAME")]
    ExtensionName = 889,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_DESCRIPTION")]
    ExtensionDescription = 890,
    /// <summary>
    /// Extension popup — not connected
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_NOT_CONNECTED")]
    ExtensionPopupNotConnected = 891,
    /// <summary>
    /// By popup state, the keys are: not connected 891/892, no video 893, supported video 894/895
    /// and unsupported video 896. The about, open and download keys follow at 897 to 899.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_NOT_CONNECTED_SUB")]
    ExtensionPopupNotConnectedSub = 892,
    /// <summary>
    /// Extension popup — connected, no video
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_HINT_PLAY")]
    ExtensionPopupHintPlay = 893,
    /// <summary>
    /// Extension popup — supported video
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_HINT_SUBTITLES")]
    ExtensionPopupHintSubtitles = 894,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_HINT_SUPPORTED")]
    ExtensionPopupHintSupported = 895,
    /// <summary>
    /// Extension popup — unsupported video
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_HINT_UNSUPPORTED")]
    ExtensionPopupHintUnsupported = 896,
    /// <summary>
    /// Extension popup
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_ABOUT")]
    ExtensionPopupAbout = 897,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_OPEN_SYVIRIA")]
    ExtensionPopupOpenApp = 898,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_DOWNLOAD_SYVIRIA")]
    ExtensionPopupDownloadApp = 899,
    /// <summary>
    /// Extension popup settings
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_SUBTITLES")]
    ExtensionPopupSubtitles = 900,
    /// <summary>
    /// The popup settings keys take 900 to 906: subtitles and audio labels, a subtitles-off option,
    /// and four note keys at 903 to 906.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_AUDIO")]
    ExtensionPopupAudio = 901,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_SUBTITLES_OFF")]
    ExtensionPopupSubtitlesOff = 902,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_NOTE_AUTO")]
    ExtensionPopupNoteAuto = 903,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_NOTE_CC")]
    ExtensionPopupNoteCc = 904,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_NOTE_FORCED")]
    ExtensionPopupNoteForced = 905,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EXTENSION_POPUP_NOTE_IMAGE")]
    ExtensionPopupNoteImage = 906,
    /// <summary>
    /// Web UI - Authorize page
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_OS_MODAL_TITLE_PREFIX")]
    WebOsModalTitlePrefix = 720,
    /// <summary>
    /// WebOsModalTitlePrefix (720) and Suffix (721) are OS modal keys declared under the authorize
    /// page summary. The other OS modal keys are at 528 to 532 and at 1903.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_OS_MODAL_TITLE_SUFFIX")]
    WebOsModalTitleSuffix = 721,
    /// <summary>
    /// The authorize page keys take 730 to 734: a continue-learning prefix/suffix, a redirect note,
    /// a success heading and an open button.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_AUTH_CONTINUE_LEARNING_PREFIX")]
    WebAuthContinueLearningPrefix = 730,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_AUTH_CONTINUE_LEARNING_SUFFIX")]
    WebAuthContinueLearningSuffix = 731,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_AUTH_REDIRECT_INFO")]
    WebAuthRedirectInfo = 732,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_AUTH_SUCCESS_HEADING")]
    WebAuthSuccessHeading = 733,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_AUTH_SUCCESS_OPEN")]
    WebAuthSuccessOpen = 734,
    /// <summary>
    /// Web UI - Notify page
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NOTIFY_STAY_TUNED")]
    WebNotifyStayTuned = 740,
    /// <summary>
    /// WebNotifyPrefix (741) and Suffix (742) follow WebNotifyStayTuned (740) in one run.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NOTIFY_PREFIX")]
    WebNotifyPrefix = 741,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_NOTIFY_SUFFIX")]
    WebNotifySuffix = 742,
    /// <summary>
    /// WebANewLanguage at 750 opens the no-language get-started keys. Their heading uses a
    /// prefix/highlight/suffix split at 751 to 753, the same three-way shape as the home CTA at 520
    /// to 522.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_A_NEW_LANGUAGE")]
    WebANewLanguage = 750,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_NO_LANG_PREFIX")]
    WebGetStartedNoLangPrefix = 751,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_NO_LANG_HIGHLIGHT")]
    WebGetStartedNoLangHighlight = 752,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_GET_STARTED_NO_LANG_SUFFIX")]
    WebGetStartedNoLangSuffix = 753,
    /// <summary>
    /// API error messages (web)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_AUTH_REQUIRED_HEADER")]
    ApiAuthRequiredHeader = 800,
    /// <summary>
    /// The API error keys fill 800 to 813. They are sign-in keys at 800 to 802, a generic error
    /// pair at 803/804, and limit keys at 805 to 808 with the free-limit body split at 807/808.
    /// After these come an upgrade button, unrecognized-language and speech-error keys, and a
    /// free-refresh prefix/suffix at 809 to 813.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_SIGN_IN_BODY")]
    ApiSignInBody = 801,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_SIGN_IN_BUTTON")]
    ApiSignInButton = 802,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_ERROR_HEADER")]
    ApiErrorHeader = 803,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_ERROR_BODY")]
    ApiErrorBody = 804,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_LIMIT_REACHED_HEADER")]
    ApiLimitReachedHeader = 805,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_GLOBAL_LIMIT_BODY")]
    ApiGlobalLimitBody = 806,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_FREE_LIMIT_BODY_PREFIX")]
    ApiFreeLimitBodyPrefix = 807,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_FREE_LIMIT_BODY_SUFFIX")]
    ApiFreeLimitBodySuffix = 808,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_UPGRADE_BUTTON")]
    ApiUpgradeButton = 809,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_UNRECOGNIZED_LANGUAGE")]
    ApiUnrecognizedLanguage = 810,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_SPEECH_ERROR_BODY")]
    ApiSpeechErrorBody = 811,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_FREE_REFRESH_PREFIX")]
    ApiFreeRefreshPrefix = 812,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("API_FREE_REFRESH_SUFFIX")]
    ApiFreeRefreshSuffix = 813,
    /// <summary>
    /// Web page titles
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_HOME")]
    WebTitleHome = 820,
    /// <summary>
    /// The page title keys fill 820 to 835, one per page, with no gaps.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_PRICING")]
    WebTitlePricing = 821,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_CONTACT")]
    WebTitleContact = 822,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_LOGIN")]
    WebTitleLogin = 823,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_SIGNUP")]
    WebTitleSignup = 824,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_SETTINGS")]
    WebTitleSettings = 825,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_GET_STARTED")]
    WebTitleGetStarted = 826,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_PERFECT_PRESETS_ENABLED")]
    WebTitlePerfectPresetsEnabled = 827,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_PAYMENT_SUCCESS")]
    WebTitlePaymentSuccess = 828,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_NOTIFY_CONFIRMED")]
    WebTitleNotifyConfirmed = 829,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_AUTHORIZE")]
    WebTitleAuthorize = 830,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_AUTH_SUCCESS")]
    WebTitleAuthSuccess = 831,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_UPGRADE")]
    WebTitleUpgrade = 832,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_ENTER_PASSWORD")]
    WebTitleEnterPassword = 833,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_COMPLETE_ACCOUNT")]
    WebTitleCompleteAccount = 834,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_TITLE_VERIFY_EMAIL")]
    WebTitleVerifyEmail = 835,
    /// <summary>
    /// Web UI - shared/newer
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_AND")]
    WebAnd = 836,
    /// <summary>
    /// The shared web keys fill 836 to 845. The wrong-OS keys come as a message key and a continue
    /// key per platform, in the order macOS, Windows, Linux: for platform p counting from 0, the
    /// message is 840 + p and the continue key is 843 + p.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_HOME_IMMERSIVE_CONNECTOR")]
    WebHomeImmersiveConnector = 837,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_MOBILE_DESKTOP_HEADING")]
    WebMobileDesktopHeading = 838,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_MOBILE_AVAILABLE_ON")]
    WebMobileAvailableOn = 839,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_WRONG_OS_MESSAGE_MAC")]
    WebWrongOsMessageMac = 840,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_WRONG_OS_MESSAGE_WINDOWS")]
    WebWrongOsMessageWindows = 841,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_WRONG_OS_MESSAGE_LINUX")]
    WebWrongOsMessageLinux = 842,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_WRONG_OS_CONTINUE_MAC")]
    WebWrongOsContinueMac = 843,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_WRONG_OS_CONTINUE_WINDOWS")]
    WebWrongOsContinueWindows = 844,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_WRONG_OS_CONTINUE_LINUX")]
    WebWrongOsContinueLinux = 845,
    /// <summary>
    /// Email templates (server-side)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("HELLO")]
    Hello = 846,
    /// <summary>
    /// The email keys fill 846 to 874, grouped by summary: welcome and shared keys up to 851, pro
    /// confirmation at 852 to 866, cancellation at 867 to 870 and renewal failure at 871 to 874.
    /// Hello (846) and EmailHi (850) are separate greetings.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_WELCOME_BODY_1")]
    EmailWelcomeBody1 = 847,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_WELCOME_BODY_2")]
    EmailWelcomeBody2 = 848,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_EXAMPLE_USE_CASES")]
    EmailExampleUseCases = 849,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_HI")]
    EmailHi = 850,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRESETS_DESC_SUFFIX")]
    EmailPresetsDescSuffix = 851,
    /// <summary>
    /// Email templates — Pro subscription confirmation
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_SUBJECT")]
    EmailProSubject = 852,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_SUBSCRIBED")]
    EmailProSubscribed = 853,
    /// <summary>
    /// EmailProRenewMonthlyPrefix (854) and EmailProRenewAnnualPrefix (855) are prefixes with no
    /// suffix keys of their own. The same holds for EmailRenewContinueMonthlyPrefix and
    /// AnnualPrefix at 873/874.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_RENEW_MONTHLY_PREFIX")]
    EmailProRenewMonthlyPrefix = 854,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_RENEW_ANNUAL_PREFIX")]
    EmailProRenewAnnualPrefix = 855,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_ACCOUNT_SETTINGS")]
    EmailProAccountSettings = 856,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_QUESTIONS_PREFIX")]
    EmailProQuestionsPrefix = 857,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_TEAM")]
    EmailProTeam = 858,
    /// <summary>
    /// The order-detail keys take 859 to 866: order number and date labels, plan and amount
    /// headers, the plan name, a total label, and monthly and annual period labels.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_ORDER_NUMBER")]
    EmailProOrderNumber = 859,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_ORDER_DATE")]
    EmailProOrderDate = 860,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_PLAN_HEADER")]
    EmailProPlanHeader = 861,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_AMOUNT_HEADER")]
    EmailProAmountHeader = 862,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_PLAN_NAME")]
    EmailProPlanName = 863,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_TOTAL")]
    EmailProTotal = 864,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_MONTHLY")]
    EmailProMonthly = 865,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_PRO_ANNUAL")]
    EmailProAnnual = 866,
    /// <summary>
    /// Email templates — Subscription cancelled
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_CANCEL_SUBJECT")]
    EmailCancelSubject = 867,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_CANCEL_BODY")]
    EmailCancelBody = 868,
    /// <summary>
    /// EmailCancelAccessPrefix (869) and EmailCancelResubscribePrefix (870) are prefixes with no
    /// matching suffix members.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_CANCEL_ACCESS_PREFIX")]
    EmailCancelAccessPrefix = 869,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_CANCEL_RESUBSCRIBE_PREFIX")]
    EmailCancelResubscribePrefix = 870,
    /// <summary>
    /// Email templates — Renewal failed
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_RENEW_SUBJECT")]
    EmailRenewSubject = 871,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_RENEW_BODY")]
    EmailRenewBody = 872,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_RENEW_CONTINUE_MONTHLY_PREFIX")]
    EmailRenewContinueMonthlyPrefix = 873,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("EMAIL_RENEW_CONTINUE_ANNUAL_PREFIX")]
    EmailRenewContinueAnnualPrefix = 874,
    /// <summary>
    /// Extension update banner
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("APP_UPDATE_LATER")]
    AppUpdateLater = 875,
    /// <summary>
    /// Web UI - Use Perfect Presets page
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_USE_PP_SUBTITLE")]
    WebUsePpSubtitle = 876,
    /// <summary>
    /// The use-perfect-presets page keys take 876 to 883. The step 3 description is split into a
    /// prefix and a suffix at 880/881.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_USE_PP_HOW_IT_WORKS")]
    WebUsePpHowItWorks = 877,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_USE_PP_STEP1_TITLE")]
    WebUsePpStep1Title = 878,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_USE_PP_STEP1_DESC")]
    WebUsePpStep1Desc = 879,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_USE_PP_STEP3_DESC_PREFIX")]
    WebUsePpStep3DescPrefix = 880,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_USE_PP_STEP3_DESC_SUFFIX")]
    WebUsePpStep3DescSuffix = 881,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_USE_PP_GET_EXTENSION")]
    WebUsePpGetExtension = 882,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_USE_PP_COPY_LINK")]
    WebUsePpCopyLink = 883,
    /// <summary>
    /// WebAuthAlreadyRegistered has three parts at 884 to 886: a prefix, a suffix and an end key,
    /// so this phrase has a piece after its suffix.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_AUTH_ALREADY_REGISTERED_PREFIX")]
    WebAuthAlreadyRegisteredPrefix = 884,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_AUTH_ALREADY_REGISTERED_SUFFIX")]
    WebAuthAlreadyRegisteredSuffix = 885,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_AUTH_ALREADY_REGISTERED_END")]
    WebAuthAlreadyRegisteredEnd = 886,
    /// <summary>
    /// OnboardingPresetCreatePresetFirstHeader is 887, its body is 1878 and
    /// OnboardingPresetAnalyzePresetHeader is 1788. The rest of this onboarding block fills 1879 to
    /// 1895. 1788 and 1878 use the same digits in a different order, so the two are easy to confuse
    /// when editing.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_CREATE_PRESET_FIRST_HEADER")]
    OnboardingPresetCreatePresetFirstHeader = 887,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_CREATE_PRESET_FIRST_BODY")]
    OnboardingPresetCreatePresetFirstBody = 1878,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_ANALYZE_PRESET_HEADER")]
    OnboardingPresetAnalyzePresetHeader = 1788,
    /// <summary>
    /// Now analyze preset
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_ANALYZE_PRESET_BODY_PREFIX")]
    OnboardingPresetAnalyzePresetBodyPrefix = 1879,
    /// <summary>
    /// OnboardingPresetAnalyzePresetBodyPrefix (1879) and Suffix (1880) split one body. Their
    /// WindowsOrLinux forms are 1887 and 1888, each eight higher.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_ANALYZE_PRESET_BODY_SUFFIX")]
    OnboardingPresetAnalyzePresetBodySuffix = 1880,
    /// <summary>
    /// Start video
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_START_VIDEO_HEADER")]
    OnboardingPresetStartVideoHeader = 1881,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_START_VIDEO_BODY")]
    OnboardingPresetStartVideoBody = 1882,
    /// <summary>
    /// Resume video and close
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_RESUME_VIDEO_HEADER")]
    OnboardingPresetResumeVideoHeader = 1883,
    /// <summary>
    /// The resume keys take 1883 to 1885, and the paused header is 1886. The WindowsOrLinux bodies
    /// for start video, resume and resume-and-close are 1889 to 1891, and the start video body
    /// itself is 1882.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_RESUME_VIDEO_BODY")]
    OnboardingPresetResumeVideoBody = 1884,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_RESUME_VIDEO_AND_CLOSE_BODY")]
    OnboardingPresetResumeVideoAndCloseBody = 1885,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_VIDEO_PAUSED_HEADER")]
    OnboardingPresetVideoPausedHeader = 1886,
    /// <summary>
    /// Windows/Linux specific
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_ANALYZE_PRESET_BODY_PREFIX_WINDOWS_OR_LINUX")]
    OnboardingPresetAnalyzePresetBodyPrefixWindowsOrLinux = 1887,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_ANALYZE_PRESET_BODY_SUFFIX_WINDOWS_OR_LINUX")]
    OnboardingPresetAnalyzePresetBodySuffixWindowsOrLinux = 1888,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_START_VIDEO_BODY_WINDOWS_OR_LINUX")]
    OnboardingPresetStartVideoBodyWindowsOrLinux = 1889,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_RESUME_VIDEO_BODY_WINDOWS_OR_LINUX")]
    OnboardingPresetResumeVideoBodyWindowsOrLinux = 1890,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_RESUME_VIDEO_AND_CLOSE_BODY_WINDOWS_OR_LINUX")]
    OnboardingPresetResumeVideoAndCloseBodyWindowsOrLinux = 1891,
    /// <summary>
    /// OnboardingPresetSelectedAreaDidNotCoverSubtitles at 1892 falls inside the platform-specific
    /// block by number, but its name has no WindowsOrLinux. The WindowsOrLinux create-preset
    /// prefix/suffix at 1893/1894 and the first-body variant at 1895 follow it.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_SELECTED_AREA_DID_NOT_COVER_SUBTITLES")]
    OnboardingPresetSelectedAreaDidNotCoverSubtitles = 1892,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_CREATE_PRESET_PREFIX_WINDOWS_OR_LINUX")]
    OnboardingPresetCreatePresetPrefixWindowsOrLinux = 1893,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_CREATE_PRESET_SUFFIX_WINDOWS_OR_LINUX")]
    OnboardingPresetCreatePresetSuffixWindowsOrLinux = 1894,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ONBOARDING_PRESET_CREATE_PRESET_FIRST_BODY_WINDOWS_OR_LINUX")]
    OnboardingPresetCreatePresetFirstBodyWindowsOrLinux = 1895,
    /// <summary>
    /// App update alert (new version available)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("APP_UPDATE_SYVIRIA")]
    AppUpdateTheApp = 1896,
    /// <summary>
    /// The app update alert keys take 1896 to 1898. AppUpdateLater at 875 is a separate key.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("APP_UPDATE_SKIP")]
    AppUpdateSkip = 1897,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("APP_UPDATE_NEW_VERSION_AVAILABLE")]
    AppUpdateNewVersionAvailable = 1898,
    /// <summary>
    /// Web UI - Additional text messages
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_MOBILE_WATCH_DEMO")]
    WebMobileWatchDemo = 1902,
    /// <summary>
    /// WebMobileWatchDemo (1902) and WebOsModalComingSoon (1903) are declared before WebDownloadApp
    /// (1901) and the PressToStartVideo pair (1899/1900), so this stretch runs against value order.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_OS_MODAL_COMING_SOON")]
    WebOsModalComingSoon = 1903,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_DOWNLOAD_SYVIRIA")]
    WebDownloadApp = 1901,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_START_VIDEO_PREFIX")]
    PressToStartVideoPrefix = 1899,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESS_TO_START_VIDEO_SUFFIX")]
    PressToStartVideoSuffix = 1900,
    /// <summary>
    /// These are new variants of English-plural pairs introduced for Arabic &apos;dual&apos; and
    /// non-English &apos;paucal&apos; number categories. English
    /// will never use any of these; non-English schemas will override the
    /// affected pairs to use one of the new keys instead of the paired
    /// singular/plural keys.
    /// 
    /// Arabic dual and many suffixes (4300-4315)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SAVED_DUAL_SUFFIX")]
    AnalysesSavedDualSuffix = 4300,
    /// <summary>
    /// The dual and many suffixes follow one formula over eight count families. For family f, dual
    /// is 4300 + 2f and many is 4301 + 2f. The families in order are: 0 analyses saved, 1 number of
    /// words, 2 preset-deletion body, 3 presets selected, 4 analyses-deletion body, 5 analyses
    /// selected, 6 multiple results, 7 multiple presets. Here f = 0 gives 4301 for many.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SAVED_MANY_SUFFIX")]
    AnalysesSavedManySuffix = 4301,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NUMBER_OF_WORDS_DUAL_SUFFIX")]
    NumberOfWordsDualSuffix = 4302,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NUMBER_OF_WORDS_MANY_SUFFIX")]
    NumberOfWordsManySuffix = 4303,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_PRESETS_BODY_DUAL_SUFFIX")]
    DeleteSelectedPresetsBodyDualSuffix = 4304,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_PRESETS_BODY_MANY_SUFFIX")]
    DeleteSelectedPresetsBodyManySuffix = 4305,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_SELECTED_DUAL_SUFFIX")]
    PresetsSelectedDualSuffix = 4306,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_SELECTED_MANY_SUFFIX")]
    PresetsSelectedManySuffix = 4307,
    /// <summary>
    /// This is family 4: 4300 + 8 = 4308 for dual and 4309 for many, matching the analyses-deletion
    /// body keys at 181 to 183.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_ANALYSES_BODY_DUAL_SUFFIX")]
    DeleteSelectedAnalysesBodyDualSuffix = 4308,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_ANALYSES_BODY_MANY_SUFFIX")]
    DeleteSelectedAnalysesBodyManySuffix = 4309,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SELECTED_DUAL_SUFFIX")]
    AnalysesSelectedDualSuffix = 4310,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SELECTED_MANY_SUFFIX")]
    AnalysesSelectedManySuffix = 4311,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_RESULTS_FOUND_DUAL_SUFFIX")]
    MultipleResultsFoundDualSuffix = 4312,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_RESULTS_FOUND_MANY_SUFFIX")]
    MultipleResultsFoundManySuffix = 4313,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_PRESETS_SELECTED_DUAL_SUFFIX")]
    MultiplePresetsSelectedDualSuffix = 4314,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_PRESETS_SELECTED_MANY_SUFFIX")]
    MultiplePresetsSelectedManySuffix = 4315,
    /// <summary>
    /// Paucal suffixes (4400-4407)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SAVED_PAUCAL_SUFFIX")]
    AnalysesSavedPaucalSuffix = 4400,
    /// <summary>
    /// The paucal suffixes are 4400 + f, using the same family order as the dual block.
    /// NumberOfWordsPaucalSuffix, family 1, is 4401, and the last, family 7, is 4407.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NUMBER_OF_WORDS_PAUCAL_SUFFIX")]
    NumberOfWordsPaucalSuffix = 4401,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_PRESETS_BODY_PAUCAL_SUFFIX")]
    DeleteSelectedPresetsBodyPaucalSuffix = 4402,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("PRESETS_SELECTED_PAUCAL_SUFFIX")]
    PresetsSelectedPaucalSuffix = 4403,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("DELETE_SELECTED_ANALYSES_BODY_PAUCAL_SUFFIX")]
    DeleteSelectedAnalysesBodyPaucalSuffix = 4404,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SELECTED_PAUCAL_SUFFIX")]
    AnalysesSelectedPaucalSuffix = 4405,
    /// <summary>
    /// Family 6 gives 4406, which goes with MultipleResultsFoundPrefix at 208.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_RESULTS_FOUND_PAUCAL_SUFFIX")]
    MultipleResultsFoundPaucalSuffix = 4406,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("MULTIPLE_PRESETS_SELECTED_PAUCAL_SUFFIX")]
    MultiplePresetsSelectedPaucalSuffix = 4407,
    /// <summary>
    /// Singular-form variants (4410-4411)
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSES_SAVED_SINGULAR_SUFFIX")]
    AnalysesSavedSingularSuffix = 4410,
    /// <summary>
    /// AnalysesSavedSingularSuffix (4410) and NumberOfWordsSingularSuffix (4411) are the only
    /// singular-form variants. No member uses 4408 or 4409, so this block starts at 4410 instead of
    /// directly after 4407.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("NUMBER_OF_WORDS_SINGULAR_SUFFIX")]
    NumberOfWordsSingularSuffix = 4411,
    /// <summary>
    /// WebSettingsCancelledInfoSuffix at 4500 is the suffix for the prefix at 609, and the next two
    /// values, 4501 and 4502, go with 641 and 635. These three come just before
    /// WebSettingsCancelAction at 4503.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_CANCELLED_INFO_SUFFIX")]
    WebSettingsCancelledInfoSuffix = 4500,
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SETTINGS_SUB_CANCELLED_SUFFIX")]
    WebSettingsSubCancelledSuffix = 4501,
    /// <summary>
    /// WebSignupAgreeSuffix at 4502 is the last member declared but not the highest value.
    /// Enum.GetValues places it before 4503, and its prefix is 635.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalNameAttribute("WEB_SIGNUP_AGREE_SUFFIX")]
    WebSignupAgreeSuffix = 4502,
  }

  #endregion
}
