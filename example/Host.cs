// The host: does for the game what the engine does. It loads the one scene, passes on the
// player's pointer and button input from commands, runs a frame and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
    public const string Help =
        "drop <cardId> <action|object|emotion|hand|calm|angry|confident|fear>\n" +
        "hover <cardId | acknowledgement id | UIname>      leave\n" +
        "check    review    close    restart    reload    quit";

    object hovered;

    static SceneBuilder S => SceneBuilder.Current;

    /// <summary>Loads the scene and runs its first frame.</summary>
    public Host()
    {
        Engine.SceneBuilder = SceneBuilder.Build;
        Engine.LoadScene();
        Engine.RunFrame();
    }

    /// <summary>Passes on one command's input and runs a frame; false for an unknown command.</summary>
    public bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        bool known = true;
        try
        {
            if (S.raycaster.enabled) known = Input(words);
        }
        catch (Exception e) { Debug.LogException(e); }
        Engine.RunFrame();
        return known;
    }

    /// <summary>A scene load asked for during the frame happens after the screen is shown.</summary>
    public bool AfterPrint()
    {
        if (!Engine.RunPendingLoad()) return false;
        hovered = null;
        Engine.RunFrame();
        return true;
    }

    bool Input(string[] words)
    {
        var pointer = new PointerEventData();
        switch (words[0])
        {
            case "drop" when words.Length == 3:
                Card card = FindCard(words[1], words[2]);
                if (card == null) { Debug.LogError("No card " + words[1]); return true; }
                IDropHandler target = DropTarget(words[2], card);
                if (target == null) return false;
                pointer.pointerDrag = card.gameObject;
                card.OnBeginDrag(pointer);
                target.OnDrop(pointer);
                card.OnEndDrag(pointer);
                return true;
            case "hover" when words.Length == 2:
                Leave(pointer);
                hovered = (object)AllCards().FirstOrDefault(c => c.cardData.cardId == words[1])
                    ?? (object)S.acknowledgeHolder.acknowledgeCards.FirstOrDefault(a => a && a.gameObject.name == words[1])
                    ?? S.uiDisplays.FirstOrDefault(u => u.UIname == words[1]);
                if (hovered == null) Debug.LogError("Nothing to hover named " + words[1]);
                (hovered as IPointerEnterHandler)?.OnPointerEnter(pointer);
                return true;
            case "leave": Leave(pointer); return true;
            case "check": S.checkButton.OnPointerClick(pointer); return true;
            case "review": S.reviewButton.OnPointerClick(pointer); return true;
            case "close": S.closeButton.OnPointerClick(pointer); return true;
            case "restart": S.restartButton.OnPointerClick(pointer); return true;
            case "reload": S.reloadButton.OnPointerClick(pointer); return true;
        }
        return false;
    }

    void Leave(PointerEventData pointer)
    {
        (hovered as IPointerExitHandler)?.OnPointerExit(pointer);
        hovered = null;
    }

    /// <summary>Cards in the hands, the check slots and on top of the piles.</summary>
    static IEnumerable<Card> AllCards()
    {
        foreach (var card in S.actionHand.cards.Concat(S.objectHand.cards)) yield return card;
        foreach (var slot in new[] { S.actionSlot, S.objectSlot, S.emotionSlot })
            if (slot.cardIsChecking) yield return slot.cardIsChecking;
        foreach (var pile in S.piles)
        {
            Card top = TopCard(pile);
            if (top) yield return top;
        }
    }

    static Card TopCard(EmotionCardHolder pile) =>
        pile.slot && pile.slot.transform.childCount > 0 ? pile.slot.transform.GetChild(0).GetComponent<Card>() : null;

    /// <summary>A card dropped on a check slot comes from a hand or pile; one dropped on a hand or pile, from a check slot.</summary>
    static Card FindCard(string id, string target)
    {
        bool toSlot = target == "action" || target == "object" || target == "emotion";
        var cards = AllCards().Where(c => c.cardData.cardId == id).ToList();
        return cards.FirstOrDefault(c => c.isChecking != toSlot) ?? cards.FirstOrDefault();
    }

    static IDropHandler DropTarget(string target, Card card)
    {
        int pile = Array.IndexOf(SceneBuilder.PileNames, target);
        if (pile >= 0) return S.piles[pile];
        switch (target)
        {
            case "action": return S.actionSlot;
            case "object": return S.objectSlot;
            case "emotion": return S.emotionSlot;
            case "hand": return card.cardData.cardId.IDToCardType() == CardType.Action ? S.actionHand : S.objectHand;
        }
        return null;
    }

    /// <summary>What the player sees; the sounds and errors since the last screen are shown once.</summary>
    public string Screen()
    {
        var s = new StringBuilder();
        s.AppendLine("==================================================");
        s.AppendLine($"Rounds {S.roundsText.text}   Clarity {S.chaosText.text}   Satisfaction bar +{F(S.satisfactionPos.fillAmount)} -{F(S.satisfactionNeg.fillAmount)}   Immersion bar {F(S.immerse.fillAmount)}");
        s.AppendLine($"Scene {PlayerManager.Instance.presentPlayerData.SceneID}   backgrounds: {string.Join(" | ", S.backgrounds.Select(b => b.sprite ? b.sprite.name : "-"))}");
        s.AppendLine($"Display: [{S.nameText.text}] {S.storyText.text}");
        for (int i = 0; i < 5; i++)
        {
            string image = i < 3 && S.lineImages[i].color.a > 0 ? "  <" + (S.lineImages[i].sprite ? S.lineImages[i].sprite.name : "-") + ">" : "";
            s.AppendLine($"  {i + 1}. {S.lines[i].text}{image}");
        }
        s.AppendLine("Action hand: " + Hand(S.actionHand));
        s.AppendLine("Object hand: " + Hand(S.objectHand));
        s.AppendLine("Piles: " + string.Join("   ", Enumerable.Range(0, 4).Select(i =>
            $"{SceneBuilder.PileNames[i]} {S.piles[i].CardCount}{(S.pileBacks[i].color.r < 1 ? " grey" : "")}{(TopCard(S.piles[i]) ? " [card]" : "")}")));
        s.AppendLine($"Slots: action {Slot(S.actionSlot)}   object {Slot(S.objectSlot)}   emotion {Slot(S.emotionSlot)}   Check {(S.checkButton.interactable ? "enabled" : "disabled")}");
        s.AppendLine("Acknowledgement: " + (S.acknowledgeHolder.acknowledgeCards.Count == 0 ? "none" : string.Join("   ", S.acknowledgeHolder.acknowledgeCards.Where(a => a).Select(a =>
            $"{a.gameObject.name} scale {F(a.transform.localScale.x)} turned {a.transform.localEulerAngles.z} description and effect {(Shown(a, 0) && Shown(a, 1) ? "shown" : "hidden")}"))));
        s.AppendLine("  deck: " + string.Join(" ", PlayerManager.Instance.presentPlayerData.AcknowledgeDeck));
        var panel = S.review.GetComponent<CanvasGroup>();
        var rect = S.review.GetComponent<RectTransform>();
        s.AppendLine($"Review panel: {(panel.blocksRaycasts ? "open" : "closed")} at {rect.anchoredPosition} scale {F(rect.localScale.x)} alpha {F(panel.alpha)} close button {(S.closeButton.interactable ? "enabled" : "disabled")}");
        if (S.black.color.a > 0 || S.endText.text != "")
            s.AppendLine($"End: black {F(S.black.color.a)}  {S.endText.text}");
        s.AppendLine("Sounds: " + string.Join(", ", AudioSource.Played));
        AudioSource.Played.Clear();
        foreach (var error in Debug.Errors) s.AppendLine("ERROR: " + error);
        Debug.Errors.Clear();
        return s.ToString();
    }

    static string Hand(HorizontalCardHolder hand)
    {
        var cards = new List<string>();
        for (int i = 0; i < hand.transform.childCount; i++)
        {
            Transform slot = hand.transform.GetChild(i);
            if (slot.childCount == 0) continue;
            Card card = slot.GetChild(0).GetComponent<Card>();
            cards.Add($"{card.cardData.cardId} {card.cardData.cardName}{(card.cardVisual.cardImage.color.a < 1 ? " (dimmed)" : "")}");
        }
        return string.Join(", ", cards);
    }

    static bool Shown(AcknowledgeCardBase card, int image) => card.transform.GetChild(image).GetComponent<Image>().color.a > 0;

    static string Slot(CheckSlot slot) => slot.cardIsChecking ? slot.cardIsChecking.cardData.cardId : "-";

    static string F(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);
}
