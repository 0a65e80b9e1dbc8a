using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// A card in a hand, a pile or a check slot. Its pointer and drag handlers raise the events that
/// the holders listen to, and hovering shows it in the display panel.
/// </summary>
public class Card : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IBeginDragHandler, IEndDragHandler
{
    public CardData cardData;
    public CardVisual cardVisual;
    public bool isChecking;
    public bool selected;
    public float selectionOffset = 50;

    [HideInInspector] public UnityEvent<Card> PointerEnterEvent;
    [HideInInspector] public UnityEvent<Card> PointerExitEvent;
    [HideInInspector] public UnityEvent<Card> BeginDragEvent;
    [HideInInspector] public UnityEvent<Card> EndDragEvent;

    public void OnPointerEnter(PointerEventData eventData)
    {
        PointerEnterEvent.Invoke(this);
        Displayer.instance.CardDisplay(this);
        VolumeManager.instance.CardHovering();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        PointerExitEvent.Invoke(this);
        Displayer.instance.CardUnDisPlay();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        BeginDragEvent.Invoke(this);
        VolumeManager.instance.CardUp();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        EndDragEvent.Invoke(this);
    }
}
