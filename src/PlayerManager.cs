/*
 * Holds the current player data and applies each round's result to it. Initialize copies
 * InitialPlayerData into presentPlayerData and restarts the card holders. When the check resolves,
 * ChangePlayerDataByEvent records the played pair and applies scene change, emotion card use and
 * acknowledge card effects to the result. It then hands the result to ChangePlayerData, which
 * updates the counters and decks, and finally raises FinalResultEvent. EventManager and
 * CheckManager read the decks and clear degree from here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class PlayerManager : MonoBehaviour
{
    [HideInInspector] public static PlayerManager Instance;
    public PlayerData presentPlayerData;
    public PlayerData InitialPlayerData;
    [HideInInspector]public int MaxRound; 
    [HideInInspector] public UnityEvent<ResultData,bool,List<List<string>>> FinalResultEvent; /*
AckResult为下一轮认知卡变更的信息[0]表示认知卡的获取[1]为其提升的[2][3][4][5][6]为其降低到的六种级别1-4和deleted下的，第一位表示认知id,第二位表示其变换到的id（deleted为-1）
*/

    public bool RandomResult;
    /// <summary>
    /// Rebuilt with seven empty lists on each ChangePlayerDataByEvent, one per slot in the layout
    /// described above, and sent with FinalResultEvent.
    /// </summary>
    public List<List<string>> AckResult;
    public CardHolder ActionCardHolder;
    public CardHolder ObjectCardHolder;
    public CardHolder CalmCardHolder;
    public CardHolder AngryCardHolder;
    public CardHolder ConfidenceCardHolder;
    public CardHolder FearCardHolder;
    public ResultData FinalResultData;
    public List<ResultData> PastRoundResult;
    /// <summary>
    /// Added to ClearDegree by calClearDegree to give the threshold that CheckManager's 0 to 100
    /// emotion roll must stay below.
    /// </summary>
    public int ClearAdd = 25;  //此轮成功加成
    

    void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        Initialize();
    }
    
    public void Initialize(){
        // A copy, so that play leaves the initial data as it was for the next Initialize.
        presentPlayerData = new PlayerData
        {
            Rounds = InitialPlayerData.Rounds,
            Satisfaction = InitialPlayerData.Satisfaction,
            ClearDegree = InitialPlayerData.ClearDegree,
            ImmerseDegree = InitialPlayerData.ImmerseDegree,
            SceneID = InitialPlayerData.SceneID,
            EmotionCardDeck = InitialPlayerData.EmotionCardDeck,
            ActionCardDeck = new List<string>(InitialPlayerData.ActionCardDeck),
            ObjectCardDeck = new List<string>(InitialPlayerData.ObjectCardDeck),
            AcknowledgeDeck = new List<string>(InitialPlayerData.AcknowledgeDeck)
        };
        // MaxRound keeps the starting round count, since presentPlayerData.Rounds counts down.
        MaxRound = InitialPlayerData.Rounds;
        ActionCardHolder.GameStart();
        ObjectCardHolder.GameStart();
        CalmCardHolder.GameStart();
        AngryCardHolder.GameStart();
        ConfidenceCardHolder.GameStart();
        FearCardHolder.GameStart();
        // FinalResultData starts with non-null lists and an emotion change object before any round
        // resolves.
        FinalResultData = new ResultData();
        FinalResultData.CardDeckAdd = new List<string>();
        FinalResultData.CardDeckDelete = new List<string>();
        FinalResultData.AcknowledgeDeckAdd = new List<string>();
        FinalResultData.EmotionCardChange = new EmotionCardDeck();
    }
    /// <summary>
    /// Run after the result is applied: drops the random flag, closes the check button and replaces
    /// CheckManager's result with an empty one.
    /// </summary>
    public void ClearLastRoundData() //清除上一回合的检定数据
    {
        RandomResult = false;
        CheckManager.Instance.CheckButton.interactable = false;
        CheckManager.Instance.FinalResult = new ResultData();
    }
    public void ChangePlayerDataByEvent(ResultData resultData){
        FinalResultData = resultData;
        AckResult = new List<List<string>>();
        AckResult.Add(new List<string>());
        AckResult.Add(new List<string>());
        AckResult.Add(new List<string>());
        AckResult.Add(new List<string>());
        AckResult.Add(new List<string>());
        AckResult.Add(new List<string>());
        AckResult.Add(new List<string>());
        // Recorded first, so EventManager's filters hide this action and object pair from now on.
        EventManager.Instance.usedDic.Add(resultData.ResultID.ActionCard + resultData.ResultID.ObjectCard);
        PastRoundResult.Add(resultData);
        // A scene change replaces FinalResultData with what ScenePlaceManager returns, so the
        // emotion change and later steps work on that object.
        if(resultData.SceneIDChange != "000"){ //改场景
            FinalResultData = ScenePlaceManager.Instance.ChangeScene(presentPlayerData.SceneID,resultData.SceneIDChange);
            ScenePlaceManager.Instance.RecordRound(true);    //改后重置游玩回合
        }
        else{
            ScenePlaceManager.Instance.RecordRound(false);  //没改则增加游玩回合
        }
        // Ids "31" to "34" each take one card from the matching count in the result's emotion
        // change; ChangePlayerData then adds that change, so the played card is spent.
        if(CheckManager.Instance.EmotionCard != "00"){  //情感卡被用掉
            if(CheckManager.Instance.EmotionCard == "31"){
                FinalResultData.EmotionCardChange.CalmCardNum -= 1;
            }
            else if(CheckManager.Instance.EmotionCard == "32"){
                FinalResultData.EmotionCardChange.AngryCardNum -= 1;
            }
            else if(CheckManager.Instance.EmotionCard == "33"){
                FinalResultData.EmotionCardChange.ConfidentCalmCardNum -= 1;
            }
            else if(CheckManager.Instance.EmotionCard == "34"){
                FinalResultData.EmotionCardChange.FearCardNum -= 1;
            }
        }
        // ToArray takes a snapshot, so the deck can change inside AcknowledgeImpl without breaking
        // the loop.
        foreach(var acknowledgeID in presentPlayerData.AcknowledgeDeck.ToArray()){ //计算认知卡对此轮产生的影响
            AcknowledgeCardManager.Instance.AcknowledgeImpl(acknowledgeID);
        }
        // Data is updated before the event fires, so listeners see the new values.
        ChangePlayerData(FinalResultData);
        FinalResultEvent.Invoke(FinalResultData,RandomResult,AckResult);
    }
    //事件触发
    public void ChangePlayerData(ResultData resultData){
        presentPlayerData.Rounds -= 1;       // 回合数减一
        presentPlayerData.Satisfaction += resultData.deltaSatisfaction; // 满意度
        presentPlayerData.ClearDegree += resultData.deltaClearDegree; //通关加成
        presentPlayerData.ImmerseDegree += resultData.deltaImmerseDegree; //沉浸度
        presentPlayerData.EmotionCardDeck.CalmCardNum += resultData.EmotionCardChange.CalmCardNum;
        presentPlayerData.EmotionCardDeck.ConfidentCalmCardNum += resultData.EmotionCardChange.ConfidentCalmCardNum;
        presentPlayerData.EmotionCardDeck.AngryCardNum += resultData.EmotionCardChange.AngryCardNum;
        presentPlayerData.EmotionCardDeck.FearCardNum += resultData.EmotionCardChange.FearCardNum; 
        if (presentPlayerData.EmotionCardDeck.CalmCardNum < 0){
            presentPlayerData.EmotionCardDeck.CalmCardNum = 0;
        }
        if (presentPlayerData.EmotionCardDeck.ConfidentCalmCardNum < 0){
            presentPlayerData.EmotionCardDeck.ConfidentCalmCardNum = 0;
        }
        if (presentPlayerData.EmotionCardDeck.AngryCardNum < 0){
            presentPlayerData.EmotionCardDeck.AngryCardNum = 0;
        }
        if (presentPlayerData.EmotionCardDeck.FearCardNum < 0){
            presentPlayerData.EmotionCardDeck.FearCardNum = 0;
        }
        if (resultData.SceneIDChange != "000"){
            presentPlayerData.SceneID = resultData.SceneIDChange;
        }
        if(resultData.CardDeckAdd != null){
            foreach (var cardID in resultData.CardDeckAdd){
                // The first character routes the id: '1' to the action deck, '2' to the object
                // deck, and any other is skipped.
                if (cardID[0] == '1'){
                    presentPlayerData.ActionCardDeck.Add(cardID);
                }
                else if (cardID[0] == '2'){
                    presentPlayerData.ObjectCardDeck.Add(cardID);
                }
            }
        }
        // List.Remove drops only the first matching id and ignores ids not in the deck.
        if (resultData.CardDeckDelete != null) {
            foreach (var cardID in resultData.CardDeckDelete){
                if (cardID[0] == '1'){
                    presentPlayerData.ActionCardDeck.Remove(cardID);
                }
                else if (cardID[0] == '2'){
                    presentPlayerData.ObjectCardDeck.Remove(cardID);
                }
            }
        }
        if (resultData.AcknowledgeDeckAdd != null){
            foreach (var acknowledgeID in resultData.AcknowledgeDeckAdd){
                AcknowledgeCardManager.Instance.AddAcknowledge(acknowledgeID);
            }
        }
    }
    /// <summary>
    /// Matches by last character only: tag "0000003" selects object "2000013" and any other deck id
    /// ending in 3.
    /// </summary>
    public List<string> FindCardsWithTag(string tag){
        List<string> cards = new List<string>();
        foreach(var card in presentPlayerData.ObjectCardDeck){
            if(card[card.Length - 1] == tag[tag.Length - 1]){
                cards.Add(card);
            }
        }
        return cards;
    }
    public int calClearDegree(){
        return presentPlayerData.ClearDegree + ClearAdd;
    }
    /// <summary>
    /// Loads the asset at Resources/CardData/&lt;id&gt;; Resources.Load returns null when no asset
    /// exists there.
    /// </summary>
    public CardData IDToCard(string cardID){
        return (CardData)Resources.Load("CardData/" + cardID);	
    }
}
