/// <summary>
/// The kind of a card, read from the first digit of its id by ExtensionMethods.IDToCardType.
/// </summary>
public enum CardType
{
    None,
    Action,
    Object,
    Emotion,
    Acknowledge
}
