/*
 * Lists the language detectors a protobuf message field can name, keyed by the integer that is
 * written to the wire. The OriginalName attribute on each member keeps the schema spelling that
 * JSON text and reflection use.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Messages {

  public enum LanguageDetectionModel {
    /// <summary>
    /// Zero is the proto3 default, so an unset field reads back as this member.
    /// </summary>
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_UNKNOWN")] LanguageDetectionModelUnknown = 0,
    [pbr::OriginalName("APPLE_NATURAL_LANGUAGE")] AppleNaturalLanguage = 1,
    [pbr::OriginalName("FAST_TEXT")] FastText = 2,
    /// <summary>
    /// The numbers skip from 2 to 4, so a 3 in decoded data matches no member: Enum.IsDefined
    /// returns false for it and ToString yields "3".
    /// </summary>
    [pbr::OriginalName("CLD3")] Cld3 = 4,
    [pbr::OriginalName("TEXTCAT")] Textcat = 5,
    [pbr::OriginalName("MICROSOFT_LANGUAGE_DETECTION")] MicrosoftLanguageDetection = 6,
    /// <summary>
    /// The reserved members fill 7 to 16, and each value is its suffix plus 6, so
    /// LanguageDetectionModelReserved1 = 7.
    /// </summary>
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_1")] LanguageDetectionModelReserved1 = 7,
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_2")] LanguageDetectionModelReserved2 = 8,
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_3")] LanguageDetectionModelReserved3 = 9,
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_4")] LanguageDetectionModelReserved4 = 10,
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_5")] LanguageDetectionModelReserved5 = 11,
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_6")] LanguageDetectionModelReserved6 = 12,
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_7")] LanguageDetectionModelReserved7 = 13,
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_8")] LanguageDetectionModelReserved8 = 14,
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_9")] LanguageDetectionModelReserved9 = 15,
    [pbr::OriginalName("LANGUAGE_DETECTION_MODEL_RESERVED_10")] LanguageDetectionModelReserved10 = 16,
  }
}

#endregion Designer generated code
