#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace App.Messages {

  /// <summary>
  /// Writing systems detected in a text; the values are stored in the analyses database.
  /// </summary>
  public enum ScriptIdentifier {
    [pbr::OriginalName("SCRIPT_IDENTIFIER_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("LATIN")] Latin = 1,
    [pbr::OriginalName("VIETNAMESE")] Vietnamese = 2,
    [pbr::OriginalName("FRAKTUR")] Fraktur = 3,
    [pbr::OriginalName("JAPANESE")] Japanese = 4,
    [pbr::OriginalName("JAPANESE_LANGUAGE")] JapaneseLanguage = 5,
    [pbr::OriginalName("HANGUL")] Hangul = 6,
    [pbr::OriginalName("SIMPLIFIED_CHINESE")] SimplifiedChinese = 7,
    [pbr::OriginalName("TRADITIONAL_CHINESE")] TraditionalChinese = 8,
    [pbr::OriginalName("GENERAL_CHINESE")] GeneralChinese = 9,
    [pbr::OriginalName("CYRILLIC")] Cyrillic = 10,
    [pbr::OriginalName("GREEK")] Greek = 11,
    [pbr::OriginalName("ARABIC")] Arabic = 12,
    [pbr::OriginalName("HEBREW")] Hebrew = 13,
    [pbr::OriginalName("SYRIAC")] Syriac = 14,
    [pbr::OriginalName("THAANA")] Thaana = 15,
    [pbr::OriginalName("DEVANAGARI")] Devanagari = 16,
    [pbr::OriginalName("BENGALI")] Bengali = 17,
    [pbr::OriginalName("GURMUKHI")] Gurmukhi = 18,
    [pbr::OriginalName("GUJARATI")] Gujarati = 19,
    [pbr::OriginalName("ORIYA")] Oriya = 20,
    [pbr::OriginalName("TAMIL")] Tamil = 21,
    [pbr::OriginalName("TELUGU")] Telugu = 22,
    [pbr::OriginalName("KANNADA")] Kannada = 23,
    [pbr::OriginalName("MALAYALAM")] Malayalam = 24,
    [pbr::OriginalName("SINHALA")] Sinhala = 25,
    [pbr::OriginalName("THAI")] Thai = 26,
    [pbr::OriginalName("LAO")] Lao = 27,
    [pbr::OriginalName("TIBETAN")] Tibetan = 28,
    [pbr::OriginalName("MYANMAR")] Myanmar = 29,
    [pbr::OriginalName("GEORGIAN")] Georgian = 30,
    [pbr::OriginalName("ETHIOPIC")] Ethiopic = 31,
    [pbr::OriginalName("CANADIAN_ABORIGINAL")] CanadianAboriginal = 32,
    [pbr::OriginalName("CHEROKEE")] Cherokee = 33,
    [pbr::OriginalName("KHMER")] Khmer = 34,
    [pbr::OriginalName("ARMENIAN")] Armenian = 35,
  }
}

#endregion Designer generated code
