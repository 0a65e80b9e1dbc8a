/*
 * Acts as a drop target that holds at most one checked card of a single CardType, reparenting
 * dropped cards under itself and returning any displaced card to where it came from. OnDrop
 * accepts only cards whose id maps to checkType. Action and object cards swap places with the held
 * card inside the source holder's slot, while emotion cards send the held card back to one of four
 * emotion decks chosen by its id. Each card placed here gets EndDrag added to its EndDragEvent so
 * it tweens back to the slot centre, and that listener is removed when the card leaves.
 * CardBackAfterResult and EmotionCardDestroy empty the slot again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using Unity.VisualScripting;
using UnityEngine.Events;
using UnityEngine.Rendering;

public class CheckSlot : MonoBehaviour,IDropHandler
{
    /// <summary>
    /// The card currently parented here, or null when the slot is empty; it is compared by
    /// reference to ignore a re-drop of the same card.
    /// </summary>
    public Card cardIsChecking;

    /// <summary>
    /// Only cards whose id converts to this type are accepted, and any other card is turned away
    /// before anything moves.
    /// </summary>
    public CardType checkType;
    /// <summary>
    /// Return targets for displaced emotion cards; each must carry an EmotionCardHolder component,
    /// which is fetched again at every use.
    /// </summary>
    [SerializeReference]
    private GameObject calmCardDeck;
    [SerializeReference]
    private GameObject angryCardDeck;
    [SerializeReference]
    private GameObject confidentCardDeck;
    [SerializeReference]
    private GameObject fearCardDeck;

    /// <summary>
    /// The holder that takes the card back in CardBackAfterResult, inside a fresh slot instantiated
    /// from its slotPrefab.
    /// </summary>
    [SerializeReference] 
    private HorizontalCardHolder cardHolder;

    /// <summary>
    /// Raised with the dropped card's data once a drop of the matching type has been handled.
    /// </summary>
    [HideInInspector]
    public UnityEvent<CardData> CardCheck;
    void Start()
    {
        cardIsChecking = null;
    }
    public void OnDrop(PointerEventData eventData)
    {
        // pointerDrag is the object being dragged, and it is expected to carry a Card component.
        Card card = eventData.pointerDrag.GetComponent<Card>();
        // Dropping the card already held here does nothing, so EndDrag is never added to it a
        // second time.
        if (card == cardIsChecking)
        {
            return;
        }
        CardType cardType = card.cardData.cardId.IDToCardType();
        if (cardType != checkType)
        {
            // A card of the wrong type only triggers CardOut on the VolumeManager and leaves the
            // slot and the card unchanged.
            VolumeManager.instance.CardOut();
            return;
        }
        //拿到在cardholder中的slot组
        Transform tSlot = card.transform.parent;
        // The dropped card sits in a slot whose parent is the CardHolder it is leaving, and that
        // holder is told about both the departing card and any returning one.
        CardHolder holder = tSlot.parent.GetComponent<CardHolder>();
        switch (cardType)
        {
            //行动卡和对象卡
            case CardType.Action:
            {
                // Swap case: the held card takes over the dropped card's vacated slot, so tSlot is
                // reused here rather than destroyed, and resetting localPosition centres the card
                // in it before the holder takes it back.
                if (!IsEmpty())
                {
                    cardIsChecking.transform.SetParent(tSlot);
                    cardIsChecking.transform.localPosition = Vector3.zero;
                    holder.CardBackFromCheckSlot(cardIsChecking);
                    cardIsChecking.isChecking = false;
                    cardIsChecking.EndDragEvent.RemoveListener(EndDrag);
                    holder.CardMoveToCheckSlot(card);
                    card.transform.SetParent(this.transform);
                    card.EndDragEvent.AddListener(EndDrag);
                    card.isChecking = true;
                   cardIsChecking = card;
                }
                else
                {
                    holder.CardMoveToCheckSlot(card);
                    card.transform.SetParent(this.transform);
                    card.EndDragEvent.AddListener(EndDrag);
                    card.isChecking = true;
                    cardIsChecking = card;
                    // With nothing to swap in, the emptied slot is no longer needed and is
                    // destroyed.
                    Destroy(tSlot.gameObject);
                }
                break;
            }
            case CardType.Object:
            {
                if (!IsEmpty())
                {
                    cardIsChecking.transform.SetParent(tSlot);
                    cardIsChecking.transform.localPosition = Vector3.zero;
                    holder.CardBackFromCheckSlot(cardIsChecking);
                    cardIsChecking.isChecking = false;
                    cardIsChecking.EndDragEvent.RemoveListener(EndDrag);
                    holder.CardMoveToCheckSlot(card);
                    card.transform.SetParent(this.transform);
                    card.EndDragEvent.AddListener(EndDrag);
                    card.isChecking = true;
                   cardIsChecking = card;
                }
                else
                {
                    holder.CardMoveToCheckSlot(card);
                    card.transform.SetParent(this.transform);
                    card.EndDragEvent.AddListener(EndDrag);
                    card.isChecking = true;
                    cardIsChecking = card;
                    Destroy(tSlot.gameObject);
                }
                break;
            }
            case CardType.Emotion:
            {
                // Emotion cards never swap into the source slot: the held card goes back to the
                // deck that matches its own emotion, and the dropped card's slot is then always
                // destroyed.
                if (!IsEmpty())
                {
                    EmotionCardType emotionCardType = cardIsChecking.cardData.cardId.IDToEmotion();
                    switch (emotionCardType)
                    {
                        // For None no deck receives the held card, yet the dropped card still
                        // becomes cardIsChecking.
                        case EmotionCardType.None:
                            break;
                        case EmotionCardType.Calm:
                            calmCardDeck.GetComponent<EmotionCardHolder>().CardBackFromCheckSlot(cardIsChecking);
                            cardIsChecking.isChecking = false;
                            cardIsChecking.EndDragEvent.RemoveListener(EndDrag);
                            break;
                        case EmotionCardType.Confident:
                            confidentCardDeck.GetComponent<EmotionCardHolder>().CardBackFromCheckSlot(cardIsChecking);
                            cardIsChecking.isChecking = false;
                            cardIsChecking.EndDragEvent.RemoveListener(EndDrag);
                            break;
                        case EmotionCardType.Angry:
                            angryCardDeck.GetComponent<EmotionCardHolder>().CardBackFromCheckSlot(cardIsChecking);
                            cardIsChecking.isChecking = false;
                            cardIsChecking.EndDragEvent.RemoveListener(EndDrag);
                            break;
                        case EmotionCardType.Fear:
                            fearCardDeck.GetComponent<EmotionCardHolder>().CardBackFromCheckSlot(cardIsChecking);
                            cardIsChecking.isChecking = false;
                            cardIsChecking.EndDragEvent.RemoveListener(EndDrag);
                            break;
                    }
                }
                holder.CardMoveToCheckSlot(card);
                card.transform.SetParent(this.transform);
                card.EndDragEvent.AddListener(EndDrag);
                card.isChecking = true;
                cardIsChecking = card;
                Destroy(tSlot.gameObject);
                break;
            }
            case CardType.None:
            case CardType.Acknowledge:
            default:
                Debug.LogError("checkSlot异常");
                break;
        }
        CardCheck.Invoke(card.cardData);
        VolumeManager.instance.CardDown();
    }

    public void CardBackAfterResult()
    {
        // An empty slot has nothing to return.
        if (cardIsChecking == null)
             return;
        Card card = cardIsChecking;
        // The slot is cleared through the card's current parent, which is this CheckSlot for as
        // long as the card is still held here.
        card.transform.parent.GetComponent<CheckSlot>().cardIsChecking = null;
        card.EndDragEvent.RemoveListener(EndDrag);
        // A new slot is created under cardHolder and the card is parented into it before the
        // holder is told to take the card back.
        card.transform.SetParent(Instantiate(cardHolder.slotPrefab, cardHolder.transform).transform);
        cardHolder.CardBackFromCheckSlot(card);
    }

    public void EmotionCardDestroy()
    {
        if (cardIsChecking == null)
            return;
        // Each branch first raises that deck's CardUncheck with the card's data, then hands the
        // card back to the same deck.
        switch (cardIsChecking.cardData.cardId.IDToEmotion())
        {
            case EmotionCardType.Calm:
                calmCardDeck.GetComponent<EmotionCardHolder>().CardUncheck.Invoke(cardIsChecking.cardData);
                calmCardDeck.GetComponent<EmotionCardHolder>().CardBackFromCheckSlot(cardIsChecking);
                break;
            case EmotionCardType.Confident:
                confidentCardDeck.GetComponent<EmotionCardHolder>().CardUncheck.Invoke(cardIsChecking.cardData);
                confidentCardDeck.GetComponent<EmotionCardHolder>().CardBackFromCheckSlot(cardIsChecking);
                break;
            case EmotionCardType.Angry:
                angryCardDeck.GetComponent<EmotionCardHolder>().CardUncheck.Invoke(cardIsChecking.cardData);
                angryCardDeck.GetComponent<EmotionCardHolder>().CardBackFromCheckSlot(cardIsChecking);
                break;
            case EmotionCardType.Fear:
                fearCardDeck.GetComponent<EmotionCardHolder>().CardUncheck.Invoke(cardIsChecking.cardData);
                fearCardDeck.GetComponent<EmotionCardHolder>().CardBackFromCheckSlot(cardIsChecking);
                break;
            case EmotionCardType.None:
                break;

        }
        // Cleared for every emotion value, including None, where the card stays parented here.
        cardIsChecking.EndDragEvent.RemoveListener(EndDrag);
        cardIsChecking = null;
    }

    private void EndDrag(Card card)
    {
        // Tweens the card to its parent's origin in 0.15 seconds with an OutBack ease, so a held
        // card that is dragged and released without a new drop settles back at the slot centre.
        card.transform.DOLocalMove(Vector3.zero, 0.15f).SetEase(Ease.OutBack);
    }


    private bool IsEmpty()
    {
        return cardIsChecking == null;
    }
}
