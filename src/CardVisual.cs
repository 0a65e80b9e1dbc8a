using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The card's picture; Displayer fades it to show which object cards can pair.
/// </summary>
public class CardVisual : MonoBehaviour
{
    public Image cardImage;
}
