using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// The hand: a row of slots holding the action or the object cards, as thisCardType sets. It
/// deals its deck at game start and takes back checked cards of its own kind.
/// </summary>
public class HorizontalCardHolder : CardHolder, IDropHandler
{
    [SerializeField] Card selectedCard;
    [SerializeReference] Card hoveredCard;
    [SerializeField] bool tweenCardReturn = true;
    [SerializeField] CardType thisCardType;
    public GameObject slotPrefab;
    [SerializeField] GameObject cardPrefab;
    /// <summary>
    /// The cards in the hand, not those in a check slot.
    /// </summary>
    public List<Card> cards;
    [HideInInspector] public UnityEvent<CardData> CardUncheck;

    public override void GameStart()
    {
        List<string> deck = thisCardType == CardType.Action
            ? PlayerManager.Instance.presentPlayerData.ActionCardDeck
            : PlayerManager.Instance.presentPlayerData.ObjectCardDeck;
        foreach (var cardID in deck)
        {
            CardAdd(cardID);
        }
    }

    /// <summary>
    /// Deals one card into a new slot. The deck itself is changed by PlayerManager.
    /// </summary>
    public override void CardAdd(string cardID)
    {
        GameObject slot = Instantiate(slotPrefab, transform);
        Card card = Instantiate(cardPrefab, slot.transform).GetComponent<Card>();
        card.cardData = cardID.IDToCard();
        card.transform.localPosition = Vector3.zero;
        AddListeners(card);
        cards.Add(card);
        VolumeManager.instance.CardCreate();
    }

    /// <summary>
    /// Removes the first card with this id, with its slot.
    /// </summary>
    public override void CardDelete(string cardID)
    {
        Card card = cards.Find(c => c.cardData.cardId == cardID);
        if (card == null)
            return;
        cards.Remove(card);
        Destroy(card.transform.parent.gameObject);
    }

    public override void CardMoveToCheckSlot(Card card)
    {
        selectedCard = null;
        cards.Remove(card);
        card.PointerEnterEvent.RemoveListener(CardPointerEnter);
        card.PointerExitEvent.RemoveListener(CardPointerExit);
        card.BeginDragEvent.RemoveListener(BeginDrag);
        card.EndDragEvent.RemoveListener(EndDrag);
    }

    /// <summary>
    /// The caller has already put the card into a slot of this hand.
    /// </summary>
    public override void CardBackFromCheckSlot(Card card)
    {
        card.transform.localPosition = Vector3.zero;
        card.isChecking = false;
        cards.Add(card);
        CardUncheck.Invoke(card.cardData);
        AddListeners(card);
    }

    /// <summary>
    /// Takes back a checked card of this hand's kind, as EmotionCardHolder.OnDrop does.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        Card card = eventData.pointerDrag.GetComponent<Card>();
        if (!card.isChecking || card.cardData.cardId.IDToCardType() != thisCardType)
            return;
        card.transform.parent.GetComponent<CheckSlot>().cardIsChecking = null;
        card.transform.SetParent(Instantiate(slotPrefab, transform).transform);
        CardBackFromCheckSlot(card);
        VolumeManager.instance.CardDown();
    }

    void AddListeners(Card card)
    {
        card.PointerEnterEvent.AddListener(CardPointerEnter);
        card.PointerExitEvent.AddListener(CardPointerExit);
        card.BeginDragEvent.AddListener(BeginDrag);
        card.EndDragEvent.AddListener(EndDrag);
    }

    void BeginDrag(Card card)
    {
        selectedCard = card;
    }

    void EndDrag(Card card)
    {
        if (selectedCard == null)
            return;
        selectedCard.transform.DOLocalMove(selectedCard.selected ? new Vector3(0, selectedCard.selectionOffset, 0) : Vector3.zero, tweenCardReturn ? 0.15f : 0).SetEase(Ease.OutBack);
        selectedCard = null;
    }

    void CardPointerEnter(Card card)
    {
        hoveredCard = card;
    }

    void CardPointerExit(Card card)
    {
        hoveredCard = null;
    }
}
