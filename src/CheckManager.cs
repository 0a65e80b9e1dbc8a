/*
 * Tracks which card ids sit in the action, object and emotion slots. On every drop or removal it
 * asks EventManager for matching events and still-playable cards, then refreshes the Displayer.
 * Start wires each holder's uncheck event to the matching empty handler and each slot's check
 * event to the matching add handler, so the stored ids follow the board. CM_FindOneEvent decides
 * whether the check button is usable. CM_FindFinalResult, called from the button handler, draws
 * the round's result from EventManager.PossibleResult, using PlayerManager's clear degree when an
 * emotion card is in play.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class CheckManager : MonoBehaviour
{
    [HideInInspector]public static CheckManager Instance;
    public bool canact; //是否能进行行动（ps未冲突）
    public CheckSlot ActionCardSlot; //行动卡槽
    public CheckSlot ObjectCardSlot;   //物品卡槽
    public CheckSlot EmotionCardSlot;  //情感卡槽
    public HorizontalCardHolder ActionCardHolder; //可拿取行动卡的loader
    public HorizontalCardHolder ObjectCardHolder; //可拿取物品卡的loader
    public EmotionCardHolder CalmCardHolder; //可拿取冷静卡的loader
    public EmotionCardHolder AngryCardHolder; //可拿取愤怒卡的loader
    public EmotionCardHolder ConfidentCardHolder; //可拿取自信卡的loader
    public EmotionCardHolder FearCardHolder; //可拿取恐惧卡的loader
    /// <summary>
    /// Seven zeros mark an empty action or object slot and "00" an empty emotion slot; EventManager
    /// and PlayerManager compare against these exact strings.
    /// </summary>
    public string ActionCard = "0000000"; //行动卡槽现有id
    public string ObjectCard = "0000000"; //物品卡槽现有id
    public string EmotionCard = "00";
    public ResultData FinalResult;
    public Button CheckButton;

    void Awake()
    {
        Instance = this; 
    }

    public void Start()
    {
        ActionCardHolder.CardUncheck.AddListener(ActionCardEmpty);
        ActionCardSlot.CardCheck.AddListener(AddActionCard);
        ObjectCardHolder.CardUncheck.AddListener(ObjectCardEmpty);
        ObjectCardSlot.CardCheck.AddListener(AddObjectCard);
        CalmCardHolder.CardUncheck.AddListener(EmotionCardEmpty);
        AngryCardHolder.CardUncheck.AddListener(EmotionCardEmpty);
        ConfidentCardHolder.CardUncheck.AddListener(EmotionCardEmpty);
        FearCardHolder.CardUncheck.AddListener(EmotionCardEmpty);
        EmotionCardSlot.CardCheck.AddListener(AddEmotionCard);
    }

    /// <summary>
    /// Each empty and add handler changes one slot id and repeats the same three steps; the display
    /// must follow CM_FindPossibleCard because it reads the PossibleCardID list that call rebuilds.
    /// </summary>
    public void ActionCardEmpty(CardData card){
        ActionCard = "0000000";
        CM_FindOneEvent();
        CM_FindPossibleCard();
        Displayer.instance.UpdateCardImage(EventManager.Instance.PossibleCardID);
    }

    public void ObjectCardEmpty(CardData card){
        ObjectCard = "0000000";
        CM_FindOneEvent();
        CM_FindPossibleCard();
        Displayer.instance.UpdateCardImage(EventManager.Instance.PossibleCardID);
    }

    public void EmotionCardEmpty(CardData card){
        EmotionCard = "00";
        CM_FindOneEvent();
        CM_FindPossibleCard();
        Displayer.instance.UpdateCardImage(EventManager.Instance.PossibleCardID);
    }

    public void AddActionCard(CardData card){
        ActionCard = card.cardId;
        CM_FindOneEvent();
        CM_FindPossibleCard();
        Displayer.instance.UpdateCardImage(EventManager.Instance.PossibleCardID);
    }

    public void AddObjectCard(CardData card){
        ObjectCard = card.cardId;
        CM_FindOneEvent();
        CM_FindPossibleCard();
        Displayer.instance.UpdateCardImage(EventManager.Instance.PossibleCardID);
    }

    public void AddEmotionCard(CardData card){
        EmotionCard = card.cardId;
        CM_FindOneEvent();
        CM_FindPossibleCard();
        Displayer.instance.UpdateCardImage(EventManager.Instance.PossibleCardID);
    }

    public void CM_FindOneEvent(){
        // The button starts disabled and is re-enabled only by the branch below or by
        // EventManager.EM_FindOneEvent when a matching result exists.
        CheckButton.interactable = false;
        EventManager.Instance.EM_FindPossibleEvent(ActionCard, ObjectCard);
        // With no emotion card, any non-empty result list counts as playable: listeners get an
        // empty result with false, and the button opens for a random draw.
        if (EmotionCard == "00" && EventManager.Instance.PossibleResult.Count != 0){
            EventManager.Instance.HasEvent.Invoke(new ResultData(),false);
            CheckButton.interactable = true;
        }
        else{
            EventManager.Instance.EM_FindOneEvent(EmotionCard);
        } 
    }

    public void CM_FindPossibleCard(){
        EventManager.Instance.EM_FindPossibleCard(ActionCard, ObjectCard);
    }

    public void CM_FindFinalResult(){
        if (EmotionCard == "00"){
            // Range on ints excludes the upper bound, so this yields 1 to 4, and a roll of 3 picks
            // index 2. Without exactly four results, FinalResult keeps its previous value.
            int randomResult = UnityEngine.Random.Range(1,5);
            if ( EventManager.Instance.PossibleResult.Count == 4){
                FinalResult = EventManager.Instance.PossibleResult[randomResult - 1];
                PlayerManager.Instance.RandomResult = true;
            }
            else{
                Debug.Log("可能的事件数量非四件，而是" + EventManager.Instance.PossibleResult.Count.ToString());
                foreach (var r in EventManager.Instance.PossibleResult){
                    Debug.Log(r.ResultID.ActionCard + "," + r.ResultID.ObjectCard + "," + r.ResultID.EmotionCard);
                }
            }
        }
        else{
            // decide runs 0 to 100; with ClearDegree 30 and ClearAdd 25 the threshold is 55, so
            // rolls 0 to 54 succeed.
            int decide = UnityEngine.Random.Range(0,101);
            bool OK = false;
            if (decide < PlayerManager.Instance.calClearDegree()){
               OK = true; 
            }
            // re_possible is the same list object as EventManager.PossibleResult, so the removals
            // below change that list too.
            List<ResultData> re_possible = EventManager.Instance.PossibleResult;
            for (int i = 0; i < re_possible.Count; i+= 1){
                if(re_possible[i].ResultID.EmotionCard == EmotionCard){
                    if (OK){
                       FinalResult = re_possible[i];
                       PlayerManager.Instance.RandomResult = false;
                       return;
                    }
                    else{
                       re_possible.Remove(re_possible[i]); 
                    }
                }
            }
            // After a failed roll the draw is from the first three remaining entries, and
            // RandomResult marks the result as random.
            int randomResult = UnityEngine.Random.Range(1,4);
            FinalResult = EventManager.Instance.PossibleResult[randomResult - 1];
            PlayerManager.Instance.RandomResult = true;
        }
    }  
}
