/*
 * Filters the result table from ReaderManager against the current action and object slot ids.
 * EM_FindPossibleEvent builds PossibleResult, which EM_FindOneEvent then searches by emotion id to
 * set the check button and raise HasEvent. EM_FindPossibleCard builds PossibleCardID, the ids that
 * could complete a half-filled pair. usedDic holds action-plus-object pairs already resolved, and
 * both filters skip those pairs; PlayerManager adds to it after each round.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using System.Linq;

public class EventManager : MonoBehaviour
{
    [HideInInspector] public static EventManager Instance;
    public List<ResultData> PossibleResult;
    public ResultData OneResult;
    public List<string> PossibleCardID;
    /// <summary>
    /// Keys are the action id and object id joined with no separator, as PlayerManager adds them
    /// and isUsed looks them up.
    /// </summary>
    public List<string> usedDic;

    /// <summary>
    /// Carries the found result and whether one matched; CheckManager also raises it with an empty
    /// result and false.
    /// </summary>
    [HideInInspector]public UnityEvent<ResultData, bool> HasEvent;


    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Takes the first result in PossibleResult whose emotion id matches; the button opens only if
    /// ExtensionMethods.IDToEmotionCardNum returns nonzero for that id. With no match, the button
    /// closes and HasEvent repeats the previous OneResult with false.
    /// </summary>
    public void EM_FindOneEvent(string EmotionCard){  
        foreach(var result in PossibleResult){
            if(result.ResultID.EmotionCard == EmotionCard){
                OneResult = result;
                if (ExtensionMethods.IDToEmotionCardNum(result.ResultID.EmotionCard) != 0){
                    CheckManager.Instance.CheckButton.interactable = true;
                }
                else{
                    CheckManager.Instance.CheckButton.interactable = false;
                }
                HasEvent.Invoke(OneResult, true);
                return;
            }
        }
        CheckManager.Instance.CheckButton.interactable = false;
        HasEvent.Invoke(OneResult, false);
        
    }
    public void EM_FindPossibleEvent(string ActionCard, string ObjectCard){
        PossibleResult = new List<ResultData>(); //过滤后的可能事件
        foreach(var result in ReaderManager.Instance.ResultDataList){
            // The last character of the action id picks the rule: '1' matches results whose object
            // id is six zeros plus the slot object's last character, '2' takes every result for
            // the action whatever the object, and '0' needs the exact object id. For action
            // "1000021" and object "2000013", rule '1' accepts object "0000003". Other endings add
            // nothing. The used check is on the slot pair, so a used pair hides all its results.
            if (ActionCard[ActionCard.Length - 1] == '1'){
                if (result.ResultID.ActionCard == ActionCard){
                    if (result.ResultID.ObjectCard == "000000" + ObjectCard[ObjectCard.Length - 1].ToString()){
                        if(!isUsed(ActionCard + ObjectCard)){
                            PossibleResult.Add(result);
                        }
                    }
                }
            }
            else if (ActionCard[ActionCard.Length - 1] == '2'){
                if(result.ResultID.ActionCard == ActionCard){
                    if (!isUsed(ActionCard + ObjectCard)){
                        PossibleResult.Add(result);
                    }
                }
                
            }
            else if (ActionCard[ActionCard.Length - 1] == '0'){
                if (result.ResultID.ActionCard == ActionCard){
                    if(result.ResultID.ObjectCard == ObjectCard){
                        if(!isUsed(ActionCard + ObjectCard)){
                            PossibleResult.Add(result);
                        }
                    }   
                }
            }
        }

    }

    /// <summary>
    /// Fills PossibleCardID only when exactly one slot holds a card: with only an action it lists
    /// candidate objects, with only an object candidate actions. In every other state the list ends
    /// empty, since the filter below requires the same condition.
    /// </summary>
    public void EM_FindPossibleCard(string ActionCard, string ObjectCard){ //找出所有可能的物件卡
        PossibleCardID = new List<string>(); //过滤后的可能物件卡
        foreach(var result in ReaderManager.Instance.ResultDataList){
            if(ActionCard != "0000000" && ObjectCard == "0000000"){
                if (ActionCard[ActionCard.Length - 1] == '1'){
                    if (result.ResultID.ActionCard == ActionCard){
                        // Tag results: every object in the deck whose last character equals the
                        // result's last character becomes a candidate.
                        if (result.ResultID.ObjectCard.Substring(0,result.ResultID.ObjectCard.Length - 1) == "000000"){ //这边是tag相同的事件
                            foreach(var tag in PlayerManager.Instance.FindCardsWithTag(result.ResultID.ObjectCard)){
                                PossibleCardID.Add(tag);
                            }
                        }
                        else{
                            if(PlayerManager.Instance.presentPlayerData.ObjectCardDeck.Contains(result.ResultID.ObjectCard)){
                                PossibleCardID.Add(result.ResultID.ObjectCard);
                            }  
                        }          
                    }
                }
                else if (ActionCard[ActionCard.Length - 1] == '2'){ //这边是通用事件
                    if (result.ResultID.ActionCard == ActionCard){
                        foreach(var possible in PlayerManager.Instance.presentPlayerData.ObjectCardDeck){
                            PossibleCardID.Add(possible);
                        }
                    }
                }
                else if (ActionCard[ActionCard.Length - 1] == '0'){ //这边是个别事件
                    if (result.ResultID.ActionCard == ActionCard){
                        if(PlayerManager.Instance.presentPlayerData.ObjectCardDeck.Contains(result.ResultID.ObjectCard)){
                            PossibleCardID.Add(result.ResultID.ObjectCard);
                        }
                    }   
                }
            }
            else if (ActionCard == "0000000" && ObjectCard != "0000000"){
                // These three tests form an if/else-if chain on the result's object id: exact id
                // first, then the tag form, then the general id "2000000".
                if (result.ResultID.ObjectCard == ObjectCard){ //个别事件
                    if (PlayerManager.Instance.presentPlayerData.ActionCardDeck.Contains(result.ResultID.ActionCard) && !PossibleCardID.Contains(result.ResultID.ActionCard)){
                        PossibleCardID.Add(result.ResultID.ActionCard);
                }
            }
            else if (result.ResultID.ObjectCard == "000000" + ObjectCard[ObjectCard.Length - 1]){ //tag事件
                    if(PlayerManager.Instance.presentPlayerData.ActionCardDeck.Contains(result.ResultID.ActionCard)){
                        PossibleCardID.Add(result.ResultID.ActionCard);
                    }
            }
            else if (result.ResultID.ObjectCard == "2000000"){ //通用事件
                    PossibleCardID.Add(result.ResultID.ActionCard);
                }
            }
        }
        // The second pass keeps only candidates still in the player's relevant deck whose pair
        // with the filled slot is absent from usedDic, then removes duplicates, since the first
        // pass can add one id many times.
        List<string> DistinctID = new List<string>();
        foreach(var pos in PossibleCardID){
            if(ActionCard != "0000000" && ObjectCard == "0000000" && PlayerManager.Instance.presentPlayerData.ObjectCardDeck.Contains(pos)){
                bool flag = false;
                foreach(var used in usedDic){
                    if (used == ActionCard + pos){
                        flag = true;
                        break;
                    }
                }
                if (flag == false){
                    DistinctID.Add(pos);
                }
            }
            if(ActionCard == "0000000" && ObjectCard != "0000000" && PlayerManager.Instance.presentPlayerData.ActionCardDeck.Contains(pos)){
                bool flag = false;
                foreach(var used in usedDic){
                    if (used ==  pos + ObjectCard){
                        flag = true;
                        break;
                    }
                }
                if (flag == false){
                    DistinctID.Add(pos);
                }
            }
        }
        PossibleCardID = DistinctID.Distinct().ToList();
    }
    public bool isUsed(string ActObj){ //避免重复发生事件
        return usedDic.Contains(ActObj);
    }
}
