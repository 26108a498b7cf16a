#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace App.Messages {

  /// <summary>
  /// Plausibility rules that flag suspect local OCR output.
  /// </summary>
  public enum TextValidationRule {
    [pbr::OriginalName("TEXT_VALIDATION_RULE_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("ALL_CAPS_LINE_IN_LOWERCASE_CONTEXT")] AllCapsLineInLowercaseContext = 1,
    [pbr::OriginalName("ALL_PUNCTUATION_LINE")] AllPunctuationLine = 2,
    [pbr::OriginalName("BAD_LINE_ENDING")] BadLineEnding = 3,
    [pbr::OriginalName("CHINESE_CONSECUTIVE_NEWLINES")] ChineseConsecutiveNewlines = 4,
    [pbr::OriginalName("CHINESE_FORBIDDEN_CHARACTERS")] ChineseForbiddenCharacters = 5,
    [pbr::OriginalName("CHINESE_LINE_STARTS_WITH_PUNCTUATION")] ChineseLineStartsWithPunctuation = 6,
    [pbr::OriginalName("CHINESE_MULTIPLE_SINGLE_CHAR_LINES")] ChineseMultipleSingleCharLines = 7,
    [pbr::OriginalName("CHINESE_PATTERN_MISMATCH")] ChinesePatternMismatch = 8,
    [pbr::OriginalName("CHINESE_PUNCTUATION_IN_MIDDLE")] ChinesePunctuationInMiddle = 9,
    [pbr::OriginalName("CHINESE_SPACED_THREE_CHAR_PATTERN")] ChineseSpacedThreeCharPattern = 10,
    [pbr::OriginalName("CHINESE_SPACED_TWO_CHAR_PATTERN")] ChineseSpacedTwoCharPattern = 11,
    [pbr::OriginalName("DANGLING_PERIOD")] DanglingPeriod = 12,
    [pbr::OriginalName("DANGLING_RIGHT_BRACKET")] DanglingRightBracket = 13,
    [pbr::OriginalName("EXCESSIVE_VOWELS")] ExcessiveVowels = 14,
    [pbr::OriginalName("FORBIDDEN_LOOSE_CHARACTER")] ForbiddenLooseCharacter = 15,
    [pbr::OriginalName("FORBIDDEN_WORD_ENDING")] ForbiddenWordEnding = 16,
    [pbr::OriginalName("FORBIDDEN_WORD_START")] ForbiddenWordStart = 17,
    [pbr::OriginalName("INVALID_CASE_INSENSITIVE_WORD")] InvalidCaseInsensitiveWord = 18,
    [pbr::OriginalName("INVALID_CASE_SENSITIVE_SUBSTRING")] InvalidCaseSensitiveSubstring = 19,
    [pbr::OriginalName("INVALID_CASE_SENSITIVE_WORD")] InvalidCaseSensitiveWord = 20,
    [pbr::OriginalName("INVALID_LINE_START")] InvalidLineStart = 21,
    [pbr::OriginalName("INVALID_RAW_SUBSTRING")] InvalidRawSubstring = 22,
    [pbr::OriginalName("INVALID_SUBSTRING")] InvalidSubstring = 23,
    [pbr::OriginalName("JAPANESE_CONSECUTIVE_NEWLINES")] JapaneseConsecutiveNewlines = 24,
    [pbr::OriginalName("JAPANESE_WITH_LATIN_LETTERS")] JapaneseWithLatinLetters = 25,
    [pbr::OriginalName("LEADING_MIXED_NUMBER_WORD")] LeadingMixedNumberWord = 26,
    [pbr::OriginalName("LETTER_NUMBER_LETTER")] LetterNumberLetter = 27,
    [pbr::OriginalName("MULTIPLE_NUMBERS_LINE")] MultipleNumbersLine = 28,
    [pbr::OriginalName("NON_LATIN_SCRIPT_WITH_LATIN_CHARS")] NonLatinScriptWithLatinChars = 29,
    [pbr::OriginalName("REPEATED_SINGLE_CHARS")] RepeatedSingleChars = 30,
    [pbr::OriginalName("SHORT_INVALID_WORD")] ShortInvalidWord = 31,
    [pbr::OriginalName("SHORT_VALID_WORD")] ShortValidWord = 32,
    [pbr::OriginalName("SINGLE_CHAR_LINE")] SingleCharLine = 33,
    [pbr::OriginalName("TESSERACT_OCR_ERROR")] TesseractOcrError = 34,
    [pbr::OriginalName("TWO_CAPITAL_LETTERS_ONLY")] TwoCapitalLettersOnly = 35,
    [pbr::OriginalName("TWO_NUMBERS_ONLY")] TwoNumbersOnly = 36,
    [pbr::OriginalName("TWO_SINGLE_CHARS_LINE")] TwoSingleCharsLine = 37,
    [pbr::OriginalName("WEIRD_CAPITALIZATION")] WeirdCapitalization = 38,
  }
}

#endregion Designer generated code
