using System;

/// <summary>
/// The cards that select a result row: action, object (or a tag or generic id) and emotion.
/// </summary>
[Serializable]
public struct ResultID
{
    public string ResultType;
    public string ActionCard;
    public string ObjectCard;
    public string EmotionCard;
}
