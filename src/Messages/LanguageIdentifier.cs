#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Messages {

  /// <summary>
  /// Enumeration of supported languages
  /// </summary>
  public enum LanguageIdentifier {
    /// <summary>
    /// Unknown language
    /// </summary>
    [pbr::OriginalName("LANGUAGE_IDENTIFIER_UNKNOWN")] Unknown = 0,
    /// <summary>
    /// English
    /// </summary>
    [pbr::OriginalName("ENGLISH")] English = 1,
    /// <summary>
    /// Spanish
    /// </summary>
    [pbr::OriginalName("SPANISH")] Spanish = 2,
    /// <summary>
    /// French
    /// </summary>
    [pbr::OriginalName("FRENCH")] French = 3,
    /// <summary>
    /// German
    /// </summary>
    [pbr::OriginalName("GERMAN")] German = 4,
    /// <summary>
    /// Italian
    /// </summary>
    [pbr::OriginalName("ITALIAN")] Italian = 5,
    /// <summary>
    /// Portuguese
    /// </summary>
    [pbr::OriginalName("PORTUGUESE")] Portuguese = 6,
    /// <summary>
    /// Russian
    /// </summary>
    [pbr::OriginalName("RUSSIAN")] Russian = 7,
    /// <summary>
    /// Chinese (Mandarin, Simplified)
    /// </summary>
    [pbr::OriginalName("CHINESE")] Chinese = 8,
    /// <summary>
    /// Japanese
    /// </summary>
    [pbr::OriginalName("JAPANESE")] Japanese = 9,
    /// <summary>
    /// Korean
    /// </summary>
    [pbr::OriginalName("KOREAN")] Korean = 10,
    /// <summary>
    /// Arabic
    /// </summary>
    [pbr::OriginalName("ARABIC")] Arabic = 11,
    /// <summary>
    /// Hindi
    /// </summary>
    [pbr::OriginalName("HINDI")] Hindi = 12,
    /// <summary>
    /// Dutch
    /// </summary>
    [pbr::OriginalName("DUTCH")] Dutch = 13,
    /// <summary>
    /// Swedish
    /// </summary>
    [pbr::OriginalName("SWEDISH")] Swedish = 14,
    /// <summary>
    /// Norwegian
    /// </summary>
    [pbr::OriginalName("NORWEGIAN")] Norwegian = 15,
    /// <summary>
    /// Danish
    /// </summary>
    [pbr::OriginalName("DANISH")] Danish = 16,
    /// <summary>
    /// Finnish
    /// </summary>
    [pbr::OriginalName("FINNISH")] Finnish = 17,
    /// <summary>
    /// Polish
    /// </summary>
    [pbr::OriginalName("POLISH")] Polish = 18,
    /// <summary>
    /// Czech
    /// </summary>
    [pbr::OriginalName("CZECH")] Czech = 19,
    /// <summary>
    /// Hungarian
    /// </summary>
    [pbr::OriginalName("HUNGARIAN")] Hungarian = 20,
    /// <summary>
    /// Greek
    /// </summary>
    [pbr::OriginalName("GREEK")] Greek = 21,
    /// <summary>
    /// Turkish
    /// </summary>
    [pbr::OriginalName("TURKISH")] Turkish = 22,
    /// <summary>
    /// Romanian
    /// </summary>
    [pbr::OriginalName("ROMANIAN")] Romanian = 23,
    /// <summary>
    /// Bulgarian
    /// </summary>
    [pbr::OriginalName("BULGARIAN")] Bulgarian = 24,
    /// <summary>
    /// Croatian
    /// </summary>
    [pbr::OriginalName("CROATIAN")] Croatian = 25,
    /// <summary>
    /// Serbian
    /// </summary>
    [pbr::OriginalName("SERBIAN")] Serbian = 26,
    /// <summary>
    /// Slovenian
    /// </summary>
    [pbr::OriginalName("SLOVENIAN")] Slovenian = 27,
    /// <summary>
    /// Slovak
    /// </summary>
    [pbr::OriginalName("SLOVAK")] Slovak = 28,
    /// <summary>
    /// Lithuanian
    /// </summary>
    [pbr::OriginalName("LITHUANIAN")] Lithuanian = 29,
    /// <summary>
    /// Latvian
    /// </summary>
    [pbr::OriginalName("LATVIAN")] Latvian = 30,
    /// <summary>
    /// Estonian
    /// </summary>
    [pbr::OriginalName("ESTONIAN")] Estonian = 31,
    /// <summary>
    /// Ukrainian
    /// </summary>
    [pbr::OriginalName("UKRAINIAN")] Ukrainian = 32,
    /// <summary>
    /// Belarusian
    /// </summary>
    [pbr::OriginalName("BELARUSIAN")] Belarusian = 33,
    /// <summary>
    /// Macedonian
    /// </summary>
    [pbr::OriginalName("MACEDONIAN")] Macedonian = 34,
    /// <summary>
    /// Albanian
    /// </summary>
    [pbr::OriginalName("ALBANIAN")] Albanian = 35,
    /// <summary>
    /// Bosnian
    /// </summary>
    [pbr::OriginalName("BOSNIAN")] Bosnian = 36,
    /// <summary>
    /// Montenegrin
    /// </summary>
    [pbr::OriginalName("MONTENEGRIN")] Montenegrin = 37,
    /// <summary>
    /// Icelandic
    /// </summary>
    [pbr::OriginalName("ICELANDIC")] Icelandic = 38,
    /// <summary>
    /// Irish
    /// </summary>
    [pbr::OriginalName("IRISH")] Irish = 39,
    /// <summary>
    /// Welsh
    /// </summary>
    [pbr::OriginalName("WELSH")] Welsh = 40,
    /// <summary>
    /// Scottish Gaelic
    /// </summary>
    [pbr::OriginalName("SCOTTISH_GAELIC")] ScottishGaelic = 41,
    /// <summary>
    /// Basque
    /// </summary>
    [pbr::OriginalName("BASQUE")] Basque = 42,
    /// <summary>
    /// Catalan
    /// </summary>
    [pbr::OriginalName("CATALAN")] Catalan = 43,
    /// <summary>
    /// Galician
    /// </summary>
    [pbr::OriginalName("GALICIAN")] Galician = 44,
    /// <summary>
    /// Maltese
    /// </summary>
    [pbr::OriginalName("MALTESE")] Maltese = 45,
    /// <summary>
    /// Thai
    /// </summary>
    [pbr::OriginalName("THAI")] Thai = 46,
    /// <summary>
    /// Vietnamese
    /// </summary>
    [pbr::OriginalName("VIETNAMESE")] Vietnamese = 47,
    /// <summary>
    /// Indonesian
    /// </summary>
    [pbr::OriginalName("INDONESIAN")] Indonesian = 48,
    /// <summary>
    /// Malay
    /// </summary>
    [pbr::OriginalName("MALAY")] Malay = 49,
    /// <summary>
    /// Tagalog
    /// </summary>
    [pbr::OriginalName("TAGALOG")] Tagalog = 50,
    /// <summary>
    /// Burmese
    /// </summary>
    [pbr::OriginalName("BURMESE")] Burmese = 51,
    /// <summary>
    /// Khmer
    /// </summary>
    [pbr::OriginalName("KHMER")] Khmer = 52,
    /// <summary>
    /// Lao
    /// </summary>
    [pbr::OriginalName("LAO")] Lao = 53,
    /// <summary>
    /// Mongolian
    /// </summary>
    [pbr::OriginalName("MONGOLIAN")] Mongolian = 54,
    /// <summary>
    /// Tibetan
    /// </summary>
    [pbr::OriginalName("TIBETAN")] Tibetan = 55,
    /// <summary>
    /// Nepali
    /// </summary>
    [pbr::OriginalName("NEPALI")] Nepali = 56,
    /// <summary>
    /// Bengali
    /// </summary>
    [pbr::OriginalName("BENGALI")] Bengali = 57,
    /// <summary>
    /// Urdu
    /// </summary>
    [pbr::OriginalName("URDU")] Urdu = 58,
    /// <summary>
    /// Punjabi
    /// </summary>
    [pbr::OriginalName("PUNJABI")] Punjabi = 59,
    /// <summary>
    /// Gujarati
    /// </summary>
    [pbr::OriginalName("GUJARATI")] Gujarati = 60,
    /// <summary>
    /// Marathi
    /// </summary>
    [pbr::OriginalName("MARATHI")] Marathi = 61,
    /// <summary>
    /// Tamil
    /// </summary>
    [pbr::OriginalName("TAMIL")] Tamil = 62,
    /// <summary>
    /// Telugu
    /// </summary>
    [pbr::OriginalName("TELUGU")] Telugu = 63,
    /// <summary>
    /// Kannada
    /// </summary>
    [pbr::OriginalName("KANNADA")] Kannada = 64,
    /// <summary>
    /// Malayalam
    /// </summary>
    [pbr::OriginalName("MALAYALAM")] Malayalam = 65,
    /// <summary>
    /// Sinhalese
    /// </summary>
    [pbr::OriginalName("SINHALESE")] Sinhalese = 66,
    /// <summary>
    /// Persian
    /// </summary>
    [pbr::OriginalName("PERSIAN")] Persian = 67,
    /// <summary>
    /// Kurdish
    /// </summary>
    [pbr::OriginalName("KURDISH")] Kurdish = 68,
    /// <summary>
    /// Pashto
    /// </summary>
    [pbr::OriginalName("PASHTO")] Pashto = 69,
    /// <summary>
    /// Dari
    /// </summary>
    [pbr::OriginalName("DARI")] Dari = 70,
    /// <summary>
    /// Uzbek
    /// </summary>
    [pbr::OriginalName("UZBEK")] Uzbek = 71,
    /// <summary>
    /// Kazakh
    /// </summary>
    [pbr::OriginalName("KAZAKH")] Kazakh = 72,
    /// <summary>
    /// Kyrgyz
    /// </summary>
    [pbr::OriginalName("KYRGYZ")] Kyrgyz = 73,
    /// <summary>
    /// Tajik
    /// </summary>
    [pbr::OriginalName("TAJIK")] Tajik = 74,
    /// <summary>
    /// Turkmen
    /// </summary>
    [pbr::OriginalName("TURKMEN")] Turkmen = 75,
    /// <summary>
    /// Azerbaijani
    /// </summary>
    [pbr::OriginalName("AZERBAIJANI")] Azerbaijani = 76,
    /// <summary>
    /// Armenian
    /// </summary>
    [pbr::OriginalName("ARMENIAN")] Armenian = 77,
    /// <summary>
    /// Georgian
    /// </summary>
    [pbr::OriginalName("GEORGIAN")] Georgian = 78,
    /// <summary>
    /// Mandarin Chinese
    /// </summary>
    [pbr::OriginalName("MANDARIN")] Mandarin = 79,
    /// <summary>
    /// Cantonese
    /// </summary>
    [pbr::OriginalName("CANTONESE")] Cantonese = 80,
    /// <summary>
    /// Wu Chinese
    /// </summary>
    [pbr::OriginalName("WU")] Wu = 81,
    /// <summary>
    /// Min Nan Chinese
    /// </summary>
    [pbr::OriginalName("MIN")] Min = 82,
    /// <summary>
    /// Hakka Chinese
    /// </summary>
    [pbr::OriginalName("HAKKA")] Hakka = 83,
    /// <summary>
    /// Modern Standard Arabic
    /// </summary>
    [pbr::OriginalName("MODERN_STANDARD_ARABIC")] ModernStandardArabic = 84,
    /// <summary>
    /// Egyptian Arabic
    /// </summary>
    [pbr::OriginalName("EGYPTIAN_ARABIC")] EgyptianArabic = 85,
    /// <summary>
    /// Levantine Arabic
    /// </summary>
    [pbr::OriginalName("LEVANTINE_ARABIC")] LevantineArabic = 86,
    /// <summary>
    /// Gulf Arabic
    /// </summary>
    [pbr::OriginalName("GULF_ARABIC")] GulfArabic = 87,
    /// <summary>
    /// Maghrebi Arabic
    /// </summary>
    [pbr::OriginalName("MAGHREBI_ARABIC")] MaghrebiArabic = 88,
    /// <summary>
    /// Swahili
    /// </summary>
    [pbr::OriginalName("SWAHILI")] Swahili = 89,
    /// <summary>
    /// Hausa
    /// </summary>
    [pbr::OriginalName("HAUSA")] Hausa = 90,
    /// <summary>
    /// Yoruba
    /// </summary>
    [pbr::OriginalName("YORUBA")] Yoruba = 91,
    /// <summary>
    /// Igbo
    /// </summary>
    [pbr::OriginalName("IGBO")] Igbo = 92,
    /// <summary>
    /// Amharic
    /// </summary>
    [pbr::OriginalName("AMHARIC")] Amharic = 93,
    /// <summary>
    /// Tigrinya
    /// </summary>
    [pbr::OriginalName("TIGRINYA")] Tigrinya = 94,
    /// <summary>
    /// Oromo
    /// </summary>
    [pbr::OriginalName("OROMO")] Oromo = 95,
    /// <summary>
    /// Somali
    /// </summary>
    [pbr::OriginalName("SOMALI")] Somali = 96,
    /// <summary>
    /// Zulu
    /// </summary>
    [pbr::OriginalName("ZULU")] Zulu = 97,
    /// <summary>
    /// Xhosa
    /// </summary>
    [pbr::OriginalName("XHOSA")] Xhosa = 98,
    /// <summary>
    /// Afrikaans
    /// </summary>
    [pbr::OriginalName("AFRIKAANS")] Afrikaans = 99,
    /// <summary>
    /// Shona
    /// </summary>
    [pbr::OriginalName("SHONA")] Shona = 100,
    /// <summary>
    /// Akan
    /// </summary>
    [pbr::OriginalName("AKAN")] Akan = 101,
    /// <summary>
    /// Ewe
    /// </summary>
    [pbr::OriginalName("EWE")] Ewe = 104,
    /// <summary>
    /// Ga
    /// </summary>
    [pbr::OriginalName("GA")] Ga = 105,
    /// <summary>
    /// Wolof
    /// </summary>
    [pbr::OriginalName("WOLOF")] Wolof = 106,
    /// <summary>
    /// Fulfulde
    /// </summary>
    [pbr::OriginalName("FULFULDE")] Fulfulde = 107,
    /// <summary>
    /// Lingala
    /// </summary>
    [pbr::OriginalName("LINGALA")] Lingala = 108,
    /// <summary>
    /// Kikongo
    /// </summary>
    [pbr::OriginalName("KIKONGO")] Kikongo = 109,
    /// <summary>
    /// Chichewa
    /// </summary>
    [pbr::OriginalName("CHICHEWA")] Chichewa = 110,
    /// <summary>
    /// Bemba
    /// </summary>
    [pbr::OriginalName("BEMBA")] Bemba = 111,
    /// <summary>
    /// Luganda
    /// </summary>
    [pbr::OriginalName("LUGANDA")] Luganda = 112,
    /// <summary>
    /// Kinyarwanda
    /// </summary>
    [pbr::OriginalName("KINYARWANDA")] Kinyarwanda = 113,
    /// <summary>
    /// Kirundi
    /// </summary>
    [pbr::OriginalName("KIRUNDI")] Kirundi = 114,
    /// <summary>
    /// Malagasy
    /// </summary>
    [pbr::OriginalName("MALAGASY")] Malagasy = 115,
    /// <summary>
    /// Quechua
    /// </summary>
    [pbr::OriginalName("QUECHUA")] Quechua = 116,
    /// <summary>
    /// Guarani
    /// </summary>
    [pbr::OriginalName("GUARANI")] Guarani = 117,
    /// <summary>
    /// Navajo
    /// </summary>
    [pbr::OriginalName("NAVAJO")] Navajo = 118,
    /// <summary>
    /// Cherokee
    /// </summary>
    [pbr::OriginalName("CHEROKEE")] Cherokee = 119,
    /// <summary>
    /// Inuktitut
    /// </summary>
    [pbr::OriginalName("INUKTITUT")] Inuktitut = 120,
    /// <summary>
    /// Maori
    /// </summary>
    [pbr::OriginalName("MAORI")] Maori = 121,
    /// <summary>
    /// Hawaiian
    /// </summary>
    [pbr::OriginalName("HAWAIIAN")] Hawaiian = 122,
    /// <summary>
    /// Fijian
    /// </summary>
    [pbr::OriginalName("FIJIAN")] Fijian = 123,
    /// <summary>
    /// Samoan
    /// </summary>
    [pbr::OriginalName("SAMOAN")] Samoan = 124,
    /// <summary>
    /// Tongan
    /// </summary>
    [pbr::OriginalName("TONGAN")] Tongan = 125,
    /// <summary>
    /// Tahitian
    /// </summary>
    [pbr::OriginalName("TAHITIAN")] Tahitian = 126,
    /// <summary>
    /// Sanskrit
    /// </summary>
    [pbr::OriginalName("SANSKRIT")] Sanskrit = 127,
    /// <summary>
    /// Latin
    /// </summary>
    [pbr::OriginalName("LATIN")] Latin = 128,
    /// <summary>
    /// Ancient Greek
    /// </summary>
    [pbr::OriginalName("ANCIENT_GREEK")] AncientGreek = 129,
    /// <summary>
    /// Hebrew
    /// </summary>
    [pbr::OriginalName("HEBREW")] Hebrew = 130,
    /// <summary>
    /// Yiddish
    /// </summary>
    [pbr::OriginalName("YIDDISH")] Yiddish = 131,
    /// <summary>
    /// Ladino
    /// </summary>
    [pbr::OriginalName("LADINO")] Ladino = 132,
    /// <summary>
    /// American Sign Language
    /// </summary>
    [pbr::OriginalName("AMERICAN_SIGN_LANGUAGE")] AmericanSignLanguage = 133,
    /// <summary>
    /// British Sign Language
    /// </summary>
    [pbr::OriginalName("BRITISH_SIGN_LANGUAGE")] BritishSignLanguage = 134,
    /// <summary>
    /// French Sign Language
    /// </summary>
    [pbr::OriginalName("FRENCH_SIGN_LANGUAGE")] FrenchSignLanguage = 135,
    /// <summary>
    /// German Sign Language
    /// </summary>
    [pbr::OriginalName("GERMAN_SIGN_LANGUAGE")] GermanSignLanguage = 136,
    /// <summary>
    /// Japanese Sign Language
    /// </summary>
    [pbr::OriginalName("JAPANESE_SIGN_LANGUAGE")] JapaneseSignLanguage = 137,
    /// <summary>
    /// Chinese Sign Language
    /// </summary>
    [pbr::OriginalName("CHINESE_SIGN_LANGUAGE")] ChineseSignLanguage = 138,
    /// <summary>
    /// Esperanto
    /// </summary>
    [pbr::OriginalName("ESPERANTO")] Esperanto = 139,
    /// <summary>
    /// Interlingua
    /// </summary>
    [pbr::OriginalName("INTERLINGUA")] Interlingua = 140,
    /// <summary>
    /// Klingon
    /// </summary>
    [pbr::OriginalName("KLINGON")] Klingon = 141,
    /// <summary>
    /// Elvish
    /// </summary>
    [pbr::OriginalName("ELVISH")] Elvish = 142,
    /// <summary>
    /// Faroese
    /// </summary>
    [pbr::OriginalName("FAROESE")] Faroese = 143,
    /// <summary>
    /// Luxembourgish
    /// </summary>
    [pbr::OriginalName("LUXEMBOURGISH")] Luxembourgish = 144,
    /// <summary>
    /// Frisian
    /// </summary>
    [pbr::OriginalName("FRISIAN")] Frisian = 145,
    /// <summary>
    /// Sorbian
    /// </summary>
    [pbr::OriginalName("SORBIAN")] Sorbian = 146,
    /// <summary>
    /// Kashubian
    /// </summary>
    [pbr::OriginalName("KASHUBIAN")] Kashubian = 147,
    /// <summary>
    /// Breton
    /// </summary>
    [pbr::OriginalName("BRETON")] Breton = 148,
    /// <summary>
    /// Corsican
    /// </summary>
    [pbr::OriginalName("CORSICAN")] Corsican = 149,
    /// <summary>
    /// Sardinian
    /// </summary>
    [pbr::OriginalName("SARDINIAN")] Sardinian = 150,
    /// <summary>
    /// Romansh
    /// </summary>
    [pbr::OriginalName("ROMANSH")] Romansh = 151,
    /// <summary>
    /// Ladin
    /// </summary>
    [pbr::OriginalName("LADIN")] Ladin = 152,
    /// <summary>
    /// Friulian
    /// </summary>
    [pbr::OriginalName("FRIULIAN")] Friulian = 153,
    /// <summary>
    /// Occitan
    /// </summary>
    [pbr::OriginalName("OCCITAN")] Occitan = 154,
    /// <summary>
    /// Aromanian
    /// </summary>
    [pbr::OriginalName("AROMANIAN")] Aromanian = 155,
    /// <summary>
    /// Uyghur
    /// </summary>
    [pbr::OriginalName("UYGHUR")] Uyghur = 156,
    /// <summary>
    /// Tatar
    /// </summary>
    [pbr::OriginalName("TATAR")] Tatar = 157,
    /// <summary>
    /// Bashkir
    /// </summary>
    [pbr::OriginalName("BASHKIR")] Bashkir = 158,
    /// <summary>
    /// Chuvash
    /// </summary>
    [pbr::OriginalName("CHUVASH")] Chuvash = 159,
    /// <summary>
    /// Sakha (Yakut)
    /// </summary>
    [pbr::OriginalName("SAKHA")] Sakha = 160,
    /// <summary>
    /// Tuvan
    /// </summary>
    [pbr::OriginalName("TUVAN")] Tuvan = 161,
    /// <summary>
    /// Assamese
    /// </summary>
    [pbr::OriginalName("ASSAMESE")] Assamese = 162,
    /// <summary>
    /// Odia (Oriya)
    /// </summary>
    [pbr::OriginalName("ODIA")] Odia = 163,
    /// <summary>
    /// Konkani
    /// </summary>
    [pbr::OriginalName("KONKANI")] Konkani = 164,
    /// <summary>
    /// Manipuri
    /// </summary>
    [pbr::OriginalName("MANIPURI")] Manipuri = 165,
    /// <summary>
    /// Bodo
    /// </summary>
    [pbr::OriginalName("BODO")] Bodo = 166,
    /// <summary>
    /// Dogri
    /// </summary>
    [pbr::OriginalName("DOGRI")] Dogri = 167,
    /// <summary>
    /// Kashmiri
    /// </summary>
    [pbr::OriginalName("KASHMIRI")] Kashmiri = 168,
    /// <summary>
    /// Maithili
    /// </summary>
    [pbr::OriginalName("MAITHILI")] Maithili = 169,
    /// <summary>
    /// Santali
    /// </summary>
    [pbr::OriginalName("SANTALI")] Santali = 170,
    /// <summary>
    /// Sindhi
    /// </summary>
    [pbr::OriginalName("SINDHI")] Sindhi = 171,
    /// <summary>
    /// Cebuano
    /// </summary>
    [pbr::OriginalName("CEBUANO")] Cebuano = 172,
    /// <summary>
    /// Hiligaynon
    /// </summary>
    [pbr::OriginalName("HILIGAYNON")] Hiligaynon = 173,
    /// <summary>
    /// Ilocano
    /// </summary>
    [pbr::OriginalName("ILOCANO")] Ilocano = 174,
    /// <summary>
    /// Bicolano
    /// </summary>
    [pbr::OriginalName("BICOL")] Bicol = 175,
    /// <summary>
    /// Waray
    /// </summary>
    [pbr::OriginalName("WARAY")] Waray = 176,
    /// <summary>
    /// Javanese
    /// </summary>
    [pbr::OriginalName("JAVANESE")] Javanese = 177,
    /// <summary>
    /// Sundanese
    /// </summary>
    [pbr::OriginalName("SUNDANESE")] Sundanese = 178,
    /// <summary>
    /// Balinese
    /// </summary>
    [pbr::OriginalName("BALINESE")] Balinese = 179,
    /// <summary>
    /// Minangkabau
    /// </summary>
    [pbr::OriginalName("MINANGKABAU")] Minangkabau = 180,
    /// <summary>
    /// Acehnese
    /// </summary>
    [pbr::OriginalName("ACEHNESE")] Acehnese = 181,
    /// <summary>
    /// Batak
    /// </summary>
    [pbr::OriginalName("BATAK")] Batak = 182,
    /// <summary>
    /// Banjar
    /// </summary>
    [pbr::OriginalName("BANJAR")] Banjar = 183,
    /// <summary>
    /// Buginese
    /// </summary>
    [pbr::OriginalName("BUGIS")] Bugis = 184,
    /// <summary>
    /// Makassarese
    /// </summary>
    [pbr::OriginalName("MAKASSARESE")] Makassarese = 185,
    /// <summary>
    /// Karen
    /// </summary>
    [pbr::OriginalName("KAREN")] Karen = 186,
    /// <summary>
    /// Shan
    /// </summary>
    [pbr::OriginalName("SHAN")] Shan = 187,
    /// <summary>
    /// Mon
    /// </summary>
    [pbr::OriginalName("MON")] Mon = 188,
    /// <summary>
    /// Bambara
    /// </summary>
    [pbr::OriginalName("BAMBARA")] Bambara = 189,
    /// <summary>
    /// Dioula
    /// </summary>
    [pbr::OriginalName("DIOULA")] Dioula = 190,
    /// <summary>
    /// Mossi
    /// </summary>
    [pbr::OriginalName("MOSSI")] Mossi = 191,
    /// <summary>
    /// Dagbani
    /// </summary>
    [pbr::OriginalName("DAGBANI")] Dagbani = 192,
    /// <summary>
    /// Mampruli
    /// </summary>
    [pbr::OriginalName("MAMPRULI")] Mampruli = 193,
    /// <summary>
    /// Gonja
    /// </summary>
    [pbr::OriginalName("GONJA")] Gonja = 194,
    /// <summary>
    /// Kasem
    /// </summary>
    [pbr::OriginalName("KASEM")] Kasem = 195,
    /// <summary>
    /// Dagaare
    /// </summary>
    [pbr::OriginalName("DAGAARE")] Dagaare = 196,
    /// <summary>
    /// Sissala
    /// </summary>
    [pbr::OriginalName("SISSALA")] Sissala = 197,
    /// <summary>
    /// Bissa
    /// </summary>
    [pbr::OriginalName("BISSA")] Bissa = 198,
    /// <summary>
    /// Kusaal
    /// </summary>
    [pbr::OriginalName("KUSAAL")] Kusaal = 199,
    /// <summary>
    /// Frafra
    /// </summary>
    [pbr::OriginalName("FRAFRA")] Frafra = 200,
    /// <summary>
    /// Builsa
    /// </summary>
    [pbr::OriginalName("BUILSA")] Builsa = 201,
    /// <summary>
    /// Nankani
    /// </summary>
    [pbr::OriginalName("NANKANI")] Nankani = 202,
    /// <summary>
    /// Talensi
    /// </summary>
    [pbr::OriginalName("TALENSI")] Talensi = 203,
    /// <summary>
    /// Chamorro
    /// </summary>
    [pbr::OriginalName("CHAMORRO")] Chamorro = 204,
    /// <summary>
    /// Carolinian
    /// </summary>
    [pbr::OriginalName("CAROLINIAN")] Carolinian = 205,
    /// <summary>
    /// Marshallese
    /// </summary>
    [pbr::OriginalName("MARSHALLESE")] Marshallese = 206,
    /// <summary>
    /// Palauan
    /// </summary>
    [pbr::OriginalName("PALAUAN")] Palauan = 207,
    /// <summary>
    /// Yapese
    /// </summary>
    [pbr::OriginalName("YAPESE")] Yapese = 208,
    /// <summary>
    /// Chuukese
    /// </summary>
    [pbr::OriginalName("CHUUKESE")] Chuukese = 209,
    /// <summary>
    /// Pohnpeian
    /// </summary>
    [pbr::OriginalName("POHNPEIAN")] Pohnpeian = 210,
    /// <summary>
    /// Kosraean
    /// </summary>
    [pbr::OriginalName("KOSRAEAN")] Kosraean = 211,
    /// <summary>
    /// Nauruan
    /// </summary>
    [pbr::OriginalName("NAURUAN")] Nauruan = 212,
    /// <summary>
    /// Tuvaluan
    /// </summary>
    [pbr::OriginalName("TUVALUAN")] Tuvaluan = 213,
    /// <summary>
    /// Kiribati
    /// </summary>
    [pbr::OriginalName("KIRIBATI")] Kiribati = 214,
    /// <summary>
    /// Tokelauan
    /// </summary>
    [pbr::OriginalName("TOKELAUAN")] Tokelauan = 215,
    /// <summary>
    /// Niuean
    /// </summary>
    [pbr::OriginalName("NIUEAN")] Niuean = 216,
    /// <summary>
    /// Cook Islands Maori
    /// </summary>
    [pbr::OriginalName("COOK_ISLANDS_MAORI")] CookIslandsMaori = 217,
    /// <summary>
    /// Assyrian Neo-Aramaic
    /// </summary>
    [pbr::OriginalName("ASSYRIAN")] Assyrian = 218,
    /// <summary>
    /// Chaldean Neo-Aramaic
    /// </summary>
    [pbr::OriginalName("CHALDEAN")] Chaldean = 219,
    /// <summary>
    /// Classical Syriac
    /// </summary>
    [pbr::OriginalName("SYRIAC")] Syriac = 220,
    /// <summary>
    /// Biblical Aramaic
    /// </summary>
    [pbr::OriginalName("ARAMAIC")] Aramaic = 221,
    /// <summary>
    /// Coptic
    /// </summary>
    [pbr::OriginalName("COPTIC")] Coptic = 222,
    /// <summary>
    /// Haitian Creole
    /// </summary>
    [pbr::OriginalName("HAITIAN_CREOLE")] HaitianCreole = 223,
    /// <summary>
    /// Jamaican Patois
    /// </summary>
    [pbr::OriginalName("JAMAICAN_PATOIS")] JamaicanPatois = 224,
    /// <summary>
    /// Mauritian Creole
    /// </summary>
    [pbr::OriginalName("MAURITIAN_CREOLE")] MauritianCreole = 225,
    /// <summary>
    /// Seychellois Creole
    /// </summary>
    [pbr::OriginalName("SEYCHELLOIS_CREOLE")] SeychelloisCreole = 226,
    /// <summary>
    /// Cape Verdean Creole
    /// </summary>
    [pbr::OriginalName("CAPE_VERDEAN_CREOLE")] CapeVerdeanCreole = 227,
    /// <summary>
    /// Papiamento
    /// </summary>
    [pbr::OriginalName("PAPIAMENTO")] Papiamento = 228,
    /// <summary>
    /// Tok Pisin
    /// </summary>
    [pbr::OriginalName("TOK_PISIN")] TokPisin = 229,
    /// <summary>
    /// Bislama
    /// </summary>
    [pbr::OriginalName("BISLAMA")] Bislama = 230,
    /// <summary>
    /// Mirandese
    /// </summary>
    [pbr::OriginalName("MIRANDESE")] Mirandese = 231,
    /// <summary>
    /// Leonese
    /// </summary>
    [pbr::OriginalName("LEONESE")] Leonese = 232,
    /// <summary>
    /// Asturian
    /// </summary>
    [pbr::OriginalName("ASTURIAN")] Asturian = 233,
    /// <summary>
    /// Aragonese
    /// </summary>
    [pbr::OriginalName("ARAGONESE")] Aragonese = 234,
    /// <summary>
    /// Extremaduran
    /// </summary>
    [pbr::OriginalName("EXTREMADURAN")] Extremaduran = 235,
    /// <summary>
    /// Mozarabic
    /// </summary>
    [pbr::OriginalName("MOZARABIC")] Mozarabic = 236,
    /// <summary>
    /// Silesian
    /// </summary>
    [pbr::OriginalName("SILESIAN")] Silesian = 237,
    /// <summary>
    /// Rusyn
    /// </summary>
    [pbr::OriginalName("RUSYN")] Rusyn = 238,
    /// <summary>
    /// Aromanian Vlach
    /// </summary>
    [pbr::OriginalName("AROMANIAN_VLACH")] AromanianVlach = 239,
    /// <summary>
    /// Megleno-Romanian
    /// </summary>
    [pbr::OriginalName("MEGLENO_ROMANIAN")] MeglenoRomanian = 240,
    /// <summary>
    /// Istro-Romanian
    /// </summary>
    [pbr::OriginalName("ISTRO_ROMANIAN")] IstroRomanian = 241,
    /// <summary>
    /// Old English
    /// </summary>
    [pbr::OriginalName("OLD_ENGLISH")] OldEnglish = 242,
    /// <summary>
    /// Middle English
    /// </summary>
    [pbr::OriginalName("MIDDLE_ENGLISH")] MiddleEnglish = 243,
    /// <summary>
    /// Old French
    /// </summary>
    [pbr::OriginalName("OLD_FRENCH")] OldFrench = 244,
    /// <summary>
    /// Middle French
    /// </summary>
    [pbr::OriginalName("MIDDLE_FRENCH")] MiddleFrench = 245,
    /// <summary>
    /// Old High German
    /// </summary>
    [pbr::OriginalName("OLD_HIGH_GERMAN")] OldHighGerman = 246,
    /// <summary>
    /// Middle High German
    /// </summary>
    [pbr::OriginalName("MIDDLE_HIGH_GERMAN")] MiddleHighGerman = 247,
    /// <summary>
    /// Old Norse
    /// </summary>
    [pbr::OriginalName("OLD_NORSE")] OldNorse = 248,
    /// <summary>
    /// Gothic
    /// </summary>
    [pbr::OriginalName("GOTHIC")] Gothic = 249,
    /// <summary>
    /// Proto-Indo-European
    /// </summary>
    [pbr::OriginalName("PROTO_INDO_EUROPEAN")] ProtoIndoEuropean = 250,
    /// <summary>
    /// Simplified Chinese
    /// </summary>
    [pbr::OriginalName("SIMPLIFIED_CHINESE")] SimplifiedChinese = 251,
    /// <summary>
    /// Traditional Chinese
    /// </summary>
    [pbr::OriginalName("TRADITIONAL_CHINESE")] TraditionalChinese = 252,
    /// <summary>
    /// Mazandarani
    /// </summary>
    [pbr::OriginalName("MAZANDERANI")] Mazanderani = 253,
    /// <summary>
    /// Hokkien
    /// </summary>
    [pbr::OriginalName("HOKKIEN")] Hokkien = 254,
    /// <summary>
    /// Bhojpuri
    /// </summary>
    [pbr::OriginalName("BHOJPURI")] Bhojpuri = 255,
    /// <summary>
    /// Filipino
    /// </summary>
    [pbr::OriginalName("FILIPINO")] Filipino = 256,
    /// <summary>
    /// Balochi
    /// </summary>
    [pbr::OriginalName("BALOCHI")] Balochi = 257,
    /// <summary>
    /// Saraiki
    /// </summary>
    [pbr::OriginalName("SARAIKI")] Saraiki = 258,
    /// <summary>
    /// Tigre
    /// </summary>
    [pbr::OriginalName("TIGRE")] Tigre = 259,
    /// <summary>
    /// Tulu
    /// </summary>
    [pbr::OriginalName("TULU")] Tulu = 260,
    /// <summary>
    /// Kutchi
    /// </summary>
    [pbr::OriginalName("KUTCHI")] Kutchi = 261,
    /// <summary>
    /// Cree
    /// </summary>
    [pbr::OriginalName("CREE")] Cree = 262,
    /// <summary>
    /// Ojibwe
    /// </summary>
    [pbr::OriginalName("OJIBWE")] Ojibwe = 263,
    /// <summary>
    /// Mingrelian
    /// </summary>
    [pbr::OriginalName("MINGRELIAN")] Mingrelian = 264,
    /// <summary>
    /// S'gaw Karen
    /// </summary>
    [pbr::OriginalName("SGAW_KAREN")] SgawKaren = 265,
    /// <summary>
    /// Pwo Karen
    /// </summary>
    [pbr::OriginalName("PWO_KAREN")] PwoKaren = 266,
    /// <summary>
    /// Pa'o
    /// </summary>
    [pbr::OriginalName("PA_O")] PaO = 267,
    /// <summary>
    /// Kachin
    /// </summary>
    [pbr::OriginalName("KACHIN")] Kachin = 268,
    /// <summary>
    /// Hakha Chin
    /// </summary>
    [pbr::OriginalName("HAKHA_CHIN")] HakhaChin = 269,
    /// <summary>
    /// Sambalpuri
    /// </summary>
    [pbr::OriginalName("SAMBALPURI")] Sambalpuri = 270,
    /// <summary>
    /// Dhivehi
    /// </summary>
    [pbr::OriginalName("DHIVEHI")] Dhivehi = 271,
    /// <summary>
    /// Dzongkha
    /// </summary>
    [pbr::OriginalName("DZONGKHA")] Dzongkha = 272,
    /// <summary>
    /// European Spanish
    /// </summary>
    [pbr::OriginalName("EUROPEAN_SPANISH")] EuropeanSpanish = 273,
    /// <summary>
    /// Brazilian Portuguese
    /// </summary>
    [pbr::OriginalName("BRAZILIAN_PORTUGUESE")] BrazilianPortuguese = 274,
    /// <summary>
    /// European Portuguese
    /// </summary>
    [pbr::OriginalName("EUROPEAN_PORTUGUESE")] EuropeanPortuguese = 275,
    /// <summary>
    /// United States English
    /// </summary>
    [pbr::OriginalName("UNITED_STATES_ENGLISH")] UnitedStatesEnglish = 276,
    /// <summary>
    /// United Kingdom English
    /// </summary>
    [pbr::OriginalName("UNITED_KINGDOM_ENGLISH")] UnitedKingdomEnglish = 277,
    /// <summary>
    /// Used to help in other languages identification schema.
    /// </summary>
    [pbr::OriginalName("SEPERATOR")] Separator = 278,
    /// <summary>
    /// Punjabi Pakistan
    /// </summary>
    [pbr::OriginalName("PUNJABI_PAKISTAN")] PunjabiPakistan = 279,
    /// <summary>
    /// Simplified Cantonese
    /// </summary>
    [pbr::OriginalName("SIMPLIFIED_CANTONESE")] SimplifiedCantonese = 280,
    /// <summary>
    /// Traditional Cantonese
    /// </summary>
    [pbr::OriginalName("TRADITIONAL_CANTONESE")] TraditionalCantonese = 281,
    /// <summary>
    /// Latin America/Mexican Spanish
    /// </summary>
    [pbr::OriginalName("LATAM_SPANISH")] LatamSpanish = 282,
    /// <summary>
    /// Sesotho
    /// </summary>
    [pbr::OriginalName("SESOTHO")] Sesotho = 283,
    /// <summary>
    /// Tswana
    /// </summary>
    [pbr::OriginalName("TSWANA")] Tswana = 284,
  }

}

#endregion Designer generated code
