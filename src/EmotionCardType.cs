/// <summary>
/// The emotion of an emotion card: 31 calm, 32 angry, 33 confident, 34 fear.
/// </summary>
public enum EmotionCardType
{
    None,
    Calm,
    Angry,
    Confident,
    Fear
}
