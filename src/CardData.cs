/*
 * Card asset, created from the editor menu, holding an id, a name, an image, a story text and an
 * effect text.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewCard", menuName = "ScriptableObjects/Card")]
public class CardData : ScriptableObject
{
    public string cardId;
    public string cardName;
    public Sprite cardImage;
    public string storyDescription;
    public string effectDescription; 
}
