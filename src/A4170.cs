/*
 * Acknowledge card 4170 rewards playing action card 1000020 with 2 satisfaction, plus a bonus when
 * the deck holds no calm cards.
 */
using UnityEngine;

public class A4170 : AcknowledgeCardBase
{
  //【换个亢奋】如果你使用了行动卡【深呼吸】，且你没有冷静情绪牌，则额外获得4天满意度。回合结束后，如果你有冷静牌，则每日满意度+2 ，触发3次后abandon该确证卡。
  public int count;
  private void Awake()
  {
    ID = "4170";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    if (CheckManager.Instance.ActionCard == "1000020")
    {
      PlayerManager.Instance.AckResult[0].Add("4170");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 2;
      // Reads the deck rather than the pending change; with no calm cards the total gain is 6.
      if (PlayerManager.Instance.presentPlayerData.EmotionCardDeck.CalmCardNum == 0)
      {
        PlayerManager.Instance.FinalResultData.deltaSatisfaction += 4;
      }
    }
  }
}
