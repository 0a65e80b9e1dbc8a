/*
 * Acknowledge card 4300 adds a confident card directly to the deck when it is created, and on each
 * trigger it rewards calm cards held.
 */
using UnityEngine;

public class A4300 : AcknowledgeCardBase
{
  //【知足常乐】选择一个场景，每回合随机获得一张该场景的「情绪」卡时增加3满意度，自信牌+1。
  private void Awake()
  {
    ID = "4300";
  }

  public void CreateCard()
  {
    PlayerManager.Instance.AckResult[3].Add("4300");
    PlayerManager.Instance.presentPlayerData.EmotionCardDeck.ConfidentCalmCardNum++;
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    PlayerManager.Instance.AckResult[0].Add("4300");
    PlayerManager.Instance.AckResult[3].Add("4300");
    // Uses the deck's calm count before the queued +1 takes effect, so 2 calm cards give 6.
    PlayerManager.Instance.FinalResultData.deltaSatisfaction += 3 * PlayerManager.Instance.presentPlayerData.EmotionCardDeck.CalmCardNum;
    PlayerManager.Instance.FinalResultData.EmotionCardChange.CalmCardNum++;
  }
}
