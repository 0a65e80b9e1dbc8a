using System;

/// <summary>
/// A count for each of the four emotions: the cards held, or their change in a result.
/// </summary>
[Serializable]
public struct EmotionCardDeck
{
    public int CalmCardNum;
    public int AngryCardNum;
    public int ConfidentCalmCardNum;
    public int FearCardNum;
}
