/*
 * Enumerates the streaming presets a protobuf message field can name, using the integers that are
 * written to the wire. The OriginalName attribute on each member carries the schema spelling that
 * JSON text and reflection use. Named entries run from 1 through 22, and the reserved identifiers
 * continue without gaps up to 55, so every integer from 0 to 55 maps to a member.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Messages {

  public enum StreamingPreset {
    /// <summary>
    /// This zero member is the proto3 default, so a field that was never set decodes to
    /// PerfectPresetIdentifierUnknown and not to any named preset.
    /// </summary>
    [pbr::OriginalName("PERFECT_PRESET_IDENTIFIER_UNKNOWN")] PerfectPresetIdentifierUnknown = 0,
    [pbr::OriginalName("NETFLIX")] Netflix = 1,
    [pbr::OriginalName("YOUTUBE_PRESET")] YoutubePreset = 2,
    [pbr::OriginalName("DISNEY_PLUS")] DisneyPlus = 3,
    [pbr::OriginalName("HBO_MAX")] HboMax = 4,
    [pbr::OriginalName("APPLE_TV")] AppleTv = 5,
    [pbr::OriginalName("PEACOCK")] Peacock = 6,
    [pbr::OriginalName("PRIME_VIDEO")] PrimeVideo = 7,
    [pbr::OriginalName("HULU")] Hulu = 8,
    [pbr::OriginalName("MGM_PLUS")] MgmPlus = 9,
    [pbr::OriginalName("PARAMOUNT_PLUS")] ParamountPlus = 10,
    [pbr::OriginalName("ROKU_CHANNEL")] RokuChannel = 11,
    [pbr::OriginalName("TIKTOK_PRESET")] TiktokPreset = 12,
    [pbr::OriginalName("ARTE_TV")] ArteTv = 13,
    [pbr::OriginalName("UDEMY")] Udemy = 14,
    [pbr::OriginalName("CINEBY")] Cineby = 15,
    [pbr::OriginalName("VIMEO")] Vimeo = 16,
    [pbr::OriginalName("ANIMELON")] Animelon = 17,
    [pbr::OriginalName("HI_ANIME")] HiAnime = 18,
    [pbr::OriginalName("TUBI_TV")] TubiTv = 19,
    [pbr::OriginalName("PLUTO_TV")] PlutoTv = 20,
    [pbr::OriginalName("RAKUTEN_VIKI")] RakutenViki = 21,
    /// <summary>
    /// This is the last named entry, and the next number, 23, begins the reserved identifiers.
    /// </summary>
    [pbr::OriginalName("ASB_PLAYER")] AsbPlayer = 22,
    /// <summary>
    /// The reserved identifiers are numbered from 3, not 1, so each value is its suffix plus 20:
    /// ReservedIdentifier3 = 23 and ReservedIdentifier35 = 55.
    /// </summary>
    [pbr::OriginalName("RESERVED_IDENTIFIER_3")] ReservedIdentifier3 = 23,
    [pbr::OriginalName("RESERVED_IDENTIFIER_4")] ReservedIdentifier4 = 24,
    [pbr::OriginalName("RESERVED_IDENTIFIER_5")] ReservedIdentifier5 = 25,
    [pbr::OriginalName("RESERVED_IDENTIFIER_6")] ReservedIdentifier6 = 26,
    [pbr::OriginalName("RESERVED_IDENTIFIER_7")] ReservedIdentifier7 = 27,
    [pbr::OriginalName("RESERVED_IDENTIFIER_8")] ReservedIdentifier8 = 28,
    [pbr::OriginalName("RESERVED_IDENTIFIER_9")] ReservedIdentifier9 = 29,
    [pbr::OriginalName("RESERVED_IDENTIFIER_10")] ReservedIdentifier10 = 30,
    [pbr::OriginalName("RESERVED_IDENTIFIER_11")] ReservedIdentifier11 = 31,
    [pbr::OriginalName("RESERVED_IDENTIFIER_12")] ReservedIdentifier12 = 32,
    [pbr::OriginalName("RESERVED_IDENTIFIER_13")] ReservedIdentifier13 = 33,
    [pbr::OriginalName("RESERVED_IDENTIFIER_14")] ReservedIdentifier14 = 34,
    [pbr::OriginalName("RESERVED_IDENTIFIER_15")] ReservedIdentifier15 = 35,
    [pbr::OriginalName("RESERVED_IDENTIFIER_16")] ReservedIdentifier16 = 36,
    [pbr::OriginalName("RESERVED_IDENTIFIER_17")] ReservedIdentifier17 = 37,
    [pbr::OriginalName("RESERVED_IDENTIFIER_18")] ReservedIdentifier18 = 38,
    [pbr::OriginalName("RESERVED_IDENTIFIER_19")] ReservedIdentifier19 = 39,
    [pbr::OriginalName("RESERVED_IDENTIFIER_20")] ReservedIdentifier20 = 40,
    [pbr::OriginalName("RESERVED_IDENTIFIER_21")] ReservedIdentifier21 = 41,
    [pbr::OriginalName("RESERVED_IDENTIFIER_22")] ReservedIdentifier22 = 42,
    [pbr::OriginalName("RESERVED_IDENTIFIER_23")] ReservedIdentifier23 = 43,
    [pbr::OriginalName("RESERVED_IDENTIFIER_24")] ReservedIdentifier24 = 44,
    [pbr::OriginalName("RESERVED_IDENTIFIER_25")] ReservedIdentifier25 = 45,
    [pbr::OriginalName("RESERVED_IDENTIFIER_26")] ReservedIdentifier26 = 46,
    [pbr::OriginalName("RESERVED_IDENTIFIER_27")] ReservedIdentifier27 = 47,
    [pbr::OriginalName("RESERVED_IDENTIFIER_28")] ReservedIdentifier28 = 48,
    [pbr::OriginalName("RESERVED_IDENTIFIER_29")] ReservedIdentifier29 = 49,
    [pbr::OriginalName("RESERVED_IDENTIFIER_30")] ReservedIdentifier30 = 50,
    [pbr::OriginalName("RESERVED_IDENTIFIER_31")] ReservedIdentifier31 = 51,
    [pbr::OriginalName("RESERVED_IDENTIFIER_32")] ReservedIdentifier32 = 52,
    [pbr::OriginalName("RESERVED_IDENTIFIER_33")] ReservedIdentifier33 = 53,
    [pbr::OriginalName("RESERVED_IDENTIFIER_34")] ReservedIdentifier34 = 54,
    /// <summary>
    /// 55 is the largest number here. A higher value read from data still becomes a StreamingPreset
    /// cast, for which Enum.IsDefined is false and ToString gives only the digits. A new member
    /// takes 56 onward, since renumbering an existing member would change what values that were
    /// already stored or sent decode to.
    /// </summary>
    [pbr::OriginalName("RESERVED_IDENTIFIER_35")] ReservedIdentifier35 = 55,
  }
}

#endregion Designer generated code
