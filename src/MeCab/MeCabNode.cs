using System;

namespace Syviria.MeCab;

/// <summary>
/// Represents a morphological analysis node (morpheme) from the 
/// MeCab lattice. Each node corresponds to a word/morpheme with its
/// linguistic features populated from the dictionary.
/// </summary>
public class MeCabNode
{
    /// <summary>
    /// Parsed features array cache.
    /// </summary>
    private string[]? _featureParts;
    
    /// <summary>
    /// Gets the surface form of the token (the actual text).
    /// </summary>
    public string Surface { get; set; } = "";

    /// <summary>
    /// Gets the feature string from the dictionary (CSV format).
    /// </summary>
    public string Feature { get; set; } = "";

    /// <summary>
    /// Left context ID for connection cost computation.
    /// </summary>
    public ushort LeftContextId { get; internal set; }

    /// <summary>
    /// Right context ID for connection cost computation.
    /// </summary>
    public ushort RightContextId { get; internal set; }

    /// <summary>
    /// Part-of-speech ID from the dictionary.
    /// </summary>
    public ushort PosId { get; internal set; }

    /// <summary>
    /// Character type category (MECAB_KANJI, MECAB_HIRAGANA, etc).
    /// </summary>
    public byte CharType { get; internal set; }

    /// <summary>
    /// The word cost from the dictionary.
    /// </summary>
    public short WordCost { get; internal set; }

    /// <summary>
    /// The cumulative minimum path cost to reach this node.
    /// </summary>
    public int Cost { get; internal set; }

    /// <summary>
    /// The previous node in the Viterbi path. Set by Viterbi forward pass.
    /// </summary>
    internal MeCabNode? Previous { get; set; }

    /// <summary>
    /// The position in the input byte stream where this token starts.
    /// </summary>
    internal int StartPosition { get; set; }

    /// <summary>
    /// The byte length of this token.
    /// </summary>
    internal int ByteLength { get; set; }

    /// <summary>
    /// Token type: 0 = normal, 1 = BOS, 2 = EOS, 3 = unknown.
    /// </summary>
    internal int Type { get; set; }

    /// <summary>
    /// Whether this token is marked as unknown (not in dictionary).
    /// </summary>
    public bool IsUnknown => Type == 3;

    /// <summary>
    /// Gets the comma-separated fields of the feature string.
    /// </summary>
    private string[] FeatureParts => _featureParts ??= Feature.Split(',');

    /// <summary>
    /// Gets the part of speech (POS) of the token.
    /// </summary>
    public string PartOfSpeech => FeatureParts.Length > 0 ? FeatureParts[0] : "";

    /// <summary>
    /// Gets the first subordinate POS classification.
    /// </summary>
    public string SubPOS1 => FeatureParts.Length > 1 ? FeatureParts[1] : "";

    /// <summary>
    /// Gets the second subordinate POS classification.
    /// </summary>
    public string SubPOS2 => FeatureParts.Length > 2 ? FeatureParts[2] : "";

    /// <summary>
    /// Gets the third subordinate POS classification.
    /// </summary>
    public string SubPOS3 => FeatureParts.Length > 3 ? FeatureParts[3] : "";

    /// <summary>
    /// Gets the conjugation type of the token.
    /// </summary>
    public string ConjugationType => FeatureParts.Length > 4 ? FeatureParts[4] : "";

    /// <summary>
    /// Gets the conjugation form of the token.
    /// </summary>
    public string ConjugationForm => FeatureParts.Length > 5 ? FeatureParts[5] : "";

    /// <summary>
    /// Gets the base form of the token.
    /// </summary>
    public string BaseForm => FeatureParts.Length > 6 ? FeatureParts[6] : "";

    /// <summary>
    /// Gets the reading of the token in katakana.
    /// </summary>
    public string Reading => FeatureParts.Length > 7 ? FeatureParts[7] : "";

    /// <summary>
    /// Gets the pronunciation of the token.
    /// </summary>
    public string Pronunciation => FeatureParts.Length > 8 ? FeatureParts[8] : "";

    /// <summary>
    /// Gets whether this token has reading information.
    /// </summary>
    public bool HasReading => Reading.Length > 0 && Reading != "*";

    /// <summary>
    /// Returns a string representation of this node.
    /// </summary>
    public override string ToString() => $"{Surface}\t{Feature}";
}
