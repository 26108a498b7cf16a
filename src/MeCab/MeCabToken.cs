namespace Syviria.MeCab;

/// <summary>
/// A struct representing a single token from MeCab output.
/// Contains the surface form and the feature string from the dictionary.
/// </summary>
public struct MeCabToken
{
    /// <summary>
    /// The surface form of the token (the actual text)
    /// </summary>
    public string Surface;
    
    /// <summary>
    /// The feature string from the dictionary (CSV format)
    /// </summary>
    public string Feature;

    #region Properties (matching MeCabNode)

    /// <summary>
    /// Token ID
    /// </summary>
    public ushort Id;
    
    /// <summary>
    /// Right context ID
    /// </summary>
    public ushort RcAttr;
    
    /// <summary>
    /// Left context ID
    /// </summary>
    public ushort LcAttr;
    
    /// <summary>
    /// Part-of-Speech ID
    /// </summary>
    public ushort PosId;
    
    /// <summary>
    /// Character type
    /// </summary>
    public byte CharType;
    
    /// <summary>
    /// Node type
    /// </summary>
    public MeCabNodeType Stat;
    
    /// <summary>
    /// Whether this is the best path
    /// </summary>
    public bool IsBest;
    
    /// <summary>
    /// Forward probability
    /// </summary>
    public float Alpha;
    
    /// <summary>
    /// Backward probability
    /// </summary>
    public float Beta;
    
    /// <summary>
    /// Marginal probability
    /// </summary>
    public float Prob;
    
    /// <summary>
    /// Word cost
    /// </summary>
    public short WCost;
    
    /// <summary>
    /// Whole path cost
    /// </summary>
    public int Cost;
    
    #endregion

    /// <summary>
    /// Surface and feature separated by a tab, the same layout MeCabNode.ToString produces.
    /// </summary>
    public override string ToString()
    {
        return $"{Surface}\t{Feature}";
    }
}

/// <summary>
/// A furigana table item containing surface and reading pairs.
/// </summary>
public struct FuriganaItem
{
    /// <summary>
    /// The surface text of the token
    /// </summary>
    public string Text;
    
    /// <summary>
    /// The reading (pronunciation) of the token, or null if not available
    /// </summary>
    public string? Reading;
    
    /// <summary>
    /// Whether this token has reading information
    /// </summary>
    public bool HasReading => Reading != null;
    
    /// <summary>
    /// Renders the reading in parentheses after the text, so text "漢字" with reading "かんじ" gives
    /// "漢字(かんじ)", and a null reading gives just "漢字".
    /// </summary>
    public override string ToString()
    {
        // Only a null reading counts as missing, unlike MeCabNode.HasReading, which also rejects
        // "" and "*". An empty string here still prints empty parentheses.
        if (!HasReading)
            return Text;
        return $"{Text}({Reading})";
    }
}
