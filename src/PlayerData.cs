using System;
using System.Collections.Generic;

/// <summary>
/// The player's state: rounds left, the three degrees, the scene and the decks held.
/// </summary>
[Serializable]
public class PlayerData
{
    public int Rounds;
    public int Satisfaction;
    public int ClearDegree;
    public int ImmerseDegree;
    public string SceneID;
    public EmotionCardDeck EmotionCardDeck;
    public List<string> ActionCardDeck;
    public List<string> ObjectCardDeck;
    public List<string> AcknowledgeDeck;
}
