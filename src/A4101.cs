/*
 * Acknowledge card 4101 adds a fear card directly to the deck when it is created. On ordinary
 * rounds it queues fear +1, immersion +3, clarity -5 and satisfaction -3, and counts each trigger.
 * When the latest lastFiveRounds flag is true, it cashes in that count and removes itself instead.
 */
using UnityEngine;

public class A4101 : AcknowledgeCardBase
{
  //【沉寂中】游戏开始时，获得该卡。从第二天开始的每一回合，恐惧情绪牌+1，你往后的每一回合每日少获得2天满意度，消耗你最多3次免于情绪的机会。如果你触发该效果时使用的【行动卡】属于最后两回合，则不触发该效果然后移除该卡。
  //当你因为触发此效果而拥有3层【沉寂中】后，你获得额外3天满意度并清空【沉寂中】的层数。（获得恐惧情绪牌仍照常发生）
  public int count;
  private void Awake()
  {
    ID = "4101";
  }

  public void CreateCard()
  {
    PlayerManager.Instance.AckResult[3].Add("4101");
    PlayerManager.Instance.presentPlayerData.EmotionCardDeck.FearCardNum++;
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    if (ScenePlaceManager.Instance.lastFiveRounds[ScenePlaceManager.Instance.lastFiveRounds.Count - 1])
    {
      // Pays 6 satisfaction per counted trigger, so count 2 gives 12.
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += count * 2 * 3;
      PlayerManager.Instance.AckResult[0].Add("4101");
      PlayerManager.Instance.AckResult[4].Add("4101");
      count = 0;
      AcknowledgeCardManager.Instance.DeleteAcknowledge("4101");
      return;
    }
    // Only reached on a round whose latest flag is false, because that branch returns early.
    PlayerManager.Instance.AckResult[0].Add("4101");
    PlayerManager.Instance.AckResult[1].Add("4101");
    PlayerManager.Instance.AckResult[2].Add("4101");
    PlayerManager.Instance.AckResult[3].Add("4101");
    PlayerManager.Instance.FinalResultData.EmotionCardChange.FearCardNum++;
    PlayerManager.Instance.FinalResultData.deltaImmerseDegree += 3;
    PlayerManager.Instance.FinalResultData.deltaClearDegree -= 5;
    PlayerManager.Instance.FinalResultData.deltaSatisfaction -= 3;
    count++;
  }
}
