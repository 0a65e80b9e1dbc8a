using System;
using System.Collections.Generic;

/// <summary>
/// One row of the result table, or the changes a check applies to the player. The three lists
/// start null; their callers test them for null and create them.
/// </summary>
[Serializable]
public struct ResultData
{
    public ResultID ResultID;
    public int deltaSatisfaction;
    public int deltaClearDegree;
    public int deltaImmerseDegree;
    public EmotionCardDeck EmotionCardChange;
    /// <summary>
    /// "000" keeps the scene; a type such as "200" changes it.
    /// </summary>
    public string SceneIDChange;
    public List<string> CardDeckAdd;
    public List<string> CardDeckDelete;
    public List<string> AcknowledgeDeckAdd;
    public string ResultDiscription;
    public string ResultName;
}
