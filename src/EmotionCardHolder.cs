/*
 * Keeps a count of emotion cards of one type and shows it as a number and a single card in a slot,
 * with a grey back at zero. GameStart seeds the count from the initial deck data, and CardAdd
 * raises it. The CardCount setter rebuilds the slot and card when the count reaches or leaves
 * zero. A card sent to a check slot loses its listeners in CardMoveToCheckSlot. Dropping a
 * matching checking card back here calls CardBackFromCheckSlot, which re-parents the card,
 * re-attaches its listeners and raises CardUncheck.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using TMPro;
using UnityEngine.UI;

public class EmotionCardHolder : CardHolder, UnityEngine.EventSystems.IDropHandler
{
    /// <summary>
    /// Set by BeginDrag and cleared by EndDrag or CardMoveToCheckSlot; EndDrag does nothing while
    /// it is null.
    /// </summary>
    [SerializeField] Card selectedCard;
    [SerializeReference] Card hoveredCard;
    [SerializeField] int cardCount = 0;
    [SerializeField] bool tweenCardReturn = true;
    [SerializeReference] TMP_Text cardCountText;
    [SerializeField] GameObject slotPrefab;
    [SerializeField] GameObject cardPrefab;
    /// <summary>
    /// Raised with the card's data each time a card returns from a check slot.
    /// </summary>
    [HideInInspector]public UnityEvent<CardData> CardUncheck;
    [SerializeReference] EmotionCardType thisEmotionType;
    /// <summary>
    /// CardCount = cardSlot;包括cardSlot是否为空，和当前cardCount的关系
    /// </summary>
    public GameObject slot;
    RectTransform rect;
    [SerializeReference] Image backImage;

    private void Start()
    {
        rect = GetComponent<RectTransform>();
    }

    public int CardCount
    {
        get => cardCount;
        set
        {
            // Runs only on the change from 0 to at least 1. It brightens the back and replaces the
            // grey slot with a slot holding a fresh card with the listeners attached.
            if (cardCount == 0 && value >= 1)
            {
                backImage.color = Color.white;
                if(slot)
                    Destroy(slot);
                slot = Instantiate(slotPrefab, transform);
                GameObject cardGameObject = Instantiate(cardPrefab, slot.transform);
                Card card = cardGameObject.GetComponent<Card>();
                cardGameObject.transform.localPosition = Vector3.zero;
                card.PointerEnterEvent.AddListener(CardPointerEnter);
                card.PointerExitEvent.AddListener(CardPointerExit);
                card.BeginDragEvent.AddListener(BeginDrag);
                card.EndDragEvent.AddListener(EndDrag);
                //放一张卡牌
            }

            // Setting zero, even when the count is already zero, discards the current slot and
            // builds a fresh one with a card and a grey back.
            if (value == 0)
            {
                if(slot)
                    Destroy(slot);
                slot = Instantiate(slotPrefab, transform);
                GameObject cardGameObject = Instantiate(cardPrefab, slot.transform);
                cardGameObject.transform.localPosition = Vector3.zero;
                Card card = cardGameObject.GetComponent<Card>();
                card.PointerEnterEvent.AddListener(CardPointerEnter);
                card.PointerExitEvent.AddListener(CardPointerExit);
                card.BeginDragEvent.AddListener(BeginDrag);
                card.EndDragEvent.AddListener(EndDrag);
                backImage.color = new Color(126 / 255f, 126 / 255f, 126 / 255f, 1);
            }

            
            // The stored count never goes below zero.
            if (value < 0)
                value = 0;
            cardCount = value;
        }
    }

    public override void CardBackFromCheckSlot(Card card)
    {
        // A new slot is made for the returning card, and the card is placed at its centre.
        slot = Instantiate(slotPrefab, transform);
        card.transform.SetParent(slot.transform);
        card.transform.localPosition = Vector3.zero;
        card.isChecking = false;
        CardUncheck.Invoke(card.cardData);
        // Re-attaches the four listeners that CardMoveToCheckSlot removed, so the card reacts to
        // hover and drag in this holder again.
        card.PointerEnterEvent.AddListener(CardPointerEnter);
        card.PointerExitEvent.AddListener(CardPointerExit);
        card.BeginDragEvent.AddListener(BeginDrag);
        card.EndDragEvent.AddListener(EndDrag);
    }

    public override void CardMoveToCheckSlot(Card card)
    {
        // Clearing selectedCard here makes the EndDrag that follows return early, so the card is
        // not tweened back into this holder.
        selectedCard = null;
        card.PointerEnterEvent.RemoveListener(CardPointerEnter);
        card.PointerExitEvent.RemoveListener(CardPointerExit);
        card.BeginDragEvent.RemoveListener(BeginDrag);
        card.EndDragEvent.RemoveListener(EndDrag);
    }

    //对外的接口，用于增加卡片数量
    public void CardAdd(int count)
    {
        // Example: with a count of 0, CardAdd(3) takes the setter's zero-to-one branch, builds the
        // white slot and stores 3, and UpdateView then shows 3.
        CardCount = cardCount + count;
        UpdateView();
    }

    void BeginDrag(Card card)
    {
        selectedCard = card;
    }

    void EndDrag(Card card)
    {
        if (selectedCard == null)
            return;

        // Moves the card to its raised offset when selected, otherwise to the slot centre, over
        // 0.15 s, or instantly when tweenCardReturn is off.
        selectedCard.transform.DOLocalMove(selectedCard.selected ? new Vector3(0, selectedCard.selectionOffset, 0) : Vector3.zero, tweenCardReturn ? 0.15f : 0).SetEase(Ease.OutBack);
        
        // Widens the rect by one unit and narrows it back, so its size ends unchanged.
        rect.sizeDelta += Vector2.right;
        rect.sizeDelta -= Vector2.right;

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
    public void OnDrop(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Only a card that is checking, is an emotion card and has this holder's emotion type is
        // accepted; any other drop is ignored.
        Card card = eventData.pointerDrag.GetComponent<Card>();
        if (!card.isChecking)
            return;
        if (ExtensionMethods.IDToCardType(card.cardData.cardId) != CardType.Emotion)
            return;
        if (ExtensionMethods.IDToEmotion(card.cardData.cardId) != thisEmotionType)
            return;
        //针对合法卡牌的操作
        //这里的转换可能相对啰嗦
        CheckSlot checkSlot = card.transform.parent.GetComponent<CheckSlot>();
        // Clears the check slot before the card is moved back; CardBackFromCheckSlot raises
        // CardUncheck.
        checkSlot.cardIsChecking = null;
        CardBackFromCheckSlot(card);
        VolumeManager.instance.CardDown();
    }
    void UpdateView()
    {
        // Only brightens the back; the grey for zero comes from the CardCount setter.
        cardCountText.text = CardCount.ToString();
        if(CardCount > 0)
            backImage.color = Color.white;
    }

    public override void GameStart()
    {
        // For a deck count of zero, CardCount = 0 builds the grey slot before CardAdd(0) leaves
        // the count at zero; a nonzero count goes straight through CardAdd. Confident reads
        // ConfidentCalmCardNum, and None leaves the count as it is and only refreshes the text.
        switch (thisEmotionType)
        {
            case EmotionCardType.Calm:
                if(PlayerManager.Instance.InitialPlayerData.EmotionCardDeck.CalmCardNum == 0)
                    CardCount = 0;
                CardAdd(PlayerManager.Instance.InitialPlayerData.EmotionCardDeck.CalmCardNum);
                break;
            case EmotionCardType.Confident:
                if (PlayerManager.Instance.InitialPlayerData.EmotionCardDeck.ConfidentCalmCardNum == 0)
                    CardCount = 0;
                CardAdd(PlayerManager.Instance.InitialPlayerData.EmotionCardDeck.ConfidentCalmCardNum);
                break;
            case EmotionCardType.Angry:
                if (PlayerManager.Instance.InitialPlayerData.EmotionCardDeck.AngryCardNum == 0)
                    CardCount = 0;
                CardAdd(PlayerManager.Instance.InitialPlayerData.EmotionCardDeck.AngryCardNum);
                break;
            case EmotionCardType.Fear:
                if (PlayerManager.Instance.InitialPlayerData.EmotionCardDeck.FearCardNum == 0)
                    CardCount = 0;
                CardAdd(PlayerManager.Instance.InitialPlayerData.EmotionCardDeck.FearCardNum);
                break;
            case EmotionCardType.None:
                break;
        }
        UpdateView();
    }
}
