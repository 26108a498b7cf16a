namespace Syviria.MeCab;

/// <summary>
/// Node type of a MeCab lattice node, as stored in <see cref="MeCabNode"/>'s Type:
/// 0 = normal, 1 = BOS, 2 = EOS, 3 = unknown.
/// </summary>
public enum MeCabNodeType
{
    Normal = 0,
    BeginOfSentence = 1,
    Bos = BeginOfSentence,
    EndOfSentence = 2,
    Eos = EndOfSentence,
    Unknown = 3,
}
