/*
 * Drives an info panel and a result animation for a card game UI. Hover code calls CardDisplay or
 * UIDisplay and the matching undisplay methods. EventManager's HasEvent feeds eventDisplay, which
 * stores the pending result so it can be redrawn when a preview ends. PlayerManager's
 * FinalResultEvent drives ResultDisplay, which builds one paused DOTween sequence: it clears the
 * panel, reveals effect lines one at a time, animates the stat bars and acknowledge cards, updates
 * the card holders and then turns input back on. The stat readouts read
 * PlayerManager.Instance.presentPlayerData, not values passed in.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Displayer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last Displayer to wake is the one other code reaches.
    /// </summary>
    public static Displayer instance;

    /// <summary>
    /// name and eventDescription hold the panel title and story text; the five description lines
    /// hold per-effect text that ResultDisplay highlights in turn.
    /// </summary>
    [Header("引用")]
    [SerializeReference] TMP_Text name;
    [SerializeReference] TMP_Text eventDescription;
    [SerializeReference] TMP_Text descriptionFirstLine;
    [SerializeReference] TMP_Text descriptionSecondLine;
    [SerializeReference] TMP_Text descriptionThirdLine;
    [SerializeReference] TMP_Text descriptionFourthLine;
    [SerializeReference] TMP_Text descriptionFifthLine;
    [SerializeReference] TMP_Text roundsText;
    [SerializeReference] TMP_Text chaosText;
    [SerializeReference] Canvas canvas;
    [SerializeReference] Image immerseImage;
    [SerializeReference] Image satisfactionImagePos;
    [SerializeReference] Image satisfactionImageNeg;
    [SerializeReference] Image rightBackGroundImage;
    [SerializeReference] GameObject selectCursor;
    [SerializeReference] Image backgroundMain;
    [SerializeReference] Image backgroundCard;
    [SerializeReference] Image checkPoolUpImage;
    [SerializeReference] Image checkPoolMiddleImage;
    [SerializeReference] Image checkPoolBottomImage;
    [SerializeReference] Image backgroundCardBackground;
    [SerializeReference] EmotionCardHolder calmHolder;
    [SerializeReference] EmotionCardHolder angryHolder;
    [SerializeReference] EmotionCardHolder confidentHolder;
    [SerializeReference] EmotionCardHolder fearholder;
    [SerializeReference] AcknowLedgeCardHolder acknowledgeCardHolder;
    [SerializeReference] HorizontalCardHolder objectCardHolder;
    [SerializeReference] HorizontalCardHolder actionCardHolder;
    [SerializeReference] CheckSlot emotionCheckSlot;
    [SerializeReference] CheckSlot objectCheckSlot;
    [SerializeReference] CheckSlot actionCheckSlot;
    /// <summary>
    /// Cached in Start; ResultDrop and the final move in ResultDisplay shift the cursor through
    /// this transform.
    /// </summary>
    RectTransform selectCursorRect;
    /// <summary>
    /// Property ID resolved once, so ChaosEffect can set the glow on every tween frame without a
    /// string lookup.
    /// </summary>
    private static readonly int InnerOutlineGlow = Shader.PropertyToID("_InnerOutlineGlow");
    
    /// <summary>
    /// Indexed by ExtensionMethods.NumScopeToDegree, so it needs an entry for every index that
    /// method can return.
    /// </summary>
    [SerializeField] private Sprite[] degreeImages;
    /// <summary>
    /// Awake appends the five line fields after any entries already set in the inspector.
    /// </summary>
    [SerializeField] List<TMP_Text> descriptionLines = new List<TMP_Text>();

    /// <summary>
    /// The three icons beside the first three description lines; Empty hides them by making them
    /// transparent.
    /// </summary>
    [SerializeField] Image firstLineImage;
    [SerializeField] Image secondLineImage;
    [SerializeField] Image thirdLineImage;

    /// <summary>
    /// The last result passed to eventDisplay, kept so it can be shown again when a card or UI
    /// preview closes.
    /// </summary>
    ResultData resultToDisplay;
    /// <summary>
    /// Taken from the canvas in Start; ResultDisplay turns it off so clicks are ignored while the
    /// result animation runs.
    /// </summary>
    GraphicRaycaster graphicRaycaster;

    [Header("状态")]
    bool cardIsDisplaying;
    bool eventIsDisplaying;
    /// <summary>
    /// Set and cleared by the UI preview pair; eventDisplay does not check it, so an event that
    /// arrives during a UI preview overwrites that text.
    /// </summary>
    bool UIIsDisplaying;

    void Awake()
    {
        instance = this;
        // The order here fixes the line order in descriptionLines: first to fifth.
        descriptionLines.Add(descriptionFirstLine);
        descriptionLines.Add(descriptionSecondLine);
        descriptionLines.Add(descriptionThirdLine);
        descriptionLines.Add(descriptionFourthLine);
        descriptionLines.Add(descriptionFifthLine);
    }

    void Update()
    {
    }

    void Start()
    {
        // Start depends on EventManager.Instance and PlayerManager.Instance being non-null by the
        // time it runs.
        EventManager.Instance.HasEvent.AddListener(eventDisplay);
        graphicRaycaster = canvas.GetComponent<GraphicRaycaster>();
        selectCursorRect = selectCursor.GetComponent<RectTransform>();
        // Draws the initial stats. The satisfaction and immersion tweens returned here are not
        // stored, so they run on their own under DOTween's default autoplay.
        UpdateChaos();
        UpdateRounds();
        UpdateSatisfaction();
        UpdateImmersion();
        PlayerManager.Instance.FinalResultEvent.AddListener(ResultDisplay);
    }
    
    public void CardDisplay(Card card)
    {
        // The flag is set before Empty so that a later eventDisplay returns early instead of
        // replacing the card text.
        cardIsDisplaying = true;
        Empty();
        name.text = card.cardData.cardName;
        eventDescription.text = card.cardData.storyDescription;
    }

    public void UIDisplay(string UIDescription, string UIname)
    {
        UIIsDisplaying = true;
        Empty();
        name.text = UIname;
        eventDescription.text = UIDescription;
    }
    /// <summary>
    /// Once the UI preview closes, a stored active event is redrawn; with no event, the panel is
    /// simply cleared.
    /// </summary>
    public void UiUnDisplay()
    {
        UIIsDisplaying = false;
        if (eventIsDisplaying)
        {
            eventDisplay(resultToDisplay, eventIsDisplaying);
            return;
        }
        Empty();
    }

    /// <summary>
    /// Same restore logic as UiUnDisplay, but for card previews; this flag is the one eventDisplay
    /// actually checks.
    /// </summary>
    public void CardUnDisPlay()
    {
        cardIsDisplaying = false;
        if (eventIsDisplaying)
        {
            eventDisplay(resultToDisplay, eventIsDisplaying);
            return;
        }
        Empty();
    }

    /// <summary>
    /// ResultDataToDescription returns five text lines and three sprites; only the first three
    /// lines get an icon, which is made opaque here because Empty leaves it clear.
    /// </summary>
    public void effectDisplay(ResultData resultData)
    {
        ResultDataToDescription(resultData, out var effectDescription, out var effectImage, out var storyDescription);
        eventDescription.text = storyDescription;
        name.text = resultData.ResultName;
        firstLineImage.sprite = effectImage[0]; firstLineImage.color = Color.white;
        secondLineImage.sprite = effectImage[1]; secondLineImage.color = Color.white;
        thirdLineImage.sprite = effectImage[2]; thirdLineImage.color = Color.white;

        descriptionFirstLine.text = effectDescription[0];
        descriptionSecondLine.text = effectDescription[1];
        descriptionThirdLine.text = effectDescription[2];
        descriptionFourthLine.text = effectDescription[3];
        descriptionFifthLine.text = effectDescription[4];
    }

    /// <summary>
    /// The result and flag are stored before the early return, so a card preview only delays the
    /// event display and does not drop it. When hasEvent is false, the panel is cleared.
    /// </summary>
    void eventDisplay(ResultData resultData, bool hasEvent)
    {
        eventIsDisplaying = hasEvent;
        resultToDisplay = resultData;
        if (cardIsDisplaying)
        {
            return;
        }
        if (eventIsDisplaying)
        {
            effectDisplay(resultData);
            return;
        }
        Empty();
    }

    /// <summary>
    /// Icons are made transparent as well as losing their sprite, so no white box shows when there
    /// is no sprite.
    /// </summary>
    void Empty()
    {
        name.text = string.Empty;
        eventDescription.text = string.Empty;
        descriptionFirstLine.text = string.Empty;
        descriptionSecondLine.text = string.Empty;
        descriptionThirdLine.text = string.Empty;
        descriptionFourthLine.text = string.Empty;
        descriptionFifthLine.text = string.Empty;
        firstLineImage.sprite = null; firstLineImage.color = Color.clear;
        secondLineImage.sprite = null; secondLineImage.color = Color.clear;
        thirdLineImage.sprite = null; thirdLineImage.color = Color.clear;
    }

    /// <summary>
    /// Builds the whole result presentation as one sequence. It is paused at creation so nothing
    /// starts before every step has been added, then Play at the end runs it. acknowledgeRelative
    /// needs at least seven lists; list n holds the acknowledge card IDs to animate along with step
    /// n.
    /// </summary>
    void ResultDisplay(ResultData resultData, bool random, List<List<string>> acknowledgeRelative)
    {
        graphicRaycaster.enabled = false;
        Sequence sequence = DOTween.Sequence();
        sequence.Pause();
        // A random result first plays the glow pulse together with the shaking chaos number.
        if (random)
        {
            sequence.Append(ChaosEffect());
            sequence.Join(ChaosTextShake());
        }
        // Before any text is shown, the used emotion card is removed and the action and object
        // cards go back from their check slots.
        sequence.AppendCallback(emotionCheckSlot.EmotionCardDestroy);
        sequence.AppendCallback(actionCheckSlot.CardBackAfterResult);
        sequence.AppendCallback(objectCheckSlot.CardBackAfterResult);
        // When SceneIDChange is "000", the results are revealed line by line with the cursor. Any
        // other ID is looked up in ScenePlaceManager and fades in new backgrounds instead.
        if (resultData.SceneIDChange == "000")
        {
            sequence.AppendCallback(Empty);
            // The short gaps let the cleared panel render before the new text and icons appear.
            sequence.AppendInterval(0.1f);
            sequence.AppendCallback(() =>
            {
                effectDisplay(resultData);
            });
            sequence.AppendInterval(0.1f);
            // Each ResultDrop moves the cursor 40 units down. Five drops in this branch add up to
            // 200, which the move appended at the end of this branch undoes.
            sequence.Append(ResultDrop());
            // Each step highlights its own line and returns the previous one to normal size at the
            // same moment, so one line stands out at a time.
            sequence.Append(HighlightText(ref descriptionFirstLine));
            // A bar animation is added only when the result changes that stat; otherwise the
            // joined acknowledge animations attach to the previous step.
            if (resultData.deltaSatisfaction != 0)
            {
                sequence.Append(UpdateSatisfaction());
            }
            // Join places each matching acknowledge animation at the same start time as the step
            // just appended.
            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[0].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            sequence.Append(ResultDrop());
            sequence.Append(HighlightText(ref descriptionSecondLine));
            sequence.Join(NormalText(ref descriptionFirstLine));
            if (resultData.deltaClearDegree != 0)
            {
                // Chaos is a plain text update with no tween, so it is a callback rather than an
                // appended animation.
                sequence.AppendCallback(UpdateChaos);
            }
            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[1].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            sequence.Append(ResultDrop());
            sequence.Append(HighlightText(ref descriptionThirdLine));
            sequence.Join(NormalText(ref descriptionSecondLine));
            if (resultData.deltaImmerseDegree != 0)
            {
                sequence.Append(UpdateImmersion());
            }
            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[2].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            sequence.Append(ResultDrop());
            sequence.Append(HighlightText(ref descriptionFourthLine));
            sequence.Join(NormalText(ref descriptionThirdLine));
            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[3].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            // Emotion counts are passed to each holder as they come from the result, one holder
            // per emotion type.
            sequence.AppendCallback(() =>
            {
                calmHolder.CardAdd(resultData.EmotionCardChange.CalmCardNum);
            });
            sequence.AppendCallback(() =>
            {
                angryHolder.CardAdd(resultData.EmotionCardChange.AngryCardNum);
            });
            sequence.AppendCallback(() =>
            {
                confidentHolder.CardAdd(resultData.EmotionCardChange.ConfidentCalmCardNum);
            });
            sequence.AppendCallback(() =>
            {
                fearholder.CardAdd(resultData.EmotionCardChange.FearCardNum);
            });
            sequence.Append(ResultDrop());
            sequence.Append(HighlightText(ref descriptionFifthLine));
            sequence.Join(NormalText(ref descriptionFourthLine));
            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[4].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[5].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[6].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            // Deck changes run after the animations: acknowledge cards first, then action and
            // object cards are removed and added, in that order.
            sequence.AppendCallback(() =>
            {
                AcknowledgeCardAdd(resultData.AcknowledgeDeckAdd);
            });
            sequence.AppendCallback(() =>
            {
                CardDeleteByResult(resultData.CardDeckDelete);
            });
            sequence.AppendCallback(() =>
            {
                CardAddByResult(resultData.CardDeckAdd);
            });
            sequence.AppendInterval(0.2f);
            // Moves the cursor 200 units up with a bounce, returning it to where the five -40
            // drops started.
            sequence.Append(selectCursorRect.DOMove(new Vector3(0, 200, 0), 0.5f).SetRelative(true).SetEase(Ease.OutBounce));
        }
        else
        {
            // Called while the sequence is being built, not while it plays. The returned list
            // needs at least six sprites, matching the six images swapped below.
            List<Sprite> imageWillChangeTo = ScenePlaceManager.Instance.FindBg(resultData.SceneIDChange);
            sequence.AppendCallback(Empty);
            if (resultData.deltaSatisfaction != 0)
            {
                sequence.Append(UpdateSatisfaction());
            }
            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[0].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }
            if (resultData.deltaClearDegree != 0)
            {
                sequence.AppendCallback(UpdateChaos);
            }
            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[1].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }
            if (resultData.deltaImmerseDegree != 0)
            {
                sequence.Append(UpdateImmersion());
            }
            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[3].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }
            // All six background images fade out and back in together, because every swap after
            // the first is joined to it.
            sequence.Append(ImageChange(ref backgroundCard, imageWillChangeTo[0]));
            sequence.Join(ImageChange(ref backgroundMain, imageWillChangeTo[1]));
            sequence.Join(ImageChange(ref checkPoolUpImage, imageWillChangeTo[2]));
            sequence.Join(ImageChange(ref checkPoolMiddleImage, imageWillChangeTo[3]));
            sequence.Join(ImageChange(ref checkPoolBottomImage, imageWillChangeTo[4]));
            sequence.Join(ImageChange(ref backgroundCardBackground, imageWillChangeTo[5]));
            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[4].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[5].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            foreach (var acknowledgeCard in acknowledgeCardHolder.acknowledgeCards)
            {
                if (acknowledgeRelative[6].Contains(acknowledgeCard.ID))
                {
                    sequence.Join(acknowledgeCard.acknowledgeAnimation());
                }
            }

            sequence.AppendCallback(() =>
            {
                calmHolder.CardAdd(resultData.EmotionCardChange.CalmCardNum);
            });
            sequence.AppendCallback(() =>
            {
                angryHolder.CardAdd(resultData.EmotionCardChange.AngryCardNum);
            });
            sequence.AppendCallback(() =>
            {
                confidentHolder.CardAdd(resultData.EmotionCardChange.ConfidentCalmCardNum);
            });
            sequence.AppendCallback(() =>
            {
                fearholder.CardAdd(resultData.EmotionCardChange.FearCardNum);
            });
            sequence.AppendCallback(() =>
            {
                AcknowledgeCardAdd(resultData.AcknowledgeDeckAdd);
            });
            sequence.AppendCallback(() =>
            {
                CardDeleteByResult(resultData.CardDeckDelete);
            });
            sequence.AppendCallback(() =>
            {
                CardAddByResult(resultData.CardDeckAdd);
            });
        }
        // Rounds are shown late in the sequence, after all the stat animations.
        sequence.AppendCallback(UpdateRounds);
        // These checks read player data when ResultDisplay is called, so GameLose or GameWin runs
        // right away, before the sequence plays. Immersion is checked first: ImmerseDegree 0 loses
        // even with Satisfaction 100. With Rounds at 0, Satisfaction 100 wins and 99 loses.
        if (PlayerManager.Instance.presentPlayerData.ImmerseDegree <= 0)
        {
            EndTemp.instance.GameLose();
        }
        else if (PlayerManager.Instance.presentPlayerData.Rounds <= 0 &&
                 PlayerManager.Instance.presentPlayerData.Satisfaction < 100)
        {
            EndTemp.instance.GameLose();
        }
        else if (PlayerManager.Instance.presentPlayerData.Rounds <= 0 &&
                 PlayerManager.Instance.presentPlayerData.Satisfaction >= 100)
        {
            EndTemp.instance.GameWin();
        }
        // The last step turns clicks back on, so input stays blocked for the full length of the
        // animation.
        sequence.AppendCallback(() =>
        {
            graphicRaycaster.enabled = true;
        });
        sequence.Play();
    }

    /// <summary>
    /// A null list adds nothing. Each ID is handed to the acknowledge holder, one card per entry,
    /// so a repeated ID is added twice.
    /// </summary>
    void AcknowledgeCardAdd(List<string> acknowledgeDeckAdd)
    {
        if (acknowledgeDeckAdd == null)
            return;
        foreach (var acknowledgeID in acknowledgeDeckAdd)
        {
            acknowledgeCardHolder.CardAdd(acknowledgeID);
        }
    }

    /// <summary>
    /// A ref parameter cannot be captured in a lambda, so the Image is copied to a local first. The
    /// sprite changes at the end of the 0.5 s fade-out, while fully transparent, and then fades in
    /// over 0.5 s: 1 s in total.
    /// </summary>
    public Sequence ImageChange(ref Image target, Sprite imageChange)
    {
        Sequence sequence = DOTween.Sequence(); // 创建一个新的Sequence对象
        Image image = target;
        sequence.Append(target.DOFade(0, 0.5f).OnComplete(() => { image.sprite = imageChange; }));
        sequence.Append(target.DOFade(1, 0.5f));
        return sequence;
    }
    /// <summary>
    /// Only action and object cards are removed. None, Emotion and Acknowledge IDs are skipped, and
    /// any other enum value throws ArgumentOutOfRangeException. A null list does nothing.
    /// </summary>
    void CardDeleteByResult(List<string> deleteDeck)
    {
        if (deleteDeck == null)
            return;
        foreach (var CardID in deleteDeck)
        {
            switch (CardID.IDToCardType())
            {
                case CardType.None:
                    break;
                case CardType.Action:
                    actionCardHolder.CardDelete(CardID);
                    break;
                case CardType.Object:
                    objectCardHolder.CardDelete(CardID);
                    break;
                case CardType.Emotion:
                    break;
                case CardType.Acknowledge:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Mirrors CardDeleteByResult: it routes each ID by its card type, adds only action and object
    /// cards, and does nothing for a null list.
    /// </summary>
    void CardAddByResult(List<string> addDeck)
    {
        if (addDeck == null)
            return;
        foreach (var CardID in addDeck)
        {
            switch (CardID.IDToCardType())
            {
                case CardType.None:
                    break;
                case CardType.Action:
                    actionCardHolder.CardAdd(CardID);
                    break;
                case CardType.Object:
                    objectCardHolder.CardAdd(CardID);
                    break;
                case CardType.Emotion:
                    break;
                case CardType.Acknowledge:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// The label for each emotion is empty when its count is 0. Otherwise it is the label text, a
    /// sign and the absolute value. For example, CalmCardNum -2 gives the calm label followed by
    /// "-2". Every non-empty label is joined into the fourth line.
    /// </summary>
    public void ResultDataToDescription(ResultData resultData, out string[] effectDescription,
        out Sprite[] effectImage, out string storyDescription)
    {
        storyDescription = resultData.ResultDiscription;
        string calmS = resultData.EmotionCardChange.CalmCardNum == 0
            ? ""
            : "冷" +
              "静" +
              (resultData.EmotionCardChange.CalmCardNum > 0 ? "+" : "-") +
              Mathf.Abs(resultData.EmotionCardChange.CalmCardNum);
        string angryS = resultData.EmotionCardChange.AngryCardNum == 0
            ? ""
            : "愤" +
              "怒" +
              (resultData.EmotionCardChange.AngryCardNum > 0 ? "+" : "-") +
              Mathf.Abs(resultData.EmotionCardChange.AngryCardNum);
        string confidentS = resultData.EmotionCardChange.ConfidentCalmCardNum == 0
            ? ""
            : "自" +
              "信" +
              (resultData.EmotionCardChange.ConfidentCalmCardNum > 0 ? "+" : "-") +
              Mathf.Abs(resultData.EmotionCardChange.ConfidentCalmCardNum);
        string fearS = resultData.EmotionCardChange.FearCardNum == 0
            ? ""
            : "恐" +
              "惧" +
              (resultData.EmotionCardChange.FearCardNum > 0 ? "+" : "-") +
              Mathf.Abs(resultData.EmotionCardChange.FearCardNum);
        string acknowledgeS;
        // Each acknowledge ID is turned into a card name through IDToCard, and each entry ends
        // with a space. The text is empty when the list is null or empty.
        if (resultData.AcknowledgeDeckAdd == null)
        {
            acknowledgeS = "";
        }
        else
        {
            acknowledgeS = "";
            foreach (string acknowledgeID in resultData.AcknowledgeDeckAdd)
            {
                acknowledgeS += "获" + "得" + acknowledgeID.IDToCard().cardName + " ";
            }
        }
        
        // The first three lines are fixed stat labels; their change shows through the matching
        // icon in effectImage, not through numbers.
        effectDescription = new[] { "满" + "意" + "感", "清" + "晰" + "程" + "度", "入" + "梦" + "值", calmS + angryS + confidentS + fearS, acknowledgeS };
        // Each stat delta is turned into an index into degreeImages. The three icons follow the
        // same order as the first three lines: satisfaction, clarity, immersion.
        effectImage = new[]
            {
                degreeImages[ExtensionMethods.NumScopeToDegree(resultData.deltaSatisfaction)],
                degreeImages[ExtensionMethods.NumScopeToDegree(resultData.deltaClearDegree)],
                degreeImages[ExtensionMethods.NumScopeToDegree(resultData.deltaImmerseDegree)]
            };
    }

    public void UpdateChaos()
    {
        
        chaosText.text = PlayerManager.Instance.presentPlayerData.ClearDegree.ToString();
    }

    public void UpdateRounds()
    {
        roundsText.text = PlayerManager.Instance.presentPlayerData.Rounds.ToString();
    }

    /// <summary>
    /// Satisfaction uses two fill bars, positive and negative, with the value divided by 100 as the
    /// fill. The sign of pos minus neg tells which bar is showing now. When the new value is on the
    /// other side, the showing bar drains to 0 before the other one fills.
    /// </summary>
    Sequence UpdateSatisfaction()
    {
        Sequence sequence = DOTween.Sequence();

        // A value of 0 or less sends both bars being empty into the else branch.
        var satisfactionFill = satisfactionImagePos.fillAmount - satisfactionImageNeg.fillAmount;
        //如果数值表现，为正值
        if (satisfactionFill > 0)
        {
            if (PlayerManager.Instance.presentPlayerData.Satisfaction > 0)
            {
    
                // Example: pos 0.4 and Satisfaction 70 gives one 0.5 s tween from 0.4 to 0.7.
                Tweener tween4Pos = DOTween.To((value) => { satisfactionImagePos.fillAmount = value; },
                    satisfactionImagePos.fillAmount, PlayerManager.Instance.presentPlayerData.Satisfaction / 100f, 0.5f)
                    .SetEase(Ease.Linear);
                sequence.Append(tween4Pos);
            }
            else
            {
                
                //变化后的满意度为反方向的，需要先播动画
                Tweener tween4PosFirst = DOTween.To((value) => { satisfactionImagePos.fillAmount = value; },
                    satisfactionImagePos.fillAmount, 0, 0.5f).SetEase(Ease.Linear);
                sequence.Append(tween4PosFirst);
                //之后再正向播动画
                Tweener tween4PosSecond = DOTween.To((value) => { satisfactionImageNeg.fillAmount = value; },
                    satisfactionImageNeg.fillAmount,
                    PlayerManager.Instance.presentPlayerData.Satisfaction * -1 / 100f, 0.5f).SetEase(Ease.Linear);
                sequence.Append(tween4PosSecond);
            }
        }
        else
        {
            if (PlayerManager.Instance.presentPlayerData.Satisfaction > 0)
            {
                //如果本身是反向的
                //先置零
                Tweener tween4Pos = DOTween.To((value) => { satisfactionImagePos.fillAmount = value; },
                    satisfactionImagePos.fillAmount, PlayerManager.Instance.presentPlayerData.Satisfaction / 100f, 0.5f)
                    .SetEase(Ease.Linear);
                Tweener tween4Neg = DOTween.To((value) => { satisfactionImageNeg.fillAmount = value; },
                    satisfactionImageNeg.fillAmount, 0, 0.5f).SetEase(Ease.Linear);
                //之后再播正向动画
                sequence.Append(tween4Neg);
                sequence.Append(tween4Pos);
            }
            else
            {
                //如果既在反方向数值变小，则直接反方向动画走
                Tweener tween4Neg = DOTween.To((value) => { satisfactionImageNeg.fillAmount = value; },
                    satisfactionImageNeg.fillAmount,
                    PlayerManager.Instance.presentPlayerData.Satisfaction * -1 / 100f, 0.5f).SetEase(Ease.Linear);
                sequence.Append(tween4Neg);
            }
        }

        return sequence;
    }

    public Tweener ChaosTextShake()
    {
        // Rotation punch of 20 degrees around the view axis. Ten yoyo loops of 0.1 s shake the
        // number for about one second.
        return chaosText.transform.DOPunchRotation(Vector3.forward * 20, 0.1f, 50, 1f).SetLoops(10, LoopType.Yoyo);
    }


    public Tweener UpdateImmersion()
    {
        // Immersion fills a single bar at ImmerseDegree / 100, tweening from the current fill over
        // 0.5 s.
        Tweener tween = DOTween.To((value) => { immerseImage.fillAmount = value; }, immerseImage.fillAmount,
            PlayerManager.Instance.presentPlayerData.ImmerseDegree / 100f, 0.5f).SetEase(Ease.Linear);
        return tween;
    }

    public Tweener ChaosEffect()
    {
        // The glow climbs from 1 to 250 in 0.5 s. The fall back to 1 is a separate tween started
        // on completion, so a sequence holding this tween does not wait for the fall.
        return DOTween.To((value) => { rightBackGroundImage.material.SetFloat(InnerOutlineGlow, value); }, 1f, 250f, 0.5f)
            .SetEase(Ease.OutCubic).OnComplete(() =>
            {
                DOTween.To((value) => { rightBackGroundImage.material.SetFloat(InnerOutlineGlow, value); }, 250f, 1f, 0.5f)
                    .SetEase(Ease.InCubic);
            });
    }

    public Tweener ResultDrop()
    {
        // SetRelative makes the target an offset from where the cursor is when the tween starts,
        // so repeated drops stack.
        return selectCursorRect.DOMove(new Vector3(0, -40, 0), 0.25f).SetRelative(true).SetEase(Ease.OutBounce);
    }

    /// <summary>
    /// The TMP_Text is copied to a local for the lambda because a ref parameter cannot be captured.
    /// Size grows to 32 and colour goes to white over 0.25 s together.
    /// </summary>
    public Sequence HighlightText(ref TMP_Text text)
    {
        Sequence sequence = DOTween.Sequence();
        TMP_Text tmpText = text;
        sequence.Append(DOTween.To((value) =>
        {
            tmpText.fontSize = value;
        }, text.fontSize, 32, 0.25f));
        sequence.Join(tmpText.DOColor(Color.white, 0.25f));

        return sequence;
    }

    /// <summary>
    /// The reverse of HighlightText: font size 24 and a light purple (RGB 180, 169, 218) over 0.25
    /// s.
    /// </summary>
    public Sequence NormalText(ref TMP_Text text)
    {
        Sequence sequence = DOTween.Sequence();
        TMP_Text tmpText = text;
        sequence.Append(DOTween.To((value) =>
        {
            tmpText.fontSize = value;
        }, text.fontSize, 24, 0.25f));
        sequence.Join(tmpText.DOColor(new Color(180f / 255, 169f / 255, 218f / 255, 1), 0.25f));

        return sequence;
    }

    /// <summary>
    /// Object cards whose ID is in possibleCardID fade to full opacity; all the others fade to
    /// half, over 0.25 s.
    /// </summary>
    public void UpdateCardImage(List<string> possibleCardID)
    {
        foreach(var card in objectCardHolder.cards)
        {
            card.cardVisual.cardImage.DOFade(
                possibleCardID.Contains(card.cardData.cardId)
                    ? 1
                    : 0.5f, 0.25f);
        }
    }

}
