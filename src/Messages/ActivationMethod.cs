using pbr = global::Google.Protobuf.Reflection;

namespace Messages;

#region Enums
/// <summary>
/// An enumerated type indicating possible states for a toggle (e.g. on/off) control.
/// </summary>
public enum ToggleState {
  /// <summary>
  /// The state of the toggle is unknown.
  /// </summary>
  [pbr::OriginalName("TOGGLE_STATE_UNKNOWN")] Unknown = 0,
  /// <summary>
  /// True state.
  /// </summary>
  [pbr::OriginalName("TRUE")] True = 1,
  /// <summary>
  /// False state.
  /// </summary>
  [pbr::OriginalName("FALSE")] False = 2,
}

/// <summary>
/// An enumerated type of indicating all possible methods employed to activate Syviria.
/// </summary>
public enum ActivationMethod {
  /// <summary>
  /// The method in which Syviria was activated is unknown.
  /// </summary>
  [pbr::OriginalName("ACTIVATION_METHOD_UNKNOWN")] Unknown = 0,
  /// <summary>
  /// Analysis was initiated by capturing on-screen text.
  /// </summary>
  [pbr::OriginalName("ANALYZE_CAPTURED_TEXT")] AnalyzeCapturedText = 1,
  /// <summary>
  /// Analysis was initiated by selected text.
  /// </summary>
  [pbr::OriginalName("ANALYZE_SELECTED_TEXT")] AnalyzeSelectedText = 2,
  /// <summary>
  /// Analysis was initiated using one of the explicitly offered presets.
  /// </summary>
  [pbr::OriginalName("ANALYZE_PRESET")] AnalyzePreset = 3,
  /// <summary>
  /// Analysis was initiated by using a perfect preset.
  /// </summary>
  [pbr::OriginalName("ANALYZE_PERFECT_PRESET")] AnalyzePerfectPreset = 4,
  /// <summary>
  /// Analysis was initiated in the context of some other use of the application, something
  /// outside the prior categories.
  /// </summary>
  [pbr::OriginalName("MISCELLANEOUS")] Miscellaneous = 5,
  /// <summary>
  /// Analysis was initiated by cycling to the left.
  /// </summary>
  [pbr::OriginalName("LEFT_CYCLE")] LeftCycle = 6,
  /// <summary>
  /// Analysis was initiated by cycling to the right.
  /// </summary>
  [pbr::OriginalName("RIGHT_CYCLE")] RightCycle = 7,
  /// <summary>
  /// Analysis was initiated using a preset, with the paused video to resume afterwards.
  /// </summary>
  [pbr::OriginalName("ANALYZE_PRESET_RESUME")] AnalyzePresetResume = 8,
}

/// <summary>
/// An enumerated type of all currently recognized operating systems.
/// </summary>
public enum OperatingSystem {
  /// <summary>
  /// The operating system is unknown.
  /// </summary>
  [pbr::OriginalName("OPERATING_SYSTEM_UNKNOWN")] Unknown = 0,
  [pbr::OriginalName("MACOS_GENERAL")] MacOsGeneral = 1,
  [pbr::OriginalName("MACOS_CATALINA_10_15")] MacOsCatalina1015 = 2,
  [pbr::OriginalName("MACOS_BIG_SUR_11")] MacOsBigSur11 = 3,
  [pbr::OriginalName("MACOS_MONTEREY_12")] MacOsMonterey12 = 4,
  [pbr::OriginalName("MACOS_VENTURA_13")] MacOsVentura13 = 5,
  [pbr::OriginalName("MACOS_SONOMA_14")] MacOsSonoma14 = 6,
  [pbr::OriginalName("MACOS_SEQUOIA_15")] MacOsSequoia15 = 7,
  [pbr::OriginalName("MACOS_TAHOE_26")] MacOsTahoe26 = 8,
  [pbr::OriginalName("WINDOWS_GENERAL")] WindowsGeneral = 9,
  [pbr::OriginalName("WINDOWS_10")] Windows10 = 10,
  [pbr::OriginalName("WINDOWS_11")] Windows11 = 11,
  [pbr::OriginalName("LINUX_GENERAL")] LinuxGeneral = 13,
  [pbr::OriginalName("UBUNTU")] Ubuntu = 14,
  [pbr::OriginalName("LINUX_MINT")] LinuxMint = 15,
  [pbr::OriginalName("FEDORA")] Fedora = 16,
  [pbr::OriginalName("OPEN_SUSE")] OpenSuse = 17,
  [pbr::OriginalName("ARCH_LINUX")] ArchLinux = 18,
  [pbr::OriginalName("GENTOO")] Gentoo = 19,
  [pbr::OriginalName("DEBIAN")] Debian = 20,
  [pbr::OriginalName("KALI_LINUX")] KaliLinux = 21,
  [pbr::OriginalName("CENT_OS")] CentOs = 22,
  [pbr::OriginalName("ALMA_LINUX")] AlmaLinux = 23,
  [pbr::OriginalName("ROCKY_LINUX")] RockyLinux = 24,
  [pbr::OriginalName("RED_HAT_ENTERPRISE_LINUX")] RedHatEnterpriseLinux = 25,
  [pbr::OriginalName("POP_OS")] PopOs = 26,
  [pbr::OriginalName("ZORIN_OS")] ZorinOs = 27,
  [pbr::OriginalName("OMARCHY")] Omarchy = 28,
  [pbr::OriginalName("ANDROID")] Android = 29,
  [pbr::OriginalName("IOS")] Ios = 30,
  [pbr::OriginalName("CHROME_OS")] ChromeOs = 31,
  [pbr::OriginalName("MAC_OS_27")] MacOs27 = 32,
  [pbr::OriginalName("MAC_OS_28")] MacOs28 = 33,
  [pbr::OriginalName("MAC_OS_29")] MacOs29 = 34,
  [pbr::OriginalName("MAC_OS_30")] MacOs30 = 35,
  [pbr::OriginalName("MAC_OS_31")] MacOs31 = 36,
  [pbr::OriginalName("MAC_OS_32")] MacOs32 = 37,
  [pbr::OriginalName("MAC_OS_33")] MacOs33 = 38,
  [pbr::OriginalName("MAC_OS_34")] MacOs34 = 39,
  [pbr::OriginalName("MAC_OS_35")] MacOs35 = 40,
  [pbr::OriginalName("MAC_OS_36")] MacOs36 = 41,
  [pbr::OriginalName("MAC_OS_37")] MacOs37 = 42,
  [pbr::OriginalName("MAC_OS_38")] MacOs38 = 43,
  [pbr::OriginalName("MAC_OS_39")] MacOs39 = 44,
  [pbr::OriginalName("MAC_OS_40")] MacOs40 = 45,
  [pbr::OriginalName("MAC_OS_41")] MacOs41 = 46,
  [pbr::OriginalName("MAC_OS_42")] MacOs42 = 47,
  [pbr::OriginalName("MAC_OS_43")] MacOs43 = 48,
  [pbr::OriginalName("MAC_OS_44")] MacOs44 = 49,
  [pbr::OriginalName("MAC_OS_45")] MacOs45 = 50,
  [pbr::OriginalName("MAC_OS_46")] MacOs46 = 51,
  [pbr::OriginalName("MAC_OS_47")] MacOs47 = 52,
  [pbr::OriginalName("MAC_OS_48")] MacOs48 = 53,
  [pbr::OriginalName("MAC_OS_49")] MacOs49 = 54,
  [pbr::OriginalName("MAC_OS_50")] MacOs50 = 55,
  [pbr::OriginalName("MAC_OS_51")] MacOs51 = 56,
  [pbr::OriginalName("MAC_OS_52")] MacOs52 = 57,
  [pbr::OriginalName("MAC_OS_53")] MacOs53 = 58,
  [pbr::OriginalName("MAC_OS_54")] MacOs54 = 59,
  [pbr::OriginalName("MAC_OS_55")] MacOs55 = 60,
  [pbr::OriginalName("MAC_OS_56")] MacOs56 = 61,
  [pbr::OriginalName("MAC_OS_57")] MacOs57 = 62,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_1")] OperatingSystemReserved1 = 63,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_2")] OperatingSystemReserved2 = 64,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_3")] OperatingSystemReserved3 = 65,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_4")] OperatingSystemReserved4 = 66,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_5")] OperatingSystemReserved5 = 67,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_6")] OperatingSystemReserved6 = 68,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_7")] OperatingSystemReserved7 = 69,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_8")] OperatingSystemReserved8 = 70,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_9")] OperatingSystemReserved9 = 71,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_10")] OperatingSystemReserved10 = 72,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_11")] OperatingSystemReserved11 = 73,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_12")] OperatingSystemReserved12 = 74,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_13")] OperatingSystemReserved13 = 75,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_14")] OperatingSystemReserved14 = 76,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_15")] OperatingSystemReserved15 = 77,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_16")] OperatingSystemReserved16 = 78,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_17")] OperatingSystemReserved17 = 79,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_18")] OperatingSystemReserved18 = 80,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_19")] OperatingSystemReserved19 = 81,
  [pbr::OriginalName("OPERATING_SYSTEM_RESERVED_20")] OperatingSystemReserved20 = 82,
}

/// <summary>
/// An enumerated type describing the different ways in which a response was shared.
/// </summary>
public enum ShareSource {
  /// <summary>
  /// The origin of the response sharing was not defined.
  /// </summary>
  [pbr::OriginalName("SHARE_SOURCE_UNKNOWN")] Unknown = 0,
  /// <summary>
  /// The response was copied and pasted to the clipboard.
  /// </summary>
  [pbr::OriginalName("SHARE_SOURCE_COPY")] Copy = 1,
  /// <summary>
  /// The response was shared to WhatsApp.
  /// </summary>
  [pbr::OriginalName("SHARE_SOURCE_WHATSAPP")] WhatsApp = 2,
  /// <summary>
  /// The response was shared to Reddit.
  /// </summary>
  [pbr::OriginalName("SHARE_SOURCE_REDDIT")] Reddit = 3,
  /// <summary>
  /// The response was shared to X social media.
  /// </summary>
  [pbr::OriginalName("SHARE_SOURCE_X")] X = 4,
  /// <summary>
  /// The response was shared to Facebook.
  /// </summary>
  [pbr::OriginalName("SHARE_SOURCE_FACEBOOK")] Facebook = 5,
  /// <summary>
  /// The response was shared via the extension.
  /// </summary>
  [pbr::OriginalName("SHARE_SOURCE_EXTENSION")] Extension = 6,
}
#endregion
